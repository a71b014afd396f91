/*
 * Handles one request that edits a helpdesk ticket: it reads every input from the current
 * HttpContext request and writes a JSON result to the page response. It loads the ticket's current
 * row, merges in the requested values the user's roles allow, and, for agents, updates the core
 * fields, team link, assigned agent and subscribers, adding an htblhistory row for each change it
 * finds. Then, for any caller that gets that far, it syncs custom field values, applies SLA
 * changes behind a permission check, logs a state change, and stamps the ticket with the id of the
 * last history row added. Each history row copies a snapshot of the ticket that is reread from the
 * database between steps, so later rows show the values earlier steps wrote. Any exception ends
 * the run early and is reported through the Error and Emsg fields of the result, not thrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System.Data;
using System.Web.SessionState;

namespace GARTATRO.WS {
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its output is the JSON written to the response.
        /// The request must carry tid, agent, customfields, customfieldsIndependant and
        /// deletedCustomFields, because int.Parse and Split on a missing value throw. Inside the
        /// try that ends the run and is reported as an error. Steps are ordered so each history row
        /// sees the ticket state left by the steps before it.
        /// </summary>
        private static void UpdateTicketProperties()
        {
            // The cast sits outside the try, so a handler that is not a Page throws here and no
            // JSON is written.
            Page _generating_page = (Page)HttpContext.Current.Handler;
            HttpContext _cntx = HttpContext.Current;
            // Collects the result: ReturnValues gets the DeleteNotification flag on success, and
            // Error and Emsg are set in the catch; it is serialised once at the end either way.
            Exclude.JsReturnObject helpdeskJsReturnObject = new Exclude.JsReturnObject();
            // Shared ten-column history insert, reused for the priority, type and team rows; the
            // other history rows need extra columns such as agentid2, action, fieldid or newvalue,
            // so they spell out their own SQL.
            string parameter = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
            try
            {
                DataTable dataTable = new DataTable();
                int ticketID = int.Parse(_cntx.Request["tid"]);
                // Receives the id from each ExecuteInsert through its out parameter, so after all
                // steps it holds the value from the last insert that ran, or stays 0 if none ran;
                // the final UPDATE uses it to decide whether to set histid.
                int newHistoryEntry = 0;
                // Snapshot of the ticket before any change; every "did this change" test below
                // compares against this row, not against later rereads. Rows[0] throws when the
                // ticket id does not exist, and the LEFT JOIN leaves teamid as DBNull when the
                // ticket has no team link.
                DataRow dataRow = DB.ExecuteDataset("SELECT htblticket.priority, htblticket.ticketstateid, htblticket.agentid, htblticket.tickettypeid, htblticket.deadline, htblticketteam.teamid \r\n                                                            FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid=@p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketID)
                }).Rows[0];
                // Set only by the priority, type, agent assignment, subscriber and state branches;
                // it decides whether the user's cached notifications for this ticket are cleared
                // and is returned as DeleteNotification.
                bool historyHappened = false;
                // The requested priority is used only when the key is present and the user holds
                // AlterPriority; otherwise the stored value is kept, so the UPDATE below writes it
                // back unchanged and no priority history row is made.
                int num = _cntx.Request["priority"] == null || !User.Current().IsInRole(Permission.AlterPriority) ? (int)dataRow["priority"] : int.Parse(_cntx.Request["priority"]);
                // Same rule for the state with AlterStates; the state history row is not written
                // here but near the end of the method, after the SLA steps.
                int num2 = _cntx.Request["state"] == null || !User.Current().IsInRole(Permission.AlterStates) ? (int)dataRow["ticketstateid"] : int.Parse(_cntx.Request["state"]);
                // The team has no role check: any value sent is used. With no team in the request,
                // the cast throws if the ticket has no team link, because teamid is then DBNull.
                int num3 = _cntx.Request["team"] == null ? (int)dataRow["teamid"] : int.Parse(_cntx.Request["team"]);
                // Same rule as priority, gated by AlterType.
                int num4 = _cntx.Request["ttype"] == null || !User.Current().IsInRole(Permission.AlterType) ? (int)dataRow["tickettypeid"] : int.Parse(_cntx.Request["ttype"]);
                // Parsed for every caller, so the key is required even for non-agents. Positive
                // values assign that agent, -1 unassigns, and 0 or other negatives leave the
                // assignment alone.
                int agentID = int.Parse(_cntx.Request["agent"]);
                // The subscriber list is read only for users with AlterSubscribers; others get an
                // empty array, and the subscriber sync further down is skipped for them anyway. If
                // the role is held and the key is missing, Split on null throws.
                string[] customsubscribers = User.Current().IsInRole(Permission.AlterSubscribers) ? _cntx.Request["editfrmsubscribers"].Split(new char[]
                {
                    ','
                }) : new string[0];
                // The current user's own agent id, which is distinct from the requested agentID;
                // both the permission checks and the branch below rely on it being nonzero.
                int agentID2 = User.Current().AgentID;
                // Everything up to the custom field handling runs only for agents with a nonzero
                // agent id. For other users the core fields, team, agent and subscribers are never
                // written, and processing resumes at the reread after this block.
                if (User.Current().IsAgent() && agentID2 != 0)
                {
                    // The SLA recalculation is permission-checked before any write, so a refused
                    // request leaves the ticket untouched by this method.
                    if (_cntx.Request["recalculatesla"] == "on")
                    {
                        if (User.Current().IsAgent())
                        {
                            IDbDataParameter[] parameters = new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p3", ticketID),
                                DB.NewDBParameter("@p2", User.Current().AgentID)
                            };
                            // Passes only if the current agent has a webroleid 2 row in a team
                            // linked to this ticket; the parameters are bound by name, so their
                            // order in the array does not matter.
                            if (DB.ExecuteDataset("SELECT htblagentteam.webroleid FROM htblagentteam INNER JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3", parameters).Rows.Count == 0)
                            {
                                // CustomException is not logged to file in the catch; its message
                                // goes back to the client as Emsg.
                                throw new CustomException("Teamleaders can only adjust the SLA of their own teams.");
                            }
                        }
                    }
                    // Writes all three values in one statement whether or not they changed, and
                    // marks the row with websitechange=1 and a fresh updated time.
                    DB.ExecuteDataset("UPDATE htblticket SET priority=@priority,ticketstateid=@state, tickettypeid=@type, websitechange=1,updated=GETDATE() WHERE ticketid=@tid", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@tid", ticketID),
                        DB.NewDBParameter("@priority", num),
                        DB.NewDBParameter("@state", num2),
                        DB.NewDBParameter("@type", num4)
                    });
                    // Reread after the update so the history snapshot columns carry the new
                    // priority, state and type; the LEFT JOIN still returns the ticket if it has
                    // no team link yet.
                    dataTable = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", ticketID)
                    });
                    // History is added only when the stored priority differs from the value just
                    // written. For example, stored 2 and requested 3 gives one row; requested 2 or
                    // no permission gives none.
                    if ((int)dataRow["priority"] != num)
                    {
                        DB.ExecuteInsert(parameter, out newHistoryEntry, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketID),
                            DB.NewDBParameter("@p3", 3),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", 1)
                        });
                        historyHappened = true;
                    }
                    // The same comparison for the ticket type, using the pre-update row and the
                    // value written above.
                    if ((int)dataRow["tickettypeid"] != num4)
                    {
                        DB.ExecuteInsert(parameter, out newHistoryEntry, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketID),
                            DB.NewDBParameter("@p3", 2),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", 0)
                        });
                        historyHappened = true;
                    }
                    // Checks for an existing team link so the next step can either insert or
                    // update; this row is also used afterwards to see whether the team changed.
                    DataTable dataTable2 = DB.ExecuteDataset("select teamid from htblticketteam WHERE ticketid=@tid", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@tid", ticketID)
                    });
                    // A ticket without a team link gets one here, so the INNER JOIN rereads below
                    // find it.
                    if (dataTable2.Rows.Count == 0)
                    {
                        DB.ExecuteDataset("INSERT INTO htblticketteam(teamid,ticketid) VALUES(@team,@tid)", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@tid", ticketID),
                            DB.NewDBParameter("@team", num3)
                        });
                    }
                    else
                    {
                        DB.ExecuteDataset("UPDATE htblticketteam SET teamid=@team WHERE ticketid=@tid", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@tid", ticketID),
                            DB.NewDBParameter("@team", num3)
                        });
                    }
                    // Logs a team history row when the link was just created or its teamid
                    // differs. The ids are compared as strings, so stored 5 and requested 5 count
                    // as equal.
                    if (dataTable2.Rows.Count == 0 || dataTable2.Rows[0][0].ToString() != num3.ToString())
                    {
                        // Reread with an INNER JOIN, which now matches because the team link
                        // exists, so the history row records the new teamid.
                        dataTable = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID)
                        });
                        DB.ExecuteInsert(parameter, out newHistoryEntry, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketID),
                            DB.NewDBParameter("@p3", 4),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", 0)
                        });
                    }
                    // Runs only after the team leader check near the top of this block has passed.
                    if (_cntx.Request["recalculatesla"] == "on")
                    {
                        // Loads the fields CalculateSla reads, including the requesting user's
                        // company and department and the database's own current time as datenow.
                        DataTable ticket = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,\r\n                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID)
                        });
                        // The nowdate flag is passed on as a bool and is true only when the form
                        // sent "on".
                        CalculateSla(ticket, _cntx.Request["nowdate"] == "on");
                        // A history row is added only when an SLA name is stored after the
                        // recalculation; an empty name skips it.
                        if (DB.ExecuteScalar("SELECT slaname FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID)
                        }).ToString() != "")
                        {
                            // The SLA name is read again and stored in the action column of the
                            // history row.
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out newHistoryEntry, new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", ticketID),
                                DB.NewDBParameter("@p3", 26),
                                DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                                DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", DB.ExecuteScalar("SELECT slaname FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", ticketID)
                                }).ToString()),
                                DB.NewDBParameter("@p11", 1)
                            });
                        }
                    }
                    // Records the history row before clearing the agent, so its snapshot still
                    // shows the agent that was assigned.
                    if (_cntx.Request["unassignagent"] == "on")
                    {
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out newHistoryEntry, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketID),
                            DB.NewDBParameter("@p3", 35),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", 1)
                        });
                        DB.ExecuteNonQuery("UPDATE htblticket SET agentid = NULL WHERE ticketid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID)
                        });
                    }
                    // Reread after the optional unassign so the agent and SLA steps below see the
                    // current agentid; the INNER JOIN returns no rows for a ticket without a team
                    // link.
                    dataTable = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                    htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", ticketID)
                    });
                    // agentID comes from the request, so this is separate from the unassignagent
                    // checkbox above.
                    if (agentID > 0)
                    {
                        // DBNull.ToString() is an empty string, so an unassigned ticket counts as
                        // different from any positive id. Stored 4 and requested 7 reassigns;
                        // stored 7 and requested 7 does nothing.
                        if (dataRow["agentid"].ToString() == "" || (int)dataRow["agentid"] != int.Parse(_cntx.Request["agent"]))
                        {
                            DB.ExecuteNonQuery("UPDATE htblticket SET agentid=@p1, updated=getdate() WHERE ticketid=@p2", new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1", agentID),
                                DB.NewDBParameter("@p2", ticketID)
                            });
                            // The new agent goes into both the agentid and agentid2 columns,
                            // because the snapshot in dataTable was read before this assignment.
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out newHistoryEntry, new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", ticketID),
                                DB.NewDBParameter("@p3", 5),
                                DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", agentID),
                                DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", agentID)
                            });
                            historyHappened = true;
                        }
                    }
                    else if (agentID == -1 && dataRow["agentid"].ToString() != "")
                    {
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out newHistoryEntry, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketID),
                            DB.NewDBParameter("@p3", 35),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p11", 1)
                        });
                        DB.ExecuteNonQuery("UPDATE htblticket SET agentid = NULL, updated=getdate() WHERE ticketid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID)
                        });
                    }
                    // Syncs subscribers in three steps: update changed types, insert new entries,
                    // then delete stored subscribers not named in the request.
                    if (User.Current().IsInRole(Permission.AlterSubscribers))
                    {
                        // The stored subscribers are captured before the loop, so rows inserted by
                        // the loop are not revisited in the deletion pass.
                        DataTable subscriberTable = DB.ExecuteDataset("SELECT * FROM htblticketsubscribers WHERE ticketid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID)
                        });
                        List<string> agentIDs = new List<string>();
                        // Each entry is expected as "agentid|type", for example "12|1" gives agent
                        // "12" with type "1". An entry without '|' throws at the [1] index, and
                        // empty entries from stray commas are skipped.
                        foreach (string subscriber in customsubscribers)
                        {
                            if (subscriber != "")
                            {
                                string subscriberAgentID = subscriber.Split(new char[]
                                {
                                    '|'
                                })[0];
                                // Added before the type check, so an entry with type "0" still
                                // protects an existing subscriber from deletion even though it
                                // never inserts or updates one.
                                agentIDs.Add(subscriberAgentID);
                                string subscriberType = subscriber.Split(new char[]
                                {
                                    '|'
                                })[1];
                                DataTable dataTable3 = DB.ExecuteDataset("SELECT subscriberid, [type] FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", subscriberAgentID),
                                    DB.NewDBParameter("@p2", ticketID)
                                });
                                if (dataTable3.Rows.Count > 0)
                                {
                                    // Type "0" never changes an existing subscriber; any other
                                    // type that differs from the stored one is written and logged.
                                    if (subscriberType != "0" && dataTable3.Rows[0]["type"].ToString() != subscriberType)
                                    {
                                        DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2", new IDbDataParameter[]
                                        {
                                            DB.NewDBParameter("@p1", subscriberType),
                                            DB.NewDBParameter("@p2", dataTable3.Rows[0]["subscriberid"])
                                        });
                                        // Here the history agentid column gets the current user's
                                        // agent id rather than the ticket's agent, and the
                                        // subscriber goes into agentid2.
                                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12)", out newHistoryEntry, new IDbDataParameter[]
                                        {
                                            DB.NewDBParameter("@p1", User.Current().UserID),
                                            DB.NewDBParameter("@p2", ticketID),
                                            DB.NewDBParameter("@p3", 33),
                                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                            DB.NewDBParameter("@p8", User.Current().AgentID),
                                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                            DB.NewDBParameter("@p10", subscriberAgentID),
                                            DB.NewDBParameter("@p11", subscriberType),
                                            DB.NewDBParameter("@p12", 1)
                                        });
                                        historyHappened = true;
                                    }
                                }
                                else if (subscriberType != "0")
                                {
                                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = getdate() WHERE ticketid = @p1", new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@p1", ticketID)
                                    });
                                    DB.ExecuteNonQuery("INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)", new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@p1", ticketID),
                                        DB.NewDBParameter("@p2", subscriberAgentID),
                                        DB.NewDBParameter("@p3", subscriberType)
                                    });
                                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out newHistoryEntry, new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@p1", User.Current().UserID),
                                        DB.NewDBParameter("@p2", ticketID),
                                        DB.NewDBParameter("@p3", 32),
                                        DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                        DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                        DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                        DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                        DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                                        DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                        DB.NewDBParameter("@p10", subscriberAgentID),
                                        DB.NewDBParameter("@p11", subscriberType)
                                    });
                                    historyHappened = true;
                                }
                            }
                        }
                        // Removes stored subscribers whose agentid is not in the request. For
                        // example, stored 4 and 9 with request "4|2,7|1" keeps 4, inserts 7 and
                        // deletes 9. An empty list removes all of them.
                        foreach (DataRow dataRow2 in subscriberTable.Rows)
                        {
                            // Compares as strings, so the request ids must match the stored ids'
                            // text form.
                            if (!agentIDs.Contains(dataRow2["agentid"].ToString()))
                            {
                                DB.ExecuteDataset("DELETE FROM htblticketsubscribers WHERE agentid = @p1 AND ticketid = @p2", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", dataRow2["agentid"]),
                                    DB.NewDBParameter("@p2", ticketID)
                                });
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out newHistoryEntry, new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", ticketID),
                                    DB.NewDBParameter("@p3", 34),
                                    DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", User.Current().AgentID),
                                    DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", dataRow2["agentid"]),
                                    DB.NewDBParameter("@p11", 1)
                                });
                                historyHappened = true;
                            }
                        }
                    }
                }
                // Reread for every caller; it is the snapshot the custom field and deletion
                // history rows use. With the INNER JOIN, a ticket with no team link returns no
                // rows, and the first Rows[0] access below throws.
                dataTable = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                    htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketID)
                });
                // Pipe-separated list of field ids whose values come in as "c_" + id. For example,
                // "5|7|" gives "5", "7" and an empty entry, which is skipped.
                string[] array = _cntx.Request["customfields"].Split(new char[]
                {
                    '|'
                });
                for (int i = 0; i < array.Length; i++)
                {
                    string text = array[i];
                    if (text != "")
                    {
                        // A missing value counts as an empty string, so a field listed without a
                        // value is stored as empty.
                        string text2 = _cntx.Request["c_" + text] ?? "";
                        // Field definition row; Rows[0] throws for an unknown field id and the
                        // request ends with an error.
                        DataRow dataRow4 = DB.ExecuteDataset("SELECT * FROM htblcustomfields WHERE fieldid = @fieldid", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@fieldid", text)
                        }).Rows[0];
                        DataTable dataTable4 = DB.ExecuteDataset("SELECT * FROM htblticketcustomfield\r\n                                                WHERE htblticketcustomfield.ticketid = @p1 AND htblticketcustomfield.fieldid = @p2", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID),
                            DB.NewDBParameter("@p2", text)
                        });
                        // Types 2 and 11 are normalised through General.GetSaveDate, with false
                        // and true respectively, before being compared or stored; other types are
                        // stored as sent.
                        int num5 = (int)dataRow4["type"];
                        if (num5 != 2)
                        {
                            if (num5 == 11)
                            {
                                text2 = General.GetSaveDate(text2, true).ToString();
                            }
                        }
                        else
                        {
                            text2 = General.GetSaveDate(text2, false).ToString();
                        }
                        // Looks up the link between this field and the ticket's current type. A
                        // null result becomes DBNull.Value so it can be bound as a parameter and
                        // compared below.
                        object obj = DB.ExecuteScalar("select htbltickettypecustomfield.tickettypecustomfieldid from htbltickettypecustomfield\r\n\t\t\t\t\t\t\t            WHERE htbltickettypecustomfield.fieldid = @fieldid AND htbltickettypecustomfield.tickettypeid = @typeid", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@fieldid", text),
                            DB.NewDBParameter("@typeid", dataTable.Rows[0]["tickettypeid"])
                        }) ?? DBNull.Value;
                        if (dataTable4.Rows.Count != 0)
                        {
                            // Compares the stored text with the normalised value, so only a real
                            // change is written and logged.
                            if (dataTable4.Rows[0]["data"].ToString() != text2)
                            {
                                DB.ExecuteNonQuery("UPDATE htblticketcustomfield SET data = @data WHERE ticketid = @p1 AND fieldid = @p2", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", ticketID),
                                    DB.NewDBParameter("@p2", text),
                                    DB.NewDBParameter("@data", text2)
                                });
                                // The old value is stored in the action column through @oldvalue
                                // and the new one in newvalue.
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status, action, newvalue) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@oldvalue,@newvalue)", out newHistoryEntry, new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", ticketID),
                                    DB.NewDBParameter("@p3", 18),
                                    DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                                    DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", text),
                                    DB.NewDBParameter("@p11", 1),
                                    DB.NewDBParameter("@oldvalue", dataTable4.Rows[0]["data"]),
                                    DB.NewDBParameter("@newvalue", text2)
                                });
                            }
                            // Refreshes the stored type link when one exists for the current
                            // ticket type and the stored link is empty or different; it is never
                            // cleared when the lookup finds nothing.
                            if (obj != DBNull.Value && (dataTable4.Rows[0]["tickettypefieldid"] == DBNull.Value || (int)dataTable4.Rows[0]["tickettypefieldid"] != (int)obj))
                            {
                                DB.ExecuteNonQuery("UPDATE htblticketcustomfield SET tickettypefieldid = @tickettypefieldid WHERE ticketid = @p1 AND fieldid = @p2", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", ticketID),
                                    DB.NewDBParameter("@p2", text),
                                    DB.NewDBParameter("@tickettypefieldid", obj)
                                });
                            }
                        }
                        else
                        {
                            // A first value for this field is always inserted, even when empty,
                            // but logged only when it has non-whitespace content.
                            DB.ExecuteNonQuery("INSERT INTO htblticketcustomfield(fieldid,ticketid,data,tickettypefieldid) VALUES(@fieldid,@tid,@data,@tickettypefieldid)", new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@tid", ticketID),
                                DB.NewDBParameter("@fieldid", text),
                                DB.NewDBParameter("@data", text2),
                                DB.NewDBParameter("@tickettypefieldid", obj)
                            });
                            if (!string.IsNullOrWhiteSpace(text2))
                            {
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status, newvalue) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@newvalue)", out newHistoryEntry, new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", ticketID),
                                    DB.NewDBParameter("@p3", 16),
                                    DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                                    DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", text),
                                    DB.NewDBParameter("@p11", 1),
                                    DB.NewDBParameter("@newvalue", text2)
                                });
                            }
                        }
                    }
                }
                // Fields that are not bound to a ticket type; they are stored without a
                // tickettypefieldid.
                string[] array2 = _cntx.Request["customfieldsIndependant"].Split(new char[]
                {
                    '|'
                });
                // Fields to remove; any id listed here is also skipped in the independent field
                // loop so it is not saved just before deletion.
                string[] array3 = _cntx.Request["deletedCustomFields"].Split(new char[]
                {
                    '|'
                });
                for (int i = 0; i < array2.Length; i++)
                {
                    string text = array2[i];
                    // An id listed both as independent and as deleted is only deleted.
                    if (!(text == "") && !array3.Contains(text))
                    {
                        string text2 = _cntx.Request["c_" + text] ?? "";
                        // The cast throws if the field id does not exist, because ExecuteScalar
                        // then has no value to unbox as int.
                        int num6 = (int)DB.ExecuteScalar("SELECT [type] FROM htblcustomfields\r\n                                            WHERE htblcustomfields.fieldid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", text)
                        });
                        int num5 = num6;
                        if (num5 != 2)
                        {
                            if (num5 == 11)
                            {
                                text2 = General.GetSaveDate(text2, true).ToString();
                            }
                        }
                        else
                        {
                            text2 = General.GetSaveDate(text2, false).ToString();
                        }
                        DataTable dataTable5 = DB.ExecuteDataset("SELECT htblticketcustomfield.fieldid, htblticketcustomfield.data FROM htblticketcustomfield \r\n                                                WHERE htblticketcustomfield.ticketid = @p1 AND htblticketcustomfield.fieldid = @p2", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ticketID),
                            DB.NewDBParameter("@p2", text)
                        });
                        if (dataTable5.Rows.Count != 0)
                        {
                            if (dataTable5.Rows[0]["data"].ToString() != text2)
                            {
                                DB.ExecuteNonQuery("UPDATE htblticketcustomfield SET data = @data WHERE ticketid = @p1 AND fieldid = @p2", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", ticketID),
                                    DB.NewDBParameter("@p2", text),
                                    DB.NewDBParameter("@data", text2)
                                });
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status, action, newvalue) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@oldvalue,@newvalue)", out newHistoryEntry, new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", ticketID),
                                    DB.NewDBParameter("@p3", 18),
                                    DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                                    DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", text),
                                    DB.NewDBParameter("@p11", 1),
                                    DB.NewDBParameter("@oldvalue", dataTable5.Rows[0]["data"]),
                                    DB.NewDBParameter("@newvalue", text2)
                                });
                            }
                        }
                        else
                        {
                            // Same insert-then-maybe-log pattern as above, but the log test is a
                            // plain empty-string check, so a whitespace-only value is logged here.
                            DB.ExecuteNonQuery("INSERT INTO htblticketcustomfield(fieldid,ticketid,data) VALUES(@fieldid,@tid,@data)", new IDbDataParameter[]
                            {
                                DB.NewDBParameter("@tid", ticketID),
                                DB.NewDBParameter("@fieldid", text),
                                DB.NewDBParameter("@data", text2)
                            });
                            if (text2 != "")
                            {
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status, newvalue) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@newvalue)", out newHistoryEntry, new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", ticketID),
                                    DB.NewDBParameter("@p3", 16),
                                    DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                                    DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", text),
                                    DB.NewDBParameter("@p11", 1),
                                    DB.NewDBParameter("@newvalue", text2)
                                });
                            }
                        }
                    }
                }
                // Reads the old value before deleting so the history row can keep it in the action
                // column.
                for (int i = 0; i < array3.Length; i++)
                {
                    string text = array3[i];
                    if (text != "")
                    {
                        string oldValue = DB.ExecuteScalar("SELECT data FROM htblticketcustomfield WHERE fieldid = @fieldid AND ticketid=@ticketid", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@fieldid", text),
                            DB.NewDBParameter("@ticketid", ticketID)
                        }).ToString();
                        DB.ExecuteNonQuery("DELETE FROM htblticketcustomfield WHERE fieldid = @fieldid AND ticketid=@ticketid", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@fieldid", text),
                            DB.NewDBParameter("@ticketid", ticketID)
                        });
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status, action) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@oldvalue)", out newHistoryEntry, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketID),
                            DB.NewDBParameter("@p3", 17),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", dataTable.Rows[0]["agentid"]),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", text),
                            DB.NewDBParameter("@p11", 1),
                            DB.NewDBParameter("@oldvalue", oldValue)
                        });
                    }
                }
                // One permission gate covers all three SLA actions and runs before any of them
                // writes.
                if ((_cntx.Request["customticketsla"] ?? "") == "on" || (_cntx.Request["removeticketsla"] ?? "") == "on" || (_cntx.Request["changeslatime"] ?? "") == "on")
                {
                    // Reads every webroleid the current agent holds in teams linked to this
                    // ticket.
                    DataTable slaRoles = DB.ExecuteDataset("SELECT htblagentteam.webroleid FROM htblagentteam INNER JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p3", ticketID),
                        DB.NewDBParameter("@p2", agentID2)
                    });
                    // Team leader means at least one of those rows has webroleid 2.
                    bool isteamlead = slaRoles.Select("webroleid = 2").Length > 0;
                    // Allowed when the user is an agent with a nonzero agent id and is either a
                    // team leader on the ticket's team or holds AlterSla with any membership in
                    // that team; anything else throws the CustomException.
                    if (!User.Current().IsAgent() || agentID2 == 0 || !(isteamlead || (User.Current().IsInRole(Permission.AlterSla) && slaRoles.Rows.Count > 0)))
                    {
                        throw new CustomException("Teamleaders can only adjust the SLA of their own teams.");
                    }
                }
                // Only one SLA action runs per request, tried in this order: custom SLA, then
                // removal, then time change.
                if ((_cntx.Request["customticketsla"] ?? "") == "on")
                {
                    // The SLA name is HTML-encoded before it is stored. The hours and the two day,
                    // hour and minute triples must all be present integers, or int.Parse throws.
                    InitSlaTimer(ticketID, HttpUtility.HtmlEncode(_cntx.Request["slaname"]), int.Parse(_cntx.Request["hours"]), int.Parse(_cntx.Request["sladay1"]), int.Parse(_cntx.Request["slahour1"]), int.Parse(_cntx.Request["slaminute1"]), int.Parse(_cntx.Request["sladay2"]), int.Parse(_cntx.Request["slahour2"]), int.Parse(_cntx.Request["slaminute2"]), (_cntx.Request["nowdate"] ?? "") == "on");
                }
                else if ((_cntx.Request["removeticketsla"] ?? "") == "on")
                {
                    // Clears both SLA deadlines and the name and resets resolvecalc to 0, so a
                    // later time change would target slainitial.
                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0, updated = GETDATE() WHERE ticketid = @px", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", DBNull.Value),
                        DB.NewDBParameter("@p2", DBNull.Value),
                        DB.NewDBParameter("@p3", ""),
                        DB.NewDBParameter("@px", ticketID)
                    });
                    // Reread so the removal history row reflects the current state, type, priority
                    // and team.
                    DataTable dataTable6 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", ticketID)
                    });
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out newHistoryEntry, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketID),
                        DB.NewDBParameter("@p3", 29),
                        DB.NewDBParameter("@p4", dataTable6.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", dataTable6.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", dataTable6.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dataTable6.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", dataTable6.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", 1)
                    });
                }
                else if ((_cntx.Request["changeslatime"] ?? "") == "on")
                {
                    // Day, hour and minute offsets are added to the database's current time.
                    int num7 = int.Parse(_cntx.Request["sladay"]);
                    int num8 = int.Parse(_cntx.Request["slahour"]);
                    int num9 = int.Parse(_cntx.Request["slaminute"]);
                    // datenow comes from GETDATE(), so the new deadline is based on the database
                    // server's clock, not the web server's.
                    DataRow dataRow5 = DB.ExecuteDataset("SELECT slainitial, slaresolved, resolvecalc, GETDATE() AS datenow from htblticket WHERE ticketid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", ticketID)
                    }).Rows[0];
                    // bool.Parse reads the bit value's text form ("True" or "False"); a DBNull
                    // value gives an empty string and throws.
                    if (bool.Parse(dataRow5["resolvecalc"].ToString()))
                    {
                        // With resolvecalc set, the resolve deadline moves. For example, 1 day, 2
                        // hours and 30 minutes gives 30 + 120 + 1440 = 1590 minutes after datenow.
                        DB.ExecuteNonQuery("UPDATE htblticket SET slaresolved = @p1 WHERE ticketid = @p2", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ((DateTime)dataRow5["datenow"]).AddMinutes((double)(num9 + num8 * 60 + num7 * 24 * 60))),
                            DB.NewDBParameter("@p2", ticketID)
                        });
                    }
                    else
                    {
                        // Otherwise the initial-response deadline moves by the same offset.
                        DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p2", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", ((DateTime)dataRow5["datenow"]).AddMinutes((double)(num9 + num8 * 60 + num7 * 24 * 60))),
                            DB.NewDBParameter("@p2", ticketID)
                        });
                    }
                    DataTable dataTable7 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", ticketID)
                    });
                    // The same computed deadline is stored in the action column of the history
                    // row.
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out newHistoryEntry, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketID),
                        DB.NewDBParameter("@p3", 27),
                        DB.NewDBParameter("@p4", dataTable7.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", dataTable7.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", dataTable7.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dataTable7.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", dataTable7.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", ((DateTime)dataRow5["datenow"]).AddMinutes((double)(num9 + num8 * 60 + num7 * 24 * 60))),
                        DB.NewDBParameter("@p11", 1)
                    });
                }
                // The state change is logged last, against the original row, so its snapshot
                // includes all earlier edits, custom fields and SLA changes.
                if ((int)dataRow["ticketstateid"] != num2)
                {
                    DataTable dataTable8 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", ticketID)
                    });
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out newHistoryEntry, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketID),
                        DB.NewDBParameter("@p3", 1),
                        DB.NewDBParameter("@p4", dataTable8.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", dataTable8.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", dataTable8.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dataTable8.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", dataTable8.Rows[0]["agentid"]),
                        DB.NewDBParameter("@p9", dataTable8.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", 0)
                    });
                    historyHappened = true;
                }
                // Called on every successful pass, whether or not anything changed.
                GetTicketMosaicThumbnails(ticketID, true);
                // Adds the histid assignment only if some history row was inserted. For example,
                // with 812 from the last insert the text becomes "UPDATE htblticket SET updated =
                // GETDATE(), histid = @p1 WHERE ticketid = @tid".
                string cmdText = string.Concat(new string[]
                {
                    "UPDATE htblticket SET updated = GETDATE()",
                    (newHistoryEntry != 0) ? ", histid = @p1" : "",
                    " WHERE ticketid = @tid"
                });
                // @p1 is always supplied, even when the SQL text does not use it.
                DB.ExecuteNonQuery(cmdText, new IDbDataParameter[]
                {
                    DB.NewDBParameter("@tid", ticketID),
                    DB.NewDBParameter("@p1", newHistoryEntry)
                });
                // Tells the client whether this edit counted as a notifiable change.
                helpdeskJsReturnObject.ReturnValues.Add("DeleteNotification", historyHappened);
                // Cache_lock guards the user's shared notification cache against concurrent
                // requests from the same user.
                lock (User.Current().Cache_lock)
                {
                    if (historyHappened)
                    {
                        User.Current().Cache.RemoveNotificationByTicketid(ticketID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Compares the exact type, so only CustomException itself skips the log file;
                // other exceptions, including subclasses of it, are logged.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // The message of any exception, expected or not, is sent back to the client.
                helpdeskJsReturnObject.Error = true;
                helpdeskJsReturnObject.Emsg = ex.Message;
            }
            // Written after both success and caught failure, so each request that reaches the try
            // gets exactly one JSON reply.
            _generating_page.Response.Write(helpdeskJsReturnObject.GetJson());
        }
    }
}
