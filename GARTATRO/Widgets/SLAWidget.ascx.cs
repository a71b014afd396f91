/*
 * Builds the data for a widget that lists tickets whose SLA deadline has passed. Load either saves
 * the posted settings or restores saved ones in the handler's XML state. The settings are whether
 * to show initial-response breaches, whether to show resolution breaches, and the widget height.
 * LoadTickets then reads that state and limits tickets to what the current user may see. It fills
 * the ref parameters with the ticket table, checkbox values, height and a translated title. Both
 * methods reach the page through HttpContext.Current.CurrentHandler cast to BaseControl.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using GARTATRO;
namespace GARTATRO.Widgets
{
    public class Unresolved
    {
        public Unresolved()
        {
        }
        /// <summary>
        /// On a save request the posted checkbox and height values replace the stored state before
        /// tickets are read; otherwise the saved state is loaded first. int.Parse throws if the
        /// posted height is empty or not a number.
        /// </summary>
        public static void Load(Object sender, EventArgs e, ref HtmlForm WidgetForm, ref HtmlInputCheckBox initial, ref HtmlInputCheckBox resolved, ref string title, ref DataTable tickets, ref HtmlInputText widgetheight)
        {
            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = ctrl.FormAction;
            if (ctrl.IsSaveState())
            {
                // The state is rebuilt from nothing, so only the three elements added here survive
                // a save.
                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement("initial", initial.Checked));
                ctrl.State.Add(new XElement("resolved", resolved.Checked));
                ctrl.State.Add(new XElement("height", int.Parse(widgetheight.Value)));
                ctrl.SaveState();
                LoadTickets(ref initial, ref resolved, ref title, ref tickets, ref widgetheight);
            }
            else
            {
                ctrl.LoadState();
                LoadTickets(ref initial, ref resolved, ref title, ref tickets, ref widgetheight);
            }
        }
        private static void LoadTickets(ref HtmlInputCheckBox initial, ref HtmlInputCheckBox resolved, ref string title, ref DataTable tickets, ref HtmlInputText widgetheight)
        {
            BaseControl ctrl = (BaseControl)HttpContext.Current.CurrentHandler;
            // With no saved state yet, both kinds of breach are shown and the height is 150.
            if (ctrl.State == null)
            {
                ctrl.State = new XElement("state", "");
                ctrl.State.Add(new XElement("initial", true));
                ctrl.State.Add(new XElement("resolved", true));
                ctrl.State.Add(new XElement("height", 150));
            }
            bool showInitial = bool.Parse(ctrl.State.Element("initial").Value);
            bool showResolve = bool.Parse(ctrl.State.Element("resolved").Value);
            System.Collections.Generic.List<IDbDataParameter> parameters = new System.Collections.Generic.List<IDbDataParameter>();
            parameters.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
            parameters.Add(DB.NewDBParameter("@uid", User.Current().UserID));

            string query1 = "";
            // Non-agents and agents without AccessAllTickets get an extra visibility filter. For
            // everyone else query1 stays empty and every matching ticket is listed.
            if (!User.Current().IsAgent() || !User.Current().IsInRole(Enums.Permission.AccessAllTickets))
            {
                int pc = 0;
                // The parenthesis opened here is closed by the last clause appended to query1. All
                // the OR tests therefore form one group ANDed onto the main WHERE, and tickets
                // with no team always pass it.
                string query2 = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                Models.Agent agent = Controllers.AgentController.GetCachedAgent(User.Current().AgentID);
                foreach (Models.Team team in agent.Teams.Values)
                {
                    query2 += " OR htblticketteam.teamid = " + team.TeamID;
                    DataTable td = DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", true, DB.NewDBParameter("@p1", team.TeamID));
                    foreach (DataRow tr in td.Rows)
                    {
                        // Each ticket type linked to a team gets its own numbered parameter. pc
                        // runs across all teams, so names never repeat: two teams with one type
                        // each give @p0 and @p1.
                        query2 += " OR htblticket.tickettypeid = @p" + pc;
                        parameters.Add(DB.NewDBParameter("@p" + pc, tr["tickettypeid"]));
                        pc += 1;
                    }
                }
                if (agent.Teams.Count == 0)
                {
                    query2 += " OR htblticketteam.teamid = -1";
                }
                query1 += query2;
                query1 += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)";
                query1 += " OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid";
                query1 += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @uid AND ticketid IS NOT NULL))";
            }

            // The deadline tested is slaresolved when resolvecalc is 1 and slainitial otherwise,
            // and only tickets past it are returned. If exactly one checkbox is set, resolvecalc
            // narrows the list to that kind; if both or neither are set, no such filter is added.
            // Tickets in state 1, marked spam, or without an SLA name are left out. DISTINCT drops
            // duplicates from the agent-team join, and rows come earliest deadline first.
            tickets = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.slaname, CASE WHEN htblticket.resolvecalc = 1 THEN htblticket.slaresolved ELSE htblticket.slainitial END AS slatime, htblticket.resolvecalc, GETDATE() AS datenow
                                        FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE (CASE WHEN resolvecalc = 1 THEN slaresolved ELSE slainitial END < GETDATE())" + 
                                        (showInitial && !showResolve ? " AND resolvecalc = 0" : "") + 
                                        (!showInitial && showResolve ? " AND resolvecalc = 1" : "") + 
                                        @" AND (htblticket.ticketstateid <> 1) AND (htblticket.slaname IS NOT NULL) AND (htblticket.slaname <> '') AND (htblticket.spam <> 1) " + query1 + " ORDER BY slatime ASC", true, parameters.ToArray());


            // A missing or non-numeric stored height falls into the empty catch and keeps 150.
            // Smaller values are raised, so 90 becomes 150.
            int height = 150;
            try
            {
                height = int.Parse(ctrl.State.Element("height").Value);
                if (height < 150)
                {
                    height = 150;
                }
            }
            catch {  }

            // The form shows the settings actually used, including defaults when no state was
            // saved.
            initial.Checked = showInitial;
            resolved.Checked = showResolve;
            widgetheight.Value = height.ToString();
            title = Tr.Do("Service-level agreement");

            // The title names the breach kind only when exactly one is shown; both or neither keep
            // the general title.
            if (initial.Checked && !resolved.Checked)
            {
                title = Tr.Do("SLA: Initial response needed");
            }
            else if (!initial.Checked && resolved.Checked)
            {
                title = Tr.Do("SLA: Resolution needed");
            }


        }
    }
}
