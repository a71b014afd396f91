/*
 * Routes each request by its "action" value to a handler, gating many handlers on postback, agent
 * status and permissions, and keeps the ticket tabs and filter tabs held in session state.
 * CloseTab removes a ticket tab, or a filter tab, from the session dictionaries. AddSessionFilter
 * builds the DataRow that describes one filter tab. The filter-tab dictionary is stored under the
 * session key "filtertabs" and also in the cached Tabs map keyed by session id. Both methods
 * change it only while holding the current WebUser's TabsLock, and open tickets are guarded by the
 * session's "lock_opentickets" object.
 */
using GARTATRO.Enums;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using Newtonsoft.Json;

namespace GARTATRO.WS
{ 
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Runs as a page load handler and reads the action from the current request. Several
        /// handlers act only on a postback, so a plain GET with the same action does nothing for
        /// those cases.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;

            // HttpRequest's indexer returns null for a missing key, so a request without an action
            // parameter throws here instead of falling through the switch.
            switch (context.Request["action"].ToLower())
            {
                case "closetab":
                    CloseTab();
                    break;
                case "addcustomfilter":
                    // A filter is saved only on postback; a non-postback request with this action
                    // writes nothing.
                    if (page.IsPostBack)
                        savefilter2();
                    break;
                case "delcustomticketfilter":
                    deletefilter();
                    break;
                case "refreshsessionfilter":
                    // The refresh action rebuilds the session filter tab (DeleteFilter in
                    // HelpdeskActions2.RefreshSessionFilter), not the parameterless CloseTab below.
                    DeleteFilter(false);
                    break;
                case "changefiltersorder":
                    savefilterorder();
                    break;
                case "hdfirstrun":
                    if (page.IsPostBack)
                        completeconfig2();
                    break;
                case "bannershown":
                    HttpContext.Current.Session["bannershown"] = "1";
                    break;
                case "checknotification":
                    // One notification (id) is checked; the remaining count is returned.
                    if (User.Current().IsAgent()) deletenotification();
                    break;
                case "templatecategorytosession":
                    if (User.Current().IsAgent()) saveclickedtemplatecategory();
                    break;
                case "setticketssummary":
                    SaveTicketsSummary();
                    break;
                case "asksubmitemail":
                    SaveEmailVerification();
                    break;
                case "snoozeevent":
                    if (User.Current().IsInRole(Permission.AccessCalendar) && User.Current().IsInRole(Permission.AlterEvents) && User.Current().IsAgent())
                        SnoozeReminder();
                    break;
                case "clearallnotifications":
                    // All shown notifications (ids, comma separated) are checked at once.
                    CheckNotifications();
                    break;
                case "closeticket":
                case "changestates":
                    // States may be changed by agents holding AlterStates, or by anyone when the
                    // "clientclose" flag in the first row of the application-level hdsetup table
                    // is true. Boolean.Parse throws if that value is not a valid boolean text.
                    if ((User.Current().IsAgent() && User.Current().IsInRole(Permission.AlterStates)) ||
                        Boolean.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["clientclose"].ToString()))
                    {
                        // Both case labels share this branch, so the action is tested again to
                        // pick the handler.
                        if (context.Request["action"].ToLower() == "closeticket")
                            CloseTicket();
                        else if (context.Request["action"].ToLower() == "changestates")
                            ChangeStates();
                    }
                    break;
                case "declarespam":
                    if (User.Current().IsInRole(Permission.SetSpam) && User.Current().IsAgent()) DeclareSpam();
                    break;
                case "sendmessage":
                    AddNote();
                    break;
                case "checkevent":
                    DismissEventReminder();
                    break;
                case "inactiveagenterror":
                    SetInactiveAgentError();
                    break;
                case "mergetickets":
                    // The tickets list's form (frmmergetickets) posts parentid, mergestatus and the
                    // selected tickets under "Merge": MergeTicketsPost reads these.
                    if (page.IsPostBack && User.Current().IsInRole(Permission.MergeTickets) && User.Current().IsAgent()) MergeTicketsPost();
                    break;
                case "merge":
                    // The ticket page's form (mergefrm) posts mergeparent, ids, parentid and
                    // mergestatus: MergeTickets (HelpdeskActions2.Merge) reads these.
                    if (page.IsPostBack && User.Current().IsInRole(Permission.MergeTickets) && User.Current().IsAgent()) MergeTickets();
                    break;
                case "selectticketforevent":
                    if (User.Current().IsInRole(Permission.AccessCalendar) && User.Current().IsInRole(Permission.AlterEvents) && User.Current().IsAgent()
                        && page.IsPostBack)
                        GetMergedTicketTitle();
                    break;
            }
        }

        /// <summary>
        /// Request "type" 1 closes a ticket tab and writes the number of remaining ticket tabs as
        /// the response. Any other type closes a filter tab and writes nothing. Both paths then
        /// clear the search filter stored for that id.
        /// </summary>
        private static void CloseTab()
        {
            var context = HttpContext.Current;
            if (context.Request["type"] == "1")
            {
                var tabs = (Dictionary<int, string>)context.Session["opentabs"];
                // int.Parse throws when "id" is missing or not numeric; removing an id that is not
                // open just returns false.
                tabs.Remove(int.Parse(context.Request["id"]));
                context.Session["opentabs"] = tabs;

                // The open-tickets collection is shared session state, so it is checked and
                // changed only under the session's own lock object.
                lock (context.Session["lock_opentickets"])
                {
                    if (((OrderedDictionary)context.Session["opentickets"]).Contains(int.Parse(context.Request["id"])))
                    {
                        var opentickets = (OrderedDictionary)context.Session["opentickets"];
                        opentickets.Remove(int.Parse(context.Request["id"]));
                        context.Session["opentickets"] = opentickets;
                    }
                }

                context.Response.Write(tabs.Count);
            }
            else
            {
                // This is the same TabsLock that AddSessionFilter takes. Monitor locks are
                // re-entrant, so calling AddSessionFilter on this thread while holding it does not
                // deadlock.
                lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
                {
                    var tabs = (Dictionary<int, DataRow>)context.Session["filtertabs"];
                    tabs.Remove(int.Parse(context.Request["id"]));

                    // Key 0 holds the active filter tab. Closing it either creates a default tab
                    // (filter id 0) when none remain, or re-keys the first enumerated tab as 0.
                    // For example, closing 0 from {0, 5, 7} re-adds tab 5's row under 0 and
                    // removes key 5, leaving keys 7 and 0.
                    if (int.Parse(context.Request["id"]) == 0)
                    {
                        if (tabs.Count == 0)
                        {
                            tabs.Add(0, AddSessionFilter(0));
                        }
                        else
                        {
                            //set first tab to active
                            var first = tabs.First();
                            tabs.Add(0, first.Value);
                            tabs.Remove(first.Key);
                        }
                    }

                    // One chained assignment stores the same dictionary instance in both the
                    // session and the cached Tabs map, so later changes through either reference
                    // reach both.
                    context.Session["filtertabs"] = 
                        ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[context.Session.SessionID] = tabs;

                    // The user's cache rebuilds its tab data under its own lock, after the new tab
                    // set is stored.
                    lock (User.Current().Cache_lock)
                    {
                        User.Current().Cache.RefreshTabs(null, null);
                    }

                    SaveFilterTabs();
                }
            }

            // Runs for both tab types and clears any search filter stored under the closed id.
            context.Session["ticketsearchfilter" + context.Request["id"]] = null;
        }

        /// <summary>
        /// Returns a single DataRow for a filter tab, taken from one of three sources. A search
        /// cloned from the current tab is used when filterid is negative and both search and
        /// currentfilter are given. A default filter is built from the arguments and request when
        /// filterid is below 1 or has no stored row. Otherwise the stored filter and its items are
        /// loaded. Every path sets sortorder one past the highest sortorder among the existing
        /// tabs.
        /// </summary>
        public static DataRow AddSessionFilter(int filterid, int stateid = 0, int userid = 0, bool all = false, int src = 0,
            int prio = 0, int type = 0, int year = 0, int month = 0, int sla = 0, string date1 = "", string date2 = "", string search = "",
            string currentfilter = "", bool ignorefilter = false, List<int> states = null)
        {
            var context = HttpContext.Current;

            // For ids with no stored row, the query still supplies the table schema that NewRow
            // below needs.
            var q = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid = @p1", true, DB.NewDBParameter("@p1", filterid));
            q.Columns.Add("page");
            q.Columns.Add("filters", typeof(DataTable));
            q.Columns.Add("sortorder", typeof(int));
            int newsortstart = 0;

            // The stored filter table may already have a search column, so it is added only when
            // absent.
            if (!q.Columns.Contains("search"))
                q.Columns.Add("search", typeof(string));

            q.Columns.Add("ignorefilters", typeof(Boolean));

            lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
            {
                var tabs = (Dictionary<int, DataRow>)context.Session["filtertabs"];
                // Finds the next sort position. Existing tabs with sortorder 0 and 2 give
                // newsortstart 3; with no tabs it stays 0.
                if (tabs != null && tabs.Count > 0) //find highest sortorder for new tabs
                {
                    foreach (var tab in tabs)
                    {
                        if (int.Parse(tab.Value["sortorder"].ToString()) >= newsortstart)
                            newsortstart = int.Parse(tab.Value["sortorder"].ToString()) + 1;
                    }
                }

                // The clone takes every column of the current tab, including its top, page, order
                // and sort. This path skips the paging and sorting defaults set further down.
                if (filterid < 0 && search != "" && currentfilter != "" && tabs.ContainsKey(int.Parse(currentfilter)))
                {
                    //there is a query, so clone the current tab, except the filters
                    DataRow row = q.NewRow();
                    row.ItemArray = (object[])tabs[int.Parse(currentfilter)].ItemArray.Clone();
                    row["title"] = Tr.Do("Search") + ": " + search;
                    row["search"] = search;
                    row["ignorefilters"] = ignorefilter;
                    q.Rows.Add(row);
                }
                else
                {
                    // Ids below 1 never come from the database, and an id with no stored row also
                    // falls back to a default filter.
                    if (filterid < 1 || q.Rows.Count == 0)
                    {
                        //new filter (default)
                        DataRow row = q.NewRow();
                        row["filterid"] = filterid;
                        // Filter id -10 gets the literal title "0". Without a search, non-agents
                        // see "My tickets" and agents see "All tickets (filtered)"; with a search,
                        // the title becomes "Search: " followed by the term.
                        row["title"] = filterid == -10 ? "0" : 
                            search == "" ? (!User.Current().IsAgent() ? Tr.Do("My tickets") : Tr.Do("All tickets (filtered)"))
                            : Tr.Do("Search") + ": " + search;
                        // The agent name is looked up only when all is false and the request's uid
                        // is present and not "0". The lookup uses the userid argument, not the uid
                        // value.
                        row["agents"] = !all ? context.Request["uid"] != null && context.Request["uid"] != "0" ? 
                            DB.ExecuteScalar("SELECT TOP 1 htblusers.name FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", userid)) : "" : "";
                        row["clients"] = "";
                        row["flagged"] = false;
                        // Date strings are read as two digits of day, two of month, then the year.
                        // Without them, a year alone spans 1 January to 31 December; a year with a
                        // month spans that whole month, ending on its DaysInMonth day.
                        row["datefrom"] = date1 == "" ? year == 0 ? DBNull.Value : (object)new DateTime(year, month == 0 ? 1 : month, 1) : 
                            (object)new DateTime(int.Parse(date1.Substring(4)), int.Parse(date1.Substring(2, 2)), int.Parse(date1.Substring(0, 2)));
                        row["dateto"] = date2 == "" ? year == 0 ? DBNull.Value : 
                            (object)new DateTime(year, month == 0 ? 12 : month, DateTime.DaysInMonth(year, month == 0 ? 12 : month)) : 
                            (object)new DateTime(int.Parse(date2.Substring(4)), int.Parse(date2.Substring(2, 2)), int.Parse(date2.Substring(0, 2)));
                        row["spam"] = filterid == -1;
                        row["slaovertime"] = sla == 1;
                        row["assigned"] = false;
                        // A request uid of "0" means an unassigned-tickets filter, unless all is
                        // set.
                        row["unassigned"] = !all && context.Request["uid"] != null && context.Request["uid"] == "0";
                        row["related"] = false;
                        row["subscribed"] = false;
                        row["agentinit"] = false;
                        row["unanswered"] = false;
                        row["ignorefilters"] = ignorefilter;

                        // Each item row pairs a type code with an id. The codes used here are 0
                        // for state, 1 for ticket type, 2 for priority and 4 for source.
                        var tbl = new DataTable();
                        tbl.Columns.Add("type");
                        tbl.Columns.Add("itemid");

                        // An explicit states list takes precedence over the single stateid, and is
                        // applied even when all is true.
                        if (states != null && states.Count > 0)
                        {
                            foreach (var s in states)
                            {
                                var r = tbl.NewRow();
                                r["type"] = "0"; //state
                                r["itemid"] = s.ToString();
                                tbl.Rows.Add(r);
                            }
                        }
                        else
                        {
                            if (!all && stateid > 0)
                            {
                                var r = tbl.NewRow();
                                r["type"] = "0"; //state
                                r["itemid"] = stateid.ToString();
                                tbl.Rows.Add(r);
                            }
                        }

                        if (!all && type > 0)
                        {
                            var r = tbl.NewRow();
                            r["type"] = "1"; //type
                            r["itemid"] = type.ToString();
                            tbl.Rows.Add(r);
                        }

                        if (!all && prio > 0)
                        {
                            var r = tbl.NewRow();
                            r["type"] = "2"; //priority
                            r["itemid"] = prio.ToString();
                            tbl.Rows.Add(r);
                        }

                        if (!all && src > 0)
                        {
                            var r = tbl.NewRow();
                            r["type"] = "4"; //source
                            r["itemid"] = src.ToString();
                            tbl.Rows.Add(r);
                        }


                        // When no states list is given, stateid -1 or the quick-tab filter id 0
                        // adds every cached state except StateID 1.
                        if (states == null || states.Count == 0)
                        {
                            if (stateid == -1 || filterid == 0 /*quick tabs*/ )
                            {
                                foreach (GARTATRO.Models.State state in StateController.GetClonedCachedStates().Values)
                                {
                                    if (state.StateID != 1)
                                    {
                                        var r = tbl.NewRow();
                                        r["type"] = "0"; //state
                                        r["itemid"] = state.StateID;
                                        tbl.Rows.Add(r);
                                    }
                                }
                            }
                        }

                        row["filters"] = tbl;

                        q.Rows.Add(row);
                    }
                    else
                    {
                        //existing filter
                        var tbl = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilteritems WHERE filterid=@p1", true, DB.NewDBParameter("@p1", filterid));
                        tbl.Columns.Add("itemid2");
                        foreach (DataRow dr in tbl.Rows)
                        {
                            if ((int)dr["type"] == 7) //datefilter
                                dr["itemid2"] = dr["itemid"] + "|||" + dr["value"];
                            else
                                dr["itemid2"] = dr["itemid"].ToString();
                        }
                        tbl.Columns.Remove("value");
                        tbl.Columns.Remove("itemid");
                        tbl.Columns["itemid2"].ColumnName = "itemid";
                        q.Rows[0]["filters"] = tbl;
                        // The stored search text replaces the search argument, so the assignment
                        // below writes it back unchanged.
                        search = q.Rows[0]["search"].ToString();
                    }

                    q.Rows[0]["search"] = search;
                    // Every tab that is not cloned from a search starts on page 1 with 100 rows
                    // per page.
                    q.Rows[0]["top"] = "100";
                    q.Rows[0]["page"] = "1";

                    var order = int.Parse(DB.ExecuteScalar("SELECT ticketssort FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString());
                    // ticketssort packs the sort column and the direction together. Above 99, the
                    // first two digits are the column and the third is the direction; otherwise
                    // one digit each. A direction digit of 0 means ASC, anything else DESC. For
                    // example, 121 gives sort "12" with DESC, and 50 gives sort "5" with ASC.
                    q.Rows[0]["order"] = order > 99 ? (order.ToString().Substring(2, 1) == "0" ? "ASC" : "DESC") : (order.ToString().Substring(1, 1) == "0" ? "ASC" : "DESC");
                    q.Rows[0]["sort"] = order > 99 ? order.ToString().Substring(0, 2) : order.ToString().Substring(0, 1);
                }
            }

            // Set after the lock is released on all three paths, so a cloned search tab also gets
            // a new position instead of its source tab's sortorder.
            q.Rows[0]["sortorder"] = newsortstart;
            return q.Rows[0];
        }
    }
}
