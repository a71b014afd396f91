/*
 * Saves one helpdesk e-mail setting per request, and adds e-mail filters, writing a JSON result
 * object to the current response in every case. EmailSettingsSave checks the field name and
 * derives the value from the request. For the footer it rewrites inline and linked images into cid
 * references backed by attachment rows. It then writes the value to one of three tables, logs
 * selected changes and refreshes cached application state. The OldValue helpers and
 * FilterTypeToString turn stored integers into labels used only in change-log text. Both request
 * handlers report any exception through the returned object's Error and Emsg instead of throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using GARTATRO.WS.Exclude;
using System.Collections.Generic;
using Newtonsoft.Json;
using HtmlAgilityPack;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using GARTATRO.Enums;

namespace GARTATRO.CF {
    public partial class HelpdeskEmailActions
    {
        /// <summary>
        /// Reads the request parameters field, value and type, and updates a single setting. The
        /// client always gets a JSON object back: AddedRows echoes the value (the sanitized footer,
        /// or the raw value JSON for other fields), or Error and Emsg are set if any step throws.
        /// </summary>
        private static void EmailSettingsSave() {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject returnObject = new JsReturnObject();
            
            try {
                int fileId;
                IDbDataParameter[] parameters;
                // old and historyNew get labels only for the three type-1 radio fields.
                // cannotAddCheck and cannotAddCheckNew are set only for type-2 checkbox requests,
                // and prevValueInt only for type-1 fields other than servername.
                string old = "";
                string historyNew = "";
                bool cannotAddCheck = false;
                bool cannotAddCheckNew = false;
                int prevValue = 0;
                object prevValueInt = null;
                string field = context.Request["field"];
                // field is later pasted into SQL text as a column name, so only letters, digits
                // and underscores pass. A null or any other name stops here with a
                // CustomException, which the catch reports to the client without writing it to the
                // error log.
                if(field == null || !Regex.IsMatch(field, "^[A-Za-z0-9_]+$")) {
                    throw new GARTATRO.Exceptions.CustomException("Invalid field.");
                }
                object value = context.Request["value"];
                string filterdir;

                // The footer arrives as URL-encoded HTML and is rebuilt in several passes before
                // it is stored. Its images end up as cid references to rows in
                // htblfooterattachements, and their files are kept in helpdesk\files under the
                // site root.
                if (field == "footer") {
                    value = HttpUtility.UrlDecode(value.ToString());
                    // The client gets the sanitized footer as submitted. The stored value is the
                    // rewritten version assigned to value at the end of this branch.
                    returnObject.AddedRows.Add(new string[] { Vereyon.Web.HtmlSanitizer.SanitizeHtml(value.ToString()) });
                    string content = value.ToString();
                    filterdir = context.Server.MapPath("~") + "\\helpdesk\\files\\";
                    // Collapses the doubled backslash that appears when MapPath("~") already ends
                    // with one.
                    filterdir = filterdir.Replace("\\\\", "\\");
                    if(!Directory.Exists(filterdir)) {
                        try {
                            Directory.CreateDirectory(filterdir);
                        }
                        catch (Exception errorEx) {
                            throw new GARTATRO.Exceptions.CustomException("Error creating attachments directory. <br/>" + errorEx.Message);
                        }
                    }

                    // First pass: every src="data:image/..." attribute is replaced by a temporary
                    // reference "cid:alt@uid". Its decoded bytes are kept in imagesToInsert under
                    // that same key, to be stored once the link passes are done.
                    string tmpcontent = content;
                    content = "";
                    int startIndex = 0;
                    int dataStart;
                    string alt;
                    string uid;
                    string imgMime;
                    Dictionary<string, byte[]> imagesToInsert = new Dictionary<string, byte[]>();
                    while ((dataStart = tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex).IndexOf("src=\"data:image/")) > -1) {
                        dataStart += startIndex;
                        try {
                            // Offset 16 is the length of src="data:image/, so imgMime is the text
                            // up to the next ';'. For src="data:image/png;base64,... that is
                            // "png". If it contains src=", the ';' came from a later attribute,
                            // and the throw sends this match to the catch.
                            imgMime = tmpcontent.Substring(dataStart + 16, tmpcontent.Substring(dataStart + 16).IndexOf(";"));
                            if(imgMime.Contains("src=\"")) {
                                throw new Exception("Possible other image tag");
                            }
                            // Offset 15 lands inside the data: text, past the opening quote, so
                            // dataEnd is the closing quote of this src value and imgTagEnd is the
                            // first '>' after it.
                            int dataEnd = tmpcontent.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                            int imgTagEnd = tmpcontent.Substring(dataStart + 15).IndexOf(">") + dataStart + 15;
                            // alt comes from the last alt=" that appears before the end of this
                            // tag. With none, or an empty one, a GUID plus the image extension is
                            // used (jpeg becomes jpg).
                            int altStart = tmpcontent.Substring(0, imgTagEnd).LastIndexOf("alt=\"");
                            if(altStart == -1) {
                                alt = "";
                            }
                            else {
                                alt = tmpcontent.Substring(altStart + 5, tmpcontent.Substring(altStart + 5).IndexOf("\""));
                            }
                            if(alt == "") {
                                alt = Guid.NewGuid().ToString() + "." + (imgMime == "jpeg" ? "jpg" : imgMime);
                            }
                            // uid is two 8-hex-digit pieces joined by a dot, for example
                            // "1a2b3c4d.5e6f7a8b". It makes each temporary key distinct even when
                            // several images share an alt.
                            uid = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                            // Spaces are removed so the alt can sit inside the cid reference as
                            // one token.
                            alt = alt.Replace(" ", "");
                            // The payload starts 8 characters after the first ';', which skips
                            // ";base64,", and ends at the closing quote. Invalid base64 throws
                            // here, and the catch then leaves this attribute unchanged.
                            imagesToInsert.Add("cid:" + alt + "@" + uid, Convert.FromBase64String(tmpcontent.Substring((tmpcontent.Substring(dataStart).IndexOf(";"))+ dataStart + 8, dataEnd - (tmpcontent.Substring(dataStart).IndexOf(";")+ dataStart+8))));
                            // Keeps the text up to and including src=", writes the temporary cid
                            // and a closing quote, and resumes after the old closing quote.
                            content += tmpcontent.Substring(startIndex, dataStart + 5 - startIndex) + "cid:" + alt + "@" + uid + "\"";
                            startIndex = dataEnd + 1;
                        }
                        catch {
                            // On any failure the src="data:image/ prefix is copied unchanged and
                            // the scan resumes after it. This way the loop always moves forward
                            // and never finds the same match again.
                            content += tmpcontent.Substring(startIndex, dataStart + 16 - startIndex);
                            startIndex = dataStart + 16;
                        }
                    }
                    content += tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex);
                    tmpcontent = content;
                    // Starts as a delete of every global attachment row (null userid). Each
                    // attachment still referenced in the footer adds "AND contentid <> @cN" below,
                    // so only rows the new footer no longer uses are removed.
                    string deleteQuery = "DELETE FROM htblfooterattachements WHERE userid IS NULL";
                    List<IDbDataParameter> deleteParameters = new List<IDbDataParameter>();
                    content = "";
                    startIndex = 0;
                    // The next four passes turn links to already-stored attachments back into cid
                    // references. They cover the relative "../../" form and the path-prefixed
                    // form, each with "&amp;" and with a bare "&", because the editor may produce
                    // either one.
                    while ((dataStart = tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex).IndexOf("src=\"../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=")) > -1) {
                        // 76 is the length of the fixed URL text that follows src=" here. Adding
                        // it plus 5 moves dataStart to the first character of the fileuid value.
                        int currentStartIndex = dataStart + startIndex;
                        dataStart += 76 + startIndex + 5;
                        // Skips 15 characters before it looks for the closing quote, so a uid must
                        // be longer than that, which the GUIDs written by this method are.
                        int dataEnd = tmpcontent.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                        string sqlpic = "SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        parameters = new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", tmpcontent.Substring(dataStart, dataEnd - dataStart))
                        };
                        DataTable pic = DB.ExecuteDataset(sqlpic, parameters);
                        if(pic.Rows.Count > 0) {
                            // Parameter names count up from the list size: the first kept row uses
                            // @c0, the next @c1, and so on.
                            deleteQuery += " AND contentid <> @c" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@c" + deleteParameters.Count, pic.Rows[0]["contentid"]));
                        }
                        // The link becomes cid:<contentid>. An unknown uid yields an empty "cid:"
                        // reference and adds no exclusion.
                        content += tmpcontent.Substring(startIndex, currentStartIndex + 5 - startIndex) + "cid:" + (pic.Rows.Count > 0 ? pic.Rows[0]["contentid"] : "") + "\"";
                        startIndex = dataEnd + 1;
                    }
                    content += tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex);
                    tmpcontent = "";
                    startIndex = 0;
                    // Same pass for the bare "&" form, whose fixed URL text is 72 characters. The
                    // passes alternate between content and tmpcontent as source and output buffer.
                    while ((dataStart = content.Substring(startIndex, content.Length - startIndex).IndexOf("src=\"../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=")) > -1) {
                        int currentStartIndex = dataStart + startIndex;
                        dataStart += 72 + startIndex + 5;
                        int dataEnd = content.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                        string sqlpic = "SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        parameters = new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", content.Substring(dataStart, dataEnd - dataStart))
                        };
                        DataTable pic = DB.ExecuteDataset(sqlpic, parameters);
                        if(pic.Rows.Count > 0) {
                            deleteQuery += " AND contentid <> @c" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@c" + deleteParameters.Count, pic.Rows[0]["contentid"]));
                        }
                        tmpcontent += content.Substring(startIndex, currentStartIndex + 5 - startIndex) + "cid:" + (pic.Rows.Count > 0 ? pic.Rows[0]["contentid"] : "") + "\"";
                        startIndex = dataEnd + 1;
                    }
                    tmpcontent += content.Substring(startIndex, content.Length - startIndex);
                    content = "";
                    startIndex = 0;
                    // The path-prefixed form measures the prefix length at run time, because
                    // General.PathPrefix() decides it.
                    while ((dataStart = tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=")) > -1) {
                        int currentStartIndex = dataStart + startIndex;
                        dataStart += (General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=").Length + startIndex + 5;
                        int dataEnd = tmpcontent.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                        string sqlpic = "SELECT htblfooterattachements.contentid, htblfooterattachements.fileid, htblfooterattachements.contentid, htblfooterattachements.mediatype, htblfooterattachements.filename, htblfooterattachements.userid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        parameters = new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", tmpcontent.Substring(dataStart, dataEnd - dataStart))
                        };
                        DataTable pic = DB.ExecuteDataset(sqlpic, parameters);
                        if(pic.Rows.Count > 0) {
                            deleteQuery += " AND contentid <> @c" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@c" + deleteParameters.Count, pic.Rows[0]["contentid"]));
                        }
                        content += tmpcontent.Substring(startIndex, currentStartIndex + 5 - startIndex) + "cid:" + (pic.Rows.Count > 0 ? pic.Rows[0]["contentid"] : "") + "\"";
                        // When the linked attachment belongs to a user, it is copied as a global
                        // row with a null userid and the same contentid. That contentid has just
                        // been added to the exclusions, so the copy survives the delete.
                        if(pic.Rows.Count > 0 && pic.Rows[0]["userid"].ToString()!="") {
                            string sqlpic2 = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                            parameters = new IDbDataParameter[] {
                                DB.NewDBParameter("@userid", DBNull.Value),
                                DB.NewDBParameter("@fileid", pic.Rows[0]["fileid"]),
                                DB.NewDBParameter("@contentid", pic.Rows[0]["contentid"]),
                                DB.NewDBParameter("@mediatype", pic.Rows[0]["mediatype"]),
                                DB.NewDBParameter("@filename", pic.Rows[0]["filename"])
                            };
                            DB.ExecuteDataset(sqlpic2, parameters);
                        }
                        startIndex = dataEnd + 1;
                    }
                    content += tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex);
                    tmpcontent = "";
                    startIndex = 0;
                    while ((dataStart = content.Substring(startIndex, content.Length - startIndex).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=")) > -1) {
                        int currentStartIndex = dataStart + startIndex;
                        dataStart += (General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=").Length + startIndex + 5;
                        int dataEnd = content.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                        string sqlpic = "SELECT htblfooterattachements.contentid, htblfooterattachements.fileid, htblfooterattachements.contentid, htblfooterattachements.mediatype, htblfooterattachements.filename, htblfooterattachements.userid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        parameters = new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", content.Substring(dataStart, dataEnd - dataStart))
                        };
                        DataTable pic = DB.ExecuteDataset(sqlpic, parameters);
                        if(pic.Rows.Count > 0) {
                            deleteQuery += " AND contentid <> @c" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@c" + deleteParameters.Count, pic.Rows[0]["contentid"]));
                        }
                        tmpcontent += content.Substring(startIndex, currentStartIndex + 5 - startIndex) + "cid:" + (pic.Rows.Count > 0 ? pic.Rows[0]["contentid"] : "") + "\"";
                        if(pic.Rows.Count > 0 && pic.Rows[0]["userid"].ToString()!="") {
                            string sqlpic2 = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                            parameters = new IDbDataParameter[] {
                                DB.NewDBParameter("@userid", DBNull.Value),
                                DB.NewDBParameter("@fileid", pic.Rows[0]["fileid"]),
                                DB.NewDBParameter("@contentid", pic.Rows[0]["contentid"]),
                                DB.NewDBParameter("@mediatype", pic.Rows[0]["mediatype"]),
                                DB.NewDBParameter("@filename", pic.Rows[0]["filename"])
                            };
                            DB.ExecuteDataset(sqlpic2, parameters);
                        }
                        startIndex = dataEnd + 1;
                    }
                    tmpcontent += content.Substring(startIndex, content.Length - startIndex);
                    content = "";
                    startIndex = 0;
                    // The absolute form adds the scheme, host and port of the current request in
                    // front of the path prefix.
                    while ((dataStart = tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=")) > -1) {
                        int currentStartIndex = dataStart + startIndex;
                        dataStart += (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=").Length + startIndex + 5;
                        int dataEnd = tmpcontent.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                        string sqlpic = "SELECT htblfooterattachements.contentid, htblfooterattachements.fileid, htblfooterattachements.contentid, htblfooterattachements.mediatype, htblfooterattachements.filename, htblfooterattachements.userid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        parameters = new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", tmpcontent.Substring(dataStart, dataEnd - dataStart))
                        };
                        DataTable pic = DB.ExecuteDataset(sqlpic, parameters);
                        if(pic.Rows.Count > 0) {
                            deleteQuery += " AND contentid <> @c" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@c" + deleteParameters.Count, pic.Rows[0]["contentid"]));
                        }
                        content += tmpcontent.Substring(startIndex, currentStartIndex + 5 - startIndex) + "cid:" + (pic.Rows.Count > 0 ? pic.Rows[0]["contentid"] : "") + "\"";
                        if(pic.Rows.Count > 0 && pic.Rows[0]["userid"].ToString()!="") {
                            string sqlpic2 = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                            parameters = new IDbDataParameter[] {
                                DB.NewDBParameter("@userid", DBNull.Value),
                                DB.NewDBParameter("@fileid", pic.Rows[0]["fileid"]),
                                DB.NewDBParameter("@contentid", pic.Rows[0]["contentid"]),
                                DB.NewDBParameter("@mediatype", pic.Rows[0]["mediatype"]),
                                DB.NewDBParameter("@filename", pic.Rows[0]["filename"])
                            };
                            DB.ExecuteDataset(sqlpic2, parameters);
                        }
                        startIndex = dataEnd + 1;
                    }
                    content += tmpcontent.Substring(startIndex, tmpcontent.Length - startIndex);
                    tmpcontent = "";
                    startIndex = 0;
                    while ((dataStart = content.Substring(startIndex, content.Length - startIndex).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=")) > -1) {
                        int currentStartIndex = dataStart + startIndex;
                        dataStart += (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=").Length + startIndex + 5;
                        int dataEnd = content.Substring(dataStart + 15).IndexOf("\"") + dataStart + 15;
                        string sqlpic = "SELECT htblfooterattachements.contentid, htblfooterattachements.fileid, htblfooterattachements.contentid, htblfooterattachements.mediatype, htblfooterattachements.filename, htblfooterattachements.userid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        parameters = new IDbDataParameter[] {
                            DB.NewDBParameter("@p1", content.Substring(dataStart, dataEnd - dataStart))
                        };
                        DataTable pic = DB.ExecuteDataset(sqlpic, parameters);
                        if(pic.Rows.Count > 0) {
                            deleteQuery += " AND contentid <> @c" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@c" + deleteParameters.Count, pic.Rows[0]["contentid"]));
                        }
                        tmpcontent += content.Substring(startIndex, currentStartIndex + 5 - startIndex) + "cid:" + (pic.Rows.Count > 0 ? pic.Rows[0]["contentid"] : "") + "\"";
                        if(pic.Rows.Count > 0 && pic.Rows[0]["userid"].ToString()!="") {
                            string sqlpic2 = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                            parameters = new IDbDataParameter[] {
                                DB.NewDBParameter("@userid", DBNull.Value),
                                DB.NewDBParameter("@fileid", pic.Rows[0]["fileid"]),
                                DB.NewDBParameter("@contentid", pic.Rows[0]["contentid"]),
                                DB.NewDBParameter("@mediatype", pic.Rows[0]["mediatype"]),
                                DB.NewDBParameter("@filename", pic.Rows[0]["filename"])
                            };
                            DB.ExecuteDataset(sqlpic2, parameters);
                        }
                        startIndex = dataEnd + 1;
                    }
                    tmpcontent += content.Substring(startIndex, content.Length - startIndex);

                    // Runs only after all four passes, so it has the complete exclusion list. With
                    // two kept images the statement ends "WHERE userid IS NULL AND contentid <>
                    // @c0 AND contentid <> @c1".
                    DB.ExecuteNonQuery(deleteQuery, deleteParameters.ToArray());
                    // Maps each temporary key from the first pass to its final cid once the image
                    // is stored.
                    Dictionary<string, string> imageMapping = new Dictionary<string, string>();
                    if(imagesToInsert.Count > 0) {
                        foreach(KeyValuePair<string, byte[]> image in imagesToInsert) {
                            using(SHA1CryptoServiceProvider shaProv = new SHA1CryptoServiceProvider()) {
                                using(MemoryStream ms = new MemoryStream(image.Value)) {
                                    // Decoding the bytes as an image is what gives the media type
                                    // and the saved file. Bytes that are not an image throw here,
                                    // and the outer catch then ends the whole request.
                                    Image img = Image.FromStream(ms);
                                    // FromStream has read the stream, so it is rewound before the
                                    // SHA-1 hash is computed over the full original bytes.
                                    ms.Position = 0;
                                    StringBuilder Sb = new StringBuilder();
                                    foreach(Byte b in shaProv.ComputeHash(ms)) {
                                        // The hash becomes 40 lower-case hex characters, which are
                                        // used to find an identical file already stored.
                                        Sb.Append(b.ToString("x2").ToLower());
                                    }
                                    string hash = Sb.ToString();
                                    string sqlcountfile = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
                                    parameters = new IDbDataParameter[] {
                                        DB.NewDBParameter("@bithash", hash)
                                    };
                                    DataTable countfile = DB.ExecuteDataset(sqlcountfile, parameters);
                                    // A new image gets a fresh GUID as its file name. A known hash
                                    // reuses the stored uid instead.
                                    string ufile = Guid.NewGuid().ToString();
                                    string path = filterdir;
                                    // fileexists stays true when the image must be written to
                                    // disk: either the hash is new, or the hash is known but its
                                    // file is not in the directory.
                                    bool fileexists = true;
                                    if(countfile.Rows.Count != 0) {
                                        ufile = countfile.Rows[0]["uid"].ToString();
                                        if(File.Exists(path + ufile)) {
                                            fileexists = false;
                                        }
                                    }
                                    // Recovers the alt from the key: the text between "cid:" (4
                                    // characters) and the last '@'.
                                    alt = image.Key.Substring(4, image.Key.LastIndexOf("@") - 4);
                                    if(fileexists) {
                                        img.Save(path + ufile);
                                        // When a known hash is written again, its uploaded time is
                                        // set to the current time.
                                        if(countfile.Rows.Count > 0) {
                                            string updateupload = "UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1";
                                            parameters = new IDbDataParameter[] {
                                                DB.NewDBParameter("@p1", countfile.Rows[0]["fileid"])
                                            };
                                            DB.ExecuteNonQuery(updateupload, parameters);
                                        }
                                    }
                                    // A new hash gets a new htblfiles row, and its id comes back
                                    // through fileId. A known hash reuses the existing fileid.
                                    if(countfile.Rows.Count == 0) {
                                        string sqlinsertfile2 = "INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())";
                                        parameters = new IDbDataParameter[] {
                                            DB.NewDBParameter("@uid", ufile),
                                            DB.NewDBParameter("@bithash", hash)
                                        };
                                        DB.ExecuteInsert(sqlinsertfile2, out fileId, parameters);
                                    }
                                    else {
                                        fileId = int.Parse(countfile.Rows[0]["fileid"].ToString());
                                    }
                                    try {
                                        string sqlpic3 = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                                        parameters = new IDbDataParameter[] {
                                            DB.NewDBParameter("@userid", DBNull.Value),
                                            DB.NewDBParameter("@fileid", fileId),
                                            DB.NewDBParameter("@contentid", fileId + "." + fileId + image.Key.Substring(4+alt.Length)),
                                            DB.NewDBParameter("@mediatype", General.GetImageContentType(img)),
                                            DB.NewDBParameter("@filename", (alt.Length>256 ? alt.Substring(0,256) : alt))
                                        };
                                        DB.ExecuteDataset(sqlpic3, parameters);
                                        imageMapping.Add(image.Key, "cid:" + fileId + "." + fileId + image.Key.Substring(4+alt.Length));
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    // Swaps each temporary reference in the rewritten text for its final cid
                    // before the result is sanitized and stored.
                    foreach(KeyValuePair<string,string> image in imageMapping) {
                        tmpcontent = tmpcontent.Replace(image.Key, image.Value);
                    }
                    value = Vereyon.Web.HtmlSanitizer.SanitizeHtml(tmpcontent);
                }
                else {
                    var oSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // For every other field, value is a JSON object of field names to strings, and
                    // only the entry for field is used. A missing entry throws, and the catch
                    // reports it.
                    Dictionary<string, string> valueList = oSerializer.Deserialize<Dictionary<string, string>>(context.Request["value"]);
                    value = valueList[field];
                    // Type 2 is a checkbox: "on" becomes true and anything else becomes false. The
                    // previous cannotaddclient value is read first so the log can show old and
                    // new.
                    if(context.Request["type"] == "2") {
                        value = value.ToString() == "on";
                        cannotAddCheck = (bool)DB.ExecuteScalar("Select cannotaddclient from htblemailsetup");
                        cannotAddCheckNew = (bool)value;
                    }
                    int iout;
                    // Numeric strings are stored as integers. iout stays 0 for text that is not a
                    // number, and that 0 is what the radio labels below are built from.
                    if(int.TryParse(valueList[field],out iout)) {
                        value = iout;
                    }

                    returnObject.AddedRows.Add(new string[] { context.Request["value"] });
                    // For type-1 fields except servername, the value before the update is read
                    // here, because the UPDATE below overwrites it. The three radio fields also
                    // turn old and new into readable labels.
                    if(context.Request["type"] == "1" && field != "servername") {
                        prevValueInt = DB.ExecuteScalar("Select " + field + " from htblemailsetup");
                        switch(field) {
                            case "rejectunknownid":
                                prevValue = Convert.ToInt32(DB.ExecuteScalar("Select " + field + " from htblemailsetup"));
                                old = OldValue(prevValue);
                                historyNew = OldValue(iout);
                                break;
                            case "addnewclient":
                                prevValue = Convert.ToInt32(DB.ExecuteScalar("Select " + field + " from htblemailsetup"));
                                old = OldValue2(prevValue);
                                historyNew = OldValue2(iout);
                                break;
                            case "footertype":
                                prevValue = Convert.ToInt32(DB.ExecuteScalar("Select " + field + " from htblemailsetup"));
                                old = OldValue1(prevValue);
                                historyNew = OldValue1(iout);
                                break;
                        }
                    }
                }
                // personalfooter is false only when the signature type is 1. Any other value, such
                // as 2, sets it to true.
                if(field == "footertype") {
                    context.Application["personalfooter"] = (value.ToString() != "1");
                }

                if(field == "accepteddomains") {
                    // Removes single spaces next to commas. "a.com , b.com" becomes "a.com ,b.com"
                    // after the first Replace and "a.com,b.com" after the second.
                    value = value.ToString().Replace(", ", ",").Replace(" ,", ",");
                }

                if(field == "emailtickets") {
                    string sql = "UPDATE htblsetup SET " + field + "=@p1";
                    parameters = new IDbDataParameter[] {
                        DB.NewDBParameter("@p1", value)
                    };
                    DB.ExecuteNonQuery(sql, parameters);
                }
                else if(field == "servername") {
                    // Clears the mail server flag on every server before setting it on the one
                    // named. The other order would clear the flag just set. A name that matches no
                    // server leaves no server flagged.
                    string sql = "UPDATE tsysASServers SET mailserver = 0";
                    DB.ExecuteNonQuery(sql);
                    string sql2 = "UPDATE tsysASServers SET mailserver = 1 WHERE Servername = @p1";
                    parameters = new IDbDataParameter[] {
                        DB.NewDBParameter("@p1", value)
                    };
                    DB.ExecuteNonQuery(sql2, parameters);
                }
                else {
                    // This UPDATE has no WHERE clause, so it writes the value to every row of
                    // htblemailsetup. emailprefix is trimmed first.
                    string sql = "UPDATE htblemailsetup SET " + field + "=@p1";
                    parameters = new IDbDataParameter[] {
                        DB.NewDBParameter("@p1", (field == "emailprefix" ? value.ToString().Trim() : value))
                    };
                    DB.ExecuteNonQuery(sql, parameters);

                    // Only type-1 requests are logged here. timeout and emailprefix log the raw
                    // value read before the update, and the radio fields log the labels built
                    // earlier.
                    if(context.Request["type"] == "1") {
                        switch(field) {
                            case "rejectunknownid":
                                ConfigLog.Write((int)ChangeType.updated, "Altered 'When the ID in the subject is not recognized' radiobutton. (Incoming mail)",
                                    old, historyNew, User.Current(), "radiobutton");
                                break;
                            case "addnewclient":
                                ConfigLog.Write((int)ChangeType.updated, @"Altered 'Allow user when E-mail address not found' radiobutton. (Incoming mail)",
                                    old, historyNew, User.Current(), "radiobutton");
                                break;
                            case "footertype":
                                ConfigLog.Write((int)ChangeType.updated, "Altered 'Signature to show' radiobutton. (Outgoing mail)",
                                    old, historyNew, User.Current(), "radiobutton");
                                break;
                            case "timeout":
                                ConfigLog.Write((int)ChangeType.updated, "Altered 'Connection timeout: x seconds' textbox. (E-mail settings)",
                                    (int)prevValueInt, value, User.Current());
                                break;
                            case "emailprefix":
                                ConfigLog.Write((int)ChangeType.updated, "Altered 'E-mail prefix' textbox. (E-mail settings)",
                                    prevValueInt, value.ToString().Trim(), User.Current());
                                break;
                            case "accepteddomains":
                                ConfigLog.Write((int)ChangeType.updated, "Altered 'For these domains' textbox. (Incoming mail)", User.Current());
                                break;
                            case "cannotaddclienttext":
                                ConfigLog.Write((int)ChangeType.updated, "Altered 'Send reply e-mail' textbox. (Incoming mail)", User.Current());
                                break;
                            case "footer":
                                ConfigLog.Write((int)ChangeType.updated, @"Altered 'Global e-mail signature'. (Outgoing mail)", User.Current());
                                break;
                        }
                    }
                    // The checkbox log compares the value read before the update with the new
                    // boolean.
                    if(context.Request["type"] == "2" && field == "cannotaddclient") {
                        ConfigLog.Write((int)ChangeType.updated, @"Altered 'Send reply e-mail' checkbox. (Incoming mail)", 
                            cannotAddCheck, cannotAddCheckNew, User.Current(), "checkbox");
                    }
                }
                // After any successful save, the cached setup dataset is reloaded from both setup
                // tables.
                context.Application["hdsetup"] = DB.ExecuteDataset("SELECT htblsetup.*, htblemailsetup.allowkblinks FROM htblsetup, htblemailsetup");
                if(field == "emailprefix") {
                    // The cached filter regex is dropped from application state whenever the
                    // prefix changes.
                    context.Application["filtermailregex"] = null;
                }
                Controllers.UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex) {
                // CustomException messages go to the client without a log entry. Every other
                // exception is also written to the error log file. In both cases the message is
                // returned as Emsg.
                if(ex.GetType() != typeof(Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                returnObject.Error = true;
                returnObject.Emsg = ex.Message;
            }
            // Runs on success and on failure, so every request gets exactly one JSON reply.
            page.Response.Write(returnObject.GetJson());
        }

        /// <summary>
        /// Returns string from int
        /// </summary>
        private static string OldValue(int prevValue){
            string old = "";
            // Labels for rejectunknownid in the change log: 0 and 1 have text, and any other value
            // gives an empty string.
            switch(prevValue) {
                case 0:
                    old = "Make new ticket";
                    break;
                case 1:
                    old = "Reject e-mail";
                    break;
            }

            return old;
        }

        /// <summary>
        /// Returns string from int
        /// </summary>
        private static string OldValue2(int prevValue) {
            string old = "";
            // Labels for addnewclient: 1, 2 and 3 have text, and any other value gives an empty
            // string.
            switch(prevValue) {
                case 1:
                    old = "Yes";
                    break;
                case 2:
                    old = "No";
                    break;
                case 3:
                    old = "For these domains.";
                    break;
            }

            return old;
        }

        /// <summary>
        /// Labels for footertype, the signature choice, used in the change log: 1, 2 and 3 have
        /// text, and any other value gives an empty string.
        /// </summary>
        private static string OldValue1(int prevValue) {
            string old = "";
            switch(prevValue) {
                case 1:
                    old = "Global signature only";
                    break;
                case 2:
                    old = "Personal signature";
                    break;
                case 3:
                    old = "Personal signature for personal tickets only";
                    break;
            }

            return old;
        }
        /// <summary>
        /// Turns a filter type number into the label used when a new filter is logged. Only 1 to 4
        /// are known, and any other number gives an empty string.
        /// </summary>
        private static string FilterTypeToString(int type) {
            string ret = "";
            switch(type) {
                case 1:
                    ret = "Ignored subject filter";
                    break;
                case 2:
                    ret = "Ignored attachment filter";
                    break;
                case 3:
                    ret = "Ignored content filter";
                    break;
                case 4:
                    ret = "Ignored these senders filter";
                    break;
            }
            return ret;
        }        
        /// <summary>
        /// Creates an empty filter row of the requested type and returns its new id in AddedRows.
        /// The id is sent as a string, and the outcome is written to the response as JSON either
        /// way.
        /// </summary>
        private static void AddEmailFilter(){
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject returnObject = new JsReturnObject();

            try {
                // A missing or non-numeric type throws here. The catch logs it and reports it to
                // the client.
                int filterType = int.Parse(context.Request["type"]);
                string sql = "INSERT htblemailfilters (type) VALUES (@p1)";
                IDbDataParameter[] parameters = {
                    DB.NewDBParameter("@p1", filterType)
                };
                int filterId;
                // The id of the new row comes back through filterId.
                DB.ExecuteInsert(sql, out filterId, parameters);
                string typeNew;
                returnObject.AddedRows.Add(new string[] { filterId.ToString() });
                // An unknown type still gets a row, but its log entry shows an empty label.
                typeNew = FilterTypeToString(filterType);
                ConfigLog.Write((int)ChangeType.added,"Added Filter of type: '" + typeNew + "'. (Incoming mail)",User.Current());
                Controllers.UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch(Exception ex) {
                if(ex.GetType() != typeof(Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                returnObject.Error = true;
                returnObject.Emsg = ex.Message;
            }
            page.Response.Write(returnObject.GetJson());            
        }
    }
}
