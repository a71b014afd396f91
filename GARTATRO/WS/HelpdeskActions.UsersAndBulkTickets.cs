/*
 * Handles helpdesk web-service actions on users and on groups of tickets: merging a user into
 * another, moving one user's ticket references onto another, subscribing the current agent to
 * tickets, deleting tickets, and recording time worked on a note. Each private handler reads its
 * inputs from the current request, runs parameterized SQL through DB, and writes a JsReturnObject
 * as JSON to the current Page's response. When an exception is caught, the handler sets Error and
 * Emsg on that object instead. Several handlers also write htblhistory rows and clear cached
 * notifications so that ticket history and per-user caches stay in step with the data changes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Security;
using System.Data;
using GARTATRO.WS.Exclude;
using GARTATRO.WS;
using Lucene.Net.Analysis;
using Lucene.Net.Index;
using Lucene.Net.Search;
using System.Text;
using System.Drawing.Imaging;
using System.Collections.Generic;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Folds the user given by "id" (filluserid) into the first user in the comma list
        /// "clientid" (ids[0]), then deletes filluserid. Every reference to filluserid in history,
        /// tickets, notes and ticket-user relations is moved to ids[0] before the delete. If ids[0]
        /// has no email, filluserid's email is read first and copied onto ids[0] afterwards.
        /// </summary>
        private static void MergeUser()
        {
            // The cast sits outside the try, so a handler that is not a Page throws here and no
            // JSON is written.
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject rmsg = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // RemoveEmptyEntries drops blanks, so "12,,15," yields {"12","15"}. Only ids[0]
                // (12) is used anywhere below, and an empty list makes ids[0] throw inside the
                // try.
                string[] ids = context.Request["clientid"].Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                int filluserid = int.Parse(context.Request["id"]);
                string upn = "SELECT htblusers.email uem FROM htblusers WHERE htblusers.userid = @p1";
                // If ids[0] has no htblusers row, the Rows[0] lookup just below throws, and the
                // handler reports the error before anything is updated.
                DataTable usermail = DB.ExecuteDataset(upn, DB.NewDBParameter("@p1", ids[0]));
                var un1 = "";

                //get current user
                string q3 = "Select name from htblUsers  where userid = @userid";
                object o3 = DB.ExecuteScalar(q3, DB.NewDBParameter("@userid", filluserid));
                // Both names are read now because the later delete removes filluserid's row, and
                // the log message still needs them.
                string currentuser = Utils.FixDbNull<string>(o3);

                //get new/old user
                string q4 = "Select name from htblUsers  where userid = @userid";
                object o4 = DB.ExecuteScalar(q4, DB.NewDBParameter("@userid", ids[0]));
                string newuser = Utils.FixDbNull<string>(o4);

                //check emails
                if (usermail.Rows[0][0].ToString() == "")
                {
                    // Runs only when the target's email is empty. DBNull.ToString() also gives "",
                    // so a NULL email counts as empty. The source email must be read here, before
                    // its row is deleted further down.
                    upn = "SELECT email FROM htblusers WHERE userid = @p1";
                    un1 = DB.ExecuteScalar(upn, DB.NewDBParameter("@p1", filluserid)).ToString();
                }

                //Actual merging
                string q = "UPDATE htblhistory SET userid = @p1, luceneadded = 0 WHERE userid = @p2";
                // This and the next two statements move all three user columns of htblhistory and
                // reset luceneadded on each row they change.
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                string q1 = "UPDATE htblhistory SET userid2 = @p1, luceneadded = 0 WHERE userid2 = @p2";
                DB.ExecuteNonQuery(q1, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                string q2 = "UPDATE htblhistory SET userid3 = @p1, luceneadded = 0 WHERE userid3 = @p2";
                DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                // The ticket, note and relation updates from here on do not touch luceneadded. The
                // combined statement after the delete resets it for those tickets.
                string q6 = "UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid = @p2";
                DB.ExecuteNonQuery(q6, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                string q7 = "UPDATE htblnotes SET userid = @p1 WHERE userid = @p2";
                DB.ExecuteNonQuery(q7, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                string q8 = "UPDATE htblticket SET userid_lastnote = @p1 WHERE userid_lastnote= @p2";
                DB.ExecuteNonQuery(q8, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                string q9 = "UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2";
                DB.ExecuteNonQuery(q9, DB.NewDBParameter("@p1", ids[0]), DB.NewDBParameter("@p2", filluserid));

                
                // Runs only after every reference has been moved, so no updated table still points
                // at filluserid once its user row is gone.
                string q10 = "DELETE FROM htblusers WHERE userid = @p1";
                DB.ExecuteNonQuery(q10, DB.NewDBParameter("@p1", filluserid));

                // Resets luceneadded on all history rows of any ticket where the target is now the
                // sender, a related user, or a note author. This also covers rows that were not
                // moved by the updates above.
                string q11 = "UPDATE htblhistory SET luceneadded = 0 WHERE htblhistory.ticketid in (SELECT ticketid FROM htblticket WHERE fromuserid = @p1) OR \r\n" +
                                    "                                    htblhistory.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1) OR \r\n" +
                                    "                                    htblhistory.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @p1)";
                DB.ExecuteNonQuery(q11, DB.NewDBParameter("@p1", ids[0]));

                //restore email
                if (un1 != "")
                {
                    string upn1 = "UPDATE htblusers SET email = @p1 WHERE userid = @p2";
                    // Copies the saved email onto the surviving user. It is skipped when the
                    // target already had one, because un1 then stays "".
                    DB.ExecuteNonQuery(upn1, DB.NewDBParameter("@p1", un1), DB.NewDBParameter("@p2", ids[0]));
                }

                ConfigLog.Write((int)ChangeType.updated, "Merged user '" + currentuser + "' with AD user '" + newuser + "'. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                // This is an exact type comparison, so only CustomException itself skips the file
                // log, and a subclass of it is still logged.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                rmsg.Error = true;
                rmsg.Emsg = ex.Message;
            }
            // Runs on success as well. The JSON then carries an Error value that was never set.
            p.Response.Write(rmsg.GetJson());
        }

        /// <summary>
        /// Moves every ticket, history, note and relation reference from the user in "clientid"
        /// (id) to the user in "id" (fill). The source user row is kept and luceneadded is not
        /// reset. An AssignUser history row is then added for each ticket that id had sent.
        /// </summary>
        private static void CopyUser()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject rmsg = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // Here "clientid" is a single integer, unlike the comma list MergeUser reads from
                // the same key.
                int id = int.Parse(context.Request["clientid"]);

                //get copy user name
                string qgu = "Select name from htblUsers  where userid = @userid";
                object ogu = DB.ExecuteScalar(qgu, DB.NewDBParameter("@userid", id));
                string copyusername = Utils.FixDbNull<string>(ogu);

                int fill = int.Parse(context.Request["id"]);

                //get current user
                string q3 = "Select name from htblUsers  where userid = @userid";
                object o3 = DB.ExecuteScalar(q3, DB.NewDBParameter("@userid", fill));
                string currentname = Utils.FixDbNull<string>(o3);

                // The ticket list must be taken before the update below, because afterwards no
                // ticket has fromuserid = id any more.
                string q = "SELECT ticketid FROM htblticket WHERE fromuserid = @p1";
                DataTable dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", id));

                string q1 = "UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid = @p2";
                DB.ExecuteNonQuery(q1, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                // Existing history rows are rewritten to fill. The AssignUser rows inserted later
                // still store id in userid3 as the previous sender.
                string q2 = "UPDATE htblhistory SET userid = @p1 WHERE userid = @p2";
                DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                string q3u = "UPDATE htblhistory SET userid2 = @p1 WHERE userid2 = @p2";
                DB.ExecuteNonQuery(q3u, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                string q4 = "UPDATE htblhistory SET userid3 = @p1 WHERE userid3 = @p2";
                DB.ExecuteNonQuery(q4, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                string q5 = "UPDATE htblnotes SET userid = @p1 WHERE userid = @p2";
                DB.ExecuteNonQuery(q5, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                string q6 = "UPDATE htblticket SET userid_lastnote = @p1 WHERE userid_lastnote = @p2";
                DB.ExecuteNonQuery(q6, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                string q7 = "UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2";
                DB.ExecuteNonQuery(q7, DB.NewDBParameter("@p1", fill), DB.NewDBParameter("@p2", id));

                // Loops over the saved tickets. For each one it writes a history row with the
                // acting user as userid, fill as userid2 and id as userid3.
                foreach (DataRow row in dt.Rows)
                {
                    string q8 = "SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid \r\n" +
                                    "                                    FROM htblticket \r\n" +
                                    "                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid \r\n" +
                                    "                                    WHERE htblticket.ticketid = @ticketid";
                    // The inner join on htblticketteam gives one row per team link. A ticket with
                    // two team rows gets two history rows, and one with no team row gets none.
                    DataTable tickets = DB.ExecuteDataset(q8, DB.NewDBParameter("@ticketid", row["ticketid"]));
                    foreach (DataRow ticketRow in tickets.Rows)
                    {
                        string q9 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, userid3) VALUES (@userid, @ticketid, @typeid, \r\n" +
                                        "                                    @ticketstate, @tickettypeid, @priority, @teamid, @agentid, @fromuserid, @userid3)";
                        DB.ExecuteNonQuery(q9, DB.NewDBParameter("@userid", User.Current().UserID),
                                                DB.NewDBParameter("@ticketid", row["ticketid"]),
                                                DB.NewDBParameter("@typeid", (int)Enums.HistoryType.AssignUser),
                                                DB.NewDBParameter("@ticketstate", ticketRow["ticketstateid"]),
                                                DB.NewDBParameter("@tickettypeid", ticketRow["tickettypeid"]),
                                                DB.NewDBParameter("@priority", ticketRow["priority"]),
                                                DB.NewDBParameter("@teamid", ticketRow["teamid"]),
                                                DB.NewDBParameter("@agentid", ticketRow["agentid"]),
                                                DB.NewDBParameter("@fromuserid", fill),
                                                DB.NewDBParameter("@userid3", id));
                    }
                }

                ConfigLog.Write((int)ChangeType.updated, "Copied user information from user '" + copyusername + "' to user '" + currentname + "'. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                rmsg.Error = true;
                rmsg.Emsg = ex.Message;

                // On failure only, the request's "id" value is returned in AddedRows next to the
                // error text.
                rmsg.AddedRows.Add(new string[] { context.Request["id"] });
            }
            // Clears anything already buffered in the response, so the JSON is the only output of
            // this call.
            p.Response.Clear();
            p.Response.Write(rmsg.GetJson());
        }

        /// <summary>
        /// Builds "helpdesk/icons/" plus the icon column of the ticket's type. Any exception,
        /// including a ticket with no row (Rows[0] throws), returns "images/layout.png". A NULL
        /// icon concatenates as empty and yields "helpdesk/icons/".
        /// </summary>
        public static string GetTicketTypeIcon(int id)
        {
            try
            {
                string query = "SELECT icon FROM htbltickettypes INNER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE htblticket.ticketid = @p1";
                string icon = "helpdesk/icons/" + DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", id)).Rows[0][0];

                return icon;
            }
            catch
            {
                return "images/layout.png";
            }
        }

        /// <summary>
        /// Subscribes the current agent to each ticket in the '|'-separated "ticks" list with
        /// subscription type 1. Each ticket gets one of three outcomes: a new subscription with a
        /// history row, a type change with a history row, or no change. Permission and edit rights
        /// are all checked before any ticket is written.
        /// </summary>
        private static void SubscribeToTickets()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject rmsg = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // AgentID is turned into text and parsed back to an int. A value whose text is not
                // an integer throws, and that is caught below.
                int agentID = int.Parse(User.Current().AgentID.ToString());
                // Used both as the subscription [type] stored in htblticketsubscribers and as the
                // [type] of the history row.
                const int ticketType = 1;                
                int histid = 0;
                // There is no RemoveEmptyEntries here, so "5|9|" gives a trailing "". The
                // int.Parse in the rights loop then throws before anything is written.
                string[] tickets = context.Request["ticks"].Split('|');

                // The role check runs before any ticket is looked at, so an agent without
                // AlterSubscribers never reaches the edit-rights loop.
                if (!User.Current().IsInRole(Enums.Permission.AlterSubscribers))
                {
                    throw new CustomException("You have no permission to alter subscribers.");
                }

                //Check edit rights
                StringBuilder sb = new StringBuilder();
                bool hasRights = true;
                // Collects every ticket that fails instead of stopping at the first. If tickets 5
                // and 9 fail, the message becomes "You have no edit rights to ticket: #5, #9" once
                // TrimEnd strips the trailing ", ".
                foreach (string s in tickets)
                {
                    int tid = int.Parse(s);
                    if (!GARTATRO.Controllers.TicketController.HasEditRights(tid))
                    {
                        sb.Append("#" + tid + ", ");
                        hasRights = false;
                    }
                }
                if (!hasRights)
                {
                    throw new CustomException("You have no edit rights to ticket: " + sb.ToString().TrimEnd(new char[] { ',', ' ' }));
                }

                foreach (string id in tickets)
                {
                    // Reset for each ticket. Otherwise a history id from an earlier ticket would
                    // trigger the histid update and cache clear for a ticket whose subscription
                    // did not change.
                    histid = 0;
                    string q = "SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";
                    DataTable dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", agentID));

                    // No subscription row means this agent is not subscribed yet, so one is
                    // inserted. An existing row of the same type falls through both branches and
                    // leaves histid at 0.
                    if (dt.Rows.Count == 0)
                    {
                        string q1 = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                        DB.ExecuteNonQuery(q1, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", agentID), DB.NewDBParameter("@p3", ticketType));

                        string q2 = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                        htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        // TOP 1 picks one team row when a ticket has several. A ticket with no
                        // team row leaves dt1 empty, and Rows[0] throws after the subscription
                        // insert has already run.
                        DataTable dt1 = DB.ExecuteDataset(q2, DB.NewDBParameter("@p1", id));

                        string q3 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                        // The new history row records the acting user, AddSubscriber, a snapshot
                        // of the ticket's state, type, priority, team and agent, and the
                        // subscribed agent in agentid2. ExecuteInsert returns the new row's id
                        // through histid.
                        DB.ExecuteInsert(q3, out histid, DB.NewDBParameter("@p1", User.Current().UserID),
                                                          DB.NewDBParameter("@p2", id),
                                                          DB.NewDBParameter("@p3", (int)Enums.HistoryType.AddSubscriber),
                                                          DB.NewDBParameter("@p4", dt1.Rows[0]["ticketstateid"]),
                                                          DB.NewDBParameter("@p5", dt1.Rows[0]["tickettypeid"]),
                                                          DB.NewDBParameter("@p6", dt1.Rows[0]["priority"]),
                                                          DB.NewDBParameter("@p7", dt1.Rows[0]["teamid"]),
                                                          DB.NewDBParameter("@p8", dt1.Rows[0]["agentid"]),
                                                          DB.NewDBParameter("@p9", dt1.Rows[0]["fromuserid"]),
                                                          DB.NewDBParameter("@p10", agentID),
                                                          DB.NewDBParameter("@p11", ticketType));
                    }
                    else if (ticketType != int.Parse(dt.Rows[0]["type"].ToString()))
                    {
                        // Only the first matching subscription row is updated, located by its
                        // subscriberid.
                        string qType = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                        DB.ExecuteNonQuery(qType, DB.NewDBParameter("@p1", ticketType), DB.NewDBParameter("@p2", dt.Rows[0]["subscriberid"]));

                        string q2 = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                        htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        DataTable dt1 = DB.ExecuteDataset(q2, DB.NewDBParameter("@p1", dt.Rows[0]["ticketid"]));

                        string qHist = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                        DB.ExecuteInsert(qHist, out histid, DB.NewDBParameter("@p1", User.Current().UserID),
                                                            DB.NewDBParameter("@p2", dt.Rows[0]["ticketid"]),
                                                            DB.NewDBParameter("@p3", (int)Enums.HistoryType.AddSubscriber),
                                                            DB.NewDBParameter("@p4", dt1.Rows[0]["ticketstateid"]),
                                                            DB.NewDBParameter("@p5", dt1.Rows[0]["tickettypeid"]),
                                                            DB.NewDBParameter("@p6", dt1.Rows[0]["priority"]),
                                                            DB.NewDBParameter("@p7", dt1.Rows[0]["teamid"]),
                                                            DB.NewDBParameter("@p8", dt1.Rows[0]["agentid"]),
                                                            DB.NewDBParameter("@p9", dt1.Rows[0]["fromuserid"]),
                                                            DB.NewDBParameter("@p10", agentID),
                                                            DB.NewDBParameter("@p11", ticketType));
                    }

                    /********************/
                    /* Update last mode */
                    /********************/
                    if (histid != 0)
                    {
                        // Points the ticket's histid at the history row just written. Only the
                        // current user's cached notification for this ticket is removed, under
                        // that user's cache lock.
                        string qLm = "UPDATE htblticket SET histid = @p1 WHERE ticketid = @tid";
                        DB.ExecuteNonQuery(qLm, DB.NewDBParameter("@p1", histid), DB.NewDBParameter("@tid", id));

                        var cache = User.Current().Cache;
                        lock (User.Current().Cache_lock)
                        {
                            cache.RemoveNotificationByTicketid(int.Parse(id));
                        }
                    }

                    // Runs for every ticket in the list, including those whose subscription was
                    // already of this type.
                    string up = "UPDATE htblticket SET updated = GETDATE() WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(up, DB.NewDBParameter("@tid", id));
                }
            }
            catch (Exception ex)
            {
                // Unlike MergeUser and CopyUser, this logs every exception, including the
                // CustomException thrown for missing rights.
                ErrorLogging.LogToFile(ex, "");
                rmsg.Error = true;
                rmsg.Emsg = ex.Message;
            }
            p.Response.Write(rmsg.GetJson());
        }

        /// <summary>
        /// Deletes each ticket in the '|'-separated "ids" list. For each one it logs the deletion
        /// and removes that ticket's notifications from every cached web user. After the loop, all
        /// listed tickets are removed from the search index in one call.
        /// </summary>
        private static void DeleteTickets()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject rmsg = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                string ticketids = context.Request["ids"];
                // RemoveEmptyEntries drops blanks, so "4||7|" deletes tickets 4 and 7 only.
                string[] tickets = ticketids.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string ticks in tickets)
                {
                    string title = "";

                    //get title (for log)
                    string qq = "SELECT subject FROM htblticket WHERE ticketid = @ticketid";
                    // The subject is read before the delete because the log entry needs it and the
                    // row will be gone afterwards.
                    object o = DB.ExecuteScalar(qq, DB.NewDBParameter("@ticketid", ticks));
                    title = o.ToString();

                    //DELETE
                    string q = "DELETE FROM htblticket WHERE ticketid = @p1";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", ticks));

                    //LOG
                    ConfigLog.Write((int)ChangeType.deleted, "Deleted ticket #" + ticks + ": " + title + ".", ticks, User.Current());

                    //update cache for all users
                    var users = (Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers);
                    // Walks every WebUser in the shared WebUsers cache. Each user's notification
                    // cache is changed only while holding that user's Cache_lock.
                    foreach (WebUser wu in users.Values)
                    {
                        lock (wu.Cache_lock)
                        {
                            // int.Parse here needs a numeric id. The SQL delete above took the raw
                            // string, so it has already run by the time this parse happens.
                            wu.Cache.RemoveNotificationByTicketid(int.Parse(ticks));
                            wu.Cache.RemoveUnassignedNotification(int.Parse(ticks));
                        }
                    }
                }

                // Runs once, after the loop. If an exception stops the loop partway, this call is
                // skipped for all tickets, including those already deleted.
                TicketSearch.RemoveTicketsFromIndex(tickets);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                rmsg.Error = true;
                rmsg.Emsg = ex.Message;
            }
            p.Response.Write(rmsg.GetJson());
        }

        /// <summary>
        /// Sets or clears the time worked recorded on note "nid" of ticket "id". Each path writes a
        /// history row; only the setting path also moves the ticket's histid and updated time. The
        /// setting path returns an HTML fragment for the note, and the clearing path returns an
        /// empty string.
        /// </summary>
        private static void SetTimeWorked()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject rmsg = new GARTATRO.WS.Exclude.JsReturnObject();
            // Assigned only in the setting branch, which is the only place it is read.
            string timeworked;

            try
            {
                int noteid = int.Parse(context.Request["nid"]);
                int ticketid = int.Parse(context.Request["id"]);

                // Only the exact value "remove1" clears. Any other value, including a missing
                // parameter, takes the setting branch.
                if (context.Request["remove"]!=null && context.Request["remove"]=="remove1")
                {
                    //remove it
                    string q;
                    // Clears timeworked and timeworkeduserid to NULL but still stamps
                    // timeworkeddate with the database's current time.
                    q = "UPDATE htblnotes SET timeworked = @p1, timeworkeduserid = @p3, timeworkeddate = GETDATE() WHERE noteid = @p2";
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", DBNull.Value), DB.NewDBParameter("@p2", noteid), DB.NewDBParameter("@p3", DBNull.Value));

                    string q1 = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid, GETDATE() AS datenow FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    DataTable dt = DB.ExecuteDataset(q1, DB.NewDBParameter("@p1", ticketid));

                    int histid2 = 0;
                    
                    // The status column is fixed at 1 in both branches. The removal row carries an
                    // empty action text.
                    string q2 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, noteid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)";
                    DB.ExecuteInsert(q2, out histid2, DB.NewDBParameter("@p1", User.Current().UserID),
                                                        DB.NewDBParameter("@p2", ticketid),
                                                        DB.NewDBParameter("@p3", (int)Enums.HistoryType.NoteWorkedOnRemoved),
                                                        DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]),
                                                        DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]),
                                                        DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                                        DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]),
                                                        DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]),
                                                        DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]),
                                                        DB.NewDBParameter("@p10", ""),
                                                        DB.NewDBParameter("@p11", noteid));

                    // The empty fragment is added in place of the "Worked on" HTML, so the caller
                    // can drop the text shown for the note.
                    rmsg.AddedRows.Add(new string[]{""});
                }
                else
                {
                    // Each part must parse as an integer. A missing parameter or text such as
                    // "1.5" throws, and nothing is written.
                    int days = int.Parse(context.Request["days"]);
                    int hours = int.Parse(context.Request["hours"]);
                    int minutes = int.Parse(context.Request["minutes"]);

                    timeworked = "";
                    // Only non-zero parts are added, each followed by "&nbsp;". With days=1,
                    // hours=0, minutes=30 and untranslated words, the result is
                    // "1&nbsp;days&nbsp;30&nbsp;minutes&nbsp;". When all three are zero it stays
                    // "".
                    if (days!=0) timeworked = timeworked + days + "&nbsp;" + Tr.Do("days") + "&nbsp;";
                    if (hours!=0) timeworked = timeworked + hours + "&nbsp;" + Tr.Do("hours") + "&nbsp;";
                    if (minutes!=0) timeworked = timeworked + minutes + "&nbsp;" + Tr.Do("minutes") + "&nbsp;";

                    string q;
                    q = "UPDATE htblnotes SET timeworked = @p1, timeworkeduserid = @p3, timeworkeddate = GETDATE() WHERE noteid = @p2";
                    // Stored as total minutes. With days=1, hours=0, minutes=30 that is 1*24*60 +
                    // 0*60 + 30 = 1470.
                    DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", days*24*60 + hours*60 + minutes), DB.NewDBParameter("@p2", noteid), DB.NewDBParameter("@p3", User.Current().UserID));

                    string q1 = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid, GETDATE() AS datenow FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    // datenow comes from the database clock in the same query, so the displayed
                    // timestamp matches the server time used in the updates.
                    DataTable dt = DB.ExecuteDataset(q1, DB.NewDBParameter("@p1", ticketid));

                    int histid = 0;
                    // The history row stores the formatted text in action, so it shows the
                    // translated wording that applied when it was recorded.
                    string q2 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status, noteid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11)";
                    DB.ExecuteInsert(q2, out histid, DB.NewDBParameter("@p1", User.Current().UserID),
                                                        DB.NewDBParameter("@p2", ticketid),
                                                        DB.NewDBParameter("@p3", (int)Enums.HistoryType.NoteWorkedOn),
                                                        DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]),
                                                        DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]),
                                                        DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                                        DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]),
                                                        DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]),
                                                        DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]),
                                                        DB.NewDBParameter("@p10", timeworked),
                                                        DB.NewDBParameter("@p11", noteid));

                    // Points the ticket at the new history row and marks it updated.
                    string up = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(up, DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid));

                    // The fragment shows the formatted time, the acting user's display name, and
                    // datenow formatted with that user's DateFormatTime.
                    rmsg.AddedRows.Add(new string[] { "<b>&nbsp;" + Tr.Do("Worked on") + ":&nbsp;</b><span>" + timeworked + "</span><span style=\"color: #888;\">(" + User.Current().Displayname + "&nbsp;-&nbsp;" + ((DateTime)dt.Rows[0]["datenow"]).ToString(User.Current().DateFormatTime) + ")</span>" });
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and its message returned. Updates already made before
                // the failure are left in place.
                ErrorLogging.LogToFile(ex, "");
                rmsg.Error = true;
                rmsg.Emsg = ex.Message;
            }
            p.Response.Write(rmsg.GetJson());
        }
    }
}
