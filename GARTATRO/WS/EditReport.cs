/*
 * Loads the header data for the report editing page and returns it through ref and out parameters
 * rather than a return value. The caller must hold the EditReports permission. The det query value
 * selects the report, and it drives the title, the stored SQL, the last-saved details, the back
 * link and whether the title shows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace GARTATRO.WS
{
    public static class EditReport
    {
        public static void Load(Object sender, EventArgs e, ref string reporttitle, ref string lastsaved, ref string lastsavedby, out string prevlink, ref bool showTitle, ref string SQL)
        {
            HttpContext context = HttpContext.Current;
            WebUser user = User.Current();
            user.CheckRoleRedirect(Enums.Permission.EditReports);

            // Without det, only prevlink is set, to the report list; the ref outputs keep the
            // caller's values.
            if (context.Request["det"] == null)
            {
                prevlink = "report.aspx?det=all";
                return;
            }

            if (!General.IsReport(context.Request["det"]))
            {
                reporttitle = context.Request["title"];
            }
            else
            {
                SQL = DB.GetReportSQL(context.Request["det"], out reporttitle);
            }

            // LAST SAVED:
            string sql = "select * from tsysreports where reportquery=@reportquery";
            DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@reportquery", context.Request["det"]));
            try
            {
                // Formats with the user's date pattern plus "-hh:mm", a 12-hour clock. An empty
                // result set makes Rows[0] throw, and the catch turns that into "Unknown".
                lastsaved = ((DateTime)dt.Rows[0]["LastChanged"]).ToString(user.DateFormat + "-hh:mm");
            }
            catch (Exception)
            {
                lastsaved = "Unknown";
            }
            try
            {
                lastsavedby = dt.Rows[0]["ChangedBy"].ToString();
            }
            catch (Exception)
            {
            }

            // Covers both a missing row and a blank ChangedBy value.
            if ((lastsavedby == ""))
            {
                lastsavedby = "Unknown";
            }

            // BACK:
            prevlink = General.PathPrefix() + "report.aspx?det=" + context.Request["det"];
            // Copies over each query key that starts with "@" or its encoded form "%40",
            // re-encoding the value, so the back link keeps the report's parameters.
            foreach (string p in context.Request.QueryString.Keys)
            {
                if ((Strings.Left(p, 1) == "@") | (Strings.Left(p, 3) == "%40"))
                {
                    prevlink = prevlink + "&" + p + "=" + HttpUtility.UrlEncode(context.Request.QueryString[p]);
                }
            }

            string sqlq = context.Request["det"];
            try
            {
                // Characters 5 to 7 of det decide whether the title shows. For a det of
                // "xxxxxrep1" they read "rep", and showTitle is left alone. A det shorter than
                // eight characters throws, and the catch also leaves showTitle unchanged.
                if ((sqlq.Substring(5, 3).ToLower() != "rep"))
                {
                    showTitle = false;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
