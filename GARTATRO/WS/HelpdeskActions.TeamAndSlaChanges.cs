/*
 * Serves AJAX-style helpdesk requests by reading parameters from the current HttpContext and
 * writing a JSON JsReturnObject to the page response. The CC/BCC handler copies directory users
 * into htblusers and returns their rows. The team handler checks permissions for every ticket
 * before it writes anything, then reassigns teams, records history and updates the caller's
 * subscriptions. The SLA handler runs the same kind of team-based check, and the status counter
 * builds per-state ticket counts. Each JSON-writing handler catches exceptions into Error/Emsg,
 * and only non-CustomException failures are logged to file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using CacheItem = GARTATRO.Enums.CacheItem;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Merges two id sources into one result: clientid is a comma list of existing htblusers
        /// ids, and adclientid is a comma list of tblADusers ids. Each directory user is inserted
        /// into htblusers as a new row, and its new id is appended to the clientid list. Every id
        /// in the merged list is then read back and returned as five HTML-encoded columns: userid,
        /// name, userdomain, email and username.
        /// </summary>
        private static void AddUserToTicketCcOrBcc()
        {
            var p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var jsonObject = new Exclude.JsReturnObject();
            var ids = context.Request["clientid"];
            var adids = context.Request[("adclientid")];
            // When adids is empty this loop is skipped, so only the clientid ids are returned.
            var newUserIds = adids.Split(',');
            if (adids != "")
            {
                // This import loop runs before the try block, so an exception here propagates to
                // the caller instead of becoming a JSON error.
                foreach (var id in newUserIds)
                {
                    var strSql = "SELECT username, userdomain, Displayname, Email, UPN, Description, Telephone, Fax, Mobile, Company, Department, Street, Zip, City, Country FROM tblADusers WHERE aduserid=@aduserid";
                    var prm = new IDbDataParameter[1];
                    prm[0] = DB.NewDBParameter("@aduserid", id);

                    var rowUser = DB.ExecuteDataset(strSql, prm).Rows[0];
                    string name;
                    if (rowUser["Displayname"] != DBNull.Value && (string)rowUser["Displayname"] != "")
                        name = (string)rowUser["Displayname"];
                    else
                        name = rowUser["userdomain"] + @"\" + rowUser["username"];

                    var strSql2 = "INSERT INTO htblusers(username, userdomain, name, email, upn, description, telephone, fax, mobile, company, department, address, language) VALUES (@username,@userdomain,@name, @email, @upn, @description, @telephone, @fax, @mobile, @company, @department,@address, @language)";
                    var prm2 = new IDbDataParameter[13];
                    prm2[0] = DB.NewDBParameter("@username", rowUser["username"]);
                    prm2[1] = DB.NewDBParameter("@userdomain", rowUser["userdomain"]);
                    prm2[2] = DB.NewDBParameter("@name", name);
                    prm2[3] = DB.NewDBParameter("@email", rowUser["Email"]);
                    prm2[4] = DB.NewDBParameter("@upn", rowUser["UPN"]);
                    prm2[5] = DB.NewDBParameter("@description", rowUser["Description"]);
                    prm2[6] = DB.NewDBParameter("@telephone", rowUser["Telephone"]);
                    prm2[7] = DB.NewDBParameter("@fax", rowUser["Fax"]);
                    prm2[8] = DB.NewDBParameter("@mobile", rowUser["Mobile"]);
                    prm2[9] = DB.NewDBParameter("@company", rowUser["Company"]);
                    prm2[10] = DB.NewDBParameter("@department", rowUser["Department"]);
                    // Street, Zip and City are joined into one address field with single spaces
                    // between them.
                    prm2[11] = DB.NewDBParameter("@address", rowUser["Street"] + " " + rowUser["Zip"] + " " + rowUser["City"]);
                    // New users get the id of the default language returned by
                    // TranslationController.
                    prm2[12] = DB.NewDBParameter("@language", TranslationController.GetDefaultLanguage().Id);
                    var newId = 0;
                    DB.ExecuteInsert(strSql2, out newId, prm2);
                    // The comma goes in only when the list already has content: "5" plus new id 12
                    // gives "5,12", while "" gives "12".
                    if (ids != "")
                        ids += ",";
                    ids += newId;
                }
            }

            try
            {

                if (ids != "")
                {
                    foreach (var id in ids.Split(','))
                    {
                        var strSql = "SELECT htblusers.userid, htblusers.name, htblusers.userdomain, htblusers.email, htblusers.username FROM htblusers WHERE htblusers.userid = @p1";
                        var prm = new IDbDataParameter[1];
                        // Each id must parse as an int. A non-numeric entry throws, and the error
                        // message is returned in Emsg.
                        prm[0] = DB.NewDBParameter("@p1", int.Parse(id));
                        var row = DB.ExecuteDataset(strSql, prm).Rows[0];
                        // Columns are read by position, so their order follows the SELECT list in
                        // the query above.
                        jsonObject.AddedRows.Add(new[]{
                            HttpUtility.HtmlEncode(row[0].ToString()),
                            HttpUtility.HtmlEncode(row[1].ToString()),
                            HttpUtility.HtmlEncode(row[2].ToString()),
                            HttpUtility.HtmlEncode(row[3].ToString()),
                            HttpUtility.HtmlEncode(row[4].ToString())
                        });
                    }
                }

            }
            catch (Exception ex)
            {
                // CustomException is not written to the log file, but every exception's message
                // reaches the client through Emsg.
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsonObject.Error = true;
                jsonObject.Emsg = ex.Message;
            }

            p.Response.Write(jsonObject.GetJson());
        }

        /// <summary>
        /// Moves every ticket in the posted dictionary to one team. The dictionary keys are ticket
        /// ids, and its JSON comes from the request field named by Tr.Do("Ok"). A complete
        /// permission pass runs first, so a rejected ticket stops the request before any row is
        /// changed. For each ticket the method then rewrites the team link, logs history,
        /// optionally adds or updates the agent's subscription with type subscr, and points the
        /// ticket's histid at the last history row.
        /// </summary>
        private static void ChangeMultipleTeam()
        {
            var p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            var context = HttpContext.Current;

            var jsonObject = new Exclude.JsReturnObject();
            try
            {
                var teamid = int.Parse(context.Request["teamid"]);
                // A subscr of 0 skips all subscription handling further down.
                var sub = int.Parse(context.Request["subscr"]);

                var javaScriptSerializer = new JavaScriptSerializer();
                var helpdeskticketcache = javaScriptSerializer.Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Ok")]);

                var errorString = new StringBuilder();
                var noError = true;

                #region Security check
                // Phase one writes nothing. It either completes for all tickets or throws.
                foreach (var v in helpdeskticketcache)
                {
                    var ticketid = int.Parse(v.Key);
                    var strSql = "SELECT htblagentteam.webroleid FROM htblagentteam " +
                                        "JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid " +
                                        "WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                    var prm = new IDbDataParameter[2];
                    prm[0] = DB.NewDBParameter("@p3", ticketid);
                    prm[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                    // hasModifier is true when the agent has a webroleid 2 row on one of the
                    // ticket's teams. That row alone grants permission to change the team.
                    var hasModifier = DB.ExecuteDataset(strSql, prm).Rows.Count > 0;

                    bool memberOfCurrentTeam;
                    // Agents holding AccessAllTickets count as members of every ticket's team
                    // without a query.
                    if (!User.Current().IsInRole(Permission.AccessAllTickets))
                    {
                        var strSql2 = "SELECT htblagentteam.webroleid FROM htblagentteam " +
                                                     "JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid " +
                                                     "WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        var prm2 = new IDbDataParameter[2];
                        prm2[0] = DB.NewDBParameter("@p3", ticketid);
                        prm2[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                        memberOfCurrentTeam = DB.ExecuteDataset(strSql2, prm2).Rows.Count > 0;
                    }
                    else
                    {
                        memberOfCurrentTeam = true;
                    }

                    // Tickets without edit rights are collected rather than thrown at once.
                    // However, a later ticket that fails the team check below throws immediately,
                    // and that message wins over the collected list.
                    if (!TicketController.HasEditRights(ticketid))
                    {
                        errorString.Append("#" + ticketid + ", ");
                        noError = false;
                    }
                    else
                    {
                        // With edit rights, the change is allowed if the agent is a team member
                        // holding AlterTeams, or if hasModifier is set.
                        if (!memberOfCurrentTeam || !User.Current().IsInRole(Permission.AlterTeams))
                        {
                            if (!hasModifier)
                                throw new CustomException("No permission to change team.");
                        }
                    }
                }
                if (!noError)
                    throw new CustomException("You have no edit rights to ticket: " + errorString.ToString().TrimEnd(new[] { ',', ' ' }));
                #endregion
 
                foreach (var v in helpdeskticketcache)
                {
                    // Deleting all team links before the insert leaves the ticket with exactly one
                    // team, namely teamid.
                    var strSql = "DELETE FROM htblticketteam WHERE ticketid = @p1";
                    var prm = new IDbDataParameter[1];
                    prm[0] = DB.NewDBParameter("@p1", v.Key);
                    DB.ExecuteNonQuery(strSql, prm);

                    var strSql1 = "INSERT htblticketteam (ticketid, teamid) VALUES (@p1,@p2)";
                    var prm1 = new IDbDataParameter[2];
                    prm1[0] = DB.NewDBParameter("@p1", v.Key);
                    prm1[1] = DB.NewDBParameter("@p2", teamid);
                    DB.ExecuteNonQuery(strSql1, prm1);

                    var strSql2 = "UPDATE htblticket SET updated = getdate() WHERE ticketid = @p1";
                    var prm2 = new IDbDataParameter[1];
                    prm2[0] = DB.NewDBParameter("@p1", v.Key);
                    DB.ExecuteNonQuery(strSql2, prm2);

                    // The ticket is read back after the insert, so the history row records the new
                    // team.
                    var strSql3 = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                "htblticket.fromuserid FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    var prm3 = new IDbDataParameter[1];
                    prm3[0] = DB.NewDBParameter("@p1", v.Key);
                    var row = DB.ExecuteDataset(strSql3, prm3);

                    // This history row uses typeid 4 and status 0. Its new id lands in newId,
                    // which the histid update at the end of the loop reads.
                    var strSql4 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,0)";
                    var prm4 = new IDbDataParameter[9];
                    prm4[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                    prm4[1] = DB.NewDBParameter("@p2", v.Key);
                    prm4[2] = DB.NewDBParameter("@p3", 4);
                    prm4[3] = DB.NewDBParameter("@p4", row.Rows[0]["ticketstateid"]);
                    prm4[4] = DB.NewDBParameter("@p5", row.Rows[0]["tickettypeid"]);
                    prm4[5] = DB.NewDBParameter("@p6", row.Rows[0]["priority"]);
                    prm4[6] = DB.NewDBParameter("@p7", row.Rows[0]["teamid"]);
                    prm4[7] = DB.NewDBParameter("@p8", User.Current().AgentID);
                    prm4[8] = DB.NewDBParameter("@p9", row.Rows[0]["fromuserid"]);
                    int newId;
                    DB.ExecuteInsert(strSql4, out newId, prm4);

                    if (sub != 0)
                    {
                        // Looks for an existing subscription of the current agent on this ticket
                        // to decide between insert and update.
                        var strSql5 = "SELECT subscriberid, ticketid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2";
                        var prm5 = new IDbDataParameter[2];
                        prm5[0] = DB.NewDBParameter("@p1", v.Key);
                        prm5[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                        var rowsub = DB.ExecuteDataset(strSql5, prm5);

                        // With no existing subscription, one is created with type sub, and a
                        // history row with typeid 32 is written. This overwrites newId.
                        if (rowsub.Rows.Count == 0)
                        {
                            var strSql6 = "INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)";
                            var prm6 = new IDbDataParameter[3];
                            prm6[0] = DB.NewDBParameter("@p1", v.Key);
                            prm6[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                            prm6[2] = DB.NewDBParameter("@p3", sub);
                            DB.ExecuteNonQuery(strSql6, prm6);

                            var strSql7 = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                        "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                            var prm7 = new IDbDataParameter[1];
                            prm7[0] = DB.NewDBParameter("@p1", v.Key);
                            row = DB.ExecuteDataset(strSql7, prm7);


                            var strSql8 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) " +
                                      "VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                            var prm8 = new IDbDataParameter[11];
                            prm8[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                            prm8[1] = DB.NewDBParameter("@p2", v.Key);
                            prm8[2] = DB.NewDBParameter("@p3", 32);
                            prm8[3] = DB.NewDBParameter("@p4", row.Rows[0]["ticketstateid"]);
                            prm8[4] = DB.NewDBParameter("@p5", row.Rows[0]["tickettypeid"]);
                            prm8[5] = DB.NewDBParameter("@p6", row.Rows[0]["priority"]);
                            prm8[6] = DB.NewDBParameter("@p7", row.Rows[0]["teamid"]);
                            prm8[7] = DB.NewDBParameter("@p8", User.Current().AgentID);
                            prm8[8] = DB.NewDBParameter("@p9", row.Rows[0]["fromuserid"]);
                            prm8[9] = DB.NewDBParameter("@p10", User.Current().AgentID);
                            prm8[10] = DB.NewDBParameter("@p11", sub);
                            DB.ExecuteInsert(strSql8, out newId, prm8);
                        }
                        else
                        {
                            // An existing subscription of the same type is left alone and logs
                            // nothing, so newId keeps the team-change history id.
                            if (sub != int.Parse(rowsub.Rows[0]["type"].ToString()))
                            {
                                // Only the type changes. The row is found by the subscriberid read
                                // above.
                                var strSql9 = "UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2";
                                var prm9 = new IDbDataParameter[2];
                                prm9[0] = DB.NewDBParameter("@p1", sub);
                                prm9[1] = DB.NewDBParameter("@p2", rowsub.Rows[0]["subscriberid"]);
                                DB.ExecuteNonQuery(strSql9, prm9);




                                var strSql10 = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                        "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                                var prm10 = new IDbDataParameter[1];
                                prm10[0] = DB.NewDBParameter("@p1", v.Key);
                                row = DB.ExecuteDataset(strSql10, prm10);


                                // The type change logs typeid 33 with status 1, and newId then
                                // refers to this row.
                                var strSql11 = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type], status) " +
                                      "VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)";
                                var prm11 = new IDbDataParameter[11];
                                prm11[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                                prm11[1] = DB.NewDBParameter("@p2", v.Key);
                                prm11[2] = DB.NewDBParameter("@p3", 33);
                                prm11[3] = DB.NewDBParameter("@p4", row.Rows[0]["ticketstateid"]);
                                prm11[4] = DB.NewDBParameter("@p5", row.Rows[0]["tickettypeid"]);
                                prm11[5] = DB.NewDBParameter("@p6", row.Rows[0]["priority"]);
                                prm11[6] = DB.NewDBParameter("@p7", row.Rows[0]["teamid"]);
                                prm11[7] = DB.NewDBParameter("@p8", User.Current().AgentID);
                                prm11[8] = DB.NewDBParameter("@p9", row.Rows[0]["fromuserid"]);
                                prm11[9] = DB.NewDBParameter("@p10", User.Current().AgentID);
                                prm11[10] = DB.NewDBParameter("@p11", sub);
                                DB.ExecuteInsert(strSql11, out newId, prm11);
                            }
                        }

                        var currentCache = User.Current().Cache;
                        // Cache_lock guards the current user's cache while the ticket's
                        // notifications are removed from it.
                        lock (User.Current().Cache_lock)
                        {
                            currentCache.RemoveNotificationByTicketid(int.Parse(v.Key));
                        }

                    }
                    // histid receives whichever history insert ran last for this ticket. That is
                    // the 32 or 33 subscription row when one was written, otherwise the typeid 4
                    // team row.
                    var strSql12 = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    var prm12 = new IDbDataParameter[2];
                    prm12[0] = DB.NewDBParameter("@tid", v.Key);
                    prm12[1] = DB.NewDBParameter("@p1", newId);
                    DB.ExecuteNonQuery(strSql12, prm12);
                }

                // The agent and team caches are refilled after the writes, so the lookups below
                // read data that reflects the change.
                var cacheToFill = new List<CacheItem>();
                cacheToFill.Add(CacheItem.Agent);
                CacheController.FillCache(cacheToFill);

                var cacheToFill2 = new List<CacheItem>();
                cacheToFill2.Add(CacheItem.Team);
                CacheController.FillCache(cacheToFill2, true);

                // Returns one row of HTML-encoded team name, HTML-encoded team colour and the team
                // id, all taken from the refreshed cache.
                jsonObject.AddedRows.Add(new[]{
                    HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, teamid.ToString(), null)),
                    HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Color, teamid.ToString(), null)),
                    teamid.ToString()
                    });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsonObject.Error = true;
                jsonObject.Emsg = ex.Message;
            }
            p.Response.Write(jsonObject.GetJson());
        }

        /// <summary>
        /// Splits the posted ids on "|", with empty entries dropped, so "12|15||" becomes
        /// ["12","15"]. It then checks that the caller is an agent and may act on each ticket. A
        /// failed check sets Error and Emsg in the returned JSON.
        /// </summary>
        private static void ChangeMultipleSla()
        {
            var jsonObject = new Exclude.JsReturnObject();
            var p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            var context = HttpContext.Current;
            try
            {
                var ids = context.Request["ids"];
                var idx = ids.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);



                // Non-agents are rejected before any ticket is examined.
                if (!User.Current().IsAgent())
                        throw new CustomException("No permission to adjust SLA.");

                #region Security check

                foreach (var v in idx)
                {
                    var strSql = "SELECT htblagentteam.webroleid FROM htblagentteam JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                    var prm = new IDbDataParameter[2];
                    prm[0] = DB.NewDBParameter("@p3", v);
                    prm[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                    // A webroleid 2 row on the ticket's team passes the ticket without further
                    // checks.
                    if (DB.ExecuteDataset(strSql, prm).Rows.Count == 0)
                    {
                        // Without that row, AlterTeams passes the ticket. Otherwise the agent must
                        // have some membership row on one of the ticket's teams.
                        if (!User.Current().IsInRole(Permission.AlterTeams))
                        {
                            var strSql2 = "SELECT htblagentteam.webroleid FROM htblagentteam JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                            var prm2 = new IDbDataParameter[2];
                            prm2[0] = DB.NewDBParameter("@p3", v);
                            prm2[1] = DB.NewDBParameter("@p2", User.Current().AgentID);
                            var row = DB.ExecuteDataset(strSql2, prm2);

                            if (row.Rows.Count <= 0)
                                throw new CustomException("No permission to change team.");
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsonObject.Error = true;
                jsonObject.Emsg = ex.Message;
            }

            p.Response.Write(jsonObject.GetJson());
        }

        /// <summary>
        /// Stamps the current agent's notificationschecked with the database server time. Any
        /// exception is swallowed, and nothing is written to the response.
        /// </summary>
        private static void SaveNotificationsChecked()
        {
            try
            {
                var strSql = "UPDATE htblagents SET notificationschecked = GETDATE() WHERE agentid = @p1";
                var prm = new IDbDataParameter[1];
                prm[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                DB.ExecuteNonQuery(strSql, prm);
            }
            catch { };
        }

        /// <summary>
        /// Replaces the caller's jsonObject through ref, so the caller can read the counts
        /// directly. When ignoreJsonSerialisation is true, nothing is written to the response.
        /// Non-agents get one row with two counts, while agents get one row per ticket state other
        /// than state 1.
        /// </summary>
        internal static void GetTicketCountByStatus(ref Exclude.JsReturnObject jsonObject, bool ignoreJsonSerialisation)
        {
            var p = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            jsonObject = new Exclude.JsReturnObject();
            try
            {
                if (!User.Current().IsAgent())
                {
                    // Groups the user's own or related non-spam tickets into id 1 for state 1 and
                    // id 2 for every other state. The results are ordered so that id 1 comes first
                    // when present.
                    var strSql = "SELECT DISTINCT CASE WHEN htblticketstates.ticketstateid = 1 THEN 1 ELSE 2 END AS id, count(htblticketstates.ticketstateid) AS amount\r\n" +
                                              "                                                        FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid\r\n" +
                                              "                                                        WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND htblticket.spam <> 1\r\n" +
                                              "                                                        GROUP BY CASE WHEN htblticketstates.ticketstateid = 1 THEN 1 ELSE 2 END ORDER BY CASE WHEN htblticketstates.ticketstateid = 1 THEN 1 ELSE 2 END";
                    const bool isDataset = true;
                    var prm = new IDbDataParameter[1];
                    prm[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                    var rowCount = DB.ExecuteDataset(strSql, isDataset, prm);
                    // Builds the pair as [state-1 count, other count] and fills gaps with "0".
                    // Rows (1,3),(2,5) give ["3","5"], a lone (2,5) gives ["0","5"], and a lone
                    // (1,3) gives ["3","0"].
                    jsonObject.AddedRows.Add(new[] { 
                                                rowCount.Rows.Count > 0 && rowCount.Rows[0]["id"].ToString() == "1" ? rowCount.Rows[0]["amount"].ToString() : "0",
                                                rowCount.Rows.Count > 1 ? rowCount.Rows[1]["amount"].ToString() : rowCount.Rows.Count > 0 && rowCount.Rows[0]["id"].ToString() == "2" ? rowCount.Rows[0]["amount"].ToString() : "0",
                                            });

                }
                else
                {
                    var whereclause = "";
                    var join = "";
                    var doSelectSecurity = true;
                    // If the role check throws, doSelectSecurity stays true, so a failed lookup
                    // falls back to the restricted query.
                    try
                    {
                        doSelectSecurity = !User.Current().IsInRole(Permission.AccessAllTickets);
                    }
                    catch { }
                    if (doSelectSecurity)
                    {
                        // Restricted agents see tickets assigned to them, tickets they raised,
                        // tickets without a team, and the team and ticket-type matches appended
                        // below. The opening parenthesis is closed after the loop.
                        whereclause = " AND (htblticket.agentid = @p1 OR htblticket.fromuserid = @p2 OR htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                        
                        var agent = AgentController.GetCachedAgent(User.Current().AgentID);
                        
                        foreach (var v in agent.Teams.Values)
                        {
                            // Each team the agent belongs to adds its team id and the ticket types
                            // linked to that team to the OR list.
                            whereclause += " OR htblticketteam.teamid = " + v.TeamID;
                            var strSql2 = "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1";
                            const bool isDataset2 = true;
                            var prm2 = new IDbDataParameter[1];
                            prm2[0] = DB.NewDBParameter("@p1", v.TeamID);
                            var row2 = DB.ExecuteDataset(strSql2, isDataset2, prm2);
                            foreach (DataRow r in row2.Rows)
                            {
                                whereclause += " OR htblticket.tickettypeid = " + r["tickettypeid"];
                            }
                        }
                        whereclause += ")";
                        // LEFT JOIN keeps tickets that have no team row, so the "teamid IS NULL"
                        // branch can match them.
                        join = " LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid";
                    }
                    // The join and where fragments are empty unless restricted. State 1 and spam
                    // tickets are always excluded, and the results are grouped per state with
                    // their name and colour.
                    var strSql3 = "SELECT htblticketstates.statename, htblticketstates.color, htblticketstates.ticketstateid, count(htblticketstates.ticketstateid) AS amount\r\n" +
                                                    "                                                    FROM htblticketstates INNER JOIN htblticket ON htblticketstates.ticketstateid = htblticket.ticketstateid" + join +
                                                    " WHERE htblticketstates.ticketstateid <> 1 AND htblticket.spam <> 1 " + whereclause +
                                                    " GROUP BY htblticketstates.statename, htblticketstates.ticketstateid, htblticketstates.color";
                    const bool isDataset3 = true;
                    var prm3 = new IDbDataParameter[2];
                    // @p1 and @p2 are both supplied even when the restricted clause that uses them
                    // is absent.
                    prm3[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                    prm3[1] = DB.NewDBParameter("@p2", User.Current().UserID);
                    var rows = DB.ExecuteDataset(strSql3, isDataset3, prm3);
                    foreach (DataRow s in rows.Rows)
                    {
                        // Each row is [ticketstateid, statename, color, amount], as plain strings
                        // without HTML encoding.
                        jsonObject.AddedRows.Add(new[] { 
                                                s["ticketstateid"].ToString(),
                                                s["statename"].ToString(),
                                                s["color"].ToString(),
                                                s["amount"].ToString()});
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsonObject.Error = true;
                jsonObject.Emsg = ex.Message;
            }
            if (!ignoreJsonSerialisation)
                p.Response.Write(jsonObject.GetJson());
        }
    
}
}
