/*
 * Creates helpdesk tickets and notes from imported data, attaches files read from disk, and serves
 * two JSON lookups for the creation screen. CreateNewTicket and CreateNewNote follow the same
 * path: turn plain note text into HTML, parse the date with the current user's DateFormatTime,
 * insert the rows, write a history row from a fresh read of the ticket, point the ticket's histid
 * at that row, then pass each file, or each file inside a listed folder, to InsertAttachment.
 * InsertAttachment stores each distinct file content once, keyed by its hash, and links it to the
 * note. If any attachment fails, the new ticket or note row is deleted and the result reports
 * failure. GetUserInfoCreationFlow and GetAllUsers read request values and write a JsReturnObject
 * as JSON to the response.
 */
namespace GARTATRO.WS
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.UI;
    using GARTATRO.Exceptions;
    using Vereyon.Web;

    /// <summary>
    /// Handles all the actions towards the helpdesk on client side
    /// </summary>
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Creates a new Ticket with its correspondent first note
        /// </summary>
        /// <param name="subject">Subject of the ticket</param>
        /// <param name="note">Text of the ticket(first note)</param>
        /// <param name="date">DateTime representation of the creation date of the first note</param>
        /// <param name="from">Userid of the user, the ticket is created from</param>
        /// <param name="agent">Userid of the agent, the ticket is created to</param>
        /// <param name="type">TypeId of the Tickettype</param>
        /// <param name="status">The ticketstate of the ticket</param>
        /// <param name="priority">The ticketpriority of the ticket</param>
        /// <param name="team">The id of the team, the ticket is created to</param>
        /// <param name="files">Files that are attatched to the ticket</param>
        /// <param name="allAgents">A list of all agents that are subscribers of the ticket</param>
        /// <returns>Dictionary with the results of all actions</returns>
        private static Dictionary<string, object> CreateNewTicket(string subject, string note, string date, string from, string agent, string type, string status, string priority, string team, List<string> files, string[] allAgents)
        {
            // The result always holds "success", "message" and "ticketid". The id is an empty
            // string while ticketid is still 0, for example when the date fails to parse before
            // the first insert.
            Dictionary<string, object> returnValue = new Dictionary<string, object>();
            string message = string.Empty;
            int ticketid = 0;
            bool returnSuccess = true;
            try
            {
                IDbDataParameter[] p;
                if (string.IsNullOrWhiteSpace(subject))
                {
                    subject = "No subject";
                }

                // The note is kept as HTML only when it has more than two tag-like matches and
                // contains one of the listed tags; otherwise each line break becomes </br>.
                // Example: "<b>a</b>" has only two matches, so it counts as plain text, while
                // "<p>a</p><p>b</p>" has four and contains "<p", so it is kept unchanged.
                note = Regex.Matches(note, "<.*?>").Count > 2 && (note.Contains("<span", StringComparison.OrdinalIgnoreCase) || note.Contains("<div", StringComparison.OrdinalIgnoreCase) || note.Contains("<p", StringComparison.OrdinalIgnoreCase) || note.Contains("<br", StringComparison.OrdinalIgnoreCase) || note.Contains("<table", StringComparison.OrdinalIgnoreCase)) ? note : note.Replace("\r\n", "</br>").Replace("\n", "</br>");

                // ParseExact throws a FormatException unless the text matches the current user's
                // format exactly. The outer catch then reports it, and nothing has been written
                // yet.
                DateTime dateCorrect = DateTime.ParseExact(date, User.Current().DateFormatTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);

                // The client id fills both fromuserid and userid_lastnote, because the first note
                // below is written by the same user.
                string q = "INSERT htblticket (subject,tickettypeid,ticketstateid,priority,fromuserid,agentid,flagged,date,sourceid,userid_lastnote) VALUES (@subject,@type,@state,@priority,@client,@agent,@flagged,@date,3,@client)";
                // An empty agent string is stored as NULL, so the ticket has no agent. Any other
                // value is passed through as given.
                IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                    DB.NewDBParameter("@subject", subject), 
                    DB.NewDBParameter("@type", type), 
                    DB.NewDBParameter("@state", status), 
                    DB.NewDBParameter("@priority", priority), 
                    DB.NewDBParameter("@client", from), 
                    DB.NewDBParameter("@agent", (agent == string.Empty) ? DBNull.Value : (object)agent), 
                    DB.NewDBParameter("@flagged", false), 
                    DB.NewDBParameter("@date", dateCorrect)
                };

                // ExecuteInsert hands back the new ticket's id through ticketid. Every later
                // insert, the history read and the final delete depend on that id.
                DB.ExecuteInsert(q, out ticketid, parameters);
                // Team "0" means no team, so no htblticketteam row is written. The history SELECT
                // below uses a LEFT JOIN on htblticketteam, so without a team row its teamid is
                // NULL.
                if (team != "0")
                {
                    q = "INSERT htblticketteam (ticketid,teamid) VALUES (@ticketid,@teamid)";
                    parameters = new IDbDataParameter[] { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@teamid", team) };

                    DB.ExecuteNonQuery(q, parameters);
                }

                // The first note gets the same date as the ticket and is sanitized after the
                // line-break conversion above. Its notetype value differs from the 1 used by
                // CreateNewNote.
                q = "INSERT htblnotes (ticketid,userid,date,note,notetype) VALUES (@ticketid,@userid,@date,@note,3)";
                parameters = new IDbDataParameter[] { 
                                                         DB.NewDBParameter("@ticketid", ticketid), 
                                                         DB.NewDBParameter("@userid", from), 
                                                         DB.NewDBParameter("@note", HtmlSanitizer.SanitizeHtml(note)),
                                                         DB.NewDBParameter("@date", dateCorrect)
                };
                int noteid = 0;
                // noteid ties this note to the history row and to every attachment inserted below.
                DB.ExecuteInsert(q, out noteid, parameters);

                ////Add all the notification agents
                foreach (string agentId in allAgents)
                {
                    // Each id in allAgents gets one relation row, so an empty array adds none and
                    // a repeated id is sent twice. A null array throws into the outer catch after
                    // the ticket and note rows already exist.
                    q = "INSERT htblticketuserrelation (ticketid, userid, type) VALUES (@ticketid, @userid, 1)";
                    parameters = new IDbDataParameter[] { DB.NewDBParameter("@ticketid", ticketid), DB.NewDBParameter("@userid", agentId) };
                    DB.ExecuteNonQuery(q, parameters);
                }

                // websitechange is set to 1 on every ticket this method creates, after its rows
                // are in place.
                q = "UPDATE htblticket SET websitechange=1 WHERE ticketid=@p2";
                p = new IDbDataParameter[] { DB.NewDBParameter("@p2", ticketid) };
                DB.ExecuteNonQuery(q, p);

                // CREATE HISTORY!
                q = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                            htblticket.fromuserid, htblticket.date FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                // The ticket is read back so the history row copies the stored values rather than
                // the raw arguments. TOP 1 keeps a single row even if the join finds several team
                // rows.
                p = new IDbDataParameter[] { DB.NewDBParameter("@p1", ticketid) };
                DataTable dt = DB.ExecuteDataset(q, p);

                int id;
                // The history row records TicketCreated for the creator. userid2 takes the
                // ticket's fromuserid, and the date comes from the stored ticket.
                q = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date, luceneadded) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11,1)";
                p = new IDbDataParameter[] { 
                                                DB.NewDBParameter("@p1", from), 
                                                DB.NewDBParameter("@p2", ticketid), 
                                                DB.NewDBParameter("@p3", (int) Enums.HistoryType.TicketCreated), 
                                                DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), 
                                                DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), 
                                                DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), 
                                                DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), 
                                                DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]), 
                                                DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), 
                                                DB.NewDBParameter("@p10", noteid), 
                                                DB.NewDBParameter("@p11", dt.Rows[0]["date"])
                };
                // ExecuteInsert returns the history id. The next update uses it so the ticket
                // points at its latest history entry.
                DB.ExecuteInsert(q, out id, p);

                q = "UPDATE htblticket SET histid = @p1, updated = @p3 WHERE ticketid = @p2";
                p = new IDbDataParameter[] { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", dateCorrect) };
                // updated is set to the parsed note date, not to the server's current time.
                DB.ExecuteNonQuery(q, p);

                string errorMessage = string.Empty;
                // Blank entries are skipped. A missing path makes File.GetAttributes throw outside
                // the per-file try, so it goes to the outer catch, which reports failure without
                // the delete below.
                foreach (string file in files)
                {
                    if (!string.IsNullOrWhiteSpace(file))
                    {
                        // Any entry with the Directory attribute counts as a folder, whatever
                        // other attributes, such as ReadOnly, it also has.
                        if ((File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            // Directory.GetFiles returns only the files directly in the folder.
                            // Subfolders and their contents are not imported.
                            string[] fileList = Directory.GetFiles(file);
                            foreach (string f in fileList)
                            {
                                string fileOut = string.Empty;
                                FileStream fs = null;
                                try
                                {
                                    // This FileStream constructor opens the file for reading and
                                    // writing and lets others only read it. A read-only file, or
                                    // one another process holds open, fails here and is reported
                                    // for that file alone.
                                    fs = new FileStream(f, FileMode.Open);
                                    InsertAttachment(fs, noteid);
                                }
                                catch (Exception e)
                                {
                                    // An SqlException whose first error number is 2627 is reported
                                    // as an attachment that was already inserted. Other SQL errors
                                    // report their message with a " | " separator, and any other
                                    // exception reports its message with no separator.
                                    if (e as System.Data.SqlClient.SqlException != null)
                                    {
                                        if (((System.Data.SqlClient.SqlException)e).Errors[0].Number == 2627)
                                        {
                                            // fs is set here, because an SqlException can only
                                            // come from InsertAttachment, which runs after the
                                            // stream is opened. Splitting on backslash keeps the
                                            // bare file name, e.g. "C:\in\a.pdf" gives "a.pdf".
                                            fileOut = "Could not import " + fs.Name.Split('\\').Last() + " : This attachment was already inserted. | ";
                                        }
                                        else
                                        {
                                            fileOut = e.Message + " | ";
                                        }
                                    }
                                    else
                                    {
                                        fileOut = e.Message;
                                    }
                                }

                                // Errors from every file are gathered, so one failed file does not
                                // stop the rest from being imported. Dispose runs even though
                                // InsertAttachment has already closed the stream.
                                errorMessage += fileOut;
                                if (fs != null)
                                {
                                    fs.Dispose();
                                }
                            }
                        }
                        else
                        {
                            // A single file goes through the same open, insert and error steps as
                            // each file of a folder.
                            string fileOut = string.Empty;
                            FileStream fs = null;
                            try
                            {
                                fs = new FileStream(file, FileMode.Open);
                                InsertAttachment(fs, noteid);
                            }
                            catch (Exception e)
                            {
                                if (e as System.Data.SqlClient.SqlException != null)
                                {
                                    if (((System.Data.SqlClient.SqlException)e).Errors[0].Number == 2627)
                                    {
                                        fileOut = "Could not import " + fs.Name.Split('\\').Last() + " : This attachment was already inserted. | ";
                                    }
                                    else
                                    {
                                        fileOut = e.Message + " | ";
                                    }
                                }
                                else
                                {
                                    fileOut = e.Message;
                                }
                            }

                            errorMessage += fileOut;
                            if (fs != null)
                            {
                                fs.Dispose();
                            }
                        }
                    }
                }

                // Any attachment error deletes the htblticket row by id. The statement names no
                // other table, so the team, note, relation, history and attachment rows written
                // above are left as the database handles them.
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    returnSuccess = false;
                    message += "Something went wrong while importing the attachments. -> " + errorMessage;
                    q = "DELETE htblticket WHERE ticketid = @ticketid";
                    p = new IDbDataParameter[] { DB.NewDBParameter("@ticketid", ticketid) };
                    DB.ExecuteNonQuery(q, p);
                }
                else
                {
                    // On this path message is still empty, so the trailing space is later removed
                    // by TrimEnd.
                    message = "The creation was successful. " + message;
                }
            }
            catch (Exception e)
            {
                // If the failure comes after the ticket insert, ticketid is already set. The
                // caller then gets that id together with success false.
                message += e.Message + " | ";
                returnSuccess = false;
                ErrorLogging.LogToFile(e);
            }

            returnValue.Add("success", returnSuccess);
            // TrimEnd removes any run of trailing '|' and ' ' characters, e.g. "Disk full | "
            // becomes "Disk full".
            returnValue.Add("message", message.TrimEnd('|', ' '));
            if (ticketid == 0)
            {
                returnValue.Add("ticketid", string.Empty);
            }
            else
            {
                returnValue.Add("ticketid", ticketid);
            }

            return returnValue;
        }

        /// <summary>
        /// Creates a new note
        /// </summary>
        /// <param name="ticketid">Id of the ticket that will hold the new note</param>
        /// <param name="note">Text of the new note</param>
        /// <param name="date">DateTime representation of the note's creation date</param>
        /// <param name="user">Userid of the creator of the note</param>
        /// <param name="files">All the attatched files</param>
        /// <returns>A Dictionary with the results of all actions</returns>
        private static Dictionary<string, object> CreateNewNote(int ticketid, string note, string date, string user, List<string> files)
        {
            // The result always holds "success", "message" and "noteid", and it mirrors
            // CreateNewTicket, except that on an attachment error only the note is removed.
            string message = string.Empty;
            Dictionary<string, object> returnValue = new Dictionary<string, object>();
            int noteId = 0;
            bool returnSuccess = true;
            try
            {
                IDbDataParameter[] p;
                // Uses the same HTML test as CreateNewTicket: plain text has its line breaks
                // turned into </br>, and text judged to be HTML is kept as is.
                note = Regex.Matches(note, "<.*?>").Count > 2 && (note.Contains("<span", StringComparison.OrdinalIgnoreCase) || note.Contains("<div", StringComparison.OrdinalIgnoreCase) || note.Contains("<p", StringComparison.OrdinalIgnoreCase) || note.Contains("<br", StringComparison.OrdinalIgnoreCase) || note.Contains("<table", StringComparison.OrdinalIgnoreCase)) ? note : note.Replace("\r\n", "</br>").Replace("\n", "</br>");

                // A date that does not match the current user's format throws before any row is
                // written, and noteId stays 0.
                DateTime dateCorrect = DateTime.ParseExact(date, User.Current().DateFormatTime, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);

                // The note is linked to an existing ticket, and this method does not check that
                // the ticket exists.
                string q = "INSERT htblnotes (ticketid,userid,date,note,notetype) VALUES (@ticketid,@userid,@date,@note,1)";
                IDbDataParameter[] parameters = new IDbDataParameter[] { 
                                                                             DB.NewDBParameter("@ticketid", ticketid), 
                                                                             DB.NewDBParameter("@userid", user), 
                                                                             DB.NewDBParameter("@note", HtmlSanitizer.SanitizeHtml(note)),
                                                                             DB.NewDBParameter("@date", dateCorrect)
                };
                DB.ExecuteInsert(q, out noteId, parameters);


                q = "UPDATE htblticket SET websitechange=1 WHERE ticketid=@p2";
                p = new IDbDataParameter[] { DB.NewDBParameter("@p2", ticketid) };
                DB.ExecuteNonQuery(q, p);

                // CREATE HISTORY!
                q = "SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                            htblticket.fromuserid FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                p = new IDbDataParameter[] { DB.NewDBParameter("@p1", ticketid) };
                DataTable dt = DB.ExecuteDataset(q, p);

                int id;
                // The history row records TextNoteAdded by the note's author and copies the
                // ticket's current state, type, priority, team, agent and client.
                q = "INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date, luceneadded) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@p11,1)";
                p = new IDbDataParameter[] { 
                                                DB.NewDBParameter("@p1", user), 
                                                DB.NewDBParameter("@p2", ticketid), 
                                                DB.NewDBParameter("@p3", (int) Enums.HistoryType.TextNoteAdded), 
                                                DB.NewDBParameter("@p4", dt.Rows[0]["ticketstateid"]), 
                                                DB.NewDBParameter("@p5", dt.Rows[0]["tickettypeid"]), 
                                                DB.NewDBParameter("@p6", dt.Rows[0]["priority"]), 
                                                DB.NewDBParameter("@p7", dt.Rows[0]["teamid"]), 
                                                DB.NewDBParameter("@p8", dt.Rows[0]["agentid"]), 
                                                DB.NewDBParameter("@p9", dt.Rows[0]["fromuserid"]), 
                                                DB.NewDBParameter("@p10", noteId), 
                                                DB.NewDBParameter("@p11", dateCorrect)
                };
                DB.ExecuteInsert(q, out id, p);

                // Besides histid and updated, userid_lastnote moves to this note's author, so the
                // ticket shows who wrote last.
                q = "UPDATE htblticket SET histid = @p1, updated = @p3, userid_lastnote = @p4 WHERE ticketid = @p2";
                p = new IDbDataParameter[] { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", ticketid), DB.NewDBParameter("@p3", dateCorrect), DB.NewDBParameter("@p4", user) };
                DB.ExecuteNonQuery(q, p);

                string errorMessage = string.Empty;
                foreach (string file in files)
                {
                    if (!string.IsNullOrWhiteSpace(file))
                    {
                        if ((File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            string[] fileList = Directory.GetFiles(file);
                            foreach (string f in fileList)
                            {
                                string fileOut = string.Empty;
                                FileStream fs = null;
                                try
                                {
                                    fs = new FileStream(f, FileMode.Open);
                                    InsertAttachment(fs, noteId);
                                }
                                catch (Exception e)
                                {
                                    if (e as System.Data.SqlClient.SqlException != null)
                                    {
                                        if (((System.Data.SqlClient.SqlException)e).Errors[0].Number == 2627)
                                        {
                                            fileOut = "Could not import " + fs.Name.Split('\\').Last() + " : This attachment was already inserted. | ";
                                        }
                                        else
                                        {
                                            fileOut = e.Message + " | ";
                                        }
                                    }
                                    else
                                    {
                                        fileOut = e.Message;
                                    }
                                }

                                errorMessage += fileOut;
                                if (fs != null)
                                {
                                    fs.Dispose();
                                }
                            }
                        }
                        else
                        {
                            string fileOut = string.Empty;
                            FileStream fs = null;
                            try
                            {
                                fs = new FileStream(file, FileMode.Open);
                                InsertAttachment(fs, noteId);
                            }
                            catch (Exception e)
                            {
                                if (e as System.Data.SqlClient.SqlException != null)
                                {
                                    if (((System.Data.SqlClient.SqlException)e).Errors[0].Number == 2627)
                                    {
                                        fileOut = "Could not import " + fs.Name.Split('\\').Last() + " : This attachment was already inserted. | ";
                                    }
                                    else
                                    {
                                        fileOut = e.Message + " | ";
                                    }
                                }
                                else
                                {
                                    fileOut = e.Message;
                                }
                            }

                            // Here the stream is disposed before the error text is appended. The
                            // order does not change the result, since fileOut is already built.
                            if (fs != null)
                            {
                                fs.Dispose();
                            }

                            errorMessage += fileOut;
                        }
                    }
                }

                // On an attachment error this deletes only the new note, not the whole ticket
                // identified by ticketid.
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    returnSuccess = false;
                    message += "Something went wrong while importing the attachments. -> " + errorMessage;
                    q = "DELETE htblnotes WHERE noteid = @noteid";
                    p = new IDbDataParameter[] { DB.NewDBParameter("@noteid", noteId) };
                    DB.ExecuteNonQuery(q, p);
                }
                else
                {
                    message = "The creation was successful. " + message;
                }
            }
            catch (Exception e)
            {
                message += e.Message + " | ";
                returnSuccess = false;
                ErrorLogging.LogToFile(e);
            }

            returnValue.Add("success", returnSuccess);
            returnValue.Add("message", message.TrimEnd('|', ' '));
            // The check uses the ticketid argument, not noteId. For any non-zero ticket id,
            // "noteid" is returned even when it is still 0 because the insert never ran.
            if (ticketid == 0)
            {
                returnValue.Add("noteid", string.Empty);
            }
            else
            {
                returnValue.Add("noteid", noteId);
            }

            return returnValue;
        }

        /// <summary>
        /// Each file content is stored once. The SHA-1 hash of the stream finds an existing
        /// htblfiles row, whose fileid and uid are reused, or else a new row with a fresh GUID is
        /// inserted. An htblattachements row is added for every call, and the file is copied to
        /// helpdesk\files under the uid only if no file of that name is there yet. The stream is
        /// closed whether the call succeeds or fails.
        /// </summary>
        private static void InsertAttachment(FileStream file, int noteId)
        {
            using (var md5 = new SHA1CryptoServiceProvider())
            {
                try
                {
                    var sb = new StringBuilder();
                    // ComputeHash reads the stream from its current position to the end; a freshly
                    // opened stream starts at 0. Each byte becomes two lowercase hex digits, so
                    // the key is 40 characters long.
                    foreach (byte b in md5.ComputeHash(file))
                    {
                        sb.Append(b.ToString("x2").ToLower());
                    }

                    string bitHash = sb.ToString();
                    string uuid = Guid.NewGuid().ToString();

                    // CHECK SIMILAR FILE EXISTS
                    DataTable dtSimilar = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash", bitHash));
                    int fileId;
                    // If several rows share the hash, the first one returned is used and its
                    // stored uid replaces the new GUID.
                    if (dtSimilar.Rows.Count > 0)
                    {
                        fileId = int.Parse(dtSimilar.Rows[0]["fileid"].ToString());
                        uuid = dtSimilar.Rows[0]["uid"].ToString();
                    }
                    else
                    {
                        // GetDate() stamps the upload with the database server's clock, not the
                        // note date.
                        DB.ExecuteInsert("INSERT INTO htblfiles (uid, uploaded, bithash) VALUES (@uid, GetDate(), @bithash)", out fileId, DB.NewDBParameter("@uid", uuid), DB.NewDBParameter("@bithash", bitHash));
                    }

                    string q = "INSERT INTO htblattachements (noteid, fileid,mediatype,filename) VALUES (@noteid,@fileid,@mediatype,@filename)";
                    // The stored file name is the text after the last backslash and the media type
                    // lookup gets the text after the last dot. For "C:\in\report.pdf" that is
                    // "report.pdf" and "pdf"; a name without a dot passes the whole name.
                    DB.ExecuteDataset(q, DB.NewDBParameter("@noteid", noteId), DB.NewDBParameter("@fileid", fileId), DB.NewDBParameter("@filename", file.Name.Split('\\').Last()), DB.NewDBParameter("@mediatype", GetContentType(file.Name.Split('.').Last())));
                    HttpContext hcu = HttpContext.Current;
                    // The target folder is the application root plus \helpdesk\files\, with
                    // doubled backslashes collapsed. For example, a root of "C:\site\" first gives
                    // "C:\site\\helpdesk\files\" and then "C:\site\helpdesk\files\". The method
                    // needs a current HttpContext to find this path.
                    string filepath = (hcu.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                    if (!Directory.Exists(filepath))
                    {
                        Directory.CreateDirectory(filepath);
                    }

                    // Skipping an existing uid file means content seen before, found through the
                    // hash lookup, is not copied again.
                    if (!File.Exists(Path.Combine(filepath, uuid)))
                    {
                        File.Copy(file.Name, Path.Combine(filepath, uuid), true);
                    }

                    // The catch closes the stream and rethrows the same exception, so the caller's
                    // catch can still read its SQL error number.
                    file.Close();
                }
                catch
                {
                    file.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the information of the requested assets during creation of the ticket
        /// </summary>
        private static void GetUserInfoCreationFlow()
        {
            // The "agentid" request value is a JSON array of strings used as asset ids. Each id
            // adds a row of [id, AssetName, icon, Domain]. An id with no matching asset makes
            // Rows[0] throw; rows added before it stay in jso and the error flag is set.
            Page tp = (Page)HttpContext.Current.Handler;
            HttpContext cnt = HttpContext.Current;

            Exclude.JsReturnObject jso = new Exclude.JsReturnObject();
            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                List<string> agentIds = ser.Deserialize<List<string>>(cnt.Request["agentid"]);

                foreach (string next in agentIds)
                {
                    string q = "SELECT tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE assetID=@assetid";
                    DataTable dt = DB.ExecuteDataset(q, DB.NewDBParameter("@assetid", next));

                    jso.AddedRows.Add(new[] { next, dt.Rows[0]["AssetName"].ToString(), dt.Rows[0]["icon"].ToString(), dt.Rows[0]["Domain"].ToString() });
                }
            }
            catch (Exception ex)
            {
                // Only exceptions other than CustomException are written to the log, but every
                // error's message is sent back to the client in Emsg.
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }

                jso.Error = true;
                jso.Emsg = ex.Message;
            }

            // The JSON is written in both the success and the error case, so the client always
            // gets a reply.
            tp.Response.Write(jso.GetJson());
        }

        /// <summary>
        /// Returns one page of users matching the "s" search text. It reads "length" and a 1-based
        /// "page" for paging, and the flags "hdusersonly" and "domonly" to narrow the query. Emsg
        /// carries the total match count.
        /// </summary>
        private static void GetAllUsers()
        {
            Page tp = (Page)HttpContext.Current.Handler;
            HttpContext cnt = HttpContext.Current;

            Exclude.JsReturnObject jso = new Exclude.JsReturnObject();

            try
            {
                // The search text is wrapped in % for LIKE. A missing "s" gives "%%", which
                // matches any non-null value.
                string searchValue = "%" + cnt.Request["s"] + "%";

                int take = int.Parse(cnt.Request["length"]);
                // Pages start at 1: page 3 with length 25 gives offset 50, so rows 50 to 74 are
                // returned.
                int offset = ((int.Parse(cnt.Request["page"]) * take) - take);

                // The union joins helpdesk users with AD users matched on domain and username,
                // preferring non-empty values from one side. It leaves out anyone whose email
                // matches an htblemailaccounts address. The query ends in "WHERE " so each filter
                // added below ends in "AND ", and the final clause closes the condition.
                string q = @"SELECT DISTINCT * FROM (SELECT htblusers.userid,
				                tblADusers.ADUserID,
                                CASE WHEN htblusers.Userdomain = '' OR htblusers.Userdomain IS NULL THEN tblADusers.Userdomain ELSE htblusers.Userdomain END AS Userdomain, 
                                CASE WHEN htblusers.Username = '' OR htblusers.Username IS NULL THEN tblADusers.Username ELSE htblusers.Username END AS Username, 
                                CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email, 
                                CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name,
                                CASE WHEN tblADusers.Username IS NULL THEN 0 ELSE 1 END AS isaduser
                                FROM htblusers
                                LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username
                                LEFT OUTER JOIN htblemailaccounts ON htblemailaccounts.address = htblusers.email OR htblemailaccounts.address = tblADusers.Email 
                                WHERE htblemailaccounts.accountid IS NULL
                                union
                                SELECT htblusers.userid,
								tblADusers.ADUserID,
                                tblADusers.Userdomain, 
								tblADusers.Username, 
                                CASE WHEN tblADusers.email = '' OR tblADusers.email IS NULL THEN htblusers.Email ELSE tblADusers.email END AS email, 
                                CASE WHEN tblADusers.Displayname = '' OR tblADusers.Displayname IS NULL THEN htblusers.name ELSE tblADusers.Displayname END AS name,
                                1 AS isaduser
                                FROM tblADusers
                                LEFT JOIN htblusers ON htblusers.userdomain = tblADusers.Userdomain AND htblusers.username = tblADusers.Username
                                LEFT OUTER JOIN htblemailaccounts ON htblemailaccounts.address = htblusers.email OR htblemailaccounts.address = tblADusers.Email 
                                WHERE htblemailaccounts.accountid IS NULL
                                ) AS users WHERE  ";
                if (cnt.Request["hdusersonly"] != null && cnt.Request["hdusersonly"] == "1")
                {
                    // With hdusersonly=1 the whole query is replaced. Only htblusers rows are
                    // read, isaduser is 0 and ADUserID is null.
                    q = @"SELECT *, 0 AS isaduser, null as ADUserID
                                FROM htblusers
                                WHERE  ";
                }
                
                // The filter is skipped only when "s" is exactly empty. A missing "s" is null, so
                // the filter is still added with the "%%" pattern.
                if (cnt.Request["s"] != "")
                {
                    q += "(name like @search OR email like @search OR (userdomain + '\\' + username) like @search) AND ";
                }
                
                if (cnt.Request["domonly"] != null && cnt.Request["domonly"] == "1")
                {
                    // domonly=1 keeps only users with both a non-empty domain and a non-empty
                    // username.
                    q += "userdomain <> '' AND username <> '' AND userdomain IS NOT NULL AND username IS NOT NULL AND ";
                }

                // Rows with a NULL userid are kept because AD-only users from the union have no
                // helpdesk row. The sort is by name, then username.
                q += "(userid > 0 OR userid IS NULL) ORDER BY name ASC, Username ASC";
                DataTable dt = DB.ExecuteDataset(q, true, DB.NewDBParameter("@search", searchValue));
                // Emsg holds the total number of matches rather than an error, so the client can
                // work out the page count.
                jso.Emsg = dt.Rows.Count.ToString();
                // The full result is loaded and the page is cut out in memory. The loop stops at
                // the end of the table, so a page past the end returns no rows.
                for (int i = offset; i < offset + take && i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.AsEnumerable().ElementAt(i);
                    // Name, domain, username and email are HTML-encoded before they are returned.
                    // The ids and the isaduser flag are sent as plain strings.
                    jso.AddedRows.Add(new[] { row["userid"].ToString(), row["aduserid"].ToString(), HttpUtility.HtmlEncode(row["name"].ToString()), HttpUtility.HtmlEncode(row["userdomain"]), HttpUtility.HtmlEncode(row["username"]), HttpUtility.HtmlEncode(row["email"]), row["isaduser"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }

                jso.Error = true;
                jso.Emsg = ex.Message;
            }

            // As in GetUserInfoCreationFlow, the JSON is written whether the query succeeded or
            // failed.
            tp.Response.Write(jso.GetJson());
        }
    }
}
