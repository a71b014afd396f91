/*
 * Handles helpdesk requests that close a ticket, mark a ticket as spam, or move several tickets to
 * a new state. Each handler reads its input from the current HTTP request and writes a JSON
 * JsReturnObject back to the response. Each checks rights first (HasStateRights or
 * TicketController.HasEditRights), then updates htblticket, inserts an htblhistory row and stores
 * that row's id back in htblticket.histid. Finally it drops the ticket from the session's
 * open-ticket list and the user's notification cache, under the locks in
 * Session["lock_opentickets"] and User.Current().Cache_lock. Exceptions are logged and returned as
 * Error/Emsg rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.Script.Serialization;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Decides whether the current user may change a ticket's state by combining the hdsetup
        /// "clientclose" flag, the AlterOtherAgentsStates role, ticket edit rights and ticket
        /// ownership. With clientclose on, a holder of that role passes at once. With it off, edit
        /// rights are required before anything else. Otherwise the user passes if they created the
        /// ticket (only with clientclose on), or if the ticket is unassigned or assigned to them.
        /// </summary>
        private static bool HasStateRights(int ticketid)
        {
            DataRow s = ((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0];
            bool clientclose;
            // A missing or unparsable clientclose value leaves the flag false, so the stricter
            // edit-rights path applies.
            bool.TryParse(s["clientclose"].ToString(), out clientclose);
            bool alterOthers = User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates);
            if (clientclose && alterOthers) return true;
            if (!clientclose && !TicketController.HasEditRights(ticketid)) return false;
            if (alterOthers) return true;
            DataTable dt = DB.ExecuteDataset("SELECT agentid, fromuserid FROM htblticket WHERE ticketid=@p1", DB.NewDBParameter("@p1", ticketid));
            // A ticket id with no row is allowed through; CloseTicket then skips its database
            // updates because its own lookup also finds no row.
            if (dt.Rows.Count == 0) return true;
            string ticketagent = dt.Rows[0]["agentid"].ToString();
            // With clientclose on, the ticket's creator may change its state even when another
            // agent holds it.
            if (clientclose && dt.Rows[0]["fromuserid"].ToString() == User.Current().UserID.ToString()) return true;
            // A NULL agentid reads as "" through ToString, so an unassigned ticket is open to any
            // caller; otherwise the stored agentid must equal the caller's AgentID as text, e.g.
            // "7" == "7".
            return ticketagent == "" || ticketagent == User.Current().AgentID.ToString();
        }

        /// <summary>
        /// Closes the ticket given by the request's "id" and adds a note with the "reason" text
        /// after the bold "Ticket closed" prefix. The steps run in order: assign an unassigned
        /// ticket to the calling agent, set state 1, log history, add the closing note, clear
        /// notifications, point htblticket.histid at the new history row, then remove the ticket
        /// from the session's open list.
        /// </summary>
        private static void CloseTicket()
        {
            int ticketid;
            DataTable dt;
            JsReturnObject j = new JsReturnObject();
            OrderedDictionary od;
            HttpContext ctx = HttpContext.Current;
            try
            {
                // A missing or non-numeric id throws here and comes back as an error in the JSON.
                ticketid = Int32.Parse(ctx.Request["id"]);
                string reason = ctx.Request["reason"];

                // Uses HasStateRights rather than plain edit rights, so the clientclose and
                // ownership rules apply.
                if (!HasStateRights(ticketid)) throw new CustomException("You have no edit rights to ticket: #" + ticketid);

                //JUST IN CASE workflow didnt take care of the agentid
                dt = DB.ExecuteDataset("SELECT agentid FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                // If the ticket does not exist, no database changes are made, but the session
                // open-ticket entry is still removed below.
                if (dt.Rows.Count != 0)
                {
                    if (User.Current().IsAgent())
                    {
                        // Both an empty (NULL) and a "0" agentid count as unassigned.
                        if (dt.Rows[0]["agentid"].ToString() == "" || dt.Rows[0]["agentid"].ToString() == "0")
                        {
                            DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2", DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", ticketid));

                            // Re-read after the assignment so the history row carries the new
                            // agentid; the INNER JOIN needs at least one htblticketteam row or
                            // Rows[0] throws.
                            dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                            int historyId;
                            // A type 5 history row is logged right after the assignment, with the
                            // calling agent in both agentid and agentid2.
                            DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)",
                                out historyId,
                                DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", 5), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", User.Current().AgentID));
                        }
                    }

                    DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = 1, updated = GETDATE() WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));

                    // Read after the state update, so ticketstateid is the new value 1. The join
                    // with htblnotes requires at least one existing note; ordered by note date, it
                    // picks the latest noteid, which is the last note before the closing note
                    // added below.
                    dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid, htblnotes.noteid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblnotes ON
                                                    htblnotes.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1 ORDER BY htblnotes.date DESC", DB.NewDBParameter("@p1", ticketid));
                    int histid;
                    DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p11)",
                        out histid,
                        DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", 1), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p11", dt.Rows[0]["noteid"]));
                    //EmailMessageID
                    dt = DB.ExecuteDataset("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC", DB.NewDBParameter("@p1", ticketid));
                    // Copies the newest non-null emailmessageid on the ticket onto the close note;
                    // with no such note an empty string is stored. notetype 2 and servicechange 1
                    // match the close note written in ChangeStates.
                    DB.ExecuteNonQuery("INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)",
                        DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", "<b>Ticket closed</b>" + reason),
                        DB.NewDBParameter("@p4", 2), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", dt.Rows.Count > 0 ? dt.Rows[0][0] : ""));

                    //DELETE NOTIFICATIONS
                    DB.ExecuteNonQuery("DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)", DB.NewDBParameter("@tid", ticketid));

                    // histid is set to the type 1 history row created above, not to the assignment
                    // row.
                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid));

                    JsHelpdeskCache c = User.Current().Cache;
                    // The user's cache is reached from that user's requests, so removal is done
                    // under Cache_lock.
                    lock (User.Current().Cache_lock)
                    {
                        c.RemoveNotificationByTicketid(ticketid);
                    }
                }
                // opentickets is keyed by int ticket ids; after the removal the same dictionary is
                // written back into session state.
                lock (ctx.Session["lock_opentickets"])
                {
                    if (((OrderedDictionary)ctx.Session["opentickets"]).Contains(ticketid))
                    {
                        od = (OrderedDictionary)ctx.Session["opentickets"];
                        od.Remove(ticketid);
                        ctx.Session["opentickets"] = od;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and sent back as Error/Emsg; the response is written either
                // way.
                ErrorLogging.LogToFile(ex, "");
                j.Error = true;
                j.Emsg = ex.Message;
            }
            // The JSON goes out through the Page handler's Response, so this needs a Page as the
            // current handler.
            Page p = (Page)HttpContext.Current.Handler;
            p.Response.Write(j.GetJson());
        }

        /// <summary>
        /// Marks the ticket given by the request's "tid" as spam, checking edit rights only, not
        /// HasStateRights. It logs a type 20 history row with the calling agent and points
        /// htblticket.histid at it. It then drops the ticket from the session's open tabs and open
        /// tickets, and from both notification lists in the user's cache.
        /// </summary>
        private static void DeclareSpam()
        {
            int ticketid;
            JsReturnObject j = new JsReturnObject();
            HttpContext ctx = HttpContext.Current;
            try
            {
                ticketid = Int32.Parse(ctx.Request["tid"]);

                if (!TicketController.HasEditRights(ticketid)) throw new CustomException("You have no edit rights to ticket: #" + ticketid);

                // Spam and state are set in the same update, so a spam ticket is also in state 1.
                DB.ExecuteDataset("UPDATE htblticket SET spam = 1, ticketstateid = 1, updated = GETDATE() WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));

                // Read after the update, so the history row records state 1; a ticket with no team
                // row makes Rows[0] throw after the update has already run.
                DataTable dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                int histid;
                DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                    out histid,
                    DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", 20), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]));

                // opentabs is a Dictionary keyed by int ticket id, separate from the opentickets
                // OrderedDictionary cleared below; both are cleared so the ticket leaves each
                // per-session list.
                Dictionary<int, string> tabs = (Dictionary<int, string>)ctx.Session["opentabs"];
                if (tabs.ContainsKey(ticketid))
                {
                    tabs.Remove(ticketid);
                }

                // histid now points at the type 20 spam history row.
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid));

                lock (ctx.Session["lock_opentickets"])
                {
                    if (((OrderedDictionary)ctx.Session["opentickets"]).Contains(ticketid))
                    {
                        OrderedDictionary od = (OrderedDictionary)ctx.Session["opentickets"];
                        od.Remove(ticketid);
                        ctx.Session["opentickets"] = od;
                    }
                }

                JsHelpdeskCache c = User.Current().Cache;
                lock (User.Current().Cache_lock)
                {
                    c.RemoveNotificationByTicketid(ticketid);
                    // Unlike CloseTicket, spam also removes the ticket from the unassigned
                    // notifications.
                    c.RemoveUnassignedNotification(ticketid);
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                j.Error = true;
                j.Emsg = ex.Message;
            }
            Page p = (Page)HttpContext.Current.Handler;
            p.Response.Write(j.GetJson());
        }

        /// <summary>
        /// Moves every ticket in the request's "Change" JSON to the state in "state". All rights
        /// are checked first, so one refused ticket stops the whole batch before anything changes.
        /// For state 1 it also assigns unassigned tickets to the calling agent, writes a close note
        /// and clears notifications, while leaving state 1 extends the SLA deadlines by the time
        /// spent there. Each ticket gets a type 1 history row and an updated histid, and the
        /// response carries the new state's name and style.
        /// </summary>
        private static void ChangeStates()
        {
            HttpContext ctx = HttpContext.Current;
            JsReturnObject j = new JsReturnObject();

            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();
                // Only the keys, ticket ids as strings, are used; the values are ignored.
                Dictionary<string, string> dictTickets = jss.Deserialize<Dictionary<string, string>>(ctx.Request["Change"]);
                int state = int.Parse(ctx.Request["state"]);

                StringBuilder ts = new StringBuilder();
                bool noRights = true;
                var s = ((System.Data.DataTable)ctx.Application["hdsetup"]).Rows[0];
                bool clientclose;
                bool.TryParse(s["clientclose"].ToString(), out clientclose);

                // With clientclose on and the AlterOtherAgentsStates role, no per-ticket checks
                // run at all.
                if (clientclose && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates))
                {
                    //Make ticket id checks below NOT get triggered if the setting clientclose is true, and the agent is admin
                }
                else
                {
                    foreach (KeyValuePair<string, string> kvp in dictTickets)
                    {
                        int ticketid = Int32.Parse(kvp.Key); //ticketid is key
                        // With clientclose off, missing edit rights reject the ticket; with it on,
                        // edit rights are not checked and only the ownership test below applies.
                        if (!clientclose && !TicketController.HasEditRights(ticketid)) { ts.Append("#" + ticketid + ", "); noRights = false; }
                        else if (!User.Current().IsInRole(GARTATRO.Enums.Permission.AlterOtherAgentsStates))
                        {
                            //cehcking if awent holds the agentid for the ticket 
                            DataTable dtagentid = DB.ExecuteDataset("SELECT agentid, fromuserid FROM htblticket WHERE ticketid=@p1", DB.NewDBParameter("@p1", ticketid));
                            var ticketagent = dtagentid.Rows[0]["agentid"].ToString();
                            var tfromuser = dtagentid.Rows[0]["fromuserid"].ToString();

                            //resolve ticket can be closed, regardless of new agent id was set
                            if ((tfromuser != User.Current().UserID.ToString() || !clientclose))
                            {   
                                // An empty (NULL) agentid passes as unassigned; any other agent id
                                // refuses the ticket.
                                if ((ticketagent != "" && ticketagent != User.Current().AgentID.ToString()))
                                {
                                    ts.Append("#" + ticketid + ", ");
                                    noRights = false;
                                }
                            }
                        }

                    }
                }
                
                
                // noRights turns false once any ticket is refused; ts then holds e.g. "#12, #15, "
                // and TrimEnd strips the trailing comma and space to give "#12, #15".
                if (!noRights) throw new CustomException("You have no edit rights to ticket: " + ts.ToString().TrimEnd(',', ' '));

                foreach (KeyValuePair<string, string> kvp in dictTickets)
                {
                    // When an agent closes tickets, each one whose agentid is empty or "0" is
                    // first assigned to that agent, as in CloseTicket.
                    if (state == 1 && User.Current().IsAgent())
                    {
                        DataTable dt;
                        dt = DB.ExecuteDataset("SELECT agentid FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", kvp.Key));
                        if (dt.Rows[0]["agentid"].ToString() == "" || dt.Rows[0]["agentid"].ToString() == "0")
                        {
                            DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2", DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", kvp.Key));
                            dt = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", kvp.Key));
                            // Type 5 history row; here agentid2 gets the agentid read back after
                            // the update.
                            DB.ExecuteNonQuery(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)",
                                DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", kvp.Key), DB.NewDBParameter("@p3", 5), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", dt.Rows[0]["agentid"]));
                        }
                    }

                    if (state == 1)
                    {
                        DataTable dt;

                        // Same close-note handling as CloseTicket: the latest non-null
                        // emailmessageid or an empty string, with "reason" appended after the bold
                        // prefix.
                        dt = DB.ExecuteDataset("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC", DB.NewDBParameter("@p1", kvp.Key));

                        DB.ExecuteNonQuery("INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)",
                                DB.NewDBParameter("@p1", kvp.Key), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", "<b>Ticket closed</b>" + ctx.Request["reason"]),
                                DB.NewDBParameter("@p4", 2), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", dt.Rows.Count > 0 ? dt.Rows[0][0] : ""));

                        //DELETE NOTIFICATIONS
                        DB.ExecuteNonQuery("DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)", DB.NewDBParameter("@tid", kvp.Key));
                    }

                    // Read before the state update below, so ticketstateid here is the state the
                    // ticket is leaving.
                    DataTable current = DB.ExecuteDataset("SELECT ticketstateid, slainitial, slaresolved, resolvecalc, slabusiness FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", kvp.Key));
                    // Reopening a state 1 ticket pushes an SLA deadline forward, but only when at
                    // least one SLA date is set.
                    if (current.Rows[0]["ticketstateid"].ToString() == "1" && state != 1)
                    {
                        if (current.Rows[0]["slainitial"].ToString() != "" || current.Rows[0]["slaresolved"].ToString() != "")
                        {
                            // Any failure in this adjustment, such as no matching history row, a
                            // NULL deadline or an unparsable resolvecalc, is swallowed and the
                            // state change still goes ahead.
                            try
                            {
                                // The latest history row putting the ticket into state 1 (types
                                // 30, 1 or 50) marks when it entered that state. datenow comes
                                // from the database clock, so both times share one source.
                                // Example: entered at 10:00, now 14:00, so toadd is 4 hours.
                                DataRow hist = DB.ExecuteDataset("SELECT TOP 1 date, GETDATE() AS datenow FROM htblhistory WHERE ticketid = @p1 AND (typeid = 30 OR typeid = 1 OR typeid = 50) AND ticketstateid = 1 ORDER BY date DESC", DB.NewDBParameter("@p1", kvp.Key)).Rows[0];
                                TimeSpan toadd = (DateTime)hist["datenow"] - (DateTime)hist["date"];
                                // resolvecalc picks which deadline moves: slaresolved when true,
                                // slainitial otherwise. With toadd of 4 hours, a slaresolved of
                                // 12:00 becomes 16:00.
                                if (Boolean.Parse(current.Rows[0]["resolvecalc"].ToString()))
                                {
                                    DB.ExecuteNonQuery("UPDATE htblticket SET slaresolved = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", ((DateTime)current.Rows[0]["slaresolved"]).Add(toadd)), DB.NewDBParameter("@p2", kvp.Key));
                                }
                                else
                                {
                                    DB.ExecuteNonQuery("UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", ((DateTime)current.Rows[0]["slainitial"]).Add(toadd)), DB.NewDBParameter("@p2", kvp.Key));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // websitechange=1 is set with every state change made here.
                    DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid=@p1, websitechange=1, updated=getdate() WHERE ticketid=@p2", DB.NewDBParameter("@p1", state), DB.NewDBParameter("@p2", kvp.Key));

                    DataTable ticket = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", kvp.Key));
                    int histid = 0;
                    // The history row records the requested state directly and the calling agent
                    // as agentid, regardless of who holds the ticket.
                    DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                        out histid,
                        DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", kvp.Key), DB.NewDBParameter("@p3", 1), DB.NewDBParameter("@p4", state), DB.NewDBParameter("@p5", ticket.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticket.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", ticket.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", ticket.Rows[0]["fromuserid"]));

                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", kvp.Key), DB.NewDBParameter("@p1", histid));

                    // Only tickets moved to state 1 leave the session's open list; other state
                    // changes keep them there.
                    if (state == 1)
                    {
                        lock (ctx.Session["lock_opentickets"])
                        {
                            // kvp.Key is a string, so it is parsed to int to match the int keys of
                            // opentickets; the string form would not be found.
                            if (((OrderedDictionary)ctx.Session["opentickets"]).Contains(Int32.Parse(kvp.Key)))
                            {
                                OrderedDictionary od = (OrderedDictionary)ctx.Session["opentickets"];
                                od.Remove(Int32.Parse(kvp.Key));
                                ctx.Session["opentickets"] = od;
                            }
                        }
                    }

                    JsHelpdeskCache c = User.Current().Cache;

                    lock (User.Current().Cache_lock)
                    {
                        // Notifications are dropped for every ticket in the batch, whatever the
                        // new state.
                        c.RemoveNotificationByTicketid(Int32.Parse(kvp.Key));
                    }
                }

               // AddedRows gets one row for the whole batch: the HTML-encoded translated name of
               // the new state, its style, and the encoded state id, all taken from the request's
               // "state" value.
               List<string[]> al = j.AddedRows;
               al.Add(new string[] { HttpUtility.HtmlEncode(CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, ctx.Request["state"], null)), HelpdeskActions.GetTicketStateStyle(ctx.Request["state"]), HttpUtility.HtmlEncode(ctx.Request["state"]) });
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                j.Emsg = ex.Message;
                j.Error = true;
            }

            // Written straight to ctx.Response, unlike the Page handler path in CloseTicket and
            // DeclareSpam.
            ctx.Response.Write(j.GetJson());
        }
    }

}
