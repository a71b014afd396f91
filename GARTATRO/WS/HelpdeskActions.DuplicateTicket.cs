/*
 * Duplicates a helpdesk ticket and removes CC users from a ticket, each as a request handler that
 * writes a JSON result object to the current page response. DuplicateTicket reads the new ticket's
 * values from the request and parses the description HTML in several passes. Those passes turn
 * base64 images and links to existing attachments into temporary "cid:" references, held in
 * RelatedImageStream and cim. It then inserts the new ticket, its team and its note. Once the note
 * id exists it creates attachment rows, swaps the temporary cids for final ones, and records
 * history on both tickets. RemoveCcUser deletes one CC relation and logs a history entry for it.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using GARTATRO.WS.Exclude;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.IO;
using System.Linq;

namespace GARTATRO.WS
{    
    public partial class HelpdeskActions
    {

        /// <summary>
        /// Builds a copy of ticket "id" with the subject, type, state, priority, team, agent,
        /// client and description sent in the request, and copies over the chosen attachments, CC
        /// users and custom fields. On success the JSON message holds the new ticket id. Any
        /// exception, including a missing or non-numeric parameter, sets Error and the exception
        /// message instead.
        /// </summary>
        private static void DuplicateTicket()
        {
            // The handler is cast to a Page only to write the JSON response at the end.
            System.Web.UI.Page thispage = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            Exclude.JsReturnObject RVal = new JsReturnObject();
            try
            {
                // Every numeric parameter goes through int.Parse, so a missing or malformed value
                // throws and is reported through the outer catch.
                int tid = int.Parse(context.Request["id"]);
                int agentid = int.Parse(context.Request["agentforcopy"]);
                int userid = int.Parse(context.Request["clientforcopydata"]);
                int type = int.Parse(context.Request["type"]);
                int state = int.Parse(context.Request["state"]);
                int priority = int.Parse(context.Request["priority"]);
                int team = int.Parse(context.Request["team"]);
                string subject = context.Request["subject"];
                // Both comma lists are split unconditionally; an empty parameter yields a single
                // empty string, which the later loops skip.
                string[] dupattach = context.Request["dupattach"].Split(',');
                string description = context.Request["duplicatedescription"];
                // Receives each history row id in turn, which is then stored on the matching
                // ticket.
                int histid = 0;

                // Maps a temporary "cid:" key written into the description to the uid of an
                // already stored file, for images the description only links to.
                Dictionary<string, string> cim = new Dictionary<string, string>();
                string[] ccusers = context.Request["dupccusers"].Split(',');

                // Rows[0] throws if the source ticket has no team row, because of the inner join.
                // GETDATE() is read here so follow-up dates are based on database time.
                DataRow tick = DB.ExecuteDataset(@"SELECT htblticket.*, htblticketteam.teamid, GETDATE() AS datenow FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                                                    DB.NewDBParameter("@p1", tid)
                                                ).Rows[0];
                // Used by the relative-URL passes below, which read Rows[0] from it. That throws,
                // failing the request, if such a link exists and the source ticket has no note of
                // this type.
                DataTable existingnote = DB.ExecuteDataset(@"SELECT * FROM htblnotes WHERE ticketid = @p1 AND notetype = 3",
                                                    DB.NewDBParameter("@p1", tid)
                                                );
                //handle images in the description

                int indxloc = 0;
                // Scratch buffer: the passes alternate between tempdesc and description, each
                // rebuilding one string from the other.
                string tempdesc = "";
                int photoname = 0;
                Dictionary<string, byte[]> RelatedImageStream = new Dictionary<string, byte[]>();
                // First pass: finds each inline src="data:image/ attribute at or after indxloc.
                // IndexOf works on the remaining substring, so its result is relative and is made
                // absolute on the next line.
                while (indxloc < description.Length && (photoname = description.Substring(indxloc, description.Length - indxloc).IndexOf("src=\"data:image/")) > -1)
                {
                    photoname = photoname + indxloc;
                    try
                    {
                        // The 16 characters skipped are src="data:image/, so for
                        // src="data:image/png;base64,AAAA" the type is "png".
                        string typeext = description.Substring(photoname + 16, description.Substring(photoname + 16).IndexOf(';'));
                        // If no ';' closes the type before another src=" appears, the match is
                        // treated as malformed and the catch copies the text through unchanged.
                        if (typeext.Contains("src=\""))
                        {
                            throw new Exception("Possible other image tag");
                        }

                        // Offset 15 is the '/' after "image", so this finds the attribute's
                        // closing quote; imgend is the end of the tag, used to find an alt
                        // attribute inside it.
                        int imageend = description.Substring(photoname + 15).IndexOf('"') + photoname + 15;
                        int imgend = description.Substring(photoname + 15).IndexOf(">") + photoname + 15;

                        // LastIndexOf over everything up to the tag's end takes the nearest
                        // preceding alt=", which may belong to an earlier tag if this one has
                        // none.
                        int altimg = description.Substring(0, imgend).LastIndexOf("alt=\"");
                        // The alt text becomes the image name. Without one, a GUID name with the
                        // MIME subtype as extension is used, with jpeg mapped to jpg.
                        string imagename = (altimg == -1 ? "" : description.Substring(altimg + 5, description.Substring(altimg + 5).IndexOf('"')));
                        if (imagename == "")
                        {
                            imagename = Guid.NewGuid().ToString() + "." + (typeext == "jpeg" ? "jpg" : typeext);
                        }
                        imagename = imagename.Replace(" ", "");
                        // Two random 8-hex-character halves form the part after '@', e.g.
                        // "ab12cd34.ef56ab78", making each key unique even for repeated names.
                        string newname = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                        // The base64 payload starts 8 characters after the first ';' (skipping
                        // ";base64,") and runs up to the closing quote. Invalid base64 or a
                        // duplicate key throws into the catch below.
                        RelatedImageStream.Add("cid:" + imagename + "@" + newname,
                                                Convert.FromBase64String(description.Substring(description.Substring(photoname).IndexOf(';') + photoname + 8,
                                                                                   imageend - (description.Substring(photoname).IndexOf(';') + photoname + 8))));
                        // Keeps the text up to and including src=" and then writes the temporary
                        // cid plus a closing quote. Scanning resumes just after the original
                        // closing quote.
                        tempdesc += description.Substring(indxloc, photoname + 5 - indxloc)
                                    + "cid:" + imagename + "@" + newname + "\"";
                        indxloc = imageend + 1;
                    }
                    catch
                    {
                        // On any failure the matched prefix is copied as-is and scanning moves
                        // past it, so the loop cannot stop on the same match.
                        tempdesc += description.Substring(indxloc, photoname + 16 - indxloc);
                        indxloc = photoname + 16;
                    }
                }
                // Appends whatever follows the last match; the result moves into tempdesc and
                // description is cleared for the next pass.
                tempdesc += (indxloc < description.Length ? description.Substring(indxloc, description.Length - indxloc) : "");
                description = "";
                // Second pass: absolute links of the form
                // this-site/helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=… are
                // replaced by temporary cids that point to the stored file uid.
                indxloc = 0;
                //handle images from this website out of the description
                while (indxloc < tempdesc.Length && (photoname = tempdesc.Substring(indxloc, tempdesc.Length - indxloc).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=")) > -1)
                {
                    photoname = photoname + indxloc;
                    int imageend = tempdesc.Substring(photoname + 15).IndexOf('"') + photoname + 15;
                    int imgend = tempdesc.Substring(photoname + 15).IndexOf(">") + photoname + 15;

                    int altimg = tempdesc.Substring(0, imgend).LastIndexOf("alt=\"");
                    string imagename = (altimg == -1 ? "" : tempdesc.Substring(altimg + 5, tempdesc.Substring(altimg + 5).IndexOf('"')));
                    imagename = imagename.Replace(" ", "");
                    string newname = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                    // The uid begins right after src=" plus the full URL prefix.
                    int fileuidstart = photoname + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=").Length + 5;
                    // The uid is taken to end at the first '&' found at least 15 characters past
                    // its start.
                    int fileuidend = tempdesc.Substring(fileuidstart + 15).IndexOf('&') + fileuidstart + 15;
                    //add to images to both htblfiles and Related images
                    cim.Add("cid:" + imagename + "@" + newname, tempdesc.Substring(fileuidstart, fileuidend - fileuidstart));
                    // The link is rewritten the same way as inline images, and its uid is recorded
                    // in cim for the attachment step below.
                    description += tempdesc.Substring(indxloc, photoname + 5 - indxloc)
                                    + "cid:" + imagename + "@" + newname + "\"";
                    indxloc = imageend + 1;
                }
                description += (indxloc < tempdesc.Length ? tempdesc.Substring(indxloc, tempdesc.Length - indxloc) : "");
                //for aspx, that transform & and other characters weird
                tempdesc = "";
                // Third pass: the same absolute links as above but with the ampersand HTML-encoded
                // as &amp;, as the page may send it.
                indxloc = 0;
                photoname = 0;
                int nrofchangeaspx = 0;
                //handle images from this website out of the description
                while (indxloc < description.Length && (photoname = description.Substring(indxloc, description.Length - indxloc).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=")) > -1)
                {
                    nrofchangeaspx++;
                    photoname = photoname + indxloc;
                    int imageend = description.Substring(photoname + 15).IndexOf('"') + photoname + 15;
                    int imgend = description.Substring(photoname + 15).IndexOf(">") + photoname + 15;

                    int altimg = description.Substring(0, imgend).LastIndexOf("alt=\"");
                    string imagename = (altimg == -1 ? "" : description.Substring(altimg + 5, description.Substring(altimg + 5).IndexOf('"')));
                    imagename = imagename.Replace(" ", "");
                    string newname = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                    // The prefix length here includes "&amp;", so the uid offset differs from the
                    // previous pass by four characters.
                    int fileuidstart = photoname + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=").Length + 5;
                    int fileuidend = description.Substring(fileuidstart + 15).IndexOf('&') + fileuidstart + 15;
                    //add to images to both htblfiles and Related images
                    cim.Add("cid:" + imagename + "@" + newname, description.Substring(fileuidstart, fileuidend - fileuidstart));
                    tempdesc += description.Substring(indxloc, photoname + 5 - indxloc)
                                    + "cid:" + imagename + "@" + newname + "\"";
                    indxloc = imageend + 1;
                }
                tempdesc += (indxloc < description.Length ? description.Substring(indxloc, description.Length - indxloc) : "");
                // Fourth pass: relative links
                // (HelpdeskActions.aspx?action=getattachement&amp;fileuid=…) that refer to
                // attachments of the source ticket's existing note.
                description = tempdesc;
                tempdesc = "";
                indxloc = 0;
                while (indxloc < description.Length && (photoname = description.Substring(indxloc, description.Length - indxloc).IndexOf("src=\"HelpdeskActions.aspx?action=getattachement&amp;fileuid=")) > -1)
                {
                    photoname = photoname + indxloc;

                    // 5 skips src=" and 55 is the length of
                    // HelpdeskActions.aspx?action=getattachement&amp;fileuid=, so urlstart is the
                    // first uid character.
                    int urlstart = photoname + 5 + 55;
                    //get old fileid
                    int imageend = description.Substring(urlstart + 15).IndexOf('"') + urlstart + 15;
                    int fileuidend = description.Substring(urlstart + 15).IndexOf('&') + urlstart + 15;

                    // Looks up the content id the file had on the source note; if none is found
                    // the link becomes just "cid:".
                    DataTable fileuidtable = DB.ExecuteDataset(@"SELECT htblattachements.contentid FROM htblattachements INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblattachements.noteid = @p2",
                                                                 DB.NewDBParameter("@p1", description.Substring(urlstart, fileuidend - urlstart)),
                                                                 DB.NewDBParameter("@p2", existingnote.Rows[0]["noteid"]));

                    //link images from old note to new note
                    tempdesc += description.Substring(indxloc, photoname + 5 - indxloc)
                                    + "cid:" + (fileuidtable.Rows.Count > 0 ? fileuidtable.Rows[0]["contentid"].ToString() : "")
                                    + "\"";

                    // Several links to the same file share one cim entry; without this check the
                    // second Add would throw a duplicate-key exception.
                    if (!cim.ContainsKey("cid:" + (fileuidtable.Rows.Count > 0 ? fileuidtable.Rows[0]["contentid"].ToString() : "")))
                    {
                        cim.Add("cid:" + (fileuidtable.Rows.Count > 0 ? fileuidtable.Rows[0]["contentid"].ToString() : ""), description.Substring(urlstart, fileuidend - urlstart));
                    }
                    indxloc = imageend + 1;
                }

                tempdesc += (indxloc < description.Length ? description.Substring(indxloc, description.Length - indxloc) : "");
                description = "";
                indxloc = 0;
                while (indxloc < tempdesc.Length && (photoname = tempdesc.Substring(indxloc, tempdesc.Length - indxloc).IndexOf("src=\"HelpdeskActions.aspx?action=getattachement&fileuid=")) > -1)
                {
                    photoname = photoname + indxloc;

                    // Fifth pass: the same relative link with a plain '&', whose prefix is 51
                    // characters long.
                    int urlstart = photoname + 5 + 51;
                    //get old fileid
                    int imageend = tempdesc.Substring(urlstart + 15).IndexOf('"') + urlstart + 15;
                    int fileuidend = tempdesc.Substring(urlstart + 15).IndexOf('&') + urlstart + 15;

                    DataTable fileuidtable = DB.ExecuteDataset(@"SELECT htblattachements.contentid FROM htblattachements INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblattachements.noteid = @p2",
                                                                DB.NewDBParameter("@p1", tempdesc.Substring(urlstart, fileuidend - urlstart)),
                                                                DB.NewDBParameter("@p2", existingnote.Rows[0]["noteid"]));

                    //link images from old note to new note
                    description += tempdesc.Substring(indxloc, photoname + 5 - indxloc)
                                    + "cid:" + (fileuidtable.Rows.Count > 0 ? fileuidtable.Rows[0]["contentid"].ToString() : "")
                                    + "\"";

                    if (!cim.ContainsKey("cid:" + (fileuidtable.Rows.Count > 0 ? fileuidtable.Rows[0]["contentid"].ToString() : "")))
                    {
                        cim.Add("cid:" + (fileuidtable.Rows.Count > 0 ? fileuidtable.Rows[0]["contentid"].ToString() : ""), tempdesc.Substring(urlstart, fileuidend - urlstart));
                    }
                    indxloc = imageend + 1;
                }
                description += (indxloc < tempdesc.Length ? tempdesc.Substring(indxloc, tempdesc.Length - indxloc) : "");

                //sanitize
                description = Vereyon.Web.HtmlSanitizer.SanitizeHtml(description);
                // The description is sanitized before it is first stored; the temporary cids are
                // still in it at this point.
                int newticket;
                // The new ticket takes the request's subject, priority, state, client, agent and
                // type. Deadline, source, account, reply address and the other listed fields come
                // from the source row. duplicateid links it back to tid, and an agentid of 0 is
                // stored as NULL.
                DB.ExecuteInsert(@"INSERT INTO htblticket ([subject],[priority],[ticketstateid],[fromuserid],[agentid],[tickettypeid],[deadline],[sourceid],[updated],[accountid],[replyaddress],
                                    [extradata],[clientconcerning],[assetid],[agentinitiated],[alias],[autoclose],
                                    [duplicateid], [userid_lastnote]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,GETDATE(),@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p23,@p24)",
                                    out newticket,
                                    DB.NewDBParameter("@p1", subject), DB.NewDBParameter("@p2", priority), DB.NewDBParameter("@p3", state),
                                    DB.NewDBParameter("@p4", userid), DB.NewDBParameter("@p5", agentid == 0 ? DBNull.Value : (object)agentid), DB.NewDBParameter("@p6", type),
                                    DB.NewDBParameter("@p7", tick["deadline"]), DB.NewDBParameter("@p8", tick["sourceid"]), DB.NewDBParameter("@p10", tick["accountid"]),
                                    DB.NewDBParameter("@p11", tick["replyaddress"]), DB.NewDBParameter("@p12", tick["extradata"]), DB.NewDBParameter("@p13", tick["clientconcerning"]),
                                    DB.NewDBParameter("@p14", tick["assetid"]), DB.NewDBParameter("@p15", tick["agentinitiated"]), DB.NewDBParameter("@p16", tick["alias"]),
                                    DB.NewDBParameter("@p17", tick["autoclose"]), DB.NewDBParameter("@p23", tid), DB.NewDBParameter("@p24", userid) //kopie id + user in originele = user duplicate
                                    );
                // No follow-up flag when followuptype is absent or "-3". With "-1" the flag date
                // is 1 January 1900. With "-2" it is custfol days ahead, 7 if custfol is empty.
                // Any other value is used as the day count.
                if (context.Request["followuptype"] != null && context.Request["followuptype"] != "-3")
                {
                    int followuptype = int.Parse(context.Request["followuptype"]);
                    // Example: datenow of a day at 14:20 with followuptype 3 gives three days
                    // later at 14:20, which the next line cuts to midnight.
                    DateTime dte = followuptype != -1 ? ((DateTime)tick["datenow"]).AddDays(followuptype == -2 ? int.Parse(context.Request["custfol"] == "" ? "7" : context.Request["custfol"]) : followuptype) : new DateTime(1900, 1, 1);
                    dte = new DateTime(dte.Year, dte.Month, dte.Day, 0, 0, 0);
                    DB.ExecuteNonQuery("UPDATE htblticket SET flagged = 1, flaggeddate = @p1 WHERE ticketid = @p2",
                                        DB.NewDBParameter("@p1", dte), DB.NewDBParameter("@p2", newticket));
                }
                // The new ticket is tied to the requested team; the source ticket's team is used
                // only for its history entry.
                DB.ExecuteNonQuery("INSERT htblticketteam (ticketid, teamid) VALUES (@p1, @p2)", DB.NewDBParameter("@p1", newticket), DB.NewDBParameter("@p2", team));
                string newemailmessageid = GetNewEmailMessageID();
                int newnoteid;
                // The note is inserted first because attachment rows need its id. Its text is
                // rewritten once the final content ids are known.
                DB.ExecuteInsert(@"INSERT htblnotes ([ticketid],[userid],[note],[notetype],[servicechange],[emailmessageid]) VALUES (@p1,@p2,@p4,@p5,@p7,@emailmessageid)",
                                    out newnoteid,
                                    DB.NewDBParameter("@p1", newticket), DB.NewDBParameter("@p2", userid),
                                    DB.NewDBParameter("@p4", description), DB.NewDBParameter("@p5", 3), DB.NewDBParameter("@p7", 1), DB.NewDBParameter("@emailmessageid", newemailmessageid)
                                    );
                //handle dragged images
                string attachmentfolder = (context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace(@"\\", @"\");
                // Maps the application root to its helpdesk\files folder, collapses doubled
                // backslashes and creates the folder if needed.
                if (!Directory.Exists(attachmentfolder))
                {
                    Directory.CreateDirectory(attachmentfolder);
                }
                if (attachmentfolder[attachmentfolder.Length - 1] != '\\')
                {
                    attachmentfolder = attachmentfolder + @"\";
                }
                // Collects temporary cid → final cid pairs from both attachment steps, applied to
                // the description afterwards.
                Dictionary<string, string> replaced = new Dictionary<string, string>();
#region add new embedded itemns to files folder and both files tables
                if (RelatedImageStream.Count > 0)
                {

                    foreach (KeyValuePair<string, byte[]> pair in RelatedImageStream)
                    {
                        // A new SHA1 instance per image, released in the finally block even when a
                        // step throws.
                        SHA1 sha = new SHA1CryptoServiceProvider();
                        try
                        {
                            using (MemoryStream stream3 = new MemoryStream(pair.Value))
                            {
                                Image image = Image.FromStream(stream3);
                                // Image.FromStream has read the stream, so it is rewound before
                                // hashing the same bytes. Bytes that are not a decodable image
                                // throw here and end the whole request through the outer catch.
                                stream3.Position = 0;
                                StringBuilder Sb = new StringBuilder();
                                foreach (Byte b in sha.ComputeHash(stream3))
                                {
                                    Sb.Append(b.ToString("x2").ToLower());
                                }
                                string hash = Sb.ToString();

                                // Files are deduplicated by the lowercase hex SHA1 of their bytes;
                                // a match reuses its uid and file row.
                                DataTable TBlm = DB.ExecuteDataset(@"SELECT fileid, uid from htblfiles WHERE bithash=@bithash",
                                                                    DB.NewDBParameter("@bithash", hash)
                                                                    );

                                string viduid = Guid.NewGuid().ToString();

                                string fname = attachmentfolder;
                                bool dorepl = true;
                                // An existing file row whose file is still on disk is not written
                                // again. One whose file is missing is re-saved and its uploaded
                                // time refreshed.
                                if (TBlm.Rows.Count != 0)
                                {
                                    viduid = TBlm.Rows[0]["uid"].ToString();

                                    if (File.Exists(fname + viduid))
                                    {
                                        dorepl = false;
                                    }
                                }
                                string previewimagename = pair.Key.Substring(4, pair.Key.LastIndexOf("@") - 4);
                                if (dorepl)
                                {
                                    // The image is re-encoded by Image.Save to the uid path with
                                    // no extension, so the stored bytes can differ from the hashed
                                    // ones.
                                    image.Save(fname + viduid);
                                    if (TBlm.Rows.Count > 0)
                                    {
                                        DB.ExecuteNonQuery(@"UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", DB.NewDBParameter("@p1", TBlm.Rows[0]["fileid"]));
                                    }
                                }

                                int FileID;
                                // Only an unmatched hash creates a new file row; its identity
                                // becomes FileID.
                                if (TBlm.Rows.Count == 0)
                                {
                                    DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())",
                                                        out FileID,
                                                        DB.NewDBParameter("@uid", viduid), DB.NewDBParameter("@bithash", hash));

                                }
                                else
                                {
                                    FileID = int.Parse(TBlm.Rows[0]["fileid"].ToString());
                                }
                                try
                                {
                                    DB.ExecuteDataset("INSERT INTO htblattachements(noteid,fileid,contentid,mediatype,filename) VALUES(@noteid,@fileid,@contentid,@mediatype,@filename)",
                                        DB.NewDBParameter("@noteid", newnoteid),
                                        DB.NewDBParameter("@fileid", FileID),
                                        DB.NewDBParameter("@contentid", FileID + "." + FileID + pair.Key.Substring(4 + previewimagename.Length)),
                                        DB.NewDBParameter("@mediatype", General.GetImageContentType(image)),
                                        DB.NewDBParameter("@filename", (previewimagename.Length > 256 ? previewimagename.Substring(0, 256) : previewimagename))
                                        );
                                    // Only recorded when the attachment insert succeeds, so a
                                    // failed image keeps its temporary cid in the note.
                                    replaced.Add(pair.Key, "cid:" + FileID + "." + FileID + pair.Key.Substring(4 + previewimagename.Length));
                                }
                                catch (Exception ex)
                                {
                                    // A failed attachment insert is logged and the loop continues
                                    // with the next image.
                                    ErrorLogging.LogToFile(ex, "Duplicate ticket: dragged image");
                                }
                            }
                        }
                        finally
                        {
                            sha.Dispose();
                        }


                    }
                }
#endregion

#region replace previous action previous 
                // Links to existing files become attachment rows of the new note, reusing the
                // stored file row.
                foreach (KeyValuePair<string, string> pair in cim)
                {
                    // Keys built in the absolute-URL passes always contain '@'. Content-id keys
                    // from the relative-URL passes are handled here only if the stored content id
                    // has one.
                    if (pair.Key.Contains('@'))
                    {
                        // Media type and file name are taken from the first attachment row found
                        // for that uid.
                        DataTable existingfile = DB.ExecuteDataset(@"SELECT TOP 1 htblfiles.fileid, htblattachements.mediatype, htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid
                                                                    WHERE htblfiles.uid = @p1", DB.NewDBParameter("@p1", pair.Value));
                        // When the uid matches no file, Rows[0] throws and the error is logged;
                        // that image keeps its temporary cid.
                        try
                        {
                            DB.ExecuteDataset(@"INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)", DB.NewDBParameter("@noteid", newnoteid),
                            DB.NewDBParameter("@fileid", existingfile.Rows[0]["fileid"]),
                            DB.NewDBParameter("@contentid", existingfile.Rows[0]["fileid"] + "." + existingfile.Rows[0]["fileid"] + pair.Key.Substring(4 + pair.Key.Substring(4, pair.Key.IndexOf("@") - 4).Length)),
                            DB.NewDBParameter("@mediatype", existingfile.Rows[0]["mediatype"]),
                            DB.NewDBParameter("@filename", existingfile.Rows[0]["filename"]));

                            // Same content id scheme as for new images: fileid, '.', fileid, then
                            // the key's text from its first '@'.
                            replaced.Add(pair.Key, "cid:" + existingfile.Rows[0]["fileid"] + "." + existingfile.Rows[0]["fileid"] + pair.Key.Substring(4 + pair.Key.Substring(4, pair.Key.IndexOf("@") - 4).Length));
                        }
                        catch (Exception ex)
                        {
                            ErrorLogging.LogToFile(ex, "Duplicate ticket: image from other note");
                        }
                    }
                }
#endregion
                // Each temporary cid in the description is replaced by its final one before the
                // note is stored again.
                foreach (KeyValuePair<string, string> pair in replaced)
                {
                    description = description.Replace(pair.Key, pair.Value);
                }
                // Sanitized a second time because the text changed after the first pass.
                DB.ExecuteNonQuery("UPDATE htblnotes SET note = @note WHERE noteid = @noteid",
                                    DB.NewDBParameter("@noteid", newnoteid), DB.NewDBParameter("@note", Vereyon.Web.HtmlSanitizer.SanitizeHtml(description))
                                    );

                // Each non-empty entry is an attachment id whose row is copied onto the new note,
                // keeping the file, media type, content id and file name.
                foreach (string uid in dupattach)
                {
                    if (uid != "")
                    {
                        //support old images if not 64, get them based by ID from former note
                        try
                        {
                            // Each copy runs in its own try, so one failing id is logged without
                            // stopping the rest.
                            DB.ExecuteNonQuery(@"INSERT htblattachements ([noteid],[fileid],[mediatype],[contentid],[filename]) SELECT " + newnoteid + @", fileid, mediatype, contentid, filename FROM htblattachements WHERE attachmentid = @p1",
                            DB.NewDBParameter("@p1", uid));
                        }
                        catch (Exception ex)
                        {
                            ErrorLogging.LogToFile(ex, "Duplicate ticket: dupattach");
                        }
                    }
                }

                // Each non-empty entry is added to the new ticket as a user relation of type 1.
                // These inserts are not in their own try, so one failure aborts the request.
                foreach (string user in ccusers)
                {
                    if (user != "")
                    {
                        DB.ExecuteNonQuery(@"INSERT htblticketuserrelation (ticketid, userid, type) VALUES(@ticketid, @userid, 1)",
                        DB.NewDBParameter("@ticketid", newticket),
                        DB.NewDBParameter("@userid", user));
                    }
                }

                // Custom field values are copied from the source ticket in one INSERT … SELECT,
                // keyed to the new ticket id.
                DB.ExecuteNonQuery(@"INSERT htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) SELECT " + newticket + @" AS ticketid, fieldid, data, tickettypefieldid FROM htblticketcustomfield WHERE ticketid = @tid",
                    DB.NewDBParameter("@tid", tid));

                // History on the source ticket records the duplication: action holds the new
                // ticket id, userid2 the client, and the state, type, priority, team and agent are
                // the source's current ones.
                DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, action, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)",
                                    out histid,
                                    DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", tid),
                                    DB.NewDBParameter("@p3", 38), DB.NewDBParameter("@p4", tick["ticketstateid"]),
                                    DB.NewDBParameter("@p5", tick["tickettypeid"]), DB.NewDBParameter("@p6", tick["priority"]), DB.NewDBParameter("@p7", tick["teamid"]), DB.NewDBParameter("@p8", tick["agentid"]),
                                    DB.NewDBParameter("@p9", newticket), DB.NewDBParameter("@p10", userid));

                // The source ticket's histid points at the entry just added and its updated time
                // is refreshed.
                DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                    DB.NewDBParameter("@tid", tid), DB.NewDBParameter("@p1", histid));

                // Matching history on the new ticket: action holds the source id and the values
                // are the requested ones, again with agent 0 stored as NULL.
                DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, action, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1)",
                                    out histid,
                                    DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", newticket),
                                    DB.NewDBParameter("@p3", 39), DB.NewDBParameter("@p4", state),
                                    DB.NewDBParameter("@p5", type), DB.NewDBParameter("@p6", priority), DB.NewDBParameter("@p7", team), DB.NewDBParameter("@p8", agentid == 0 ? DBNull.Value : (object)agentid),
                                    DB.NewDBParameter("@p9", tid), DB.NewDBParameter("@p10", userid));


                DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                    DB.NewDBParameter("@tid", newticket), DB.NewDBParameter("@p1", histid));
                // The new ticket id is returned as the message on success.
                RVal.Emsg = newticket.ToString(); //result
            }
            catch (Exception ex)
            {
                // Any failure, including a Rows[0] lookup with no rows, is reported with the
                // exception text and logged.
                RVal.Error = true;
                RVal.Emsg = ex.Message;
                ErrorLogging.LogToFile(ex, "");
            }


            // The JSON is written both on success and on error.
            thispage.Response.Write(RVal.GetJson());
        }

        /// <summary>
        /// Removes user "uid" from ticket "tid"'s user relations and records the removal in the
        /// ticket's history, returning JSON with Error set on failure.
        /// </summary>
        private static void RemoveCcUser()
        {
            System.Web.UI.Page thispage = (System.Web.UI.Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            Exclude.JsReturnObject RVal = new JsReturnObject();
            try
            {
                // Both ids go through int.Parse, so missing or non-numeric values throw into the
                // catch.
                int tid = int.Parse(context.Request["tid"]);
                int uid = int.Parse(context.Request["uid"]);
                int histid = 0;

                // The delete runs first and does not check the relation type, so a missing ticket
                // in the next lookup fails only after the row is gone.
                DB.ExecuteNonQuery(@"DELETE FROM htblticketuserrelation WHERE ticketid = @tid AND userid = @uid",
                                    DB.NewDBParameter("@tid", tid), DB.NewDBParameter("@uid", uid));

                // Rows[0] throws if the ticket has no team row because of the inner join.
                DataRow tick = DB.ExecuteDataset(@"SELECT htblticket.*, htblticketteam.teamid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1",
                                                    DB.NewDBParameter("@p1", tid)
                                                ).Rows[0];

                // The history entry records the ticket's current state, type, priority, team and
                // agent, with the removed user in userid2.
                DB.ExecuteInsert(@"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)",
                                    out histid,
                                    DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", tid),
                                    DB.NewDBParameter("@p3", 40), DB.NewDBParameter("@p4", tick["ticketstateid"]),
                                    DB.NewDBParameter("@p5", tick["tickettypeid"]), DB.NewDBParameter("@p6", tick["priority"]), DB.NewDBParameter("@p7", tick["teamid"]), DB.NewDBParameter("@p8", tick["agentid"]),
                                    DB.NewDBParameter("@p9", uid));

                // The ticket's histid is pointed at the new entry and its updated time refreshed.
                DB.ExecuteNonQuery(@"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid",
                    DB.NewDBParameter("@tid", tid), DB.NewDBParameter("@p1", histid));
            }
            catch (Exception ex)
            {
                // Errors are logged and reported; the JSON is written either way.
                ErrorLogging.LogToFile(ex, "");
                RVal.Error = true;
                RVal.Emsg = ex.Message;
            }

            thispage.Response.Write(RVal.GetJson());
        }
    }
}
