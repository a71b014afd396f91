/*
 * Copies one helpdesk agent's setup onto another agent's user through two request handlers. Both
 * read the source agent id from the "agentselect" request field and the destination user id from
 * "id", and both answer with the JSON of a JsReturnObject. copyagentsoptions has two paths: with
 * "senddata" equal to "1" it only returns the source agent's settings as a preview; otherwise it
 * writes that agent's active flag, teams, email settings, assignment exclusion, custom filters and
 * ticket sort onto the destination. copyagentinfo moves tickets, history, notes, schedules,
 * subscriptions and rule references from the source agent and its user to the destination, then
 * writes history rows for the moved tickets. On failure, both return the error message together
 * with the destination id.
 */
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Handles the copy-settings request. The source agent comes from "agentselect" and the
        /// destination user from "id". The destination user must already have an htblagents row,
        /// and the source agent must have a user row; if either is missing, the Rows[0] access
        /// throws and the request comes back as an error response.
        /// </summary>
        private static void copyagentsoptions()
        {
            // The cast sits outside the try block, so this handler must run under a Page; any
            // other handler type throws to the caller instead of producing JSON.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;

            // Collects the error flag, message and result rows; its JSON is written once at the
            // end, whether the request succeeded or failed.
            JsReturnObject ret = new JsReturnObject();

            try
            {
                // Source agent id. A missing or non-numeric value throws FormatException, which
                // the catch turns into an error response.
                int agentid = int.Parse(current.Request["agentselect"]);
                // Team and web-role pairs of the source agent. The inner join with htblteams
                // limits these to teams that have an htblteams row. The preview returns these
                // pairs, and the write path copies them.
                DataTable existingReFras = DB.ExecuteDataset(@"SELECT htblagentteam.teamid, htblagentteam.webroleid
                                                    FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid
                                                    WHERE (htblagentteam.agentid = @p1)", new IDbDataParameter[1] { DB.NewDBParameter("@p1", agentid) });
                // Single row for the source agent, holding its user id, active flag, ticket sort
                // and the user's roleid under the alias permissionid. Later code reads only
                // Rows[0].
                DataTable agentUser = DB.ExecuteDataset("SELECT htblusers.userid, htblagents.active, htblusers.ticketssort, htblusers.roleid AS permissionid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblagents.agentid = @p1", new IDbDataParameter[1]
                {
                    DB.NewDBParameter("@p1", agentid)
                });

                // The destination user id is looked up here only to fetch the name that goes into
                // the config log message.
                int userIdToBeCopied = int.Parse(current.Request["id"]);
                string user = Utils.FixDbNull<string>(DB.ExecuteScalar(@"Select name from htblUsers  where userid = @userid", new IDbDataParameter[1]
            {
              DB.NewDBParameter("@userid", userIdToBeCopied)
            }));
                // Resolves the source agent's user id, only so that its name can be shown in the
                // log. The direct (int) cast requires the scalar to come back as a boxed int.
                int userid = (int)DB.ExecuteScalar(@"Select userid from htblagents  where agentid = @agentid", new IDbDataParameter[1]
                {
                    DB.NewDBParameter("@agentid", int.Parse(current.Request["agentselect"]))
                });
                string selectedAgent = Utils.FixDbNull<string>(DB.ExecuteScalar(@"Select name from htblUsers  where userid = @userid", new IDbDataParameter[1]
            {
              DB.NewDBParameter("@userid", userid)
            }));

                // Any "senddata" value other than "1", including an absent one, takes this write
                // path. Only "1" takes the read-only preview branch below.
                if (current.Request["senddata"] == null || current.Request["senddata"] != "1")
                {
                    // Finds the destination user's agent row. The raw request string is passed as
                    // the parameter here, while other places parse it to int first.
                    DataTable existingInfo = DB.ExecuteDataset("SELECT agentid, active FROM htblagents WHERE userid = @p1", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@p1",  (current.Request["id"]))
                    });
                    int agentId = int.Parse(existingInfo.Rows[0]["agentid"].ToString());
                    // The licence check runs only when the copy would switch an inactive
                    // destination to active. A destination that is already active, or a source
                    // that is inactive, skips the check.
                    if (bool.Parse(agentUser.Rows[0]["active"].ToString()) && !bool.Parse(existingInfo.Rows[0]["active"].ToString()))
                    {
                        // Example: with LicensedAgents = 5, num is 6. The exception fires when the
                        // active count is 6 or more. With 5 active agents the copy goes ahead.
                        int num = User.Current().License.LicensedAgents + 1;
                        int activeAgents = int.Parse(DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents WHERE (active = 1)", new IDbDataParameter[0]).ToString());
                        // CustomException is not written to the error file, so the user only sees
                        // this message.
                        if (num <= activeAgents)
                            throw new CustomException("You do not have enough agent licenses to make this agent active.");
                    }
                    // Sets the destination's active flag to match the source in both directions,
                    // so an inactive source also deactivates the destination.
                    DB.ExecuteNonQuery("UPDATE htblagents SET active = @p1 WHERE agentid = @p3", new IDbDataParameter[2]
                    {
                        DB.NewDBParameter("@p1", bool.Parse(agentUser.Rows[0]["active"].ToString()) ? 1 : 0),
                        DB.NewDBParameter("@p3", agentId)
                    });
                    // The destination's team memberships are replaced as a whole: they are deleted
                    // here and rebuilt from the source list. If the source has no teams, the
                    // destination is left with none. Each statement runs on its own, so an
                    // exception in a later step leaves the earlier changes in place.
                    DB.ExecuteNonQuery("DELETE FROM htblagentteam WHERE agentid = @p1", new IDbDataParameter[1]
                    {
                      DB.NewDBParameter("@p1", agentId)
                    });

                    foreach (DataRow row in existingReFras.Rows)
                    {
                        DB.ExecuteNonQuery("INSERT htblagentteam (agentid, teamid, webroleid) VALUES (@p1,@p2,@p3)", new IDbDataParameter[3]
                        {
                      DB.NewDBParameter("@p1", agentId),
                      DB.NewDBParameter("@p2",  (row["teamid"])),
                      DB.NewDBParameter("@p3",  (row["webroleid"]))
                        });
                    }
                    // Source agent's notification settings. The next query only checks whether the
                    // destination already has a config row, and that decides between UPDATE and
                    // INSERT.
                    DataTable dataTable6 = DB.ExecuteDataset("SELECT * FROM htblagentconfig WHERE agentid = @p1", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@p1", agentid)
                    });
                    bool flag = DB.ExecuteDataset("SELECT * FROM htblagentconfig WHERE agentid = @p1", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@p1", agentId)
                    }).Rows.Count > 0;
                    // Four cases. If the source has config, its four email flags are copied,
                    // updating or inserting the destination row. If the source has none, the
                    // destination gets 1 for all four flags, again by update or insert.
                    if (dataTable6.Rows.Count > 0)
                    {
                        if (flag)
                        {
                            DB.ExecuteNonQuery("UPDATE htblagentconfig SET emailonassigned = @p1, emailonagentupdate = @p2, emailonclientupdate = @p3, emailonstatechange = @p4 WHERE agentid = @p5", new IDbDataParameter[5]
                            {
                DB.NewDBParameter("@p1", dataTable6.Rows[0]["emailonassigned"]),
                DB.NewDBParameter("@p2", dataTable6.Rows[0]["emailonagentupdate"]),
                DB.NewDBParameter("@p3", dataTable6.Rows[0]["emailonclientupdate"]),
                DB.NewDBParameter("@p4", dataTable6.Rows[0]["emailonstatechange"]),
                DB.NewDBParameter("@p5", agentId)
                            });
                        }
                        else
                        {
                            DB.ExecuteNonQuery("INSERT htblagentconfig (agentid,emailonassigned,emailonagentupdate,emailonclientupdate,emailonstatechange) VALUES (@p5,@p1,@p2,@p3,@p4)", new IDbDataParameter[5]
                            {
                DB.NewDBParameter("@p1", dataTable6.Rows[0]["emailonassigned"]),
                DB.NewDBParameter("@p2", dataTable6.Rows[0]["emailonagentupdate"]),
                DB.NewDBParameter("@p3", dataTable6.Rows[0]["emailonclientupdate"]),
                DB.NewDBParameter("@p4", dataTable6.Rows[0]["emailonstatechange"]),
                DB.NewDBParameter("@p5", agentId)
                            });
                        }
                    }
                    else if (flag)
                    {
                        DB.ExecuteNonQuery("UPDATE htblagentconfig SET emailonassigned = @p1, emailonagentupdate = @p2, emailonclientupdate = @p3, emailonstatechange = @p4 WHERE agentid = @p5", new IDbDataParameter[5]
                        {
              DB.NewDBParameter("@p1", 1),
              DB.NewDBParameter("@p2", 1),
              DB.NewDBParameter("@p3", 1),
              DB.NewDBParameter("@p4", 1),
              DB.NewDBParameter("@p5", agentId)
                        });
                    }
                    else
                    {
                        DB.ExecuteNonQuery("INSERT htblagentconfig (agentid,emailonassigned,emailonagentupdate,emailonclientupdate,emailonstatechange) VALUES (@p5,@p1,@p2,@p3,@p4)", new IDbDataParameter[5]
                        {
              DB.NewDBParameter("@p1", 1),
              DB.NewDBParameter("@p2", 1),
              DB.NewDBParameter("@p3", 1),
              DB.NewDBParameter("@p4", 1),
              DB.NewDBParameter("@p5", agentId)
                        });
                    }
                    // Adds a type 1 assignment exclusion for the destination only when the source
                    // has one. An existing destination exclusion is never removed. The empty catch
                    // swallows any insert error, so the copy continues whether or not the row was
                    // added.
                    if (DB.ExecuteDataset("SELECT assignexclusionid FROM htblassignexclusions WHERE typeid = @p1 AND type = 1", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@p1", agentid)
                    }).Rows.Count > 0)
                    {
                        try
                        {
                            DB.ExecuteNonQuery("INSERT htblassignexclusions (type, typeid) VALUES (1, @p1)", new IDbDataParameter[1]
                            {
                DB.NewDBParameter("@p1", agentId)
                            });
                        }
                        catch
                        {
                        }
                    }
                    // Custom ticket filters owned by the source user. They are added to the
                    // destination's own filters, not swapped in for them, so repeating the copy
                    // creates duplicates.
                    DataTable dataTable7 = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE userid = @p1", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@p1", agentUser.Rows[0]["userid"])
                    });
                    foreach (DataRow dataRow in dataTable7.Rows)
                    {
                        int num = int.Parse(current.Request["id"].ToString());
                        int filterid;
                        // INSERT…SELECT duplicates the filter row with userid replaced by the
                        // destination id. That id is concatenated into the SQL as text, but it
                        // comes from int.Parse, so it is always numeric. ExecuteInsert returns the
                        // new row's id through filterid.
                        DB.ExecuteInsert("INSERT htblcustomticketfilters (title, agents, clients, flagged, datefrom, dateto, spam, userid, assigned, unassigned, related, slaovertime, subscribed) \r\n                                        SELECT title, agents, clients, flagged, datefrom, dateto, spam, " + num.ToString() + ", assigned, unassigned, related, slaovertime, subscribed FROM htblcustomticketfilters\r\n                                        WHERE filterid = @p1", out filterid, new IDbDataParameter[1]
                        {
              DB.NewDBParameter("@p1", dataRow["filterid"])
                        });
                        // Copies the filter's items under the new filterid, so the copy gets its
                        // own item list rather than sharing the source's.
                        DB.ExecuteNonQuery("INSERT htblcustomticketfilteritems (filterid, type, itemid) SELECT " + filterid.ToString() + ", type, itemid FROM htblcustomticketfilteritems WHERE filterid = @p1", new IDbDataParameter[1]
                        {
              DB.NewDBParameter("@p1", dataRow["filterid"])
                        });
                    }
                    // Copies the source user's ticket sort setting onto the destination user row.
                    DB.ExecuteNonQuery("UPDATE htblusers SET ticketssort = @p2 WHERE userid = @p3", new IDbDataParameter[2]
                    {
            DB.NewDBParameter("@p2", agentUser.Rows[0]["ticketssort"]),
            DB.NewDBParameter("@p3", current.Request["id"])
                    });
                    // The write path returns one row holding just the destination user id.
                    ret.AddedRows.Add(new string[1] { current.Request["id"] });
                }
                else
                {
                    // The preview's first row is [active as "1"/"0", permissionid]. Each following
                    // row is one [teamid, webroleid] pair from the source agent. No database
                    // changes are made on this path.
                    ret.AddedRows.Add(new string[2]
                    {
            bool.Parse(agentUser.Rows[0]["active"].ToString()) ? "1" : "0",
            agentUser.Rows[0]["permissionid"].ToString()
                    });
                    foreach (DataRow dataRow in existingReFras.Rows)
                        ret.AddedRows.Add(new string[2]
                        {
              dataRow["teamid"].ToString(),
              dataRow["webroleid"].ToString()
                        });
                }
                // The config log line is written on both the preview and the write path.
                ConfigLog.Write((int)ChangeType.updated, "Copied configuration from agent '" + selectedAgent + "' to agent '" + user + "'. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                // The comparison checks the exact type, so any exception class derived from
                // CustomException still goes to the error file.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                ret.Error = true;
                ret.Emsg = ex.Message;
                // Failed responses also carry the destination id as their single added row.
                ret.AddedRows.Add(new string[1] { current.Request["id"] });
            }
            // Clearing first drops any output the page has already buffered, so the response body
            // is only this JSON.
            page.Response.Clear();
            page.Response.Write(ret.GetJson());
        }

        /// <summary>
        /// Handles the copy-info request. agentid is the source agent, num1 the destination agent,
        /// num2 the source user and num3 the destination user. Columns that hold user ids are moved
        /// from num2 to num3, and columns that hold agent ids from agentid to num1. The destination
        /// agent must belong to at least one team.
        /// </summary>
        internal static void copyagentinfo()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;

            JsReturnObject ret = new JsReturnObject();

            try
            {
                int agentid = int.Parse(current.Request["agentselect"]);
                // Destination agent id, looked up through the destination user. If the user has no
                // agent row, the ToString call on the scalar fails and the request returns an
                // error.
                int num1 = int.Parse(DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", new IDbDataParameter[1]
                {
          DB.NewDBParameter("@p1",  (current.Request["id"]))
                }).ToString());
                // Probe only. Any failure here, whether a missing team row or a database error, is
                // replaced by the "requires a team" message.
                try
                {
                    int.Parse(DB.ExecuteScalar("SELECT TOP 1 teamid FROM htblagentteam WHERE agentid = @p1", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@p1", num1)
                    }).ToString());
                }
                catch
                {
                    throw new CustomException("The destination agent requires a team.");
                }
                int num2 = int.Parse(DB.ExecuteScalar("SELECT userid FROM htblagents WHERE agentid = @p2", new IDbDataParameter[1]
                {
          DB.NewDBParameter("@p2", agentid)
                }).ToString());
                string previousAgent = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", new IDbDataParameter[1]
            {
              DB.NewDBParameter("@userid", num2)
            }));
                int num3 = int.Parse(current.Request["id"]);
                string destinationAgent = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", new IDbDataParameter[1]
            {
              DB.NewDBParameter("@userid", num3)
            }));
                // The ticket lists are captured before the updates. Once fromuserid and agentid
                // are changed below, these filters would no longer match. The lists drive the
                // history rows written at the end.
                DataTable dataTable1 = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE fromuserid = @p1", new IDbDataParameter[1]
                {
          DB.NewDBParameter("@p1", num2)
                });
                DataTable dataTable2 = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE agentid = @p2", new IDbDataParameter[1]
                {
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid = @p1 WHERE userid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid2 = @p1 WHERE userid2 = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                DB.ExecuteNonQuery("UPDATE htblhistory SET userid3 = @p1 WHERE userid3 = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE agentid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblhistory SET agentid = @p1 WHERE agentid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblhistory SET agentid2 = @p1 WHERE agentid2 = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblnotes SET userid = @p1 WHERE userid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                // Type 5 history rows keep an agent id in the action column, so it is moved here
                // as well; luceneadded is set to 0 on every row this touches.
                DB.ExecuteNonQuery("UPDATE htblhistory SET action = @p1, luceneadded = 0 WHERE action = @p2 AND typeid = 5", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblticket SET userid_lastnote = @p1 WHERE userid_lastnote = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                DB.ExecuteNonQuery("UPDATE htbloldticketdata SET userid = @p1 WHERE userid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                DB.ExecuteNonQuery("UPDATE htbltickettypes SET agentid = @p1 WHERE agentid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                // Merges schedules. For each schedule of the source agent: if the destination is
                // already in it, the source row is deleted so the agent does not appear twice;
                // otherwise the source row is moved to the destination.
                DataTable dataTable3 = DB.ExecuteDataset("SELECT * FROM htblscheduleagents WHERE agentid = @p1", new IDbDataParameter[1]
                {
          DB.NewDBParameter("@p1", agentid)
                });
                foreach (DataRow dataRow in dataTable3.Rows)
                {
                    if (DB.ExecuteDataset("SELECT scheduleid FROM htblscheduleagents WHERE scheduleid = @p1 AND agentid = @p2", new IDbDataParameter[2]
                    {
            DB.NewDBParameter("@p1", dataRow["scheduleid"]),
            DB.NewDBParameter("@p2", num1)
                    }).Rows.Count > 0)
                    {
                        DB.ExecuteNonQuery("DELETE FROM htblscheduleagents WHERE agentid = @p1 AND scheduleid = @p2", new IDbDataParameter[2]
                        {
              DB.NewDBParameter("@p1", agentid),
              DB.NewDBParameter("@p2", dataRow["scheduleid"])
                        });
                    }
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE htblscheduleagents SET agentid = @p2 WHERE agentid = @p4 AND scheduleid= @p1", new IDbDataParameter[3]
                        {
              DB.NewDBParameter("@p1", dataRow["scheduleid"]),
              DB.NewDBParameter("@p2", num1),
              DB.NewDBParameter("@p4", agentid)
                        });
                    }
                }
                // The same agent-id update on htblhistory as earlier, run again after the schedule
                // step.
                DB.ExecuteNonQuery("UPDATE htblhistory SET agentid = @p1 WHERE agentid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblhistory SET agentid2 = @p1 WHERE agentid2 = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET agentid = @p1 WHERE agentid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num3),
          DB.NewDBParameter("@p2", num2)
                });
                // Rule actions of type 5 and assignment exclusions of type 1 store an agent id in
                // typeid, so they follow the agent to the destination.
                DB.ExecuteNonQuery("UPDATE htblspecialrulesactions SET typeid = @p1 WHERE typeid = @p2 AND [type] = 5", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                DB.ExecuteNonQuery("UPDATE htblassignexclusions SET typeid = @p1 WHERE typeid = @p2 AND [type] = 1", new IDbDataParameter[2]
                {
          DB.NewDBParameter("@p1", num1),
          DB.NewDBParameter("@p2", agentid)
                });
                // Adds history entries of type 36 for tickets the source user raised. The inner
                // join on htblticketteam gives one row per team, so a ticket with no team row gets
                // no entry, and a ticket with two team rows gets two.
                foreach (DataRow ticket in dataTable1.Rows)
                {
                    DataTable dataTable4 = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid \r\n                                    FROM htblticket \r\n                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid \r\n                                    WHERE htblticket.ticketid = @ticketid", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@ticketid", ticket["ticketid"])
                    });
                    foreach (DataRow dataRow in dataTable4.Rows)
                    {
                        // userid is the current logged-in user, userid2 is the destination user
                        // and userid3 is the source user. agentid is read after the earlier
                        // updates, so it already holds the new agent.
                        DB.ExecuteNonQuery("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, userid3) VALUES (@userid, @ticketid, @typeid, \r\n                                    @ticketstate, @tickettypeid, @priority, @teamid, @agentid, @fromuserid, @userid3)", new IDbDataParameter[10]
                        {
              DB.NewDBParameter("@userid",  (User.Current().UserID)),
              DB.NewDBParameter("@ticketid", ticket["ticketid"]),
              DB.NewDBParameter("@typeid", 36),
              DB.NewDBParameter("@ticketstate", dataRow["ticketstateid"]),
              DB.NewDBParameter("@tickettypeid", dataRow["tickettypeid"]),
              DB.NewDBParameter("@priority", dataRow["priority"]),
              DB.NewDBParameter("@teamid", dataRow["teamid"]),
              DB.NewDBParameter("@agentid", dataRow["agentid"]),
              DB.NewDBParameter("@fromuserid", num3),
              DB.NewDBParameter("@userid3", num2)
                        });
                    }
                }
                // Same as the loop above, but with type 37 for the tickets that were assigned to
                // the source agent.
                foreach (DataRow ticket in dataTable2.Rows)
                {
                    DataTable dataTable4 = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid \r\n                                    FROM htblticket \r\n                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid \r\n                                    WHERE htblticket.ticketid = @ticketid", new IDbDataParameter[1]
                    {
            DB.NewDBParameter("@ticketid", ticket["ticketid"])
                    });
                    foreach (DataRow dataRow in dataTable4.Rows)
                    {
                        DB.ExecuteNonQuery("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, userid3) VALUES (@userid, @ticketid, @typeid, \r\n                                    @ticketstate, @tickettypeid, @priority, @teamid, @agentid, @fromuserid, @userid3)", new IDbDataParameter[10]
                        {
              DB.NewDBParameter("@userid",  (User.Current().UserID)),
              DB.NewDBParameter("@ticketid", ticket["ticketid"]),
              DB.NewDBParameter("@typeid", 37),
              DB.NewDBParameter("@ticketstate", dataRow["ticketstateid"]),
              DB.NewDBParameter("@tickettypeid", dataRow["tickettypeid"]),
              DB.NewDBParameter("@priority", dataRow["priority"]),
              DB.NewDBParameter("@teamid", dataRow["teamid"]),
              DB.NewDBParameter("@agentid", dataRow["agentid"]),
              DB.NewDBParameter("@fromuserid", num3),
              DB.NewDBParameter("@userid3", num2)
                        });
                    }
                }
                // Written only when every step above succeeded. A failure after some updates have
                // run skips this log line, and the updates already made stay in place.
                ConfigLog.Write((int)ChangeType.updated, "Copied agent information from agent '" + previousAgent + "' to agent '" + destinationAgent + "'. (Users)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                ret.Error = true;
                ret.Emsg = ex.Message;
                ret.AddedRows.Add(new string[1] { current.Request["id"] });
            }
            page.Response.Clear();
            page.Response.Write(ret.GetJson());
        }
    }
}
