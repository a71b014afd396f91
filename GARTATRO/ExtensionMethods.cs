using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace GARTATRO
{
    /// <summary>Small extension helpers the core calls on arrays, strings, enums, cells and readers.</summary>
    public static class ExtensionMethods
    {
        public static bool HasItems<T>(this IEnumerable<T> items)
        {
            return items != null && items.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return !items.HasItems();
        }

        public static string UCaseFirst(this string s)
        {
            return Strings.UCaseFirst(s);
        }

        /// <summary>Drops one trailing end, and the spaces after it: "a = 1 AND" gives "a = 1 ".</summary>
        public static string TrimEndString(this string s, string end)
        {
            string trimmed = s.TrimEnd();
            return trimmed.EndsWith(end, StringComparison.Ordinal) ? trimmed.Substring(0, trimmed.Length - end.Length) : s;
        }

        public static T FixDbNull<T>(this object value)
        {
            return Utils.FixDbNull<T>(value);
        }

        /// <summary>The text of the member's [Description], or its name when it has none.</summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// Reads one CSV record: a line, joined with the next ones while a quoted field is still
        /// open (an odd number of quotes so far). Null at the end of the stream.
        /// </summary>
        public static string ReadEntry(this StreamReader reader)
        {
            string record = reader.ReadLine();
            while (record != null && record.Count(c => c == '"') % 2 == 1)
            {
                string next = reader.ReadLine();
                if (next == null) break;
                record += "\n" + next;
            }
            return record;
        }
    }
}
