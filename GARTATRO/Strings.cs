using System;

namespace GARTATRO
{
    /// <summary>
    /// VB-style text helpers. Positions are 0-based as in String: InStr and InStrRev give -1 when the
    /// text is absent, Mid(s, start) is the text from index start on. Left, Right and Mid clip at the
    /// end of the text; a null text counts as "".
    /// </summary>
    public static class Strings
    {
        public static string Left(string s, int length)
        {
            s = s ?? "";
            return s.Substring(0, Math.Min(length, s.Length));
        }

        public static string Right(string s, int length)
        {
            s = s ?? "";
            return s.Substring(s.Length - Math.Min(length, s.Length));
        }

        public static string Mid(string s, int start)
        {
            s = s ?? "";
            return start >= s.Length ? "" : s.Substring(start);
        }

        public static string Mid(string s, int start, int length)
        {
            s = s ?? "";
            return start >= s.Length ? "" : s.Substring(start, Math.Min(length, s.Length - start));
        }

        public static int InStr(string s, string find)
        {
            return (s ?? "").IndexOf(find, StringComparison.Ordinal);
        }

        public static int InStrRev(string s, string find)
        {
            return (s ?? "").LastIndexOf(find, StringComparison.Ordinal);
        }

        public static string LCase(string s)
        {
            return (s ?? "").ToLower();
        }

        public static string UCase(string s)
        {
            return (s ?? "").ToUpper();
        }

        public static string Trim(string s)
        {
            return (s ?? "").Trim();
        }

        public static string Replace(string s, string find, string replacement)
        {
            s = s ?? "";
            return string.IsNullOrEmpty(find) ? s : s.Replace(find, replacement);
        }

        /// <summary>Replaces only the first occurrence of find.</summary>
        public static string ReplaceFirst(string s, string find, string replacement)
        {
            int i = InStr(s, find);
            return i == -1 ? (s ?? "") : s.Substring(0, i) + replacement + s.Substring(i + find.Length);
        }

        /// <summary>Upper-cases the first letter and leaves the rest as it is: "add note" gives "Add note".</summary>
        public static string UCaseFirst(string s)
        {
            return string.IsNullOrEmpty(s) ? (s ?? "") : char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>Upper-cases the first letter of each word: "choose time" gives "Choose Time".</summary>
        public static string CamelCase(string s)
        {
            return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s ?? "");
        }

        /// <summary>Drops the leading slashes of a site path, so "../" + StripLeftSlash("/widgets/x.aspx") is "../widgets/x.aspx".</summary>
        public static string StripLeftSlash(string s)
        {
            return (s ?? "").TrimStart('/');
        }
    }
}
