/*
 * Serves the license management page: each request names an action, and Load dispatches it to a
 * handler that either fills DataTables for the page to render or changes rows in the tables behind
 * three license families. The three families are software licenses, OS licenses and SQL Server
 * licenses, each with sublicenses or servers, orders and documents. Read actions run on every
 * request. On a first load the grid actions write a JSON reply built with JsReturnObject, or a
 * paged list, straight into the response, and on a postback the form-submit actions save the
 * posted fields. Handlers keep no state between calls and read everything from
 * HttpContext.Current. Uploaded documents are stored on disk as DOCS\Licenses\<Doclink>_<Docname>,
 * which the download and delete handlers rebuild from the matching row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Data;
using System.IO;
using System.Web.Script.Serialization;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Web.Configuration;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;



namespace GARTATRO.CF
{
    /// <summary>
    /// Static dispatcher with no fields. Every method pulls its input from the current request, so
    /// the methods can only run inside an ASP.NET request whose handler is a Page.
    /// </summary>
    public static class LicenseActions
    {

        /// <summary>
        /// Entry point for the page. The caller passes its own variables by ref and reads them
        /// afterwards: currentsymbol always gets the culture's currency symbol, dtresults and
        /// licensetypes are only replaced by the read actions, and every other action writes its
        /// result to the response itself. The read switch runs before the postback test, so an
        /// action listed in both places first loads data and then saves.
        /// </summary>
        public static void Load(ref string currentsymbol, ref DataTable licensetypes, ref DataTable dtresults)
        {

            // The cast needs the current handler to be a Page (otherwise InvalidCastException); it
            // is only used for IsPostBack here.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // The currency symbol is HTML-decoded because the page re-encodes it when it renders.
            currentsymbol = context.Server.HtmlDecode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol);

            // Only an empty id skips the read actions. A missing id is null, which passes this
            // test, and then the chosen getter's Int32.Parse throws.
            if (context.Request["id"] != "")
                switch (context.Request["action"].ToLower())
                {
                    // Fills both outputs: the license row joined with its type, plus the full type
                    // list for the type selector.
                    case "getinfo":
                        GetLicensesdata(ref dtresults, ref licensetypes);
                        break;
                    case "getsoftware":
                        GetSublicensesdata(ref dtresults);
                        break;
                    case "getdocs":
                        GetDocsdata(ref dtresults);
                        break;
                    case "getorders":
                        GetOrdersdata(ref dtresults);
                        break;
                    case "getosinfo":
                        GetLicensesOSData(ref dtresults);
                        break;
                    case "getossoftware":
                        GetOssublicensesdata(ref dtresults);
                        break;
                    case "getosorders":
                        GetOsOrdersdata(ref dtresults);
                        break;
                    case "getosdocs":
                        GetOsDocsdata(ref dtresults);
                        break;
                    // SQL licenses take their type list from tsysSqlLicenseTypes instead of
                    // tsyslicensetype, but the two outputs are used the same way as in getinfo.
                    case "getsqlinfo":
                        GetSqlLicensedata(ref dtresults, ref licensetypes);
                        break;
                    case "getsqldocs":
                        GetSqlDocsdata(ref dtresults);
                        break;
                    case "getsqlorders":
                        GetSqlOrdersdata(ref dtresults);
                        break;
                }

            // First-load requests come from the grids' inline edits, deletes and list fetches.
            // Most of these handlers write a JSON body, and the delete handlers write nothing
            // unless they fail.
            if (!page.IsPostBack)
            {
                switch (context.Request["action"].ToLower())
                {
                    case "editsoftware":
                        EditSoftware();
                        break;
                    case "delsoftware":
                        DeleteSoftware();
                        break;
                    case "orderstable":
                        EditOrder();
                        break;
                    case "delorder":
                        DeleteOrder();
                        break;
                    case "editlicenses":
                        EditLicense();
                        break;
                    case "dellicense":
                        DeleteLicense();
                        break;
                    // GetSoftwareList ends the response itself, so nothing after this dispatch
                    // runs for this action.
                    case "getsoftwarelist":
                        GetSoftwareList();
                        break;
                    case "deldoc":
                        DeleteDoc();
                        break;
                    case "getdocfile":
                        GetDoc();
                        break;
                    case "docstable":
                        EditDoc();
                        break;
                    case "deloslicense":
                        DeleteOSLicense();
                        break;
                    case "tbloslicenses":
                        EditOSLicense();
                        break;
                    case "ossoftware":
                        EditOSSoftware();
                        break;
                    case "delossoftware":
                        DeleteOSSoftware();
                        break;
                    case "osorderstable":
                        EditOsOrder();
                        break;
                    case "delosorder":
                        DeleteOsOrder();
                        break;
                    case "docstableos":
                        EditOsDoc();
                        break;
                    case "delosdoc":
                        DeleteOsDoc();
                        break;
                    case "getosdocfile":
                        GetOsDoc();
                        break;
                    case "getsqllicenseslist":
                        GetSqlSoftwareList();
                        break;
                    case "delsqllicense":
                        DeleteSqlLicense();
                        break;
                    case "delsqldoc":
                        DeleteSqlDoc();
                        break;
                    case "getsqldocfile":
                        GetSqlDoc();
                        break;
                    case "delsqlorder":
                        DeleteSqlOrder();
                        break;
                    case "tblsqllicenses":
                        EditSqlLicense();
                        break;
                    // Both action names reach the same handler; the order table is chosen inside
                    // EditSqlOrder from the serverorder flag.
                    case "sqlserverorderstable":
                    case "sqlorderstable":
                        EditSqlOrder();
                        break;
                    case "docstablesql":
                        EditSqlDoc();
                        break;
                    // The only dtresults filler that is not in the read switch, so it runs only on
                    // a first load and never on a postback.
                    case "getsqlservers":
                        GetSqlSubServers(ref dtresults);
                        break;
                    case "editsservers":
                        EditSqlSubServer();
                        break;
                    case "delsqlserver":
                        DeleteSqlSubServer();
                        break;
                    // This and addnewsoftlicense only echo the posted values back as a JSON row
                    // and store nothing.
                    case "addnewos":
                        AddOperatingSystem();
                        break;
                    case "addnewsoftlicense":
                        AddSoftwareLicense();
                        break;

                }
            }
            else
                switch (context.Request["action"].ToLower())
                {
                    // On a postback with getinfo, GetLicensesdata has already run in the read
                    // switch above. dtresults and licensetypes therefore hold the row as it was
                    // before this update.
                    case "getinfo":
                        AddLicense();
                        break;
                    case "addorder":
                        AddOrder();
                        break;
                    case "addsoftware":
                        AddSoftware();
                        break;
                    case "adddoc":
                        AddDoc();
                        break;
                    case "addos":
                        AddOS();
                        break;
                    case "getosinfo":
                        AddOSLicense();
                        break;
                    case "addsqllicense":
                        AddSqlLicense();
                        break;
                    // The same ordering as getinfo applies: GetSqlLicensedata ran first, so the
                    // loaded row predates this save.
                    case "getsqlinfo":
                        EditSqlLicenseInfo();
                        break;
                    case "addsqlserver":
                        AddSqlServer();
                        break;
                }
        }
        #region loaddata
        /// <summary>
        /// Loads every order row attached to one OS license, keyed by OSLicenseidID.
        /// </summary>
        private static void GetOsOrdersdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                // A non-numeric id throws FormatException, and this method has no catch, so the
                // error reaches the page.
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblOSSublicensesOrders WHERE OSLicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }

        /// <summary>
        /// Loads the OS sublicense rows (the individual OS entries) that belong to one OS license.
        /// </summary>
        private static void GetOssublicensesdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblOssubLicenses WHERE OSLicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }
        /// <summary>
        /// Loads the single OS license header row for the requested id.
        /// </summary>
        private static void GetLicensesOSData(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblOsLicenses WHERE OSLicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }
        /// <summary>
        /// Loads the order rows of a software license from tblSublicensesOrders.
        /// </summary>
        private static void GetOrdersdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblSublicensesOrders WHERE LicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }

        /// <summary>
        /// Loads the document rows of a software license. Each row's Doclink is the GUID part of
        /// the stored file name.
        /// </summary>
        private static void GetDocsdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblSublicenseDocs WHERE LicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }
        /// <summary>
        /// Loads the document rows of an OS license from tblOSSublicenseDocs.
        /// </summary>
        private static void GetOsDocsdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblOSSublicenseDocs WHERE OSLicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }

        /// <summary>
        /// Loads the software name/version pairs that are grouped under one software license.
        /// </summary>
        private static void GetSublicensesdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblSublicenses WHERE LicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
        }
        /// <summary>
        /// Loads one software license and the list of all license types. Both are filled together,
        /// so the page always has the selector list whenever it has the row.
        /// </summary>
        private static void GetLicensesdata(ref DataTable dtresults, ref DataTable licensetypes)
        {
            HttpContext context = HttpContext.Current;

            if (context.Request["id"] != "")
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                // The LEFT OUTER JOIN keeps the license row even when its LicenseType has no entry
                // in tsyslicensetype; the joined columns are then DBNull.
                dtresults = DB.ExecuteDataset("SELECT * FROM  tblLicenses LEFT OUTER JOIN tsyslicensetype ON tsyslicensetype.LicenseType = tblLicenses.LicenseType WHERE LicenseidID=@p1", DB.NewDBParameter("@p1", LicensesID));
                // Sorted by the LicenseType key so the selector lists types in key order.
                licensetypes = DB.ExecuteDataset("SELECT * FROM tsyslicensetype ORDER BY LicenseType");
            }
        }

        #endregion
        #region general function
        /// <summary>
        /// Removes an OS license document's row and its file. It has no catch, so a missing row or
        /// an I/O error reaches the page.
        /// </summary>
        private static void DeleteOsDoc()
        {
            HttpContext context = HttpContext.Current;
            string sqlDocId = context.Request["LicensesubdocID"];
            // The request value is the GUID stored in Doclink, not a numeric key. If no row
            // matches, Rows[0] throws IndexOutOfRangeException before anything is deleted.
            DataTable dt = DB.ExecuteDataset("SELECT * FROM tblOSSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
            string serverPath = context.Server.MapPath("~") + @"\DOCS\Licenses\";
            // Rebuilds the disk name AddDoc used: Doclink + "_" + Docname, for example
            // "3f2a…_contract.pdf". It is read before the DELETE because the name is only known
            // from the row.
            string filename = Path.GetFileName(dt.Rows[0]["Doclink"].ToString() + "_" + dt.Rows[0]["Docname"].ToString());
            DB.ExecuteNonQuery("DELETE FROM tblOSSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
            // File.Delete does nothing when the file is already gone, so the row removal above is
            // the part that can fail.
            System.IO.File.Delete(serverPath + filename);
        }
        /// <summary>
        /// Saves an inline edit of an OS document's comment and echoes the saved text back to the
        /// grid cell.
        /// </summary>
        private static void EditOsDoc()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {

                string sqlDocId = context.Request["LicensesubdocID"];

                var editedField = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblOSSublicenseDocs SET Comments=@p1 WHERE Doclink=@id",
                    DB.NewDBParameter("@p1", editedField),
                    DB.NewDBParameter("@id", sqlDocId));
                // The grid shows whatever comes back in AddedRows, so the saved value is echoed as
                // a one-cell row.
                jrObj.AddedRows.Add(new[] { editedField });
            }
            catch (Exception ex)
            {
                // The test compares exact types. CustomException itself is not logged because it
                // carries a message meant for the user, but any subclass of it is still logged.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                // On failure the cell's previous text is sent back so the grid can restore it next
                // to the error message.
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes one OS order by its own key. There is no catch, so a bad id surfaces as a page
        /// error.
        /// </summary>
        private static void DeleteOsOrder()
        {
            HttpContext context = HttpContext.Current;
            int id = Int32.Parse(context.Request["OSLicensesuborderid"]);

            DB.ExecuteNonQuery("DELETE tblOSSublicensesOrders WHERE OsLicensesuborderid=@id",
                DB.NewDBParameter("@id", id));
        }
        /// <summary>
        /// Updates an OS order from an inline edit or a full form. Every column is rewritten, so
        /// the request must carry the current value of each field that is not being edited.
        /// </summary>
        private static void EditOsOrder()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();



            try
            {
                int id = Int32.Parse(context.Request["OSLicensesuborderid"]);

                // Each field falls back to "value" when its own name is absent. For example, a
                // request with Licensekey and Ordernumber but no Comments writes "value" into
                // Comments.
                string comment = context.Request["Comments"] ?? context.Request["value"];
                string licensekey = context.Request["Licensekey"] ?? context.Request["value"];
                string ordernumber = context.Request["Ordernumber"] ?? context.Request["value"];
                // Parsed with the current culture, so "12,50" is 12.5 only under a comma-decimal
                // culture. If both names are missing, Double.Parse throws and the catch reports
                // it.
                double priceperLicense = Double.Parse(context.Request["Priceperlicense"] ?? context.Request["value"]);
                int noLicenses = Int32.Parse(context.Request["Nrlicenses"] ?? context.Request["value"]);
                string date = context.Request["Orderdate"] ?? context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblOSSublicensesOrders SET Comments=@p1,Licensekey=@p2,Ordernumber=@p3,Priceperlicense=@p4,Nrlicenses=@p5,Orderdate=@p6 WHERE OSLicensesuborderid=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@p1", comment),
                    DB.NewDBParameter("@p2", licensekey),
                    DB.NewDBParameter("@p3", ordernumber),
                    DB.NewDBParameter("@p4", priceperLicense),
                    DB.NewDBParameter("@p5", noLicenses),
                    DB.NewDBParameter("@p6", General.GetSaveDate(date, false)));
                // The reply echoes the raw edited cell text, not the parsed number or date.
                jrObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes one OS entry from an OS license by its sublicense key.
        /// </summary>
        private static void DeleteOSSoftware()
        {
            HttpContext context = HttpContext.Current;

            int LicenseSubID = Int32.Parse(context.Request["OSLicensesubid"]);

            DB.ExecuteNonQuery("DELETE tblOssubLicenses WHERE OSLicensesubid=@p1",
                DB.NewDBParameter("@p1", LicenseSubID));

        }
        /// <summary>
        /// Renames a single OS entry inside an OS license.
        /// </summary>
        private static void EditOSSoftware()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                var editedField = context.Request["value"];
                int LicenseSubID = Int32.Parse(context.Request["OSLicensesubid"]);


                DB.ExecuteNonQuery("UPDATE tblOssubLicenses SET OS=@os WHERE OSLicensesubid=@p1",
                    DB.NewDBParameter("@p1", LicenseSubID),
                    DB.NewDBParameter("@os", editedField));
                jrObj.AddedRows.Add(new[] { editedField });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Saves the OS license form on postback. It has no catch, so a missing or non-numeric
        /// price or id throws to the page.
        /// </summary>
        private static void AddOSLicense()
        {
            HttpContext context = HttpContext.Current;

            var comment = context.Request["Comments"];
            var contact = context.Request["LicenseContact"];
            var owner = context.Request["LicenseOwner"];
            // Parsed with the current culture; a missing field gives null and Double.Parse throws
            // ArgumentNullException.
            double price = Double.Parse(context.Request["Priceperlicense"]);
            int id = Int32.Parse(context.Request["id"]);

            DB.ExecuteNonQuery("UPDATE tblOsLicenses SET Comments=@comment,LicenseContact=@contact,LicenseOwner=@owner, Priceperlicense=@price WHERE OSLicenseidID=@id",
                DB.NewDBParameter("@id", id),
                DB.NewDBParameter("@comment", comment),
                DB.NewDBParameter("@contact", contact),
                DB.NewDBParameter("@owner", owner),
                DB.NewDBParameter("@price", price));
        }
        /// <summary>
        /// Renames an OS license. Database duplicate-key errors are turned into a readable message,
        /// and all other failures go to the general handler.
        /// </summary>
        private static void EditOSLicense()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            try
            {
                var editedField = context.Request["value"];
                int LicenseID = Int32.Parse(context.Request["LicenseidID"]);


                DB.ExecuteNonQuery("UPDATE tblOslicenses SET OS=@s WHERE OSLicenseidID=@p1",
                    DB.NewDBParameter("@p1", LicenseID),
                    DB.NewDBParameter("@s", editedField));
                jrObj.AddedRows.Add(new[] { editedField });
            }
            //I only catch SQL exceptions to handle the well known duplicate entry errors.
            //All other valid exceptions are handled in the exception catchall below
            catch (SqlException ex)
            {
                jrObj.Error = true;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                // 2601 and 2627 are SQL Server's duplicate-key error numbers, which this code
                // treats as a duplicate license name. Only the first error in the collection is
                // checked.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jrObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    jrObj.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jrObj.Error = true;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                // The compact-database provider reports the same duplicate case as native error
                // 25016.
                if (ex.Errors[0].NativeError == 25016)
                {
                    jrObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    // SqlCeException is reached through ExternalException here to read ErrorCode
                    // for the message prefix.
                    jrObj.Emsg = (ex as ExternalException).ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes an OS license header row by its id.
        /// </summary>
        private static void DeleteOSLicense()
        {
            HttpContext context = HttpContext.Current;
            int LicenseID = Int32.Parse(context.Request["LicenseidID"]);

            DB.ExecuteNonQuery("DELETE tblOslicenses WHERE OSLicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseID));

        }
        /// <summary>
        /// Adds the posted OS names either to an existing OS license (id is that license) or, when
        /// id is -1, creates one new OS license per name. Each name is tried on its own, so one
        /// failure does not stop the rest.
        /// </summary>
        private static void AddOS()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();
            // Holds the last item reached, so the outer handlers below can name the item that was
            // being processed.
            string itemName = "";

            try
            {
                int id = Int32.Parse(context.Request["id"]);
                var jss = new JavaScriptSerializer();
                // "selected" must be a JSON array; JavaScriptSerializer returns it as an object[]
                // that is then cast to Array.
                Array itemsToAdd = (Array)jss.DeserializeObject(context.Request["selected"]);

                string message = "";
                string s = "";
                int j = 0;
                // Each element is cast to string by the foreach. A non-string element throws
                // InvalidCastException, which the general catch below handles.
                foreach (string item in itemsToAdd)
                {
                    // Trailing spaces are trimmed first and the HTML entities are decoded after,
                    // so the stored name is plain text. itemName keeps the trimmed but still
                    // encoded form.
                    s = item.TrimEnd();
                    itemName = s;
                    s = HttpUtility.HtmlDecode(s);
                    string[] newRow = null;
                    // -1 means "no license yet". Each OS becomes its own license with the same
                    // name, and a first OS entry is added under it.
                    if (id == -1)
                    {
                        try
                        {

                            int newLicenceId;
                            // New OS licenses start with a fixed price of 500. The out value is
                            // used as the new license id for the child insert.
                            DB.ExecuteInsert("INSERT INTO tblOsLicenses(OS, Priceperlicense) VALUES(@p1,500)",
                                out newLicenceId, DB.NewDBParameter("@p1", s));

                            // Links the OS entry to the license just created. The license and the
                            // entry share the name s.
                            DB.ExecuteNonQuery("INSERT INTO tblOssubLicenses(OSLicenseidID,OS) VALUES(@id,@os)",
                                DB.NewDBParameter("@id", newLicenceId),
                                DB.NewDBParameter("@os", s));
                            // Row layout for the grid: [name, new license id].
                            newRow = new[] { s, newLicenceId.ToString() };
                            jrObj.AddedRows.Add(newRow);
                            j = j + 1;
                        }
                        catch (SqlException ex)
                        {
                            // A duplicate-key failure replaces message with a fixed explanation,
                            // while other errors are appended to it.
                            if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                            {
                                message = item + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                message = message + item + "failed to be added: " + ex.Message;
                            }
                            // Skips this item's success bookkeeping, so j counts only items whose
                            // inserts all succeeded.
                            continue;
                        }
                        catch (SqlCeException ex)
                        {
                            if (ex.Errors[0].NativeError == 25016)
                            {
                                message = item + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                jrObj.Emsg = jrObj.Emsg + item + "failed to be added: " + ex.Message;
                            }
                            continue;

                        }
                    }
                    else
                    {

                        try
                        {
                            int newLicenceId;

                            // With an existing license, only the OS entry is inserted. Its new id
                            // comes back in the row as [name, entry id].
                            DB.ExecuteInsert("INSERT INTO tblOssubLicenses(OSLicenseidID,OS) VALUES(@id,@os)",
                                out newLicenceId,
                                DB.NewDBParameter("@id", id),
                                DB.NewDBParameter("@os", s));
                            newRow = new[] { s, newLicenceId.ToString() };
                            jrObj.AddedRows.Add(newRow);
                            j = j + 1;
                        }
                        catch (SqlException ex)
                        {
                            if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                            {
                                message = item + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                message = message + item + "failed to be added: " + ex.Message;
                            }
                        }
                        catch (SqlCeException ex)
                        {
                            if (ex.Errors[0].NativeError == 25016)
                            {
                                message = item + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                            }
                            else
                            {
                                jrObj.Emsg = jrObj.Emsg + item + "failed to be added: " + ex.Message;
                            }

                        }

                    }
                }
                // Error is set only when every item failed. With partial success Error stays
                // false, but the failure text is still returned in Emsg.
                if (j == 0)
                    jrObj.Error = true;

                // Overwrites Emsg with the text built in the loop, including when it is empty.
                jrObj.Emsg = message;
            }
            catch (SqlException ex)
            {
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    // The outer handlers name itemName, the last item the loop reached before the
                    // exception left it.
                    jrObj.Emsg = itemName + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                }
                else
                {
                    jrObj.Emsg = jrObj.Emsg + itemName + "failed to be added: " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                if (ex.Errors[0].NativeError == 25016)
                {
                    jrObj.Emsg = itemName + "failed to be added: Cannot add OS to license, as the same OS was already added to a license. Each OS can only be added to a single license.";
                }
                else
                {
                    jrObj.Emsg = jrObj.Emsg + itemName + "failed to be added: " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                // A general failure also sends back originalvalue, matching the single-cell reply
                // shape that the other editors use.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Loads one SQL license and the SQL license type list. Failures are reported as HTTP 500
        /// with the exception text instead of throwing to the page.
        /// </summary>
        private static void GetSqlLicensedata(ref DataTable dtresults, ref DataTable licensetypes)
        {
            HttpContext context = HttpContext.Current;
            try
            {

                if (context.Request["id"] != "")
                {
                    int LicensesID = Int32.Parse(context.Request["id"]);
                    dtresults = DB.ExecuteDataset("SELECT * FROM  tblSqlLicenses WHERE LicenseID=@p1", DB.NewDBParameter("@p1", LicensesID));
                    licensetypes = DB.ExecuteDataset("SELECT * FROM tsysSqlLicenseTypes ORDER BY LicenseType");
                }
            }
            catch (Exception ex)
            {
                // The caller's ref outputs keep whatever they held before, so the page must not
                // rely on them after a 500.
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Answers the grid's server-side paging request with the SQL Server instances on active
        /// assets that are not yet assigned to any SQL license. The reply is hand-built JSON that
        /// carries sEcho back and contains one page of rows.
        /// </summary>
        private static void GetSqlSoftwareList()
        {
            StringBuilder sb = new StringBuilder();
            string sub;
            HttpContext context = HttpContext.Current;

            IDbDataParameter[] parameters;
            int totalrecords;

            string sortColumnName;

            // sEcho, iDisplayLength and iDisplayStart are required integers. A missing or
            // non-numeric value throws here, and there is no catch.
            int sEcho = Int32.Parse(context.Request.Params["sEcho"]);
            int iDisplayLength = Int32.Parse(context.Request.Params["iDisplayLength"]);
            int iDisplayStart = Int32.Parse(context.Request.Params["iDisplayStart"]);

            // The grid's column filters map as sSearch_1 to version, sSearch_2 to edition and
            // sSearch_3 to asset name. Each is wrapped in %, so a missing filter becomes "%%",
            // which matches any non-null value.
            string search_value3 = "%" + context.Request["sSearch_1"] + "%";
            string search_value4 = "%" + context.Request["sSearch_2"] + "%";
            string search_value2 = "%" + context.Request["sSearch_3"] + "%";

            string sortDirection = context.Request["sSortDir_0"];

            string filterCondition3 = "";
            string filterCondition4 = "";
            sb.Clear();

            sub = "";
            sub += filterCondition3;
            sub += filterCondition4;
            // The three filters are bound as @p1, @p2 and @p3, so the user's text goes in as
            // parameters and never into the SQL string.
            sub += @" tblSqlServers.displayVersion LIKE @p1 AND tblSqlServers.skuName LIKE @p2 AND tblAssets.AssetName LIKE @p3 ";
            // Leaves out a server when any license's tblSqlSubServers row matches it. The stored
            // Name and AssetName are used as LIKE patterns against "displayVersion skuName", so a
            // stored "SQL 2019 %" hides every 2019 edition.
            sub += @" AND NOT EXISTS(SELECT Name, AssetName FROM tblSqlSubServers WHERE (tblSqlServers.displayVersion + ' ' + tblSqlServers.skuName) LIKE Name AND tblAssets.AssetName LIKE AssetName) ";

            // Only assets whose tblAssetCustom.State is 1 are listed. DISTINCT collapses repeated
            // version/edition/asset triples into one row.
            sub = @"Select distinct tblSqlServers.displayVersion, tblSqlServers.skuName, tblAssets.AssetName From tblSqlServers, tblAssets, tblAssetCustom WHERE tblSqlServers.AssetID = tblAssets.AssetID AND tblAssets.AssetID = tblAssetCustom.AssetID AND tblAssetCustom.State = 1 AND " + sub;
            // The sort column comes from a fixed list. "0" is version and "1" is edition, and
            // anything else, including a missing value, sorts by asset name.
            switch (context.Request["iSortCol_0"])
            {
                case "0":
                    sortColumnName = "tblSqlServers.displayVersion";
                    break;
                case "1":
                    sortColumnName = "tblSqlServers.skuName";
                    break;
                default:
                    sortColumnName = "tblAssets.AssetName";
                    break;
            }
            sub += @"ORDER BY " + sortColumnName;
            // Only the exact string "desc" sorts descending; every other value sorts ascending.
            sub += sortDirection == "desc" ? " DESC" : " ASC";
            string query = sub;

            parameters = new IDbDataParameter[3];
            parameters[0] = DB.NewDBParameter("@p1", search_value3);
            parameters[1] = DB.NewDBParameter("@p2", search_value4);
            parameters[2] = DB.NewDBParameter("@p3", search_value2);
            var dv1 = DB.ExecuteDataset(query, parameters);

            // The whole filtered result is read and counted here, and paging is then done in
            // memory. The same count is therefore reported as both the total and the filtered
            // total.
            totalrecords = dv1.Rows.Count;

            sb.Clear();
            string asdev = string.Empty;



            // Skip and Take cut the page from the full result. For example, start 20 and length 10
            // returns rows 21 to 30, and a start past the end returns no rows.
            foreach (DataRow dr in dv1.AsEnumerable().Skip(iDisplayStart).Take(iDisplayLength))
            {
                sb.Append('{');
                // Every row gets DT_RowId 0; rows are identified by their cell values instead.
                sb.Append(string.Format("\"DT_RowId\":{0},", 0));
                // Column 0 is a selection checkbox. Its chksqlserv class lets the page collect the
                // checked rows for addsqlserver.
                sb.Append(string.Format("\"0\":{0},", JSONHelper.ToJSON(@"<input type=""checkbox"" class=""chksqlserv""/>")));
                sb.Append(string.Format("\"1\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["displayVersion"].ToString()))));
                sb.Append(string.Format("\"2\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["skuName"].ToString()))));
                sb.Append(string.Format("\"3\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["AssetName"].ToString()))));
                // Column 4 is sent empty so that each row has as many cells as the grid has
                // columns.
                sb.Append("\"4\":\"\"");
                sb.Append("},");
            }
            asdev = sb.ToString();
            // Drops the comma after the last object. With no rows the string is empty and nothing
            // is removed.
            if (asdev.Length > 1)
            {
                asdev = asdev.Remove(asdev.Length - 1);
            }

            sb.Clear();
            sb.Append('{');
            // sEcho is returned unchanged so the grid can match this reply to its request.
            sb.Append("\"sEcho\": "); sb.Append(sEcho); sb.Append(',');
            sb.Append("\"iTotalRecords\": "); sb.Append(totalrecords); sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": "); sb.Append(totalrecords); sb.Append(',');
            sb.Append("\"aaData\": [");
            sb.Append(asdev);
            sb.Append(']');
            sb.Append('}');

            asdev = sb.ToString();
            context.Response.Clear();
            context.Response.Write(asdev);
            // Response.End stops the rest of the page from running, so no page markup follows the
            // JSON.
            context.Response.End();
        }
        /// <summary>
        /// Deletes a SQL license by id. Errors become HTTP 500 with the exception text.
        /// </summary>
        private static void DeleteSqlLicense()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                int id = Int32.Parse(context.Request["LicenseID"]);

                DB.ExecuteNonQuery("DELETE tblSqlLicenses WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", id));

            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Saves the SQL license form on postback. Which price fields are read depends on the
        /// license type, and the expiry date is only overwritten when one was posted.
        /// </summary>
        private static void EditSqlLicenseInfo()
        {
            HttpContext context = HttpContext.Current;

            try
            {

                int LicenseId = Int32.Parse(context.Request["id"]);

                int licensetype = Int32.Parse(context.Request["LicenseTypeSQL"]);
                string licensetypecomments = context.Request["LicenseTypeComments"];
                // The checkbox is sent as "on" only when it is ticked, so any other value or its
                // absence stores 0.
                int sharedcals = (context.Request["SharedCALs"] == "on") ? 1 : 0;
                // A missing term count defaults to "0", but a present non-numeric value still
                // throws.
                int nrofterms = Int32.Parse(context.Request["NrOfTerms"] ?? "0");
                string contact = context.Request["LicenseContact"];
                string owner = context.Request["LicenseOwner"];
                string comments = context.Request["Comments"];
                // An empty or missing expiry becomes "". The UPDATE below then leaves out the
                // LicenseExpiration column, so the stored date is kept.
                object date = (context.Request["LicenseExpirationSQL"] == null || context.Request["LicenseExpirationSQL"].ToString() == "") ? "" : General.GetSaveDate(context.Request["LicenseExpirationSQL"], false);
                // Only types 1 and 4 read a per-license price; every other type stores 0. For type
                // 4, PriceperlicenseSQL must be present and numeric.
                decimal priceperlicense = (licensetype == 1 || licensetype == 4) ? decimal.Parse(context.Request["PriceperlicenseSQL"]) : 0;
                // Type 1 stores no term price, and every other type parses PricePerTerm. For
                // example, type 1 reads only the per-license price, type 4 reads both, and type 2
                // reads only the term price.
                decimal priceperterm = (licensetype == 1) ? 0 : decimal.Parse(context.Request["PricePerTerm"]);

                // The expiry assignment is appended only when a date was given. The
                // @licenseExpiration parameter is still passed in both cases.
                var updateQuery = "UPDATE tblSqlLicenses SET PricePerServer=@priceperlicense, LicenseType=@licensetype, LicenseTypeComments=@licensetypecomments, SharedCAL=@sharedCAL, NrOfTerms=@nrofterms, PricePerTerm=@priceperterm, Comments=@comment, LicenseContact=@contact, LicenseOwner=@owner" +
                                  (date.ToString() == "" ? "" : ", LicenseExpiration=@licenseExpiration");
                updateQuery += " WHERE LicenseID=@id";

                DB.ExecuteNonQuery(updateQuery,
                    DB.NewDBParameter("@id", LicenseId),
                    DB.NewDBParameter("@priceperlicense", priceperlicense),
                    DB.NewDBParameter("@licensetype", licensetype),
                    DB.NewDBParameter("@licensetypecomments", licensetypecomments),
                    DB.NewDBParameter("@sharedCAL", sharedcals),
                    DB.NewDBParameter("@nrofterms", nrofterms),
                    DB.NewDBParameter("@priceperterm", priceperterm),
                    DB.NewDBParameter("@comment", comments),
                    DB.NewDBParameter("@contact", contact),
                    DB.NewDBParameter("@owner", owner),
                    DB.NewDBParameter("@licenseExpiration", date));

            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }

        }
        /// <summary>
        /// Loads the document rows of a SQL license. An empty id returns early, leaving dtresults
        /// unchanged.
        /// </summary>
        private static void GetSqlDocsdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            try
            {

                if (context.Request["id"] == "")
                {
                    return;
                }

                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblSqlLicenseDocs WHERE LicenseID=@p1", DB.NewDBParameter("@p1", LicensesID));
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Removes a SQL license document's row and file. A missing row makes Rows[0] throw, which
        /// the catch reports as HTTP 500.
        /// </summary>
        private static void DeleteSqlDoc()
        {
            HttpContext context = HttpContext.Current;
            try
            {

                // SQL documents arrive under LicensedocID, unlike the LicensesubdocID used by the
                // software and OS tables. The value is the Doclink GUID.
                string sqlDocId = context.Request["LicensedocID"];
                DataTable dt = DB.ExecuteDataset("SELECT * FROM tblSqlLicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
                string serverPath = context.Server.MapPath("~") + @"\DOCS\Licenses\";
                string filename = Path.GetFileName(dt.Rows[0]["Doclink"].ToString() + "_" + dt.Rows[0]["Docname"].ToString());
                DB.ExecuteNonQuery("DELETE FROM tblSqlLicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
                System.IO.File.Delete(serverPath + filename);

            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Streams a SQL license document to the browser as a download under its display name.
        /// </summary>
        private static void GetSqlDoc()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                string sqlDocId = context.Request["id"];
                DataTable dt = DB.ExecuteDataset("SELECT * FROM tblSqlLicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
                string serverPath = context.Server.MapPath("~") + @"\DOCS\Licenses\";
                string filename = Path.GetFileName(dt.Rows[0]["Doclink"].ToString() + "_" + dt.Rows[0]["Docname"].ToString());
                // The browser is offered Docname, not the GUID-prefixed disk name.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"].ToString() + "\"");
                context.Response.ContentType = "application/octet-stream";
                // TransmitFile sends the file without loading it into memory first. A missing file
                // or a missing row both end in the generic 500 below.
                context.Response.TransmitFile(serverPath + filename);

            }
            catch
            {
                context.Response.StatusCode = 500;
                context.Response.Write("Error during getting file");
            }
        }
        /// <summary>
        /// Loads both kinds of SQL order into one table and marks each row's origin in an added
        /// ServerOrder column. The grid later sends that flag back so DeleteSqlOrder and
        /// EditSqlOrder know which table to change.
        /// </summary>
        private static void GetSqlOrdersdata(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            try
            {
                DataTable serverorders;
                if (context.Request["id"] == "")
                {
                    return;
                }
                int LicensesID = Int32.Parse(context.Request["id"]);
                dtresults = DB.ExecuteDataset("SELECT * FROM tblSqlLicensesOrders WHERE LicenseID=@p1", DB.NewDBParameter("@p1", LicensesID));
                // The column is added to both tables before the merge so that their schemas match.
                dtresults.Columns.Add("ServerOrder", typeof(bool));
                foreach (DataRow d in dtresults.Rows)
                {
                    // The 0 stored in the Boolean column reads back as false; these rows come from
                    // tblSqlLicensesOrders.
                    d["ServerOrder"] = 0;
                }
                serverorders = DB.ExecuteDataset("SELECT * FROM tblSqlLicensesServerOrders WHERE LicenseID=@p1", DB.NewDBParameter("@p1", LicensesID));
                serverorders.Columns.Add("ServerOrder", typeof(bool));
                foreach (DataRow d in serverorders.Rows)
                {
                    // Server orders are flagged true.
                    d["ServerOrder"] = 1;
                }
                // Merge adds the server order rows into dtresults, so the page receives a single
                // list.
                dtresults.Merge(serverorders);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Deletes a SQL order from one of the two order tables, chosen by the serverorder flag the
        /// grid got from GetSqlOrdersdata.
        /// </summary>
        private static void DeleteSqlOrder()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                int id = Int32.Parse(context.Request["Licenseorderid"]);
                // Only the exact string "1" selects the server order table. A missing flag makes
                // ToString throw on null, and the catch reports it as HTTP 500.
                bool serverorder = (context.Request["serverorder"].ToString(CultureInfo.InvariantCulture) == "1");
                if (serverorder)
                {
                    DB.ExecuteNonQuery("DELETE tblSqlLicensesServerOrders WHERE Licenseorderid=@id",
                        DB.NewDBParameter("@id", id));
                }
                else
                {
                    DB.ExecuteNonQuery("DELETE tblSqlLicensesOrders WHERE Licenseorderid=@id",
                        DB.NewDBParameter("@id", id));
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Renames a SQL license. Unlike the OS and software renames, this one has no
        /// duplicate-name translation.
        /// </summary>
        private static void EditSqlLicense()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            try
            {
                var editedField = context.Request["value"];
                int LicenseID = Int32.Parse(context.Request["LicenseID"]);

                DB.ExecuteNonQuery("UPDATE tblSqllicenses SET Name=@s WHERE LicenseID=@p1",
                    DB.NewDBParameter("@p1", LicenseID),
                    DB.NewDBParameter("@s", editedField));
                jrObj.AddedRows.Add(new[] { editedField });
            }

            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Updates a SQL order with the same field fallback as EditOrder. There is no license key
        /// column, and the target table is picked by the server flag.
        /// </summary>
        private static void EditSqlOrder()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();

            try
            {
                int id = Int32.Parse(context.Request["Licenseorderid"]);

                string comment = context.Request["Comments"] ?? context.Request["value"];
                string ordernumber = context.Request["Ordernumber"] ?? context.Request["value"];
                double priceperLicense = Double.Parse(context.Request["Priceperlicense"] ?? context.Request["value"]);
                int noLicenses = Int32.Parse(context.Request["Nrlicenses"] ?? context.Request["value"]);
                string date = context.Request["Orderdate"] ?? context.Request["value"];
                bool serverorder = (context.Request["serverorder"].ToString(CultureInfo.InvariantCulture) == "1");
                // The table name comes from one of two fixed strings, so only those two tables can
                // be updated.
                string tableToUpdate = serverorder ? "tblSqlLicensesServerOrders" : "tblSqlLicensesOrders";

                // @p2 is skipped because SQL orders have no Licensekey column. The other parameter
                // names are the same as in the software and OS order updates.
                DB.ExecuteNonQuery("UPDATE " + tableToUpdate + " SET Comments=@p1,Ordernumber=@p3,Priceperlicense=@p4,Nrlicenses=@p5,Orderdate=@p6 WHERE Licenseorderid=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@p1", comment),
                    DB.NewDBParameter("@p3", ordernumber),
                    DB.NewDBParameter("@p4", priceperLicense),
                    DB.NewDBParameter("@p5", noLicenses),
                    DB.NewDBParameter("@p6", General.GetSaveDate(date, false)));
                jrObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Saves an inline comment edit on a SQL license document, keyed by its Doclink GUID.
        /// </summary>
        private static void EditSqlDoc()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {

                string sqlDocId = context.Request["LicensedocID"];

                var editedField = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblSqlLicenseDocs SET Comments=@p1 WHERE Doclink=@id",
                    DB.NewDBParameter("@p1", editedField),
                    DB.NewDBParameter("@id", sqlDocId));
                jrObj.AddedRows.Add(new[] { editedField });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Loads the server assignments of a SQL license. A row whose Name holds a % is a pattern,
        /// and concrete rows that match any pattern are hidden, so each covered server appears only
        /// through its pattern row.
        /// </summary>
        private static void GetSqlSubServers(ref DataTable dtresults)
        {
            HttpContext context = HttpContext.Current;
            try
            {
                if (context.Request["id"] == "")
                {
                    return;
                }
                int LicensesID = Int32.Parse(context.Request["id"]);

                // The first query reads all rows so that the pattern names can be found before the
                // second query is built.
                var selectAllFromUnchosendQuery = "SELECT * FROM tblSqlSubServers WHERE LicenseID=@p1 ORDER BY SubServerID ASC";
                DataTable dt1 = DB.ExecuteDataset(selectAllFromUnchosendQuery, DB.NewDBParameter("@p1", LicensesID));
                var query = "SELECT * FROM tblSqlSubServers WHERE LicenseID=@p1 ";
                var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@p1", LicensesID) };

                foreach (DataRow d in dt1.Rows)
                {
                    // A Name containing % is used below as a LIKE pattern in the filter.
                    if (d["Name"].ToString().IndexOf('%') > -1)
                    {
                        // Parameter names are numbered from the list size, so the first pattern
                        // becomes @n1, the next @n2, and so on.
                        string parameterName = "@n" + parameters.Count;
                        query += "AND Name NOT LIKE " + parameterName + " ";
                        parameters.Add(DB.NewDBParameter(parameterName, d["Name"].ToString()));
                    }

                }
                query += "ORDER BY SubServerID ASC";
                // The second query returns only rows that match no pattern. A pattern such as "SQL
                // 2019 %" also matches its own row, so the pattern rows themselves drop out here.
                dtresults = DB.ExecuteDataset(query, parameters.ToArray());

                foreach (DataRow d in dt1.Rows)
                {
                    if (d["Name"].ToString().IndexOf('%') > -1)
                    {
                        // The pattern rows are appended after the filtered rows, in SubServerID
                        // order, so each appears once, at the end.
                        dtresults.ImportRow(d);
                    }
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Assigns the servers ticked in the SQL server list to a SQL license and returns one grid
        /// row per new assignment.
        /// </summary>
        private static void AddSqlServer()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int LicensesID = Int32.Parse(context.Request["id"]);
                var jss = new JavaScriptSerializer();
                Array itemsToAdd = (Array)jss.DeserializeObject(context.Request["selected"]);
                foreach (object item in itemsToAdd)
                {
                    // Each selected item is a three-element array [version, edition, asset name]
                    // taken from the list rows.
                    var displayname = ((Array)item).GetValue(0).ToString();
                    var skuname = ((Array)item).GetValue(1).ToString();
                    var assetname = ((Array)item).GetValue(2).ToString();
                    var insertQuery = "INSERT INTO tblSqlSubServers(LicenseID,Name,AssetName) VALUES(@id,@name,@assetname)";
                    var parameters = new IDbDataParameter[3];
                    parameters[0] = DB.NewDBParameter("@id", LicensesID);
                    // Name is stored as "version edition". GetSqlSoftwareList and EditSqlSubServer
                    // compare against this same form with LIKE.
                    parameters[1] = DB.NewDBParameter("@name", displayname + " " + skuname);
                    parameters[2] = DB.NewDBParameter("@assetname", assetname);

                    int newSubServerID;
                    DB.ExecuteInsert(insertQuery, out newSubServerID, parameters);
                    // Row layout: [name, new SubServerID, asset name]. The id is written with the
                    // invariant culture so it contains no group separators.
                    jrObj.AddedRows.Add(new[] { displayname + " " + skuname, newSubServerID.ToString(CultureInfo.InvariantCulture), assetname });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                // A failure stops the loop. Servers inserted before it stay stored and their rows
                // remain in the reply ahead of the originalvalue row.
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Edits a server assignment's Name or AssetName after checking that the new values do not
        /// match a server that another assignment already covers.
        /// </summary>
        private static void EditSqlSubServer()
        {

            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();

            // Each column falls back to "value" when its own field is missing, so a one-cell edit
            // must send the other column's current value under its own name.
            var columnvalue = context.Request["Name"] ?? context.Request["value"];
            var columnvalue2 = context.Request["AssetName"] ?? context.Request["value"];
            // SubServerID is parsed outside the try block, so a missing or non-numeric id is not
            // turned into a JSON error by the catch below.
            int SubServerID = Int32.Parse(context.Request["SubServerID"]);
            try
            {
                IDbDataParameter[] parameters2;
                parameters2 = new IDbDataParameter[3];
                // Finds real servers that match the new asset/name patterns and are also matched
                // by some other assignment, whose SubServerID is different. Any hit means the edit
                // would overlap.
                string selectQuery = @"SELECT tblSqlServers.sqlServerId FROM tblSqlServers INNER JOIN tblAssets ON tblAssets.AssetID = tblSqlServers.AssetID 
                                    WHERE tblAssets.AssetName LIKE @p1 AND tblSqlServers.displayVersion + ' ' + tblSqlServers.skuName LIKE @p2 AND
                                    tblSqlServers.sqlServerId IN (SELECT tblSqlServers.sqlServerId FROM tblAssets INNER JOIN
                                      tblSqlServers ON tblAssets.AssetID = tblSqlServers.AssetID INNER JOIN tblSqlSubServers ON tblAssets.AssetName LIKE tblSqlSubServers.AssetName AND 
                                      tblSqlServers.displayVersion + ' ' + tblSqlServers.skuName LIKE tblSqlSubServers.Name WHERE tblSqlSubServers.SubServerID <> @p3)";
                parameters2[0] = DB.NewDBParameter("@p1", columnvalue2);
                parameters2[1] = DB.NewDBParameter("@p2", columnvalue);

                parameters2[2] = DB.NewDBParameter("@p3", SubServerID);

                DataTable checkdt = DB.ExecuteDataset(selectQuery, parameters2);
                if (checkdt.Rows.Count > 0)
                {
                    // A CustomException is not written to the log, and its message goes back to
                    // the user as Emsg.
                    throw new CustomException("Some of these servers have already been added.");
                }

                DB.ExecuteNonQuery("UPDATE tblSqlSubServers SET Name=@name, AssetName=@assetname WHERE SubServerID=@p1",
                    DB.NewDBParameter("@p1", SubServerID),
                    DB.NewDBParameter("@name", columnvalue),
                    DB.NewDBParameter("@assetname", columnvalue2));
                jrObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes one server assignment by SubServerID; errors become HTTP 500.
        /// </summary>
        private static void DeleteSqlSubServer()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                int SqlSubServerId = Int32.Parse(context.Request["SubServerID"]);

                DB.ExecuteNonQuery("DELETE tblSqlSubServers WHERE SubServerID=@p1",
                    DB.NewDBParameter("@p1", SqlSubServerId));
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Echoes a typed OS name back as a grid row without storing it. When addOS is absent,
        /// nothing is written at all.
        /// </summary>
        private static void AddOperatingSystem()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();
            var newOs = context.Request["addOS"];


            if (newOs != null)
            {
                try
                {

                    jrObj.AddedRows.Add(new[] { newOs });
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    context.Response.Write(ex.Message);
                }
                context.Response.Write(jrObj.GetJson());
            }

        }
        /// <summary>
        /// Echoes a typed software name, publisher and version back as a row in that order, without
        /// touching the database. Nothing is written when name is absent.
        /// </summary>
        private static void AddSoftwareLicense()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();
            var newName = context.Request["name"];
            var newVersion = context.Request["version"];
            var newPublisher = context.Request["publisher"];


            if (newName != null)
            {
                try
                {

                    jrObj.AddedRows.Add(new[] { newName, newPublisher, newVersion });
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    context.Response.Write(ex.Message);
                }
                context.Response.Write(jrObj.GetJson());
            }

        }
        #endregion
        #region license draggable click functions
        /// <summary>
        /// Saves the software license form on postback. It has no catch, so any parse failure
        /// reaches the page.
        /// </summary>
        private static void AddLicense()
        {
            HttpContext context = HttpContext.Current;
            int id = Int32.Parse(context.Request["id"]);
            string comment = context.Request["Comments"];
            string contact = context.Request["LicenseContact"];
            // An unticked checkbox is not posted, so anything other than "on" stores 0.
            int contract = (context.Request["LicenseContract"] == "on") ? 1 : 0;
            // An empty expiry stores DBNull and clears the date, unlike the SQL form, which keeps
            // the old date.
            object date = (context.Request["LicenseExpiration"] == null || context.Request["LicenseExpiration"] == "") ? DBNull.Value : General.GetSaveDate(context.Request["LicenseExpiration"], false);
            string owner = context.Request["LicenseOwner"];
            // LicenseType must be present and numeric, otherwise Int32.Parse throws.
            int licensetype2 = Int32.Parse(context.Request["LicenseType"]);
            string licensetypecomments = context.Request["LicenseTypeComments"];
            // Parsed as decimal with the current culture.
            decimal priceperlicense = decimal.Parse(context.Request["Priceperlicense"]);

            DB.ExecuteNonQuery("UPDATE tblLicenses SET Comments=@comment,LicenseContact=@contact,LicenseContract=@licensecontr,LicenseExpiration=@savedate,LicenseOwner=@owner,LicenseType=@licensetype,LicenseTypeComments=@licensetypecomments, Priceperlicense=@price WHERE LicenseidID=@id",
                DB.NewDBParameter("@id", id),
                DB.NewDBParameter("@comment", comment),
                DB.NewDBParameter("@contact", contact),
                DB.NewDBParameter("@licensecontr", contract),
                DB.NewDBParameter("@savedate", date),
                DB.NewDBParameter("@owner", owner),
                DB.NewDBParameter("@licensetype", licensetype2),
                DB.NewDBParameter("@licensetypecomments", licensetypecomments),
                DB.NewDBParameter("@price", priceperlicense));
        }

        /// <summary>
        /// Formats a parsable date string with the session user's DateFormatTime and keeps only the
        /// first 10 characters. Unparsable input returns "".
        /// </summary>
        public static string FormatDateTime(string date)
        {
            HttpContext context = HttpContext.Current;
            DateTime datum = new DateTime();
            if (DateTime.TryParse(date, out datum))
            {
                // Requires a WebUser under "Webuser" in the session. Substring(0, 10) keeps the
                // date part of a format such as "dd-MM-yyyy HH:mm" and throws when the formatted
                // text is shorter than 10 characters.
                return String.Format("{0:" + ((WebUser)context.Session["Webuser"]).DateFormatTime + "}", datum).Substring(0, 10);
            }
            else
            {
                return "";
            }
        }
        #endregion
        #region grid updating/creating part
        /// <summary>
        /// Saves a sublicense's software name and version from an inline edit. A duplicate-key
        /// error from the database is shown as a readable message.
        /// </summary>
        private static void EditSoftware()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int LicenseSubID = Int32.Parse(context.Request["LicenseSubID"]);
                // Each field falls back to "value" when absent, so the request must carry the
                // unedited column under its own name.
                var softwarevalue = context.Request["softwareVersion"] ?? context.Request["value"];
                var softwarename = context.Request["softwareName"] ?? context.Request["value"];

                // The grid shows HTML-encoded text, so both values are decoded before they are
                // stored.
                softwarename = context.Server.HtmlDecode(softwarename);
                softwarevalue = context.Server.HtmlDecode(softwarevalue);

                DB.ExecuteNonQuery("UPDATE tblSublicenses SET softwareName=@p2, softwareVersion=@p3  WHERE LicensesubID=@p1",
                    DB.NewDBParameter("@p1", LicenseSubID),
                    DB.NewDBParameter("@p2", softwarename),
                    DB.NewDBParameter("@p3", softwarevalue));
                // The reply echoes the raw edited cell text, not the decoded value.
                jrObj.AddedRows.Add(new[] { context.Request["value"] });

            }
            catch (SqlException ex)
            {
                // The cell's old text is queued first so the grid can restore it whichever error
                // message follows.
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                jrObj.Error = true;
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jrObj.Emsg = "This sublicense already exists! \n Please enter a unique sublicense.";
                }
                else
                {
                    jrObj.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                jrObj.Error = true;
                if (ex.Errors[0].NativeError == 25016)
                {
                    jrObj.Emsg = "This sublicense already exists! \n Please enter a unique sublicense.";
                }
                else
                {
                    jrObj.Emsg = (ex as ExternalException).ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes one software entry from a license. It has no catch.
        /// </summary>
        private static void DeleteSoftware()
        {
            HttpContext context = HttpContext.Current;
            int LicenseSubID = Int32.Parse(context.Request["LicenseSubID"]);
            DB.ExecuteNonQuery("DELETE FROM tblSublicenses  WHERE LicensesubID=@p1",
                DB.NewDBParameter("@p1", LicenseSubID));
        }
        /// <summary>
        /// Updates a software license order. All six columns are rewritten, and each one falls back
        /// to "value" when its own field is missing.
        /// </summary>
        private static void EditOrder()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();

            try
            {
                int id = Int32.Parse(context.Request["LicensesuborderID"]);

                string comment = context.Request["Comments"] ?? context.Request["value"];
                string licensekey = context.Request["Licensekey"] ?? context.Request["value"];
                string ordernumber = context.Request["Ordernumber"] ?? context.Request["value"];
                double priceperLicense = Double.Parse(context.Request["Priceperlicense"] ?? context.Request["value"]);
                int noLicenses = Int32.Parse(context.Request["Nrlicenses"] ?? context.Request["value"]);
                string date = context.Request["Orderdate"] ?? context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblSublicensesOrders SET Comments=@p1,Licensekey=@p2,Ordernumber=@p3,Priceperlicense=@p4,Nrlicenses=@p5,Orderdate=@p6 WHERE LicensesuborderID=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@p1", comment),
                    DB.NewDBParameter("@p2", licensekey),
                    DB.NewDBParameter("@p3", ordernumber),
                    DB.NewDBParameter("@p4", priceperLicense),
                    DB.NewDBParameter("@p5", noLicenses),
                    DB.NewDBParameter("@p6", General.GetSaveDate(date, false)));
                jrObj.AddedRows.Add(new[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes one software license order by its key.
        /// </summary>
        private static void DeleteOrder()
        {
            HttpContext context = HttpContext.Current;
            int id = Int32.Parse(context.Request["LicensesuborderID"]);

            DB.ExecuteNonQuery("DELETE FROM tblSublicensesOrders WHERE LicensesuborderID=@p1",
                DB.NewDBParameter("@p1", id));
        }
        /// <summary>
        /// Renames a software license, which is stored in tblLicenses.softwareName, and turns
        /// duplicate-key errors into a readable message.
        /// </summary>
        private static void EditLicense()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            try
            {
                int LicenseID = Int32.Parse(context.Request["LicenseidID"]);
                var editedField = context.Request["value"];

                // The license name is the softwareName column. AddSoftware looks licenses up by
                // this value, so renaming changes which license later adds attach to.
                DB.ExecuteNonQuery("UPDATE tblLicenses SET softwareName=@p2 WHERE LicenseidID=@p1",
                    DB.NewDBParameter("@p1", LicenseID),
                    DB.NewDBParameter("@p2", editedField));
                jrObj.AddedRows.Add(new[] { editedField });
            }
            //I only catch SQL exceptions to handle the well known duplicate entry errors.
            //All other valid exceptions are handled in the exception catchall below
            catch (SqlException ex)
            {
                jrObj.Error = true;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jrObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    jrObj.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jrObj.Error = true;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                if (ex.Errors[0].NativeError == 25016)
                {
                    jrObj.Emsg = "This License name already exists! \n Please enter a unique License name.";
                }
                else
                {
                    jrObj.Emsg = (ex as ExternalException).ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Deletes a software license and then its sublicenses, document rows and order rows. These
        /// are four separate statements, and the document files on disk are not touched.
        /// </summary>
        private static void DeleteLicense()
        {
            HttpContext context = HttpContext.Current;
            int LicenseID = Int32.Parse(context.Request["LicenseidID"]);

            DB.ExecuteNonQuery("DELETE FROM tblLicenses WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseID));

            DB.ExecuteNonQuery("DELETE FROM tblSublicenses WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseID));

            DB.ExecuteNonQuery("DELETE FROM tblSublicenseDocs WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseID));

            DB.ExecuteNonQuery("DELETE FROM tblSublicensesOrders WHERE LicenseidID=@p1",
                DB.NewDBParameter("@p1", LicenseID));

        }

        /// <summary>
        /// Inserts an order from the add-order form into the software, OS or SQL order table,
        /// chosen by "to", and returns the new row laid out for that grid.
        /// </summary>
        private static void AddOrder()
        {
            HttpContext context = HttpContext.Current;
            IDbDataParameter[] parameters;
            string query;
            string[] newRow;
            IDbDataParameter[] parameters2;


            JsReturnObject jrObj = new JsReturnObject();

            try
            {
                int id = Int32.Parse(context.Request["id"]);

                string comment = context.Request["Comments"];
                string licensekey = context.Request["Licensekey"];

                string date = context.Request["Orderdate"];
                string ordernumber = context.Request["Ordernumber"];
                int installtype = 1;
                int noLicenses = 0;
                // A missing or unparsable count becomes 0 rather than an error.
                int.TryParse(context.Request["Nrlicenses"], out noLicenses);
                double priceperLicense = 500;
                double.TryParse(context.Request["Priceperlicense"], out priceperLicense);
                int newLicenceId;
                // Anything other than "os" or "sql", including a missing value, goes to the
                // software license order table.
                if (context.Request["to"] != "os" && context.Request["to"] != "sql")
                {
                    query = "INSERT INTO tblSublicensesOrders(LicenseidID,Comments,Licensekey,Ordernumber,Priceperlicense,Nrlicenses,Orderdate) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)";
                    parameters = new IDbDataParameter[7];
                    parameters[0] = DB.NewDBParameter("@p0", id);
                    parameters[1] = DB.NewDBParameter("@p1", comment);
                    parameters[2] = DB.NewDBParameter("@p2", licensekey);
                    parameters[3] = DB.NewDBParameter("@p3", ordernumber);
                    parameters[4] = DB.NewDBParameter("@p4", priceperLicense);
                    parameters[5] = DB.NewDBParameter("@p5", noLicenses);
                    parameters[6] = DB.NewDBParameter("@p6", General.GetSaveDate(date, false));
                    DB.ExecuteInsert(query, out newLicenceId, parameters);
                }

                else if (context.Request["to"] != "sql")
                {
                    // "to" is "os" here, because "sql" is the only other value that reaches this
                    // part. Here id is an OS license id.
                    query = "INSERT INTO tblOSSublicensesOrders(OSLicenseidID,Comments,Licensekey,Ordernumber,Priceperlicense,Nrlicenses,Orderdate) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)";
                    parameters2 = new IDbDataParameter[7];
                    parameters2[0] = DB.NewDBParameter("@p0", id);
                    parameters2[1] = DB.NewDBParameter("@p1", comment);
                    parameters2[2] = DB.NewDBParameter("@p2", licensekey);
                    parameters2[3] = DB.NewDBParameter("@p3", ordernumber);
                    parameters2[4] = DB.NewDBParameter("@p4", priceperLicense);
                    parameters2[5] = DB.NewDBParameter("@p5", noLicenses);
                    parameters2[6] = DB.NewDBParameter("@p6", General.GetSaveDate(date, false));
                    DB.ExecuteInsert(query, out newLicenceId, parameters2);
                }
                else
                {
                    string ordertable;
                    // "server" picks the server order table and flags installtype 1; any other
                    // type goes to the plain order table with 0.
                    if (context.Request["type"] == "server")
                    {
                        ordertable = "tblSqlLicensesServerOrders";
                        installtype = 1;
                    }
                    else
                    {
                        ordertable = "tblSqlLicensesOrders";
                        installtype = 0;
                    }
                    // The table name is one of two fixed strings. There is no license key column,
                    // and @p2 is unused so that the parameter numbers match the other order
                    // inserts.
                    query = "INSERT INTO " + ordertable + "(LicenseID,Comments,Ordernumber,Priceperlicense,Nrlicenses,Orderdate) VALUES(@p0,@p1,@p3,@p4,@p5,@p6)";

                    parameters2 = new IDbDataParameter[6];
                    parameters2[0] = DB.NewDBParameter("@p0", id);
                    parameters2[1] = DB.NewDBParameter("@p1", comment);
                    parameters2[2] = DB.NewDBParameter("@p3", ordernumber);
                    parameters2[3] = DB.NewDBParameter("@p4", priceperLicense);
                    parameters2[4] = DB.NewDBParameter("@p5", noLicenses);
                    parameters2[5] = DB.NewDBParameter("@p6", General.GetSaveDate(date, false));
                    DB.ExecuteInsert(query, out newLicenceId, parameters2);

                }
                // Software and OS grids get [date, count, price, order no, comment, key, id]. The
                // SQL grid gets [installtype, date, count, price, order no, comment, id].
                if (context.Request["to"] != "sql")
                {
                    newRow = new[] { date, noLicenses.ToString(), priceperLicense.ToString(), ordernumber, comment, licensekey, newLicenceId.ToString() };
                }
                else
                {
                    newRow = new[] { installtype.ToString(), date, noLicenses.ToString(), priceperLicense.ToString(), ordernumber, comment, newLicenceId.ToString() };
                }

                jrObj.AddedRows.Add(newRow);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Streams a software license document as a download. The id is the Doclink GUID, and the
        /// file on disk is Doclink_Docname under DOCS\Licenses.
        /// </summary>
        private static void GetDoc()
        {
            HttpContext context = HttpContext.Current;
            try
            {

                string sqlDocId = context.Request["id"];
                DataTable dt = DB.ExecuteDataset("SELECT * FROM tblSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
                string serverPath = context.Server.MapPath("~") + @"\DOCS\Licenses\";

                string filename = Path.GetFileName(dt.Rows[0]["Doclink"].ToString() + "_" + dt.Rows[0]["Docname"].ToString());
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"].ToString() + "\"");
                context.Response.ContentType = "application/octet-stream";
                context.Response.TransmitFile(serverPath + filename);
            }
            catch
            {
                context.Response.StatusCode = 500;
                context.Response.Write("Error while getting file");
            }
        }
        /// <summary>
        /// Streams an OS license document the same way, using tblOSSublicenseDocs.
        /// </summary>
        private static void GetOsDoc()
        {
            HttpContext context = HttpContext.Current;
            try
            {

                string sqlDocId = context.Request["id"];
                DataTable dt = DB.ExecuteDataset("SELECT * FROM tblOSSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
                string serverPath = context.Server.MapPath("~") + @"\DOCS\Licenses\";

                string filename = Path.GetFileName(dt.Rows[0]["Doclink"].ToString() + "_" + dt.Rows[0]["Docname"].ToString());
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"].ToString() + "\"");
                context.Response.ContentType = "application/octet-stream";
                context.Response.TransmitFile(serverPath + filename);
            }
            catch
            {
                context.Response.StatusCode = 500;
                context.Response.Write("Error while getting file");
            }
        }
        /// <summary>
        /// Removes a software license document row and its file. There is no catch, so a missing
        /// row throws to the page.
        /// </summary>
        private static void DeleteDoc()
        {
            HttpContext context = HttpContext.Current;
            string sqlDocId = context.Request["LicensesubdocID"];
            DataTable dt = DB.ExecuteDataset("SELECT * FROM tblSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
            string serverPath = context.Server.MapPath("~") + @"\DOCS\Licenses\";
            string filename = Path.GetFileName(dt.Rows[0]["Doclink"].ToString() + "_" + dt.Rows[0]["Docname"].ToString());
            DB.ExecuteNonQuery("DELETE FROM tblSublicenseDocs WHERE Doclink=@id", DB.NewDBParameter("@id", sqlDocId));
            System.IO.File.Delete(serverPath + filename);
        }
        /// <summary>
        /// Handles the document upload form posted through an iframe. It saves the file, inserts a
        /// row in the software, OS or SQL document table, and tells the parent page through a
        /// script. Failures come back as a redirect to the upload form with an error.
        /// </summary>
        private static void AddDoc()
        {
            HttpContext context = HttpContext.Current;

            Page page = (Page)HttpContext.Current.Handler;
            context = HttpContext.Current;
            JsReturnObject jrObj = new JsReturnObject();

            string error = "error: ";
            // The page must contain a FileUpload control with the ID "fileupload", plus TextBoxes
            // "doccomment" and "docname".
            FileUpload FileUpload = (FileUpload)page.FindControl("fileupload");
            // A missing or zero-byte upload takes the size-error path below.
            if (FileUpload.PostedFile != null && FileUpload.PostedFile.ContentLength > 0)
            {

                try
                {

                    // GetFileName keeps only the last segment, so a full client path such as
                    // "C:\x\a.pdf" becomes "a.pdf".
                    string filename = Path.GetFileName(FileUpload.PostedFile.FileName);



                    // The GUID becomes Doclink and prefixes the disk name, so two uploads with the
                    // same display name do not overwrite each other.
                    string filename2 = Guid.NewGuid().ToString();
                    int id = Int32.Parse(context.Request["id"]);
                    var comment = (TextBox)page.FindControl("doccomment");
                    string comment2 = comment.Text;

                    string[] allowedExtensions = General.AllowedExtensions;
                    // The extension is lower-cased and keeps its dot, for example ".PDF" becomes
                    // ".pdf". AllowedExtensions entries must be in that form to match.
                    var ext = Path.GetExtension(FileUpload.FileName).ToLower();
                    var docname = (TextBox)page.FindControl("docname");
                    if (docname.Text != "")
                    {
                        // A typed name replaces the uploaded name, and the uploaded extension is
                        // kept, so "invoice" plus ".pdf" gives "invoice.pdf".
                        filename = Path.GetFileName(docname.Text + ext);
                    }
                    Boolean extAllowed = false;
                    // Exact, case-sensitive comparison against each allowed entry.
                    foreach (string allowedExtension in allowedExtensions)
                    {
                        if (allowedExtension == ext)
                        {
                            extAllowed = true;
                        }
                    }

                    //Final save path
                    string path = context.Server.MapPath("~") + @"\DOCS\";
                    // The folders are created before the extension check, so they exist even when
                    // the upload is then rejected.
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    path = path + @"Licenses\";
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path); ;
                    string filebase = context.Server.MapPath("~/");
                    string where = @"DOCS\";
                    string where2 = "Licenses";
                    // The disk name is GUID_filename, which is the same Doclink + "_" + Docname
                    // form that GetDoc and DeleteDoc rebuild.
                    string filepath = filebase + where + General.CombinePath(where2, new[] { filename2 + "_" + filename });

                    // A rejected extension throws before SaveAs, so no file is written.
                    if (!extAllowed)
                    {
                        error = error + "file extension ('" + ext + "') is not allowed.";
                        throw new CustomException(error);
                    }
                    // The file is saved before the row is inserted. A failed insert then leaves
                    // the saved file without a row.
                    FileUpload.PostedFile.SaveAs(filepath);

                    int newLicenceId;
                    string[] newRow;
                    // The same routing as AddOrder: "os" uses the OS table, "sql" the SQL table,
                    // and anything else the software table.
                    if (context.Request["to"] != "os" && context.Request["to"] != "sql")
                    {
                        DB.ExecuteInsert("INSERT INTO tblSublicenseDocs(LicenseidID,Docname,Doclink,Comments) VALUES(@p1,@p2,@p3,@p4)",
                            out newLicenceId,
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", filename),
                            DB.NewDBParameter("@p3", filename2),
                            DB.NewDBParameter("@p4", comment2));
                        // The first cell is a download link through the getdocfile action,
                        // followed by the Doclink GUID and the comment.
                        newRow = new[] { "<a href='LicenseActions.aspx?action=getdocfile&id=" + filename2 + "'>" + filename + "</a>", filename2, comment2 };


                        jrObj.AddedRows.Add(newRow);


                    }
                    else if (context.Request["to"] != "sql")
                    {

                        DB.ExecuteInsert("INSERT INTO tblOSSublicenseDocs(OSLicenseidID,Docname,Doclink,Comments) VALUES(@p1,@p2,@p3,@p4)",
                            out newLicenceId,
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", filename),
                            DB.NewDBParameter("@p3", filename2),
                            DB.NewDBParameter("@p4", comment2));
                        newRow = new[] { "<a href='LicenseActions.aspx?action=getosdocfile&id=" + filename2 + "'>" + filename + "</a>", filename2, comment2 };

                        jrObj.AddedRows.Add(newRow);
                    }
                    else
                    {
                        DB.ExecuteInsert("INSERT INTO tblSqlLicenseDocs(LicenseID,Docname,Doclink,Comments) VALUES(@p1,@p2,@p3,@p4)",
                            out newLicenceId,
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", filename),
                            DB.NewDBParameter("@p3", filename2),
                            DB.NewDBParameter("@p4", comment2));
                        newRow = new[] { "<a href='LicenseActions.aspx?action=getsqldocfile&id=" + filename2 + "'>" + filename + "</a>", filename2, comment2 };

                        jrObj.AddedRows.Add(newRow);
                    }

                    context.Response.Clear();
                    // The response is replaced by a script that passes the JSON reply to the
                    // parent window's closeIframe.
                    context.Response.Write("<script>window.parent.closeIframe(" + jrObj.GetJson() + ");</script>");

                }
                catch (Exception ex)
                {
                    // The error is sent back in the query string to the upload form. Passing false
                    // to Redirect lets the rest of the page run instead of aborting it.
                    context.Response.Redirect("LicenseActions.aspx?action=adddoc&error=" + context.Server.UrlEncode(ex.Message) + "&id=" + context.Server.UrlEncode(context.Request["id"]), false);
                }
            }
            else
            {
                // The limit is read from httpRuntime's maxRequestLength, which is in kilobytes.
                HttpRuntimeSection section = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                int size = 0;
                if (section != null)
                {
                    // Kilobytes are turned into whole megabytes, for example 30720 / 1024 = 30 and
                    // 4500 / 1024 = 4.39, which floors to 4.
                    size = (int)Math.Floor((double)section.MaxRequestLength / 1024);
                }

                // When the section is missing, size stays 0 and the message names 30MB.
                error = error + "Filesize has to be between 0MB and " + (size == 0 ? "30MB" : size + "MB") + ".";
                context.Response.Redirect("LicenseActions.aspx?action=adddoc&error=" + context.Server.UrlEncode(error) + "&id=" + context.Server.UrlEncode(context.Request["id"]) + "&to=" + context.Request["to"], false);
            }
        }
        /// <summary>
        /// Saves an inline comment edit on a software license document, keyed by its Doclink GUID.
        /// </summary>
        private static void EditDoc()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {

                string sqlDocId = context.Request["LicensesubdocID"];

                var editedField = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tblSublicenseDocs SET Comments=@comment WHERE Doclink=@id",
                    DB.NewDBParameter("@id", sqlDocId),
                    DB.NewDBParameter("@comment", editedField));
                jrObj.AddedRows.Add(new[] { editedField });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());

        }
        /// <summary>
        /// Adds selected software either as new licenses or as sublicenses of an existing license.
        /// Each item is inserted on its own, and the reply gathers the new rows and failure texts.
        /// </summary>
        private static void AddSoftware()
        {
            HttpContext context = HttpContext.Current;
            string s;
            JsReturnObject jrObj = new JsReturnObject();


            s = "";
            try
            {
                int id = Int32.Parse(context.Request["id"]);
                var jss = new JavaScriptSerializer();
                Array itemsToAdd = (Array)jss.DeserializeObject(context.Request["selected"]);

                List<string> addedNames = new List<string>();
                string message = "";
                int j = 0;
                // Each element must be an array of [name, version]; both values are HTML-decoded
                // before use.
                foreach (Array sarray in itemsToAdd)
                {
                    s = HttpUtility.HtmlDecode(sarray.GetValue(0).ToString());
                    string version = HttpUtility.HtmlDecode(sarray.GetValue(1).ToString());
                    // "licenses" means the items come from the new-license list. Items are grouped
                    // by name, one license per distinct name, and each item becomes a sublicense.
                    if (context.Request["to"] == "licenses")
                    {
                        try
                        {

                            int newLicenceId;
                            // addedNames only covers this request. For example, [A,1], [A,2],
                            // [B,1] creates licenses A and B, and the second A item reuses A's id
                            // found by name.
                            if (addedNames.Contains(s))
                            {
                                // The cast expects an int id. If no license has that name, the
                                // null result makes the cast throw outside the SQL catches.
                                newLicenceId = (int)(DB.ExecuteScalar("select LicenseidID FROM tblLicenses WHERE softwareName=@name",
                                    DB.NewDBParameter("@name", s)));
                            }
                            else
                            {
                                addedNames.Add(s);
                                // New licenses start with price 500 and LicenseType 11.
                                DB.ExecuteInsert("INSERT INTO tblLicenses(softwareName, Priceperlicense, LicenseType) VALUES(@name,500,11)",
                                    out newLicenceId,
                                    DB.NewDBParameter("@name", s));
                                // Only new licenses produce a reply row, as [name, id]. Repeated
                                // names add only a sublicense.
                                jrObj.AddedRows.Add(new[] { s, newLicenceId.ToString() });
                            }
                            // Every successful item, new name or reused, adds one sublicense row
                            // and counts toward j.
                            DB.ExecuteNonQuery("INSERT INTO tblSublicenses(LicenseidID,softwareName,softwareVersion) VALUES(@id,@name,@version)",
                                DB.NewDBParameter("@id", newLicenceId),
                                DB.NewDBParameter("@name", s),
                                DB.NewDBParameter("@version", version));
                            j = j + 1;
                        }
                        catch (SqlException ex)
                        {
                            if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                            {
                                message = "\"" + s + "\" failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message = message + "\"" + s + "\" failed to be added: " + ex.Message;
                            }
                            continue;
                        }
                        catch (SqlCeException ex)
                        {
                            if (ex.Errors[0].NativeError == 25016)
                            {
                                message = "\"" + s + "\" failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message = message + "\"" + s + "\" failed to be added: " + ex.Message;
                            }
                            continue;
                        }
                    }
                    else
                    {
                        try
                        {
                            int newLicenceId;

                            // With an existing license id, the item becomes a sublicense of it and
                            // the reply row is [name, sublicense id, version].
                            DB.ExecuteInsert("INSERT INTO tblSublicenses(LicenseidID,softwareName,softwareVersion) VALUES(@id,@name,@version)",
                                out newLicenceId,
                                DB.NewDBParameter("@id", id),
                                DB.NewDBParameter("@name", s),
                                DB.NewDBParameter("@version", version));

                            jrObj.AddedRows.Add(new[] { s, newLicenceId.ToString(), version });
                            j = j + 1;
                        }
                        catch (SqlException ex)
                        {
                            if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                            {
                                message = s + "failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message = message + s + "failed to be added: " + ex.Message;
                            }
                        }
                        catch (SqlCeException ex)
                        {
                            if (ex.Errors[0].NativeError == 25016)
                            {
                                message = "\"" + s + "\" failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                            }
                            else
                            {
                                message = message + "\"" + s + "\" failed to be added: " + ex.Message;
                            }
                        }
                    }
                }
                // As in AddOS, Error is only set when no item succeeded, and the failure text is
                // returned either way.
                if (j == 0)
                    jrObj.Error = true;

                jrObj.Emsg = message;
            }
            catch (SqlException ex)
            {
                jrObj.Error = true;
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jrObj.Emsg = s + "failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                }
                else
                {
                    jrObj.Emsg = jrObj.Emsg + s + "failed to be added: " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jrObj.Error = true;
                if (ex.Errors[0].NativeError == 25016)
                {
                    jrObj.Emsg = s + "failed to be added: Cannot add software to license, as the same software was already added to a license. Each piece of software can only be added to a single license.";
                }
                else
                {
                    jrObj.Emsg = jrObj.Emsg + s + "failed to be added: " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jrObj.Error = true;
                jrObj.Emsg = ex.Message;
                jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            context.Response.Write(jrObj.GetJson());
        }
        /// <summary>
        /// Answers the grid's paging request with installed software grouped by name, publisher and
        /// version. It hides pairs that are already sublicenses, and for id -1 it also hides names
        /// that already have a license.
        /// </summary>
        private static void GetSoftwareList()
        {
            StringBuilder sb = new StringBuilder();
            string sub;
            HttpContext context = HttpContext.Current;

            IDbDataParameter[] parameters;
            int totalrecords;

            string sortColumnName;

            // id must be numeric even though it only decides whether the extra license-name filter
            // is added.
            int id = Int32.Parse(context.Request["id"]);
            int sEcho = Int32.Parse(context.Request.Params["sEcho"]);
            int iDisplayLength = Int32.Parse(context.Request.Params["iDisplayLength"]);
            int iDisplayStart = Int32.Parse(context.Request.Params["iDisplayStart"]);

            // sSearch is the grid's global search and is applied to name, publisher and version
            // together. sSearch_1 to sSearch_3 filter those columns one by one.
            string search_value3 = "%" + context.Request.Params["sSearch"] + "%";
            string search_value4 = "%" + context.Request["sSearch_1"] + "%";
            string search_value5 = "%" + context.Request["sSearch_2"] + "%";
            string search_value2 = "%" + context.Request["sSearch_3"] + "%";

            string sortDirection = context.Request["sSortDir_0"];

            // The sort column comes from a fixed list; "3" sorts by the installation count, and
            // anything else sorts by name.
            switch (context.Request["iSortCol_0"])
            {
                case "0":
                    sortColumnName = "softwareName";
                    break;
                case "1":
                    sortColumnName = "SoftwarePublisher";
                    break;
                case "2":
                    sortColumnName = "softwareVersion";
                    break;
                case "3":
                    sortColumnName = "Count";
                    break;
                default:
                    sortColumnName = "softwareName";
                    break;
            }
            sb.Clear();
            sub = "";
            // @p1 is used three times in the same statement, so one parameter covers all three
            // columns of the global search.
            sub += " ((softwareName LIKE @p1) OR (SoftwarePublisher LIKE @p1) OR (softwareVersion LIKE @p1)) AND softwareName LIKE @p11 AND SoftwarePublisher LIKE @p12 AND softwareVersion LIKE @p13 ";
            // Drops a name/version pair as soon as any license already has it as a sublicense.
            sub += " AND NOT EXISTS(SELECT softwareName,softwareVersion FROM tblSublicenses WHERE softwareName=tblSoftwareUni.softwareName AND softwareVersion=tblSoftware.softwareVersion) ";
            if (id == -1)
            {
                // For id -1 the list feeds license creation, so names already used as a license
                // name are also excluded.
                sub = @"Select Count(*) As Count, tblSoftwareUni.softwareName,tblSoftwareUni.SoftwarePublisher,tblSoftware.softwareVersion, COUNT(softwareName) As Count2 From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID  INNER JOIN tblAssetCustom ON tblSoftware.AssetID = tblAssetCustom.AssetID WHERE (tblAssetCustom.State = 1) AND softwareName NOT IN(SELECT softwareName FROM tblLicenses) AND " + sub;
            }
            else
            {
                sub = @"Select Count(*) As Count,tblSoftwareUni.softwareName,tblSoftwareUni.SoftwarePublisher,tblSoftware.softwareVersion, COUNT(softwareName) As Count2 From tblSoftware Inner Join tblSoftwareUni On tblSoftwareUni.SoftID = tblSoftware.softID  INNER JOIN tblAssetCustom ON tblSoftware.AssetID = tblAssetCustom.AssetID WHERE  (tblAssetCustom.State = 1) AND " + sub;
            }
            // GROUP BY comes after the WHERE text built above. Count is the number of matching
            // tblSoftware rows on active assets in each group.
            sub += sortDirection == "desc" ? "Group By softwareName, SoftwarePublisher,softwareVersion ORDER BY " + sortColumnName + " DESC" : "Group By softwareName, SoftwarePublisher,softwareVersion ORDER BY " + sortColumnName + " ASC";
            string query = sub;
            parameters = new IDbDataParameter[4];
            parameters[0] = DB.NewDBParameter("@p1", search_value3);
            parameters[1] = DB.NewDBParameter("@p11", search_value4);
            parameters[2] = DB.NewDBParameter("@p12", search_value5);
            parameters[3] = DB.NewDBParameter("@p13", search_value2);

            var dv1 = DB.ExecuteDataset(query, parameters);

            totalrecords = dv1.Rows.Count;

            sb.Clear();
            string asdev = string.Empty;
            int AffectedRecords = totalrecords;
            int recordsTotal1 = totalrecords;

            // The in-memory paging works the same way as in GetSqlSoftwareList.
            foreach (DataRow dr in dv1.AsEnumerable().Skip(iDisplayStart).Take(iDisplayLength))
            {
                sb.Append('{');
                // The row id is the HTML-encoded name followed directly by the version, for
                // example "App" and "2.1" give "App2.1".
                sb.Append(string.Format("\"DT_RowId\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["softwareName"] + dr["softwareVersion"].ToString()))));
                sb.Append(string.Format("\"0\":{0},", JSONHelper.ToJSON(@"<input type=""checkbox"" class=""chksoft""/>")));
                sb.Append(string.Format("\"1\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["softwareName"].ToString()))));
                sb.Append(string.Format("\"2\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["SoftwarePublisher"].ToString()))));
                sb.Append(string.Format("\"3\":{0},", JSONHelper.ToJSON(HttpUtility.HtmlEncode(dr["softwareVersion"].ToString()))));
                // The count is sent as text without HTML encoding because it is a number.
                sb.Append(string.Format("\"4\":{0},", JSONHelper.ToJSON(dr["Count"].ToString())));
                sb.Append("\"5\":\"\"");
                sb.Append("},");
            }
            asdev = sb.ToString();
            if (asdev.Length > 1)
            {
                asdev = asdev.Remove(asdev.Length - 1);
            }
            sb.Clear();
            sb.Append('{');
            sb.Append("\"sEcho\": "); sb.Append(sEcho); sb.Append(',');
            sb.Append("\"iTotalRecords\": "); sb.Append(recordsTotal1); sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": "); sb.Append(AffectedRecords); sb.Append(',');
            sb.Append("\"aaData\": [");
            sb.Append(asdev);
            sb.Append(']');
            sb.Append('}');

            asdev = sb.ToString();
            context.Response.Clear();
            context.Response.Write(asdev);
            // Ends the response so that only the JSON is sent.
            context.Response.End();
        }
        /// <summary>
        /// Creates a SQL license with the posted name and fixed default values, and returns [name,
        /// new id] for the grid.
        /// </summary>
        private static void AddSqlLicense()
        {
            JsReturnObject jrObj = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            var s = context.Request["selected"];
            // Only an empty string skips the insert and the reply. A missing value is null and
            // still attempts the insert.
            if (s != "")
            {
                try
                {

                    int newLicenceId;
                    // New SQL licenses start as type 1 with zero prices and terms, and the current
                    // server time as their expiry.
                    DB.ExecuteInsert("INSERT INTO tblSqlLicenses(LicenseType, PricePerServer, NrOfTerms, PricePerTerm, Name, SharedCAL, LicenseExpiration) VALUES(1, 0, 0, 0, @name, 0, @date)",
                        out newLicenceId,
                        DB.NewDBParameter("@name", s),
                         DB.NewDBParameter("@date", DateTime.Now));

                    jrObj.AddedRows.Add(new[] { s, newLicenceId.ToString(CultureInfo.InvariantCulture) });
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(CustomException))
                        ErrorLogging.LogToFile(ex, "");
                    jrObj.Error = true;
                    jrObj.Emsg = ex.Message;
                    jrObj.AddedRows.Add(new[] { context.Request["originalvalue"] });
                }
                context.Response.Write(jrObj.GetJson());
            }
        }
        #endregion
    }
}
