using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the follow-up widget (~/Widgets/FollowUp.aspx, code-behind Widgets_FollowUp): the open flagged tickets
    /// (htblticket.flagged) of my teams (report 1) or assigned to me (report 2). options holds three flags, '1' or '0':
    /// show the dateless ones (flag date 1900-01-01 or none), the ones due today or overdue, and the ones due in a day or
    /// more. Each ticket row has ticketid, subject, flagcolor (blue: no date, red: overdue, orange: today, green: later)
    /// and fld, the days from today to its flag date. Written from the legacy variant (069 FollowUp.aspx.cs), with the
    /// settings kept in the box's State instead of tWidgetOptions.
    /// </summary>
    public static class FollowUp
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string title, ref string options, ref DataTable tickets, ref int height, ref int report)
        {
            HttpRequest request = HttpContext.Current.Request;
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;

            if (me.IsSaveState())
            {
                report = request["whichfollowups"] == "2" ? 2 : 1;
                options = (request["show1"] != null ? "1" : "0") + (request["show2"] != null ? "1" : "0") + (request["show3"] != null ? "1" : "0");
                // A height that is no number throws here, before anything is saved.
                height = int.Parse(request["followupheight"]);
                me.State = new XElement("bc.State", new XElement("report", report), new XElement("options", options), new XElement("height", height));
                me.SaveState();
            }
            else
            {
                me.LoadState();
                if (me.State != null)
                {
                    report = int.Parse(me.State.Element("report").Value);
                    options = me.State.Element("options").Value;
                    height = int.Parse(me.State.Element("height").Value);
                }
                else
                {
                    // The legacy widget's first settings.
                    options = report == 2 ? "111" : "101";
                    height = report == 2 ? 320 : 110;
                }
            }

            title = report == 2 ? Tr.Do("My follow ups") : Tr.Do("Team follow ups");

            DataTable flagged;
            if (report == 2)
                flagged = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.subject, htblticket.flaggeddate FROM htblticket WHERE htblticket.flagged = 1 AND htblticket.spam <> 1 AND htblticket.ticketstateid <> 1 AND htblticket.agentid = @aid ORDER BY htblticket.flaggeddate, htblticket.ticketid",
                    true, DB.NewDBParameter("@aid", User.Current().AgentID));
            else
                flagged = DB.ExecuteDataset("SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.flaggeddate FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblticket.flagged = 1 AND htblticket.spam <> 1 AND htblticket.ticketstateid <> 1 AND htblagentteam.agentid = @aid ORDER BY htblticket.flaggeddate, htblticket.ticketid",
                    true, DB.NewDBParameter("@aid", User.Current().AgentID));

            tickets = new DataTable();
            tickets.Columns.Add("ticketid", typeof(int));
            tickets.Columns.Add("subject", typeof(string));
            tickets.Columns.Add("flagcolor", typeof(string));
            tickets.Columns.Add("fld", typeof(int));
            foreach (DataRow row in flagged.Rows)
            {
                bool dateless = row["flaggeddate"] == DBNull.Value || Convert.ToDateTime(row["flaggeddate"]).Year <= 1900;
                int fld = dateless ? 0 : (Convert.ToDateTime(row["flaggeddate"]).Date - DateTime.Today).Days;
                if (dateless ? options[0] != '1' : fld <= 0 ? options[1] != '1' : options[2] != '1')
                    continue;
                tickets.Rows.Add(Convert.ToInt32(row["ticketid"]), HttpUtility.HtmlEncode(row["subject"].ToString()),
                    dateless ? "blue" : fld < 0 ? "red" : fld == 0 ? "orange" : "green", fld);
            }
        }
    }
}
