using System;
using System.Collections;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Loader of the tasks widget (~/Widgets/Tasks.aspx, code-behind Widgets_Tasks): two gauges of my open tickets.
    /// The first shows the share past its service level (intime / overtime: open tickets assigned to me whose SLA time,
    /// initial or resolution, has passed), the second the share of my teams' open tickets no agent has (assigned /
    /// unassigned). angle and angleChartTwo are the needles, 0 to 180 degrees. The gauges shown (allGauges, the names
    /// "sla" and "assignment") are a setting kept in the box's State, sent as hfShowGauges (comma separated).
    /// </summary>
    public static class Gauges
    {
        static readonly string[] Names = { "sla", "assignment" };

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref double angle, ref double angleChartTwo, ref int assigned, ref int intime,
            ref double overtime, ref double unassigned, ref ArrayList allGauges, ref HiddenField hfShowGauges, ref HiddenField widgetId)
        {
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;
            widgetId.Value = me.TabControlID;

            if (me.IsSaveState())
            {
                me.State = new XElement("bc.State", new XElement("gauges", HttpContext.Current.Request["hfShowGauges"] ?? ""));
                me.SaveState();
            }
            else
            {
                me.LoadState();
            }
            allGauges = new ArrayList();
            string shown = me.State == null || me.State.Element("gauges") == null ? string.Join(",", Names) : me.State.Element("gauges").Value;
            foreach (string name in shown.Split(','))
                if (Array.IndexOf(Names, name.Trim()) >= 0 && !allGauges.Contains(name.Trim()))
                    allGauges.Add(name.Trim());
            hfShowGauges.Value = string.Join(",", (string[])allGauges.ToArray(typeof(string)));

            var aid = DB.NewDBParameter("@aid", User.Current().AgentID);
            assigned = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticket WHERE agentid = @aid AND ticketstateid <> 1 AND spam <> 1", true, aid));
            overtime = Convert.ToDouble(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticket WHERE agentid = @aid AND ticketstateid <> 1 AND spam <> 1 AND slaname IS NOT NULL AND slaname <> '' AND (CASE WHEN resolvecalc = 1 THEN slaresolved ELSE slainitial END) < GETDATE()",
                true, DB.NewDBParameter("@aid", User.Current().AgentID)));
            intime = assigned - (int)overtime;
            unassigned = Convert.ToDouble(DB.ExecuteScalar("SELECT COUNT(DISTINCT htblticket.ticketid) FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblagentteam.agentid = @aid AND htblticket.agentid IS NULL AND htblticket.ticketstateid <> 1 AND htblticket.spam <> 1",
                true, DB.NewDBParameter("@aid", User.Current().AgentID)));
            angle = assigned == 0 ? 0 : 180 * overtime / assigned;
            angleChartTwo = assigned + unassigned == 0 ? 0 : 180 * unassigned / (assigned + unassigned);
        }
    }
}
