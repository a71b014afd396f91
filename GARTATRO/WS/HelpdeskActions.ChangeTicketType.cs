/*
 * Changes the ticket type of a batch of tickets from one HTTP request and writes a JSON result to
 * the response. It works in two passes over the same set of ticket ids: the first checks
 * permissions for every ticket, and the second applies the type change, history rows, custom-field
 * relinking and the optional team reassignment and SLA recalculation. The teams linked to the new
 * type are read once into dtTeam and used by both passes and by the reply. Any exception inside
 * the try is logged and returned as a JSON error. Each statement runs on its own, so a failure in
 * the second pass leaves tickets already processed changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Security.Principal;
using System.Security.Permissions;
using System.Linq;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Reads typeid, adjustteam, recalculatesla and nowdate from the current request, along
        /// with the JSON ticket list. The result goes out through the current page's Response
        /// rather than a return value.
        /// </summary>
        private static void ChangeTicketType()
        {
            DataTable dr;
            DataTable thisdatatable;
            IDbDataParameter[] param;
            IDbDataParameter[] qu;
            string[] a;
            // Collects the success row or the error message, and is serialized at the very end in
            // both cases.
            GARTATRO.WS.Exclude.JsReturnObject jsonret = new GARTATRO.WS.Exclude.JsReturnObject();


            Page thisPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            // This parse is outside the try, so a missing or non-numeric typeid throws before any
            // JSON is written.
            int tickettypeid = int.Parse(context.Request["typeid"]);
            Int32 insertId = 0;
            #region check permssions - change ticket type to X in tickets Y.
            try
            {
                var ser = new JavaScriptSerializer();
                // The request field name is built from Tr.Do("Alter") passed twice through
                // Strings.UCaseFirst. The value is a JSON object whose keys are ticket ids; its
                // values are never read.
                Dictionary<string, string> dirtyAltered = ser.Deserialize<Dictionary<string, string>>(context.Request[Strings.UCaseFirst(Strings.UCaseFirst(Tr.Do("Alter")))]);

                qu = new IDbDataParameter[1]
                    {
                        DB.NewDBParameter("@p1", tickettypeid)
                    };
                // Lists the teams linked to the new type. Later code always takes Rows[0], so a
                // type with no linked team makes the team change, the SLA history and the final
                // reply throw.
                DataTable dtTeam = DB.ExecuteDataset("SELECT htblteams.teamid, htblteams.teamname, htblteams.color FROM htblteams INNER JOIN htbltickettypeteams " +
                                                    "ON htbltickettypeteams.teamid = htblteams.teamid WHERE htbltickettypeteams.tickettypeid = @p1", qu);


                StringBuilder faillist = new StringBuilder();
                // The flag is inverted: it starts true and is set false once any ticket lacks edit
                // rights.
                bool failure = true;
                foreach (KeyValuePair<string, string> item in dirtyAltered)
                {
                    int tid = int.Parse(item.Key);

                    // True when the current agent sits in one of the ticket's teams with webroleid
                    // 2, whatever their permissions.
                    bool iAmPartyOfTeam1 = DB.ExecuteDataset("SELECT htblagentteam.webroleid FROM htblagentteam " +
                                            "JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid " +
                                            "WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                                                   DB.NewDBParameter("@p3", tid),
                                                   DB.NewDBParameter("@p2", User.Current().AgentID))
                                           .Rows.Count > 0 ? true : false;

                    // Agents holding AccessAllTickets count as team members without a query.
                    // Otherwise the agent must belong to at least one team on the ticket.
                    bool isPartOfTeam = !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) ?
                                        DB.ExecuteDataset("SELECT htblagentteam.webroleid FROM htblagentteam " +
                                                         "JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid " +
                                                         "WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                                                    DB.NewDBParameter("@p3", tid),
                                                    DB.NewDBParameter("@p2", User.Current().AgentID))
                                                    .Rows.Count > 0 ? true : false : true;

                    // Tickets without edit rights are collected rather than thrown on, so the
                    // error can list every such ticket at once.
                    if (!GARTATRO.Controllers.TicketController.HasEditRights(tid))
                    {
                        faillist.Append("#" + tid + ", ");
                        failure = false;
                        continue;
                    }

                    // The team change check passes when the agent is in the ticket's team and
                    // holds AlterTeams, or when iAmPartyOfTeam1 is true. This throw stops the
                    // whole request before any ticket is updated.
                    if (context.Request["adjustteam"] == "on")
                    {
                        if (!isPartOfTeam || !User.Current().IsInRole(GARTATRO.Enums.Permission.AlterTeams))
                        {
                            if (!iAmPartyOfTeam1)
                                if (User.Current().UserDomain != ".." || User.Current().UserName.ToLower() != "unauthenticated")
                                    throw new Exceptions.CustomException("No permission to change team.");
                        }
                    }
                    // Same structure as the team check, but it requires AlterSla instead of
                    // AlterTeams.
                    if (context.Request["recalculatesla"] == "on")
                    {
                        if (!isPartOfTeam || !User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla))
                        {
                            {
                                if (!iAmPartyOfTeam1)
                                    if (User.Current().UserDomain != ".." || User.Current().UserName.ToLower() != "unauthenticated")
                                        throw new Exceptions.CustomException("No permission to alter the sla.");
                            }
                        }
                    }
                }


                // Example: if tickets 5 and 9 lack rights, faillist holds "#5, #9, " and TrimEnd
                // turns it into "#5, #9". Throwing here, before the update loop, keeps every
                // ticket unchanged.
                if (!failure)
                    throw new Exceptions.CustomException("You have no edit rights to ticket: " + faillist.ToString().TrimEnd(',', ' '));

                #endregion

                #region Update ticket type and add history
                // Second pass; the permission loop has already accepted every ticket in the same
                // dictionary.
                foreach (KeyValuePair<string, string> dic in dirtyAltered)
                {
                    param = new IDbDataParameter[2] { DB.NewDBParameter("@p1", tickettypeid), DB.NewDBParameter("@p2", dic.Key) };
                    // websitechange=1 and updated mark the row as changed. dic.Key is passed as a
                    // string for the integer ticketid.
                    DB.ExecuteNonQuery("UPDATE htblticket SET tickettypeid=@p1, websitechange=1,updated=getdate() WHERE ticketid=@p2", param);

                    param = new IDbDataParameter[1] { DB.NewDBParameter("@p1", dic.Key) };
                    // Read after the UPDATE, so tickettypeid is already the new type. TOP 1 over
                    // the team join picks one team row, and a ticket with no team row returns no
                    // rows, so Rows[0] throws.
                    thisdatatable = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                        "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", param);

                    // State, priority, team and requester are copied from the fresh row, so the
                    // history entry records the ticket as it stands after the type change.
                    param = new IDbDataParameter[9] { DB.NewDBParameter("@p1", User.Current().UserID),
                                                 DB.NewDBParameter("@p2", dic.Key), 
                                                 DB.NewDBParameter("@p3", (int)GARTATRO.Enums.HistoryType.TicketTypeChanged),
                                                 DB.NewDBParameter("@p4", thisdatatable.Rows[0]["ticketstateid"]), 
                                                 DB.NewDBParameter("@p5", tickettypeid), 
                                                 DB.NewDBParameter("@p6", thisdatatable.Rows[0]["priority"]),
                                                 DB.NewDBParameter("@p7", thisdatatable.Rows[0]["teamid"]), 
                                                 DB.NewDBParameter("@p8", User.Current().AgentID),
                                                 DB.NewDBParameter("@p9", thisdatatable.Rows[0]["fromuserid"])}; 
  
                    // out insertId receives the new history id, which is later stored as the
                    // ticket's histid unless a later insert overwrites it.
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)", out insertId, param);


                    param = new IDbDataParameter[1] { DB.NewDBParameter("@ticketid",dic.Key)};
                    // Every custom-field value stored on the ticket is relinked against the new
                    // type's field definitions.
                    DataTable typeCustomFields = DB.ExecuteDataset("SELECT * from htblticketcustomfield WHERE htblticketcustomfield.ticketid = @ticketid", param);

                    foreach (DataRow row in typeCustomFields.Rows)
                    {
                       param = new IDbDataParameter[2] {DB.NewDBParameter("@typeid",thisdatatable.Rows[0]["tickettypeid"]),
                                                        DB.NewDBParameter("@fieldid",row["fieldid"])};
                        // The type id is taken from thisdatatable, which was read after the
                        // UPDATE, so the lookup runs against the new type's field definition for
                        // the same fieldid.
                        DataTable typeFieldIdSelected = DB.ExecuteDataset("SELECT * from htbltickettypecustomfield WHERE tickettypeid = @typeid AND fieldid = @fieldid", param);

                       // if a record exists, use its typefieldid.
                        if (typeFieldIdSelected.Rows.Count != 0) 
                        {
                            // Only fields the new type also defines are repointed. Fields with no
                            // match keep their previous tickettypefieldid.
                            param = new IDbDataParameter[2] { DB.NewDBParameter("@typefieldid", typeFieldIdSelected.Rows[0]["tickettypecustomfieldid"]), 
                                                                DB.NewDBParameter("@ticketfieldid", row["ticketcustomfieldid"])}; 
                            DB.ExecuteNonQuery("UPDATE htblticketcustomfield SET htblticketcustomfield.tickettypefieldid = @typefieldid WHERE htblticketcustomfield.ticketcustomfieldid = @ticketfieldid", param); 
                        }
                    }
                    

                    if (context.Request["adjustteam"] == "on")
                    {
                        // This is the first team linked to the type; the query sets no ORDER BY,
                        // so with several teams the choice follows database row order.
                        object newTeamId = dtTeam.Rows[0]["teamid"];
                        param = new IDbDataParameter[1] { DB.NewDBParameter("@p1", dic.Key) };
                        // Deleting every team row and then inserting one leaves the ticket with
                        // exactly one team.
                        DB.ExecuteNonQuery("DELETE FROM htblticketteam WHERE ticketid = @p1", param);

                        param = new IDbDataParameter[2] { DB.NewDBParameter("@p1", dic.Key), DB.NewDBParameter("@p2", newTeamId) };
                        DB.ExecuteNonQuery("INSERT htblticketteam (ticketid, teamid) VALUES (@p1,@p2)", param);


                        param = new IDbDataParameter[1] { DB.NewDBParameter("@p1", dic.Key) };
                        thisdatatable = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                            "htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", param);

                        // The ticket is read again so the TeamChanged entry reflects the new team
                        // join.
                        param = new IDbDataParameter[9] { DB.NewDBParameter("@p1", User.Current().UserID),
                                                     DB.NewDBParameter("@p2", dic.Key), 
                                                     DB.NewDBParameter("@p3", (int)GARTATRO.Enums.HistoryType.TeamChanged),
                                                     DB.NewDBParameter("@p4", thisdatatable.Rows[0]["ticketstateid"]), 
                                                     DB.NewDBParameter("@p5", thisdatatable.Rows[0]["tickettypeid"]), 
                                                     DB.NewDBParameter("@p6", thisdatatable.Rows[0]["priority"]),
                                                     DB.NewDBParameter("@p7", dtTeam.Rows[0]["teamid"]), 
                                                     DB.NewDBParameter("@p8", User.Current().AgentID),
                                                     DB.NewDBParameter("@p9", thisdatatable.Rows[0]["fromuserid"])};


                        // This history row is written with status 0, while the type and SLA
                        // entries use 1.
                        DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,0)", out insertId, param);
                    }

                    if (context.Request["recalculatesla"] == "on")
                    {
                        param = new IDbDataParameter[1] { DB.NewDBParameter("@p1", dic.Key) };
                        // Loads the fields passed to CalculateSla, including the requester's
                        // company and department and the database's current time as datenow.
                        DataTable thisticket = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,\r\n" +
                                   " GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1", param);

                        // The second argument is true only when nowdate is "on". The SLA name is
                        // read back from the database afterwards instead of from this call.
                        CalculateSla(thisticket, context.Request["nowdate"] == "on");

                        param = new IDbDataParameter[1] { DB.NewDBParameter("@p1", dic.Key) };
                        thisdatatable = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, " +
                                                            "htblticket.fromuserid, slaname FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", param);


                        // A history entry is written only when the ticket ends up with a non-empty
                        // slaname.
                        if (thisdatatable.Rows[0]["slaname"].ToString() != "")
                        {
                            // @p7 comes from dtTeam even when adjustteam is off. The action column
                            // gets slaname from a separate scalar query on the same ticket.
                            param = new IDbDataParameter[10] { DB.NewDBParameter("@p1", User.Current().UserID),
                                                 DB.NewDBParameter("@p2", dic.Key), 
                                                 DB.NewDBParameter("@p3", (int)GARTATRO.Enums.HistoryType.SlaChanged),
                                                 DB.NewDBParameter("@p4", thisdatatable.Rows[0]["ticketstateid"]), 
                                                 DB.NewDBParameter("@p5", thisdatatable.Rows[0]["tickettypeid"]), 
                                                 DB.NewDBParameter("@p6", thisdatatable.Rows[0]["priority"]),
                                                 DB.NewDBParameter("@p7", dtTeam.Rows[0]["teamid"]), 
                                                 DB.NewDBParameter("@p8", User.Current().AgentID),
                                                 DB.NewDBParameter("@p9", thisdatatable.Rows[0]["fromuserid"]),
                                                 DB.NewDBParameter("@p10", DB.ExecuteScalar("SELECT slaname FROM htblticket WHERE ticketid = @p1", 
                                                                            DB.NewDBParameter("@p1", dic.Key)).ToString())
                            };

                            DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)", out insertId, param);
                        }
                    }

                    param = new IDbDataParameter[2] { DB.NewDBParameter("@tid", dic.Key), DB.NewDBParameter("@p1", insertId) };
                    // insertId holds the last history row written for this ticket. That is the
                    // SlaChanged entry if one was written, else the TeamChanged entry, else the
                    // TicketTypeChanged entry.
                    DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", param);

                    // update cache
                    var thisCache = User.Current().Cache;
                    // The user's shared Cache_lock guards the cache, so the notification for this
                    // ticket is removed without racing other requests on the same cache.
                    lock (User.Current().Cache_lock) thisCache.RemoveNotificationByTicketid(int.Parse(dic.Key));

                }

                // Only the icon (column 1) is used below; the name and color come from the
                // translation cache.
                dr = DB.ExecuteDataset("SELECT typename, icon FROM htbltickettypes WHERE tickettypeid = @p1", DB.NewDBParameter("@p1", tickettypeid));

                // The array order is what the client reads: type name, icon, type color,
                // team-adjusted flag, team name, team color. Every value except the icon is
                // HTML-encoded.
                jsonret.AddedRows.Add(a = new string[]{    HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, tickettypeid.ToString())),
                                                            dr.Rows[0][1].ToString(),
                                                            HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, tickettypeid.ToString())),
                                                            context.Request["adjustteam"] == "on" ? "1" : "0",
                                                            HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, dtTeam.Rows[0]["teamid"].ToString())),
                                                            HttpUtility.HtmlEncode(dtTeam.Rows[0]["color"].ToString())

                });
                // On success Emsg works as a flag, "1" when either the team or SLA option was on.
                // On failure the catch overwrites it with the exception message.
                jsonret.Emsg = context.Request["recalculatesla"] == "on" || context.Request["adjustteam"] == "on" ? "1" : "0";
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure in either pass ends here, including parse errors on ticket ids and
                // empty Rows[0] lookups. Updates already made to earlier tickets stay in place.
                GARTATRO.ErrorLogging.LogToFile(ex, "");
                jsonret.Error = true;
                jsonret.Emsg = ex.Message;
            }

            // Written on both success and error, so the client always gets a JSON body once the
            // typeid parse has succeeded.
            thisPage.Response.Write(jsonret.GetJson());

        }
    }
}
