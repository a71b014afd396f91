/*
 * Builds all per-request state for the helpdesk master page in one static call and hands it back
 * through ref parameters. First it works out which fixed tab or filter tab the request targets,
 * from the tid, fid, c and cl query values or from the URL path. It updates the session's open-tab
 * and filter-tab collections under the per-session TabsLock and mirrors filter tabs into the Tabs
 * cache. It then fills lookup dictionaries from cloned cached data, sorted by the user's language.
 * Finally it queries the database for custom filters, email prompting, team-leader status and, for
 * a single ticket, flag and SLA display text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using System.Linq;
using System.Collections.Specialized;

namespace GARTATRO.WS {
    public class HelpdeskMaster {
        public static void Load(object sender, EventArgs e, ref bool websiteaccess,
            ref Dictionary<int, string> opentabs,
            ref int tabid, ref Dictionary<int, Agent> agents, ref Dictionary<int, Team> teams,
            ref Dictionary<int, Priority> priorities, ref Dictionary<int, State> ticketstates,
            ref Dictionary<int, TicketType> filteredTickettypes, ref Dictionary<int, TicketType> tickettypes,
            ref Dictionary<int, EventType> eventtypes, ref Dictionary<int, KBCategory> kbcategories,
            ref DataTable customticketfilters,
            ref DataRow hdlook, ref DataRow hdSettings, ref string usercomputer, ref DateTime whenloaded,
            ref Dictionary<int, News> news, ref Dictionary<int, HDCustomField> hdcustomfields,
            ref bool askforemail, ref Dictionary<int, DataRow> filtertabs, ref int filterid, ref bool isleader,
            ref bool[] filteritems, ref DataTable ticketssummary, ref string[] singleticket,
            ref Dictionary<int, HDSource> hdsource, ref bool ticketExists,
            ref Dictionary<string, int> filtercache, ref OrderedDictionary lasttickets, ref bool hasdemotickets)
        {
            /*First let's see if the user has access to the website*/
            if (User.Current().IsInRole(Permission.AccessAssetManagement))
                websiteaccess = true;

            // The knowledgebase is readable only when the hdsetup row enables it, and agent-only
            // mode hides it from non-agents; for example, kbenabled true with kbagentonly true
            // leaves canreadkb false for a client user.
            HttpContext context = System.Web.HttpContext.Current;

            var hdset = (DataTable)context.Application["hdsetup"];
            bool canreadkb = false;
            if (bool.Parse(hdset.Rows[0]["kbenabled"].ToString()))
                canreadkb = true;
            if (!User.Current().IsAgent() && bool.Parse(hdset.Rows[0]["kbagentonly"].ToString()))
                canreadkb = false;

            // -99999 marks "no tab chosen" and "no filter chosen"; later steps test for values
            // above it to learn whether routing picked a fixed tab or a filter tab.
            tabid = -99999;
            filterid = -99999;

            // Default tabs are built only when the session has no tab set yet. Fixed tab ids are
            // -4 Dashboard, -1 Calendar, -3 Knowledgebase and -2 Summary; ticket tabs use other
            // ids.
            if (context.Session["opentabs"] == null)
            {
                opentabs = new Dictionary<int, string>();
                // This reduces to "no website access or not an agent"; for example, an agent
                // without website access gets Dashboard, Calendar and possibly Knowledgebase.
                if (!User.Current().IsInRole(Permission.AccessAssetManagement) || User.Current().IsInRole(Permission.AccessAssetManagement) && !User.Current().IsAgent())
                    opentabs.Add(-4, "Dashboard");
                if (User.Current().IsAgent() && !User.Current().IsInRole(Permission.AccessAssetManagement))
                    opentabs.Add(-1, "Calendar");
                if (!User.Current().IsInRole(Permission.AccessAssetManagement))
                {
                    // The session's kbcategories entry is read here, so it has to be present
                    // whenever the Knowledgebase tab can be offered.
                    if (canreadkb && ((Dictionary<int, bool>)context.Session["kbcategories"]).Count > 0)
                        opentabs.Add(-3, "Knowledgebase");
                }
            }
            else
                opentabs = (Dictionary<int, string>)context.Session["opentabs"];

            // TabsLock belongs to this session's WebUser entry and guards the filter-tab
            // dictionary, which the session and the Tabs cache share as one object.
            lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
            {
                filtertabs = new Dictionary<int, DataRow>();
                if (context.Session["filtertabs"] == null)
                {
                    // On the first visit a blank filter tab with key 0 is created, stored in both
                    // places and persisted, so later requests always find at least one filter tab.
                    filtertabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                    context.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[context.Session.SessionID] = filtertabs;
                    HelpdeskActions2.SaveFilterTabs();
                }
                else
                    filtertabs = (Dictionary<int, DataRow>)context.Session["filtertabs"];
            }

            try
                {
                    // Routing precedence is: with neither tid nor fid, the URL path picks the tab;
                    // then fid; then tid. Any parse failure falls into the catch, which selects
                    // Summary (-2).
                    if (context.Request["tid"] == null && context.Request["fid"] == null)
                    {
                        if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.IndexOf("Calendar") > -1)
                            tabid = -1;
                        else if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.IndexOf("Summary.aspx") > -1)
                            tabid = -2;
                        else if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.IndexOf("Tickets.aspx") > -1)
                            filterid = 0;
                        else if (System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("Knowledgebase") && canreadkb != false)
                            tabid = -3;
                        else
                            tabid = -4;
                        // The loop stops right after the first removal, so the dictionary is never
                        // enumerated after it changes. Each request drops only one tab whose key
                        // is below -4.
                        foreach (KeyValuePair<int, string> p in opentabs)
                        {
                            if (p.Key < -4)
                            {
                                opentabs.Remove(p.Key);
                                break;
                            }
                        }
                        context.Session["opentabs"] = opentabs;
                    }
                    else if (context.Request["fid"] != null)
                    {
                        // An unknown filter id falls back to filter 0; for example, fid=7 with
                        // filter tabs {0,1} selects 0.
                        if (filtertabs.ContainsKey(int.Parse(context.Request["fid"])))
                            filterid = int.Parse(context.Request["fid"]);
                        else
                            filterid = 0;
                    }
                    else
                    {
                        tabid = int.Parse(context.Request["tid"]);
                        // Only fixed tabs (-4 to -1) and ticket ids above them trigger the
                        // cleanup; a tid below -4 keeps the other tabs below -4.
                        if (tabid > -5)
                        {
                            foreach (KeyValuePair<int, string> p in opentabs)
                            {
                                if (p.Key < -4)
                                {
                                    opentabs.Remove(p.Key);
                                    break;
                                }
                            }
                            context.Session["opentabs"] = opentabs;
                        }
                        // When the requested tab equals the session's "newticket" counter, the
                        // counter moves one lower, so that id is no longer the current value.
                        if (tabid == (int)User.Current().SessionObjects["newticket"])
                            User.Current().SessionObjects["newticket"] = (int)User.Current().SessionObjects["newticket"] - 1;
                    }
                }
                catch { tabid = -2; }

                // A tab id below -4 that is not yet open is labelled from the matching ticket
                // subject, or "New ticket" when no row exists; for example, tid=-5 with no
                // matching row adds (-5, "New ticket").
                if (tabid > -99999 && tabid < -4 && !opentabs.ContainsKey(tabid))
                {
                    string sql = "SELECT subject FROM htblticket WHERE ticketid=@p1";
                    IDbDataParameter[] parameters = { DB.NewDBParameter("@p1",tabid)};
                    DataTable dt = DB.ExecuteDataset(sql, true, parameters);
                    if (dt.Rows.Count > 0)
                    {
                        string subject = dt.Rows[0][0].ToString();
                        opentabs.Add(tabid, subject);
                    }
                    else
                        opentabs.Add(tabid, "New ticket");
                }

                if (context.Request["c"] != null)
                {
                    try
                    {
                        int c = int.Parse(context.Request["c"]);
                        // Summary, Knowledgebase and Calendar (-2, -3, -1) are never removed,
                        // while Dashboard (-4), filter 0 and ticket ids are removed; c=-2 only
                        // clears its search filter.
                        if (c > -1 || c < -3)
                        {
                            opentabs.Remove(c);
                            lock (context.Session["lock_opentickets"])
                            {
                                // The recently opened ticket list is changed only under the
                                // session's lock_opentickets object and written back to the
                                // session.
                                if (((OrderedDictionary)context.Session["opentickets"]).Contains(c))
                                {
                                    lasttickets = (OrderedDictionary)context.Session["opentickets"];
                                    lasttickets.Remove(c);
                                    context.Session["opentickets"] = lasttickets;
                                }
                            }
                        }
                        context.Session["ticketsearchfilter" + context.Request["c"]] = null;
                        // Closing c=0 keeps a filter tab under key 0: it either creates a blank
                        // one or moves the first entry onto key 0 and drops its old key.
                        if (c == 0)
                        {
                            if (filtertabs.Count == 0)
                                filtertabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                            else
                            {
                                KeyValuePair<int, DataRow> pair = filtertabs.First();
                                filtertabs.Add(0, pair.Value);
                                filtertabs.Remove(pair.Key);
                            }
                        }
                    }
                    catch { }
                }

                if (context.Request["cl"] != null)
                {
                    try
                    {
                        // The closed filter tab is removed, a blank tab is added if none remain,
                        // and the rest are renumbered. Filter tabs {0,1,2} with cl=1 become {0,1},
                        // with sortorder set to match the new keys.
                        int c = int.Parse(context.Request["cl"]);
                        filtertabs.Remove(c);
                        context.Session["ticketsearchfilter" + c] = null;
                        if (filtertabs.Count == 0)
                            filtertabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));

                        // The session entry is the same dictionary object as filtertabs, so
                        // oldtabs already reflects the removal before renumbering walks it in
                        // enumeration order.
                        var oldtabs = (Dictionary<int, DataRow>)context.Session["filtertabs"];
                        filtertabs = new Dictionary<int, DataRow>();
                        int ctr = 0;
                        lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
                        {
                            foreach (KeyValuePair<int, DataRow> p in oldtabs)
                            {
                                DataRow row = oldtabs[p.Key];
                                row["sortorder"] = ctr;
                                filtertabs.Add(ctr++, row);
                            }
                            context.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[context.Session.SessionID] = filtertabs;
                            HelpdeskActions2.SaveFilterTabs();
                            lock (User.Current().Cache_lock)
                                User.Current().Cache.RefreshTabs(null, null);
                        }
                    }
                    catch (Exception) {}
                }

                // prevtabs keeps the previous and current filter ids: prev[0] takes the old
                // prev[1] and prev[1] takes the new filter id, so [2,5] followed by filter 0 gives
                // [5,0].
                if (filterid > -99999)
                {
                    int[] prev = (int[])context.Session["prevtabs"];
                    if (prev.Length < 2)
                        prev[0] = filterid;
                    else
                        prev[0] = prev[1];
                    prev[1] = filterid;
                }

                // The tab collections are written back on every request, including when no
                // parameter changed them.
                lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
                {
                    context.Session["opentabs"] = opentabs;
                    context.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[context.Session.SessionID] = filtertabs;
                }

            teams = TeamController.GetClonedCachedTeams();
            // Teams are sorted by their name in the user's language, falling back to Name, and the
            // sorted sequence is copied into a new dictionary in that order.
            teams = teams.OrderBy(p => p.Value.NameTranslations.ContainsKey(User.Current().Lang) ? p.Value.NameTranslations[User.Current().Lang] : p.Value.Name).ToDictionary(p => p.Key, p => p.Value);
            priorities = PriorityController.GetClonedCachedPriorities();
            ticketstates = StateController.GetClonedCachedStates();
            filteredTickettypes = tickettypes = TicketTypeController.GetClonedCachedTicketTypes();
            // Non-agents see only ticket types that are enabled or that they already have tickets
            // for; agents keep the full cloned set.
            if (!User.Current().IsAgent())
            {
                // The first query counts the user's sent or related tickets per type, folding a
                // type into its replacementid when one is set. The UNION adds every type without a
                // replacement with a total of 0. ORDER BY total DESC puts counted rows before
                // their zero rows.
                string sql = @"SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, 
                                                        COUNT(htblticket.ticketid) AS total FROM htbltickettypes LEFT OUTER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE 
                                                        htblticket.fromuserid = @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid)
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        UNION
                                                        SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, 
                                                        0 AS total FROM htbltickettypes LEFT OUTER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE htbltickettypes.replacementid IS NULL
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        ORDER BY total DESC";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@userid", User.Current().UserID) };
                DataTable tbl = DB.ExecuteDataset(sql, parameters);
                    
                var filteredTypes = new Dictionary<int, TicketType>();
                foreach (DataRow row in tbl.Rows)
                {
                    // Only the first row per type id counts, so a counted row wins over the zero
                    // row. For example, disabled type 7 with rows (7,3) and (7,0) is kept, while
                    // disabled type 8 with only (8,0) is skipped.
                    if (!filteredTypes.ContainsKey(int.Parse(row["tid"].ToString())))
                    {
                        if (row["total"].ToString() != "0" || tickettypes[int.Parse(row["tid"].ToString())].Enabled)
                         filteredTypes.Add(int.Parse(row["tid"].ToString()), tickettypes[int.Parse(row["tid"].ToString())]);
                    }
                }
                filteredTickettypes = new Dictionary<int, TicketType>(filteredTypes);
            }
            filteredTickettypes = filteredTickettypes.OrderBy(p => p.Value.NameTranslations.ContainsKey(User.Current().Lang) ? p.Value.NameTranslations[User.Current().Lang] : p.Value.Name).ToDictionary(p => p.Key, p => p.Value);
            eventtypes = EventTypeController.GetClonedCachedEventTypes();
            news = NewsController.GetClonedCachedNews();
            if (User.Current().IsAgent())
            {
                kbcategories = KBCategoryController.GetClonedCachedKbCategories();
            }
            else
            {
                // Non-agents get only knowledgebase categories flagged UserAccess.
                kbcategories = KBCategoryController.GetClonedCachedKbCategories().Where(p => p.Value.UserAccess).ToDictionary(p => p.Key, p => p.Value);
            }

            agents = AgentController.GetClonedCachedAgents();
            hdsource = HDSourceController.GetClonedCachedSources();
            hdsource = hdsource.OrderBy(p => p.Value.NameTranslations.ContainsKey(User.Current().Lang) ? p.Value.NameTranslations[User.Current().Lang] : p.Value.Name).ToDictionary(p => p.Key, p => p.Value);
            hdlook = ((DataTable)context.Application["hdlook"]).Rows[0];
            hdSettings = ((DataTable)context.Application["hdsetup"]).Rows[0];

            // Loads filters that are global (null userid) or owned by the user, then keeps the
            // first row for each title. CopyToDataTable throws on an empty sequence, which is why
            // the row count is checked first.
            string sql2 = @"SELECT DISTINCT filterid, title, userid FROM htblcustomticketfilters WHERE userid IS NULL OR userid = @p1 ORDER BY title";
            IDbDataParameter[] parameters2 = { DB.NewDBParameter("@p1", User.Current().UserID) };
            customticketfilters = DB.ExecuteDataset(sql2, true, parameters2);
            if (customticketfilters.Rows.Count != 0)
                customticketfilters = customticketfilters.AsEnumerable().GroupBy(b => b.Field<string>("title")).Select(b => b.First()).CopyToDataTable();

            try
            {
                // Any failure reading the user's computer record is ignored, leaving usercomputer
                // as it was passed in.
                usercomputer = User.Current().Computer["Domain"] + "\\" + User.Current().Computer["Computername"];
            }
            catch { }
            whenloaded = DateTime.Now;

            // The email prompt applies only when clients may add an email, the user is
            // authenticated, and there is no htblemailverification row and no email in htblusers.
            // In that case an address from tblAdusers with the same username and domain is copied
            // into htblusers. Only when none is found is askforemail set to true.
            if (context.Session["askforemail"] == null)
            {
                if (bool.Parse(hdSettings["clientsaddemail"].ToString()) && User.Current().IsAuthenticated)
                {
                    string sql10 = "SELECT * FROM htblemailverification WHERE userid = @p1";
                    IDbDataParameter[] parameters10 = { DB.NewDBParameter("@p1", User.Current().UserID) };
                    var tbl = DB.ExecuteDataset(sql10, true, parameters10);
                    if (tbl.Rows.Count == 0)
                    {
                        string sql = "SELECT htblusers.email, htblusers.username, htblusers.userdomain FROM htblusers WHERE htblusers.userid = @p1";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", User.Current().UserID) };
                        DataTable userdata = DB.ExecuteDataset(sql, true, parameters);
                        if (userdata.Rows[0]["email"].ToString() == "")
                        {
                            string sql7 = "SELECT Email FROM tblAdusers WHERE username = @p1 AND userdomain = @p2";
                            IDbDataParameter[] parameters7 = { DB.NewDBParameter("@p1", userdata.Rows[0]["username"]), DB.NewDBParameter("@p2", userdata.Rows[0]["userdomain"]) };
                            DataTable adtbl = DB.ExecuteDataset(sql7, parameters7);

                            if (adtbl.Rows.Count > 0 && adtbl.Rows[0]["Email"].ToString() != "")
                            {
                                string sql8 = "UPDATE htblusers SET email = @p1 WHERE userid = @p2";
                                IDbDataParameter[] parameters8 = { DB.NewDBParameter("@p1", adtbl.Rows[0]["Email"]), DB.NewDBParameter("@p2", User.Current().UserID) };
                                DB.ExecuteNonQuery(sql8, parameters8);
                            }
                            else
                            {
                                askforemail = true;
                            }
                        }
                    }
                }
            }

            // The user counts as a team leader when they are an agent and have at least one
            // htblagentteam row with webroleid 2.
            isleader = User.Current().IsAgent() && DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND webroleid = 2", true, DB.NewDBParameter("@p1", User.Current().AgentID)).Rows.Count > 0;
            if (filterid > -99999)
            {
                lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID].TabsLock)
                {
                    filtertabs = (Dictionary<int, DataRow>)context.Session["filtertabs"];

                    // Eleven flags show which filter sections are in use: 0 date range, 5 agents,
                    // 6 clients, 8 flagged, 9 any status checkbox, 10 search text. Filter rows of
                    // type 0–3 set flags 1–4, and type 4 sets flag 7.
                    filteritems = new bool[11];
                    for (int i = 0; i < filteritems.Length; i++)
                        filteritems[i] = false; ;
                    if (filtertabs.ContainsKey(filterid))
                    {
                        if ((filtertabs[filterid]["datefrom"].ToString() != "" || filtertabs[filterid]["dateto"].ToString() != ""))
                            filteritems[0] = true;
                        if (filtertabs[filterid]["agents"].ToString() != "")
                            filteritems[5] = true;
                        if (filtertabs[filterid]["clients"].ToString() != "")
                            filteritems[6] = true;
                        if (filtertabs[filterid]["flagged"].ToString() != "0")
                            filteritems[8] = true;
                        if ((bool)filtertabs[filterid]["assigned"] != false || (bool)filtertabs[filterid]["unassigned"] != false ||
                            (bool)filtertabs[filterid]["related"] != false || (bool)filtertabs[filterid]["slaovertime"] != false ||
                            (bool)filtertabs[filterid]["subscribed"] != false || (bool)filtertabs[filterid]["spam"] != false)
                            filteritems[9] = true;

                        // The filters column holds a nested DataTable; its row types that do not
                        // match a case set no flag.
                        DataTable tbl = (DataTable)filtertabs[filterid]["filters"];
                        foreach (DataRow row in tbl.Rows)
                        {
                            switch (row["type"].ToString())
                            {
                                case "0":
                                    {
                                        filteritems[1] = true;
                                        break;
                                    }

                                case "1":
                                    {
                                        filteritems[2] = true;
                                        break;
                                    }

                                case "2":
                                    {
                                        filteritems[3] = true;
                                        break;
                                    }

                                case "3":
                                    {
                                        filteritems[4] = true;
                                        break;
                                    }

                                case "4":
                                    {
                                        filteritems[7] = true;
                                        break;
                                    }
                            }
                        }
                        filteritems[10] = filtertabs[filterid]["search"].ToString() != "";
                    }
                    else
                        filteritems[10] = true;
                }
            }
            lock (User.Current().Cache_lock)
                filtercache = User.Current().Cache.Filtertabs;
            ticketssummary = (DataTable)context.Session["ticketssummary"];
            // Keys above 0 are dropped here, and the recent ticket tabs are rebuilt below from the
            // session's opentickets.
            opentabs = opentabs.Where(p => p.Key <= 0).ToDictionary(p => p.Key, p => p.Value);
            int opencount = 0;

            lock (context.Session["lock_opentickets"])
                lasttickets = (OrderedDictionary)context.Session["opentickets"];
            object[] keys = new object[lasttickets.Keys.Count];
            lasttickets.Keys.CopyTo(keys, 0);
            Dictionary<int, string> tmp = new Dictionary<int, string>();
            // This walks opentickets from newest to oldest and collects at most three. With keys
            // [10,11,12,13] it takes 13, 12 and 11, then stops at 10 because opencount has reached
            // 3.
            for (int i = lasttickets.Keys.Count - 1; i > -1; i--)
            {
                if (opentabs.ContainsKey((int)keys[i]))
                    opentabs.Remove((int)keys[i]);
                if (opencount > 2)
                    break;
                opencount++;
                if (!opentabs.ContainsKey((int)keys[i]))
                    tmp.Add((int)keys[i], (string)lasttickets[i]);
            }

            int[] tmpkeys = new int[tmp.Keys.Count];
            tmp.Keys.CopyTo(tmpkeys, 0);
            // tmp holds the tickets newest first, so adding them in reverse order yields the
            // oldest of the three first; the example above adds 11, 12, 13.
            for (int i = tmp.Count - 1; i > -1; i--)
                opentabs.Add(tmpkeys[i], tmp[tmpkeys[i]]);

            lasttickets = new OrderedDictionary();
            // The user's viewed tickets are copied under Lock_viewedtickets into a new ordered
            // dictionary with the same order, so the caller gets its own collection.
            lock (User.Current().Lock_viewedtickets)
            {
                OrderedDictionary lt = User.Current().Viewedtickets;
                object[] keys2 = new object[lt.Keys.Count];
                lt.Keys.CopyTo(keys2, 0);
                for (int i = 0; i < lt.Keys.Count; i++)
                {
                    lasttickets.Add(keys2[i], lt[i]);
                }
            }

            // singleticket[0] holds the flag as "days|color" and singleticket[1] holds the SLA
            // HTML; both stay empty unless a positive tid matches a ticket.
            singleticket = new string[2];
            {
                singleticket[0] = "";
                singleticket[1] = "";

                int tick = 0;
                if (context.Request["tid"] != null)
                {
                    if (int.TryParse(context.Request["tid"], out tick))
                    {
                        if (tick > 0)
                        {
                            // fld is the number of days from now until the flag date, or empty
                            // when the flag date holds the sentinel value. The colour is red under
                            // 3 days, orange under 8, yellow under 31 and purple beyond, or blue
                            // for the sentinel.
                            string sql3 = @"SELECT htblticket.ticketstateid, htblticket.updated, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),
                    htblticket.flaggeddate) END AS fld, htblticket.flagged, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' 
                    WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor,
                    htblticket.slaname, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype
                    FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid
                    WHERE (htblticket.ticketid = @p1)";
                            IDbDataParameter[] parameters3 = { DB.NewDBParameter("@p1", tick) };
                            DataTable tbl = DB.ExecuteDataset(sql3, true, parameters3);
                            if (tbl.Rows.Count > 0)
                            {
                                // ticketExists is set only when a row is found; otherwise it keeps
                                // the value passed in.
                                ticketExists = true;
                                // A flagged ticket due in 5 days yields "5|orange", and a flag
                                // with the sentinel date yields "0|blue".
                                if (bool.Parse(tbl.Rows[0]["flagged"].ToString()))
                                    singleticket[0] = tbl.Rows[0]["fld"].ToString() == "" ? "0|blue" : tbl.Rows[0]["fld"] + "|" + tbl.Rows[0]["flagcolor"];
                                if (tbl.Rows[0]["slaname"].ToString() != "" && tbl.Rows[0]["slatime"].ToString() != "")
                                {
                                    if (tbl.Rows[0]["ticketstateid"].ToString() != "1")
                                    {
                                        // slatime comes back as the remaining time offset from the
                                        // SQL base date, so subtracting that base gives a signed
                                        // TimeSpan. Its negative components are multiplied by sign
                                        // so they display as positive numbers after a leading "-
                                        // ".
                                        TimeSpan span = ((DateTime)tbl.Rows[0]["slatime"]) - DateTime.Parse("1900-01-01 00:00:00.000");
                                        int sign = span.Ticks < 0 ? -1 : 1;
                                        // The text is red when overdue or when under 31 minutes
                                        // remain in the same hour and day. For example, 0d 0h 20m
                                        // is red, -1d 2h shows "- 1d 2h 0m" in red, and 1d 0h 10m
                                        // is black.
                                        string color = span.Days * sign == 0 && span.Hours * sign == 0 && span.Minutes * sign < 31 || sign == -1 ? "#ff0000" : "#000000";
                                        // slatype false means the initial response target, shown
                                        // with a translated title and a green clock, and true
                                        // means the resolve target. slaname is HTML-encoded before
                                        // it is placed in the markup.
                                        singleticket[1] = "<span title=\"" + (!bool.Parse(tbl.Rows[0]["slatype"].ToString()) ? Tr.Do("Initial response time") : "Resolve time") + "\" style=\"color: " + color + ";\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix()  + "images/" + (!bool.Parse(tbl.Rows[0]["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain") + ".png\"/>" +
                                            "<b style=\"margin-right: 2px;\">" + (sign < 0 ? "- " : "") + span.Days * sign + "d " + span.Hours * sign + "h " + span.Minutes * sign + "m</b>" +
                                            "<b style=\"font-weight: normal; font-size: 10px;\">(" + HttpUtility.HtmlEncode(tbl.Rows[0]["slaname"]) + ")</b></span>";
                                    }
                                    else
                                        singleticket[1] = HelpdeskActions.GetSlaDisplay(tick, (DateTime)tbl.Rows[0]["updated"]);
                                }
                            }
                        }
                    }
                }



                // The demo flag needs both website access and configuration rights, plus at least
                // one user whose name contains "(DEMO)".
                hasdemotickets = User.Current().IsInRole(Permission.AccessAssetManagement) && User.Current().IsInRole(Permission.EditConfiguration) && DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
            }
        }
    }
}
