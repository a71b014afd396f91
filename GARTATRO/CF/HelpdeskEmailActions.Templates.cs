/*
 * Handles requests for outgoing e-mail templates. Each method reads form values from the current
 * HttpContext, works on the template tables through DB, and writes a JsReturnObject as JSON to the
 * page response, setting Error and Emsg when something throws. SaveNewTemplate checks the selected
 * ticket types, states and priorities, then inserts the template and its link rows. It moves
 * inline base64 images out of the HTML into deduplicated files on disk, rewrites their src values
 * to cid references and returns a rendered grid row. DeleteTemplate removes one template by id.
 * UpdateTypes, UpdateStates and UpdatePriorities return the options whose combinations no other
 * template with the same reply type covers yet, ignoring the template named by origid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LSNamespace = GARTATRO;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Drawing;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public partial class HelpdeskEmailActions
    {
        /// <summary>
        /// Expects shownstates, showntypes and shownpriorities to be present, possibly empty, and
        /// autoreplyoptions to be an integer. These are read before the try block, so their
        /// failures are not turned into a JSON error.
        /// </summary>
        private static void SaveNewTemplate()
        {
            HttpContext context = HttpContext.Current;
            // The current handler is cast to Page so the result can be written through its
            // Response.
            Page page = (Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject jo = new GARTATRO.WS.Exclude.JsReturnObject();
            string n = context.Request["templatetext"];
            string name = context.Request["name"];
            // Splitting an empty field gives a one-element array holding "", which is why the
            // checks below skip empty entries and the link inserts test element 0.
            string[] arr = context.Request["shownstates"].Split(',');
            string[] arr2 = context.Request["showntypes"].Split(',');
            string[] arr3 = context.Request["shownpriorities"].Split(',');
            // A ticked checkbox posts "on"; any other value, including an absent field, maps to 0.
            int historynote = context.Request["addnotehistory"] == "on" ? 1 : 0;
            int replytype = int.Parse(context.Request["autoreplyoptions"]);
            int enabled = context.Request["enabled"] == "on" ? 1 : 0;
            
            try
            {
                // Each non-empty id must still exist in its lookup table. The first missing one
                // aborts the save before anything is written, and its message reaches the client
                // through the catch at the end.
                foreach (string t in arr2)
                {
                    if (t != "" && DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypes WHERE tickettypeid = @p1", DB.NewDBParameter("@p1", t)).Rows.Count == 0)
                    {
                        throw new Exception("One or more tickete types have been removed.");
                    }
                }
                foreach (string s in arr)
                {
                    if (s != "" && DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1", DB.NewDBParameter("@p1", s)).Rows.Count == 0)
                    {
                        throw new Exception("One or more ticket states have been removed.");
                    }
                }
                foreach (string t in arr3)
                {
                    if (t != "" && DB.ExecuteDataset("SELECT priority FROM htblpriorities WHERE priority = @p1", DB.NewDBParameter("@p1", t)).Rows.Count == 0)
                    {
                        throw new Exception("One or more ticket priorities have been removed.");
                    }
                }
                // An empty name saves nothing; the response then carries no rows and no error.
                if (name != "")
                {
                    int art = 0;
                    // The new id is MAX(templateid) plus one. On an empty table MAX returns NULL,
                    // ToString gives "", TryParse leaves art at 0, and the first template gets id
                    // 1; with ids up to 7 the new one is 8.
                    int.TryParse(DB.ExecuteDataset("SELECT MAX(templateid) FROM htblemailtemplates").Rows[0][0].ToString(), out art);
                    art++;
                    // This first insert stores the raw text, data: URIs included; the row is
                    // overwritten near the end once inline images have been extracted. outgoing is
                    // fixed at 1, the value UpdateStates filters on.
                    DB.ExecuteNonQuery("INSERT htblemailtemplates (name,text,outgoing,templateid,replytype,addnotehistory,enabled) VALUES(@p1,@p2,1,@p5,@p6,@p7,@p8)", DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", n),
                        DB.NewDBParameter("@p5", art), DB.NewDBParameter("@p6", replytype), DB.NewDBParameter("@p7", historynote), DB.NewDBParameter("@p8", enabled));
                    // Link rows are written only when element 0 is non-empty, that is, when the
                    // client sent a selection for that group.
                    if (arr[0] != "") foreach (string t in arr) { DB.ExecuteNonQuery("INSERT htblemailtemplatesticketstates (templateid,ticketstateid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", art), DB.NewDBParameter("@p2", t)); }
                    if (arr2[0] != "") foreach (string t in arr2) { DB.ExecuteNonQuery("INSERT htblemailtemplatestickettypes (templateid,tickettypeid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", art), DB.NewDBParameter("@p2", t)); }
                    if (arr3[0] != "") foreach (string t in arr3) { DB.ExecuteNonQuery("INSERT htblemailtemplatespriorities (templateid,priority) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", art), DB.NewDBParameter("@p2", t)); }

                    #region attachement logic

                    // MapPath("~") may already end in a backslash; the Replace collapses the
                    // doubled separator this produces when the folder part is appended.
                    string filesFolder = (context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\");
                    if (!Directory.Exists(filesFolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(filesFolder);
                        }
                        catch (Exception ex)
                        {
                            // Wrapped as CustomException so the final catch returns the message
                            // without writing it to the error log.
                            throw new Exceptions.CustomException("Error creating attachments directory. <br/>" + ex.Message);
                        }
                    }

                    int index;
                    // start marks how much of text has already been copied into tempText. tempText
                    // is rebuilt piece by piece, with each accepted data URI replaced by a
                    // temporary cid reference.
                    int start = 0;
                    int temp = 0;
                    string text = n;
                    string tempText = "";
                    
                    // Collect all inline images in text
                    Dictionary<string, byte[]> inlineImages = new Dictionary<string, byte[]>();
                    // Searches from start onward for the 16-character marker src="data:image/.
                    // IndexOf works on the substring, so index is relative and is shifted back to
                    // an absolute position on the next line.
                    while ((index = text.Substring(start, text.Length - start).IndexOf("src=\"data:image/")) > -1)
                    {
                        index += start;
                        try
                        {
                            // The content type runs from just after the marker to the next ';';
                            // for data:image/png;base64,... this gives png.
                            string contentType = text.Substring(index + 16, text.Substring(index + 16).IndexOf(';'));
                            // If no ';' occurs before another image tag, the slice reaches into
                            // that tag. Throwing sends this match to the catch, which leaves it
                            // untouched.
                            if (contentType.Contains("src=\""))
                                throw new Exception("Possible other image tag");
                            // index + 15 is the '/' before the content type. index2 is the closing
                            // quote of the src value, and index3 is the next '>', where the tag
                            // ends.
                            int index2 = text.Substring(index + 15).IndexOf('"') + index + 15;
                            int index3 = text.Substring(index + 15).IndexOf(">") + index + 15;
                            // The name comes from the last alt=" found before that '>', up to its
                            // closing quote. Without one, a GUID is used with the content type as
                            // extension, and jpeg becomes jpg.
                            temp = text.Substring(0, index3).LastIndexOf("alt=\"");
                            string fileName = (temp == -1 ? "" : text.Substring(temp + 5, text.Substring(temp + 5).IndexOf('"')));
                            if (fileName == "")
                                fileName = Guid.NewGuid().ToString() + "." + (contentType == "jpeg" ? "jpg" : contentType);

                            // A random domain made of two 8-character GUID fragments gives each
                            // temporary cid key its own suffix, even when two images share a file
                            // name.
                            string domain = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                            fileName = fileName.Replace(" ", "");
                            // The base64 payload starts 8 characters after the first ';' following
                            // the marker (the length of ;base64,) and ends at index2. A malformed
                            // payload, or a key already in the dictionary, throws here, and the
                            // catch keeps the data URI as it was.
                            inlineImages.Add("cid:" + fileName + "@" + domain, Convert.FromBase64String(text.Substring(text.Substring(index).IndexOf(';') + index + 8, index2 - (text.Substring(index).IndexOf(';') + index + 8))));
                            // Copies text up to and including src=" (index + 5), then the
                            // temporary reference and a closing quote. Scanning resumes after the
                            // original quote.
                            tempText += text.Substring(start, index + 5 - start) + "cid:" + fileName + "@" + domain + "\"";
                            start = index2 + 1;
                        }
                        catch
                        {
                            // On any failure the text through the marker is copied verbatim and
                            // the scan moves past it, so each pass advances start and the loop
                            // ends.
                            tempText += text.Substring(start, index + 16 - start);
                            start = index + 16;
                        }
                    }
                    // Appends whatever follows the last marker, or the whole text when there was
                    // none.
                    tempText += text.Substring(start, text.Length - start);
                    text = tempText;

                    // Clears attachment rows for this id so the table holds only what the loop
                    // below inserts.
                    DB.ExecuteNonQuery("DELETE FROM htblemailtemplatesattachements WHERE templateid = @templateid", DB.NewDBParameter("@templateid", art));

                    var replacements = new Dictionary<string, string>();
                    if (inlineImages.Count > 0)
                    {
                        foreach (var inlineImage in inlineImages)
                        {
                            // Each image's original bytes are hashed with SHA-1 and looked up in
                            // htblfiles, so identical content shares one stored file.
                            // Image.FromStream throws on bytes it cannot read as an image, and
                            // that exception ends the save through the outer catch.
                            using (var shaM = new System.Security.Cryptography.SHA1CryptoServiceProvider())
                            {
                                using (var ms = new MemoryStream(inlineImage.Value))
                                {    
                                    var img = Image.FromStream(ms);
                                    // FromStream has moved the stream position; rewinding makes
                                    // the hash cover all of the bytes.
                                    ms.Position = 0;

                                    byte[] bithash = shaM.ComputeHash(ms);
                                    StringBuilder sb = new StringBuilder();
                                    foreach (byte b in bithash)
                                    {
                                        // Each byte becomes two lowercase hex digits, so a SHA-1
                                        // hash yields a 40-character string.
                                        sb.Append(b.ToString("x2").ToLower());
                                    }
                                    string bitHashString = sb.ToString();

                                    DataTable dt = DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash", bitHashString));
                                    string uid = Guid.NewGuid().ToString();
                                    string file = filesFolder;
                                    // A known hash whose file is still on disk is reused without
                                    // writing. A known hash whose file is missing is saved again
                                    // under its old uid, and its uploaded time is refreshed. An
                                    // unknown hash gets a new GUID uid and a new htblfiles row.
                                    bool save = true;
                                    if (dt.Rows.Count != 0)
                                    {
                                        uid = dt.Rows[0]["uid"].ToString();
                                        if (File.Exists(file + uid)) save = false;
                                    }

                                    string newKey = inlineImage.Key.Substring(4, inlineImage.Key.LastIndexOf("@") - 4);
                                    
                                    if (save)
                                    {
                                        img.Save(file + uid);
                                        if (dt.Rows.Count > 0) DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", DB.NewDBParameter("@p1", dt.Rows[0]["fileid"]));
                                    }
                                    int fileId;
                                    // ExecuteInsert returns the new row's id through fileId; an
                                    // existing row's id is parsed from the lookup instead.
                                    if (dt.Rows.Count == 0) DB.ExecuteInsert("INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())", out fileId, DB.NewDBParameter("@uid", uid), DB.NewDBParameter("@bithash", bitHashString));
                                    else fileId = int.Parse(dt.Rows[0]["fileid"].ToString());
                                    try
                                    {
                                        DB.ExecuteDataset("INSERT INTO [htblemailtemplatesattachements](templateid,fileid,contentid,mediatype,filename) VALUES(@templateid,@fileid,@contentid,@mediatype,@filename)",
                                            DB.NewDBParameter("@templateid", art),
                                            DB.NewDBParameter("@fileid", fileId),
                                            DB.NewDBParameter("@contentid", fileId.ToString() + "." + fileId + inlineImage.Key.Substring(4 + newKey.Length)),
                                            DB.NewDBParameter("@mediatype", General.GetImageContentType(img)),
                                            DB.NewDBParameter("@filename", (newKey.Length > 256 ? newKey.Substring(0, 256) : newKey)));
                                        replacements.Add(inlineImage.Key, "cid:" + fileId + "." + fileId + inlineImage.Key.Substring(4 + newKey.Length));
                                    }
                                    catch{}
                                }
                            }
                        }
                    }
                    // Swaps each temporary key for its final cid:fileId.fileId@domain form, so the
                    // HTML and the attachment rows name the same content id.
                    foreach (var replacement in replacements)
                        text = text.Replace(replacement.Key, replacement.Value);

                    #endregion attachement logic

                    // Replaces the raw text stored by the first insert with the rewritten one.
                    DB.ExecuteNonQuery("UPDATE htblemailtemplates SET text = @text WHERE templateid = @templateid", 
                        DB.NewDBParameter("@text", text), DB.NewDBParameter("@templateid", art));

                    // The summary columns are read back through the link tables, not from the
                    // request, so they show the names and colors currently stored in the lookup
                    // tables.
                    DataTable dtStates = DB.ExecuteDataset(@"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblemailtemplatesticketstates ON htblticketstates.ticketstateid = htblemailtemplatesticketstates.ticketstateid
                                                        WHERE htblemailtemplatesticketstates.templateid = @p1", DB.NewDBParameter("@p1", art));
                    // statesAlt lists every name for the title tooltip, while states shows at most
                    // three. With five states, rows one to three are appended as temp goes from 0
                    // to 3, and the fourth row finds temp == 3, appends ", ..." and stops.
                    string statesAlt = "";
                    foreach (DataRow dr in dtStates.Rows) { if (statesAlt != "") statesAlt += ", "; statesAlt += dr["statename"]; }
                    string states = "";
                    temp = 0;
                    foreach (DataRow dr in dtStates.Rows)
                    {
                        if (temp == 3) { states += "<span>, ...</span>"; break; } else temp++;
                        if (states != "") states += "<span>, </span>";
                        states += "<span><span style=\"color: " + dr["color"] + ";\">" + dr["statename"] + "</span></span>";
                    }

                    DataTable dtTypes = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblemailtemplatestickettypes ON htbltickettypes.tickettypeid = htblemailtemplatestickettypes.tickettypeid
                                                        WHERE htblemailtemplatestickettypes.templateid = @p1", DB.NewDBParameter("@p1", art));
                    string typesAlt = "";
                    foreach (DataRow dr in dtTypes.Rows) { if (typesAlt != "") typesAlt += ", "; typesAlt += dr["typename"]; }
                    string types = "";
                    temp = 0;
                    foreach (DataRow dr in dtTypes.Rows)
                    {
                        if (temp == 3) { types += "<span>, ...</span>"; break; } else temp++;
                        if (types != "") types += "<span>, </span>";
                        // The icon path comes from the joined row, but the color is fetched from
                        // the ticket type cache by id.
                        types += "<span><span style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + dr["icon"] + "') 0px 0px no-repeat; padding-left: 18px; color: " + GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, dr["tickettypeid"].ToString(), null) + ";\">" + dr["typename"] + "</span></span>";
                    }

                    DataTable dtPriorities = DB.ExecuteDataset(@"SELECT htblpriorities.name, htblpriorities.color FROM htblpriorities INNER JOIN htblemailtemplatespriorities ON htblemailtemplatespriorities.priority = htblpriorities.priority
                                                        WHERE htblemailtemplatespriorities.templateid = @p1", DB.NewDBParameter("@p1", art));
                    string prioritiesAlt = "";
                    foreach (DataRow dr in dtPriorities.Rows) { if (prioritiesAlt != "") prioritiesAlt += ", "; prioritiesAlt += dr["name"]; }
                    string priorities = "";
                    temp = 0;
                    foreach (DataRow dr in dtPriorities.Rows)
                    {
                        // Same three-item cap as the states and types columns above.
                        if (temp == 3) { priorities += "<span>, ...</span>"; break; } else temp++;
                        if (priorities != "") priorities += "<span>, </span>";
                        priorities += "<span><span style=\"color: " + dr["color"] + ";\">" + dr["name"] + "</span></span>";
                    }
                    // Builds one grid row: id, HTML-encoded name, reply type description, the
                    // three summary blocks, the two checkbox states, an edit link and a
                    // translation link carrying the new id.
                    jo.AddedRows.Add(new string[] { (art).ToString(), HttpUtility.HtmlEncode(name), ((GARTATRO.Enums.ReplyType)replytype).GetDescription(),
                        "<div title=\"" + statesAlt + "\">" + states + "</div>",
                        "<div title=\"" + typesAlt + "\">" + types + "</div>",
                        "<div title=\"" + prioritiesAlt + "\">" + priorities + "</div>",
                        "<input type=\"checkbox\" title=\"addnotehistory\" " + (historynote == 1 ? "checked=\"checked\"" : "") + "/>",
                        "<input type=\"checkbox\" title=\"enabled\" " + (enabled == 1 ? "checked=\"checked\"" : "") + "/>",
                        "<a href=\"" + General.PathPrefix() + "configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"" + General.PathPrefix() + "images/edit.png\" /></a>",
                        "<a href=\"#\" class=\"altertextlanguages\" data-type=\"emailtemplate\" data-id=\"" + art + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"
                    });

                    // The config log and the UpdateController notice run only after every write
                    // above has succeeded.
                    ConfigLog.Write((int)ChangeType.added, "Added 'Outgoing e-mail' template: '" + name + "'. (Outgoing e-mail templates)", name, User.Current());
                    GARTATRO.Controllers.UpdateController.Update(GARTATRO.Enums.UpdateItem.OutgoingEmailTemplates);
                }
            }
            catch (Exception ex)
            {
                // CustomException is not logged to file, and every other exception is. Either way,
                // the message goes back to the client in Emsg.
                if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            // The JSON is written on success and on failure alike.
            page.Response.Write(jo.GetJson());
        }

        private static void DeleteTemplate()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            // templateid is parsed before the try, so a missing or non-numeric value is not
            // reported through the JSON object.
            int id = int.Parse(context.Request["templateid"]);
            GARTATRO.WS.Exclude.JsReturnObject jo = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                // Only the htblemailtemplates row is deleted here. The name in the log entry comes
                // from the request, not from the database.
                DB.ExecuteDataset("DELETE FROM htblemailtemplates WHERE templateid=@p1", DB.NewDBParameter("@p1", id));
                page.Response.Write("ok");
                ConfigLog.Write((int)ChangeType.deleted, "Deleted 'Outgoing e-mail' template: '" + context.Request["name"] + "'. (Outgoing e-mail templates)", context.Request["name"], User.Current());
                GARTATRO.Controllers.UpdateController.Update(GARTATRO.Enums.UpdateItem.OutgoingEmailTemplates);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            // Clearing drops the "ok" written above, so the response body holds only the JSON.
            page.Response.Clear();
            page.Response.Write(jo.GetJson());
        }

        private static void UpdateTypes()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject jo = new GARTATRO.WS.Exclude.JsReturnObject();
            // stateid holds the selected states. Each non-empty entry becomes its own @s parameter
            // OR-ed into the filter, so "3,,5" gives @s0 = 3 and @s1 = 5.
            string[] arr = context.Request["stateid"].Split(',');
            try
            {
                string origid = context.Request["origid"] ?? "";
                string q1 = "";
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                int count = 0;
                foreach (string p in arr)
                {
                    if (p != "")
                    {
                        if (q1 != "") q1 += " OR ";
                        q1 += "htblemailtemplatesticketstates.ticketstateid = @s" + count;
                        parameters.Add(DB.NewDBParameter("@s" + count, p));
                        count++;
                    }
                }
                // With no state selected the filter is empty, and every template with the reply
                // type counts.
                if (q1 != "") q1 = " AND (" + q1 + ")";
                // A type is returned while at least one of its type-priority pairs, compared as
                // text such as "4-2", is unused by other templates with this reply type and a
                // selected state. If another template already covers type 4 with priorities 1 and
                // 2, both pairs are excluded and type 4 drops out; if it covers only priority 1,
                // "4-2" keeps type 4 listed.
                string sql = @"SELECT DISTINCT tickettypeid, typename, icon FROM htbltickettypes CROSS JOIN htblpriorities
                                                        WHERE     (CONVERT(nvarchar(255), htbltickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblpriorities.priority) NOT IN
                                                        (SELECT     CONVERT(nvarchar(255), htblemailtemplatestickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblpriorities_1.priority) AS Expr1
                                                        FROM          htblemailtemplatestickettypes INNER JOIN
                                                                        htblemailtemplates ON htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid INNER JOIN
                                                                        htblemailtemplatesticketstates ON htblemailtemplatesticketstates.templateid = htblemailtemplates.templateid RIGHT OUTER JOIN 
                                                                        htblemailtemplatespriorities LEFT OUTER JOIN
                                                                        htblpriorities AS htblpriorities_1 ON htblemailtemplatespriorities.priority = htblpriorities_1.priority ON
                                                                        htblemailtemplates.templateid = htblemailtemplatespriorities.templateid
                                                        WHERE (htblemailtemplates.replytype = @p2) " + q1 + (origid == "" ? "" : " AND htblemailtemplates.templateid <> @orig") + ")) ORDER BY typename";

                // The art value is bound as the reply type. @orig is always added, but the SQL
                // names it only when origid is non-empty, which stops the edited template from
                // blocking its own choices.
                parameters.Add(DB.NewDBParameter("@p2", context.Request["art"]));
                parameters.Add(DB.NewDBParameter("@orig", origid));
                DataTable dt = DB.ExecuteDataset(sql, parameters.ToArray());

                foreach (DataRow dr in dt.Rows)
                {
                    // Each row goes back as id, name and icon.
                    jo.AddedRows.Add(new string[] { dr["tickettypeid"].ToString(), dr["typename"].ToString(), dr["icon"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }

        private static void UpdateStates()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject jo = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                string origid = context.Request["origid"] ?? "";
                // Uses the same approach as UpdateTypes, with type-state-priority triples, no
                // selection filter and an extra outgoing = 1 condition. A state stays available
                // while some type and priority combination with it is not taken by another
                // outgoing template with the same reply type.
                string sql = @"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color
                                                        FROM htbltickettypes CROSS JOIN htblticketstates CROSS JOIN htblpriorities
                                                        WHERE     ((CONVERT(nvarchar(255), htbltickettypes.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates.ticketstateid) + '-' + CONVERT(nvarchar(255), htblpriorities.priority)) NOT IN
                                                        (SELECT     CONVERT(nvarchar(255), htbltickettypes_1.tickettypeid) + '-' + CONVERT(nvarchar(255), htblticketstates_1.ticketstateid) + '-' + CONVERT(nvarchar(255), htblpriorities_1.priority) AS Expr1
                                                        FROM          htblticketstates AS htblticketstates_1 INNER JOIN
                                                                        htblemailtemplatesticketstates ON htblemailtemplatesticketstates.ticketstateid = htblticketstates_1.ticketstateid INNER JOIN
                                                                        htblemailtemplates ON htblemailtemplatesticketstates.templateid = htblemailtemplates.templateid RIGHT OUTER JOIN
                                                                        htblemailtemplatestickettypes LEFT OUTER JOIN
                                                                        htbltickettypes AS htbltickettypes_1 ON htblemailtemplatestickettypes.tickettypeid = htbltickettypes_1.tickettypeid ON 
                                                                        htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid RIGHT OUTER JOIN 
                                                                        htblemailtemplatespriorities LEFT OUTER JOIN
                                                                        htblpriorities AS htblpriorities_1 ON htblemailtemplatespriorities.priority = htblpriorities_1.priority ON
                                                                        htblemailtemplates.templateid = htblemailtemplatespriorities.templateid
                                                        WHERE      (htblemailtemplates.outgoing = 1) AND (htblemailtemplates.replytype = @p1)" + (origid == "" ? "" : " AND htblemailtemplates.templateid <> @orig") + @"))
                                                        ORDER BY htblticketstates.statename";

                // art binds the reply type, and @orig is passed even when the SQL does not
                // reference it.
                DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", context.Request["art"]), DB.NewDBParameter("@orig", origid));

                foreach (DataRow dr in dt.Rows)
                {
                    jo.AddedRows.Add(new string[] { dr["ticketstateid"].ToString(), dr["statename"].ToString(), dr["color"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }

        private static void UpdatePriorities()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            GARTATRO.WS.Exclude.JsReturnObject jo = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                string origid = context.Request["origid"] ?? "";
                // Both stateid and typeid are read inside the try, so a missing field comes back
                // as a JSON error instead of escaping the method.
                string[] arr = context.Request["stateid"].Split(',');
                string[] typearr = context.Request["typeid"].Split(',');
                string q1 = "";
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                int count = 0;
                foreach (string p in arr)
                {
                    if (p != "")
                    {
                        if (q1 != "") q1 += " OR ";
                        q1 += "htblemailtemplatesticketstates.ticketstateid = @s" + count;
                        parameters.Add(DB.NewDBParameter("@s" + count, p));
                        count++;
                    }
                }
                if (q1 != "") q1 = " AND (" + q1 + ")";

                string q2 = "";
                // count restarts for the type group; the separate @s and @t prefixes keep the
                // names unique in the shared parameter list.
                count = 0;
                foreach (string p in typearr)
                {
                    if (p != "")
                    {
                        if (q2 != "") q2 += " OR ";
                        q2 += "htblemailtemplatestickettypes.tickettypeid = @t" + count;
                        parameters.Add(DB.NewDBParameter("@t" + count, p));
                        count++;
                    }
                }
                if (q2 != "") q2 = " AND (" + q2 + ")";

                // A priority is hidden when another template with the same reply type has it and
                // matches at least one selected state and one selected type. The inner joins mean
                // only templates with links in all three link tables count. Selecting state 3 and
                // type 4, while a template links state 3, type 4 and priorities 1 and 2, leaves
                // every priority except 1 and 2.
                string sql = @"SELECT DISTINCT priority, name, color FROM htblpriorities
                                                        WHERE     (priority NOT IN
                                                        (SELECT     htblemailtemplatespriorities.priority
                                                        FROM          htblemailtemplatespriorities INNER JOIN
                                                                        htblemailtemplatestickettypes ON htblemailtemplatestickettypes.templateid = htblemailtemplatespriorities.templateid INNER JOIN
                                                                        htblemailtemplates ON htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid INNER JOIN
                                                                        htblemailtemplatesticketstates ON htblemailtemplatesticketstates.templateid = htblemailtemplates.templateid
                                                        WHERE (htblemailtemplates.replytype = @p2) " + q1 + q2 + (origid == "" ? "" : " AND htblemailtemplates.templateid <> @orig") + ")) ORDER BY htblpriorities.name";

                parameters.Add(DB.NewDBParameter("@p2", context.Request["art"]));
                parameters.Add(DB.NewDBParameter("@orig", origid));
                DataTable dt = DB.ExecuteDataset(sql, parameters.ToArray());

                foreach (DataRow dr in dt.Rows)
                {
                    // Each row goes back as priority, name and color.
                    jo.AddedRows.Add(new string[] { dr["priority"].ToString(), dr["name"].ToString(), dr["color"].ToString() });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
    }
}
