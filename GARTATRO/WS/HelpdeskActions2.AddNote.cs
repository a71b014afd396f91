/*
 * Handles a request that adds a note to a ticket. It validates the request, turns images inside
 * the note HTML into cid: references, stores the sanitized note, and then records uploaded,
 * inline, embedded, template and linked files as attachment rows for that note. The HTML goes
 * through five string-scanning passes, alternating between the locals note, converted and rebuilt.
 * The cid keys made there are stored first and swapped for file-id based content ids only once the
 * attachment rows exist, so the note row is written twice. Files are deduplicated by a SHA-1 hex
 * hash in htblfiles and saved under their uid in the helpdesk files folder. Afterwards the ticket
 * state, htblhistory, last-reply columns, session open-ticket list, SLA working hours and the
 * user's notification cache are updated, and the outcome of the main try block is written as JSON.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Data;
using System.Web.UI;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;
using System.Threading;
using System.Collections.Specialized;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using Microsoft.Win32;
using Vereyon.Web;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions2
    {
        /// <summary>
        /// Reads the form or query fields tid, txtmail, notetype, notestatechange,
        /// inlineattachments and templateattachments, plus the posted files. Every failure inside
        /// the try becomes an error JSON through the catch at the end. The steps are ordered: the
        /// note row is inserted before any attachment because each htblattachements row needs its
        /// noteid, and the note text is rewritten only after those rows give the content ids.
        /// </summary>
        private static void AddNote()
        {
            // The page handler is used only at the very end, to write the JSON response.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext current = HttpContext.Current;
            // Collects the result sent back to the browser: the error flag and message, plus any
            // state row added when the ticket state changes.
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // The client can pass its own error text, which is raised as a CustomException and
                // returned as the error message without being logged.
                if (!string.IsNullOrEmpty(current.Request["error"]))
                {
                    throw new CustomException(current.Request["error"]);
                }
                // tid must be an integer. A missing or malformed value makes int.Parse throw, and
                // that exception is logged and reported by the outer catch.
                int ticketid = int.Parse(current.Request["tid"]);
                int userid = User.Current().UserID;
                // txtmail must be present, because Trim on a null value throws before any work is
                // done.
                string note = current.Request["txtmail"].Trim();
                // The three checks run in order and each swaps one trailing empty-line pattern for
                // a single <br>. For example, "Hi<br><br>" (length 10 > 8) becomes "Hi<br>", and
                // "Hi<div><br></div>" becomes "Hi<br>", after which the later checks no longer
                // match.
                if (note.Length > 8 && note.Substring(note.Length - 8) == "<br><br>")
                {
                    note = note.Substring(0, note.Length - 8) + "<br>";
                }
                if (note.Length > 15 && note.Substring(note.Length - 15) == "<div><br></div>")
                {
                    note = note.Substring(0, note.Length - 15) + "<br>";
                }
                if (note.Length > 11 && note.Substring(note.Length - 11) == "<p><br></p>")
                {
                    note = note.Substring(0, note.Length - 11) + "<br>";
                }
                int noteType;
                // TryParse leaves noteType at 0 when notetype is missing or not a number, and the
                // next check turns that into type 1. The later checks treat type 2 as an internal
                // note.
                int.TryParse(current.Request["notetype"], out noteType);
                if (noteType == 0)
                {
                    noteType = 1;
                }
                // Rejects a second note to the same ticket with the same note type within 2
                // seconds in this session. The session stores the key "ticketid notetype", for
                // example "42 1", together with the time of the last attempt.
                if (current.Session["lastnotesentid"] != null && (string)current.Session["lastnotesentid"] == ticketid.ToString() + " " + noteType.ToString() &&
                    current.Session["lastnotesent"] != null && (DateTime.Now - (DateTime)current.Session["lastnotesent"]).TotalSeconds < 2.0)
                {
                    throw new CustomException(Tr.Do("Too many notes per minute."));
                }
                // The timestamp and key are stored before the access and permission checks, so a
                // refused attempt also starts the 2-second window.
                current.Session["lastnotesent"] = DateTime.Now;
                current.Session["lastnotesentid"] = ticketid.ToString() + " " + noteType.ToString();
                // Without access the method returns straight away. The final Response.Write sits
                // after the try block, so nothing at all is written in this case.
                bool hasTicketAccess = TicketController.HasTicketAccess(ticketid, false);
                if (!hasTicketAccess)
                {
                    return;
                }
                // Internal notes (type 2) need the user to be an agent and to hold the
                // CreateInternalNotes permission. These are checked one after the other so each
                // refusal has its own message.
                if (noteType == 2 && !User.Current().IsAgent())
                {
                    throw new CustomException("Only agents can create internal notes.");
                }
                if (noteType == 2 && !User.Current().IsInRole(Permission.CreateInternalNotes))
                {
                    throw new CustomException("You aren't allowed to create internal notes.");
                }
                // Builds the physical path of the attachments folder under the site root. The
                // Replace collapses the doubled backslash produced when MapPath already ends with
                // one.
                string attachmentsDir = (current.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                if (!Directory.Exists(attachmentsDir))
                {
                    // A failure to create the folder is wrapped in a CustomException, so the OS
                    // message reaches the user and is not written to the error log.
                    try
                    {
                        Directory.CreateDirectory(attachmentsDir);
                    }
                    catch (Exception ex)
                    {
                        throw new CustomException("Error creating attachments directory. <br/>" + ex.Message);
                    }
                }
                // Keeps the invariant that attachmentsDir ends with a backslash, because file
                // names are later appended to it directly.
                if (attachmentsDir[attachmentsDir.Length - 1] != '\\')
                {
                    attachmentsDir += "\\";
                }
                // The application-wide addingnotes map keys a ticket id to a map of user ids. The
                // current user's entry for this ticket is removed here, before the note is
                // processed.
                if (((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)current.Application["addingnotes"]).ContainsKey(ticketid))
                {
                    ((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)current.Application["addingnotes"])[ticketid].Remove(int.Parse(User.Current().UserID.ToString()));
                }
                // First pass: finds every src="data:image/ attribute and replaces its base64
                // payload with a generated cid key, keeping the decoded bytes in embeddedImages
                // for saving later.
                string converted = "";
                int i = 0;
                Dictionary<string, byte[]> embeddedImages = new Dictionary<string, byte[]>();
                
                // Invariant: i is the index of the first character of note not yet copied, and
                // converted holds the processed text for everything before i.
                while (i < note.Length)
                {
                    // Searches the remaining tail and then adds i back, so position becomes an
                    // index into the whole note.
                    int position = note.Substring(i, note.Length - i).IndexOf("src=\"data:image/");
                    if (position <= -1)
                    {
                        break;
                    }
                    position += i;
                    try
                    {
                        // The match src="data:image/ is 16 characters long, so the type runs from
                        // position + 16 up to the next ';'. For src="data:image/png;base64,AAAA"
                        // this gives "png".
                        string imageType = note.Substring(position + 16, note.Substring(position + 16).IndexOf(';'));
                        // If the next ';' lies past another src=" attribute, this match has no ';'
                        // of its own. Throwing sends control to the catch, which leaves this
                        // occurrence unchanged.
                        if (imageType.Contains("src=\""))
                        {
                            throw new Exception("Possible other image tag");
                        }
                        // position + 15 is the '/' after "image", so this finds the quote that
                        // closes the src value. tagEnd is the first '>' after that same point.
                        int srcEnd = note.Substring(position + 15).IndexOf('"') + position + 15;
                        int tagEnd = note.Substring(position + 15).IndexOf(">") + position + 15;
                        // Takes the last alt=" that appears anywhere before tagEnd and reads up to
                        // its closing quote. When no alt exists anywhere before, the name stays
                        // empty.
                        int altStart = note.Substring(0, tagEnd).LastIndexOf("alt=\"");
                        string imageName = (altStart == -1) ? "" : note.Substring(altStart + 5, note.Substring(altStart + 5).IndexOf('"'));
                        if (imageName == "")
                        {
                            // Without an alt text the name becomes a new GUID plus the type as the
                            // extension, and jpeg is shortened to jpg, for example "3f2a…-….jpg".
                            imageName = Guid.NewGuid().ToString() + '.' + ((imageType == "jpeg") ? "jpg" : imageType);
                        }
                        // Spaces are removed so the name fits into a cid: reference, which is
                        // later parsed by looking for '@'.
                        imageName = imageName.Replace(" ", "");
                        // The suffix is two 8-hex-digit chunks from separate GUIDs, for example
                        // "1a2b3c4d.5e6f7a8b", so the same image name gets a new key each time.
                        string cidSuffix = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                        // The key is "cid:name@suffix". The base64 data starts 8 characters after
                        // the ';', past ";base64,", and ends at srcEnd. Invalid base64 throws, and
                        // the catch then leaves the data URI in place.
                        embeddedImages.Add("cid:" + imageName + "@" + cidSuffix, Convert.FromBase64String(note.Substring(note.Substring(position).IndexOf(';') + position + 8, srcEnd - (note.Substring(position).IndexOf(';') + position + 8))));
                        // Copies the text up to and including src=", then the cid key and a
                        // closing quote. The data URI itself is dropped from the output.
                        converted = converted + note.Substring(i, position + 5 - i) + "cid:" + imageName + "@" + cidSuffix + "\"";
                        // Continues after the original closing quote of the src value.
                        i = srcEnd + 1;
                    }
                    catch
                    {
                        // On any failure the 16-character match is copied unchanged and the search
                        // goes on after it, so the loop still moves forward.
                        converted += note.Substring(i, position + 16 - i);
                        i = position + 16;
                    }
                }
                // Appends whatever follows the last match. This also covers a note with no
                // matches, where i is still 0.
                converted += ((i < note.Length) ? note.Substring(i, note.Length - i) : "");
                string rebuilt = "";
                i = 0;
                // Second pass: replaces site-relative helpdesk/templatefiles/ image sources with
                // cid keys, reading the template file bytes from disk into embeddedImages.
                while (i < converted.Length)
                {
                    // PathPrefix is placed between src=" and helpdesk/templatefiles/, so only
                    // sources written with that prefix match here. Absolute URLs are handled by
                    // the next pass.
                    int position = converted.Substring(i, converted.Length - i).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/templatefiles/");
                    if (position <= -1)
                    {
                        break;
                    }
                    position += i;
                    int srcEnd = converted.Substring(position + 15).IndexOf('"') + position + 15;
                    int tagEnd = converted.Substring(position + 15).IndexOf(">") + position + 15;
                    int altStart = converted.Substring(0, tagEnd).LastIndexOf("alt=\"");
                    string imageName = (altStart == -1) ? "" : converted.Substring(altStart + 5, converted.Substring(altStart + 5).IndexOf('"'));
                    imageName = imageName.Replace(" ", "");
                    // srcPath is the whole URL between the quotes, without src=" and without the
                    // closing quote.
                    string srcPath = converted.Substring(position + 5, srcEnd - (position + 5));
                    if (imageName == "")
                    {
                        // Without an alt text the image name is the last '/'-separated part of the
                        // URL, for example "logo.png" from ".../templatefiles/logo.png".
                        imageName = srcPath.Split(new char[]
                        {
                            '/'
                        })[srcPath.Split(new char[]
                        {
                            '/'
                        }).Length - 1];
                    }
                    string cidSuffix = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                    try
                    {
                        // The file name is resolved through TemplateFilePath, which refuses names
                        // that leave the template folder. Any read or path error is swallowed, so
                        // the src is still rewritten to the cid key but no bytes are added under
                        // it.
                        embeddedImages.Add("cid:" + imageName + "@" + cidSuffix, File.ReadAllBytes(TemplateFilePath(AppDomain.CurrentDomain.BaseDirectory + "helpdesk/templatefiles/", srcPath.Split(new char[]
                        {
                            '/'
                        })[srcPath.Split(new char[]
                        {
                            '/'
                        }).Length - 1])));
                    }
                    catch
                    {
                    }
                    // Rebuilds the text the same way as the first pass: everything up to src=",
                    // then the cid key and a closing quote.
                    rebuilt = rebuilt + converted.Substring(i, position + 5 - i) + "cid:" + imageName + "@" + cidSuffix + "\"";
                    i = srcEnd + 1;
                }
                rebuilt += ((i < converted.Length) ? converted.Substring(i, converted.Length - i) : "");
                converted = rebuilt;
                rebuilt = "";
                i = 0;
                // Third pass: the same rewrite for template images referenced by an absolute URL,
                // where the scheme, host and port of the current request come before PathPrefix.
                while (i < converted.Length)
                {
                    int position = converted.Substring(i, converted.Length - i).IndexOf("src=\"" + current.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/templatefiles/");
                    if (position <= -1)
                    {
                        break;
                    }
                    position += i;
                    int srcEnd = converted.Substring(position + 15).IndexOf('"') + position + 15;
                    int tagEnd = converted.Substring(position + 15).IndexOf(">") + position + 15;
                    int altStart = converted.Substring(0, tagEnd).LastIndexOf("alt=\"");
                    string imageName = (altStart == -1) ? "" : converted.Substring(altStart + 5, converted.Substring(altStart + 5).IndexOf('"'));
                    imageName = imageName.Replace(" ", "");
                    string srcPath = converted.Substring(position + 5, srcEnd - (position + 5));
                    if (imageName == "")
                    {
                        imageName = srcPath.Split(new char[]
                        {
                            '/'
                        })[srcPath.Split(new char[]
                        {
                            '/'
                        }).Length - 1];
                    }
                    string cidSuffix = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                    try
                    {
                        embeddedImages.Add("cid:" + imageName + "@" + cidSuffix, File.ReadAllBytes(TemplateFilePath(AppDomain.CurrentDomain.BaseDirectory + "helpdesk/templatefiles/", srcPath.Split(new char[]
                        {
                            '/'
                        })[srcPath.Split(new char[]
                        {
                            '/'
                        }).Length - 1])));
                    }
                    catch
                    {
                    }
                    rebuilt = rebuilt + converted.Substring(i, position + 5 - i) + "cid:" + imageName + "@" + cidSuffix + "\"";
                    i = srcEnd + 1;
                }
                rebuilt += ((i < converted.Length) ? converted.Substring(i, converted.Length - i) : "");
                // Maps each cid key to the uid of an already stored file that the note links to.
                // These become extra attachment rows pointing at the existing file.
                Dictionary<string, string> linkedAttachments = new Dictionary<string, string>();
                note = "";
                i = 0;
                // Fourth pass: handles images whose src points at the getattachement action URL
                // with a raw & before fileuid.
                while (i < rebuilt.Length)
                {
                    int position = rebuilt.Substring(i, rebuilt.Length - i).IndexOf("src=\"" + current.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=");
                    if (position <= -1)
                    {
                        break;
                    }
                    position += i;
                    int absolutePosition = position;
                    int srcEnd = rebuilt.Substring(position + 15).IndexOf('"') + position + 15;
                    int tagEnd = rebuilt.Substring(position + 15).IndexOf(">") + position + 15;
                    int altStart = rebuilt.Substring(0, tagEnd).LastIndexOf("alt=\"");
                    string imageName = (altStart == -1) ? "" : rebuilt.Substring(altStart + 5, rebuilt.Substring(altStart + 5).IndexOf('"'));
                    imageName = imageName.Replace(" ", "");
                    string cidSuffix = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                    // The uid starts after src=" (5 characters) plus the whole URL prefix. It ends
                    // at the next '&' found from 15 characters into the uid.
                    int uidStart = position + (current.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=").Length + 5;
                    int uidEnd = rebuilt.Substring(uidStart + 15).IndexOf('&') + uidStart + 15;
                    if (imageName == "")
                    {
                        // Without an alt text the name comes from the first attachment row that
                        // uses the file with this uid. If no row is found the name stays empty.
                        DataTable fileNameTable = DB.ExecuteDataset("SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid\r\n                                                                    WHERE htblfiles.uid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", rebuilt.Substring(uidStart, uidEnd - uidStart))
                        });
                        if (fileNameTable.Rows.Count > 0)
                        {
                            imageName = fileNameTable.Rows[0]["filename"].ToString();
                        }
                    }
                    // Records the uid under the cid key. The attachment row is only created after
                    // the note has its id.
                    linkedAttachments.Add("cid:" + imageName + "@" + cidSuffix, rebuilt.Substring(uidStart, uidEnd - uidStart));
                    // This pass reads from rebuilt and writes back into note, which was cleared
                    // above so that it can collect the output.
                    note = note + rebuilt.Substring(i, absolutePosition + 5 - i) + "cid:" + imageName + "@" + cidSuffix + "\"";
                    i = srcEnd + 1;
                }
                note += ((i < rebuilt.Length) ? rebuilt.Substring(i, rebuilt.Length - i) : "");
                rebuilt = "";
                i = 0;
                // Fifth pass: the same as the fourth, but for URLs whose & is HTML-encoded as
                // &amp;, reading note and writing rebuilt.
                while (i < note.Length)
                {
                    int position = note.Substring(i, note.Length - i).IndexOf("src=\"" + current.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=");
                    if (position <= -1)
                    {
                        break;
                    }
                    position += i;
                    int absolutePosition = position;
                    int srcEnd = note.Substring(position + 15).IndexOf('"') + position + 15;
                    int tagEnd = note.Substring(position + 15).IndexOf(">") + position + 15;
                    int altStart = note.Substring(0, tagEnd).LastIndexOf("alt=\"");
                    string imageName = (altStart == -1) ? "" : note.Substring(altStart + 5, note.Substring(altStart + 5).IndexOf('"'));
                    imageName = imageName.Replace(" ", "");
                    string cidSuffix = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                    int uidStart = position + (current.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=").Length + 5;
                    int uidEnd = note.Substring(uidStart + 15).IndexOf('&') + uidStart + 15;
                    if (imageName == "")
                    {
                        DataTable fileNameTable = DB.ExecuteDataset("SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid\r\n                                                                    WHERE htblfiles.uid = @p1", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", note.Substring(uidStart, uidEnd - uidStart))
                        });
                        if (fileNameTable.Rows.Count > 0)
                        {
                            imageName = fileNameTable.Rows[0]["filename"].ToString();
                        }
                    }
                    linkedAttachments.Add("cid:" + imageName + "@" + cidSuffix, note.Substring(uidStart, uidEnd - uidStart));
                    rebuilt = rebuilt + note.Substring(i, absolutePosition + 5 - i) + "cid:" + imageName + "@" + cidSuffix + "\"";
                    i = srcEnd + 1;
                }
                rebuilt += ((i < note.Length) ? note.Substring(i, note.Length - i) : "");
                // The rewritten HTML is sanitized before it is stored. The cid keys are still in
                // the text at this point and are replaced after the attachments are saved.
                note = HtmlSanitizer.SanitizeHtml(rebuilt);
                // Looks up the newest non-null emailmessageid among this ticket's notes. If there
                // is none, the new note gets DBNull.
                DataTable lastMessageTable = DB.ExecuteDataset("SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketid)
                });
                int noteId;
                // Inserts the note and returns its id in noteId, which every attachment row below
                // refers to.
                DB.ExecuteInsert("INSERT INTO htblnotes(ticketid, userid, date, note, notetype, emailmessageid) VALUES(@ticketid, @userid, getdate(), @note, @notetype, @emailmessageid)", out noteId, new IDbDataParameter[]
                {
                    DB.NewDBParameter("@ticketid", ticketid),
                    DB.NewDBParameter("@userid", userid),
                    DB.NewDBParameter("@note", note),
                    DB.NewDBParameter("@notetype", noteType),
                    DB.NewDBParameter("@emailmessageid", (lastMessageTable.Rows.Count > 0) ? lastMessageTable.Rows[0][0] : DBNull.Value)
                });
                // Reads the current state. Rows[0] assumes the ticket row exists, which the
                // earlier access check concerns.
                int oldStateId = int.Parse(DB.ExecuteDataset("SELECT ticketstateid FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketid)
                }).Rows[0][0].ToString());
                int newStateId = oldStateId;
                // Agents may choose a new state. Other users move the ticket into the state
                // flagged for client replies.
                if (User.Current().IsAgent())
                {
                    // The state changes only when notestatechange is present, differs from the
                    // current state, and is not "-1".
                    if (current.Request["notestatechange"] != null && oldStateId.ToString() != current.Request["notestatechange"] && current.Request["notestatechange"].ToString() != "-1")
                    {
                        newStateId = int.Parse(current.Request["notestatechange"]);
                        DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = @p1 WHERE ticketid = @p2", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", current.Request["notestatechange"]),
                            DB.NewDBParameter("@p2", ticketid)
                        });
                        // Adds a two-element row to the response holding the new state's color and
                        // name, as read from the ticket-state cache.
                        List<string[]> addedRows = jsReturnObject.AddedRows;
                        string[] stateRow = new string[2];
                        stateRow[0] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, current.Request["notestatechange"], null);
                        stateRow[1] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, current.Request["notestatechange"], null);
                        addedRows.Add(stateRow);
                    }
                    if (noteType != 2)
                    {
                        // Auto-assignment on reply runs for agents' non-internal notes, whether or
                        // not the state changed.
                        HelpdeskActions.TicketAutoassignOnReply(ticketid, false);
                    }
                }
                else
                {
                    // Only the first state with clientreplies = 1 is used. If no such state
                    // exists, the ticket keeps its state.
                    DataTable clientReplyStates = DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE clientreplies = 1", new IDbDataParameter[0]);
                    if (clientReplyStates.Rows.Count > 0 && oldStateId.ToString() != clientReplyStates.Rows[0]["ticketstateid"].ToString())
                    {
                        newStateId = int.Parse(clientReplyStates.Rows[0]["ticketstateid"].ToString());
                        DB.ExecuteNonQuery("UPDATE htblticket SET ticketstateid = @p1 WHERE ticketid = @p2", new IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", clientReplyStates.Rows[0]["ticketstateid"]),
                            DB.NewDBParameter("@p2", ticketid)
                        });
                        List<string[]> addedRows = jsReturnObject.AddedRows;
                        string[] stateRow = new string[2];
                        stateRow[0] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, clientReplyStates.Rows[0]["ticketstateid"].ToString(), null);
                        stateRow[1] = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, clientReplyStates.Rows[0]["ticketstateid"].ToString(), null);
                        addedRows.Add(stateRow);
                    }
                }
                // Stores each posted file as an attachment. Entries with an empty file name are
                // skipped.
                HttpFileCollection files = current.Request.Files;
                for (int j = 0; j < files.Count; j++)
                {
                    // A new SHA-1 provider is made and disposed for each file.
                    using (SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
                    {
                        HttpPostedFile postedFile = files[j];
                        using (Stream inputStream = postedFile.InputStream)
                        {
                            if (postedFile.FileName != "")
                            {
                                StringBuilder stringBuilder = new StringBuilder();
                                // Hashes the whole upload and formats each of the 20 bytes as two
                                // lowercase hex digits, for example 0x0A becomes "0a", giving a
                                // 40-character bithash.
                                byte[] hash = sha1CryptoServiceProvider.ComputeHash(inputStream);
                                for (int k = 0; k < hash.Length; k++)
                                {
                                    byte hashByte = hash[k];
                                    stringBuilder.Append(hashByte.ToString("x2").ToLower());
                                }
                                string bitHash = stringBuilder.ToString();
                                // Deduplication: a file with the same bithash reuses the existing
                                // fileid and uid and does not get a new htblfiles row.
                                DataTable existingFiles = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@bithash", bitHash)
                                });
                                string fileUid = Guid.NewGuid().ToString();
                                string folder = attachmentsDir.TrimEnd(new char[]
                                {
                                    '\\'
                                }) + "\\";
                                // The bytes are written only when no stored file has this hash, or
                                // when the row exists but its file is gone from disk. In that
                                // second case the file is saved again under the old uid.
                                bool mustSave = true;
                                if (existingFiles.Rows.Count != 0)
                                {
                                    fileUid = existingFiles.Rows[0]["uid"].ToString();
                                    if (File.Exists(folder + fileUid))
                                    {
                                        mustSave = false;
                                    }
                                }
                                // Keeps only the part after the last backslash when the posted
                                // name includes a Windows path.
                                string fileName = (postedFile.FileName.IndexOf('\\') > -1) ? postedFile.FileName.Substring(postedFile.FileName.LastIndexOf('\\') + 1) : postedFile.FileName;
                                if (mustSave)
                                {
                                    postedFile.SaveAs(folder + fileUid);
                                    if (existingFiles.Rows.Count > 0)
                                    {
                                        // When a missing file is rewritten for an existing row,
                                        // its uploaded time is refreshed.
                                        DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", new IDbDataParameter[]
                                        {
                                            DB.NewDBParameter("@p1", existingFiles.Rows[0]["fileid"])
                                        });
                                    }
                                }
                                int fileId;
                                // A new htblfiles row is created only for unseen hashes. Otherwise
                                // the existing fileid is reused.
                                if (existingFiles.Rows.Count == 0)
                                {
                                    DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())", out fileId, new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@uid", fileUid),
                                        DB.NewDBParameter("@bithash", bitHash)
                                    });
                                }
                                else
                                {
                                    fileId = int.Parse(existingFiles.Rows[0]["fileid"].ToString());
                                }
                                // Links the file to this note with no content id, so it counts as
                                // a plain attachment and not an inline image.
                                DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@noteid", noteId),
                                    DB.NewDBParameter("@fileid", fileId),
                                    DB.NewDBParameter("@contentid", DBNull.Value),
                                    DB.NewDBParameter("@mediatype", postedFile.ContentType),
                                    DB.NewDBParameter("@filename", fileName)
                                });
                            }
                        }
                    }
                }
                
                // inlineattachments must hold an integer count. A missing value makes int.Parse
                // throw here, after the note row has already been inserted.
                for (i = 1; i <= int.Parse(current.Request["inlineattachments"]); i++)
                {
                    // Handles only numbered fields that contain "base64" past their first
                    // character. Other fields are skipped.
                    if (current.Request["inlineattachment" + i.ToString()] != null && (current.Request["inlineattachment" + i.ToString()] ?? "").IndexOf("base64") > 0)
                    {
                        // Decodes everything after "base64" plus one more character, which is the
                        // comma in a data URL.
                        byte[] data = Convert.FromBase64String(current.Request["inlineattachment" + i.ToString()].Substring(current.Request["inlineattachment" + i.ToString()].IndexOf("base64") + 7));
                        using (SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
                        {
                            using (MemoryStream memoryStream = new MemoryStream(data))
                            {
                                StringBuilder stringBuilder = new StringBuilder();
                                foreach (byte hashByte in sha1CryptoServiceProvider.ComputeHash(memoryStream))
                                {
                                    stringBuilder.Append(hashByte.ToString("x2").ToLower());
                                }
                                string bitHash = stringBuilder.ToString();
                                DataTable existingFiles = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@bithash", bitHash)
                                });
                                string fileUid = Guid.NewGuid().ToString();
                                string folder = attachmentsDir.TrimEnd(new char[]
                                {
                                    '\\'
                                }) + "\\";
                                bool mustSave = true;
                                if (existingFiles.Rows.Count != 0)
                                {
                                    fileUid = existingFiles.Rows[0]["uid"].ToString();
                                    if (File.Exists(folder + fileUid))
                                    {
                                        mustSave = false;
                                    }
                                }
                                string fileName = current.Request["inlineattachmentname" + i.ToString()];
                                if (mustSave)
                                {
                                    // CreateNew makes the write fail if the target already exists.
                                    // The file is disposed in the finally block even when the
                                    // write throws.
                                    FileStream fileStream = new FileStream(folder + fileUid, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                                    try
                                    {
                                        fileStream.Write(data, 0, data.Length);
                                    }
                                    finally
                                    {
                                        if (fileStream != null)
                                        {
                                            fileStream.Dispose();
                                        }
                                    }
                                    if (existingFiles.Rows.Count > 0)
                                    {
                                        DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", new IDbDataParameter[]
                                        {
                                            DB.NewDBParameter("@p1", existingFiles.Rows[0]["fileid"])
                                        });
                                    }
                                }
                                int fileId;
                                if (existingFiles.Rows.Count == 0)
                                {
                                    DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())", out fileId, new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@uid", fileUid),
                                        DB.NewDBParameter("@bithash", bitHash)
                                    });
                                }
                                else
                                {
                                    fileId = int.Parse(existingFiles.Rows[0]["fileid"].ToString());
                                }
                                // For a data URL such as "data:text/plain;base64,...", "base64,"
                                // is at index 16, so Substring(5, 10) gives "text/plain". When
                                // "base64," appears before index 8, the type falls back to
                                // application/octet-stream.
                                string mediaType = (current.Request["inlineattachment" + i.ToString()].IndexOf("base64,") < 8) ? "application/octet-stream" : current.Request["inlineattachment" + i.ToString()].Substring(5, current.Request["inlineattachment" + i.ToString()].IndexOf("base64,") - 6);
                                DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)", new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@noteid", noteId),
                                    DB.NewDBParameter("@fileid", fileId),
                                    DB.NewDBParameter("@contentid", DBNull.Value),
                                    DB.NewDBParameter("@mediatype", mediaType),
                                    DB.NewDBParameter("@filename", fileName)
                                });
                            }
                        }
                    }
                }
                
                // Maps each temporary cid key in the note to the final cid value built from the
                // stored file id.
                Dictionary<string, string> contentIds = new Dictionary<string, string>();
                if (embeddedImages.Count > 0)
                {
                    using (Dictionary<string, byte[]>.Enumerator enumerator = embeddedImages.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<string, byte[]> entry = enumerator.Current;
                            using (SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
                            {
                                using (MemoryStream memoryStream = new MemoryStream(entry.Value))
                                {
                                    // Decoding the bytes as an image first means bytes that are
                                    // not an image throw, and that error fails the whole request.
                                    Image image = Image.FromStream(memoryStream);
                                    // The stream is rewound because decoding moved it, and the
                                    // hash must cover all the bytes.
                                    memoryStream.Position = 0L;
                                    StringBuilder stringBuilder = new StringBuilder();
                                    foreach (byte hashByte in sha1CryptoServiceProvider.ComputeHash(memoryStream))
                                    {
                                        stringBuilder.Append(hashByte.ToString("x2").ToLower());
                                    }
                                    string bitHash = stringBuilder.ToString();
                                    DataTable existingFiles = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@bithash", bitHash)
                                    });
                                    string fileUid = Guid.NewGuid().ToString();
                                    string folder = attachmentsDir.TrimEnd(new char[]
                                    {
                                        '\\'
                                    }) + "\\";
                                    bool mustSave = true;
                                    if (existingFiles.Rows.Count != 0)
                                    {
                                        fileUid = existingFiles.Rows[0]["uid"].ToString();
                                        if (File.Exists(folder + fileUid))
                                        {
                                            mustSave = false;
                                        }
                                    }
                                    string imageName = entry.Key.Substring(4, entry.Key.LastIndexOf("@") - 4);
                                    if (mustSave)
                                    {
                                        // Writes the decoded image to disk with System.Drawing,
                                        // not the raw bytes, whenever a save is needed.
                                        image.Save(folder + fileUid);
                                        if (existingFiles.Rows.Count > 0)
                                        {
                                            DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", new IDbDataParameter[]
                                            {
                                                DB.NewDBParameter("@p1", existingFiles.Rows[0]["fileid"])
                                            });
                                        }
                                    }
                                    int fileId;
                                    if (existingFiles.Rows.Count == 0)
                                    {
                                        DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())", out fileId, new IDbDataParameter[]
                                        {
                                            DB.NewDBParameter("@uid", fileUid),
                                            DB.NewDBParameter("@bithash", bitHash)
                                        });
                                    }
                                    else
                                    {
                                        fileId = int.Parse(existingFiles.Rows[0]["fileid"].ToString());
                                    }
                                    DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,contentid,mediatype,filename) VALUES(@noteid,@fileid,@contentid,@mediatype,@filename)", new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@noteid", noteId),
                                        DB.NewDBParameter("@fileid", fileId),
                                        DB.NewDBParameter("@contentid", fileId + "." + fileId + entry.Key.Substring(4 + imageName.Length)),
                                        DB.NewDBParameter("@mediatype", General.GetImageContentType(image)),
                                        DB.NewDBParameter("@filename", (imageName.Length > 256) ? imageName.Substring(0, 256) : imageName)
                                    });
                                    // The note will reference "cid:42.42@…" in place of the
                                    // temporary key, which matches the stored content id.
                                    contentIds.Add(entry.Key, "cid:" + fileId + "." + fileId + entry.Key.Substring(4 + imageName.Length));
                                }
                            }
                        }
                    }
                }
                // Attaches files chosen from the template folder, named in templateattachment1 up
                // to templateattachmentN.
                string templateDir = current.Server.MapPath("~") + "\\helpdesk\\templatefiles\\";
                // templateattachments must also parse as an integer, for the same reason as
                // inlineattachments.
                for (int l = 1; l <= int.Parse(current.Request["templateattachments"]); l++)
                {
                    if (current.Request["templateattachment" + l.ToString()] != null)
                    {
                        using (SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider())
                        {
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                // Opens the file through TemplateFilePath, so a name pointing
                                // outside the template folder throws "Invalid template file.".
                                using (FileStream templateStream = new FileStream(TemplateFilePath(templateDir, current.Request["templateattachment" + l.ToString()]), FileMode.Open, FileAccess.Read))
                                {
                                    byte[] data = new byte[templateStream.Length];
                                    // Reads the whole file into data, copies it into a memory
                                    // stream and rewinds it so that the hash starts at the first
                                    // byte.
                                    templateStream.Read(data, 0, (int)templateStream.Length);
                                    memoryStream.Write(data, 0, (int)templateStream.Length);
                                    memoryStream.Position = 0L;
                                    StringBuilder stringBuilder = new StringBuilder();
                                    foreach (byte hashByte in sha1CryptoServiceProvider.ComputeHash(memoryStream))
                                    {
                                        stringBuilder.Append(hashByte.ToString("x2").ToLower());
                                    }
                                    string bitHash = stringBuilder.ToString();
                                    DataTable existingFiles = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@bithash", bitHash)
                                    });
                                    string fileUid = Guid.NewGuid().ToString();
                                    string folder = attachmentsDir.TrimEnd(new char[]
                                    {
                                        '\\'
                                    }) + "\\";
                                    bool mustSave = true;
                                    if (existingFiles.Rows.Count != 0)
                                    {
                                        fileUid = existingFiles.Rows[0]["uid"].ToString();
                                        if (File.Exists(folder + fileUid))
                                        {
                                            mustSave = false;
                                        }
                                    }
                                    // The stored file name is the part after the first '_' of the
                                    // template file name, for example "report.pdf" from
                                    // "abc_report.pdf". A name without '_' is used whole.
                                    string fileName = current.Request["templateattachment" + l.ToString()].Substring(current.Request["templateattachment" + l.ToString()].IndexOf("_") + 1);
                                    if (mustSave)
                                    {
                                        using (FileStream fileStream = new FileStream(folder + fileUid, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                        {
                                            fileStream.Write(data, 0, data.Length);
                                        }
                                        if (existingFiles.Rows.Count > 0)
                                        {
                                            DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", new IDbDataParameter[]
                                            {
                                                DB.NewDBParameter("@p1", existingFiles.Rows[0]["fileid"])
                                            });
                                        }
                                    }
                                    int fileId;
                                    if (existingFiles.Rows.Count == 0)
                                    {
                                        // Unlike the other branches, the upload time here is the
                                        // web server's DateTime.Now passed as a parameter, not the
                                        // database's getdate().
                                        DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, @uploaded)", out fileId, new IDbDataParameter[]
                                        {
                                            DB.NewDBParameter("@uploaded", DateTime.Now),
                                            DB.NewDBParameter("@uid", fileUid),
                                            DB.NewDBParameter("@bithash", bitHash)
                                        });
                                    }
                                    else
                                    {
                                        fileId = int.Parse(existingFiles.Rows[0]["fileid"].ToString());
                                    }
                                    string mediaType = "application/octet-stream";
                                    try
                                    {
                                        // Reads the media type from the Content Type value under
                                        // the extension's key in the Windows registry. Any
                                        // failure, including a missing key or value, keeps
                                        // application/octet-stream.
                                        RegistryKey classesRoot = Registry.ClassesRoot;
                                        RegistryKey registryKey = classesRoot.OpenSubKey(Path.GetExtension(templateDir + current.Request["templateattachment" + l.ToString()]));
                                        mediaType = registryKey.GetValue("Content Type").ToString();
                                    }
                                    catch
                                    {
                                    }
                                    DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)", new IDbDataParameter[]
                                    {
                                        DB.NewDBParameter("@noteid", noteId),
                                        DB.NewDBParameter("@fileid", fileId),
                                        DB.NewDBParameter("@contentid", DBNull.Value),
                                        DB.NewDBParameter("@mediatype", mediaType),
                                        DB.NewDBParameter("@filename", fileName)
                                    });
                                }
                            }
                        }
                    }
                }
                // Each file linked by uid gets a new attachment row for this note. The new row
                // copies the fileid, media type and file name of the first existing attachment of
                // that file.
                foreach (KeyValuePair<string, string> link in linkedAttachments)
                {
                    // Rows[0] below expects at least one attachment row for the uid. If there is
                    // none, the indexer throws and the request reports an error.
                    DataTable fileInfo = DB.ExecuteDataset("SELECT TOP 1 htblfiles.fileid, htblattachements.mediatype, htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid\r\n                                                                    WHERE htblfiles.uid = @p1", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", link.Value)
                    });
                    DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)", new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@noteid", noteId),
                        DB.NewDBParameter("@fileid", fileInfo.Rows[0]["fileid"]),
                        DB.NewDBParameter("@contentid", fileInfo.Rows[0]["fileid"] + "." + fileInfo.Rows[0]["fileid"] + link.Key.Substring(4 + link.Key.Substring(4, link.Key.IndexOf("@") - 4).Length)),
                        DB.NewDBParameter("@mediatype", fileInfo.Rows[0]["mediatype"]),
                        DB.NewDBParameter("@filename", fileInfo.Rows[0]["filename"])
                    });
                    contentIds.Add(link.Key, "cid:" + fileInfo.Rows[0]["fileid"] + "." + fileInfo.Rows[0]["fileid"] + link.Key.Substring(4 + link.Key.Substring(4, link.Key.IndexOf("@") - 4).Length));
                }
                // Swaps every temporary cid key in the sanitized note for its final cid value.
                // Keys whose file could not be read in the template passes have no entry and stay
                // as they are.
                foreach (KeyValuePair<string, string> keyValuePair in contentIds)
                {
                    note = note.Replace(keyValuePair.Key, keyValuePair.Value);
                }
                // Second write of the note row, now with the final content ids.
                DB.ExecuteNonQuery("UPDATE htblnotes set note = @p1 WHERE noteid = @p2", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", note),
                    DB.NewDBParameter("@p2", noteId)
                });
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = getdate() WHERE ticketid = @p1", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketid)
                });
                // Takes one row of ticket data for the history entry. The joins need the ticket to
                // have a team row and at least one note, which the insert above guarantees for
                // notes.
                DataTable ticketInfo = DB.ExecuteDataset("SELECT TOP 1 htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.fromuserid, htblticket.ticketstateid, htblticket.agentid \r\n                                                            FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblnotes ON \r\n                                                            htblnotes.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1 ORDER BY htblnotes.date DESC", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketid)
                });
                int historyId;
                // The history typeid depends on whether the state changed and whether the note is
                // type 1. A changed state records newStateId, otherwise the state read back from
                // the ticket is used.
                if (oldStateId != newStateId)
                {
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out historyId, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", (noteType == 1) ? 30 : 50),
                        DB.NewDBParameter("@p3", ticketid),
                        DB.NewDBParameter("@p4", newStateId),
                        DB.NewDBParameter("@p5", ticketInfo.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", ticketInfo.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", ticketInfo.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", ticketInfo.Rows[0]["agentid"]),
                        DB.NewDBParameter("@p9", ticketInfo.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", noteId)
                    });
                }
                else
                {
                    DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10)", out historyId, new IDbDataParameter[]
                    {
                        DB.NewDBParameter("@p1", User.Current().UserID),
                        DB.NewDBParameter("@p2", (noteType == 1) ? 11 : 12),
                        DB.NewDBParameter("@p3", ticketid),
                        DB.NewDBParameter("@p4", ticketInfo.Rows[0]["ticketstateid"]),
                        DB.NewDBParameter("@p5", ticketInfo.Rows[0]["tickettypeid"]),
                        DB.NewDBParameter("@p6", ticketInfo.Rows[0]["priority"]),
                        DB.NewDBParameter("@p7", ticketInfo.Rows[0]["teamid"]),
                        DB.NewDBParameter("@p8", ticketInfo.Rows[0]["agentid"]),
                        DB.NewDBParameter("@p9", ticketInfo.Rows[0]["fromuserid"]),
                        DB.NewDBParameter("@p10", noteId)
                    });
                }
                // Checks whether the current user has a relation row for this ticket. This decides
                // the lastuserreply update below.
                DataTable relationTable = DB.ExecuteDataset("SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1 AND userid = @p2", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@p1", ticketid),
                    DB.NewDBParameter("@p2", User.Current().UserID)
                });
                // Always sets histid to the new history row. Non-internal notes also set
                // userid_lastnote. Type 1 notes by a related user or by the ticket's creator also
                // stamp lastuserreply. @p2 is passed even when the SQL does not use it.
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1" + ((noteType != 2) ? ", userid_lastnote = @p2" : "") + ((noteType == 1 && (relationTable.Rows.Count > 0 || ticketInfo.Rows[0]["fromuserid"].ToString() == User.Current().UserID.ToString())) ? ", lastuserreply = GETDATE()" : "") + " WHERE ticketid = @tid", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@tid", ticketid),
                    DB.NewDBParameter("@p1", historyId),
                    DB.NewDBParameter("@p2", User.Current().UserID)
                });
                // When the new state id is 1, the ticket is removed from the session's opentickets
                // list.
                if (newStateId == 1)
                {
                    // The session holds a dedicated lock object for opentickets. Monitor.Enter
                    // with lockTaken makes sure Exit runs only if the lock was really acquired.
                    object openTicketsLock = current.Session["lock_opentickets"];
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(openTicketsLock, ref lockTaken);
                        if (((OrderedDictionary)current.Session["opentickets"]).Contains(ticketid))
                        {
                            OrderedDictionary openTickets = (OrderedDictionary)current.Session["opentickets"];
                            openTickets.Remove(ticketid);
                            // Writes the dictionary back to the session after removing the ticket.
                            current.Session["opentickets"] = openTickets;
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(openTicketsLock);
                        }
                    }
                }
                // Selects the ticket only when it has an SLA name, resolvecalc is not 1, and there
                // is a public note written by an agent other than the ticket's creator. MIN(date)
                // gives that earliest note.
                DataTable slaTable = DB.ExecuteDataset("SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END AS slaresolvedX, htblticket.slabusiness, MIN(htblnotes.date) AS notedate\r\n                                        FROM htblticket INNER JOIN\r\n                                            htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid INNER JOIN\r\n                                            htblagents ON htblnotes.userid = htblagents.userid INNER JOIN\r\n                                            htblhistory ON htblticket.ticketid = htblhistory.ticketid\r\n                                        WHERE htblticket.ticketid = @ticketid AND (htblticket.slaname <> '') AND (htblnotes.notetype = 1) AND (htblticket.resolvecalc <> 1)\r\n                                        GROUP BY htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness", new IDbDataParameter[]
                {
                    DB.NewDBParameter("@ticketid", ticketid)
                });
                if (slaTable.Rows.Count > 0)
                {
                    // Working hours are recalculated only when that query returns a row.
                    HelpdeskActions.UpdateWorkingHours(slaTable);
                }
                // Notifications for this ticket are removed from the user's cache under the
                // cache's own lock. The lockTaken pattern is the same as for opentickets.
                JsHelpdeskCache cache = User.Current().Cache;
                object cacheLock = User.Current().Cache_lock;
                bool cacheLockTaken = false;
                try
                {
                    Monitor.Enter(cacheLock, ref cacheLockTaken);
                    cache.RemoveNotificationByTicketid(ticketid);
                }
                finally
                {
                    if (cacheLockTaken)
                    {
                        Monitor.Exit(cacheLock);
                    }
                }
            }
            catch (Exception exception)
            {
                // CustomException messages are meant for the user and are not logged. Any other
                // exception is written to the error log, and its message is still returned.
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception);
                }
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = exception.Message;
            }
            // Writes the JSON result for both success and caught errors. On success Error stays
            // false and AddedRows may hold the new state's color and name.
            page.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Resolves a template file name inside templateDir and returns its full path. It throws a
        /// CustomException when the resolved path falls outside that folder.
        /// </summary>
        private static string TemplateFilePath(string templateDir, string name)
        {
            // Normalizes the folder and makes sure it ends with a separator, so a sibling folder
            // such as ...\templatefiles2 cannot pass the prefix check below.
            string baseDir = Path.GetFullPath(templateDir);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves segments such as "..". For example "..\web.config" becomes a
            // path beside the template folder, and a rooted name replaces baseDir entirely in
            // Path.Combine.
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
            // The prefix comparison ignores case, so any resolved path that does not start with
            // baseDir is refused.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new CustomException("Invalid template file.");
            }
            return fullPath;
        }
    }
}
