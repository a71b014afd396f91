/*
 * Handles the calendar page's AJAX and postback requests. Load reads the "action" request value
 * and routes it to one handler, and most handlers first ask EventController whether the requested
 * event id is visible or editable for the current user. The handlers read form and query values
 * from HttpContext.Current and write to the schedule, agent, team, repeat, reminder and history
 * tables through DB. They keep the controller caches in step by changing cached Event objects and
 * adding EventInfo entries. DisplayCalendar returns a JSON array of events for a date range, and
 * ModifyEvent creates, updates, clones or deletes one event and answers with a JsReturnObject. The
 * resize, drop and copy handlers shift stored dates by a day and minute delta and answer "0" or
 * "1".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Xml.Linq;
using System.Text;
using System.Globalization;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.Enums;
using Enums = GARTATRO.Enums;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
    /// <summary>
    /// Only static handlers and no fields, so each request takes what it needs from
    /// HttpContext.Current, the database and the controller caches.
    /// </summary>
    public class CalendarActions
    {
        /// <summary>
        /// Entry point wired as a page event handler. The action value is lowercased before
        /// matching, so "EventDrop" and "eventdrop" reach the same handler. An unknown action does
        /// nothing and writes no output, and a missing action makes ToLower throw on null.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext c = HttpContext.Current;
            // The current handler is cast to Page so that IsPostBack can tell a form submit from
            // the first page load. A handler that isn't a Page makes this cast throw.
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            switch (c.Request["action"].ToLower())
            {
                // The schedule action is the feed request that returns the events of a date range
                // as a JSON array.
                case "schedule":
                    DisplayCalendar();
                    break;
                case "scheduleinfo":
                    int eventId;
                    // hasEventId is false for a new event, where the id is missing or not numeric.
                    // That skips both the visibility check and the editability check below.
                    bool hasEventId = int.TryParse(c.Request["id"], out eventId);
                    if (hasEventId && !EventController.IsEventVisible(eventId))
                    {
                        // An event the user may not see sends the browser back to the calendar's
                        // default page instead of opening its details.
                        c.Response.Redirect(General.PathPrefix() + "Calendar/default.aspx");
                        break;
                    }
                    // Changes are saved only on postback. A plain GET of scheduleinfo only goes
                    // through the visibility check above.
                    if (p.IsPostBack)
                    {
                        // On submit, an existing event that the user may see but not edit is
                        // passed over: ModifyEvent isn't called, nothing is written and no JSON is
                        // returned.
                        if (hasEventId && !EventController.IsEventEditable(eventId))
                            break;
                        ModifyEvent();
                    }
                    break;
                case "eventresize":
                    // Resize, drop and delete require an editable event. A missing or non-numeric
                    // id makes the check false, and the request ends without a response body.
                    if (IsRequestedEventEditable(c))
                        EventResize();
                    break;
                case "eventdrop":
                    if (IsRequestedEventEditable(c))
                        EventDrop();
                    break;
                case "deleteevent":
                    if (IsRequestedEventEditable(c))
                        DeleteEvent();
                    break;
                case "cloneevent":
                    // Cloning passes clone=true, so ModifyEvent inserts a new row even though the
                    // form carries the source event's id.
                    if (p.IsPostBack)
                        ModifyEvent(true);
                    break;
                case "dragcopy":
                    // Copying and reading details require only visibility, since neither changes
                    // the source event.
                    if (IsRequestedEventVisible(c))
                        DragCopy();
                    break;
                case "eventinfo":
                    if (IsRequestedEventVisible(c))
                        EventInfo();
                    break;
                // The filter, creator and view handlers store per-user settings or ownership and
                // run without the visibility or editability checks used above.
                case "changeeventtypefilter":
                    ChangeEventTypeFilter();
                    break;
                case "changeagentfilter":
                    ChangeAgentFilter();
                    break;
                case "changeteamfilter":
                    ChangeTeamFilter();
                    break;
                case "changemyeventsfilter":
                    ChangeMyEventsFilter();
                    break;
                case "makemecreator":
                    MakeMeCreator();
                    break;
                case "saveview":
                    SaveView();
                    break;
            }
        }

        /// <summary>
        /// True only when id parses as an int and EventController reports that event as editable. A
        /// parse failure short-circuits, so the controller is never asked about a missing id.
        /// </summary>
        private static bool IsRequestedEventEditable(HttpContext c)
        {
            int id;
            return int.TryParse(c.Request["id"], out id) && EventController.IsEventEditable(id);
        }

        /// <summary>
        /// Same pattern as IsRequestedEventEditable, but it asks EventController for visibility
        /// instead of editability.
        /// </summary>
        private static bool IsRequestedEventVisible(HttpContext c)
        {
            int id;
            return int.TryParse(c.Request["id"], out id) && EventController.IsEventVisible(id);
        }

        /// <summary>
        /// Answers a calendar feed request with a JSON array of event objects between start and
        /// end. A non-repeating event is kept when it overlaps the range. A repeating event is
        /// expanded into occurrences by EventController's per-period helpers, after a per-view
        /// pre-check. Each event must pass CheckFilter and the visibility check before it is added.
        /// Editability is then computed for each emitted event while it is converted to JSON.
        /// </summary>
        private static void DisplayCalendar()
        {
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext c = HttpContext.Current;
            DateTime start, end;
            List<Event> lEvents;

            JsReturnObject Jso = new JsReturnObject();

            List<int> filteredAgentIDs;
            // The agents, teams and types parameters are comma-separated ids, so "3,7" becomes [3,
            // 7]. An empty value means no filter, and any non-numeric item makes int.Parse throw
            // before any output is written.
            if (string.IsNullOrWhiteSpace(c.Request["agents"]))
                filteredAgentIDs = new List<int>();
            else
                filteredAgentIDs = c.Request["agents"].Split(',').Select(int.Parse).ToList();

            List<int> filteredTeamIDs;
            if (string.IsNullOrWhiteSpace(c.Request["teams"]))
                filteredTeamIDs = new List<int>();
            else
                filteredTeamIDs = c.Request["teams"].Split(',').Select(int.Parse).ToList();

            List<int> filteredType;
            if (string.IsNullOrWhiteSpace(c.Request["types"]))
                filteredType = new List<int>();
            else
                filteredType = c.Request["types"].Split(',').Select(int.Parse).ToList();

            string searchQuery = c.Request["search"];

            // Events are taken from the controller's event cache keyed by id, not queried from the
            // database.
            Dictionary<int, Event> elist = EventController.GetClonedCachedEvents();
            // start and end are milliseconds since the Unix epoch in UTC, converted to server
            // local time. For example, 86400000 is one day after the epoch, shifted into the local
            // zone. A missing value makes long.Parse throw.
            start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(c.Request["start"])).ToLocalTime();
            end = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(c.Request["end"])).ToLocalTime();

            StringBuilder sb = new StringBuilder();
            sb.Append('[');

            // Get all events, that are between the start date and end date,
            // then check if their end date / repeatenddate is not earlier than start date.

            lEvents = new List<Event>();
            // Cached events are visited in start order. Expanded occurrences are appended as each
            // series is met, so the final list is sorted again before output.
            foreach (Event ev in elist.Values.OrderBy(x => x.Start))
            {
                // Events flagged Deleted are skipped before any other test.
                if (ev.Deleted) continue;

                if (!ev.IsRepeating)
                {
                    // Overlap test with exclusive bounds: an event that ends exactly at start, or
                    // starts exactly at end, is left out. With a range of 08:00–09:00, an event
                    // from 07:30 to 08:30 is kept and one from 07:00 to 08:00 is not.
                    if (ev.Start < end && ev.End > start)
                    {
                        if (CheckFilter(ev, searchQuery, filteredType, filteredAgentIDs, filteredTeamIDs))
                        {
                            // Visibility is checked only after the event has passed CheckFilter.
                            bool canSeeEvent = EventController.IsEventVisible(ev);
                            if (canSeeEvent)
                                lEvents.Add(ev);
                        }
                    }
                }
                else //Event that is repeating
                {
                    // A repeating series qualifies when it began before the range end and either
                    // its RepeatEndDate lies after start or its EndType is 1. With EndType 1,
                    // RepeatEndDate isn't looked at.
                    if (ev.Start < end && (ev.RepeatEndDate > start || ev.EndType == 1))
                    {
                        if (CheckFilter(ev, searchQuery, filteredType, filteredAgentIDs, filteredTeamIDs))
                        {
                            bool canSeeEvent = EventController.IsEventVisible(ev);
                            if (canSeeEvent)
                            {
                                List<Event> rEvents = new List<Event>();

                                switch (ev.RepeatType)
                                {
                                    case Enums.Period.Daily:
                                        rEvents = EventController.GetDailyRepeatingEvents(start, end, ev);
                                        break;
                                    case Enums.Period.Weekly:
                                        // In day view, a weekly series is expanded only when the
                                        // viewed day is one of its WeekDays. Week and month views
                                        // always call the weekly helper.
                                        if(c.Request["mode"] == "agendaDay"){
                                            if (ev.WeekDays.Contains(start.DayOfWeek))
                                                rEvents = EventController.GetWeeklyRepeatingEvents(start, end, ev);
                                        }else
                                            rEvents = EventController.GetWeeklyRepeatingEvents(start, end, ev);
                                        break;
                                    case Enums.Period.Monthly:
                                        // Day view first checks that the viewed day can hold an
                                        // occurrence. By day of month, start.Day must equal
                                        // DayOfMonth. By weekday, the weekday must match, and for
                                        // WeekNumber below 5 the day must lie between (n-1)*7 and
                                        // n*7, so WeekNumber 2 accepts days 7 to 14. WeekNumber 5
                                        // accepts only the last seven days, days 24 to 30 in a
                                        // 30-day month. The empty else blocks keep the nested ifs
                                        // paired.
                                        if (c.Request["mode"] == "agendaDay")
                                            if (ev.ByDayOfMonth)
                                                if (start.Day == ev.DayOfMonth)
                                                    rEvents = EventController.GetMonthlyRepeatingEventsByDayOfMonth(start, end, ev);
                                                else { }
                                            else
                                                if (ev.Weekday == start.DayOfWeek && (ev.WeekNumber < 5 ? start.Day >= (ev.WeekNumber - 1) * 7 && start.Day <= ev.WeekNumber * 7 : start.Day > DateTime.DaysInMonth(start.Year, start.Month) - 7))
                                                    rEvents = EventController.GetMonthlyRepeatingEvents(start, end, ev);
                                                else { }
                                        else
                                            if (c.Request["mode"] == "agendaWeek")
                                            {
                                                // Week view, month view and any other mode expand
                                                // monthly series by day of month or by weekday
                                                // position, with no pre-check.
                                                if (ev.ByDayOfMonth)
                                                    rEvents = EventController.GetMonthlyRepeatingEventsByDayOfMonth(start, end, ev);
                                                else
                                                    rEvents = EventController.GetMonthlyRepeatingEvents(start, end, ev);
                                            }
                                            else
                                                if (ev.ByDayOfMonth)
                                                    rEvents = EventController.GetMonthlyRepeatingEventsByDayOfMonth(start, end, ev);
                                                else
                                                    rEvents = EventController.GetMonthlyRepeatingEvents(start, end, ev);
                                        break;
                                    case Enums.Period.Yearly:
                                        switch (c.Request["mode"])
                                        {
                                            case "agendaDay":
                                                // In day view, a yearly series is expanded only when
                                                // the viewed day's month and day match the month and
                                                // day of the series' first start or first end.
                                                if ((ev.Start.Month == start.Month && ev.Start.Day == start.Day) ||
                                                    (ev.End.Month == start.Month && ev.End.Day == start.Day))
                                                    rEvents = EventController.GetYearlyRepeatingEvents(start, end, ev);
                                                break;
                                            case "agendaWeek":
                                                rEvents = EventController.GetYearlyRepeatingEvents(start, end, ev);
                                                break;

                                            case "month":
                                                // Month view skips the series when the range starts
                                                // more than two months before the event's month or
                                                // ends more than two months after it. For a June
                                                // event, a range is expanded when its start month is
                                                // 4 or later and its end month is 8 or earlier. Only
                                                // month numbers are compared, not years.
                                                if (!(start.Month < ev.Start.Month - 2 || end.Month > ev.Start.Month + 2))
                                                {
                                                    rEvents = EventController.GetYearlyRepeatingEvents(start, end, ev);
                                                }
                                                break;
                                            default:
                                                rEvents = EventController.GetYearlyRepeatingEvents(start, end, ev);
                                                break;
                                        }
                                        break;
                                }
                                // rEvents stays the empty list when a mode pre-check fails, so
                                // nothing is added for that series.
                                lEvents.AddRange(rEvents);
                            }
                        }
                    }
                }
            }

            // Each event is serialised with its own editability flag from EventController, and the
            // pieces are joined with commas.
            foreach (Event ev in lEvents.OrderBy(x => x.Start))
            {
                bool IsEventEditable = EventController.IsEventEditable(ev);
                string repeatJSON = EventController.ConvertEventToJson(ev, IsEventEditable);

                sb.Append(repeatJSON);
                sb.Append(',');
            }

            // A length of 1 means only the opening bracket is present, so an empty result is
            // written as [].
            if (sb.Length != 1) { sb.Remove(sb.Length - 1, 1); } // remove last comma
            sb.Append(']');

            // The error JSON from Jso replaces the array only when Jso.Error is set.
            p.Response.Write(Jso.Error ? Jso.GetJson() : sb.ToString());
        }

        /// <summary>
        /// Returns false when the event is to be hidden. filteredTypes holds event type ids to
        /// exclude, not to include. A non-blank search must occur in the title, ignoring case. When
        /// any agent or team filter is given, the event must also match one of them: an assigned
        /// agent that is filtered or belongs to a filtered team, or an assigned team that is
        /// filtered or has a filtered agent among its members. For example, with agents [5], an
        /// event whose assigned team includes member 5 is shown.
        /// </summary>
        public static bool CheckFilter(Event ev, string search, List<int> filteredTypes, List<int> filteredAgents, List<int> filteredTeams)
        {
            bool show = true;

            if (filteredTypes.Count != 0 && filteredTypes.Contains(ev.EventType.EventTypeID))
                show = false;

            if (!string.IsNullOrWhiteSpace(search) && !ev.Title.ToLowerInvariant().Contains(search.ToLowerInvariant()))
                show = false;

            bool hasTeam = false;
            bool hasAgent = false;
            // Agents match directly or through their own team memberships, so filtering by a team
            // also shows events where that team's members are assigned one by one.
            foreach (EventAgent a in ev.Agents.Values)
            {
                if (filteredAgents.Contains(a.Agent.AgentID))
                    hasAgent = true;
                if (filteredTeams.Intersect(a.Agent.Teams.Keys).Any())
                    hasTeam = true;
            }

            // Team assignments are checked the other way round: a filtered agent who is a member
            // of an assigned team counts as an agent match.
            foreach (EventTeam t in ev.Teams.Values)
            {
                if (filteredTeams.Contains(t.Team.TeamID))
                    hasTeam = true;
                if (filteredAgents.Intersect(t.Team.Members.Keys).Any())
                    hasAgent = true;
            }


            // When the agent and team filters are both empty, the membership results are ignored
            // and only the type and search filters apply.
            if ((filteredAgents.Count != 0 || filteredTeams.Count != 0))
            {
                if (!hasTeam && !hasAgent)
                {
                    show = false;
                }
            }

            return show;
        }

        /// <summary>
        /// Finds the nr-th dw on or after dt. For nr of 5 or more, it finds the last dw of dt's
        /// month instead. The loop counts each dw it passes and stops on the dw that brings the
        /// count to nr. Trace: dt is Monday the 1st, nr is 2 and dw is Tuesday. Tuesday the 2nd
        /// raises the count to 2, and the loop stops on Tuesday the 9th. If dt is already a dw and
        /// nr is 1, dt is returned unchanged.
        /// </summary>
        public static DateTime WeekdayNumber(DateTime dt, int nr, DayOfWeek dw)
        {
            if (nr < 5)
            {
                for (int i = 1; dt.DayOfWeek != dw || i != nr; dt = dt.AddDays(1))
                    if (dt.DayOfWeek == dw)
                        i++;
            }
            else
            {
                // The last-week branch jumps to the month's last day, keeps hour and minute, sets
                // seconds to zero and walks back to dw. In a month ending on Sunday the 31st, the
                // last Friday is the 29th.
                dt = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month), dt.Hour, dt.Minute, 0);
                for (; dt.DayOfWeek != dw; dt = dt.AddDays(-1)) ;
            }

            return dt;
        }

        /// <summary>
        /// Creates, updates, clones or deletes a calendar event and writes the result as JSON.
        /// </summary>
        /// <param name="clone">[Optional] specifies whether the event is saved as a new copy</param>
        private static void ModifyEvent(bool clone = false)
        {
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;


            HttpContext c = HttpContext.Current;
            JsReturnObject Jso = new JsReturnObject();

            int eventId = 0;
            // isUpdate is true whenever id parses, even for a clone. The clone flag later decides
            // whether the existing row is changed or a new one is inserted.
            bool isUpdate = int.TryParse(c.Request["id"], out eventId);
            // Set right after the INSERT, so that the error handling at the end can delete a new
            // or cloned event that failed partway.
            bool eventInserted = false;
            // The saved event is stored into this dictionary near the end, and a rolled-back new
            // event is removed from it.
            Dictionary<int, Event> eventList = EventController.GetCachedEvents();

            try
            {
                Event ev = new Event();

                Dictionary<int, Agent> agentList = AgentController.GetClonedCachedAgents();
                Dictionary<int, Team> teamList = TeamController.GetClonedCachedTeams();

                string title = c.Request["title"];
                // Angle brackets in the title raise a CustomException. The general catch shows its
                // message to the user without logging it.
                if (title.IndexOf("<") > -1) { throw new CustomException("'<' and '>' are not allowed."); }
                if (title.IndexOf(">") > -1) { throw new CustomException("'<' and '>' are not allowed."); }
                bool isPublic = c.Request["public"] == "on";
                string descriptionstr = c.Request["description"];
                string startDateStr = c.Request["startdate"];
                string startTimeStr = c.Request["txtStart"];
                string endDateStr = c.Request["enddate"];
                string endTimeStr = c.Request["txtEnd"];
                int type = int.Parse(c.Request["type"]);
                // The all-day flag is read from the field named alllday and accepts either "on" or
                // "1".
                bool allday = c.Request["alllday"] == "on" || c.Request["alllday"] == "1";

                DateTime startDateTime = DateTime.Now;
                DateTime endDateTime = DateTime.Now;
                DateTime sTime = DateTime.Now;
                DateTime eTime = DateTime.Now;
                string color = "";
                // An empty ticketid means no ticket link (0). The value -1 is handled further down
                // as a request to remove an existing link.
                int ticketid = int.Parse(!string.IsNullOrWhiteSpace(c.Request["ticketid"]) ? c.Request["ticketid"] : "0");
                int originalTicket = 0;
                // reminder is required: a missing or non-numeric value makes int.Parse throw, and
                // the save fails with that exception's message.
                int reminder = int.Parse(c.Request["reminder"]);

                string weekdays = "";
                int historyId = 0;
                bool del = c.Request["delete"] == "true";
                // repeat is true only for the checkbox value "on"; a missing field counts as off.
                bool repeat = (c.Request["repeat"] ?? "") == "on";
                List<DayOfWeek> DaysOfWeek = new List<DayOfWeek>();
                List<EventInfo> lEventInfo = new List<EventInfo>();

                // Any pending event info for the current agent on this event is dismissed before
                // saving.
                if (eventId > 0)
                    EventReminderController.DismissEventInfo(eventId, User.Current().AgentID);

                // Make sure teams or members are selected
                if (string.IsNullOrWhiteSpace(c.Request["agents"]) || c.Request["agents"] == "{}")
                    if (string.IsNullOrWhiteSpace(c.Request["teams"]) || c.Request["teams"] == "{}")
                    {
                        // When neither agents nor teams are chosen (empty or "{}"), only public
                        // events and deletions are let through.
                        if (!isPublic && c.Request["delete"] != "true")
                            throw new CustomException("No members selected.");
                    }

                var agentsDict = new Dictionary<int, EventAgent>();
                // agents is a JSON object whose values each carry id and editAllowed. Json.NET
                // reads whole numbers inside object values as long, which is why id is cast
                // through long. An id missing from the agent cache, or a repeated id, throws and
                // fails the save.
                var agentsSelection = JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(c.Request["agents"]);
                if (agentsSelection != null)
                {
                    foreach (var entry in agentsSelection.Values)
                    {
                        int agentId = (int)(long)entry["id"];
                        var agent = agentList[agentId];
                        var eventAgent = new EventAgent(agent, Utils.FixDbNull<bool>(entry["editAllowed"]));
                        agentsDict.Add(agentId, eventAgent);
                    }
                }

                var teamsDict = new Dictionary<int, EventTeam>();
                // Teams are parsed the same way as agents and looked up by id in the team cache.
                var teamsSelection = JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(c.Request["teams"]);
                if (teamsSelection != null)
                {
                    foreach (var entry in teamsSelection.Values)
                    {
                        int teamId = (int)(long)entry["id"];
                        var team = teamList[teamId];
                        var eventTeam = new EventTeam(team, Utils.FixDbNull<bool>(entry["editAllowed"]));
                        teamsDict.Add(teamId, eventTeam);
                    }
                }

                // A delete skips the date, weekday, colour and duration handling, so those values
                // keep their initial values.
                if (!del)
                {
                    // The fields weekday1 to weekday7 become a seven-character mask starting with
                    // Monday. With weekday1 and weekday3 checked, the mask is "1010000", which
                    // maps to Monday and Wednesday below. Repeat type 2 with an all-zero mask is
                    // refused.
                    for (int i = 1; i < 8; i++)
                        weekdays += (c.Request["weekday" + i] ?? "0") == "on" ? "1" : "0";
                    if (repeat && c.Request["repeattype"] == "2" && weekdays == "0000000") { throw new CustomException("Please select at least one weekday."); }

                    if (weekdays[0] == '1') { DaysOfWeek.Add(DayOfWeek.Monday); }
                    if (weekdays[1] == '1') { DaysOfWeek.Add(DayOfWeek.Tuesday); }
                    if (weekdays[2] == '1') { DaysOfWeek.Add(DayOfWeek.Wednesday); }
                    if (weekdays[3] == '1') { DaysOfWeek.Add(DayOfWeek.Thursday); }
                    if (weekdays[4] == '1') { DaysOfWeek.Add(DayOfWeek.Friday); }
                    if (weekdays[5] == '1') { DaysOfWeek.Add(DayOfWeek.Saturday); }
                    if (weekdays[6] == '1') { DaysOfWeek.Add(DayOfWeek.Sunday); }

                    // Dates are parsed with the exact format stored on the session's WebUser and
                    // the invariant culture. A mismatch raises a CustomException with a message
                    // for the user.
                    if (!DateTime.TryParseExact(startDateStr, ((WebUser)c.Session["Webuser"]).DateFormat, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out startDateTime))
                        throw new CustomException("Invalid start date.");
                    if (!DateTime.TryParseExact(endDateStr, ((WebUser)c.Session["Webuser"]).DateFormat, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out endDateTime))
                        throw new CustomException("Invalid end date.");
                    // Times are parsed only for timed events. All-day events keep sTime and eTime
                    // at DateTime.Now until their times are overwritten with 00:00 and 23:59:59
                    // further down.
                    if (!allday)
                    {
                        if (!DateTime.TryParse(startTimeStr, out sTime))
                            throw new CustomException("Invalid start hour.");
                        if (!DateTime.TryParse(endTimeStr, out eTime))
                            throw new CustomException("Invalid end hour.");
                    }
                    // The date and time parts are combined with seconds set to zero: a start day
                    // and a txtStart of 14:37 give that day at 14:37:00.
                    startDateTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, sTime.Hour, sTime.Minute, 0);
                    endDateTime = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, eTime.Hour, eTime.Minute, 0);

                    // The event type's colour is read for the response. An unknown type id returns
                    // no row, and Rows[0] throws.
                    color = DB.ExecuteDataset("SELECT color FROM htblscheduletypes WHERE typeid=@p1",
                        DB.NewDBParameter("@p1", type)
                    ).Rows[0][0].ToString();


                    // Timed events last at least 15 minutes, and any shorter or negative span is
                    // stretched to start plus 15. Start 10:00 and end 10:05 give 5 minutes, so 10
                    // are added and end becomes 10:15. End 09:30 gives -30, so 45 are added, again
                    // reaching 10:15.
                    if (!allday)
                    {
                        TimeSpan ts = endDateTime - startDateTime;
                        if (ts.TotalMinutes < 15)
                            endDateTime = endDateTime.AddMinutes(15 - ts.TotalMinutes);
                    }
                }

                Agent creator;
                // Only a non-clone request with a numeric id changes an existing event. Clones and
                // requests without an id go to the insert branch.
                if (!clone && isUpdate != false)
                {
                    // ev is the event taken from the controller cache, and its current creator is
                    // kept as the creator of the saved event.
                    ev = EventController.GetCachedEvent(eventId);
                    creator = ev.Creator;

                    if (del)
                    {
                        // For a delete, the ticket link and title are read before anything is
                        // removed, so that the history row can refer to them.
                        DataTable dt = DB.ExecuteDataset("SELECT ticketid, title FROM htblschedule WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId)
                        );

                        #region Insert a ticket history item
                        try
                        {
                            if (dt.Rows[0]["ticketid"] != DBNull.Value)
                                originalTicket = (int)dt.Rows[0]["ticketid"];

                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,1,@p5)", out historyId,
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", originalTicket <= 0 ? DBNull.Value : (object)originalTicket),
                                DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventDeleted),
                                DB.NewDBParameter("@p4", dt.Rows[0]["title"]),
                                DB.NewDBParameter("@p5", eventId)
                            );
                        }
                        catch //non-tickets
                        {
                        }
                        #endregion

                        // A Deleted info entry is added to the cached event before
                        // EventController.DeleteEvent runs.
                        EventInfo info = EventReminderController.CreateEventInfo(EventInfoType.Deleted, eventId, User.Current().UserID, null);
                        ev.EventInfo.Add(info);

                        EventController.DeleteEvent(eventId);

                        // An empty first row marks the delete; the response rows added at the end
                        // of the method follow it.
                        Jso.AddedRows.Add(new[] { "" });
                    }
                    else
                    {
                        if (allday)
                        {
                            // All-day events cover their whole days, starting at 00:00 and ending
                            // at 23:59:59 plus 59 milliseconds.
                            startDateTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, 0, 0, 0, 0, startDateTime.Kind);
                            endDateTime = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, 23, 59, 59, 59, endDateTime.Kind);

                        }

                        // For timed events, the 15-minute stretch above already puts end after
                        // start. This check therefore refuses all-day ranges whose end day comes
                        // before the start day.
                        if (endDateTime < startDateTime)
                        {
                            throw new CustomException("End date needs to be later than start date.");
                        }

                        if (repeat)
                        {
                            // A repeating event may not last as long as its repeat period. Type 1
                            // refuses a span of a day or more, 2 a week, 3 a month and 4 a year.
                            // Repeating daily, 09:00 to 09:00 the next day is refused, while 09:00
                            // to 08:59 the next day passes.
                            if (c.Request["repeattype"] == "1" && startDateTime.AddDays(1) <= endDateTime)
                                throw new CustomException(Tr.Do("Event is too long to repeat daily."));
                            else if (c.Request["repeattype"] == "2" && startDateTime.AddDays(7) <= endDateTime)
                                throw new CustomException(Tr.Do("Event is too long to repeat weekly."));
                            else if (c.Request["repeattype"] == "3" && startDateTime.AddMonths(1) <= endDateTime)
                                throw new CustomException(Tr.Do("Event is too long to repeat monthly."));
                            else if (c.Request["repeattype"] == "4" && startDateTime.AddYears(1) <= endDateTime)
                                throw new CustomException(Tr.Do("Event is too long to repeat yearly."));

                        }

                        // Check if ticket is changed
                        try
                        {
                            // The current ticket link is read before the update. A NULL value
                            // can't be cast to int, so the catch leaves originalTicket at 0.
                            originalTicket = (int)DB.ExecuteScalar("SELECT ticketid FROM htblschedule WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId));
                        }
                        catch { } //not a ticket

                        // The old row and its repeat settings are read before the UPDATE below, so
                        // that change detection compares against the stored values and not the new
                        // ones. Rows[0] throws if the event row no longer exists.
                        DataRow originalEvent = DB.ExecuteDataset(@"SELECT * FROM htblschedule LEFT JOIN htblschedulerepeat ON htblschedule.scheduleid = htblschedulerepeat.scheduleid
                                                                WHERE htblschedule.scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId)).Rows[0];

                        // Only the main row is updated here. Agents, teams, repeat settings and
                        // the ticket link are written in later steps.
                        DB.ExecuteNonQuery("UPDATE htblschedule SET title=@p1, description=@p2, [date]=@p4, enddate=@p5, typeid=@p6, allday=@p7, reminder = @p12, [public] = @public, alteredby = @alteredby WHERE scheduleid=@p3",
                            DB.NewDBParameter("@p1", title),
                            DB.NewDBParameter("@p2", descriptionstr),
                            DB.NewDBParameter("@p3", eventId),

                            DB.NewDBParameter("@p4", startDateTime),
                            DB.NewDBParameter("@p5", endDateTime),

                            DB.NewDBParameter("@p6", type),
                            DB.NewDBParameter("@p7", allday ? 1 : 0),

                            DB.NewDBParameter("@p12", reminder),
                            DB.NewDBParameter("@public", isPublic),

                            DB.NewDBParameter("@alteredby", User.Current().UserID)
                        );

                        List<int> agentIdsPrevious;


                        #region Check which fields are altered

                        List<EventInfoType> changes = new List<EventInfoType>();

                        // Description, title and type are compared as text, and each difference
                        // adds one change kind.
                        if (descriptionstr != originalEvent["description"].ToString())
                            changes.Add(EventInfoType.AlteredDescription);

                        if (title != originalEvent["title"].ToString())
                            changes.Add(EventInfoType.AlteredTitle);

                        if (type.ToString() != originalEvent["typeid"].ToString())
                            changes.Add(EventInfoType.AlteredType);

                        if (!isUpdate)
                        {
                            agentIdsPrevious = new List<int>();
                        }
                        else
                        {
                            // The previous agent ids come from the database, not the cache. They
                            // are used both for change detection and for finding added and removed
                            // agents.
                            agentIdsPrevious = DB.ExecuteDataset("SELECT agentid FROM htblscheduleagents WHERE scheduleid = @scheduleid",
                                DB.NewDBParameter("@scheduleid", eventId)).AsEnumerable().Select(t => t.Field<int>("agentid")).ToList();
                        }

                        // Agent sets are compared without regard to order. Different counts mean a
                        // change. With equal counts, a new id missing from the old list, or an old
                        // id missing from the new selection, is a change. Old [1,2] and new [2,3]
                        // have equal counts, but 3 is new, so AlteredAgents is added once.
                        if (agentIdsPrevious.Count != agentsDict.Count)
                        {
                            changes.Add(EventInfoType.AlteredAgents);
                        }
                        else
                        {
                            foreach (var a in agentsDict.Values)
                            {
                                if (!agentIdsPrevious.Contains(a.Agent.AgentID) && !changes.Contains(EventInfoType.AlteredAgents))
                                {
                                    changes.Add(EventInfoType.AlteredAgents);
                                    break;
                                }
                            }
                            if (!changes.Contains(EventInfoType.AlteredAgents))
                            {
                                foreach (var a in agentIdsPrevious)
                                {
                                    if (!agentsDict.ContainsKey(a))
                                    {
                                        changes.Add(EventInfoType.AlteredAgents);
                                        break;
                                    }
                                }
                            }
                        }


                        List<int> teamIdsPrevious;
                        if (!isUpdate)
                        {
                            teamIdsPrevious = new List<int>();
                        }
                        else
                        {
                            teamIdsPrevious = DB.ExecuteDataset("SELECT teamid FROM htblscheduleteams WHERE scheduleid = @scheduleid",
                                DB.NewDBParameter("@scheduleid", eventId)).AsEnumerable().Select(t => t.Field<int>("teamid")).ToList();
                        }

                        // Team sets are compared the same way as agent sets and add at most one
                        // AlteredTeams entry.
                        if (teamIdsPrevious.Count != teamsDict.Count)
                        {
                            changes.Add(EventInfoType.AlteredTeams);
                        }
                        else
                        {
                            foreach (var a in teamsDict.Values)
                            {
                                if (!teamIdsPrevious.Contains(a.Team.TeamID) && !changes.Contains(EventInfoType.AlteredTeams))
                                {
                                    changes.Add(EventInfoType.AlteredTeams);
                                    break;
                                }
                            }
                            if (!changes.Contains(EventInfoType.AlteredTeams))
                            {
                                foreach (var t in teamIdsPrevious)
                                {
                                    if (!teamsDict.ContainsKey(t))
                                    {
                                        changes.Add(EventInfoType.AlteredTeams);
                                        break;
                                    }
                                }
                            }
                        }

                        // Make sure that seconds and milliseconds don't count, otherwise they'll be always different
                        var temp = (startDateTime.AddSeconds(-startDateTime.Second));
                        // An all-day end of 23:59:59.059 becomes 23:59:00 here. These truncated
                        // values are also the ones later stored in nextreminder, put into the
                        // cache and returned to the client.
                        startDateTime = temp.AddMilliseconds(-startDateTime.Millisecond);
                        temp = ((DateTime)originalEvent["date"]).AddSeconds(-((DateTime)originalEvent["date"]).Second);
                        var prevStart = temp.AddMilliseconds(-((DateTime)originalEvent["date"]).Millisecond);
                        temp = endDateTime.AddSeconds(-endDateTime.Second);
                        endDateTime = temp.AddMilliseconds(-endDateTime.Millisecond);
                        temp = ((DateTime)originalEvent["enddate"]).AddSeconds(-((DateTime)originalEvent["enddate"]).Second);
                        var prevEnd = temp.AddMilliseconds(-((DateTime)originalEvent["enddate"]).Millisecond);
                        // Switching all-day on or off counts as a date change on its own, as does
                        // any shift of start or end at minute level.
                        if (startDateTime != prevStart || endDateTime != prevEnd || allday != (bool)originalEvent["allday"])
                            changes.Add(EventInfoType.DateAltered);

                        //  Save Histories, and info
                        int i = 1;
                        // Each change kind gets a placeholder tuple and a numbered parameter @t1,
                        // @t2 and so on, and the matching EventInfo objects are collected for the
                        // cache. The count of changesSql later decides whether those infos are
                        // created.
                        List<string> changesSql = new List<string>();
                        List<IDbDataParameter> sqlParameters = new List<IDbDataParameter>();
                        List<EventInfo> eventInfoForCache = new List<EventInfo>();
                        foreach (EventInfoType type2 in changes)
                        {
                            changesSql.Add("(@null,@t" + i + ",@scheduleid,@userid)");
                            sqlParameters.Add(DB.NewDBParameter("@t" + (i++), (int)type2));
                            EventInfo info = new EventInfo(type2, eventId, User.Current().UserID, null, DB.GetDBDate(), null);
                            eventInfoForCache.Add(info);
                        }

                        //  Update Teams
                        DB.ExecuteNonQuery("DELETE FROM htblscheduleteams WHERE scheduleid = @scheduleid",
                            DB.NewDBParameter("@scheduleid", eventId));

                        // Team links are replaced in full: the old rows are deleted just above,
                        // and every selected team is inserted again with its edit flag.
                        foreach (var a in teamsDict.Values)
                        {
                            DB.ExecuteNonQuery("INSERT INTO htblscheduleteams (scheduleid, TeamID, EditAllowed) VALUES (@scheduleid, @teamid, @editAllowed)",
                                DB.NewDBParameter("@scheduleid", eventId),
                                DB.NewDBParameter("@teamid", a.Team.TeamID),
                                DB.NewDBParameter("@editAllowed", a.CanEditEvent));
                        }

                        //  Update Agents
                        DB.ExecuteNonQuery("DELETE FROM htblscheduleagents WHERE scheduleid = @scheduleid",
                            DB.NewDBParameter("@scheduleid", eventId));

                        // Agent links are replaced the same way. currentParam numbers the @a
                        // parameters across both loops below, so added and removed agents never
                        // share a name. Each agent's nextreminder starts at the event start.
                        int currentParam = 1;
                        foreach (var a in agentsDict.Values)
                        {
                            DB.ExecuteNonQuery("INSERT INTO htblscheduleagents (scheduleid, agentid, nextreminder, editAllowed) VALUES (@scheduleid, @agentid, @nextreminder, @editAllowed)",

                                DB.NewDBParameter("@scheduleid", eventId),
                                DB.NewDBParameter("@agentid", a.Agent.AgentID),
                                DB.NewDBParameter("@nextreminder", startDateTime),
                                DB.NewDBParameter("@editAllowed", a.CanEditEvent));

                            // Agents newly added, other than the current user, get an AddedToEvent
                            // info; the user making the change gets none.
                            if (a.Agent.AgentID != User.Current().AgentID && !agentIdsPrevious.Contains(a.Agent.AgentID))
                            {
                                changesSql.Add("(@a" + currentParam + ",@addedToEvent,@scheduleid,@userid)");
                                sqlParameters.Add(DB.NewDBParameter("@a" + (currentParam++), a.Agent.AgentID));
                                EventInfo info = new EventInfo(EventInfoType.AddedToEvent, eventId, User.Current().UserID, null, DB.GetDBDate(), a.Agent);
                                eventInfoForCache.Add(info);
                            }

                        }

                        // Agents that were on the old list but are missing from the new selection
                        // get RemovedFromEvent, again skipping the current user.
                        foreach (int id in agentIdsPrevious)
                        {
                            if (!agentsDict.ContainsKey(id) && id != User.Current().AgentID)
                            {
                                changesSql.Add("(@a" + currentParam + ",@removedFromEvent,@scheduleid,@userid)");
                                sqlParameters.Add(DB.NewDBParameter("@a" + (currentParam++), id));
                                Agent agent = AgentController.GetCachedAgent(id);
                                EventInfo info = new EventInfo(EventInfoType.RemovedFromEvent, eventId, User.Current().UserID, null, DB.GetDBDate(), agent);
                                eventInfoForCache.Add(info);
                            }
                        }

                        // Infos are created through EventReminderController only when some change
                        // or membership update was found. They go into lEventInfo and are attached
                        // to the event in the repeat section.
                        if (changesSql.Count > 0)
                        {
                            foreach (var e in eventInfoForCache)
                            {
                                EventInfo info = EventReminderController.CreateEventInfo(e.Type, e.EventID, e.UserID, e.Agent);
                                lEventInfo.Add(info);
                            }


                        }

                        // A linked ticket gets a history row for the change and its updated
                        // timestamp is refreshed.
                        if (originalTicket > 0)
                        {

                            #region Ticket history item
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,1,@p5)", out historyId,
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", originalTicket),
                                DB.NewDBParameter("@p3", (int)(isUpdate ? HistoryType.CalendarEventAltered : HistoryType.CalendarEventCreated)),
                                DB.NewDBParameter("@p4", eventId),
                                DB.NewDBParameter("@p5", eventId)
                            );
                            DB.ExecuteNonQuery("UPDATE htblticket SET updated = getdate() WHERE ticketid = @p1",
                                    DB.NewDBParameter("@p1", originalTicket));
                            #endregion
                        }
                        // When the event starts in the future, the stored reminder rows are
                        // deleted and each agent's cached reminder entry is set to null.
                        if (startDateTime > DateTime.Now)
                        {
                            DB.ExecuteNonQuery("DELETE FROM htbleventreminders WHERE eventid = @eventid",
                                DB.NewDBParameter("@eventid", eventId));

                            List<Agent> agentsList = AgentController.GetClonedCachedAgents().Values.ToList();
                            foreach (Agent a in agentsList)
                            {
                                if (ev.ReminderPerAgent.ContainsKey(a.AgentID))
                                    ev.ReminderPerAgent[a.AgentID] = null;
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    #region New Event

                    // New and cloned events are created by the current agent. If that agent isn't
                    // in the agent cache, the indexer throws.
                    creator = agentList[User.Current().AgentID];

                    //Always start at 00:00 and end at 23:59:59 for all day events
                    if (allday)
                    {
                        startDateTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, 0, 0, 0, 0, startDateTime.Kind);
                        endDateTime = new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, 23, 59, 59, 59, endDateTime.Kind);
                    }

                    // An insert runs the same end-before-start and repeat-length checks as an
                    // update, before the row is inserted. A refused event therefore leaves nothing
                    // to roll back.
                    if (endDateTime < startDateTime)
                    {
                        throw new CustomException("End date needs to be later than start date.");
                    }

                    if (repeat)
                    {
                        if (c.Request["repeattype"] == "1" && startDateTime.AddDays(1) <= endDateTime)
                            throw new CustomException(Tr.Do("Event is too long to repeat daily."));
                        else if (c.Request["repeattype"] == "2" && startDateTime.AddDays(7) <= endDateTime)
                            throw new CustomException(Tr.Do("Event is too long to repeat weekly."));
                        else if (c.Request["repeattype"] == "3" && startDateTime.AddMonths(1) <= endDateTime)
                            throw new CustomException(Tr.Do("Event is too long to repeat Monthly."));
                        else if (c.Request["repeattype"] == "4" && startDateTime.AddYears(1) <= endDateTime)
                            throw new CustomException(Tr.Do("Event is too long to repeat Yearly."));

                    }

                    // The INSERT returns the new schedule id into eventId, replacing any id parsed
                    // for a clone. Everything after this point refers to the new row.
                    DB.ExecuteInsert("INSERT htblschedule (title, description, createdBy, ticketid, [date], enddate, typeid, allday, reminder, [public], processed) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p11, @public, 1)", out eventId,
                        DB.NewDBParameter("@p1", title),
                        DB.NewDBParameter("@p2", descriptionstr),
                        DB.NewDBParameter("@p3", User.Current().AgentID),
                        DB.NewDBParameter("@p4", ticketid),
                        DB.NewDBParameter("@p5", startDateTime),
                        DB.NewDBParameter("@p6", endDateTime),
                        DB.NewDBParameter("@p7", type),
                        DB.NewDBParameter("@p8", allday),
                        DB.NewDBParameter("@p11", reminder),
                        DB.NewDBParameter("@public", isPublic)
                    );

                    // From here on, a failure makes the error handling delete this new row again.
                    eventInserted = true;
                    EventInfo info = EventReminderController.CreateEventInfo(EventInfoType.Created, eventId, User.Current().UserID, null);
                    lEventInfo.Add(info);

                    foreach (var a in teamsDict.Values)
                    {
                        DB.ExecuteNonQuery("INSERT INTO htblscheduleteams (scheduleid, TeamID, EditAllowed) VALUES (@scheduleid, @teamid, @editAllowed)",
                            DB.NewDBParameter("@scheduleid", eventId),
                            DB.NewDBParameter("@teamid", a.Team.TeamID),
                            DB.NewDBParameter("@editAllowed", a.CanEditEvent));
                    }

                    // Unlike an update, every selected agent except the current user gets an
                    // AddedToEvent info, since the event had no agents before.
                    foreach (var a in agentsDict.Values)
                    {
                        DB.ExecuteNonQuery(@"INSERT INTO htblscheduleagents (scheduleid, agentid, nextreminder, editAllowed) VALUES (@scheduleid, @agentid, @nextreminder,@editAllowed)",

                            DB.NewDBParameter("@scheduleid", eventId),
                            DB.NewDBParameter("@agentid", a.Agent.AgentID),
                            DB.NewDBParameter("@nextreminder", startDateTime),
                            DB.NewDBParameter("@editAllowed", a.CanEditEvent));

                        if (a.Agent.AgentID != User.Current().AgentID)
                        {
                            info = EventReminderController.CreateEventInfo(EventInfoType.AddedToEvent, eventId, User.Current().UserID, a.Agent);
                            lEventInfo.Add(info);
                        }
                    }

                    #endregion
                }

                #region Repeat
                // Saves, as opposed to deletes, bring the event type, the repeat row, the cached
                // Event and the ticket link in line with the form. An unknown type id throws at
                // the lookup.
                if (!del)
                {
                    EventType eType = EventTypeController.GetClonedCachedEventTypes()[type];

                    if (repeat)
                    {
                        // Missing repeat fields fall back to these defaults: type 1, amount 15,
                        // ends 1, by weekday, day 1, week 1, weekday 1 and one occurrence.
                        int repeatType = int.Parse(c.Request["repeattype"] ?? "1");
                        int amount = int.Parse(c.Request["amount"] ?? "15");
                        int ends = int.Parse(c.Request["ends"] ?? "1");

                        bool repeatByType = int.Parse(c.Request["repeatby"] ?? "0") == 1;

                        int monthday = int.Parse(c.Request["monthday"] ?? "1"); // Days of the month
                        int mweek = int.Parse(c.Request["monthweekday"] ?? "1"); // Which Week, values 1-5, 5 presembles the last week of month
                        // mweekday is later cast to DayOfWeek, where 0 is Sunday and 1 is Monday.
                        int mweekday = int.Parse(c.Request["monthweekdayday"] ?? "1");
                        int occurences = int.Parse(c.Request["occurrences"] ?? "1");

                        DateTime endDateRepeat = DateTime.MinValue;
                        // With ends "2", the last occurrence is computed from the occurrence
                        // count. Otherwise repeatenddate is parsed and moved to 23:59:59 of that
                        // day, and an unreadable date falls back to the current time.
                        if (c.Request["ends"] == "2")
                            endDateRepeat = GetEndDateRepeat(startDateTime, endDateTime, (Period)repeatType, occurences, amount, monthday, (int)mweekday, mweek, repeatByType, DaysOfWeek);
                        else if (DateTime.TryParseExact(c.Request["repeatenddate"], ((WebUser)c.Session["Webuser"]).DateFormat, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out endDateRepeat))
                            endDateRepeat = endDateRepeat.AddHours(23).AddMinutes(59).AddSeconds(59);
                        else
                            endDateRepeat = DateTime.Now;

                        // The Event is filled from the form values. For an update this is the
                        // cached event read earlier; for a new or cloned event it is the instance
                        // created at the top of the method.
                        ev.EventID = eventId;
                        ev.Title = title;
                        ev.Start = startDateTime;
                        ev.End = endDateTime;
                        ev.Description = descriptionstr;
                        ev.IsAllDay = allday;
                        ev.TicketID = ticketid;
                        ev.Subject = "subject";
                        ev.EventType = eType;
                        ev.IsPublic = isPublic;
                        ev.IsRepeating = repeat;
                        ev.Agents = agentsDict;
                        ev.Teams = teamsDict;
                        ev.Creator = creator;
                        ev.RepeatType = (Period)repeatType;
                        ev.Occurences = occurences;
                        ev.EndType = ends;
                        ev.RepeatEndDate = endDateRepeat;
                        ev.Amount = amount;
                        ev.WeekDays = DaysOfWeek;
                        ev.ByDayOfMonth = repeatByType;
                        ev.DayOfMonth = monthday;
                        ev.WeekNumber = mweek;
                        ev.Weekday = (DayOfWeek)mweekday;
                        ev.ReminderTime = reminder;
                        ev.Deleted = false;
                        ev.EventInfo.AddRange(lEventInfo);

                        // Whether a repeat row already exists decides between UPDATE and INSERT.
                        // This also covers a non-repeating event being switched to repeating.
                        var dt = DB.ExecuteDataset("SELECT * FROM htblschedulerepeat WHERE scheduleid = @scheduleID", DB.NewDBParameter("@scheduleID", eventId));
                        bool update = dt.Rows.Count > 0;

                        if (update)
                        {
                            bool updateNecessary = false;
                            DataRow rows = dt.Rows[0];
                            if (repeatType != (int)rows["repeattype"])
                                updateNecessary = true;

                            if (amount != (int)rows["amount"])
                                updateNecessary = true;

                            if (occurences != (int)rows["occurrences"])
                                updateNecessary = true;

                            if (ends != (int)rows["ends"])
                                updateNecessary = true;

                            // The day column holds either the day of month or the week number
                            // followed by the weekday digit. Week 2 and weekday 3 are stored as
                            // 23, so both settings are compared as one number.
                            if ((repeatByType && monthday != (int)rows["day"])
                                ||
                                (!repeatByType && int.Parse(mweek.ToString() + mweekday) != (int)rows["day"]))
                                updateNecessary = true;

                            if (weekdays != (string)rows["weekdays"])
                                updateNecessary = true;

                            if (repeatByType != (bool)rows["dayofmonth"])
                                updateNecessary = true;

                            // The repeat row, the stored reminders and the cached per-agent
                            // reminders are rewritten only when a repeat setting actually changed.
                            if (updateNecessary)
                            {
                                DB.ExecuteNonQuery(@"UPDATE htblschedulerepeat SET repeattype = @repeattype, amount = @amount, dayofmonth = @dayofmonth, [day] = @day, ends = @ends, occurrences = @occurrences, weekdays = @weekdays, enddate = @enddate WHERE scheduleid = @scheduleid",
                                    DB.NewDBParameter("@scheduleid", eventId),
                                    DB.NewDBParameter("@repeattype", repeatType),
                                    DB.NewDBParameter("@amount", amount),
                                    DB.NewDBParameter("@dayofmonth", repeatByType),
                                    DB.NewDBParameter("@day", repeatByType ? monthday.ToString() : mweek.ToString() + mweekday),
                                    DB.NewDBParameter("@ends", ends),
                                    DB.NewDBParameter("@occurrences", occurences),
                                    DB.NewDBParameter("@weekdays", weekdays),
                                    DB.NewDBParameter("@enddate", endDateRepeat)
                                );



                                // The next reminder is the next occurrence minus ReminderTime
                                // minutes, so an occurrence at 10:00 with ReminderTime 15 gives
                                // 09:45. With no next occurrence, the column is set to NULL and
                                // the cached entries to DateTime.MinValue.
                                DateTime? newReminder = EventController.CalculateNextOccurrence(ev, null);
                                if (newReminder != null)
                                    newReminder = newReminder.Value.AddMinutes(-ev.ReminderTime);

                                DB.ExecuteNonQuery("UPDATE htbleventreminders SET NextReminder=@nextReminder WHERE eventid = @eventid",
                                        DB.NewDBParameter("@eventid", eventId),
                                        DB.NewDBParameter("@nextReminder", newReminder ?? (object)DBNull.Value));

                                List<Agent> agentsList = AgentController.GetClonedCachedAgents().Values.ToList();
                                foreach (Agent a in agentsList)
                                {
                                    if (ev.ReminderPerAgent.ContainsKey(a.AgentID)
                                        && ev.ReminderPerAgent[a.AgentID] != null)
                                        ev.ReminderPerAgent[a.AgentID].NextReminder = newReminder ?? DateTime.MinValue;
                                }
                            }
                        }
                        else
                        {
                            // A new repeat row stores the same values. The reminder column is then
                            // set to the next occurrence itself, and the cached per-agent
                            // reminders follow it.
                            DB.ExecuteNonQuery(@"INSERT htblschedulerepeat (scheduleid, repeattype, amount, dayofmonth, [day], ends, occurrences, weekdays, enddate) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                                DB.NewDBParameter("@p1", eventId),
                                DB.NewDBParameter("@p2", repeatType),
                                DB.NewDBParameter("@p3", amount),
                                 DB.NewDBParameter("@p4", repeatByType),
                                DB.NewDBParameter("@p5", repeatByType ? monthday.ToString() : mweek.ToString() + mweekday),
                                DB.NewDBParameter("@p6", ends),
                                DB.NewDBParameter("@p7", occurences),
                                DB.NewDBParameter("@p8", weekdays),
                                DB.NewDBParameter("@p9", endDateRepeat));

                            DateTime? newReminder = EventController.CalculateNextOccurrence(ev, null);
                            DB.ExecuteNonQuery("UPDATE htbleventreminders SET NextReminder=@nextReminder WHERE eventid = @eventid",
                                    DB.NewDBParameter("@eventid", eventId),
                                    DB.NewDBParameter("@nextReminder", newReminder ?? (object)DBNull.Value));


                            List<Agent> agentsList = AgentController.GetClonedCachedAgents().Values.ToList();
                            foreach (Agent a in agentsList)
                            {
                                if (ev.ReminderPerAgent.ContainsKey(a.AgentID)
                                    && ev.ReminderPerAgent[a.AgentID] != null)
                                    ev.ReminderPerAgent[a.AgentID].NextReminder = newReminder ?? DateTime.MinValue;
                            }
                        }

                    }
                    else //To remove an old repeat event and replace it with a non-repeating one
                    {
                        // Saving without repeat removes any old repeat row. The repeat-specific
                        // fields of the cached event are not reassigned here.
                        DB.ExecuteNonQuery("DELETE FROM htblschedulerepeat WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId));

                        ev.EventID = eventId;
                        ev.Title = title;
                        ev.Start = startDateTime;
                        ev.End = endDateTime;
                        ev.Description = descriptionstr;
                        ev.IsAllDay = allday;
                        ev.TicketID = ticketid;
                        ev.Subject = "subject";
                        ev.EventType = eType;
                        ev.IsPublic = isPublic;
                        ev.IsRepeating = repeat;
                        ev.Agents = agentsDict;
                        ev.Teams = teamsDict;
                        ev.Creator = creator;
                        ev.ReminderTime = reminder;
                        ev.Deleted = false;
                        ev.EventInfo.AddRange(lEventInfo);
                    }
                    // The saved event is placed under its id in the dictionary from
                    // GetCachedEvents, replacing any earlier entry.
                    eventList[eventId] = ev;
                    // A ticketid above 0 links the event to that ticket. If the stored link points
                    // to a different ticket, that old ticket first gets an unlinked history row
                    // and the link is cleared. Then the new link is stored and the new ticket gets
                    // a history row. For a new event the INSERT already stored ticketid, so the
                    // unlink step is skipped.
                    if (ticketid > 0)
                    {
                        DataTable dt = DB.ExecuteDataset("SELECT ticketid FROM htblschedule WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId)
                        );
                        if (dt.Rows.Count > 0 && int.Parse(dt.Rows[0][0].ToString()) > 0 && int.Parse(dt.Rows[0][0].ToString()) != ticketid)
                        {
                            DB.ExecuteNonQuery("UPDATE htblschedule SET ticketid = 0 WHERE scheduleid = @p1",
                                DB.NewDBParameter("@p1", eventId));

                            // The ticket's state, type, priority, team, agent and fromuserid are
                            // copied into the history row. The join needs a ticket team row, and
                            // Rows[0] throws without one.
                            DataTable origTicket = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid 
                                                FROM htblticket 
                                                JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",


                                DB.NewDBParameter("@p1", dt.Rows[0][0])
                            );

                            #region Insert a history record
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)", out historyId,
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", dt.Rows[0][0]),
                                DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventUnlinked),
                                DB.NewDBParameter("@p4", origTicket.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", origTicket.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", origTicket.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", origTicket.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", origTicket.Rows[0]["agentid"]),
                                DB.NewDBParameter("@p9", origTicket.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", title),
                                DB.NewDBParameter("@p11", eventId)
                            );
                            #endregion
                        }
                        DB.ExecuteNonQuery("UPDATE htblschedule SET ticketid = @p2 WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId),
                            DB.NewDBParameter("@p2", ticketid)
                        );

                        // This runs on every save with ticketid above 0, whether or not the link
                        // changed, and adds a history row of the created kind each time.
                        DataTable newOrigTicket = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid 
                                                FROM htblticket 
                                                JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                                    DB.NewDBParameter("@p1", ticketid)
                        );

                        #region Insert a history record
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)", out historyId,
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketid),
                            DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventCreated),
                            DB.NewDBParameter("@p4", newOrigTicket.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", newOrigTicket.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", newOrigTicket.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", newOrigTicket.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", newOrigTicket.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", newOrigTicket.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", title),
                            DB.NewDBParameter("@p11", eventId)
                        );

                        // The ticket's updated time is refreshed, and its histid points at the
                        // history row just written.
                        DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                            DB.NewDBParameter("@tid", ticketid),
                            DB.NewDBParameter("@p1", historyId));
                        #endregion
                    }
                    else if (ticketid == -1)
                    {
                        //we explicitly have to delete the ticket id from the event
                        DataTable ticket = DB.ExecuteDataset("SELECT ticketid FROM htblschedule WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId)
                        );
                        // A ticketid of -1 removes the link. If a link exists, the old ticket gets
                        // a deleted history row, and the column is set to 0 in every case.
                        if (ticket.Rows.Count > 0 && int.Parse(ticket.Rows[0][0].ToString()) > 0)
                        {
                            DataTable origTicket = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid 
                                                FROM htblticket 
                                                JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                            DB.NewDBParameter("@p1", int.Parse(ticket.Rows[0][0].ToString()))
                        );

                            #region Insert a history record
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)", out historyId,
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", int.Parse(ticket.Rows[0][0].ToString())),
                                DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventDeleted),
                                DB.NewDBParameter("@p4", origTicket.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", origTicket.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", origTicket.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", origTicket.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", origTicket.Rows[0]["agentid"]),
                                DB.NewDBParameter("@p9", origTicket.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", title),
                                DB.NewDBParameter("@p11", eventId)
                            );
                            #endregion
                        }
                        DB.ExecuteNonQuery("UPDATE htblschedule SET ticketid = @p2 WHERE scheduleid = @p1",
                            DB.NewDBParameter("@p1", eventId),
                            DB.NewDBParameter("@p2", 0)
                        );
                    }

                }
                else
                {
                    // A delete writes a history row without a ticket and removes the event through
                    // the controller.
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,1,@p5)", out historyId,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", DBNull.Value),
                        DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventDeleted),
                        DB.NewDBParameter("@p4", title),
                        DB.NewDBParameter("@p5", eventId)
                    );

                    EventController.DeleteEvent(eventId);
                }
                #endregion

                // The response is thirteen single-value rows in a fixed order: title, description,
                // id, start, end, colour, all-day flag, agent names, raw agents JSON, raw teams
                // JSON, creator name, creator id and type. Position is the only thing that
                // identifies each value, so adding a row shifts all the later ones.
                Jso.AddedRows.Add(new[] { title });
                Jso.AddedRows.Add(new[] { descriptionstr });
                Jso.AddedRows.Add(new[] { eventId.ToString() });
                // start and end are formatted with DateTime.ToString, which uses the current
                // culture's default pattern.
                Jso.AddedRows.Add(new[] { startDateTime.ToString() });
                Jso.AddedRows.Add(new[] { endDateTime.ToString() });
                Jso.AddedRows.Add(new[] { color });
                Jso.AddedRows.Add(new[] { allday ? "1" : "0" });
                Jso.AddedRows.Add(new[] { string.Join(",", agentsDict.Select(r => r.Value.Agent.Name).ToList()) });
                Jso.AddedRows.Add(new[] { c.Request["agents"] });
                Jso.AddedRows.Add(new[] { c.Request["teams"] });
                // A null creator is reported as "System" with id -1.
                Jso.AddedRows.Add(new[] { creator != null ? creator.Name : "System" });
                Jso.AddedRows.Add(new[] { creator != null ? creator.AgentID.ToString() : "-1" });
                Jso.AddedRows.Add(new[] { type.ToString() });
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                if (ex.Number == 8152) // string truncation
                {
                    Jso.Emsg = "Please enter a shorter title.";
                }
                else
                {
                    if (ex.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(ex);
                    }
                    Jso.Emsg = ex.Message;
                }
                // Both catches set Jso.Error, which controls the rollback below and the error JSON
                // that is written.
                Jso.Error = true;
            }
            catch (Exception ex)
            {
                // Other exceptions are matched on their message text for truncation.
                // CustomException messages are shown without logging; anything else is logged to
                // file first.
                if (ex.Message.Contains("String truncation"))
                {
                    Jso.Emsg = "Please enter a shorter title.";
                }
                else
                {
                    if (ex.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(ex);
                    }
                    Jso.Emsg = ex.Message;
                }
                Jso.Error = true;
            }

            // On error, a new or cloned event that was already inserted is removed from the
            // schedule and history tables and from the cache, with the cache lock object held.
            if (Jso.Error)
            {
                // If it's a new event or clone that was cancelled, remove it from DB.
                if ((clone || !isUpdate) && eventInserted)
                {
                    // Should be an event and a repeat event
                    DB.ExecuteNonQuery("DELETE FROM htblschedule WHERE scheduleid = @p1", DB.NewDBParameter("@p1", eventId));
                    // A history event
                    DB.ExecuteNonQuery("DELETE FROM htblhistory WHERE scheduleid = @p1", DB.NewDBParameter("@p1", eventId));
                    // And remove from cache
                    lock (CacheController.GetFromCache(Enums.CacheItem.Events_lock))
                    {
                        if (eventList.ContainsKey(eventId))
                            eventList.Remove(eventId);
                    }
                }
            }

            // JSON is written in every case, holding either the rows above or the error message.
            p.Response.Write(Jso.GetJson());
        }

        /// <summary>
        /// Returns the date of the last occurrence of a series with occurences occurrences, at
        /// endDate's hour and minute. Each period steps forward from startDate by amount units. An
        /// unknown period leaves startDate as the result.
        /// </summary>
        private static DateTime GetEndDateRepeat(DateTime startDate, DateTime endDate, Period repeatType, int occurences, int amount, int monthDay, int monthWeekDay, int monthWeek, bool byDay, List<DayOfWeek> weekdays)
        {
            DateTime d = startDate;
            DateTime o = d;

            switch (repeatType)
            {
                case Period.Daily:
                    // Daily: occurrence n falls at start plus (n-1)*amount days. With amount 2 and
                    // 4 occurrences from the 1st, the last falls on the 7th.
                    for (int i = 1; i < occurences; i++)
                        d = d.AddDays(amount);
                    o = d;
                    break;
                case Period.Weekly:
                    // Weekly walks day by day through each week from GetFirstDayOfWeek, counting
                    // every selected weekday strictly after startDate. It stops on the day where
                    // the count reaches occurences. After a full week without reaching it, it
                    // jumps amount weeks from that week's first day.
                    d = EventController.GetFirstDayOfWeek(startDate);
                    for (int i = 0; i < occurences; )
                    {
                        var backup = d;
                        // Within a week, d only advances while the count is short, so it rests on
                        // the day that reached occurences.
                        for (int k = 0; k < 7; k++)
                        {
                            if (weekdays.Contains(d.DayOfWeek) && d > startDate)
                            {
                                i++; //startDate shouldn't count toward occurences
                            }
                            if (i < occurences)
                                d = d.AddDays(1);
                        }
                        if (i < occurences)
                            d = EventController.GetFirstDayOfWeek(backup).AddDays(amount * 7);
                    }
                    o = d;
                    break;
                case Period.Monthly:
                    // By day of month, the first occurrence is in the start month when monthDay is
                    // still ahead, amount months later when it has passed, or at the start itself
                    // when the days are equal.
                    if (byDay)
                    {
                        if (startDate.Day < monthDay)
                        {
                            d = new DateTime(startDate.Year, startDate.Month, monthDay, startDate.Hour, startDate.Minute, startDate.Second);
                        }
                        else if (startDate.Day > monthDay)
                        {
                            // When monthDay has already passed, newD lies amount months after the
                            // start. A monthDay beyond that month's length becomes its last day,
                            // so monthDay 31 in a 30-day month gives the 30th.
                            var newD = startDate.AddMonths(amount);
                            if (DateTime.DaysInMonth(newD.Year, newD.Month) >= monthDay)
                            {
                                d = new DateTime(newD.Year, newD.Month, monthDay, newD.Hour, newD.Minute, newD.Second);
                            }
                            else
                            {
                                d = new DateTime(newD.Year, newD.Month, DateTime.DaysInMonth(newD.Year, newD.Month), newD.Hour, newD.Minute, newD.Second);   //If the day does not exist in that month, use its last day
                            }
                        }
                        else
                        {
                            d = startDate;
                        }
                        // Each further step adds amount months and applies monthDay again,
                        // clamping only in short months. With monthDay 31 and amount 1, the days
                        // run 31st, 28th in a 28-day month, then 31st again, because each step
                        // starts from monthDay and not from the clamped day.
                        for (int i = 1; i < occurences; i++)
                        {
                            var nextD = d.AddMonths(amount);
                            if (DateTime.DaysInMonth(nextD.Year, nextD.Month) >= monthDay)
                            {
                                d = new DateTime(nextD.Year, nextD.Month, monthDay, nextD.Hour, nextD.Minute, nextD.Second);
                            }
                            else
                            {
                                d = new DateTime(nextD.Year, nextD.Month, DateTime.DaysInMonth(nextD.Year, nextD.Month), nextD.Hour, nextD.Minute, nextD.Second);
                            }
                        }
                    }
                    else
                    {
                        // monthWeekDay 7 is mapped to 0, the DayOfWeek value for Sunday; other
                        // values are cast directly, so 1 is Monday.
                        int day = monthWeekDay != 7 ? monthWeekDay : 0;
                        DateTime dt = EventController.GetDateFromWeekdayAndNumeric(startDate, monthWeek, (DayOfWeek)day);
                        // If the weekday position falls earlier in the start month than startDate,
                        // the first occurrence moves amount months ahead; a later position is used
                        // as it is.
                        if (dt < startDate)
                        {
                            d = EventController.GetDateFromWeekdayAndNumeric(startDate.AddMonths(amount), monthWeek, (DayOfWeek)day);
                        }
                        else if (dt > startDate)
                        {
                            d = dt;
                        }
                        else
                        {
                            d = startDate;
                        }
                        for (int i = 1; i < occurences; i++)
                        {
                            // Each later occurrence repeats the weekday-position lookup amount
                            // months after the previous one.
                            d = EventController.GetDateFromWeekdayAndNumeric(d.AddMonths(amount), monthWeek, (DayOfWeek)day);
                        }
                    }
                    o = d;
                    break;
                case Period.Yearly:
                    for (int i = 1; i < occurences; i++)
                        d = d.AddYears(amount);
                    o = d;
                    break;
            }



            // Only the date of the last occurrence is kept. Hour and minute come from endDate and
            // seconds are zero, so a last occurrence at 09:00 for an event ending 17:30 gives
            // 17:30 on that day.
            o = new DateTime(o.Year, o.Month, o.Day, endDate.Hour, endDate.Minute, 0);



            return o;
        }

        /// <summary>
        /// Change the dates of the current event when the user changes the event duration.
        /// </summary>
        private static void EventResize()
        {
            HttpContext c = HttpContext.Current;

            int eventId = int.Parse(c.Request["id"]);
            // days and minutes are deltas added to the stored end only, so days 1 and minutes -30
            // move an end of 10:00 to 09:30 on the next day. The start is not changed.
            int days = int.Parse(c.Request["days"]);
            int minutes = int.Parse(c.Request["minutes"]);
            int ticketId = 0;

            DataTable ticket;

            // Assigned agents are read from the database, and each one except the current user
            // gets a DateAltered info on the cached event.
            List<int> agentIDs = DB.ExecuteDataset(
                "SELECT agentid FROM htblscheduleagents WHERE scheduleid = @p1",
                DB.NewDBParameter("@p1", eventId))
                .AsEnumerable()
                .Select(t => t.Field<int>("agentid")).ToList();

            var originalEvent = DB.ExecuteDataset("SELECT enddate, ticketid, reminder FROM htblschedule WHERE scheduleid=@p1",
                        DB.NewDBParameter("@p1", eventId));

            DateTime Date = (DateTime)originalEvent.Rows[0]["enddate"];

            try
            {
                // A NULL ticketid becomes an empty string, int.Parse throws and ticketId stays 0,
                // so no ticket history is written.
                ticketId = int.Parse(originalEvent.Rows[0]["ticketid"].ToString());
            }
            catch
            {
                //skip: not a ticket
            }

            Date = Date.AddDays(days);
            Date = Date.AddMinutes(minutes);

            DB.ExecuteNonQuery("UPDATE htblschedule SET enddate=@p1 WHERE scheduleid=@scheduleid",
                DB.NewDBParameter("@p1", Date),
                DB.NewDBParameter("@scheduleid", eventId)
            );

            // The cached event gets the same end as the row just updated.
            Event ev = EventController.GetCachedEvent(eventId);
            ev.End = Date;

            foreach (int id in agentIDs)
            {
                if(id == User.Current().AgentID) continue;
                Agent agent = AgentController.GetCachedAgent(id);

                EventInfo info = EventReminderController.CreateEventInfo(EventInfoType.DateAltered, eventId, User.Current().UserID, agent);
                ev.EventInfo.Add(info);
            }

            #region Insert a history record

            if (ticketId != 0)
            {

                int repeatRows;
                // TOP 1 picks a single team row when the ticket has several. The history row
                // records the current agent, not the ticket's agent.
                ticket = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",

                    DB.NewDBParameter("@p1", ticketId)
                );

                // repeatRows receives the id of the inserted history row, which becomes the
                // ticket's histid.
                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, scheduleid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)", out repeatRows,
                    DB.NewDBParameter("@p1", User.Current().UserID),
                    DB.NewDBParameter("@p2", ticketId),
                    DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventAltered),
                    DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8", User.Current().AgentID),
                    DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]),
                    DB.NewDBParameter("@p10", eventId)
                );

                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                DB.NewDBParameter("@tid", ticketId),
                DB.NewDBParameter("@p1", repeatRows));
            }

            #endregion
            // Writes "0" when the end of the new end date's day is already past, otherwise "1".
            c.Response.Write((General.EndOfDay(Date) < DateTime.Now) ? "0" : "1");
        }
        /// <summary>
        /// Change the start- and endDate when a user has dragged an event through the calendar.
        /// </summary>
        private static void EventDrop()
        {
            HttpContext c = HttpContext.Current;

            int eventId = int.Parse(c.Request["id"]);
            // The same delta shifts both start and end, so the duration is kept. allday is taken
            // from the request and stored with the new dates.
            int days = int.Parse(c.Request["days"]);
            int minutes = int.Parse(c.Request["minutes"]);
            bool allday = int.Parse(c.Request["allday"]) == 1;
            int ticketId = 0;

            DataTable ticket;

            List<int> agentIDs = DB.ExecuteDataset(
                "SELECT agentid FROM htblscheduleagents WHERE scheduleid = @p1",
                DB.NewDBParameter("@p1", eventId))
                .AsEnumerable()
                .Select(t => t.Field<int>("agentid")).ToList();

            var originalEvent = DB.ExecuteDataset("SELECT [date], enddate, ticketid, reminder FROM htblschedule WHERE scheduleid=@p1",
                        DB.NewDBParameter("@p1", eventId));

            DateTime startDate = (DateTime)originalEvent.Rows[0]["date"];
            startDate = startDate.AddDays(days);
            startDate = startDate.AddMinutes(minutes);

            DateTime endDate = ((DateTime)originalEvent.Rows[0]["enddate"]).AddDays(days);
            endDate = endDate.AddMinutes(minutes);

            try
            {
                ticketId = int.Parse(originalEvent.Rows[0]["ticketid"].ToString());
            }
            catch
            {
                //skip: not a ticket
            }

            DB.ExecuteNonQuery("UPDATE htblschedule SET date=@p1, enddate=@p2, allday=@p3 WHERE scheduleid=@p4",
                DB.NewDBParameter("@p1", startDate),
                DB.NewDBParameter("@p2", endDate),
                DB.NewDBParameter("@p3", allday),
                DB.NewDBParameter("@p4", eventId)
            );


            Event ev = EventController.GetCachedEvent(eventId);
            ev.Start = startDate;
            ev.End = endDate;
            ev.IsAllDay = allday;

            foreach (int id in agentIDs)
            {
                if (id == User.Current().AgentID) continue;
                Agent agent = AgentController.GetCachedAgent(id);
                EventInfo info = EventReminderController.CreateEventInfo(EventInfoType.DateAltered, eventId, User.Current().UserID, agent);
                ev.EventInfo.Add(info);
            }

            #region Insert a history record

            if (ticketId != 0)
            {
                int repeatRows = 0;
                ticket = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",

                    DB.NewDBParameter("@p1", ticketId)
                );

                // History is written only when the ticket join returns a row.
                if (ticket.Rows.Count > 0)
                {
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, scheduleid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)", out repeatRows,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketId),
                        DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventAltered),
                        DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", eventId)
                    );

                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                    DB.NewDBParameter("@tid", ticketId),
                    DB.NewDBParameter("@p1", repeatRows));
                }
            }

            #endregion
            if (startDate > DateTime.Now) //Update the NextReminder value in the next event
            {
                DB.ExecuteNonQuery("DELETE FROM htbleventreminders WHERE eventid = @eventid",
                    DB.NewDBParameter("@eventid", eventId));

                List<Agent> agentsList = AgentController.GetClonedCachedAgents().Values.ToList();
                foreach (Agent a in agentsList)
                {
                    if (ev.ReminderPerAgent.ContainsKey(a.AgentID))
                        ev.ReminderPerAgent[a.AgentID] = null;
                }
            }
            int reminder = -1;
            // When the reminder column parses and isn't -1, every agent's nextreminder is reset to
            // the new start minus that many minutes, and status to 0. A start of 14:00 with
            // reminder 30 gives 13:30. A NULL reminder fails TryParse and is skipped.
            if (int.TryParse(originalEvent.Rows[0]["reminder"].ToString(), out reminder) && reminder != -1)
            {
                DB.ExecuteNonQuery("UPDATE htblscheduleagents SET nextreminder = @p1, status = 0 WHERE scheduleid = @p2",
                    DB.NewDBParameter("@p1", startDate.AddMinutes((int)originalEvent.Rows[0]["reminder"] * -1)),
                    DB.NewDBParameter("@p2", eventId)
                );
            }
            // Writes "0" when the end of the shifted end date's day is already past, otherwise
            // "1".
            c.Response.Write((General.EndOfDay(endDate) < DateTime.Now) ? "0" : "1");
        }

        /// <summary>
        /// Deletes the event given by id after recording it. Each assigned agent except the current
        /// user gets a Deleted info on the cached event, and a linked ticket gets a history row.
        /// EventController.DeleteEvent runs last, so the infos are attached before the event is
        /// removed. No response body is written.
        /// </summary>
        private static void DeleteEvent()
        {
            HttpContext c = HttpContext.Current;

            int deleteID = int.Parse(c.Request["id"]);

            Event ev = EventController.GetCachedEvent(deleteID);
            List<int> agentIDs = DB.ExecuteDataset(
                "SELECT agentid FROM htblscheduleagents WHERE scheduleid = @p1",
                DB.NewDBParameter("@p1", deleteID))
                .AsEnumerable()
                .Select(t => t.Field<int>("agentid")).ToList();


            DataTable dt = DB.ExecuteDataset("SELECT ticketid, title FROM htblschedule WHERE scheduleid = @p1",
                DB.NewDBParameter("@p1", deleteID)
            );
            foreach (int id in agentIDs)
            {
                if (id == User.Current().AgentID) continue;
                Agent agent = AgentController.GetCachedAgent(id);

                EventInfo info = EventReminderController.CreateEventInfo(EventInfoType.Deleted, deleteID, User.Current().UserID, agent);
                ev.EventInfo.Add(info);
            }
            #region Insert a history record

            // Ticket history is written only for a ticket id that is neither NULL nor "0".
            if (dt.Rows.Count != 0 && dt.Rows[0]["ticketid"] != DBNull.Value && dt.Rows[0]["ticketid"].ToString() != "0")
            {
                int repeatRows;
                DataTable ticket = DB.ExecuteDataset(
                    "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                "htblticket.fromuserid FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",

                    DB.NewDBParameter("@p1", dt.Rows[0]["ticketid"])
                );

                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)", out repeatRows,
                    DB.NewDBParameter("@p1", User.Current().UserID),
                    DB.NewDBParameter("@p2", dt.Rows[0]["ticketid"]),
                    DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventDeleted),
                    DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8", User.Current().AgentID),
                    DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]),
                    DB.NewDBParameter("@p10", dt.Rows[0]["title"]),
                    DB.NewDBParameter("@p11", deleteID)
                );

                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                    DB.NewDBParameter("@tid", dt.Rows[0]["ticketid"]),
                    DB.NewDBParameter("@p1", repeatRows));
            }
            #endregion

            EventController.DeleteEvent(deleteID);
        }

        /// <summary>
        /// Copy an existing event when a user copies an existing event and drags it at a new location
        /// in the calendar.
        /// </summary>
        private static void DragCopy()
        {
            HttpContext c = HttpContext.Current;

            int id = int.Parse(c.Request["id"]);
            int days = int.Parse(c.Request["days"]);
            int minutes = int.Parse(c.Request["minutes"]);
            bool allday = int.Parse(c.Request["allday"]) == 1;
            int ticketId = 0;

            // The source row is read whole. Title, description, type, public flag and reminder are
            // copied, the dates are shifted by the delta, and allday and the creator come from the
            // request and the current user.
            DataRow originalEvent = DB.ExecuteDataset("SELECT * FROM htblschedule WHERE scheduleid=@p1",
                    DB.NewDBParameter("@p1", id)).Rows[0];

            DateTime startDate = (DateTime)originalEvent["date"];
            startDate = startDate.AddDays(days);
            startDate = startDate.AddMinutes(minutes);

            DateTime endDate = ((DateTime)originalEvent["enddate"]).AddDays(days);
            endDate = endDate.AddMinutes(minutes);

            try
            {
                ticketId = int.Parse(originalEvent["ticketid"].ToString());
            }
            catch
            {
                //skip: not a ticket
            }
            int repeatRows = 0;

            // The new schedule id arrives in repeatRows and keys the copied agent and team rows
            // and the new cache entry.
            DB.ExecuteInsert(@"INSERT htblschedule (createdby, ticketid, date, enddate, title, description, typeid, allday, [public], reminder, processed) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p10,@p11, 1)", out repeatRows,
                DB.NewDBParameter("@p1", User.Current().AgentID),
                DB.NewDBParameter("@p2", ticketId),
                DB.NewDBParameter("@p3", startDate),
                DB.NewDBParameter("@p4", endDate),
                DB.NewDBParameter("@p5", originalEvent["title"]),
                DB.NewDBParameter("@p6", originalEvent["description"]),
                DB.NewDBParameter("@p7", originalEvent["typeid"]),
                DB.NewDBParameter("@p8", allday),
                DB.NewDBParameter("@p10", originalEvent["public"]),
                DB.NewDBParameter("@p11", originalEvent["reminder"])
            );

            DataTable agents = DB.ExecuteDataset(
                "SELECT * FROM htblscheduleagents WHERE htblscheduleagents.scheduleid = @p1",
                DB.NewDBParameter("@p1", id));

            Dictionary<int, Agent> agentList = AgentController.GetClonedCachedAgents();
            Dictionary<int, EventAgent> eventAgentList = new Dictionary<int, EventAgent>();
            foreach (DataRow dr in agents.Rows)
            {
                int agentRowId;
                // Each copied agent's nextreminder is set to the source event's unshifted start
                // date.
                DB.ExecuteInsert("INSERT INTO htblscheduleagents (scheduleid, agentid, nextreminder, editAllowed) VALUES (@scheduleid, @agentid, @nextreminder, @editAllowed)", out agentRowId,
                    DB.NewDBParameter("@scheduleid", repeatRows),
                    DB.NewDBParameter("@agentid", dr["AgentID"]),
                    DB.NewDBParameter("@nextreminder", originalEvent["date"]),
                    DB.NewDBParameter("@editAllowed", dr["editAllowed"]));

                int agentId = (int)dr["AgentID"];
                var agent = agentList[agentId];
                var eventAgent = new EventAgent(agent, Utils.FixDbNull<bool>(dr["editAllowed"]));
                eventAgentList.Add(agentId, eventAgent);
            }

            DataTable teams = DB.ExecuteDataset(
                "SELECT * FROM htblscheduleteams WHERE htblscheduleteams.scheduleid = @p1",
                DB.NewDBParameter("@p1", id));

            Dictionary<int, Team> teamList = TeamController.GetClonedCachedTeams();
            Dictionary<int, EventTeam> eventTeamList = new Dictionary<int, EventTeam>();

            foreach (DataRow dr in teams.Rows)
            {
                DB.ExecuteNonQuery(@"INSERT INTO htblscheduleteams (scheduleid, TeamID, EditAllowed) VALUES (@scheduleid, @teamid, @editAllowed)",
                        DB.NewDBParameter("@scheduleid", repeatRows),
                        DB.NewDBParameter("@teamid", dr["TeamID"]),
                        DB.NewDBParameter("@editAllowed", dr["EditAllowed"]));

                // Teams are copied like agents. Each team must exist in the team cache, or the
                // indexer throws after the row was already inserted.
                int teamId = (int)dr["teamid"];
                var team = teamList[teamId];
                var eventTeam = new EventTeam(team, Utils.FixDbNull<bool>(dr["editAllowed"]));
                eventTeamList.Add(teamId, eventTeam);

            }

            #region Insert a history record
            if (ticketId != 0)
            {
                DataTable ticket = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",

                    DB.NewDBParameter("@p1", ticketId)
                );

                if (ticket.Rows.Count > 0)
                {
                    int newRepeatRows = 0;
                    // The history row for the copy stores the source event's id as scheduleid.
                    DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, scheduleid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)", out newRepeatRows,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketId),
                        DB.NewDBParameter("@p3", (int)HistoryType.CalendarEventCreated),
                        DB.NewDBParameter("@p4", ticket.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", id)
                    );

                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                        DB.NewDBParameter("@tid", ticketId),
                        DB.NewDBParameter("@p1", newRepeatRows));
                }
            }
            #endregion

            // The new Event goes into the dictionary cached under CacheItem.Event, keyed by the
            // new schedule id.
            Dictionary<int, Event> elist = (Dictionary<int, Event>)CacheController.GetFromCache(Enums.CacheItem.Event);

            Agent creator = (Agent)agentList[User.Current().AgentID];
            EventType eType = EventTypeController.GetClonedCachedEventTypes()[(int)originalEvent["typeid"]];

            // No repeat row is written for the copy, and it is created with a Created info from
            // the current user.
            Event newEvent = new Event(repeatRows, Utils.FixDbNull<string>(originalEvent["title"]), startDate, endDate, 
                Utils.FixDbNull<string>(originalEvent["description"]), allday, ticketId, "subject", eType, 
                Utils.FixDbNull<bool>(originalEvent["public"]), false, eventAgentList, eventTeamList, creator,
                Utils.FixDbNull<int>(originalEvent["reminder"]), false);

            EventInfo info = EventReminderController.CreateEventInfo(EventInfoType.Created, repeatRows, User.Current().UserID, null);
            newEvent.EventInfo.Add(info);
            elist[repeatRows] = newEvent;
            c.Response.Write((General.EndOfDay(endDate) < DateTime.Now) ? "0" : "1");
        }

        /// <summary>
        /// Answers with one row of ten strings for the event given by id: id, status, title,
        /// description, ticket id, ticket subject, all-day flag, start, end and the comma-separated
        /// agent names, JavaScript-escaped. Any failure, including an unknown id where Rows[0]
        /// throws, becomes an error JSON.
        /// </summary>
        private static void EventInfo()
        {
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext c = HttpContext.Current;

            JsReturnObject Jso = new JsReturnObject();
            try
            {
                // The LEFT OUTER JOIN keeps events without a ticket; their subject then converts
                // to an empty string.
                DataRow dr = DB.ExecuteDataset(@"SELECT htblschedule.*, htblticket.subject FROM htblschedule LEFT OUTER JOIN htblticket ON htblticket.ticketid = htblschedule.ticketid WHERE htblschedule.scheduleid = @p1",
                    DB.NewDBParameter("@p1", c.Request["id"])).Rows[0];

                string agentQuery = @"SELECT htblscheduleagents.agentid, htblusers.name FROM htblscheduleagents 
                                                            INNER JOIN htblagents ON htblagents.agentid = htblscheduleagents.agentid
                                                            INNER JOIN htblusers on htblusers.userid = htblagents.userid
                                                            WHERE htblscheduleagents.scheduleid = @scheduleid";

                DataTable agentsDt = DB.ExecuteDataset(agentQuery, DB.NewDBParameter("@scheduleid", c.Request["id"]));

                Jso.AddedRows.Add(new[] { dr["scheduleid"].ToString(),
                                          dr["status"].ToString(),
                                          dr["title"].ToString(),
                                          dr["description"].ToString(),
                                          dr["ticketid"].ToString(),
                                          dr["subject"].ToString(),
                                          dr["allday"].ToString(),
                                          dr["date"].ToString(),
                                          dr["enddate"].ToString(), 
                                          HttpUtility.JavaScriptStringEncode(string.Join(", ", agentsDt.AsEnumerable().Select(row => row.Field<string>("name")).ToList()))});
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                Jso.Error = true;
                Jso.Emsg = ex.Message;
            }

            p.Response.Write(Jso.GetJson());
        }

        /// <summary>
        /// The agent, team and event-type filter handlers pass the raw ids string to
        /// CalendarController for the current user without parsing it here.
        /// </summary>
        private static void ChangeEventTypeFilter()
        {
            HttpContext c = HttpContext.Current;
            string ids = c.Request["ids"];

            CalendarController.ChangeEventTypeFilter(User.Current().UserID, ids);
        }

        private static void ChangeAgentFilter()
        {
            HttpContext c = HttpContext.Current;
            string ids = c.Request["ids"];

            CalendarController.ChangeAgentFilter(User.Current().UserID, ids);
        }

        private static void ChangeTeamFilter()
        {
            HttpContext c = HttpContext.Current;
            string ids = c.Request["ids"];

            CalendarController.ChangeTeamFilter(User.Current().UserID, ids);
        }

        private static void ChangeMyEventsFilter()
        {
            HttpContext c = HttpContext.Current;
            // bool.Parse accepts "true" or "false" in any letter case; anything else throws.
            bool myEventsOnly = bool.Parse(c.Request["MyEventsOnly"]);

            CalendarController.ChangeMyEventsFilter(User.Current().UserID, myEventsOnly);
        }

        /// <summary>
        /// Makes the current agent the event's creator only when EventController confirms the user
        /// is team lead of the creator and the creator is someone else. An unknown event id returns
        /// without change, and a missing eventid makes int.Parse throw.
        /// </summary>
        private static void MakeMeCreator()
        {
            HttpContext c = HttpContext.Current;
            int eventId = int.Parse(c.Request["eventid"]);

            Event ev = EventController.GetCachedEvent(eventId);
            if (ev == null) return;

            if (EventController.IsTeamleadOfCreator(ev.EventID))
            {
                // A null creator also counts as someone else.
                if (ev.Creator == null || ev.Creator.AgentID != User.Current().AgentID)
                {
                    EventController.SetCreator(eventId, User.Current().AgentID);
                }
            }
        }
        /// <summary>
        /// Stores the calendar view as 1 for day, 2 for week, 3 for month and 4 for list; any other
        /// value keeps 2. The database is written only when the value differs from the current
        /// user's, and the in-memory user is updated to match.
        /// </summary>
        private static void SaveView()
        {
            HttpContext c = HttpContext.Current;
            int viewParam = 2; // Weekly

            switch (c.Request["view"])
            {
                case "agendaDay":
                    viewParam = 1;
                    break;
                case "agendaWeek":
                    viewParam = 2;
                    break;
                case "month":
                    viewParam = 3;
                    break;
                case "list":
                    viewParam = 4;
                    break;
            }

            if (User.Current().CalendarView != viewParam)
            {
                DB.ExecuteNonQuery("UPDATE htblusers SET calendarview = @calendarview WHERE userid = @userid",
                    DB.NewDBParameter("@calendarview", viewParam),
                    DB.NewDBParameter("@userid", User.Current().UserID));

                User.Current().CalendarView = viewParam;
            }
        }
    }
}
