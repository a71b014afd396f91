/*
 * Handles two ticket-merge web actions, each reading request values from the current HttpContext,
 * filling an Exclude.JsReturnObject and writing its JSON to the response. MergeTickets folds one
 * or more tickets into a surviving parent ticket. It first checks permissions and that every
 * listed ticket has history, then loads the parent's related users and subscribers into in-memory
 * collections. For each other ticket it copies people, notes, attachments, assets and schedule
 * rows to the parent, deletes the ticket, logs a merge history row and clears cached
 * notifications. Afterwards it may change the parent's state, and it stamps the parent's latest
 * history id. GetMergedTicketTitle returns the subject of a single ticket.
 */
namespace GARTATRO.WS
{
#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Linq;
using HtmlAgilityPack;
using GARTATRO;
using GARTATRO.Controllers;
using Newtonsoft.Json;
#endregion
	public partial class HelpdeskActions2
	{
		/// <summary>
		/// Begin ticket merging process.
		/// - Adds ticket to ticket merging table
		/// - Copies users and agents to new ticket
		/// - Copies subscribers to new ticket
		/// - Copies notes and attachments to new ticket
		/// - Copies asset relations to new ticket
		/// - Copies schedule to new ticket
		/// - Deletes all other tickets
		/// - Adds a merge history entry to the new ticket
		/// - Optionally changes the state of the new ticket
		/// </summary>
		private static void MergeTickets()
		{
            int mergeparenttid;
            List<string> mergedtids;
            List<string> processedtids;
            // Holds the id of the most recent history row inserted with ExecuteInsert. It stays 0
            // when no ticket other than the parent is merged and no state change is requested, and
            // that is then the value the final update writes to histid.
            int historyid = 0;
            string emailmessageid;
            int MergeStatus;
			var page = (Page)HttpContext.Current.Handler;
			var context = HttpContext.Current;
			var j = new Exclude.JsReturnObject();
			try
			{
			    // A value of -1 means the ticket given as parentid is the merge target. A missing
			    // or non-numeric value makes int.Parse throw, which the catch below turns into an
			    // error response.
			    mergeparenttid = int.Parse(context.Request["mergeparent"]);

                // The ids arrive pipe-separated, so "15|18" becomes ["15", "18"]. A missing ids
                // value throws here and ends up as an error response.
                mergedtids = context.Request["ids"].Split('|').ToList();

                int parentid = int.Parse(context.Request["parentid"]);

                // Example: mergeparent=-1, parentid=12, ids=15|18 gives target 12 and merges 15
                // and 18. With mergeparent=20, parentid=12 and ids=15, the target is 20 and both
                // 15 and 12 are merged into it. The list may contain the target's own id; the
                // merge loop skips that entry.
                if (mergeparenttid == -1)
                {
                    mergeparenttid = parentid;
                } 
                else
                {
                    mergedtids.Add(parentid.ToString());
                }

                // An absent mergestatus defaults to -1, which means the parent's state is left
                // unchanged.
                MergeStatus = int.Parse(context.Request["mergestatus"] ?? "-1");

                // Collects only the ids that were actually merged. They are passed to the search
                // index rebuild at the end.
                processedtids = new List<string>();

                string query = "SELECT agentid, fromuserid FROM htblticket WHERE ticketid = @p1";
                IDbDataParameter[] parms = { DB.NewDBParameter("@p1", mergeparenttid) };
                // Every later Rows[0] read on this table assumes the parent exists. If it does
                // not, the index access throws and the whole call returns an error before anything
                // is written.
                DataTable parenttbl = DB.ExecuteDataset(query, parms);

                if (MergeStatus != -1)
                {
                    // These checks run only when a state change is requested. The first check lets
                    // the change through if the setup row's clientclose flag is true or if the
                    // user holds AlterStates.
                    if (!Convert.ToBoolean(((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["clientclose"]) &&
                        !User.Current().IsInRole(Enums.Permission.AlterStates))
                    {
                        throw new Exceptions.CustomException("No permission to alter ticket states.");
                    }

                    // Without AlterOtherAgentsStates the caller must be the parent's assigned
                    // agent. The check compares the agentid column and the current AgentID as
                    // strings.
                    if (!User.Current().IsInRole(Enums.Permission.AlterOtherAgentsStates) && parenttbl.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString())
                    {
                        throw new Exceptions.CustomException(Tr.Do("No permission to alter the parent ticket's state") + ".");
                    }

                    // The later comment marks status 1 as Closed. Closing is refused while
                    // HelpdeskActions.HasHelpdeskTicketRequiredCustomFields reports true for the
                    // parent.
                    if (MergeStatus == 1 && HelpdeskActions.HasHelpdeskTicketRequiredCustomFields(mergeparenttid, false))
                    {
                        throw new Exceptions.CustomException(Tr.Do("This ticket has required fields which must be filled in first", true) + ".");
                    }
                }

                query = "SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1";
                parms = new IDbDataParameter[]{ DB.NewDBParameter("@p1", mergeparenttid) };
                // Maps agentid to subscriber type for the parent and is kept in step with every
                // insert and update below, so later merged tickets see the agents already added.
                // Because DISTINCT applies to the (agentid, type) pair, an agent stored with two
                // types would make ToDictionary throw on the duplicate key.
                Dictionary<int, int> subscribers = DB.ExecuteDataset(query, parms).AsEnumerable().ToDictionary(x => x.Field<int>(0), x => x.Field<int>(1));
                
                // The parent's assigned agent is added only to the in-memory map, with type 1, and
                // no row is written. Later steps therefore treat that agent as an existing
                // subscriber of type 1.
                if(parenttbl.Rows[0]["agentid"].ToString() != "" && !subscribers.ContainsKey((int)parenttbl.Rows[0]["agentid"]))
                {
                    subscribers.Add((int)parenttbl.Rows[0]["agentid"], 1);
                }

                query = "SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1";
                parms = new IDbDataParameter[]{ DB.NewDBParameter("@p1", mergeparenttid) };
                // Lists the user ids already related to the parent, so that inserts below skip
                // duplicates.
                List<int> users = DB.ExecuteDataset(query, parms).Rows.OfType<DataRow>().Select(x => x.Field<int>("userid")).ToList();

                // The parent's requester is added to the list only in memory, so no merged ticket
                // re-adds it as a relation row.
                if (!users.Contains((int)parenttbl.Rows[0]["fromuserid"]))
                {
                    users.Add((int)parenttbl.Rows[0]["fromuserid"]);
                }
                
                // Runs a validation pass before any write. Each listed ticket, the parent included
                // if present, must have at least one history row of the listed type ids, or the
                // merge stops untouched. The merge loop's dt1.Rows[0] reads rely on this check.
                foreach (string tid in mergedtids)
                {
                    query = "SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblhistory.userid AS creatorid FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid WHERE htblticket.ticketid=@p1 AND (htblhistory.typeid = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39)";
                    parms = new IDbDataParameter[]{DB.NewDBParameter("@p1", tid) };
                    DataTable ohisttable = DB.ExecuteDataset(query, parms);
                    if (ohisttable.Rows.Count == 0)
                    {
                        throw new Exceptions.CustomException(Tr.Do("History is missing for ticket") + " #" + tid + ".");
                    }
                }
                
                // Takes the message id of the parent's newest note. Every note moved or copied
                // into the parent is given this same id.
                query = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 ORDER BY date DESC";
                parms = new IDbDataParameter[]{ DB.NewDBParameter("@p1", mergeparenttid) };
                emailmessageid = DB.ExecuteScalar(query, parms).ToString();
                 
                // If the newest note has an empty message id, a fresh one from
                // HelpdeskActions.GetNewEmailMessageID is used instead.
                if (emailmessageid == "")
                {
                    emailmessageid = HelpdeskActions.GetNewEmailMessageID();
                }
                
                foreach (string oldtid in mergedtids)
                {
                    // Skips the target itself. The comparison is on strings, so only an exact text
                    // match of the id is treated as the parent.
                    if (oldtid != mergeparenttid.ToString())
                    {
                        // Re-points earlier merges into this ticket at the parent, so the merge
                        // table maps every old id straight to the surviving ticket. Example: an
                        // existing row 5→15 becomes 5→12 when 15 is merged into 12, and then the
                        // row 15→12 is added.
                        query = "UPDATE htblticketmerges SET newtid = @p1 WHERE newtid = @p2";
                        IDbDataParameter[] parms1 = { DB.NewDBParameter("@p1", mergeparenttid),
                                                   DB.NewDBParameter("@p2", oldtid) };
                        DB.ExecuteNonQuery(query, parms1);

                        query = "INSERT htblticketmerges (oldtid, newtid) VALUES (@p1, @p2)";
                        IDbDataParameter[] parms2 = { DB.NewDBParameter("@p1", oldtid),
                                          DB.NewDBParameter("@p2", mergeparenttid) };
                        DB.ExecuteNonQuery(query, parms2);
                        
                        //Retrieve data from 'mergedTid' ticket to use it later
                        query = "SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblhistory.userid AS creatorid, CASE WHEN htblticket.agentinitiated = 1 THEN 1 ELSE 0 END as agentinit FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid WHERE htblticket.ticketid=@p1 AND (htblhistory.typeid = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39)";
                        IDbDataParameter[] parms3 = { DB.NewDBParameter("@p1", oldtid) };
                        DataTable dt1 = DB.ExecuteDataset(query, parms3);

                        // The merged ticket's requester becomes a related user of the parent, with
                        // relation type 1, unless the user is already in the list.
                        if (!users.Contains((int)dt1.Rows[0]["fromuserid"]))
                        {
                            query = "INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)";
                            parms1 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)dt1.Rows[0]["fromuserid"]),
                                                   DB.NewDBParameter("@p2", mergeparenttid) };
                            DB.ExecuteNonQuery(query, parms1);

                            users.Add((int)dt1.Rows[0]["fromuserid"]);
                        }

                        // A null agentid reads as "" and is skipped. A new agent is inserted with
                        // type 1, and an agent already mapped with a type above 1 is lowered to 1.
                        // Example: agent 7 mapped to type 2 is updated to 1, while types 0 and 1
                        // are left as they are.
                        if (dt1.Rows[0]["agentid"].ToString() != "")
                        {
                            if (!subscribers.ContainsKey((int) dt1.Rows[0]["agentid"]))
                            {
                                query = "INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)";
                                parms1 = new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", (int) dt1.Rows[0]["agentid"]),
                                    DB.NewDBParameter("@p2", mergeparenttid),
                                    DB.NewDBParameter("@p3", 1)
                                };
                                DB.ExecuteNonQuery(query, parms1);

                                subscribers.Add((int) dt1.Rows[0]["agentid"], 1);
                            }
                            else if (subscribers[(int) dt1.Rows[0]["agentid"]] > 1)
                            {
                                query = "UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3";
                                parms1 = new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", 1),
                                    DB.NewDBParameter("@p2", mergeparenttid),
                                    DB.NewDBParameter("@p3", (int) dt1.Rows[0]["agentid"])
                                };
                                DB.ExecuteNonQuery(query, parms1);

                                subscribers[(int) dt1.Rows[0]["agentid"]] = 1;
                            }
                        }
                        
                        // Copies the old ticket's other related users that are not yet present.
                        // Each new relation is written with type 1 whatever its old type was.
                        query = "SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1";
                        IDbDataParameter[] parms4 = { DB.NewDBParameter("@p1", oldtid) };
                        DataTable usertable = DB.ExecuteDataset(query, parms4);
                        IDbDataParameter[] parms5;
                        
                        foreach (DataRow row in usertable.Rows)
                        {
                            if (!users.Contains((int)row["userid"]))
                            {
                                query = "INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)";
                                parms5 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)row["userid"]),
                                                   DB.NewDBParameter("@p2", mergeparenttid) };
                                DB.ExecuteNonQuery(query, parms5);
                            
                                users.Add((int)row["userid"]);
                            }
                        }
                        
                        // Merges subscribers so that each agent keeps the smaller type value.
                        // Example: parent agent 4 with type 3 and merged agent 4 with type 2
                        // results in an update to 2, while a merged type 5 changes nothing. Agents
                        // not yet present are inserted with their own type.
                        query = "SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1";
                        IDbDataParameter[] parms6 = { DB.NewDBParameter("@p1", oldtid) };
                        DataTable substable = DB.ExecuteDataset(query, parms6);
                        
                        foreach (DataRow row in substable.Rows)
                        {
                            if (!subscribers.ContainsKey((int) row["agentid"]))
                            {
                                query = "INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)";
                                parms5 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)row["agentid"]),
                                                   DB.NewDBParameter("@p2", mergeparenttid),
                                                   DB.NewDBParameter("@p3", (int)row["type"]) };
                                DB.ExecuteNonQuery(query, parms5);

                                subscribers.Add((int)row["agentid"], (int)row["type"]);
                            }
                            else if (subscribers[(int)row["agentid"]] > (int)row["type"])
                            {
                                query = "UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3";
                                parms5 = new IDbDataParameter[] { DB.NewDBParameter("@p1", (int)row["type"]),
                                                   DB.NewDBParameter("@p2", mergeparenttid),
                                                   DB.NewDBParameter("@p3", (int)row["agentid"]) };
                                DB.ExecuteNonQuery(query, parms5);

                                subscribers[(int)row["agentid"]] = (int)row["type"];
                            }
                        }
                        
                        // Reads the old ticket's notetype 3 note. Rows[0] requires such a note to
                        // exist; otherwise this iteration throws and the earlier writes for this
                        // ticket are already done.
                        query = "SELECT note, date FROM htblnotes WHERE notetype = 3 AND ticketid=@p1";
                        IDbDataParameter[] parms40 = { DB.NewDBParameter("@p1", oldtid) };
                        DataTable dt16 = DB.ExecuteDataset(query, parms40);
                        
                        //***************Update Ticket - Second note
                        var note = dt16.Rows[0]["note"].ToString();
                        // The ticket number is inserted as-is and the subject is HTML-encoded. For
                        // example, ticket 15 with the subject "A & B" gives "Merged with ticket
                        // #15: A &amp; B" followed by the break tags. The same header is prefixed
                        // to every note moved from this ticket.
                        string startHeadOfTicket = "Merged with ticket #" + oldtid + ": " + HttpUtility.HtmlEncode(dt1.Rows[0]["subject"].ToString()) + "<br/><br class=\"clear\"/><br/>";
                        note = startHeadOfTicket + note;

                        // Re-creates the note on the parent as notetype 1, keeping the original
                        // date, instead of moving it.
                        query = "INSERT htblnotes (ticketid, userid, date, note, notetype, emailmessageid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
                        parms5 = new IDbDataParameter[6];
                        parms5[0] = DB.NewDBParameter("@p1", mergeparenttid);
                        // For an agent-initiated ticket the author is the history row's user
                        // (creatorid); otherwise it is the ticket's requester.
                        parms5[1] = DB.NewDBParameter("@p2", dt1.Rows[0]["agentinit"].ToString() == "1" ? dt1.Rows[0]["creatorid"] : dt1.Rows[0]["fromuserid"]);
                        parms5[2] = DB.NewDBParameter("@p3", dt16.Rows[0]["date"]);
                        parms5[3] = DB.NewDBParameter("@p4", note);
                        parms5[4] = DB.NewDBParameter("@p5", 1);
                        parms5[5] = DB.NewDBParameter("@p6", emailmessageid);
                        int resultnote;
                        // resultnote receives the new note's id, which the attachment update below
                        // needs.
                        DB.ExecuteInsert(query, out resultnote, parms5);
                        
                        //***************Update Attachments
                        query = "UPDATE htblattachements SET noteid = @p1 WHERE noteid = @p2";
                        parms5 = new IDbDataParameter[2];
                        parms5[0] = DB.NewDBParameter("@p1", resultnote);
                        parms5[1] = DB.NewDBParameter("@p2", DB.ExecuteScalar("SELECT noteid FROM htblnotes WHERE notetype = 3 AND ticketid=@p1", new IDbDataParameter[]{DB.NewDBParameter("@p1", oldtid)}));
                        DB.ExecuteNonQuery(query, parms5);

                        //***************Delete second note
                        query = "DELETE FROM htblnotes WHERE ticketid=@p2 AND notetype = 3";
                        parms5 = new IDbDataParameter[1];
                        parms5[0] = DB.NewDBParameter("@p2", oldtid);
                        DB.ExecuteNonQuery(query, parms5);

                        //***************Update other notes
                        query = "SELECT note, noteid FROM htblnotes WHERE ticketid = @p1";
                        parms5 = new IDbDataParameter[1];
                        parms5[0] = DB.NewDBParameter("@p1", oldtid);
                        var dtnotes = DB.ExecuteDataset(query, parms5);
                        foreach (DataRow ro in dtnotes.Rows)
                        {
                            query = "UPDATE htblnotes SET note = @p1, ticketid = @p2, emailmessageid = @p6 WHERE noteid = @p3";
                            parms5 = new IDbDataParameter[4];
                            parms5[0] = DB.NewDBParameter("@p1", startHeadOfTicket + ro["note"]);
                            parms5[1] = DB.NewDBParameter("@p2", mergeparenttid);
                            parms5[2] = DB.NewDBParameter("@p3", ro["noteid"]);
                            parms5[3] = DB.NewDBParameter("@p6", emailmessageid);
                            DB.ExecuteNonQuery(query, parms5);
                        }
                        
                        //*******Update Assets
                        query = "SELECT assetid FROM htblticketasset WHERE ticketid = @p1";
                        parms5 = new IDbDataParameter[1];
                        parms5[0] = DB.NewDBParameter("@p1", oldtid);
                        var dtassets = DB.ExecuteDataset(query, parms5);
                        // Each asset link is added to the parent. Any exception from an insert is
                        // swallowed, so processing continues with the next asset.
                        foreach (DataRow row in dtassets.Rows)
                        {
                            try
                            {
                                query = "INSERT htblticketasset (ticketid, assetid) VALUES (@p1, @p2)";
                                parms5 = new IDbDataParameter[2];
                                parms5[0] = DB.NewDBParameter("@p1", mergeparenttid);
                                parms5[1] = DB.NewDBParameter("@p2", row["assetid"]);
                                DB.ExecuteNonQuery(query, parms5);
                            }
                            catch
                            {
                            }
                        }
                        
                        //**************Update Schedule
                        query = "UPDATE htblschedule SET ticketid = @p1 WHERE ticketid = @p2";
                        parms5 = new IDbDataParameter[2];
                        parms5[0] = DB.NewDBParameter("@p1", mergeparenttid);
                        parms5[1] = DB.NewDBParameter("@p2", oldtid);
                        DB.ExecuteNonQuery(query, parms5);


                        //***********Delete Tickets
                        query = "DELETE FROM htblticket WHERE ticketid=@p1";
                        parms5 = new IDbDataParameter[1];
                        parms5[0] = DB.NewDBParameter("@p1", oldtid);
                        DB.ExecuteNonQuery(query, parms5);
                     
                        // Snapshots the parent's current state for the history row. The inner join
                        // requires a team row for the parent, and TOP 1 picks a single team if
                        // there are several.
                        query = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        parms5 = new IDbDataParameter[1];
                        parms5[0] = DB.NewDBParameter("@p1", mergeparenttid);
                        DataTable historytable = DB.ExecuteDataset(query, parms5);


                        // Writes one history row with typeid 9 per merged ticket. The old ticket
                        // id goes into the [type] column, and historyid is overwritten each time,
                        // so after the loop it holds the last merge entry.
                        query = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                        parms5 = new IDbDataParameter[10];
                        parms5[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                        parms5[1] = DB.NewDBParameter("@p2", mergeparenttid);
                        parms5[2] = DB.NewDBParameter("@p3", 9);
                        parms5[3] = DB.NewDBParameter("@p4", historytable.Rows[0]["ticketstateid"]);
                        parms5[4] = DB.NewDBParameter("@p5", historytable.Rows[0]["tickettypeid"]);
                        parms5[5] = DB.NewDBParameter("@p6", historytable.Rows[0]["priority"]);
                        parms5[6] = DB.NewDBParameter("@p7", historytable.Rows[0]["teamid"]);
                        parms5[7] = DB.NewDBParameter("@p8", User.Current().AgentID);
                        parms5[8] = DB.NewDBParameter("@p9", historytable.Rows[0]["fromuserid"]);
                        parms5[9] = DB.NewDBParameter("@p10", oldtid);
                        DB.ExecuteInsert(query, out historyid, parms5);

                        // Drops the current user's cached notifications for the parent while
                        // holding that user's Cache_lock.
                        WebUser curwebuser = User.Current();
                        Exclude.JsHelpdeskCache cache = curwebuser.Cache;
                        lock (curwebuser.Cache_lock)
                        {
                            cache.RemoveNotificationByTicketid(mergeparenttid);
                        }

                        // Removes cached notifications, including unassigned ones, for the deleted
                        // ticket from every web user in the shared cache.
                        var webusers = (Dictionary<string, WebUser>)CacheController.GetFromCache(Enums.CacheItem.WebUsers);
                        foreach (WebUser wu in webusers.Values)
                        {
                            wu.Cache.RemoveNotificationByTicketid(int.Parse(oldtid));
                            wu.Cache.RemoveUnassignedNotification(int.Parse(oldtid));
                        }
                        // Recorded only after every step for this ticket has succeeded.
                        processedtids.Add(oldtid);
                    }
                }
                // The state change runs after all merges, so it applies to the combined parent
                // ticket.
                if (MergeStatus != -1)
                {
                    // Writes the requested state first. The history row below then records that
                    // state, and histid points to that row.
                    query = "UPDATE htblticket SET ticketstateid = @ticketstateid WHERE ticketid = @ticketid";
                    IDbDataParameter[] parms1 = { DB.NewDBParameter("@ticketstateid", MergeStatus),
                                                   DB.NewDBParameter("@ticketid", mergeparenttid) };
                    DB.ExecuteNonQuery(query, parms1);

                    query = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    parms1 = new IDbDataParameter[1];
                    parms1[0] = DB.NewDBParameter("@p1", mergeparenttid);
                    DataTable historytable;
                    historytable = DB.ExecuteDataset(query, parms1);

                    query = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
                    parms1 = new IDbDataParameter[9];
                    parms1[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                    parms1[1] = DB.NewDBParameter("@p2", mergeparenttid);
                    // History typeid 1 records the state change, with the new state value in
                    // ticketstateid.
                    parms1[2] = DB.NewDBParameter("@p3", 1);
                    parms1[3] = DB.NewDBParameter("@p4", MergeStatus);
                    parms1[4] = DB.NewDBParameter("@p5", historytable.Rows[0]["tickettypeid"]);
                    parms1[5] = DB.NewDBParameter("@p6", historytable.Rows[0]["priority"]);
                    parms1[6] = DB.NewDBParameter("@p7", historytable.Rows[0]["teamid"]);
                    parms1[7] = DB.NewDBParameter("@p8", User.Current().AgentID);
                    parms1[8] = DB.NewDBParameter("@p9", historytable.Rows[0]["fromuserid"]);
                    DB.ExecuteInsert(query, out historyid, parms1);

                    // Stamps the parent with the update time and the id of the state-change
                    // history row just inserted.
                    query = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    parms1 = new IDbDataParameter[2];
                    parms1[0] = DB.NewDBParameter("@tid", mergeparenttid);
                    parms1[1] = DB.NewDBParameter("@p1", historyid);
                    DB.ExecuteNonQuery(query, parms1);

                    // Only when closing as an agent, an unassigned parent is first assigned to the
                    // closing agent. An agentid of "" or "0" counts as unassigned.
                    if (MergeStatus == 1) // Closed.
                    {
                        if (User.Current().IsAgent())
                        {
                            query = "SELECT agentid FROM htblticket WHERE ticketid = @p1";
                            parms = new IDbDataParameter[1];
                            parms[0] = DB.NewDBParameter("@p1", mergeparenttid);
                            DataTable dt12 = DB.ExecuteDataset(query, parms);

                            if (dt12.Rows[0]["agentid"].ToString() == "" ||
                                dt12.Rows[0]["agentid"].ToString() == "0")
                            {
                                query = "UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2";
                                parms = new IDbDataParameter[2];
                                parms[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                                parms[1] = DB.NewDBParameter("@p2", mergeparenttid);
                                DB.ExecuteNonQuery(query, parms);

                                query = "SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                        "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                                parms = new IDbDataParameter[1];
                                parms[0] = DB.NewDBParameter("@p1", mergeparenttid);
                                DataTable updatert = DB.ExecuteDataset(query, parms);

                                // Logs the assignment as a typeid 5 history row whose agentid2 is
                                // the newly set agent. It uses ExecuteNonQuery, so historyid still
                                // holds the state-change row.
                                query = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
                                parms = new IDbDataParameter[10];
                                parms[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                                parms[1] = DB.NewDBParameter("@p2", mergeparenttid);
                                parms[2] = DB.NewDBParameter("@p3", 5);
                                parms[3] = DB.NewDBParameter("@p4", updatert.Rows[0]["ticketstateid"]);
                                parms[4] = DB.NewDBParameter("@p5", updatert.Rows[0]["tickettypeid"]);
                                parms[5] = DB.NewDBParameter("@p6", updatert.Rows[0]["priority"]);
                                parms[6] = DB.NewDBParameter("@p7", updatert.Rows[0]["teamid"]);
                                parms[7] = DB.NewDBParameter("@p8", User.Current().AgentID);
                                parms[8] = DB.NewDBParameter("@p9", updatert.Rows[0]["fromuserid"]);
                                parms[9] = DB.NewDBParameter("@p10", updatert.Rows[0]["agentid"]);
                                DB.ExecuteNonQuery(query, parms);
                            }

                            // Takes the newest non-null message id among the parent's notes, or ""
                            // when there is none, for the closing note.
                            query = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
                            parms = new IDbDataParameter[1];
                            parms[0] = DB.NewDBParameter("@p1", mergeparenttid);
                            DataTable dt11 = DB.ExecuteDataset(query, parms);

                            // Adds a bold, translated "Ticket closed" note with notetype 2 and
                            // servicechange 1, authored by the current user.
                            query = "INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)";
                            parms = new IDbDataParameter[6];
                            parms[0] = DB.NewDBParameter("@p1", mergeparenttid);
                            parms[1] = DB.NewDBParameter("@p2", User.Current().UserID);
                            parms[2] = DB.NewDBParameter("@p3", "<b>" + Tr.Do(Strings.UCaseFirst("Ticket closed")) + "</b>");
                            parms[3] = DB.NewDBParameter("@p4", 2);
                            parms[4] = DB.NewDBParameter("@p5", 1);
                            parms[5] = DB.NewDBParameter("@p6", dt11.Rows.Count > 0 ? dt11.Rows[0][0] : "");
                            DB.ExecuteNonQuery(query, parms);

                            // Clears the notificationschecked rows for every history entry of the
                            // parent.
                            query = "DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)";
                            parms = new IDbDataParameter[1];
                            parms[0] = DB.NewDBParameter("@tid", mergeparenttid);
                            DB.ExecuteNonQuery(query, parms);
                        }
                        // This runs for any user who closes the ticket, agent or not. It removes
                        // the parent from the session's opentickets list while holding the session
                        // lock object, then stores the dictionary back.
                        lock (context.Session["lock_opentickets"])
                        {
                            if (((OrderedDictionary)context.Session["opentickets"]).Contains(mergeparenttid))
                            {
                                var tmp = (OrderedDictionary)context.Session["opentickets"];
                                ((OrderedDictionary)tmp).Remove(mergeparenttid);
                                context.Session["opentickets"] = tmp;
                            }
                        }
                    }
                }
                // Runs whether or not a state change was requested, refreshing updated and setting
                // histid to the last id captured in historyid.
                query = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                parms = new IDbDataParameter[2];
                parms[0] = DB.NewDBParameter("@tid", mergeparenttid);
                parms[1] = DB.NewDBParameter("@p1", historyid);
                DB.ExecuteNonQuery(query, parms);
                // Passes only the ids that were merged and deleted, not the parent.
                Controllers.SearchController.RebuildTicketIndex(processedtids.ToArray());
                // On success Emsg carries the surviving ticket's id instead of a message.
                j.Emsg = mergeparenttid.ToString();
            }
            catch (Exception ex)
			{
				// Any exception is logged, and its message is returned with the error flag set.
				// Steps already executed before the failure are not reversed in this method.
				ErrorLogging.LogToFile(ex);
				j.Error = true;
				j.Emsg = ex.Message;
			}
				// The JSON is written on both the success and the error path.
				page.Response.Write(j.GetJson());
		}
		
		/// <summary>
		/// Returns the subject for one ticket id, which is read from the ids parameter and must be
		/// a single integer, not a pipe list. The result is added to AddedRows as an [id, subject]
		/// pair; a parse or query failure becomes an error response instead.
		/// </summary>
		private static void GetMergedTicketTitle()
		{
			var page = (Page)HttpContext.Current.Handler;
			var context = HttpContext.Current;
			var j = new Exclude.JsReturnObject();
			try
			{
				int ticketid = int.Parse(context.Request["ids"]);
                j.AddedRows.Add(new[] { ticketid.ToString(), DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", true, DB.NewDBParameter("@p1", ticketid)).ToString() });
			}
			catch (Exception ex)
			{
				ErrorLogging.LogToFile(ex);
				j.Error = true;
				j.Emsg = ex.Message;
			}
			page.Response.Write(j.GetJson());
		}
	}
}
