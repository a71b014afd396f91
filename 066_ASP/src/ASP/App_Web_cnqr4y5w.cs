/*
 * Two page classes serve a calendar area. The first sets up a calendar actions page by registering
 * a string resource, building its control tree and adding file dependencies, and passes requests
 * to the base handler. The second prepares the calendar page. Its PreInit handler sends
 * unauthenticated users to the login page and swaps the master page. Its Load handler then fills
 * public fields from the user's settings, application data and the query string: the default view,
 * the sorted event types, the look settings, an optional reminder or event, and a demo-ticket
 * flag.
 */
using System.Linq;

namespace ASP {
    
    public partial class calendar_calendaractions_aspx : Calendar_CalendarActions, 
        System.Web.IHttpHandler {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        override protected void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(__stringResource, 0);
            __BuildControlTree(this);
            base.AddWrappedFileDependencies(__fileDependencies);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -2041519000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        /// <summary>
        /// These three fields are looked up by method name only once, when the type is initialized,
        /// and are then shared by every request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}


public class calendar_calendar : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    
    public System.Collections.Generic.Dictionary<int, GARTATRO.Models.EventType> eventtypes;
    
    public bool websiteaccess;
    
    public System.Data.DataRow hdlook;
    
    public GARTATRO.Models.EventNotification currentReminder;
    
    public GARTATRO.Models.Event currentEvent;
    
    public bool hasdemotickets;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// This is the fallback view. Page_Load replaces it only for the user settings 1, 3 and 4, so a
    /// setting of 0 or 2 keeps agendaWeek.
    /// </summary>
    public string defview = "agendaWeek";
    
    protected void Page_PreInit(object sender, System.EventArgs e) {
        System.Web.HttpContext context = System.Web.HttpContext.Current;
        if (!System.Web.HttpContext.Current.User.Identity.IsAuthenticated) {
            // An unauthenticated request is let through only if it has a "Webuser" session entry
            // and the current user has CustomAuth. When the session entry is null, the ||
            // short-circuits, so User.Current() is not called here.
            if (((context.Session["Webuser"] == null) 
                        || !(GARTATRO.User.Current().CustomAuth))) {
                GARTATRO.WS.HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                context.Response.Redirect((GARTATRO.General.PathPrefix() + "login.aspx"));
            }
        }
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Changing the master page is only allowed during PreInit, which is why users without
        // EditConfiguration get the client master here rather than in Page_Load.
        if (!(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))) {
            ((System.Web.UI.Page)(System.Web.HttpContext.Current.Handler)).Master.MasterPageFile = (GARTATRO.General.PathPrefix() + "helpdesk/Client.master");
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        {
            int eventid;
            GARTATRO.User.Current().CheckUserWebsiteAccess();
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessCalendar);
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            int defView = GARTATRO.User.Current().CalendarView;
            switch (defView) {
                case 1:
                    this.defview = "agendaDay";
                    break;
                case 3:
                    this.defview = "month";
                    break;
                case 4:
                    this.defview = "list";
                    break;
            }
            // The single-argument Redirect ends the response, so agents are the only users who
            // reach the code below.
            if (!(GARTATRO.User.Current().IsAgent())) {
                base.Response.Redirect((GARTATRO.General.PathPrefix() + "helpdesk/Default.aspx"));
            }
            // The event types are sorted by Name before the dictionary is built, which keys them
            // by type id.
            this.eventtypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes().OrderBy(key => key.Value.Name).ToDictionary(key => key.Key, key => key.Value);
            // The look settings are the first row of a table stored in application state.
            this.hdlook = ((System.Data.DataTable)(context.Application["hdlook"])).Rows[0];
            // The flag is true for configuration editors, or when customheader parses to false.
            // bool.Parse throws on any text other than true or false.
            this.websiteaccess = (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) || !(bool.Parse(this.hdlook["customheader"].ToString())));
            // TryParse leaves eventid at 0 when "reid" is missing or not numeric, so 0 means no
            // reminder was requested.
            int.TryParse(context.Request["reid"], out eventid);
            if ((eventid != 0)) {
                GARTATRO.Models.EventNotification reminder;
                // The user's reminder cache is searched under its lock, and the first reminder
                // whose event id matches is taken.
                lock (GARTATRO.User.Current().Cache_lock) {
                    var _result = GARTATRO.User.Current().Cache.EventReminders.FirstOrDefault(r => (r.Event.EventID == eventid));
                    reminder = _result;
                }
                if ((reminder != null)) {
                    this.currentReminder = reminder;
                }
            }
            // "eid" is read only when "reid" gave 0. A nonzero "reid" with no matching reminder
            // leaves both currentReminder and currentEvent null.
            if ((eventid == 0)) {
                int.TryParse(context.Request["eid"], out eventid);
                if ((eventid != 0)) {
                    GARTATRO.Models.Event @event = GARTATRO.Controllers.EventController.GetCachedEvent(eventid);
                    if ((@event != null)) {
                        this.currentEvent = @event;
                    }
                }
            }
        }
        // The && short-circuits, so the database query runs only for users with both roles. The
        // flag needs at least one user whose name contains "(DEMO)".
        this.hasdemotickets = ((GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) 
                    && (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) 
                    && (GARTATRO.DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE \'%(DEMO)%\'", new System.Data.IDbDataParameter[0]).Rows.Count > 0))));
    }
}
