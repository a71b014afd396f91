/*
 * Three helpdesk web-service actions. Each reads its inputs from the current HttpContext, does its
 * work, and writes a JsReturnObject as JSON to the response. On an exception it sets Error and
 * Emsg and still writes the JSON. DismissEventReminder dismisses an event reminder for the current
 * agent, and SetInactiveAgentError sets a session flag. MergeTicketsPost folds child tickets into
 * a parent ticket: it checks rights, copies subscribers, users, notes, attachments, assets and
 * appointments, deletes each child, and writes history. It can then set the parent's state, clear
 * cached notifications and rebuild the search index for the removed tickets.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        private static void DismissEventReminder()
        {
            // jReturn starts as a success result and is written after the try/catch, so the caller
            // gets a JSON reply whether or not the dismissal throws.
            var jReturn = new GARTATRO.WS.Exclude.JsReturnObject();
            var context = HttpContext.Current;
            var page = (Page)System.Web.HttpContext.Current.Handler;
            try
            {
                int eid;
                // The TryParse result is ignored, so a missing or non-numeric eid leaves eid at 0,
                // and 0 is passed on to the controller.
                int.TryParse(context.Request["eid"], out eid);
                Controllers.EventReminderController.DismissEventInfo(eid, User.Current().AgentID);
            }
            catch (Exception ex)
            {
                // The exact type is compared, so only a plain CustomException skips the file log.
                // Any other exception, including a subclass of CustomException, is logged with the
                // request's id value before its message is returned.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "HistoryID: " + context.Request["id"]);
                jReturn.Error = true;
                jReturn.Emsg = ex.Message;
            }
            // The JSON goes through the Page handler's Response, which is the same response the
            // current context serves.
            page.Response.Write(jReturn.GetJson());
        }
        /// <summary>
        /// Stores the value 1 under the session key "inactiveagenterror" and replies with JSON. The
        /// reply carries an error only if the session write throws.
        /// </summary>
        private static void SetInactiveAgentError()
        {
            var context = HttpContext.Current;
            var page = (Page)System.Web.HttpContext.Current.Handler;
            var jReturn = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                context.Session["inactiveagenterror"] = 1;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                jReturn.Error = true;
                jReturn.Emsg = ex.Message;
            }
            page.Response.Write(jReturn.GetJson());
        }
        private static void MergeTicketsPost()
        {
            var context = HttpContext.Current;
            var jReturn = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // int.Parse throws on a missing or non-numeric parentid, and the outer catch turns
                // that into an error reply before anything is read or changed.
                var parentid = int.Parse(context.Request["parentid"]);
                var jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                // The request field name is the translated form of "Merge". Its value is a JSON
                // object whose keys are the child ticket ids. Only the keys are used, and each
                // must parse as an int further down.
                var mdic = jss.Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Merge")]);
                // A missing mergestatus becomes -1, which leaves the parent's state untouched. Any
                // other value is later written as the parent's new ticketstateid.
                var mergeResponse = int.Parse(context.Request["mergestatus"] ?? "-1");
                List<string> ids = new List<string>();
                StringBuilder sb = new StringBuilder();
                bool ok = true;
                // Every ticket without edit rights is collected before throwing, so one error
                // names all of them. For example, "You have no edit rights to ticket: #12, #15".
                foreach (var itm in mdic)
                {
                    var cid = int.Parse(itm.Key);

                    if (!Controllers.TicketController.HasEditRights(cid))
                    {
                        sb.Append("#" + cid + ", ");
                        ok = false;
                    }
                }
                // The parent is checked separately only when it is not already a key of the map,
                // so it is never listed twice.
                if (!mdic.ContainsKey(parentid.ToString()) && !Controllers.TicketController.HasEditRights(parentid))
                {
                    sb.Append("#" + parentid + ", ");
                    ok = false;
                }
                if (!ok)
                    throw new Exceptions.CustomException("You have no edit rights to ticket: " + sb.ToString().TrimEnd(new [] { ',', ' ' }));
                // Rows[0] of this result supplies the parent's agent and requester below, so the
                // parent ticket must exist or the indexing throws.
                var parentfrom = DB.ExecuteDataset("SELECT agentid, fromuserid FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", parentid));

                if (mergeResponse != -1)
                {
                    // When the help desk setup row has clientclose false, changing state needs the
                    // AlterStates permission. When it is true, that check is skipped.
                    if (!(bool)((DataTable)System.Web.HttpContext.Current.Application["hdsetup"]).Rows[0]["clientclose"] && !User.Current().IsInRole(Enums.Permission.AlterStates))
                        throw new Exceptions.CustomException("No permission to alter ticket states.");
                    // The agent ids are compared as strings. A parent with no agent gives "",
                    // which never equals the current agent id, so such a parent needs
                    // AlterOtherAgentsStates.
                    if (!User.Current().IsInRole(Enums.Permission.AlterOtherAgentsStates) && parentfrom.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString())
                        throw new Exceptions.CustomException(Tr.Do("No permission to alter the parent ticket's state") + ".");
                    // Setting state 1 is refused while the parent still has required custom fields
                    // unfilled. The check runs before any merge work starts.
                    if (mergeResponse == 1 && HelpdeskActions.HasHelpdeskTicketRequiredCustomFields(parentid, false))
                        throw new Exceptions.CustomException(Tr.Do("This ticket has required fields which must be filled in first", true) + ".");
                }
                // Maps each subscribed agent id to its subscription type. Later steps use this
                // in-memory copy to decide between an insert and an update without querying again.
                var parentSubscribers = DB.ExecuteDataset("SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1", DB.NewDBParameter("@p1", parentid)).AsEnumerable().ToDictionary(row => (int)row.Field<int>("agentid"), row => (int)row.Field<int>("type"));
                // The parent's assigned agent is added to the map with type 1 only in memory and
                // not in the table. A child that shares that agent therefore causes no insert for
                // it.
                if (parentfrom.Rows[0]["agentid"].ToString() != "" && !parentSubscribers.ContainsKey((int)parentfrom.Rows[0]["agentid"]))
                    parentSubscribers.Add((int)parentfrom.Rows[0]["agentid"], 1);
                // The same in-memory approach is used for requester-side users. The parent's
                // fromuserid is added to the list but is not written to htblticketuserrelation
                // here.
                var parentUsersubs = DB.ExecuteDataset("SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1", DB.NewDBParameter("@p1", parentid)).Rows.OfType<DataRow>().Select(c => (int)c.Field<int>("userid")).ToList();
                if (!parentUsersubs.Contains((int)parentfrom.Rows[0]["fromuserid"]))
                    parentUsersubs.Add((int)parentfrom.Rows[0]["fromuserid"]);
                // The newest note's emailmessageid is reused for every note moved onto the parent
                // so they share one message id. An empty result gets a freshly generated id
                // instead.
                var mid = DB.ExecuteScalar("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 ORDER BY date DESC", DB.NewDBParameter("@p1", parentid)).ToString();
                if (mid == "") mid = HelpdeskActions.GetNewEmailMessageID();
                foreach (var cid in mdic)
                {
                    // The parent's own key is skipped, so listing the parent among the children
                    // merges nothing into itself. The table update runs before the insert so
                    // earlier merges follow along: if 5 was merged into 8 and 8 now merges into
                    // 12, 5 is repointed to 12, then 8→12 is added.
                    if (cid.Key != parentid.ToString())
                    {
                        //Update merge table if ticket already has old merges
                        DB.ExecuteNonQuery("UPDATE htblticketmerges SET newtid = @p1 WHERE newtid = @p2", DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", cid.Key));
                        //Add new tid info
                        DB.ExecuteNonQuery("INSERT htblticketmerges (oldtid, newtid) VALUES (@p1, @p2)", DB.NewDBParameter("@p1", cid.Key), DB.NewDBParameter("@p2", parentid));
                        //Do merging voodoo...
                        var childInfo = DB.ExecuteDataset("SELECT htblticket.subject, htblticket.fromuserid, htblticket.agentid, htblhistory.userid AS creatorid, CASE WHEN htblticket.agentinitiated = 1 THEN 1 ELSE 0 END as agentinit FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid WHERE htblticket.ticketid=@p1 AND (htblhistory.typeid = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39)", DB.NewDBParameter("@p1", cid.Key));
                        // childInfo comes from a join with history rows of the listed type ids.
                        // Row 0 supplies the subject, requester, agent and creator, so the child
                        // needs at least one such history row.
                        if (!parentUsersubs.Contains((int)childInfo.Rows[0]["fromuserid"]))
                        { DB.ExecuteNonQuery("INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)", DB.NewDBParameter("@p1", (int)childInfo.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", parentid)); parentUsersubs.Add((int)childInfo.Rows[0]["fromuserid"]); }
                        // The child's assigned agent becomes a parent subscriber with type 1. An
                        // agent already subscribed with a type above 1 is lowered to 1, while one
                        // already at 1 or below is left alone.
                        if (childInfo.Rows[0]["agentid"].ToString() != "")
                        {
                            if (!parentSubscribers.ContainsKey((int)childInfo.Rows[0]["agentid"]))
                            {
                                DB.ExecuteNonQuery("INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", (int)childInfo.Rows[0]["agentid"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", 1));
                                parentSubscribers.Add((int)childInfo.Rows[0]["agentid"], 1);
                            }
                            else if (parentSubscribers[(int)childInfo.Rows[0]["agentid"]] > 1)
                            {
                                DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3", DB.NewDBParameter("@p1", 1), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)childInfo.Rows[0]["agentid"]));
                                parentSubscribers[(int)childInfo.Rows[0]["agentid"]] = 1;
                            }
                        }
                        // Subscribing new users from ticket we merge to the parent
                        var newbies = DB.ExecuteDataset("SELECT DISTINCT userid FROM htblticketuserrelation WHERE ticketid = @p1", DB.NewDBParameter("@p1", cid.Key));
                        // Each user related to the child and not yet on the parent is inserted
                        // with type 1 and added to the list. A user shared by several children is
                        // therefore inserted only once.
                        foreach (DataRow newbie in newbies.Rows)
                        {
                            if (!parentUsersubs.Contains((int)newbie["userid"]))
                            { DB.ExecuteNonQuery("INSERT htblticketuserrelation (userid, ticketid, type) VALUES (@p1,@p2,1)", DB.NewDBParameter("@p1", (int)newbie["userid"]), DB.NewDBParameter("@p2", parentid)); parentUsersubs.Add((int)newbie["userid"]); }
                        }
                        // Subscribing new agents from ticket we merge to the parent
                        var newagents = DB.ExecuteDataset("SELECT DISTINCT agentid, type FROM htblticketsubscribers WHERE ticketid = @p1", DB.NewDBParameter("@p1", cid.Key));
                        // Agents subscribed to the child are merged so the lower type wins. If the
                        // parent has agent 7 at type 2 and the child has agent 7 at type 1, the
                        // parent row is updated to 1. A child type of 3 would leave the parent's 2
                        // unchanged.
                        foreach (DataRow newagent in newagents.Rows)
                        {
                            if (!parentSubscribers.ContainsKey((int)newagent["agentid"]))
                            {
                                DB.ExecuteNonQuery("INSERT htblticketsubscribers (agentid, ticketid, type) VALUES (@p1,@p2,@p3)", DB.NewDBParameter("@p1", (int)newagent["agentid"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)newagent["type"]));
                                parentSubscribers.Add((int)newagent["agentid"], (int)newagent["type"]);
                            }
                            else if (parentSubscribers[(int)newagent["agentid"]] > (int)newagent["type"])
                            {
                                DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET type = @p1 WHERE ticketid = @p2 AND agentid = @p3", DB.NewDBParameter("@p1", (int)newagent["type"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", (int)newagent["agentid"]));
                                parentSubscribers[(int)newagent["agentid"]] = (int)newagent["type"];
                            }
                        }
                        // Moving email history into the mergee field
                        var emailHist = DB.ExecuteDataset("SELECT htblnotes.note, htblnotes.date FROM htblnotes WHERE ticketid = @p1 AND notetype = 3", DB.NewDBParameter("@p1", cid.Key));
                        // Only the first notetype 3 note of the child is used. Its note text and
                        // date feed the new parent note, so each child needs such a note or
                        // Rows[0] throws.
                        var emails = emailHist.Rows[0]["note"].ToString();
                        // The subject is HTML-encoded before it goes into the prefix. For child 42
                        // with subject "A & B" the prefix is "Merged with ticket #42: A &amp; B"
                        // followed by the break markup. The same prefix is reused for the child's
                        // other notes.
                        var emailsPre = "Merged with ticket #" + cid.Key + ": " + HttpUtility.HtmlEncode(childInfo.Rows[0]["subject"].ToString()) + "<br/><br class=\"clear\"/><br/>";
                        emails = emailsPre + emails;

                        int newHistoryID;
                        // The new parent note is notetype 1 and keeps the child's email date. Its
                        // author is creatorid when agentinit is "1", otherwise the child's
                        // fromuserid. newHistoryID is needed next so the child's attachments can
                        // be repointed before their original note is deleted.
                        DB.ExecuteInsert("INSERT htblnotes (ticketid, userid, date, note, notetype, emailmessageid) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)", out newHistoryID, DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", childInfo.Rows[0]["agentinit"].ToString() == "1" ? childInfo.Rows[0]["creatorid"] : childInfo.Rows[0]["fromuserid"]), DB.NewDBParameter("@p3", emailHist.Rows[0]["date"]), DB.NewDBParameter("@p4", emails), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", mid));
                        //Move child email attachments to parent
                        DB.ExecuteNonQuery("UPDATE htblattachements SET noteid = @p1 WHERE noteid = @p2", DB.NewDBParameter("@p1", newHistoryID), DB.NewDBParameter("@p2", DB.ExecuteScalar("SELECT noteid FROM htblnotes WHERE notetype = 3 AND ticketid=@p1", DB.NewDBParameter("@p1", cid.Key))));
                        //Remove all email merge history entries
                        DB.ExecuteNonQuery("DELETE FROM htblnotes WHERE ticketid=@p2 AND notetype = 3", DB.NewDBParameter("@p2", cid.Key));
                        //Move all child notes to parent
                        var notes = DB.ExecuteDataset("SELECT note, noteid FROM htblnotes WHERE ticketid = @p1", DB.NewDBParameter("@p1", cid.Key));
                        // This runs after the notetype 3 notes are deleted, so only the child's
                        // remaining notes are moved. Each gets the merge prefix, the parent's
                        // ticket id and the shared message id.
                        foreach (DataRow note in notes.Rows)
                            DB.ExecuteNonQuery("UPDATE htblnotes SET note = @p1, ticketid = @p2, emailmessageid = @p6 WHERE noteid = @p3", DB.NewDBParameter("@p1", emailsPre + note["note"]), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", note["noteid"]), DB.NewDBParameter("@p6", mid));
                        //Move child asset relations to parent
                        var assets = DB.ExecuteDataset("SELECT assetid FROM htblticketasset WHERE ticketid = @p1", DB.NewDBParameter("@p1", cid.Key));
                        // Each child asset is inserted for the parent on its own.
                        foreach (DataRow asset in assets.Rows)
                        {
                            try
                            {
                                // If an insert throws, for example because the row cannot be
                                // added, the empty catch drops that asset and the loop goes on to
                                // the next one.
                                DB.ExecuteNonQuery("INSERT htblticketasset (ticketid, assetid) VALUES (@p1, @p2)", DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", asset["assetid"]));
                            }
                            catch { }
                        }
                        //Move child appointments to parent
                        DB.ExecuteNonQuery("UPDATE htblschedule SET ticketid = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", cid.Key));
                        //Remove child ticket
                        DB.ExecuteNonQuery("DELETE FROM htblticket WHERE ticketid=@p1", DB.NewDBParameter("@p1", cid.Key));
                        //Add history for parent ticket
                        var ticketinfo = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", parentid));
                        // The parent's fields are read back after the child row is deleted. The
                        // INNER JOIN means the parent needs a team row, or Rows[0] throws.
                        int histid;
                        // The history row records the merged child's id in the [type] column and
                        // uses typeid 9, with the current user as actor.
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)", out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", 9), DB.NewDBParameter("@p4", ticketinfo.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticketinfo.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticketinfo.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticketinfo.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", User.Current().UserID), DB.NewDBParameter("@p10", cid.Key));
                        // The parent's updated time and histid pointer move to the history row
                        // just written. The same happens again after any state change below.
                        DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", parentid), DB.NewDBParameter("@p1", histid));
                        // ids holds only the children actually merged, not the parent. It feeds
                        // the search index rebuild at the end.
                        ids.Add(cid.Key);
                        var cache = User.Current().Cache;
                        // The current user's cache is changed under its Cache_lock, and the
                        // parent's notifications are removed once per merged child.
                        lock (User.Current().Cache_lock)
                        {
                            cache.RemoveNotificationByTicketid(parentid);
                        }

                        // Every cached web user drops notifications and unassigned notifications
                        // for the removed child id. These calls are made without taking each
                        // user's Cache_lock.
                        foreach (WebUser user in ((Dictionary<string, WebUser>)Controllers.CacheController.GetFromCache(Enums.CacheItem.WebUsers)).Values)
                        {
                            user.Cache.RemoveNotificationByTicketid(int.Parse(cid.Key));
                            user.Cache.RemoveUnassignedNotification(int.Parse(cid.Key));
                        }
                    }
                }
                // The state change runs once, after all children are merged, and only when a
                // mergestatus was sent.
                if (mergeResponse != -1)
                {
                    if (mergeResponse != -1)
                    {
                        DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = @ticketstateid WHERE ticketid = @ticketid", DB.NewDBParameter("@ticketstateid", mergeResponse), DB.NewDBParameter("@ticketid", parentid));//Set the chosen state on the parent ticket
                        //Add history entry for state change/solving
                        var ticketinfo2 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", parentid));
                        int histvalue = 0;
                        // A history row with typeid 1 records the new state mergeResponse. Its
                        // other fields come from the parent re-read after the state update.
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)", out histvalue, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", 1), DB.NewDBParameter("@p4", mergeResponse), DB.NewDBParameter("@p5", ticketinfo2.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticketinfo2.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticketinfo2.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", ticketinfo2.Rows[0]["fromuserid"]));
                        DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", parentid), DB.NewDBParameter("@p1", histvalue));
                        if (mergeResponse == 1)
                        {
                            // The closing steps below run only when the current user is an agent.
                            // The session clean-up further down runs for any user.
                            if (User.Current().IsAgent())
                            {
                                //Setting agentid to submitting agent if before closing there was no agent assigned to the ticket.
                                var paid = DB.ExecuteDataset("SELECT agentid FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", parentid));
                                // A null agent reads as "" and both "" and "0" count as
                                // unassigned. In that case the closing agent is assigned and a
                                // typeid 5 history row records it.
                                if (paid.Rows[0]["agentid"].ToString() == "" || paid.Rows[0]["agentid"].ToString() == "0")
                                {
                                    DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2", DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", parentid));
                                    var ticketinfo3 = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", parentid));
                                    DB.ExecuteNonQuery("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", parentid), DB.NewDBParameter("@p3", 5), DB.NewDBParameter("@p4", ticketinfo3.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", ticketinfo3.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", ticketinfo3.Rows[0]["priority"]), DB.NewDBParameter("@p7", ticketinfo3.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", ticketinfo3.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", ticketinfo3.Rows[0]["agentid"]));
                                }
                                // The closing note reuses the newest non-null emailmessageid on
                                // the parent, or "" when there is none.
                                var email = DB.ExecuteDataset("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC", DB.NewDBParameter("@p1", parentid));
                                DB.ExecuteNonQuery("INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)", DB.NewDBParameter("@p1", parentid), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", "<b>" + Tr.Do(Strings.UCaseFirst("Ticket closed")) + "</b>"), DB.NewDBParameter("@p4", 2), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", email.Rows.Count > 0 ? email.Rows[0][0] : ""));
                                // All checked-notification rows tied to any of the parent's
                                // history entries are deleted, not only the rows just added.
                                DB.ExecuteNonQuery("DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)", DB.NewDBParameter("@tid", parentid));
                            }
                            // The session's opentickets dictionary is edited under the session
                            // lock object, and the parent id is removed if present. The session
                            // value must exist or the lock throws.
                            lock (context.Session["lock_opentickets"])
                            {
                                if (((OrderedDictionary)context.Session["opentickets"]).Contains(parentid))
                                {
                                    var opentickets = (OrderedDictionary)context.Session["opentickets"];
                                    opentickets.Remove(parentid);
                                    context.Session["opentickets"] = opentickets;
                                }
                            }
                        }
                    }
                }
                // The index is rebuilt for the child ids that were merged away. The parent id is
                // not in this list.
                Controllers.SearchController.RebuildTicketIndex(ids.ToArray());
                // The parent id is sent back so the caller knows which ticket now holds the merged
                // content.
                jReturn.ReturnValues.Add("parentid", parentid);
                context.Response.Write(jReturn.GetJson());
            }
            catch (Exception ex)
            {
                // Unlike DismissEventReminder, every exception here is logged, CustomException
                // included, before its message is returned as the error.
                ErrorLogging.LogToFile(ex, "");
                jReturn.Error = true;
                jReturn.Emsg = ex.Message;
                context.Response.Write(jReturn.GetJson());
            }
        }
    }
}
