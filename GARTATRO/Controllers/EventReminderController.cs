/*
 * Reads and writes per-agent event reminders and event info notices in the htbleventreminders,
 * htblscheduleinfo and htbleventinfochecks tables. It keeps cached Event objects and the user's
 * cache in step with those writes. Dismiss and snooze first look up the agent's reminder row for
 * the event, then insert or update it, then patch the cached Event's ReminderPerAgent entry, and
 * last remove the reminder from the user cache under its lock. GetRemindersOfEvent and
 * GetEventInfosOfEvent build the per-event reminder map and info list through the two private row
 * parsers. CreateDueString turns a reminder time into text relative to now.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    public class EventReminderController
    {
        /// <summary>
        /// Builds an EventReminder from a htbleventreminders row. A null NextReminder becomes
        /// DateTime.MinValue, the same "no next reminder" value used when dismissing a
        /// non-repeating event. Checked becomes the dismissed flag through Utils.FixDbNull.
        /// </summary>
        private static EventReminder ParseFromDataRow(DataRow dr)
        {
            int eventReminderId = (int)dr["EventReminderID"];
            var agent = AgentController.GetCachedAgent((int)dr["AgentID"]);
            var nextReminder = dr["NextReminder"] != DBNull.Value ? (DateTime)dr["NextReminder"] : DateTime.MinValue;
            var dismissed = Utils.FixDbNull<bool>(dr["Checked"]);
            return new EventReminder(
                eventReminderId,
                agent,
                nextReminder,
                dismissed
            );
        }

        /// <summary>
        /// Builds an EventInfo from a htblscheduleinfo row. Only agentid and title go through
        /// Utils.FixDbNull; infoid, infoType, userid, datechanged and scheduleid are cast directly,
        /// so a null in any of them throws.
        /// </summary>
        private static EventInfo ParseEventNotificationFromDataRow(DataRow dr)
        {
            int infoid = (int)dr["infoid"];
            var agent = AgentController.GetCachedAgent(Utils.FixDbNull<int>(dr["agentid"]));
            EventInfoType type = (EventInfoType)dr["infoType"];
            var title = Utils.FixDbNull<String>(dr["title"]);
            int userid = (int)dr["userid"];
            DateTime date = (DateTime)dr["datechanged"];
            int eventid = (int)dr["scheduleid"];

            EventInfo evintnoti = new EventInfo(infoid, type, eventid, userid, title, date, agent);
            return evintnoti;
        }

        /// <summary>
        /// Wraps one EventInfo in an EventNotification whose type list holds only that info's type.
        /// The client comes from the cache by UserID and the event by EventID.
        /// </summary>
        public static EventNotification CreatEventInfoNotification(EventInfo info)
        {
            Client client = ClientController.GetCachedClient(info.UserID);
            Models.Event evnt = EventController.GetCachedEvent(info.EventID);
            int id = info.InfoID;
            Models.Event e = evnt;
            List<EventInfoType> l = new List<EventInfoType>();
            l.Add(info.Type);
            DateTime date = info.Date;
            return new EventNotification(id, e, l, client, date);
        }

        /// <summary>
        /// Marks the agent's reminder for event id as checked. For a repeating event it also stores
        /// when the reminder should fire for a later occurrence. No database write and no cache
        /// change happen when the event is not cached or the user has no cache.
        /// </summary>
        public static void DismissReminder(int id, int agentid, WebUser user = null)
        {
            if (user == null)
            {
                // With no user given, the current user's cache is the one updated at the end.
                user = User.Current();
            }
            /*update reminder*/
            string queryBuilder = @"SELECT * FROM htbleventreminders WHERE htbleventreminders.eventid = @eventid AND htbleventreminders.agentid=@agentid";

            // Whether this returns a row decides between INSERT and UPDATE below.
            var datatable = DB.ExecuteDataset(queryBuilder, new IDbDataParameter[]
			{
			    DB.NewDBParameter("@eventid", id),
                DB.NewDBParameter("@agentid",  agentid)
			});

            Event ev = EventController.GetCachedEvent(id);
            if (ev != null && user.Cache != null)
            {
                //Add a Date to the event reminder if needed
                if (ev.IsRepeating)
                {

                    // A null occurrence is mapped to SqlDateTime.MaxValue, which serves in this
                    // block as the "no further occurrence" marker and is also what gets stored,
                    // since it is the latest value a SQL Server datetime column accepts.
                    DateTime nextRepetition = EventController.CalculateNextOccurrence(ev, null) ?? SqlDateTime.MaxValue.Value;
                    DateTime nextReminder = SqlDateTime.MaxValue.Value;
                    // The occurrence is kept only if its reminder moment, the occurrence minus
                    // ReminderTime minutes, is still ahead. Example: occurrence 10:00,
                    // ReminderTime 15, now 09:30; 09:45 is ahead, so 10:00 is kept.
                    if (nextRepetition != SqlDateTime.MaxValue.Value && nextRepetition.AddMinutes(-ev.ReminderTime) > DateTime.Now)
                    {
                        nextReminder = nextRepetition;
                    }
                    else
                    {
                        // The reminder moment has already passed, so the occurrence after
                        // nextRepetition is taken instead. If the moment equals DateTime.Now
                        // exactly, neither branch runs and the marker stays.
                        if (nextRepetition != SqlDateTime.MaxValue.Value && nextRepetition.AddMinutes(-ev.ReminderTime) < DateTime.Now)
                        {
                            nextReminder = EventController.CalculateNextOccurrence(ev, nextRepetition) ?? SqlDateTime.MaxValue.Value;
                        }
                    }

                    // Turns the chosen occurrence into the reminder time; in the example above
                    // 10:00 becomes 09:45, while the marker passes through unchanged.
                    nextReminder = nextReminder != SqlDateTime.MaxValue.Value ? nextReminder.AddMinutes(-ev.ReminderTime) : SqlDateTime.MaxValue.Value;

                    if (datatable.Rows.Count == 0)
                    {
                        string Insert = @"INSERT htbleventreminders (AgentID, EventID, Checked, NextReminder) VALUES (@agentid, @eventid, 1, @NextReminder)";
                        int newid;
                        DB.ExecuteInsert(Insert, out newid, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid",  agentid),
                            DB.NewDBParameter("@NextReminder",  nextReminder),
                        });

                        var agent = AgentController.GetCachedAgent(agentid);
                        var reminder = new EventReminder(newid, agent, nextReminder, true);
                        // The indexer adds or replaces the cached entry for this agent.
                        ev.ReminderPerAgent[agentid] = reminder;
                    }
                    else
                    {
                        string Update = @"UPDATE htbleventreminders SET checked=1, NextReminder=@NextReminder WHERE eventid = @eventid AND agentid=@agentid";
                        DB.ExecuteNonQuery(Update, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid",  agentid),
                            DB.NewDBParameter("@NextReminder",  nextReminder),
                        });

                        // Only an existing, non-null cached entry is patched; a missing one is not
                        // created here.
                        if (ev.ReminderPerAgent.ContainsKey(agentid) && ev.ReminderPerAgent[agentid] != null)
                        {
                            ev.ReminderPerAgent[agentid].Dismissed = true;
                            ev.ReminderPerAgent[agentid].NextReminder = nextReminder;
                        }
                    }
                }
                else
                {
                    // A non-repeating event stores no NextReminder, and a new cached reminder gets
                    // DateTime.MinValue.
                    if (datatable.Rows.Count == 0)
                    {
                        string Insert = @"INSERT htbleventreminders (AgentID, EventID, Checked) VALUES (@agentid, @eventid, 1)";
                        int newid;
                        DB.ExecuteInsert(Insert, out newid, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid",  agentid)
                        });

                        var agent = AgentController.GetCachedAgent(agentid);
                        var reminder = new EventReminder(newid, agent, DateTime.MinValue, true);
                        ev.ReminderPerAgent[agentid] = reminder;
                    }
                    else
                    {
                        string Update = @"UPDATE htbleventreminders SET checked=1 WHERE eventid = @eventid AND agentid=@agentid";
                        DB.ExecuteNonQuery(Update, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@eventid", id),
                            DB.NewDBParameter("@agentid",  agentid)
                        });
                        if (ev.ReminderPerAgent.ContainsKey(agentid) && ev.ReminderPerAgent[agentid] != null)
                        {
                            ev.ReminderPerAgent[agentid].Dismissed = true;
                        }
                    }
                }
                // Runs after either branch, so the dismissed reminder leaves the user cache in all
                // cases that reach here.
                lock (user.Cache_lock)
                {
                    user.Cache.RemoveEventReminder(id);
                }
            }
        }

        /// <summary>
        /// Sets when the agent's reminder for event id fires next. A positive snoozeDuration gives
        /// now plus that many minutes; zero or less gives the event's next occurrence shifted by
        /// snoozeDuration. A missing row is inserted unchecked. When the time comes out as
        /// DateTime.MinValue nothing is written, but the reminder is still removed from the current
        /// user's cache.
        /// </summary>
        public static void SnoozeReminder(int id, int agentid, int snoozeDuration)
        {
            // update reminder
            string queryBuilder = @"SELECT * FROM htbleventreminders WHERE eventid = @eventid AND agentid=@agentid";

            var datatable = DB.ExecuteDataset(queryBuilder, new IDbDataParameter[]
			{
			    DB.NewDBParameter("@eventid", id),
                DB.NewDBParameter("@agentid",  agentid)
			});
            bool existing = datatable.Rows.Count > 0;

            // ev is null for an uncached event id; the reminder dictionary is then left alone.
            Event ev = EventController.GetCachedEvent(id);
            // DateTime.MinValue means "nothing to store" for the check below.
            DateTime nextreminder = DateTime.MinValue;

            if (snoozeDuration > 0) // add snooze duration to the current time
            {
                // Example: snoozeDuration 10 at 14:00 gives 14:10.
                nextreminder = DateTime.Now.AddMinutes(snoozeDuration);
            }
            else // dismismed snoozing so reset to the next event
            {
                // A null occurrence becomes MinValue, which skips every write below.
                nextreminder = EventController.CalculateNextOccurrence(ev, null) ?? DateTime.MinValue;
                if (nextreminder != DateTime.MinValue)
                {
                    // A negative duration moves the time before the occurrence: -15 with an
                    // occurrence at 10:00 gives 09:45.
                    nextreminder = nextreminder.AddMinutes(snoozeDuration); // snooze durarion is 0 if this is not snoozed
                }
            }

            if (nextreminder != DateTime.MinValue)
            {
                if (existing)
                {
                    string Update = @"UPDATE htbleventreminders SET NextReminder=@nextReminder WHERE eventid = @eventid AND agentid=@agentid";
                    DB.ExecuteNonQuery(Update, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@eventid", id),
                        DB.NewDBParameter("@agentid",  agentid),
                        DB.NewDBParameter("@nextReminder", nextreminder)
                    });
                    // As in DismissReminder, only an existing cached entry is patched.
                    if (ev != null && ev.ReminderPerAgent.ContainsKey(agentid) && ev.ReminderPerAgent[agentid] != null)
                    {
                        ev.ReminderPerAgent[agentid].NextReminder = nextreminder;
                    }
                }
                else
                {
                    // Checked is 0 so the snoozed reminder stays active.
                    string Insert = @"INSERT htbleventreminders (AgentID, EventID, Checked, NextReminder) VALUES (@agentid, @eventid, 0, @nextReminder)";
                    int newid;
                    DB.ExecuteInsert(Insert, out newid, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@eventid", id),
                        DB.NewDBParameter("@agentid",  agentid),
                        DB.NewDBParameter("@nextReminder", nextreminder)
                    });

                    var agent = AgentController.GetCachedAgent(agentid);
                    var reminder = new EventReminder(newid, agent, nextreminder, false);
                    if (ev != null)
                    {
                        ev.ReminderPerAgent[agentid] = reminder;
                    }
                }
            }

            // Uses User.Current(), not a passed-in user, and runs whether or not anything was
            // written.
            lock (User.Current().Cache_lock)
            {
                User.Current().Cache.RemoveEventReminder(id);
            }
        }

        /// <summary>
        /// For each info row of the schedule, records a check row for the agent and drops that info
        /// from the current user's cache.
        /// </summary>
        public static void DismissEventInfo(int scheduleid, int agentid)
        {
            string queryBuilder = @"SELECT * FROM htblscheduleinfo WHERE scheduleid=@scheduleid";

            var datatable = DB.ExecuteDataset(queryBuilder, new IDbDataParameter[]
			{
			    DB.NewDBParameter("@scheduleid", scheduleid),
                 DB.NewDBParameter("@agentid",  agentid)
			});

            foreach (DataRow dr in datatable.Rows)
            {
                // can not delete because there must be a check for the reset to be effective for all the users
                string insert = @"INSERT htbleventinfochecks (AgentID, InfoID) VALUES (@agentid, @infoid)";
                DB.ExecuteNonQuery(insert, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@infoid", dr["infoid"]),
                        DB.NewDBParameter("@agentid" , agentid)
                    });

                lock (User.Current().Cache_lock)
                {
                    User.Current().Cache.RemoveEventInfo((int)dr["infoid"]);
                }

            }
        }

        /// <summary>
        /// Describes the gap between nextReminder and now in days, hours and minutes. Example: 1
        /// day 2 hours 5 minutes ahead gives "Due in 1 days, 2 hours, 5 minutes"; 3 minutes past
        /// gives "3 minutes overdue". Seconds are dropped, so 30 seconds ahead gives "Due in 0
        /// minutes".
        /// </summary>
        public static string CreateDueString(DateTime nextReminder)
        {
            string timestring = "";
            TimeSpan next = nextReminder - DateTime.Now;
            // Components are made positive because a negative TimeSpan has negative parts. The
            // largest non-zero unit decides where the text starts, and every smaller unit down to
            // minutes follows.
            if (Math.Abs(next.Days) > 0)
            {
                timestring = Math.Abs(next.Days) + " days, " + Math.Abs(next.Hours) + " hours, " + Math.Abs(next.Minutes) + " minutes";
            }
            else if (Math.Abs(next.Hours) > 0)
            {
                timestring = Math.Abs(next.Hours) + " hours, " + Math.Abs(next.Minutes) + " minutes";
            }
            else
            {
                timestring = Math.Abs(next.Minutes) + " minutes";
            }

            if (next < TimeSpan.Zero)
            {
                timestring += " overdue";
            }
            else
            {
                timestring = "Due in " + timestring;
            }

            return timestring;
        }

        /// <summary>
        /// Runs one query per cached agent, so every cached agent gets a key: its reminder when a
        /// row exists, otherwise null. When several rows match, only the first is used.
        /// </summary>
        internal static Dictionary<int, EventReminder> GetRemindersOfEvent(int eventid)
        {
            var retDict = new Dictionary<int, EventReminder>();

            var allagents = AgentController.GetCachedAgents().Values.ToList();

            foreach (Agent agent in allagents)
            {
                var selectQuery = @"SELECT * FROM htbleventreminders WHERE agentid = @agentid AND eventid=@eventid";
                var datatable = DB.ExecuteDataset(selectQuery, true, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@agentid", agent.AgentID),
                        DB.NewDBParameter("@eventid", eventid)
                    });

                if (datatable.Rows.Count > 0)
                {
                    var reminder = ParseFromDataRow(datatable.AsEnumerable().First());
                    retDict.Add(agent.AgentID, reminder);
                }
                else
                {
                    retDict.Add(agent.AgentID, null);
                }
            }

            return retDict;
        }

        /// <summary>
        /// Returns every info row of the event, including ones agents have already dismissed
        /// through htbleventinfochecks.
        /// </summary>
        internal static List<EventInfo> GetEventInfosOfEvent(int eventid)
        {
            var retList = new List<EventInfo>();
            string selectQuery = @"SELECT * FROM htblscheduleinfo WHERE scheduleid=@eventid";
            var datatable = DB.ExecuteDataset(selectQuery, true, new IDbDataParameter[]
                {
                    DB.NewDBParameter("@eventid", eventid)
                });

            foreach (DataRow dr in datatable.Rows)
            {
                var einfo = ParseEventNotificationFromDataRow(dr);
                retList.Add(einfo);
            }

            return retList;
        }

        /// <summary>
        /// Inserts an info row for schedule p and user uid, storing DBNull when no agent is given.
        /// The returned EventInfo has a null title and takes its date from DB.GetDBDate() instead
        /// of rereading the row.
        /// </summary>
        internal static EventInfo CreateEventInfo(EventInfoType t, int p, int uid, Agent a)
        {
            string insert = @"INSERT htblscheduleinfo (infotype, scheduleid, userid, agentid) VALUES (@infotype,@scheduleid,@userid, @agentid)";
            int newid;
            DB.ExecuteInsert(insert, out newid, new IDbDataParameter[]
            {
                DB.NewDBParameter("@infotype", t),
                DB.NewDBParameter("@scheduleid", p),
                DB.NewDBParameter("@userid", uid),
                DB.NewDBParameter("@agentid", a == null ?  DBNull.Value : (object)a.AgentID)
            });

            return new EventInfo(newid, t, p, uid, null, DB.GetDBDate(), a);
        }
    }
}
