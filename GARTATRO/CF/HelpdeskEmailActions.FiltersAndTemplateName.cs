/*
 * Each handler reads values from the current request, changes one row in htblemailfilters or
 * htblemailtemplates by id, writes a ConfigLog entry with the old and new values, notifies
 * UpdateController and writes a JsReturnObject as JSON to the page response. They share no fields
 * and work only through HttpContext.Current. Exceptions are caught, logged to file unless they are
 * CustomException, and reported through the Error and Emsg fields. In the filter handlers an
 * InvalidCastException makes the handler repeat the database write.
 */
using System;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Util;
using System.Collections.Generic;
using System.IO;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System.Web.Script.Serialization;



namespace GARTATRO.CF
{
	public partial class HelpdeskEmailActions
	{
        private static void DeleteFilter()
        {
            JsReturnObject rObj = new JsReturnObject();
            string filter = "";
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                // A missing or non-numeric id makes Int32.Parse throw, which the catch below turns
                // into an error response.
                int fltID = Int32.Parse((string)context.Request["id"]);
                // The filter text is read before the delete so the log entry can name it; if the
                // scalar is not a string, the cast throws InvalidCastException, which is handled
                // in the catch.
                filter = (string)DB.ExecuteScalar("Select filter from htblemailfilters where filterid=@filterid", DB.NewDBParameter("@filterid", fltID));
                DB.ExecuteNonQuery("DELETE FROM htblemailfilters WHERE filterid=@p1", DB.NewDBParameter("@p1", fltID));
                rObj.AddedRows.Add(new[] { "ok" });
                ConfigLog.Write((int)ChangeType.deleted, "Deleted Filter '" + filter + "'. (Incoming mail)", filter, User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }

            catch (System.Exception ex)
            {
                // In this branch the delete and log are repeated, and filter is still the empty
                // string it started as, so the log shows an empty name; Error is still set below,
                // so the reply holds both "ok" and an error.
                if (ex.GetType() == typeof(System.InvalidCastException))
                {
                    DB.ExecuteNonQuery("DELETE FROM htblemailfilters WHERE filterid=@p1", DB.NewDBParameter("@p1", Int32.Parse((string)context.Request["id"])));
                    rObj.AddedRows.Add(new[] { "ok" });
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted Filter '" + filter + "'. (Incoming mail)", filter, User.Current());
                }
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                rObj.Error = true;
                rObj.Emsg = ex.Message;
            }

            // The JSON reply is written on both the success and the failure path.
            p.Response.Write(rObj.GetJson());


        }

        private static void UpdateFilter()
        {
            JsReturnObject rObj = new JsReturnObject();
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            string orignalFilter = "";
            string filter = "";
            int fltId = 0;
            try
            {
                fltId = Int32.Parse((string)context.Request["id"]);
                JavaScriptSerializer ser = new JavaScriptSerializer();
                // The filter parameter must be a JSON object with a "filter" key; without that key
                // the lookup throws KeyNotFoundException.
                Dictionary<string, string> o = ser.Deserialize<Dictionary<string, string>>(context.Request["filter"]);
                filter = o["filter"];
                // FixDbNull lets a null column in the old value pass without the cast failure that
                // DeleteFilter can hit.
                orignalFilter = Utils.FixDbNull<string>(DB.ExecuteScalar("Select filter from htblemailfilters where filterid=@filterid", DB.NewDBParameter("@filterid", fltId)));
                DB.ExecuteNonQuery("UPDATE htblemailfilters SET filter=@p1 WHERE filterid=@p2",
                    DB.NewDBParameter("@p1", filter),
                    DB.NewDBParameter("@p2", fltId));

                // The raw JSON request string is echoed back, not only the extracted filter text.
                rObj.AddedRows.Add(new[] { context.Request["filter"] });

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Filters' : " + orignalFilter + ". (Incoming mail)", orignalFilter, filter, User.Current());
                UpdateController.Update(UpdateItem.HelpDeskConfig);
            }
            catch (System.Exception ex)
            {
                // On InvalidCastException the update is run again with the filter and id already
                // parsed.
                if (ex.GetType() == typeof(System.InvalidCastException))
                {
                    DB.ExecuteNonQuery("UPDATE htblemailfilters SET filter=@p1 WHERE filterid=@p2",
                        DB.NewDBParameter("@p1", filter),
                        DB.NewDBParameter("@p2", fltId));

                    rObj.AddedRows.Add(new[] { context.Request["filter"] });

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Filters'. (Incoming mail)", orignalFilter, filter, User.Current());
                }
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // Unlike DeleteFilter, an InvalidCastException is not reported to the client, so
                // the reply looks like a success.
                if (ex.GetType() != typeof(System.InvalidCastException))
                {
                    rObj.Error = true;
                    rObj.Emsg = ex.Message;
                }
             }
            p.Response.Write(rObj.GetJson());
        }
 
        private static void UpdateTemplateName()
        {
            JsReturnObject rObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page p = (Page)HttpContext.Current.Handler;
            // This parse sits outside the try, so a bad templateid throws out of the method and no
            // JSON reply is written.
            int templateId = Int32.Parse(context.Request["templateid"]);
            string v = context.Request["value"];
            try
            {
                string oldTemplateName = (string)DB.ExecuteScalar("Select name from htblemailtemplates where templateid=@p2", DB.NewDBParameter("@p2", templateId));
                DB.ExecuteNonQuery("UPDATE htblemailtemplates SET name=@p1 WHERE templateid=@p2",
                    DB.NewDBParameter("@p1", v),
                    DB.NewDBParameter("@p2", templateId));

                rObj.AddedRows.Add(new[] { context.Request["value"] });
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Outgoing e-mail' template: '" + oldTemplateName + "'. (Outgoing e-mail templates)", oldTemplateName, v, User.Current());
                // Template changes signal OutgoingEmailTemplates, while filter changes signal
                // HelpDeskConfig.
                UpdateController.Update(UpdateItem.OutgoingEmailTemplates);
            }
            catch (System.Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                rObj.Error = true;
                rObj.Emsg = ex.Message;
                // On failure the client's originalvalue is echoed back so the page can show the
                // previous name again.
                rObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }


            p.Response.Write(rObj.GetJson());
        }

	}
}
