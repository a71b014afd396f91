/*
 * Three request handlers read their input from the current HTTP request, run SQL against the
 * helpdesk ticket tables, and write their result straight into the response. GetTicketCounts
 * builds a row of counts for the dashboard and sends it as JSON. AssignTickets first checks edit
 * rights on every requested ticket and only then, ticket by ticket, adjusts subscriber rows,
 * writes history rows, moves the ticket to the target agent, clears cached notifications and
 * refreshes thumbnails. AssignTicketToSelf does the same reassignment for one ticket and the
 * current agent, and reports failure only through an HTTP 500.
 */
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Sends one row of seven counts, in a fixed order the client relies on: all tickets,
        /// flagged=1, ticketstateid 2, ticketstateid 3, ticketstateid 1, then two agent-only
        /// counts. For a non-agent, the first five counts are limited to tickets whose fromuserid
        /// is the current user, and the last two are sent as empty strings. There is no try/catch,
        /// so any failing query surfaces as an unhandled exception rather than as a JSON error.
        /// </summary>
        private static void GetTicketCounts()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            // The handler is cast to Page so the JSON can be written through its Response, which
            // requires the request to be served by a Page.
            Page page = (Page)HttpContext.Current.Handler;
            // Each element is a scalar turned to a string. For example, an agent with 40 tickets
            // in total and 3 flagged gets "40" and "3" in the first two slots. A user gets the
            // same slots restricted by fromuserid.
            jsReturnObject.AddedRows.Add(new string[]
            {
                    DB.ExecuteScalar($"SELECT count(ticketid) FROM htblticket{(User.Current().IsAgent() ? "" : $" WHERE htblticket.fromuserid = {User.Current().UserID}")}", true).ToString(),
                    DB.ExecuteScalar($"SELECT count(ticketid) FROM htblticket WHERE flagged=1{(User.Current().IsAgent() ? "" : $" AND htblticket.fromuserid = {User.Current().UserID}")}", true).ToString(),
                    DB.ExecuteScalar($"SELECT count(ticketid) FROM htblticket WHERE ticketstateid=2{(User.Current().IsAgent() ? "" : $" AND htblticket.fromuserid = {User.Current().UserID}")}", true).ToString(),
                    DB.ExecuteScalar($"SELECT count(ticketid) FROM htblticket WHERE ticketstateid=3{(User.Current().IsAgent() ? "" : $" AND htblticket.fromuserid = {User.Current().UserID}")}", true).ToString(),
                    DB.ExecuteScalar($"SELECT count(ticketid) FROM htblticket WHERE ticketstateid=1{(User.Current().IsAgent() ? "" : $" AND htblticket.fromuserid = {User.Current().UserID}")}", true).ToString(),
                    User.Current().IsAgent()? DB.ExecuteScalar("SELECT count(ticketid) FROM htblticket WHERE agentid=@p1 OR fromuserid=@p2", true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", User.Current().UserID)).ToString() : "",
                    User.Current().IsAgent() ? DB.ExecuteScalar(@"SELECT COUNT(DISTINCT ticketid) AS Expr1 FROM    
                                                                        (   SELECT  htblticket.ticketid
                                                                            FROM    htblticket INNER JOIN
                                                                                    htblagents ON htblticket.agentid = htblagents.agentid
                                                                                    where htblagents.agentid = @aid or htblagents.userid = @uid
                                                                            UNION
                                                                            SELECT  htblticket_1.ticketid
                                                                            FROM    htblticket AS htblticket_1
                                                                                    where htblticket_1.fromuserid = @uid
                                                                            UNION
                                                                            SELECT  htblticket_2.ticketid
                                                                            FROM    htblnotes INNER JOIN
                                                                                    htblticket AS htblticket_2 ON htblnotes.ticketid = htblticket_2.ticketid
                                                                                    where htblnotes.userid = @uid
                                                                        ) AS derivedtbl_1", true, DB.NewDBParameter("@aid", User.Current().AgentID), DB.NewDBParameter("@uid", User.Current().UserID)).ToString() : ""
            });
            // The whole row is serialized and written in one call; nothing else is written to the
            // response here.
            page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Reads the target agent id from "agentid" and two subscription types from "subscr" and
        /// "subscr2". It reads the ticket ids from the keys of a JSON object in the request field
        /// named by Tr.Do("Assign"); the object's values are never read. Errors of any kind,
        /// including a bad integer or bad JSON, are logged and returned in the JSON as Error/Emsg,
        /// and a JSON body is written in every case.
        /// </summary>
        private static void AssignTickets()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            HttpContext current = HttpContext.Current;
            try
            {
                // int.Parse throws on a missing or non-numeric field, and the catch below turns
                // that into an Emsg.
                int num = int.Parse(current.Request["agentid"]);
                // A value of 0 for either subscription type skips that subscription step entirely.
                // "subscr" applies to the current agent, while "subscr2" applies to the ticket's
                // previous agent.
                int num2 = int.Parse(current.Request["subscr"]);
                int num3 = int.Parse(current.Request["subscr2"]);
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                // Keys are ticket ids as strings and are passed to SQL parameters in that string
                // form. They are parsed to int only for the rights check and the cache calls.
                Dictionary<string, string> dictionary = javaScriptSerializer.Deserialize<Dictionary<string, string>>(current.Request[Tr.Do("Assign")]);
                StringBuilder stringBuilder = new StringBuilder();
                // The rights check runs over every ticket before anything is written, so one
                // ticket without rights aborts the whole batch with no database change.
                bool flag = true;
                foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                {
                    int num4 = int.Parse(keyValuePair.Key);
                    if (!TicketController.HasEditRights(num4))
                    {
                        // Failing ids are collected so one message names all of them. For example,
                        // with 12 and 15 failing, the builder holds "#12, #15, ", and the TrimEnd
                        // below yields "#12, #15".
                        stringBuilder.Append($"#{num4}, ");
                        flag = false;
                    }
                }
                if (!flag)
                {
                    throw new CustomException("You have no edit rights to ticket: " + stringBuilder.ToString().TrimEnd(new char[]
                    {
                            ',',
                            ' '
                    }));
                }
                // From here on, writes happen ticket by ticket. An exception partway through
                // leaves the earlier tickets in the batch already reassigned and logged.
                foreach (KeyValuePair<string, string> keyValuePair2 in dictionary)
                {
                    // Any subscription the target agent had on this ticket is removed, since that
                    // agent is about to become its assignee.
                    DB.ExecuteNonQuery("DELETE FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", DB.NewDBParameter("@p1", keyValuePair2.Key), DB.NewDBParameter("@p2", num));
                    // The current agent's subscription is created with type num2, or its type is
                    // changed to num2. A row of the matching history is written only when
                    // something actually changed.
                    if (num2 != 0)
                    {
                        // Only the first matching subscriber row is considered, and its [type] is
                        // read later with an unboxing cast that requires an int column.
                        DataTable dataTable = DB.ExecuteDataset("SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", new System.Data.IDbDataParameter[]
                        {
                                DB.NewDBParameter("@p1", keyValuePair2.Key),
                                DB.NewDBParameter("@p2", User.Current().AgentID)
                        });
                        // No subscription yet: insert one, then log history with typeid 32 and the
                        // new type in [type].
                        if (dataTable.Rows.Count == 0)
                        {
                            DB.ExecuteNonQuery("INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)", new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", keyValuePair2.Key),
                                    DB.NewDBParameter("@p2", User.Current().AgentID),
                                    DB.NewDBParameter("@p3", num2)
                            });
                            // The inner join with htblticketteam means a ticket without a team row
                            // returns no rows, and Rows[0] below then throws, ending the batch.
                            DataTable dataTable2 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", keyValuePair2.Key)
                            });
                            int num5;
                            // The history row copies the ticket's current state, type, priority,
                            // team and creator. Both agentid and agentid2 are set to the current
                            // agent. The returned id in num5 is not used.
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out num5, new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", keyValuePair2.Key),
                                    DB.NewDBParameter("@p3", 32),
                                    DB.NewDBParameter("@p4", dataTable2.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable2.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable2.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable2.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", User.Current().AgentID),
                                    DB.NewDBParameter("@p9", dataTable2.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", User.Current().AgentID),
                                    DB.NewDBParameter("@p11", num2)
                            });
                        }
                        else if (num2 != (int)dataTable.Rows[0]["type"])
                        {
                            // The existing subscription has a different type: update it in place
                            // and log history with typeid 33, which also sets status=1. An equal
                            // type falls through with no write.
                            DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2", new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", num2),
                                    DB.NewDBParameter("@p2", dataTable.Rows[0]["subscriberid"])
                            });
                            DataTable dataTable2 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", keyValuePair2.Key)
                            });
                            int num6;
                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)", out num6, new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", keyValuePair2.Key),
                                    DB.NewDBParameter("@p3", 33),
                                    DB.NewDBParameter("@p4", dataTable2.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dataTable2.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dataTable2.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dataTable2.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", User.Current().AgentID),
                                    DB.NewDBParameter("@p9", dataTable2.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", User.Current().AgentID),
                                    DB.NewDBParameter("@p11", num2)
                            });
                        }
                    }
                    // The previous assignee gets a subscription of type num3, unless that previous
                    // assignee is the target agent.
                    if (num3 != 0)
                    {
                        int num7 = 0;
                        // The ticket's agentid is read before the UPDATE further down, so num7 is
                        // the agent being replaced. If the value doesn't parse as an int, for
                        // example when the ticket has no agent, this step is skipped.
                        if (int.TryParse(DB.ExecuteScalar("SELECT agentid FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", keyValuePair2.Key)).ToString(), out num7) && num != num7)
                        {
                            // This mirrors the current-agent branch, but keyed on num7. The
                            // history rows record num7 in agentid2 and the current agent in
                            // agentid.
                            DataTable dataTable = DB.ExecuteDataset("SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", new System.Data.IDbDataParameter[]
                            {
                                    DB.NewDBParameter("@p1", keyValuePair2.Key),
                                    DB.NewDBParameter("@p2", num7)
                            });
                            if (dataTable.Rows.Count == 0)
                            {
                                DB.ExecuteNonQuery("INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)", new System.Data.IDbDataParameter[]
                                {
                                        DB.NewDBParameter("@p1", keyValuePair2.Key),
                                        DB.NewDBParameter("@p2", num7),
                                        DB.NewDBParameter("@p3", num3)
                                });
                                // The ticket snapshot is re-read here, not shared with the branch
                                // above, so each history row reflects the row as it stands at that
                                // point.
                                DataTable dataTable2 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[]
                                {
                                        DB.NewDBParameter("@p1", keyValuePair2.Key)
                                });
                                int num8;
                                // typeid 32 is used again for a newly created subscription. The id
                                // in num8 is not used further.
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", out num8, new System.Data.IDbDataParameter[]
                                {
                                        DB.NewDBParameter("@p1", User.Current().UserID),
                                        DB.NewDBParameter("@p2", keyValuePair2.Key),
                                        DB.NewDBParameter("@p3", 32),
                                        DB.NewDBParameter("@p4", dataTable2.Rows[0]["ticketstateid"]),
                                        DB.NewDBParameter("@p5", dataTable2.Rows[0]["tickettypeid"]),
                                        DB.NewDBParameter("@p6", dataTable2.Rows[0]["priority"]),
                                        DB.NewDBParameter("@p7", dataTable2.Rows[0]["teamid"]),
                                        DB.NewDBParameter("@p8", User.Current().AgentID),
                                        DB.NewDBParameter("@p9", dataTable2.Rows[0]["fromuserid"]),
                                        DB.NewDBParameter("@p10", num7),
                                        DB.NewDBParameter("@p11", num3)
                                });
                            }
                            else if (num3 != (int)dataTable.Rows[0]["type"])
                            {
                                // This is the type change for the previous agent, with typeid 33
                                // and status=1 as in the current-agent branch.
                                DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2", new System.Data.IDbDataParameter[]
                                {
                                        DB.NewDBParameter("@p1", num3),
                                        DB.NewDBParameter("@p2", dataTable.Rows[0]["subscriberid"])
                                });
                                DataTable dataTable2 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[]
                                {
                                        DB.NewDBParameter("@p1", keyValuePair2.Key)
                                });
                                int num9;
                                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)", out num9, new System.Data.IDbDataParameter[]
                                {
                                        DB.NewDBParameter("@p1", User.Current().UserID),
                                        DB.NewDBParameter("@p2", keyValuePair2.Key),
                                        DB.NewDBParameter("@p3", 33),
                                        DB.NewDBParameter("@p4", dataTable2.Rows[0]["ticketstateid"]),
                                        DB.NewDBParameter("@p5", dataTable2.Rows[0]["tickettypeid"]),
                                        DB.NewDBParameter("@p6", dataTable2.Rows[0]["priority"]),
                                        DB.NewDBParameter("@p7", dataTable2.Rows[0]["teamid"]),
                                        DB.NewDBParameter("@p8", User.Current().AgentID),
                                        DB.NewDBParameter("@p9", dataTable2.Rows[0]["fromuserid"]),
                                        DB.NewDBParameter("@p10", num7),
                                        DB.NewDBParameter("@p11", num3)
                                });
                            }
                        }
                    }
                    // The snapshot for the assignment history is taken after the subscription
                    // changes but before agentid is updated.
                    DataTable dataTable3 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", keyValuePair2.Key)
                    });
                    int num10;
                    // History typeid 5 records the assignment itself, with agentid2 set to the
                    // target agent num. Its new id (num10) is needed for the UPDATE that follows.
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out num10, new System.Data.IDbDataParameter[]
                    {
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", keyValuePair2.Key),
                                DB.NewDBParameter("@p3", 5),
                                DB.NewDBParameter("@p4", dataTable3.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", dataTable3.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", dataTable3.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dataTable3.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", User.Current().AgentID),
                                DB.NewDBParameter("@p9", dataTable3.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", num)
                    });
                    // The ticket moves to the target agent. updated is set to the server time, and
                    // histid points at the history row just inserted, so this must run after the
                    // insert.
                    DB.ExecuteNonQuery("UPDATE htblticket SET agentid=@p1, updated=getdate(), histid = @p3 WHERE ticketid=@p2", new System.Data.IDbDataParameter[]
                    {
                            DB.NewDBParameter("@p1", num),
                            DB.NewDBParameter("@p2", keyValuePair2.Key),
                            DB.NewDBParameter("@p3", num10)
                    });
                    JsHelpdeskCache cache = User.Current().Cache;
                    // Both cache removals run under the user's cache lock so they don't interleave
                    // with other code using the same lock. Notifications for the ticket and any
                    // unassigned notification for it are cleared.
                    lock (User.Current().Cache_lock)
                    {
                        cache.RemoveNotificationByTicketid(int.Parse(keyValuePair2.Key));
                        cache.RemoveUnassignedNotification(int.Parse(keyValuePair2.Key));
                    }
                    // Called once per ticket with true as its second argument, after the ticket
                    // row already carries the new agent.
                    GetTicketMosaicThumbnails(int.Parse(keyValuePair2.Key), true);
                }
                // The target agent's user details are looked up once after the loop. An unknown
                // agent id leaves no row, and Rows[0] throws, reporting an error even though the
                // tickets were already reassigned.
                DataRow dataRow = DB.ExecuteDataset("SELECT htblusers.name, htblusers.username, htblusers.userdomain \r\n                                                    FROM  htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid\r\n                                                    WHERE (htblagents.agentid = @p1)", new System.Data.IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", num)
                }).Rows[0];
                // The client receives one row: agent id, then name, username and userdomain in the
                // column order of the SELECT above.
                jsReturnObject.AddedRows.Add(new string[]
                {
                        num.ToString(),
                        dataRow[0].ToString(),
                        dataRow[1].ToString(),
                        dataRow[2].ToString()
                });
            }
            catch (Exception ex)
            {
                // The exception is logged, and only its message goes back to the client.
                // Error=true lets the client tell this apart from a success row.
                ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            // This runs after both the success and error paths, so exactly one JSON body is
            // written per call.
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Assigns the ticket in "id" to the current agent. On success nothing is written to the
        /// response body, and on any failure the response gets status 500 with the exception
        /// message as plain text.
        /// </summary>
        private static void AssignTicketToSelf()
        {
            HttpContext current = HttpContext.Current;
            try
            {
                int num = int.Parse(current.Request["id"]);
                if (!TicketController.HasEditRights(num))
                {
                    // Unlike AssignTickets, there is only one ticket, so the message names just
                    // that id.
                    throw new CustomException($"You have no edit rights to ticket: #{num}");
                }
                // The current agent's own subscription to the ticket is dropped, since the agent
                // becomes the assignee.
                DB.ExecuteNonQuery("DELETE FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", DB.NewDBParameter("@p1", num), DB.NewDBParameter("@p2", User.Current().AgentID));
                // The assignment is written before the history row here, the reverse of
                // AssignTickets. histid is therefore set by a second UPDATE once the history id is
                // known.
                DB.ExecuteNonQuery("UPDATE htblticket SET agentid=@p1, updated=getdate() WHERE ticketid=@p2", new System.Data.IDbDataParameter[]
                {
                        DB.NewDBParameter("@p1", User.Current().AgentID),
                        DB.NewDBParameter("@p2", num)
                });
                // This snapshot is read after agentid has changed, but the history row takes its
                // agent ids from the current user rather than from this row. As in AssignTickets,
                // a ticket without a htblticketteam row gives no rows, and Rows[0] throws.
                DataTable dataTable = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", num)
                });
                int num2 = 0;
                // History typeid 5 with agentid and agentid2 both set to the current agent.
                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out num2, new System.Data.IDbDataParameter[]
                {
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", num),
                            DB.NewDBParameter("@p3", 5),
                            DB.NewDBParameter("@p4", dataTable.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dataTable.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dataTable.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dataTable.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", User.Current().AgentID),
                            DB.NewDBParameter("@p9", dataTable.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", User.Current().AgentID)
                });
                // This links the ticket to the new history row and touches updated a second time.
                // Parameters are matched by name, so their listing order doesn't matter.
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", new System.Data.IDbDataParameter[]
                {
                            DB.NewDBParameter("@tid", num),
                            DB.NewDBParameter("@p1", num2)
                });
                JsHelpdeskCache cache = User.Current().Cache;
                // Same two removals as in AssignTickets under the same lock; the order of the two
                // calls is swapped here.
                lock (User.Current().Cache_lock)
                {
                    cache.RemoveUnassignedNotification(num);
                    cache.RemoveNotificationByTicketid(num);
                }
                GetTicketMosaicThumbnails(num, true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                // Errors go out as a bare status and text, not JSON, so callers of this action
                // must check the HTTP status rather than an Error field.
                current.Response.StatusCode = 500;
                current.Response.Write(ex.Message);
            }
        }
    }
}
