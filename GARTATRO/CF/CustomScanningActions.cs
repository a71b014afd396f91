/*
 * Serves the custom scanning list actions. On a GET, delTsysfiles and delTsysregistry delete the
 * row with the given id and log the change, writing no JSON. On a postback, the action picks
 * AddFile or AddRegistry, which check, insert and append the new row to one shared JsReturnObject.
 * That object is written once after the try, so a postback always gets JSON, with Error set when a
 * step threw.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    /// <summary>
    /// Custom scanning (~/Scanning/CustomScanning/CustomScanningActions.aspx): the files (tsysFiles) and registry
    /// keys (tsysRegistry) the scanning service looks for on each computer. A first GET of frmaddTsysfiles or
    /// frmaddTsysregistry shows the popup; its post (a postback of the same action) adds the row; delTsysfiles and
    /// delTsysregistry remove one by its id.
    /// </summary>
    public static class CustomScanningActions
    {
        /// <summary>
        /// A GET with any other action changes nothing. A postback with an action other than the
        /// two add forms also changes nothing, but still writes an empty reply.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            if (!page.IsPostBack)
            {
                switch (context.Request["action"])
                {
                    case "delTsysfiles":
                        // The id goes to the query as the raw request string; an id that matches
                        // no row deletes nothing, yet the change is still logged.
                        DB.ExecuteNonQuery("DELETE FROM tsysFiles WHERE FileID=@id", DB.NewDBParameter("@id", context.Request["id"]));
                        ConfigLog.Write((int)ChangeType.deleted, "Deleted custom scanning file. (Custom scanning)", User.Current());
                        break;
                    case "delTsysregistry":
                        DB.ExecuteNonQuery("DELETE FROM tsysRegistry WHERE RegID=@id", DB.NewDBParameter("@id", context.Request["id"]));
                        ConfigLog.Write((int)ChangeType.deleted, "Deleted custom scanning registry key. (Custom scanning)", User.Current());
                        break;
                }
            }
            else
            {
                JsReturnObject json = new JsReturnObject();
                try
                {
                    switch (context.Request["action"])
                    {
                        case "frmaddTsysfiles":
                            AddFile(context, json);
                            break;
                        case "frmaddTsysregistry":
                            AddRegistry(context, json);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A CustomException, raised for an empty required field, is not written to the
                    // log file; anything else, such as a database error, is.
                    if (ex.GetType() != typeof(CustomException))
                        ErrorLogging.LogToFile(ex, "");
                    json.Error = true;
                    json.Emsg = ex.Message;
                }
                page.Response.Write(json.GetJson());
            }
        }

        /// <summary>
        /// A checked checkbox without a value attribute posts "on" and an unchecked one posts
        /// nothing, so fEnabled alone decides Enabled. The id from ExecuteInsert's out parameter
        /// leads the returned row. It is followed by the encoded file name and the checked
        /// attribute text for the client's checkbox.
        /// </summary>
        private static void AddFile(HttpContext context, JsReturnObject json)
        {
            string file = (context.Request["txtfilename"] ?? "").Trim();
            bool enabled = context.Request["fEnabled"] == "on";
            if (file == "")
                throw new CustomException("* " + Tr.Do("This field is required"));

            int id;
            DB.ExecuteInsert("INSERT INTO tsysFiles (Searchfile, Enabled) VALUES (@file, @enabled)", out id, DB.NewDBParameter("@file", file), DB.NewDBParameter("@enabled", enabled));
            json.AddedRows.Add(new[] { id.ToString(), HttpUtility.HtmlEncode(file), enabled ? "checked='checked'" : "" });
            ConfigLog.Write((int)ChangeType.added, "Added custom scanning file '" + file + "'. (Custom scanning)", User.Current());
        }

        /// <summary>
        /// Only the path is required; the root key is stored as posted, untrimmed, and the value
        /// may be empty. The returned key joins root and path with a backslash, so
        /// HKEY_LOCAL_MACHINE and SOFTWARE\Vendor give HKEY_LOCAL_MACHINE\SOFTWARE\Vendor.
        /// </summary>
        private static void AddRegistry(HttpContext context, JsReturnObject json)
        {
            string rootkey = context.Request["Rrootkey"];
            string path = (context.Request["txtRegpath"] ?? "").Trim();
            string value = (context.Request["txtRegvalue"] ?? "").Trim();
            bool enabled = context.Request["REnabled"] == "on";
            if (path == "")
                throw new CustomException("* " + Tr.Do("This field is required"));

            int id;
            DB.ExecuteInsert("INSERT INTO tsysRegistry (Rootkey, Regpath, Regvalue, Enabled) VALUES (@root, @path, @value, @enabled)", out id, DB.NewDBParameter("@root", rootkey), DB.NewDBParameter("@path", path), DB.NewDBParameter("@value", value), DB.NewDBParameter("@enabled", enabled));
            json.AddedRows.Add(new[] { id.ToString(), HttpUtility.HtmlEncode(rootkey + "\\" + path), HttpUtility.HtmlEncode(value), enabled ? "checked='checked'" : "" });
            ConfigLog.Write((int)ChangeType.added, "Added custom scanning registry key '" + rootkey + "\\" + path + "'. (Custom scanning)", User.Current());
        }
    }
}
