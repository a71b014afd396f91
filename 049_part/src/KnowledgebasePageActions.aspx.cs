/*
 * Writes HTML fragments for knowledgebase popups and the knowledgebase menu, choosing one by the
 * "action" request value and only on requests that are not postbacks. Page_Load first turns off
 * caching and hands the request to GARTATRO.WS.KnowledgebasePageActions.Load, then writes one of
 * five fragments: a new-article form, an edit-article form, a per-language text form, a
 * new-article-from-ticket form, or the menu markup. The forms list a category only when the
 * session map "kbcategories" has its id with the value true, and each category loop runs inside a
 * lock on the cached KBCategories_lock object. Every fragment is built by string concatenation and
 * sent with Response.Write, so markup order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Web;

using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO;

public partial class Knowledgebase_KnowledgebasePageActions : System.Web.UI.Page
{
    /// <summary>
    /// Runs the shared handler before writing anything, so each fragment is appended after whatever
    /// that handler writes. Postbacks and unknown actions write no fragment here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Buffered output plus no-cache and an already-expired date make the browser fetch these
        // fragments again on every request, so forms show current categories and article data.
        Response.BufferOutput = true;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;
        // The posts (and the permission checks of the forms below) are GARTATRO.WS.KnowledgebasePageActions'.
        GARTATRO.WS.KnowledgebasePageActions.Load(sender, e);
       // New-article form: empty title, text and file inputs, with a category list limited to the
       // categories the session allows.
       if (Request["action"] == "addknowledge" && !IsPostBack)
        {
            Response.Write(@"<form method=""post"" id=""addkbfrm"" class=""frmConfigPopup"" enctype=""multipart/form-data""><table id=""addarticletbl""><tr><td><label for=""category"">" + HttpUtility.HtmlEncode(Tr.Do("Category")) + @":</label></td><td>
                            <select id=""category"" name=""category""> ");
            // All three category loops in this page lock the same cached object, so they do not
            // run at the same time as any other code that locks it.
            lock (CacheController.GetFromCache(CacheItem.KBCategories_lock))
            {
                foreach (KBCategory row in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values.ToList())
                {
                    // A category is listed only when its id is in the session map and maps to
                    // true; a missing id or false hides it.
                    if (((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(row.KBCatergoryID) && ((Dictionary<int, bool>)Session["kbcategories"])[row.KBCatergoryID])
                    {
                        Response.Write(@"<option ");
                        // The match is a string comparison against the id's ToString, so catid "7"
                        // selects category 7 but "07" selects nothing.
                        if (Request["catid"] != null && Request["catid"] == row.KBCatergoryID.ToString()) { Response.Write("selected=\"selected\""); }
                        Response.Write(@" value=""" + HttpUtility.HtmlEncode(row.KBCatergoryID) + @""">" + HttpUtility.HtmlEncode(row.GetNameTranslation()) + @"</option>
                        ");
                    }
                }
            }
            Response.Write(@"                        
                            </select></td></tr><tr><td><label for=""title"">" + HttpUtility.HtmlEncode(Tr.Do("Title")) + @":</label></td><td><input name=""title"" id=""title"" type=""text"" class=""required"" style=""width: 892px;""/></td></tr><tr><td valign=""top""><label for=""text"">" + HttpUtility.HtmlEncode(Tr.Do("Text")) + @":</label></td><td><textarea name=""text"" id=""text"" cols=""110"" rows=""10""></textarea></td></tr><tr><td valign=""top""><label for=""kbfiles"">" + HttpUtility.HtmlEncode(Tr.Do("Files")) + @":</label></td>
                <td>
                    <div style=""position: relative;"">
                        <a id=""ButtonBrowseOverlap"" title=""" + Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once") + @"."" class=""btn infoIcon"" style=""position: absolute; top: -2px; left: -6px; z-index: 2;""><img alt="""" src=""" + GARTATRO.General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + Tr.Do("Add attachment") + @"</a>
                        <input type=""file"" id=""files"" name=""files"" class=""multi"" style=""width: 897px;""/>
                    </div>");
            
            
            Response.Write(@"
                </td>
                </tr>
                </table>
            </form>");
        }

        else if (Request["action"] == "editkbarticle" && !IsPostBack)
        {
            // Edit form for one article. The kbid request value is echoed, HTML-encoded, into a
            // hidden field so the post names the article.
            Response.Write(@"<form method=""post"" id=""addkbfrm2"" class=""frmConfigPopup"" enctype=""multipart/form-data""><input type=""hidden"" id=""kbid2"" name=""kbid"" value=""" + HttpUtility.HtmlEncode(Request["kbid"]) + @"""/><table id=""addarticletbl"">
        ");
            // kbid must be a decimal integer: int.Parse throws on a missing or non-numeric value,
            // after the form's opening tags have already been written.
            KBArticle article = KBArticleController.GetCachedArticle(int.Parse(Request["kbid"]));
            // The language shown is the current user's, looked up in the cached Languages
            // dictionary by the int value of User.Current().Lang; a key that is not in the
            // dictionary throws.
            Response.Write(@"
            <tr>
                <td><label>" + HttpUtility.HtmlEncode(Strings.UCaseFirst(GARTATRO.Tr.Do("Language"))) + @":</label></td>
                <td>" + ((Dictionary<int, LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages))[(int)GARTATRO.User.Current().Lang].Name + @"</td>
            </tr>
            <tr>
                <td><label for=""title"">" + GARTATRO.Tr.Do("Title") + @":</label></td>
                <td><input name=""name"" id=""name"" type=""text"" class=""required"" value=""" + HttpUtility.HtmlEncode(article.GetNameTranslation()) + @""" style=""width: 892px;""/></td>
            </tr>
            ");
            // The "Created" row is written only when the creator is found in the client cache; its
            // date uses the user's DateFormatTime pattern.
            Client client = ClientController.GetCachedClient(article.CreatedBy);
            if (client != null)
            {
                Response.Write(@"
                <tr>
                    <td><label>" + GARTATRO.Tr.Do("Created") + @":</label></td>
                    <td>
                        " + (client.Name == "" ? "" : HttpUtility.HtmlEncode(client.Name)) + @"&nbsp;(" + article.Added.ToString(GARTATRO.User.Current().DateFormatTime) + @")
                    </td>
                </tr>
            ");
            }
            // The "Last changed" row needs both an Altered time different from Added and an
            // Altered value other than what Utils.FixDbNull gives for null. For example, Added and
            // Altered both at 10:00 write no row.
            if (article.Added.CompareTo(article.Altered) != 0 && article.Altered != Utils.FixDbNull<DateTime>(null))
            {
                Client lastAlteredClient = ClientController.GetCachedClient(article.AlteredBy);
                if (lastAlteredClient != null)
                {
                    Response.Write(@"
                    <tr>
                        <td><label>" + HttpUtility.HtmlEncode(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Last changed"))) + @":</label></td>
                        <td>
                            " + (lastAlteredClient.Name == "" ? "" : HttpUtility.HtmlEncode(lastAlteredClient.Name)) + @"&nbsp;(" + article.Altered.ToString(GARTATRO.User.Current().DateFormatTime) + @")
                        </td>
                    </tr>  
                ");
                }
            }
            Response.Write(@"
            <tr>
                <td valign=""top""><label for=""text"">" + GARTATRO.Tr.Do("Text") + @":</label></td>
                <td><textarea id=""text"" name=""text"" cols=""110"" rows=""10"">" + HttpUtility.HtmlEncode(article.GetMessageTranslation()) + @"</textarea></td>
            </tr>
            <tr>
                <td><label for=""category"">" + GARTATRO.Tr.Do("Category") + @":</label></td>
                <td>
                    <select id=""category"" name=""category"">
                        ");
            // The article's own category is marked selected. If the session hides that category,
            // no option is marked and the browser shows the first listed one.
            lock (CacheController.GetFromCache(CacheItem.KBCategories_lock))
            {
                foreach (KBCategory category in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values.ToList())
                {
                    if (((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(category.KBCatergoryID) && ((Dictionary<int, bool>)Session["kbcategories"])[category.KBCatergoryID])
                    {
                        Response.Write(@"
                            <option value=""" + HttpUtility.HtmlEncode(category.KBCatergoryID) + @""" " + (category.KBCatergoryID == article.Category.KBCatergoryID ? @"selected=""selected""" : "") + @">" + HttpUtility.HtmlEncode(category.GetNameTranslation()) + @"</option>
                            ");
                    }
                }
            }
            Response.Write(@"
                    </select>
                </td>
            </tr>
    </table>

    <table style=""margin-top: 5px;""><tbody><tr><td valign=""top""><label for=""kbfiles"">" + GARTATRO.Tr.Do("Files") + @":</label></td>
                <td>
                    <div style=""position: relative;"">
                        <a id=""ButtonBrowseOverlap"" title=""" + GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once") + @"."" class=""btn infoIcon"" style=""position: absolute; top: -2px; left: 0px; z-index: 2;""><img alt="""" src=""" + GARTATRO.General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + GARTATRO.Tr.Do("Add attachment") + @"</a>
                        <input type=""file"" id=""files"" name=""files"" class=""multi"" style=""width: 897px;"" />
                    </div></td>
            </tr>
            <tr>
                <td valign=""top""><label>" + GARTATRO.Tr.Do("Previously uploaded") + @":</label></td>
                <td valign=""top"" id=""alreadyUploaded"">&nbsp;</td>
                <td>&nbsp;</td>
            </tr>
        </tbody>
    </table>
    ");


            if (Directory.Exists(Server.MapPath("~") + @"\Knowledgebase\kbfiles\"))
            {
                DirectoryInfo di = new DirectoryInfo(Server.MapPath("~") + @"\Knowledgebase\kbfiles\");
                FileInfo[] fileList = di.GetFiles(int.Parse(Request["kbid"]) + @"_*");
                int offset = Request["kbid"].Length + 1;

                // The list is written hidden. Each item's data-name keeps the full stored name,
                // while the title, icon lookup and bold label use the name without the prefix.
                Response.Write(@"
        <ul id=""currentfiles"" style=""display: none;"">
            ");

                foreach (FileInfo fi in fileList)
                {
                    Response.Write(@"
                <li><div class=""MultiFile-label ExistingFile"" data-name=""" + HttpUtility.HtmlEncode(fi.Name) + @""">
                    <a href=""#"">x</a>
                    <span class=""MultiFile-title"" title=""File selected: " + HttpUtility.HtmlEncode(fi.Name.Substring(offset, fi.Name.Length - offset)) + @""">&nbsp;<img width=""16"" height=""16"" align=""absbottom"" src=""" + GARTATRO.General.PathPrefix() + @"images/" + HttpUtility.HtmlEncode(GARTATRO.General.GetIcon(fi.Name.Substring(offset, fi.Name.Length - offset))) + @""" alt=""""/><b>" + HttpUtility.HtmlEncode(fi.Name.Substring(offset, fi.Name.Length - offset)) + @"</b></span>
                </div></li>  
            ");
                }

                Response.Write(@"
        </ul>
    ");
            }

            // The hidden field named catid is given the kbid value. filestodelete starts empty and
            // inlineattachments starts at "0", so a post with no changes carries those values.
            Response.Write(@"

    <input type=""hidden"" id=""catid"" name=""catid"" value=""" + HttpUtility.HtmlEncode(Request["kbid"]) + @"""/>
    <input type=""hidden"" id=""filestodelete"" name=""filestodelete"" value=""""/>
    <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
</form>");
        }


        else if (!IsPostBack && Request["action"] == "editkblang")
        {
            // Per-language form. The language select has no name attribute, so its value is not
            // posted; it only lists enabled languages by their cache key.
            Response.Write(@"<form method=""post"" id=""altertextlanguagesfrm"" class=""frmConfigPopup"" enctype=""multipart/form-data""> 
    <table style=""margin-bottom: 7px; border-bottom: solid 2px #ccc;""><tr><td><label>" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Language")) + @":</label></td>
            <td>
                 <select id=""languages""> ");
            foreach (var row in GARTATRO.Controllers.CacheController.GetFromCache(CacheItem.Languages) as Dictionary<int, GARTATRO.Models.LanguageModel>)
            {
                if(row.Value.Enabled)
                {
                    Response.Write(@"
                        <option value=""" + HttpUtility.HtmlEncode(row.Key) + @""">" + HttpUtility.HtmlEncode(row.Value.Name) + @"</option>
                    ");
                }
            }
            Response.Write(@"
                </select>
            </td>
        </tr>
    </table>
    ");
            // The base article row is labelled language 1 and combined with the translation rows
            // for the same kbid. This branch reads the "id" request value, not "kbid".
            var dt = GARTATRO.DB.ExecuteDataset(@"SELECT 1 AS [language], name, message FROM htblknowledgebase WHERE kbid = @p1 UNION ALL SELECT [language], name, message FROM htblknowledgebaseLang WHERE kbid = @p1 ORDER BY [language] ASC", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).AsEnumerable();
            {
                // Keyed by language number, mapping to {name, message}. ToDictionary throws if two
                // rows share a language, for example a translation row stored with language 1 next
                // to the base row.
                Dictionary<int, string[]> langs = dt.ToDictionary(row => row.Field<int>(0), row => new string[] { row.Field<string>(1), row.Field<string>(2) });
                foreach (var lang in GARTATRO.Controllers.CacheController.GetFromCache(CacheItem.Languages) as Dictionary<int, GARTATRO.Models.LanguageModel>)
                {
                    if(lang.Value.Enabled)
                    {
                    // One hidden table per enabled language, with id "item<key>", a title input
                    // named "lang<key>" and a textarea named "lang<key>x". An empty translation
                    // for a language other than 1 falls back to the language-1 text. Example:
                    // language 3 with name "" shows the base name; language 4 with no row shows
                    // "".
                    Response.Write(@"
        <table cellpadding=""1"" cellspacing=""1"" id=""item" + lang.Key + @""" style=""display: none;"" class=""difflangtables""><tr><td valign=""top""><label for=""lang" + HttpUtility.HtmlEncode(lang.Key) + @""">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Title")) + @":</label></td>
                <td>
                    <input style=""width: 892px;"" type=""text"" id=""Text" + HttpUtility.HtmlEncode(lang.Key) + @""" name=""lang" + HttpUtility.HtmlEncode(lang.Key) + @""" value=""" + HttpUtility.HtmlEncode(langs.ContainsKey(lang.Key) ? (langs[lang.Key][0] == "" && lang.Key != 1 ? langs[1][0] : langs[lang.Key][0]) : "") + @"""/>
                </td>
            </tr>
            <tr>
                <td valign=""top""><label>" + GARTATRO.Tr.Do("Text") + @":</label></td>
                <td>
                    <textarea rows=""10"" cols=""170"" style=""resize: none;"" class=""text"" id=""lang" + HttpUtility.HtmlEncode(lang.Key) + @"x"" name=""lang" + HttpUtility.HtmlEncode(lang.Key) + @"x"">" + HttpUtility.HtmlEncode(langs.ContainsKey(lang.Key) ? (langs[lang.Key][1] == "" && lang.Key != 1 ? langs[1][1] : langs[lang.Key][1]) : "") + @"</textarea>
                </td>
            </tr>
        </table>
    ");
                    }
                }
            }
            // The id and type request values go back in hidden fields, HTML-encoded, so the post
            // carries them along with the lang<key> fields.
            Response.Write(@"
    <input type=""hidden"" id=""id"" name=""id"" value=""" + HttpUtility.HtmlEncode(Request["id"]) + @"""/>
    <input type=""hidden"" id=""Hidden2"" name=""type"" value=""" + HttpUtility.HtmlEncode(Request["type"]) + @"""/>
</form> 
");
        }



        else if (Request["action"] == "addknowledgebytick" && !IsPostBack)
        {
            // New-article form prefilled from a ticket: all its notes are joined into the text,
            // and inline images are pointed at the helpdesk attachment action.
            Response.Write(@"<form method=""post"" id=""addkbtickfrm"" class=""frmConfigPopup"" enctype=""multipart/form-data""><table id=""addarticletbl"">
        ");
            // One row per note, oldest first, each with the ticket subject repeated. The ticket id
            // comes from the "tick" request value.
            DataTable tick = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.note, htblticket.subject FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid WHERE htblnotes.ticketid = @p1 ORDER BY htblnotes.date ASC", GARTATRO.DB.NewDBParameter("@p1", Request["tick"]));

            // note collects the rewritten notes. ignorexatts collects the file ids of inline
            // images, so the attachment list below leaves them out.
            string note = "";
            List<string> ignorexatts = new List<string>();

            foreach (DataRow row in tick.Rows)
            {
                // Every note after the first is preceded by a clearing break and a blank line.
                if (note != "")
                {
                    note += "<br class=\"clear\"/><br/>";
                }
                string content = row["note"].ToString();
                string newnote = "";
                string uid = "";
                int ic = 0;
                int pos;
                // Scans the note for each src="cid: reference, starting after the previous one.
                // pos is found in the remaining text and then made absolute by adding ic.
                while ((pos = content.Substring(ic, content.Length - ic).IndexOf("src=\"cid:")) > -1)
                {
                    pos = pos + ic;
                    // The prefix src="cid: is 9 characters long, so pos+9 is where the content id
                    // starts and o_id is its closing quote. In the note <img src="cid:ab"> this
                    // gives pos 5, o_id 16 and content id "ab".
                    int o_id = content.Substring(pos + 9).IndexOf('"') + pos + 9;
                    string uid2 = "";
                    try
                    {
                        string contentid = content.Substring(pos + 9, o_id - pos - 9);
                        // The content id is matched together with this note's id, so equal content
                        // ids in different notes resolve separately.
                        DataTable tmpsqltk = DB.ExecuteDataset("select htblfiles.uid, htblfiles.fileid, htblattachements.noteid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", GARTATRO.DB.NewDBParameter("@p1", contentid), GARTATRO.DB.NewDBParameter("@p2", row["noteid"]));
                        // When the lookup fails, the empty catch lets the loop go on and the link
                        // is still written, with uid2 empty and uid unchanged.
                        uid = tmpsqltk.Rows[0]["uid"].ToString();
                        uid2 = tmpsqltk.Rows[0]["noteid"].ToString();
                        // Recording the file id hides this file from the "Ticket attachments" list
                        // and adds it to the filestodelete value.
                        ignorexatts.Add(tmpsqltk.Rows[0]["fileid"].ToString());
                    }
                    catch { }
                    // The new src points at HelpdeskActions.aspx?action=getattachement with the
                    // file's uid and note id.
                    string openattach = "" + GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + uid2 + "";
                    // Copies text up to and including src=" (pos+5), then the link and a closing
                    // quote. The old cid value and its quote are skipped by setting ic to o_id+1.
                    // In the example this gives <img src=" + link + " and then continues at >.
                    newnote += content.Substring(ic, (pos + 5) - ic) + openattach + "\"";
                    ic = o_id + 1;
                }
                // Appends whatever follows the last cid reference, or the whole note if it has
                // none.
                newnote += content.Substring(ic, content.Length - ic);
                note += newnote;
            }

            // The title comes from the first row's subject, so a ticket with no notes throws here.
            // The joined note HTML is encoded into the textarea.
            Response.Write(@"
                <tr>
                    <td><label for=""title"">" + HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Title")) + @":</label></td>
                    <td><input name=""title"" id=""title"" class=""required"" type=""text"" value=""" + HttpUtility.HtmlEncode(tick.Rows[0]["subject"]) + @""" style=""width: 892px;""/></td>
                </tr>
                <tr>
                    <td valign=""top""><label for=""text"">" + GARTATRO.Tr.Do("Text") + @":</label></td>
                    <td><textarea id=""text"" name=""text"" cols=""110"" rows=""10"">" + HttpUtility.HtmlEncode(note) + @"</textarea></td>
                </tr>
                <tr>
                    <td><label for=""category"">" + GARTATRO.Tr.Do("Category") + @":</label></td>
                    <td>
                        <select id=""category"" name=""category"">
                            ");
            // The option text here is row.Name, not the translated name the other two forms use,
            // and no option is preselected.
            lock (CacheController.GetFromCache(CacheItem.KBCategories_lock))
            {
                foreach (KBCategory row in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values.ToList())
                {
                    if (((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(row.KBCatergoryID) && ((Dictionary<int, bool>)Session["kbcategories"])[row.KBCatergoryID])
                    {
                        Response.Write(@"
                                    <option value=""" + HttpUtility.HtmlEncode(row.KBCatergoryID) + @""">" + HttpUtility.HtmlEncode(row.Name) + @"</option>
                            ");
                    }
                }
            }
            Response.Write(@"
                    </select>
                </td>
            </tr>
    </table>

    <table>
        <tbody>
            <tr>
                <td valign=""top""><label for=""kbfiles"" style=""width: 55px;"">" + GARTATRO.Tr.Do("Files") + @":</label></td>
                <td>
                    <div style=""position: relative;"">
                        <a id=""ButtonBrowseOverlap"" title=""" + GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once") + @"."" class=""btn infoIcon"" style=""position: absolute; top: -2px; left: -6px; z-index: 2;""><img alt="""" src=""" + GARTATRO.General.PathPrefix() + @"images/icon-paperclip.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;" + GARTATRO.Tr.Do("Add attachment") + @"</a>

                        <input size = ""40"" type=""file"" id=""files"" name=""files"" class=""multi"" style=""width: 897px;"" />
                    </div>
                </td>
            </tr>
            <tr>
                <td valign=""top""><label>" + GARTATRO.Tr.Do("Ticket attachments") + @":</label></td>
                <td valign=""top"">
                    <ul class=""MultiFile-list"" style="""">");
            //attachments
            using (var tmpsqlticket = GARTATRO.DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.noteid FROM  htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE     (htblnotes.ticketid = @tid)", GARTATRO.DB.NewDBParameter("@tid", Request["tick"])))
            {
                // Builds "|||" before each inline file id. For ids 5 and 9 the value is
                // "|||5|||9".
                string filestodelete = "";
                foreach (string i in ignorexatts)
                {
                    filestodelete += "|||" + i;
                }

                // Lists every attachment of the ticket's notes except the inline ones. data-name
                // holds the fileid, not a file name as in the edit form.
                foreach (DataRow row in tmpsqlticket.Rows)
                {
                    if (ignorexatts.IndexOf(row["fileid"].ToString()) == -1)
                    {
                        Response.Write(@"    
                    <li><div class=""MultiFile-label ExistingFile"" data-name=""" + HttpUtility.HtmlEncode(row["fileid"]) + @"""><a href=""#"">x</a><span class=""MultiFile-title"" title=""File selected: " + HttpUtility.HtmlEncode(row["filename"]) + @"""><b>" + HttpUtility.HtmlEncode(row["filename"]) + @"</b></span>
                    </div></li>  
                ");
                    }
                }

                // Closes the list and the form. filestodelete is prefilled with the inline file
                // ids so the post carries them.
                Response.Write(@"
    </ul>

    <input type=""hidden"" id=""inlineattachments"" name=""inlineattachments"" value=""0""/>
    <input type=""hidden"" id=""filestodelete"" name=""filestodelete"" value=""" + filestodelete + @"""/>
</form>
");
            }
        }

        //Knowledgebas Menu
        else if (Request["action"] == "kbmenuli" && !IsPostBack)
        {
            // Reads the first row of the cached hdsetup table in application state. The
            // knowledgebase counts as public when kbenabled is true and either kbagentonly is
            // false or the user is an agent; with kbagentonly true, a non-agent gets false.
            DataRow hds = ((DataTable)Application["hdsetup"]).Rows[0];
            bool usekbasapublicpage = ((bool)hds["kbenabled"] == true && ((bool)hds["kbagentonly"] != true || GARTATRO.User.Current().IsAgent())) ? true : false;
            string catrows = "";
            // Category rows are built only when the knowledgebase is public and the session map
            // has at least one entry, whatever its values.
            if (usekbasapublicpage && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0)
            {
                lock (CacheController.GetFromCache(CacheItem.KBCategories_lock))
                {
                    foreach (GARTATRO.Models.KBCategory cat in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values.ToList())
                    {
                        // && binds tighter than ||, so a category with UserAccess is always
                        // listed, and any other category only for agents whose session map
                        // contains its id; the map's value is not checked here.
                        if (cat.UserAccess || GARTATRO.User.Current().IsAgent() && ((Dictionary<int, bool>)Session["kbcategories"]).ContainsKey(cat.KBCatergoryID))
                        {
                            // Each row shows the category colour as a dot, links to
                            // Default.aspx?catid=<id> and shows the article count in brackets.
                            catrows += (@"
                                <tr>
                                    <td>
                                        <div style=""position: relative;"">
                                            <span class=""kbmenudot"" style=""background-color: " + HttpUtility.HtmlEncode(cat.Color) + @"; color:  " + HttpUtility.HtmlEncode(cat.Color) + @";""></span>
                                        </div>
                                    </td>
                                    <td class=""stippel"">
                                        <a href=""" + GARTATRO.General.PathPrefix() + @"Knowledgebase/Default.aspx?catid=" + cat.KBCatergoryID + @""">
                                            <span style=""margin-left: 10px;"">" + HttpUtility.HtmlEncode(cat.GetNameTranslation()) + @"</span>
                                        </a>
                                        &nbsp;<span class=""lgr"">(" + HttpUtility.HtmlEncode(cat.ArticleCount) + @")</span>&nbsp;
                                    </td>
                                </tr> 
                            ");
                        }
                    }
                }
            }
            // #kbmenuli is hidden only when the knowledgebase is not public and the user lacks
            // AlterKnowledgebaseArticles. The main link goes to Knowledgebase/ when the
            // knowledgebase is public and the session map is non-empty, otherwise to
            // KnowledgebaseOptions. Search and the category column need public plus a non-empty
            // map. The Knowledgebase box needs public plus either that permission or a non-empty
            // map. "New Article" and the options box need the permission.
            Response.Write(@"
<script type=""text/javascript"">
    $(document).ready(function() {
        " + (!usekbasapublicpage && GARTATRO.User.Current().IsInRole(Permission.AlterKnowledgebaseArticles) == false ? @"
            $('#kbmenuli').hide();
        " : @"
            $('#kbmenuli').show();
        ") + @"
});
</script>
    <a href=""" + GARTATRO.General.PathPrefix() + @"Knowledgebase/" + (usekbasapublicpage && (((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 || GARTATRO.User.Current().IsAgent() && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 && ((Dictionary<int, bool>)Session["kbcategories"]).ContainsValue(true)) ? "" : "KnowledgebaseOptions") + @"""><span class=""wspan""><img src=""" + GARTATRO.General.PathPrefix() + @"images/wh-kb.png"" width=""12"" height=""12"" border=""0"" style=""margin-right:4px;vertical-align: middle;""/>" + Tr.Do("Knowledgebase") + @"</span></a>
    <div class=""menubox"" style=""display:none;"">
         
    <table border=""0"" cellspacing=""0"" cellpadding=""0"" style=""background-color:#fff"">
        <tr>
        <td valign=""top"">    
        " + (usekbasapublicpage && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 ? @"
        <div class=""menutopbox"" style=""border-top:1px solid #CCCCCC;"">" + GARTATRO.Tr.Do("Knowledgebase Search") + @"</div>
        <div style=""padding:4px;"">
            <table width=""100%"" border=""0"" cellpadding=""2"" cellspacing=""0"">
                <tr>
                    <td><form id=""kbsearchinmenu"" action="""" method=""post"">
                        <label class=""small"" for=""searchstringinmenu"">Query:&nbsp;</label>
                        <input name=""searchstringinmenu"" id=""searchstringinmenu"" type=""text"" class=""required search"" title=""Search the knowledgebase""/>
                        <input id=""kbsearch"" type=""image"" src=""" + GARTATRO.General.PathPrefix() + @"images/icon-magnify-small.png"" align=""absbottom"" border=""0"" title=""Search the knowledgebase"" style=""vertical-align: middle;""/>
                        <label class=""smaller gray"" for=""category"" id=""searchstringinmenulabel"">" + Tr.Do("Too short") + @"!</label>
                        <div id=""kbsearchpreviewinmenu"" style=""display: none;""></div>
                    </td>
                </tr>
            </table>
        </div>
        " : "") + @"
        " + (usekbasapublicpage && (GARTATRO.User.Current().IsInRole(Permission.AlterKnowledgebaseArticles) || ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 || GARTATRO.User.Current().IsAgent() && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 && ((Dictionary<int, bool>)Session["kbcategories"]).ContainsValue(true)) ? @"
            <div class=""menutopbox"" style=""border-top:1px solid #CCCCCC;"">" + GARTATRO.Tr.Do("Knowledgebase") + @"</div>
                <div style=""padding:4px;"">
                <table width=""100%"" border=""0"" cellpadding=""2"" cellspacing=""0"">
            " + (usekbasapublicpage && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 || GARTATRO.User.Current().IsInRole(Permission.AlterKnowledgebaseArticles) ? @" 
                <tr>
                <td width=""16""><img src=""" + GARTATRO.General.PathPrefix() + @"images/cards-stack.png"" width=""16"" height=""16"" alt=""""/></td>
                <td class=""stippel""><a href=""" + GARTATRO.General.PathPrefix() + @"Knowledgebase/Default.aspx"">" + Tr.Do("Knowledgebase") + @"</a></td>
                </tr>
            " : "") + @"
            " + (GARTATRO.User.Current().IsInRole(Permission.AlterKnowledgebaseArticles) || GARTATRO.User.Current().IsAgent() && usekbasapublicpage != false && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 && ((Dictionary<int, bool>)Session["kbcategories"]).ContainsValue(true) && GARTATRO.User.Current().IsInRole(Permission.AlterKnowledgebaseArticles) ? @"
                <tr>
                <td><img src=""" + GARTATRO.General.PathPrefix() + @"images/card--plus.png"" align=""absbottom"" width=""16"" height=""16"" alt=""""/></td>
                <td class=""stippel""><a href=""" + GARTATRO.General.PathPrefix() + @"Knowledgebase/Default.aspx?new=1"">" + Tr.Do("New Article") + @"</a></td>
                </tr>
            " : "") + @"
                </table>
            </div>   
        " : "") + @"
        " + (GARTATRO.User.Current().IsInRole(Permission.AlterKnowledgebaseArticles) ? @"
            <div style=""padding:4px;"">
                
<table width=""100%"" border=""0"" cellpadding=""2"" cellspacing=""0"">
                <tr>
                <td><img src=""" + GARTATRO.General.PathPrefix() + @"images/cards--pencil.png""/></td>
                        <td class=""stippel""><a href=""" + GARTATRO.General.PathPrefix() + @"Knowledgebase/KnowledgebaseOptions"" id=""hdkb"">Knowledgebase Options</a></td>
                    </tr>
                    <tr>
                        <td width=""16""><img src=""" + GARTATRO.General.PathPrefix() + @"images/card-import.png"" width=""16"" height=""16"" align=""absbottom"" /></td>
                        <td class=""stippel""><a href=""" + GARTATRO.General.PathPrefix() + @"Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx"" id=""kbimport"">Import Articles</a></td>
                    </tr>
                </table>
            </div>
        " : "") + @"
                
        </td>
        " + (usekbasapublicpage && ((Dictionary<int, bool>)Session["kbcategories"]).Count > 0 ? @"
        <td valign=""top"" class=""stipleft""><div class=""menutopbox"" style=""border-top:1px solid #CCCCCC;"">" + GARTATRO.Tr.Do("Article Categories") + @"</div>
            <div style=""padding:4px;"">
            <table width=""100%"" border=""0"" cellpadding=""2"" cellspacing=""0"" id=""kbmenutbl"">
                " + catrows + @"
            </table>
            </div></td>
            " : "") + @"
        </tr>
    </table>
    </div>
");
        }
    }
}
