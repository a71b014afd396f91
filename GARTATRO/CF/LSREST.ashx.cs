/*
 * Serves helpdesk user-management requests for the current HTTP request: it lists enabled local
 * Windows accounts or directory users that are not yet helpdesk users, searches and pages the
 * directory users, adds selected accounts as helpdesk users, and creates the default ticket
 * filters for a new agent. Request parameters come from HttpContext.Current.Request, and results
 * are written to the response as JSON. Listing and adding share the htblusers table, so a user
 * added by addAdUsers drops out of later lists. SetupNewAgent runs createDefaultTicketFilters only
 * when the user has no filters yet, and then refills the caches.
 */
using System;
using System.Web;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Globalization;
using GARTATRO.WS;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;
using System.Management;
using System.DirectoryServices;
using ECC = GARTATRO.Controllers.CacheController;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Replaces tbl with the enabled local Windows accounts, read through WMI, that are not
        /// already known. With action "addlocalagents" an account counts as known if it belongs to
        /// an agent; otherwise it counts as known if it is any helpdesk user.
        /// </summary>
        private static void writeAdusers(ref DataTable tbl)
        {
            System.Web.HttpContext ctx = System.Web.HttpContext.Current;

            // The WMI query returns only local, non-disabled accounts; Caption, Domain and Name
            // are the only properties loaded.
            ManagementObjectSearcher mos =
                new ManagementObjectSearcher(
                    "select Caption,Domain,Name from win32_UserAccount WHERE LocalAccount=True AND Disabled = False");
            using (mos)
            using (ManagementObjectCollection moc = mos.Get())
            {
                tbl = new DataTable();

                // Create column before time
                tbl.Columns.Add("Name");
                // The columns are added before any rows so that Rows.Add below can fill them by
                // position: Name, Username, UserDomain, UPN, Displayname.
                tbl.Columns.Add("Username");
                tbl.Columns.Add("UserDomain");
                tbl.Columns.Add("UPN");
                tbl.Columns.Add("Displayname");

                DataTable tblAgents = new DataTable();
                if (ctx.Request["action"] == "addlocalagents") {
                    // The RIGHT OUTER JOIN keeps one row per agent. An agent without a matching
                    // htblusers row gives DBNull values, which ToString turns into empty strings
                    // in the comparison below.
                    tblAgents = DB.ExecuteDataset(@"SELECT  DISTINCT htblusers.username, htblusers.userdomain FROM htblusers RIGHT OUTER JOIN htblagents on htblagents.userid = htblusers.userid");
                }
                else
                {
                    tblAgents = DB.ExecuteDataset(@"SELECT  DISTINCT htblusers.username, htblusers.userdomain FROM htblusers");
                }

                // Each account is checked against every known row, so the work grows with accounts
                // times known users.
                foreach (ManagementObject mo in moc)
                {
                    bool addtolist = true;

                    foreach (DataRow dr in tblAgents.Rows)
                    {
                        // The comparison ignores case and needs both the name and the domain to
                        // match. For example, user "Admin" on "PC1" matches a stored "admin" /
                        // "pc1".
                        if (dr["username"].ToString().ToLower() == mo["Name"].ToString().ToLower() && dr["userdomain"].ToString().ToLower() == mo["Domain"].ToString().ToLower())
                        {
                            addtolist = false;
                        }
                    }

                    if (addtolist)
                    {
                        // Local accounts have no UPN or display name of their own, so UPN is left
                        // blank and the account name fills Name, Username and Displayname.
                        tbl.Rows.Add(mo["Name"], mo["Name"], mo["Domain"], "", mo["Name"]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns all directory domains in tblDoms, sorted by name. It fills tbl with the users of
        /// the first domain in that order who have no helpdesk user yet, sorted by display name. If
        /// there are no domains, tbl keeps the value passed in.
        /// </summary>
        private static void writeAdusers(ref DataTable tbl, ref DataTable tblDoms)
        {
            tblDoms = DB.ExecuteDataset("SELECT DISTINCT Userdomain FROM tblADusers ORDER BY Userdomain");
            if (tblDoms.Rows.Count > 0) tbl = DB.ExecuteDataset(@"SELECT tblADusers.Name, tblADusers.Username, tblADusers.Userdomain, tblADusers.UPN, tblADusers.Displayname 
                                        FROM tblADusers
                                        left join htblUsers on htblUsers.username = tblADusers.Username and htblUsers.userdomain = tblADusers.Userdomain 
                                        WHERE htblUsers.userid is null AND tblADusers.Userdomain = @dom ORDER BY tblADusers.Displayname", DB.NewDBParameter("@dom", tblDoms.Rows[0]["Userdomain"]));
        }

        /// <summary>
        /// Answers a paged search over directory users who are not yet helpdesk users, limited to
        /// the domain given in "dom". The reply is JSON with the total match count, one page of
        /// rows, and paging data.
        /// </summary>
        private static void searchaddAdusers()
        {
            var ctx = System.Web.HttpContext.Current;
            try
            {
                GARTATRO.WS.Exclude.JsReturnObject jro;

                // With no username the search filter is dropped. The @unm parameter is still
                // passed but the SQL does not use it.
                string username = ctx.Request["username"] ?? "";
                // A missing or non-numeric page gives 0, which the offset below treats the same as
                // page 1. A missing or invalid "display" makes int.Parse throw, and the catch
                // block then returns status 500.
                int page = 0; int.TryParse(ctx.Request["page"], out page);
                var DisplayNumber = int.Parse(ctx.Request["display"]);

                DataTable dtAD;
                // The search text is matched anywhere in a string made of the display name
                // followed by the domain and username in parentheses. Users can therefore be found
                // by any of these three fields.
                string extrasql = ((!string.IsNullOrWhiteSpace(username)) ? "AND coalesce(tblADusers.Displayname, '') + ' (' + coalesce(tblADusers.Userdomain, '') + '' + coalesce(tblADusers.Username, '') + ')' LIKE @unm" : "");
                // The count uses the same join and filters as the page query, so Amount and
                // PageCount describe exactly the rows that can be paged through.
                int count = int.Parse(DB.ExecuteDataset($"SELECT COUNT(Name) AS count FROM ( SELECT tblADusers.Name, tblADusers.Username, tblADusers.Userdomain, tblADusers.UPN, tblADusers.Displayname {Environment.NewLine}" +
                                                            $"FROM tblADusers{Environment.NewLine}" +
                                                            $"left join htblUsers on htblUsers.username = tblADusers.Username and htblUsers.userdomain = tblADusers.Userdomain {Environment.NewLine}" +
                                                            $"WHERE htblUsers.userid is null {extrasql}" +
                                                            $" AND tblADusers.Userdomain = @dom) AS derivedtbl_1", DB.NewDBParameter("@unm", "%" + username + "%"), DB.NewDBParameter("@dom", ctx.Request["dom"])).Rows[0][0].ToString());

                // (page - 1) * DisplayNumber, floored at 0, is passed to ExecuteDataset together
                // with DisplayNumber. For example, page 3 with display 20 gives 40, and page 0 or
                // 1 gives 0.
                dtAD = DB.ExecuteDataset(@"SELECT tblADusers.Name, tblADusers.Username, tblADusers.Userdomain, tblADusers.UPN, tblADusers.Displayname 
                                                    FROM tblADusers
                                                    left join htblUsers on htblUsers.username = tblADusers.Username and htblUsers.userdomain = tblADusers.Userdomain 
                                                    WHERE htblUsers.userid is null " + extrasql + " AND tblADusers.Userdomain = @dom  ORDER BY tblADusers.Displayname", (page - 1) * DisplayNumber > 0 ? (page - 1) * DisplayNumber : 0, DisplayNumber, DB.NewDBParameter("@unm", "%" + username + "%"), DB.NewDBParameter("@dom", ctx.Request["dom"]));

                List<string[]> rows = new List<string[]>();

                foreach (DataRow row in dtAD.Rows)
                {
                    string[] customerRow = new string[dtAD.Columns.Count];
                    // Every cell is HTML-encoded before it goes into the JSON, because the values
                    // come straight from the directory table.
                    for (int i = 0; i < dtAD.Columns.Count; i++) customerRow[i] = HttpUtility.HtmlEncode(row[i].ToString());
                    rows.Add(customerRow);
                }

                jro = new WS.Exclude.JsReturnObject();
                jro.ReturnValues.Add("Amount", count);
                jro.ReturnValues.Add("Values", rows);

                jro.ReturnValues.Add("Page", page);
                jro.ReturnValues.Add("DisplayNumber", DisplayNumber);
                // The page count is rounded up. For example, 45 matches at 20 per page give
                // ceil(2.25) = 3.
                jro.ReturnValues.Add("PageCount", Math.Ceiling((double)count / DisplayNumber));

                ctx.Response.Clear();
                ctx.Response.Write(jro.GetJson());
            }
            catch (Exception ex)
            {
                // return the exception message
                ctx.Response.StatusCode = 500;
                // On any failure the client receives status 500 with only the exception message as
                // the body.
                ctx.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds each selected account as a helpdesk user and copies directory details when
        /// tblADusers has them. The reply is JSON with one placeholder row per added user, or an
        /// error flag and message.
        /// </summary>
        private static void addAdUsers()
        {
            System.Web.HttpContext ctx = System.Web.HttpContext.Current;
            WS.Exclude.JsReturnObject jro = new WS.Exclude.JsReturnObject();
            // The response is written through the current handler, so this method needs a Page as
            // the handler; otherwise the cast throws outside the try block.
            System.Web.UI.Page p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;

            try
            {
                // "userSelect" is a comma-separated list whose entries have the form
                // "username|||domain". For example, "jdoe|||CORP,asmith|||CORP" adds two users. An
                // entry without "|||" makes the index [1] throw, and processing stops there.
                string[] splitselectedUsers = ctx.Request["userSelect"].ToString(CultureInfo.InvariantCulture).Split(',');

                // New users get the default language when they are inserted.
                var defaultLanguage = Controllers.TranslationController.GetDefaultLanguage().Id;

                // Users are processed one at a time and nothing is rolled back. If a later entry
                // fails, the users already inserted stay, and the error reply covers the whole
                // request.
                foreach (string sUserName in splitselectedUsers)
                {
                    string[] fullname = sUserName.Split(new string[] { "|||" }, StringSplitOptions.None);
                    string unm = fullname[0];
                    string dom = sUserName.Split(new string[] { "|||" }, StringSplitOptions.None)[1];

                    DataTable dtbl = DB.ExecuteDataset(@"SELECT Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE Username=@unm AND Userdomain=@dom", DB.NewDBParameter("@unm", unm), DB.NewDBParameter("@dom", dom));

                    // FAIL safe for trying to add the same user twice
                    DataTable left = DB.ExecuteDataset(@"SELECT * FROM htblusers WHERE htblusers.userdomain = @userdomain AND htblusers.username = @username", DB.NewDBParameter("@userdomain", dom), DB.NewDBParameter("@username", unm));
                    // An existing htblusers row with the same username and domain stops the loop
                    // with a CustomException. Its message goes to the client, and it is not
                    // written to the error log.
                    if (left.Rows.Count != 0)
                    {
                        throw new CustomException("This user is already created.");
                    }

                    int id;
                    if (ctx.Request["action"] == "addlocalclients")
                    {
                        DB.ExecuteInsert(@"INSERT INTO htblusers(username, userdomain, name, language) VALUES(@p1,@p2,@p3,@language)", out id, DB.NewDBParameter("@p1", unm), DB.NewDBParameter("@p2", dom), DB.NewDBParameter("@p3", unm), DB.NewDBParameter("@language", defaultLanguage));
                    }
                    else
                    {
                        DB.ExecuteInsert(@"INSERT INTO htblusers(username, userdomain, name, language) VALUES(@p1,@p2,@p3,@language)", out id, DB.NewDBParameter("@p1", unm), DB.NewDBParameter("@p2", dom), DB.NewDBParameter("@p3", dom + "\\" + unm), DB.NewDBParameter("@language", defaultLanguage));
                    }

                    // Only users found in tblADusers get their details copied. Local accounts
                    // normally have no row there and keep the values from the insert.
                    if (dtbl.Rows.Count > 0)
                    {
                        string name;

                        // An empty or null display name falls back to the username, so name is
                        // never left blank.
                        if (dtbl.Rows[0]["Displayname"] != DBNull.Value && (string)dtbl.Rows[0]["Displayname"] != "") name = (string)dtbl.Rows[0]["Displayname"];
                        else name = unm;

                        // The address is street, zip and city joined with single spaces. For
                        // example, "Main St 1", "1000", "Town" become "Main St 1 1000 Town".
                        DB.ExecuteNonQuery(@"UPDATE htblusers SET name = @p0, email = @p1, upn = @p2, description = @p3, telephone = @p4, fax = @p5, mobile = @p6, company = @p7, department = @p8, address = @p9 WHERE userid = @p10",
                            DB.NewDBParameter("@p0", name), DB.NewDBParameter("@p1", dtbl.Rows[0]["Email"]), DB.NewDBParameter("@p2", dtbl.Rows[0]["UPN"]), DB.NewDBParameter("@p3", dtbl.Rows[0]["Description"]),
                            DB.NewDBParameter("@p4", dtbl.Rows[0]["Telephone"]), DB.NewDBParameter("@p5", dtbl.Rows[0]["Fax"]), DB.NewDBParameter("@p6", dtbl.Rows[0]["Mobile"]), DB.NewDBParameter("@p7", dtbl.Rows[0]["Company"]),
                            DB.NewDBParameter("@p8", dtbl.Rows[0]["Department"]), DB.NewDBParameter("@p9", dtbl.Rows[0]["Street"] + " " + dtbl.Rows[0]["Zip"] + " " + dtbl.Rows[0]["City"]), DB.NewDBParameter("@p10", id));
                    }

                    // The client cache entry for the new id is refreshed so the user appears
                    // without a full cache reload.
                    Controllers.CacheController.UpdateCacheItem(CacheItem.Client, id, false);

                    string[] addedRow = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
                    jro.AddedRows.Add(addedRow);

                    // Only the "addadclients" and "addlocalclients" actions write a configuration
                    // log entry.
                    if (ctx.Request["action"] == "addadclients") ConfigLog.Write((int)ChangeType.added, "Added AD user: '" + unm + "'. (Users)", unm, User.Current());
                    else if (ctx.Request["action"] == "addlocalclients") ConfigLog.Write((int)ChangeType.added, "Added local user: '" + unm + "'. (Users)", unm, User.Current());
                }
            }
            catch (Exception ex)
            {
                // Only unexpected errors are written to the log file. CustomException carries a
                // message meant for the user.
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");

                jro.Error = true;
                jro.Emsg = ex.Message;
                // On error, the request's "originalvalue" is sent back as the only added row.
                jro.AddedRows.Add(new string[] { ctx.Request["originalvalue"] });
            }

            p.Response.Clear();
            p.Response.Write(jro.GetJson());
        }

        /// <summary>
        /// Creates the five standard ticket filters for userid, each limited to all states except
        /// state 1. It also saves their filter data for the UI. Any existing filters with the same
        /// titles are deleted first.
        /// </summary>
        internal static void createDefaultTicketFilters(int userid)
        {
            System.Web.HttpContext ctx = System.Web.HttpContext.Current;
            // The session flag keeps a second call in the same session from starting while one is
            // running. The flag is cleared only at the end of a run that succeeds.
            if (ctx.Session["addingstandardfilters"] == null)
            {
                // to avoid duplicates
                ctx.Session["addingstandardfilters"] = "1";

                // there are 5 standard filters -> add them to database
                int[] ids = new int[5];
                // Collects one entry per state as type "0" and the state id. It is filled only
                // while the first filter's ids are processed, so each state appears once.
                List<string[]> actionsToApply = new List<string[]>();

                // All filter
                // Delete eventual filters before created in DB
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2", DB.NewDBParameter("@p1", "All tickets"), DB.NewDBParameter("@p2", userid));

                // Create new filter
                DB.ExecuteInsert(@"INSERT htblcustomticketfilters (title, userid) VALUES ('All tickets', @p1)", out ids[0], DB.NewDBParameter("@p1", userid));

                // Assigned to me filter
                // Delete eventual filters before created in DB
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2", DB.NewDBParameter("@p1", "Assigned to me"), DB.NewDBParameter("@p2", userid));

                // Create new filter
                DB.ExecuteInsert(@"INSERT htblcustomticketfilters (title, assigned, userid) VALUES ('Assigned to me', 1, @p1)", out ids[1], DB.NewDBParameter("@p1", userid));

                // Unassigned filter
                // Delete eventual filters before created in DB
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2", DB.NewDBParameter("@p1", "Unassigned"), DB.NewDBParameter("@p2", userid));

                // Create new filter
                DB.ExecuteInsert(@"INSERT htblcustomticketfilters (title, unassigned, userid) VALUES ('Unassigned', 1, @p1)", out ids[2], DB.NewDBParameter("@p1", userid));

                // Overtime filter
                // Delete eventual filters before created in DB
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2", DB.NewDBParameter("@p1", "SLA overtime"), DB.NewDBParameter("@p2", userid));

                // Create new filter
                DB.ExecuteInsert(@"INSERT htblcustomticketfilters (title, slaovertime, userid) VALUES ('SLA overtime', 1, @p1)", out ids[3], DB.NewDBParameter("@p1", userid));

                // Related to me filter
                // Delete eventual filters before created in DB
                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2", DB.NewDBParameter("@p1", "Related to me"), DB.NewDBParameter("@p2", userid));

                // Create new filter
                DB.ExecuteInsert(@"INSERT htblcustomticketfilters (title, related, userid) VALUES ('Related to me', 1, @p1)", out ids[4], DB.NewDBParameter("@p1", userid));

                // Every filter gets one htblcustomticketfilteritems row per cached state except
                // state 1. A failed insert for one state is skipped, and that state is not added
                // to actionsToApply.
                foreach (int id in ids)
                {
                    foreach (State st in Controllers.StateController.GetClonedCachedStates().Values)
                    {
                        if (st.StateID != 1)
                        {
                            // for each filter create a record in database for every state except state 1
                            try
                            {
                                // itemid is actually the state id
                                DB.ExecuteNonQuery(@"INSERT htblcustomticketfilteritems (filterid, type, itemid) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", 0), DB.NewDBParameter("@p3", st.StateID));

                                // Collect each state once, to add it to the saved filter data below
                                if (id == ids[0]) actionsToApply.Add(new string[] { "0", st.StateID.ToString() });
                            }
                            catch { }
                        }
                    }
                }

                // Save the filters in database
                GARTATRO.WS.Exclude.JsReturnObject jro;
                
                // All
                jro = new WS.Exclude.JsReturnObject();

                // The "All tickets" saved data holds only its header row. The four filters below
                // also carry the state entries from actionsToApply.
                jro.AddedRows.Add(new string[] { ids[0].ToString(), "All tickets", "0", "", "", "False", "False", "False", "False", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False" });

                // Both "All tickets" and "Assigned to me" are saved with sortorder 1; the rest
                // follow with 2, 3 and 4.
                DB.ExecuteNonQuery(@"INSERT htblsavedcustomfilters (userid, filterdata, sortorder) VALUES (@p1,@p2,1)", DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", jro.GetJson()));

                // Assigned to me
                jro = new WS.Exclude.JsReturnObject();

                // Compared with the "All tickets" row, this one differs only in the id, the title
                // and the flag at index 7. Each filter below sets a different flag: index 8 for
                // Unassigned, 6 for SLA overtime and 9 for Related to me.
                jro.AddedRows.Add(new string[] { ids[1].ToString(), "Assigned to me", "0", "", "", "False", "False", "True", "False", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False" });

                foreach (string[] op in actionsToApply) jro.AddedRows.Add(op);

                DB.ExecuteNonQuery(@"INSERT htblsavedcustomfilters (userid, filterdata, sortorder) VALUES (@p1,@p2,1)", DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", jro.GetJson()));

                // Unassigned
                jro = new WS.Exclude.JsReturnObject();

                jro.AddedRows.Add(new string[] { ids[2].ToString(), "Unassigned", "0", "", "", "False", "False", "False", "True", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False" });

                foreach (string[] op in actionsToApply) jro.AddedRows.Add(op);

                DB.ExecuteNonQuery(@"INSERT htblsavedcustomfilters (userid, filterdata, sortorder) VALUES (@p1,@p2,2)", DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", jro.GetJson()));

                // Overtime
                jro = new WS.Exclude.JsReturnObject();

                jro.AddedRows.Add(new string[] { ids[3].ToString(), "SLA overtime", "0", "", "", "False", "True", "False", "False", "False", "False", "100", "1", "asc", "1", "", "", "", "False", "False" });

                foreach (string[] op in actionsToApply) jro.AddedRows.Add(op);

                DB.ExecuteNonQuery(@"INSERT htblsavedcustomfilters (userid, filterdata, sortorder) VALUES (@p1,@p2,3)", DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", jro.GetJson()));

                // Related to me
                jro = new WS.Exclude.JsReturnObject();

                jro.AddedRows.Add(new string[] { ids[4].ToString(), "Related to me", "0", "", "", "False", "False", "False", "False", "True", "False", "100", "1", "asc", "1", "", "", "", "False", "False" });

                foreach (string[] op in actionsToApply) jro.AddedRows.Add(op);

                DB.ExecuteNonQuery(@"INSERT htblsavedcustomfilters (userid, filterdata, sortorder) VALUES (@p1,@p2,4)", DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", jro.GetJson()));

                // The filter tabs are reloaded only when the filters were created for the
                // signed-in user, so that user sees them at once.
                if (userid.ToString() == User.Current().UserID.ToString())
                {
                    WS.HelpdeskActions2.LoadFilterTabs(true);
                }

                ctx.Session["addingstandardfilters"] = null;
            }
          
        }

        /// <summary>
        /// Its caller passes the user id of the agent being set up.
        /// </summary>
        internal static void SetupNewAgent(int userid)
        {
            // A new agent gets the default ticket filters unless it has filters already, and the
            // team, agent and event caches are refilled so the new agent is known everywhere.
            if (DB.ExecuteDataset("SELECT filterid FROM htblcustomticketfilters WHERE userid = @p1", DB.NewDBParameter("@p1", userid)).Rows.Count == 0)
            {
                // The filter check is done by userid only, so an agent who already has any filter
                // keeps its own set unchanged.
                createDefaultTicketFilters(userid);
            }
            Controllers.CacheController.FillCache(new List<CacheItem> { CacheItem.Team, CacheItem.Agent, CacheItem.Event }, true);
        }
    }
}
