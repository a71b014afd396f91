/*
 * Runs the helpdesk ticket list page, where each session keeps numbered filter tabs in session
 * state and also under its session ID in a shared Tabs cache entry. Page_PreInit checks website
 * access and runs shared pre-init. On the first visit, Page_Load creates tab 0. It may then add a
 * tab (blank, from query-string filter values, or from a predefined filter id) and redirect to it.
 * Otherwise it resolves the tab named by fid and fills public fields with that tab's row, first
 * ticket result, custom filter, visible custom field ids and split search terms.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

    
    
    /// <summary>
    /// helpdesk_Tickets class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class helpdesk_Tickets : global::GARTATRO.NoViewStatePage, global::System.Web.SessionState.IRequiresSessionState {
        public const bool HIGHLIGHT = false;
        /// <summary>
        /// Row of the tab being shown; Page_Load reads its title, filters table and search columns.
        /// </summary>
        public System.Data.DataRow startfilter;
        /// <summary>
        /// Key of the current tab in the tab dictionary, taken from fid with 0 as default.
        /// </summary>
        public int filtertabid;
        public bool showpriority;
        public GARTATRO.WS.Exclude.JsReturnObject customfilter;
        
        /// <summary>
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Master property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        public new global::ASP.helpdesk_helpdesk_master Master {
            get {
                // Casts the base master to the helpdesk master type; under any other master page
                // the cast throws InvalidCastException.
                return ((global::ASP.helpdesk_helpdesk_master)(base.Master));
            }
        }

        /// <summary>
        /// Runs before Page_Load; user website access is checked here and again in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, System.EventArgs e)
        {
            GARTATRO.User.Current().CheckUserWebsiteAccess();
            GARTATRO.WS.HelpdeskActions2.HdPagePreInit(this);
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            GARTATRO.User.Current().CheckUserWebsiteAccess();

            Dictionary<int, DataRow> tabs = new Dictionary<int, DataRow>();

            // First request in this session: seed tab 0 with a zero and empty filter row, publish
            // it, and persist the tab set.
            if (Session["filtertabs"] == null)
            {
                tabs.Add(0, GARTATRO.WS.HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                // The TabsLock of this session's WebUser guards the shared Tabs cache entry; the
                // chained assignment stores the same dictionary instance both in Session and in
                // the cache.
                lock ((((Dictionary<string, GARTATRO.WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers))[Session.SessionID]).TabsLock)
                {
                    Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Tabs))[Session.SessionID] = tabs;
                }
                // The user's cache is refreshed under its Cache_lock only after the dictionary is
                // published, and SaveFilterTabs runs last; every add path below keeps this order.
                lock (GARTATRO.User.Current().Cache_lock)
                {
                    GARTATRO.User.Current().Cache.RefreshTabs();
                }
                GARTATRO.WS.HelpdeskActions2.SaveFilterTabs();
            }
            else
            {
                tabs = (Dictionary<int, DataRow>)Session["filtertabs"];
            }

            if (Request["newtab"] != null)
            {
                // A count above 29 means 30 tabs already exist; Response.Redirect(url) ends the
                // response, so no tab is added.
                if (tabs.Count > 29)
                    Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=0#maxerror");
                // New keys are the highest key plus one, so gaps are not reused: keys {0, 2, 5}
                // give 6.
                int max = (tabs.Count == 0 ? 0 : tabs.Keys.Max() + 1);

                tabs.Add(max, GARTATRO.WS.HelpdeskActions2.AddSessionFilter(-10, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                lock ((((Dictionary<string, GARTATRO.WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers))[Session.SessionID]).TabsLock)
                {
                    Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Tabs))[Session.SessionID] = tabs;
                }
                lock (GARTATRO.User.Current().Cache_lock)
                {
                    GARTATRO.User.Current().Cache.AddFilterTab(max, GARTATRO.User.Current(), GARTATRO.User.Current().UserID.ToString());
                }
                GARTATRO.WS.HelpdeskActions2.SaveFilterTabs();

                // Redirecting to fid shows the new tab, and reloading that URL does not add
                // another tab because newtab is gone.
                Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + max);
            }

            // Any of these twelve parameters creates a tab from ad hoc filter values; tsts, cf and
            // if are read only when one of them is present.
            if ((Request["tst"] != null) ||
                (Request["all"] != null) ||
                (Request["uid"] != null) ||
                (Request["src"] != null) ||
                (Request["prio"] != null) ||
                (Request["type"] != null) ||
                (Request["year"] != null) ||
                (Request["month"] != null) ||
                (Request["sla"] != null) ||
                (Request["date1"] != null) ||
                (Request["date2"] != null) ||
                (Request["srch"] != null))
            {
                // adds a new tab performing one of the filter actions
                if (tabs.Count > 29)
                    Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=0#maxerror");
                // For non-agents the existing tabs are discarded, so the new tab gets key 0 and
                // becomes their only tab; the 30-tab check above still ran against the old set.
                if (!GARTATRO.User.Current().IsAgent())
                    tabs = new Dictionary<int, DataRow>();
                int max = (tabs.Count == 0 ? 0 : tabs.Keys.Max() + 1);

                List<int> tstsarr = new List<int>();
                if (Request["tsts"] != null)
                {
                    // tsts lists ids joined by 'x': "3x7x9" gives [3, 7, 9]; an empty or
                    // non-numeric segment makes int.Parse throw FormatException.
                    string[] tmp = Request["tsts"].Split(new char[1] { 'x' });
                    foreach (string t in tmp)
                        tstsarr.Add(int.Parse(t));
                }

                // Absent numeric parameters become 0 and absent strings become empty; all is true
                // whenever present, sla maps to 1 for any value, and if is true only for the exact
                // value "1".
                tabs.Add(max, GARTATRO.WS.HelpdeskActions2.AddSessionFilter(-2,
                    (Request["tst"] == null ? 0 : int.Parse(Request["tst"])),
                    (Request["uid"] == null ? 0 : int.Parse(Request["uid"])),
                    (Request["all"] != null),
                    (Request["src"] == null ? 0 : int.Parse(Request["src"])),
                    (Request["prio"] == null ? 0 : int.Parse(Request["prio"])),
                    (Request["type"] == null ? 0 : int.Parse(Request["type"])),
                    (Request["year"] == null ? 0 : int.Parse(Request["year"])),
                    (Request["month"] == null ? 0 : int.Parse(Request["month"])),
                    (Request["sla"] == null ? 0 : 1),
                    (Request["date1"] == null ? "" : Request["date1"]),
                    (Request["date2"] == null ? "" : Request["date2"]),
                    (Request["srch"] == null ? "" : Request["srch"]),
                    (Request["cf"] == null ? "" : Request["cf"]),
                    (Request["if"] != null && Request["if"] == "1"),
                    tstsarr)
                );
                lock ((((Dictionary<string, GARTATRO.WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers))[Session.SessionID]).TabsLock)
                {
                    Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Tabs))[Session.SessionID] = tabs;
                }
                lock (GARTATRO.User.Current().Cache_lock)
                {
                    GARTATRO.User.Current().Cache.AddFilterTab(max, GARTATRO.User.Current(), GARTATRO.User.Current().UserID.ToString());
                }
                GARTATRO.WS.HelpdeskActions2.SaveFilterTabs();

                Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + max);
            }
            else if (Request["ff"] != null)
            {
                // adds a new tab for a predefined filter
                // but also checks if this tab for this filter is already open
                if (tabs.Count > 29)
                    Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=0#maxerror");
                // Reuses an open tab whose filterid column text equals ff, so the same predefined
                // filter is not opened in two tabs.
                bool continue_ = true;
                foreach (KeyValuePair<int, DataRow> o in tabs)
                {
                    if (Request["ff"] == o.Value["filterid"].ToString())
                    {
                        Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + o.Key);
                        continue_ = false;
                        break;
                    }
                }
                if (continue_)
                {
                    if (!GARTATRO.User.Current().IsAgent())
                        tabs = new Dictionary<int, DataRow>();
                    int max = (tabs.Count == 0 ? 0 : tabs.Keys.Max() + 1);
                    // Unlike the other add paths, this one refreshes the whole tab cache with
                    // RefreshTabs instead of calling AddFilterTab for the new key.
                    tabs.Add(max, GARTATRO.WS.HelpdeskActions2.AddSessionFilter(int.Parse(Request["ff"]), 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                    lock ((((Dictionary<string, GARTATRO.WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers))[Session.SessionID]).TabsLock)
                    {
                        Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Tabs))[Session.SessionID] = tabs;
                    }
                    lock (GARTATRO.User.Current().Cache_lock)
                    {
                        GARTATRO.User.Current().Cache.RefreshTabs();
                    }
                    GARTATRO.WS.HelpdeskActions2.SaveFilterTabs();
                    Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + max);
                }
            }

            // A missing fid means tab 0; a key not in the tab set redirects to the bare page,
            // carrying over only the cl parameter.
            filtertabid = int.Parse(Request["fid"] ?? "0");
            if (!tabs.ContainsKey(filtertabid))
            {
                Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Tickets.aspx" + (HttpContext.Current.Request["cl"] != null ? "?cl=" + HttpContext.Current.Request["cl"] : ""));
            }
            startfilter = tabs[filtertabid];
            // Agents always see priority; other users see it only when the first row of the
            // application-wide hdsetup table enables it.
            showpriority = GARTATRO.User.Current().IsAgent() || (bool)((DataTable)Application["hdsetup"]).Rows[0]["showpriority"];

            // A title of "0" skips loading tickets and the custom filter, leaving both as new
            // empty return objects.
            if (tabs[filtertabid]["title"].ToString() != "0")
            {
                firstrunret = GARTATRO.WS.HelpdeskActions.AllTickets(false, true, filtertabid, false);
                customfilter = GARTATRO.WS.HelpdeskActions.GetCustomFilterInternal(filtertabid, true);
            }
            else
            {
                firstrunret = new GARTATRO.WS.Exclude.JsReturnObject();
                customfilter = new GARTATRO.WS.Exclude.JsReturnObject();
            }
            // Collects ids from type 8 filter rows: itemid "4||9|" yields 4 and 9, and if only 4
            // exists in the custom field cache, showncustomfields becomes "4"; ids from several
            // type 8 rows are appended with the same pipe separator.
            foreach (DataRow o in ((DataTable)startfilter["filters"]).Rows)
            {
                if (o["type"].ToString() == "8")
                {
                    string[] tmp = o["itemid"].ToString().Split(new string[1] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tmp2 in tmp)
                        if (GARTATRO.Controllers.HDCustomFieldController.ExistsInCache(int.Parse(tmp2)))
                        {
                            if (showncustomfields != "")
                                showncustomfields += "|";
                            showncustomfields += tmp2;
                        }
                }
            }
            if (startfilter["search"].ToString() != "")
            {
                if (startfilter["search"].ToString().Contains("\""))
                {
                    // Text with a quote splits into quoted phrases, kept with their quotes, and
                    // space-separated words: say "hello world" now gives say, "hello world", now;
                    // returning skips the whole-string fallback below.
                    searches = Regex.Matches(startfilter["search"].ToString(), @"[\""].+?[\""]|[^ ]+").Cast<Match>().Select(m => m.Value).ToList();
                    return;
                }
                // Without quotes the whole search string is one term.
                searches.Add(startfilter["search"].ToString());
            }
        }

        public GARTATRO.WS.Exclude.JsReturnObject firstrunret = new GARTATRO.WS.Exclude.JsReturnObject();
        public GARTATRO.WS.Exclude.JsReturnObject firstrunsrch = new GARTATRO.WS.Exclude.JsReturnObject();
        /// <summary>
        /// Pipe-joined custom field ids built by Page_Load; it starts empty so the first id is
        /// written without a separator.
        /// </summary>
        public string showncustomfields = "";
        /// <summary>
        /// Filled by Page_Load from the tab's search text and left empty when that text is blank.
        /// </summary>
        public List<string> searches = new List<string>();
    }

#pragma warning restore 1591
