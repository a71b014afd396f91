/*
 * Serves the helpdesk configuration's asynchronous requests for automatic ticket closing rules and
 * outgoing e-mail settings. Handlers read their inputs from the current request and write a
 * JsReturnObject as JSON; the exceptions are the attachment download, which streams a file or
 * answers 404, and the mail account reset, which writes nothing. Saving a rule first recomputes
 * the autoclose stage of matching tickets through UpdateAutoCloseFlags, then rewrites the rule's
 * type and state link rows and returns rendered HTML summaries of both. The two availability
 * queries list ticket types and states that other rules have not claimed, and origid excludes the
 * rule being edited. Every handler that changes configuration notifies UpdateController, and most
 * of them also write a ConfigLog entry.
 */
using GARTATRO.WS.Exclude;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public partial class HelpdeskEmailActions
    {
        /// <summary>
        /// Expects showntypes and shownstates as comma-separated integer ids and id as the rule's
        /// autocloseid. The order of steps matters: UpdateAutoCloseFlags parses every posted id
        /// with int.Parse before any row is deleted. An empty list (Split of "" yields one empty
        /// string) or a non-numeric id therefore throws and leaves the stored filters as they were.
        /// The posted lists, not the stored ones, decide which tickets get flagged.
        /// </summary>
        private static void SaveAutoCloseRule()
        {
            // Declare vars
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject jro = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // Get data
                string[] showntype = context.Request["showntypes"].Split(new char[] { ',' });
                string[] shownstate = context.Request["shownstates"].Split(new char[] { ',' });
                int autocloseid = int.Parse(context.Request["id"]);

                // Get current setting
                string alter1 = "SELECT time1, time2, time3, CASE WHEN day1 = 1 THEN 1 ELSE 0 END AS d1, CASE WHEN day2 = 1 THEN 1 ELSE 0 END AS d2, CASE WHEN day3 = 1 THEN 1 ELSE 0 END AS d3\r\n                                                    FROM htblautomaticclose WHERE autocloseid = @p1";
                System.Data.IDbDataParameter[] par = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid) };
                // The day columns are normalised to 1/0 in SQL so they can be unboxed as int
                // below. time1 to time3 are unboxed with (int) too, so they must be non-null
                // integers or the cast throws. A missing rule gives no row 0, and that exception
                // ends up in Error/Emsg like any other.
                System.Data.DataTable dt = DB.ExecuteDataset(alter1, par);

                // Base setting is in hours
                UpdateAutoCloseFlags((int)dt.Rows[0]["time1"], (int)dt.Rows[0]["time2"], (int)dt.Rows[0]["time3"], (int)dt.Rows[0]["d1"], (int)dt.Rows[0]["d2"], (int)dt.Rows[0]["d3"], showntype, shownstate);

                // alter type filters of entry
                string delCmd = "DELETE FROM htblautomaticclosetickettypes WHERE autocloseid = @p1";
                // Filters are replaced wholesale. Both link tables are cleared for this rule, then
                // one row is inserted per posted id, so ids the client dropped disappear and a
                // duplicated id is inserted twice.
                System.Data.IDbDataParameter[] delPar = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid) };
                DB.ExecuteNonQuery(delCmd, delPar);

                string delCmd2 = "DELETE FROM htblautomaticcloseticketstates WHERE autocloseid = @p1";
                System.Data.IDbDataParameter[] delPar2 = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid) };
                DB.ExecuteNonQuery(delCmd2, delPar2);

                // The id is passed as the raw string, but it has already passed int.Parse inside
                // UpdateAutoCloseFlags.
                foreach (string id in showntype)
                {
                    string insCmd = "INSERT htblautomaticclosetickettypes (autocloseid, tickettypeid) VALUES (@p1, @p2)";
                    System.Data.IDbDataParameter[] inspar = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid), DB.NewDBParameter("@p2", id) };
                    DB.ExecuteNonQuery(insCmd, inspar);
                }

                foreach (string id in shownstate)
                {
                    string insCmd = "INSERT htblautomaticcloseticketstates (autocloseid, ticketstateid) VALUES (@p1, @p2)";
                    System.Data.IDbDataParameter[] inspar = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid), DB.NewDBParameter("@p2", id) };
                    DB.ExecuteNonQuery(insCmd, inspar);
                }

                // Render filter links
                string typeText = "";

                // Get all types
                string selCmd = "SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON \r\n                         htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid WHERE htblautomaticclosetickettypes.autocloseid = @p1";
                System.Data.IDbDataParameter[] par3 = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid) };
                System.Data.DataTable dt2 = DB.ExecuteDataset(selCmd, par3);
                // The title attribute gets every linked type name, HTML-encoded and
                // comma-separated, so the full list is available as a tooltip even when the inline
                // list is cut short.
                string titels = "";
                foreach (System.Data.DataRow dr in dt2.Rows)
                {
                    if (titels != "")
                    {
                        titels += ", ";
                    }
                    titels += System.Web.HttpUtility.HtmlEncode(dr["typename"].ToString());
                }

                // At most three entries are rendered inline. The check runs at the top of each
                // pass, so a fourth row appends the ", ..." marker and stops. With five types A to
                // E the output is A, B, C, ...; with exactly three there is no marker because the
                // loop ends before the check fires again.
                int counter = 0;
                foreach (System.Data.DataRow dr in dt2.Rows)
                {
                    if (counter == 3)
                    {
                        typeText += "<div>, ...</div>";
                        break;
                    }
                    counter++;

                    if (typeText != "")
                    {
                        typeText += "<div>, </div>";
                    }
                    // Each type shows its icon as a background image from helpdesk/icons under
                    // General.PathPrefix(), padded 18px so the text clears it. Its text color
                    // comes from the cache entry for that type, not from the query.
                    typeText += "<div><div style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + System.Web.HttpUtility.HtmlEncode(dr["icon"].ToString()) + "') 0px 0px no-repeat; padding-left: 18px; color: " + System.Web.HttpUtility.HtmlEncode(Convert.ToString(GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketType, Enums.TranslationAttribute.Color, dr["tickettypeid"].ToString(), null))) + ";\">"
                       + System.Web.HttpUtility.HtmlEncode(dr["typename"].ToString()) + "</div></div>";
                }
                typeText = "<div title=\"" + titels + "\">" + typeText + "</div>";

                // Get all states
                string stateText = "";
                string statesSelect = "SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblautomaticcloseticketstates ON \r\n                         htblticketstates.ticketstateid = htblautomaticcloseticketstates.ticketstateid WHERE htblautomaticcloseticketstates.autocloseid = @p1";
                System.Data.IDbDataParameter[] parStates = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid) };
                System.Data.DataTable dtStates = DB.ExecuteDataset(statesSelect, parStates);
                string titelss = "";
                foreach (System.Data.DataRow dr in dtStates.Rows)
                {
                    if (titelss != "")
                    {
                        titelss += ", ";
                    }
                    titelss += System.Web.HttpUtility.HtmlEncode(dr["statename"].ToString());
                }

                // Reset so the state list gets the same three-entry cut-off as the types.
                counter = 0;
                foreach (System.Data.DataRow dr in dtStates.Rows)
                {
                    if (counter == 3)
                    {
                        stateText += "<div>, ...</div>";
                        break;
                    }
                    counter++;

                    if (stateText != "")
                    {
                        stateText += "<div>, </div>";
                    }
                    stateText += "<div><div style=\"color: " + System.Web.HttpUtility.HtmlEncode(dr["color"].ToString()) + ";\">"
                       + System.Web.HttpUtility.HtmlEncode(dr["statename"].ToString()) + "</div></div>";
                }
                stateText = "<div title=\"" + titelss + "\">" + stateText + "</div>";

                // lastedited is touched only after the flags, links and summaries have all
                // succeeded.
                string strUpdate = "UPDATE htblautomaticclose SET lastedited = GETDATE() WHERE autocloseid = @p1";
                System.Data.IDbDataParameter[] parUpdate = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", autocloseid) };
                DB.ExecuteNonQuery(strUpdate, parUpdate);

                // The client reads these rows by position: index 0 is the state summary and index
                // 1 the type summary.
                jro.AddedRows.Add(new string[] { stateText });
                jro.AddedRows.Add(new string[] { typeText });
                ConfigLog.Write((int)ChangeType.updated, "Altered 'Automatic ticket closing' rule. (Automatic ticket closing)", User.Current());
                GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.HelpDeskConfig });
            }
            catch (Exception ex)
            {
                // Exact-type comparison: only CustomException itself skips the file log, while
                // subclasses of it are logged like any other exception. The message goes back to
                // the client in either case.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jro.Error = true;
                jro.Emsg = ex.Message;
            }

            // Outside try/catch, so the client always receives a JSON reply, with Error set on
            // failure.
            page.Response.Write(jro.GetJson());
        }

        /// <summary>
        /// Deletes the rule row using the autocloseid request value, passed as a string parameter.
        /// The request key differs from the id key used by SaveAutoCloseRule.
        /// </summary>
        private static void DeleteAutoCloseRule()
        {
            // Declare vars
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject jro = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                string delCommand = "DELETE FROM htblautomaticclose WHERE autocloseid = @p1";
                System.Data.IDbDataParameter[] delPar = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["autocloseid"]) };
                DB.ExecuteNonQuery(delCommand, delPar);

                ConfigLog.Write((int)ChangeType.deleted, "Deleted automatic ticket closing rule.(Automatic ticket closing)", User.Current());
                GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.HelpDeskConfig });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jro.Error = true;
                jro.Emsg = ex.Message;
            }

            page.Response.Write(jro.GetJson());
        }

        private static void GetAvailableTicketTypes()
        {
            // Declare vars
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject jro = new GARTATRO.WS.Exclude.JsReturnObject();

            // stateid is split outside the try. A missing stateid parameter therefore throws a
            // NullReferenceException to the caller instead of producing an error JSON.
            string[] ids = context.Request["stateid"].Split(new char[] { ',' });

            try
            {
                // Get data
                string origId = context.Request["origid"] ?? "";

                // Build where clause
                string whereClause = "";
                // Empty entries, such as those from a trailing comma, are skipped, and the others
                // go through int.Parse, so only integer text is concatenated into the SQL. For
                // stateid "3,5" the clause becomes AND (…ticketstateid = 3 OR …ticketstateid = 5).
                // With no usable ids it stays empty and the state restriction is dropped.
                foreach (string id in ids)
                {
                    if (id != "")
                    {
                        if (whereClause != "")
                        {
                            whereClause += " OR ";
                        }
                        whereClause += "htblautomaticcloseticketstates.ticketstateid = " + int.Parse(id);
                    }
                }
                if (whereClause != "")
                {
                    whereClause = " AND (" + whereClause + ")";
                }
                // A type is hidden when some rule that has it also has one of the given states.
                // With no states, any rule with at least one state row counts, because of the
                // inner join to the state links. When origid is supplied, that rule is left out so
                // its own types stay selectable. The @orig parameter is always sent, even when the
                // SQL does not reference it.
                string avaibleTypes = "SELECT tickettypeid, typename, icon FROM htbltickettypes\r\n                                                        WHERE     (tickettypeid NOT IN\r\n                                                        (SELECT     htblautomaticclosetickettypes.tickettypeid\r\n                                                        FROM          htblautomaticclosetickettypes INNER JOIN\r\n                                                                        htblautomaticclose ON htblautomaticclose.autocloseid = htblautomaticclosetickettypes.autocloseid\r\n                                                                        INNER JOIN htblautomaticcloseticketstates ON htblautomaticcloseticketstates.autocloseid = htblautomaticclose.autocloseid\r\n                                                        WHERE htblautomaticclosetickettypes.tickettypeid IS NOT NULL " + whereClause + (origId == "" ? "" : " AND htblautomaticclose.autocloseid <> @orig") + ")) ORDER BY typename";
                System.Data.IDbDataParameter[] selPars = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@orig", origId) };
                System.Data.DataTable dt = DB.ExecuteDataset(avaibleTypes, selPars);

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Each row is [id, HTML-encoded name, raw icon file name].
                    jro.AddedRows.Add(new string[] { dr["tickettypeid"].ToString(), System.Web.HttpUtility.HtmlEncode(dr["typename"].ToString()), dr["icon"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jro.Error = true;
                jro.Emsg = ex.Message;
            }

            page.Response.Write(jro.GetJson());
        }

        /// <summary>
        /// Works on type-state pairs. Every type is crossed with every state except ticketstateid
        /// 1, each pair is keyed as "typeid-stateid" text, and pairs already claimed by a rule
        /// other than origid are removed. DISTINCT then reduces the remaining pairs to states, so a
        /// state is offered while at least one type is still free for it. Example: with types 2 and
        /// 4 and state 5, a rule holding 2-5 leaves 4-5 free, so state 5 is listed; if rules hold
        /// both pairs, it is not.
        /// </summary>
        private static void GetAvailableTicketStates()
        {
            // Declare vars
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject jro = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // Get data
                string origId = context.Request["origid"] ?? "";

                // Get all states
                string statesSelect = "SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color\r\n                                                        FROM htbltickettypes CROSS JOIN htblticketstates\r\n                                                        WHERE htblticketstates.ticketstateid <> 1 AND ((CONVERT(nvarchar(255), htbltickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates.ticketstateid)) NOT IN\r\n                                                        (SELECT     CONVERT(nvarchar(255), htbltickettypes_1.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates_1.ticketstateid) AS Expr1\r\n                                                        FROM          htblticketstates AS htblticketstates_1 INNER JOIN\r\n                                                                        htblautomaticcloseticketstates ON htblautomaticcloseticketstates.ticketstateid = htblticketstates_1.ticketstateid INNER JOIN\r\n                                                                        htblautomaticclose ON htblautomaticcloseticketstates.autocloseid = htblautomaticclose.autocloseid RIGHT OUTER JOIN\r\n                                                                        htblautomaticclosetickettypes LEFT OUTER JOIN\r\n                                                                        htbltickettypes AS htbltickettypes_1 ON htblautomaticclosetickettypes.tickettypeid = htbltickettypes_1.tickettypeid ON \r\n                                                                        htblautomaticclose.autocloseid = htblautomaticclosetickettypes.autocloseid WHERE htblticketstates_1.ticketstateid IS NOT NULL\r\n                                                        " + (origId == "" ? "" : " AND htblautomaticclose.autocloseid <> @orig") + "))\r\n                                                        ORDER BY htblticketstates.statename";
                System.Data.IDbDataParameter[] parStates = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@orig", origId) };
                System.Data.DataTable dtStates = DB.ExecuteDataset(statesSelect, parStates);
                foreach (System.Data.DataRow dr in dtStates.Rows)
                {
                    // Each row is [id, HTML-encoded name, raw color].
                    jro.AddedRows.Add(new string[] { dr["ticketstateid"].ToString(), System.Web.HttpUtility.HtmlEncode(dr["statename"].ToString()), dr["color"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jro.Error = true;
                jro.Emsg = ex.Message;
            }

            page.Response.Write(jro.GetJson());

        }

        /// <summary>
        /// Stages are cumulative from each ticket's latest note date. With 48, 12 and 24 hours,
        /// stage 1 starts after 48h, stage 2 after 60h and stage 3 after 84h. The CASE tests the
        /// largest sum first so the highest stage reached wins, and younger tickets get 0. Only
        /// tickets with at least one note (inner join) and a state other than 1 are considered.
        /// </summary>
        private static void UpdateAutoCloseFlags(int time1, int time2, int time3, int day1, int day2, int day3, string[] shownTypes, string[] shownState)
        {
            // A day flag of 1 turns the time into hours. For example, time1=2 with day1=1 gives
            // 48, time2=12 with day2=0 stays 12, and time3=1 with day3=1 gives 24.
            time1 = time1 * (day1 == 1 ? 24 : 1);
            time2 = time2 * (day2 == 1 ? 24 : 1);
            time3 = time3 * (day3 == 1 ? 24 : 1);

            // Get tickets based on settings
            string selCmd = "SELECT ticketid, CASE WHEN GETDATE() > DATEADD(hour, " + (time3 + time2 + time1) + ", date) THEN 3 WHEN GETDATE() > DATEADD(hour, " + (time2 + time1) + ", date) THEN 2 WHEN GETDATE() > DATEADD(hour, " + (time1) + ", date) THEN 1 ELSE 0 END AS autoclose"
                + @"
                            FROM (SELECT htblticket.ticketid, max(htblnotes.date) AS date FROM htblticket inner join htblnotes on htblnotes.ticketid = htblticket.ticketid WHERE htblticket.ticketstateid <> 1";

            string str = "";
            // Every type id goes through int.Parse before being concatenated. An empty string
            // throws, so the list must hold at least one numeric id.
            foreach (string s in shownTypes)
            {
                if (str != "")
                {
                    str += " OR ";
                }
                str += "htblticket.tickettypeid = " + int.Parse(s);
            }
            selCmd += " AND (" + str + ")";

            string str2 = "";
            // Same rule for states: each entry must parse as an integer and at least one is
            // required.
            foreach (string s in shownState)
            {
                if (str2 != "")
                {
                    str2 += " OR ";
                }
                str2 += "ticketstateid = " + int.Parse(s);
            }
            selCmd += " AND (" + str2 + ")";

            // The GROUP BY and the derived-table alias close the inner SELECT opened above, so
            // MAX(htblnotes.date) per ticket is the reference time.
            System.Data.DataTable dt = DB.ExecuteDataset(selCmd + " GROUP BY htblticket.ticketid) AS prechange");

            // One UPDATE per matching ticket; tickets outside the filters keep whatever autoclose
            // value they had.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                string upCmd = "UPDATE htblticket SET autoclose = @autoClose WHERE ticketid = @ticketid";
                System.Data.IDbDataParameter[] parUp = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@autoClose", dr["autoclose"]), DB.NewDBParameter("@ticketid", dr["ticketid"]) };
                DB.ExecuteNonQuery(upCmd, parUp);
            }
        }

        /// <summary>
        /// Handles two checkbox columns of a template row: when addnotehistory is present it is
        /// stored, otherwise enabled is. The template name is read first only to label the log
        /// entry.
        /// </summary>
        private static void SaveEmailTemplateSetting()
        {
            // Declare vars
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject jro = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                string selCommand = "Select name from htblemailtemplates where templateid = @templateid";
                System.Data.IDbDataParameter[] selPar = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@templateid", context.Request["templateid"]) };
                string name = (string)DB.ExecuteScalar(selCommand, selPar);

                if (context.Request["addnotehistory"] != null)
                {
                    // Update notehistory
                    string strUpdate = "UPDATE htblemailtemplates SET addnotehistory = @p1 WHERE templateid = @p2";
                    System.Data.IDbDataParameter[] parUpdate = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", int.Parse(context.Request["addnotehistory"])), DB.NewDBParameter("@p2", context.Request["templateid"]) };
                    DB.ExecuteNonQuery(strUpdate, parUpdate);

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Add note history' checkbox in Templates table, row '" + name + "'. (Outgoing e-mail templates)", User.Current());
                }
                else
                {
                    // Update enabled status
                    string selCommand2 = "Select enabled from htblemailtemplates where templateid = @templateid";
                    System.Data.IDbDataParameter[] selPar2 = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@templateid", context.Request["templateid"]) };
                    // The old value is read before the update so the log gets before and after
                    // values. The (bool) cast needs a non-null bit value.
                    bool before = (bool)DB.ExecuteScalar(selCommand2, selPar2);

                    string strUpdate = "UPDATE htblemailtemplates SET enabled = @p1 WHERE templateid = @p2";
                    // enabled must be an integer string. If it is missing, int.Parse throws and
                    // the request returns an error JSON.
                    System.Data.IDbDataParameter[] parUpdate = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", int.Parse(context.Request["enabled"])), DB.NewDBParameter("@p2", context.Request["templateid"]) };
                    DB.ExecuteNonQuery(strUpdate, parUpdate);

                    ConfigLog.Write((int)ChangeType.updated, "Altered 'Enabled' checkbox in Templates table, row '" + name + "'. (Outgoing e-mail templates)", before, Convert.ToBoolean(int.Parse(context.Request["enabled"])), User.Current(), "checkbox");
                }

                GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.OutgoingEmailTemplates });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jro.Error = true;
                jro.Emsg = ex.Message;
            }

            page.Response.Write(jro.GetJson());

        }

        /// <summary>
        /// Has no try/catch and writes no response, so a database error propagates to the caller.
        /// </summary>
        private static void ResetMailAccountLastTried()
        {
            // Set all values to null forcing a new check of all starttime's times
            DB.ExecuteNonQuery("UPDATE htblemailaccounts SET lasttried = NULL");
            GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.HelpDeskMailConfig });
        }

        private static void DownloadTemplateAttachment()
        {
            // Declare vars
            System.Web.HttpContext context = System.Web.HttpContext.Current;

            try
            {
                // Get data
                string filename = context.Request["fileuid"].Trim(); // This one used to be the name of the file
                // fileuid names the file on disk and is the key for looking up the attachment's
                // display name within this template.
                int templateid = int.Parse(context.Request["templateid"]);

                // Get file name from payload. If we cant we will get the UID
                object search;
                // The lookup is best-effort: a null result or any exception falls back to the uid,
                // so the download still proceeds with the uid as the suggested name.
                try
                {
                    string searchCommand = "SELECT TOP 1 htblemailtemplatesattachements.filename FROM htblfiles INNER JOIN\r\n                                            htblemailtemplatesattachements ON htblfiles.fileid = htblemailtemplatesattachements.fileid\r\n                                            WHERE (htblfiles.uid = @p2) AND (htblemailtemplatesattachements.templateid = @p1)";
                    System.Data.IDbDataParameter[] serPar = new System.Data.IDbDataParameter[] { DB.NewDBParameter("@p1", templateid), DB.NewDBParameter("@p2", filename) };
                    search = DB.ExecuteScalar(searchCommand, true, serPar);
                    if (search == null)
                    {
                        search = filename;
                    }
                }
                catch
                {
                    search = filename;
                }

                // Get file location (inline image location)
                string pathPhysical = (context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                string filePathString = pathPhysical;
                filePathString = filePathString.TrimEnd(new char[] { '\\' }) + "\\" + System.IO.Path.GetFileName(filename);

                // This CustomException is caught by the outer catch and becomes an empty 404, as
                // does every other failure here, such as a non-numeric templateid or a missing
                // fileuid.
                if (!System.IO.File.Exists(filePathString))
                {
                    throw new GARTATRO.Exceptions.CustomException("file not found on fileserver...");
                }

                context.Response.Clear();
                // The suggested download name is the looked-up attachment filename, or the uid
                // when the lookup failed.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + search + "\"");
                context.Response.ContentType = "application/octet-stream";
                context.Response.TransmitFile(filePathString);
                context.Response.Flush();
            }
            catch
            {
                context.Response.Clear();
                context.Response.StatusCode = 404;
                context.Response.End();
            }
        }

        private static string GetTicketStateId(System.Data.DataRow dr)
        {
            // Field<int> throws on DBNull, so the row must carry a non-null integer ticketstateid.
            return dr.Field<int>("ticketstateid").ToString();
        }

        private static string GetTicketTypeId(System.Data.DataRow dr)
        {
            // Same as GetTicketStateId: tickettypeid must be a non-null integer.
            return dr.Field<int>("tickettypeid").ToString();
        }
    }
}
