using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace GARTATRO.CF
{
    /// <summary>
    /// Loader of the uptime calendar ~/AssetUptime.aspx?AssetID (action=week [&amp;weeksback=N]: the 7 days from Monday;
    /// otherwise month=M [&amp;year=years back]: the days of that month), which ~/uptime.aspx shows. The power events a scan
    /// read from the asset (tblUptime: the state the asset entered at EventTime; 1 on, 2 sleep, 3 hibernate, 4 on again
    /// after sleep, 5 unexpected shutdown, 0 off) give each day's columns of minutesPerPixel minutes their state; a column
    /// before the first known event or in the future is -1 (unknown). DsDateList holds each state change in the period,
    /// keyed by row and column as the page looks them up ("" + row + column); DsMinutesOn the minutes on of each day;
    /// averageDaysOn the average minutes on per weekday (Monday first); weekdays and weekdaysontotal the workdays
    /// (Monday to Friday) passed and their minutes on; daysbefore whether events exist before the period.
    /// </summary>
    public static class AssetUptime
    {
        public static void Load(object sender, EventArgs e, ref int[,] DsUptimeData, ref int[] DsMinutesOn, ref List<KeyValuePair<string, DateTime>> DsDateList, int minutesPerPixel, string lastSeen,
            ref int[] averageDaysOn, ref int weekdays, ref int weekdaysontotal, ref bool daysbefore)
        {
            HttpRequest request = HttpContext.Current.Request;
            DateTime start;
            int days;
            if (request["action"] == "week")
            {
                start = General.StartOfWeek(DateTime.Now, DayOfWeek.Monday).Date.AddDays(-7 * (request["weeksback"] != null ? int.Parse(request["weeksback"]) : 0));
                days = 7;
            }
            else
            {
                int yearsback = 0;
                int.TryParse(request["year"], out yearsback);
                start = new DateTime(DateTime.Now.Year - yearsback, int.Parse(request["month"]), 1);
                days = DateTime.DaysInMonth(start.Year, start.Month);
            }
            int columns = 1440 / minutesPerPixel;
            DsUptimeData = new int[days, columns];
            DsMinutesOn = new int[days];
            DsDateList = new List<KeyValuePair<string, DateTime>>();
            averageDaysOn = new int[7];
            int[] daysOfWeekday = new int[7];
            DataTable before = DB.ExecuteDataset("SELECT TOP 1 EventType FROM tblUptime WHERE AssetID = @assetid AND EventTime < @start ORDER BY EventTime DESC",
                DB.NewDBParameter("@assetid", request["AssetID"]), DB.NewDBParameter("@start", start));
            daysbefore = before.Rows.Count > 0;
            DataTable events = DB.ExecuteDataset("SELECT EventTime, EventType FROM tblUptime WHERE AssetID = @assetid AND EventTime >= @start AND EventTime < @end ORDER BY EventTime",
                DB.NewDBParameter("@assetid", request["AssetID"]), DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", start.AddDays(days)));
            int state = daysbefore ? Convert.ToInt32(before.Rows[0]["EventType"]) : -1;
            int next = 0;
            for (int i = 0; i < days; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    DateTime slot = start.AddDays(i).AddMinutes(j * minutesPerPixel);
                    // The state changes that fall in this column: the last one holds from here on.
                    while (next < events.Rows.Count && (DateTime)events.Rows[next]["EventTime"] < slot.AddMinutes(minutesPerPixel))
                    {
                        state = Convert.ToInt32(events.Rows[next]["EventType"]);
                        DsDateList.Add(new KeyValuePair<string, DateTime>(i.ToString(System.Globalization.CultureInfo.InvariantCulture) + j.ToString(System.Globalization.CultureInfo.InvariantCulture), (DateTime)events.Rows[next]["EventTime"]));
                        next++;
                    }
                    DsUptimeData[i, j] = slot > DateTime.Now ? -1 : state;
                    if (DsUptimeData[i, j] == 1 || DsUptimeData[i, j] == 4)
                        DsMinutesOn[i] += minutesPerPixel;
                }
                DateTime day = start.AddDays(i);
                if (day <= DateTime.Now)
                {
                    int weekday = ((int)day.DayOfWeek + 6) % 7;
                    averageDaysOn[weekday] += DsMinutesOn[i];
                    daysOfWeekday[weekday]++;
                    if (weekday < 5)
                    {
                        weekdays++;
                        weekdaysontotal += DsMinutesOn[i];
                    }
                }
            }
            for (int d = 0; d < 7; d++)
                if (daysOfWeekday[d] > 0)
                    averageDaysOn[d] /= daysOfWeekday[d];
        }
    }
}
