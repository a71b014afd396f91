namespace GARTATRO
{
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Models;
    using GARTATRO.WS.Exclude;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Web;

    /// <summary>
    /// The signed-in user of one session (kept in Session["Webuser"] and in the WebUsers cache by
    /// session id): the htblusers row, the agent row (htblagents), the web page and its settings
    /// (tsysWebUsers) and the web roles (tsysRoles) whose permissions the user holds.
    /// </summary>
    public class WebUser
    {
        private string _dateFormat = "";
        private string _languageCulture = "";
        private Dictionary<string, string> _computer;
        private List<int> _roleIDs = new List<int>();

        public int UserID { get; set; }
        public int AgentID { get; set; }
        public string UserName { get; set; }
        public string UserDomain { get; set; }
        public string Displayname { get; set; }
        public Language Lang { get; set; }
        public int Firstdayofweek { get; set; }
        public int CalendarView { get; set; }
        /// <summary>
        /// The calendar filters kept in htblusers, read anew on each use.
        /// </summary>
        public CalendarSettings CalendarSettings { get { return CalendarController.GetCalendarSettings(UserID); } }
        public string Browser { get; set; }
        public string UserAgent { get; set; }
        public string IP { get; set; }
        public int PageID { get; set; }
        public bool Inactive { get; set; }
        public bool CustomAuth { get; set; }
        public bool NoMailAsUser { get; set; }
        public bool IsAuthenticated { get; set; }
        public string TicketsSort { get; set; }
        public bool SortAscending { get; set; }
        public int HelpdeskTab { get; set; }
        public string AssetState { get; set; }
        public License License { get; set; }

        public Dictionary<string, object> SessionObjects = new Dictionary<string, object>();
        public JsHelpdeskCache Cache = new JsHelpdeskCache();
        public object Cache_lock = new object();
        public object TabsLock = new object();
        public OrderedDictionary Viewedtickets = new OrderedDictionary();
        public object Lock_viewedtickets = new object();
        /// <summary>
        /// Minutes a report total counted earlier may be reused (DB.GetReportTotal); 0 counts anew.
        /// </summary>
        public int refreshreporttotal;

        /// <summary>
        /// The user of this request as the platform knows it (Windows sign-in), or the
        /// Unauthenticated user (.\Unauthenticated) when there is none.
        /// </summary>
        public WebUser()
        {
            var identity = HttpContext.Current.User == null ? null : HttpContext.Current.User.Identity;
            if (identity != null && identity.IsAuthenticated)
            {
                string[] parts = identity.Name.Split('\\');
                UserDomain = parts.Length > 1 ? parts[0] : Environment.MachineName;
                UserName = parts[parts.Length - 1];
                IsAuthenticated = true;
            }
            else
            {
                UserDomain = ".";
                UserName = "Unauthenticated";
            }
            Init();
        }

        /// <summary>
        /// A user signed in on the site's own login page (custom authentication). The password has
        /// been checked there already.
        /// </summary>
        public WebUser(string user, string domain, string pwd)
        {
            UserName = user;
            UserDomain = domain;
            IsAuthenticated = true;
            CustomAuth = true;
            Init();
        }

        private void Init()
        {
            HttpRequest request = HttpContext.Current.Request;
            IP = request.UserHostAddress;
            UserAgent = request.UserAgent ?? "";
            Browser = request.Browser == null ? "" : request.Browser.Browser;
            AssetState = "";
            TicketsSort = "";
            HelpdeskTab = -1;
            SessionObjects["firstrun"] = "";
            SessionObjects["brows"] = "";
            SessionObjects["updatecheck"] = "";
            SessionObjects["maxassets"] = "";
            SessionObjects["newticket"] = 0;
            SessionObjects["assetcount"] = 0;
            SetUserData();
        }

        /// <summary>
        /// (Re)loads the user's rows: the web page (made with a helpdesk tab when the user has none yet), the user and
        /// agent rows and the web roles. A user without an htblusers row keeps UserID 0.
        /// </summary>
        public void SetUserData()
        {
            string webusername = UserDomain + "\\" + UserName;
            DataTable page = DB.ExecuteDataset("SELECT PageID, sortascending FROM tsysWebUsers WHERE Username = @p1", DB.NewDBParameter("@p1", webusername));
            if (page.Rows.Count == 0)
            {
                int pageid;
                DB.ExecuteInsert("INSERT INTO tsysWebUsers (Username) VALUES (@p1)", out pageid, DB.NewDBParameter("@p1", webusername));
                // The helpdesk home (CF.HelpdeskDefault.Load) opens the first helpdesk tab of the page.
                DB.ExecuteNonQuery("INSERT INTO tsysWebTabs (TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES ('Helpdesk', @p1, 6, 0, 0, 1)", DB.NewDBParameter("@p1", pageid));
                page = DB.ExecuteDataset("SELECT PageID, sortascending FROM tsysWebUsers WHERE PageID = @p1", DB.NewDBParameter("@p1", pageid));
            }
            PageID = Utils.FixDbNull<int>(page.Rows[0]["PageID"]);
            SortAscending = Utils.FixDbNull<bool>(page.Rows[0]["sortascending"]);
            DateFormat = "";

            Lang = Language.Eng;
            HttpCookie settings = HttpContext.Current.Request.Cookies["UserSettings"];
            int cookieLanguage;
            if (settings != null && int.TryParse(settings["language"], out cookieLanguage) && cookieLanguage > 0)
                Lang = (Language)cookieLanguage;
            else
            {
                LanguageModel defaultLanguage = TranslationController.GetDefaultLanguage();
                if (defaultLanguage != null && defaultLanguage.Id > 0)
                    Lang = (Language)defaultLanguage.Id;
            }

            Displayname = UserName;
            int roleid = 0;
            DataTable user = DB.ExecuteDataset("SELECT * FROM htblusers WHERE username = @p1 AND userdomain = @p2", DB.NewDBParameter("@p1", UserName), DB.NewDBParameter("@p2", UserDomain));
            if (user.Rows.Count > 0)
            {
                DataRow row = user.Rows[0];
                UserID = Utils.FixDbNull<int>(row["userid"]);
                if (Utils.FixDbNull<string>(row["name"]) != "")
                    Displayname = row["name"].ToString();
                if (Utils.FixDbNull<int>(row["language"]) > 0)
                    Lang = (Language)Utils.FixDbNull<int>(row["language"]);
                Firstdayofweek = Utils.FixDbNull<int>(row["firstdayofweek"]);
                CalendarView = Utils.FixDbNull<int>(row["calendarview"]);
                TicketsSort = Utils.FixDbNull<string>(row["ticketssort"]);
                NoMailAsUser = Utils.FixDbNull<bool>(row["NoMailAsUser"]);
                roleid = Utils.FixDbNull<int>(row["roleid"]);
            }
            LanguageCulture = "";

            // An inactive agent is no agent (AgentID 0) until the agent row is made active again.
            AgentID = 0;
            Inactive = false;
            if (UserID != 0)
            {
                DataTable agent = DB.ExecuteDataset("SELECT agentid, active FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", UserID));
                if (agent.Rows.Count > 0)
                {
                    if (Utils.FixDbNull<bool>(agent.Rows[0]["active"]))
                        AgentID = Utils.FixDbNull<int>(agent.Rows[0]["agentid"]);
                    else
                        Inactive = true;
                }
            }

            // The roles: the one set on the user, those naming the user as member, and the
            // default role when neither gives one.
            var roles = new List<int>();
            if (roleid > 0)
                roles.Add(roleid);
            foreach (DataRow member in DB.ExecuteDataset("SELECT RoleID, Member FROM tsysRoleMembers").Rows)
            {
                int memberRole = Utils.FixDbNull<int>(member["RoleID"]);
                if (string.Equals(member["Member"].ToString().Trim(), webusername, StringComparison.OrdinalIgnoreCase) && !roles.Contains(memberRole))
                    roles.Add(memberRole);
            }
            if (roles.Count == 0)
            {
                foreach (DataRow role in DB.ExecuteDataset("SELECT RoleID FROM tsysRoles WHERE [Default] = 1").Rows)
                    roles.Add(Utils.FixDbNull<int>(role["RoleID"]));
            }
            _roleIDs = roles;
        }

        /// <summary>
        /// The date format from the user's web page settings (tsysWebUsers.DateFormat, e.g.
        /// dd/MM/yyyy), with its separators quoted (dd'/'MM'/'yyyy) so no culture changes them.
        /// Setting "" makes the next read load it again.
        /// </summary>
        public string DateFormat
        {
            get
            {
                if (_dateFormat == "")
                {
                    string format = Utils.FixDbNull<string>(DB.ExecuteScalar("SELECT DateFormat FROM tsysWebUsers WHERE PageID = @p1", DB.NewDBParameter("@p1", PageID)));
                    if (format == "")
                        format = "dd/MM/yyyy";
                    _dateFormat = format.Replace("'", "").Replace("/", "'/'").Replace("-", "'-'");
                }
                return _dateFormat;
            }
            set { _dateFormat = value; }
        }

        public string DateFormatTime
        {
            get { return DateFormat + " HH:mm:ss"; }
        }

        private string PlainDateFormat
        {
            get { return DateFormat.Replace("'", ""); }
        }

        /// <summary>The date format for jQuery UI's datepicker (dd/mm/yy).</summary>
        public string JDateFormat
        {
            get { return PlainDateFormat.Replace("yyyy", "yy").Replace("MM", "mm"); }
        }

        /// <summary>The date format for moment.js (DD/MM/YYYY).</summary>
        public string JMomentFormat
        {
            get { return PlainDateFormat.ToUpperInvariant(); }
        }

        public string JMomentShortTimeFormat
        {
            get { return JMomentFormat + " HH:mm"; }
        }

        /// <summary>
        /// The code of the user's language (the languages' Code); setting "" makes the next read
        /// look it up again.
        /// </summary>
        public string LanguageCulture
        {
            get
            {
                if (_languageCulture == "")
                {
                    var languages = (Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.Languages);
                    if (languages != null && languages.ContainsKey((int)Lang))
                        _languageCulture = languages[(int)Lang].Code ?? "";
                }
                return _languageCulture;
            }
            set { _languageCulture = value; }
        }

        /// <summary>
        /// The name and domain of the computer the user works at ("Computername", "Domain"), asked
        /// from it by NetBIOS on first use.
        /// </summary>
        public Dictionary<string, string> Computer
        {
            get
            {
                if (_computer == null)
                    _computer = General.NetbiosProbe(IP, 1000);
                return _computer;
            }
        }

        /// <summary>Agents are known by their agent id.</summary>
        public int PersonID
        {
            get { return AgentID; }
        }

        public bool IsAgent()
        {
            return AgentID > 0;
        }

        /// <summary>Holds the administrators' role (role 1).</summary>
        public bool IsAdmin()
        {
            return _roleIDs.Contains(1);
        }

        /// <summary>
        /// Whether one of the user's web roles grants the permission. The roles' permissions are
        /// read from the WebRoles cache, so a change to a role counts at once.
        /// </summary>
        public bool IsInRole(Permission permission)
        {
            var webroles = (Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles);
            foreach (int roleid in _roleIDs)
            {
                List<Permission> permissions = webroles != null && webroles.ContainsKey(roleid) ? webroles[roleid].Permissions : WebroleController.GetAllPermissions(roleid);
                if (permissions.Contains(permission))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the ticket type is open to the user: some team handles it (the ticket areas:
        /// type id to its teams), and for an agent one of the agent's own teams does, unless the
        /// agent may see all tickets.
        /// </summary>
        public bool IsAgentAuthorised(TicketType ticketType, Dictionary<int, List<int>> ticketAreas)
        {
            if (!ticketAreas.ContainsKey(ticketType.TicketTypeID))
                return false;
            if (!IsAgent() || IsInRole(Permission.AccessAllTickets))
                return true;
            Agent agent = AgentController.GetCachedAgent(AgentID);
            return agent != null && ticketAreas[ticketType.TicketTypeID].Exists(teamid => agent.Teams.ContainsKey(teamid));
        }

        /// <summary>Sends a user without the permission to the no-access page.</summary>
        public void CheckRoleRedirect(Permission permission)
        {
            if (!IsInRole(permission))
                NoAccess("&permission=" + Uri.EscapeDataString(GetPermissionDescription(permission)));
        }

        /// <summary>Sends a user who has none of the permissions to the no-access page.</summary>
        public void CheckOrRolesRedirect(params Permission[] permissions)
        {
            var names = new List<string>();
            foreach (Permission permission in permissions)
            {
                if (IsInRole(permission))
                    return;
                names.Add(GetPermissionDescription(permission));
            }
            NoAccess("&permissions=" + Uri.EscapeDataString(string.Join(" or ", names)));
        }

        public void CheckUserWebsiteAccess()
        {
            if (!IsInRole(Permission.WebsiteAccess))
                NoAccess("&nowebsiteaccess=true");
        }

        public void CheckAgentRedirect()
        {
            if (!IsAgent())
                NoAccess("&permission=" + Uri.EscapeDataString("Agent Permissions"));
        }

        private static void NoAccess(string reason)
        {
            HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1" + reason);
        }

        /// <summary>The permission's [Description] text, or its name when it has none.</summary>
        public static string GetPermissionDescription(Permission permission)
        {
            var field = typeof(Permission).GetField(permission.ToString());
            if (field != null)
            {
                var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                    return attributes[0].Description;
            }
            return permission.ToString();
        }

        /// <summary>Sets the helpdesk tab of every running session of the user.</summary>
        public static void SetHelpdeskTab(int tab, int userID)
        {
            var webusers = (Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers);
            if (webusers == null)
                return;
            foreach (WebUser webuser in webusers.Values)
            {
                if (webuser.UserID == userID)
                    webuser.HelpdeskTab = tab;
            }
        }
    }
}
