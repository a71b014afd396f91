using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using Ralvorix;
using GARTATRO.WS.Exclude;
using Ralvorix.Database.Access;
using Ralvorix.Logging;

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
            var result = new JsReturnObject();
            var currentPage = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            try
            {
                switch (context.Request["ScanningTarget"])
                {
                    case "1":
                        result = bmu(context);
                        break;
                    case "2":
                        result = bmt(context);
                        break;
                    case "3":
                        result = det(context);
                        break;
                    case "4":
                        result = bmt(context, 1);
                        break;
                    case "5":
                        result = bmt(context, 2);
                        break;
                    case "6":
                        result = bmt(context, 3);
                        break;
                    case "7":
                        result = bmr(context, 1);
                        break;
                    case "8":
                        result = bmr(context, 2);
                        break;
                    case "9":
                        result = bmq(context);
                        break;
                    case "10":
                        result = bmo(context, 1);
                        break;
                    case "11":
                        result = bmo(context, 2);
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
                result.Error = true;
                result.Emsg = ex.Message;
                result.AddedRows.Add(new[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) });
            }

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
            switch (context.Request["TargetName"].Trim())
            {
                case "Active Directory Domain":
                    dew(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "Workgroup":
                    dev(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "IP Range":
                    bms(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                // Group, type and report targets share one delete handler.
                case "Asset Group":
                case "Asset Type":
                case "Asset Report":
                case "Report":
                    dex(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "Windows Computer":
                case "Active Directory Computer Path":
                    bmr(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "Active Directory User Path":
                    der(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
                case "Windows Computer (Eventlog only)":
                case "Active Directory Path (Eventlog only)":
                    des(context);
                    at.me(3, "Deleted scanning target of type '" + context.Request["TargetName"].Trim() + "'. (Scanning targets)", User.Current());
                    break;
            }
        }
    }
}
