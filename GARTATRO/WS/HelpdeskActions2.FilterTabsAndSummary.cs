/*
 * Handles helpdesk requests that store per-user state: a ticket summary with its filter rows,
 * email verification requests, saved filter tabs, reminder snoozes and checked notifications. The
 * request handlers read their input from HttpContext.Current.Request and write rows through the DB
 * helper, keyed by User.Current().UserID. They answer with a JsReturnObject serialized to JSON,
 * and exceptions are logged and reported through its Error and Emsg fields. Filter tabs are a
 * Dictionary<int, DataRow> shared between the session key "filtertabs" and the Tabs cache entry
 * for the session. LoadFilterTabs builds that dictionary from htblsavedcustomfilters and then
 * calls SaveFilterTabs, which serializes it back, both under the session WebUser's TabsLock. The
 * positional JSON layout that SaveFilterTabs writes has to match the indexes LoadFilterTabs reads.
 */
using HtmlAgilityPack;
using GARTATRO.CF;

using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Replaces the current user's ticket summary row with values from the request and rebuilds
        /// its filter rows in htblticketsfilter and the htblticketssummaryfilter link table. It
        /// then stores the summary DataTable in session and returns the result of
        /// HelpdeskActions.Ticketssummary as JSON.
        /// </summary>
        private static void SaveTicketsSummary()
        {
            // The current handler is cast to Page, so this only works while a Page is handling the
            // request.
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject result = new JsReturnObject();

            // "selected" has two parts separated by "|||": a comma list of customtime,
            // standardtime, time1, time2 and endtoday, then the ticket types string.
            string[] selected = context.Request["selected"].Split(new string[] { "|||" }, StringSplitOptions.None);

            // The old row is read before it is deleted so that its summaryid is still known later,
            // when the filter links that pointed at it are removed.
            try
            {
                // select summaries that belongs to this user
                DataTable previous = DB.ExecuteDataset("SELECT TOP 1 * FROM htblticketssummary WHERE userid = @p1", new IDbDataParameter[1] {
                    DB.NewDBParameter("@p1",  User.Current().UserID)
                });

                // Each user keeps one summary row. Removing the existing row first lets the
                // following SELECT TOP 1 by userid return the newly inserted row.
                DB.ExecuteNonQuery("DELETE FROM htblticketssummary WHERE userid = @p1", new IDbDataParameter[1] {
                    DB.NewDBParameter("@p1",  User.Current().UserID)
                });

                // time1 and time2 are parsed with the user's own DateFormat under the invariant
                // culture, so the client must send them in exactly that pattern. customtime and
                // endtoday must be integers, otherwise int.Parse throws and the catch reports the
                // message.
                DB.ExecuteNonQuery(@"INSERT htblticketssummary (userid, customtime, standardtime, time1, time2, endtoday, tickettypes, [sort], [order], amount)
                                    VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@sort,@order,@amount)", new IDbDataParameter[]{
                    DB.NewDBParameter("@p1", User.Current().UserID),
                    DB.NewDBParameter("@p2", int.Parse(selected[0].Split(',')[0])), //customtime
                    DB.NewDBParameter("@p3", selected[0].Split(',')[1]), //standardtime,
                    DB.NewDBParameter("@p4", DateTime.ParseExact(selected[0].Split(',')[2], User.Current().DateFormat, CultureInfo.InvariantCulture)), //time1,
                    DB.NewDBParameter("@p5", DateTime.ParseExact(selected[0].Split(',')[3], User.Current().DateFormat, CultureInfo.InvariantCulture)), //time2
                    DB.NewDBParameter("@p6", int.Parse(selected[0].Split(',')[4])), //endtoday,
                    DB.NewDBParameter("@p7", selected[1]), //tickettypes,
                    DB.NewDBParameter("@sort", context.Request["sort"]),
                    DB.NewDBParameter("@order", context.Request["order"]),
                    DB.NewDBParameter("@amount", context.Request["amount"])
                });


                //get new created row id
                DataTable dt = DB.ExecuteDataset("SELECT TOP 1 * FROM htblticketssummary WHERE userid = @p1", new IDbDataParameter[1] {
                    DB.NewDBParameter("@p1",  User.Current().UserID)
                });

                // page is not a table column; it only travels with the session copy of the
                // summary.
                dt.Columns.Add("page", typeof(System.Int32));
                dt.Rows[0]["page"] = int.Parse(context.Request["page"]);

                // summaryid is the key of the new row and is the value every filter link below
                // points to.
                int summaryid = int.Parse(dt.Rows[0]["summaryid"].ToString());


                // The four filter arrays are parallel: index i in each of them describes the same
                // filter.
                string[] selectedFilters = context.Request["optionalFilters"].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] operatorfilters = context.Request["operatorfilters"].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] comparatorfilters = context.Request["comparatorfilters"].Split(new string[] { "|||" }, StringSplitOptions.None);
                string[] tableidfilters = context.Request["tableidfilters"].Split(new string[] { "|||" }, StringSplitOptions.None);

                // Flattens the filters into numbered rows of tableid, value, operator, comparator
                // and group. Example: optionalFilters "a@@@b|||c" gives row 0 for a and row 1 for
                // b, both in group 1, where a takes operatorfilters[0] and b gets "2". It then
                // gives row 2 for c in group 2, with operatorfilters[1].
                Dictionary<int, List<string>> rows = new Dictionary<int, List<string>>();
                int cnt = 0;
                int groupcnt = 1;
                for (int i = 0; i < selectedFilters.Count(); i++)
                {
                    string[] filters = selectedFilters[i].Split(new string[] { "@@@" }, StringSplitOptions.None);

                    // A value containing "@@@" holds several values for one filter. They share its
                    // tableid, comparator and group number, and only the first keeps the sent
                    // operator.
                    if (filters.Count() > 1)
                    {
                        int j = 0;
                        foreach (string f in filters)
                        {
                            List<string> row = new List<string>();
                            row.Add(tableidfilters[i]); //tableid
                            row.Add(f);
                            if (j == 0)
                                row.Add(operatorfilters[i]); //operator
                            else
                                row.Add("2"); //operator

                            row.Add(comparatorfilters[i]); //comparator
                            row.Add(groupcnt.ToString());

                            // cnt is the dictionary key and is later stored as filterorder, so the
                            // order the client sent is kept.
                            rows.Add(cnt, row);
                            cnt++;
                            j++;
                        }
                    }
                    else
                    {
                        List<string> row = new List<string>();
                        row.Add(tableidfilters[i]); //tableid
                        row.Add(selectedFilters[i]);
                        row.Add(operatorfilters[i]); //operator
                        row.Add(comparatorfilters[i]); //comparator
                        row.Add(groupcnt.ToString());

                        rows.Add(cnt, row);
                        cnt++;
                    }
                    groupcnt++;
                }

                foreach (int id in rows.Keys)
                {
                    List<string> row = rows[id];
                    // Rows with an empty tableid are skipped, and nothing is written for them.
                    if (row[0] != "" && row[0] != null)
                    {
                        string tableName = "";
                        string columnName = "";

                        // Known TicketFilterOptions values map to a fixed table and column. Any
                        // other number is treated as a custom field, stored against
                        // htblticketcustomfield with the number itself as the field name.
                        switch (int.Parse(row[0]))
                        {
                            case (int)TicketFilterOptions.Agent:
                                tableName = "htblticket";
                                columnName = "agentid";
                                break;
                            case (int)TicketFilterOptions.Subscriber:
                                tableName = "htblticketsubscribers";
                                columnName = "userid";
                                break;
                            case (int)TicketFilterOptions.Team:
                                tableName = "htblticketteam";
                                columnName = "teamid";
                                break;
                            case (int)TicketFilterOptions.Priority:
                                tableName = "htblticket";
                                columnName = "priority";
                                break;
                            case (int)TicketFilterOptions.Status:
                                tableName = "htblticket";
                                columnName = "ticketstateid";
                                break;
                            case (int)TicketFilterOptions.Asset:
                                tableName = "htblticketasset";
                                columnName = "assetid";
                                break;
                            case (int)TicketFilterOptions.Source:
                                tableName = "htblticket";
                                columnName = "sourceid";
                                break;
                            case (int)TicketFilterOptions.TicketType:
                                tableName = "htblticket";
                                columnName = "tickettypeid";
                                break;
                            default:
                                tableName = "htblticketcustomfield";
                                columnName = row[0];
                                break;
                        }

                        int filterid = 0;
                        // Removes the links of the previous summary. This runs on every written
                        // row, but only the first pass finds rows with the old summaryid.
                        if (previous.Rows.Count > 0)
                        {
                            DB.ExecuteNonQuery("DELETE FROM htblticketssummaryfilter WHERE summaryid = @p1", new IDbDataParameter[1] {
                                DB.NewDBParameter("@p1",  previous.Rows[0]["summaryid"].ToString())
                            });
                        }

                        // ExecuteInsert returns the new filter's id through filterid, which the
                        // link row below needs.
                        DB.ExecuteInsert("INSERT htblticketsfilter (tablefilter, field, filtervalue, operator, comparator, grouped) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)", out filterid, new IDbDataParameter[]{
                            DB.NewDBParameter("@p1", tableName),
                            DB.NewDBParameter("@p2", columnName),
                            DB.NewDBParameter("@p3", row[1]),
                            DB.NewDBParameter("@p4", row[2]),
                            DB.NewDBParameter("@p5", row[3]),
                            DB.NewDBParameter("@p6", row[4])
                        });

                        DB.ExecuteNonQuery("INSERT htblticketssummaryfilter (summaryid, filterid, filterorder) VALUES (@p1,@p2,@p3)", new IDbDataParameter[]{
                            DB.NewDBParameter("@p1",  summaryid),
                            DB.NewDBParameter("@p2",  filterid),
                            DB.NewDBParameter("@p3",  id),
                        });
                    }

                }

                // The summary row with its page value is placed in session before
                // HelpdeskActions.Ticketssummary is called. The result of that call replaces the
                // empty result object.
                context.Session["ticketssummary"] = dt;
                result = HelpdeskActions.Ticketssummary();
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error on the request values, is logged and
                // returned as Error with the exception message.
                ErrorLogging.LogToFile(ex, "");

                result.Error = true;
                result.Emsg = ex.Message;
            }

            p.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Records the email the user submitted for verification. The "askforemail" session flag is
        /// cleared only when the insert succeeds, because the assignment follows the insert inside
        /// the try.
        /// </summary>
        internal static void SaveEmailVerification()
        {

            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject result = new JsReturnObject();
            try
            {
                DB.ExecuteNonQuery("INSERT htblemailverification (userid, email) VALUES (@p1, @p2)", new IDbDataParameter[2] {
                DB.NewDBParameter("@p1", User.Current().UserID),
                DB.NewDBParameter("@p2", context.Request["email"])
                });

                context.Session["askforemail"] = "0";
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                result.Error = true;
                result.Emsg = ex.Message;
            }
            p.Response.Write(result.GetJson());
        }

        /// <summary>
        /// Builds the session's filter tabs, keyed 0, 1, 2 and so on in load order. When partial is
        /// false a non-agent gets only the first saved tab; otherwise all saved tabs are read in
        /// sortorder.
        /// </summary>
        internal static void LoadFilterTabs(bool partial)
        {
            HttpContext context = HttpContext.Current;

            Dictionary<int, DataRow> newFilterTabs = new Dictionary<int, DataRow>();

            DataTable dt = DB.ExecuteDataset(String.Format(@"SELECT DISTINCT " + ((!partial && (!User.Current().IsAgent()) ? "TOP 1" : "") + " * FROM htblsavedcustomfilters WHERE userid = @p1 ORDER BY sortorder ASC")), new IDbDataParameter[] {
                DB.NewDBParameter("@p1", User.Current().UserID)
            });

            // With nothing saved, agents get up to five of their custom ticket filters as tabs,
            // and defaults are created first if they have none. Non-agents get no tab here and
            // fall through to the AddSessionFilter(0) tab added under the lock.
            if (dt.Rows.Count == 0)
            {
                if (User.Current().IsAgent())
                {
                    DataTable filters = DB.ExecuteDataset("SELECT TOP 5 filterid FROM htblcustomticketfilters WHERE userid = @p1", new IDbDataParameter[1] {
                        DB.NewDBParameter("@p1", User.Current().UserID)
                    });

                    if (filters.Rows.Count == 0)
                    {
                        GARTATRO.CF.HelpdeskUsersActions.createDefaultTicketFilters(int.Parse(User.Current().UserID.ToString()));
                        // Queries again so that the filters just created by
                        // createDefaultTicketFilters are picked up.
                        filters = DB.ExecuteDataset("SELECT TOP 5 filterid FROM htblcustomticketfilters WHERE userid = @p1", new IDbDataParameter[1] {
                            DB.NewDBParameter("@p1", User.Current().UserID)
                        });
                    }


                    foreach (DataRow dr in filters.Rows)
                    {
                        // The key is one past the largest existing key, or 0 for the first entry.
                        newFilterTabs.Add(newFilterTabs.Count > 0 ? newFilterTabs.Keys.Max() + 1 : 0, AddSessionFilter(int.Parse(dr["filterid"].ToString())));
                    }
                }
            }
            else
            {

                int i = 0;
                int sortorderCount = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    //limit tabs to 30
                    if (i > 30)
                        break;
                    i++;

                    // Each saved row holds JSON for a JsReturnObject. AddedRows[0] is the tab
                    // header, and each later entry is a type and itemid pair.
                    JavaScriptSerializer j = new JavaScriptSerializer();
                    JsReturnObject r = j.Deserialize<JsReturnObject>(dr["filterdata"].ToString());

                    int temp;
                    if (r.AddedRows.Count > 0)
                    {
                        // Headers shorter than 14 fields, or without a filterid, are skipped.
                        // Fields 14 to 20 are optional and take defaults when absent, so tabs
                        // saved with fewer fields still load.
                        if (r.AddedRows[0].Length < 14 || r.AddedRows[0][0] == "")
                            continue;

                        // This query supplies the htblcustomticketfilters column layout for the
                        // new row. The row itself is filled from the JSON and is never added to
                        // data.
                        DataTable data = DB.ExecuteDataset("SELECT DISTINCT * FROM htblcustomticketfilters WHERE filterid = @p1", new IDbDataParameter[1] {
                            DB.NewDBParameter("@p1",  r.AddedRows[0][0])
                        });

                        // These columns hold tab-only state. Columns.Add throws on a duplicate
                        // name, so they cannot already be columns of the queried table.
                        data.Columns.Add("page");
                        data.Columns.Add("filters", typeof(DataTable));
                        data.Columns.Add("ignorefilters", typeof(Boolean));
                        data.Columns.Add("sortorder", typeof(Int32));

                        DataRow newRow = data.NewRow();
                        newRow["filterid"] = r.AddedRows[0][0];
                        newRow["title"] = r.AddedRows[0][1];
                        if (r.AddedRows[0].Length > 15)
                            newRow["agents"] = r.AddedRows[0][15];
                        else
                            newRow["agents"] = "";

                        if (r.AddedRows[0].Length > 16)
                            newRow["clients"] = r.AddedRows[0][16];
                        else
                            newRow["clients"] = "";

                        newRow["flagged"] = r.AddedRows[0][2];
                        // Dates are stored as eight digits: two for the day, two for the month and
                        // four for the year, matching what SaveFilterTabs writes. An empty string
                        // becomes DBNull.
                        newRow["datefrom"] = r.AddedRows[0][3] == "" ? (Object)DBNull.Value :
                                                 new DateTime(int.Parse(r.AddedRows[0][3].Substring(4, 4)), int.Parse(r.AddedRows[0][3].Substring(2, 2)), int.Parse(r.AddedRows[0][3].Substring(0, 2)));
                        newRow["dateto"] = r.AddedRows[0][4] == "" ? (Object)DBNull.Value :
                                                 new DateTime(int.Parse(r.AddedRows[0][4].Substring(4, 4)), int.Parse(r.AddedRows[0][4].Substring(2, 2)), int.Parse(r.AddedRows[0][4].Substring(0, 2)));

                        newRow["spam"] = r.AddedRows[0][5];
                        newRow["slaovertime"] = r.AddedRows[0][6];
                        newRow["assigned"] = r.AddedRows[0][7];
                        newRow["unassigned"] = r.AddedRows[0][8];
                        newRow["related"] = r.AddedRows[0][9];
                        newRow["subscribed"] = r.AddedRows[0][10];
                        newRow["top"] = r.AddedRows[0][11];
                        newRow["page"] = r.AddedRows[0][12];
                        newRow["order"] = r.AddedRows[0][13];
                        int.TryParse(r.AddedRows[0].Length > 14 ? r.AddedRows[0][14] : "", out temp);
                        // A sort value outside 1 to 11 falls back to 1. So does a missing or
                        // non-numeric field, because TryParse leaves temp at 0. Example: "14"
                        // becomes 1, while "5" stays 5.
                        newRow["sort"] = (temp > 11 || temp < 1) ? 1 : temp; //no filterid
                        newRow["search"] = r.AddedRows[0].Length > 17 ? r.AddedRows[0][17] : "";
                        if (r.AddedRows[0].Length > 18)
                        {
                            newRow["agentinit"] = r.AddedRows[0][18];
                        }
                        else
                        {
                            newRow["agentinit"] = "false";
                        }
                        if (r.AddedRows[0].Length > 19)
                        {
                            // Only the text "true", in any letter case, sets the flag.
                            // SaveFilterTabs writes an empty string at index 19, so a reloaded tab
                            // always has ignorefilters set to false.
                            newRow["ignorefilters"] = r.AddedRows[0][19].ToLower() == "true" ? true : false;
                        }
                        else
                        {
                            newRow["ignorefilters"] = false;
                        }
                        // sortorder is renumbered from 0 in the order the tabs were read, not
                        // taken from the stored column.
                        newRow["sortorder"] = sortorderCount++;
                        if (r.AddedRows[0].Length > 20)
                        {
                            newRow["unanswered"] = r.AddedRows[0][20].ToLower() == "true" ? true : false;
                        }
                        else
                        {
                            newRow["unanswered"] = false;
                        }

                        DataTable filters = new DataTable();
                        filters.Columns.Add("type");
                        filters.Columns.Add("itemid");

                        // Entries after the header become filter rows. Type "8" holds a
                        // "|"-separated list of ids, and each id is kept as its own row only if
                        // HDCustomFieldController.ExistsInCache reports it.
                        for (int j2 = 1; j2 < r.AddedRows.Count; j2++)
                        {
                            if (r.AddedRows[j2][0] != "8")
                            {
                                DataRow newFilter = filters.NewRow();
                                newFilter["type"] = r.AddedRows[j2][0];
                                newFilter["itemid"] = r.AddedRows[j2][1];
                                filters.Rows.Add(newFilter);
                            }
                            else
                            {
                                foreach (String agentid in r.AddedRows[j2][1].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    if (!GARTATRO.Controllers.HDCustomFieldController.ExistsInCache(int.Parse(agentid)))
                                        continue;

                                    DataRow newFilter = filters.NewRow();
                                    newFilter["type"] = "8";
                                    newFilter["itemid"] = agentid;
                                    filters.Rows.Add(newFilter);
                                }
                            }
                        }

                        // The tab's filter table is stored inside the row's filters column, which
                        // is typed DataTable.
                        newRow["filters"] = filters;

                        newFilterTabs.Add(newFilterTabs.Count == 0 ? 0 : newFilterTabs.Keys.Max() + 1, newRow);
                    }
                }
            }


            // The dictionary is published under the session WebUser's TabsLock, the same lock
            // SaveFilterTabs takes. A C# lock is re-entrant on one thread, so calling
            // SaveFilterTabs inside it does not block.
            lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
            {
                if (newFilterTabs.Count == 0)
                {
                    // An empty result still gets one tab from AddSessionFilter(0), so the session
                    // never holds an empty dictionary after loading.
                    newFilterTabs.Add(0, AddSessionFilter(0));
                }
                // Session "filtertabs" and the Tabs cache entry for this session ID receive the
                // same dictionary instance. SaveFilterTabs then rewrites the stored tabs from it.
                context.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[context.Session.SessionID] = newFilterTabs;
                SaveFilterTabs();
            }
        }


        /// <summary>
        /// Runs during a helpdesk page's PreInit. A request the platform has not authenticated
        /// passes only when the session holds a Webuser with CustomAuth. Otherwise the return URL
        /// is stored and the browser is redirected to login.aspx.
        /// </summary>
        public static void HdPagePreInit(Page p)
        {
            HttpContext context = HttpContext.Current;
            if (!HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (context.Session["Webuser"] == null || !User.Current().CustomAuth)
                {
                    HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                    context.Response.Redirect(General.PathPrefix() + "login.aspx");
                }
            }

            // Users without the AccessAssetManagement permission get Client.master as the master
            // of the page's own master. Master page files can only be changed during PreInit,
            // before the masters are merged.
            if (p.Master != null)
            {
                if (!User.Current().IsInRole(Permission.AccessAssetManagement))
                {
                    p.Master.MasterPageFile = General.PathPrefix() + "helpdesk/Client.master";
                }
            }
            
        }




        /// <summary>
        /// Snoozes the reminder with id "eid" for "min" minutes for the current agent and sets the
        /// session flag hdcacheupdate. Non-numeric input ends in the catch and produces an error
        /// JSON.
        /// </summary>
        private static void SnoozeReminder()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject result = new JsReturnObject();
            try
            {
                int eid = int.Parse(context.Request["eid"]);
                int minutes = int.Parse(context.Request["min"]);
                EventReminderController.SnoozeReminder(eid, User.Current().AgentID, minutes);

                context.Session["hdcacheupdate"] = true;
                WebUser webuser = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID];
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                result.Error = true;
                result.Emsg = ex.Message;
            }

            p.Response.Write(result.GetJson());
        }


        /// <summary>
        /// Writes the session's filter tabs back to htblsavedcustomfilters, replacing every row the
        /// user has there. Each tab becomes JSON whose first AddedRows entry holds 21 positional
        /// header fields and whose later entries are type and itemid pairs, the layout
        /// LoadFilterTabs reads.
        /// </summary>
        public static void SaveFilterTabs()
        {
            HttpContext context = HttpContext.Current;
            Dictionary<int, DataRow> customFilters = (Dictionary<int, DataRow>)context.Session["filtertabs"];

            JsReturnObject r = new JsReturnObject();

            try
            {
                // With no tabs, the else branch only deletes the user's saved rows.
                if (customFilters.Count > 0)
                {
                    // Rows are copied under TabsLock into a table whose columns come from the
                    // first tab's table, all typed string except filters. A tab that lacks one of
                    // those columns gets "" for it.
                    DataTable datasource = new DataTable();
                    List<string> columns = new List<string>();
                    lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
                    {
                        foreach (DataColumn dc in customFilters.First().Value.Table.Columns)
                        {
                            datasource.Columns.Add(dc.ColumnName, dc.ColumnName == "filters" ? typeof(DataTable) : typeof(string));
                            columns.Add(dc.ColumnName);
                        }

                        foreach (KeyValuePair<int, DataRow> rows in customFilters)
                        {
                            DataRow newRow = datasource.NewRow();
                            foreach (DataColumn dc in datasource.Columns)
                            {
                                newRow[dc.ColumnName] = rows.Value.Table.Columns.Contains(dc.ColumnName) ? (rows.Value[dc.ColumnName] ?? "") : "";
                            }
                            datasource.Rows.Add(newRow);
                        }
                    }

                    DataView view = new DataView(datasource);
                    // ToTable with distinct set to true drops tabs whose copied values are all
                    // equal, so identical tabs are saved once.
                    datasource = view.ToTable(true, columns.ToArray());

                    // The existing saved rows are deleted before the loop inserts the current set.
                    DB.ExecuteDataset("DELETE FROM htblsavedcustomfilters WHERE userid = @p1", new IDbDataParameter[] {
                        DB.NewDBParameter("@p1", User.Current().UserID)
                    });

                    int i = 0;
                    foreach (DataRow dr in datasource.Rows)
                    {
                        //limit tabs to 30
                        if (i > 30)
                            break;
                        i++;

                        r = new JsReturnObject();
                        try
                        {
                            // Dates are written as a two-digit day, a two-digit month and the
                            // year, the layout LoadFilterTabs parses; an empty or unparsable date
                            // becomes "". If a column is missing the indexer throws, the empty
                            // catch swallows it, and this tab is left without a header entry.
                            r.AddedRows.Add(new string[]{
                            dr["filterid"].ToString(),
                            dr["title"].ToString(),
                            dr["flagged"].ToString(),
                            DateTime.TryParse(dr["datefrom"].ToString(), out DateTime datefrom)?datefrom.Day.ToString("00") + datefrom.Month.ToString("00") + datefrom.Year.ToString():"",
                            DateTime.TryParse(dr["dateto"].ToString(),out DateTime dateto)?dateto.Day.ToString("00") + dateto.Month.ToString("00") + dateto.Year.ToString():"",
                            dr["spam"].ToString(),
                            dr["slaovertime"].ToString(),
                            dr["assigned"].ToString(),
                            dr["unassigned"].ToString(),
                            dr["related"].ToString(),
                            dr["subscribed"].ToString(),
                            dr["top"].ToString(),
                            dr["page"].ToString(),
                            dr["order"].ToString(),
                            dr["sort"].ToString(),
                            dr["agents"].ToString(),
                            dr["clients"].ToString(),
                            dr["search"].ToString(),
                            dr["agentinit"].ToString(),
                            "",
                            dr["unanswered"].ToString()
                        });
                        }
                        catch { }

                        // The filter table is copied before its rows are read.
                        DataTable filters = ((DataTable)dr["filters"]).Copy();

                        foreach (DataRow drFilter in filters.Rows)
                        {
                            r.AddedRows.Add(new string[] { drFilter["type"].ToString(), drFilter["itemid"].ToString() });
                        }
                        DataTable check = new DataTable();

                        try
                        {
                            // A tab is inserted only when no row for the user already has the same
                            // JSON. Because the table was just cleared, this skips exact
                            // duplicates within this save.
                            check = DB.ExecuteDataset("SELECT saveid FROM htblsavedcustomfilters WHERE userid = @p1 AND filterdata = @p2", new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", r.GetJson())
                        });
                        }
                        catch
                        {
                            check = DB.ExecuteDataset("SELECT saveid FROM htblsavedcustomfilters WHERE userid = @p1 AND filterdata = @p2", new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", r.GetJson())
                        });
                        }

                        if (check.Rows.Count == 0)
                        {
                            // sortorder comes from the tab row, so the saved order follows the
                            // numbering held in the session rows.
                            DB.ExecuteNonQuery("INSERT htblsavedcustomfilters (userid, filterdata, sortorder) VALUES (@p1,@p2,@p3)", new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", r.GetJson()),
                            DB.NewDBParameter("@p3", int.Parse(dr["sortorder"].ToString()))
                        });
                        }
                    }
                }
                else
                {
                    DB.ExecuteDataset("DELETE FROM htblsavedcustomfilters WHERE userid = @p1", new IDbDataParameter[] {
                        DB.NewDBParameter("@p1", User.Current().UserID)
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors other than CustomException are logged. Every failure reaches the caller
                // as a CustomException carrying a message meant for the user.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                throw new CustomException("Something went wrong with the helpdesk tabs.<br> Please refresh the page before using the helpdesk tabs again.");
            }
        }

        /// <summary>
        /// Marks the notification ids in the comma-separated "ids" parameter as checked for the
        /// current user and removes each one from the user's notification cache. Cache_lock is held
        /// for the whole loop.
        /// </summary>
        private static void CheckNotifications()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject result = new JsReturnObject();
            // int.Parse runs before the try block, so an empty or non-numeric entry throws out of
            // the method rather than producing an error JSON.
            int[] nIds = context.Request["ids"].Split(",".ToCharArray()).ToList().Select(int.Parse).ToList().ToArray();
            try
            {
                lock (User.Current().Cache_lock)
                {
                    foreach (int id in nIds)
                    {
                        // Each id is handled on its own. If the insert throws, the empty catch
                        // skips it, RemoveNotification is not reached for that id, and the loop
                        // moves on.
                        try
                        {
                            DB.ExecuteNonQuery("INSERT htblnotificationschecked (userid, histid) VALUES (@p1, @p2)", new IDbDataParameter[] {
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", id)
                            });

                            User.Current().Cache.RemoveNotification(id);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Error = true;
                result.Emsg = ex.Message;
            }

            // Writes through context.Response directly, so this needs no Page handler.
            context.Response.Write(result.GetJson());
        }
    }
}
