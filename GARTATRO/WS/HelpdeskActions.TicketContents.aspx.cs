/*
 * Serves several helpdesk web actions that read the current request and user, query the database
 * through DB, and write their result to the response or to a ref parameter. GetReservations
 * reports whether an agent has a counting schedule entry in a time range, as a JSON row of "0" or
 * "1". getTicketContents loads a note's HTML once a chain of authorship and role checks passes,
 * and rewrites inline cid: image sources into attachment download links. TicketAutoassignOnReply
 * assigns an unassigned ticket to the replying agent, records history rows and clears that
 * ticket's notifications. UploadFile turns one uploaded image into its HTML-encoded name followed
 * by a base64 data URI.
 */
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using GARTATRO.Controllers;
using System.Globalization;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Reads agentid, date1 and date2 from the request. The dates must match the current user's
        /// DateFormat followed by a space and 24-hour HH:mm, parsed with the invariant culture, or
        /// ParseExact throws and the catch reports the error. The method writes "0" when at least
        /// one matching schedule row exists and "1" when none does.
        /// </summary>
        internal static void GetReservations()
        {
            JsReturnObject res = new JsReturnObject();
            try
            {
                int aid = int.Parse(HttpContext.Current.Request["agentid"]);
                DateTime dt1 = DateTime.ParseExact(HttpContext.Current.Request["date1"], User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture);
                DateTime dt2 = DateTime.ParseExact(HttpContext.Current.Request["date2"], User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture);
                // A booking counts if it overlaps the range from date1 to date2, including one
                // lying wholly between or exactly on the two bounds. A booking that only touches
                // a bound does not match. Schedule types marked agentavailable = 1
                // and entries with status 1 are ignored.
                string sql = "SELECT htblschedule.scheduleid FROM htblscheduletypes INNER JOIN htblschedule ON htblscheduletypes.typeid = htblschedule.typeid\r\n" +
                                    "WHERE (htblscheduletypes.agentavailable <> 1) AND (htblschedule.createdby = @aid) AND ((htblschedule.enddate > @date1) \r\n" +
                                    "AND (htblschedule.date < @date2)) AND htblschedule.status <> 1";
                IDbDataParameter[] sqlParameters = new IDbDataParameter[3];
                sqlParameters[0] = DB.NewDBParameter("@aid", aid);
                sqlParameters[1] = DB.NewDBParameter("@date1", dt1);
                sqlParameters[2] = DB.NewDBParameter("@date2", dt2);
                // Only the row count is used; the selected scheduleid values are never read.
                DataTable dt = DB.ExecuteDataset(sql, true, sqlParameters);
                if (dt.Rows.Count > 0)
                    res.AddedRows.Add(new string[] { "0" });
                else
                    res.AddedRows.Add(new string[] { "1" });
            }
            catch (Exception ex)
            {
                // Any failure, including a missing or malformed request value, is logged and
                // returned as Error with the exception message instead of a result row.
                ErrorLogging.LogToFile(ex);
                res.Error = true;
                res.Emsg = ex.Message;
            }
            // This line is outside the try, so the cast to Page throws uncaught if the current
            // handler is not a Page.
            Page p = (Page)HttpContext.Current.Handler;
            p.Response.Write(res.GetJson());
        }
        /// <summary>
        /// html is assigned only when permission is granted, so a caller without permission gets
        /// back the value it passed in.
        /// </summary>
        private static void getTicketContents(ref string html)
        {
            HttpContext ctx = HttpContext.Current;
            DataTable dt;

            int nid, istart, ipos;
            string s, nhtml, yuid;
            IDbDataParameter[] parms;
            // For editdescription the id is a ticket id, mapped to that ticket's note with
            // notetype 3; otherwise id is already the note id. Rows[0] throws when the ticket has
            // no such note.
            if (ctx.Request["action"] == "editdescription")
            {
                string sql = "SELECT noteid FROM htblnotes WHERE ticketid = @p1 AND notetype = 3";
                parms = new IDbDataParameter[1];
                parms[0] = DB.NewDBParameter("@p1", ctx.Request["id"]);
                s = DB.ExecuteDataset(sql, parms).Rows[0][0].ToString();
            }
            else
                s = ctx.Request["id"].ToString();

            nid = int.Parse(s);

            string sqli = "SELECT userid,ticketid FROM htblnotes WHERE noteid = @p1";
            IDbDataParameter[] parmsi = new IDbDataParameter[1];
            parmsi[0] = DB.NewDBParameter("@p1", nid);
            dt = DB.ExecuteDataset(sqli, parmsi);
            bool hasPerm = false;
            // Permission is checked in order. The note's author always passes. An agent editing a
            // description passes with EditTicketDescription and access to the ticket. Otherwise a
            // user with ticket access passes if their role matches the kind of author.
            if (User.Current().UserID == int.Parse(dt.Rows[0]["userid"].ToString()))
                hasPerm = true;
            else if (User.Current().IsAgent() && ctx.Request["action"] == "editdescription" && User.Current().IsInRole(GARTATRO.Enums.Permission.EditTicketDescription) && TicketController.HasTicketAccess(int.Parse(dt.Rows[0]["ticketid"].ToString())))
                hasPerm = true;
            else if (User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes) || User.Current().IsInRole(GARTATRO.Enums.Permission.EditOtherAgentsNotes))
                if (TicketController.HasTicketAccess(int.Parse(dt.Rows[0]["ticketid"].ToString())))
                {
                    // The author counts as an agent when their userid has a row in htblagents.
                    // EditOtherAgentsNotes covers notes written by agents and EditClientNotes
                    // covers all others, so holding both allows either.
                    string sqlayt = "SELECT agentid FROM htblagents WHERE userid = @p1";
                    IDbDataParameter[] parmsYt = new IDbDataParameter[1];
                    parmsYt[0] = DB.NewDBParameter("@p1", dt.Rows[0]["userid"].ToString());
                    DataTable dtsg = DB.ExecuteDataset(sqlayt, parmsYt);
                    if (User.Current().IsInRole(GARTATRO.Enums.Permission.EditOtherAgentsNotes) && dtsg.Rows.Count > 0)
                        hasPerm = true;
                    if (User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes) && dtsg.Rows.Count == 0)
                        hasPerm = true;
                }
            if (hasPerm)
            {
                string sqlg = "SELECT note, noteid FROM htblnotes WHERE noteid = @p1";
                IDbDataParameter[] parmsg = new IDbDataParameter[1];
                parmsg[0] = DB.NewDBParameter("@p1", nid);
                DataTable dt5 = DB.ExecuteDataset(sqlg, parmsg);
                html = dt5.Rows[0]["note"].ToString();
                nhtml = "";
                s = html;
                istart = 0;
                // Finds each src="cid:..." attribute, searching only after the previous match so
                // the loop always moves forward. For example, in <img src="cid:a1"> ipos lands on
                // the s, and the content id starts at ipos + 9, the length of src="cid:.
                while ((ipos = s.Substring(istart, s.Length - istart).IndexOf("src=\"cid:")) > -1)
                {
                    ipos = ipos + istart;
                    // l is an absolute index: the closing quote's offset within the text after
                    // cid:, plus ipos + 9.
                    int l = s.Substring(ipos + 9).IndexOf('"') + ipos + 9;
                    // If no attachment matches this content id on this note, the empty catch
                    // swallows the error and the link is written with an empty fileuid.
                    yuid = "";
                    try
                    {
                        string sqlh = "select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2";
                        parms = new IDbDataParameter[2];
                        parms[0] = DB.NewDBParameter("@p1", s.Substring(ipos + 9, l - ipos - 9));
                        parms[1] = DB.NewDBParameter("@p2", dt5.Rows[0]["noteid"]);
                        yuid = DB.ExecuteDataset(sqlh, parms).Rows[0][0].ToString();
                    }
                    catch
                    {
                    }
                    // Copies text up to and including src=" (ipos + 5 keeps those five
                    // characters), then the download URL and a closing quote, replacing cid:id".
                    // istart then skips past the original closing quote.
                    nhtml = nhtml + s.Substring(istart, ipos + 5 - istart) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + yuid + "&nid=" + nid + "\"";
                    istart = l + 1;
                }
                // Appends the rest after the last match, or the whole note when there was no
                // match.
                nhtml = nhtml + s.Substring(istart, s.Length - istart);
                html = nhtml;
            }
        }
        /// <summary>
        /// tid is the ticket just replied to. newstatus decides whether a ticket in state 2 moves
        /// to state 3 when it is assigned.
        /// </summary>
        internal static void TicketAutoassignOnReply(int tid, bool newstatus)
        {
            IDbDataParameter[] parms;
            DataTable Dt;
            IDbDataParameter[] parmsH;
            DataRow dr;
            IDbDataParameter[] parms2;
            DataTable dth;
            IDbDataParameter[] parms3;
            IDbDataParameter[] parms4;
            HttpContext ctx = HttpContext.Current;
            // hdsetup must already be stored in Application state; its first row supplies both
            // settings, and each must parse as a bool.
            dth = (DataTable)ctx.Application["hdsetup"];
            if (bool.Parse(dth.Rows[0]["autoassign"].ToString()) && bool.Parse(dth.Rows[0]["assigntoeditor"].ToString()))
            {
                string sqlr = "SELECT ticketstateid, agentid FROM htblticket WHERE ticketid = @p1";
                parms3 = new IDbDataParameter[1];
                parms3[0] = DB.NewDBParameter("@p1", tid);
                dr = DB.ExecuteDataset(sqlr, parms3).Rows[0];
                // The exclusion list is loaded in full and matched in memory against the current
                // user's AgentID.
                DataTable dtExclusions = DB.ExecuteDataset("SELECT * FROM htblassignexclusions", new IDbDataParameter[] { });
                bool exists = dtExclusions.AsEnumerable().Any(row => User.Current().AgentID == row.Field<int>("agentid"));
                // A null agentid converts to an empty string, so this branch runs only for an
                // unassigned ticket whose replying agent is not excluded.
                if (dr["agentid"].ToString() == "" && !exists)
                {
                    // Because of the inner join, Rows[0] below needs the ticket to have at least
                    // one htblticketteam row; if there are several, the first is used.
                    string sqlh = "SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.fromuserid, htblticket.agentid FROM htblticket\r\n" +
                                                                    "JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                    parms = new IDbDataParameter[1];
                    parms[0] = DB.NewDBParameter("@p1", tid);
                    Dt = DB.ExecuteDataset(sqlh, parms);
                    // The first history row has typeid 5. Its agentid is the ticket's agentid as
                    // read before the update, and agentid2 is the new agent.
                    string sqlt = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
                    IDbDataParameter[] parmsT = new IDbDataParameter[10];
                    parmsT[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                    parmsT[1] = DB.NewDBParameter("@p2", 5);
                    parmsT[2] = DB.NewDBParameter("@p3", tid);
                    parmsT[3] = DB.NewDBParameter("@p4", dr["ticketstateid"].ToString() == "2" ? "3" : dr["ticketstateid"].ToString());
                    parmsT[4] = DB.NewDBParameter("@p5", Dt.Rows[0]["tickettypeid"]);
                    parmsT[5] = DB.NewDBParameter("@p6", Dt.Rows[0]["priority"]);
                    parmsT[6] = DB.NewDBParameter("@p7", Dt.Rows[0]["teamid"]);
                    parmsT[7] = DB.NewDBParameter("@p8", Dt.Rows[0]["agentid"]);
                    parmsT[8] = DB.NewDBParameter("@p9", Dt.Rows[0]["fromuserid"]);
                    parmsT[9] = DB.NewDBParameter("@p10", User.Current().AgentID);
                    int histId;
                    // ExecuteInsert fills histId, which is written to the ticket's histid below. A
                    // second insert overwrites it.
                    DB.ExecuteInsert(sqlt, out histId, parmsT);
                    string sqlu = "UPDATE htblticket SET agentid = @p1, ticketstateid = @p3, updated = GETDATE() WHERE ticketid = @p2";
                    parms2 = new IDbDataParameter[3];
                    parms2[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                    parms2[1] = DB.NewDBParameter("@p2", tid);
                    // State 2 becomes 3 only when newstatus is true; every other state is kept.
                    // For example, state 2 with newstatus false stays 2.
                    parms2[2] = DB.NewDBParameter("@p3", dr["ticketstateid"].ToString() == "2" && newstatus ? "3" : dr["ticketstateid"].ToString());
                    DB.ExecuteNonQuery(sqlu, parms2);
                    if (dr["ticketstateid"].ToString() == "2")
                    {
                        if (newstatus)
                        {
                            // A second history row, with typeid 1 and state 3, is added only for
                            // the change from 2 to 3.
                            string sqli = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, userid2, agentid) VALUES (@p1,@p3,@p2,3,@p5,@p6,@p7,@p9,@p10)";
                            parmsH = new IDbDataParameter[8];
                            parmsH[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                            parmsH[1] = DB.NewDBParameter("@p2", 1);
                            parmsH[2] = DB.NewDBParameter("@p3", tid);
                            parmsH[3] = DB.NewDBParameter("@p5", Dt.Rows[0]["tickettypeid"]);
                            parmsH[4] = DB.NewDBParameter("@p6", Dt.Rows[0]["priority"]);
                            parmsH[5] = DB.NewDBParameter("@p7", Dt.Rows[0]["teamid"]);
                            parmsH[6] = DB.NewDBParameter("@p9", Dt.Rows[0]["fromuserid"]);
                            parmsH[7] = DB.NewDBParameter("@p10", Dt.Rows[0]["agentid"]);
                            DB.ExecuteInsert(sqli, out histId, parmsH);
                        }
                    }
                    // Points the ticket at the last history row written: the state-change row when
                    // one was added, otherwise the assignment row.
                    string sqluT = "UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
                    parms4 = new IDbDataParameter[2];
                    parms4[0] = DB.NewDBParameter("@tid", tid);
                    parms4[1] = DB.NewDBParameter("@p1", histId);
                    DB.ExecuteNonQuery(sqluT, parms4);
                    var cache = User.Current().Cache;
                    // Both notifications for this ticket are removed while holding the user's
                    // Cache_lock.
                    lock (User.Current().Cache_lock)
                    {
                        cache.RemoveUnassignedNotification(tid);
                        cache.RemoveNotificationByTicketid(tid);
                    };
                }
            }
        }
        /// <summary>
        /// Reads only the first uploaded file. An empty file name leaves resp empty, and an
        /// extension outside the accepted image list yields "0". Otherwise resp is the HTML-encoded
        /// name, then |||, then a data URI.
        /// </summary>
        private static void UploadFile()
        {
            string[] s;
            HttpFileCollection hfc;
            string cst, fileName;
            System.IO.MemoryStream mms;
            string resp;
            Stream inputStream;
            HttpContext ctx = HttpContext.Current;
            hfc = ctx.Request.Files;
            resp = "";
            inputStream = hfc[0].InputStream;
            try
            {
                if (hfc[0].FileName != "")
                {
                    // The extension is the text after the last dot, lowercased. A name with no dot
                    // yields the whole name, which falls to the default case unless it equals one
                    // of the listed extensions.
                    cst = hfc[0].FileName.Substring(hfc[0].FileName.LastIndexOf(".") + 1).ToLower();
                    switch (cst)
                    {
                        case "png":
                            break;
                        case "gif":
                            break;
                        case "bmp":
                            break;
                        case "jpg":
                            // jpg is mapped to jpeg so the data URI carries the image/jpeg type.
                            cst = "jpeg";
                            break;
                        case "jpeg":
                            break;
                        case "ico":
                            break;
                        default:
                            cst = "";
                            break;
                    }
                    if (cst == "")
                        resp = "0";
                    else
                    {
                        fileName = hfc[0].FileName;
                        // Keeps only the part after the last backslash. A backslash at index 0 is
                        // left in place because the check needs an index greater than 0.
                        if (fileName.LastIndexOf("\\") > 0)
                            fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                        mms = new System.IO.MemoryStream();
                        try
                        {
                            inputStream.CopyTo(mms);
                            s = new string[5];
                            s[0] = HttpUtility.HtmlEncode(fileName);
                            s[1] = "|||data:image/";
                            s[2] = cst;
                            s[3] = ";base64,";
                            // For example, logo.PNG gives logo.PNG|||data:image/png;base64,
                            // followed by the base64 of the file's bytes.
                            s[4] = Convert.ToBase64String(mms.ToArray());
                            resp = String.Concat(s);
                        }
                        finally
                        {
                            if (mms != null)
                                ((IDisposable)mms).Dispose();
                        }
                    }
                }
            }
            finally
            {
                if (inputStream != null)
                    ((IDisposable)inputStream).Dispose();
            }
            // Writes the result inside a div with id image. The div is empty when the file name
            // was empty.
            ctx.Response.Write("<div id=\"image\">" + resp + "</div>");
        }
    }
}
