// Stand-in for DDay.iCal: iCalendar.LoadFromFile and the event fields the program reads (Start, End,
// Summary, Description, Location, Priority, Attendees with AssociatedObject.Name, Value and RSVP).
// Ical.Net, DDay's successor, is not usable here, so this small reader parses the iCalendar (RFC 5545)
// text itself. Times are given as written in the file (a trailing Z makes them UTC).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace DDay.iCal
{
    public interface IICalendarCollection : IList<iCalendar> { }

    public interface ICalendarObject
    {
        string Name { get; }
    }

    public interface IEvent : ICalendarObject
    {
        DateTime Start { get; }
        DateTime End { get; }
        string Summary { get; }
        string Description { get; }
        string Location { get; }
        int Priority { get; }
        IList<IAttendee> Attendees { get; }
    }

    public interface IAttendee
    {
        ICalendarObject AssociatedObject { get; }
        Uri Value { get; }
        bool RSVP { get; }
    }

    public class iCalendar
    {
        public IList<IEvent> Events { get; } = new List<IEvent>();

        public static IICalendarCollection LoadFromFile(string path)
        {
            var calendars = new CalendarCollection();
            Event ev = null;
            int nested = 0;
            foreach (string line in Unfold(File.ReadAllLines(path)))
            {
                List<string> parts = SplitContentLine(line);
                string name = parts[0].ToUpperInvariant();
                string value = parts[parts.Count - 1];
                // Only events are read here; to-dos, journals and other calendar components are
                // skipped, whereas DDay.iCal keeps them in their own lists.
                if (name == "BEGIN" && value.ToUpperInvariant() == "VCALENDAR")
                    calendars.Add(new iCalendar());
                else if (name == "BEGIN" && ev == null && calendars.Count > 0 && value.ToUpperInvariant() == "VEVENT")
                    calendars[calendars.Count - 1].Events.Add(ev = new Event());
                else if (ev != null && name == "BEGIN")
                    nested++;
                else if (ev != null && name == "END")
                {
                    if (nested == 0)
                        ev = null;
                    else
                        nested--;
                }
                else if (ev != null && nested == 0)
                    ev.Set(name, parts, value);
            }
            return calendars;
        }

        private static IEnumerable<string> Unfold(string[] lines)
        {
            var current = new StringBuilder();
            foreach (string line in lines)
            {
                if (line.Length > 0 && (line[0] == ' ' || line[0] == '\t'))
                {
                    current.Append(line, 1, line.Length - 1);
                    continue;
                }
                if (current.Length > 0)
                    yield return current.ToString();
                current.Clear().Append(line);
            }
            if (current.Length > 0)
                yield return current.ToString();
        }

        /// <summary>NAME;PARAM=x;PARAM="y":VALUE gives NAME, PARAM=x, PARAM=y, VALUE (quotes keep ; and : inside).</summary>
        private static List<string> SplitContentLine(string line)
        {
            var parts = new List<string>();
            var part = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && (c == ';' || c == ':'))
                {
                    parts.Add(part.ToString());
                    part.Clear();
                    if (c == ':')
                    {
                        parts.Add(line.Substring(i + 1));
                        return parts;
                    }
                }
                else
                    part.Append(c);
            }
            parts.Add(part.ToString());
            parts.Add("");
            return parts;
        }

        private sealed class CalendarCollection : List<iCalendar>, IICalendarCollection { }

        private sealed class Event : IEvent
        {
            private TimeSpan? duration;
            private DateTime? end;

            public string Name { get { return "VEVENT"; } }
            public DateTime Start { get; private set; }
            public DateTime End { get { return end ?? Start + (duration ?? TimeSpan.Zero); } }
            public string Summary { get; private set; }
            public string Description { get; private set; }
            public string Location { get; private set; }
            public int Priority { get; private set; }
            public IList<IAttendee> Attendees { get; } = new List<IAttendee>();

            internal void Set(string name, List<string> parts, string value)
            {
                switch (name)
                {
                    case "DTSTART": Start = ParseDate(value); break;
                    case "DTEND": end = ParseDate(value); break;
                    case "DURATION": duration = XmlConvert.ToTimeSpan(value); break;
                    case "SUMMARY": Summary = Unescape(value); break;
                    case "DESCRIPTION": Description = Unescape(value); break;
                    case "LOCATION": Location = Unescape(value); break;
                    case "PRIORITY": Priority = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "ATTENDEE":
                        Attendees.Add(new Attendee(this, new Uri(value), parts.Exists(p => p.ToUpperInvariant() == "RSVP=TRUE")));
                        break;
                }
            }

            private static DateTime ParseDate(string value)
            {
                bool utc = value.EndsWith("Z");
                return DateTime.ParseExact(value.TrimEnd('Z'), new[] { "yyyyMMdd'T'HHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture,
                    utc ? DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal : DateTimeStyles.None);
            }

            private static string Unescape(string value)
            {
                var text = new StringBuilder();
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] == '\\' && i + 1 < value.Length)
                    {
                        char next = value[++i];
                        text.Append(next == 'n' || next == 'N' ? '\n' : next);
                    }
                    else
                        text.Append(value[i]);
                }
                return text.ToString();
            }
        }

        private sealed class Attendee : IAttendee
        {
            public Attendee(ICalendarObject associatedObject, Uri value, bool rsvp)
            {
                AssociatedObject = associatedObject;
                Value = value;
                RSVP = rsvp;
            }

            public ICalendarObject AssociatedObject { get; }
            public Uri Value { get; }
            public bool RSVP { get; }
        }
    }
}
