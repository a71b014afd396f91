/*
 * These request handlers serve the help desk's SLA and subscriber actions for tickets. Each one
 * reads its input from the current HTTP request and writes the ticket tables through DB, and all
 * but the file download write a JsReturnObject as JSON. AssignSlaToTickets and ResetSla check
 * rights on every listed ticket before changing any of them. UpdateWorkingHours turns a stored SLA
 * duration into a due date, using the "businesshours" row held in application state. Every change
 * except assigning an SLA follows the same order: write the change, read the ticket's details,
 * insert an htblhistory row, then point the ticket's histid at that row.
 */
using System;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Data;
using System.Text;
using GARTATRO.WS.Exclude;


namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        #region assign sla

        /// <summary>
        /// Passes every ticket in the posted dictionary to InitSlaTimer with the same SLA name,
        /// hours and two day/hour/minute sets. Any exception is logged and returned as Error plus
        /// Emsg in the JSON, so the caller always gets a JSON reply.
        /// </summary>
        private static void AssignSlaToTickets()
        {
            System.Web.UI.Page page = (HttpContext.Current.Handler as System.Web.UI.Page);
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // The SLA name is HTML-encoded before use. Each numeric field goes through
                // int.Parse, so a missing or non-numeric value throws and ends in the catch block
                // as an error reply.
                String slaname = HttpUtility.HtmlEncode(context.Request["slaname"]);
                int hours = int.Parse(context.Request["hours"]);

                int day1 = int.Parse(context.Request["sladay1"]);
                int hour1 = int.Parse(context.Request["slahour1"]);
                int minite1 = int.Parse(context.Request["slaminute1"]);

                int day2 = int.Parse(context.Request["sladay2"]);
                int hour2 = int.Parse(context.Request["slahour2"]);
                int minute2 = int.Parse(context.Request["slaminute2"]);
                // An HTML checkbox posts "on" when it is ticked, so an unticked or missing box
                // gives false.
                bool nowdate = context.Request["nowdate"] == "on";

                System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Only the keys are used, and each must parse as a ticket id. The values are
                // ignored.
                Dictionary<string, string> tickets = jss.Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Ok")]);

                StringBuilder rights = new StringBuilder();
                bool allrights = true;
                // The rights check is skipped for the user with domain ".." and name
                // "unauthenticated".
                if (!((User.Current().UserDomain == ".." && User.Current().UserName.ToLower() == "unauthenticated")))
                {
                    foreach (KeyValuePair<String, string> kvp in tickets)
                    {
                        int ticketid = int.Parse(kvp.Key);

                        // isteamlead is true when the current agent holds webroleid 2 in any team
                        // linked to the ticket. isinteam ignores the role and only asks whether
                        // the agent is in such a team.
                        bool isteamlead = DB.ExecuteDataset(@"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                          DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;
                        bool isinteam = DB.ExecuteDataset(@"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                          DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;

                        // Tickets without edit rights are gathered so that all of them can be
                        // named in one message. A ticket with edit rights still needs either team
                        // membership plus the AlterSla permission, or the lead role, and otherwise
                        // the whole request stops at once.
                        if (!GARTATRO.Controllers.TicketController.HasEditRights(ticketid))
                        {
                            rights.Append("#" + ticketid + ", ");
                            allrights = false;
                        }
                        else if (!(isinteam && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla)))
                            if (!isteamlead)
                                throw new GARTATRO.Exceptions.CustomException("No permission to alter the sla.");
                    }
                }
                // The rights check runs before the second loop, so when any ticket fails, no SLA
                // timer is started for any of them. Example: ids 5 and 9 both lacking rights give
                // "You have no edit rights to ticket: #5, #9".
                if (!allrights)
                    throw new GARTATRO.Exceptions.CustomException("You have no edit rights to ticket: " + rights.ToString().TrimEnd(',', ' '));

                foreach (KeyValuePair<String, string> kvp in tickets)
                {
                    int ticketid = int.Parse(kvp.Key);

                    InitSlaTimer(ticketid, slaname, hours, day1, hour1, minite1, day2, hour2, minute2, nowdate);
                }

            }
            catch (Exception ee)
            {
                ErrorLogging.LogToFile(ee, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ee.Message;
            }

            page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Works out slaresolved for each row of dt from notedate plus a duration, writes it, and
        /// sets resolvecalc to 1. ResetSla sets resolvecalc back to 0. Rows need ticketid,
        /// notedate, slabusiness and slaresolvedX.
        /// </summary>
        internal static void UpdateWorkingHours(DataTable dt)
        {
            DataRow ba = (DataRow)HttpContext.Current.Application["businesshours"];
            // When all seven days are flagged as non-working, nothing is updated. Without this
            // guard the day-skipping loops below would never end.
            bool nonworking = bool.Parse(ba["sunnot"].ToString()) && bool.Parse(ba["monnot"].ToString()) && bool.Parse(ba["tuenot"].ToString())
                     && bool.Parse(ba["wednot"].ToString()) && bool.Parse(ba["thunot"].ToString()) && bool.Parse(ba["frinot"].ToString()) && bool.Parse(ba["satnot"].ToString());
          
            if (!nonworking)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // The 1900-01-01 epoch is also the fallback value written when no branch below
                    // sets now.
                    DateTime now = DateTime.Parse("1900-01-01 00:00:00.000");

                    // With slabusiness false, time runs through whole calendar days and only the
                    // non-working days are skipped. slaresolvedX holds the duration as an offset
                    // from the 1900 epoch.
                    if (!bool.Parse(row["slabusiness"].ToString()))
                    {
                        TimeSpan re = (DateTime)row["slaresolvedX"] - DateTime.Parse("1900-01-01 00:00:00.000");
                        DateTime created = (DateTime)row["notedate"];
                        // The array is indexed by DayOfWeek, where Sunday is 0 and Saturday is 6,
                        // which matches the order of the flags.
                        bool[] nots = new bool[7];
                        nots[0] = bool.Parse(ba["sunnot"].ToString());
                        nots[1] = bool.Parse(ba["monnot"].ToString());
                        nots[2] = bool.Parse(ba["tuenot"].ToString());
                        nots[3] = bool.Parse(ba["wednot"].ToString());
                        nots[4] = bool.Parse(ba["thunot"].ToString());
                        nots[5] = bool.Parse(ba["frinot"].ToString());
                        nots[6] = bool.Parse(ba["satnot"].ToString());
                        // Example: notedate is Friday 10:00, re is 30h, and Saturday and Sunday
                        // are off. Friday uses 24h, leaving 6h from Saturday 10:00. Saturday and
                        // Sunday are skipped, and Monday adds the 6h to give Monday 16:00.
                        while (re.Ticks > 0)
                        {

                            if (nots[(int)created.DayOfWeek])
                            {
                                created = created.AddDays(1);
                            }
                            else
                            {
                                if (re.TotalHours >= 24)
                                {
                                    re = re.Add(new TimeSpan(-24, 0, 0));
                                    created = created.AddDays(1);
                                }
                                else
                                {
                                    created = created.Add(re);
                                    re = new TimeSpan(0, 0, 0, 0);

                                }
                            }
                        }
                        // A result that lands on a non-working day is moved forward by whole days,
                        // keeping its time of day.
                        while (nots[(int)created.DayOfWeek])
                        {
                            created = created.AddDays(1);
                        }

                        now = created;
                    }
                    else
                    {

                        // When slaresolvedX cannot be cast to DateTime, for example when it is
                        // DBNull, the duration is taken as zero.
                        DateTime dra = DateTime.Parse("1900-01-01 00:00:00.000");
                        try
                        {
                            dra = (DateTime)row["slaresolvedX"];
                        }
                        catch { }
                        TimeSpan re = dra - DateTime.Parse("1900-01-01 00:00:00.000");
                        DateTime created = (DateTime)row["notedate"];
                        // A zero duration makes the due date the database server's current time.
                        if (re.Ticks == 0)
                        {
                            now = (DateTime)DB.ExecuteScalar(@"SELECT GETDATE()");
                        }
                        // Each pass counts only the time inside one day's opening window. Example:
                        // notedate is Monday 07:00, the window is 08:00–17:00, and re is 10h.
                        // Monday gives 9h and leaves 1h, then Tuesday starts at 08:00 and ends at
                        // 09:00.
                        while (re.Ticks > 0)
                        {

                            // Monday has no case of its own, so "mon" is the default key.
                            string day = "mon";
                            switch (created.DayOfWeek)
                            {
                                case DayOfWeek.Tuesday:
                                    day = "tue";
                                    break;
                                case DayOfWeek.Wednesday:
                                    day = "wed";
                                    break;
                                case DayOfWeek.Thursday:
                                    day = "thu";
                                    break;
                                case DayOfWeek.Friday:
                                    day = "fri";
                                    break;
                                case DayOfWeek.Saturday:
                                    day = "sat";
                                    break;
                                case DayOfWeek.Sunday:
                                    day = "sun";
                                    break;
                            }
                            // The columns ba[day] and ba[day+"2"] hold the window's start and end.
                            // Only their hour and minute are read.
                            DateTime begin = (DateTime)ba[day];
                            DateTime end = (DateTime)ba[day + "2"];
                            if (!bool.Parse(ba[day + "not"].ToString()))
                            {

                                // A start time before the window opens is moved to the opening
                                // hour, and the minute is raised to the opening minute if it is
                                // lower. Seconds are always set to zero.
                                if (created.Hour < begin.Hour)
                                {
                                    created = new System.DateTime(created.Year, created.Month, created.Day, begin.Hour, created.Minute < begin.Minute ? begin.Minute : created.Minute, 0);
                                }
                                else
                                {
                                    created = new System.DateTime(created.Year, created.Month, created.Day, created.Hour, created.Hour == begin.Hour && created.Minute < begin.Minute ? begin.Minute : created.Minute, 0);
                                }
                                // A start at or after the closing time gives no time that day, and
                                // the loop moves on to the next day.
                                DateTime now2 = new System.DateTime(created.Year, created.Month, created.Day, end.Hour, end.Minute, 0);
                                if (created < now2)
                                {
                                    TimeSpan lasts = now2 - created;
                                    // When the rest of the duration fits before closing time, the
                                    // due time falls inside this window. Otherwise the whole
                                    // remaining window is used up.
                                    if (lasts > re)
                                    {
                                        created = created + re;
                                        re = new TimeSpan(0);
                                    }
                                    else
                                    {
                                        re = re - lasts;
                                    }
                                }
                            }

                            // now is set before created moves on, so when re reaches zero it holds
                            // the finish time and not the next midnight.
                            now = created;

                            // Each following day is counted from midnight, which the window clamp
                            // above then moves to the opening time.
                            created = created.AddDays(1);
                            created = new System.DateTime(created.Year, created.Month, created.Day, 0, 0, 0);
                        }
                    }
                    // resolvecalc = 1 marks this ticket's slaresolved as worked out.
                    DB.ExecuteNonQuery(@"UPDATE htblticket SET slaresolved = @p1, resolvecalc = 1 WHERE ticketid = @p2",
                    DB.NewDBParameter("@p1", now), DB.NewDBParameter("@p2", row["ticketid"]));
                }

            }
        }

        #endregion

        #region footer attachments

        /// <summary>
        /// Streams a footer attachment, chosen by its file uid, as a download. Any failure, whether
        /// the record is missing, the file is missing or an I/O error occurs, gives an empty 404
        /// reply.
        /// </summary>
        private static void DownloadFooterAttachment()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                object filename;
                string fileuid = context.Request["fileuid"].Trim();
                try
                {
                    // An attachment that belongs to the current user is looked up first.
                    filename = DB.ExecuteScalar(@"SELECT TOP 1 htblfooterattachements.filename FROM htblfiles INNER JOIN
                                            htblfooterattachements ON htblfiles.fileid = htblfooterattachements.fileid
                                            WHERE (htblfiles.uid = @p2) AND (htblfooterattachements.userid = @p1)", true,
                        DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", fileuid));
                    // If the user has none, it falls back to an attachment whose userid is NULL.
                    if (filename == null)
                    {
                        filename = DB.ExecuteScalar(@"SELECT TOP 1 htblfooterattachements.filename FROM htblfiles INNER JOIN
                                            htblfooterattachements ON htblfiles.fileid = htblfooterattachements.fileid
                                            WHERE (htblfiles.uid = @p2) AND (htblfooterattachements.userid IS NULL)", true,
                            DB.NewDBParameter("@p2", fileuid));
                    }
                    if (filename == null)
                        throw new GARTATRO.Exceptions.CustomException("file not found...");
                }
                catch
                {
                    throw;
                }

                // Files are stored under the application's helpdesk\files folder and named by
                // their uid. The doubled separators that joining the paths can produce are
                // collapsed.
                string folder = (context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                // Path.GetFileName keeps only the last segment of fileuid, so the path always
                // stays directly inside that folder.
                string path = folder.TrimEnd('\\') + "\\" + Path.GetFileName(fileuid);
                if (!File.Exists(path))
                    throw new GARTATRO.Exceptions.CustomException("file not found on fileserver...");

                context.Response.Clear();
                // The stored filename is sent as the download name, while the content comes from
                // the uid-named file.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + filename + "\"");
                context.Response.ContentType = "application/octet-stream";
                context.Response.TransmitFile(path);
                context.Response.Flush();
            }
            catch
            {
                // Any buffered output is cleared so that the reply is only a 404 status.
                context.Response.Clear();
                context.Response.StatusCode = 404;
                context.Response.End();
            }
        }

        #endregion

        #region sla adjust

        /// <summary>
        /// Clears the SLA on each ticket in the "|"-separated ticks list and writes a history entry
        /// with typeid 29 for each one. The caller must be an agent and must pass the same
        /// per-ticket rights check as AssignSlaToTickets.
        /// </summary>
        private static void ResetSla()
        {
            System.Web.UI.Page page = (HttpContext.Current.Handler as System.Web.UI.Page);
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {

                // Each ticks entry must parse as a ticket id in the rights loop, or that loop
                // throws before any change is made.
                string[] ts = context.Request["ticks"].Split('|');
                if (!User.Current().IsAgent())
                    throw new GARTATRO.Exceptions.CustomException("No permission to adjust SLA.");
                StringBuilder rights = new StringBuilder();
                bool allrights = true;
                if (!((User.Current().UserDomain == ".." && User.Current().UserName.ToLower() == "unauthenticated")))
                {
                    foreach (string ticket in ts)
                    {
                        int ticketid = int.Parse(ticket);

                        bool isteamlead = DB.ExecuteDataset(@"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                          DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;
                        bool isinteam = DB.ExecuteDataset(@"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3",
                          DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0;

                        if (!GARTATRO.Controllers.TicketController.HasEditRights(ticketid))
                        {
                            rights.Append("#" + ticketid + ", ");
                            allrights = false;
                        }
                        else if (!(isinteam && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla)))
                            if (!isteamlead)
                                throw new GARTATRO.Exceptions.CustomException("No permission to alter the sla.");
                    }
                }
                if (!allrights)
                    throw new GARTATRO.Exceptions.CustomException("You have no edit rights to ticket: " + rights.ToString().TrimEnd(',', ' '));

                // Each ticket is reset, logged and re-pointed to its new history row before the
                // next ticket is handled.
                foreach (string ticket in ts)
                {
                    // clear ticket sla
                    DB.ExecuteNonQuery(@"UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0, updated = GETDATE() WHERE ticketid = @px", 
                        DB.NewDBParameter("@p1", DBNull.Value), DB.NewDBParameter("@p2", DBNull.Value), DB.NewDBParameter("@p3", ""), DB.NewDBParameter("@px", ticket));

                    // get ticket details
                    DataTable dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                    DB.NewDBParameter("@p1", ticket));

                    // insert history
                    int histid;
                    // dt.Rows[0] needs the ticket to have a row in htblticketteam. Without one the
                    // indexer throws, and the outer catch reports it. ExecuteInsert returns the
                    // new row's id in histid.
                    DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)",
                        out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticket),DB.NewDBParameter("@p3", 29), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]));

                    // update ticket with histid
                    DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", ticket), DB.NewDBParameter("@p1", histid));

                }
            }
            catch (Exception ee)
            {
                ErrorLogging.LogToFile(ee, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ee.Message;
            }

            page.Response.Write(jsReturnObject.GetJson());
        }

        #endregion

        #region notify

        /// <summary>
        /// Subscribes one or more agents to a ticket with the given type. Without the
        /// AlterSubscribers permission nothing is written, yet the reply still reports no error.
        /// </summary>
        private static void AddSubscribers()
        {
            System.Web.UI.Page page = (HttpContext.Current.Handler as System.Web.UI.Page);
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int ticketid = int.Parse(context.Request["id"]);
                int type = int.Parse(context.Request["type"]);
                // agentid is a comma-separated list. Each entry is passed to the queries as it
                // stands.
                string[] agentid = context.Request["agentid"].Split(',');

                if (User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers))
                {
                    foreach (String agent in agentid)
                    {
                        // An agent who is already subscribed is skipped. The check runs again for
                        // each entry, so an agent listed twice in one request is added only once.
                        if (DB.ExecuteDataset(@"SELECT ticketid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2",
                            DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", agent)).Rows.Count == 0)
                        {

                            DB.ExecuteNonQuery(@"INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1, @p2, @p3)",
                                DB.NewDBParameter("@p1", ticketid), DB.NewDBParameter("@p2", agent), DB.NewDBParameter("@p3", type));
                            DataTable dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", ticketid));

                            // insert history
                            int histid;
                            // History typeid 32 records the subscribed agent in agentid2 and the
                            // subscription type in [type]. Here agentid comes from the ticket row
                            // and not from the current agent.
                            DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)",
                               out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", 32), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                               DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", agent), DB.NewDBParameter("@p11", type));

                            DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", histid));
                        }
                    }
                }
                // The user's cached notifications for this ticket are removed under Cache_lock,
                // even when no subscriber was added.
                GARTATRO.WS.Exclude.JsHelpdeskCache cache = User.Current().Cache;
                lock (User.Current().Cache_lock)
                {
                    cache.RemoveNotificationByTicketid(ticketid);
                }
            }
            catch (Exception ee)
            {
                ErrorLogging.LogToFile(ee, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ee.Message;
            }

            page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Changes one subscriber row, found by subscriberid. A type of 0 deletes the row, and any
        /// other value sets it as the new type. Each change is logged to history and clears the
        /// cached notifications for that ticket.
        /// </summary>
        private static void UpdateSubscriber()
        {
            System.Web.UI.Page page = (HttpContext.Current.Handler as System.Web.UI.Page);
            HttpContext context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                int id = int.Parse(context.Request["id"]);
                int type = int.Parse(context.Request["type"]);

                if (User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSubscribers))
                {

                    // The subscriber row is read before it may be deleted, because its ticketid
                    // and agentid are needed afterwards for the history entry and the cache.
                    DataTable delete = DB.ExecuteDataset(@"SELECT agentid, ticketid FROM htblticketsubscribers WHERE subscriberid = @p1",
                        DB.NewDBParameter("@p1", id));

                    // An unknown subscriberid changes nothing and returns no error.
                    if (delete.Rows.Count != 0)
                    {
                        GARTATRO.WS.Exclude.JsHelpdeskCache cache = User.Current().Cache;
                        int histid;
                        // Both branches set histid, and the shared update after them relies on
                        // that.
                        if (type == 0)
                        {
                            
                            // Deleting is logged as history typeid 34, with the removed agent in
                            // agentid2.
                            DB.ExecuteNonQuery(@"DELETE FROM htblticketsubscribers WHERE subscriberid = @p1", DB.NewDBParameter("@p1", id));
                            DataTable dt1 = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                        htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", delete.Rows[0]["ticketid"]));

                            // insert history
                            DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)",
                                      out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", delete.Rows[0]["ticketid"]),  DB.NewDBParameter("@p3", 34), DB.NewDBParameter("@p4", dt1.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt1.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt1.Rows[0]["priority"]),
                                      DB.NewDBParameter("@p7", dt1.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt1.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", delete.Rows[0]["agentid"]));
                         
                            cache.RemoveNotificationByTicketid((int)delete.Rows[0]["ticketid"]);
                        }
                        else
                        {
                            // Changing the type is logged as history typeid 33, with the new type
                            // stored in [type].
                            DB.ExecuteNonQuery(@"UPDATE htblticketsubscribers SET [type] = @p1 WHERE subscriberid = @p2", DB.NewDBParameter("@p1", type), DB.NewDBParameter("@p2", id));
                            DataTable dt = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                    htblticket.fromuserid FROM htblticket JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", DB.NewDBParameter("@p1", delete.Rows[0]["ticketid"]));

                            // insert history
                            DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type], status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,1)",
                                out histid, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", delete.Rows[0]["ticketid"]), DB.NewDBParameter("@p3", 33), DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), DB.NewDBParameter("@p6", dt.Rows[0]["priority"]),
                               DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), DB.NewDBParameter("@p8", User.Current().AgentID), DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), DB.NewDBParameter("@p10", delete.Rows[0]["agentid"]), DB.NewDBParameter("@p11", type));

                        }

                        // The ticket's histid is pointed at whichever history row was just
                        // inserted.
                        DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", delete.Rows[0]["ticketid"]), DB.NewDBParameter("@p1", histid));
                        cache.RemoveNotificationByTicketid((int)delete.Rows[0]["ticketid"]);
                    }
                }
            }
            catch (Exception ee)
            {
                ErrorLogging.LogToFile(ee, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ee.Message;
            }

            page.Response.Write(jsReturnObject.GetJson());
        }

        #endregion
    }
}
