/*
 * Handles two request actions that each write a JSON result: editing a note or a ticket
 * description, and clearing a ticket's spam flag. EditNote resolves the target note, checks edit
 * rights and archives the old text. It then turns inline data: images and attachment links in the
 * submitted HTML into cid: references, stores new image bytes as hash-deduplicated files with
 * attachment rows, saves the note, and turns cid: references back into attachment URLs for the
 * reply. Both methods snapshot the ticket, append a history row and point the ticket's histid at
 * it. No transaction is opened, so writes made before a failure stay in place.
 */
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.SessionState;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// When b is true, the request id is a ticket id and the ticket's description note is
        /// edited; otherwise the id is a note id. The request also carries "text" and, for
        /// descriptions, "subject". The result is always written as JSON, with Error and Emsg set
        /// if any step throws.
        /// </summary>
        internal static void EditNote(bool b)
        {
            // This cast runs outside the try, so a handler that is not a Page throws to the caller
            // instead of producing a JSON error.
            var pg = (Page)HttpContext.Current.Handler;
            var ctx = HttpContext.Current;
            var js = new JsReturnObject();
            try
            {
                // A missing or non-numeric id throws here and is reported through the catch block
                // as an error message.
                int nid = int.Parse(ctx.Request["id"]);

                // A missing "text" value makes Trim throw a NullReferenceException, which also
                // ends up in the JSON error.
                string nt = ctx.Request["text"].Trim();
                // Each of these three checks collapses one trailing empty line that editors add
                // into a single "<br>", e.g. "abc<br><br>" becomes "abc<br>". The strict length
                // checks mean a text that is exactly the marker is left as is.
                if (nt.Length > 8 && nt.Substring(nt.Length - 8) == "<br><br>") nt = nt.Substring(0, nt.Length - 8) + "<br>";
                if (nt.Length > 15 && nt.Substring(nt.Length - 15) == "<div><br></div>") nt = nt.Substring(0, nt.Length - 15) + "<br>";
                if (nt.Length > 11 && nt.Substring(nt.Length - 11) == "<p><br></p>") nt = nt.Substring(0, nt.Length - 11) + "<br>";

                string sbj = "";
                // The subject is only written to the ticket when b is true, and an absent value
                // becomes an empty subject.
                string tsubject = ctx.Request["subject"] ?? "";
                if (b)
                {
                    // Finds the ticket's description note, which has notetype 3. If the ticket has
                    // no such note, Rows[0] throws and the edit fails.
                    DataTable dt2 = DB.ExecuteDataset("SELECT htblticket.subject, htblnotes.noteid FROM htblticket INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid\r\n                                            WHERE htblticket.ticketid = @p1 AND htblnotes.notetype = 3",
                        DB.NewDBParameter("@p1", nid));
                    // From here on nid holds a note id, even when the request passed a ticket id.
                    nid = int.Parse(dt2.Rows[0]["noteid"].ToString());
                    sbj = dt2.Rows[0]["subject"].ToString();
                }

                // The left join leaves agentid empty when the note's author is not an agent, and
                // the permission cascade below relies on that.
                DataTable dt = DB.ExecuteDataset("SELECT htblnotes.userid, htblagents.agentid, htblnotes.ticketid, htblnotes.notetype FROM htblnotes LEFT OUTER JOIN htblagents ON htblagents.userid = htblnotes.userid WHERE htblnotes.noteid = @p1",
                    DB.NewDBParameter("@p1", nid)
                    );
                // These nested checks throw only if every rule fails. Editing is allowed for an
                // agent editing a description with EditTicketDescription, an agent editing a
                // client note with EditClientNotes, or an agent editing another agent's note with
                // EditOtherAgentsNotes. It is also allowed for the agent who wrote the note, or
                // for the user who wrote it.
                if (!(User.Current().IsAgent() && b && dt.Rows[0]["notetype"].ToString() == "3" && User.Current().IsInRole(Permission.EditTicketDescription)))
                    if (!(User.Current().IsAgent() && dt.Rows[0]["agentid"].ToString() == "" && User.Current().IsInRole(Permission.EditClientNotes)))
                        if (!(User.Current().IsAgent() && dt.Rows[0]["agentid"].ToString() != "" && User.Current().IsInRole(Permission.EditOtherAgentsNotes)))
                            if (!(User.Current().IsAgent() && dt.Rows[0]["agentid"].ToString() == User.Current().AgentID.ToString()))
                                if (!(dt.Rows[0]["userid"].ToString() == User.Current().UserID.ToString()))
                                    throw new CustomException("You currently do not have permission to edit this note.");

                // The previous text is archived before any change, so a later failure still leaves
                // this archive row behind. Descriptions go to the old ticket data table along with
                // the current subject, and notes go to the note history.
                if (b)
                {
                    DB.ExecuteNonQuery("INSERT htbloldticketdata (ticketid, subject, userid, description) VALUES (@p1, @p2, @p3, @p4)",
                        DB.NewDBParameter("@p1", ctx.Request["id"]),
                        DB.NewDBParameter("@p2", sbj),
                        DB.NewDBParameter("@p3", User.Current().UserID),
                        DB.NewDBParameter("@p4", DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @p1", DB.NewDBParameter("@p1", nid)).ToString())
                        );
                }
                else
                {
                    //save to the notes history
                    DB.ExecuteNonQuery("INSERT htblnotehistory (noteid, note, userid) VALUES (@p1,@p2,@p3)",
                        DB.NewDBParameter("@p1", nid),
                        DB.NewDBParameter("@p2", DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @p1", DB.NewDBParameter("@p1", nid)).ToString()),
                        DB.NewDBParameter("@p3", User.Current().UserID)
                        );
                }
                
                // Attachment files live under helpdesk\files in the application root. The Replace
                // call collapses the doubled backslash that appears when MapPath already ends with
                // one.
                string path = (ctx.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");

                if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                // This first pass copies str into newstr piece by piece, replacing each
                // src="data:image/..." value with a temporary key "cid:<name>@<id>". The decoded
                // bytes are kept in imgatts under that same key. newlocation marks how far str has
                // been copied.
                string str = nt;
                string newstr = "";
                int newlocation = 0;
                int location;
                Dictionary<string, byte[]> imgatts = new Dictionary<string, byte[]>();
                // IndexOf runs on the uncopied tail, so location is relative and is shifted back
                // into str on the next line.
                while ((location = str.Substring(newlocation, str.Length - newlocation).IndexOf("src=\"data:image/")) > -1)
                {
                    location += newlocation;
                    try
                    {
                        //Get image type
                        string imagetype = str.Substring(location + 16, str.Substring(location + 16).IndexOf(';'));
                        // If the text before the next ';' reaches another src=", this tag has no
                        // ';' of its own, so the catch branch leaves it untouched.
                        if (imagetype.Contains("src=\"")) throw new Exception("Possible other image tag");
                        //Get image name
                        int qend = str.Substring(location + 15).IndexOf('"') + location + 15;
                        int gend = str.Substring(location + 15).IndexOf(">") + location + 15;
                        int pos = str.Substring(0, gend).LastIndexOf("alt=\"");
                        string filename = pos == -1 ? "" : str.Substring(pos + 5, str.Substring(pos + 5).IndexOf('"'));
                        // Without an alt name, a GUID plus the image type is used, with "jpeg"
                        // shortened to "jpg".
                        if (filename == "") filename = Guid.NewGuid().ToString() + "." + (imagetype == "jpeg" ? "jpg" : imagetype);
                        // The id is two 8-hex-character GUID fragments joined by a dot, e.g.
                        // "ab12cd34.ef56ab78", which keeps keys for equal file names apart.
                        string fileid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                        //Get and save Image in Dictionary 
                        imgatts.Add("cid:" + filename + "@" + fileid, Convert.FromBase64String(str.Substring(str.Substring(location).IndexOf(';') + location + 8, qend - (str.Substring(location).IndexOf(';') + location + 8))));
                        //replace image source
                        newstr = newstr + str.Substring(newlocation, location + 5 - newlocation);
                        newstr = newstr + "cid:" + filename + "@" + fileid + "\"";
                        newlocation = qend + 1;
                    }
                    catch
                    {
                        // On any failure, the marker itself is copied unchanged and the scan moves
                        // past it, so the loop always advances.
                        newstr = newstr + str.Substring(newlocation, location + 16 - newlocation);
                        newlocation = location + 16;
                    }
                }
                //save the rest
                newstr = newstr + str.Substring(newlocation, str.Length - newlocation);
                str = newstr;
                
                // The next three passes turn links to already stored attachments back into cid:
                // references. This pass handles absolute URLs on this host, and the next two
                // handle relative URLs with "&amp;" and with "&".
                string base_url = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/helpdesk/";
                newstr = "";
                newlocation = 0;
                // The replacement step is the same as in the first pass: the src value is
                // rewritten to "cid:" plus the attachment's contentid.
                while ((location = str.Substring(newlocation, str.Length - newlocation).IndexOf("src=\"" + base_url + "HelpdeskActions.aspx?action=getattachement&amp;fileuid=")) > -1)
                {
                    int oldlocation = location + newlocation;
                    
                    // This moves location past the URL prefix plus the 5 characters of src=", so
                    // it points at the start of the file uid.
                    location += (base_url + "HelpdeskActions.aspx?action=getattachement&amp;fileuid=").Length + newlocation + 5;
                    // The searches start 15 characters into the uid, so the uid ends at the first
                    // '&' after that point and the value ends at the first quote.
                    int qend = str.Substring(location + 15).IndexOf('"') + location + 15;
                    int gend = str.Substring(location + 15).IndexOf('&') + location + 15;

                    // The lookup is limited to attachments of this note. An unknown uid yields an
                    // empty "cid:" value rather than an error.
                    DataTable dt2 = DB.ExecuteDataset("SELECT htblattachements.contentid FROM htblattachements INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblattachements.noteid = @p2",
                        DB.NewDBParameter("@p1", str.Substring(location, gend - location)),
                        DB.NewDBParameter("@p2", nid)
                        );

                    //replace image source
                    newstr = newstr + str.Substring(newlocation, oldlocation + 5 - newlocation);
                    newstr = newstr + "cid:";
                    newstr = newstr + (dt2.Rows.Count > 0 ? dt2.Rows[0]["contentid"].ToString() : "");
                    newstr = newstr + "\"";
                    newlocation = qend + 1;
                }
                //save the rest
                newstr = newstr + str.Substring(newlocation, str.Length - newlocation);
                str = newstr;
                
                Dictionary<string, Image> imgattsx = new Dictionary<string, Image>();
                newstr = "";
                newlocation = 0;
                while ((location = str.Substring(newlocation, str.Length - newlocation).IndexOf("src=\"HelpdeskActions.aspx?action=getattachement&amp;fileuid=")) > -1)
                {
                    int oldlocation = location + newlocation;

                    // 55 is the length of
                    // "HelpdeskActions.aspx?action=getattachement&amp;fileuid=", and 5 skips
                    // src=", so location lands on the uid.
                    location += 55 + newlocation + 5;
                    int qend = str.Substring(location + 15).IndexOf('"') + location + 15;
                    int gend = str.Substring(location + 15).IndexOf('&') + location + 15;

                    DataTable dtx = DB.ExecuteDataset("SELECT htblattachements.contentid FROM htblattachements INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblattachements.noteid = @p2",
                        DB.NewDBParameter("@p1", str.Substring(location, gend - location)),
                        DB.NewDBParameter("@p2", nid)
                        );

                    //replace image source
                    newstr = newstr + str.Substring(newlocation, oldlocation + 5 - newlocation);
                    newstr = newstr + "cid:";
                    newstr = newstr + (dtx.Rows.Count > 0 ? dtx.Rows[0]["contentid"].ToString() : "");
                    newstr = newstr + "\"";
                    newlocation = qend + 1;
                }
                //save the rest
                newstr = newstr + str.Substring(newlocation, str.Length - newlocation);
                str = newstr;


                newstr = "";
                newlocation = 0;
                while ((location = str.Substring(newlocation, str.Length - newlocation).IndexOf("src=\"HelpdeskActions.aspx?action=getattachement&fileuid=")) > -1)
                {
                    int oldlocation = location + newlocation;

                    // 51 is the length of the same prefix with a plain "&" in place of "&amp;".
                    location += 51 + newlocation + 5;
                    int qend = str.Substring(location + 15).IndexOf('"') + location + 15;
                    int gend = str.Substring(location + 15).IndexOf('&') + location + 15;

                    DataTable dtx = DB.ExecuteDataset("SELECT htblattachements.contentid FROM htblattachements INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblattachements.noteid = @p2",
                        DB.NewDBParameter("@p1", str.Substring(location, gend - location)),
                        DB.NewDBParameter("@p2", nid)
                        );

                    //replace image source
                    newstr = newstr + str.Substring(newlocation, oldlocation + 5 - newlocation);
                    newstr = newstr + "cid:";
                    newstr = newstr + (dtx.Rows.Count > 0 ? dtx.Rows[0]["contentid"].ToString() : "");
                    newstr = newstr + "\"";
                    newlocation = qend + 1;
                }
                //save the rest
                newstr = newstr + str.Substring(newlocation, str.Length - newlocation);
                str = newstr;
                
                // Sanitizing runs after every src value has become a cid: reference, so the data:
                // payloads are no longer in the markup being cleaned.
                str = Vereyon.Web.HtmlSanitizer.SanitizeHtml(str);

                // Maps each temporary key to its final "cid:<contentid>", which is applied to the
                // sanitized text once the files and attachment rows exist.
                Dictionary<string, string> remapping = new Dictionary<string, string>();
                if (imgatts.Count > 0)
                {
                    foreach (KeyValuePair<string, byte[]> pair in imgatts)
                    {
                        using (SHA1CryptoServiceProvider cryptoProvider = new SHA1CryptoServiceProvider())
                        {
                            using (MemoryStream cmem = new MemoryStream(pair.Value))
                            {
                                // Image.FromStream rejects bytes that are not an image. That
                                // exception is not caught here, so it aborts the whole edit after
                                // the archive row has been written.
                                Image img = Image.FromStream(cmem);
                                // The stream is rewound because FromStream has read it, and the
                                // hash must cover every byte.
                                cmem.Position = 0;
                                StringBuilder sb = new StringBuilder();
                                // The SHA-1 of the raw bytes, as lowercase hex, is the
                                // deduplication key. Equal image bytes map to one htblfiles row
                                // and one file on disk.
                                foreach (byte b2 in cryptoProvider.ComputeHash(cmem))
                                    sb.Append(b2.ToString("x2").ToLower());
                                string hashvalue = sb.ToString();

                                DataTable dt2 = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash", hashvalue));

                                string filename = Guid.NewGuid().ToString();
                                string path2 = path;
                                bool save = true;

                                // A known hash reuses the stored uid as the file name. The file is
                                // written again only if it has gone missing, and then its uploaded
                                // time is refreshed.
                                if (dt2.Rows.Count != 0)
                                {
                                    filename = dt2.Rows[0]["uid"].ToString();
                                    if (File.Exists(path2 + filename)) save = false;
                                }

                                // The name sits between "cid:" and the last '@'. The generated id
                                // never contains '@', so an '@' inside the file name is kept.
                                string tfilename = pair.Key.Substring(4, pair.Key.LastIndexOf("@") - 4);
                                if (save)
                                {
                                    img.Save(path2 + filename);
                                    if (dt2.Rows.Count > 0)
                                    {
                                        DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", DB.NewDBParameter("@p1", dt2.Rows[0]["fileid"]));
                                    }
                                }

                                int fileid;
                                if (dt2.Rows.Count == 0)
                                {
                                    // A new hash gets a new htblfiles row whose uid is the GUID
                                    // file name just saved, and its identity comes back in fileid.
                                    DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())",
                                        out fileid,
                                        DB.NewDBParameter("@uid", filename),
                                        DB.NewDBParameter("@bithash", hashvalue)
                                        );

                                }
                                else
                                {
                                    fileid = int.Parse(dt2.Rows[0]["fileid"].ToString());
                                }

                                try
                                {
                                    DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,contentid,mediatype,filename) VALUES(@noteid,@fileid,@contentid,@mediatype,@filename)",
                                    DB.NewDBParameter("@noteid", nid),
                                    DB.NewDBParameter("@fileid", fileid),
                                    DB.NewDBParameter("@contentid", fileid + "." + fileid + pair.Key.Substring(4 + tfilename.Length)),
                                    DB.NewDBParameter("@mediatype", General.GetImageContentType(img)),
                                    DB.NewDBParameter("@filename", tfilename.Length > 256 ? tfilename.Substring(0, 256) : tfilename)
                                    );
                                    // The mapping is added only if the attachment insert succeeds.
                                    // A failed insert is swallowed and leaves the temporary key in
                                    // the saved note.
                                    remapping.Add(pair.Key, "cid:" + fileid + "." + fileid + pair.Key.Substring(4 + tfilename.Length));
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }

                if (imgattsx.Count > 0)
                {
                    // This follows the same hash, dedupe and attach sequence, but each image is
                    // first re-encoded as JPEG and recorded with media type image/jpeg.
                    foreach (KeyValuePair<string, Image> pair in imgattsx)
                    {
                        using (SHA1CryptoServiceProvider cryptoProvider = new SHA1CryptoServiceProvider())
                        {
                            using (MemoryStream aaa = new MemoryStream())
                            {
                                pair.Value.Save(aaa, ImageFormat.Jpeg);
                                aaa.Position = 0;
                                Image img = Image.FromStream(aaa);
                                StringBuilder sb = new StringBuilder();
                                foreach (byte b2 in cryptoProvider.ComputeHash(aaa))
                                    sb.Append(b2.ToString("x2").ToLower());
                                string hashvalue = sb.ToString();

                                DataTable dt2 = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash", hashvalue));

                                string filename = Guid.NewGuid().ToString();
                                string path2 = path;
                                bool save = true;

                                if (dt2.Rows.Count != 0)
                                {
                                    filename = dt2.Rows[0]["uid"].ToString();
                                    if (File.Exists(path2 + filename)) save = false;
                                }

                                string tfilename = pair.Key.Substring(4, pair.Key.LastIndexOf("@") - 4);
                                if (save) img.Save(path2 + filename);

                                int fileid;
                                if (dt2.Rows.Count == 0)
                                {
                                    DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, @uploaded, getdate())",
                                        out fileid,
                                        DB.NewDBParameter("@uid", filename),
                                        DB.NewDBParameter("@bithash", hashvalue)
                                        );

                                }
                                else
                                {
                                    fileid = int.Parse(dt2.Rows[0]["fileid"].ToString());
                                }

                                try
                                {
                                    DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,contentid,mediatype,filename) VALUES(@noteid,@fileid,@contentid,@mediatype,@filename)",
                                        DB.NewDBParameter("@noteid", nid),
                                        DB.NewDBParameter("@fileid", fileid),
                                        DB.NewDBParameter("@contentid", fileid + "." + fileid + pair.Key.Substring(4 + tfilename.Length)),
                                        DB.NewDBParameter("@mediatype", "image/jpeg"),
                                        DB.NewDBParameter("@filename", tfilename)
                                        );
                                    remapping.Add(pair.Key, "cid:" + fileid + "." + fileid + pair.Key.Substring(4 + tfilename.Length));
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }

                // Plain string replacement swaps every occurrence of each temporary key for its
                // final cid value.
                foreach (KeyValuePair<string, string> pair in remapping)
                {
                    str = str.ToString().Replace(pair.Key, pair.Value);
                }

                DB.ExecuteNonQuery("UPDATE htblnotes SET note = @p1 WHERE noteid = @p2", DB.NewDBParameter("@p1", str), DB.NewDBParameter("@p2", nid));
                // The note is read back as stored and becomes the source for the display HTML
                // built next.
                string nnnn = DB.ExecuteScalar("SELECT note FROM htblnotes WHERE noteid = @p2",
                       DB.NewDBParameter("@p2", nid)
                       ).ToString();


                nt = "";
                newlocation = 0;
                // Each src="cid:<contentid>" (9 characters before the id) is turned back into a
                // relative getattachement URL carrying the file uid and the note id. This is the
                // form the browser can load.
                while ((location = nnnn.Substring(newlocation, nnnn.Length - newlocation).IndexOf("src=\"cid:")) > -1)
                {
                    location += newlocation;
                    int gend = nnnn.Substring(location + 9).IndexOf('"') + location + 9;

                    string uuuuu = "";
                    try
                    {
                        // The lookup is by contentid alone. If nothing matches, uuuuu stays empty
                        // and the URL gets an empty fileuid.
                        uuuuu = DB.ExecuteDataset(
                               "select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where contentid = @p1",
                               DB.NewDBParameter("@p1", nnnn.Substring(location + 9, gend - location - 9))
                               ).Rows[0][0].ToString();
                    }
                    catch { }

                    //replace image source
                    nt = nt + nnnn.Substring(newlocation, location + 5 - newlocation);
                    nt = nt + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uuuuu + "&nid=" + nid;
                    nt = nt + "\"";
                    newlocation = gend + 1;
                }
                //save the rest
                nt = nt + nnnn.Substring(newlocation, nnnn.Length - newlocation);



                // This is a snapshot of the ticket for the history row. The inner join needs a
                // ticket team row, otherwise Rows[0] throws and the edit reports an error after
                // the note was already saved.
                DataTable dt3 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                    DB.NewDBParameter("@p1", DB.ExecuteScalar("SELECT ticketid FROM htblnotes WHERE noteid = @p1", DB.NewDBParameter("@p1", nid)))
                    );


                int id = 0;
                // The history type tells a description change from a note change, and id receives
                // the new history row's identity.
                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)",
                    out id,
                    DB.NewDBParameter("@p1", User.Current().UserID),
                    DB.NewDBParameter("@p2", dt3.Rows[0]["ticketid"]),
                    DB.NewDBParameter("@p3", b ? (int)HistoryType.TicketDescChange : (int)HistoryType.NoteChange),
                    DB.NewDBParameter("@p4", dt3.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5", dt3.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6", dt3.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7", dt3.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8", dt3.Rows[0]["agentid"]),
                    DB.NewDBParameter("@p9", dt3.Rows[0]["fromuserid"]),
                    DB.NewDBParameter("@p10", nid)
                    );

                // The ticket always gets its updated time and histid refreshed. The subject is
                // only set for description edits, and @p4 is passed either way.
                DB.ExecuteNonQuery(
                    "UPDATE htblticket SET updated = GETDATE(), histid = @p3" + (b ? ", subject = @p4" : "") + " WHERE ticketid = @p2",
                    DB.NewDBParameter("@p2", dt3.Rows[0]["ticketid"]),
                    DB.NewDBParameter("@p3", id),
                    DB.NewDBParameter("@p4", tsubject)
                    );

                //update cache objects
                JsHelpdeskCache cache = User.Current().Cache;
                // Every change to the per-user caches happens under this lock. The editing user's
                // notification for the ticket is dropped, and for description edits the cached
                // subject of every web user's notification and unassigned entry is replaced by the
                // HTML-encoded new subject.
                lock (User.Current().Cache_lock)
                {
                    cache.RemoveNotificationByTicketid((int)dt3.Rows[0]["ticketid"]);
                    if (b)
                        foreach (KeyValuePair<string, WebUser> user in (Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))
                        {
                            Notification note = user.Value.Cache.GetNotificationByTicketid((int)dt3.Rows[0]["ticketid"]);
                            if (null != note)
                                note.Subject = HttpUtility.HtmlEncode(tsubject);
                            if (user.Value.Cache.Unassigned.ContainsKey((int)dt3.Rows[0]["ticketid"]))
                                user.Value.Cache.Unassigned[(int)dt3.Rows[0]["ticketid"]].Subject = HttpUtility.HtmlEncode(tsubject);
                        }
                }
                if (!b)
                {
                    // This takes the newest history row with type 22 for this note, and its author
                    // and date feed the "Last Edit By" line shown under the note.
                    DataTable dt4 = DB.ExecuteDataset("SELECT TOP 1 htblusers.name, htblhistory.date\r\n                                                                        FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid \r\n                                                                        WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 \r\n                                                                        ORDER BY htblhistory.date desc",
                        DB.NewDBParameter("@p1", nid));
                    string editby = "";
                    if (dt4.Rows.Count > 0)
                    {
                        string uname = HttpUtility.HtmlEncode((string)dt4.Rows[0]["name"]);
                        DateTime date = (DateTime)dt4.Rows[0]["date"];
                        // The user name is HTML-encoded, and the date follows the current user's
                        // date-time format.
                        editby = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + uname + " " + Tr.Do("on") + " " + date.ToString(User.Current().DateFormatTime) + "</div>";
                    }
                    // The display HTML is filtered and sanitized before it is returned as the
                    // single added row.
                    js.AddedRows.Add(new string[] { Vereyon.Web.HtmlSanitizer.SanitizeHtml(Filter(nt)) + editby});
                }
                else
                {
                    js.AddedRows.Add(new string[] { Vereyon.Web.HtmlSanitizer.SanitizeHtml(Filter(nt)) });
                    // For description edits the reply carries no edit footer, and
                    // GetTicketDescription is then called with the ticket id.
                    GetTicketDescription(int.Parse(dt3.Rows[0]["ticketid"].ToString()), true);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and its message returned. Rows already written before the
                // failure are not rolled back.
                ErrorLogging.LogToFile(ex);
                js.Error = true;
                js.Emsg = ex.Message;
            }

            // The JSON is written whether or not an error occurred.
            pg.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Reads the ticket id from "tid", clears the spam flag, moves the ticket to state 2, and
        /// records a FalseAlert history entry credited to the current agent.
        /// </summary>
        internal static void MarkNotSpam()
        {
            var pg = (Page)HttpContext.Current.Handler;
            var ctx = HttpContext.Current;
            var js = new JsReturnObject();
            try
            {
                int ticketid = int.Parse(ctx.Request["tid"]);
                // The state change is written first, so the snapshot below already reads state 2
                // for the history row.
                DB.ExecuteNonQuery("UPDATE htblticket SET spam = 0, ticketstateid = 2, updated = GETDATE() WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));

                // The inner join with the ticket team means a ticket with no team row makes
                // Rows[0] throw after the spam flag was already cleared.
                DataTable dt3 = DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, \r\n                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                    DB.NewDBParameter("@p1", ticketid));

                int id = 0;
                DB.ExecuteInsert("INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)",
                    out id,
                    DB.NewDBParameter("@p1", User.Current().UserID),
                    DB.NewDBParameter("@p2", ticketid),
                    DB.NewDBParameter("@p3", (int)HistoryType.FalseAlert),
                    DB.NewDBParameter("@p4", dt3.Rows[0]["ticketstateid"]),
                    DB.NewDBParameter("@p5", dt3.Rows[0]["tickettypeid"]),
                    DB.NewDBParameter("@p6", dt3.Rows[0]["priority"]),
                    DB.NewDBParameter("@p7", dt3.Rows[0]["teamid"]),
                    DB.NewDBParameter("@p8", User.Current().AgentID),
                    DB.NewDBParameter("@p9", dt3.Rows[0]["fromuserid"])
                    );

                // This points the ticket's histid at the history row just created, using the id
                // returned by ExecuteInsert.
                DB.ExecuteNonQuery("UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid", DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@p1", id));
            }
            catch (Exception ex)
            {
                // Errors are logged and returned in the JSON the same way as in EditNote.
                ErrorLogging.LogToFile(ex);
                js.Error = true;
                js.Emsg = ex.Message;
            }

            pg.Response.Write(js.GetJson());
        }
    }
}
