/*
 * Saves the current agent's email footer HTML, posted in the "footertext" request field, and turns
 * its images into stored attachments that the HTML refers to by cid: links. First, inline base64
 * data:image sources are cut out into a map of temporary cid keys. Next, links that point back at
 * getfooterattachement are resolved to existing contentids, and the user's other footer attachment
 * rows are deleted. The decoded images are then matched by SHA-1 against htblfiles, written under
 * helpdesk\files and recorded as footer attachments, and the temporary keys are swapped for their
 * final contentids. The sanitized HTML is stored on htblagents, and a JSON result carrying any
 * error message is written to the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {

        /// <summary>
        /// Returns nothing; the caller sees the outcome only as the JsReturnObject JSON written at
        /// the end, with Error and Emsg set when a step throws. The steps run in a fixed order:
        /// data-image extraction, link resolution, the DELETE, then inserts for the new images.
        /// Because of that order, rows inserted for new images are not removed by the DELETE of the
        /// same request.
        /// </summary>
        private static void footertext()
        {
            // This cast and the response write at the end sit outside the try, so the code must
            // run under a handler that is a System.Web.UI.Page; otherwise the cast throws and no
            // JSON is written.
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            GARTATRO.WS.Exclude.JsReturnObject ret = new GARTATRO.WS.Exclude.JsReturnObject();

            try
            {
                // MapPath("~") may already end in a backslash, so the doubled separator is
                // collapsed, e.g. "C:\site\" + "\helpdesk\files\" gives "C:\site\helpdesk\files\".
                // The trailing backslash is kept because file names are appended to this path
                // directly below.
                string mappath = (context.Server.MapPath("~") + @"\helpdesk\files\").Replace(@"\\", @"\");

                // The directory is created on demand; a failure is rethrown as a CustomException
                // with an HTML line break before the system message, which ends in the outer catch
                // and becomes Emsg.
                if (!System.IO.Directory.Exists(mappath))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(mappath);
                    }
                    catch (System.Exception ex)
                    {
                        throw new Exceptions.CustomException("Error creating attachments directory. <br/>" + ex.Message);
                    }
                }

                // A missing field gives null here, and the first Substring call below then throws
                // into the outer catch, so the request ends as an error.
                string up = context.Request["footertext"];

                // _ret collects the rewritten HTML, _i is the index up to which up has already
                // been copied into _ret, and _b is the match index; every scan loop below reuses
                // these three.
                string _ret = "";
                int _i = 0;
                int _b;
                string _text;
                // Maps each temporary cid key built below to its decoded image bytes; the keys
                // stay in the HTML until the final replacement pass.
                Dictionary<string, byte[]> attachments = new Dictionary<string, byte[]>();

                // IndexOf runs on the tail starting at _i, so _b is relative to _i until the next
                // line makes it absolute. The pattern src="data:image/ is 16 characters long,
                // which is where the offsets +15 and +16 below come from.
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"data:image/")) > -1)
                {
                    _b = _b + _i;

                    try
                    {
                        // The media subtype lies between "data:image/" and the first following
                        // semicolon, e.g. "png" in src="data:image/png;base64,...". If no
                        // semicolon is left, IndexOf gives -1 and Substring throws, which sends
                        // this match to the catch below.
                        string extension = up.Substring(_b + 16, up.Substring(_b + 16).IndexOf(";"));

                        // If the first semicolon lies past a later src=" attribute, this source
                        // had no semicolon of its own, and the match is skipped through the catch.
                        if (extension.Contains("src=\""))
                            throw new Exception("Possible other image tag");

                        // _b+15 is the "/" of "data:image/", so this is the absolute index of the
                        // quote that closes the src value.
                        int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                        // _td_len is the first ">" after the src, and the alt attribute is taken
                        // as the last alt=" before that point.
                        int _td_len = up.Substring(_b + 15).IndexOf(">") + _b + 15;
                        int _alt_len = up.Substring(0, _td_len).LastIndexOf("alt=\"");

                        // With an alt attribute, the file name is its value up to the next quote.
                        // Without one, a GUID name is made with the subtype as its extension, and
                        // "jpeg" becomes "jpg".
                        string filename = _alt_len == -1 ? "" : up.Substring(_alt_len + 5, up.Substring(_alt_len + 5).IndexOf("\""));

                        if (filename == "")
                            filename = System.Guid.NewGuid().ToString() + "." + (extension == "jpeg" ? "jpg" : extension);


                        // Two separate GUIDs each give their first 8 hex digits, joined by a dot,
                        // e.g. "1a2b3c4d.5e6f7a8b". This suffix lets two images with the same alt
                        // text still get distinct keys in attachments.
                        string guid = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);
                        filename = filename.Replace(" ", "");

                        // The base64 payload starts 8 characters after the first semicolon, past
                        // ";base64,", and ends before the closing quote. Traced on
                        // src="data:image/png;base64,AAAA" at index 0: the semicolon is at 19, the
                        // data starts at 27 and _len is 31, so 4 characters are decoded. Invalid
                        // base64 throws FormatException into the catch.
                        attachments.Add("cid:" + filename + "@" + guid, Convert.FromBase64String(up.Substring(up.Substring(_b).IndexOf(';') + _b + 8, _len - (up.Substring(_b).IndexOf(';') + _b + 8))));
                        _ret = _ret + up.Substring(_i, _b + 5 - _i) + "cid:" + filename + "@" + guid + "\"";

                        // Scanning resumes just past the closing quote, so the base64 text never
                        // reaches _ret.
                        _i = _len + 1;

                    }
                    catch
                    {
                        // On any failure, the text through "data:image/" is copied unchanged and
                        // scanning resumes after it. This keeps the same match from being found
                        // again, so the loop always advances; the image simply stays inline.
                        _ret += up.Substring(_i, _b + 16 - _i);
                        _i = _b + 16;
                    }

                }

                // Appends the tail after the last match; up now holds the HTML with temporary keys
                // in place of inline images.
                _ret += (up.Substring(_i, up.Length - _i));
                up = _ret;


                // The DELETE is built up while links are resolved and run once after all six
                // loops. Each contentid to keep appends "AND contentid <> @contentidN", where N is
                // the parameter count before the Add. With @userid at index 0, the first kept id
                // is @contentid1 and the second @contentid2, so names never clash.
                List<IDbDataParameter> deletedParameters = new List<IDbDataParameter>();
                deletedParameters.Add(DB.NewDBParameter("@userid", User.Current().UserID));
                string deletedQuery = "DELETE FROM htblfooterattachements WHERE userid = @userid";


                // Each link loop makes a fresh pass over the previous loop's output, so _ret and
                // _i are reset before each one.
                _ret = "";
                _i = 0;
                int _c;
                // Images already served from getfooterattachement are turned back into cid
                // references. The six loops below cover the same link written with &amp; or a bare
                // &, and as a root-relative path, an absolute URL or a ../../ relative path.
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=")) > -1)
                {
                    // _c keeps the absolute start of src=" so the replacement can copy the text up
                    // to it.
                    _c = _b + _i;

                    // The searched string is src=" plus this path, so adding the path length and
                    // the 5 characters of src=" puts _b on the first character of the fileuid
                    // value.
                    _b = _b + (General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=").Length + _i + 5;

                    // The search for the closing quote starts 15 characters into the value, so
                    // values are expected to be longer than that; uids written by this method are
                    // 36-character GUID strings.
                    int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                    _text = up.Substring(_b, _len - _b);

                    DataTable csr;

                    string qr = @"SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";

                    // Looks first for the current user's own footer attachment row for this file
                    // uid; if there is one, its contentid is kept and nothing is inserted.
                    csr = DB.ExecuteDataset(qr, DB.NewDBParameter("@p1", _text), DB.NewDBParameter("@p2", User.Current().UserID));

                    DataTable qrtable = new DataTable();
                    if (csr.Rows.Count > 0)
                    {
                        deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                        deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, csr.Rows[0]["contentid"].ToString()));
                    }
                    else
                    {
                        // Otherwise, the first footer attachment row of any user for this uid is
                        // copied as a new row for the current user, with the same fileid,
                        // mediatype, contentid and filename. Its contentid is also excluded from
                        // the DELETE, so the copy survives it.
                        string qrry = @"SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";

                        qrtable = DB.ExecuteDataset(qrry, DB.NewDBParameter("@p1", _text));
                        if (qrtable.Rows.Count > 0)
                        {
                            deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                            deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, qrtable.Rows[0]["contentid"].ToString()));

                            string qry = @"INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";

                            DB.ExecuteNonQuery(qry,
                                               DB.NewDBParameter("@p1", qrtable.Rows[0]["fileid"]),
                                               DB.NewDBParameter("@p2", qrtable.Rows[0]["mediatype"]),
                                               DB.NewDBParameter("@p3", qrtable.Rows[0]["contentid"]),
                                               DB.NewDBParameter("@p4", qrtable.Rows[0]["filename"]),
                                               DB.NewDBParameter("@p5", User.Current().UserID));
                        }
                    }

                    // The src becomes cid: plus the contentid found, or an empty src="cid:" when
                    // neither lookup matched; the whole query string is dropped with the rest of
                    // the old value.
                    _ret = _ret + up.Substring(_i, _c + 5 - _i) + "cid:" + (csr.Rows.Count > 0 ? csr.Rows[0]["contentid"] : qrtable.Rows.Count > 0 ? qrtable.Rows[0]["contentid"] : "")  + "\"";

                    // Resumes after the closing quote of the replaced value.
                    _i = _len + 1;
                }

                // The output of this loop becomes the input of the next one.
                _ret += (up.Substring(_i, up.Length - _i));
                up = _ret;

                _ret = "";
                _i = 0;
                // Same body as the loop above; the six loops differ only in the searched prefix,
                // so a change to one has to be made in all six.
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=")) > -1)
                {
                    _c = _b + _i;

                    _b = _b + (General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=").Length + _i + 5;

                    int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                    _text = up.Substring(_b, _len - _b);

                    DataTable cart;

                    string art = @"SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";

                    cart = DB.ExecuteDataset(art, DB.NewDBParameter("@p1", _text), DB.NewDBParameter("@p2", User.Current().UserID));

                    DataTable abbit = new DataTable();
                    if (cart.Rows.Count > 0)
                    {
                        deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                        deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, cart.Rows[0]["contentid"].ToString()));
                    }
                    else
                    {
                        string fqrt = @"SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";

                        abbit = DB.ExecuteDataset(fqrt, DB.NewDBParameter("@p1", _text));
                        if (abbit.Rows.Count > 0)
                        {
                            deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                            deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, abbit.Rows[0]["contentid"].ToString()));

                            string qry = @"INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";

                            DB.ExecuteNonQuery(qry,
                                               DB.NewDBParameter("@p1", abbit.Rows[0]["fileid"]),
                                               DB.NewDBParameter("@p2", abbit.Rows[0]["mediatype"]),
                                               DB.NewDBParameter("@p3", abbit.Rows[0]["contentid"]),
                                               DB.NewDBParameter("@p4", abbit.Rows[0]["filename"]),
                                               DB.NewDBParameter("@p5", User.Current().UserID));
                        }
                    }

                    _ret = _ret + up.Substring(_i, _c + 5 - _i) + "cid:" +  (cart.Rows.Count > 0 ? cart.Rows[0]["contentid"] : abbit.Rows.Count > 0 ? abbit.Rows[0]["contentid"] : "")  + "\"";

                    _i = _len + 1;
                }

                _ret += (up.Substring(_i, up.Length - _i));
                up = _ret;


                _ret = "";
                _i = 0;
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=")) > -1)
                {
                    _c = _b + _i;

                    _b = _b + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=").Length + _i + 5;

                    int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                    _text = up.Substring(_b, _len - _b);



                    DataTable cfort;

                    string brt = @"SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";

                    cfort = DB.ExecuteDataset(brt, DB.NewDBParameter("@p1", _text), DB.NewDBParameter("@p2", User.Current().UserID));

                    DataTable abort = new DataTable();
                    if (cfort.Rows.Count > 0)
                    {
                        deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                        deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, cfort.Rows[0]["contentid"].ToString()));
                    }
                    else
                    {
                        string bqrt = @"SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";

                        abort = DB.ExecuteDataset(bqrt, DB.NewDBParameter("@p1", _text));
                        if (abort.Rows.Count > 0)
                        {
                            deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                            deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, abort.Rows[0]["contentid"].ToString()));

                            string qry = @"INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";

                            DB.ExecuteNonQuery(qry,
                                               DB.NewDBParameter("@p1", abort.Rows[0]["fileid"]),
                                               DB.NewDBParameter("@p2", abort.Rows[0]["mediatype"]),
                                               DB.NewDBParameter("@p3", abort.Rows[0]["contentid"]),
                                               DB.NewDBParameter("@p4", abort.Rows[0]["filename"]),
                                               DB.NewDBParameter("@p5", User.Current().UserID));
                        }
                    }

                    _ret = _ret + up.Substring(_i, _c + 5 - _i) +  "cid:" +  (cfort.Rows.Count > 0 ? cfort.Rows[0]["contentid"] : abort.Rows.Count > 0 ? abort.Rows[0]["contentid"] : "")  + "\"";

                    _i = _len + 1;
                }

                _ret += (up.Substring(_i, up.Length - _i));
                up = _ret;

                _ret = "";
                _i = 0;
                // Absolute URL form again, this time with the bare & separator.
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"" + context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=")) > -1)
                {
                    _c = _b + _i;

                    _b = _b + (context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=").Length + _i + 5;

                    int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                    _text = up.Substring(_b, _len - _b);

                    DataTable cjbzrt;

                    string bjzrt = @"SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";

                    cjbzrt = DB.ExecuteDataset(bjzrt, DB.NewDBParameter("@p1", _text), DB.NewDBParameter("@p2", User.Current().UserID));

                    DataTable jbzrt = new DataTable();
                    if (cjbzrt.Rows.Count > 0)
                    {
                        deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                        deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, cjbzrt.Rows[0]["contentid"].ToString()));
                    }
                    else
                    {
                        string qry0fortbt = @"SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";

                        jbzrt = DB.ExecuteDataset(qry0fortbt, DB.NewDBParameter("@p1", _text));
                        if (jbzrt.Rows.Count > 0)
                        {
                            deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                            deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, jbzrt.Rows[0]["contentid"].ToString()));

                            string qry = @"INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";

                            DB.ExecuteNonQuery(qry,
                                               DB.NewDBParameter("@p1", jbzrt.Rows[0]["fileid"]),
                                               DB.NewDBParameter("@p2", jbzrt.Rows[0]["mediatype"]),
                                               DB.NewDBParameter("@p3", jbzrt.Rows[0]["contentid"]),
                                               DB.NewDBParameter("@p4", jbzrt.Rows[0]["filename"]),
                                               DB.NewDBParameter("@p5", User.Current().UserID));
                        }
                    }

                    _ret = _ret + up.Substring(_i, _c + 5 - _i) +  "cid:" +  (cjbzrt.Rows.Count > 0 ? cjbzrt.Rows[0]["contentid"] : jbzrt.Rows.Count > 0 ? jbzrt.Rows[0]["contentid"] : "")  + "\"";

                    _i = _len + 1;
                }

                _ret += (up.Substring(_i, up.Length - _i));
                up = _ret;

                _ret = "";
                _i = 0;
                // The relative form has no General.PathPrefix() in front of it, unlike the four
                // loops above.
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=")) > -1)
                {
                    _c = _b + _i;

                    _b = _b + ("../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=").Length + _i + 5;

                    int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                    _text = up.Substring(_b, _len - _b);


                    DataTable cfoort;

                    string fbort = @"SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";

                    cfoort = DB.ExecuteDataset(fbort, DB.NewDBParameter("@p1", _text), DB.NewDBParameter("@p2", User.Current().UserID));

                    DataTable abcort = new DataTable();
                    if (cfoort.Rows.Count > 0)
                    {
                        deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                        deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, cfoort.Rows[0]["contentid"].ToString()));
                    }
                    else
                    {
                        string forqroburbt = @"SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";

                        abcort = DB.ExecuteDataset(forqroburbt, DB.NewDBParameter("@p1", _text));
                        if (abcort.Rows.Count > 0)
                        {
                            deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                            deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, abcort.Rows[0]["contentid"].ToString()));

                            string qry = @"INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";

                            DB.ExecuteNonQuery(qry,
                                               DB.NewDBParameter("@p1", abcort.Rows[0]["fileid"]),
                                               DB.NewDBParameter("@p2", abcort.Rows[0]["mediatype"]),
                                               DB.NewDBParameter("@p3", abcort.Rows[0]["contentid"]),
                                               DB.NewDBParameter("@p4", abcort.Rows[0]["filename"]),
                                               DB.NewDBParameter("@p5", User.Current().UserID));
                        }
                    }

                    _ret = _ret + up.Substring(_i, _c + 5 - _i) + "cid:" + (cfoort.Rows.Count > 0 ? cfoort.Rows[0]["contentid"] : abcort.Rows.Count > 0 ? abcort.Rows[0]["contentid"] : "")  + "\"";

                    _i = _len + 1;
                }

                _ret += (up.Substring(_i, up.Length - _i));
                up = _ret;

                _ret = "";
                _i = 0;
                // Last pass: the relative form with a bare &.
                while ((_b = up.Substring(_i, up.Length - _i).IndexOf("src=\"../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=")) > -1)
                {
                    _c = _b + _i;

                    _b = _b + ("../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=").Length + _i + 5;

                    int _len = up.Substring(_b + 15).IndexOf("\"") + _b + 15;

                    _text = up.Substring(_b, _len - _b);


                    DataTable userAttachments;

                    string userQuery = @"SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";

                    userAttachments = DB.ExecuteDataset(userQuery, DB.NewDBParameter("@p1", _text), DB.NewDBParameter("@p2", User.Current().UserID));

                    DataTable otherAttachments = new DataTable();
                    if (userAttachments.Rows.Count > 0)
                    {
                        deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                        deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, userAttachments.Rows[0]["contentid"].ToString()));
                    }
                    else
                    {
                        string otherQuery = @"SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";

                        otherAttachments = DB.ExecuteDataset(otherQuery, DB.NewDBParameter("@p1", _text));
                        if (otherAttachments.Rows.Count > 0)
                        {
                            deletedQuery += " AND contentid <> @contentid" + deletedParameters.Count;
                            deletedParameters.Add(DB.NewDBParameter("@contentid" + deletedParameters.Count, otherAttachments.Rows[0]["contentid"].ToString()));

                            string qry = @"INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";

                            DB.ExecuteNonQuery(qry,
                                               DB.NewDBParameter("@p1", otherAttachments.Rows[0]["fileid"]),
                                               DB.NewDBParameter("@p2", otherAttachments.Rows[0]["mediatype"]),
                                               DB.NewDBParameter("@p3", otherAttachments.Rows[0]["contentid"]),
                                               DB.NewDBParameter("@p4", otherAttachments.Rows[0]["filename"]),
                                               DB.NewDBParameter("@p5", User.Current().UserID));
                        }
                    }

                    _ret = _ret + up.Substring(_i, _c + 5 - _i) + "cid:" + (userAttachments.Rows.Count > 0 ? userAttachments.Rows[0]["contentid"] : otherAttachments.Rows.Count > 0 ? otherAttachments.Rows[0]["contentid"] : "") + "\"";

                    _i = _len + 1;
                }

                // The result stays in _ret rather than up, since the replacement and save below
                // work on _ret. The DELETE that follows removes the user's footer attachment rows
                // whose contentid was not kept; if no links were found, it removes all of them.
                _ret += (up.Substring(_i, up.Length - _i));

                //remove old content



                DB.ExecuteNonQuery(deletedQuery, deletedParameters.ToArray());

                // urls maps each temporary key to its final cid: value. A key is added only when
                // its row insert succeeds, so a failed insert leaves the temporary key in the
                // saved HTML.
                Dictionary<string, string> urls = new Dictionary<string, string>();

                if (attachments.Count > 0)
                {
                    foreach (KeyValuePair<string, byte[]> att in attachments)
                    {
                        // A new SHA-1 provider is created for each attachment and disposed with
                        // its using block.
                        using (SHA1CryptoServiceProvider cryptoTransformSHA1 = new SHA1CryptoServiceProvider())
                        {
                            string hash;
                            using (MemoryStream ms = new MemoryStream(att.Value))
                            {
                                // Image.FromStream decodes the bytes; data that is not an image
                                // throws into the outer catch, and the footer HTML is then not
                                // saved.
                                using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                                {
                                    // Decoding moved the stream position, so it is rewound before
                                    // hashing so that the hash covers every byte.
                                    ms.Position = 0;
                                    StringBuilder sb = new StringBuilder();

                                    // Each byte becomes two lowercase hex digits, giving a
                                    // 40-character string that is matched against
                                    // htblfiles.bithash.
                                    foreach (byte b in cryptoTransformSHA1.ComputeHash(ms))
                                    {
                                        sb.Append(b.ToString("x2").ToLower());
                                    }

                                    hash = sb.ToString();

                                    DataTable qtfortbr =
                                        DB.ExecuteDataset("SELECT fileid, uid from htblfiles WHERE bithash=@bithash", DB.NewDBParameter("@bithash",
                                                                                                                            hash));


                                    // fileid holds the uid string, which is also the file name on
                                    // disk. A new GUID is used unless a file with the same hash
                                    // exists, in which case that file's uid is reused.
                                    string fileid = System.Guid.NewGuid().ToString();
                                    string savedir = mappath;
                                    bool hasfile = true;

                                    // hasfile ends up true when the bytes must be written: either
                                    // the hash is new, or the hash is known but its file is
                                    // missing from the directory.
                                    if (qtfortbr.Rows.Count != 0)
                                    {
                                        fileid = qtfortbr.Rows[0]["uid"].ToString();
                                        if (System.IO.File.Exists(savedir + fileid))
                                            hasfile = false;
                                    }

                                    string filename = att.Key.Substring(4, att.Key.LastIndexOf("@") - 4);

                                    if (hasfile)
                                    {
                                        // Image.Save re-encodes the decoded image, so the bytes on
                                        // disk can differ from the bytes that were hashed. The file
                                        // is opened by File.Create: GDI+ (Image.Save(path)) does not
                                        // map the backslashes of the path under Mono, MONO_IOMAP only
                                        // maps them for the managed file calls.
                                        using (System.IO.Stream stream = System.IO.File.Create(savedir + fileid))
                                            img.Save(stream, img.RawFormat);

                                        // For a known hash whose file had to be rewritten, only
                                        // the uploaded time of the existing row is refreshed.
                                        if (qtfortbr.Rows.Count > 0)
                                        {
                                            DB.ExecuteNonQuery("UPDATE htblfiles SET uploaded = getdate() WHERE fileid = @p1", DB.NewDBParameter("@p1", qtfortbr.Rows[0]["fileid"]));
                                        }
                                    }
                                    int file_id;
                                    // A new hash gets a new htblfiles row, whose id comes back
                                    // through file_id; a known hash reuses that row's fileid.
                                    if (qtfortbr.Rows.Count == 0)
                                    {
                                        DB.ExecuteInsert(@"INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, getdate())",
                                        out file_id,
                                        DB.NewDBParameter("@uid", fileid),
                                        DB.NewDBParameter("@bithash", hash));

                                    }
                                    else
                                    {
                                        file_id = int.Parse(qtfortbr.Rows[0]["fileid"].ToString());
                                    }




                                    //insert
                                    try
                                    {
                                        DB.ExecuteDataset("INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)",
                                               DB.NewDBParameter("@userid", User.Current().UserID),
                                               DB.NewDBParameter("@fileid", file_id),
                                               DB.NewDBParameter("@contentid", file_id.ToString() + "." + file_id.ToString() + att.Key.Substring(4 + filename.Length)),
                                               DB.NewDBParameter("@mediatype", General.GetImageContentType(img)),
                                               DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename)
                                               );

                                        // Any exception from the insert is swallowed, and the key
                                        // is then not added to urls.
                                        urls.Add(att.Key, "cid:" + file_id.ToString() + "." + file_id.ToString() + att.Key.Substring(4 + filename.Length));
                                    }
                                    catch { }
                                }
                            }
                        }

                    }

                }

                // Plain string replacement of each temporary key by its final value; the random
                // hex in each key makes it unlikely to match any other text.
                foreach (KeyValuePair<string, string> url in urls)
                {
                    _ret = _ret.Replace(url.Key, url.Value);
                }

                // The HTML is sanitized with HtmlSanitizer before it is stored as the footer of
                // the current user's agent row. This update is keyed by AgentID, while the
                // attachment rows use UserID.
                DB.ExecuteNonQuery("UPDATE htblagents SET footer = @p1 WHERE agentid = @p2", DB.NewDBParameter("@p1", Vereyon.Web.HtmlSanitizer.SanitizeHtml(_ret)), DB.NewDBParameter("@p2", User.Current().AgentID));
                // Reached only when every step above succeeded.
                Controllers.UpdateController.Update(new Enums.UpdateItem[] { Enums.UpdateItem.AgentOptions });

            }
            catch (System.Exception x)
            {
                // Any failure is logged to file and reported as Error with the exception message;
                // database changes made before the failure are not reversed here.
                ErrorLogging.LogToFile(x, "");
                ret.Error = true;
                ret.Emsg = x.Message;

            }
            // Runs in both the success and the error case; on success, the JSON carries the
            // JsReturnObject's values as constructed.
            page.Response.Write(ret.GetJson());
        }

    }

}
