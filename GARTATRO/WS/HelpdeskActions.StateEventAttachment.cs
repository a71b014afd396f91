/*
 * Handles three AJAX requests for the helpdesk: changing a ticket's state, deleting a scheduled
 * event, and downloading a file attachment. The first two read their ids from the current request
 * and insert a row into htblhistory that copies the ticket's type, priority, team, agent and
 * requester. They then point htblticket.histid at the new row and stamp updated. Any exception
 * becomes Error and Emsg on a JsReturnObject written back as JSON. The download checks ticket
 * access, keeps the resolved path inside the helpdesk files folder, and answers any failure with a
 * bare 404.
 */
using System;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    /// <summary>
    /// Summary description for HelpdeskActions
    /// </summary>
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Reads tid and state from the request. When an agent closes a ticket that has no agent,
        /// it first writes an assignment history row and gives the ticket to that agent. It then
        /// clears checked-notification rows for the ticket. For every state change it writes a
        /// TicketStateChanged history row, updates the ticket to the new state and drops the
        /// ticket's notifications from the user's cache.
        /// </summary>
        private static void ChangeTicketState()
        {
            System.Data.DataTable historyTable;

            System.Web.UI.Page ajaxPage = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            WS.Exclude.JsReturnObject jsReturnObj = new WS.Exclude.JsReturnObject();
            try
            {
                // int.Parse throws when tid or state is missing or not numeric; the catch below
                // turns that into an error reply before any database work.
                int intTid = int.Parse(context.Request["tid"]);
                int intState = int.Parse(context.Request["state"]);

                if (intState == (int)Enums.DefaultState.Closed && User.Current().IsAgent())
                {
                    string sqlcheck = "SELECT agentid FROM htblticket WHERE ticketid = @p1";
                    System.Data.IDbDataParameter[] commandParamcheck = new System.Data.IDbDataParameter[1];
                    commandParamcheck[0] = DB.NewDBParameter("@p1", intTid);
                    System.Data.DataTable dbResultcheck = DB.ExecuteDataset(sqlcheck, commandParamcheck);
                    // Rows[0] throws when the ticket id matches no row. A NULL agentid becomes ""
                    // through DBNull.ToString, so NULL and 0 both count as unassigned.
                    if (dbResultcheck.Rows[0]["agentid"].ToString() == "" || dbResultcheck.Rows[0]["agentid"].ToString() == "0")
                    {
                        // The INNER JOIN needs a htblticketteam row: a ticket without one returns
                        // no rows and Rows[0] throws. With several team rows, only the first is
                        // used.
                        string sqlassign = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                            htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        System.Data.IDbDataParameter[] commandParamassign = new System.Data.IDbDataParameter[1];
                        commandParamassign[0] = DB.NewDBParameter("@p1", intTid);
                        System.Data.DataTable dbResulta;
                        dbResulta = DB.ExecuteDataset(sqlassign, commandParamassign);

                        string sqlInsertTickethistorya = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
                        System.Data.IDbDataParameter[] commandParamsa = new System.Data.IDbDataParameter[10];
                        commandParamsa[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                        commandParamsa[1] = DB.NewDBParameter("@p2", intTid);
                        commandParamsa[2] = DB.NewDBParameter("@p3", (int)Enums.HistoryType.TicketAssigned);
                        // The state is copied from the stored row, so the assignment entry records
                        // the state before closing; the new state is only written further down.
                        commandParamsa[3] = DB.NewDBParameter("@p4", dbResulta.Rows[0]["ticketstateid"]);
                        commandParamsa[4] = DB.NewDBParameter("@p5", dbResulta.Rows[0]["tickettypeid"]);
                        commandParamsa[5] = DB.NewDBParameter("@p6", dbResulta.Rows[0]["priority"]);
                        commandParamsa[6] = DB.NewDBParameter("@p7", dbResulta.Rows[0]["teamid"]);
                        commandParamsa[7] = DB.NewDBParameter("@p8", dbResulta.Rows[0]["agentid"]);
                        commandParamsa[8] = DB.NewDBParameter("@p9", dbResulta.Rows[0]["fromuserid"]);
                        // agentid (p8) keeps the old, empty value read above, while agentid2
                        // records the agent who is taking the ticket.
                        commandParamsa[9] = DB.NewDBParameter("@p10", User.Current().AgentID);

                        int inthistidassigned;
                        // ExecuteInsert returns the new history id through the out parameter. The
                        // update below stores it as the ticket's histid.
                        DB.ExecuteInsert(sqlInsertTickethistorya, out inthistidassigned, commandParamsa);

                        string sqlUpdateTicketassigned = "UPDATE htblticket SET agentid = @p1, histid = @p3, updated = GETDATE() WHERE ticketid=@p2";
                        System.Data.IDbDataParameter[] commandParamUpdateassigned = new System.Data.IDbDataParameter[3];
                        commandParamUpdateassigned[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                        commandParamUpdateassigned[1] = DB.NewDBParameter("@p2", intTid);
                        commandParamUpdateassigned[2] = DB.NewDBParameter("@p3", inthistidassigned);
                        DB.ExecuteNonQuery(sqlUpdateTicketassigned, commandParamUpdateassigned);
                    }

                    // Deletes checked-notification rows for every history row of this ticket. This
                    // happens only when an agent closes the ticket, whether or not it was just
                    // assigned.
                    string sqlDeleteSearchNotification = "DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)";
                    System.Data.IDbDataParameter[] commandParamlDeleteSearch = new System.Data.IDbDataParameter[1];
                    commandParamlDeleteSearch[0] = DB.NewDBParameter("@tid", intTid);
                    DB.ExecuteNonQuery(sqlDeleteSearchNotification, commandParamlDeleteSearch);

                }

                // Queried after any assignment above, so agentid here already holds the closing
                // agent in that case.
                string sqlhistory = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                System.Data.IDbDataParameter[] commandParamhistory = new System.Data.IDbDataParameter[1];
                commandParamhistory[0] = DB.NewDBParameter("@p1", intTid);
                historyTable = DB.ExecuteDataset(sqlhistory, commandParamhistory);

                string sqlInsertTickethistory = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
                System.Data.IDbDataParameter[] commandParams = new System.Data.IDbDataParameter[9];
                commandParams[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                commandParams[1] = DB.NewDBParameter("@p2", intTid);
                commandParams[2] = DB.NewDBParameter("@p3", (int)Enums.HistoryType.TicketStateChanged);
                // p4 is the requested new state, not the stored one. The history row therefore
                // shows the state the ticket is moving to.
                commandParams[3] = DB.NewDBParameter("@p4", intState);
                commandParams[4] = DB.NewDBParameter("@p5", historyTable.Rows[0]["tickettypeid"]);
                commandParams[5] = DB.NewDBParameter("@p6", historyTable.Rows[0]["priority"]);
                commandParams[6] = DB.NewDBParameter("@p7", historyTable.Rows[0]["teamid"]);
                commandParams[7] = DB.NewDBParameter("@p8", historyTable.Rows[0]["agentid"]);
                commandParams[8] = DB.NewDBParameter("@p9", historyTable.Rows[0]["fromuserid"]);

                int inthistid;
                DB.ExecuteInsert(sqlInsertTickethistory, out inthistid, commandParams);

                // Runs after the history insert so histid can point at that row. When an
                // assignment row was written first, this replaces it as the ticket's latest
                // history.
                string sqlUpdateTicket = "UPDATE htblticket SET ticketstateid=@stateid, updated = GETDATE(), histid = @p1 WHERE ticketid=@tid";
                System.Data.IDbDataParameter[] commandParamUpdate = new System.Data.IDbDataParameter[3];
                commandParamUpdate[0] = DB.NewDBParameter("@tid", intTid);
                commandParamUpdate[1] = DB.NewDBParameter("@stateid", intState);
                commandParamUpdate[2] = DB.NewDBParameter("@p1", inthistid);
                DB.ExecuteDataset(sqlUpdateTicket, commandParamUpdate);

                // Takes the current user's Cache_lock so the notification cache is not changed
                // while other code holding the same lock uses it.
                lock (User.Current().Cache_lock)
                    User.Current().Cache.RemoveNotificationByTicketid(intTid);
            }
            catch (Exception ex)
            {
                // Emsg carries the raw exception text back to the browser, whatever kind of
                // exception occurred.
                jsReturnObj.Error = true;
                jsReturnObj.Emsg = ex.Message;

                // This is an exact type match. A CustomException is not logged, but a class
                // derived from it is, just like any other exception.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
            }
            // Written whether the try block finished or failed, so the caller always gets a JSON
            // body.
            ajaxPage.Response.Write(jsReturnObj.GetJson());
        }

        /// <summary>
        /// Removes a scheduled event and records that on its ticket. It reads ticketid and title
        /// from htblschedule for schedid and deletes the event. It appends a Deleted EventInfo to
        /// the cached event, then writes a TicketScheduleUpdated history row and points the
        /// ticket's histid at it.
        /// </summary>
        private static void DeleteScheduledEvent()
        {

            System.Data.IDbDataParameter[] commandParams;

            System.Web.UI.Page ajaxPage = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            WS.Exclude.JsReturnObject jsReturnObj = new WS.Exclude.JsReturnObject();

            try
            {
                // A missing or non-numeric schedid throws here and comes back as an error reply.
                int intSchedId = int.Parse(context.Request["schedid"]);

                // The cached event is fetched before any deletion, and the Deleted EventInfo is
                // added to this object further down.
                Models.Event currentEvent = EventController.GetCachedEvent(intSchedId);

                // The schedule row is read before DeleteEvent runs. The ticket id and title used
                // for the history row come from this result.
                string getTicketId = "SELECT ticketid, title FROM htblschedule WHERE scheduleid=@schedid";
                System.Data.IDbDataParameter[] commandParamsTicketId = new System.Data.IDbDataParameter[1];
                commandParamsTicketId[0] = DB.NewDBParameter("@schedid", intSchedId);
                System.Data.DataTable dbResulta;
                dbResulta = DB.ExecuteDataset(getTicketId, commandParamsTicketId);
                EventController.DeleteEvent(intSchedId);

                // Builds the Deleted info entry from the schedule id and the current user; the
                // last argument is passed as null.
                EventInfo eventinfo = EventReminderController.CreateEventInfo(Enums.EventInfoType.Deleted, intSchedId, User.Current().UserID, null);
                currentEvent.EventInfo.Add(eventinfo);

                string sqlhistory = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                System.Data.IDbDataParameter[] commandParamhistory = new System.Data.IDbDataParameter[1];
                // The ticket is found through the schedule row. If schedid matches no schedule,
                // Rows[0] throws and an error is returned.
                commandParamhistory[0] = DB.NewDBParameter("@p1", dbResulta.Rows[0]["ticketid"]);
                System.Data.DataTable historyTable;
                historyTable = DB.ExecuteDataset(sqlhistory, commandParamhistory);

                int inthistid = 0;
                // The action column receives the schedule title, status is the fixed value 1, and
                // scheduleid links the entry to the deleted event.
                string sqlInsertTickethistory = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, scheduleid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)";
                commandParams = new System.Data.IDbDataParameter[11];
                commandParams[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                commandParams[1] = DB.NewDBParameter("@p2", dbResulta.Rows[0]["ticketid"]);
                commandParams[2] = DB.NewDBParameter("@p3", (int)Enums.HistoryType.TicketScheduleUpdated);
                commandParams[3] = DB.NewDBParameter("@p4", historyTable.Rows[0]["ticketstateid"]);
                commandParams[4] = DB.NewDBParameter("@p5", historyTable.Rows[0]["tickettypeid"]);
                commandParams[5] = DB.NewDBParameter("@p6", historyTable.Rows[0]["priority"]);
                commandParams[6] = DB.NewDBParameter("@p7", historyTable.Rows[0]["teamid"]);
                commandParams[7] = DB.NewDBParameter("@p8", historyTable.Rows[0]["agentid"]);
                commandParams[8] = DB.NewDBParameter("@p9", historyTable.Rows[0]["fromuserid"]);
                commandParams[9] = DB.NewDBParameter("@p10", dbResulta.Rows[0]["title"]);
                commandParams[10] = DB.NewDBParameter("@p11", intSchedId);

                DB.ExecuteInsert(sqlInsertTickethistory, out inthistid, commandParams);
                // Only updated and histid change; the ticket's state is left as it is.
                string sqlUpdateTicket = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                System.Data.IDbDataParameter[] commandParamUpdate = new System.Data.IDbDataParameter[2];
                commandParamUpdate[0] = DB.NewDBParameter("@tid", dbResulta.Rows[0]["ticketid"]);
                commandParamUpdate[1] = DB.NewDBParameter("@p1", inthistid);
                DB.ExecuteNonQuery(sqlUpdateTicket, commandParamUpdate);

                EventController.DeleteEvent(intSchedId);

            }
            catch (Exception ex)
            {
                // Same error handling as ChangeTicketState: the message goes into the JSON, and
                // only types other than exactly CustomException are logged.
                jsReturnObj.Error = true;
                jsReturnObj.Emsg = ex.Message;

                if (ex.GetType() != typeof(Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
            }
            ajaxPage.Response.Write(jsReturnObj.GetJson());
        }

        /// <summary>
        /// Streams a stored file to the browser as a download. A numeric nid looks up the file's
        /// stored name and its ticket through the note. Without nid, ticketid stays 0 and the
        /// download name is the uid itself.
        /// </summary>
        private static void DownloadAttachment()
        {
            HttpContext context = HttpContext.Current;

            try
            {
                // Trim throws when fileuid is missing; the catch-all below turns that into a 404.
                string sFilename = context.Request["fileuid"].Trim();

                int nId;

                string filenameFromDB = sFilename;

                int ticketid = 0;

                // TryParse fails on a missing or non-numeric nid, so the access check below then
                // runs with ticket id 0.
                if (int.TryParse(context.Request["nid"], out nId)) //for files belonging to a note
                {
                    string ticketidquery = "SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN\r\n                                            htblattachements ON htblfiles.fileid = htblattachements.fileid\r\n                                            WHERE (htblfiles.uid = @p2) AND (htblattachements.noteid = @p1)";

                    // Both queries match the file uid and the note id together, so the file must
                    // be attached to that note.
                    filenameFromDB = DB.ExecuteScalar(ticketidquery, true, DB.NewDBParameter("@p1", nId), DB.NewDBParameter("@p2", sFilename)).ToString();


                    string ticketquery = @"select DISTINCT(ticket.ticketid) from htblattachements as attachm 
                                                inner join htblnotes as notes on attachm.noteid = notes.noteid 
                                                INNER JOIN htblticket as ticket on ticket.ticketid = notes.ticketid
                                                INNER JOIN htblfiles ON htblfiles.fileid = attachm.fileid
                                                WHERE (htblfiles.uid = @p2) AND (attachm.noteid = @p1)";

                    // The ticket is reached through the note: from the attachment to the note,
                    // then to the note's ticket. int.Parse throws if no usable id comes back.
                    ticketid = int.Parse(DB.ExecuteScalar(ticketquery, true, DB.NewDBParameter("@p1", nId), DB.NewDBParameter("@p2", sFilename)).ToString());
                }

                // A refusal throws CustomException, which the catch turns into the same 404 as a
                // missing file.
                if (TicketController.HasTicketAccess(ticketid, false, null, null, null) == false)
                {
                    throw new Exceptions.CustomException("No Access");
                }

                string _path = context.Server.MapPath("~") + @"\helpdesk\files\";

                // Collapses a doubled separator. For example, a root of C:\site\ gives
                // C:\site\\helpdesk\files\, which becomes C:\site\helpdesk\files\.
                _path = _path.Replace(@"\\", @"\");

                // basePath is normalised and ends in a backslash, so the prefix test below cannot
                // match a sibling folder such as files2.
                string basePath = System.IO.Path.GetFullPath(_path.TrimEnd('\\') + "\\");

                // GetFullPath resolves .. segments. A uid of ..\web.config resolves to
                // C:\site\helpdesk\web.config, which fails the prefix test.
                string filename = System.IO.Path.GetFullPath(_path.TrimEnd('\\') + "\\" + sFilename);

                if (!filename.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exceptions.CustomException("file not found on fileserver...");
                }

                if (!System.IO.File.Exists(filename))
                {
                    throw new Exceptions.CustomException("file not found on fileserver...");
                }

                context.Response.Clear();
                // Marks the response cacheable by any cache for 24 hours.
                context.Response.Cache.SetCacheability(HttpCacheability.Public);
                context.Response.Cache.SetMaxAge(new TimeSpan(24, 0, 0)); // 24 hours
                // The browser saves the file under the stored attachment name, not the uid, when
                // nid was given.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + filenameFromDB + "\"");
                context.Response.ContentType = "application/octet-stream";
                // TransmitFile sends the file from disk without loading it into managed memory.
                context.Response.TransmitFile(filename);
                context.Response.Flush();
            }
            catch
            {
                // Every failure, including a denied access, a bad path or a missing file, ends as
                // an empty 404. Clear drops any headers already added.
                context.Response.Clear();
                context.Response.StatusCode = 404;
                context.Response.End();
            }


        }
    }
}
