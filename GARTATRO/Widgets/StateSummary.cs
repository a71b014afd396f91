/*
 * Builds the data for a widget that counts tickets per ticket state, grouped by agent, priority,
 * ticket type or source. Load either saves the posted choices into the page's XML state or reloads
 * stored state, and both branches then call changedropdown, which copies that state back into the
 * dropdown, title and hidden field and runs the queries. The hidden field holds a comma-separated
 * list of state ids to leave out, which becomes one WHERE fragment shared by the per-state count
 * and the chosen report. Users who are not agents with access to all tickets get a second fragment
 * that limits rows to their teams, team ticket types, subscriptions and own tickets.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Xml.Linq;
using System;
using System.Web;
using GARTATRO.Enums;
using System.Collections.Generic;
using System.Net.Mail;
using System.Web.UI;
using System.Web.Security;
using System.Data.SqlServerCe;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.Widgets
{
    public static class StateSummary
    {
        /// <summary>
        /// Every output is passed by ref, so the caller's tables, strings and controls receive what
        /// changedropdown assigns. On a save, the report value comes from the raw request field
        /// while the title comes from the dropdown's selected item text, so both must describe the
        /// same choice.
        /// </summary>
        public static void Load(Object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable result, ref string title, ref DropDownList report, ref DataTable states, ref HiddenField excludestates, ref DataTable allstates, ref string statesstr)
        {
            // The current handler must be a BaseControl, or this cast throws InvalidCastException.
            BaseControl page = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;
            WidgetForm.Action = page.FormAction;

            if (page.IsSaveState())
            {
                // The state is replaced as a whole, so elements stored by earlier requests are
                // dropped.
                page.State = new XElement("state", "");

                page.State.Add(new XElement("report", HttpContext.Current.Request["report"]));
                page.State.Add(new XElement("reporttitle", report.SelectedItem.Text));
                page.State.Add(new XElement("excludestates", excludestates.Value));
                page.SaveState();

                // changedropdown reads the page.State built just above, so the choices posted in
                // this request drive this request's queries.
                changedropdown(ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
            }
            else
            {
                // If no state is loaded, page.State stays null and changedropdown falls back to
                // its defaults.
                page.LoadState();
                changedropdown(ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
            }
        }

        /// <summary>
        /// Reads report, title and excluded states from page.State, builds the exclusion and access
        /// filters, then fills states (per-state counts without excluded states), statesstr (their
        /// ids), allstates (every state) and result (the chosen report).
        /// </summary>
        private static void changedropdown(ref DataTable result, ref string title, ref DropDownList report, ref DataTable states, ref HiddenField excludestates, ref DataTable allstates, ref string statesstr)
        {
            string where;
            string where1;
            List<System.Data.IDbDataParameter> param;
            BaseControl page = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;
            if (page.State == null)
            {
                // The default report is "1", so the switch below replaces this empty table again.
                result = new DataTable();

                page.State = new XElement("state", "");
                page.State.Add(new XElement("report", "1"));
                page.State.Add(new XElement("reporttitle", "State by Agent"));
                page.State.Add(new XElement("excludestates", ""));
            }

            report.SelectedValue = page.State.Element("report").Value;
            report.DataBind();

            title = page.State.Element("reporttitle").Value;
            excludestates.Value = page.State.Element("excludestates").Value;
            string excludestatesstr = page.State.Element("excludestates").Value;

            // For "3,5" the loop builds "htblticketstates.ticketstateid <> 3 AND
            // htblticketstates.ticketstateid <> 5"; an empty value or a trailing comma gives empty
            // entries that are skipped, so where can stay empty. int.Parse throws FormatException
            // on a non-numeric entry before any query runs.
            string[] excludestatesstrArr = excludestatesstr.Split(',');
            where = "";
            foreach (string s in excludestatesstrArr)
            {
                if (s != "")
                {
                    if (where != "") where += " AND ";
                    where += "htblticketstates.ticketstateid <> " + int.Parse(s);
                }
            }
            // @aid and @uid are always added, even when where1 stays empty; only the report
            // queries in the switch receive this list.
            param = new List<System.Data.IDbDataParameter>();
            param.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
            param.Add(DB.NewDBParameter("@uid", User.Current().UserID));
            where1 = "";
            // The access filter applies to non-agents and to agents without the AccessAllTickets
            // permission.
            if (User.Current().IsAgent() == false || User.Current().IsInRole(Permission.AccessAllTickets) == false)
            {
                int cnt;
                string where2;
                // Opens a parenthesis that the "))" at the end of the last appended line closes;
                // tickets with no team id or an empty one always pass.
                where2 = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                cnt = 0;
                Agent agent = AgentController.GetCachedAgent(User.Current().AgentID);
                foreach (Team t in agent.Teams.Values)
                {
                    where2 += " OR htblticketteam.teamid = " + t.TeamID;
                    // The counter is shared across all teams, so parameter names stay unique: team
                    // A with types 4 and 7 and team B with type 9 give @p0=4, @p1=7, @p2=9. This
                    // lookup's own @p1 belongs to a separate command and does not clash.
                    DataTable ticketTypes = DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", true, DB.NewDBParameter("@p1", t.TeamID));
                    foreach (DataRow ticketType in ticketTypes.Rows)
                    {
                        where2 += " OR htblticket.tickettypeid = @p" + cnt;
                        param.Add(DB.NewDBParameter("@p" + cnt, ticketType["tickettypeid"]));
                        cnt++;
                    }
                }
                // With no teams the loop appends nothing, and a comparison against -1 is appended
                // in its place.
                if (agent.Teams.Count == 0)
                {
                    where2 += " OR htblticketteam.teamid = -1";
                }

                // where1 starts with " AND (", so it can follow either "spam <> 1 " directly or
                // the exclusion fragment; besides team matches, a ticket passes if the agent
                // subscribes to it, is assigned to it, or the user submitted or is related to it.
                where1 += where2;
                where1 += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)";
                where1 += " OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid";
                where1 += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @uid AND ticketid IS NOT NULL))";
            }
            // The LEFT OUTER JOIN keeps states with no tickets, and COUNT(htblticket.ticketid)
            // gives 0 for them. Only the exclusion filter applies here: there is no access or spam
            // filter, so totals cover all tickets.
            states = DB.ExecuteDataset(
                "SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, COUNT(htblticket.ticketid) AS total, htblticketstates.sortorder FROM htblticketstates LEFT OUTER JOIN htblticket ON htblticket.ticketstateid = htblticketstates.ticketstateid " + (where == "" ? " " : "WHERE " + where) + " GROUP BY htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, htblticketstates.sortorder ORDER BY htblticketstates.sortorder ASC", true
            );

            // Joins the remaining state ids in sort order with "x", e.g. "1x2x5".
            statesstr = "";
            foreach (DataRow d in states.Rows)
            {
                if (statesstr != "") statesstr += "x";
                statesstr += d["ticketstateid"].ToString();
            }

            // Same query without the exclusion filter, so every state appears whatever the hidden
            // field holds.
            allstates = DB.ExecuteDataset("SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, COUNT(htblticket.ticketid) AS total, htblticketstates.sortorder FROM htblticketstates LEFT OUTER JOIN htblticket ON htblticket.ticketstateid = htblticketstates.ticketstateid GROUP BY htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color, htblticketstates.sortorder ORDER BY htblticketstates.sortorder ASC", true);

            // A report value outside "1" to "4" leaves result as it was on entry to this method.
            switch (page.State.Element("report").Value)
            {
                // Report 1 starts from htblticket with LEFT joins to agents and users, so
                // unassigned tickets form one group whose userid the CASE turns from NULL into 0.
                case "1":   // state by agent
                    // Every report joins htblticketteam with INNER JOIN, which counts only tickets
                    // that have a team row.
                    result = DB.ExecuteDataset(@"SELECT htblusers.name AS uname, htblusers.userdomain, htblusers.username, htblagents.agentid, htblticket.ticketstateid, 
                                            COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder, CASE WHEN htblusers.userid IS NULL THEN 0 ELSE htblusers.userid END AS userid FROM htblticket LEFT OUTER JOIN
                                            htblagents ON htblagents.agentid = htblticket.agentid LEFT OUTER JOIN
                                            htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN
                                            htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN 
                                            htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1 " + (where == "" ? "" : "AND " + where) + where1 + " GROUP BY htblusers.userid, htblusers.name, htblagents.agentid, htblticket.ticketstateid, htblticketstates.statename, htblticketstates.sortorder, htblusers.userdomain, htblusers.username ORDER BY htblusers.name ASC, htblticketstates.sortorder ASC", true, param.ToArray());
                    break;
                // Every report aliases its group label as uname. Here the INNER JOIN to
                // htblpriorities leaves out tickets whose priority has no matching row.
                case "2":   // state by ticket priority
                    result = DB.ExecuteDataset(@"SELECT DISTINCT htblpriorities.name AS uname, htblpriorities.color, htblpriorities.sortorder AS prio, htblpriorities.priority, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder
                                            FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority
                                            INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1 " + (where == "" ? "" : "AND " + where) + where1 + " GROUP BY htblpriorities.priority, htblpriorities.name, htblticket.ticketstateid, htblticketstates.statename, htblpriorities.color, htblpriorities.sortorder, htblticketstates.sortorder ORDER BY htblpriorities.sortorder ASC, htblticketstates.sortorder ASC", true, param.ToArray());
                    break;
                // The INNER JOIN to htbltickettypes counts only tickets with a known type; rows
                // are ordered by type name, then state sort order.
                case "3":   // state by ticket type
                    result = DB.ExecuteDataset(@"SELECT DISTINCT htbltickettypes.typename AS uname, htbltickettypes.icon, htbltickettypes.tickettypeid, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder FROM htblticketstates INNER JOIN
                                            htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN
                                            htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid INNER JOIN 
                                            htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1 " + (where == "" ? "" : "AND " + where) + where1 + " GROUP BY htbltickettypes.typename, htbltickettypes.tickettypeid, htblticket.ticketstateid, htblticketstates.statename, htbltickettypes.icon, htblticketstates.sortorder ORDER BY htbltickettypes.typename ASC, htblticketstates.sortorder ASC", true, param.ToArray());
                    break;
                // The INNER JOIN to htblsource counts only tickets with a known source; rows are
                // ordered by source name, then state sort order.
                case "4":       // state per source
                    result = DB.ExecuteDataset(@"SELECT DISTINCT htblsource.name AS uname, htblsource.icon, htblticket.ticketstateid, COUNT(htblticket.ticketid) AS Total, htblticketstates.statename, htblticketstates.sortorder, htblsource.sourceid
                                            FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN
                                            htblsource ON htblticket.sourceid = htblsource.sourceid INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                            WHERE (htblticket.spam <> 1) " + (where == "" ? "" : "AND " + where) + where1 + @" GROUP BY htblticket.ticketstateid, htblticketstates.statename, htblsource.sourceid, htblsource.name, htblsource.icon, htblticketstates.sortorder
                                            ORDER BY htblsource.name, htblticketstates.sortorder ASC", true, param.ToArray());
                    break;
            }
        }
    }
}
