/*
 * Fills the report list, then either builds the box's State from the post and saves it or loads
 * the saved State, and from that State alone sets the form controls and chart options, so a save
 * and a plain load end on the same path. The range becomes a start and end (Range for the standard
 * ranges), which go into the report's stored query. The result rows are summed into one dictionary
 * per series, all keyed by the same axis labels, and Total and Average are built last from the
 * report series alone. When no report is picked, Height keeps the caller's value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the time chart widget (~/Widgets/TimeChart.aspx, code-behind Widgets_TimeChart): the helpdesk time
    /// reports (tsysDBObjects named "...timechart...", their Displayname the title) over a time range. A report's query
    /// takes @startdate and @enddate and gives rows of Series, Date and Minutes; Data holds, per series, the hours of
    /// each day (ranges up to 31 days) or month, with the optional "Total" and "Average" series. The settings are kept
    /// in the box's State; the form sends rangeType (standard or custom), standardTimeRange (a TimeRange) or
    /// startdate and enddate (the user's date format).
    /// </summary>
    public static class TimeChart
    {
        /// <summary>
        /// State keeps the number of the range; None (0) marks a custom range whose dates sit in
        /// State's startdate and enddate.
        /// </summary>
        public enum TimeRange
        {
            None = 0, Last24Hours = 1, Today = 2, Yesterday = 3, ThisWeek = 4, Last7Days = 5, ThisMonth = 6, Last30Days = 7,
            ThisYear = 8, Last12Months = 9, PreviousYear = 10, Last5Years = 11
        }

        public static void Load(ref HtmlForm WidgetForm, ref string MyCount, ref string MyUrl, ref string Chartoptions, ref string Charttypeselected,
            ref Dictionary<string, Dictionary<string, double>> Data, ref string Error, ref int Height, ref string Legendposition, ref bool Showdata,
            ref bool Showlegend, ref string Title, ref CheckBox chkShowlegend, ref DropDownList drplegendposition, ref DropDownList report,
            ref TextBox txtheight, ref RadioButtonList charttype, ref DateTime startdate, ref DateTime enddate, ref TimeRange timeRange,
            ref CheckBox chkAverages, ref CheckBox chkTotals, ref int LabelAngle)
        {
            HttpRequest request = HttpContext.Current.Request;
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;

            // The value of each list item is the object name, which GetObjectQuery later turns
            // into the report's SQL.
            DataTable reports = DB.ExecuteDataset("SELECT DBobjName, Displayname FROM tsysDBObjects WHERE DBobjName LIKE '%timechart%' ORDER BY Displayname", true);
            report.DataSource = reports;
            report.DataTextField = "Displayname";
            report.DataValueField = "DBobjName";
            report.DataBind();
            // Data is replaced before any early return, so every error path hands back an empty
            // dictionary.
            Data = new Dictionary<string, Dictionary<string, double>>();
            if (reports.Rows.Count == 0)
            {
                Error = Tr.Do("No time chart reports available in database");
                return;
            }

            if (me.IsSaveState())
            {
                // Any rangeType other than "custom" is read as a standard range, and a missing or
                // non-numeric standardTimeRange throws.
                bool custom = request["rangeType"] == "custom";
                // The whole State is built before SaveState, so a non-numeric height also throws
                // with nothing saved; any chart type other than "Line" is stored as "Column".
                me.State = new XElement("bc.State",
                    new XElement("report", request["report"]),
                    new XElement("charttype", request["charttype"] == "Line" ? "Line" : "Column"),
                    new XElement("height", int.Parse(request["txtheight"])),
                    new XElement("showlegend", chkShowlegend.Checked),
                    new XElement("legendposition", request["drplegendposition"] ?? "ne"),
                    new XElement("averages", chkAverages.Checked),
                    new XElement("totals", chkTotals.Checked),
                    new XElement("timerange", custom ? 0 : (int)(TimeRange)int.Parse(request["standardTimeRange"])),
                    // A custom date that is no date in the user's format throws here, before anything is saved.
                    new XElement("startdate", custom ? DateTime.ParseExact(request["startdate"], User.Current().DateFormat, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd") : ""),
                    new XElement("enddate", custom ? DateTime.ParseExact(request["enddate"], User.Current().DateFormat, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd") : ""));
                me.SaveState();
            }
            else
            {
                me.LoadState();
            }

            // No picked row means no State, no report element, or a saved report no longer in the
            // list; quotes are doubled for the DataTable filter.
            DataRow[] picked = me.State == null || me.State.Element("report") == null ? new DataRow[0]
                : reports.Select("DBobjName = '" + me.State.Element("report").Value.Replace("'", "''") + "'");
            if (picked.Length == 0)
            {
                Error = Tr.Do("Please select a report to show.");
                Charttypeselected = "Column";
                charttype.SelectedValue = "Column";
                timeRange = TimeRange.Last7Days;
                // Defaults for an empty form; the query is never run.
                txtheight.Text = Height.ToString();
                return;
            }

            // From here every element written at save time must be present, or the
            // Element(...).Value calls throw.
            XElement s = me.State;
            report.SelectedValue = picked[0]["DBobjName"].ToString();
            Title = picked[0]["Displayname"].ToString();
            Charttypeselected = s.Element("charttype").Value;
            charttype.SelectedValue = Charttypeselected;
            Height = int.Parse(s.Element("height").Value);
            txtheight.Text = Height.ToString();
            Showlegend = bool.Parse(s.Element("showlegend").Value);
            chkShowlegend.Checked = Showlegend;
            Legendposition = s.Element("legendposition").Value;
            drplegendposition.SelectedValue = Legendposition;
            chkAverages.Checked = bool.Parse(s.Element("averages").Value);
            chkTotals.Checked = bool.Parse(s.Element("totals").Value);
            timeRange = (TimeRange)int.Parse(s.Element("timerange").Value);
            if (timeRange == TimeRange.None)
            {
                // The dates were stored as yyyy-MM-dd, so they are read back the same way whatever
                // the user's date format.
                startdate = DateTime.Parse(s.Element("startdate").Value, CultureInfo.InvariantCulture);
                // The end day is taken up to 23:59:59 so its whole day counts: an end on the 10th
                // becomes the 10th at 23:59:59.
                enddate = DateTime.Parse(s.Element("enddate").Value, CultureInfo.InvariantCulture).AddDays(1).AddSeconds(-1);
            }
            else
            {
                Range(timeRange, DateTime.Now, out startdate, out enddate);
            }

            DataTable rows = DB.ExecuteDataset(DB.GetObjectQuery(report.SelectedValue), true,
                DB.NewDBParameter("@startdate", startdate), DB.NewDBParameter("@enddate", enddate));
            // Last7Days spans 6.99 days and ThisMonth at most 30.99, so both go by day; a custom
            // span of 32 calendar days (31.99) goes by month.
            bool byDay = (enddate - startdate).TotalDays <= 31;
            var labels = new List<string>();
            // Monthly labels start at the first of the start month so it is included; Last24Hours
            // starts yesterday and so gives two day labels.
            for (DateTime d = byDay ? startdate.Date : new DateTime(startdate.Year, startdate.Month, 1); d <= enddate; d = byDay ? d.AddDays(1) : d.AddMonths(1))
                labels.Add(byDay ? d.ToString(User.Current().DateFormat) : d.ToString("MMM yyyy", CultureInfo.InvariantCulture));
            foreach (DataRow row in rows.Rows)
            {
                string series = row["Series"].ToString();
                // A new series gets a zero for every label, so every series has every key that Sum
                // and Average below index.
                if (!Data.ContainsKey(series))
                    Data[series] = labels.ToDictionary(l => l, l => 0.0);
                DateTime date = Convert.ToDateTime(row["Date"]);
                string label = byDay ? date.ToString(User.Current().DateFormat) : date.ToString("MMM yyyy", CultureInfo.InvariantCulture);
                // A row dated outside the labels is dropped; minutes become hours, so 90 minutes
                // adds 1.5.
                if (Data[series].ContainsKey(label))
                    Data[series][label] += Convert.ToDouble(row["Minutes"]) / 60;
            }
            // The series are taken before Total is added, so Average does not count Total.
            var agents = Data.Values.ToList();
            if (chkTotals.Checked)
                Data[Tr.Do("Total")] = labels.ToDictionary(l => l, l => agents.Sum(a => a[l]));
            // Average of no series would throw, while Sum of none gives 0, so only Average needs
            // this check.
            if (chkAverages.Checked && agents.Count > 0)
                Data[Tr.Do("Average")] = labels.ToDictionary(l => l, l => agents.Average(a => a[l]));
            MyCount = labels.Count.ToString();
            // More than 12 labels are drawn at -45 degrees.
            LabelAngle = labels.Count > 12 ? -45 : 0;
            // Total and Average, if ticked, are still in Data as zeros.
            if (rows.Rows.Count == 0)
                Error = Tr.Do("No data for this time range");
        }

        /// <summary>The start and end of a standard time range, seen from now.</summary>
        static void Range(TimeRange range, DateTime now, out DateTime start, out DateTime end)
        {
            DateTime today = now.Date;
            // Every case that does not set end runs to the last second of today.
            end = today.AddDays(1).AddSeconds(-1);
            switch (range)
            {
                // Last24Hours is the only range that ends at the current time, not at the end of a
                // day.
                case TimeRange.Last24Hours: start = now.AddHours(-24); end = now; break;
                case TimeRange.Today: start = today; break;
                case TimeRange.Yesterday: start = today.AddDays(-1); end = today.AddSeconds(-1); break;
                // Steps back to the user's first day of the week; +7 keeps the result positive:
                // Sunday (0) with Monday (1) first gives (0-1+7)%7 = 6 days back.
                case TimeRange.ThisWeek: start = today.AddDays(-(((int)today.DayOfWeek - (int)User.Current().Firstdayofweek + 7) % 7)); break;
                // -6 makes today the seventh day; -29 likewise makes today the thirtieth.
                case TimeRange.Last7Days: start = today.AddDays(-6); break;
                case TimeRange.ThisMonth: start = new DateTime(today.Year, today.Month, 1); break;
                case TimeRange.Last30Days: start = today.AddDays(-29); break;
                case TimeRange.ThisYear: start = new DateTime(today.Year, 1, 1); break;
                // The current month counts as the twelfth.
                case TimeRange.Last12Months: start = new DateTime(today.Year, today.Month, 1).AddMonths(-11); break;
                case TimeRange.PreviousYear: start = new DateTime(today.Year - 1, 1, 1); end = new DateTime(today.Year, 1, 1).AddSeconds(-1); break;
                // Covers Last5Years and any other number, including None: January 1 four years
                // back, so this year is the fifth.
                default: start = new DateTime(today.Year - 4, 1, 1); break;
            }
        }
    }
}
