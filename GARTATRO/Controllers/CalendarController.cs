/*
 * Reads and saves a user's calendar filters in that user's htblusers row. Id lists are stored as
 * comma-separated text. ParseIds turns stored or submitted text into integers, and SaveFilter runs
 * submitted text through it again before writing, so only integer ids reach the database.
 */
using System.Collections.Generic;
using System.Data;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// A user's calendar filters, kept with the user's other calendar choice (calendarview) in
    /// htblusers: hidden event types, filtered agents and teams (comma-separated ids) and the
    /// own-events-only switch.
    /// </summary>
    public class CalendarController
    {
        private static List<int> ParseIds(object ids)
        {
            var list = new List<int>();
            // Parts that are not integers are skipped: "3,x,,7" gives [3, 7], and an empty string
            // gives an empty list.
            foreach (string id in Utils.FixDbNull<string>(ids).Split(','))
            {
                int i;
                if (int.TryParse(id, out i))
                    list.Add(i);
            }
            return list;
        }

        /// <summary>
        /// An unknown user gets empty filters.
        /// </summary>
        public static CalendarSettings GetCalendarSettings(int userID)
        {
            DataTable dt = DB.ExecuteDataset("SELECT calendartypefilter, calendaragentfilter, calendarteamfilter, calendarmyevents FROM htblusers WHERE userid = @userid",
                true, DB.NewDBParameter("@userid", userID));
            // With no row for this user, every filter is empty and own-events-only is off.
            if (dt.Rows.Count == 0)
                return new CalendarSettings(userID, new List<int>(), new List<int>(), new List<int>(), false);
            DataRow row = dt.Rows[0];
            return new CalendarSettings(userID, ParseIds(row["calendartypefilter"]), ParseIds(row["calendaragentfilter"]),
                ParseIds(row["calendarteamfilter"]), Utils.FixDbNull<bool>(row["calendarmyevents"]));
        }

        private static void SaveFilter(int userID, string column, string ids)
        {
            // The column name is concatenated into the SQL and comes only from the fixed names in
            // the three Change methods. The ids are normalised, so " 5, 6,x" is stored as "5,6". A
            // userid with no row updates nothing.
            DB.ExecuteNonQuery("UPDATE htblusers SET " + column + " = @ids WHERE userid = @userid",
                DB.NewDBParameter("@ids", string.Join(",", ParseIds(ids ?? ""))), DB.NewDBParameter("@userid", userID));
        }

        public static void ChangeEventTypeFilter(int userID, string ids)
        {
            SaveFilter(userID, "calendartypefilter", ids);
        }

        public static void ChangeAgentFilter(int userID, string ids)
        {
            SaveFilter(userID, "calendaragentfilter", ids);
        }

        public static void ChangeTeamFilter(int userID, string ids)
        {
            SaveFilter(userID, "calendarteamfilter", ids);
        }

        public static void ChangeMyEventsFilter(int userID, bool myEventsOnly)
        {
            // Stores the switch directly, without touching the three id filters.
            DB.ExecuteNonQuery("UPDATE htblusers SET calendarmyevents = @p1 WHERE userid = @userid",
                DB.NewDBParameter("@p1", myEventsOnly), DB.NewDBParameter("@userid", userID));
        }
    }
}
