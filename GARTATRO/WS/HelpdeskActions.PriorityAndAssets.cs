/*
 * Handles helpdesk requests that set one priority on many tickets, shift a pair of dates, link an
 * asset to a ticket and look up a file icon, plus a registry lookup of a file extension's content
 * type. The four request handlers read form values from the current HttpContext, do their work
 * inside a try block, and write a JsReturnObject as JSON to the response; any exception is logged
 * and returned as an error flag with its message. Ticket changes follow one order: update
 * htblticket, read the ticket joined with its team, insert an htblhistory row, then point
 * htblticket.histid at that new history id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Exceptions;
using System.Globalization;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Text;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Every ticket's edit rights are checked in a first pass before the second pass writes
        /// anything, so one forbidden ticket stops the whole batch before any update.
        /// </summary>
        private static void ChangePriority()
        {
            var page = (Page)HttpContext.Current.Handler;
            var jsh = new GARTATRO.WS.Exclude.JsReturnObject();
            HttpContext app = HttpContext.Current;
            try
            {
                var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                // The request field name is the first-letter-uppercased result of Tr.Do("Alter");
                // its value is a JSON object whose keys are ticket ids, and the values are never
                // read.
                var checkboxes = ser.Deserialize<Dictionary<string, string>>(app.Request[Strings.UCaseFirst(Tr.Do("Alter"))]);
                // A non-numeric priority makes int.Parse throw, and the catch block returns that
                // message.
                var nr = int.Parse(app.Request["priority"]);

                var nope = new StringBuilder();
                var allgood = true;
                // Forbidden ids are collected rather than failing on the first; tickets 5 and 9
                // build "#5, #9, ", which TrimEnd turns into "#5, #9".
                foreach (KeyValuePair<string, string> checkbox in checkboxes)
                {
                    var ticketid = int.Parse(checkbox.Key);
                    if (!TicketController.HasEditRights(ticketid))
                    {
                        nope.Append("#" + ticketid + ", ");
                        allgood = false;
                    }
                }

                if (!allgood)
                {
                    throw new CustomException("You have no edit rights to ticket: " + nope.ToString().TrimEnd(',', ' '));
                }

                foreach (KeyValuePair<string, string> checkbox in checkboxes)
                {
                    const string sql1 = "UPDATE htblticket SET priority = @p1, updated = GETDATE() WHERE ticketid = @p2";
                    // The key is passed as a string, but the first loop already proved it parses
                    // as an int.
                    DB.ExecuteNonQuery(sql1,DB.NewDBParameter("@p1", nr), DB.NewDBParameter("@p2", checkbox.Key));

                    // This read runs after the update, so the history row gets the new priority; a
                    // ticket with no htblticketteam row yields zero rows, so Rows[0] throws and
                    // the error is returned.
                    const string sql2 = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    var dt = DB.ExecuteDataset(sql2, DB.NewDBParameter("@p1", checkbox.Key));

                    const string sql3 =
                        @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
                    int histoid;
                    // histoid receives the new history row's id, which is written to
                    // htblticket.histid further down; the agent column holds the current user's
                    // AgentID.
                    DB.ExecuteInsert(sql3, out histoid,
                                     DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", checkbox.Key),
                                     DB.NewDBParameter("@p3", 3), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]),
                                     DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                     DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]),
                                     DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]));

                    // "on" is what a browser sends for a checked checkbox that has no value
                    // attribute.
                    if (app.Request["recalculatesla"] == "on")
                    {
                        const string sqlsla = @"SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,
                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1";
                        var dtSla = DB.ExecuteDataset(sqlsla, DB.NewDBParameter("@p1", checkbox.Key));

						// The "nowdate" checkbox is passed through as a flag to CalculateSla.
						CalculateSla(dtSla, app.Request["nowdate"] == "on");

                        string sql4 =
                            @"SELECT slaname FROM htblticket WHERE ticketid = @p1";

                        // The SLA name is read back after CalculateSla, so it reflects whatever
                        // that call stored for this ticket.
                        string slaname = DB.ExecuteScalar(sql4, DB.NewDBParameter("@p1", checkbox.Key)).ToString();

                        // A second history row is written only for a non-empty SLA name, and its
                        // id overwrites histoid, so histid ends up pointing at the latest entry
                        // for the ticket.
                        if (slaname != "")
                        {
                            const string sql3b =
                            @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, action, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                            DB.ExecuteInsert(sql3b, out histoid,
                                DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", checkbox.Key),
                                DB.NewDBParameter("@p3", 26), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]),
                                DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                                DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]),
                                DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]),
                                DB.NewDBParameter("@p10", slaname));
                        }

                    }

                    // histid gets the SLA history id when that row was written, otherwise the
                    // priority history id.
                    const string sql6 = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(sql6, DB.NewDBParameter("@tid", checkbox.Key), DB.NewDBParameter("@p1", histoid));

                   {
                        // Cached notifications for the changed ticket are removed from the current
                        // user's cache under its lock, so concurrent requests from that user don't
                        // modify the cache at the same time.
                        var cac = User.Current().Cache;
                        lock (User.Current().Cache_lock)
                        {
                            cac.RemoveNotificationByTicketid(Int32.Parse(checkbox.Key));
                        }
                            
                    }
                }

                // The display name and color are looked up once for the new priority after every
                // ticket is updated; if the priority has no htblpriorities row, Rows[0] throws
                // after the updates have already run.
                const string sql5 = "SELECT name, color FROM htblpriorities WHERE priority = @p1";
                var dt2 = DB.ExecuteDataset(sql5, DB.NewDBParameter("@p1", nr));

                jsh.AddedRows.Add(new[] { dt2.Rows[0]["name"].ToString(), dt2.Rows[0]["color"].ToString() });
				// Emsg carries "1" when SLA recalculation was requested and "0" otherwise.
				jsh.Emsg = app.Request["recalculatesla"] == "on" ? "1" : "0";
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsh.Error = true;
                jsh.Emsg = ex.Message;
            }
            // The JSON is written on both the success and the error path.
            page.Response.Write(jsh.GetJson());
        }

        /// <summary>
        /// Both dates must match the user's DateFormat exactly and are shifted by the same offset.
        /// "1m" and "2m" add calendar months, so 31 Dec plus "2m" gives the last day of February
        /// because AddMonths clamps the day; any other value counts as minutes, so "90" adds one
        /// hour thirty. Results are formatted back with the same format, so a format without time
        /// fields drops any time part.
        /// </summary>
        internal static void ParseDate()
        {
            var page = (Page)HttpContext.Current.Handler;
            var jsh = new GARTATRO.WS.Exclude.JsReturnObject();
            HttpContext app = HttpContext.Current;
            try
            {
                var d1 =DateTime.ParseExact(app.Request["date"], User.Current().DateFormat, CultureInfo.InvariantCulture);
                var d2 = DateTime.ParseExact(app.Request["date2"], User.Current().DateFormat, CultureInfo.InvariantCulture);
                DateTime date2;
                DateTime date3;

                switch (app.Request["min"])
                {
                    case "1m":
                        date2 = d1.AddMonths(1);
                        date3 = d2.AddMonths(1);
                        break;
                    case "2m":
                        date2 = d1.AddMonths(2);
                        date3 = d2.AddMonths(2);
                        break;
                    default:
                        // A value such as "3m" is not an integer, so Int32.Parse throws and the
                        // error is returned.
                        date2 = d1.AddMinutes(Int32.Parse(app.Request["min"]));
                        date3 = d2.AddMinutes(Int32.Parse(app.Request["min"]));
                        break;
                }
                jsh.AddedRows.Add(new[] { date2.ToString(User.Current().DateFormat), date3.ToString(User.Current().DateFormat) });
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsh.Error = true;
                jsh.Emsg = ex.Message;
            }
            page.Response.Write(jsh.GetJson());
        }

        /// <summary>
        /// The extension is used directly as a subkey of HKEY_CLASSES_ROOT, so it needs the same
        /// form as those keys, such as ".pdf". An empty string comes back when the key or its
        /// "Content Type" value is missing, and a non-string value makes the cast throw.
        /// </summary>
        internal static string GetContentType(string fileext)
        {
            string contentType = string.Empty;
            RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(fileext);
            if (registryKey != null)
            {
                string s = (string)registryKey.GetValue("Content Type");
                if (s != null)
                contentType = s;
            }
            return contentType;
        }

        /// <summary>
        /// An asset is linked to a ticket at most once; a duplicate request writes nothing and
        /// answers "alreadyadded".
        /// </summary>
        private static void InsertAsset()
        {
            var page = (Page)HttpContext.Current.Handler;
            var jsh = new GARTATRO.WS.Exclude.JsReturnObject();
            HttpContext app = HttpContext.Current;
            try
            {
                var assetid = int.Parse(app.Request["id"]);
                var ticketid = int.Parse(app.Request["tid"]);

                var dt = (DataTable)app.Application["hdsetup"];
                
                bool access;
                // The setup DataTable is cached in Application state, and its flags are compared
                // as the strings a bool produces. If either option is on, HasTicketAccess gets
                // false, otherwise true.
                if (dt.Rows[0]["selectunrelated"].ToString() == "True" || dt.Rows[0]["selectsamelocation"].ToString() == "True")
                {
                    access = TicketController.HasTicketAccess(ticketid, false);
                }
                else
                {
                    access = TicketController.HasTicketAccess(ticketid, true);
                }

                if (!access)
                {
                    // Without access the request is ended here, before the duplicate check or any
                    // insert.
                    page.Response.End();
                }

                const string sql =
                    @"SELECT ticketid FROM htblticketasset WHERE ticketid = @tid AND assetid = @assetid";
                var dt2 = DB.ExecuteDataset(sql, DB.NewDBParameter("@assetid", assetid), DB.NewDBParameter("@tid", ticketid));

                // An existing row for the same ticket and asset pair skips the insert, the history
                // row and the histid update.
                if (dt2.Rows.Count == 0)
                {
                    const string sql1 = "INSERT INTO htblticketasset(ticketid,assetid) VALUES(@tid,@assetid)";
                    DB.ExecuteNonQuery(sql1, DB.NewDBParameter("@assetid", assetid), DB.NewDBParameter("@tid", ticketid));

                    const string sql2 = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    var dt3 = DB.ExecuteDataset(sql2, DB.NewDBParameter("@p1", ticketid));


                    const string sql3 =
                        @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, assetid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)";
                    int histoid;
                    // Unlike the priority change, the agent column here comes from the ticket's
                    // own agentid, and the asset id is recorded with the entry.
                    DB.ExecuteInsert(sql3, out histoid,
                                     DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketid),
                                     DB.NewDBParameter("@p3", 7), DB.NewDBParameter("@p4", dt3.Rows[0]["ticketstateid"]),
                                     DB.NewDBParameter("@p5", dt3.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt3.Rows[0]["priority"]),
                                     DB.NewDBParameter("@p7", dt3.Rows[0]["teamid"]),
                                     DB.NewDBParameter("@p8", dt3.Rows[0]["agentid"]), DB.NewDBParameter("@p9", dt3.Rows[0]["fromuserid"]),
                                     DB.NewDBParameter("@p10", assetid));

                    const string sql4 = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    DB.ExecuteNonQuery(sql4, DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histoid));
                }
                else
                {
                    // A duplicate is reported through Emsg while Error stays false.
                    jsh.Emsg = "alreadyadded";
                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsh.Error = true;
                jsh.Emsg = ex.Message;
            }
            page.Response.Write(jsh.GetJson());
        }

        /// <summary>
        /// The icon string from General.GetIcon is returned in Emsg. When a "teller" value is sent,
        /// it is returned unchanged as a one-element row so the caller receives it together with
        /// the icon.
        /// </summary>
        private static void GetFileIcon()
        {
            var page = (Page)HttpContext.Current.Handler;
            var jsh = new GARTATRO.WS.Exclude.JsReturnObject();
            HttpContext app = HttpContext.Current;
            try
            {
                jsh.Emsg = General.GetIcon(app.Request["file"]);
                if (app.Request["teller"] != null)
                {
                    jsh.AddedRows.Add(new[] { app.Request["teller"] });
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                jsh.Error = true;
                jsh.Emsg = ex.Message;
            }
            page.Response.Write(jsh.GetJson());
        }
    }
}
