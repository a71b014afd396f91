/*
 * Holds calendar events and the records attached to them: the event itself, the agents and teams
 * taking part with their edit rights, history entries, per-agent reminders, outgoing notifications
 * and event types. Event carries both the basic event data and the repeat settings, which
 * GetRepeatSummary turns into readable text and GetRepeatedFirstEndDate passes to EventController
 * to work out dates. Several Event properties reference the other classes, so Clone and the
 * constructors share those objects rather than copying them. Some display text depends on
 * User.Current(), both for the date format and for the default language of EventType names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARTATRO.Enums;
using GARTATRO.Controllers;

namespace GARTATRO.Models{
    /// <summary>
    /// Holds one calendar event. Any field a constructor does not set keeps its default value, so
    /// the repeat settings are only meaningful when IsRepeating is true and a constructor that
    /// takes them was used.
    /// </summary>
    public class Event
    {
        private int _EventID;
        private string _Title;
        private DateTime _Start;
        private DateTime _End;
        private string _Description;
        private bool _IsAllDay;
        private int _TicketID;
        private string _Subject;
        private EventType _EventType;
        private bool _IsRepeating;
        /// <summary>
        /// Participating agents keyed by an int, each with its own edit flag. The parameterless
        /// constructor leaves this null.
        /// </summary>
        private Dictionary<int, EventAgent> _Agents;
        private Dictionary<int, EventTeam> _Teams;
        private Agent _Creator;
        private bool _IsPublic;
        private int _ReminderTime;
        private bool _Deleted;
        /// <summary>
        /// Starts as an empty dictionary, but every constructor that takes reminderPerAgent
        /// replaces it with the argument, which may be null.
        /// </summary>
        public Dictionary<int, EventReminder> ReminderPerAgent = new Dictionary<int, EventReminder>();
        public List<EventInfo> EventInfo = new List<EventInfo>();

        /// <summary>
        /// Repeat settings. Only the first and fourth constructors and Clone fill them. Otherwise
        /// RepeatType is the enum's zero value, WeekDays is null and all numbers are 0.
        /// </summary>
        private GARTATRO.Enums.Period _RepeatType;
        private int _Occurences;
        /// <summary>
        /// GetRepeatSummary reads 2 as "a count of occurrences" and 3 as "until RepeatEndDate". Any
        /// other value adds no end clause.
        /// </summary>
        private int _EndType;
        private DateTime _RepeatEndDate;
        private int _Amount;
        private List<DayOfWeek> _WeekDays;
        private bool _ByDayOfMonth;
        private int _DayOfMonth;
        /// <summary>
        /// In the monthly-by-weekday summary, 2 to 4 read as second to fourth and 5 reads as
        /// "last". Every other value, including 0 and 1, reads as "first".
        /// </summary>
        private int _WeekNumber;
        private DayOfWeek _Weekday;

        /// <summary>
        /// Leaves every reference field null except ReminderPerAgent and EventInfo, which keep
        /// their empty initializers.
        /// </summary>
        public Event() { }

        /// <summary>
        /// Takes isPublic before isRepeating. The fourth constructor takes them in another order,
        /// and because both are bools a swapped argument still compiles, so check the order when
        /// calling.
        /// </summary>
        public Event(int eventId, string title, DateTime start, DateTime end, string description, bool isAllDay, int ticketId, string subject, EventType eventType, bool isPublic, bool isRepeating, Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, Agent creator, GARTATRO.Enums.Period repeatType, int occurences, int endType, DateTime repeatEndDate, int amount, List<DayOfWeek> weekDays, bool byDayOfMonth, int dayOfMonth, int weekNumber, DayOfWeek weekday, int reminderTime, bool deleted, Dictionary<int, EventReminder> reminderPerAgent, List<EventInfo> eventInfo)
        {
            EventID = eventId;
            Title = title;
            Start = start;
            End = end;
            Description = description;
            IsAllDay = isAllDay;
            TicketID = ticketId;
            Subject = subject;
            EventType = eventType;
            IsRepeating = isRepeating;
            Agents = agents;
            Teams = teams;
            Creator = creator;
            RepeatType = repeatType;
            Occurences = occurences;
            EndType = endType;
            RepeatEndDate = repeatEndDate;
            Amount = amount;
            WeekDays = weekDays;
            ByDayOfMonth = byDayOfMonth;
            DayOfMonth = dayOfMonth;
            WeekNumber = weekNumber;
            Weekday = weekday;
            IsPublic = isPublic;
            ReminderTime = reminderTime;
            Deleted = deleted;
            ReminderPerAgent = reminderPerAgent;
            this.EventInfo = eventInfo;
        }


        /// <summary>
        /// Same as the first constructor without the repeat settings. Those stay at their defaults,
        /// so GetRepeatSummary on an event built here with IsRepeating true sees Amount 0 and falls
        /// into the "Every 0" branch.
        /// </summary>
        public Event(int eventId, string title, DateTime start, DateTime end, string description, bool isAllDay, int ticketId, string subject, EventType eventType, bool isPublic, bool isRepeating, Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, Agent creator, int reminderTime, bool deleted, Dictionary<int, EventReminder> reminderPerAgent, List<EventInfo> eventInfo)
        {
            EventID = eventId;
            Title = title;
            Start = start;
            End = end;
            Description = description;
            IsAllDay = isAllDay;
            TicketID = ticketId;
            Subject = subject;
            EventType = eventType;
            IsRepeating = isRepeating;
            Agents = agents;
            Teams = teams;
            Creator = creator;
            IsPublic = isPublic;
            ReminderTime = reminderTime;
            Deleted = deleted;
            ReminderPerAgent = reminderPerAgent;
            this.EventInfo = eventInfo;
        }

        /// <summary>
        /// The only full constructor that does not touch ReminderPerAgent and EventInfo, so both
        /// keep their empty initial collections instead of being overwritten.
        /// </summary>
        public Event(int eventId, string title, DateTime start, DateTime end, string description, bool isAllDay, int ticketId, string subject, EventType eventType, bool isPublic, bool isRepeating, Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, Agent creator, int reminderTime, bool deleted)
        {
            EventID = eventId;
            Title = title;
            Start = start;
            End = end;
            Description = description;
            IsAllDay = isAllDay;
            TicketID = ticketId;
            Subject = subject;
            EventType = eventType;
            IsRepeating = isRepeating;
            Agents = agents;
            Teams = teams;
            Creator = creator;
            IsPublic = isPublic;
            ReminderTime = reminderTime;
            Deleted = deleted;
        }


        /// <summary>
        /// The overload Clone uses. Its parameter order differs from the first constructor:
        /// isRepeating comes before agents, and isPublic comes after creator.
        /// </summary>
        public Event(int eventId, string title, DateTime start, DateTime end, string description, bool isAllDay, int ticketId, string subject, EventType eventType, bool isRepeating, Dictionary<int, EventAgent> agents, Dictionary<int, EventTeam> teams, Agent creator, bool isPublic, int reminderTime, bool deleted, GARTATRO.Enums.Period repeatType, int occurences, int endType, DateTime repeatEndDate, int amount, List<DayOfWeek> weekDays, bool byDayOfMonth, int dayOfMonth, int weekNumber, DayOfWeek weekday, Dictionary<int, EventReminder> reminderPerAgent, List<EventInfo> eventInfo)
        {
            EventID = eventId;
            Title = title;
            Start = start;
            End = end;
            Description = description;
            IsAllDay = isAllDay;
            TicketID = ticketId;
            Subject = subject;
            EventType = eventType;
            IsRepeating = isRepeating;
            Agents = agents;
            Teams = teams;
            Creator = creator;
            IsPublic = isPublic;
            ReminderTime = reminderTime;
            Deleted = deleted;
            RepeatType = repeatType;
            Occurences = occurences;
            EndType = endType;
            RepeatEndDate = repeatEndDate;
            Amount = amount;
            WeekDays = weekDays;
            ByDayOfMonth = byDayOfMonth;
            DayOfMonth = dayOfMonth;
            WeekNumber = weekNumber;
            Weekday = weekday;
            ReminderPerAgent = reminderPerAgent;
            this.EventInfo = eventInfo;
        }


        public int EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public DateTime Start
        {
            get { return _Start; }
            set { _Start = value; }
        }
        public DateTime End
        {
            get { return _End; }
            set { _End = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public bool IsAllDay
        {
            get { return _IsAllDay; }
            set { _IsAllDay = value; }
        }
        public int TicketID
        {
            get { return _TicketID; }
            set { _TicketID = value; }
        }
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }
        public EventType EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }
        public bool IsRepeating
        {
            get { return _IsRepeating; }
            set { _IsRepeating = value; }
        }
        /// <summary>
        /// Worked out again on every read, so the same event changes from false to true as time
        /// passes without any field changing.
        /// </summary>
        public bool IsPassed
        {
            get
            {
                // This is true once End lies in the past, measured against local
                // DateTime.Now.
                return (End < DateTime.Now);
            }
        }
        /// <summary>
        /// A TicketID of 0 is read as "no linked ticket". Any non-zero value, including a negative
        /// one, counts as a ticket event.
        /// </summary>
        public bool IsTicketEvent
        {
            get
            {
                return (TicketID != 0);
            }
        }
        public Dictionary<int, EventAgent> Agents
        {
            get { return _Agents; }
            set { _Agents = value; }
        }
        public Dictionary<int, EventTeam> Teams
        {
            get { return _Teams; }
            set { _Teams = value; }
        }
        public Agent Creator
        {
            get { return _Creator; }
            set { _Creator = value; }
        }
        public bool IsPublic
        {
            get { return _IsPublic; }
            set { _IsPublic = value; }
        }
        public int ReminderTime
        {
            get { return _ReminderTime; }
            set { _ReminderTime = value; }
        }
        public bool Deleted
        {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        public GARTATRO.Enums.Period RepeatType
        {
            get { return _RepeatType; }
            set { _RepeatType = value; }
        }
        public int Occurences
        {
            get { return _Occurences; }
            set { _Occurences = value; }
        }
        public int EndType
        {
            get { return _EndType; }
            set { _EndType = value; }
        }
        public DateTime RepeatEndDate
        {
            get { return _RepeatEndDate; }
            set { _RepeatEndDate = value; }
        }
        /// <summary>
        /// Repeat interval. GetRepeatSummary treats exactly 1 as a special case, using the
        /// single-word period names. Every other value, including 0, uses the "Every N ..." form.
        /// </summary>
        public int Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        /// <summary>
        /// Must be non-null whenever a weekly repeating event's summary is built, because
        /// GetRepeatSummary calls Contains on it without a null check.
        /// </summary>
        public List<DayOfWeek> WeekDays
        {
            get { return _WeekDays; }
            set { _WeekDays = value; }
        }
        public bool ByDayOfMonth
        {
            get { return _ByDayOfMonth; }
            set { _ByDayOfMonth = value; }
        }
        public int DayOfMonth
        {
            get { return _DayOfMonth; }
            set { _DayOfMonth = value; }
        }
        public int WeekNumber
        {
            get { return _WeekNumber; }
            set { _WeekNumber = value; }
        }
        public DayOfWeek Weekday
        {
            get { return _Weekday; }
            set { _Weekday = value; }
        }
        /// <summary>
        /// Not stored; each read rebuilds the text by calling GetRepeatSummary, which can also call
        /// User.Current().
        /// </summary>
        public string Summary
        {
            get
            {
                return GetRepeatSummary();
            }
        }

        /// <summary>
        /// Makes a shallow copy. Agents, Teams, Creator, WeekDays, ReminderPerAgent and EventInfo
        /// are passed by reference, so changing one of those collections through the clone also
        /// changes the original.
        /// </summary>
        public Event Clone()
        {
            Event temp = new Event(EventID, Title, Start, End, Description, IsAllDay, TicketID, Subject, EventType, IsRepeating, this.Agents, this.Teams, Creator, IsPublic, ReminderTime, Deleted, RepeatType, Occurences, EndType, RepeatEndDate, Amount, WeekDays, ByDayOfMonth, DayOfMonth, WeekNumber, Weekday, this.ReminderPerAgent, this.EventInfo);
            return temp;
        }

        /// <summary>
        /// For a non-repeating event this returns Start. For a repeating one it hands the event to
        /// the EventController method for its period, always passing null as the second argument. A
        /// RepeatType outside the four handled cases leaves the result null.
        /// </summary>
        internal DateTime? GetRepeatedFirstEndDate()
        {
            DateTime? returnValue = default(DateTime?);
            if (IsRepeating)
            {
                switch (RepeatType)
                {
                    case GARTATRO.Enums.Period.Daily:
                        returnValue = EventController.CalculateNextOccurrenceOfDailyRepeatingEvents(this, null);
                        break;
                    case GARTATRO.Enums.Period.Weekly:
                        returnValue = EventController.CalculateNextOccurrenceOfWeeklyRepeatingEvents(this, null);
                        break;
                    case GARTATRO.Enums.Period.Monthly:
                        // Monthly events have two rules: the same day number each month when
                        // ByDayOfMonth is true, otherwise a weekday within the month described by
                        // WeekNumber and Weekday.
                        if (ByDayOfMonth)
                            returnValue = EventController.CalculateNextOccurrenceOfMonthlyRepeatingEventsByDayOfMonth(this, null);
                        else
                            returnValue = EventController.CalculateNextOccurrenceOfMonthlyRepeatingEventsByWeeday(this, null);
                        break;
                    case GARTATRO.Enums.Period.Yearly:
                        returnValue = EventController.CalculateNextOccurrenceOfYearlyRepeatingEvents(this, null);
                        break;
                }
            }
            else
            {
                returnValue = Start;
            }
            return returnValue;
        }

        /// <summary>
        /// Builds the repeat text from up to four parts: an interval phrase, day details for weekly
        /// or monthly events, and an end clause. Each fixed phrase passes through Tr.Do. A
        /// non-repeating event returns the empty string.
        /// </summary>
        public string GetRepeatSummary()
        {
            string returnString = "";
            if (IsRepeating)
            {
                // Amount 1 gives a single phrase such as "Weekly on". Every other value gives
                // "Every", the number and a plural unit, for example Amount 3 with Monthly gives
                // the pieces "Every", "3", "months".
                if (Amount == 1)
                {
                    switch (RepeatType)
                    {
                        case GARTATRO.Enums.Period.Weekly:
                            returnString = Tr.Do("Weekly on") + " ";
                            break;
                        case GARTATRO.Enums.Period.Monthly:
                            returnString = Tr.Do("Monthly") + " ";
                            break;
                        case GARTATRO.Enums.Period.Yearly:
                            returnString = Tr.Do("Yearly") + " ";
                            break;
                        // Any RepeatType other than Weekly, Monthly or Yearly is described as
                        // daily.
                        default:
                            returnString = Tr.Do("Daily") + " ";
                            break;
                    }
                }
                else
                {
                    returnString = Tr.Do("Every") + " " + Amount + " ";
                    switch (RepeatType)
                    {
                        case GARTATRO.Enums.Period.Weekly:
                            returnString += Tr.Do("weeks on") + " ";
                            break;
                        case GARTATRO.Enums.Period.Monthly:
                            // "months" and "years" get no trailing space here, unlike "weeks on"
                            // and "days". Whatever the later steps append follows straight after.
                            returnString += Tr.Do("months");
                            break;
                        case GARTATRO.Enums.Period.Yearly:
                            returnString += Tr.Do("years");
                            break;
                        default:
                            returnString += Tr.Do("days");
                            break;
                    }

                }

                // Lists the chosen days in Monday-to-Sunday order, whatever order WeekDays holds
                // them in, and joins them with ", ". Duplicate entries in WeekDays are listed only
                // once, because each day is tested with Contains.
                if (RepeatType == GARTATRO.Enums.Period.Weekly)
                {
                    string dayNames = "";
                    int count = 0;
                    if (WeekDays.Contains(DayOfWeek.Monday))
                    {
                        dayNames += Tr.Do("Monday");
                        count++;
                    }
                    if (WeekDays.Contains(DayOfWeek.Tuesday))
                    {
                        if (dayNames != "")
                            dayNames += ", ";
                        dayNames += Tr.Do("Tuesday");
                        count++;
                    }
                    if (WeekDays.Contains(DayOfWeek.Wednesday))
                    {
                        if (dayNames != "")
                            dayNames += ", ";
                        dayNames += Tr.Do("Wednesday");
                        count++;
                    }
                    if (WeekDays.Contains(DayOfWeek.Thursday))
                    {
                        if (dayNames != "")
                            dayNames += ", ";
                        dayNames += Tr.Do("Thursday");
                        count++;
                    }
                    if (WeekDays.Contains(DayOfWeek.Friday))
                    {
                        if (dayNames != "")
                            dayNames += ", ";
                        dayNames += Tr.Do("Friday");
                        count++;
                    }
                    if (WeekDays.Contains(DayOfWeek.Saturday))
                    {
                        if (dayNames != "")
                            dayNames += ", ";
                        dayNames += Tr.Do("Saturday");
                        count++;
                    }
                    if (WeekDays.Contains(DayOfWeek.Sunday))
                    {
                        if (dayNames != "")
                            dayNames += ", ";
                        dayNames += Tr.Do("Sunday");
                        count++;
                    }

                    // An empty set of days and a full set of seven both become "all days". For
                    // example, WeekDays holding Monday and Friday gives the pieces "Monday", ", ",
                    // "Friday" and a trailing space.
                    if (dayNames == "" || count == 7)
                        returnString += Tr.Do("all days");
                    else
                        returnString += dayNames + " ";
                }
                else if (RepeatType == GARTATRO.Enums.Period.Monthly)
                {
                    // When ByDayOfMonth is false, the text reads like "on the" plus an ordinal
                    // plus a weekday name. When it is true, it reads "on day" plus DayOfMonth,
                    // with no range check on the number.
                    if (!ByDayOfMonth)
                    {
                        returnString += " " + Tr.Do("on the") + " ";
                        switch (WeekNumber)
                        {
                            case 2:
                                returnString += Tr.Do("second");
                                break;
                            case 3:
                                returnString += Tr.Do("third");
                                break;
                            case 4:
                                returnString += Tr.Do("fourth");
                                break;
                            case 5:
                                returnString += Tr.Do("last");
                                break;
                            default:
                                returnString += Tr.Do("first");
                                break;
                        }
                        returnString += " ";
                        switch (Weekday)
                        {
                            case DayOfWeek.Tuesday:
                                returnString += Tr.Do("Tuesday");
                                break;
                            case DayOfWeek.Wednesday:
                                returnString += Tr.Do("Wednesday");
                                break;
                            case DayOfWeek.Thursday:
                                returnString += Tr.Do("Thursday");
                                break;
                            case DayOfWeek.Friday:
                                returnString += Tr.Do("Friday");
                                break;
                            case DayOfWeek.Saturday:
                                returnString += Tr.Do("Saturday");
                                break;
                            case DayOfWeek.Sunday:
                                returnString += Tr.Do("Sunday");
                                break;
                            // Monday is the default, so it also covers any DayOfWeek value not
                            // listed above.
                            default:
                                returnString += Tr.Do("Monday");
                                break;
                        }
                    }
                    else
                    {
                        returnString += Tr.Do("on day") + " " + DayOfMonth;
                    }
                }
                // With EndType 2 and Occurences 5 this appends ", 5 " and the "times" phrase. With
                // EndType 3 it appends the end date, formatted with the current user's DateFormat.
                if (EndType == 2)
                {
                    returnString += ", " + Occurences + " " + Tr.Do("times");
                }
                else if (EndType == 3)
                {
                    returnString += ", " + Tr.Do("until") + " " + RepeatEndDate.ToString(User.Current().DateFormat);
                }
            }
            return returnString;
        }

        /// <summary>
        /// Follows the ShouldSerialize{Property} naming convention recognised by XmlSerializer and
        /// Json.NET. Each of these methods returns false unconditionally, so those serializers
        /// always leave out the matching member.
        /// </summary>
        public bool ShouldSerializeAgents()
        {
            return false;
        }
        public bool ShouldSerializeTeams()
        {
            return false;
        }
        public bool ShouldSerializeCreator()
        {
            return false;
        }
        public bool ShouldSerializeEventType()
        {
            return false;
        }
        public bool ShouldSerializeTicket()
        {
            return false;
        }
        public bool ShouldSerializeReminderPerAgent()
        {
            return false;
        }
        public bool ShouldSerializeEventInfo()
        {
            return false;
        }
    }

    /// <summary>
    /// Connects one agent to an event, together with whether that agent may edit the event.
    /// </summary>
    public class EventAgent
    {
        private Agent _Agent;
        private bool _CanEditEvent;

        public EventAgent(Agent agent, bool canEditEvent)
        {
            Agent = agent;
            CanEditEvent = canEditEvent;
        }

        public Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        public bool CanEditEvent
        {
            get { return _CanEditEvent; }
            set { _CanEditEvent = value; }
        }
    }


    /// <summary>
    /// One history entry attached to an event, recording a type, a title, a date, the acting agent
    /// and a user id.
    /// </summary>
    public class EventInfo{
        private int _InfoID;
        private Agent _Agent;
        private GARTATRO.Enums.EventInfoType _Type;
        private string _Title;
        private int _UserID;
        private DateTime _Date;
        private int _EventID;

        public EventInfo(int infoId, GARTATRO.Enums.EventInfoType type, int eventId, int userId, string title, DateTime date, Agent agent)
        {
            InfoID = infoId;
            Agent = agent;
            Type = type;
            Title = title;
            UserID = userId;
            Date = date;
            EventID = eventId;
        }

        /// <summary>
        /// Same as the first constructor but without an id, so InfoID stays 0.
        /// </summary>
        public EventInfo(GARTATRO.Enums.EventInfoType type, int eventId, int userId, string title, DateTime date, Agent agent)
        {
            Agent = agent;
            Type = type;
            Title = title;
            UserID = userId;
            Date = date;
            EventID = eventId;
        }

        public int InfoID
        {
            get { return _InfoID; }
            set { _InfoID = value; }
        }
        public Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        public GARTATRO.Enums.EventInfoType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public int EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }
    }

    /// <summary>
    /// One notification about an event, carrying one or more reminder types. The first two
    /// constructors set ReminderID and User but leave DueString null. The last two set DueString
    /// but leave ReminderID at 0 and User null.
    /// </summary>
    public class EventNotification
    {
        private int _ReminderID;
        private Event _Event;
        private List<GARTATRO.Enums.EventInfoType> _ReminderTypes;
        private Client _User;
        private DateTime _Date;
        private string _DueString;
        private string _ReminderTypeString;

        public EventNotification(int reminderId, Event @event, List<EventInfoType> reminderTypes, Client user, DateTime date)
        {
            ReminderID = reminderId;
            Event = @event;
            ReminderTypes = reminderTypes;
            User = user;
            Date = date;
        }

        /// <summary>
        /// Wraps the single type in a new one-element list, so ReminderTypes is never null after
        /// this constructor or the fourth one runs.
        /// </summary>
        public EventNotification(int reminderId, Event @event, EventInfoType reminderType, Client user, DateTime date)
        {
            List<GARTATRO.Enums.EventInfoType> reminderTypes = new List<GARTATRO.Enums.EventInfoType>() { reminderType };

            ReminderID = reminderId;
            Event = @event;
            ReminderTypes = reminderTypes;
            User = user;
            Date = date;
        }

        public EventNotification(Event @event, List<EventInfoType> reminderTypes, DateTime date, string dueString)
        {
            Event = @event;
            ReminderTypes = reminderTypes;
            DueString = dueString;
            Date = date;
        }

        public EventNotification(Event @event, EventInfoType reminderType, DateTime date, string dueString)
        {
            List<GARTATRO.Enums.EventInfoType> reminderTypes = new List<GARTATRO.Enums.EventInfoType>() { reminderType };

            Event = @event;
            ReminderTypes = reminderTypes;
            DueString = dueString;
            Date = date;
        }

        public int ReminderID
        {
            get { return _ReminderID; }
            set { _ReminderID = value; }
        }
        public Event Event
        {
            get { return _Event; }
            set { _Event = value; }
        }
        public List<EventInfoType> ReminderTypes
        {
            get { return _ReminderTypes; }
            set { _ReminderTypes = value; }
        }
        public Client User
        {
            get { return _User; }
            set { _User = value; }
        }
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string DueString
        {
            get { return _DueString; }
            set { _DueString = value; }
        }
        /// <summary>
        /// Stays null until TranslateReminderTypes runs, and it can only be set from inside this
        /// class.
        /// </summary>
        public string ReminderTypeString
        {
            get { return _ReminderTypeString; }
            private set { _ReminderTypeString = value; }
        }

        /// <summary>
        /// Joins the description of each reminder type, passed through Tr.Do, with ", ". The
        /// trailing separator is then stripped with TrimEnd; this also removes any commas or spaces
        /// that end the last description. Two types give "A, B, " before trimming and "A, B" after.
        /// The result is then lower-cased and passed to UCaseFirst. Calling this again rebuilds the
        /// text from scratch, and a null ReminderTypes throws in the loop.
        /// </summary>
        public string TranslateReminderTypes()
        {
            ReminderTypeString = "";
            foreach (EventInfoType reminderType in ReminderTypes)
            {
                ReminderTypeString += Tr.Do(reminderType.GetDescription());
                ReminderTypeString += ", ";
            }
            ReminderTypeString = ReminderTypeString.TrimEnd(',', ' ');
            ReminderTypeString = ReminderTypeString.ToLowerInvariant().UCaseFirst();
            return ReminderTypeString;
        }

    }

    /// <summary>
    /// One agent's reminder for an event: when the next reminder is due and whether it has been
    /// dismissed.
    /// </summary>
    public class EventReminder
    {
        private int _ReminderID;
        private Agent _Agent;
        private DateTime _NextReminder;
        private bool _Dismissed;

        public EventReminder(int reminderId, Agent agent, DateTime nextReminder, bool dismissed)
        {
            ReminderID = reminderId;
            Agent = agent;
            NextReminder = nextReminder;
            Dismissed = dismissed;
        }

        public int ReminderID
        {
            get { return _ReminderID; }
            set { _ReminderID = value; }
        }
        public Agent Agent
        {
            get { return _Agent; }
            set { _Agent = value; }
        }
        public DateTime NextReminder
        {
            get { return _NextReminder; }
            set { _NextReminder = value; }
        }
        public bool Dismissed
        {
            get { return _Dismissed; }
            set { _Dismissed = value; }
        }
    }

    /// <summary>
    /// Connects one team to an event, together with whether that team may edit the event.
    /// </summary>
    public class EventTeam
    {
        private Team _Team;
        private bool _CanEditEvent;

        public EventTeam(Team team, bool canEditEvent)
        {
            Team = team;
            CanEditEvent = canEditEvent;
        }

        public Team Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
        public bool CanEditEvent
        {
            get { return _CanEditEvent; }
            set { _CanEditEvent = value; }
        }
    }

    /// <summary>
    /// A category of event with a display colour, flags, a default name and per-language names.
    /// </summary>
    public class EventType
    {
        private int _EventTypeID;
        private string _Name;
        private bool _IsAgentAvailable;
        private bool _IsDefault;
        private string _Color;
        private Dictionary<Language, string> _NameTranslations;

        public EventType(int eventTypeId, string name, bool isAgentAvailable, bool isDefault, string color, Dictionary<Language, string> nameTranslations)
        {
            EventTypeID = eventTypeId;
            Name = name;
            IsAgentAvailable = isAgentAvailable;
            IsDefault = isDefault;
            Color = color;
            NameTranslations = nameTranslations;
        }


        public int EventTypeID
        {
            get { return _EventTypeID; }
            set { _EventTypeID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public bool IsAgentAvailable
        {
            get { return _IsAgentAvailable; }
            set { _IsAgentAvailable = value; }
        }
        public bool IsDefault
        {
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        public Dictionary<Language, string> NameTranslations
        {
            get { return _NameTranslations; }
            set { _NameTranslations = value; }
        }

        /// <summary>
        /// NameTranslations is passed by reference, so the clone and the original share the same
        /// dictionary.
        /// </summary>
        public EventType Clone()
        {
            return new EventType(EventTypeID, Name, IsAgentAvailable, IsDefault, Color, NameTranslations);
        }

        /// <summary>
        /// With no argument, the current user's language is used. If NameTranslations has no entry
        /// for that language, Name is returned instead. NameTranslations must not be null, because
        /// ContainsKey is called on it directly.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            Language actualLang = (lang ?? User.Current().Lang);
            if (NameTranslations.ContainsKey(actualLang))
                return NameTranslations[actualLang];
            return this.Name;
        }
    }
}
