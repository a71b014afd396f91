/*
 * Creates a helpdesk ticket from a posted form and answers with a JSON object whose message is
 * either the new ticket id or an error text. newticket reads the request and the cached setup row,
 * rewrites images embedded in the note HTML into temporary cid references, then inserts the ticket
 * and its note, links a team and assets, assigns an agent and writes history. It then stores files
 * deduplicated by SHA-1 hash, rewrites the stored note with the final cid values, and adds custom
 * fields, subscribers and CC users. Most errors raised after the ticket row exists delete it
 * again. GetTemplateFilePath resolves template file names inside one folder.
 */
using GARTATRO.Controllers;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        #region New Ticket

        /// <summary>
        /// Runs as a static handler on the current HTTP request. All input comes from
        /// HttpContext.Current.Request and the Application cache, and the only output is the JSON
        /// written to the response at the end. The statements run in a fixed order because later
        /// steps read ids produced by earlier inserts: the ticket id, then the note id, then the
        /// file ids.
        /// </summary>
        private static void newticket()
        {
            // The current handler is cast to Page; it is used only at the very end, to write the
            // JSON result to its response.
            Page Page = (Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            // Result object serialized to JSON at the end; Emsg carries either the new ticket id
            // or the error text, and Error marks failures.
            var ev = new Exclude.JsReturnObject();

            // Stays 0 until the ticket insert succeeds. The catch blocks test it to decide whether
            // a ticket row must be deleted, so errors raised before the insert leave the database
            // untouched.
            int ticketid = 0;
            // Agent chosen for the ticket, either from the form or by auto-assignment; 0 means
            // unassigned, and that choice selects which creation history row is written further
            // down.
            int agentToAssign = 0;

            try
            {
                // A non-empty error field sent by the client aborts at once through the generic
                // catch, which returns that text as the message; ticketid is still 0, so nothing
                // is deleted.
                if (!string.IsNullOrEmpty(context.Request["error"]))
                    throw new Exceptions.CustomException(context.Request["error"]);

                #region Get the Form Data

                // Get ticket type id
                int tickettypeid = 0;
                // TryParse leaves 0 when ttype is missing or not a number, which triggers the two
                // fallbacks below: first the setup's default ticket type, then the first key of
                // the cached ticket types.
                int.TryParse(context.Request["ttype"], out tickettypeid);

                // If the querystring did not contain a ticket type
                // Get the default setup ticket type id from the helpdesk cache
                if (tickettypeid == 0)
                    int.TryParse(((DataTable)context.Application["hdsetup"]).Rows[0]["defaulttickettype"].ToString(), out tickettypeid);

                // Fall back to the first cached ticket type
                if (tickettypeid == 0)
                    tickettypeid = TicketTypeController.GetCachedTicketTypes().Keys.First();

                // Set agent settings for the ticket type
                var hasAgentFunctions = TicketTypeController.GetClonedCachedTicketTypes()[tickettypeid].Extraticketoptions == 1 ||
                    (TicketTypeController.GetClonedCachedTicketTypes()[tickettypeid].Extraticketoptions == 2 && User.Current().IsAgent());
                // Agent functions are on when the type's Extraticketoptions is 1, or when it is 2
                // and the current user is an agent; any other value turns them off. They gate the
                // agent-only form fields read below: agent initiation, personal flag, source,
                // client concerning, assets, assignment and subscribers. Addccusers enables the CC
                // field even when agent functions are off.
                var addCCvisibleToClient = TicketTypeController.GetClonedCachedTicketTypes()[tickettypeid].Addccusers;

                // The customfields field must be posted: its pipe-separated field ids drive the
                // custom field inserts after the note is saved, and empty entries, such as the one
                // after a trailing pipe, are skipped there. A missing field throws here, before
                // any insert.
                var customFields = (context.Request["customfields"]).Split("|".ToCharArray());
                // A ticked checkbox posts "on"; anything else, or no agent functions, yields 0. A
                // value of 1 makes the ticket start in state 4 and keeps it there after
                // assignment, as the agent-initiation regions further down show.
                var agentInitiation = hasAgentFunctions ? (context.Request["agentinit"] == null ? 0 : (context.Request["agentinit"] == "on" ? 1 : 0)) : 0;
                // CC user ids are comma separated. When neither agent functions nor CC visibility
                // apply, the form value is ignored and an empty array is used, so no CC rows are
                // written.
                var ccClients = (!hasAgentFunctions && !addCCvisibleToClient) ? new string[0] : (context.Request["ccclients"]).Split(",".ToCharArray());

                // Same checkbox rule as agentinit; the result is stored in the ispersonal column
                // of the new ticket.
                var variable = (hasAgentFunctions ? (context.Request["setpersonal"] == null ? 0 : (context.Request["setpersonal"] == "on" ? 1 : 0)) : 0);

                // Initialdescription controls the note: 3 discards the posted description, 1
                // requires a non-empty one (checked below), and other values accept whatever is
                // posted.
                var initdescr = TicketTypeController.GetClonedCachedTicketTypes()[tickettypeid].Initialdescription;

                var subject = context.Request["tsubject"];
                // When the description is used, tdescription must be posted, because it is trimmed
                // here without a null check.
                var note = (initdescr == 3) ? "" : context.Request["tdescription"].Trim();

                // The setup column is unboxed straight to int, so it has to be stored as an
                // integer; this source is used whenever the form may not choose one.
                int sourceid = (int)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["defaultsourceid"];
                #endregion

                #region Prepare the Save Path for Attachments

                // Prepare the File Exchange Path for uploaded attachments
                string folderPath = (context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");

                // Create the directory if it does not exist
                if (!Directory.Exists(folderPath))
                {
                    // Failure to create the folder is turned into a CustomException so the client
                    // sees the reason; no ticket exists yet at this point, so nothing has to be
                    // removed.
                    try
                    {
                        Directory.CreateDirectory(folderPath);
                    }
                    catch (Exception ex)
                    {
                        throw new Exceptions.CustomException("Error creating attachments directory. <br/>" + ex.Message);
                    }
                }
                // Append the folder divider if needed
                if (folderPath[folderPath.Length - 1] != '\\')
                {
                    // Disk file names are later appended directly to folderPath, so it must end in
                    // a separator.
                    folderPath += @"\";
                }

                #endregion

                // A ticket needs a non-blank subject. If the ticket type's initial-description
                // setting is 1, it also needs a note with some text once &nbsp; is treated as a
                // space. Otherwise an empty error message is returned and nothing is stored.
                if (subject.Trim().Length > 0)
                {
                    if (initdescr != 1 || note.Replace("&nbsp;", " ").Trim().Length > 0)
                    {
                        // First row of the cached setup table; the defaults below (priority,
                        // deadline, auto-assignment switches) are all read from it.
                        var row = ((DataTable)context.Application["hdsetup"]).Rows[0];

                        // Priority comes from the setup default when tpriority is absent, or when
                        // a non-agent creates a ticket whose type does not allow choosing the
                        // initial priority; otherwise the posted value is parsed. For example, a
                        // client posting 1 on a type with Initialpriority false still gets the
                        // default.
                        var priority = context.Request["tpriority"] == null ||
                        (!User.Current().IsAgent() && !TicketTypeController.GetClonedCachedTicketTypes()[tickettypeid].Initialpriority) ?
                        int.Parse(row["defaultpriority"].ToString()) : int.Parse(context.Request["tpriority"]);

                        // With agent functions the posted source is used, falling back to the
                        // default source id when sourceselect is absent; without them the default
                        // is forced.
                        var sourceidfinal = hasAgentFunctions ? int.Parse(context.Request["sourceselect"] ?? sourceid.ToString()) : sourceid;

                        // TryParseExact sets this to DateTime.MinValue when parsing fails, which
                        // is why the fallback below reassigns it rather than relying on this
                        // initial value.
                        var deadlineDate = DateTime.Now;

                        // The posted deadline must match the user's date format followed by a
                        // space and 24-hour time, parsed with the invariant culture. If it is
                        // missing or does not parse, the deadline becomes now plus
                        // standarddeadline minutes, e.g. 480 gives a deadline eight hours ahead.
                        if (context.Request["tdeadline"] == null || !DateTime.TryParseExact(context.Request["tdeadline"], User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out deadlineDate))
                            deadlineDate = DateTime.Now.AddMinutes(int.Parse(row["standarddeadline"].ToString()));

                        // With agent functions clientconcerning must be a posted integer, and 0
                        // means the ticket concerns the creator. The resulting id goes into both
                        // fromuserid and clientconcerning of the new row.
                        var userId = hasAgentFunctions ? int.Parse(context.Request["clientconcerning"]) : 0;

                        if (userId == 0)
                            userId = int.Parse(User.Current().UserID.ToString());

                        // Semicolon-separated asset ids, accepted only with agent functions; each
                        // entry becomes an htblticketasset row after the ticket is saved.
                        var assetids = hasAgentFunctions ? (context.Request["assetsconcerning"] ?? "") : "";

                        var extradata = "";
                        // Records the client-reported IP in the ticket's extra data as HTML,
                        // followed by a line break.
                        extradata += context.Request["userip"] == "" ? "" : ("source IP: " + context.Request["userip"] + "<br/>");

                        var computerAssetID = 0; // Used as the asset of the new ticket

                        // Get the computer of the helpdesk user
                        try
                        {
                            // Looks up the asset whose domain and name match the current user's
                            // computer. Any failure, such as missing computer data or no matching
                            // row (Rows[0] then throws), is swallowed and leaves the asset id at
                            // 0.
                            string getCompAssetID = "SELECT AssetID FROM tblAssets WHERE Domain = @p1 AND AssetName = @p2";
                            var dbCompParam1 = DB.NewDBParameter("@p1", User.Current().Computer["Domain"]);
                            var dbCompParam2 = DB.NewDBParameter("@p2", User.Current().Computer["Computername"]);
                            DataTable theFoundCompAsset = DB.ExecuteDataset(getCompAssetID, dbCompParam1, dbCompParam2);
                            int.TryParse(theFoundCompAsset.Rows[0]["AssetID"].ToString(), out computerAssetID);
                        }
                        catch { }

                        #region Clean <br/> tags from notes

                        // Each of the three trailing empty-line patterns is collapsed to one <br>,
                        // checked in this order, so "Hello<br><br>" becomes "Hello<br>". The
                        // length test is strictly greater, so a note consisting of nothing but the
                        // pattern is kept unchanged.
                        note = note.Trim();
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
                        #endregion

                        #region Inline image processing
                        // replacedNote is built piece by piece: text before each match is copied,
                        // the src value is swapped for a cid reference, and the rest of the note
                        // is appended after the loop.
                        var replacedNote = "";
                        // Marks the first character of note not yet copied to replacedNote;
                        // curTagPos holds each match position, first relative to curPos and then
                        // absolute.
                        var curPos = 0;
                        int curTagPos;

                        // ----------------------------------
                        // Process the inline copy/pasted images
                        // ----------------------------------
                        // Replace all base64 image tags with a file in the attachments folder matching the content id
                        // The data will be added to a dictionary
                        Dictionary<string, byte[]> inlineImagesToReplace = new Dictionary<string, byte[]>();

                        // Each iteration searches only the text after curPos, so the loop ends
                        // when no further data:image source remains or the whole note has been
                        // consumed.
                        while (curPos < note.Length && (curTagPos = note.Substring(curPos, note.Length - curPos).IndexOf("src=\"data:image/")) > -1)
                        {
                            // IndexOf ran on the substring starting at curPos, so adding curPos
                            // turns the match into an index in note itself.
                            curTagPos += curPos;
                            try
                            {
                                // The prefix src="data:image/ is 16 characters long, so this takes
                                // the image subtype up to the next ';', e.g. "png" from
                                // src="data:image/png;base64,...". If there is no ';' at all,
                                // IndexOf returns -1 and Substring throws, which sends this match
                                // to the catch.
                                var type = note.Substring(curTagPos + 16, note.Substring(curTagPos + 16).IndexOf(';'));

                                // If the text before the ';' contains another src=", the ';'
                                // belongs to a later tag; throwing hands this match to the catch,
                                // which copies it as plain text.
                                if (type.Contains("src=\""))
                                    throw new Exception("Possible other image tag");

                                // Offset 15 is the '/' after image, so the first quote found from
                                // there is the one closing the src attribute. arrowtag is the
                                // first '>' after it, which bounds the search for an alt
                                // attribute.
                                var endtag = note.Substring(curTagPos + 15).IndexOf('"') + curTagPos + 15;
                                var arrowtag = note.Substring(curTagPos + 15).IndexOf(">") + curTagPos + 15;
                                // Takes the last alt=" appearing before that '>', whose value
                                // becomes the file name.
                                var altStartPos = note.Substring(0, arrowtag).LastIndexOf("alt=\"");

                                var filename = altStartPos == -1 ? "" : note.Substring(altStartPos + 5, note.Substring(altStartPos + 5).IndexOf('"'));
                                // Content id made of two random 8-digit hex strings joined by a
                                // dot, e.g. 1a2b3c4d.5e6f7a8b; it keeps each cid key distinct even
                                // when two images share a file name.
                                var contentid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                                if (filename == "")
                                    filename = Guid.NewGuid().ToString() + "." + (type == "jpeg" ? "jpg" : type);

                                // Spaces are removed because the file name becomes part of the cid
                                // reference written into the src attribute.
                                filename = filename.Replace(" ","");

                                inlineImagesToReplace.Add("cid:" + filename + "@" + contentid, Convert.FromBase64String(note.Substring(note.Substring(curTagPos).IndexOf(';') + curTagPos + 8, endtag - (note.Substring(curTagPos).IndexOf(';') + curTagPos + 8))));

                                // Copies everything up to and including src=" (curTagPos + 5),
                                // then writes the cid and a closing quote in place of the data
                                // URL.
                                replacedNote += note.Substring(curPos, curTagPos + 5 - curPos) + "cid:" + filename + "@" + contentid + "\"";
                                
                                // Resumes after the original closing quote, which the line above
                                // has already replaced.
                                curPos = endtag + 1;
                            }
                            catch
                            {
                                // On any failure the text through the 16-character prefix is
                                // copied unchanged and scanning resumes after it, so the loop
                                // still advances and cannot match the same tag again.
                                replacedNote += note.Substring(curPos, curTagPos + 16 - curPos);
                                curPos = curTagPos + 16;
                            }
                        }

                        // Appends whatever follows the last match; when no match was found this is
                        // the whole note.
                        replacedNote += curPos < note.Length ? note.Substring(curPos, note.Length - curPos) : "";

                        // ----------------------------------
                        // Process report/portal templates inline images
                        // ----------------------------------
                        // Check for inserted template attachments in the note and collect the images, then replace the url
                        string replacedNote2 = "";
                        // Second pass over the result of the first: template images referenced by
                        // a site-relative path are read from the templatefiles folder and queued
                        // with the pasted images, so they are stored as attachments further down.
                        curPos = 0;

                        // Replace the portal template file image paths
                        while (curPos < replacedNote.Length &&
                            (curTagPos = replacedNote.Substring(curPos, replacedNote.Length - curPos).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/templatefiles/")) > -1)
                        {
                            curTagPos += curPos;
                            // Same offsets as the first pass: from curTagPos + 15 the first quote
                            // closes the src value and the first '>' closes the tag.
                            var endtag = replacedNote.Substring(curTagPos + 15).IndexOf('"') + curTagPos + 15;
                            var arrowtag = replacedNote.Substring(curTagPos + 15).IndexOf(">") + curTagPos + 15;
                            var altStartPos = replacedNote.Substring(0, arrowtag).LastIndexOf("alt=\"");

                            var filename = altStartPos == -1 ? "" : replacedNote.Substring(altStartPos + 5, replacedNote.Substring(altStartPos + 5).IndexOf('"'));

                            filename = filename.Replace(" ", "");

                            // The src value without the src=" prefix, ending in
                            // .../helpdesk/templatefiles/ followed by the file name.
                            var path = replacedNote.Substring(curTagPos + 5, endtag - (curTagPos + 5));

                            // Without alt text the last path segment becomes the file name, e.g.
                            // logo.png.
                            if (filename == "")
                                filename = path.Split('/')[path.Split('/').Length - 1];

                            var contentid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                            try
                            {
                                // Only the last path segment is used, and GetTemplateFilePath
                                // rejects names that resolve outside the folder. A read failure or
                                // rejection is swallowed, so the note still gets the cid reference
                                // but no bytes are queued for it.
                                inlineImagesToReplace.Add("cid:" + filename + "@" + contentid, File.ReadAllBytes(GetTemplateFilePath(AppDomain.CurrentDomain.BaseDirectory + "helpdesk/templatefiles/", path.Split('/')[path.Split('/').Length - 1]))); 
                            }
                            catch { }

                            // The note is rewritten whether or not the file was read above.
                            replacedNote2 += replacedNote.Substring(curPos, curTagPos + 5 - curPos) + "cid:" + filename + "@" + contentid + "\"";

                            curPos = endtag + 1;
                        }

                        replacedNote2 += curPos < replacedNote.Length ? replacedNote.Substring(curPos, replacedNote.Length - curPos) : "";
                        // Later passes work on this rewritten text.
                        replacedNote = replacedNote2;

                        // Replace the full urls
                        string replacedNote3 = "";
                        // Third pass: the same handling for template images whose src is an
                        // absolute URL, built from the request's scheme, host and port followed by
                        // the path prefix.
                        curPos = 0;

                        while (curPos < replacedNote.Length &&
                            (curTagPos = replacedNote.Substring(curPos, replacedNote.Length - curPos).IndexOf("src=\"" + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/templatefiles/"))) > -1)
                        {
                            curTagPos += curPos;
                            var endtag = replacedNote.Substring(curTagPos + 15).IndexOf('"') + curTagPos + 15;
                            var arrowtag = replacedNote.Substring(curTagPos + 15).IndexOf(">") + curTagPos + 15;
                            var altStartPos = replacedNote.Substring(0, arrowtag).LastIndexOf("alt=\"");

                            var filename = altStartPos == -1 ? "" : replacedNote.Substring(altStartPos + 5, replacedNote.Substring(altStartPos + 5).IndexOf('"'));

                            filename = filename.Replace(" ", "");

                            var path = replacedNote.Substring(curTagPos + 5, endtag - (curTagPos + 5));

                            if (filename == "")
                                filename = path.Split('/')[path.Split('/').Length - 1];

                            var contentid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                            try
                            {
                                inlineImagesToReplace.Add("cid:" + filename + "@" + contentid, File.ReadAllBytes(GetTemplateFilePath(AppDomain.CurrentDomain.BaseDirectory + "helpdesk/templatefiles/", path.Split('/')[path.Split('/').Length - 1]))); 
                            }
                            catch { }

                            replacedNote3 += replacedNote.Substring(curPos, curTagPos + 5 - curPos) + "cid:" + filename + "@" + contentid + "\"";

                            curPos = endtag + 1;
                        }

                        replacedNote3 += curPos < replacedNote.Length ? replacedNote.Substring(curPos, replacedNote.Length - curPos) : "";
                        replacedNote = replacedNote3;

                        // ----------------------------------
                        // Process internal image paths
                        // ----------------------------------
                        // Check for other images, external sources are allowed

                        Dictionary<string, string> inlineURLsToReplace = new Dictionary<string, string>();

                        // Fourth pass: images pointing at existing attachments through the
                        // getattachement action. Their cid keys map to the stored file uid instead
                        // of bytes, because the file already exists and only needs a new
                        // attachment row on this note.
                        string replacedNote4 = "";
                        curPos = 0;

                        while (curPos < replacedNote.Length &&
                            (curTagPos = replacedNote.Substring(curPos, replacedNote.Length - curPos).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=")) > -1)
                        {
                            curTagPos += curPos;
                            var endtag = replacedNote.Substring(curTagPos + 15).IndexOf('"') + curTagPos + 15;
                            var arrowtag = replacedNote.Substring(curTagPos + 15).IndexOf(">") + curTagPos + 15;
                            var altStartPos = replacedNote.Substring(0, arrowtag).LastIndexOf("alt=\"");

                            var filename = altStartPos == -1 ? "" : replacedNote.Substring(altStartPos + 5, replacedNote.Substring(altStartPos + 5).IndexOf('"'));
                            filename = filename.Replace(" ", "");
                            var contentid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                            // Index where the fileuid value starts: the match position plus the
                            // 5-character src=" and the length of the URL prefix.
                            var curStart = curTagPos + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=").Length + 5;
                            // The uid ends at the next '&' in the query string, so the URL must
                            // carry another parameter after fileuid. The search starts 15
                            // characters into the value, which lies inside the uid, since uids
                            // created in this file are 36-character GUID strings.
                            var curEndAmp = replacedNote.Substring(curStart + 15).IndexOf('&') + curStart + 15;

                            // Without alt text the name is taken from any existing attachment of
                            // that file; if none is found the name stays empty and the key becomes
                            // cid:@ followed by the content id.
                            if (filename == "")
                            {
                                // make select to obtain filename from an existing attachement
                                string getFromExisting = @"SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid
                                                                        WHERE htblfiles.uid = @p1";
                                var dbParam1 = DB.NewDBParameter("@p1", replacedNote.Substring(curStart, curEndAmp - curStart));
                                DataTable attach = DB.ExecuteDataset(getFromExisting, dbParam1);

                                if (attach.Rows.Count > 0)
                                {
                                    filename = attach.Rows[0]["filename"].ToString();
                                }
                            }

                            // Maps the cid key to the uid; the attachment row is only created
                            // after the note exists, further down.
                            inlineURLsToReplace.Add("cid:" + filename + "@" + contentid, replacedNote.Substring(curStart, curEndAmp - curStart));

                            replacedNote4 += replacedNote.Substring(curPos, curTagPos + 5 - curPos) + "cid:" + filename + "@" + contentid + "\"";

                            curPos = endtag + 1;
                        }

                        replacedNote4 += curPos < replacedNote.Length ? replacedNote.Substring(curPos, replacedNote.Length - curPos) : "";
                        replacedNote = replacedNote4;

                        string replacedNote5 = "";
                        curPos = 0;

                        // Fifth pass: the same as the fourth, for HTML where the '&' in the query
                        // string is encoded as "&amp;". The URL prefix is longer, and curStart is
                        // computed from this longer prefix.
                        while (curPos < replacedNote.Length &&
                            (curTagPos = replacedNote.Substring(curPos, replacedNote.Length - curPos).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=")) > -1)
                        {
                            curTagPos += curPos;
                            var endtag = replacedNote.Substring(curTagPos + 15).IndexOf('"') + curTagPos + 15;
                            var arrowtag = replacedNote.Substring(curTagPos + 15).IndexOf(">") + curTagPos + 15;
                            var altStartPos = replacedNote.Substring(0, arrowtag).LastIndexOf("alt=\"");

                            var filename = altStartPos == -1 ? "" : replacedNote.Substring(altStartPos + 5, replacedNote.Substring(altStartPos + 5).IndexOf('"'));
                            filename = filename.Replace(" ", "");
                            var contentid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                            // Because "&amp;" is four characters longer than "&", this prefix is
                            // longer and curStart lands right after fileuid= in the encoded form;
                            // the '&' found next is the start of the following &amp;.
                            var curStart = curTagPos + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=").Length + 5;
                            var curEndAmp = replacedNote.Substring(curStart + 15).IndexOf('&') + curStart + 15;

                            if (filename == "")
                            {
                                // make select to obtain filename from an existing attachement
                                string getFromExisting = @"SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid
                                                                        WHERE htblfiles.uid = @p1";
                                var dbParam1 = DB.NewDBParameter("@p1", replacedNote.Substring(curStart, curEndAmp - curStart));
                                DataTable attach = DB.ExecuteDataset(getFromExisting, dbParam1);

                                if (attach.Rows.Count > 0)
                                {
                                    filename = attach.Rows[0]["filename"].ToString();
                                }
                            }

                            inlineURLsToReplace.Add("cid:" + filename + "@" + contentid, replacedNote.Substring(curStart, curEndAmp - curStart));

                            replacedNote5 += replacedNote.Substring(curPos, curTagPos + 5 - curPos) + "cid:" + filename + "@" + contentid + "\"";

                            curPos = endtag + 1;
                        }

                        replacedNote5 += curPos < replacedNote.Length ? replacedNote.Substring(curPos, replacedNote.Length - curPos) : "";
                        replacedNote = replacedNote5;
                        #endregion

                        // Sanitizing runs after all rewrites, so the stored note holds cid
                        // references rather than data URLs or helpdesk links.
                        replacedNote = Vereyon.Web.HtmlSanitizer.SanitizeHtml(replacedNote, new string[0]);

                        #region Save Ticket and Note

                        // The ticket state parameter @p11 is 4 when agent initiation is on and 2
                        // otherwise; @p3 and @p7 both receive the same client id.
                        string insertTicket = @"INSERT htblticket (subject, priority, ticketstateid, fromuserid, tickettypeid, deadline, sourceid, clientconcerning, extradata, assetid, agentinitiated, ispersonal) VALUES (@p1,@p2,@p11,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p12)";
                        var dbParam = DB.NewDBParameter("@p1", subject);
                        var dbParam2 = DB.NewDBParameter("@p2", priority);
                        var dbParam3 = DB.NewDBParameter("@p3", userId);
                        var dbParam4 = DB.NewDBParameter("@p4", tickettypeid);
                        var dbParam5 = DB.NewDBParameter("@p5", deadlineDate);
                        var dbParam6 = DB.NewDBParameter("@p6", sourceidfinal);
                        var dbParam7 = DB.NewDBParameter("@p7", userId);
                        var dbParam8 = DB.NewDBParameter("@p8", extradata);
                        var dbParam9 = DB.NewDBParameter("@p9", computerAssetID);
                        var dbParam10 = DB.NewDBParameter("@p10", agentInitiation);
                        var dbParam11 = DB.NewDBParameter("@p11", agentInitiation == 1 ? "4" : "2");
                        var dbParam12 = DB.NewDBParameter("@p12", variable);

                        // ticketid receives the new row's id; from here on a failure in the
                        // generic error path deletes this ticket.
                        DB.ExecuteInsert(insertTicket, out ticketid, dbParam, dbParam2, dbParam3, dbParam4, dbParam5, dbParam6, dbParam7, dbParam8, dbParam9, dbParam10, dbParam11, dbParam12);

                        // Message id stored with the note, obtained from GetNewEmailMessageID.
                        string noteMessageId = GetNewEmailMessageID();

                        string insertMessage = @"INSERT htblnotes(ticketid, userid, note, notetype, emailmessageid) VALUES(@ticketid, @userid, @note, @notetype, @emailmessageid)";
                        // The note is saved with cid placeholders first, because attachments need
                        // its id (inlineAttachID, used as noteid below) and the final cid values
                        // need file ids; the note text is rewritten once those exist.
                        DB.ExecuteInsert(insertMessage, out int inlineAttachID,
                            DB.NewDBParameter("@ticketid", ticketid),
                            DB.NewDBParameter("@userid", User.Current().UserID),
                            DB.NewDBParameter("@note", replacedNote),
                            DB.NewDBParameter("@notetype", 3),
                            DB.NewDBParameter("@emailmessageid", noteMessageId)
                            );
                        #endregion

                        #region Add teams to new ticket
                        // Team assignment failures are swallowed, but later queries join on
                        // htblticketteam and read Rows[0], so a ticket without a team row fails
                        // there and the catch removes it.
                        try
                        {
                            // Assign team to ticket
                            string teamfinder = @"SELECT htblteams.teamid FROM htblteams INNER JOIN htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid WHERE (htbltickettypeteams.tickettypeid = @p1)";
                            var dbTypeParam = DB.NewDBParameter("@p1", tickettypeid);
                            DataTable teamTab = DB.ExecuteDataset(teamfinder, dbTypeParam);

                            // No team linked to this ticket type: falls back to the first row of
                            // htblteams.
                            if (teamTab.Rows.Count == 0)
                            {
                                teamTab = DB.ExecuteDataset("SELECT TOP 1 teamid FROM htblteams");
                            }

                            string insertteam = @"INSERT htblticketteam (teamid, ticketid) VALUES (@p1,@p2)";
                            // Only the first row is used, so a ticket type linked to several teams
                            // gets whichever team the query returns first.
                            var dbteam1 = DB.NewDBParameter("@p1", int.Parse(teamTab.Rows[0][0].ToString()));
                            var dbteam2 = DB.NewDBParameter("@p2", ticketid);

                            DB.ExecuteNonQuery(insertteam, dbteam1, dbteam2);
                        }
                        catch { }
                        #endregion

                        #region Add assets to new ticket
                        // Each semicolon-separated entry becomes one link row between the ticket
                        // and an asset.
                        if (assetids != "")
                        {
                            foreach (var assetid in assetids.Split(';'))
                            {
                                string insertasset = @"INSERT htblticketasset (ticketid, assetid) VALUES (@p1,@p2)";
                                var dbteam1 = DB.NewDBParameter("@p1", ticketid);
                                var dbteam2 = DB.NewDBParameter("@p2", assetid);

                                DB.ExecuteNonQuery(insertasset, dbteam1, dbteam2);
                            }
                        }
                        #endregion

                        // Filled by each history insert below; the value left after the last one
                        // is stored as histid on the ticket at the end.
                        int historyid;

                        #region Assign the selected agent
                        // An agent chosen in the form is stored directly: only agentid is set, the
                        // state is not changed, and assignment exclusions are not checked.
                        if (hasAgentFunctions && context.Request["agentassign"] != null && context.Request["agentassign"] != "0")
                        {
                            string upPrio = "UPDATE htblticket SET agentid = @p1 WHERE ticketid = @p2";
                            var dbupPrioParam1 = DB.NewDBParameter("@p1", context.Request["agentassign"]);
                            var dbupPrioParam2 = DB.NewDBParameter("@p2", ticketid);

                            DB.ExecuteNonQuery(upPrio, dbupPrioParam1, dbupPrioParam2);
                            // Recorded so the history row uses the created-and-assigned type with
                            // this agent.
                            agentToAssign = int.Parse(context.Request["agentassign"]);
                        }
                        #endregion
                        #region Auto-assign to meaningful agent
                        // Otherwise the new ticket should be assigned to a meaningful agent
                        // First check settings for creator
                        // Then what is set on the ticket type "default" agent
                        else
                        {
                            // Auto-assignment first prefers the creator when both setup switches
                            // are on and the creator is an agent; otherwise, with assigntype 2,
                            // the ticket type's own agentid is used. If neither applies,
                            // agentToAssign stays 0.
                            if (bool.Parse(row["autoassign"].ToString()) && bool.Parse(row["assigntocreator"].ToString()) && User.Current().IsAgent())
                            {
                                agentToAssign = int.Parse(User.Current().AgentID.ToString());
                            }

                            else if (bool.Parse(row["autoassign"].ToString()) && row["assigntype"].ToString() == "2")
                            {
                                string defaultAssign = "SELECT agentid FROM htbltickettypes WHERE tickettypeid = @p1";
                                var dbupPrioParam1 = DB.NewDBParameter("@p1", tickettypeid);

                                // An empty agentid result leaves the ticket unassigned.
                                string autoAssAgent = DB.ExecuteScalar(defaultAssign, dbupPrioParam1).ToString();

                                if (autoAssAgent != "")
                                {
                                    agentToAssign = int.Parse(autoAssAgent);
                                }
                            }

                            #region Assign exclusions
                            // Exclusions are checked only for an auto-assigned agent.
                            if (agentToAssign != 0)
                            {
                                var getExclusions = DB.ExecuteDataset("SELECT * FROM htblassignexclusions");

                                // True means no exclusion has matched yet. The first matching row
                                // sets it false and stops the scan, after which the assignment is
                                // dropped.
                                var finalExclusion = true;

                                foreach (DataRow row2 in getExclusions.Rows)
                                {
                                    // Exclusion rows match by kind: 1 by agent id, 2 by the agent
                                    // belonging to the team in typeid, 3 by ticket type, 5 by
                                    // priority.
                                    switch (row2["type"].ToString())
                                    {
                                        case "1":
                                            if (row2["typeid"].ToString() == agentToAssign.ToString())
                                            {
                                                finalExclusion = false;
                                            }
                                            break;
                                        case "2":
                                            var getAgentTeam = "SELECT * FROM htblagentteam WHERE agentid=@p1 AND teamid=@p2";
                                            if (DB.ExecuteDataset(getAgentTeam,
                                                DB.NewDBParameter("@p1", agentToAssign), DB.NewDBParameter("@p2", row2["typeid"])).Rows.Count > 0)
                                                finalExclusion = false;

                                            break;
                                        case "3":
                                            if (tickettypeid == int.Parse(row2["typeid"].ToString()))
                                            {
                                                finalExclusion = false;
                                            }
                                            break;
                                        case "4":
                                            if (row2["typeid"].ToString() == "3")
                                            {
                                                finalExclusion = false;
                                            }
                                            break;
                                        case "5":
                                            if (row2["typeid"].ToString() == priority.ToString())
                                            {
                                                finalExclusion = false;
                                            }
                                            break;
                                        default: break;
                                    }

                                    if (!finalExclusion)
                                        break;
                                }

                                if (finalExclusion)
                                {
                                    // A permitted auto-assignment sets the agent and moves the
                                    // ticket to state 3 in one update.
                                    string upPrio = "UPDATE htblticket SET agentid = @p1, ticketstateid = 3 WHERE ticketid = @p2";
                                    var dbupPrioParam1 = DB.NewDBParameter("@p1", agentToAssign);
                                    var dbupPrioParam2 = DB.NewDBParameter("@p2", ticketid);

                                    DB.ExecuteNonQuery(upPrio, dbupPrioParam1, dbupPrioParam2);
                                }
                                else
                                {
                                    // An excluded agent is cleared, so the ticket stays unassigned
                                    // and the plain creation history is written.
                                    agentToAssign = 0;
                                }

                            }
                            #endregion
                        }
                        #endregion

                        // Reads the stored values after assignment, for the history row; the join
                        // needs a ticket team row, and Rows[0] below fails if none was inserted.
                        string getStateTicketData = @"SELECT htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        var dbStatusParam = DB.NewDBParameter("@p1", ticketid);
                        DataTable statusTable = DB.ExecuteDataset(getStateTicketData, dbStatusParam);

                        #region Insert created history row
                        if (agentToAssign == 0)
                        {
                            #region Agent initiation switch ticket state to waiting
                            // Sets state 4 for agent-initiated tickets; in this branch the row
                            // already holds it from the insert, so statusTable agrees with it.
                            if (agentInitiation == 1)
                            {
                                string upQuery = "UPDATE htblticket SET ticketstateid = 4 WHERE ticketid = @p2";
                                DB.ExecuteNonQuery(upQuery, DB.NewDBParameter("@p2", ticketid));
                            }
                            #endregion

                            string insertHistory = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10)";
                            var dbHist1 = DB.NewDBParameter("@p1", User.Current().UserID);
                            var dbHist2 = DB.NewDBParameter("@p2", 13); // 13 = created
                            var dbHist3 = DB.NewDBParameter("@p3", ticketid);
                            var dbHist4 = DB.NewDBParameter("@p4", statusTable.Rows[0]["ticketstateid"]);
                            var dbHist5 = DB.NewDBParameter("@p5", statusTable.Rows[0]["tickettypeid"]);
                            var dbHist6 = DB.NewDBParameter("@p6", statusTable.Rows[0]["priority"]);
                            var dbHist7 = DB.NewDBParameter("@p7", statusTable.Rows[0]["teamid"]);
                            var dbHist8 = DB.NewDBParameter("@p8", statusTable.Rows[0]["agentid"]);
                            var dbHist9 = DB.NewDBParameter("@p9", statusTable.Rows[0]["fromuserid"]);
                            // The note id links the creation history row to the first note.
                            var dbHist10 = DB.NewDBParameter("@p10", inlineAttachID);

                            DB.ExecuteInsert(insertHistory, out historyid,
                                dbHist1, dbHist2, dbHist3, dbHist4, dbHist5, dbHist6, dbHist7, dbHist8, dbHist9, dbHist10);
                        }
                        else
                        {
                            #region Agent initiation switch ticket state to waiting
                            if (agentInitiation == 1)
                            {
                                string upQuery = "UPDATE htblticket SET ticketstateid = 4 WHERE ticketid = @p2";
                                DB.ExecuteNonQuery(upQuery, DB.NewDBParameter("@p2", ticketid));
                            }
                            #endregion

                            string insertHistory = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, agentid2) VALUES (@p1,@p3,@p2,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                            var dbHist1 = DB.NewDBParameter("@p1", User.Current().UserID);
                            var dbHist2 = DB.NewDBParameter("@p2", 31); // 31 = Created & Assigned
                            var dbHist3 = DB.NewDBParameter("@p3", ticketid);
                            // statusTable was read before the update above, so for agent-initiated
                            // tickets the state is written as 4 directly; otherwise the stored
                            // state is used, e.g. 3 after an auto-assignment.
                            var dbHist4 = DB.NewDBParameter("@p4", (agentInitiation == 1 ? "4" : statusTable.Rows[0]["ticketstateid"].ToString()));
                            var dbHist5 = DB.NewDBParameter("@p5", statusTable.Rows[0]["tickettypeid"]);
                            var dbHist6 = DB.NewDBParameter("@p6", statusTable.Rows[0]["priority"]);
                            var dbHist7 = DB.NewDBParameter("@p7", statusTable.Rows[0]["teamid"]);
                            var dbHist8 = DB.NewDBParameter("@p8", statusTable.Rows[0]["agentid"]);
                            var dbHist9 = DB.NewDBParameter("@p9", statusTable.Rows[0]["fromuserid"]);
                            var dbHist10 = DB.NewDBParameter("@p10", inlineAttachID);
                            // agentid2 records the assigned agent, the only column this history
                            // row adds to the unassigned case.
                            var dbHist11 = DB.NewDBParameter("@p11", agentToAssign);

                            DB.ExecuteInsert(insertHistory, out historyid,
                                dbHist1, dbHist2, dbHist3, dbHist4, dbHist5, dbHist6, dbHist7, dbHist8, dbHist9, dbHist10, dbHist11);
                        }

                        // On success the message carries the new ticket id; the steps below only
                        // add data to the ticket.
                        ev.Emsg = ticketid.ToString();

                        #endregion

                        #region Save Attachments
                        // Get the Uploaded Files
                        HttpFileCollection uploadFiles = context.Request.Files;

                        // Loop through attachments
                        for (int i = 0; i < uploadFiles.Count; i++)
                        {
                            string uploadedFileSavePath = "";
                            using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                            {
                                using (var read = uploadFiles[i].InputStream)
                                {
                                    // Inputs with an empty file name, such as an unused file
                                    // field, are skipped.
                                    if (uploadFiles[i].FileName != "")
                                    {
                                        // Compute the hash
                                        StringBuilder sb = new StringBuilder();
                                        // SHA-1 over the upload, as lowercase hex, is the
                                        // deduplication key: identical content reuses one
                                        // htblfiles row and one disk file.
                                        foreach (byte b in sha1.ComputeHash(read))
                                            sb.Append(b.ToString("x2").ToLower());
                                        string hash = sb.ToString();

                                        // Get file id based on hash
                                        string getFileHash = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
                                        var dbFileHash = DB.NewDBParameter("@bithash", hash);
                                        DataTable fileHashTable = DB.ExecuteDataset(getFileHash, dbFileHash);

                                        // Obtain a uid for a new disk file
                                        uploadedFileSavePath = Guid.NewGuid().ToString();

                                        string pathHelp = folderPath;

                                        // Keeps only the part after the last backslash, so a full
                                        // client path such as C:\docs\a.txt becomes a.txt.
                                        string filename = uploadFiles[i].FileName.IndexOf('\\') > -1 ?
                                            uploadFiles[i].FileName.Substring(uploadFiles[i].FileName.LastIndexOf(@"\") + 1) : uploadFiles[i].FileName;

                                        bool writeFile = true;
                                        // Known hash with the disk file present: nothing is
                                        // written. Known hash with the file missing: the file is
                                        // written again under the old uid and its uploaded time is
                                        // refreshed.
                                        if (fileHashTable.Rows.Count != 0)
                                        {
                                            uploadedFileSavePath = fileHashTable.Rows[0]["uid"].ToString();
                                            if (File.Exists(pathHelp + uploadedFileSavePath))
                                            {
                                                writeFile = false;
                                            }
                                        }

                                        // Save the file if it not exists in the database
                                        if (writeFile)
                                        {
                                            // SaveAs writes the posted file to the files folder
                                            // under the uid name.
                                            uploadFiles[i].SaveAs(pathHelp + uploadedFileSavePath);
                                            if (fileHashTable.Rows.Count > 0)
                                            {
                                                // getdate() is evaluated by the database, while new
                                                // rows below take the web server's DateTime.Now.
                                                string query = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1";
                                                var dpp1 = DB.NewDBParameter("@p1", fileHashTable.Rows[0]["fileid"]);
                                                DB.ExecuteNonQuery(query, dpp1);
                                            }
                                        }

                                        int fileid;
                                        // Only unseen content gets a new htblfiles row; known
                                        // content reuses its fileid.
                                        if (fileHashTable.Rows.Count == 0)
                                        {
                                            string insertFile = @"INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, @uploaded)";
                                            var dbParamsInsQ1 = DB.NewDBParameter("@uploaded", DateTime.Now);
                                            var dbParamsInsQ2 = DB.NewDBParameter("@uid", uploadedFileSavePath);
                                            var dbParamsInsQ3 = DB.NewDBParameter("@bithash", hash);

                                            DB.ExecuteInsert(insertFile, out fileid, dbParamsInsQ1, dbParamsInsQ2, dbParamsInsQ3);
                                        }
                                        else
                                        {
                                            fileid = int.Parse(fileHashTable.Rows[0]["fileid"].ToString());
                                        }


                                        // Save the attachement and related data
                                        string insertAttachementQuery = @"INSERT INTO htblattachements(noteid,fileid, mediatype, filename, contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                                        var dbpL1 = DB.NewDBParameter("@noteid", inlineAttachID);
                                        var dbpL2 = DB.NewDBParameter("@fileid", fileid);
                                        // Regular attachments get no content id, since nothing in
                                        // the note HTML refers to them.
                                        var dbpL3 = DB.NewDBParameter("@contentid", DBNull.Value);
                                        var dbpL4 = DB.NewDBParameter("@mediatype", uploadFiles[i].ContentType);
                                        // File names longer than 256 characters are cut to their
                                        // first 256.
                                        var dbpL5 = DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename);

                                        DB.ExecuteDataset(insertAttachementQuery, dbpL1, dbpL2, dbpL3, dbpL4, dbpL5);
                                    }
                                }
                            }
                        }

                        // add the inline attachments based on base64 encoding client side processed note
                        for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                        {
                            // inlineattachments must be a posted integer count; entries
                            // inlineattachment1 through inlineattachmentN hold data URLs and
                            // inlineattachmentnameN their names. startindx is the position of the
                            // base64 marker, and entries without it, or with it at index 0, are
                            // skipped.
                            int startindx = (context.Request["inlineattachment" + i.ToString()] ?? "").IndexOf("base64");

                            if (context.Request["inlineattachment" + i.ToString()] != null && startindx > 0)
                            {
                                // The payload starts 7 characters after the marker, skipping
                                // "base64,".
                                var binaryData = Convert.FromBase64String(context.Request["inlineattachment" + i.ToString()].Substring(startindx + 7));

                                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                                {
                                    using (MemoryStream streamImage = new MemoryStream(binaryData))
                                    {
                                        // Compute the hash
                                        StringBuilder sb = new StringBuilder();
                                        foreach (byte b in sha1.ComputeHash(streamImage))
                                            sb.Append(b.ToString("x2").ToLower());
                                        string hash = sb.ToString();

                                        // Get file id based on hash
                                        string getFileHash = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
                                        var dbFileHash = DB.NewDBParameter("@bithash", hash);
                                        DataTable fileHashTable = DB.ExecuteDataset(getFileHash, dbFileHash);

                                        // Obtain a uid for a new disk file
                                        var uploadedFileSavePath = Guid.NewGuid().ToString();

                                        string pathHelp = folderPath;

                                        bool writeFile = true;
                                        if (fileHashTable.Rows.Count != 0)
                                        {
                                            uploadedFileSavePath = fileHashTable.Rows[0]["uid"].ToString();
                                            if (File.Exists(pathHelp + uploadedFileSavePath))
                                            {
                                                writeFile = false;
                                            }
                                        }

                                        // Name posted alongside the data URL; it becomes the
                                        // attachment's file name.
                                        var filename = context.Request["inlineattachmentname" + i.ToString()];

                                        // Save the file if it not exists in the database
                                        if (writeFile)
                                        {
                                            // CreateNew fails if a file with this name exists; the
                                            // name is either a fresh GUID or a known uid whose
                                            // file was found missing above.
                                            using (var fileStream = new FileStream(pathHelp + uploadedFileSavePath, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                            {
                                                //write to file
                                                fileStream.Write(binaryData, 0, binaryData.Length);
                                            }
                                            if (fileHashTable.Rows.Count > 0)
                                            {
                                                string query = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1";
                                                var dpp1 = DB.NewDBParameter("@p1", fileHashTable.Rows[0]["fileid"]);
                                                DB.ExecuteNonQuery(query, dpp1);
                                            }
                                        }

                                        int fileid2;
                                        if (fileHashTable.Rows.Count == 0)
                                        {
                                            string insertFile = @"INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, @uploaded)";
                                            var dbParamsInsQ1 = DB.NewDBParameter("@uploaded", DateTime.Now);
                                            var dbParamsInsQ2 = DB.NewDBParameter("@uid", uploadedFileSavePath);
                                            var dbParamsInsQ3 = DB.NewDBParameter("@bithash", hash);

                                            DB.ExecuteInsert(insertFile, out fileid2, dbParamsInsQ1, dbParamsInsQ2, dbParamsInsQ3);
                                        }
                                        else
                                        {
                                            fileid2 = int.Parse(fileHashTable.Rows[0]["fileid"].ToString());
                                        }

                                        // For a data URL such as "data:image/png;base64,..." this
                                        // takes the text from index 5 up to the ';', giving
                                        // "image/png". The length is the "base64," index minus 6,
                                        // which removes the five-character "data:" prefix and the
                                        // ';' before the marker. When the marker is near the
                                        // start, the generic binary type is used.
                                        var mediaType2 = context.Request["inlineattachment" + i.ToString()].IndexOf("base64,") < 8 ?
                                            "application/octet-stream" : context.Request["inlineattachment" + i.ToString()].Substring(5, context.Request["inlineattachment" + i.ToString()].IndexOf("base64,") - 6);

                                        string insertFileQuery2 = @"INSERT INTO htblattachements(noteid, fileid, mediatype, filename, contentid) VALUES (@noteid,@fileid,@mediatype,@filename,@contentid)";
                                        var dbpL6 = DB.NewDBParameter("@noteid", inlineAttachID);
                                        var dbpL7 = DB.NewDBParameter("@fileid", fileid2);
                                        var dbpL8 = DB.NewDBParameter("@contentid", DBNull.Value);
                                        var dbpL9 = DB.NewDBParameter("@mediatype", mediaType2);
                                        var dbpL10 = DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename);

                                        DB.ExecuteDataset(insertFileQuery2, dbpL6, dbpL7, dbpL8, dbpL9, dbpL10);
                                    }
                                }
                            }
                        }

                        // Process copy/pasted images added as attachment
                        Dictionary<string, string> replacedURLDict = new Dictionary<string, string>();

                        // Stores each queued pasted or template image and records how its
                        // temporary cid key maps to a key built from the new file id.
                        if (inlineImagesToReplace.Count > 0)
                        {
                            foreach (KeyValuePair<string, byte[]> kvp in inlineImagesToReplace)
                            {
                                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                                {
                                    using (var int_stream = new MemoryStream(kvp.Value))
                                    {
                                        // Decoding the bytes as an image also checks them;
                                        // undecodable data throws out to the generic catch, which
                                        // removes the ticket.
                                        var curImage = Image.FromStream(int_stream);

                                        // Decoding moved the stream, so it is rewound before
                                        // hashing the raw bytes.
                                        int_stream.Position = 0;

                                        // Compute the hash
                                        StringBuilder sb = new StringBuilder();
                                        foreach (byte b in sha1.ComputeHash(int_stream))
                                            sb.Append(b.ToString("x2").ToLower());
                                        string hash = sb.ToString();

                                        // Get file id based on hash
                                        string getFileHash = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
                                        var dbFileHash = DB.NewDBParameter("@bithash", hash);
                                        DataTable fileHashTable = DB.ExecuteDataset(getFileHash, dbFileHash);

                                        // Obtain a uid for a new disk file
                                        var uploadedFileSavePath = Guid.NewGuid().ToString();

                                        string pathHelp = folderPath;

                                        bool writeFile = true;
                                        if (fileHashTable.Rows.Count != 0)
                                        {
                                            uploadedFileSavePath = fileHashTable.Rows[0]["uid"].ToString();
                                            if (File.Exists(pathHelp + uploadedFileSavePath))
                                            {
                                                writeFile = false;
                                            }
                                        }

                                        var filename = kvp.Key.Substring(4, kvp.Key.LastIndexOf("@") - 4);

                                        // Save the file if it not exists in the database
                                        if (writeFile)
                                        {
                                            // The decoded image object is saved, not the original
                                            // byte array.
                                            curImage.Save(pathHelp + uploadedFileSavePath);

                                            if (fileHashTable.Rows.Count > 0)
                                            {
                                                string query = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1";
                                                var dpp1 = DB.NewDBParameter("@p1", fileHashTable.Rows[0]["fileid"]);
                                                DB.ExecuteNonQuery(query, dpp1);
                                            }
                                        }

                                        int fileid3;
                                        if (fileHashTable.Rows.Count == 0)
                                        {
                                            string insertFile = @"INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, @uploaded)";
                                            var dbParamsInsQ1 = DB.NewDBParameter("@uploaded", DateTime.Now);
                                            var dbParamsInsQ2 = DB.NewDBParameter("@uid", uploadedFileSavePath);
                                            var dbParamsInsQ3 = DB.NewDBParameter("@bithash", hash);

                                            DB.ExecuteInsert(insertFile, out fileid3, dbParamsInsQ1, dbParamsInsQ2, dbParamsInsQ3);
                                        }
                                        else
                                        {
                                            fileid3 = int.Parse(fileHashTable.Rows[0]["fileid"].ToString());
                                        }

                                        string insertFileQuery3 = @"INSERT INTO htblattachements(noteid,fileid,contentid,mediatype, filename) VALUES (@noteid, @fileid, @contentid, @mediatype, @filename)";
                                        var dbParamsInsQ5 = DB.NewDBParameter("@noteid", inlineAttachID);
                                        var dbParamsInsQ6 = DB.NewDBParameter("@fileid", fileid3);
                                        var dbParamsInsQ7 = DB.NewDBParameter("@contentid", fileid3 + "." + fileid3 + kvp.Key.Substring(4 + filename.Length));
                                        // Media type comes from the decoded image via
                                        // General.GetImageContentType.
                                        var dbParamsInsQ8 = DB.NewDBParameter("@mediatype", General.GetImageContentType(curImage));
                                        var dbParamsInsQ9 = DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename);

                                        DB.ExecuteNonQuery(insertFileQuery3, dbParamsInsQ5, dbParamsInsQ6, dbParamsInsQ7, dbParamsInsQ8, dbParamsInsQ9);

                                        replacedURLDict.Add(kvp.Key, "cid:" + fileid3 + "." + fileid3 + kvp.Key.Substring(4 + filename.Length));
                                    }
                                }
                            }
                        }

                        // Process report/portal template URLs and related image attachments to the note

                        // Obtain the template file path
                        string templatepathHelp = context.Server.MapPath("~") + "\\helpdesk\\templatefiles\\";

                        // templateattachments must be a posted integer; templateattachment1
                        // through templateattachmentN hold names inside the templatefiles folder,
                        // resolved through GetTemplateFilePath so names leading outside it are
                        // rejected.
                        for (int i = 1; i <= int.Parse(context.Request["templateattachments"]); i++)
                        {
                            if (context.Request["templateattachment" + i.ToString()] != null)
                            {
                                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                                {
                                    using (var mstream = new MemoryStream())
                                    {
                                        string templateFilePath = GetTemplateFilePath(templatepathHelp, context.Request["templateattachment" + i.ToString()]);
                                        // The whole file is read into buff, copied into mstream
                                        // for hashing and later written to the files folder as is.
                                        using (FileStream fsSource = new FileStream(templateFilePath, FileMode.Open, FileAccess.Read))
                                        {
                                            var buff = new byte[fsSource.Length];
                                            fsSource.Read(buff, 0, (int)fsSource.Length);
                                            mstream.Write(buff, 0, (int)fsSource.Length);
                                            mstream.Position = 0;

                                            // Compute the hash
                                            StringBuilder sb = new StringBuilder();
                                            foreach (byte b in sha1.ComputeHash(mstream))
                                                sb.Append(b.ToString("x2").ToLower());
                                            string hash = sb.ToString();

                                            // Get file id based on hash
                                            string getFileHash = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
                                            var dbFileHash = DB.NewDBParameter("@bithash", hash);
                                            DataTable fileHashTable = DB.ExecuteDataset(getFileHash, dbFileHash);

                                            // Obtain a uid for a new disk file
                                            var uploadedFileSavePath = Guid.NewGuid().ToString();

                                            string pathHelp = folderPath;

                                            bool writeFile = true;
                                            if (fileHashTable.Rows.Count != 0)
                                            {
                                                uploadedFileSavePath = fileHashTable.Rows[0]["uid"].ToString();
                                                if (File.Exists(pathHelp + uploadedFileSavePath))
                                                {
                                                    writeFile = false;
                                                }
                                            }

                                            // The attachment name is the part after the first
                                            // underscore, e.g. abc_report.pdf gives report.pdf;
                                            // without an underscore IndexOf returns -1 and the
                                            // whole name is kept.
                                            var filename = context.Request["templateattachment" + i.ToString()].Substring(context.Request["templateattachment" + i.ToString()].IndexOf("_") + 1);

                                            // Save the file if it not exists in the database
                                            if (writeFile)
                                            {
                                                // Same CreateNew rule as for inline attachments: the
                                                // target is a fresh GUID or a known uid whose file
                                                // is missing.
                                                using (var fileStream = new FileStream(pathHelp + uploadedFileSavePath, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                                {
                                                    //write to file
                                                    fileStream.Write(buff, 0, buff.Length);
                                                }
                                                if (fileHashTable.Rows.Count > 0)
                                                {
                                                    string query = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1";
                                                    var dpp1 = DB.NewDBParameter("@p1", fileHashTable.Rows[0]["fileid"]);
                                                    DB.ExecuteNonQuery(query, dpp1);
                                                }
                                            }

                                            int fileid;
                                            if (fileHashTable.Rows.Count == 0)
                                            {
                                                string insertFile = @"INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, @uploaded)";
                                                var dbParamsInsQ1 = DB.NewDBParameter("@uploaded", DateTime.Now);
                                                var dbParamsInsQ2 = DB.NewDBParameter("@uid", uploadedFileSavePath);
                                                var dbParamsInsQ3 = DB.NewDBParameter("@bithash", hash);

                                                DB.ExecuteInsert(insertFile, out fileid, dbParamsInsQ1, dbParamsInsQ2, dbParamsInsQ3);
                                            }
                                            else
                                            {
                                                fileid = int.Parse(fileHashTable.Rows[0]["fileid"].ToString());
                                            }

                                            // detect mime-type
                                            string mediaType = "application/octet-stream";
                                            try
                                            {
                                                RegistryKey regKey = Registry.ClassesRoot;
                                                // The media type is the Content Type value
                                                // registered for the file extension under
                                                // HKEY_CLASSES_ROOT; a missing key or value throws,
                                                // and the empty catch keeps the octet-stream
                                                // default.
                                                RegistryKey fileKey = regKey.OpenSubKey(Path.GetExtension(templatepathHelp + context.Request["templateattachment" + i.ToString()]));
                                                mediaType = fileKey.GetValue("Content Type").ToString();
                                            }
                                            catch { }

                                            string insertTemplateFileQuery = @"INSERT INTO htblattachements(noteid, fileid, mediatype, filename, contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                                            var dbParamsInsQueryTemplate1 = DB.NewDBParameter("@noteid", inlineAttachID);
                                            var dbParamsInsQueryTemplate2 = DB.NewDBParameter("@fileid", fileid);
                                            var dbParamsInsQueryTemplate3 = DB.NewDBParameter("@contentid", DBNull.Value);
                                            var dbParamsInsQueryTemplate4 = DB.NewDBParameter("@mediatype", mediaType);
                                            var dbParamsInsQueryTemplate5 = DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename);

                                            DB.ExecuteDataset(insertTemplateFileQuery, dbParamsInsQueryTemplate1, dbParamsInsQueryTemplate2, dbParamsInsQueryTemplate3, dbParamsInsQueryTemplate4, dbParamsInsQueryTemplate5);
                                        }
                                    }
                                }
                            }
                        }

                        // Add the attachements that is based on the existing/related helpdesk image urls to the attachments table
                        foreach (KeyValuePair<string, string> kvp in inlineURLsToReplace)
                        {
                            // Create a new record based on the source attachment
                            string existingfiles = @"SELECT TOP 1 htblfiles.fileid, htblattachements.mediatype, htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid
                                                                        WHERE htblfiles.uid = @p1";
                            // Each queued link to an existing attachment gets a new attachment row
                            // on this note that reuses the stored file, its media type and its
                            // name; the uid must match a stored attachment, or Rows[0] throws.
                            var dbParam1 = DB.NewDBParameter("@p1", kvp.Value);
                            DataTable attach = DB.ExecuteDataset(existingfiles, dbParam1);

                            string insertExistingAttachFileQuery = @"INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                            var dbParamsInsTemplate1 = DB.NewDBParameter("@noteid", inlineAttachID);
                            var dbParamsInsTemplate2 = DB.NewDBParameter("@fileid", attach.Rows[0]["fileid"]);
                            // The content id is fileid.fileid followed by the @ tail of the key;
                            // Substring(4, IndexOf("@") - 4) is the name between cid: and the
                            // first @, so 4 plus its length points at that @.
                            var dbParamsInsTemplate3 = DB.NewDBParameter("@contentid", attach.Rows[0]["fileid"] + "." + attach.Rows[0]["fileid"] + kvp.Key.Substring(4 + kvp.Key.Substring(4, kvp.Key.IndexOf("@") - 4).Length));
                            var dbParamsInsTemplate4 = DB.NewDBParameter("@mediatype", attach.Rows[0]["mediatype"]);
                            var dbParamsInsTemplate5 = DB.NewDBParameter("@filename", attach.Rows[0]["filename"]);

                            DB.ExecuteDataset(insertExistingAttachFileQuery, dbParamsInsTemplate1, dbParamsInsTemplate2, dbParamsInsTemplate3, dbParamsInsTemplate4, dbParamsInsTemplate5);

                            // Make sure that the new file urls are updated in the body
                            replacedURLDict.Add(kvp.Key, "cid:" + attach.Rows[0]["fileid"] + "." + attach.Rows[0]["fileid"] + kvp.Key.Substring(4 + kvp.Key.Substring(4, kvp.Key.IndexOf("@") - 4).Length));
                        }

                        // Make sure that the urls are replaced accordingly 
                        foreach (KeyValuePair<string, string> kvp in replacedURLDict)
                        {
                            // Swaps each temporary cid key for its final value in the note text.
                            replacedNote = replacedNote.Replace(kvp.Key, kvp.Value);
                        }

                        // Update the reference to the attachments in the note body
                        string upImageRef = "UPDATE htblnotes SET note = @note WHERE noteid = @noteid";
                        var dbImage1 = DB.NewDBParameter("@noteid", inlineAttachID);
                        var dbImage2 = DB.NewDBParameter("@note", replacedNote);

                        // Overwrites the note inserted earlier with the final cid references.
                        DB.ExecuteNonQuery(upImageRef, dbImage1, dbImage2);

                        #endregion
                        #region Add Custom Fields

                        // Read once, after assignment and attachments, to fill the custom field
                        // and subscriber history rows.
                        string getStateTicketData2 = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, 
                                                htblticket.fromuserid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                        var dbStatusPar = DB.NewDBParameter("@p1", ticketid);
                        DataTable status2Table = DB.ExecuteDataset(getStateTicketData2, dbStatusPar);

                        foreach (var field in customFields)
                        {
                            if (field != "")
                            {
                                // Each field's value is posted as c_ followed by the field id; a
                                // missing value is stored as an empty string.
                                var strvalue = (context.Request["c_" + field] ?? "");

                                int tickettypefieldid = 0;
                                try
                                {
                                    string getTickettypeFieldID = @"select htbltickettypecustomfield.tickettypecustomfieldid from htbltickettypecustomfield
							                WHERE htbltickettypecustomfield.fieldid = @fieldid AND htbltickettypecustomfield.tickettypeid = @typeid";
                                    var dbParm1 = DB.NewDBParameter("@fieldid", field);
                                    var dbParm2 = DB.NewDBParameter("@typeid", tickettypeid);

                                    // When this lookup throws, for example because no mapping
                                    // exists for this ticket type, the catch falls back to the
                                    // first mapping of the field for any type.
                                    tickettypefieldid = (int)DB.ExecuteScalar(getTickettypeFieldID, dbParm1, dbParm2);
                                }
                                catch
                                {
                                    string getTickettypeFieldID = @"SELECT  TOP 1 htbltickettypecustomfield.tickettypecustomfieldid FROM htbltickettypecustomfield
							                WHERE htbltickettypecustomfield.fieldid = @fieldid";
                                    var dbParm1 = DB.NewDBParameter("@fieldid", field);

                                    tickettypefieldid = (int)DB.ExecuteScalar(getTickettypeFieldID, dbParm1);
                                }

                                string getCustomfieldType = @"SELECT [type] FROM htblcustomfields
                                            WHERE htblcustomfields.fieldid = @p1";
                                var dbP1 = DB.NewDBParameter("@p1", field);
                                // Field types 2 and 11 hold dates; their values are normalised
                                // through General.GetSaveDate before storing, with the time kept
                                // for type 11.
                                int fieldType = (int)DB.ExecuteScalar(getCustomfieldType, dbP1);

                                switch (fieldType)
                                {
                                    case 2: // Date only
                                        strvalue = General.GetSaveDate(strvalue).ToString();
                                        break;
                                    case 11: // With time
                                        strvalue = General.GetSaveDate(strvalue, true).ToString();
                                        break;
                                }

                                string insertTicketCustomField = @"INSERT INTO htblticketcustomfield(fieldid,tickettypefieldid,ticketid,data) VALUES(@fieldid,@tickettypefieldid,@tid,@data)";
                                var dbpar1 = DB.NewDBParameter("@tid", ticketid);
                                var dbpar2 = DB.NewDBParameter("@tickettypefieldid", tickettypefieldid);
                                var dbpar3 = DB.NewDBParameter("@fieldid", field);
                                var dbpar4 = DB.NewDBParameter("@data", strvalue);

                                DB.ExecuteNonQuery(insertTicketCustomField, dbpar1, dbpar2, dbpar3, dbpar4);

                                #region Add custom field history

                                // A history row is written only for fields that were given a
                                // value.
                                if (strvalue != "")
                                {
                                    string insertHistory = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, fieldid, status, newvalue) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,1,@newvalue)";
                                    var dbHist1 = DB.NewDBParameter("@p1", User.Current().UserID);
                                    var dbHist2 = DB.NewDBParameter("@p2", ticketid);
                                    var dbHist3 = DB.NewDBParameter("@p3", 16); // 16 = Custom field created
                                    var dbHist4 = DB.NewDBParameter("@p4", status2Table.Rows[0]["ticketstateid"]);
                                    var dbHist5 = DB.NewDBParameter("@p5", status2Table.Rows[0]["tickettypeid"]);
                                    var dbHist6 = DB.NewDBParameter("@p6", status2Table.Rows[0]["priority"]);
                                    var dbHist7 = DB.NewDBParameter("@p7", status2Table.Rows[0]["teamid"]);
                                    var dbHist8 = DB.NewDBParameter("@p8", status2Table.Rows[0]["agentid"]);
                                    var dbHist9 = DB.NewDBParameter("@p9", status2Table.Rows[0]["fromuserid"]);
                                    var dbHist10 = DB.NewDBParameter("@p10", field);
                                    var dbHist11 = DB.NewDBParameter("@newvalue", strvalue);

                                    DB.ExecuteInsert(insertHistory, out historyid,
                                        dbHist1, dbHist2, dbHist3, dbHist4, dbHist5, dbHist6, dbHist7, dbHist8, dbHist9, dbHist10, dbHist11);
                                }
                                #endregion
                            }
                        }
                        #endregion

                        #region Add Subscribers
                        // subscribers is a comma-separated list of agentid|type pairs, e.g.
                        // 12|1,15|2; each pair adds a subscription row and a history row.
                        if (hasAgentFunctions && context.Request["subscribers"] != "")
                        {
                            var subscribersStringSplit = (context.Request["subscribers"]).Split(",".ToCharArray());

                            foreach (var subscriber in subscribersStringSplit)
                            {
                                string insertSubscribers = @"INSERT htblticketsubscribers (ticketid, agentid, [type]) VALUES (@p1,@p2,@p3)";
                                var dbSubParam1 = DB.NewDBParameter("@p1", ticketid);
                                // Splitting on '|' gives the agent id at index 0 and the
                                // subscription type at index 1; an entry without '|' throws at
                                // index 1.
                                var dbParam22 = DB.NewDBParameter("@p2", subscriber.Split("|".ToCharArray())[0]);
                                var dbParam33 = DB.NewDBParameter("@p3", subscriber.Split("|".ToCharArray())[1]);
                                DB.ExecuteNonQuery(insertSubscribers, dbSubParam1, dbParam22, dbParam33);

                                string insertHistory = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, agentid2, [type]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                                var dbHist1 = DB.NewDBParameter("@p1", User.Current().UserID);
                                var dbHist2 = DB.NewDBParameter("@p2", ticketid);
                                var dbHist3 = DB.NewDBParameter("@p3", 32); // 32 = new subscription
                                var dbHist4 = DB.NewDBParameter("@p4", status2Table.Rows[0]["ticketstateid"]);
                                var dbHist5 = DB.NewDBParameter("@p5", status2Table.Rows[0]["tickettypeid"]);
                                var dbHist6 = DB.NewDBParameter("@p6", status2Table.Rows[0]["priority"]);
                                var dbHist7 = DB.NewDBParameter("@p7", status2Table.Rows[0]["teamid"]);
                                var dbHist8 = DB.NewDBParameter("@p8", status2Table.Rows[0]["agentid"]);
                                var dbHist9 = DB.NewDBParameter("@p9", status2Table.Rows[0]["fromuserid"]);
                                var dbHist10 = DB.NewDBParameter("@p10", subscriber.Split("|".ToCharArray())[0]); // agentid
                                var dbHist11 = DB.NewDBParameter("@p11", subscriber.Split("|".ToCharArray())[1]); // type

                                DB.ExecuteInsert(insertHistory, out historyid,
                                    dbHist1, dbHist2, dbHist3, dbHist4, dbHist5, dbHist6, dbHist7, dbHist8, dbHist9, dbHist10, dbHist11);
                            }
                        }
                        #endregion

                        #region Add CC's
                        if (hasAgentFunctions || addCCvisibleToClient)
                        {
                            // Each non-empty CC user id gets a relation row of type 1 and a
                            // history row; the ticket row is re-read per CC, and the CC user goes
                            // into userid2.
                            foreach (var cc in ccClients)
                            {
                                if (cc != "")
                                {
                                    string insertClientCC = @"INSERT htblticketuserrelation (ticketid, userid, type) VALUES (@p1,@p2,1)";
                                    var dbCCParam1 = DB.NewDBParameter("@p1", ticketid);
                                    var dbCCParam2 = DB.NewDBParameter("@p2", cc);
                                    DB.ExecuteNonQuery(insertClientCC, dbCCParam1, dbCCParam2);

                                    string getTicketData = @"SELECT htblticket.*, htblticketteam.teamid FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1";
                                    DataRow data = DB.ExecuteDataset(getTicketData, DB.NewDBParameter("@p1", ticketid)).Rows[0];

                                    string insertHistory = @"INSERT htblhistory (userid, ticketid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,1)";
                                    var dbHist1 = DB.NewDBParameter("@p1", User.Current().UserID);
                                    var dbHist2 = DB.NewDBParameter("@p2", ticketid);
                                    var dbHist3 = DB.NewDBParameter("@p3", 41); // 41 = cc
                                    var dbHist4 = DB.NewDBParameter("@p4", data["ticketstateid"]);
                                    var dbHist5 = DB.NewDBParameter("@p5", data["tickettypeid"]);
                                    var dbHist6 = DB.NewDBParameter("@p6", data["priority"]);
                                    var dbHist7 = DB.NewDBParameter("@p7", data["teamid"]);
                                    var dbHist8 = DB.NewDBParameter("@p8", data["agentid"]);
                                    var dbHist9 = DB.NewDBParameter("@p9", cc);

                                    DB.ExecuteInsert(insertHistory, out historyid,
                                        dbHist1, dbHist2, dbHist3, dbHist4, dbHist5, dbHist6, dbHist7, dbHist8, dbHist9);
                                }
                            }
                        }
                        #endregion

                        #region  Finish and Trigger Events
                        string getTicketdata = @"SELECT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department,
                                    GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid WHERE ticketid = @p1";
                        var dbticket = DB.NewDBParameter("@p1", ticketid);
                        // Row passed to CalculateSla, joined with the client's company and
                        // department and carrying the database time as datenow.
                        DataTable ticketdata = DB.ExecuteDataset(getTicketdata, dbticket);

                        // Trigger ticket events
                        CalculateSla(ticketdata, false);

                        // Update new ticket and last history id
                        string upTicketParam = "UPDATE htblticket SET updated = GETDATE(), histid = @p1, userid_lastnote = @p2 WHERE ticketid = @tid";
                        var dbp1 = DB.NewDBParameter("@tid", ticketid);
                        var dbp22 = DB.NewDBParameter("@p1", historyid);
                        var dbp23 = DB.NewDBParameter("@p2", User.Current().UserID);

                        // histid is set to the id of the last history row inserted above, which
                        // may be the creation, custom field, subscriber or CC row.
                        DB.ExecuteNonQuery(upTicketParam, dbp1, dbp22, dbp23);

                        // Remove the cached notification of the current user for the newly created ticket
                        var userCache = User.Current().Cache;
                        // Removal happens while holding Cache_lock, serialising it with other code
                        // that locks the same object.
                        lock (User.Current().Cache_lock)
                        {
                            userCache.RemoveNotificationByTicketid(ticketid);
                        }
                        #endregion
                    }
                    else
                    {
                        // Reached when the type requires a note and it is empty after &nbsp;
                        // handling; no ticket was created.
                        ev.Emsg = "Ticket title and/or note can not be empty.";
                        ev.Error = true;
                    }
                }
                else
                {
                    // Reached for a blank subject; the message text is shared with the missing
                    // note case.
                    ev.Emsg = "Ticket title and/or note can not be empty.";
                    ev.Error = true;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // This handler must precede the general Exception handler. Error number 8152 is
                // SQL Server's string truncation error and gets a friendlier message; this branch
                // issues no delete.
                if(ex.Number == 8152)
                {
                    ev.Emsg = "Please enter a shorter subject.";
                }
                else
                {
                    // Removes the ticket data (upon cascade none of the data is retained for this ticket)
                    if (ticketid != 0)
                    {
                        // The delete runs only when the insert had already produced an id.
                        string removeQuery = "DELETE FROM htblticket WHERE ticketid = @p1";
                        var dbid = DB.NewDBParameter("@p1", ticketid);
                        DB.ExecuteNonQuery(removeQuery, dbid);
                    }

                    ev.Emsg = ex.Message;
                }
                ev.Error = true;
            }
            catch (Exception ex)
            {
                // Truncation reported through other exception types gets the same short message
                // and, again, no delete.
                if (ex.Message.Contains("String truncation"))
                {
                    ev.Emsg = "Please enter a shorter subject.";
                }
                else
                {
                    // Removes the ticket data (upon cascade none of the data is retained for this ticket)
                    if (ticketid != 0)
                    {
                        string removeQuery = "DELETE FROM htblticket WHERE ticketid = @p1";
                        var dbid = DB.NewDBParameter("@p1", ticketid);
                        DB.ExecuteNonQuery(removeQuery, dbid);
                    }

                    ev.Emsg = ex.Message;

                    if (ex.GetType() != typeof(Exceptions.CustomException))
                        ErrorLogging.LogToFile(ex);

                    ErrorLogging.LogToFile(ex);
                }
                ev.Error = true;
            }

            // The JSON result is written after either the success path or a caught error.
            Page.Response.Write(ev.GetJson());
        }

        /// <summary>
        /// Resolves name against baseFolder and returns the absolute path, throwing CustomException
        /// when the result lies outside that folder.
        /// </summary>
        private static string GetTemplateFilePath(string baseFolder, string name)
        {
            // The base path is normalised and given a trailing separator, so a sibling folder
            // sharing its prefix, such as templatefiles2, does not pass the prefix check.
            string basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            // GetFullPath collapses .. segments, and Path.Combine returns name itself when it is
            // rooted, so both relative escapes like ..\files\x and absolute paths end up outside
            // the base and are rejected below.
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            // The comparison ignores case, in line with Windows file system paths.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new Exceptions.CustomException("Invalid template attachment.");

            return fullPath;
        }
        #endregion
    }
}
