/*
 * Serves the asset settings page's requests: Load reads the action value from the request and
 * hands off to one private handler, with one set of actions for first loads and another for
 * postbacks. The handlers edit rows of tsysactions, tsysassetlinks, tsysCustomNames and tblState,
 * and the 'LSW' row of tsysConfig, using parameterized SQL, and record each change with
 * ConfigLog.Write. Several handlers answer with a JsReturnObject serialized to JSON, which the
 * calling script uses to fill in a new row or to set or reset an inline-edited cell. delstates
 * answers with a status code and plain text, and the rest write no body at all. Handlers that add
 * or edit asset actions or custom names reload those lists into application state. Load then sets
 * four shared application keys to null at the end of every request.
 */
#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Web;
using System.Web.UI;
using System.IO;

using DbType = System.Data.DbType;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.Enums;

using System.Runtime.Caching;

#endregion

namespace GARTATRO.CF
{
    /// <summary>
    /// Holds no fields of its own; every handler works through HttpContext.Current and application
    /// state, so each must run on a request thread where HttpContext.Current is set.
    /// </summary>
    public static class AssetpagesActions
    {
        /// <summary>
        /// Has the event handler signature so it can be wired to a page's Load event, but it
        /// ignores sender and e. It takes the page from the current handler, which must be a
        /// System.Web.UI.Page or the cast throws.
        /// </summary>
        public static void Load(Object sender, EventArgs e)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // This part of the code handles actions when the page is loaded initially
            // For doing stuff on postback have a look at the bottom of this file!
            if (!page.IsPostBack)
            {
                // The Request indexer looks in the query string, then the form, cookies and server
                // variables. A missing or unknown action falls to default and runs nothing, but
                // the application keys below are still cleared.
                switch (context.Request["action"])
                {
                    case "edittsysactions":
                        edittsysactions();
                        break;
                    case "SELECTedittsysactions":
                        SELECTedittsysactions();
                        break;
                    case "CHKedittsysactions":
                        CHKedittsysactions();
                        break;
                    case "deltsysactions":
                        deltsysactions();
                        break;
                    case "SELECTtsysCustomNames":
                        SELECTtsysCustomNames();
                        break;
                    case "tsysCustomNames":
                        tsysCustomNames();
                        break;
                    case "tsysassetlinks":
                        tsysassetlinks();
                        break;
                    case "deltsysassetlinks":
                        deltsysassetlinks();
                        break;
                    case "save":
                        save();
                        break;
                    case "delstates":
                        delstates();
                        break;
                    case "tblstates":
                        tblstates();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Only the three add operations run on postback; a postback carrying any other
                // action value runs no handler.
                switch (context.Request["action"])
                {
                    case "addtsysassetlinks":
                        addtsysassetlinks();
                        break;
                    case "addassetaction":
                        addassetaction();
                        break;
                    case "addassetstate":
                        addassetstate();
                        break;
                }
            }

            // Runs after whichever handler ran, on every request, postback or not. Any value a
            // handler stored under these four application-wide keys during this request, such as
            // actionpath in save or DsBasic in addassetaction, is set to null before the response
            // ends, and code elsewhere that reads them will find null.
            context.Application["actionpath"] = null;
            context.Application["DsBasic"] = null;
            context.Application["DsAdvanced"] = null;
            context.Application["DsCustomNames"] = null;

        }

        /// <summary>
        /// Saves one inline-edited setting of the tsysConfig row whose Config is 'LSW'; id picks
        /// the column and val is the new text. There is no try block and nothing is written to the
        /// response, so a database or conversion error propagates out of Load.
        /// </summary>
        private static void save()
        {
            var context = HttpContext.Current;

            // Like action, these are read through the Request indexer, so id and val may come from
            // the query string or the form.
            string itemId = context.Request["id"];
            string newValue = context.Request["val"];

            // An id that matches none of the three cases updates and logs nothing.
            switch (itemId)
            {
                case "txtactionpath":
                    // The old value must be read before the UPDATE; read afterwards, the same
                    // query would return the new value and the audit entry would show no change.
                    var originalValue = (string)DB.ExecuteScalar("Select actionpath from tsysconfig where Config='LSW'");
                    DB.ExecuteDataset("UPDATE tsysConfig SET Actionpath=@val WHERE Config='LSW'", DB.NewDBParameter("@val", newValue));
                    
                    // Invalidate memory cache item so when actionpath is used in other places the new value is used
                    HttpContext.Current.Application["actionpath"] = newValue;

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Action path'. (Action path)",
                                                originalValue, newValue, User.Current());
                    break;
                case "txtwolport":
                    // Converted to int only for the audit entry; the UPDATE below stores the
                    // request string val as received.
                    var originalPort = Convert.ToInt32(DB.ExecuteScalar("Select wolport from tsysconfig where Config='LSW'"));
                    DB.ExecuteDataset("UPDATE tsysConfig SET wolport=@val WHERE Config='LSW'", DB.NewDBParameter("@val", newValue));

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'WOL port'. (Wake on lan)",
                                                originalPort, newValue, User.Current());
                    break;
                case "Qrcodehostname":
                    var originalhostname = DB.ExecuteScalar("Select Qrcodehostname from tsysconfig where Config='LSW'").ToString();
                    DB.ExecuteDataset("UPDATE tsysConfig SET Qrcodehostname=@val WHERE Config='LSW'", DB.NewDBParameter("@val", newValue));

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Hostname'. (QR code)",
                                                originalhostname, newValue, User.Current());
                    break;

            }

            // This is the last step, so it runs only after the UPDATE and ConfigLog.Write have
            // returned without throwing, and it also runs when the id matched no case.
            UpdateController.Update(UpdateItem.TsysConfig);
        }

        /// <summary>
        /// Inserts a new tsysactions row from the add form, reloads the basic and advanced action
        /// lists into application state, and answers with JSON holding the new grid row. If the
        /// checksum fails, everything inside the if is skipped, so the reply has Error false and no
        /// rows.
        /// </summary>
        private static void addassetaction()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // Collects Error, Emsg and AddedRows; it is serialized once at the end whatever path
            // ran, so the client always gets exactly one JSON reply.
            var response = new JsReturnObject();

            try
            {
                var icon = context.Request["Icon"];
                // Read from Form explicitly, because Request["action"] is the dispatch key Load
                // switched on and the indexer checks the query string before the form; the form's
                // own action field holds the text stored in the Action column.
                var action = context.Request.Form["action"];
                var description = context.Request["description"];
                // int.Parse throws FormatException on a blank or non-numeric value. That goes to
                // the general catch, which logs it to file and returns its message.
                var sortorder = int.Parse(context.Request["sortorder"]);

                // The checksum covers description, action and sortorder joined with no separator;
                // for example "Ping", "cmd" and 3 give "Pingcmd3". The icon and the four flags are
                // not covered by it.
                if (General.ValidChecksum(context.Request["chksm"], description + action + sortorder))
                {
                    // Only the exact string "on" counts as set; any other value, or a field that
                    // is absent, stores 0.
                    var enabled = context.Request["enabled"] == "on" ? 1 : 0;
                    var advanced = context.Request["advanced"] == "on" ? 1 : 0;
                    var confirmation = context.Request["Confirmation"] == "on" ? 1 : 0;
                    var ishyperlink = context.Request["ishyperlink"] == "on" ? 1 : 0;

                    //first make the insert sql statement 
                    DB.ExecuteNonQuery(
                        "INSERT INTO tsysactions(Icon,Action,Description,sortorder,enabled,confirmation,Advanced,ishyperlink) " +
                        "VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)",
                        DB.NewDBParameter("@p1", icon),
                        DB.NewDBParameter("@p2", action),
                        DB.NewDBParameter("@p3", description),
                        DB.NewDBParameter("@p4", sortorder),
                        DB.NewDBParameter("@p5", enabled),
                        DB.NewDBParameter("@p6", confirmation),
                        DB.NewDBParameter("@p7", advanced),
                        DB.NewDBParameter("@p8", ishyperlink)
                    );

                    //next populate the action views
                    DataTable ds =
                        DB.ExecuteDataset(
                            "SELECT     Description, Action, Icon, confirmation,ishyperlink   FROM         tsysactions   " +
                            "WHERE     (enabled = 1) AND (Advanced IS NULL OR  Advanced = 0)   ORDER BY sortorder");
                            
                    // Invalidate memory cache item so when DsBasic is used in other places the new value is used
                    context.Application["DsBasic"] = ds;

                    // The two lists split on Advanced. Rows with Advanced NULL or 0 go to DsBasic
                    // above and rows with Advanced 1 go here; disabled rows are in neither, and
                    // both lists are ordered by sortorder.
                    DataTable dsAdvanced =
                        DB.ExecuteDataset(
                            "SELECT Description, Action, Icon, confirmation,ishyperlink   FROM  tsysactions   WHERE     " +
                            "(enabled = 1) AND (Advanced = 1)   ORDER BY sortorder");

                    // Invalidate memory cache item so when DsAdvanced is used in other places the new value is used
                    context.Application["DsAdvanced"] = dsAdvanced;
                    
                    // END ACTION PAGE VIEWS
                    //next fill the inserted row

                    string currRow;

                    // The icon dropdown lists every file now in ~/actions except Thumbs.db, read
                    // from disk on each add, with the inserted icon preselected.
                    currRow = "<select title='Icon' name='Icon'>";
                    var di = new DirectoryInfo(context.Server.MapPath("~/actions"));
                    var fiArr = di.GetFiles();

                    foreach (var fri in fiArr)
                    {
                        if (fri.Name != "Thumbs.db")
                        {

                            // File names are HTML-encoded in both the option value and its text,
                            // so names containing quotes or angle brackets do not break the
                            // markup.
                            currRow += "<option value='" + HttpUtility.HtmlEncode(fri.Name) + "' ";
                            // Exact, case-sensitive comparison; if icon names no file in the
                            // folder, no option is marked selected.
                            if (icon == fri.Name)
                            {
                                currRow += "selected='selected' ";
                            }
                            currRow += ">" + HttpUtility.HtmlEncode(fri.Name) + "</option>";
                        }
                    }

                    currRow += "</select>";

                    // Nine cells in fixed order: icon image, description, action, icon dropdown,
                    // sort order, then checkboxes for enabled, confirmation, advanced and
                    // hyperlink. User text is HTML-encoded here, and deltsysactions HTML-decodes
                    // the description it later receives.
                    var rowreturn = new string[]
                    {
                        "<img width='16' height='16' src='" + General.PathPrefix() + "actions/" + HttpUtility.HtmlEncode(icon) + "'>", HttpUtility.HtmlEncode(description),
                        HttpUtility.HtmlEncode(action), currRow, sortorder.ToString(),
                        "<input type='checkbox' " + Getchecked(enabled) + " title='Enabled'/>",
                        "<input type='checkbox' " + Getchecked(confirmation) + " title='confirmation'/>",
                        "<input type='checkbox' " + Getchecked(advanced) + " title='Advanced'/>",
                        "<input type='checkbox' " + Getchecked(ishyperlink) + " title='ishyperlink'/>"
                    };


                    // AddedRows carries the row to the client. The audit entry is written only
                    // after the insert and both list reloads have succeeded.
                    response.AddedRows.Add(rowreturn);
                    ConfigLog.Write((int)ChangeType.added, "Added Asset action '" + description + "'. (Asset actions)", User.Current());
                }
            }
            catch (SqlException sqlex)
            {
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                if (sqlex.Errors[0].Number == 2601 || sqlex.Errors[0].Number == 2627) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Description exists! \n Please enter a unique Description.";
                }
                else
                {
                    // Any other SQL Server error is shown as its ErrorCode and message; unlike the
                    // general catch, these errors are not written to the error log file.
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (SqlCeException sqlex)
            {
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                if (sqlex.Errors[0].NativeError == 25016) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Description exists! \n Please enter a unique Description.";
                }
                else
                {
                    // SQL Server Compact errors other than the duplicate case are reported the
                    // same way and are also not written to the error log file.
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch(Exception ex)
            {
                // This is an exact type check: a CustomException itself is not logged, but a
                // subclass of it would be.
                if (ex.GetType() != typeof (CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new string[] { context.Request["originalvalue"]});
            }
           
            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }

        /// <summary>
        /// Adds one manufacturer support link row and answers with JSON holding vendor and
        /// assetlink. An empty assetlink, or a checksum over vendor + assetlink that fails, skips
        /// the insert, giving a reply with no rows and no error.
        /// </summary>
        private static void addtsysassetlinks()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var response = new JsReturnObject();

            try
            {
                var assetlink = context.Request["assetlink"];
                var vendor = context.Request["vendor"];

                // A missing assetlink is null rather than "" and passes the first test; C# string
                // concatenation treats null as empty when the checksum input is built.
                if (assetlink != "" && General.ValidChecksum(context.Request["chksm"], vendor + assetlink))
                {
                    //first make the insert sql statement 
                    DB.ExecuteNonQuery(
                        "INSERT INTO tsysassetlinks(Assetlink,Vendor) " + "VALUES(@p1,@p2)",
                        DB.NewDBParameter("@p1", assetlink),
                        DB.NewDBParameter("@p2", vendor)
                        );

                    // Two cells, vendor first and then the link, both sent as received.
                    var currRow = new[] { vendor, assetlink };
                    response.AddedRows.Add(currRow);
                    ConfigLog.Write((int)ChangeType.added,
                                             "Added Manufacturer support link for vendor '" + vendor + "'. (Asset manufacturer support links)", User.Current());

                }
            }
            catch (SqlException sqlex)
            {
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                if (sqlex.Errors[0].Number == 2601 || sqlex.Errors[0].Number == 2627) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (SqlCeException sqlex)
            {
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                if (sqlex.Errors[0].NativeError == 25016) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                 // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }

            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }

        /// <summary>
        /// Deletes every tsysassetlinks row whose Vendor equals the posted Vendor. No response body
        /// is written, and exceptions propagate out of Load.
        /// </summary>
        private static void deltsysassetlinks()
        {
            // First retrieve the vendor so we can remove the correct record
            var context = HttpContext.Current;
            // Matched exactly as posted, with no HTML decoding, unlike deltsysactions and
            // delstates.
            var vendor = context.Request["Vendor"];

            DB.ExecuteNonQuery("DELETE FROM tsysassetlinks WHERE Vendor=@p1", DB.NewDBParameter("@p1", vendor));
            ConfigLog.Write((int)ChangeType.deleted, "Deleted Manufacturer support link for vendor '" + vendor + "'. (Asset manufacturer support links)", User.Current());
        }

        /// <summary>
        /// Handles an edit of one support link row, keyed by vendor, and echoes back either the
        /// accepted value or, on failure, the original, so the client can set the edited cell.
        /// </summary>
        private static void tsysassetlinks()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var response = new JsReturnObject();

            try
            {
                // When Vendor is posted it is both the key and the new vendor, so the vendor stays
                // the same and only the link changes. Without it, the inline edit's originalvalue
                // is the key.
                string originalvendor = context.Request["Vendor"] ?? context.Request["originalvalue"];
                string newvendor = context.Request["Vendor"] ?? context.Request["value"];
                string newassetlink = context.Request["Assetlink"] ?? context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tsysassetlinks SET Vendor=@p2,Assetlink=@p3 WHERE Vendor=@p1",
                                   DB.NewDBParameter("@p1", originalvendor),
                                   DB.NewDBParameter("@p2", newvendor),
                                   DB.NewDBParameter("@p3", newassetlink));

                // Echoes a single value rather than a whole row; each catch echoes originalvalue
                // instead, so the cell reverts.
                response.AddedRows.Add(new[] { context.Request["value"] });
                ConfigLog.Write((int)ChangeType.updated, "Altered Manufacturer support link '" + originalvendor + "'. (Asset manufacturer support links)", User.Current());
            }
            catch (SqlException sqlex)
            {
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                if (sqlex.Errors[0].Number == 2601 || sqlex.Errors[0].Number == 2627) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (SqlCeException sqlex)
            {
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                if (sqlex.Errors[0].NativeError == 25016) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                
                 // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            
            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());

        }

        /// <summary>
        /// Updates DisplayName, Values and Info of the custom field named by Customname, then
        /// reloads all of tsysCustomNames into DsCustomNames. Every failure, SQL or not, goes
        /// through the single general catch.
        /// </summary>
        private static void tsysCustomNames()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            
            var response = new JsReturnObject();
            
            try
            {
                // Each of these three falls back to the inline edit's value when its own field is
                // not posted; Customname has no fallback and serves as the row key.
                string displayname = context.Request["Displayname"] ?? context.Request["value"];
                string customname = context.Request["Customname"];
                string values = context.Request["Values"] ?? context.Request["value"];
                string info = context.Request["Info"] ?? context.Request["value"];
                
                // Values is a reserved word in SQL, so it has to be bracketed to be read as a
                // column name; Info is bracketed as well.
                DB.ExecuteNonQuery("UPDATE tsysCustomNames SET DisplayName=@p3,[Values]=@p5, [Info]=@p6 WHERE CustomName=@p2",
                                    DB.NewDBParameter("@p2", customname),
                                    DB.NewDBParameter("@p3", displayname),
                                    DB.NewDBParameter("@p5", values),
                                    DB.NewDBParameter("@p6", info));

                // On success the cell keeps value; the catch replaces it with originalvalue.
                response.AddedRows.Add(new[] { context.Request["value"] });

                // need to update this in real time as well
                DataTable dsCustomNames = DB.ExecuteDataset("select * from tsyscustomnames order by customname");
                // The whole table is reloaded, ordered by customname, rather than one row being
                // patched.
                context.Application["DsCustomNames"] = dsCustomNames;

                ConfigLog.Write((int)ChangeType.updated, "Altered asset custom field '" + customname + "'. (Asset actions)", User.Current());

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                    
                    // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            
            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }

        /// <summary>
        /// Sets the Type of one custom field, matching the row on both DisplayName and CustomName,
        /// then reloads DsCustomNames as tsysCustomNames does.
        /// </summary>
        private static void SELECTtsysCustomNames()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            
            var response = new JsReturnObject();
            
            try
            {
                // Each key falls back to originalvalue, and Type falls back to value, when its own
                // field is not posted.
                string displayname = context.Request["DisplayName"] ?? context.Request["originalvalue"];
                string customname = context.Request["Customname"] ?? context.Request["originalvalue"];
                string type = context.Request["Type"] ?? context.Request["value"];
                
                DB.ExecuteNonQuery("UPDATE tsysCustomNames SET [Type]=@p5 WHERE DisplayName=@p1 AND CustomName=@p2", 
									DB.NewDBParameter("@p1", displayname),
									DB.NewDBParameter("@p2", customname),
									DB.NewDBParameter("@p5", type));

                response.AddedRows.Add(new[] { context.Request["value"] });
                // need to update this in real time as well
                DataTable dsCustomNames = DB.ExecuteDataset("select * from tsyscustomnames order by customname");
                context.Application["DsCustomNames"] = dsCustomNames;

                ConfigLog.Write((int)ChangeType.updated, "Altered 'type' of Asset custom field  '" + customname + "'. (Asset actions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }

        /// <summary>
        /// Deletes by Description, so every tsysactions row with exactly that description is
        /// removed. No response is written, and errors propagate out of Load.
        /// </summary>
        private static void deltsysactions()
        {
            // First retrieve the description so we can remove the correct record
            var context = HttpContext.Current;
            // The grid shows descriptions HTML-encoded (see addassetaction), so the posted text is
            // decoded before it is matched; for example "A &amp; B" becomes "A & B".
            var description = HttpUtility.HtmlDecode(context.Request["Description"]);
            DB.ExecuteNonQuery("DELETE FROM tsysactions WHERE Description=@p1", DB.NewDBParameter("@p1", description));
            ConfigLog.Write((int)ChangeType.deleted, "Deleted Asset action '" + description + "'. (Asset actions)", User.Current());
        }

        /// <summary>
        /// Updates one flag column of a tsysactions row after a checkbox click. The first of
        /// confirmation, enabled, advanced and ishyperlink found in the request picks the column,
        /// and the old value is read and logged before the UPDATE runs.
        /// </summary>
        private static void CHKedittsysactions()
        {
            var context = HttpContext.Current;
            var description = context.Request["Description"];
            string value;

            var query = "";

            if (context.Request["confirmation"] != null)
            {
                query = "UPDATE tsysactions SET Confirmation=@p2 WHERE Description=@p1";
                //Find the previous value, so this can be recorded in the audit trail
                bool before = (bool)DB.ExecuteScalar("Select Confirmation from tsysactions where Description = @description",
                                                     DB.NewDBParameter("@description", description));
                // The posted value is a number such as "0" or "1"; Int32.Parse then
                // Convert.ToBoolean turns "1" into true and "0" into false for the new side of the
                // audit entry, and any nonzero number counts as true.
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Confirmation' checkbox in asset actions table, row '" + description + "'. (Asset actions)", before, Convert.ToBoolean(Int32.Parse(context.Request["confirmation"])), User.Current(), "checkbox");
            }
            else if (context.Request["enabled"] != null)
            {
                query = "UPDATE tsysactions SET enabled=@p2 WHERE Description=@p1";
                bool before = (bool)DB.ExecuteScalar("Select enabled from tsysactions where Description = @description",
                                                     DB.NewDBParameter("@description", description));
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Enabled' checkbox in asset actions table, row '" + description + "'. (Asset actions)", before, Convert.ToBoolean(Int32.Parse(context.Request["enabled"])), User.Current(), "checkbox");
            }
            else if (context.Request["advanced"] != null)
            {
                query = "UPDATE tsysactions SET advanced=@p2 WHERE Description=@p1";
                // Kept as object rather than cast to bool because Advanced can be NULL, which the
                // basic-list query's Advanced IS NULL test also allows for.
                var before = DB.ExecuteScalar("Select advanced from tsysactions where Description = @description",
                                                     DB.NewDBParameter("@description", description));
                if (before == DBNull.Value) before = false; //if no previous value then set before to false, so audit trail item is added
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Advanced' checkbox in asset actions table, row '" + description + "'. (Asset actions)", before, Convert.ToBoolean(Int32.Parse(context.Request["advanced"])), User.Current(), "checkbox");
            }
            else if (context.Request["ishyperlink"] != null)
            {
                query = "UPDATE tsysactions SET ishyperlink=@p2 WHERE Description=@p1";
                bool before = (bool)DB.ExecuteScalar("Select ishyperlink from tsysactions where Description = @description",
                                                     DB.NewDBParameter("@description", description));
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Hyperlink' checkbox in asset actions table, row '" + description + "'. (Asset actions)", before, Convert.ToBoolean( Int32.Parse(context.Request["ishyperlink"])), User.Current(), "checkbox");
            }

            // Uses the same key order as the if chain, so value comes from the field whose column
            // was chosen; the UPDATE stores it as an int.
            value = context.Request["confirmation"] ?? context.Request["enabled"] ??
                        context.Request["advanced"] ?? context.Request["ishyperlink"];
                
            DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", description), DB.NewDBParameter("@p2", Int32.Parse(value)));
        }

        /// <summary>
        /// Only the Icon column changes, and the audit entry records no old or new value.
        /// </summary>
        private static void SELECTedittsysactions()
        {
            var context = HttpContext.Current;

            string description = context.Request["Description"];
            string icon = context.Request["icon"];

            DB.ExecuteNonQuery("UPDATE tsysactions SET Icon=@p2 WHERE Description=@p1", DB.NewDBParameter("@p1", description), DB.NewDBParameter("@p2", icon));
            ConfigLog.Write((int)ChangeType.updated, "Altered 'Icon' in asset actions table, row '" + description + "'. (Asset actions)", User.Current());
        }

        /// <summary>
        /// Handles an inline edit of a tsysactions row's description, action or sort order, keyed
        /// by the original description. After the UPDATE it reloads both action lists into
        /// application state, then echoes value, or originalvalue if anything failed.
        /// </summary>
        private static void edittsysactions()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            
            var response = new JsReturnObject();

            try
            {
                // Each field falls back to the inline edit's value. When Description is posted it
                // is both the key and the new description, so that row's description stays the
                // same.
                string description = context.Request["Description"] ?? context.Request["value"];
                string originalDescription = context.Request["Description"] ?? context.Request["originalvalue"];
                string action = context.Request["aAction"] ?? context.Request["value"];
                // Int32.Parse throws when the chosen text is not a whole number; the general catch
                // then logs the FormatException and echoes originalvalue.
                int sortorder = Int32.Parse(context.Request["Sortorder"] ?? context.Request["value"]);

                DB.ExecuteNonQuery("UPDATE tsysactions SET Description=@p2,Action=@p3,sortorder=@p4 WHERE Description=@p1",
                                     DB.NewDBParameter("@p1", originalDescription),
                                     DB.NewDBParameter("@p2", description),
                                     DB.NewDBParameter("@p3",action),
                                     DB.NewDBParameter("@p4", sortorder));


                // Same two queries, and the same basic/advanced split, as in addassetaction.
                DataTable ds =
                        DB.ExecuteDataset(
                            "SELECT     Description, Action, Icon, confirmation,ishyperlink   FROM         tsysactions   " +
                            "WHERE     (enabled = 1) AND (Advanced IS NULL OR  Advanced = 0)   ORDER BY sortorder");

                // Invalidate memory cache item so when DsBasic is used in other places the new value is used
                context.Application["DsBasic"] = ds;

                DataTable dsAdvanced =
                    DB.ExecuteDataset(
                        "SELECT Description, Action, Icon, confirmation,ishyperlink   FROM  tsysactions   WHERE     " +
                        "(enabled = 1) AND (Advanced = 1)   ORDER BY sortorder");

                // Invalidate memory cache item so when DsAdvanced is used in other places the new value is used
                context.Application["DsAdvanced"] = dsAdvanced;

                response.AddedRows.Add(new[] { context.Request["value"] });

                // Request keys are case-insensitive, so this tests the same Description field read
                // above; when it is absent, the audit entry names the row by its original value.
                if (context.Request["description"] == null)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered asset action '" + context.Request["originalvalue"] + "' in Asset actions table. (Asset actions)", User.Current());
                }
                else
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered asset action '" + context.Request["description"] + "' in Asset actions table. (Asset actions)", User.Current());
                }
                
            }
            catch (SqlException sqlex)
            {
                // SQL errors, including a duplicate description, are not written to the error log
                // file, and they revert the cell to originalvalue.
                response.Error = true;
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
                // Hand the error to Javascript so an alert can be displayed
                if (sqlex.Errors[0].Number == 2601 || sqlex.Errors[0].Number == 2627) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Description already exists! \n Please enter a unique Description.";
                }else{
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (SqlCeException sqlex)
            {
                response.Error = true;
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
                // Hand the error to Javascript so an alert can be displayed
                if (sqlex.Errors[0].NativeError == 25016) // Cannot insert duplicate key row in object
                {
                    response.Emsg = "This Description already exists! \n Please enter a unique Description.";
                }else{
                    response.Emsg = sqlex.ErrorCode + ": " + sqlex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                	
                // Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            
            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }




        #region UTILITY FUNCTIONS

        /// <summary>
        /// Turns a 0/1 flag into the attribute used in addassetaction's checkbox markup: 1 gives
        /// checked='checked', and any other number gives an empty string, which leaves the box
        /// unchecked.
        /// </summary>
        private static string Getchecked(int checkbox)
        {
            if (checkbox == 1)
            {
                return "checked='checked'";
            }
            return "";
        }

        #endregion



        // 'Device state management' section
        #region Device state management

        /// <summary>
        /// Method called when user deletes a device state
        /// </summary>
        private static void delstates()
        {
            // Unlike most handlers, this one answers with a plain-text body and HTTP status 500
            // instead of JSON, both when the state is in use and on any database error.
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // The posted state is HTML-decoded before use; it is then compared with the State
            // column of tblAssetCustom and of tblState.
            var state = HttpUtility.HtmlDecode(context.Request["State"]);

            try
            {
                var ds =
                    DB.ExecuteDataset("SELECT AssetID FROM tblAssetCustom WHERE State=@state",
                                      DB.NewDBParameter("@state", state));
                // Deletion goes ahead only when no tblAssetCustom row refers to the state; one or
                // more such rows lead to the CustomException below.
                if (ds.Rows.Count == 0)
                {
                    // no assets use this state anymore
                    DB.ExecuteNonQuery("DELETE FROM tblState WHERE State=@p1", DB.NewDBParameter("@p1", state));
                    // The audit entry names the state by statename from the request, not by the
                    // decoded state value matched above.
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted Asset state '" + context.Request["statename"] + "'. (Asset states)", User.Current());
                }
                else
                {
                    // stuff goes wrong, but in this case that's what we want.
                    // When we throw an error, javascript can use this to show the proper error message.
                    // by not throwing an error, javascript will remove the item and the sql delete statements fails.
                    throw new CustomException("There are some assets which use this state!");
                }
            }
            catch (Exception ex)
            {
                // Every exception lands here, so database errors are not logged to file and look
                // to the client the same as the in-use message: status 500 plus the text.
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }

        }

        /// <summary>
        /// Method called when user adds a new device state
        /// </summary>
        private static void addassetstate()
        {
            // Adds a tblState row with a new state number and the posted name, answering with JSON
            // that holds the name and the number.
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var response = new JsReturnObject();

            try
            {
                string statename = context.Request["statename"];

                // A failed checksum reports the same "State name is empty." message as an empty
                // name; a missing statename is null and is not caught by the == "" test.
                if (statename == "" || !General.ValidChecksum(context.Request["chksm"], statename))
                {
                    throw new CustomException("State name is empty.");
                }

                DataTable ds =
                    DB.ExecuteDataset("SELECT State FROM tblState WHERE Statename=@st", DB.NewDBParameter("@st", statename));
                // Duplicate names are rejected by this lookup before any insert, so the handler
                // has no duplicate-key catch.
                if (ds.Rows.Count > 0)
                {
                    throw new CustomException("This State name already exists!");
                }

                // Get the next statenumber value
                int statenumber = (Int32.Parse(DB.ExecuteDataset("SELECT MAX(State) FROM tblState").Rows[0][0].ToString())) + 1;

                //first make the insert sql statement 
                DB.ExecuteNonQuery("INSERT INTO tblState(State,Statename) VALUES(@p1,@p2)", DB.NewDBParameter("@p1", statenumber), DB.NewDBParameter("@p2", statename));

                // inserting done
                // we need to send the newly inserted row and insert it in the data table with these two lines

                string[] rowreturn = { statename, statenumber.ToString() };

                // statenumber was MAX(State) + 1; for example, existing states 1, 2 and 7 give 8,
                // so numbers freed by deletions are not reused. The reply row holds the name, then
                // that number as text.
                response.AddedRows.Add(rowreturn);
                ConfigLog.Write((int)ChangeType.added, "Added Asset state '" + statename + "'. (Asset states)", User.Current());
            }
            catch (Exception ex)
            {
                // CustomException covers the empty-name and duplicate cases; only other exceptions
                // are logged to file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                	// Hand the error to Javascript so an alert can be displayed
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new[] { context.Request["originalvalue"]});
            }

            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }

        /// <summary>
        /// method called when user alter an existing device state.
        /// </summary>
        private static void tblstates()
        {
            // Renames the state whose number is posted as State to value, and echoes back value,
            // or originalvalue on failure.
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var response = new JsReturnObject();

            try
            {
                string value = context.Request["value"];

                DataTable ds = DB.ExecuteDataset("SELECT State FROM tblState WHERE Statename=@st",
                                                    DB.NewDBParameter("@st", value));

                if (ds.Rows.Count > 1)
                {
                    throw new CustomException("This State name already exists!");
                }

                // State arrives as text and Int32.Parse turns it into the numeric key; a missing
                // or non-numeric State throws, and the catch logs the error and reports it.
                DB.ExecuteNonQuery("UPDATE tblState SET Statename=@st WHERE State=@st1", DB.NewDBParameter("@st", value), DB.NewDBParameter("@st1",Int32.Parse(context.Request["State"].ToString())));

                response.AddedRows.Add(new[] { context.Request["value"] });
                // This audit call passes the old and new names, originalvalue and value, along
                // with the message.
                ConfigLog.Write((int)ChangeType.updated, "Altered Asset state name: '" + context.Request["originalvalue"] + "'. (Asset states)", context.Request["originalvalue"], value, User.Current());

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            // return the info back to our calling javascript function
            page.Response.Write(response.GetJson());
        }
        #endregion

    }
}
