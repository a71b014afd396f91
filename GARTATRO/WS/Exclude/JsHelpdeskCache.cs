/*
 * Holds one user's helpdesk state for the browser, serialized whole by GetJson: notifications,
 * unassigned tickets, filter-tab counts, mail server rows and event reminders. RefreshCache is the
 * usual entry point. For agents it rebuilds each section in turn under the user's Cache_lock, and
 * each section also takes its own lock (NotificationLock, UnassignedLock, EventLock, the user's
 * TabsLock or Mailservers_lock). Each count property is updated together with its collection under
 * the same lock. Unassigned, EventReminders and Mailservers are replaced by new instances rather
 * than edited in place, while Notifications and Filtertabs are changed in place by the refresh and
 * removal methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlTypes;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using Newtonsoft.Json;

namespace GARTATRO.WS.Exclude
{
    public class JsHelpdeskCache
    {
        /// <summary>
        /// Guards only the swap of Mailservers in SetMailservers.
        /// </summary>
        private object Mailservers_lock;
        public object NotificationLock = new object();
        /// <summary>
        /// Starts at SqlDateTime's minimum, which SQL Server's datetime type can hold, unlike
        /// DateTime.MinValue. It is passed to GetNotifications as the point to fetch from and moves
        /// forward after each refresh.
        /// </summary>
        public DateTime LastNotificationUpdate = (DateTime)SqlDateTime.MinValue;
        public object UnassignedLock = new object();
        public object EventLock = new object();
        /// <summary>
        /// MinValue means the tabs were never counted, which makes the first RefreshCache count
        /// them at once.
        /// </summary>
        public DateTime LastTabsRefresh = DateTime.MinValue;
        /// <summary>
        /// Copied from the user by RefreshCache and used by SetMailservers. While it is still
        /// empty, DateTime.ToString("") uses the general format.
        /// </summary>
        public string DateFormatTime = "";
        public List<EventNotification> EventReminders;

        public JsHelpdeskCache()
        {
            this.Notifications = new Dictionary<int, Models.Notification>();
            this.NotificationCount = 0;
            this.Unassigned = new Dictionary<int, Models.UnassignedNotification>();
            this.Mailservers = new List<string[]>();
            // A fixed early date until RefreshCache stamps the current time.
            this.lastupdate = new DateTime(1910, 1, 1);
            this.Filtertabs = new Dictionary<string, int>();
            this.UnassignedCount = 0;
            this.EventReminders = new List<EventNotification>();
            this.EventCount = 0;
            this.ScanServers = new List<string[]>();
            this.BuildingIndex = false;

            Mailservers_lock = new object();
        }

        public List<string[]> Mailservers { get; set; }
        public Dictionary<int, Models.Notification> Notifications { get; set; }
        public int NotificationCount { get; set; }
        public Dictionary<int, UnassignedNotification> Unassigned { get; set; }
        public int UnassignedCount { get; set; }
        public Dictionary<string, int> Filtertabs { get; set; }
        public DateTime lastupdate { get; set; }
        public int EventCount { get; set; }
        public List<string[]> ScanServers { get; set; }
        public bool BuildingIndex { get; set; }

        /// <summary>
        /// Each section takes Cache_lock on its own, so the lock is released between sections and
        /// other callers can interleave. Any exception is logged and swallowed, and this is still
        /// returned. A failure before the end leaves lastupdate and DateFormatTime at their old
        /// values. For a non-agent user, only those two fields change.
        /// </summary>
        public JsHelpdeskCache RefreshCache(WebUser user, string sessionID, bool skipTabs = false)
        {
            try
            {
                if (user.IsAgent())
                {
                    lock (user.Cache_lock)
                    {
                        RefreshNotifications(user);
                    }
                    lock (user.Cache_lock)
                    {
                        RefreshUnassignedTickets(user);
                    }
                    if (!skipTabs){
                        // Tabs are recounted at most every ten minutes. After a recount at 10:00,
                        // a call at 10:09 skips it and a call at 10:11 runs it. skipTabs bypasses
                        // the recount entirely.
                        if (this.LastTabsRefresh == DateTime.MinValue || DateTime.Now > this.LastTabsRefresh.AddMinutes(10))
                        {
                            lock (user.Cache_lock)
                            {
                                this.RefreshTabs(user, sessionID);
                                this.LastTabsRefresh = DateTime.Now;
                            }
                        }
                    }
                    if (user.IsInRole(Permission.AccessCalendar))
                    {
                        lock (user.Cache_lock)
                        {
                            this.RefreshReminders(user);
                        }
                    }
                }
                lastupdate = DateTime.Now;
                DateFormatTime = user.DateFormatTime;
            }
            catch (Exception e)
            {
                ErrorLogging.LogToFile(e, "Filling user cache failed (JsHelpdeskCache)");
            }

            return this;
        }

        public void ClearNotifications()
        {
            lock (NotificationLock)
            {
                Notifications.Clear();
                NotificationCount = 0;
            }
        }

        /// <summary>
        /// An unknown historyID is ignored, and the count is only recomputed after an actual
        /// removal.
        /// </summary>
        public void RemoveNotification(int historyID)
        {
            lock (NotificationLock)
            {
                if (Notifications.ContainsKey(historyID))
                {
                    Notifications.Remove(historyID);
                    NotificationCount = Notifications.Count;
                }
            }
        }

        public void RemoveEventReminder(int scheduleID)
        {
            lock (EventLock)
            {
                // Builds a new list instead of removing in place, so a reader holding the previous
                // list keeps a consistent copy. Every reminder for that event id is dropped.
                EventReminders = EventReminders.Where(ev => ev.Event.EventID != scheduleID).ToList();
                EventCount = EventReminders.Count;
            }
        }

        public void RemoveEventInfo(int infoid)
        {
            lock (EventLock)
            {
                // Filters by ReminderID, not by event id, so only the entries built from that
                // event info item go.
                EventReminders = EventReminders.Where(ev => ev.ReminderID != infoid).ToList();
                EventCount = EventReminders.Count;
            }
        }

        public void RemoveUnassignedNotification(int ticketID)
        {
            lock (UnassignedLock)
            {
                if (Unassigned.ContainsKey(ticketID))
                {
                    Unassigned.Remove(ticketID);
                    UnassignedCount = Unassigned.Count;
                }
            }
        }

        /// <summary>
        /// Reads under NotificationLock. On no match it returns the default pair's Value, which
        /// is null.
        /// </summary>
        public Notification GetNotificationByTicketid(int ticketid)
        {
            lock (NotificationLock)
            {
                return Notifications.AsEnumerable().FirstOrDefault(noti => noti.Value.TicketID == ticketid).Value;
            }
        }

        /// <summary>
        /// Matches are copied to a list under the lock first, so the dictionary is not modified
        /// while it is being enumerated. Each removal then re-enters the lock through
        /// RemoveNotification. A ticket with several notifications loses all of them.
        /// </summary>
        public void RemoveNotificationByTicketid(int ticketid)
        {
            List<Notification> notis;
            lock (NotificationLock)
            {
                notis = Notifications.AsEnumerable().Where(noti => noti.Value.TicketID == ticketid).Select(noti => noti.Value).ToList();
            }

            foreach (Notification noti in notis)
            {
                RemoveNotification(noti.HistoryID);
            }
        }

        /// <summary>
        /// Fetches only the notifications since the last update. For each one, any existing
        /// notification for the same ticket is removed first, so a ticket keeps just its newest
        /// entry. For example, if notification 10 exists for ticket 5 and notification 12 arrives
        /// for ticket 5 from another user, 10 is replaced by 12. If 12 came from this user, 10 is
        /// removed and nothing is added.
        /// </summary>
        public void RefreshNotifications(WebUser user)
        {
            Dictionary<int, Notification> newnotifications;
            lock (NotificationLock)
            {
                newnotifications = NotificationController.GetNotifications(user, LastNotificationUpdate);
                foreach (var noti in newnotifications)
                {
                    // Runs while NotificationLock is already held. Monitor locks are re-entrant on
                    // the same thread, so the nested lock inside RemoveNotification does not
                    // block.
                    RemoveNotificationByTicketid(noti.Value.TicketID);
                    if (noti.Value.UserID != user.UserID)
                    {
                        Notifications.Add(noti.Key, noti.Value);
                    }
                    // The dictionary is rebuilt newest-first after each incoming notification,
                    // which replaces the Notifications instance every time.
                    Notifications = Notifications.OrderByDescending(x => x.Value.Date).ToDictionary(x => x.Key, x => x.Value);
                }

                NotificationCount = Notifications.Count;
                LastNotificationUpdate = DateTime.Now;
            }
        }

        public void RefreshUnassignedTickets(WebUser user)
        {
            lock (UnassignedLock)
            {
                // Replaces the whole dictionary with a fresh set, so stale tickets disappear
                // without explicit removal.
                Unassigned = UnassignedNotificationController.GetUnassignedNotifications(user);
                UnassignedCount = Unassigned.Count;
            }
        }

        /// <summary>
        /// When the arguments are omitted, it needs a live HttpContext session. It looks up the
        /// user in the cached WebUsers by session id, and that lookup throws if the session is not
        /// cached. Nothing is recounted unless the cached Tabs dictionary has an entry for the
        /// session.
        /// </summary>
        public void RefreshTabs(WebUser user = null, string sessionID = null)
        {
            if (sessionID == null)
            {
                sessionID = HttpContext.Current.Session.SessionID;
            }
            if (user == null)
            {
                user = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[sessionID];
            }
            lock (user.TabsLock)
            {
                if (((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs)).ContainsKey(sessionID))
                {
                    Dictionary<int, DataRow> tabs;
                    if (sessionID != null)
                    {
                        tabs = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[sessionID];
                    }
                    else
                    {
                        tabs = (Dictionary<int, DataRow>)HttpContext.Current.Session["filtertabs"];
                    }
                    // The old counts are kept so search tabs can reuse them after Filtertabs is
                    // cleared below.
                    Dictionary<string, int> backup = new Dictionary<string, int>(this.Filtertabs);
                    this.Filtertabs.Clear();
                    //Update tab amounts
                    foreach (KeyValuePair<int, DataRow> tab in tabs)
                    {
                        JsReturnObject j;
                        // A tab titled "0" always gets a count of 0 without a query.
                        if (tab.Value["title"].ToString() == "0") //is First infotab
                        {
                            j = new JsReturnObject();
                            j.Emsg = "0";
                        }
                        else if ((tab.Value["search"].ToString() != "") &&
                                 (backup.ContainsKey(tab.Key.ToString())) && (backup[tab.Key.ToString()] != 0))
                        {
                            j = new JsReturnObject();
                            j.Emsg = backup[tab.Key.ToString()].ToString();
                        }
                        else if (sessionID != null)
                        {
                            // Counts the tickets for this tab through AllTickets for the given
                            // user and session.
                            j = HelpdeskActions.AllTickets(user, sessionID, tab.Key);
                        }
                        else
                        {
                            j = HelpdeskActions.AllTickets(false, true, tab.Key, true);
                        }

                        int i;
                        // Emsg is read as comma-separated text, and the part before the first
                        // comma is the count, so "42,..." gives 42. A tab whose text does not
                        // parse is left out of Filtertabs.
                        if (int.TryParse(j.Emsg.Split(',')[0], out i))
                        {
                            if (!this.Filtertabs.ContainsKey(tab.Key.ToString()))
                            {
                                this.Filtertabs.Add(tab.Key.ToString(), i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new tab starts at 0, and an existing tab keeps its count. The user and session
        /// defaults work as in RefreshTabs.
        /// </summary>
        public void AddFilterTab(int tabid, WebUser user = null, string sessionID = null)
        {
            if (sessionID == null)
            {
                sessionID = HttpContext.Current.Session.SessionID;
            }
            if (user == null)
            {
                user = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[sessionID];
            }
            lock (user.TabsLock)
            {
                if (!Filtertabs.ContainsKey(tabid.ToString()))
                {
                    Filtertabs.Add(tabid.ToString(), 0);
                }
            }
        }

        /// <summary>
        /// Only updates tabs already present, so a tab must be added with AddFilterTab before its
        /// amount can be set. Unknown ids are ignored.
        /// </summary>
        public void SetFilterAmount(int tabid, int amount, WebUser user = null, string sessionID = null)
        {
            if (sessionID == null)
            {
                sessionID = HttpContext.Current.Session.SessionID;
            }
            if (user == null)
            {
                user = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[sessionID];
            }
            lock (user.TabsLock)
            {
                if (Filtertabs.ContainsKey(tabid.ToString()))
                {
                    Filtertabs[tabid.ToString()] = amount;
                }
            }
        }

        /// <summary>
        /// Each row must have at least seven entries. The seventh is a comma-separated year, month,
        /// day, hour and minute, which becomes a date with zero seconds formatted with
        /// DateFormatTime. With fewer than five parts it becomes "". A non-numeric part makes
        /// int.Parse throw before the assignment, so Mailservers keeps its old list.
        /// </summary>
        public void SetMailservers(List<string[]> ms)
        {
            lock (Mailservers_lock)
            {
                List<string[]> dates = new List<string[]>();
                foreach (string[] sa in ms)
                {
                    string[] parts = sa[6].Split(',');
                    dates.Add(new string[] { sa[0], sa[1], sa[2], sa[3], sa[4], sa[5], parts.Length > 4 ? (new DateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[4]), 0)).ToString(DateFormatTime) : "" });
                }

                this.Mailservers = dates;
            }
        }

        /// <summary>
        /// Builds a fresh reminder list from a cloned copy of the cached events outside any lock,
        /// then swaps it in under EventLock. Reminders only apply to events where the agent is
        /// listed directly or through a team member list, which are not deleted and whose
        /// ReminderTime is not -1. Event info notices are checked for every event, subject to their
        /// own membership test. For a one-off event, an unsnoozed reminder opens ReminderTime
        /// minutes before Start: with Start at 15:00 and a ReminderTime of 30, it shows from 14:30.
        /// A start in the future gives negative Days, so the 14-day test passes.
        /// </summary>
        public void RefreshReminders(WebUser user)
        {
            var events = EventController.GetClonedCachedEvents();
            List<EventNotification> reminders = new List<EventNotification>();
            foreach (Event ev in events.Values)
            {
                bool team = false;

                foreach (EventTeam et in ev.Teams.Values)
                {
                    if (et.Team.Members.ContainsKey(user.AgentID))
                    {
                        team = true;
                    }
                }

                if (ev.Agents.ContainsKey(user.AgentID) || team)
                {
                    if (!ev.Deleted)
                    {
                        //Show due events that have reminders set up
                        EventReminder ereminder;
                        // An agent without a reminder record is handled like one with an
                        // unsnoozed, undismissed record.
                        if (ev.ReminderPerAgent.ContainsKey(user.AgentID))
                        {
                            ereminder = ev.ReminderPerAgent[user.AgentID];
                        }
                        else
                        {
                            ereminder = null;
                        }
                        if (ev.ReminderTime != -1)
                        {
                            if (!ev.IsRepeating)
                            {
                                var dueString = EventReminderController.CreateDueString(ev.Start);
                                if (ereminder != null)
                                {
                                    if (!ereminder.Dismissed)
                                    {
                                        // A set NextReminder is a snooze time. The reminder
                                        // reappears once that time passes, for up to 14 days after
                                        // it.
                                        if (ereminder.NextReminder != DateTime.MinValue)
                                        {
                                            if (ereminder.NextReminder <= DateTime.Now && (DateTime.Now - ereminder.NextReminder).Days < 14)
                                            {
                                                reminders.Add(new EventNotification(ev, EventInfoType.Reminder, ev.Start, dueString));
                                            }
                                        }
                                        else if (ev.Start.AddMinutes(-ev.ReminderTime) <= DateTime.Now && (DateTime.Now - ev.Start).Days < 14)
                                        {
                                            // Keeps the list to one Reminder entry per event.
                                            EventNotification existing = reminders.SingleOrDefault(rem => rem.Event.EventID == ev.EventID);
                                            if (existing == null)
                                            {
                                                reminders.Add(new EventNotification(ev, EventInfoType.Reminder, ev.Start, dueString));
                                            }
                                        }
                                    }
                                }
                                else if (ev.Start.AddMinutes(-ev.ReminderTime) <= DateTime.Now && (DateTime.Now - ev.Start).Days < 14)
                                {
                                    reminders.Add(new EventNotification(ev, EventInfoType.Reminder, ev.Start, dueString));
                                }
                            }
                            else if (ereminder != null && ereminder.NextReminder != DateTime.MinValue)
                            {
                                //Check if a reminder is scheduled for the next occurence of this event, and if so show it.
                                DateTime showReminderForOccurence = DateTime.MinValue;
                                DateTime occurenceToShow = EventController.CalculateNextOccurrence(ev, null) ?? DateTime.MaxValue;
                                DateTime previousOccurence = EventController.CalculateLastOccurrence(ev) ?? DateTime.MinValue;
                                if (occurenceToShow != DateTime.MaxValue && occurenceToShow.AddMinutes(-ev.ReminderTime) <= DateTime.Now)
                                {
                                    if ((ereminder.NextReminder <= occurenceToShow && ereminder.NextReminder >= occurenceToShow.AddMinutes(-ev.ReminderTime) && ereminder.NextReminder <= DateTime.Now) || // Occcurence is due, and our scheduled reminder time is due.
                                            (ereminder.NextReminder < occurenceToShow.AddMinutes(-ev.ReminderTime) && DateTime.Now >= occurenceToShow.AddMinutes(-ev.ReminderTime)) ||
                                            // The reminder time has passed while the page was loaded, show the reminder.
                                            (previousOccurence != DateTime.MinValue && ereminder.NextReminder < previousOccurence.AddMinutes(-ev.ReminderTime)))
                                        // The reminder time for the previous event was missed while the page was loaded, show it now instead.
                                        {
                                            showReminderForOccurence = occurenceToShow;
                                        }
                                }
                                else if (ereminder.NextReminder < DateTime.Now && previousOccurence != DateTime.MinValue)
                                {
                                    // If the reminder was due within the previous occurence show it
                                    if (ev.ReminderTime < 0 || ereminder.NextReminder < occurenceToShow.AddMinutes(-ev.ReminderTime))
                                    {
                                        // A missed occurrence is shown for 14 days. After that,
                                        // DismissReminder is called, which persists the dismissal,
                                        // so later refreshes skip it.
                                        if (DateTime.Now - previousOccurence < TimeSpan.FromDays(14))
                                        {
                                            showReminderForOccurence = previousOccurence;
                                        }
                                        else
                                        {
                                            EventReminderController.DismissReminder(ev.EventID, user.AgentID, user);
                                        }
                                    }
                                }
                                if (showReminderForOccurence != DateTime.MinValue)
                                {
                                    var dueString = EventReminderController.CreateDueString(showReminderForOccurence);
                                    reminders.Add(new EventNotification(ev, EventInfoType.Reminder, showReminderForOccurence, dueString));
                                }
                            }
                            else
                            {
                                //Check if a reminder is scheduled for the next occurence of this event, and if so show it.
                                DateTime showReminderForOccurence = DateTime.MinValue;
                                DateTime occurenceToShow = EventController.CalculateNextOccurrence(ev, null) ?? DateTime.MaxValue;
                                DateTime previousOccurence = EventController.CalculateLastOccurrence(ev) ?? DateTime.MinValue;
                                // The event repeats with no snooze time. It shows the next
                                // occurrence once its window has opened (strictly before now),
                                // otherwise the previous occurrence within 14 days, otherwise the
                                // original Start.
                                if (occurenceToShow != DateTime.MaxValue && occurenceToShow.AddMinutes(-ev.ReminderTime) < DateTime.Now)
                                {
                                    showReminderForOccurence = occurenceToShow;
                                }
                                else if (previousOccurence != DateTime.MinValue)
                                {
                                    if (DateTime.Now - previousOccurence < TimeSpan.FromDays(14))
                                    {
                                        showReminderForOccurence = previousOccurence;
                                    }
                                    else
                                    {
                                        EventReminderController.DismissReminder(ev.EventID, user.AgentID, user);
                                    }
                                }
                                else if (ev.Start.AddMinutes(-ev.ReminderTime) < DateTime.Now)
                                {
                                    if (DateTime.Now - ev.Start < TimeSpan.FromDays(14))
                                    {
                                        if (DateTime.Now - previousOccurence < TimeSpan.FromDays(14))
                                        {
                                            showReminderForOccurence = ev.Start;
                                        }
                                        else
                                        {
                                            EventReminderController.DismissReminder(ev.EventID, user.AgentID, user);
                                        }
                                    }
                                }
                                if (showReminderForOccurence != DateTime.MinValue)
                                {
                                    var dueString = EventReminderController.CreateDueString(showReminderForOccurence);
                                    reminders.Add(new EventNotification(ev, EventInfoType.Reminder, showReminderForOccurence, dueString));
                                }
                            }
                        }
                    }
                }

                // Add events that the agent has state changes for in the last 14 days.
                foreach (EventInfo eventInfo in ev.EventInfo)
                {
                    // This branch runs for every event, even deleted ones or ones the agent is not
                    // on. The agent's own changes and entries 14 or more days old are skipped.
                    if (eventInfo.UserID != user.UserID)
                    { 
                        if ((DateTime.Now - eventInfo.Date).Days < 14)
                        {
                            // A removal notice passes regardless of membership, since the removed
                            // agent is no longer on the event.
                            if (ev.Agents.ContainsKey(user.AgentID) || team || (ev.Creator != null && ev.Creator.AgentID == user.AgentID) ||
                                (eventInfo.Type == EventInfoType.RemovedFromEvent))
                            {
                                // Added and removed notices reach only the agent they name, and an
                                // AgentID of 0 matches nobody. Other notice types reach every
                                // qualifying agent.
                                if (!(eventInfo.Type == EventInfoType.AddedToEvent || eventInfo.Type == EventInfoType.RemovedFromEvent) ||
                                    (eventInfo.Agent.AgentID != 0 && eventInfo.Agent.AgentID == user.AgentID))
                                {
                                    //Add the message only if this agent hasnt acknowledged it yet
                                    var dt = DB.ExecuteDataset("SELECT * FROM htbleventinfochecks WHERE infoid = @infoid AND agentid = @agentid", true, DB.NewDBParameter("@infoid", eventInfo.InfoID), DB.NewDBParameter("@agentid", user.AgentID));
                                    var acked = dt.Rows.Count > 0;
                                    if (!acked)
                                    {
                                        // Notices for one event are merged into a single
                                        // non-Reminder entry by adding their types. Reminder
                                        // entries for the same event stay separate.
                                        EventNotification existingreminder = reminders.SingleOrDefault(reminder => reminder.Event.EventID == eventInfo.EventID && !(reminder.ReminderTypes.Contains(EventInfoType.Reminder)));
                                        if (existingreminder == null)
                                        {
                                            reminders.Add(EventReminderController.CreatEventInfoNotification(eventInfo));
                                        }
                                        else
                                        {
                                            if (!existingreminder.ReminderTypes.Contains(eventInfo.Type))
                                            {
                                                existingreminder.ReminderTypes.Add(eventInfo.Type);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            lock (EventLock)
            {
                EventReminders = reminders;
                EventCount = EventReminders.Count;
            }
        }

        /// <summary>
        /// Json.NET writes the public properties and fields, including the counts and collections.
        /// It honours the ShouldSerialize methods below.
        /// </summary>
        public string GetJson()
        {
            return JsonConvert.SerializeObject(this);
        }
        #region JsonIgnore

        /// <summary>
        /// Json.NET calls a public bool method named ShouldSerialize plus a member name to decide
        /// whether to write that member. Returning false keeps the lock objects out of the JSON.
        /// </summary>
        public bool ShouldSerializeMailservers_lock()
        {
            return false;
        }

        public bool ShouldSerializeNotificationLock()
        {
            return false;
        }

        public bool ShouldSerializeUnassignedLock()
        {
            return false;
        }
        #endregion
    }
}
