/*
 * Server-side handlers for the helpdesk configuration screens: saving a ticket dispatching rule
 * with its conditions, actions and tasks, reordering dispatching rules, toggling a rule's two
 * checkboxes, and adding or updating automatic ticket closing rules. Each handler reads its input
 * from form fields of the current request, writes through the DB helpers, records a ConfigLog
 * entry and then calls UpdateController.Update for HelpDeskConfig. Every handler ends by writing a
 * JsReturnObject as JSON to the response, on success and on failure alike. A thrown exception is
 * turned into Error plus its message, and it is logged to file unless its type is exactly
 * CustomException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public partial class HelpdeskEmailActions
    {
        private static void SaveDispatchingRule()
        {
            // The request and page come from HttpContext.Current, so this must run on a request
            // thread while the page is the current handler.
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var jsro = new JsReturnObject();
            
            try
            {
                var name = context.Request["name"];
                var description = context.Request["description"];
                // int.Parse throws on a missing or non-numeric field; the catch below returns that
                // as an error before anything is written.
                var nrofconditions = int.Parse(context.Request["nrofconditions"]);
                var nrofactions = int.Parse(context.Request["nrofactions"]);
                var id = int.Parse(context.Request["id"]);
                // A checkbox posts "on" only when ticked and nothing otherwise, so an absent field
                // means false.
                var stopdispatching = (context.Request["stopdispatching"] ?? "") == "on";

                // An empty name or a failed checksum skips all work silently: the response then
                // has Error false and no added rows. The checksum covers the name joined with the
                // first condition's text only.
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + context.Request["conditiontext1"]))
                {
                    // Read before the UPDATE so the log line names the rule as it was before a
                    // rename.
                    var tempname = (string)DB.ExecuteScalar("Select name from htblspecialrules where ruleid=@p1", DB.NewDBParameter("@p1", id));

                    // This runs on its own connection, outside the transaction below, so the
                    // rule's own columns are already saved when the child rows are rebuilt.
                    DB.ExecuteNonQuery("UPDATE htblspecialrules SET name=@p1, description=@p2, stopdispatching=@p5 WHERE ruleid=@p4",
                                        DB.NewDBParameter("@p1", name),
                                        DB.NewDBParameter("@p2", description),
                                        DB.NewDBParameter("@p4", id),
                                        DB.NewDBParameter("@p5", (stopdispatching ? 1 : 0)));

                    // Written before the transaction below: it opens a connection of its own, which
                    // would wait on the transaction's lock.
                    ConfigLog.Write((int)ChangeType.updated, "Altered ticket dispatching rule: '" + tempname + "'. (Ticket dispatching)", User.Current());

                    // The children are replaced wholesale: every condition, action and task of the
                    // rule is deleted here and rebuilt from the posted fields below. These
                    // statements run on one connection in a local transaction (SQL CE has no
                    // distributed transactions, and a TransactionScope over DB's connection-per-call
                    // would need one), so if a later insert throws, nothing is committed and the
                    // rule keeps its old conditions, actions and tasks.
                    using (var conn = DB.NewDbConnection((string)CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
                    {
                    // The transaction is disposed by its using block; leaving the block by an
                    // exception without reaching Commit discards every statement issued through
                    // Cmd.
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    {
                    // A command of this save, on its connection and in its transaction.
                    System.Data.Common.DbCommand Cmd(string sql, params IDbDataParameter[] prms)
                    {
                        // Only each parameter's name and value are copied onto the new command;
                        // nothing else set on the passed parameter is carried over.
                        var cmd = (System.Data.Common.DbCommand)DB.NewDbCommand(sql, conn);
                        cmd.Transaction = (System.Data.Common.DbTransaction)tran;
                        foreach (System.Data.Common.DbParameter prm in prms)
                            DB.AddParameterWithValue(cmd, prm.ParameterName, prm.Value);
                        return cmd;
                    }

                    // All three child tables are cleared inside the transaction, so a failed
                    // rebuild also undoes these deletes.
                    Cmd("DELETE FROM htblspecialrulesconditions WHERE ruleid=@p1",
                                        DB.NewDBParameter("@p1", id)).ExecuteNonQuery();

                    Cmd("DELETE FROM htblspecialrulesactions WHERE ruleid=@p1",
                                        DB.NewDBParameter("@p1", id)).ExecuteNonQuery();

                    Cmd("DELETE FROM htblspecialrulestasks WHERE ruleid=@p1",
                                        DB.NewDBParameter("@p1", id)).ExecuteNonQuery();

                    // Field indexes run from 1 to nrofconditions, and an index whose conditiontype
                    // is absent is skipped, so rows removed on the client leave gaps. With
                    // nrofconditions 3 and no conditiontype2, two conditions are inserted. A count
                    // of 0 leaves the rule with no conditions.
                    for (var i = 1; i <= nrofconditions; i++)
                    {
                        if (context.Request["conditiontype" + i] != null)
                        {
                            Cmd("INSERT INTO htblspecialrulesconditions (ruleid, type, condition, text) VALUES (@p1,@p2,@p3,@p4)",
                                                DB.NewDBParameter("@p1", id),
                                                DB.NewDBParameter("@p2", context.Request["conditiontype" + i]),
                                                DB.NewDBParameter("@p3", context.Request["conditioncondition" + i]),
                                                DB.NewDBParameter("@p4", context.Request["conditiontext" + i])).ExecuteNonQuery();
                        }
                    }

                    for (var i = 1; i <= nrofactions; i++)
                    {
                        if (context.Request["actiontype" + i] != null)
                        {
                            // The action type is compared as a string: "6" becomes a task row with
                            // its agents and teams, "7" and "8" get special typeid values, and any
                            // other type is stored as a plain action.
                            if (context.Request["actiontype" + i] == "6")
                            {
                                // The allday and showtoteam checkboxes are stored as 1 or 0; the
                                // delay, required-minutes and type values are passed on as posted
                                // strings.
                                Cmd("INSERT INTO htblspecialrulestasks (ruleid, typeid, minutesdelay, minutesrequired, title, description, allday, showtoteam) VALUES (@p1,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                                                    DB.NewDBParameter("@p1", id),
                                                    DB.NewDBParameter("@p3", context.Request["tasktypeselect" + i]),
                                                    DB.NewDBParameter("@p4", context.Request["taskdelay" + i]),
                                                    DB.NewDBParameter("@p5", context.Request["taskrequired" + i]),
                                                    DB.NewDBParameter("@p6", context.Request["tasktitle" + i]),
                                                    DB.NewDBParameter("@p7", context.Request["taskdescription" + i]),
                                                    DB.NewDBParameter("@p8", (context.Request["allday" + i] == "on") ? 1 : 0),
                                                    DB.NewDBParameter("@p9", (context.Request["showtoteam" + i] == "on") ? 1 : 0)).ExecuteNonQuery();
                                // Run through Cmd so it shares the connection and transaction of
                                // the INSERT above and returns that task's identity. The value is
                                // turned into text and then parsed because @@IDENTITY does not
                                // come back as an int. It becomes the ruletaskid of every agent
                                // and team row inserted for this task.
                                var sr = int.Parse(Cmd("SELECT @@IDENTITY").ExecuteScalar().ToString());

                                // The field holds a JSON object whose keys are integers and whose
                                // values each carry "id" and "editAllowed", for example
                                // {"0":{"id":12,"editAllowed":true}}. Only the values are used;
                                // the keys are ignored.
                                var agents = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(context.Request["agents" + i]);

                                // A posted JSON null yields a null dictionary, and then no agent
                                // rows are written.
                                if (agents != null)
                                {
                                    foreach (var agent in agents.Values)
                                    {
                                        // Json.NET gives JSON integers inside an object-typed
                                        // value as long, hence the cast through long. A missing
                                        // key or a value of another type throws here and the whole
                                        // save rolls back.
                                        var agid = (int)(long)agent["id"];
                                        var eaAllowed = (bool)agent["editAllowed"];

                                        Cmd("INSERT INTO htblspecialrulestaskagents (ruletaskid,agentid,editallowed) VALUES (@taskid, @agentid, @editallowed)",
                                                           DB.NewDBParameter("@taskid", sr),
                                                           DB.NewDBParameter("@agentid", agid),
                                                           DB.NewDBParameter("@editallowed", eaAllowed)).ExecuteNonQuery();
                                    }
                                }

                                // Same shape as the agents field, and it is handled the same way,
                                // one row per entry in htblspecialrulestaskteams.
                                var teams = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int, Dictionary<string, object>>>(context.Request["teams" + i]);

                                if (teams != null)
                                {
                                    foreach (var team in teams.Values)
                                    {
                                        // driftAgentId holds the team's id here, and
                                        // driftEditAllowed its edit flag.
                                        var driftAgentId = (int)(long)team["id"];
                                        var driftEditAllowed = (bool)team["editAllowed"];

                                        Cmd("INSERT INTO htblspecialrulestaskteams (ruletaskid, teamid, editallowed) VALUES (@taskid, @teamid, @editallowed)",
                                                           DB.NewDBParameter("@taskid", sr),
                                                           DB.NewDBParameter("@teamid", driftAgentId),
                                                           DB.NewDBParameter("@editallowed", driftEditAllowed)).ExecuteNonQuery();
                                    }
                                }
                            }
                            else if (context.Request["actiontype" + i] == "7")
                            {
                                // When followuptype is "0" the fixed value -99999 is stored as
                                // typeid, and followupdays is ignored; otherwise the posted
                                // followupdays text is stored.
                                Cmd("INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)",
                                    DB.NewDBParameter("@p1", id),
                                    DB.NewDBParameter("@p2", context.Request["actiontype" + i]),
                                    DB.NewDBParameter("@p3", (context.Request["followuptype" + i] == "0") ? "-99999" : context.Request["followupdays" + i])).ExecuteNonQuery();
                            }
                            else if (context.Request["actiontype" + i] == "8")
                            {
                                // Type 8 always stores typeid 1, whatever else was posted for this
                                // action.
                                Cmd("INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)",
                                    DB.NewDBParameter("@p1", id),
                                    DB.NewDBParameter("@p2", 8),
                                    DB.NewDBParameter("@p3", 1)).ExecuteNonQuery();
                            }
                            else
                            {
                                // The posted actionaction value is stored verbatim as typeid.
                                Cmd("INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@p1,@p2,@p3)",
                                    DB.NewDBParameter("@p1", id),
                                    DB.NewDBParameter("@p2", context.Request["actiontype" + i]),
                                    DB.NewDBParameter("@p3", context.Request["actionaction" + i])).ExecuteNonQuery();
                            }
                        }
                    }
                    // Reached only after every delete and insert succeeded; the two closing braces
                    // then dispose the transaction and the connection.
                    tran.Commit();
                    }
                    }

                    // Three single-value rows, always in this order: name and description
                    // HTML-encoded for the rules table, then the stop flag as "1" or "0".
                    jsro.AddedRows.Add(new[] { HttpUtility.HtmlEncode(name) });
                    jsro.AddedRows.Add(new[] { HttpUtility.HtmlEncode(description) });
                    jsro.AddedRows.Add(new[] { stopdispatching ? "1" : "0" });

                    // Runs only on the checksum-valid path and only after the commit.
                    UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
                }
            }
            catch (Exception ex)
            {
                // The test is on the exact type, so a subclass of CustomException is still logged;
                // in every case the message goes back to the client.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsro.Error = true;
                jsro.Emsg = ex.Message;
            }
            // Written on every path, including the silent skip when the name or checksum fails.
            page.Response.Write(jsro.GetJson());
        }

        private static void SortDispatchingRules()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var jsReturnObject = new JsReturnObject();

            var ids = context.Request["ids"];
            // The ids come as one comma-separated list, in the new display order.
            var idArr = ids.Split(',');

            try
            {
                // Positions start at 1 and follow the posted order: "7,3,9" gives rule 7 sortorder
                // 1, rule 3 sortorder 2, rule 9 sortorder 3.
                var c = 1;
                foreach (var id in idArr)
                {
                    // Each position is written by a separate statement, with no transaction around
                    // the loop.
                    DB.ExecuteNonQuery("UPDATE htblspecialrules SET sortorder = @p1 WHERE ruleid = @p2",
                        DB.NewDBParameter("@p1", c),
                        DB.NewDBParameter("@p2", id));

                    c++;
                }

                // One log entry covers the whole reorder, whatever the number of rules.
                ConfigLog.Write((int)ChangeType.updated, "Altered 'dispatching rules' positions. (Ticket dispatching)", User.Current());
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }

        private static void ToggleRuleCheckbox()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var jsReturnObject = new JsReturnObject();

            try
            {
                // The presence of the enabled field selects which column is toggled; without it
                // the request is taken to carry stopdispatching instead.
                if (context.Request["enabled"] != null)
                {
                    // The old value is read before the UPDATE so the log entry can record both the
                    // old and the new state. The bool cast expects a bit column and a matching
                    // row.
                    var oldChecked = (bool)DB.ExecuteScalar("Select enabled from htblspecialrules where ruleid = @ruleid",
                        DB.NewDBParameter("@ruleid", context.Request["ruleid"]));

                    var name = (string)DB.ExecuteScalar("Select name from htblspecialrules where ruleid = @ruleid",
                        DB.NewDBParameter("@ruleid", context.Request["ruleid"]));

                    // Only "1" stores true; any other posted value stores false.
                    DB.ExecuteNonQuery("UPDATE htblspecialrules SET enabled = @p1 WHERE ruleid = @p2",
                        DB.NewDBParameter("@p1", context.Request["enabled"] == "1"),
                        DB.NewDBParameter("@p2", context.Request["ruleid"]));

                    // The new state is logged from the parsed integer, where any non-zero value
                    // counts as true.
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Enabled' checkbox in rules table, row '" + name + "'.",
                        oldChecked, Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox");
                }
                else
                {
                    // Mirrors the enabled branch: read the old flag and the name, write the new
                    // flag, then log both states.
                    var oldChecked =
                        (bool)DB.ExecuteScalar("Select stopdispatching from htblspecialrules WHERE ruleid = @ruleid",
                        DB.NewDBParameter("@ruleid", context.Request["ruleid"]));

                    var name = (string)DB.ExecuteScalar("Select name from htblspecialrules where ruleid = @ruleid",
                        DB.NewDBParameter("@ruleid", context.Request["ruleid"]));

                    DB.ExecuteNonQuery("UPDATE htblspecialrules SET stopdispatching = @p1 WHERE ruleid = @p2",
                        DB.NewDBParameter("@p1", context.Request["stopdispatching"] == "1"),
                        DB.NewDBParameter("@p2", context.Request["ruleid"]));

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Stop processing' checkbox in rules table, row '" + name + "'.",
                        oldChecked, Convert.ToBoolean(int.Parse(context.Request["stopdispatching"])), User.Current(), "checkbox");
                }
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }

        private static void AddAutoCloseRule()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var jsReturnObject = new JsReturnObject();
            try
            {
                // Each of the three stages takes an amount (the a fields) and a unit (the b
                // fields); the unit markup built below treats 0 as hours and 1 as days.
                var time1a = int.Parse(context.Request["time1a"]);
                var time2a = int.Parse(context.Request["time2a"]);
                var time3a = int.Parse(context.Request["time3a"]);

                var time1b = int.Parse(context.Request["time1b"]);
                var time2b = int.Parse(context.Request["time2b"]);
                var time3b = int.Parse(context.Request["time3b"]);

                // Checkbox fields are "on" when ticked, stored as 1 or 0.
                var mail1 = (context.Request["mail1"] ?? "") == "on" ? 1 : 0;
                var mail2 = (context.Request["mail2"] ?? "") == "on" ? 1 : 0;

                string message1 = context.Request["message1"];
                string message2 = context.Request["message2"];

                // A missing showntypes or shownstates field throws here, before anything is
                // written.
                var showntypes = context.Request["showntypes"].Split(',');
                var shownstates = context.Request["shownstates"].Split(',');
                

                // Called before the INSERT, so if it throws no rule row is created.
                UpdateAutoCloseFlags(time1a, time2a, time3a, time1b, time2b, time3b, showntypes, shownstates);

                int tablerowid;
                // ExecuteInsert hands back the new row's id through tablerowid; the link rows and
                // the returned markup are all keyed on it.
                DB.ExecuteInsert("INSERT htblautomaticclose (time1,time2,time3,day1,day2,day3,mail1,mail2,message1,message2,lastedited) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,GETDATE())", out tablerowid,
                                    DB.NewDBParameter("@p1", time1a),
                                    DB.NewDBParameter("@p2", time2a),
                                    DB.NewDBParameter("@p3", time3a),
                                    DB.NewDBParameter("@p4", time1b),
                                    DB.NewDBParameter("@p5", time2b),
                                    DB.NewDBParameter("@p6", time3b),
                                    DB.NewDBParameter("@p7", mail1),
                                    DB.NewDBParameter("@p8", mail2),
                                    DB.NewDBParameter("@p9", message1),
                                    DB.NewDBParameter("@p10", message2));

                ConfigLog.Write((int)ChangeType.added, "Added new automatic ticket closing rule. (Automatic ticket closing)", User.Current());

                // One link row is inserted per posted id, each as a separate statement outside any
                // transaction.
                foreach (var showntype in showntypes)
                {
                    DB.ExecuteNonQuery("INSERT htblautomaticclosetickettypes (autocloseid, tickettypeid) VALUES (@p1, @p2)",
                        DB.NewDBParameter("@p1", tablerowid),
                        DB.NewDBParameter("@p2", showntype));
                }

                foreach (var shownstate in shownstates)
                {
                    DB.ExecuteNonQuery("INSERT htblautomaticcloseticketstates (autocloseid, ticketstateid) VALUES (@p1, @p2)",
                        DB.NewDBParameter("@p1", tablerowid),
                        DB.NewDBParameter("@p2", shownstate));
                }

                // The types are read back through the link table rather than taken from the
                // request, so the markup shows only ids that match a ticket type row.
                var namesOfTypes = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON 
                         htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid WHERE htblautomaticclosetickettypes.autocloseid = @p1",
                    DB.NewDBParameter("@p1", tablerowid));

                // Builds the full, HTML-encoded comma-separated list of type names for the
                // tooltip.
                var htmlHelper = "";
                foreach (DataRow type in namesOfTypes.Rows)
                {
                    if (htmlHelper != "")
                    {
                        htmlHelper += ", ";
                    }
                    htmlHelper += HttpUtility.HtmlEncode(type["typename"].ToString());
                }

                var typesOut = "";
                var i = 0;
                // Shows at most three types, then ", ...". With five types, the first three are
                // rendered with ", " between them, and the fourth pass appends ", ..." and stops.
                // With exactly three, the loop ends with no ellipsis.
                foreach (DataRow type in namesOfTypes.Rows)
                {
                    if (i == 3)
                    {
                        typesOut += "<div>, ...</div>";
                        break;
                    }
                    i++;
                    if (typesOut != "")
                    {
                        typesOut += "<div>, </div>";
                    }
                    // Each type is drawn with its icon as a background image and its color taken
                    // from the cache by tickettypeid; the icon, color and name are HTML-encoded.
                    typesOut = typesOut + "<div>" +
                               "<div style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" +
                               HttpUtility.HtmlEncode(type["icon"].ToString()) + "') 0px 0px no-repeat; padding-left: 18px; color: " +
                               HttpUtility.HtmlEncode(Convert.ToString(CacheController.GetItemFromCache(Enums.CacheItem.TicketType, Enums.TranslationAttribute.Color, type["tickettypeid"].ToString()))) + ";\">" +
                               HttpUtility.HtmlEncode(type["typename"].ToString()) + "</div></div>";
                }

                // The tooltip holds every name, while the visible part is cut at three.
                var typesText = "<div title=\"" + htmlHelper + "\">" + typesOut + "</div>";

                // States are handled like the types above, except that their color comes from the
                // state row itself and no icon is drawn.
                var namesOfStates = DB.ExecuteDataset(@"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblautomaticcloseticketstates ON 
                         htblticketstates.ticketstateid = htblautomaticcloseticketstates.ticketstateid WHERE htblautomaticcloseticketstates.autocloseid = @p1",
                    DB.NewDBParameter("@p1", tablerowid));

                htmlHelper = "";
                foreach (DataRow state in namesOfStates.Rows)
                {
                    if (htmlHelper != "")
                    {
                        htmlHelper += ", ";
                    }
                    htmlHelper += HttpUtility.HtmlEncode(state["statename"].ToString());
                }

                var stateOut = "";
                i = 0;
                foreach (DataRow state in namesOfStates.Rows)
                {
                    if (i == 3)
                    {
                        stateOut += "<div>, ...</div>";
                        break;
                    }
                    i++;
                    if (stateOut != "")
                    {
                        stateOut += "<div>, </div>";
                    }
                    stateOut = stateOut + "<div>" +
                               "<div style=\"color: " + HttpUtility.HtmlEncode(state["color"].ToString()) + ";\">" +
                               HttpUtility.HtmlEncode(state["statename"].ToString()) + "</div></div>";
                }

                var statesText = "<div title=\"" + htmlHelper + "\">" + stateOut + "</div>";

                // Eleven cells: the id, the states, the types, then for stages 1 and 2 the time
                // input with its unit select, the mail checkbox and a message edit link, and for
                // stage 3 the time input and a translate link. The times are the integers parsed
                // above; a unit other than 1 leaves hours, the first option, shown. The messages
                // themselves are not included.
                string[] returnrow =
                {
                    tablerowid.ToString(),
                    statesText,
                    typesText,
                    "<input type=\"text\" value=\"" + time1a + "\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time1a\" class=\"actime1 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time1b\" class=\"acday1\"><option value=\"0\">hours</option><option value=\"1\" " + (time1b == 1 ? "selected=\"selected\"" : "") + ">days</option></select>",
                    "<input type=\"checkbox\" title=\"mail1\" class=\"acmail1\" " + (mail1 == 1 ? "checked=\"checked\"" : "") + "/>",
                    "<a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"" + tablerowid + "\" href=\"#\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\"/></a>",
                    "<input type=\"text\" value=\"" + time2a + "\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time2a\" class=\"actime2 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time2b\" class=\"acday2\"><option value=\"0\">hours</option><option value=\"1\" " + (time2b == 1 ? "selected=\"selected\"" : "") + ">days</option></select>",
                    "<input type=\"checkbox\" title=\"mail2\" class=\"acmail2\" " + (mail2 == 1 ? "checked=\"checked\"" : "") + "/>",
                    "<a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"" + tablerowid + "\" href=\"#\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\"/></a>",
                    "<input type=\"text\" value=\"" + time3a + "\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time3a\" class=\"actime3 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time3b\" class=\"acday3\"><option value=\"0\">hours</option><option value=\"1\" " + (time3b == 1 ? "selected=\"selected\"" : "") + ">days</option></select>",
                    "<a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"" + tablerowid + "\" href=\"#\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/translate.png\" width=\"16\" height=\"16\"/></a>"
                };
                // The client gets the whole new table row in one AddedRows entry.
                jsReturnObject.AddedRows.Add(returnrow);

                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            page.Response.Write(jsReturnObject.GetJson());
        }

        private static void UpdateAutoCloseRule()
        {
            var context = HttpContext.Current;
            var page = (Page)HttpContext.Current.Handler;
            var jsReturnObject = new JsReturnObject();
            try
            {
                // Here the mail flags are posted as numbers, so int.Parse is used rather than the
                // "on" test in AddAutoCloseRule.
                var time1 = int.Parse(context.Request["time1"]);
                var time2 = int.Parse(context.Request["time2"]);
                var time3 = int.Parse(context.Request["time3"]);
                var day1 = int.Parse(context.Request["day1"]);
                var day2 = int.Parse(context.Request["day2"]);
                var day3 = int.Parse(context.Request["day3"]);
                var mail1 = int.Parse(context.Request["mail1"]);
                var mail2 = int.Parse(context.Request["mail2"]);
                var rowid = int.Parse(context.Request["id"]);

                // The rule's states and types are read from its stored link rows, not from the
                // request, and are passed to UpdateAutoCloseFlags together with the new times.
                var dt1 = DB.ExecuteDataset("SELECT htblautomaticcloseticketstates.ticketstateid FROM htblautomaticclose INNER JOIN htblautomaticcloseticketstates " +
                                            "ON htblautomaticclose.autocloseid = htblautomaticcloseticketstates.autocloseid WHERE htblautomaticclose.autocloseid = @p1",
                                             DB.NewDBParameter("@p1", rowid)).AsEnumerable();
                var shownstates = dt1.Select(GetTicketStateId).ToArray();

                var dt2 = DB.ExecuteDataset("SELECT htblautomaticclosetickettypes.tickettypeid FROM htblautomaticclose INNER JOIN htblautomaticclosetickettypes " +
                                            "ON htblautomaticclose.autocloseid = htblautomaticclosetickettypes.autocloseid WHERE htblautomaticclose.autocloseid = @p1",
                                            DB.NewDBParameter("@p1", rowid)).AsEnumerable();
                var showntypes = dt2.Select(GetTicketTypeId).ToArray();

                UpdateAutoCloseFlags(time1, time2, time3, day1, day2, day3, showntypes, shownstates);

                // The stored mail flags are read before the UPDATE so each change can be logged
                // with its old and new value.
                var diffmail1 = (bool)DB.ExecuteScalar("Select mail1 from htblautomaticclose where autocloseid = @p9",
                                                        DB.NewDBParameter("@p9", rowid));

                var diffmail2 = (bool)DB.ExecuteScalar("Select mail2 from htblautomaticclose where autocloseid = @p9",
                                                        DB.NewDBParameter("@p9", rowid));

                // Only the times, units and mail flags are changed; the messages and the state and
                // type links stay as they were.
                DB.ExecuteNonQuery("UPDATE htblautomaticclose SET time1 = @p1, time2 = @p2," +
                                    "time3 = @p3, day1 = @p4, day2 = @p5, day3 = @p6, mail1 = @p7, mail2 = @p8, lastedited = GETDATE() WHERE autocloseid = @p9",
                                    DB.NewDBParameter("@p1", time1),
                                    DB.NewDBParameter("@p2", time2),
                                    DB.NewDBParameter("@p3", time3),
                                    DB.NewDBParameter("@p4", day1),
                                    DB.NewDBParameter("@p5", day2),
                                    DB.NewDBParameter("@p6", day3),
                                    DB.NewDBParameter("@p7", mail1),
                                    DB.NewDBParameter("@p8", mail2),
                                    DB.NewDBParameter("@p9", rowid));

                // One log entry is written per changed mail checkbox, and the generic entry only
                // when neither changed. For example, mail1 going from 0 to 1 with mail2 unchanged
                // gives a single checkbox entry; a change of times alone gives only the generic
                // entry.
                var updated = false;
                if (Convert.ToBoolean(mail1) != diffmail1)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Send mail' checkbox in Rules table. (Automatic ticket closing)",
                        diffmail1, Convert.ToBoolean(mail1), User.Current(), "checkbox");
                    updated = true;
                }

                if (Convert.ToBoolean(mail2) != diffmail2)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Send close pending mail' checkbox in Rules table. (Automatic ticket closing)",
                        diffmail2, Convert.ToBoolean(mail2), User.Current(), "checkbox");
                    updated = true;
                }

                if (!updated)
                {
                    ConfigLog.Write((int)ChangeType.updated, "Altered an 'Automatic ticket closing' rule. (Automatic ticket closing)", User.Current());
                }
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            // On success no rows are added, so the response only reports whether an error
            // occurred.
            page.Response.Write(jsReturnObject.GetJson());
        }
    }

}
