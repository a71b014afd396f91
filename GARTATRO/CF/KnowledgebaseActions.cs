/*
 * Handles knowledge base configuration requests from an ASP.NET page. Load checks the
 * EditConfiguration permission, then passes the request's action value to one handler. Each
 * handler reads its form fields, changes the category, article or team-permission tables,
 * refreshes the cache entries it touched and writes a JsReturnObject as JSON to the response.
 * Creating or editing an article rewrites its HTML so embedded base64 images become files named
 * {articleId}_{name} in Knowledgebase/kbfiles, referenced as cid: sources; the HTML is then
 * sanitized and the search index is refreshed from the cached article. Handlers that change
 * category access rebuild a session map of the categories the current user may edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// All members are static and hold no state between calls. The private handlers read everything
    /// from HttpContext.Current, so they only work inside a page request. DeleteExpiredArticles,
    /// updateSearchIndex and BuildIndex take what they need from their arguments or the database.
    /// </summary>
    public class KnowledgebaseActions
    {
        /// <summary>
        /// Page event entry point. The shared permission check always runs first; then at most one
        /// handler runs, chosen by the action request value.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            // The current handler must be a Page, or this cast throws. Handlers write their JSON
            // through page.Response.
            Page page = (Page)HttpContext.Current.Handler;

            // Runs before the switch, so every action, including the sort and permission ones,
            // needs EditConfiguration rights.
            User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);

            // Matching is exact and case-sensitive. A missing or unknown action falls through
            // every case and writes nothing to the response.
            switch (context.Request["action"])
            {
                case "addkbcategory":
                    // These create and edit actions only run on a postback. A plain GET with this
                    // action returns with an empty response body.
                    if (!page.IsPostBack) return;
                    addkbcategory();
                    break;
                case "delCat":
                    delCat();
                    break;
                case "editcategories":
                    editcategories();
                    break;
                case "addkbarticle":
                    if (!page.IsPostBack) return;
                    addkbarticle();
                    break;
                case "delkbarticle":
                    delkbarticle();
                    break;
                case "editarticles":
                    editarticles();
                    break;
                case "editkbarticle":
                    if (!page.IsPostBack) return;
                    editkbarticle();
                    break;
                case "changekbcolor":
                    changekbcolor();
                    break;
                case "catsort":
                    catsort();
                    break;
                case "artsort":
                    artsort();
                    break;
                case "CHKeditcategories":
                    CHKeditcategories();
                    break;
                case "kbteampermissions":
                    kbteampermissions();
                    break;
            }
        }
        /// <summary>
        /// Creates a category from the title and color fields. It answers with one row of cells
        /// that the client adds to its category table.
        /// </summary>
        static void addkbcategory()
        {
            Page page = (Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;
            JsReturnObject jo = new JsReturnObject();
            try
            {
                string categoryName = context.Request["title"];
                string color = context.Request["color"];
                // A blank title or a failing checksum skips the whole insert without setting
                // Error, so the client receives an empty, error-free JsReturnObject.
                if (categoryName != "" && General.ValidChecksum(context.Request["chksm"], categoryName))
                {
                    IDbDataParameter[] dbparams;
                    DataTable dt;

                    // The duplicate check compares the raw title, while the insert stores the
                    // trimmed title. "News " and "News" therefore pass this check as different
                    // names.
                    string sql = "SELECT name FROM htblknowledgebasecategories WHERE name = @p1";

                    dbparams = new IDbDataParameter[1];
                    dbparams[0] = DB.NewDBParameter("@p1", categoryName);

                    if (DB.ExecuteDataset(sql, dbparams).Rows.Count > 0)
                        throw new CustomException("This title is already in use.");

                    //Insert Category
                    int affectedRows;

                    // Reads the current highest category sortorder so that the new category is
                    // placed last.
                    sql = "SELECT TOP 1 sortorder FROM htblknowledgebasecategories ORDER BY sortorder DESC";

                    dt = DB.ExecuteDataset(sql);

                    sql = "INSERT htblknowledgebasecategories (name, sortorder, color, useraccess) VALUES (@p1, @p2, @p3, @p4)";
                    dbparams = new IDbDataParameter[4];
                    dbparams[0] = DB.NewDBParameter("@p1", categoryName.Trim());
                    // The next sort position is the highest plus one, or 1 when the table is
                    // empty. For example, if the largest sortorder is 7, the new category gets 8.
                    dbparams[1] = DB.NewDBParameter("@p2", dt.Rows.Count > 0 ? int.Parse(dt.Rows[0][0].ToString()) + 1 : 1);
                    dbparams[2] = DB.NewDBParameter("@p3", color);
                    // New categories start with useraccess = 1. This matches the checked
                    // useraccess checkbox in the returned row.
                    dbparams[3] = DB.NewDBParameter("@p4", 1);

                    // The value returned in affectedRows is used from here on as the new
                    // category's id: in data-id, in the translate link and as the cache key.
                    DB.ExecuteInsert(sql, out affectedRows, dbparams);

                    // The cells are, in order: name, id, a color swatch input, the useraccess
                    // checkbox, the sort arrows and the translate link. The client inserts them as
                    // given, and the color value is placed straight into the style attribute.
                    jo.AddedRows.Add(new[]{categoryName, affectedRows.ToString(), 
                        "<input style=\"width: 20px; background-color: " + color +";\" type=\"text\" data-id=\""+affectedRows+"\" class=\"kbcolor stylish\"/>",
                        "<input type=\"checkbox\" name=\"useraccess\" title=\"useraccess\" checked=\"checked\"/>",
                        "<a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a><a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>",
                        "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"kbcategory\" data-id=\"" + affectedRows + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"
                    });

                    // The cache must hold the new category before SetKbCategoryPermissions reads
                    // the cached categories.
                    CacheController.UpdateCacheItem(CacheItem.KBCategory, affectedRows);

                    // Rebuilds the current user's session map so the new category can be edited
                    // without logging in again.
                    SetKbCategoryPermissions();
                }
            }
            catch (Exception ex)
            {
                // Only an exact CustomException counts as a user-facing message and is not logged.
                // Any other type, including a subclass of CustomException, is written to the log
                // file. In both cases the message goes back in Emsg.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Deletes an empty category. It refuses while any article still has this categoryid.
        /// </summary>
        static void delCat()
        {
            Page page = (Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;
            JsReturnObject jo = new JsReturnObject();
            try
            {
                int categoryId = int.Parse(context.Request["categoryid"]);

                IDbDataParameter[] dbparams;

                string sql = "SELECT kbid FROM htblknowledgebase WHERE categoryid = @p1";

                dbparams = new IDbDataParameter[1];
                dbparams[0] = DB.NewDBParameter("@p1", categoryId);

                // One matching article is enough to stop the delete. The CustomException text is
                // shown to the user unlogged.
                if (DB.ExecuteDataset(sql, dbparams).Rows.Count > 0)
                    throw new CustomException("There are still articles in this category.");

                sql = "DELETE FROM htblknowledgebasecategories WHERE categoryid=@p1";

                dbparams = new IDbDataParameter[1];
                dbparams[0] = DB.NewDBParameter("@p1", categoryId);

                // The DELETE statement is run through ExecuteDataset; its returned table is
                // ignored.
                DB.ExecuteDataset(sql, dbparams);

                // The client only checks for this single "ok" cell.
                jo.AddedRows.Add(new[] { "ok" });

                // Removes the category from the cache instead of reloading it, since the row no
                // longer exists.
                CacheController.DeleteCacheItem(CacheItem.KBCategory, categoryId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
                jo.ErrorType = "";
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Renames a category from an inline editor. The client sends the new text as name or
        /// value, plus originalvalue so it can revert.
        /// </summary>
        static void editcategories()
        {
            Page page = (Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;
            JsReturnObject jo = new JsReturnObject();
            // Parsed before the try block, so a missing or non-numeric categoryid is not turned
            // into a JSON error; the exception leaves the method.
            int categoryId = int.Parse(context.Request["categoryid"]);

            // The name field wins when present. Otherwise the editor's value field is used.
            string categoryName = context.Request["name"] ?? context.Request["value"];

            try
            {
                IDbDataParameter[] dbparams;

                // The duplicate check skips the category's own row, so saving an unchanged name
                // succeeds.
                string sql = "SELECT categoryid FROM htblknowledgebasecategories WHERE categoryid <> @p1 AND name =  @p2";

                dbparams = new IDbDataParameter[2];
                dbparams[0] = DB.NewDBParameter("@p1", categoryId);
                dbparams[1] = DB.NewDBParameter("@p2", categoryName);

                if (DB.ExecuteDataset(sql, dbparams).Rows.Count > 0)
                    throw new CustomException("This title is already in use.");

                // The placeholder is named @p3 to match the second parameter created below. The
                // names, not the numbers, must agree.
                sql = "UPDATE htblknowledgebasecategories SET name=@p1 WHERE categoryid=@p3";

                dbparams = new IDbDataParameter[2];
                dbparams[0] = DB.NewDBParameter("@p1", categoryName.Trim());
                dbparams[1] = DB.NewDBParameter("@p3", categoryId);

                DB.ExecuteNonQuery(sql, dbparams);

                // Echoes the editor's value field back. When only name was sent, this cell is
                // null.
                jo.AddedRows.Add(new[] { context.Request["value"] });

                CacheController.UpdateCacheItem(CacheItem.KBCategory, categoryId);
                // After the category entry, the whole article cache is refilled as well.
                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
                // Sends originalvalue back so the client can put the old text back into the
                // editor.
                jo.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Creates an article. It inserts the row first to obtain its id, then turns inline base64
        /// images into files, stores the sanitized HTML, saves uploads and inline attachments under
        /// the id prefix, and updates the caches and search index.
        /// </summary>
        static void addkbarticle()
        {
            Page page = (Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;
            JsReturnObject jo = new JsReturnObject();

            // Uploaded files are read once here and used twice: first for extension checks, later
            // for saving.
            HttpFileCollection fileCol = context.Request.Files;

            try
            {
                string title = context.Request["title"];
                string message = context.Request["kbtext"];
                int catID = int.Parse(context.Request["catid"]);

                // Every upload extension is checked before anything is written, so one bad file
                // rejects the whole article with no row inserted.
                for (int i = 0; i < fileCol.Count; i++)
                {
                    if (fileCol[i].FileName != "")
                    {
                        // Lower-cased before the lookup, so "Photo.PNG" is checked as ".png".
                        string extension = Path.GetExtension(fileCol[i].FileName).ToLower();
                        if (!General.AllowedExtensions.Contains(extension))
                            throw new CustomException("Extension '" + extension + "' is not allowed as attachment.");
                    }
                }

                // inlineattachments must be present and numeric; otherwise int.Parse throws and
                // the request ends as an error. Fields are numbered from 1 up to that count.
                for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                {
                    // Unlike the uploads above, these names are not lower-cased, so their
                    // extension check is case-sensitive. A name with no extension passes.
                    string extension = Path.GetExtension(context.Request["inlineattachmentname" + i]);
                    if (!string.IsNullOrWhiteSpace(extension) && !General.AllowedExtensions.Contains(extension))
                        throw new CustomException("Extension '" + extension + "' is not allowed as attachment.");
                }

                // As in addkbcategory, a blank title or a bad checksum skips the save and returns
                // no error.
                if (title != "" && General.ValidChecksum(context.Request["chksm"], title))
                {
                    IDbDataParameter[] dbparams;

                    // The sort position is counted within the target category only.
                    string sql = "SELECT TOP 1 sortorder FROM htblknowledgebase WHERE categoryid=@p1 ORDER BY sortorder DESC";
                    dbparams = new IDbDataParameter[1];
                    dbparams[0] = DB.NewDBParameter("@p1", catID);

                    DataTable dt = DB.ExecuteDataset(sql, dbparams);

                    //Insert Article
                    int affectedRows;

                    sql = "INSERT htblknowledgebase (name, message, categoryid, sortorder, createdby) VALUES (@p1, @p2, @p3, @p4, @p5)";
                    dbparams = new IDbDataParameter[5];
                    dbparams[0] = DB.NewDBParameter("@p1", title);
                    // The message is stored empty at first. Inline images are named after the
                    // article id, which exists only after this insert; the real HTML is saved by
                    // the UPDATE further down.
                    dbparams[1] = DB.NewDBParameter("@p2", "");
                    dbparams[2] = DB.NewDBParameter("@p3", catID);
                    // The next position in the category is the highest plus one, or 1 for the
                    // first article. For example, if the category's largest sortorder is 3, the
                    // new article gets 4.
                    dbparams[3] = DB.NewDBParameter("@p4", dt.Rows.Count > 0 ? int.Parse(dt.Rows[0]["sortorder"].ToString()) + 1 : 1);
                    dbparams[4] = DB.NewDBParameter("@p5", User.Current().UserID);

                    // The value returned in affectedRows is the new article id. It prefixes every
                    // file name saved for this article and is the key for cache and index.
                    DB.ExecuteInsert(sql, out affectedRows, dbparams);

                    //Save Attached Files

                    string physicalDirectory = context.Server.MapPath("~") + @"\Knowledgebase\kbfiles\";
                    // MapPath("~") may already end in a backslash. Collapsing the doubled
                    // separator keeps this path consistent with the one built for IsInFolder
                    // checks.
                    physicalDirectory = physicalDirectory.Replace(@"\\", @"\");
                    if (!Directory.Exists(physicalDirectory))
                    {
                        Directory.CreateDirectory(physicalDirectory);
                    }

                    //Deal with inline attachments

                    string generatedMessage = "";
                    // posx marks where copying into generatedMessage resumes. posspace is the
                    // absolute index of the current `src="data:image/` match.
                    int posx = 0, posspace = 0;
                    // Searches only the text after posx, so each embedded image is visited once.
                    // The loop ends when no further `src="data:image/` remains.
                    while ((posspace = message.Substring(posx, message.Length - posx).IndexOf("src=\"data:image/")) > -1)
                    {
                        // IndexOf ran on a substring, so posx is added to turn the result into an
                        // index into message.
                        posspace += posx;

                        try
                        {
                            // `src="data:image/` is 16 characters long, so posspace+16 is the
                            // start of the image subtype. For `src="data:image/png;base64,...`
                            // this yields "png".
                            var extension = message.Substring(posspace + 16, message.Substring(posspace + 16).IndexOf(';'));

                            // If the text before the next ';' contains another src attribute, this
                            // data URI had no ';' of its own. Throwing makes the catch copy the
                            // text through unchanged.
                            if (extension.Contains("src=\""))
                                throw new Exception("Possible other image tag");

                            // posspace+15 is the '/' after "image". The first '"' after it closes
                            // the src value, and the first '>' after it closes the tag.
                            int posq = message.Substring(posspace + 15).IndexOf('"') + posspace + 15;
                            int endtag = message.Substring(posspace + 15).IndexOf(">") + posspace + 15;
                            int altpos = message.Substring(0, endtag).LastIndexOf("alt=\"");
                            // The alt value is used only if its alt=" lies after the tag's own
                            // '<'; otherwise it belongs to an earlier tag and the result is "".
                            // Path.GetFileName keeps only the last path segment of the value.
                            string altattr = (altpos == -1 || altpos < message.Substring(0, posspace).LastIndexOf('<') ? "" : Path.GetFileName(message.Substring(altpos +5, message.Substring(altpos+5).IndexOf('"'))));
                            // An alt with no name or a disallowed extension is replaced by a GUID
                            // name. A "jpeg" subtype becomes ".jpg", for example "3f2a….jpg".
                            if (altattr == "" || !General.AllowedExtensions.Contains(Path.GetExtension(altattr).ToLower()))
                            {
                                    altattr = Guid.NewGuid().ToString() + "." + (extension == "jpeg" ? "jpg" : extension);
                            }
                            // Throws when the name still has a path part or a disallowed
                            // extension, for example a GUID name built from a subtype such as
                            // "svg+xml" that is not allowed. The catch then leaves the data URI in
                            // the HTML.
                            if (Path.GetFileName(altattr) != altattr || !General.AllowedExtensions.Contains(Path.GetExtension(altattr).ToLower()))
                                throw new Exception("Image type not allowed");
                            // The base64 data starts 8 characters after the ';', just past
                            // ";base64,", and runs to the closing quote. For
                            // `src="data:image/png;base64,AAA"`, the ';' is at posspace+19, so the
                            // data starts at posspace+27.
                            using (var imageStream = new MemoryStream(Convert.FromBase64String(message.Substring(message.Substring(posspace).IndexOf(';') + posspace + 8, posq - (message.Substring(posspace).IndexOf(';') + posspace + 8)))))
                            {
                                // Decoding through System.Drawing means bytes that are not a
                                // readable image throw here, and the data URI is kept as it was.
                                var imageMy = System.Drawing.Image.FromStream(imageStream);
                                // Saved as kbfiles/{id}_{alt}. An HTML-encoded "&amp;" in the alt
                                // is written to disk as "&".
                                imageMy.Save(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", affectedRows + "_" + altattr.Replace("&amp;", "&")));
                            }

                            // Copies everything up to and including `src="`, then the cid
                            // reference and a closing quote. `<img src="data:image/png;base64,AAA"
                            // alt="a.png">` becomes `<img src="cid:42_a.png" alt="a.png">` for
                            // article 42.
                            generatedMessage =
                                generatedMessage + message.Substring(posx, posspace + 5 - posx) + "cid:" + affectedRows + "_" + altattr + "\"";
                            // Resumes copying just after the old closing quote, which skips the
                            // base64 data.
                            posx = posq + 1;
                        }
                        catch
                        {

                            // On any failure, copies through the end of `src="data:image/` and
                            // continues searching after it, so one bad image does not stop the
                            // others.
                            generatedMessage += message.Substring(posx, posspace + 16 - posx);
                            posx = posspace + 16;
                        }


                    }
                    // Appends whatever follows the last processed image, or the whole message when
                    // there was none.
                    generatedMessage += message.Substring(posx, message.Length - posx);

                    // Sanitizing runs after the rewrite, so the stored HTML contains the cid
                    // references in their sanitized form.
                    generatedMessage = Vereyon.Web.HtmlSanitizer.SanitizeHtml(generatedMessage);

                    sql = "UPDATE htblknowledgebase SET message = @p1 WHERE kbid = @p2";
                    dbparams = new IDbDataParameter[2];
                    dbparams[0] = DB.NewDBParameter("@p1", generatedMessage);
                    dbparams[1] = DB.NewDBParameter("@p2", affectedRows);

                    DB.ExecuteNonQuery(sql, dbparams);


                    //Save files
                    for (int i = 0; i < fileCol.Count; i++)
                    {
                        if (fileCol[i].FileName != "")
                        {
                            // Keeps only the part after the last backslash, for clients that send
                            // a full Windows path as the file name. Path.GetFileName then strips
                            // any remaining path part.
                            string fileName = Path.GetFileName(fileCol[i].FileName.IndexOf('\\') > -1 ? fileCol[i].FileName.Substring(fileCol[i].FileName.LastIndexOf('\\') + 1) : fileCol[i].FileName);
                            string savename = affectedRows + "_" + fileName;

                            // SaveAs replaces a file that already has the same {id}_{name}. The
                            // inline attachments below use CreateNew and fail on an existing file
                            // instead.
                            fileCol[i].SaveAs(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", savename));
                        }
                    }

                    for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                    {
                        // An inline attachment is a data URI. Anything without "base64" after its
                        // first character is skipped.
                        int posbase64 = (context.Request["inlineattachment" + i] ?? "").IndexOf("base64");
                        if (context.Request["inlineattachment" + i] != null && posbase64 > 0)
                        {
                            // "base64," is 7 characters, so the data starts at posbase64+7.
                            var imageData = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(posbase64 + 7));

                            string savename = affectedRows + "_" + context.Request["inlineattachmentname" + i];
                            try
                            {
                                // Writes only when the combined path stays inside kbfiles. A name
                                // such as "..\x" makes the attachment silently skipped.
                                if (IsInFolder(physicalDirectory + savename, physicalDirectory))
                                {
                                    // CreateNew makes writing onto an existing file throw, and the
                                    // empty catch below swallows that and any other write error.
                                    using (var writer = new FileStream(physicalDirectory + savename, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                    {
                                        writer.Write(imageData, 0, imageData.Length);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // The article cache must hold the new row before updateSearchIndex and
                    // GetCachedArticle read it.
                    CacheController.UpdateCacheItem(CacheItem.KBArticle, affectedRows);
                    // The category entry is refreshed too, since it now has one more article.
                    CacheController.UpdateCacheItem(CacheItem.KBCategory, catID);

                    updateSearchIndex(affectedRows);

                    var ckb = KBArticleController.GetCachedArticle(affectedRows);
                    // The cells are title, id, creator name and formatted creation time, followed
                    // by five empty cells the client table expects.
                    jo.AddedRows.Add(new[]{title, affectedRows.ToString(), ClientController.GetCachedClient(User.Current().UserID).Name, 
                        ckb.Added.ToString(User.Current().DateFormatTime), "","", "", "", ""
                    });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Deletes an article row, every kbfiles file whose name starts with "{id}_", its search
        /// index entry and its cache entry.
        /// </summary>
        static void delkbarticle()
        {
            Page page = (Page)HttpContext.Current.Handler;

            JsReturnObject jo = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                var articleId = int.Parse(context.Request["kbid"]);

                IDbDataParameter[] dbparams;

                string sql = "SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1";
                dbparams = new IDbDataParameter[1];
                dbparams[0] = DB.NewDBParameter("@p1", articleId);

                // The category is read before the delete because it is needed afterwards for the
                // cache refresh. A missing article makes ExecuteScalar return null, and the
                // request ends as a logged error.
                int catId = int.Parse(DB.ExecuteScalar(sql, dbparams).ToString());

                sql = "DELETE FROM htblknowledgebase WHERE kbid=@p1";

                dbparams = new IDbDataParameter[1];
                dbparams[0] = DB.NewDBParameter("@p1", articleId);

                DB.ExecuteDataset(sql, dbparams);

                if (System.IO.Directory.Exists(context.Server.MapPath("~") + @"\Knowledgebase\kbfiles\"))
                {
                    System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(context.Server.MapPath("~") + @"\Knowledgebase\kbfiles\");
                    // The pattern matches from the start of the name, so for article 42 it removes
                    // "42_a.png" but not "142_a.png".
                    System.IO.FileInfo[] Files = Dir.GetFiles(articleId + "_*");
                    foreach (System.IO.FileInfo File in Files)
                        File.Delete();
                }

                KnowledgebaseIndex.RemoveArticle(articleId.ToString());

                jo.AddedRows.Add(new[] { "ok" });

                CacheController.DeleteCacheItem(CacheItem.KBArticle, articleId);
                // The category entry is reloaded, since it has lost one article.
                CacheController.UpdateCacheItem(CacheItem.KBCategory, catId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Renames an article inline and records who changed it and when. The response is handled
        /// like editcategories, but there is no duplicate-name check.
        /// </summary>
        static void editarticles()
        {
            HttpContext context = HttpContext.Current;

            JsReturnObject jo = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            // Parsed outside the try block, so a bad kbid is not returned as a JSON error.
            int articleId = int.Parse(context.Request["kbid"]);

            string name = context.Request["name"] ?? context.Request["value"];

            try
            {
                IDbDataParameter[] dbparams;

                string sql = "UPDATE htblknowledgebase SET name=@p1, altered=GETDATE(), alteredby=@p2 WHERE kbid=@p3";

                dbparams = new IDbDataParameter[3];
                dbparams[0] = DB.NewDBParameter("@p1", name);
                // The parameters are added in the order @p1, @p3, @p2, unlike their order in the
                // SQL text. They are matched by the names given here.
                dbparams[1] = DB.NewDBParameter("@p3", articleId);
                dbparams[2] = DB.NewDBParameter("@p2", User.Current().UserID);
                DB.ExecuteNonQuery(sql, dbparams);

                jo.AddedRows.Add(new[] { context.Request["value"] });

                CacheController.UpdateCacheItem(CacheItem.KBArticle, articleId);

                // Runs after the cache update, because updateSearchIndex reads the cached article.
                updateSearchIndex(articleId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
                jo.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Saves a full article edit. It turns existing kbfiles image links and new data URIs into
        /// cid references, stores the sanitized HTML with name and category, deletes files the
        /// client marked as unused when no version of the article still references them, saves new
        /// uploads, then refreshes cache and index.
        /// </summary>
        static void editkbarticle()
        {
            HttpContext context = HttpContext.Current;

            Page page = (Page)HttpContext.Current.Handler;
            // The id, category and previous category are all read before the try block, so
            // failures here leave the method instead of becoming JSON.
            int articleId = int.Parse(context.Request["id"]);

            string name = context.Request["name"];

            string message = context.Request["kbtext"];
            int catID = int.Parse(context.Request["category"]);

            IDbDataParameter[] dbparams;

            string sql = "SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1";
            dbparams = new IDbDataParameter[1];
            dbparams[0] = DB.NewDBParameter("@p1", articleId);

            // The previous category is kept so that both categories' cache entries can be reloaded
            // when the article moves.
            int previousCatID = int.Parse(DB.ExecuteScalar(sql, dbparams).ToString());

            JsReturnObject jo = new JsReturnObject();
            try
            {
                // A blank name or a failing checksum skips everything and returns an empty,
                // error-free result.
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    //Save Attached Files
                    string physicalDirectory = context.Server.MapPath("~") + @"\Knowledgebase\kbfiles\";
                    physicalDirectory = physicalDirectory.Replace(@"\\", @"\");
                    if (!Directory.Exists(physicalDirectory))
                    {
                        Directory.CreateDirectory(physicalDirectory);
                    }

                    //Deal with inline attachments
                    string generatedMessage = "";
                    int posx = 0, posspace;
                    // First pass: `src="../kbfiles/` (16 characters), as the editor shows stored
                    // images, is turned back into a cid reference.
                    while ((posspace = message.Substring(posx, message.Length - posx).IndexOf("src=\"../kbfiles/")) > -1)
                    {
                        posspace += posx;
                        int posq = message.Substring(posspace + 15).IndexOf('"') + posspace + 15;
                        int endtag = message.Substring(posspace + 15).IndexOf(">") + posspace + 15;
                        // The name is taken from after "kbfiles/" up to the character before the
                        // tag's '>'. `<img src="../kbfiles/42_a.png">` becomes `<img
                        // src="cid:42_a.png"`, and the '>' is copied later.
                        generatedMessage += message.Substring(posx, posspace + 5 - posx) + "cid:" + message.Substring(posspace + 16, endtag - 1 - (posspace + 16)) + "\"";
                        posx = posq + 1;
                    }

                    generatedMessage += message.Substring(posx, message.Length - posx);
                    // message is reused as the output buffer of the second pass, with
                    // generatedMessage as its input.
                    message = "";
                    posx = 0;
                    // Second pass: the same data-URI conversion as in addkbarticle, with the
                    // existing article id as the file prefix.
                    while ((posspace = generatedMessage.Substring(posx, generatedMessage.Length - posx).IndexOf("src=\"data:image/")) > -1)
                    {
                        posspace += posx;

                        try
                        {
                            var extension = generatedMessage.Substring(posspace + 16, generatedMessage.Substring(posspace + 16).IndexOf(';'));

                            if (extension.Contains("src=\""))
                                throw new Exception("Possible other image tag");

                            int posq = generatedMessage.Substring(posspace + 15).IndexOf('"') + posspace + 15;
                            int endtag = generatedMessage.Substring(posspace + 15).IndexOf(">") + posspace + 15;

                            int altpos = generatedMessage.Substring(0, endtag).LastIndexOf("alt=\"");
                            string altattr = (altpos == -1 || altpos < generatedMessage.Substring(0, posspace).LastIndexOf('<') ? "" : Path.GetFileName(generatedMessage.Substring(altpos +5, generatedMessage.Substring(altpos + 5).IndexOf('"'))));

                            if (altattr == "" || !General.AllowedExtensions.Contains(Path.GetExtension(altattr).ToLower()))
                            {
                                    altattr = Guid.NewGuid().ToString() + "." + (extension == "jpeg" ? "jpg" : extension);
                            }
                            if (Path.GetFileName(altattr) != altattr || !General.AllowedExtensions.Contains(Path.GetExtension(altattr).ToLower()))
                                throw new Exception("Image type not allowed");

                            // As in addkbarticle, the base64 data starts 8 characters after the
                            // ';' (";base64,") and ends at the closing quote.
                            using (var imageStream = new MemoryStream(Convert.FromBase64String(generatedMessage.Substring(generatedMessage.Substring(posspace).IndexOf(';') + posspace + 8, posq - (generatedMessage.Substring(posspace).IndexOf(';') + posspace + 8)))))
                            {
                                var imageMy = System.Drawing.Image.FromStream(imageStream);
                                imageMy.Save(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", articleId + "_" + altattr.Replace("&amp;", "&")));
                            }

                            // Each converted image becomes `src="cid:{articleId}_{name}"`. Using
                            // the same id as the first pass keeps all references in one naming
                            // scheme.
                            message = message + generatedMessage.Substring(posx, posspace + 5 - posx) + "cid:" + articleId + "_" + altattr + "\"";
                            posx = posq + 1;
                        }
                        catch
                        {
                            // A failed image keeps its data URI, and the search goes on after
                            // `src="data:image/`.
                            message += generatedMessage.Substring(posx, posspace + 16 - posx);
                            posx = posspace + 16;
                        }
                    }
                    message += generatedMessage.Substring(posx, generatedMessage.Length - posx);

                    message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message);

                    sql =
                        "UPDATE htblknowledgebase SET name=@p1, message=@p4, categoryid=@p5, alteredby=@p6,altered=GETDATE() WHERE kbid=@p3";

                    dbparams = new IDbDataParameter[5];
                    dbparams[0] = DB.NewDBParameter("@p1", name);
                    // The five parameters are listed in a different order than their placeholders.
                    // The @p names must match the SQL text.
                    dbparams[1] = DB.NewDBParameter("@p3", articleId);
                    dbparams[2] = DB.NewDBParameter("@p4", message);
                    dbparams[3] = DB.NewDBParameter("@p5", catID);
                    dbparams[4] = DB.NewDBParameter("@p6", User.Current().UserID);
                    DB.ExecuteNonQuery(sql, dbparams);

                    //delete unused files

                    string filesToDelete = context.Request["filestodelete"];

                    // The client sends file names joined by "|||". Empty parts are dropped, so an
                    // empty field gives no deletions. A missing field makes Split throw, and the
                    // request ends as an error.
                    string[] filesToDeleteList = filesToDelete.Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);

                    if (filesToDeleteList.Length > 0)
                    {
                        // Rereads the stored message, already updated above, so the check sees the
                        // new HTML.
                        sql = "SELECT message FROM htblknowledgebase WHERE kbid = @kbid";

                        dbparams = new IDbDataParameter[1];
                        dbparams[0] = DB.NewDBParameter("@kbid", articleId);
                        var dtArticle = DB.ExecuteDataset(sql, dbparams);

                        // Translations are checked too, so a file that is still used by any
                        // language version is kept.
                        sql = "SELECT message FROM htblknowledgebaseLang WHERE kbid = @kbid";

                        dbparams = new IDbDataParameter[1];
                        dbparams[0] = DB.NewDBParameter("@kbid", articleId);
                        var dtArticleLang = DB.ExecuteDataset(sql, dbparams);
                        var keepImages = new List<string>();
                        foreach (DataRow drArticle in dtArticle.Rows)
                            foreach (Match match in Regex.Matches(drArticle["message"].ToString(), "src=\"cid:(.+?)\""))
                            {
                                // 'src="cid:' is 9 characters and the closing quote is 1, so
                                // Substring(9, Length-10) yields the bare file name. Names are
                                // lower-cased so the comparison ignores case.
                                if (!keepImages.Contains(match.Value.Substring(9, match.Value.Length - 10).ToLower()))
                                    keepImages.Add(match.Value.Substring(9, match.Value.Length - 10).ToLower());
                            }
                        foreach (DataRow drArticle in dtArticleLang.Rows)
                            foreach (Match match in Regex.Matches(drArticle["message"].ToString(), "src=\"cid:(.+?)\""))
                            {
                                if (!keepImages.Contains(match.Value.Substring(9, match.Value.Length - 10).ToLower()))
                                    keepImages.Add(match.Value.Substring(9, match.Value.Length - 10).ToLower());
                            }

                        foreach (var s in filesToDeleteList)
                        { 
                            // Only files that no stored version references are deleted. For
                            // example, if "42_a.png" is listed but the translation still contains
                            // `src="cid:42_a.png"`, it stays.
                            if (!keepImages.Contains(s.ToLower()))
                            {
                                try
                                {
                                    string deletePath = context.Server.MapPath("~/") + General.CombinePath("Knowledgebase", "kbfiles", s);
                                    // A name that resolves outside kbfiles is skipped. Delete
                                    // errors are swallowed, so one failed file does not stop the
                                    // others.
                                    if (IsInFolder(deletePath, physicalDirectory))
                                        File.Delete(deletePath);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    //Save files
                    HttpFileCollection fileCol = context.Request.Files;
                    for (int i = 0; i < fileCol.Count; i++)
                    {
                        if (fileCol[i].FileName != "")
                        {
                            // Handled as in addkbarticle: full client paths are cut to the last
                            // segment, and an existing file of the same name is overwritten.
                            string fileName = Path.GetFileName(fileCol[i].FileName.IndexOf('\\') > -1 ? fileCol[i].FileName.Substring(fileCol[i].FileName.LastIndexOf('\\') + 1) : fileCol[i].FileName);
                            string savename = articleId + "_" + fileName;
                            fileCol[i].SaveAs(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", savename));
                        }
                    }

                    // inlineattachments must be present and numeric here too. Unlike addkbarticle,
                    // the names are not checked against AllowedExtensions in this method.
                    for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                    {
                        int posbase64 = (context.Request["inlineattachment" + i]??"").IndexOf("base64");
                        if (context.Request["inlineattachment" + i] != null && posbase64 > 0)
                        {
                            var imageData = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(posbase64 + 7));

                            using (var ms = new System.IO.MemoryStream(imageData))
                            {
                                string savename = articleId + "_" + context.Request["inlineattachmentname" + i];
                                try
                                {
                                    if (IsInFolder(physicalDirectory + savename, physicalDirectory))
                                    {
                                        // CreateNew leaves an existing attachment untouched, and
                                        // the empty catch hides the resulting error.
                                        using (var writer = new FileStream(physicalDirectory + savename, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                        {
                                            writer.Write(imageData, 0, imageData.Length);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    CacheController.UpdateCacheItem(CacheItem.KBArticle, articleId);

                    // When the article changed category, both categories are reloaded, since each
                    // gained or lost an article.
                    if (catID != previousCatID)
                    {
                        CacheController.UpdateCacheItem(CacheItem.KBCategory, catID);
                        CacheController.UpdateCacheItem(CacheItem.KBCategory, previousCatID);
                    }
                    updateSearchIndex(articleId);

                    var ckb = KBArticleController.GetCachedArticle(articleId);
                    // The altered-by name and time come from the article cache just refreshed. The
                    // response shows the stored values, not the request's.
                    jo.AddedRows.Add(new[]{name, catID.ToString(), 
                        ClientController.GetCachedClient(ckb.AlteredBy).Name, ckb.Altered.ToString(User.Current().DateFormatTime)});
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
                // Sends originalvalue back so the client can restore what it showed before.
                jo.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Stores the color field for one category. The response carries no rows, only the error
        /// state.
        /// </summary>
        static void changekbcolor()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jo = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            int categoryId = int.Parse(context.Request["id"]);
            string css = context.Request["color"];
            try
            {
                IDbDataParameter[] dbparams;

                string sql = "UPDATE htblknowledgebasecategories SET color=@p1 WHERE categoryid=@p2";

                dbparams = new IDbDataParameter[2];
                dbparams[0] = DB.NewDBParameter("@p1", css);
                dbparams[1] = DB.NewDBParameter("@p2", categoryId);

                DB.ExecuteNonQuery(sql, dbparams);

                CacheController.UpdateCacheItem(CacheItem.KBCategory, categoryId);
                // After the category, the full article cache is refilled as well.
                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Removes the articles whose expirydate has passed (no expirydate: never), each as
        /// delkbarticle removes one: translations, row, files in Knowledgebase/kbfiles, search
        /// index entry and cache. Run daily by HelpdeskActions.RefreshData and at the start.
        /// </summary>
        internal static void DeleteExpiredArticles()
        {
            DataTable expired = DB.ExecuteDataset("SELECT kbid, categoryid FROM htblknowledgebase WHERE expirydate IS NOT NULL AND expirydate < GETDATE()");
            // The folder is built from the application base directory, not Server.MapPath, so this
            // method needs no current request.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Knowledgebase", "kbfiles");
            foreach (DataRow dr in expired.Rows)
            {
                int articleId = int.Parse(dr["kbid"].ToString());
                // The translations are removed before the article row itself.
                DB.ExecuteNonQuery("DELETE FROM htblknowledgebaseLang WHERE kbid = @p1", DB.NewDBParameter("@p1", articleId));
                DB.ExecuteNonQuery("DELETE FROM htblknowledgebase WHERE kbid = @p1", DB.NewDBParameter("@p1", articleId));
                if (Directory.Exists(folder))
                {
                    // Uses the same "{id}_*" prefix as delkbarticle, so only this article's files
                    // match.
                    foreach (FileInfo file in new DirectoryInfo(folder).GetFiles(articleId + "_*"))
                        file.Delete();
                }
                KnowledgebaseIndex.RemoveArticle(articleId.ToString());
                CacheController.DeleteCacheItem(CacheItem.KBArticle, articleId);
                // Each expired article reloads its own category entry. A category with several
                // expired articles is reloaded once per article.
                CacheController.UpdateCacheItem(CacheItem.KBCategory, int.Parse(dr["categoryid"].ToString()));
            }
        }
        /// <summary>
        /// Tells whether path resolves to a location under folder. Both paths are normalized with
        /// GetFullPath, so ".." segments count after resolution.
        /// </summary>
        private static bool IsInFolder(string path, string folder)
        {
            // Trims any trailing separators and adds exactly one back. This keeps a sibling such
            // as "kbfiles2" from matching "kbfiles" as a prefix.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Compared ordinally without case. For example,
            // "C:\site\Knowledgebase\kbfiles\..\web.config" resolves to
            // "C:\site\Knowledgebase\web.config", which does not start with the kbfiles root, so
            // the result is false.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Adds or refreshes one article in the search index from the article cache. Callers must
        /// update the cache entry first, or the index receives stale or missing data.
        /// </summary>
        internal static void updateSearchIndex(int id)
        {
            var kbs = new Dictionary<int, Models.KBArticle>();
            kbs.Add(id, KBArticleController.GetCachedArticle(id));
            // create is false, so the article goes into the existing index instead of starting a
            // new one.
            BuildIndex(kbs, false);
        }
        /// <summary>
        /// Puts the given articles into the knowledge base search index (App_Data/kbs_index);
        /// create starts a new index, as the start does when none exists.
        /// </summary>
        internal static void BuildIndex(Dictionary<int, Models.KBArticle> articles, bool create)
        {
            KnowledgebaseIndex.AddArticles(articles, create);
        }
        /// <summary>
        /// Saves a new category order. ids is a comma-separated list of category ids in display
        /// order.
        /// </summary>
        static void catsort()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jo = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                string ids = context.Request["ids"];
                // A missing ids field makes Split throw, and the request ends as an error. An
                // empty string gives one empty id.
                string[] idstep = ids.Split(',');
                int index = 1;

                IDbDataParameter[] dbparams;
                string sql;


                // Positions are numbered from 1 in list order. For "5,2,9", category 5 gets 1,
                // category 2 gets 2 and category 9 gets 3. Categories not in the list keep their
                // old values.
                foreach (string id in idstep)
                {
                    sql = "UPDATE htblknowledgebasecategories SET sortorder = @p1 WHERE categoryid = @p2";
                    dbparams = new IDbDataParameter[2];
                    dbparams[0] = DB.NewDBParameter("@p1", index);
                    // The id is passed as the raw string from the list, without parsing.
                    dbparams[1] = DB.NewDBParameter("@p2", id);

                    DB.ExecuteNonQuery(sql, dbparams);

                    index++;
                }

                // Both caches are refilled completely, instead of updating single entries.
                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle, CacheItem.KBCategory });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Saves a new article order the same way catsort does, writing sortorder from 1 upward in
        /// the order of the ids list.
        /// </summary>
        static void artsort()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jo = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                string ids = context.Request["ids"];
                string[] idstep = ids.Split(',');
                int index = 1;

                IDbDataParameter[] dbparams;
                string sql;


                foreach (string id in idstep)
                {
                    // Only kbid is matched, so the positions are whatever the client list implies,
                    // whichever categories the ids belong to.
                    sql = "UPDATE htblknowledgebase SET sortorder = @p1 WHERE kbid = @p2";
                    dbparams = new IDbDataParameter[2];
                    dbparams[0] = DB.NewDBParameter("@p1", index);
                    dbparams[1] = DB.NewDBParameter("@p2", id);

                    DB.ExecuteNonQuery(sql, dbparams);

                    index++;
                }

                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle, CacheItem.KBCategory });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Sets a category's useraccess flag from the checkbox in its table row.
        /// </summary>
        static void CHKeditcategories()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jo = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int categoryId = int.Parse(context.Request["categoryid"]);
                // Must be an integer, so the client sends 1 or 0, not true or false. Parse errors
                // come back as a logged JSON error.
                int useraccess = int.Parse(context.Request["useraccess"]);

                string sql = "UPDATE htblknowledgebasecategories SET useraccess = @p1 WHERE categoryid = @p2";
                IDbDataParameter[] dbparams = new IDbDataParameter[2];
                dbparams[0] = DB.NewDBParameter("@p1", useraccess);
                dbparams[1] = DB.NewDBParameter("@p2", categoryId);

                DB.ExecuteNonQuery(sql, dbparams);

                CacheController.UpdateCacheItem(CacheItem.KBCategory, categoryId);
                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle });
                // Runs after the cache update, so the rebuilt session map sees the new useraccess
                // value.
                SetKbCategoryPermissions();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Replaces all team permissions of one category with those in the teams JSON.
        /// </summary>
        static void kbteampermissions()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jo = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int id = int.Parse(context.Request["id"]);

                JavaScriptSerializer js = new JavaScriptSerializer();
                // teams maps team id to a flag string. The first character grants access and the
                // second gives edit access.
                Dictionary<string, string> teams = js.Deserialize<Dictionary<string, string>>(context.Request["teams"]);

                string sql = "DELETE FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1";
                IDbDataParameter[] dbparams = new IDbDataParameter[1];
                dbparams[0] = DB.NewDBParameter("@p1", id);

                // Every existing team row of the category is deleted first, and teams missing from
                // the map end up with no row at all.
                DB.ExecuteNonQuery(sql, dbparams);

                foreach (var team in teams)
                {
                    // Only values of at least two characters that start with '1' are inserted. For
                    // {"5":"11","7":"10","9":"0"}, team 5 gets editaccess 1, team 7 gets
                    // editaccess 0, and team 9 gets no row.
                    if (team.Value.Length > 1 && team.Value[0] == '1')
                    {
                        sql = "INSERT htblknowledgebasecategoriesteams (categoryid, teamid, editaccess) VALUES (@p1, @p2, @p3)";
                        dbparams = new IDbDataParameter[3];
                        dbparams[0] = DB.NewDBParameter("@p1", id);
                        // The team key is passed as the JSON string, without parsing.
                        dbparams[1] = DB.NewDBParameter("@p2", team.Key);
                        dbparams[2] = DB.NewDBParameter("@p3", team.Value[1] == '1' ? 1 : 0);
                        DB.ExecuteNonQuery(sql, dbparams);
                    }
                }

                CacheController.UpdateCacheItem(CacheItem.KBCategory, id);
                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle });
                // Called after the cache update, so the current user's session sees the new team
                // rows at once.
                SetKbCategoryPermissions();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jo.Error = true;
                jo.Emsg = ex.Message;
            }
            page.Response.Write(jo.GetJson());
        }
        /// <summary>
        /// Rebuilds the session "kbcategories" map for the current user only, from the cached
        /// categories. Other sessions keep their old map.
        /// </summary>
        static void SetKbCategoryPermissions()
        {
            HttpContext context = HttpContext.Current;

            // Category id maps to true when one of the agent's teams carries the category's team
            // flag. It maps to false when the category has useraccess or is linked only to the
            // agent's teams without that flag. Categories with neither have no key.
            var kbcategories = new Dictionary<int, bool>();
            var cachedkbcategories = KBCategoryController.GetClonedCachedKbCategories();
            foreach (var item in cachedkbcategories)
            {
                // Starts from the category's own UserAccess, which applies to every user, agent or
                // not.
                bool editable = item.Value.UserAccess;
                if (User.Current().IsAgent())
                {
                    var agent = AgentController.GetCachedAgent(User.Current().AgentID);
                    foreach (var team in agent.Teams.Values)
                    {
                        // Any link between one of the agent's teams and this category makes it
                        // editable, even without the flag.
                        if (item.Value.Teams.ContainsKey(team.TeamID))
                        {
                            editable = true;
                            if (item.Value.Teams[team.TeamID])
                            {
                                // A flagged team adds the entry as true and clears editable, so
                                // the false entry below is not added too. Each category therefore
                                // gets at most one key, and Add does not meet a duplicate.
                                kbcategories.Add(item.Value.KBCatergoryID, true);
                                editable = false;
                                // The first flagged team decides the category, and later teams are
                                // not examined.
                                break;
                            }
                        }
                    }
                }
                // For example, a category with UserAccess false, linked to one of the agent's
                // teams without the flag, is added as false. The same category for a non-agent
                // user is absent.
                if (editable)
                    kbcategories.Add(item.Value.KBCatergoryID, false);
            }
            // The map replaces the whole session entry, dropping categories that no longer
            // qualify.
            context.Session["kbcategories"] = kbcategories;
        }
    }
}
