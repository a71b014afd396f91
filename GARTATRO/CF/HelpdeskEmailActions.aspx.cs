/*
 * Handles a save request for an outgoing e-mail template and answers with JSON. SaveEmailTemplate
 * reads the template fields and comma-separated type, state and priority ids from the current HTTP
 * request, and checks that each listed id still exists. When the name passes the checksum, it
 * updates the template row and rebuilds the template's type, state and priority link rows. It then
 * rewrites image sources in the template HTML to cid: references, storing embedded base64 images
 * as hashed files with attachment rows, and saves the rewritten text. Finally it puts an HTML
 * summary row into the JsReturnObject, calls the template and update controllers, and writes the
 * JSON, with any error message, to the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF {
public partial class HelpdeskEmailActions {
    /// <summary>
    /// Everything is read from HttpContext.Current rather than from parameters, so this must run on
    /// a request thread whose form carries the fields read below.
    /// </summary>
    private static void SaveEmailTemplate() {
        string Text;
        int ind, i2;
        int i = 0, it;
        System.Web.HttpContext cont = System.Web.HttpContext.Current;
        GARTATRO.WS.Exclude.JsReturnObject j = new GARTATRO.WS.Exclude.JsReturnObject();
        // id here and autoreplyoptions below are parsed before the try block, so a missing or
        // non-numeric value throws out of the method and no JSON reply is written.
        int id = int.Parse(cont.Request["id"]);
        string emailtemplatetext = cont.Request["templatetext"];
        string name = cont.Request["name"];
        char[] divider = new char[1]; divider[0] = ',';
        // Each list arrives as one comma-separated string. An empty value splits to a single empty
        // element, which the later checks treat as nothing selected. A missing field makes Split
        // throw before the try.
        string[] states = cont.Request["shownstates"].Split(divider);
        string[] types = cont.Request["showntypes"].Split(divider);
        string[] priorities = cont.Request["shownpriorities"].Split(divider);
        // Checkbox fields count as set only when their value is exactly "on".
        int includenote = cont.Request["addnotehistory"] == "on" ? 1 : 0;
        int replyoptions = int.Parse(cont.Request["autoreplyoptions"]);
        int replyenabled = cont.Request["enabled"] == "on" ? 1 : 0;
        try {
            //check if type still exists
            foreach (string t in types) {
                string query = "SELECT tickettypeid FROM htbltickettypes WHERE tickettypeid = @p1"; 
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", t) };
                if (t != "" && DB.ExecuteDataset(query, param).Rows.Count == 0) {
                    throw new Exception("One or more tickete types have been removed.");
                }
            }

            //check if state still exists
            foreach (string state in states) {
                string query = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", state) };
                if (state != "" && DB.ExecuteDataset(query, param).Rows.Count == 0) {
                    throw new Exception("One or more tickete states have been removed.");
                }
            }
            
            //check if priority still exists
            foreach (string prio in priorities) {
                string query = "SELECT priority FROM htblpriorities WHERE priority = @p1";
                IDbDataParameter[] param = { DB.NewDBParameter("@p1", prio) };
                if (prio != "" && DB.ExecuteDataset(query, param).Rows.Count == 0) {
                    throw new Exception("One or more tickete priorities have been removed.");
                }
            }

            // All writes are guarded here. An empty name, or a chksm value that
            // General.ValidChecksum rejects, skips every write and still returns a JSON reply with
            // no error and no rows.
            if (name != "" && General.ValidChecksum(cont.Request["chksm"], name)) {
                string query = "Select name from htblemailtemplates where templateid=@p2";
                IDbDataParameter[] param = { DB.NewDBParameter("@p2", id) };
                // The name is read before the update so that the config log records the template's
                // previous name.
                string tname = (string)DB.ExecuteScalar(query, param);

                // This first update stores the raw submitted text. The rewritten text with cid:
                // references overwrites it near the end.
                query = "UPDATE htblemailtemplates SET text=@p1, name=@p3, replytype=@p6, addnotehistory=@p7, enabled = @p8 WHERE templateid=@p5";
                param = new IDbDataParameter[6] { DB.NewDBParameter("@p1", emailtemplatetext), DB.NewDBParameter("@p3", name),
                DB.NewDBParameter("@p5", id), DB.NewDBParameter("@p6", replyoptions), DB.NewDBParameter("@p7", includenote),
                DB.NewDBParameter("@p8", replyenabled)};
                DB.ExecuteNonQuery(query, param);

                ConfigLog.Write((int)ChangeType.updated, "Altered 'Outgoing e-mail' template: '" + tname + "'. (Outgoing e-mail templates)", User.Current());
                
                // Link rows are replaced wholesale: all rows for this template are deleted, then
                // one row is inserted per submitted id. types[0] == "" means the split produced
                // only the empty element, so nothing is inserted.
                query = "DELETE FROM htblemailtemplatestickettypes WHERE templateid=@p1";
                IDbDataParameter[] param3 = { DB.NewDBParameter("@p1", id) };
                DB.ExecuteNonQuery(query, param3);
                if (types[0] != "") {
                    for (i = 0; i < types.Length; i++) {
                        query = "INSERT htblemailtemplatestickettypes (templateid,tickettypeid) VALUES (@p1,@p2)";
                        IDbDataParameter[] param4 = { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", types[i]) };
                        DB.ExecuteNonQuery(query, param4);
                    }
                }

                query = "DELETE FROM htblemailtemplatesticketstates WHERE templateid=@p1";
                IDbDataParameter[] param7 = { DB.NewDBParameter("@p1", id) };
                DB.ExecuteNonQuery(query, param7);
                if (states[0] != "") {
                    for (i = 0; i < states.Length; i++) {
                        query = "INSERT htblemailtemplatesticketstates (templateid,ticketstateid) VALUES (@p1,@p2)";
                        IDbDataParameter[] param5 = { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", states[i]) };
                        DB.ExecuteNonQuery(query, param5);
                    }
                }

                query = "DELETE FROM htblemailtemplatespriorities WHERE templateid=@p1";
                IDbDataParameter[] param8 = { DB.NewDBParameter("@p1", id) };
                DB.ExecuteNonQuery(query, param8);
                // Whether priorities are inserted is decided by the priorities list.
                if (priorities[0] != "") {
                    for (i = 0; i < priorities.Length; i++) {
                        query = "INSERT htblemailtemplatespriorities (templateid,priority) VALUES (@p1,@p2)";
                        IDbDataParameter[] param9 = { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", priorities[i]) };
                        DB.ExecuteNonQuery(query, param9);
                    }
                }

                // Image files are written under the site root in helpdesk\files, and doubled
                // backslashes from joining the MapPath result are collapsed. A creation failure
                // becomes a CustomException, which the outer handler does not log to file.
                string dirpath = (cont.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                if (!Directory.Exists(dirpath)) {
                    try {
                        Directory.CreateDirectory(dirpath);
                    } catch (Exception ex) {
                        throw new CustomException("Error creating attachments directory. <br/>" + ex.Message);
                    }
                }

                Text = emailtemplatetext;

                // First pass: each src="data:image/…" value is cut out and base64-decoded into
                // foundImgs. In newCode it is replaced by a temporary key of the form
                // cid:<filename>@<8 hex>.<8 hex>.
                string newCode = "";
                Dictionary<string, Byte[]> foundImgs = new Dictionary<string, Byte[]>();

                i = 0;
                // The search starts at i, so the returned index is relative to i, and it += i
                // makes it absolute.
                while ((it = Text.Substring(i, Text.Length - i).IndexOf("src=\"data:image/")) > -1) {
                    it += i;
                    try {
                        // t is the image subtype between the prefix and the next ';', e.g. "png"
                        // for data:image/png;base64,…. If another src=" appears before that ';',
                        // the match is not treated as a data URI and the catch copies it through.
                        string t = Text.Substring(it + "src=\"data:image/".Length, 
                            Text.Substring(it + "src=\"data:image/".Length).IndexOf(';'));
                        if (t.Contains("src=\"")) {
                            throw new Exception("Possible other image tag");
                        }
                        // it + 15 is the '/' that ends the 16-character prefix. ind is the closing
                        // quote of the src value, and closeimg is the first '>' after that point.
                        ind = Text.Substring(it + 15).IndexOf('"') + it + 15;
                        int closeimg = Text.Substring(it + 15).IndexOf(">") + it + 15;
                        // The file name comes from the last alt="…" before that '>', so an alt
                        // placed after src in the same tag is still found. If none is found or it
                        // is empty, a GUID name is used with the subtype as extension, jpeg
                        // becoming jpg.
                        i2 = Text.Substring(0, closeimg).LastIndexOf("alt=\"");
                        string filename = i2 == -1 ? "" : Text.Substring(i2 + "alt=\"".Length, Text.Substring(i2 + "alt=\"".Length).IndexOf('"'));
                        if (filename == "") {
                            filename = Guid.NewGuid().ToString() + "." + (t == "jpeg" ? "jpg" : t);
                        }
                        // The random suffix keeps keys distinct even when two images share a file
                        // name.
                        string cid = Guid.NewGuid().ToString().Replace("-","").Substring(0,8) + "." + Guid.NewGuid().ToString().Replace("-","").Substring(0,8);
                        filename = filename.Replace(" ", "");
                        // The base64 payload starts 8 characters (the length of ";base64,") after
                        // the first ';' and runs to the closing quote. Example:
                        // src="data:image/png;base64,AAAA" with alt="my logo" gives the key
                        // cid:mylogo@… mapped to the decoded bytes of AAAA.
                        foundImgs.Add("cid:" + filename + "@" + cid,
                            Convert.FromBase64String(Text.Substring((Text.Substring(it).IndexOf(';') + it + ";base64,".Length), (ind - (Text.Substring(it).IndexOf(';') + it + ";base64,".Length)))));
                        // Copies the text up to and including src=", writes the key and a closing
                        // quote, then resumes just after the old closing quote.
                        newCode += Text.Substring(i, it + "src=\"".Length - i) + "cid:" + filename + "@" + cid + "\"";
                        i = ind + 1;
                    } catch {
                        newCode += Text.Substring(i, it + "src=\"data:image/".Length - i);
                        i = it + "src=\"data:image/".Length;
                    }
                }
                newCode += Text.Substring(i, Text.Length - i);
                Text = newCode;

                // images from older version
                newCode = "";
                // Four passes follow, alternating between Text and newCode as source and target,
                // so after the last pass the result is back in Text. They cover attachment links
                // built with this host's authority or as a relative path, each with &amp; or a
                // plain & before fileuid.
                i = 0;
                while ((it = Text.Substring(i, Text.Length - i).IndexOf("src=\"" + cont.Request.Url.GetLeftPart(UriPartial.Authority) 
                    + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=")) > -1) {
                    // l marks where src=" starts, and it is moved to the first character of the
                    // fileuid value.
                    int l = it + i;
                    it += (cont.Request.Url.GetLeftPart(UriPartial.Authority) + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=").Length+i+"src=\"".Length;
                    // ind is the closing quote of the src value. andind is the first '&' found
                    // from it + 15 onward, taken as the end of the uid.
                    ind = Text.Substring(it + 15).IndexOf('"') + it + 15;
                    int andind = Text.Substring(it + 15).IndexOf('&') + it + 15;

                    // The uid is joined through htblfiles to the stored contentid. When no row
                    // matches, the src becomes a bare "cid:".
                    query = "SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                    param = new IDbDataParameter[] { DB.NewDBParameter("@p1", Text.Substring(it, andind - it)) };
                    DataTable dt = DB.ExecuteDataset(query, param);
                    newCode += Text.Substring(i, l + "src=\"".Length - i) + "cid:" + (dt.Rows.Count > 0 ? dt.Rows[0]["contentid"].ToString() : "") + "\"";
                    i = ind + 1;
                }
                newCode += Text.Substring(i, Text.Length - i);
                // Text is cleared so it can collect the next pass's output.
                Text = "";

                i = 0;
                // Same as the previous pass, but for links with a plain & instead of &amp;.
                while ((it = newCode.Substring(i, newCode.Length - i).IndexOf("src=\"" + cont.Request.Url.GetLeftPart(UriPartial.Authority) 
                    + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=")) > -1) {
                    int l = it + i;
                    it += (cont.Request.Url.GetLeftPart(UriPartial.Authority) + "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=").Length+i+"src=\"".Length;
                    ind = newCode.Substring(it + 15).IndexOf('"') + it + 15;
                    int andind = newCode.Substring(it + 15).IndexOf('&') + it + 15;

                    query = "SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                    param = new IDbDataParameter[] { DB.NewDBParameter("@p1", newCode.Substring(it, andind - it)) };
                    DataTable dt = DB.ExecuteDataset(query, param);
                    Text += newCode.Substring(i, l + "src=\"".Length - i) + "cid:" + (dt.Rows.Count > 0 ? dt.Rows[0]["contentid"].ToString() : "") + "\"";
                    i = ind + 1;
                }
                Text += newCode.Substring(i, newCode.Length - i);
                newCode = "";

                i = 0;
                // Relative links in the &amp; form.
                while ((it = Text.Substring(i, Text.Length - i).IndexOf("src=\"HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=")) > -1) {
                    int l = it + i;
                    it += "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=".Length+i+"src=\"".Length;
                    ind = Text.Substring(it + 15).IndexOf('"') + it + 15;
                    int andind = Text.Substring(it + 15).IndexOf('&') + it + 15;
                    query = "SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                    param = new IDbDataParameter[] { DB.NewDBParameter("@p1", Text.Substring(it, andind - it)) };
                    DataTable dt = DB.ExecuteDataset(query, param);
                    newCode += Text.Substring(i, l + "src=\"".Length - i) + "cid:" + (dt.Rows.Count > 0 ? dt.Rows[0]["contentid"].ToString() : "") + "\"";
                    i = ind + 1;
                }
                newCode += Text.Substring(i, Text.Length - i);
                Text = "";

                i = 0;
                // Relative links in the plain & form. This output lands in Text, which is used
                // from here on.
                while ((it = newCode.Substring(i, newCode.Length - i).IndexOf("src=\"HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=")) > -1) {
                    int l = it + i;
                    it += "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=".Length+i+"src=\"".Length;
                    ind = newCode.Substring(it + 15).IndexOf('"') + it + 15;
                    int andind = newCode.Substring(it + 15).IndexOf('&') + it + 15;
                    query = "SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                    param = new IDbDataParameter[] { DB.NewDBParameter("@p1", newCode.Substring(it, andind - it)) };
                    DataTable dt = DB.ExecuteDataset(query, param);
                    Text += newCode.Substring(i, l + "src=\"".Length - i) + "cid:" + (dt.Rows.Count > 0 ? dt.Rows[0]["contentid"].ToString() : "") + "\"";
                    i = ind + 1;
                }
                Text += newCode.Substring(i, newCode.Length - i);

                // replaces maps each temporary key to its final cid, but only once that image's
                // attachment row has been stored.
                Dictionary<string, string> replaces = new Dictionary<string,string>();

                // Each decoded image's bytes must load as a System.Drawing image. Otherwise the
                // exception leaves this loop and ends the save through the outer catch, with the
                // earlier writes already done.
                if (foundImgs.Count > 0) {
                    foreach (KeyValuePair<string, Byte[]> pair in foundImgs) {
                        SHA1 sha1 = new SHA1CryptoServiceProvider();
                        try {
                            MemoryStream ms = new MemoryStream(pair.Value);
                            try {
                                System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                                // Image.FromStream has read the stream, so its position is reset
                                // before the same bytes are hashed.
                                ms.Position = 0;

                                /* sha1 hash */
                                StringBuilder sb = new StringBuilder();
                                // Two lower-case hex digits per byte give a 40-character SHA-1
                                // string, used to find an identical file already stored.
                                foreach (byte b in sha1.ComputeHash(ms)) {
                                    sb.Append(b.ToString("x2").ToLower());
                                }
                                string sha1File = sb.ToString();

                                /* file uid on disk */
                                query = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
                                IDbDataParameter[] SQLparams5 = { DB.NewDBParameter("@bithash", sha1File) };
                                DataTable dt = DB.ExecuteDataset(query, SQLparams5);
                                // A new GUID becomes the file name on disk unless a row with the
                                // same hash exists, in which case that row's uid is reused.
                                string uidFile = Guid.NewGuid().ToString();
                                string path = dirpath;
                                bool fileOk = true;

                                // The file is written when no matching row exists, or when the row
                                // exists but its file is missing from disk. In the second case the
                                // row's uploaded time is refreshed.
                                if (dt.Rows.Count != 0) {
                                    uidFile = dt.Rows[0]["uid"].ToString();
                                    if (File.Exists(path + uidFile)) {
                                        fileOk = false;
                                    }
                                }
                                // Recovers the file name between "cid:" and the last '@' of the
                                // key.
                                string filename = pair.Key.Substring(4, pair.Key.LastIndexOf("@") - 4);
                                if (fileOk) {
                                    img.Save(path + uidFile);
                                    if (dt.Rows.Count > 0) {
                                        query = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1";
                                        param = new IDbDataParameter[] { DB.NewDBParameter("@p1", dt.Rows[0]["fileid"]) };
                                        DB.ExecuteNonQuery(query, param);
                                    }
                                }

                                int newFid;
                                // New content gets an htblfiles row and its generated fileid,
                                // while reused content keeps the existing fileid.
                                if (dt.Rows.Count == 0) {
                                    query = "INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())";
                                    IDbDataParameter[] SQLparams = {
                                        DB.NewDBParameter("@uid", uidFile),
                                        DB.NewDBParameter("@bithash", sha1File)
                                    };
                                    DB.ExecuteInsert(query, out newFid, SQLparams);
                                } else {
                                    newFid = int.Parse(dt.Rows[0]["fileid"].ToString());
                                }

                                /* attachment relation table */
                                try {
                                    query = "INSERT INTO htblemailtemplatesattachements(templateid,fileid,contentid,mediatype,filename) VALUES(@templateid,@fileid,@contentid,@mediatype,@filename)";
                                    IDbDataParameter[] param4 = {
                                                DB.NewDBParameter("@templateid", id), 
                                                DB.NewDBParameter("@fileid", newFid),
                                                DB.NewDBParameter("@contentid", newFid + "." + newFid + pair.Key.Substring(4 + filename.Length)), 
                                                DB.NewDBParameter("@mediatype",General.GetImageContentType(img)), 
                                                DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename)
                                    };
                                    DB.ExecuteDataset(query, param4);
                                    // The replacement is recorded only if the insert succeeds. A
                                    // failed insert is swallowed, and the template keeps the
                                    // temporary key for that image.
                                    replaces.Add(pair.Key, "cid:" + newFid + "." + newFid + pair.Key.Substring(4 + filename.Length));
                                } catch { }
                            } finally {
                                ms.Dispose();
                            }
                        } finally {
                            sha1.Dispose();
                        }
                    }
                }


                // Swaps each recorded temporary key for its final cid in the text.
                foreach (var rep in replaces) {
                    Text = Text.Replace(rep.Key, rep.Value);
                }

                // Overwrites the raw text stored by the first update with the rewritten HTML.
                query = "UPDATE htblemailtemplates SET text = @text WHERE templateid = @templateid";
                IDbDataParameter[] sqlparams6 = { DB.NewDBParameter("@text", Text), DB.NewDBParameter("@templateid", id) };
                DB.ExecuteNonQuery(query, sqlparams6);

                //get states
                query = "SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblemailtemplatesticketstates ON htblticketstates.ticketstateid = htblemailtemplatesticketstates.ticketstateid\r\n                                                        WHERE htblemailtemplatesticketstates.templateid = @p1";
                // The summaries read the just-written link rows back from the database, so they
                // show names and colours as stored.
                param3 = new IDbDataParameter[] { DB.NewDBParameter("@p1", id) };
                DataTable dt3 = DB.ExecuteDataset(query, param3);
                // statestitle lists every state name for the tooltip, while states2 shows at most
                // three coloured names.
                string statestitle = "";
                foreach (DataRow row in dt3.Rows) {
                    if (statestitle != "") {
                        statestitle += ", ";
                    }
                    statestitle += row["statename"];
                }
                int curr = 0;
                string states2 = "";
                foreach (DataRow row in dt3.Rows) {
                    // curr counts the names shown. On a fourth row ", ..." is added and the loop
                    // stops, so exactly three rows give no ellipsis. Example: five states A–E show
                    // "A, B, C, ...".
                    if (curr == 3) {
                        states2 += "<span>, ...</span>";
                        break;
                    }
                    curr++;
                    if (states2 != "") {
                        states2 += "<span>, </span>";
                    }
                    states2 += "<span><span style=\"color: " + row["color"] + ";\">" + row["statename"] + "</span></span>";
                }

                //get types
                query = "SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblemailtemplatestickettypes ON htbltickettypes.tickettypeid = htblemailtemplatestickettypes.tickettypeid\r\n                                                        WHERE htblemailtemplatestickettypes.templateid = @p1";
                param = new IDbDataParameter[] { DB.NewDBParameter("@p1", id) };
                DataTable dt1 = DB.ExecuteDataset(query, param);
                string typestitle = "";
                foreach (DataRow row in dt1.Rows) {
                    if (typestitle != "") {
                        typestitle += ", ";
                    }
                    typestitle += row["typename"];
                }
                curr = 0;
                string types2 = "";
                foreach (DataRow row in dt1.Rows) {
                    if (curr == 3) {
                        types2 += "<span>, ...</span>";
                        break;
                    }
                    curr++;
                    if (types2 != "") {
                        types2 += "<span>, </span>";
                    }
                    // Each type shows its icon as a background image with 18px left padding,
                    // coloured with the ticket type cache entry for its id.
                    types2 += "<span><span style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + row["icon"] + "') 0px 0px no-repeat; padding-left: 18px; color: " + GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, row["tickettypeid"].ToString(), null) + ";\">" + row["typename"] + "</span></span>";
                }

                //get priorities
                query = "SELECT htblpriorities.name, htblpriorities.color FROM htblpriorities INNER JOIN htblemailtemplatespriorities ON htblemailtemplatespriorities.priority = htblpriorities.priority\r\n                                                        WHERE htblemailtemplatespriorities.templateid = @p1";
                // Priorities are summarised the same way, using their name and color columns.
                IDbDataParameter[] param2 = { DB.NewDBParameter("@p1", id) };
                DataTable dt2 = DB.ExecuteDataset(query, param2);
                string prioritylooks = "";
                foreach (DataRow row in dt2.Rows) {
                    if (prioritylooks != "") {
                        prioritylooks += ", ";
                    }
                    prioritylooks += row["name"];
                }
                curr = 0;
                string priorities2 = "";
                foreach (DataRow row in dt2.Rows) {
                    if (curr == 3) {
                        priorities2 += "<span>, ...</span>";
                        break;
                    }
                    curr++;
                    if (priorities2 != "") {
                        priorities2 += "<span>, </span>";
                    }
                    priorities2 += "<span><span style=\"color: " + row["color"] + ";\">" + row["name"] + "</span></span>";
                }

                // The summary row goes into the JsReturnObject's AddedRows list in this order:
                // name, reply type description, states, types, priorities, note flag, enabled
                // flag.
                List<string[]> rows = j.AddedRows;
                string[] perm = { name, ((GARTATRO.Enums.ReplyType)replyoptions).GetDescription(), 
                    "<div title=\"" + statestitle + "\">" + states2 + "</div>", 
                    "<div title=\"" + typestitle + "\">" + types2 + "</div>", 
                    "<div title=\"" + prioritylooks + "\">" + priorities2 + "</div>", 
                    includenote == 1 ? "1" : "0", replyenabled == 1 ? "1" : "0" };
                rows.Add(perm);

                // These calls run only after every write above has succeeded, since any exception
                // skips them.
                GARTATRO.Controllers.TemplateController.UpdateTemplate(id);
                GARTATRO.Controllers.UpdateController.Update(new GARTATRO.Enums.UpdateItem[] { GARTATRO.Enums.UpdateItem.OutgoingEmailTemplates });
            }
        } catch (Exception ex) {
            // A CustomException message is passed back without a log entry, while any other
            // exception is logged to file first. Either way Error is set and the message is
            // returned.
            if (ex.GetType() != typeof(CustomException)) {
                ErrorLogging.LogToFile(ex, "");
            }
            j.Error = true;
            j.Emsg = ex.Message;
        }
        // The JSON is written whether or not the save succeeded, provided any failure happened
        // inside the try.
        cont.Response.Write(j.GetJson());
    }
}
}
