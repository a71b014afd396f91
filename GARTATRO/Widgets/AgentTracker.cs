/*
 * Builds the agent tracker widget for one agent, or for two agents side by side. It first fills
 * the fixed option lists. It then saves the posted settings into the box's State, or loads them
 * back, and restores every control from that State. Next it works out the date range. For each
 * agent picked, it runs the ticket, subscription and note queries and appends one entry to every
 * per-agent list, so index i of each list belongs to agentslist[i]. Finally it builds the legend,
 * ticks and chart options shared by both agents.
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
    /// Loader of the agent tracker widget (~/Widgets/AgentTracker.aspx, code-behind Widgets_AgentTracker): the work of
    /// one agent, or two side by side, over a time range (the last 7, 30 or 365 days, or from txtrange1 to txtrange2 in
    /// the user's date format). Per agent (the lists are indexed like agentslist): the tickets assigned to the agent that
    /// were made in the range (agentdata), the tickets the agent subscribes to (subscriptions), the minutes the agent
    /// noted as worked per note (avgwork), the tickets most and least worked on, the minutes from a ticket's creation to
    /// the agent's first note (avgresponse, best and worst), the minutes to the close of the closed ones (avgresolution),
    /// the share of the tickets not past their service level (slapercentage), and the report picked: tickets by state
    /// (1) or hours worked by day (2) as data, tabledata and chart series. The settings are kept in the box's State.
    /// </summary>
    public static class AgentTracker
    {
        public static void Load(ref HtmlForm WidgetForm, ref DropDownList selectteams, ref DropDownList selectagent, ref DropDownList selectagent2,
            ref DropDownList selectreport, ref RadioButtonList charttype, ref CheckBox chkdatatable, ref CheckBox chkShowlegend, ref DropDownList drplegendposition,
            ref string error, ref List<DataTable> data, ref string chartoptions, ref List<List<string>> chartdata, ref List<string> legend, ref List<string> ticks,
            ref string datestart, ref string dateend, ref TextBox txtrange1, ref TextBox txtrange2, ref CheckBox chkagentdata, ref List<DataTable> agentdata,
            ref bool today, ref List<DataTable> subscriptions, ref List<int> avgwork, ref List<string> agentslist, ref List<DataTable> tabledata,
            ref List<Tuple<string, string>> mostworkedon, ref List<Tuple<string, string>> leastworkedon, ref List<int> avgresponse, ref DropDownList rangeselect,
            ref RadioButton rangeTypeAT1, ref RadioButton rangeTypeAT2, ref List<Tuple<string, string>> bestresponse, ref List<Tuple<string, string>> worstresponse,
            ref List<int> avgresolution, ref List<int> slapercentage, ref string date1, ref string date2)
        {
            // The request and the handler are read from the current HTTP context, so this must run
            // inside a page request whose handler is a BaseControl.
            HttpRequest request = HttpContext.Current.Request;
            BaseControl me = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = me.FormAction;
            // The same user date format parses the custom dates and formats every date shown,
            // including the day labels of report 2.
            string format = User.Current().DateFormat;

            // All option lists are rebuilt before the State is applied, so the SelectedValue
            // assignments further down have items to match.
            selectteams.Items.Clear();
            selectteams.Items.Add(new ListItem(Tr.Do("All teams"), "0"));
            // Team ids become item values, and "0" stands for all teams; the agent query below
            // reads that same value.
            foreach (DataRow team in DB.ExecuteDataset("SELECT teamid, teamname FROM htblteams ORDER BY teamname", true).Rows)
                selectteams.Items.Add(new ListItem(team["teamname"].ToString(), team["teamid"].ToString()));
            selectreport.Items.Clear();
            selectreport.Items.Add(new ListItem(Tr.Do("Tickets by state"), "1"));
            selectreport.Items.Add(new ListItem(Tr.Do("Hours worked by day"), "2"));
            charttype.Items.Clear();
            foreach (string type in new[] { "Pie", "Column", "Bar", "Line" })
                charttype.Items.Add(new ListItem(Tr.Do(type), type));
            drplegendposition.Items.Clear();
            foreach (string position in new[] { "nw", "n", "ne", "e", "se", "s", "sw", "w" })
                drplegendposition.Items.Add(new ListItem(position, position));
            rangeselect.Items.Clear();
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 7 days"), "7"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 30 days"), "30"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 365 days"), "365"));

            // On a save post, the State is rebuilt from the raw request values rather than from
            // the controls. Each missing field falls back to its default, and any report other
            // than "2" is stored as "1".
            if (me.IsSaveState())
            {
                // The range is custom only when the rangeType radio group posts rangeTypeAT2; any
                // other value means a preset number of days.
                bool custom = request["rangeType"] == "rangeTypeAT2";
                me.State = new XElement("bc.State",
                    new XElement("team", request["selectteams"] ?? "0"), new XElement("agent", request["selectagent"] ?? ""), new XElement("agent2", request["selectagent2"] ?? "0"),
                    new XElement("report", request["selectreport"] == "2" ? "2" : "1"), new XElement("charttype", request["charttype"] ?? "Column"),
                    new XElement("showdata", chkdatatable.Checked), new XElement("showlegend", chkShowlegend.Checked), new XElement("legendposition", request["drplegendposition"] ?? "ne"),
                    new XElement("agentdata", chkagentdata.Checked), new XElement("range", request["rangeselect"] ?? "7"), new XElement("custom", custom),
                    // A custom date that is no date in the user's format throws here, before anything is saved.
                    new XElement("date1", custom ? DateTime.ParseExact(request["txtrange1"], format, CultureInfo.InvariantCulture).ToString(format) : ""),
                    new XElement("date2", custom ? DateTime.ParseExact(request["txtrange2"], format, CultureInfo.InvariantCulture).ToString(format) : ""));
                // The State is saved before any query runs, so a later error does not undo the
                // settings.
                me.SaveState();
            }
            else
            {
                me.LoadState();
            }
            // With no saved State, the widget starts on the current user's own agent, the last 7
            // days, the column chart, no data table and a legend in the north-east.
            XElement s = me.State ?? new XElement("bc.State", new XElement("team", "0"), new XElement("agent", User.Current().AgentID), new XElement("agent2", "0"),
                new XElement("report", "1"), new XElement("charttype", "Column"), new XElement("showdata", false), new XElement("showlegend", true),
                new XElement("legendposition", "ne"), new XElement("agentdata", false), new XElement("range", "7"), new XElement("custom", false),
                new XElement("date1", ""), new XElement("date2", ""));

            // When @team is 0 the team filter is skipped, and the LEFT OUTER JOIN keeps agents who
            // are in no team. DISTINCT removes the duplicates an agent in several teams would
            // produce.
            DataTable agents = DB.ExecuteDataset("SELECT DISTINCT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid LEFT OUTER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid WHERE htblagents.active = 1 AND (@team = 0 OR htblagentteam.teamid = @team) ORDER BY htblusers.name",
                true, DB.NewDBParameter("@team", int.Parse(s.Element("team").Value)));
            selectagent.Items.Clear();
            selectagent2.Items.Clear();
            selectagent2.Items.Add(new ListItem(Tr.Do("(none)"), "0"));
            foreach (DataRow agent in agents.Rows)
            {
                selectagent.Items.Add(new ListItem(agent["name"].ToString(), agent["agentid"].ToString()));
                selectagent2.Items.Add(new ListItem(agent["name"].ToString(), agent["agentid"].ToString()));
            }
            selectteams.SelectedValue = s.Element("team").Value;
            // A stored agent who is no longer active, or not in the chosen team, is not in the
            // list, so the dropdown keeps its default item instead of throwing.
            if (selectagent.Items.FindByValue(s.Element("agent").Value) != null) selectagent.SelectedValue = s.Element("agent").Value;
            if (selectagent2.Items.FindByValue(s.Element("agent2").Value) != null) selectagent2.SelectedValue = s.Element("agent2").Value;
            selectreport.SelectedValue = s.Element("report").Value;
            charttype.SelectedValue = s.Element("charttype").Value;
            // XElement writes a bool as "true" or "false", which bool.Parse reads back.
            chkdatatable.Checked = bool.Parse(s.Element("showdata").Value);
            chkShowlegend.Checked = bool.Parse(s.Element("showlegend").Value);
            drplegendposition.SelectedValue = s.Element("legendposition").Value;
            chkagentdata.Checked = bool.Parse(s.Element("agentdata").Value);
            rangeselect.SelectedValue = s.Element("range").Value;
            bool customRange = bool.Parse(s.Element("custom").Value);
            rangeTypeAT1.Checked = !customRange;
            rangeTypeAT2.Checked = customRange;
            // date1 and date2 are empty unless the range is custom.
            date1 = s.Element("date1").Value;
            date2 = s.Element("date2").Value;
            txtrange1.Text = date1;
            txtrange2.Text = date2;

            // A preset range ends today and counts today as one of its days. For example, "7"
            // gives Today.AddDays(-6), so the range covers today and the six days before it.
            DateTime start = customRange ? DateTime.ParseExact(date1, format, CultureInfo.InvariantCulture) : DateTime.Today.AddDays(1 - int.Parse(s.Element("range").Value));
            DateTime end = customRange ? DateTime.ParseExact(date2, format, CultureInfo.InvariantCulture) : DateTime.Today;
            // today is true only when the range ends on the current day, whether it is preset or
            // custom.
            today = end == DateTime.Today;
            datestart = start.ToString(format);
            dateend = end.ToString(format);
            // The end moves to 23:59:59 of its last day, so BETWEEN in the queries includes the
            // whole of that day. The labels above were already formatted from the date before this
            // shift.
            end = end.AddDays(1).AddSeconds(-1);

            agentslist = new List<string>(); data = new List<DataTable>(); tabledata = new List<DataTable>(); chartdata = new List<List<string>>();
            agentdata = new List<DataTable>(); subscriptions = new List<DataTable>(); avgwork = new List<int>(); avgresponse = new List<int>();
            avgresolution = new List<int>(); slapercentage = new List<int>(); mostworkedon = new List<Tuple<string, string>>();
            leastworkedon = new List<Tuple<string, string>>(); bestresponse = new List<Tuple<string, string>>(); worstresponse = new List<Tuple<string, string>>();
            legend = new List<string>(); ticks = new List<string>();

            // The second agent is left out when "(none)" (value "0") is picked. The first agent is
            // skipped only when the list is empty, which happens when the team has no active
            // agents.
            foreach (ListItem agent in new[] { selectagent.SelectedItem, selectagent2.SelectedValue == "0" ? null : selectagent2.SelectedItem })
            {
                if (agent == null)
                    continue;
                var aid = DB.NewDBParameter("@aid", int.Parse(agent.Value));
                var p1 = DB.NewDBParameter("@start", start);
                var p2 = DB.NewDBParameter("@end", end);
                // Notes are tied to the agent's user id rather than the agent id, so this lookup
                // maps one to the other for the note queries.
                int userid = Convert.ToInt32(DB.ExecuteScalar("SELECT userid FROM htblagents WHERE agentid = @aid", true, DB.NewDBParameter("@aid", int.Parse(agent.Value))));
                agentslist.Add(agent.Text);
                legend.Add(agent.Text);

                DataTable tickets = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.updated, htblticket.ticketstateid, htblticketstates.statename,
                        htblticket.slaname, CASE WHEN htblticket.resolvecalc = 1 THEN htblticket.slaresolved ELSE htblticket.slainitial END AS slatime
                    FROM htblticket INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid
                    WHERE htblticket.agentid = @aid AND htblticket.spam <> 1 AND htblticket.date BETWEEN @start AND @end ORDER BY htblticket.ticketid", true, aid, p1, p2);
                // The ticket table is kept as the agent's data and is also reused below for the
                // response, resolution, SLA and state figures.
                agentdata.Add(tickets);
                subscriptions.Add(DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.subject FROM htblticketsubscribers INNER JOIN htblticket ON htblticket.ticketid = htblticketsubscribers.ticketid WHERE htblticketsubscribers.agentid = @aid ORDER BY htblticket.ticketid",
                    true, DB.NewDBParameter("@aid", int.Parse(agent.Value))));

                DataTable notes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblticket.subject, htblnotes.timeworked, htblnotes.timeworkeddate, htblnotes.date
                    FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid
                    WHERE htblnotes.timeworkeduserid = @uid AND htblnotes.timeworked > 0 AND htblnotes.timeworkeddate BETWEEN @start AND @end", true,
                    DB.NewDBParameter("@uid", userid), DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", end));
                // The average minutes per note is truncated to an int; notes of 30 and 45 minutes
                // give 37.
                avgwork.Add(notes.Rows.Count == 0 ? 0 : (int)notes.AsEnumerable().Average(n => Convert.ToDouble(n["timeworked"])));
                // Notes are grouped per ticket under the label "#id: subject", and their minutes
                // are summed and sorted from most to least. The first group is the most worked-on
                // ticket and the last is the least.
                var worked = notes.AsEnumerable().GroupBy(n => "#" + n["ticketid"] + ": " + n["subject"]).Select(g => Tuple.Create(g.Key, g.Sum(n => Convert.ToInt32(n["timeworked"])).ToString())).OrderByDescending(t => int.Parse(t.Item2)).ToList();
                // With no notes, both most and least hold an empty label with "0", so the lists
                // stay aligned by index.
                mostworkedon.Add(worked.Count == 0 ? Tuple.Create("", "0") : worked.First());
                leastworkedon.Add(worked.Count == 0 ? Tuple.Create("", "0") : worked.Last());

                // The first note of the agent on each of the agent's tickets.
                var responses = new List<Tuple<string, int>>();
                // This runs one query per ticket in the range. A ticket the agent never wrote on
                // has no minimum date and adds no response time.
                foreach (DataRow ticket in tickets.Rows)
                {
                    // Notes of type 3 are left out, so they do not count as a response.
                    object first = DB.ExecuteScalar("SELECT MIN(date) FROM htblnotes WHERE ticketid = @tid AND userid = @uid AND notetype <> 3", true,
                        DB.NewDBParameter("@tid", ticket["ticketid"]), DB.NewDBParameter("@uid", userid));
                    if (first != null && first != DBNull.Value)
                        responses.Add(Tuple.Create("#" + ticket["ticketid"] + ": " + ticket["subject"], (int)(Convert.ToDateTime(first) - Convert.ToDateTime(ticket["date"])).TotalMinutes));
                }
                // Best is the shortest time to a first note and worst is the longest. On a tie,
                // the earlier ticket in ticket-id order wins, because OrderBy keeps the input
                // order.
                avgresponse.Add(responses.Count == 0 ? 0 : (int)responses.Average(r => r.Item2));
                bestresponse.Add(responses.Count == 0 ? Tuple.Create("", "0") : responses.OrderBy(r => r.Item2).Select(r => Tuple.Create(r.Item1, r.Item2.ToString())).First());
                worstresponse.Add(responses.Count == 0 ? Tuple.Create("", "0") : responses.OrderByDescending(r => r.Item2).Select(r => Tuple.Create(r.Item1, r.Item2.ToString())).First());
                // State 1 is treated as closed here, and the ticket's updated time is taken as its
                // close time.
                var closed = tickets.AsEnumerable().Where(t => Convert.ToInt32(t["ticketstateid"]) == 1).ToList();
                avgresolution.Add(closed.Count == 0 ? 0 : (int)closed.Average(t => (Convert.ToDateTime(t["updated"]) - Convert.ToDateTime(t["date"])).TotalMinutes));
                // A ticket counts as late when it has an SLA name and an SLA time that lies before
                // its close time, or before now if it is still open. Tickets without an SLA never
                // count as late.
                int late = tickets.AsEnumerable().Count(t => t["slaname"].ToString() != "" && t["slatime"] != DBNull.Value && Convert.ToDateTime(t["slatime"]) < (Convert.ToInt32(t["ticketstateid"]) == 1 ? Convert.ToDateTime(t["updated"]) : DateTime.Now));
                // Integer division rounds down: 7 tickets with 2 late give 100*5/7, which is 71.
                // An agent with no tickets shows 100.
                slapercentage.Add(tickets.Rows.Count == 0 ? 100 : 100 * (tickets.Rows.Count - late) / tickets.Rows.Count);

                DataTable report = new DataTable();
                // Report 2 has one row per day, including days with no work. Each row sums the
                // minutes noted with that day's worked date and divides by 60; notes of 90 and 45
                // minutes give 2.25 hours.
                if (selectreport.SelectedValue == "2")
                {
                    report.Columns.Add("Day");
                    report.Columns.Add("Hours", typeof(double));
                    for (DateTime d = start.Date; d <= end; d = d.AddDays(1))
                        report.Rows.Add(d.ToString(format), notes.AsEnumerable().Where(n => Convert.ToDateTime(n["timeworkeddate"]).Date == d).Sum(n => Convert.ToDouble(n["timeworked"])) / 60);
                }
                else
                {
                    // Report 1 counts the agent's tickets per state name, in alphabetical order,
                    // so states with no tickets do not appear.
                    report.Columns.Add("State");
                    report.Columns.Add("Tickets", typeof(int));
                    foreach (var state in tickets.AsEnumerable().GroupBy(t => t["statename"].ToString()).OrderBy(g => g.Key))
                        report.Rows.Add(state.Key, state.Count());
                }
                // data and tabledata receive the same DataTable instance, so a change made through
                // one list shows through the other.
                data.Add(report);
                tabledata.Add(report);
                // Each row becomes a JavaScript pair with the label quoted and the value written
                // with an invariant decimal point, for example ["Open", 3] or ["Mon", 2.25].
                chartdata.Add(report.AsEnumerable().Select(r => "[" + HttpUtility.JavaScriptStringEncode(r[0].ToString(), true) + ", " + Convert.ToDouble(r[1]).ToString(CultureInfo.InvariantCulture) + "]").ToList());
                // The ticks are the union of both agents' labels, in the order they first appear,
                // so two agents with different states share one axis.
                foreach (DataRow row in report.Rows)
                    if (!ticks.Contains(row[0].ToString())) ticks.Add(row[0].ToString());
            }
            // The error is set only when neither agent was processed; the lists then stay empty.
            if (agentslist.Count == 0)
                error = Tr.Do("No agents in this team.");
            // This produces, for example, { legend: { show: true, location: 'ne' } }. ToLower is
            // needed because bool.ToString gives "True" and "False".
            chartoptions = "{ legend: { show: " + chkShowlegend.Checked.ToString().ToLower() + ", location: '" + drplegendposition.SelectedValue + "' } }";
        }
    }
}
