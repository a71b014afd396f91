/*
 * Serves helpdesk requests that change ticket subscribers, flags and customer follow-up dates, or
 * store a new template with its uploaded and inline files, and always ends by writing a
 * JsReturnObject as JSON to the response. Each handler reads its input from the current
 * HttpContext request fields. The ticket handlers check edit rights before writing and then update
 * htblticket or htblticketsubscribers. They insert an htblhistory row copied from the ticket's
 * current state joined with its team, then store that row's id in the ticket's histid. Exceptions
 * raised inside a handler's try block are logged and returned as Error with their message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Management;
using System.IO;
using System.IO.Compression;
using System.Web.UI.WebControls;
using GARTATRO;
using Newtonsoft.Json;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using GARTATRO.Enums;
using System.Web.Script.Serialization;
namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Subscribes each agent in the comma-separated "agentid" field to each ticket whose id is
        /// a key of the JSON dictionary, with subscription type "type"; the dictionary values are
        /// never read. Nothing is written until the AlterSubscribers permission and edit rights on
        /// every ticket have passed. For each ticket and agent pair, it inserts a new subscriber or
        /// changes the type of an existing one, and logs history only when something changed. For
        /// example, two tickets and three agents give six pairs.
        /// </summary>
        private static void JsAddSubscriberTask()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jso = new JsReturnObject();
            try
            {
                // ids
                string[] agentids = context.Request["agentid"].Split(',');
                int ctype = int.Parse(context.Request["type"]);
                // tickets
                Dictionary<string, string> dic = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Ok")]);
                int histid = 0;
                // The permission check comes after parsing, so a malformed "agentid", "type" or
                // JSON value fails with a parse error before the permission message can appear.
                if (!User.Current().IsInRole(Permission.AlterSubscribers)) throw new CustomException("You have no permission to alter subscribers.");
                // check if all tickets have edit rights
                StringBuilder notEditTicketids = new StringBuilder();
                bool hasEditRights = true;
                // All tickets are checked before the write loop, so one ticket without rights
                // rejects the whole request with nothing written. The error lists every failing
                // id, for example "#12, #15".
                foreach (KeyValuePair<string, string> pair in dic)
                {
                    int ticketid = int.Parse(pair.Key);
                    if (!TicketController.HasEditRights(ticketid))
                    {
                        notEditTicketids.Append("#" + ticketid + ", ");
                        hasEditRights = false;
                    }
                }
                if (!hasEditRights) throw new CustomException("You have no edit rights to ticket: " + notEditTicketids.ToString().TrimEnd(',', ' '));
                foreach (KeyValuePair<string, string> pair in dic) // loop through ticketids
                {
                    foreach (string agentid in agentids) // loop through agentids
                    {
                        // Reset for each pair so the histid update below runs only when this pair
                        // inserted a history row, not because of an earlier pair.
                        histid = 0;
                        // Finds whether this agent already subscribes to this ticket. Only the
                        // first matching row is used below.
                        string qry = "SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";
                        DataTable dt = DB.ExecuteDataset(qry, DB.NewDBParameter("@p1", pair.Key),
                            DB.NewDBParameter("@p2", agentid));
                        // No row means a new subscription. An existing row with a different type
                        // gets an update. An existing row with the same type falls through with
                        // histid still 0, so nothing is written for that pair.
                        if (dt.Rows.Count == 0)
                        {
                            // this agent was not a subscriber yet, so add him
                            string qry_ins = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                            DB.ExecuteNonQuery(qry_ins, DB.NewDBParameter("@p1", pair.Key),
                            DB.NewDBParameter("@p2", agentid),
                            DB.NewDBParameter("@p3", ctype));

                            // insert history line (parameter 32: Email subscription changed)
                            string qry_hist = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                            htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                            // The INNER JOIN with htblticketteam means a ticket without a team row
                            // returns no rows. Rows[0] then throws, and the outer catch turns that
                            // into an error response.
                            DataTable dt_tick = DB.ExecuteDataset(qry_hist, DB.NewDBParameter("@p1", pair.Key));
                            string qry2 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                            // The ticket's own agentid goes into agentid, while the subscribed
                            // agent goes into agentid2 and the subscription type into [type].
                            DB.ExecuteInsert(qry2, out histid,
                                    DB.NewDBParameter("@p1", User.Current().UserID),
                                    DB.NewDBParameter("@p2", pair.Key),
                                    DB.NewDBParameter("@p3", 32),
                                    DB.NewDBParameter("@p4", dt_tick.Rows[0]["ticketstateid"]),
                                    DB.NewDBParameter("@p5", dt_tick.Rows[0]["tickettypeid"]),
                                    DB.NewDBParameter("@p6", dt_tick.Rows[0]["priority"]),
                                    DB.NewDBParameter("@p7", dt_tick.Rows[0]["teamid"]),
                                    DB.NewDBParameter("@p8", dt_tick.Rows[0]["agentid"]),
                                    DB.NewDBParameter("@p9", dt_tick.Rows[0]["fromuserid"]),
                                    DB.NewDBParameter("@p10", agentid),
                                    DB.NewDBParameter("@p11", ctype));
                        }
                        else if (ctype != int.Parse(dt.Rows[0]["type"].ToString()))
                        {
                            // this agent was already a subscriber but the type changed
                            string qry_ins = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                            DB.ExecuteNonQuery(qry_ins,
                            DB.NewDBParameter("@p1", ctype),
                            DB.NewDBParameter("@p2", dt.Rows[0]["subscriberid"]));

                            // insert history line (parameter 32: Email subscription changed)
                            string qry_hist = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                            htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                            // Reads the ticket id from the subscriber row. Because of the WHERE
                            // above, it matches pair.Key.
                            DataTable dt_tick = DB.ExecuteDataset(qry_hist, DB.NewDBParameter("@p1", dt.Rows[0]["ticketid"]));
                            string qry2 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                            DB.ExecuteInsert(qry2, out histid,
                                DB.NewDBParameter("@p1", User.Current().UserID),
                                DB.NewDBParameter("@p2", dt.Rows[0]["ticketid"]),
                                DB.NewDBParameter("@p3", 32),
                                DB.NewDBParameter("@p4", dt_tick.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", dt_tick.Rows[0]["tickettypeid"]),
                                DB.NewDBParameter("@p6", dt_tick.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dt_tick.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", dt_tick.Rows[0]["agentid"]),
                                DB.NewDBParameter("@p9", dt_tick.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", agentid),
                                DB.NewDBParameter("@p11", ctype));
                        }
                        // Only a pair that wrote history bumps the ticket's updated time and
                        // points histid at the new history row.
                        if (histid != 0)
                        {
                            string qrytick = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                            DB.ExecuteNonQuery(qrytick, DB.NewDBParameter("@tid", pair.Key),
                                DB.NewDBParameter("@p1", histid));
                        }
                        JsHelpdeskCache cache = User.Current().Cache;
                        // Runs for every pair, changed or not, and takes the user's cache lock so
                        // no other code holding Cache_lock touches the notification list during
                        // the removal.
                        lock (User.Current().Cache_lock) cache.RemoveNotificationByTicketid(int.Parse(pair.Key));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
        /// <summary>
        /// Sets or clears the flag on one ticket ("id") from the "length" value in days, then
        /// records the change in history. With length -3 the ticket is unflagged. Any other value
        /// flags it. A value of zero or more sets the flag date to local midnight today plus that
        /// many days. A negative value stores the fixed date parsed below instead.
        /// </summary>
        private static void JsSetFlag()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int days = int.Parse(context.Request["length"]);
                int ticketid = int.Parse(context.Request["id"]);
                if (!TicketController.HasEditRights(ticketid)) throw new CustomException("You have no edit rights to ticket: #" + ticketid);

                string qry = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2, updated = GETDATE() WHERE ticketid = @p3";
                // Worked cases: length 2 sent at 15:40 gives flagged 1 and a date two days ahead
                // at 00:00. Length -1 gives flagged 1 and the fixed date. Length -3 gives flagged
                // 0 and the fixed date.
                DB.ExecuteNonQuery(qry,
                    DB.NewDBParameter("@p1", days != -3 ? 1 : 0),
                    DB.NewDBParameter("@p3", ticketid),
                    DB.NewDBParameter("@p2",
                        days > -1 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(days) :
                        DateTime.Parse("1900-01-01 00:00:00.000")));

                // insert history line (parameter 10: Flag changed)
                string qry_tick = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                // The history row is built after the update, so it records the ticket state that
                // results from the change. A ticket with no team row has no result row and fails
                // at Rows[0].
                DataTable dt_tick = DB.ExecuteDataset(qry_tick, DB.NewDBParameter("@p1", ticketid));
                int hisid = 0;
                string qry2 = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
                // Unlike the subscriber history, agentid here holds the acting user's AgentID, not
                // the ticket's agent. The action column mirrors the flagged value, and [type]
                // keeps the raw day count, -3 included. The status column is fixed at 1 in the
                // SQL.
                DB.ExecuteInsert(qry2, out hisid,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketid),
                        DB.NewDBParameter("@p3", 10),
                        DB.NewDBParameter("@p4", dt_tick.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", dt_tick.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", dt_tick.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dt_tick.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", dt_tick.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", days != -3 ? 1 : 0),
                        DB.NewDBParameter("@p11", days));
                // Points the ticket at the history row just inserted, so the ticket's histid
                // always refers to the latest flag change.
                string qrytick = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                DB.ExecuteNonQuery(qrytick, DB.NewDBParameter("@tid", ticketid),
                    DB.NewDBParameter("@p1", hisid));
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
        /// <summary>
        /// Sets a customer follow-up on one ticket from "custfol". It shares the flag columns and
        /// history layout with JsSetFlag, but the ticket is always flagged and the action is always
        /// 1. No value of custfol clears the flag.
        /// </summary>
        private static void JsSetCustomerFollowUp()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int days = int.Parse(context.Request["custfol"]);
                int ticketid = int.Parse(context.Request["id"]);
                if (!TicketController.HasEditRights(ticketid)) throw new CustomException("You have no edit rights to ticket: #" + ticketid);

                string qry = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2, updated = GETDATE() WHERE ticketid = @p3";
                // custfol 0 sets the flag date to today at midnight, and 5 to five days later. Any
                // negative value, including -3, stores the fixed date while flagged stays 1.
                DB.ExecuteNonQuery(qry,
                    DB.NewDBParameter("@p1", 1),
                    DB.NewDBParameter("@p3", ticketid),
                    DB.NewDBParameter("@p2",
                        days > -1 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(days) :
                        DateTime.Parse("1900-01-01 00:00:00.000")));

                // insert history line (parameter 10: Flag changed)
                string qry_tick = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                // The history row uses the state read here, so it follows the update above. It
                // needs a matching htblticketteam row or Rows[0] throws.
                DataTable dt_tick = DB.ExecuteDataset(qry_tick, DB.NewDBParameter("@p1", ticketid));
                int hisid = 0;
                string qry2 = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
                // [type] records the requested day count as sent, while action is fixed at 1 to
                // match the flagged value written above.
                DB.ExecuteInsert(qry2, out hisid,
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", ticketid),
                        DB.NewDBParameter("@p3", 10),
                        DB.NewDBParameter("@p4", dt_tick.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", dt_tick.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", dt_tick.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dt_tick.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", User.Current().AgentID),
                        DB.NewDBParameter("@p9", dt_tick.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", 1),
                        DB.NewDBParameter("@p11", days));
                // Refreshes updated and links the ticket to this history row.
                string qrytick = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                DB.ExecuteNonQuery(qrytick, DB.NewDBParameter("@tid", ticketid),
                    DB.NewDBParameter("@p1", hisid));
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
        /// <summary>
        /// Applies the same flag rules as JsSetFlag to every ticket id in the pipe-separated
        /// "ticks" field. On success it echoes the day count back in Emsg.
        /// </summary>
        private static void JsMassFlagTask()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int days = int.Parse(context.Request["length"]);
                // A trailing or doubled separator, as in "4|7|", yields an empty element.
                // int.Parse then throws in the check loop, before any ticket is written.
                string[] ticks = context.Request["ticks"].Split('|');

                // check if all tickets have edit rights
                StringBuilder notEditTicketids = new StringBuilder();
                bool hasEditRights = true;
                // The int.Parse calls here also confirm that every element is numeric before the
                // write loop, which passes the raw strings straight into the queries.
                foreach (string ticketidpost in ticks)
                {
                    int ticketid = int.Parse(ticketidpost);
                    if (!TicketController.HasEditRights(ticketid))
                    {
                        notEditTicketids.Append("#" + ticketid + ", ");
                        hasEditRights = false;
                    }
                }
                // Rejects the whole batch when any ticket lacks edit rights, naming each one, so
                // no ticket is partly updated by this request.
                if (!hasEditRights) throw new CustomException("You have no edit rights to ticket: " + notEditTicketids.ToString().TrimEnd(',', ' '));

                foreach (string ticketidpost in ticks)
                {
                    string qry = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2, updated = GETDATE() WHERE ticketid = @p3";
                    // Same mapping as the single-ticket flag: -3 clears the flag, negative values
                    // store the fixed date, and values of zero or more give midnight today plus
                    // days.
                    DB.ExecuteNonQuery(qry,
                        DB.NewDBParameter("@p1", days != -3 ? 1 : 0),
                        DB.NewDBParameter("@p3", ticketidpost),
                        DB.NewDBParameter("@p2",
                            days > -1 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(days) :
                        DateTime.Parse("1900-01-01 00:00:00.000")));
                    // insert history line (parameter 10: Flag changed)
                    string qry_tick = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    // The history row reflects the state just written. A ticket with no team row
                    // stops the loop at Rows[0], and tickets after it are not processed.
                    DataTable dt_tick = DB.ExecuteDataset(qry_tick, DB.NewDBParameter("@p1", ticketidpost));
                    int histid = 0;
                    string qry2 = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
                    DB.ExecuteInsert(qry2, out histid,
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", ticketidpost),
                            DB.NewDBParameter("@p3", 10),
                            DB.NewDBParameter("@p4", dt_tick.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dt_tick.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dt_tick.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dt_tick.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", User.Current().AgentID),
                            DB.NewDBParameter("@p9", dt_tick.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", days != -3 ? 1 : 0),
                            DB.NewDBParameter("@p11", days));
                    string qrytick = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(qrytick, DB.NewDBParameter("@tid", ticketidpost),
                    DB.NewDBParameter("@p1", histid));
                }
                // Emsg carries the day count on success, so a caller can read which length was
                // applied. On failure the catch replaces it with the error text.
                jso.Emsg = days.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
        /// <summary>
        /// Applies the customer follow-up rules of JsSetCustomerFollowUp to every ticket id that is
        /// a key of the JSON dictionary. The flag is always set, and custfol is echoed back in Emsg
        /// on success.
        /// </summary>
        private static void JsMassCustomerFollowUpTask()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int custfol = int.Parse(context.Request["custfol"]);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Only the keys are used, as ticket ids. The values are ignored, and a malformed
                // JSON body throws before any rights check.
                Dictionary<string, string> tickets = serializer.Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Ok")]);
                // check if all tickets have edit rights
                StringBuilder notEditTicketids = new StringBuilder();
                bool hasEditRights = true;
                // Every key must parse as an integer and pass the edit-rights check before any
                // update, so a bad id or a missing right blocks the whole batch.
                foreach (KeyValuePair<string, string> pair in tickets)
                {
                    int ticketid = int.Parse(pair.Key);
                    if (!TicketController.HasEditRights(ticketid))
                    {
                        notEditTicketids.Append("#" + ticketid + ", ");
                        hasEditRights = false;
                    }
                }
                if (!hasEditRights) throw new CustomException("You have no edit rights to ticket: " + notEditTicketids.ToString().TrimEnd(',', ' '));
                foreach (KeyValuePair<string, string> pair in tickets)
                {
                    string qry = "UPDATE htblticket SET flagged = @p1, flaggeddate = @p2, updated = GETDATE() WHERE ticketid = @p3";
                    // flagged is always 1 here. custfol of zero or more counts days from today's
                    // midnight, and a negative value stores the fixed date.
                    DB.ExecuteNonQuery(qry,
                        DB.NewDBParameter("@p1", 1),
                        DB.NewDBParameter("@p3", pair.Key),
                        DB.NewDBParameter("@p2",
                            custfol > -1 ? new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(custfol) :
                        DateTime.Parse("1900-01-01 00:00:00.000")));
                    // insert history line (parameter 10: Flag changed)
                    string qry_tick = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    // Read after the update for each ticket, so each history row records that
                    // ticket's own current state and team.
                    DataTable dt_tick = DB.ExecuteDataset(qry_tick, DB.NewDBParameter("@p1", pair.Key));
                    int histid = 0;
                    string qry2 = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
                    // action is fixed at 1 and [type] keeps custfol as sent, matching the
                    // single-ticket follow-up history.
                    DB.ExecuteInsert(qry2, out histid,
                            DB.NewDBParameter("@p1", User.Current().UserID),
                            DB.NewDBParameter("@p2", pair.Key),
                            DB.NewDBParameter("@p3", 10),
                            DB.NewDBParameter("@p4", dt_tick.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p5", dt_tick.Rows[0]["tickettypeid"]),
                            DB.NewDBParameter("@p6", dt_tick.Rows[0]["priority"]),
                            DB.NewDBParameter("@p7", dt_tick.Rows[0]["teamid"]),
                            DB.NewDBParameter("@p8", User.Current().AgentID),
                            DB.NewDBParameter("@p9", dt_tick.Rows[0]["fromuserid"]),
                            DB.NewDBParameter("@p10", 1),
                            DB.NewDBParameter("@p11", custfol));
                    string qrytick = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(qrytick, DB.NewDBParameter("@tid", pair.Key),
                    DB.NewDBParameter("@p1", histid));
                }
                // Returns the applied custfol value to the caller when every ticket succeeded.
                jso.Emsg = custfol.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
        /// <summary>
        /// Creates a template row from the "name", "text" and "category" fields and stores its
        /// uploaded files and base64 inline attachments on disk. Each stored name carries the new
        /// template id as a prefix, and TemplateController.UpdateTemplate runs with that id
        /// afterwards. All extensions are checked before the insert, so a rejected file leaves no
        /// template row.
        /// </summary>
        private static void JsSaveManageAttachment()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpFileCollection uploadedFiles = context.Request.Files;

            string text = context.Request["text"],
            categoryPost = context.Request["name"];
            // This parse runs before the try block, so a missing or non-numeric category throws
            // out of the method and no JSON is written.
            int category = int.Parse(context.Request["category"]);
            try
            {
                // Validate extensions
                for (int i = 0; i < uploadedFiles.Count; i++)
                {
                    if (uploadedFiles[i].FileName != "")
                    {
                        // Path.GetExtension keeps the leading dot, and it is lowercased before the
                        // lookup. For example, "Plan.PDF" is checked as ".pdf".
                        string extensionPost = Path.GetExtension(uploadedFiles[i].FileName).ToLower();
                        if (!General.AllowedExtensions.Contains(extensionPost))
                        {
                            throw new CustomException("Extension '" + extensionPost + "' is not allowed as attachment.");
                        }
                    }
                }
                // validate inline images
                for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                {
                    string extensionPost = Path.GetExtension(context.Request["inlineattachmentname" + i]);
                    // A name with no extension gives an empty string and skips the
                    // allowed-extension check.
                    if (!String.IsNullOrWhiteSpace(extensionPost) && !General.AllowedExtensions.Contains(extensionPost))
                    {
                        throw new CustomException("Extension '" + extensionPost + "' is not allowed as attachment.");
                    }
                }

                // The "name" field becomes the template name. The id written through the out
                // parameter is used below as the prefix for every stored file name.
                string qry = "INSERT htbltemplates (name,text,categoryid) VALUES(@p1,@p2,@p3)";
                int templateid;
                DB.ExecuteInsert(qry, out templateid,
                    DB.NewDBParameter("@p1", categoryPost),
                    DB.NewDBParameter("@p2", text),
                    DB.NewDBParameter("@p3", category));

                // Returns id, name and category as one added row, so the caller can show the new
                // template without reloading.
                jso.AddedRows.Add(new string[] { templateid.ToString(), categoryPost, category.ToString() });

                // Inline attachments are written under this path. Creating the folder here, before
                // both save loops, ensures it exists for the uploads as well.
                string path = context.Server.MapPath("~") + @"\helpdesk\templatefiles\";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                // Save attachments
                for (int i = 0; i < uploadedFiles.Count; i++)
                {
                    // Check file was submitted
                    if (uploadedFiles[i].FileName != "")
                    {
                        // GetFileName drops any directory part sent by the client. With template
                        // id 42, "C:\docs\plan.pdf" is saved as "42_plan.pdf".
                        string filename = Path.GetFileName(uploadedFiles[i].FileName);
                        string newname = templateid + "_" + filename;

                        uploadedFiles[i].SaveAs(context.Server.MapPath("~/helpdesk/") + @"templatefiles\" + newname);
                    }
                }

                // save inline attachments                
                for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                {
                    // Check file was submitted
                    int attachmentPres = (context.Request["inlineattachment" + i] ?? "").IndexOf("base64");
                    if (context.Request["inlineattachment" + i] != null && attachmentPres > 0)
                    {
                        // The payload starts seven characters after the marker, skipping "base64"
                        // and the comma that follows it in a data URI such as
                        // "data:image/png;base64,AAAA". The check above needs the marker after
                        // position 0, so a bare base64 string is not saved.
                        byte[] fileData = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(attachmentPres + 7));
                        string attachmentName = templateid + "_" + Path.GetFileName(context.Request["inlineattachmentname" + i]);

                        // Save the stream to disk
                        try
                        {
                            // CreateNew throws if the file already exists. The empty catch below
                            // ignores that and any other write error, so the remaining attachments
                            // are still processed.
                            using (FileStream fs = new FileStream(path + attachmentName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                            {
                                fs.Write(fileData, 0, fileData.Length);
                            }
                        }
                        catch { }
                    }
                }

                // Called only after the template row and all files have been written, so it runs
                // with the final set of files for this template id.
                TemplateController.UpdateTemplate(templateid);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jso.Error = true;
                jso.Emsg = ex.Message;
            }
            page.Response.Write(jso.GetJson());
        }
    }
}
