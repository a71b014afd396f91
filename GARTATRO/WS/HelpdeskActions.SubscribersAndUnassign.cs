/*
 * Serves four AJAX requests for the helpdesk. Each reads request parameters from the current
 * HttpContext, runs parameterized SQL through DB, and writes a JsReturnObject as JSON to the
 * response of the Page handling the request. An exception inside the try is logged, Error is set
 * and its message goes into Emsg, and the JSON is still written, so the client gets a single JSON
 * reply either way. Two methods remove a ticket's agent: they read the ticket's current state
 * joined with its team, insert an AgentClockedOut history row, then store that history id on the
 * ticket and set its agentid to NULL. The other two methods return subscriber agent details and a
 * paged list of linkable tickets.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using GARTATRO.Models;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Adds one row per comma-separated agent id, in the form [agent id, name, username,
        /// domain, subscr, user id]. If an id has no matching user, Rows[0] throws and the reply is
        /// flagged as an error, but rows already added stay in AddedRows.
        /// </summary>
        private static void LoadSubscriberAgents()
        {
            // The cast only works when the current handler is a Page, and its Response is where
            // the JSON is written.
            Page ajaxPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject json = new JsReturnObject();

            /* Load required parameters */
            try
            {
                /* Load all information on agentids specified */
                string[] agentids = context.Request["agentid"].Split(',');

                foreach (string agentid in agentids)
                {
                    const string sqlcmd2 = @"SELECT htblusers.userid, htblusers.name, htblusers.userdomain, htblusers.username FROM htblusers INNER JOIN 
                                                            htblagents ON htblagents.userid = htblusers.userid WHERE htblagents.agentid = @p1 ORDER BY htblusers.name ASC";
                    DataTable dt2 = DB.ExecuteDataset(sqlcmd2, true, DB.NewDBParameter("@p1", int.Parse(agentid)));

                    // Parsed inside the loop but the same for every agent. A missing or
                    // non-numeric value fails on the first id, before any row is added.
                    int subscr = int.Parse(context.Request["subscr"]);

                    // Name, username and domain are HTML-encoded. The agent id is echoed as the
                    // split request text, not as the parsed number.
                    json.AddedRows.Add(new string[] { agentid, HttpUtility.HtmlEncode(dt2.Rows[0]["name"].ToString()), HttpUtility.HtmlEncode(dt2.Rows[0]["username"].ToString()), HttpUtility.HtmlEncode(dt2.Rows[0]["userdomain"].ToString()), subscr.ToString(), dt2.Rows[0]["userid"].ToString() });
                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }

            // Write json to the client
            ajaxPage.Response.Write(json.GetJson());
        }
        /// <summary>
        /// Unassigns one ticket, taken from "id". The edit-rights check throws before any database
        /// write, so a denied ticket is left unchanged.
        /// </summary>
        private static void UnassignTicketAgent()
        {
            Page ajaxPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject json = new JsReturnObject();

            // load parameters
            try
            {
                int ticketid = int.Parse(context.Request["id"]);

                if (!TicketController.HasEditRights(ticketid))
                {
                    throw new CustomException("You have no edit rights to ticket: #" + ticketid);
                }

                // The inner join means a ticket with no htblticketteam row returns no rows, so
                // Rows[0] below throws before anything is inserted.
                string sqlcmd = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                DataTable dt = DB.ExecuteDataset(sqlcmd, DB.NewDBParameter("@p1", ticketid));

                // update the history with new historyid
                int histid = 0;
                const string sqlcmd2 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                // The current user and agent are recorded as the actor. The ticket's fromuserid
                // goes into userid2 and the agent being removed into agentid2, and status is fixed
                // at 1.
                DB.ExecuteInsert(sqlcmd2, out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", (int)HistoryType.AgentClockedOut), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", dt.Rows[0]["agentid"]));

                // update the tickets to the new situation
                const string sqlcmd3 = "UPDATE htblticket SET updated = GETDATE(), histid = @p1, agentid = NULL WHERE ticketid = @tid";
                // Must follow the insert, because it stores the histid that the insert returned.
                DB.ExecuteNonQuery(sqlcmd3, DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid));
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }

            ajaxPage.Response.Write(json.GetJson());
        }
        /// <summary>
        /// Unassigns every ticket in the pipe-separated "ticks" list. All rights are checked before
        /// any write, so one denied ticket stops the whole batch.
        /// </summary>
        private static void UnassignTicketsAgent()
        {
            Page ajaxPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject json = new JsReturnObject();

            // load parameters
            try
            {
                string[] ticks = context.Request["ticks"].Split('|');

                StringBuilder noreadr = new StringBuilder();
                bool ret = true;
                foreach (string t in ticks)
                {
                    // A non-numeric entry throws here, in the first loop, so nothing has been
                    // written yet.
                    int tid = int.Parse(t);
                    if (!TicketController.HasEditRights(tid))
                    {
                        noreadr.Append("#" + tid + ", ");
                        ret = false;
                    }
                }
                // Example: for "5|9|12" with no rights to 9 and 12, the message ends in "#9, #12",
                // because TrimEnd strips the trailing ", ".
                if (!ret)
                {
                    throw new CustomException("You have no edit rights to ticket: " + noreadr.ToString().TrimEnd(',', ' '));
                }
                foreach (string t in ticks)
                {
                    const string sqlcmd2 = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    // The raw string t is passed as the parameter here, not the parsed int.
                    DataTable dt = DB.ExecuteDataset(sqlcmd2, DB.NewDBParameter("@p1", t));

                    // update the history with new historyid
                    int histid = 0;
                    // Unlike the single-ticket insert, this one has no agentid2 column, so the
                    // previous agent is not stored in the history row.
                    const string sqlcmd3 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
                    DB.ExecuteInsert(sqlcmd3, out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", t), DB.NewDBParameter("@p3", (int)HistoryType.AgentClockedOut), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]));

                    // update the tickets to the new situation
                    const string sqlcmd4 = "UPDATE htblticket SET updated = GETDATE(), histid = @p1, agentid = NULL WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(sqlcmd4, DB.NewDBParameter("@tid", t), DB.NewDBParameter("@p1", histid));
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }
            ajaxPage.Response.Write(json.GetJson());
        }
        /// <summary>
        /// Lists tickets other than "tid" whose text "#id: subject" contains the filter, 100 per
        /// page. The total count is returned in Emsg.
        /// </summary>
        private static void LoadLinkableTickets()
        {
            Page ajaxPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject json = new JsReturnObject();

            // load parameters
            try
            {
                // A missing or empty tid becomes 0, so the "<> @p1" condition then excludes only
                // ticket id 0.
                int ticketid = int.Parse(string.IsNullOrEmpty(context.Request["tid"]) ? "0" : context.Request["tid"]);
                // Pages are 1-based. Page 1 starts at offset 0 and page 3 at offset 200.
                int page = int.Parse(context.Request["page"]);
                // When no filter is sent, "0" is used, which still matches any ticket whose "#id:
                // subject" text contains a 0.
                string filter = context.Request["filter"] ?? "0";

                bool restrictTickets = true;
                if (User.Current().IsInRole(Permission.AccessAllTickets))
                {
                    restrictTickets = false;
                }

                string filterTeamsAndAgent = "";
                // Without AccessAllTickets, a ticket is kept only if it has no team, belongs to
                // one of the agent's teams, has the agent as subscriber or assignee, or was raised
                // by the current user.
                if (restrictTickets)
                {
                    filterTeamsAndAgent += " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                    Agent agent = AgentController.GetCachedAgent(User.Current().AgentID);
                    foreach (Team team in agent.Teams.Values)
                    {
                        // Team ids are concatenated into the SQL text. Only the agent and user ids
                        // are bound as parameters.
                        filterTeamsAndAgent += " OR htblticketteam.teamid = " + team.TeamID;
                    }
                    // For an agent with no teams, this adds a teamid = -1 term, and the other OR
                    // terms still apply.
                    if (agent.Teams.Count == 0)
                    {
                        filterTeamsAndAgent += " OR htblticketteam.teamid = -1";
                    }
                    filterTeamsAndAgent += " OR htblticket.ticketid IN (SELECT htblticketsubscribers.ticketid FROM htblticketsubscribers WHERE htblticketsubscribers.agentid = @agentid AND htblticketsubscribers.ticketid IS NOT NULL)";
                    // This closes the parenthesis opened at the start of the filter. Both queries
                    // append the same filter so that the count matches the pages.
                    filterTeamsAndAgent += " OR htblticket.agentid = @agentid OR htblticket.fromuserid = @userid)";
                }

                const string sqlcmd = @"SELECT COUNT(htblticket.ticketid) FROM htblticket LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid <> @p1 AND ('#' + CONVERT(NVARCHAR(50),htblticket.ticketid) + ': ' + htblticket.subject) LIKE @p2";
                // The count is placed in Emsg while Error stays false. On failure, the catch
                // overwrites it with the exception message.
                json.Emsg = DB.ExecuteScalar(sqlcmd + filterTeamsAndAgent, DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", "%" + filter + "%"), DB.NewDBParameter("@agentid", User.Current().AgentID), DB.NewDBParameter("@userid", User.Current().UserID)).ToString();

                string sqlcmd2 = @"SELECT htblticket.ticketid, htblticket.subject FROM htblticket 
                                    LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                                    WHERE htblticket.ticketid <> @p1 AND ('#' + CONVERT(NVARCHAR(50),htblticket.ticketid) + ': ' + htblticket.subject) LIKE @p2" + filterTeamsAndAgent + " ORDER BY htblticket.ticketid desc";
                // With page 2, the offset is (2 - 1) * 100 = 100 and at most 100 rows are
                // returned, newest ticket id first.
                DataTable dt2 = DB.ExecuteDataset(sqlcmd2, (page - 1) * 100, 100, true, DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", "%" + filter + "%"), DB.NewDBParameter("@agentid", User.Current().AgentID), DB.NewDBParameter("@userid", User.Current().UserID));

                foreach (DataRow row in dt2.Rows)
                {
                    json.AddedRows.Add(new string[] { row["ticketid"].ToString(), row["subject"].ToString() });
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                json.Error = true;
                json.Emsg = ex.Message;
            }
            ajaxPage.Response.Write(json.GetJson());
        }
    }
}
