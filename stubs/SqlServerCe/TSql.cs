// Part of the System.Data.SqlServerCe stand-in: turns the T-SQL shapes that the program's queries
// use into SQLite's dialect before SQLite runs them. String literals, [names] and comments are
// never touched. Only the shapes the queries need: TOP, @@IDENTITY, INSERT/DELETE without
// INTO/FROM, N'..', string +, CONVERT, CAST, DATEADD/DATEDIFF/DATEPART, GETDATE() - n, ISNULL,
// LEFT/RIGHT.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe {

    public static class TSql {
        class Tok {
            public string Text;
            public bool Word, Str, Space, TextValue;
            public Tok(string t) { Text = t; }
        }

        static readonly Regex Lexer = new Regex(
            @"(?<sp>\s+|--[^\n]*|/\*.*?\*/)|(?<str>N?'(?:[^']|'')*')|(?<id>\[[^\]]*\])|(?<num>\d+(?=[A-DF-WYZa-df-wyz_]))|(?<w>@@\w+|[@#]?\w+)|(?<p>.)",
            RegexOptions.Singleline | RegexOptions.Compiled);

        static readonly Regex TextType = new Regex(@"^(n?var)?n?char|^n?text", RegexOptions.IgnoreCase);

        public static string Rewrite(string sql) {
            if (string.IsNullOrEmpty(sql)) return sql;
            var t = new List<Tok>();
            foreach (Match m in Lexer.Matches(sql)) {
                var k = new Tok(m.Value) { Space = m.Groups["sp"].Success, Str = m.Groups["str"].Success, Word = m.Groups["w"].Success };
                if (k.Str && k.Text[0] != '\'') k.Text = k.Text.Substring(1);
                // T-SQL reads a number glued to a keyword (1GROUP BY) as two tokens; SQLite does not.
                if (m.Groups["num"].Success) k.Text += " ";
                k.TextValue = k.Str;
                t.Add(k);
            }
            for (int i = 0; i < t.Count; i++) {
                if (!t[i].Word) continue;
                string w = t[i].Text.ToUpperInvariant();
                int n = Next(t, i);
                bool call = n < t.Count && t[n].Text == "(";
                if (w == "@@IDENTITY") t[i].Text = "last_insert_rowid()";
                else if (w == "ISNULL" && call) t[i].Text = "IFNULL";
                else if ((w == "LEFT" || w == "RIGHT") && call) t[i].Text = "TSQL_" + w;
                else if (w == "INSERT" && n < t.Count && !t[n].Text.Equals("INTO", StringComparison.OrdinalIgnoreCase)) t[i].Text = "INSERT INTO";
                else if (w == "DELETE" && n < t.Count && !t[n].Text.Equals("FROM", StringComparison.OrdinalIgnoreCase) && !(Prev(t, i) >= 0 && t[Prev(t, i)].Text.Equals("ON", StringComparison.OrdinalIgnoreCase))) t[i].Text = "DELETE FROM";
                else if ((w == "DATEADD" || w == "DATEDIFF" || w == "DATEPART") && call) {
                    int a = Next(t, n);
                    if (a < t.Count && t[a].Word) t[a].Text = "'" + t[a].Text.ToLowerInvariant() + "'";
                }
                else if (w == "CONVERT" && call) Convert(t, i, n);
                else if (w == "CAST" && call) Cast(t, i, n);
                else if (w == "TOP") Top(t, i);
                else if (w == "GETDATE" && call) {
                    // GETDATE() - n: T-SQL counts n in days.
                    int close = Close(t, n), op = Next(t, close), num = Next(t, op);
                    if (num < t.Count && (t[op].Text == "-" || t[op].Text == "+") && Regex.IsMatch(t[num].Text, @"^\d+$")) {
                        t[i].Text = "DATEADD('day', " + (t[op].Text == "-" ? "-" : "") + t[num].Text + ", GETDATE";
                        t[close].Text = "))";
                        t[op].Text = t[num].Text = "";
                    }
                }
            }
            NestedJoins(t);
            OrderByColumns(t);
            for (int i = 0; i < t.Count; i++) {
                if (t[i].Text != "+") continue;
                int p = Prev(t, i), n = Next(t, i);
                if ((p >= 0 && t[p].TextValue) || (n < t.Count && t[n].TextValue)) t[i].Text = "||";
            }
            var sb = new StringBuilder();
            foreach (var k in t) sb.Append(k.Text);
            return sb.ToString();
        }

        // A JOIN whose ON comes after further joins (FROM a RIGHT JOIN b JOIN c ON .. ON ..) gets
        // its right side in parentheses, which is how SQLite reads such a nesting.
        static void NestedJoins(List<Tok> t) {
            var open = new List<int[]>();   // { index of JOIN, depth, nested }
            int depth = 0;
            for (int i = 0; i < t.Count; i++) {
                if (t[i].Str || t[i].Space) continue;
                string w = t[i].Text.ToUpperInvariant();
                if (w == "(") depth++;
                else if (w == ")") { depth--; open.RemoveAll(j => j[1] > depth); }
                else if (w == "JOIN") {
                    foreach (var j in open) if (j[1] == depth) j[2] = 1;
                    open.Add(new[] { i, depth, 0 });
                }
                else if (w == "ON") {
                    int k = open.FindLastIndex(j => j[1] == depth);
                    if (k < 0) continue;
                    if (open[k][2] == 1) { t[open[k][0]].Text += " ("; t[i].Text = ") " + t[i].Text; }
                    open.RemoveAt(k);
                }
            }
        }

        // ORDER BY name, where name is a selected column tbl.name: SQL Server takes the selected one,
        // SQLite finds the name ambiguous between the joined tables, so it is written tbl.name.
        static void OrderByColumns(List<Tok> t) {
            int depth = 0, select = -1, from = -1, order = -1;
            for (int i = 0; i < t.Count; i++) {
                if (t[i].Str || t[i].Space) continue;
                string w = t[i].Text.ToUpperInvariant();
                if (w == "(") depth++; else if (w == ")") depth--;
                else if (depth == 0 && w == "SELECT" && select < 0) select = i;
                else if (depth == 0 && w == "FROM" && select >= 0 && from < 0) from = i;
                else if (depth == 0 && w == "ORDER") order = i;
            }
            if (select < 0 || from < 0 || order < 0) return;
            for (int i = Next(t, Next(t, order)); i < t.Count; i = Next(t, i)) {
                if (!t[i].Word) continue;
                int p = Prev(t, i), n = Next(t, i);
                if (t[p].Text == "." || (n < t.Count && t[n].Text == ".")) continue;
                for (int j = select; j < from; j++) {
                    int a = Next(t, j);
                    // A subquery's columns are not the select list's.
                    if (t[j].Text == "(" && a < from && t[a].Text.Equals("SELECT", StringComparison.OrdinalIgnoreCase)) { j = Close(t, j); continue; }
                    if (t[j].Text == "." && a < t.Count && t[a].Text.Equals(t[i].Text, StringComparison.OrdinalIgnoreCase) && Prev(t, j) >= 0) {
                        int after = Next(t, a);
                        if (after < from && t[after].Text.Equals("AS", StringComparison.OrdinalIgnoreCase)) continue;
                        t[i].Text = t[Prev(t, j)].Text + "." + t[i].Text;
                        break;
                    }
                }
            }
        }

        static int Next(List<Tok> t, int i) { i++; while (i < t.Count && (t[i].Space || t[i].Text == "")) i++; return i; }
        static int Prev(List<Tok> t, int i) { i--; while (i >= 0 && (t[i].Space || t[i].Text == "")) i--; return i; }

        // Index of the parenthesis that closes the one at open.
        static int Close(List<Tok> t, int open) {
            int depth = 0;
            for (int i = open; i < t.Count; i++) {
                if (t[i].Str || t[i].Space) continue;
                if (t[i].Text == "(") depth++;
                else if (t[i].Text == ")" && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        static string SqliteType(string type) {
            type = type.ToLowerInvariant();
            if (TextType.IsMatch(type)) return "TEXT";
            if (type.Contains("int") || type == "bit") return "INTEGER";
            if (type == "float" || type == "real") return "REAL";
            if (type.StartsWith("datetime") || type == "date") return null;
            return "NUMERIC";
        }

        // CONVERT's date styles: 101 mm/dd/yyyy, 103 dd/mm/yyyy, 108 hh:mi:ss, 120 yyyy-mm-dd hh:mi:ss.
        static readonly Dictionary<string, string> DateStyles = new Dictionary<string, string> { { "101", "%m/%d/%Y" }, { "103", "%d/%m/%Y" }, { "108", "%H:%M:%S" }, { "120", "%Y-%m-%d %H:%M:%S" } };

        // CONVERT(type[(n)], expr[, style]) -> CAST(expr AS type), or strftime for a date style; a date stays as it is.
        static void Convert(List<Tok> t, int word, int open) {
            int close = Close(t, open), typeTok = Next(t, open), i = Next(t, typeTok), comma = -1, depth = 0;
            string type = SqliteType(t[typeTok].Text.Trim('[', ']'));
            if (i < t.Count && t[i].Text == "(") i = Next(t, Close(t, i));
            int exprStart = i + 1;
            for (int j = exprStart; j < close; j++) {
                if (t[j].Str || t[j].Space) continue;
                if (t[j].Text == "(") depth++; else if (t[j].Text == ")") depth--;
                else if (t[j].Text == "," && depth == 0) { comma = j; break; }
            }
            string fmt = null;
            if (comma >= 0 && type == "TEXT") DateStyles.TryGetValue(t[Next(t, comma)].Text, out fmt);
            for (int j = open + 1; j < exprStart; j++) t[j].Text = "";
            if (comma >= 0) for (int j = comma; j < close; j++) t[j].Text = "";
            if (fmt != null) { t[word].Text = "strftime"; t[open].Text = "('" + fmt + "', "; t[word].TextValue = t[close].TextValue = true; return; }
            t[word].Text = type == null ? "" : "CAST";
            if (type != null) t[close].Text = " AS " + type + ")";
            t[word].TextValue = t[close].TextValue = type == "TEXT";
        }

        // CAST(expr AS type[(n)]) -> CAST(expr AS sqlite-type)
        static void Cast(List<Tok> t, int word, int open) {
            int close = Close(t, open);
            for (int j = close - 1; j > open; j--) {
                if (!t[j].Text.Equals("AS", StringComparison.OrdinalIgnoreCase)) continue;
                int typeTok = Next(t, j);
                string type = SqliteType(t[typeTok].Text.Trim('[', ']'));
                for (int k = j; k < close; k++) t[k].Text = "";
                if (type == null) t[word].Text = "";
                else t[j].Text = " AS " + type;
                t[word].TextValue = t[close].TextValue = type == "TEXT";
                return;
            }
        }

        // SELECT [DISTINCT] TOP n|TOP (n) [PERCENT] ... -> SELECT ... LIMIT n at the end of that query.
        static void Top(List<Tok> t, int top) {
            int p = Prev(t, top);
            if (p < 0 || !(t[p].Text.Equals("SELECT", StringComparison.OrdinalIgnoreCase) || t[p].Text.Equals("DISTINCT", StringComparison.OrdinalIgnoreCase))) return;
            int n = Next(t, top), last = n;
            string count;
            if (n < t.Count && t[n].Text == "(") { last = Close(t, n); var sb = new StringBuilder(); for (int j = n + 1; j < last; j++) sb.Append(t[j].Text); count = sb.ToString(); }
            else count = n < t.Count ? t[n].Text : "";
            int after = Next(t, last);
            bool percent = after < t.Count && t[after].Text.Equals("PERCENT", StringComparison.OrdinalIgnoreCase);
            if (percent) last = after;
            for (int j = top; j <= last && j < t.Count; j++) t[j].Text = "";
            if (percent) return;
            int depth = 0, end = t.Count;
            bool member = false;
            for (int j = last + 1; j < t.Count; j++) {
                if (t[j].Str || t[j].Space) continue;
                if (t[j].Text == "(") depth++;
                else if (t[j].Text == ")") { if (depth-- == 0) { end = j; break; } }
                else if (t[j].Text == ";" && depth == 0) { end = j; break; }
                else if (depth == 0 && Regex.IsMatch(t[j].Text, "^(UNION|EXCEPT|INTERSECT)$", RegexOptions.IgnoreCase)) { end = j; member = true; break; }
            }
            for (int j = p - 1, d = 0; j >= 0 && !member; j--) {
                if (t[j].Str || t[j].Space) continue;
                if (t[j].Text == ")") d++;
                else if (t[j].Text == "(") { if (d-- == 0) break; }
                else if (d == 0 && Regex.IsMatch(t[j].Text, "^(UNION|EXCEPT|INTERSECT)$", RegexOptions.IgnoreCase)) member = true;
            }
            // A member of a UNION takes no LIMIT of its own in SQLite: it becomes a subquery.
            if (member) t[t[p].Text.Equals("DISTINCT", StringComparison.OrdinalIgnoreCase) ? Prev(t, p) : p].Text = "SELECT * FROM (SELECT";
            var limit = new Tok(" LIMIT " + count + (member ? ") " : " "));
            t.Insert(end, limit);
        }
    }

    // T-SQL's functions that SQLite lacks, registered with SQLite by their attribute.
    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class GetDateFunction : SqliteFunction {
        public override object Invoke(object[] args) { return DateTime.Now; }
    }

    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class LenFunction : SqliteFunction {
        public override object Invoke(object[] args) { return args[0] == null || args[0] is DBNull ? (object)DBNull.Value : System.Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length; }
    }

    [SqliteFunction(Name = "CHARINDEX", Arguments = -1, FuncType = FunctionType.Scalar)]
    public class CharIndexFunction : SqliteFunction {
        public override object Invoke(object[] args) {
            string find = System.Convert.ToString(args[0]), s = System.Convert.ToString(args[1]);
            int start = args.Length > 2 ? Math.Max(System.Convert.ToInt32(args[2]) - 1, 0) : 0;
            return start > s.Length ? 0 : s.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1;
        }
    }

    [SqliteFunction(Name = "TSQL_LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class LeftFunction : SqliteFunction {
        public override object Invoke(object[] args) { string s = System.Convert.ToString(args[0]); int n = System.Convert.ToInt32(args[1]); return s.Substring(0, Math.Min(n, s.Length)); }
    }

    [SqliteFunction(Name = "TSQL_RIGHT", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class RightFunction : SqliteFunction {
        public override object Invoke(object[] args) { string s = System.Convert.ToString(args[0]); int n = System.Convert.ToInt32(args[1]); return s.Substring(s.Length - Math.Min(n, s.Length)); }
    }

    [SqliteFunction(Name = "ISNUMERIC", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class IsNumericFunction : SqliteFunction {
        public override object Invoke(object[] args) { double d; return double.TryParse(System.Convert.ToString(args[0], CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? 1 : 0; }
    }

    [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class DateAddFunction : SqliteFunction {
        public override object Invoke(object[] args) {
            if (args[2] == null || args[2] is DBNull || args[1] == null || args[1] is DBNull) return DBNull.Value;
            DateTime d = DateParts.ToDate(args[2]);
            double n = System.Convert.ToDouble(args[1], CultureInfo.InvariantCulture);
            switch (DateParts.Part(args[0])) {
                case "year": return d.AddYears((int)n);
                case "month": return d.AddMonths((int)n);
                case "week": return d.AddDays(7 * n);
                case "hour": return d.AddHours(n);
                case "minute": return d.AddMinutes(n);
                case "second": return d.AddSeconds(n);
                default: return d.AddDays(n);
            }
        }
    }

    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class DateDiffFunction : SqliteFunction {
        public override object Invoke(object[] args) {
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull) return DBNull.Value;
            DateTime a = DateParts.ToDate(args[1]), b = DateParts.ToDate(args[2]);
            // Week divides the whole days between the dates by 7, and second truncates the elapsed
            // time. SQL Server instead counts the week and second boundaries crossed. So from a
            // Saturday to the next day gives 0 weeks here and 1 in SQL Server, and from
            // 10:00:00.900 to 10:00:01.100 gives 0 seconds here and 1 in SQL Server.
            switch (DateParts.Part(args[0])) {
                case "year": return b.Year - a.Year;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return (int)((b.Date - a.Date).TotalDays / 7);
                case "hour": return (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours;
                case "minute": return (long)(b.AddSeconds(-b.Second) - a.AddSeconds(-a.Second)).TotalMinutes;
                case "second": return (long)(b - a).TotalSeconds;
                default: return (int)(b.Date - a.Date).TotalDays;
            }
        }
    }

    [SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class DatePartFunction : SqliteFunction {
        public override object Invoke(object[] args) {
            if (args[1] == null || args[1] is DBNull) return DBNull.Value;
            DateTime d = DateParts.ToDate(args[1]);
            switch (DateParts.Part(args[0])) {
                case "year": return d.Year;
                case "month": return d.Month;
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                default: return d.Day;
            }
        }
    }

    static class DateParts {
        public static DateTime ToDate(object v) { if (v is long || v is int || v is double) return new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(v)); return v is DateTime ? (DateTime)v : DateTime.Parse(System.Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture); }
        public static string Part(object p) {
            switch (System.Convert.ToString(p).ToLowerInvariant()) {
                case "yy": case "yyyy": case "year": return "year";
                case "mm": case "m": case "month": return "month";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                default: return "day";
            }
        }
    }
}
