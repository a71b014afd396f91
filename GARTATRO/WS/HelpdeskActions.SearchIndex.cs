/*
 * Runs a background refresh loop that keeps the helpdesk search indexes in step with the database.
 * Every 30 seconds it sets the BuildingIndex application flag, then calls UpdateLuceneIndex, runs
 * a cleanup once a day and loads the ticket index into RAM once. UpdateLuceneIndex walks
 * htblhistory rows still marked luceneadded = 0 in windows of about a thousand histid values. For
 * each window it runs the SLA calculations, enriches ticket rows through EnrichTickets, adds or
 * removes them in the index and then sets luceneadded = 1. EnsureIndexExists runs first on every
 * pass; when an index folder is missing it resets the flags and rebuilds the ticket index over the
 * whole history. The Application entries BuildingIndex and HdLuceneRamReady, and the luceneadded
 * column, are the state shared with the rest of the program.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;

namespace GARTATRO.WS {
    public partial class HelpdeskActions {
        /// <summary>
        /// Takes an object because it is started as a thread entry point; the argument must be an
        /// HttpContext. It is assigned to HttpContext.Current so that this thread and the methods
        /// it calls can reach HttpContext.Current.Application. The method never returns: every pass
        /// is wrapped in a try, so an exception is logged and the loop carries on.
        /// </summary>
        internal static void RefreshData(object b) {
            // Sets the invariant culture so that culture-sensitive conversions on this thread,
            // such as ToString on ids and dates, do not depend on the server locale.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            HttpContext.Current = (HttpContext)b;

            int index = 0;
            // Starting 25 hours back makes the daily check true on the very first pass: -25h plus
            // one day is an hour ago, which is earlier than now, so cleanup runs right away.
            DateTime lastCleanupDate = DateTime.Now.AddHours(-25);
            while (true) {
                try {
                    #region Building action index
                    // Flag is true only when more than 100 ticket history rows are still
                    // unindexed, for example 101 gives true and 100 gives false. It is computed
                    // before the sleep and the index pass, so it shows the backlog that pass is
                    // about to work through.
                    HttpContext.Current.Application["BuildingIndex"] = Utils.FixDbNull<int>(DB.ExecuteScalar("SELECT COUNT(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL")) > 100;
                    // The pause comes before the work, so the first index pass starts 30 seconds
                    // after the thread begins.
                    Thread.Sleep(30000); //sleep 30 secs between checks
                    UpdateLuceneIndex();
                    // Runs the cleanup at most once per 24 hours; the timestamp is reset only
                    // after both cleanup calls succeed.
                    if (lastCleanupDate.AddDays(1) < DateTime.Now) {
                        CF.KnowledgebaseActions.DeleteExpiredArticles();
                        TicketSearch.CleanupEmail();
                        lastCleanupDate = DateTime.Now;
                    }
                    // The value 0 means not yet loaded. Success stores 1 and failure stores -1,
                    // and only 0 starts another attempt, so a failed RAM load is not retried on
                    // each pass. The (int) cast needs this entry to have been set to an int
                    // beforehand.
                    if ((int)HttpContext.Current.Application["HdLuceneRamReady"] == 0) {
                        try {
                            TicketSearch.AddToRamDirectory();
                            HttpContext.Current.Application["HdLuceneRamReady"] = 1;
                        } catch (Exception ex) {
                            HttpContext.Current.Application["HdLuceneRamReady"] = -1;
                            ErrorLogging.LogToFile(ex, "Adding lucene to RAM.");
                        }
                    }
                    #endregion
                    index++;
                    if (index > 10) index = 0;
                } catch (Exception ex) {
                    // Outer catch that keeps the endless loop alive. After any failure in a pass,
                    // the next iteration sleeps and tries again.
                    ErrorLogging.LogToFile(ex, "RefreshData");
                }
            }
        }
        /// <summary>
        /// Does one incremental pass. It removes tickets marked for removal and then processes
        /// pending history in histid windows. Failures are logged; rows not yet set to luceneadded
        /// = 1 stay pending for the next pass.
        /// </summary>
        private static void UpdateLuceneIndex() {
            try {
                // A failure while checking or rebuilding the index is logged but does not stop the
                // incremental pass below.
                EnsureIndexExists();
            } catch (Exception ex) {
                ErrorLogging.LogToFile(ex, "");
            }
            DataTable dt = new DataTable();
            DataTable dtNoteTypes = new DataTable();
            DataTable dtTickets = new DataTable();
            DataTable dtHistory = new DataTable();
            int start = 0;
            try {
                // Removals are applied before the new history is indexed, so a ticket marked for
                // removal is not left in the index by this pass.
                TicketSearch.RemoveTicketsFromIndex(TicketSearch.GetMarkedForRemovalTickets().ToArray());
                // These history types are marked as done up front so they never count as pending.
                // The same list, plus 20 and 21, is excluded again in the re-index query further
                // down.
                DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 1 WHERE (typeid IN (6, 7, 8, 10, 14, 15, 23, 26, 27, 28, 29, 38, 42, 43, 44, 47, 48, 49))");
                dtHistory = DB.ExecuteDataset("SELECT MIN(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                // MIN over no rows yields NULL, and the empty-string test catches it because
                // DBNull converts to an empty string. The loop only runs when pending rows exist.
                if (dtHistory.Rows.Count > 0 && dtHistory.Rows[0][0].ToString() != "") {
                    start = (int)dtHistory.Rows[0][0];
                    int max = (int)DB.ExecuteScalar("SELECT MAX(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                    int indexThis = 1000;
                    int collectCount = 0;
                    // Windows are inclusive BETWEEN ranges of indexThis + 1 ids. Example with
                    // start 5000 and max 7300: 5000..6000, then 6001..7001, then 7002..7300,
                    // because 7002 + 1000 > 7300 sets indexThis to 298. Start then becomes 7301
                    // and the loop ends. When start equals max, indexThis is 0 and the window is
                    // that single id.
                    while (start < max + 1) {
                        if ((start + 1000) > max) indexThis = max - start;
                        string query = @"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department, GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved
                                                    FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblticket.ticketid NOT IN (SELECT ticketid FROM htblhistory WHERE typeid = 29) AND (htblticket.slaname IS NULL OR htblticket.slaname = '')";
                        // Tickets with no SLA name that are touched by pending history in the
                        // window; tickets that have any typeid 29 history entry are left out. They
                        // go to CalculateSla with false.
                        dtTickets = DB.ExecuteDataset(query, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });
                        string sql = @"SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END AS slaresolvedX, htblticket.slabusiness, MIN(htblnotes.date) AS notedate
                                                    FROM htblticket INNER JOIN
                                                        htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid INNER JOIN
                                                        htblagents ON htblnotes.userid = htblagents.userid INNER JOIN
                                                        htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE        (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblticket.slaname <> '') AND (htblnotes.notetype = 1) AND (htblticket.resolvecalc <> 1)
                                                    GROUP BY htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness
                                                    ORDER BY htblticket.ticketid, notedate, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness";
                        // For SLA tickets with resolvecalc not 1, this takes the earliest type-1
                        // note written by an agent other than the requester. The SLA target uses
                        // slaresolved and falls back to slainitial. Unlike the other window
                        // queries it does not filter on luceneadded.
                        dtNoteTypes = DB.ExecuteDataset(sql, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });
                        //index tickets
                        if (dtTickets.Rows.Count > 0) CalculateSla(dtTickets, false);
                        if (dtNoteTypes.Rows.Count > 0) UpdateWorkingHours(dtNoteTypes);
                        //index updates
                        int endHistId = 0;
                        const string histIdSql = "SELECT MAX(histid) FROM htblhistory WHERE histid BETWEEN @p1 AND @p2";
                        // Finds the highest histid that actually exists in the window. TryParse
                        // leaves 0 when the window holds no rows, because the NULL result converts
                        // to an empty string.
                        int.TryParse(DB.ExecuteScalar(histIdSql, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) }).ToString(), out endHistId);
                        const string ticketForIndexActions = @"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL
                                                AND htblhistory.typeid NOT IN (6, 7, 8, 10, 14, 15, 20, 21, 23, 26, 27, 28, 29, 38, 42, 43, 44, 47, 48, 49)  
                                                ORDER BY htblticket.ticketid";
                        // DISTINCT runs over every column including teamid, so a ticket in several
                        // teams gives one row per team. The INNER JOIN on htblticketteam drops
                        // tickets that have no team row.
                        dt = DB.ExecuteDataset(ticketForIndexActions, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });
                        // The row count is kept because dt is reused for the second query, and the
                        // range update below depends on this first result.
                        int count = dt.Rows.Count;
                        if (count > 0) TicketSearch.AddUpdateTicketIndex(EnrichTickets(dt), false);
                        //refresh client cache
                        var usersDone = new List<int>();
                        foreach (DataRow dr in dt.Rows) {
                            if (usersDone.Contains((int)dr["fromuserid"])) continue;
                            usersDone.Add((int)dr["fromuserid"]);
                            Controllers.CacheController.UpdateCacheItem(Enums.CacheItem.Client, (int)dr["fromuserid"], false);
                        }

                        const string ticketOtherActionQuery = @"SELECT htblhistory.histid, htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid, htblhistory.typeid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                    WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL AND 
                                                    (htblhistory.typeid = 20 OR htblhistory.typeid = 21) ORDER BY htblhistory.date";
                        // Type 20 and 21 history rows in date order, so a removal and a later
                        // re-add of the same ticket are applied in sequence. The histid column is
                        // selected so these rows can be marked individually afterwards.
                        dt = DB.ExecuteDataset(ticketOtherActionQuery, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });

                        foreach (DataRow dr2 in dt.Rows) {
                            // Type 20 removes the ticket from the index. Any other type here,
                            // which can only be 21, re-indexes that single ticket.
                            if (dr2["typeid"].ToString() == "20") {
                                string[] id = { dr2["ticketid"].ToString() };
                                TicketSearch.RemoveTicketsFromIndex(id);
                            } else {
                                // Clone copies only the schema. Each row gets its own one-row
                                // table because EnrichTickets adds columns to the table it is
                                // given, and adding the same column names twice to one table
                                // throws.
                                DataTable otherUsers = dt.Clone();
                                DataRow ravs = otherUsers.NewRow();
                                foreach (DataColumn col in otherUsers.Columns) {
                                    ravs[col.ColumnName] = dr2[col.ColumnName];
                                }
                                otherUsers.Rows.Add(ravs);
                                TicketSearch.AddUpdateTicketIndex(EnrichTickets(otherUsers), false);
                            }
                        }


                        // Marks the whole window as indexed only when the main re-index query
                        // returned rows. The upper bound is the last existing histid, or start +
                        // indexThis when none was found.
                        if (count > 0) DB.ExecuteDataset("UPDATE htblhistory SET luceneadded = 1 WHERE histid BETWEEN @p1 AND @p2", new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", endHistId == 0 ? (start + indexThis) : endHistId) });

                        // Marks the type 20/21 rows one by one. The IN list is built from their
                        // integer histid values, for example "IN (12,15)".
                        if (dt.Rows.Count > 0) DB.ExecuteNonQuery(@"UPDATE htblhistory SET luceneadded = 1 WHERE histid IN (" +
                            string.Join(",", dt.AsEnumerable().Select(dr => dr["histid"].ToString()).ToArray()) + @")");

                        dt.Dispose();
                        dtTickets.Dispose();
                        dtNoteTypes.Dispose();

                        // Adds one because BETWEEN already included start + indexThis.
                        start += indexThis + 1;

                        collectCount++;
                        if (collectCount > 25) {
                            collectCount = 0;
                        }
                    }
                }
            } catch (Exception ex) {
                // An exception here abandons the remaining windows of this pass. Rows not yet
                // flagged are picked up again next time from the new minimum histid.
                ErrorLogging.LogToFile(ex, "");
            }
        }
        /// <summary>
        /// Adds eight string columns to the given table and fills them for each row using several
        /// queries per ticket, then returns the same table instance. It must be called only once
        /// per table, because adding an existing column name throws DuplicateNameException.
        /// </summary>
        private static DataTable EnrichTickets(DataTable dt) {
            dt.Columns.Add("note1", typeof(string));
            dt.Columns.Add("note2", typeof(string));
            dt.Columns.Add("note3", typeof(string));
            dt.Columns.Add("subscribers", typeof(string));
            dt.Columns.Add("notemakers", typeof(string));
            dt.Columns.Add("ccusers", typeof(string));
            dt.Columns.Add("subscribersdata", typeof(string));
            dt.Columns.Add("userrelations", typeof(string));
            foreach (DataRow dr in dt.Rows) {
                int ticketid = int.Parse(dr["ticketid"].ToString());
                //notes
                const string col1 = "SELECT note, notetype FROM htblnotes WHERE ticketid = @ticketid AND userid <> -1 ORDER BY notetype ASC, date ASC";
                // Notes on the ticket, leaving out userid -1. They are ordered by note type and
                // then date, so each text field below is built in chronological order.
                DataTable dt2 = DB.ExecuteDataset(col1, new[] { DB.NewDBParameter("@ticketid", ticketid) });
                var note1 = "";
                var note2 = "";
                var note3 = "";
                foreach (DataRow dr3 in dt2.Rows) {
                    // Strips tags with a non-greedy pattern that puts a space in place of each
                    // tag, so "<b>hi</b>" becomes " hi ". Each note starts with a newline, so the
                    // notes stay separated once joined.
                    string note = Environment.NewLine + System.Text.RegularExpressions.Regex.Replace(dr3["note"].ToString(), "<.*?>", " ");
                    // Type 1 notes go to note1 and type 2 notes to note2. Every other type,
                    // including an empty value, goes to note3.
                    switch (dr3["notetype"].ToString()) {
                        case "1":
                            note1 += note;
                            break;
                        case "2":
                            note2 += note;
                            break;
                        default:
                            note3 += note;
                            break;
                    }
                }
                dr["note1"] = note1;
                dr["note2"] = note2;
                dr["note3"] = note3;
                //subscribers
                const string col2 =
                    @"SELECT DISTINCT htblticketsubscribers.agentid, htblusers.name, htblusers.email FROM htblticketsubscribers INNER JOIN
                                                          htblagents ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN
                                                          htblusers ON htblagents.userid = htblusers.userid WHERE htblticketsubscribers.ticketid = @p1";
                // The id list starts and ends with "x", so agents 3 and 12 give "x3x12x". This way
                // "x3x" matches agent 3 but not 13 or 31.
                string subscribers = "x";
                string subTempData = "";
                dt2 = DB.ExecuteDataset(col2, new[] { DB.NewDBParameter("@p1", ticketid) });
                foreach (DataRow dr4 in dt2.Rows) {
                    subscribers += dr4[0] + "x";
                    // Subscriber name and email are joined with no separator.
                    subTempData += dr4["name"].ToString() + dr4["email"];
                }
                dr["subscribers"] = subscribers;
                dr["subscribersdata"] = subTempData;
                // An empty agentid comes from DBNull. It is set to 0 so the column always holds a
                // number.
                if (dr["agentid"].ToString() == "")
                    dr["agentid"] = 0;
                //notemakers
                const string col3 = "SELECT DISTINCT userid FROM htblnotes WHERE ticketid = @p1";
                // Same x-delimited format as subscribers, covering every user who wrote a note on
                // the ticket, including the requester.
                string notemakers = "x";
                dt2 = DB.ExecuteDataset(col3, new[] { DB.NewDBParameter("@p1", ticketid) });
                foreach (DataRow dr5 in dt2.Rows) {
                    notemakers += dr5[0] + "x";
                }
                dr["notemakers"] = notemakers;
                //tags
                GetTicketMosaicThumbnails(ticketid, true);
                // The result of the cached custom-field lookup only decides whether
                // LoadTicketCustomFields runs; the ticket row is not changed here.
                if (GetCachedTicketCustomFields(ticketid) != null)
                    LoadTicketCustomFields(ticketid);
                //Add any cc users
                string col4 = @"SELECT DISTINCT htblusers.userid, htblusers.name, htblusers.email FROM htblticketuserrelation INNER JOIN 
                                                        htblusers ON htblticketuserrelation.userid = htblusers.userid WHERE htblticketuserrelation.ticketid = @p1";
                // Users related to the ticket through htblticketuserrelation. The same rows fill
                // both the cc text and the id list.
                DataTable dt3 = DB.ExecuteDataset(col4, new[] { DB.NewDBParameter("@p1", ticketid) });

                var otherUsers = "";
                foreach (DataRow row in dt3.Rows) {
                    // Names and emails are joined with no separator, which gives a single text
                    // field for the index.
                    otherUsers += row["name"] + row["email"].ToString();
                }

                dr["ccusers"] = otherUsers;
                otherUsers = "";

                // Each id is wrapped on both sides, so users 5 and 9 give "x5xx9x". This differs
                // from the subscribers format "x5x9x", where the x between ids is shared.
                foreach (DataRow row in dt3.Rows) {
                    otherUsers += "x" + row["userid"] + "x";
                }

                dr["userrelations"] = otherUsers;



            }
            // Returns the same table it was given, now with the added columns filled in.
            return dt;
        }
        /// <summary>
        /// Checks the knowledge base and ticket index folders under App_Data. A missing knowledge
        /// base index is rebuilt from the cloned cached articles. A missing ticket index is rebuilt
        /// by replaying every ticket history row through the same window logic as
        /// UpdateLuceneIndex.
        /// </summary>
        private static void EnsureIndexExists() {
            if (!Lucene29.IndexReader.IndexExists(new Lucene.Net.Store.SimpleFSDirectory(new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index")))) CF.KnowledgebaseActions.BuildIndex(Controllers.KBArticleController.GetClonedCachedArticles(), true);
            if (!Lucene29.IndexReader.IndexExists(new Lucene.Net.Store.SimpleFSDirectory(new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index")))) {
                int start = 0;
                DataTable dt = new DataTable();
                DataTable dtTickets = new DataTable();
                DataTable dtNoteTypes = new DataTable();
                DataTable dtHistory = new DataTable();
                var reWriteIndex = false;

                // Resets every ticket history row to pending so the rebuild covers the entire
                // history, not just the recent backlog.
                DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE ticketid IS NOT NULL");
                dtHistory = DB.ExecuteDataset("SELECT MIN(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                // The rebuild loop runs only when at least one ticket exists and there is pending
                // history. Otherwise control falls through to the empty-table call at the end.
                if (DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid FROM htblticket").Rows.Count > 0) {
                    if (dtHistory.Rows.Count > 0 && dtHistory.Rows[0][0].ToString() != "") {
                        start = (int)dtHistory.Rows[0][0];
                        int max = (int)DB.ExecuteScalar("SELECT MAX(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                        int indexThis = 1000;
                        int collectCount = 0;
                        while (start < max + 1) {
                            if ((start + 1000) > max) indexThis = max - start;
                            string query = @"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department, GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved
                                                    FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblticket.ticketid NOT IN (SELECT ticketid FROM htblhistory WHERE typeid = 29) AND (htblticket.slaname IS NULL OR htblticket.slaname = '')";
                            dtTickets = DB.ExecuteDataset(query, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });
                            string sql = @"SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END AS slaresolvedX, htblticket.slabusiness, MIN(htblnotes.date) AS notedate
                                                    FROM htblticket INNER JOIN
                                                        htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid INNER JOIN
                                                        htblagents ON htblnotes.userid = htblagents.userid INNER JOIN
                                                        htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE        (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblticket.slaname <> '') AND (htblnotes.notetype = 1) AND (htblticket.resolvecalc <> 1)
                                                    GROUP BY htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness
                                                    ORDER BY htblticket.ticketid, notedate, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness";
                            dtNoteTypes = DB.ExecuteDataset(sql, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });
                            //index tickets
                            if (dtTickets.Rows.Count > 0) CalculateSla(dtTickets, false);
                            if (dtNoteTypes.Rows.Count > 0) UpdateWorkingHours(dtNoteTypes);
                            //index updates
                            int endHistId = 0;
                            const string histIdSql = "SELECT MAX(histid) FROM htblhistory WHERE histid BETWEEN @p1 AND @p2";
                            int.TryParse(DB.ExecuteScalar(histIdSql, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) }).ToString(), out endHistId);
                            const string ticketForIndexActions = @"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL
                                                AND htblhistory.typeid NOT IN (6, 7, 8, 10, 14, 15, 20, 21, 23, 26, 27, 28, 29, 38, 42, 43, 44, 47, 48, 49)
                                                ORDER BY htblticket.ticketid";
                            dt = DB.ExecuteDataset(ticketForIndexActions, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });
                            int count = dt.Rows.Count;
                            // Passes true only during the first window, because reWriteIndex is
                            // set after each window whether or not rows were added. If the first
                            // window has no rows, every later call passes false.
                            if (dt.Rows.Count > 0) TicketSearch.AddUpdateTicketIndex(EnrichTickets(dt), !reWriteIndex);
                            const string ticketOtherActionQuery = @"SELECT htblhistory.histid, htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid, htblhistory.typeid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                    WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL AND 
                                                    (htblhistory.typeid = 20 OR htblhistory.typeid = 21) ORDER BY htblhistory.date";
                            dt = DB.ExecuteDataset(ticketOtherActionQuery, new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", start + indexThis) });

                            foreach (DataRow dr in dt.Rows) {
                                if (dr["typeid"].ToString() == "20") {
                                    string[] id = { dr["ticketid"].ToString() };
                                    TicketSearch.RemoveTicketsFromIndex(id);
                                } else {
                                    DataTable otherUsers = dt.Clone();
                                    DataRow ravs = otherUsers.NewRow();
                                    foreach (DataColumn col in otherUsers.Columns) {
                                        ravs[col.ColumnName] = dr[col.ColumnName];
                                    }
                                    otherUsers.Rows.Add(ravs);
                                    TicketSearch.AddUpdateTicketIndex(EnrichTickets(otherUsers), false);
                                }
                            }

                            // Unlike the incremental pass, the upper bound here is endHistId with
                            // no fallback to start + indexThis.
                            if (count > 0) DB.ExecuteDataset("UPDATE htblhistory SET luceneadded = 1 WHERE histid BETWEEN @p1 AND @p2", new[] { DB.NewDBParameter("@p1", start), DB.NewDBParameter("@p2", endHistId) });

                            if (dt.Rows.Count > 0) DB.ExecuteNonQuery(@"UPDATE htblhistory SET luceneadded = 1 WHERE histid IN (" +
                                string.Join(",", dt.AsEnumerable().Select(dr => dr["histid"].ToString()).ToArray()) + @")");

                            dt.Dispose();
                            dtTickets.Dispose();
                            dtNoteTypes.Dispose();

                            // From here on, later windows pass false to AddUpdateTicketIndex.
                            reWriteIndex = true;

                            start += indexThis + 1;

                            collectCount++;
                            if (collectCount > 25) {
                                collectCount = 0;
                            }
                        }
                        // Returns after the rebuild, so the empty-table call below runs only when
                        // there was nothing to replay.
                        return;
                    }
                }
                dt = new DataTable();
                // Reached when no tickets or no pending history exist. It passes an empty table
                // with true, the same flag value the first rebuild window would use.
                TicketSearch.AddUpdateTicketIndex(dt, true);
                dt.Dispose();
            }
        }
        /// <summary>
        /// Writes the JSON of a custom filter to the current page response. The request must carry
        /// a numeric "id", or int.Parse throws, and "istab" equal to "1" selects the tab variant.
        /// The current handler must be a Page, or the cast throws.
        /// </summary>
        private static void WriteCustomFilterResponse() {
            HttpContext context = HttpContext.Current;
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            page.Response.Write(GetCustomFilterInternal(int.Parse(context.Request["id"]), context.Request["istab"] == "1").GetJson());
        }
    }
}
