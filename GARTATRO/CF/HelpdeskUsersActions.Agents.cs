/*
 * Request handlers for the agent side of a helpdesk users screen: most read their inputs from the
 * current HTTP request, run parameterised SQL through DB and write the reply straight to the
 * response, mostly as JSON built in a JsReturnObject. Team membership lives in htblagentteam rows,
 * with webroleid 1 for a plain member and 2 for a leader; AddTeamLeader rewrites those rows for an
 * existing agent and ToAgentOrUser creates them when a user becomes an agent. UpdateActive and
 * ToAgentOrUser weigh the license count and team membership before changing htblagents, and when
 * the changed user is the signed-in one they also reset session values and reload filter tabs.
 * After a write, handlers record it with ConfigLog and refill, update or drop entries through
 * CacheController. CustomException carries messages meant for the user, while other exceptions in
 * the JSON handlers are also written to the error log file.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Replaces every team membership of the agent whose user id is in request "id" with the
        /// comma-separated "teams" and "leaders" lists, then replies with an HTML list of the
        /// agent's teams so the page can redraw that cell. A team named in both lists is stored
        /// once, as leader, and a team named only in "leaders" is still added, as leader.
        /// </summary>
        private static void AddTeamLeader()
        {
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // Rows[0] is read below without a row check, so a user id with no htblagents row
                // raises an exception whose message comes back as the JSON error.
                DataTable dataTable = DB.ExecuteDataset("SELECT agentid, active FROM htblagents WHERE userid = @p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", int.Parse(current.Request["id"]))
                });
                int num = int.Parse(dataTable.Rows[0]["agentid"].ToString());
                // Reads userid back from the agent id just found; that id is only used to fetch
                // the display name that goes into the log entry.
                int num2 = int.Parse(DB.ExecuteScalar("SELECT userid FROM htblagents WHERE agentid = @p2", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p2", num)
                }).ToString());
                string text = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@userid", num2)
                }));
                // RemoveEmptyEntries drops blanks, so "3,,5," gives {"3","5"} and an empty value
                // gives a zero-length array.
                string[] array = current.Request["teams"].Split(new char[]
                {
                    ','
                }, StringSplitOptions.RemoveEmptyEntries);
                string[] array2 = current.Request["leaders"].Split(new char[]
                {
                    ','
                }, StringSplitOptions.RemoveEmptyEntries);
                // The at-least-one-team rule applies only to active agents, and only the "teams"
                // list is counted, so a request naming leaders but no plain teams is still refused
                // for an active agent.
                if ((bool)dataTable.Rows[0]["active"] && array.Length == 0)
                {
                    throw new CustomException("Agents need to belong to at least one team.");
                }
                // All existing rows for the agent are deleted first, which makes the request a
                // full replacement rather than a merge.
                DB.ExecuteNonQuery("DELETE FROM htblagentteam WHERE agentid=@p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num)
                });
                foreach (string text2 in array)
                {
                    // Teams also named as leaders are skipped here so they get only the webroleid
                    // 2 row below; teams "1,2,3" with leaders "2" end as (1,member), (3,member),
                    // (2,leader).
                    if (!Enumerable.Contains<string>(array2, text2))
                    {
                        DB.ExecuteNonQuery("INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", num),
                            DB.NewDBParameter("@p2", text2),
                            DB.NewDBParameter("@p3", 1)
                        });
                    }
                }
                foreach (string p3 in array2)
                {
                    DB.ExecuteNonQuery("INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", num),
                        DB.NewDBParameter("@p2", p3),
                        DB.NewDBParameter("@p3", 2)
                    });
                }
                // Grouping by team with MAX(webroleid) folds any team that has both a member and a
                // leader row into one line, reported with WRI 2.
                DataTable dataTable2 = DB.ExecuteDataset("SELECT htblagentteam.agentid, htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.teamname, htblteams.color\r\n                                                FROM htblagentteam JOIN htblteams ON htblagentteam.teamid = htblteams.teamid\r\n                                                WHERE (htblagentteam.agentid = @p1) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num)
                });
                string text3 = "";
                foreach (DataRow dataRow in dataTable2.Rows)
                {
                    // A comma item goes before every team except the first.
                    if (text3 != "")
                    {
                        text3 += "<li style=\"float: left; color: black;\">,&nbsp;</li>";
                    }
                    // Each team becomes a small square in its own colour, holding a crown image
                    // when WRI is "2" and ".." otherwise; the colour is attribute-encoded because
                    // it lands inside a style attribute.
                    text3 = string.Concat(new object[]
                    {
                        text3,
                        "<li style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: ",
                        HttpUtility.HtmlAttributeEncode(Convert.ToString(dataRow["color"])),
                        "; color: ",
                        HttpUtility.HtmlAttributeEncode(Convert.ToString(dataRow["color"])),
                        "; margin-top: 1px;\">",
                        (dataRow["WRI"].ToString() == "2") ? ("<img style=\"float: left; margin-left: -1px;\" src=\"" + General.PathPrefix() + "images/crown.png\" alt=\"\" align=\"absbottom\"/>&nbsp;") : "..",
                        "</li>"
                    });
                    text3 = text3 + "<li style=\"float: left; color: black; margin-left: 2px;\">" + HttpUtility.HtmlEncode(dataRow["teamname"]) + "</li>";
                }
                // With no membership rows the list shows only "None" instead of an empty ul.
                if (dataTable2.Rows.Count == 0)
                {
                    text3 = "<span>None</span>";
                }
                text3 += "<br/>";
                // The whole markup travels as the single cell of the single row in AddedRows.
                jsReturnObject.AddedRows.Add(new string[]
                {
                    "<ul style=\"list-style: none; padding: 0px; margin: 0px;\">" + text3 + "</ul>"
                });
                ConfigLog.Write((int)ChangeType.updated, "Altered teams for agent: '" + text + "'. (Users)", text, User.Current());
                // Team, Agent and Event cache items are refilled because membership changes reach
                // all three.
                List<CacheItem> list = new List<CacheItem>();
                list.Add(CacheItem.Team);
                list.Add(CacheItem.Agent);
                list.Add(CacheItem.Event);
                CacheController.FillCache(list, true);
            }
            catch (Exception ex)
            {
                // CustomException messages are meant for the user and are not logged; any other
                // exception goes to the error file, yet its message still goes back in Emsg.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            // Clears any buffered output so the reply holds only the JSON text.
            p.Response.Clear();
            p.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Deletes the user in request "userid" once their agent has no tickets and the user has no
        /// history rows. On success the response is the user id as plain text; on any exception
        /// inside the try the status is set to 500 and the message written. The userid is parsed
        /// before the try, so a missing or non-numeric value is not turned into a 500 reply by this
        /// method.
        /// </summary>
        private static void DeleteAgent()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            int num = int.Parse(current.Request["userid"]);
            try
            {
                // Looks up the agent id, which keys the ticket check, the assign exclusions and
                // the cache entry below; a user with no agent row fails at Rows[0] and lands in
                // the catch.
                int num2 = int.Parse(DB.ExecuteDataset("SELECT agentid FROM htblagents WHERE userid=@p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num)
                }).Rows[0][0].ToString());
                // Tickets are counted by agent id, while the history check below is by user id.
                if (int.Parse(DB.ExecuteDataset("SELECT count(ticketid) FROM htblticket WHERE agentid=@p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num2)
                }).Rows[0][0].ToString()) > 0)
                {
                    throw new CustomException("This agent still has some tickets.");
                }
                // Any history row written by this user blocks the delete, e.g. a count of 1
                // returns "Can't delete an agent with history."
                if (int.Parse(DB.ExecuteDataset("SELECT count(ticketid) FROM htblhistory WHERE userid=@p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num)
                }).Rows[0][0].ToString()) > 0)
                {
                    throw new CustomException("Can't delete an agent with history.");
                }
                // Both checks run before any delete, so a refused request changes nothing.
                DB.ExecuteNonQuery("DELETE FROM htblUsers WHERE userid=@p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num)
                });
                // Assignment exclusions of type 1 are keyed by agent id, so num2 rather than the
                // user id is used here.
                DB.ExecuteNonQuery("DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", num2)
                });
                page.Response.Clear();
                page.Response.Write(num);
                // The agent's cache entry is removed by agent id, after the reply text has been
                // written.
                CacheController.DeleteCacheItem(CacheItem.Agent, num2);
                ConfigLog.Write((int)ChangeType.deleted, "Deleted agent. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Sets htblagents.active for user "id" from request "active" (0 or 1) and replies with
        /// JSON. Deactivating is refused while the agent is the default agent of a ticket type or
        /// is referenced by a dispatching rule action of type 5; activating is refused when no
        /// license is free (outside a trial) or the agent has no team. When the user changed is the
        /// signed-in one, the session's agent id, agent config, open tabs and filter tabs are
        /// brought in line with the new state.
        /// </summary>
        private static void UpdateActive()
        {
            // Both "active" and "id" are parsed before the try, so bad values raise outside this
            // method's JSON error handling.
            int num = int.Parse(HttpContext.Current.Request["active"]);
            System.Web.UI.Page p = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            int num2 = int.Parse(current.Request["id"]);
            try
            {
                // The agent id from this row feeds the ticket type, rule and team queries; a user
                // with no agent row fails at Rows[0] inside the try.
                DataTable dataTable = DB.ExecuteDataset("SELECT htblusers.username, htblusers.userdomain, htblagents.agentid FROM htblusers INNER JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userid = @p1", new IDbDataParameter[]
				{
					DB.NewDBParameter("@p1", num2)
				});
                int num3 = User.Current().License.LicensedAgents;
                if (num == 0)
                {
                    List<string> list = new List<string>();
                    // Collects the names of ticket types that use this agent as their default,
                    // HTML-encoded because they end up inside the error markup.
                    DataTable dataTable2 = DB.ExecuteDataset("SELECT typename FROM htbltickettypes WHERE agentid = @p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", dataTable.Rows[0]["agentid"])
					});
                    if (dataTable2.Rows.Count > 0)
                    {
                        string text = "";
                        foreach (DataRow dataRow in dataTable2.Rows)
                        {
                            if (text != "")
                            {
                                text += ", ";
                            }
                            text = string.Concat(new object[]
							{
								text,
								HttpUtility.HtmlEncode(Convert.ToString(dataRow[0]))
							});
                        }
                        list.Add("Default agent of ticket types: " + text + ".");
                    }
                    // Collects dispatching rule names whose actions point at this agent through
                    // type 5 with typeid set to the agent id.
                    DataTable dataTable3 = DB.ExecuteDataset("SELECT htblspecialrules.name FROM htblspecialrulesactions JOIN htblspecialrules on htblspecialrules.ruleid = htblspecialrulesactions.ruleid WHERE type = 5 AND typeid = @p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", dataTable.Rows[0]["agentid"])
					});
                    if (dataTable3.Rows.Count > 0)
                    {
                        string text2 = "";
                        foreach (DataRow dataRow2 in dataTable3.Rows)
                        {
                            if (text2 != "")
                            {
                                text2 += ", ";
                            }
                            text2 = string.Concat(new object[]
							{
								text2,
								HttpUtility.HtmlEncode(Convert.ToString(dataRow2[0]))
							});
                        }
                        list.Add("Linked to ticket dispatching rules: " + text2 + ".");
                    }
                    // All links found are reported together in one HTML message, thrown as
                    // CustomException so it reaches the user unlogged and nothing is updated.
                    if (list.Count > 0)
                    {
                        string text3 = "<p>This agent is still linked to the following configurated options:</p><ul>";
                        foreach (string text4 in list)
                        {
                            text3 = text3 + "<li>" + text4 + "</li>";
                        }
                        text3 += "</ul>";
                        throw new CustomException(text3);
                    }
                }
                if (!User.Current().License.AgentTrial)
                {
                    // Counts active agents tied to users with userid above 0. With 5 licenses, 5
                    // active agents means activation is refused and 4 means it goes ahead;
                    // deactivation is never blocked by this check.
                    int num4 = (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1) AND htblusers.userid > 0", new IDbDataParameter[0]);
                    if (num == 1 && num3 <= num4)
                    {
                        throw new CustomException("You do not have enough licenses to activate another agent.");
                    }
                }
                // The team check runs only when activating; deactivating an agent with no teams is
                // allowed.
                if (num == 1 && DB.ExecuteDataset("SELECT teamid FROM htblagentteam WHERE agentid = @p1", new IDbDataParameter[]
				{
					DB.NewDBParameter("@p1", dataTable.Rows[0]["agentid"])
				}).Rows.Count == 0)
                {
                    throw new CustomException("Agents need to belong to at least one team.");
                }
                // The old active flag is read before the update so the log entry can record both
                // the old and new value.
                bool wasActive = (bool)DB.ExecuteScalar("Select active from htblAgents where userid = @userid", new IDbDataParameter[]
				{
					DB.NewDBParameter("@userid", num2)
				});
                string userName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", new IDbDataParameter[]
				{
					DB.NewDBParameter("@userid", num2)
				}));
                // disabledbysystem is reset to 0 on every change, whichever way the flag moves.
                DB.ExecuteNonQuery("UPDATE htblAgents SET active=@p1, disabledbysystem=0 WHERE userid=@p2", new IDbDataParameter[]
				{
					DB.NewDBParameter("@p1", num),
					DB.NewDBParameter("@p2", num2)
				});
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Active' checkbox in Users table, row '" + userName + "'.", wasActive, Convert.ToBoolean(num), User.Current(), "checkbox");
                // Reads the agent id again by user id; it keys the session agent id and the cache
                // update below.
                int num5 = int.Parse(DB.ExecuteScalar("SELECT agentid FROM htblagents where userid = @p1", new IDbDataParameter[]
				{
					DB.NewDBParameter("@p1", num2)
				}).ToString());
                // Session state is touched only when the row being changed belongs to the
                // signed-in user.
                if (User.Current().UserID.ToString() == current.Request["id"])
                {
                    if (num == 1)
                    {
                        User.Current().AgentID = num5;
                        DataTable dataTable4 = DB.ExecuteDataset("SELECT * FROM htblagentconfig WHERE agentid = @p1", new IDbDataParameter[]
						{
							DB.NewDBParameter("@p1", User.Current().AgentID)
						});
                        // When the user has no config row yet, one is stored with all email flags
                        // at 0, while the table placed in the session gets one new row with every
                        // column set to 1.
                        if (dataTable4.Rows.Count == 0)
                        {
                            DB.ExecuteNonQuery("INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)", new IDbDataParameter[]
							{
								DB.NewDBParameter("@p1", User.Current().AgentID)
							});
                            dataTable4.Rows.Add(dataTable4.NewRow());
                            foreach (DataColumn dataColumn in dataTable4.Columns)
                            {
                                dataTable4.Rows[0][dataColumn.ColumnName] = 1;
                            }
                        }
                        current.Session["agentconfig"] = dataTable4;
                        HelpdeskActions2.LoadFilterTabs(false);
                    }
                    else
                    {
                        // AgentID 0 marks the signed-in user as no longer acting as an agent, and
                        // their saved custom filters are deleted.
                        User.Current().AgentID = 0;
                        DB.ExecuteNonQuery("DELETE FROM htblsavedcustomfilters WHERE userid=@p1", new IDbDataParameter[]
						{
							DB.NewDBParameter("@p1", num2)
						});
                        if (current.Request["id"] == User.Current().UserID.ToString())
                        {
                            HelpdeskActions2.LoadFilterTabs(false);
                        }
                    }
                    User.Current().Inactive = (num == 0);
                    // Open tabs are dropped from the session after either change.
                    current.Session["opentabs"] = null;
                }
                // The agent's cache entry is refreshed whether the agent was activated or
                // deactivated.
                CacheController.UpdateCacheItem(CacheItem.Agent, num5, true);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            p.Response.Clear();
            p.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Sets the role of user "userid" to "permissionselect", storing NULL when the value is 0.
        /// Replies with "ok" on success or with the exception message, without a status change, on
        /// failure; both request values are parsed before the try.
        /// </summary>
        private static void UpdateRole()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            int userId = int.Parse(current.Request["userid"]);
            int num = int.Parse(current.Request["permissionselect"]);
            try
            {
                string text = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", new IDbDataParameter[]
					{
						DB.NewDBParameter("@userid", int.Parse(current.Request["userid"]))
					}));
                DB.ExecuteNonQuery("UPDATE htblusers SET roleid=@p1 WHERE userid=@p2", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", (num != 0) ? ((object)num) : DBNull.Value),
						DB.NewDBParameter("@p2", userId)
					});
                page.Response.Write("ok");
                // The Client cache item keyed by user id is refreshed and AgentOptions is updated,
                // as a role change reaches both.
                CacheController.UpdateCacheItem(CacheItem.Client, userId, true);
                UpdateController.Update(new UpdateItem[]
					{
						UpdateItem.AgentOptions
					});
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Role' in users table, row '" + text + "'. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Makes user "id" an agent when "toagent" is "1" and otherwise turns the agent back into a
        /// plain user. On success Emsg carries num: "1" when a new agent was created active, "0"
        /// when it was created inactive for lack of a license or when an agent was turned back into
        /// a user.
        /// </summary>
        private static void ToAgentOrUser()
        {
            HttpContext current = HttpContext.Current;
            System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int num = 0;
                string text = Utils.FixDbNull<string>(DB.ExecuteScalar("select name from htblusers where userid = @userid", new IDbDataParameter[]
					{
						DB.NewDBParameter("@userid", int.Parse(current.Request["id"]))
					}));
                if (current.Request["toagent"] == "1")
                {
                    int licensedAgents = User.Current().License.LicensedAgents;
                    // Team lists here are split on ';', not on ',' as in AddTeamLeader.
                    string[] array = current.Request["teams"].Split(new char[]
					{
						';'
					}, StringSplitOptions.RemoveEmptyEntries);
                    string[] array2 = current.Request["leaders"].Split(new char[]
					{
						';'
					}, StringSplitOptions.RemoveEmptyEntries);
                    // At least one plain team is required, whatever the license state.
                    if (array.Length == 0)
                    {
                        throw new CustomException("Agents need to belong to at least one team.");
                    }
                    int num2;
                    // Outside a trial, a missing license does not refuse the request; the agent is
                    // created inactive. With 3 licenses and 3 active agents the row is inserted
                    // with active 0 and Emsg is "0".
                    if (!User.Current().License.AgentTrial)
                    {
                        int num3 = (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1) AND htblusers.userid > 0", new IDbDataParameter[0]);
                        if (licensedAgents > num3)
                        {
                            // num2, filled by ExecuteInsert, is used as the agent id for the team
                            // and config rows below.
                            DB.ExecuteInsert("INSERT htblAgents (userid,active) VALUES (@p1,1)", out num2, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", current.Request["id"])
                        });
                            num = 1;
                        }
                        else
                        {
                            DB.ExecuteInsert("INSERT htblAgents (userid,active) VALUES (@p1,0)", out num2, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", current.Request["id"])
                        });
                        }
                    }
                    else
                    {
                        DB.ExecuteInsert("INSERT htblAgents (userid,active) VALUES (@p1,1)", out num2, new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", current.Request["id"])
                        });
                        num = 1;
                    }
                    // Unlike AddTeamLeader, a team named in both lists gets two rows, one per
                    // webroleid; the grouped query in AddTeamLeader then shows it once, as leader.
                    foreach (string p2 in array)
                    {
                        DB.ExecuteNonQuery("INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", num2),
                        DB.NewDBParameter("@p2", p2),
                        DB.NewDBParameter("@p3", 1)
                    });
                    }
                    foreach (string p3 in array2)
                    {
                        DB.ExecuteNonQuery("INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", num2),
                        DB.NewDBParameter("@p2", p3),
                        DB.NewDBParameter("@p3", 2)
                    });
                    }
                    // New agents start with every email notification flag off.
                    DB.ExecuteNonQuery("INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", num2)
                    });
                    // Default ticket filters are only created when the user has none, so a user
                    // who was an agent before keeps their filters.
                    if (DB.ExecuteDataset("SELECT filterid FROM htblcustomticketfilters WHERE userid = @p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", current.Request["id"])
                }).Rows.Count == 0)
                    {
                        createDefaultTicketFilters(int.Parse(current.Request["id"]));
                    }
                    // When the new agent is the signed-in user, the session's agent id and
                    // agentconfig are loaded now and open tabs cleared, before the filter tabs are
                    // reloaded.
                    if (current.Request["id"] == User.Current().UserID.ToString())
                    {
                        User.Current().AgentID = int.Parse(DB.ExecuteScalar("SELECT agentid FROM htblagents where userid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", current.Request["id"])
                    }).ToString());
                        DataTable dataTable = DB.ExecuteDataset("SELECT * FROM htblagentconfig WHERE agentid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", User.Current().AgentID)
                    });
                        // Same fallback as in UpdateActive: a stored row with flags at 0 and a
                        // session row with every column set to 1.
                        if (dataTable.Rows.Count == 0)
                        {
                            DB.ExecuteNonQuery("INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", User.Current().AgentID)
                        });
                            dataTable.Rows.Add(dataTable.NewRow());
                            foreach (DataColumn dataColumn in dataTable.Columns)
                            {
                                dataTable.Rows[0][dataColumn.ColumnName] = 1;
                            }
                        }
                        current.Session["agentconfig"] = dataTable;
                        current.Session["opentabs"] = null;
                        HelpdeskActions2.LoadFilterTabs(false);
                    }
                    WebUser.SetHelpdeskTab(-1, int.Parse(current.Request["id"]));
                    // Team, Agent and Event caches are refilled and AgentOptions updated, as in
                    // the membership and role handlers.
                    ConfigLog.Write((int)ChangeType.updated, "Made user '" + text + "' an agent. (Users)", User.Current());
                    List<CacheItem> list = new List<CacheItem>();
                    list.Add(CacheItem.Team);
                    list.Add(CacheItem.Agent);
                    list.Add(CacheItem.Event);
                    CacheController.FillCache(list, true);
                    UpdateController.Update(new UpdateItem[]
                {
                    UpdateItem.AgentOptions
                });
                }
                else
                {
                    // Demotion needs an existing agent row; without one Rows[0] throws and the
                    // message comes back as the JSON error.
                    int num4 = int.Parse(DB.ExecuteDataset("SELECT agentid FROM htblagents WHERE userid=@p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", current.Request["id"])
					}).Rows[0][0].ToString());
                    // Any ticket still assigned to the agent blocks demotion.
                    if (DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE agentid=@p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num4)
					}).Rows.Count > 0)
                    {
                        throw new CustomException("This agent still has some tickets.");
                    }
                    // History rows naming the agent in either agentid or agentid2 block demotion
                    // until the data is moved to another agent.
                    if (DB.ExecuteDataset("SELECT histid FROM htblhistory WHERE agentid = @p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num4)
					}).Rows.Count > 0)
                    {
                        throw new CustomException("Please transfer this agent's data to a different agent first.");
                    }
                    if (DB.ExecuteDataset("SELECT histid FROM htblhistory WHERE agentid2 = @p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num4)
					}).Rows.Count > 0)
                    {
                        throw new CustomException("Please transfer this agent's data to a different agent first.");
                    }
                    // Ticket types that used this agent as default are cleared to NULL here, while
                    // UpdateActive refuses to deactivate in that case.
                    DB.ExecuteNonQuery("UPDATE htbltickettypes SET agentid = NULL WHERE agentid=@p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num4)
					});
                    // Team rows go before the agent row they refer to; exclusions and saved
                    // filters are cleared after it.
                    DB.ExecuteNonQuery("DELETE FROM htblAgentTeam WHERE agentid=@p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num4)
					});
                    DB.ExecuteNonQuery("DELETE FROM htblAgents WHERE userid=@p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", current.Request["id"])
					});
                    DB.ExecuteNonQuery("DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num4)
					});
                    DB.ExecuteNonQuery("DELETE FROM htblsavedcustomfilters WHERE userid=@p1", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", current.Request["id"])
					});
                    if (current.Request["id"] == User.Current().UserID.ToString())
                    {
                        HelpdeskActions2.LoadFilterTabs(false);
                    }
                    // Drops the signed-in user's agent id when it matches the agent just removed,
                    // e.g. AgentID 7 and num4 7 gives 0.
                    if (User.Current().IsAgent() && User.Current().AgentID.ToString() == num4.ToString())
                    {
                        User.Current().AgentID = 0;
                    }
                    ConfigLog.Write((int)ChangeType.updated, "Made agent '" + text + "' a user. (Users)", User.Current());
                    CacheController.DeleteCacheItem(CacheItem.Agent, num4);
                }
                jsReturnObject.Emsg = num.ToString();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsReturnObject.Emsg = ex.Message;
                jsReturnObject.Error = true;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Replies with every agent whose user id is above request "lastfound", newest agent id
        /// first, as [userid, name] rows; lastfound 10 returns only agents with user ids 11 and up.
        /// Any exception is swallowed and nothing is written.
        /// </summary>
        private static void RefreshUsers()
        {
            HttpContext current = HttpContext.Current;
            try
            {
                int num = int.Parse(current.Request["lastfound"]);
                DataTable dataTable = DB.ExecuteDataset("SELECT htblUsers.userid, htblUsers.name FROM htblagents INNER JOIN\r\n                                                    htblUsers ON htblagents.userid = htblUsers.userid WHERE htblUsers.userid > @p1\r\n                                                    ORDER BY htblagents.agentid DESC", new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", num)
					});
                JsReturnObject jsReturnObject = new JsReturnObject();
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string[] row = new string[]
						{
							dataRow[0].ToString(),
							dataRow[1].ToString()
						};
                    jsReturnObject.AddedRows.Add(row);
                }
                // Clears any pending server error on the context before writing the JSON.
                current.ClearError();
                current.Response.Write(jsReturnObject.GetJson());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Replies with the team with the highest team id as a single [teamid, teamname] row. With
        /// no teams, Rows[0] throws and the empty catch leaves the response with nothing written.
        /// </summary>
        private static void RefreshTeams()
        {
            try
            {
                DataTable dataTable = DB.ExecuteDataset("SELECT TOP 1 htblTeams.teamid, htblTeams.teamname FROM htblTeams ORDER BY htblTeams.teamid DESC", new IDbDataParameter[0]);
                JsReturnObject jsReturnObject = new JsReturnObject();
                string[] row = new string[]
					{
						dataTable.Rows[0][0].ToString(),
						dataTable.Rows[0][1].ToString()
					};
                jsReturnObject.AddedRows.Add(row);
                HttpContext current = HttpContext.Current;
                current.ClearError();
                current.Response.Write(jsReturnObject.GetJson());
            }
            catch
            {
            }
        }
    }
}
