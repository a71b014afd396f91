/*
 * Keeps calendar events from the schedule tables in a shared cache and answers questions about
 * them for the current user. LoadCachedEvents reads rows whose Processed flag is 0 and turns each
 * row into an Event through the regular or the repeating converter, which also loads that event's
 * agents, teams, reminders and infos. It writes each Event into the cached dictionary under the
 * Events_lock object and then flags those ids as processed. GetCachedEvent calls LoadCachedEvents
 * on a miss. Visibility and edit checks, JSON output, occurrence expansion for a window, next and
 * last occurrence, and repeat summaries all work on those Event objects.
 */
using GARTATRO.Enums;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Every member is static and the class holds no fields. Its shared state lives in the cache
    /// under CacheItem.Event, a Dictionary&lt;int, Event&gt; keyed by schedule id, and under
    /// CacheItem.Events_lock, the object that readers and LoadCachedEvents lock on. Code that
    /// enumerates or changes the dictionary should take that same lock, so that a load in another
    /// request cannot change it in the middle of an enumeration.
    /// </summary>
    public class EventController
    {
        #region Data Access
        /// <summary>
        /// Loads all events that do not repeat.
        /// </summary>
        public static DataTable LoadAllRegularEvents()
        {
            // Selects schedule rows that have no row in htblschedulerepeat, so at query time this
            // set and that of GetTicketEvents hold disjoint ids. The LEFT JOIN keeps events
            // without a ticket, leaving subject null. The computed column passed is 1 while the
            // server clock is before enddate. ticketEvent is 1 only when ticketid is non-zero and
            // not null. Deleted rows are included together with their deleted flag, and rows come
            // ordered by start date.
            string query = @"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder,
                                                CASE WHEN GETDATE() < htblschedule.enddate THEN 1 ELSE 0 END AS passed, htblschedule.deleted,
                                                CASE WHEN htblschedule.ticketid <> 0 AND htblschedule.ticketid IS NOT NULL THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                WHERE htblschedule.scheduleid NOT IN (SELECT scheduleid FROM htblschedulerepeat) 
                                                ORDER BY htblschedule.date";
            // Callers read these columns by name, so an alias renamed in the query must also be
            // renamed in ConvertDataRowToRegularEvent.
            return DB.ExecuteDataset(query, true);
        }

        /// <summary>
        /// Loads all repeating events.
        /// </summary>
        internal static DataTable GetTicketEvents()
        {
            // The inner join with htblschedulerepeat returns only events that have a repeat rule,
            // one row per matching repeat row. The rule's own end date is aliased repeatenddate so
            // that it does not collide with the schedule's enddate. Here passed compares the clock
            // with the repeat end date. ticketEvent is 1 when ends = 1 or when that end date is
            // still ahead.
            string query = @"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.createdby, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder, htblschedule.deleted,
                                                htblschedulerepeat.repeattype, htblschedulerepeat.amount, htblschedulerepeat.dayofmonth, 
                                                htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.weekdays, htblschedulerepeat.day, htblschedulerepeat.enddate AS repeatenddate,
                                                CASE WHEN GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS passed,
                                                CASE WHEN htblschedulerepeat.ends = 1 OR GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                ORDER BY htblschedule.date";
            return DB.ExecuteDataset(query, true);
        }

        /// <summary>
        /// Gets the agents assigned to an event.
        /// </summary>
        internal static DataTable GetEventAgents(int scheduleid)
        {
            // Returns one row per agent assigned to the event, with the user name looked up
            // through htblagents and htblusers. Both joins are inner joins, so an assignment whose
            // agent or user row is missing is dropped. The schedule id is passed as a parameter
            // rather than pasted into the query text.
            string query = @"SELECT DISTINCT htblscheduleagents.agentid, htblusers.name, htblscheduleagents.editAllowed FROM htblscheduleagents 
                                                                JOIN htblagents ON htblagents.agentid = htblscheduleagents.agentid
                                                                JOIN htblusers on htblusers.userid = htblagents.userid
                                                                WHERE htblscheduleagents.scheduleid = @scheduleid";
            return DB.ExecuteDataset(query, true,
                DB.NewDBParameter("@scheduleid", scheduleid));
        }

        /// <summary>
        /// Gets the teams assigned to an event.
        /// </summary>
        internal static DataTable GetEventTeams(int scheduleid)
        {
            // Returns the teams assigned to the event. The column comes back named EditAllowed.
            // The converters read it as editAllowed, which DataRow resolves because its
            // column-name lookup falls back to a case-insensitive match when no exact match
            // exists.
            string query = @"SELECT DISTINCT htblscheduleteams.teamid, htblteams.teamname, htblscheduleteams.EditAllowed FROM htblscheduleteams 
                                                            JOIN htblteams ON htblteams.teamid = htblscheduleteams.TeamID
                                                            WHERE htblscheduleteams.scheduleid = @scheduleid";
            return DB.ExecuteDataset(query, true,
                DB.NewDBParameter("@scheduleid", scheduleid));
        }

        /// <summary>
        /// Loads the events that do not repeat and have not been processed yet.
        /// </summary>
        internal static DataTable LoadUnprocessedRegularEvents()
        {
            // Same columns and rules as LoadAllRegularEvents, restricted to rows whose Processed
            // flag is still 0. LoadCachedEvents sets the flag to 1 for each row it loads, so a
            // later call fetches only rows that have not been loaded since.
            string query = @"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder,
                                                CASE WHEN GETDATE() < htblschedule.enddate THEN 1 ELSE 0 END AS passed, htblschedule.deleted,
                                                CASE WHEN htblschedule.ticketid <> 0 AND htblschedule.ticketid IS NOT NULL THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                WHERE htblschedule.scheduleid NOT IN (SELECT scheduleid FROM htblschedulerepeat) 
                                                AND htblschedule.Processed = 0
                                                ORDER BY htblschedule.date";
            return DB.ExecuteDataset(query, true);
        }

        /// <summary>
        /// Loads the repeating events that have not been processed yet.
        /// </summary>
        internal static DataTable LoadUnprocessedRepeatingEvents()
        {
            // Repeating counterpart of LoadUnprocessedRegularEvents. It returns the columns of
            // GetTicketEvents, limited to schedule rows with Processed = 0.
            string query = @"SELECT DISTINCT htblschedule.scheduleid, htblschedule.date, htblschedule.title, htblschedule.ticketid, htblschedule.createdby, htblschedule.description, htblschedule.createdBy,
                                                htblschedule.enddate, htblschedule.typeid, htblticket.subject, htblschedule.allday, htblschedule.status, htblschedule.[public], htblschedule.reminder, htblschedule.deleted,
                                                htblschedulerepeat.repeattype, htblschedulerepeat.amount, htblschedulerepeat.dayofmonth, 
                                                htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.weekdays, htblschedulerepeat.day, htblschedulerepeat.enddate AS repeatenddate,
                                                CASE WHEN GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS passed,
                                                CASE WHEN htblschedulerepeat.ends = 1 OR GETDATE() < htblschedulerepeat.enddate THEN 1 ELSE 0 END AS ticketEvent
                                                FROM htblschedule 
                                                JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid 
                                                LEFT JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid 
                                                WHERE htblschedule.Processed = 0
                                                ORDER BY htblschedule.date";
            return DB.ExecuteDataset(query, true);
        }

        /// <summary>
        /// Marks all events as processed.
        /// </summary>
        internal static void MarkEventsProcessed()
        {
            // Flags every schedule row because the statement has no WHERE clause, unlike
            // MarkLoadedEventsProcessed, which flags only the ids it is given. After this runs,
            // the two unprocessed queries return none of the existing rows, so a row not yet in
            // the cache is no longer picked up by LoadCachedEvents.
            DB.ExecuteNonQuery("UPDATE htblschedule SET processed = 1");
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Delete an event from the database.
        /// </summary>
        /// <param name="id">The eventid to a delete</param> 
        public static void DeleteEvent(int id)
        {
            // Soft delete: the row stays and only its deleted flag changes. The load queries do
            // not filter on deleted, so a deleted event still reaches the cache on a later load,
            // carrying the flag.
            string query = "UPDATE htblschedule SET deleted=1 WHERE scheduleid=@id";
            DB.ExecuteNonQuery(query,
                DB.NewDBParameter("@id", id));

            // The cached Event is flagged in place, so GetCachedEvent reports the deletion at once
            // without a reload. An id that is not in the cache is skipped.
            var events = (Dictionary<int, Event>)CacheController.GetFromCache(CacheItem.Event);
            if (events.ContainsKey(id))
                events[id].Deleted = true;

            //Dismiss reminder for event
            if (System.Web.HttpContext.Current.Session != null)
                EventReminderController.DismissReminder(id, User.Current().AgentID);
        }

        /// <summary>
        /// Gets the cached events with cloned values
        /// </summary>
        /// <returns>Cached events dictionary with cloned values</returns>
        public static Dictionary<int, Event> GetClonedCachedEvents()
        {
            // Returns a new dictionary whose values are Clone() copies, so a caller can shift
            // Start and End without touching the cached objects. The copy is made under
            // Events_lock, which LoadCachedEvents also takes when it writes, so no entry can be
            // added while the values are enumerated. With no cache entry the result is an empty
            // dictionary. Keys come from each value's EventID.
            var events = (Dictionary<int, Event>)CacheController.GetFromCache(CacheItem.Event);
            var clonedEvents = new Dictionary<int, Event>();
            if (events != null)
            {
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    foreach (Event ev in events.Values)
                        clonedEvents.Add(ev.EventID, ev.Clone());
                }
            }

            return clonedEvents;
        }

        /// <summary>
        /// Gets the cached events.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, Event> GetCachedEvents()
        {
            // Unlike GetClonedCachedEvents, this returns the live dictionary, so a change to it or
            // to its Event objects is seen by every caller. Enumerate it only while holding
            // Events_lock. When the cache has no entry, an empty dictionary is returned instead of
            // null.
            var events = (Dictionary<int, Event>)CacheController.GetFromCache(CacheItem.Event) ?? new Dictionary<int, Event>();
            return events;
        }

        /// <summary>
        /// Retrieve a cached event.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <returns>
        /// An object of the type 'Event'
        /// </returns>
        public static Event GetCachedEvent(int id)
        {
            // Looks the id up under Events_lock. On a miss the event may be a row inserted after
            // the last load, so LoadCachedEvents pulls every unprocessed row into the cache and
            // the lookup is repeated. A null result means the id was found in neither pass. Each
            // miss for an id that does not exist runs both unprocessed queries again.
            var events = GetCachedEvents();

            lock (CacheController.GetFromCache(CacheItem.Events_lock))
            {
                if (events.ContainsKey(id))
                    return events[id];
            }
            {
                // Reached only when the first lookup found nothing, because a hit returns from
                // inside the lock. The braces around this part form a plain block, not a
                // condition. The dictionary is fetched again so that the retry reads whatever the
                // cache holds after the load.
                LoadCachedEvents();
                events = GetCachedEvents();
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    if (events.ContainsKey(id))
                        return events[id];
                    else
                        return null;
                }
            }
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Builds a non-repeating Event from a row shaped like LoadAllRegularEvents. Each call runs
        /// two queries of its own, one for assigned agents and one for assigned teams, so
        /// converting N rows issues 2N such queries on top of the reminder and info lookups made by
        /// its callers. Agents and teams are taken from the shared cached collections, so each
        /// EventAgent and EventTeam points at the Agent and Team instances used by the rest of the
        /// cache.
        /// </summary>
        internal static Event ConvertDataRowToRegularEvent(DataRow r, Dictionary<int, EventReminder> eventReminders, List<EventInfo> eventInfo)
        {
            var agents = AgentController.GetCachedAgents();
            Agent creator = null;

            // A DBNull createdby turns into an empty string, so TryParse fails and the creator
            // stays null. The visibility and edit checks treat a null creator as not matching the
            // current user.
            if (int.TryParse(r["createdby"].ToString(), out int creatorid))
                creator = agents[(int)r["createdby"]];

            var type = EventTypeController.GetCachedEventType(Utils.FixDbNull<int>(r["typeid"]));

            // Each assignment row becomes an EventAgent keyed by agent id, carrying whether that
            // agent may edit the event. Dictionary.Add throws on a duplicate key; the DISTINCT in
            // GetEventAgents removes repeated identical rows before they reach Add.
            var agentEvents = GetEventAgents(Utils.FixDbNull<int>(r["scheduleid"]));
            var agentEventDictionary = new Dictionary<int, EventAgent>();
            foreach (DataRow row in agentEvents.Rows)
            {
                int agentid = (int)row["agentid"];
                var agent = agents[agentid];
                var ea = new EventAgent(agent, Utils.FixDbNull<bool>(row["editAllowed"]));
                agentEventDictionary.Add(agentid, ea);
            }

            //Get all teams
            var teams = TeamController.GetCachedTeams();
            var teamEvents = GetEventTeams(Utils.FixDbNull<int>(r["scheduleid"]));
            var teamEventDictionary = new Dictionary<int, EventTeam>();
            foreach (DataRow row in teamEvents.Rows)
            {
                int teamid = (int)row["teamid"];
                var team = teams[teamid];
                // editAllowed matches the EditAllowed column of GetEventTeams through DataRow's
                // case-insensitive column lookup.
                var et = new EventTeam(team, Utils.FixDbNull<bool>(row["editAllowed"]));
                teamEventDictionary.Add(teamid, et);
            }

            // The arguments are positional and must follow the order of the Event constructor. The
            // literal false, which the repeating converter passes as true, sits between the public
            // flag and the agent dictionary. Reminder and deleted come last, before the reminder
            // and info collections passed in by the caller.
            var ev = new Event(Utils.FixDbNull<int>(r["scheduleid"]),
                              Utils.FixDbNull<string>(r["title"]),
                              Utils.FixDbNull<DateTime>(r["date"]),
                              Utils.FixDbNull<DateTime>(r["enddate"]),
                              Utils.FixDbNull<string>(r["description"]),
                              Utils.FixDbNull<bool>(r["allday"]),
                              Utils.FixDbNull<int>(r["ticketid"]),
                              Utils.FixDbNull<string>(r["subject"]),
                              type,
                              Utils.FixDbNull<bool>(r["public"]),
                              false,
                              agentEventDictionary,
                              teamEventDictionary,
                              creator,
                              Utils.FixDbNull<int>(r["reminder"]),
                              Utils.FixDbNull<bool>(r["deleted"]),
                              eventReminders, eventInfo);

            return ev;
        }
        /// <summary>
        /// Repeating counterpart of the regular converter, for rows shaped like GetTicketEvents. It
        /// differs in three ways. Agents and teams come from the Cloned lookups rather than the
        /// shared cached ones. The event type is read by indexing the whole cached type collection.
        /// The repeat columns are parsed into weekdays, week number and weekday before the longer
        /// Event constructor is called.
        /// </summary>
        internal static Event ConvertDataRowToRepeatingEvent(DataRow r, Dictionary<int, EventReminder> eventReminders, List<EventInfo> eventInfo)
        {
            var agents = AgentController.GetClonedCachedAgents();
            Agent creator = null;

            if (int.TryParse(r["createdby"].ToString(), out int creatorid))
                creator = agents[(int)r["createdby"]];

            var type = EventTypeController.GetCachedEventTypes()[Utils.FixDbNull<int>(r["typeid"])];

            var agentEvents = GetEventAgents(Utils.FixDbNull<int>(r["scheduleid"]));
            var agentEventDictionary = new Dictionary<int, EventAgent>();
            foreach (DataRow row in agentEvents.Rows)
            {
                int agentid = (int)row["agentid"];
                var agent = agents[agentid];
                var ea = new EventAgent(agent, Utils.FixDbNull<bool>(row["editAllowed"]));
                agentEventDictionary.Add(agentid, ea);
            }

            //Get all teams
            var teams = TeamController.GetClonedCachedTeams();
            var teamEvents = GetEventTeams(Utils.FixDbNull<int>(r["scheduleid"]));
            var teamEventDictionary = new Dictionary<int, EventTeam>();
            foreach (DataRow row in teamEvents.Rows)
            {
                int teamid = (int)row["teamid"];
                var team = teams[teamid];
                var et = new EventTeam(team, Utils.FixDbNull<bool>(row["editAllowed"]));
                teamEventDictionary.Add(teamid, et);
            }

            //Parse weekdays
            var wdays = new List<DayOfWeek>();
            // weekdays holds one character per day, from Monday at index 0 to Sunday at index 6,
            // and only '1' switches a day on; for example, 1010100 gives Monday, Wednesday and
            // Friday. Each index is read without a length check, so the value must have at least
            // seven characters. This holds for every repeat type, because the parse runs before
            // the type is read.
            if (r["weekdays"].ToString()[0] == '1')
                wdays.Add(DayOfWeek.Monday);
            if (r["weekdays"].ToString()[1] == '1')
                wdays.Add(DayOfWeek.Tuesday);
            if (r["weekdays"].ToString()[2] == '1')
                wdays.Add(DayOfWeek.Wednesday);
            if (r["weekdays"].ToString()[3] == '1')
                wdays.Add(DayOfWeek.Thursday);
            if (r["weekdays"].ToString()[4] == '1')
                wdays.Add(DayOfWeek.Friday);
            if (r["weekdays"].ToString()[5] == '1')
                wdays.Add(DayOfWeek.Saturday);
            if (r["weekdays"].ToString()[6] == '1')
                wdays.Add(DayOfWeek.Sunday);

            var rType = Utils.FixDbNull<Period>(r["repeattype"]);
            //If repeat monthly by day of week
            var weekday = DayOfWeek.Monday;
            int weekNumber = 0;
            // For a monthly rule by weekday, day holds two digits. The first is the week number.
            // The second is cast to DayOfWeek, where 0 is Sunday and 1 Monday through 6 Saturday.
            // For example, 23 gives the second Wednesday. dayofmonth is unboxed directly, so it
            // must not be DBNull when the repeat type is monthly. In every other case weekday
            // stays Monday and weekNumber stays 0.
            if (rType == Period.Monthly && (bool)r["dayofmonth"] == false)
            {
                char c = r["day"].ToString()[1];
                weekday = (DayOfWeek)int.Parse(c.ToString());
                var c2 = r["day"].ToString()[0];
                weekNumber = int.Parse(c2.ToString());
            }

            // The true flag marks the event as repeating. After the creator come, in order: the
            // repeat type, occurrences, ends, the repeat end date, amount, the parsed weekdays,
            // the by-day-of-month flag, day, week number and weekday. Reminder and deleted follow.
            var ev = new Event(Utils.FixDbNull<int>(r["scheduleid"]),
                               Utils.FixDbNull<string>(r["title"]),
                               Utils.FixDbNull<DateTime>(r["date"]),
                               Utils.FixDbNull<DateTime>(r["enddate"]),
                               Utils.FixDbNull<string>(r["description"]),
                               Utils.FixDbNull<bool>(r["allday"]),
                               Utils.FixDbNull<int>(r["ticketid"]),
                               Utils.FixDbNull<string>(r["subject"]),
                               type,
                               Utils.FixDbNull<bool>(r["public"]),
                               true,
                               agentEventDictionary,
                               teamEventDictionary,
                               creator,
                               rType,
                               Utils.FixDbNull<int>(r["occurrences"]),
                               Utils.FixDbNull<int>(r["ends"]),
                               Utils.FixDbNull<DateTime>(r["repeatenddate"]),
                               Utils.FixDbNull<int>(r["amount"]),
                               wdays,
                               Utils.FixDbNull<bool>(r["dayofmonth"]),
                               Utils.FixDbNull<int>(r["day"]),
                               Utils.FixDbNull<int>(weekNumber),
                               Utils.FixDbNull<DayOfWeek>(weekday),
                               Utils.FixDbNull<int>(r["reminder"]),
                               Utils.FixDbNull<bool>(r["deleted"]),
                               eventReminders, eventInfo);
            return ev;
        }

        /// <summary>
        /// Builds a fresh dictionary from every schedule row, whatever its Processed flag, without
        /// reading or writing the cache and without changing any flag. Regular events go in first,
        /// and a repeating event is added only if its id is not present yet. The two queries select
        /// disjoint ids when they run, so that check matters only if a repeat rule is added between
        /// them.
        /// </summary>
        internal static Dictionary<int, Event> ReturnNewDictionary()
        {
            var events = new Dictionary<int, Event>();

            DataTable regularEvents = LoadAllRegularEvents();
            events = ConvertRegularEventsToDictionary(regularEvents);

            DataTable ticketEvents = GetTicketEvents();
            Dictionary<int, Event> repeatingEvents = ConvertTicketEventsToDictionary(ticketEvents);

            foreach (int key in repeatingEvents.Keys)
            {
                if (!events.ContainsKey(key))
                    events.Add(key, repeatingEvents[key]);
            }

            return events;
        }

        /// <summary>
        /// Fetches the reminders and infos for each row, then converts it. If two rows carry the
        /// same EventID, the first is kept and later ones are dropped rather than making Add throw.
        /// </summary>
        internal static Dictionary<int, Event> ConvertRegularEventsToDictionary(DataTable table)
        {
            var events = new Dictionary<int, Event>();
            foreach (DataRow row in table.Rows)
            {
                var eventreminders = EventReminderController.GetRemindersOfEvent((int)row["scheduleid"]);
                var eventinfo = EventReminderController.GetEventInfosOfEvent((int)row["scheduleid"]);
                Event ev = ConvertDataRowToRegularEvent(row, eventreminders, eventinfo);

                if (!events.ContainsKey(ev.EventID))
                    events.Add(ev.EventID, ev);
            }
            return events;
        }

        /// <summary>
        /// Same as ConvertRegularEventsToDictionary, but through the repeating converter. The
        /// first-wins check matters here, because GetTicketEvents returns one row per repeat row,
        /// and an event with several repeat rows would otherwise be added twice.
        /// </summary>
        internal static Dictionary<int, Event> ConvertTicketEventsToDictionary(DataTable table)
        {
            var events = new Dictionary<int, Event>();
            foreach (DataRow row in table.Rows)
            {
                var eventreminders = EventReminderController.GetRemindersOfEvent((int)row["scheduleid"]);
                var eventinfo = EventReminderController.GetEventInfosOfEvent((int)row["scheduleid"]);
                Event ev = ConvertDataRowToRepeatingEvent(row, eventreminders, eventinfo);

                if (!events.ContainsKey(ev.EventID))
                    events.Add(ev.EventID, ev);

            }
            return events;
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Determines whether an event is visible for currently logged in user
        /// </summary>
        /// <param name="ev">The event.</param>
        /// <returns>Whether an event is visible</returns>
        public static bool IsEventVisible(Event ev)
        {
            // An event is visible when the current user meets any of these conditions: created it,
            // is one of its agents, is a member of one of its teams, leads a team that any of its
            // agents belongs to, or leads one of its teams. Only when none of these holds does the
            // public flag decide. The loops do not stop early, so every team of every agent is
            // scanned even after a match. User.Current() must return a user, since its AgentID is
            // read without a check.
            bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
            bool isParticipant = false;
            bool isTeamlead = false;
            bool isEventPublic = ev.IsPublic;

            if (ev.Agents.ContainsKey(User.Current().AgentID))
                isParticipant = true;

            //Check if a team the event is assigned to has this user as member
            foreach (EventTeam et in ev.Teams.Values)
            {
                if (et.Team.Members.ContainsKey(User.Current().AgentID))
                    isParticipant = true;
            }

            //Check if this user is teamlead of one of the participants
            foreach (EventAgent ea in ev.Agents.Values)
                foreach (Team t in ea.Agent.Teams.Values)
                    if (t.Teamleads.ContainsKey(User.Current().AgentID))
                        isTeamlead = true;

            //Check if this user is teamlead of a team the event is assigned to
            foreach (EventTeam et in ev.Teams.Values)
                if (et.Team.Teamleads.ContainsKey(User.Current().AgentID))
                    isTeamlead = true;

            if (isCreator || isParticipant || isTeamlead)
                return true;
            else
                return isEventPublic;
        }
        /// <summary>
        /// True when the current user leads any team that the event's creator belongs to, and false
        /// when there is no creator. GetCachedEvent returns null for an unknown id and ev is used
        /// without a check, so callers must pass an id that exists.
        /// </summary>
        public static bool IsTeamleadOfCreator(int id)
        {
            var ev = GetCachedEvent(id);
            bool isTeamlead = false;
            var creator = ev.Creator;

            if (creator != null)
            {
                var teams = creator.Teams;
                foreach (Team t in teams.Values)
                    if (t.Teamleads.ContainsKey(User.Current().AgentID))
                        isTeamlead = true;
            }
            return isTeamlead;
        }
        /// <summary>
        /// True when the current user leads any team of any agent assigned to the event. Teams
        /// assigned to the event directly are not checked here; IsEventVisible(int) covers that
        /// case itself. As with IsTeamleadOfCreator, the id must resolve to a cached event.
        /// </summary>
        public static bool IsTeamleadOfParticipant(int id)
        {
            var ev = GetCachedEvent(id);
            bool isTeamlead = false;

            foreach (EventAgent ea in ev.Agents.Values)
            {
                var teams = ea.Agent.Teams;
                foreach (Team t in teams.Values)
                    if (t.Teamleads.ContainsKey(User.Current().AgentID))
                        isTeamlead = true;
            }
            return isTeamlead;
        }
        /// <summary>
        /// Determines whether an event is visible for currently logged in user
        /// </summary>
        /// <param name="id">The eventid.</param>
        /// <returns>
        ///   <c>true</c> if [is event visible] [the specified id]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsEventVisible(int id)
        {
            //Check if event exists
            Event ev = GetCachedEvent(id);
            // An id that is not in the cache, even after the reload in GetCachedEvent, is treated
            // as invisible. The rules match IsEventVisible(Event). The case of leading an agent's
            // team comes from IsTeamleadOfParticipant, which looks the event up a second time. The
            // team loop below covers both membership in an assigned team and leading one.
            if (ev != null)
            {
                bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
                bool isParticipant = false;

                bool isTeamlead = IsTeamleadOfParticipant(id);

                bool isEventPublic = ev.IsPublic;

                if (ev.Agents.ContainsKey(User.Current().AgentID))
                    isParticipant = true;

                //Check if a team the event is assigned to has this user as member
                //or if a team the event is assigned to has this user as teamlead
                foreach (EventTeam et in ev.Teams.Values)
                {
                    if (et.Team.Members.ContainsKey(User.Current().AgentID))
                        isParticipant = true;

                    if (et.Team.Teamleads.ContainsKey(User.Current().AgentID))
                        isTeamlead = true;
                }


                if (isCreator || isParticipant || isTeamlead)
                    return true;
                else
                    return isEventPublic;
            }
            else
                return false;
        }

        /// <summary>
        /// Determines whether the event is editable.
        /// </summary>
        /// <param name="ev">The event.</param>
        /// <returns>
        ///   <c>true</c> if the event is editable; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsEventEditable(Event ev)
        {
            // Editing needs two things. The first is the AlterEvents permission. The second is
            // being the creator, an assigned agent whose CanEditEvent is set, or a member of an
            // assigned team whose CanEditEvent is set. A creator without the permission gets
            // false. So does a user with the permission who is only a teamlead or who sees the
            // event only because it is public.
            bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
            bool isParticipant;

            isParticipant = false;
            bool hasPermission = User.Current().IsInRole(Permission.AlterEvents);

            //Check if the current user is a participant and has permission to edit
            foreach (EventAgent ea in ev.Agents.Values)
                if (ea.Agent.AgentID == User.Current().AgentID && ea.CanEditEvent)
                    isParticipant = true;

            //Check if a team the event is assigned to has this user as member
            foreach (EventTeam et in ev.Teams.Values)
                if (et.Team.Members.ContainsKey(User.Current().AgentID) && et.CanEditEvent)
                    isParticipant = true;

            if (isCreator || isParticipant)
                return hasPermission;
            else
                return false;
        }

        /// <summary>
        /// Determines whether the current event is editable.
        /// </summary>
        /// <param name="id">The id of the event.</param>
        /// <returns>A boolean indicating if the current event is editable.</returns>
        public static bool IsEventEditable(int id)
        {
            //Check if event exists
            Event ev = GetCachedEvent(id);
            // Same rules as IsEventEditable(Event); an unknown id gives false.
            if (ev != null)
            {
                bool isCreator = ev.Creator != null ? ev.Creator.AgentID == User.Current().AgentID : false;
                bool isParticipant;

                isParticipant = false;
                bool hasPermission = User.Current().IsInRole(Permission.AlterEvents);

                //Check if the current user is a participant and has permission to edit
                foreach (EventAgent ea in ev.Agents.Values)
                    if (ea.Agent.AgentID == User.Current().AgentID && ea.CanEditEvent)
                        isParticipant = true;

                //Check if a team the event is assigned to has this user as member
                foreach (EventTeam et in ev.Teams.Values)
                    if (et.Team.Members.ContainsKey(User.Current().AgentID) && et.CanEditEvent)
                        isParticipant = true;

                if (isCreator || isParticipant)
                    return hasPermission;
                else
                    return false;
            }
            else
                return false;
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Serializes an event for the calendar by string concatenation instead of a JSON library.
        /// Text values go through JavaScriptStringEncode, which escapes quotes and backslashes but
        /// adds no surrounding quotes, so those quotes are written here. The ticket subject is
        /// filled only when the current user has access to the ticket and is an empty string
        /// otherwise. The ticket id itself is always written, as a quoted string.
        /// </summary>
        internal static string ConvertEventToJson(Event ev, bool isEditable)
        {
            string ticketSubject = "";
            if (TicketController.HasTicketAccess(ev.TicketID))
                ticketSubject = System.Web.HttpUtility.JavaScriptStringEncode(ev.Subject);

            string ids = "";
            string names = "";

            foreach (EventAgent ea in ev.Agents.Values)
            {
                // Inactive agents are left out of both agentids and agents; the teams below are
                // listed without such a filter.
                if (ea.Agent.Active)
                {
                    ids += ea.Agent.AgentID;
                    ids += ",";

                    names += ea.Agent.Name;
                    names += ",";
                }
            }
            // Each id and name is followed by a comma, so Trim strips the trailing one: 3,7,
            // becomes 3,7. With no active agents both strings end up empty.
            ids = ids.Trim(',');
            names = names.Trim(',');

            string tids = "";
            string tnames = "";

            foreach (EventTeam et in ev.Teams.Values)
            {
                tids += et.Team.TeamID;
                tids += ",";

                tnames += et.Team.Name;
                tnames += ",";
            }
            tids = tids.Trim(',');
            tnames = tnames.Trim(',');

            // Booleans are lowercased so that they form valid JSON literals, and editable and
            // canedit both carry isEditable. Start and End use DateTime.ToString() in the current
            // culture's format, so the client must parse that format. string.Join with a single
            // string argument returns that string unchanged. The agent and team lists are each
            // sent as one comma-separated string rather than as an array.
            return @"{
                            ""id"": " + ev.EventID + @",
                            ""title"": """ + System.Web.HttpUtility.JavaScriptStringEncode(ev.Title) + @""",
                            ""start"": """ + System.Web.HttpUtility.JavaScriptStringEncode(ev.Start.ToString()) + @""",
                            ""agentids"": """ + string.Join(",", ids) + @""",
                            ""agents"": """ + System.Web.HttpUtility.JavaScriptStringEncode(string.Join(",", names)) + @""",
                            ""description"": """ + System.Web.HttpUtility.JavaScriptStringEncode(ev.Description) + @""",
                            ""end"": """ + System.Web.HttpUtility.JavaScriptStringEncode(ev.End.ToString()) + @""",
                            ""allDay"": " + ev.IsAllDay.ToString().ToLowerInvariant() + @",
                            ""color"": """ + System.Web.HttpUtility.JavaScriptStringEncode(ev.EventType.Color.Trim()) + @""",
                            ""ticketid"": """ + ev.TicketID + @""",
                            ""subject"": """ + ticketSubject + @""",
                            ""typeid"": " + ev.EventType.EventTypeID + @",
                            ""editable"" : " + isEditable.ToString().ToLowerInvariant() + @",
                            ""canedit"": " + isEditable.ToString().ToLowerInvariant() + @",
                            ""repeat"": " + ev.IsRepeating.ToString().ToLowerInvariant() + @",
                            ""summary"": """ + ev.GetRepeatSummary() + @""",
                            ""teamids"": """ + tids + @""",
                            ""teams"": """ + System.Web.HttpUtility.JavaScriptStringEncode(string.Join(",", tnames)) + @"""}";
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Generate a list of repeating events from a daily repeating event that didn't end yet.
        /// </summary>
        /// <param name="start">Start of the capture period.</param>
        /// <param name="end">End of the capture period.</param>
        /// <param name="cloneEvent">Clone of the event to repeat.</param>
        /// <returns>A list of repeating events.</returns>
        internal static List<Event> GetDailyRepeatingEvents(DateTime start, DateTime end, Event cloneEvent)
        {
            // Walks the occurrences from the event's own start in steps of Amount days. It clones
            // each occurrence that overlaps the window, meaning one that starts before end and
            // ends after start. The repeat end date is exclusive here, and EndType 1 skips that
            // check. Amount must be at least 1, or the loop does not end. Example with no end
            // date: an event from 09:00 to 10:00 on the 1st with Amount 2, and a window from the
            // 4th to the 8th, yields the 5th and the 7th. The 3rd ends before the window starts
            // and the 9th is past its end.
            List<Event> cached = new List<Event>();
            DateTime eventStart = cloneEvent.Start;
            DateTime eventEnd = cloneEvent.End;
            TimeSpan eventLength = cloneEvent.End - cloneEvent.Start;

            while (eventStart < end)
            {
                //Check if event falls between capture period
                if (eventStart < end && eventEnd > start)
                {
                    //Verify repeatdate
                    if (eventStart < cloneEvent.RepeatEndDate || cloneEvent.EndType == 1)
                    {
                        var clone = cloneEvent.Clone();
                        clone.Start = eventStart;
                        clone.End = eventEnd;
                        cached.Add(clone);
                    }
                }
                // The end is rebuilt from the new start plus the original length, so every
                // occurrence keeps the duration of the first.
                eventStart = eventStart.AddDays(cloneEvent.Amount);
                eventEnd = eventStart.Add(eventLength);
            }
            return cached;
        }

        /// <summary>
        /// Generate a list of repeating events from a weekly repeating event that didn't end yet.
        /// </summary>
        /// <param name="start">Start of the capture period.</param>
        /// <param name="end">End of the capture period.</param>
        /// <param name="cloneEvent">Clone of the event to repeat.</param>
        /// <returns>A list of repeating events.</returns>
        internal static List<Event> GetWeeklyRepeatingEvents(DateTime start, DateTime end, Event cloneEvent)
        {
            // Works week by week from the Sunday of the event's start week. Within each week,
            // every day is tested against WeekDays, the window, the repeat end date and the
            // event's own start, so days of the first week that fall before the start are skipped.
            // Example: an event starting on a Wednesday, with WeekDays Monday and Friday and
            // Amount 2, yields that Friday, then the Monday and Friday two weeks later, and so on.
            List<Event> cached = new List<Event>();
            DateTime eventStart = GetFirstDayOfWeek(cloneEvent.Start);
            TimeSpan eventLength = cloneEvent.End - cloneEvent.Start;
            DateTime eventEnd = eventStart.Add(eventLength);

            while (eventStart < end)
            {
                DateTime startOfWeek = eventStart;
                for (int i = 0; i < 7; i++)
                {
                    //Check if event falls between capture period
                    if (cloneEvent.WeekDays.Contains(eventStart.DayOfWeek) && eventStart < end && eventEnd > start)
                    {
                        //Verify repeatdate
                        if (eventStart < cloneEvent.RepeatEndDate || cloneEvent.EndType == 1)
                        {
                            //Skip days before the start of the event
                            if (eventStart >= cloneEvent.Start)
                            {
                                var clone = cloneEvent.Clone();
                                clone.Start = eventStart;
                                clone.End = eventEnd;
                                cached.Add(clone);
                            }
                        }
                    }
                    eventStart = eventStart.AddDays(1);
                    eventEnd = eventStart.Add(eventLength);
                }
                // startOfWeek is already a Sunday, so GetFirstDayOfWeek returns it unchanged.
                // Adding Amount × 7 days lands on the Sunday of the next week that repeats; with
                // Amount 1 that is the following week. Jumping from the saved Sunday rather than
                // from the advanced eventStart keeps the weeks aligned. Amount must be at least 1
                // for the loop to end.
                eventStart = GetFirstDayOfWeek(startOfWeek).AddDays(cloneEvent.Amount * 7);
                eventEnd = eventStart.Add(eventLength);
            }
            return cached;
        }

        /// <summary>
        /// Generate a list of repeating events from a monthly repeating event that didn't end yet.
        /// </summary>
        /// <param name="start">Start of the capture period.</param>
        /// <param name="end">End of the capture period.</param>
        /// <param name="cloneEvent">Clone of the event to repeat.</param>
        /// <returns>A list of repeating events.</returns>
        internal static List<Event> GetMonthlyRepeatingEvents(DateTime start, DateTime end, Event cloneEvent)
        {
            // Expands a rule such as the second Tuesday every Amount months. The first candidate
            // is the matching weekday in the start month; if it falls before the event's start,
            // the first occurrence moves Amount months on. Each later occurrence adds Amount
            // months to the previous one and resolves the weekday again in that month. The day of
            // month therefore changes from month to month, while the time of day is kept.
            var cached = new List<Event>();
            DateTime eventStart, eventEnd;
            TimeSpan eventLength;

            eventLength = cloneEvent.End - cloneEvent.Start;
            DateTime firstOccurance = GetDateFromWeekdayAndNumeric(cloneEvent.Start, cloneEvent.WeekNumber, cloneEvent.Weekday);

            //Make sure the weekday of the first occurance is not smaller than the weekday of the start date of the event
            if (firstOccurance < cloneEvent.Start)
            {
                eventStart = GetDateFromWeekdayAndNumeric(cloneEvent.Start.AddMonths(cloneEvent.Amount), cloneEvent.WeekNumber, cloneEvent.Weekday);
                eventEnd = eventStart.Add(eventLength);
            }
            else if (firstOccurance > cloneEvent.Start)
            {
                eventStart = firstOccurance;
                eventEnd = eventStart.Add(eventLength);
            }
            else
            {
                eventStart = cloneEvent.Start;
                eventEnd = eventStart.Add(eventLength);
            }

            while (eventStart < end)
            {
                if (eventStart < end && eventEnd > start)
                {
                    if (eventStart < cloneEvent.RepeatEndDate || cloneEvent.EndType == 1)
                    {
                        var clone = cloneEvent.Clone();
                        clone.Start = eventStart;
                        clone.End = eventEnd;
                        cached.Add(clone);
                    }
                }
                // AddMonths may clamp the day, for example moving 31 January to the last day of
                // February. GetDateFromWeekdayAndNumeric uses only the year, month and time of its
                // input, so the clamp has no effect on the result.
                eventStart = GetDateFromWeekdayAndNumeric(eventStart.AddMonths(cloneEvent.Amount), cloneEvent.WeekNumber, cloneEvent.Weekday);
                eventEnd = eventStart.Add(eventLength);
            }
            return cached;
        }

        /// <summary>
        /// Expands a rule such as day 15 every Amount months. When the start day is before
        /// DayOfMonth, the first occurrence is in the start month. When it is after, the first
        /// occurrence moves Amount months on. When the two are equal, it is the start itself.
        /// </summary>
        internal static List<Event> GetMonthlyRepeatingEventsByDayOfMonth(DateTime start, DateTime end, Event cloneEvent)
        {
            var cached = new List<Event>();
            DateTime eventStart, eventEnd;
            int days;
            DateTime temp;
            DateTime temp2;
            TimeSpan eventLength;

            eventLength = cloneEvent.End - cloneEvent.Start;
            if (cloneEvent.Start.Day < cloneEvent.DayOfMonth)
            {
                // When the start month is shorter than DayOfMonth, its last day is used, for
                // example the 30th for day 31 in April.
                eventStart = new DateTime(cloneEvent.Start.Year, cloneEvent.Start.Month, Math.Min(cloneEvent.DayOfMonth, DateTime.DaysInMonth(cloneEvent.Start.Year, cloneEvent.Start.Month)), cloneEvent.Start.Hour, cloneEvent.Start.Minute, cloneEvent.Start.Second);
                eventEnd = eventStart.Add(eventLength);
            }
            else if (cloneEvent.Start.Day > cloneEvent.DayOfMonth)
            {
                // Example: a start on the 20th, with DayOfMonth 10 and Amount 1, gives the 10th of
                // the following month as the first occurrence.
                temp2 = cloneEvent.Start.AddMonths(cloneEvent.Amount);
                days = DateTime.DaysInMonth(temp2.Year, temp2.Month);
                if (days >= cloneEvent.DayOfMonth)
                {
                    eventStart = new DateTime(temp2.Year, temp2.Month, cloneEvent.DayOfMonth, temp2.Hour, temp2.Minute, temp2.Second);
                    eventEnd = eventStart.Add(eventLength);
                }
                else
                {
                    eventStart = new DateTime(temp2.Year, temp2.Month, DateTime.DaysInMonth(temp2.Year, temp2.Month), temp2.Hour, temp2.Minute, temp2.Second);
                    eventEnd = eventStart.Add(eventLength);
                }
            }
            else
            {
                eventStart = cloneEvent.Start;
                eventEnd = eventStart.Add(eventLength);
            }

            while (eventStart < end)
            {
                if (eventStart < end && eventEnd > start)
                {
                    if (eventStart < cloneEvent.RepeatEndDate || cloneEvent.EndType == 1)
                    {
                        var clone = cloneEvent.Clone();
                        clone.Start = eventStart;
                        clone.End = eventEnd;
                        cached.Add(clone);
                    }
                }
                // Each step sets the day back to DayOfMonth rather than carrying over a clamped
                // day. With DayOfMonth 31 and Amount 1, starting on 31 January in a leap year, the
                // run is 31 January, 29 February, 31 March. Hour, minute and second are copied
                // across; the DateTime constructor drops any fraction of a second.
                temp = eventStart.AddMonths(cloneEvent.Amount);
                days = DateTime.DaysInMonth(temp.Year, temp.Month);
                if (days >= cloneEvent.DayOfMonth)
                {
                    eventStart = new DateTime(temp.Year, temp.Month, cloneEvent.DayOfMonth, temp.Hour, temp.Minute, temp.Second);
                    eventEnd = eventStart.Add(eventLength);
                }
                else
                {
                    eventStart = new DateTime(temp.Year, temp.Month, DateTime.DaysInMonth(temp.Year, temp.Month), temp.Hour, temp.Minute, temp.Second);
                    eventEnd = eventStart.Add(eventLength);
                }
            }
            return cached;
        }

        /// <summary>
        /// Generate a list of repeating events from a yearly repeating event that didn't end yet.
        /// </summary>
        /// <param name="start">Start of the capture period.</param>
        /// <param name="end">End of the capture period.</param>
        /// <param name="cloneEvent">Clone of the event to repeat.</param>
        /// <returns>A list of repeating events.</returns>
        internal static List<Event> GetYearlyRepeatingEvents(DateTime start, DateTime end, Event cloneEvent)
        {
            // Steps by whole years from the event's own start. AddYears moves 29 February to 28
            // February in a non-leap year. Each step starts from the previous result, so later
            // occurrences stay on 28 February even in leap years.
            List<Event> cached = new List<Event>();
            DateTime eventStart = cloneEvent.Start;
            DateTime eventEnd = cloneEvent.End;
            TimeSpan eventLength = cloneEvent.End - cloneEvent.Start;
            StringBuilder titleExtension = new StringBuilder();

            while (eventStart < end)
            {
                //Check if event falls between capture period
                if (eventStart < end && eventEnd > start)
                {
                    //Verify repeatdate
                    if (eventStart < cloneEvent.RepeatEndDate || cloneEvent.EndType == 1)
                    {
                        var clone = cloneEvent.Clone();
                        clone.Start = eventStart;
                        clone.End = eventEnd;
                        cached.Add(clone);
                    }
                }
                eventStart = eventStart.AddYears(cloneEvent.Amount);
                eventEnd = eventStart.Add(eventLength);
            }
            if (titleExtension.Length != 0)
                titleExtension.Remove(titleExtension.Length - 1, 1);

            return cached;
        }
        #endregion

        #region Internal static Methods
        /// <summary>
        /// Calculate next possible occurrence to repeat
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of next occurrance</returns>
        internal static DateTime? CalculateNextOccurrence(Event e, DateTime? startat)
        {
            // Returns the first occurrence at or after the current time that is also strictly
            // after startat when startat is given; null means there is none. Each repeat type has
            // its own walker, and the monthly ones are split by ByDayOfMonth. Any other repeat
            // type is treated as a single event whose start counts only while it is in the future;
            // startat is not consulted in that case.
            DateTime? nextOccurrence = null;
            switch (e.RepeatType)
            {
                case Period.Daily:
                    nextOccurrence = CalculateNextOccurrenceOfDailyRepeatingEvents(e, startat);
                    break;
                case Period.Weekly:
                    nextOccurrence = CalculateNextOccurrenceOfWeeklyRepeatingEvents(e, startat);
                    break;
                case Period.Monthly:
                    if (e.ByDayOfMonth)
                        nextOccurrence = CalculateNextOccurrenceOfMonthlyRepeatingEventsByDayOfMonth(e, startat);
                    else
                        nextOccurrence = CalculateNextOccurrenceOfMonthlyRepeatingEventsByWeeday(e, startat);
                    break;
                case Period.Yearly:
                    nextOccurrence = CalculateNextOccurrenceOfYearlyRepeatingEvents(e, startat);
                    break;
                default:
                    if (e.Start > DateTime.Now)
                        nextOccurrence = e.Start;
                    break;
            }
            return nextOccurrence;
        }

        /// <summary>
        /// Calculate next occurrence of a daily repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of next occurrance, null if no next occurrance</returns>
        internal static DateTime? CalculateNextOccurrenceOfDailyRepeatingEvents(Event e, DateTime? startat)
        {
            // Walks forward from the first occurrence in steps of Amount days until one qualifies.
            // With EndType 1 the walk has no end date and stops only on a match. Otherwise it also
            // stops once past RepeatEndDate, which counts as inclusive here. Example: a start on
            // the 1st at 09:00, Amount 3, now on the 8th at 12:00 and no startat. The 1st, 4th and
            // 7th are in the past, so the 10th at 09:00 is returned.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && cached == null) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && cached == null)))
            {
                if (eventStart >= DateTime.Now)
                {
                    if (startat == null || eventStart > startat.Value)
                        cached = eventStart;
                }
                eventStart = eventStart.AddDays(e.Amount);
            }
            return cached;
        }

        /// <summary>
        /// Calculate next occurrence of a weekly repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of next occurrance, null if no next occurrance</returns>
        internal static DateTime? CalculateNextOccurrenceOfWeeklyRepeatingEvents(Event e, DateTime? startat)
        {
            // Within each week it tests day by day and returns the first selected weekday that is
            // on or after the event's start, at or after now and, when startat is given, after it.
            DateTime? cached = null;
            // Scanning starts from the Sunday of the start week. A weekly event with no weekdays
            // set has no next occurrence.
            DateTime eventStart = GetFirstDayOfWeek(e.Start);
            while (e.WeekDays.Any() && ((e.EndType == 1 && cached == null) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && cached == null))))
            {
                DateTime startOfWeek = eventStart;
                for (int i = 0; i < 7; i++)
                {
                    if (eventStart >= DateTime.Now)
                    {
                        if (startat == null || eventStart > startat.Value)
                        {
                            if (e.WeekDays.Contains(eventStart.DayOfWeek) && eventStart >= e.Start)
                            {
                                cached = eventStart;
                                // Breaking leaves the day loop with cached set, and the outer
                                // condition then ends the search.
                                break;
                            }
                        }
                    }

                    eventStart = eventStart.AddDays(1);
                    // Once past a fixed repeat end date, the rest of the week is skipped. The
                    // outer condition then fails as well, because the next Sunday is later still.
                    if (e.EndType != 1 && eventStart > e.RepeatEndDate)
                        break;
                }
                // Jumps from the saved Sunday to the Sunday Amount weeks later, skipping the weeks
                // in between.
                eventStart = GetFirstDayOfWeek(startOfWeek).AddDays(e.Amount * 7);
            }
            return cached;
        }

        /// <summary>
        /// Calculate next occurrence of a monthly repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of next occurrance, null if no next occurrance</returns>
        internal static DateTime? CalculateNextOccurrenceOfMonthlyRepeatingEventsByWeeday(Event e, DateTime? startat)
        {
            // GetFirstDateOfDailyRepeatingEvent switches on RepeatType despite its name. For a
            // monthly rule by weekday, it gives the first nth-weekday occurrence on or after the
            // start. Each step then adds Amount months and resolves the nth weekday again, as
            // GetMonthlyRepeatingEvents does.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && cached == null) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && cached == null)))
            {
                if (eventStart >= DateTime.Now)
                {
                    if (startat == null || eventStart > startat.Value)
                        cached = eventStart;
                }

                eventStart = GetDateFromWeekdayAndNumeric(eventStart.AddMonths(e.Amount), e.WeekNumber, e.Weekday);
            }
            return cached;
        }

        internal static DateTime? CalculateNextOccurrenceOfMonthlyRepeatingEventsByDayOfMonth(Event e, DateTime? startat)
        {
            DateTime? cached = null;
            DateTime eventStart = e.Start;
            eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && cached == null) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && cached == null)))
            {
                if (eventStart >= DateTime.Now)
                {
                    if (startat == null || eventStart > startat.Value)
                        cached = eventStart;
                }
                // Same month step as in GetMonthlyRepeatingEventsByDayOfMonth: add Amount months,
                // then use DayOfMonth, or the month's last day when the month is shorter.
                var temp = eventStart.AddMonths(e.Amount);
                int days = DateTime.DaysInMonth((temp.Year), temp.Month);
                if (days >= e.DayOfMonth)
                {
                    eventStart = new DateTime(temp.Year, temp.Month, e.DayOfMonth, temp.Hour, temp.Minute, temp.Second);
                }
                else
                {
                    eventStart = new DateTime(temp.Year, temp.Month, DateTime.DaysInMonth(temp.Year, temp.Month), temp.Hour, temp.Minute, temp.Second);
                }
            }
            return cached;
        }

        /// <summary>
        /// Calculate next occurrence of a yearly repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of next occurrance, null if no next occurrance</returns>
        internal static DateTime? CalculateNextOccurrenceOfYearlyRepeatingEvents(Event e, DateTime? startat)
        {
            // Walks forward by Amount years from the start, with the same 29 February behaviour as
            // GetYearlyRepeatingEvents.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && cached == null) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && cached == null)))
            {
                if (eventStart >= DateTime.Now)
                {
                    if (startat == null || eventStart > startat.Value)
                        cached = eventStart;
                }
                eventStart = eventStart.AddYears(e.Amount);
            }
            return cached;
        }

        /// <summary>
        /// Calculate last occurrence of an event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of last occurrance, null if no last occurrance</returns>
        internal static DateTime? CalculateLastOccurrence(Event e)
        {
            // Returns the latest occurrence that is not after the current time and, for a fixed
            // end, not after RepeatEndDate. The result is null when no occurrence has happened
            // yet. Only the four repeat types have cases, so any other value leaves the result
            // null.
            DateTime? lastoccurrence = null;
            switch (e.RepeatType)
            {
                case Period.Daily:
                    lastoccurrence = CalculateLastOccurrenceOfDailyRepeatingEvents(e);
                    break;
                case Period.Weekly:
                    lastoccurrence = CalculateLastOccurrenceOfWeeklyRepeatingEvents(e);
                    break;
                case Period.Monthly:
                    if (e.ByDayOfMonth)
                        lastoccurrence = CalculateLastOccurrenceOfMonthlyRepeatingEventsByDayOfMonth(e);
                    else
                        lastoccurrence = CalculateLastOccurrenceOfMonthlyRepeatingEventsByWeeday(e);
                    break;
                case Period.Yearly:
                    lastoccurrence = CalculateLastOccurrenceOfYearlyRepeatingEvents(e);
                    break;
            }
            return lastoccurrence;
        }

        /// <summary>
        /// Calculate last occurrence of a daily repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of last occurrance, null if no last occurrance</returns>
        internal static DateTime? CalculateLastOccurrenceOfDailyRepeatingEvents(Event e)
        {
            // Every occurrence that passes the condition overwrites cached, so the value left at
            // the end is the latest one in the past. Example: a start on the 1st, Amount 3, now on
            // the 8th. The 1st, 4th and 7th pass and the 10th does not, so the 7th is returned.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && eventStart <= DateTime.Now) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && eventStart <= DateTime.Now)))
            {
                cached = eventStart;
                eventStart = eventStart.AddDays(e.Amount);
            }
            return cached;
        }

        /// <summary>
        /// Calculate last occurrence of a weekly repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of last occurrance, null if no last occurrance</returns>
        internal static DateTime? CalculateLastOccurrenceOfWeeklyRepeatingEvents(Event e)
        {
            // The outer loop runs while the Sunday of a week is not past now or the end date.
            // Within that week, each selected day on or after the event's start is checked against
            // the same limits again, because later days of the week can pass them. With no
            // weekdays selected, nothing is kept and the result is null.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDayOfWeek(e.Start);
            while ((e.EndType == 1 && eventStart <= DateTime.Now) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && eventStart <= DateTime.Now)))
            {
                DateTime startOfWeek = eventStart;
                for (int i = 0; i < 7; i++)
                {
                    if (e.WeekDays.Contains(eventStart.DayOfWeek) && eventStart >= e.Start)
                        if ((e.EndType == 1 && eventStart <= DateTime.Now) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && eventStart <= DateTime.Now)))
                            cached = eventStart;
                    eventStart = eventStart.AddDays(1);
                }
                eventStart = GetFirstDayOfWeek(startOfWeek).AddDays(e.Amount * 7);
            }
            return cached;
        }

        /// <summary>
        /// Calculate last occurrence of a monthly repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of last occurrance, null if no last occurrance</returns>
        internal static DateTime? CalculateLastOccurrenceOfMonthlyRepeatingEventsByWeeday(Event e)
        {
            // Same pattern as the daily version, with the monthly step that resolves the nth
            // weekday again after adding Amount months.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && eventStart <= DateTime.Now) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && eventStart <= DateTime.Now)))
            {
                cached = eventStart;
                eventStart = GetDateFromWeekdayAndNumeric(eventStart.AddMonths(e.Amount), e.WeekNumber, e.Weekday);
            }
            return cached;
        }

        /// <summary>
        /// Calculate last occurrence of a monthly repeating event by day of Month
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of last occurrance, null if no last occurrance</returns>
        internal static DateTime? CalculateLastOccurrenceOfMonthlyRepeatingEventsByDayOfMonth(Event e)
        {
            // Same pattern as the daily version, with the day-of-month step that falls back to the
            // month's last day when the month is shorter than DayOfMonth.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            DateTime temp;
            while ((e.EndType == 1 && eventStart <= DateTime.Now) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && eventStart <= DateTime.Now)))
            {
                cached = eventStart;
                temp = eventStart.AddMonths(e.Amount);
                int days = DateTime.DaysInMonth((temp.Year), temp.Month);
                if (days >= e.DayOfMonth)
                {
                    eventStart = new DateTime(temp.Year, temp.Month, e.DayOfMonth, temp.Hour, temp.Minute, temp.Second);
                }
                else
                {
                    eventStart = new DateTime(temp.Year, temp.Month, DateTime.DaysInMonth(temp.Year, temp.Month), temp.Hour, temp.Minute, temp.Second);
                }
            }
            return cached;
        }

        /// <summary>
        /// Calculate last occurrence of a yearly repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of last occurrance, null if no last occurrance</returns>
        internal static DateTime? CalculateLastOccurrenceOfYearlyRepeatingEvents(Event e)
        {
            // Same pattern as the daily version, stepping by Amount years.
            DateTime? cached = null;
            DateTime eventStart = GetFirstDateOfDailyRepeatingEvent(e);
            while ((e.EndType == 1 && eventStart <= DateTime.Now) || (e.EndType != 1 && (eventStart <= e.RepeatEndDate && eventStart <= DateTime.Now)))
            {
                cached = eventStart;
                eventStart = eventStart.AddYears(e.Amount);
            }
            return cached;
        }

        /// <summary>
        /// Get first date of a repeating event
        /// </summary>
        /// <param name="e">Event to evaluate</param>
        /// <returns>Date of first occurrence of repeating event</returns>
        internal static DateTime GetFirstDateOfDailyRepeatingEvent(Event e)
        {
            // Returns the first occurrence on or after the event's start for any repeat type;
            // daily, yearly and other types simply return the start. DateTime.MinValue stands for
            // no occurrence. Only the weekly branch returns it, when no weekday is selected or the
            // repeat end date is reached before a match.
            DateTime cachedvalue = DateTime.MinValue;
            switch (e.RepeatType)
            {
                case Period.Daily:
                    cachedvalue = e.Start;
                    break;
                case Period.Weekly:
                    // The scan covers consecutive days, and Amount is not applied. With a start on
                    // a Saturday and only Monday selected, the result is the Monday two days
                    // later, whatever Amount is.
                    DateTime eventStart = GetFirstDayOfWeek(e.Start);
                    // Finds the first selected weekday on or after the start. With no weekdays
                    // set, no date is found.
                    while (cachedvalue == DateTime.MinValue && e.WeekDays.Any() && (e.EndType == 1 || (e.EndType != 1 && eventStart <= e.RepeatEndDate)))
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            if (e.WeekDays.Contains(eventStart.DayOfWeek) && eventStart >= e.Start)
                            {
                                cachedvalue = eventStart;
                                break;
                            }
                            eventStart = eventStart.AddDays(1);
                        }
                    }
                    break;
                case Period.Monthly:
                    if (e.ByDayOfMonth)
                    {
                        DateTime temp2;
                        DateTime start = e.Start;
                        // Same three-way choice as in GetMonthlyRepeatingEventsByDayOfMonth: later
                        // in the start month, Amount months on, or the start itself.
                        if (start.Day < e.DayOfMonth)
                            cachedvalue = new DateTime(e.Start.Year, e.Start.Month, Math.Min(e.DayOfMonth, DateTime.DaysInMonth(e.Start.Year, e.Start.Month)), e.Start.Hour, e.Start.Minute, e.Start.Second);
                        else if (start.Day > e.DayOfMonth)
                        {
                            temp2 = e.Start.AddMonths(e.Amount);
                            int days = DateTime.DaysInMonth(temp2.Year, temp2.Month);
                            if (days >= e.DayOfMonth)
                            {
                                cachedvalue = new DateTime(temp2.Year, temp2.Month, e.DayOfMonth, temp2.Hour, temp2.Minute, temp2.Second);
                            }
                            else
                            {
                                cachedvalue = new DateTime(temp2.Year, temp2.Month, DateTime.DaysInMonth(temp2.Year, temp2.Month), temp2.Hour, temp2.Minute, temp2.Second);
                            }
                        }
                        else
                        {
                            cachedvalue = e.Start;
                        }
                    }
                    else
                    {
                        // Same choice as in GetMonthlyRepeatingEvents between the nth weekday of
                        // the start month and that of the month Amount months later.
                        DateTime firstOccurance = GetDateFromWeekdayAndNumeric(e.Start, e.WeekNumber, e.Weekday);
                        //Make sure the weekday of the first occurance is not smaller than the weekday of the start date of the event
                        if (firstOccurance < e.Start)
                            cachedvalue = GetDateFromWeekdayAndNumeric(e.Start.AddMonths(e.Amount), e.WeekNumber, e.Weekday);
                        else if (firstOccurance > e.Start)
                            cachedvalue = firstOccurance;
                        else
                            cachedvalue = e.Start;
                    }
                    break;
                case Period.Yearly:
                    cachedvalue = e.Start;
                    break;
                default:
                    cachedvalue = e.Start;
                    break;
            }
            return cachedvalue;
        }

        /// <summary>
        /// Gets the first day of week of a date.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>The first date of the week.</returns>
        internal static DateTime GetFirstDayOfWeek(DateTime date)
        {
            // DayOfWeek numbers Sunday as 0, so subtracting that many days gives the Sunday of the
            // same week, with the time of day kept. Example: a Wednesday at 14:00 is day 3 and
            // maps to the Sunday three days earlier at 14:00. A Sunday maps to itself.
            int daysdiff = (int)date.DayOfWeek;
            return date.AddDays(-1 * daysdiff);
        }

        /// <summary>
        /// Finds the nth given weekday in the month of date and keeps the time of day of date. diff
        /// is how many days after the 1st the first such weekday falls, and each further week adds
        /// seven. Example: in a 31-day month starting on a Friday (5), the second Tuesday (2) gives
        /// diff (2 − 5 + 7) % 7 = 4 and day 1 + 4 + 7 = 12. Week 5 gives 33, which is past the
        /// month's end, so one week is taken off, giving 26, the last Tuesday. weeknumber must be 1
        /// to 5; with 0 the day falls below 1 and the constructor throws.
        /// </summary>
        internal static DateTime GetDateFromWeekdayAndNumeric(DateTime date, int weeknumber, DayOfWeek weekday)
        {
            DateTime firstdayofmonth = new DateTime(date.Year, date.Month, 1);
            int diff = ((int)weekday - (int)firstdayofmonth.DayOfWeek + 7) % 7;
            int day = 1 + diff + 7 * (weeknumber - 1);
            if (DateTime.DaysInMonth(date.Year, date.Month) >= day)
                return new DateTime(date.Year, date.Month, day, date.Hour, date.Minute, date.Second);
            else
                return new DateTime(date.Year, date.Month, day - 7, date.Hour, date.Minute, date.Second);
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Gets the schedule repeat summary.
        /// </summary>
        /// <param name="amount">The amount.</param>
        /// <param name="repeattype">The repeattype.</param>
        /// <param name="weekdays">The weekdays.</param>
        /// <param name="dayofmonth">if set to <c>true</c> [dayofmonth].</param>
        /// <param name="day">The day.</param>
        /// <param name="occurrences">The occurrences.</param>
        /// <param name="enddate">The enddate.</param>
        /// <param name="allday">if set to <c>true</c> [allday].</param>
        /// <param name="ends">The ends.</param>
        /// <returns></returns>
        public static string GetScheduleRepeatSummary(int amount, int repeattype, string weekdays, bool dayofmonth, string day, int occurrences, DateTime enddate, bool allday, int ends)
        {
            // Builds a readable summary from the raw database encoding. If the translations return
            // the English keys, one result is "Every 2 weeks on Monday, Wednesday , 5 times".
            // Amount 1 picks a single word per type, and larger amounts give Every N plus the
            // unit. Weekly rules add the selected days in Monday-to-Sunday order, or all days when
            // none or all seven are set. Monthly rules add the ordinal and the weekday, or the day
            // number.
            string title;
            if (amount == 1)
            {
                switch (repeattype)
                {
                    case (int)Period.Weekly:
                        title = Strings.UCaseFirst(Tr.Do("Weekly on")) + ' ';
                        break;
                    case (int)Period.Monthly:
                        title = Strings.UCaseFirst(Tr.Do("Monthly")) + ' ';
                        break;
                    case (int)Period.Yearly:
                        title = Strings.UCaseFirst(Tr.Do("Yearly")) + ' ';
                        break;
                    default:
                        title = Strings.UCaseFirst(Tr.Do("Daily")) + ' ';
                        break;
                }
            }
            else
            {
                title = Strings.UCaseFirst(Tr.Do("Every")) + " " + amount + " ";
                switch (repeattype)
                {
                    case (int)Period.Weekly:
                        title += Tr.Do("weeks on") + " ";
                        break;
                    case (int)Period.Monthly:
                        title += Tr.Do("months");
                        break;
                    case (int)Period.Yearly:
                        title += Tr.Do("years");
                        break;
                    default:
                        title += Tr.Do("days");
                        break;
                }
            }

            if (repeattype == (int)Period.Weekly)
            {
                string weekdayString = "";
                int availabledays = 0;

                // weekdays uses the same seven-character layout as the weekdays column, with
                // Monday at index 0, and must hold at least seven characters.
                if (weekdays[0] == '1')
                {
                    weekdayString += Strings.UCaseFirst(Tr.Do("Monday"));
                    availabledays++;
                }
                if (weekdays[1] == '1')
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Tuesday"));
                    availabledays++;
                }
                if (weekdays[2] == '1')
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Wednesday"));
                    availabledays++;
                }
                if (weekdays[3] == '1')
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Thursday"));
                    availabledays++;
                }
                if (weekdays[4] == '1')
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Friday"));
                    availabledays++;
                }
                if (weekdays[5] == '1')
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Saturday"));
                    availabledays++;
                }
                if (weekdays[6] == '1')
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Sunday"));
                    availabledays++;
                }
                if (weekdayString == "" || availabledays == 7)
                    title += Tr.Do("all days");
                else
                    title += weekdayString + " ";
            }
            else if (repeattype == (int)Period.Monthly)
            {
                if (dayofmonth == false)
                {
                    title += " " + Tr.Do("on the") + " ";
                    // day is the two-character code of a monthly weekday rule. The first character
                    // picks the ordinal: 5 reads as last and any unlisted character as first. The
                    // second picks the weekday: 2 to 7 give Tuesday to Sunday and anything else
                    // gives Monday. For example, 32 reads as the third Tuesday.
                    switch (day[0])
                    {
                        case '2':
                            title += Tr.Do("second");
                            break;
                        case '3':
                            title += Tr.Do("third");
                            break;
                        case '4':
                            title += Tr.Do("fourth");
                            break;
                        case '5':
                            title += Tr.Do("last");
                            break;
                        default:
                            title += Tr.Do("first");
                            break;
                    }
                    title += " ";
                    switch (day[1])
                    {
                        case '2':
                            title += Strings.UCaseFirst(Tr.Do("Tuesday"));
                            break;
                        case '3':
                            title += Strings.UCaseFirst(Tr.Do("Wednesday"));
                            break;
                        case '4':
                            title += Strings.UCaseFirst(Tr.Do("Thursday"));
                            break;
                        case '5':
                            title += Strings.UCaseFirst(Tr.Do("Friday"));
                            break;
                        case '6':
                            title += Strings.UCaseFirst(Tr.Do("Saturday"));
                            break;
                        case '7':
                            title += Strings.UCaseFirst(Tr.Do("Sunday"));
                            break;
                        default:
                            title += Strings.UCaseFirst(Tr.Do("Monday"));
                            break;
                    }
                }
                else
                    title += Tr.Do("on day") + " " + day;
            }

            // ends 2 appends the occurrence count. ends 3 appends the end date, formatted with the
            // user's date format for all-day events and with the date-and-time format otherwise.
            // Any other value, including 1, appends nothing.
            if (ends == 2)
            {
                title += ", " + occurrences + " " + Tr.Do("times");
            }
            else if (ends == 3)
            {
                title += ", " + Tr.Do("until") + " " + enddate.ToString(allday ? User.Current().DateFormat : User.Current().DateFormatTime);
            }
            return title;
        }

        /// <summary>
        /// Typed overload of the summary: the same text, built from an already parsed rule.
        /// Weekdays come from a DayOfWeek list instead of a character string. The week number is an
        /// int, where 5 reads as last. The weekday is a DayOfWeek, where Monday and any unlisted
        /// value give Monday. monthday is printed as given.
        /// </summary>
        public static string GetScheduleRepeatSummary(int amount, Period repeattype, List<System.DayOfWeek> weekdays, bool byDayOfMonth, int weeknumber, DayOfWeek weekday, int monthday, int occurrences, DateTime enddate, bool allday, int ends)
        {
            string title;
            if (amount == 1)
            {
                switch (repeattype)
                {
                    case Period.Weekly:
                        title = Strings.UCaseFirst(Tr.Do("Weekly on")) + ' ';
                        break;
                    case Period.Monthly:
                        title = Strings.UCaseFirst(Tr.Do("Monthly")) + ' ';
                        break;
                    case Period.Yearly:
                        title = Strings.UCaseFirst(Tr.Do("Yearly")) + ' ';
                        break;
                    default:
                        title = Strings.UCaseFirst(Tr.Do("Daily")) + ' ';
                        break;
                }
            }
            else
            {
                title = Strings.UCaseFirst(Tr.Do("Every")) + " " + amount + " ";
                switch (repeattype)
                {
                    case Period.Weekly:
                        title += Tr.Do("weeks on") + " ";
                        break;
                    case Period.Monthly:
                        title += Tr.Do("months");
                        break;
                    case Period.Yearly:
                        title += Tr.Do("years");
                        break;
                    default:
                        title += Tr.Do("days");
                        break;
                }
            }

            if (repeattype == Period.Weekly)
            {
                string weekdayString = "";
                int availabledays = 0;

                if (weekdays.Contains(DayOfWeek.Monday))
                {
                    weekdayString += Strings.UCaseFirst(Tr.Do("Monday"));
                    availabledays++;
                }
                if (weekdays.Contains(DayOfWeek.Tuesday))
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Tuesday"));
                    availabledays++;
                }
                if (weekdays.Contains(DayOfWeek.Wednesday))
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Wednesday"));
                    availabledays++;
                }
                if (weekdays.Contains(DayOfWeek.Thursday))
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Thursday"));
                    availabledays++;
                }
                if (weekdays.Contains(DayOfWeek.Friday))
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Friday"));
                    availabledays++;
                }
                if (weekdays.Contains(DayOfWeek.Saturday))
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Saturday"));
                    availabledays++;
                }
                if (weekdays.Contains(DayOfWeek.Sunday))
                {
                    if (weekdayString != "")
                        weekdayString += ", ";
                    weekdayString += Strings.UCaseFirst(Tr.Do("Sunday"));
                    availabledays++;
                }
                if (weekdayString == "" || availabledays == 7)
                    title += Tr.Do("all days");
                else
                    title += weekdayString + " ";
            }
            else if (repeattype == Period.Monthly)
            {
                if (byDayOfMonth == false)
                {
                    title += " " + Tr.Do("on the") + " ";
                    switch (weeknumber)
                    {
                        case 2:
                            title += Tr.Do("second");
                            break;
                        case 3:
                            title += Tr.Do("third");
                            break;
                        case 4:
                            title += Tr.Do("fourth");
                            break;
                        case 5:
                            title += Tr.Do("last");
                            break;
                        default:
                            title += Tr.Do("first");
                            break;
                    }
                    title += " ";
                    switch (weekday)
                    {
                        case DayOfWeek.Tuesday:
                            title += Strings.UCaseFirst(Tr.Do("Tuesday"));
                            break;
                        case DayOfWeek.Wednesday:
                            title += Strings.UCaseFirst(Tr.Do("Wednesday"));
                            break;
                        case DayOfWeek.Thursday:
                            title += Strings.UCaseFirst(Tr.Do("Thursday"));
                            break;
                        case DayOfWeek.Friday:
                            title += Strings.UCaseFirst(Tr.Do("Friday"));
                            break;
                        case DayOfWeek.Saturday:
                            title += Strings.UCaseFirst(Tr.Do("Saturday"));
                            break;
                        case DayOfWeek.Sunday:
                            title += Strings.UCaseFirst(Tr.Do("Sunday"));
                            break;
                        default:
                            title += Strings.UCaseFirst(Tr.Do("Monday"));
                            break;
                    }
                }
                else
                    title += Tr.Do("on day") + " " + monthday;
            }

            if (ends == 2)
            {
                title += ", " + occurrences + " " + Tr.Do("times");
            }
            else if (ends == 3)
            {
                title += ", " + Tr.Do("until") + " " + enddate.ToString(allday ? User.Current().DateFormat : User.Current().DateFormatTime);
            }
            return title;
        }

        /// <summary>
        /// Writes the new creator to the database, then sets it on the cached Event so that the
        /// visibility and edit checks see it at once. The agent comes from the agent cache. The
        /// event lookup may trigger a reload, and its result is used without a null check, so
        /// eventid must exist.
        /// </summary>
        public static void SetCreator(int eventid, int agentid)
        {
            string query = "UPDATE htblschedule SET createdby = @agentid WHERE scheduleid=@eventid";
            DB.ExecuteNonQuery(query,
               DB.NewDBParameter("@eventid", eventid),
               DB.NewDBParameter("@agentid", agentid));

            var agent = AgentController.GetCachedAgent(agentid);
            var ev = GetCachedEvent(eventid);
            ev.Creator = agent;
        }
        #endregion

        #region Internal Static Methods
        /// <summary>
        /// Loads the unprocessed events into the cache and marks them as processed.
        /// </summary>
        internal static void LoadCachedEvents()
        {
            // Gets the live cached dictionary and writes converted rows straight into it. The
            // indexer replaces an entry with the same id rather than throwing, so loading a row
            // again overwrites the older Event object. Events_lock is taken per row, around the
            // reminder and info queries and the conversion. Readers that take the lock can
            // therefore run between rows but not during one.
            var events = GetCachedEvents();

            var loadedIds = new List<int>();
            DataTable regularEvents = LoadUnprocessedRegularEvents();
            foreach (DataRow row in regularEvents.Rows)
            {
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    var eventreminders = EventReminderController.GetRemindersOfEvent((int)row["scheduleid"]);
                    var eventinfo = EventReminderController.GetEventInfosOfEvent((int)row["scheduleid"]);
                    events[(int)row["scheduleid"]] = ConvertDataRowToRegularEvent(row, eventreminders, eventinfo);
                    loadedIds.Add((int)row["scheduleid"]);
                }
            }

            // Repeating rows are written after regular ones. The two queries select disjoint ids,
            // so this order does not decide which object ends up in the cache.
            DataTable repeatingEvents = LoadUnprocessedRepeatingEvents();
            foreach (DataRow row in repeatingEvents.Rows)
            {
                lock (CacheController.GetFromCache(CacheItem.Events_lock))
                {
                    var eventreminders = EventReminderController.GetRemindersOfEvent((int)row["scheduleid"]);
                    var eventinfo = EventReminderController.GetEventInfosOfEvent((int)row["scheduleid"]);
                    events[(int)row["scheduleid"]] = ConvertDataRowToRepeatingEvent(row, eventreminders, eventinfo);
                    loadedIds.Add((int)row["scheduleid"]);
                }
            }

            // Only the schedule rows loaded above are marked as processed. Rows added after the
            // two reads stay unprocessed and are loaded by a later call.
            MarkLoadedEventsProcessed(loadedIds);
        }

        /// <summary>
        /// The ids are ints, so the joined list holds only digits, minus signs and commas. An empty
        /// list returns early because IN () is not valid SQL. An id that appears twice is harmless
        /// in the IN list.
        /// </summary>
        private static void MarkLoadedEventsProcessed(List<int> ids)
        {
            if (ids.Count == 0)
                return;
            DB.ExecuteNonQuery("UPDATE htblschedule SET processed = 1 WHERE scheduleid IN (" + string.Join(",", ids) + ")");
        }
        #endregion
    }
}
