/*
 * Routes scanning-target add and delete requests to one handler per target kind. AddTarget picks a
 * handler from the request, takes the JsReturnObject it returns, and writes that object as JSON to
 * the response. Any exception becomes an error result that carries the message and echoes the
 * submitted original value. DeleteTarget picks a handler from the trimmed label and writes a
 * config log entry only after that handler returns.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using Ralvorix;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Dispatches on "ScanningTarget" values 1 to 11. Several values reuse one handler with a
        /// different mode argument. Any other value writes the default empty result.
        /// </summary>
        internal static void AddTarget()
        {
            // Each handler's return value replaces this object outright, so anything set on it
            // before the switch would be lost. If no case matches, this empty object is what gets
            // written.
            var result = new JsReturnObject();
            // The request must be served by a Page handler, because the JSON is written through
            // this page's Response at the end.
            var currentPage = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            try
            {
                // A missing field gives null, which matches no case and leaves the empty result.
                switch (context.Request["ScanningTarget"])
                {
                    case "1":
                        result = AddDomainTarget(context);
                        break;
                    case "2":
                        result = AddWorkgroupTarget(context);
                        break;
                    case "3":
                        result = detail(context);
                        break;
                    case "4":
                        result = AddScantarget(context, ScanCollectionTypes.AssetGroup);
                        break;
                    case "5":
                        result = AddScantarget(context, ScanCollectionTypes.AssetType);
                        break;
                    case "6":
                        result = AddScantarget(context, ScanCollectionTypes.Report);
                        break;
                    case "7":
                        // Values 7 and 8 differ only in the number passed to AddAdsiSchedule.
                        // Values 10 and 11 work the same way with AddEventlogScanTarget.
                        result = AddAdsiSchedule(context, 1);
                        break;
                    case "8":
                        result = AddAdsiSchedule(context, 2);
                        break;
                    case "9":
                        result = save1(context);
                        break;
                    case "10":
                        result = AddEventlogScanTarget(context, 1);
                        break;
                    case "11":
                        result = AddEventlogScanTarget(context, 2);
                        break;
                }
            }
            catch (Exception ex)
            {
                // CustomException messages are meant for the user and are not written to the log
                // file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // The error result keeps nothing from the handler, because the assignment to
                // result never ran when the handler threw.
                result.Error = true;
                result.Emsg = ex.Message;
                // The submitted "originalvalue" comes back HTML-encoded as a one-cell row, so the
                // page can put the field back.
                result.AddedRows.Add(new[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) });
            }

            // This sits outside the try block, so a success and a caught failure each write
            // exactly one JSON body.
            currentPage.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Matches the trimmed "TargetName" label, so the cases must stay in step with the labels
        /// shown in the page. An unknown label does nothing and logs nothing. A missing TargetName
        /// throws on Trim(), and this method does not catch it.
        /// </summary>
        private static void DeleteTarget()
        {
            var context = HttpContext.Current;
            // Trimming lets surrounding spaces still match. For example, " Workgroup " selects the
            // Workgroup case, and the log text uses the trimmed label.
            switch (context.Request["TargetName"].Trim())
            {
                case "Active Directory Domain":
                    // The log line after each handler is written only if that handler returns
                    // normally. An exception skips the log entry.
                    RemoveDomain(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "Workgroup":
                    DeleteWorkgroupTarget(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "IP Range":
                    DeleteDetail(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                // Group, type and report targets share one delete handler.
                case "Asset Group":
                case "Asset Type":
                case "Asset Report":
                case "Report":
                    DelScanTarget(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                // These two labels share DeleteAdsiSchedule, while "Active Directory User Path"
                // goes to its own handler.
                case "Windows Computer":
                case "Active Directory Computer Path":
                    DeleteAdsiSchedule(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "Active Directory User Path":
                    deleteDomainUserSchedule(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                // The two eventlog-only labels share DeleteEventlogSchedule, apart from the
                // full-scan computer and path cases above.
                case "Windows Computer (Eventlog only)":
                case "Active Directory Path (Eventlog only)":
                    DeleteEventlogSchedule(context);
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
            }
        }
    }
}
