/*
 * Handles the knowledgebase page and AJAX actions. Load reads the action request value, checks
 * permissions or the knowledgebase setup flags, and passes control to one private handler; most
 * handlers answer by writing a JsReturnObject as JSON. The add, edit and translation handlers
 * check attachment extensions, store the article in htblknowledgebase and htblknowledgebaseLang,
 * and save uploaded and inline files under Knowledgebase\kbfiles with an "<kbid>_" prefix. Before
 * storing, they rewrite inline image sources into "cid:<kbid>_<name>" references. Each add, edit,
 * delete or import then updates or removes the matching cache entries and search index entries.
 * Per-category edit rights come from the session dictionary "kbcategories", which the write
 * handlers and the search preview read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using GARTATRO.CF;

namespace GARTATRO.WS
{
	/// <summary>
	/// Holds only static handlers and keeps no fields of its own; all state comes from HttpContext
	/// (request, session, the application "hdsetup" table) and the database.
	/// </summary>
	public class KnowledgebasePageActions
	{
		/// <summary>
		/// Has the event-handler signature but ignores its arguments and works from
		/// HttpContext.Current. The action value must be present, because ToLower is called on it;
		/// an action that matches no case does nothing and writes no response.
		/// </summary>
		public static void Load(object sender, EventArgs e)
		{
			var context = HttpContext.Current;
			var page = (Page)HttpContext.Current.Handler;

			// Lower-casing makes the action match case-insensitively, so "AddKnowledge" and
			// "addknowledge" reach the same handler.
			switch (context.Request["action"].ToLower())
			{
				case "addknowledge":
					// The role check runs before the postback test, so even a plain GET to this
					// action needs one of the two permissions; the handler itself runs only on
					// postback.
					User.Current().CheckOrRolesRedirect(Permission.AlterKnowledgebaseArticles, Permission.EditConfiguration);
					if (page.IsPostBack)
					{
						addknowledge();
					}
					break;
				case "delkbarticle":
					User.Current().CheckOrRolesRedirect(Permission.AlterKnowledgebaseArticles, Permission.EditConfiguration);
					// Runs on every request for this action, postback or not, once the role check
					// passes.
					delkbarticle();
					break;
				case "editkbarticle":
					User.Current().CheckOrRolesRedirect(Permission.AlterKnowledgebaseArticles, Permission.EditConfiguration);
					if (page.IsPostBack)
					{
						editkbarticle();
					}
					break;
				case "editkblang":
					User.Current().CheckOrRolesRedirect(Permission.AlterKnowledgebaseArticles, Permission.EditConfiguration);
                    if (page.IsPostBack)
                    {
						editkblang();
                    }
					break;
				case "getkbfile":
					// Read-only actions are gated by the first row of the setup table. The action
					// is skipped when kbenabled is false, or when kbagentonly is true and the user
					// is not an agent (&& binds tighter than ||). A skipped action writes nothing
					// to the response.
					var hdsetup = (DataTable) context.Application["hdsetup"];
					if (!(bool) hdsetup.Rows[0]["kbenabled"] || (bool) hdsetup.Rows[0]["kbagentonly"] && !User.Current().IsAgent())
					{
						break;
					}
					getkbfile();
					break;
				case "setkbsearch":
					var hdsetup2 = (DataTable) context.Application["hdsetup"];
					if (!(bool) hdsetup2.Rows[0]["kbenabled"] || (bool) hdsetup2.Rows[0]["kbagentonly"] && !User.Current().IsAgent())
					{
						break;
					}
					setkbsearch();
					break;
				case "getkbcatamounts":
					var hdsetup3 = (DataTable) context.Application["hdsetup"];
					if (!(bool) hdsetup3.Rows[0]["kbenabled"] || (bool) hdsetup3.Rows[0]["kbagentonly"] && !User.Current().IsAgent())
					{
						break;
					}
					getkbcatamounts();
					break;
				case "addknowledgebytick":
					User.Current().CheckOrRolesRedirect(Permission.AlterKnowledgebaseArticles, Permission.EditConfiguration);
					if (page.IsPostBack)
					{
						addknowledgebytick();
					}
					break;
				case "importarticles":
					User.Current().CheckOrRolesRedirect(Permission.AlterKnowledgebaseArticles, Permission.EditConfiguration);
					// Runs on any request after the role check; the handler reads the first
					// uploaded file itself.
					importArticles();
					break;
				case "kbsearchpreview":
					// This case has no role or setup check here; kbSearchPreview filters results
					// by category visibility instead.
					kbSearchPreview();
					break;
			}
		}

	    /// <summary>
	    /// Creates a new article from the posted title, text and category. It checks rights and
	    /// extensions, inserts the row, and saves uploaded and inline attachments. It then converts
	    /// embedded data-URI images into files with cid references and stores the rewritten
	    /// message. The reply holds the name and new kbid, or an error text.
	    /// </summary>
	    private static void addknowledge()
	    {
	        var page = (Page)HttpContext.Current.Handler;
	        var context = HttpContext.Current;
	        var retObj = new JsReturnObject();
	        try
	        {
	            var name = context.Request["title"];
                // Sanitized once here and again after the image rewrite, because the rewrite
                // builds new markup from the sanitized text.
                var message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["text"], new string[0]);
	            // A non-numeric category throws FormatException; the catch below turns it into an
	            // error reply.
	            var kbcategory = int.Parse(context.Request["category"]);
	            var attachments = context.Request.Files;

	            // Edit right means the category id is a key in the session map and maps to true.
	            // If the session holds no map, the cast yields null and ContainsKey throws, which
	            // also ends as an error reply.
	            if (!((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(kbcategory) || !((Dictionary<int, bool>)context.Session["kbcategories"])[kbcategory])
	            {
	                throw new Exception("You do not have edit rights for this knowledgebase category.");
	            }

	            // All extension checks run before the insert, so a rejected file leaves no article
	            // row behind. An upload with an empty FileName (an unused file input) is skipped.
	            for (var k = 0; k < attachments.Count; k++)
	            {
	                if (attachments[k].FileName != "")
	                {
	                    var ext = Path.GetExtension(attachments[k].FileName).ToLower();
	                    if (!General.AllowedExtensions.Contains(ext))
	                    {
	                        throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
	                    }
	                }
	            }
	            // Inline names arrive as inlineattachmentname1..N, with N in inlineattachments.
	            // The extension is compared as returned, without ToLower, and a name with no
	            // extension passes.
	            for (var i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
	            {
	                var ext = Path.GetExtension(context.Request["inlineattachmentname" + i]);
	                if (!string.IsNullOrWhiteSpace(ext) && !General.AllowedExtensions.Contains(ext))
	                {
	                    throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
	                }
	            }
	            // The new article goes to the end of the list: if the highest sortorder is 41 the
	            // insert uses 42, and an empty table gives 1.
	            var maxvalues = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase ORDER BY sortorder DESC");
	            // ExecuteInsert hands back the new kbid, which prefixes every file saved below and
	            // names the cid references.
	            DB.ExecuteInsert("INSERT htblknowledgebase (name, message, categoryid, sortorder, createdby) VALUES (@p1, @p2, @p3, @p4, @p5)", out int id,
                    DB.NewDBParameter("@p1", name),
	                DB.NewDBParameter("@p2", message),
	                DB.NewDBParameter("@p3", kbcategory),
	                DB.NewDBParameter("@p4", maxvalues.Rows.Count > 0 ? int.Parse(maxvalues.Rows[0][0].ToString()) + 1 : 1),
                    DB.NewDBParameter("@p5", User.Current().UserID));

	            var attachmentsfolder = context.Server.MapPath("~");
	            attachmentsfolder += "\\Knowledgebase\\kbfiles\\";
	            // Collapses the double backslash that appears when MapPath returns a path ending
	            // in a backslash, e.g. "C:\site\" + "\Knowledgebase\..." becomes
	            // "C:\site\Knowledgebase\...".
	            attachmentsfolder = attachmentsfolder.Replace("\\\\", "\\");
	            if (!Directory.Exists(attachmentsfolder))
	            {
	                Directory.CreateDirectory(attachmentsfolder);
	            }
	            for (var i = 0; i < attachments.Count; i++)
	            {
	                if (attachments[i].FileName != "")
	                {
	                    // A client may send a full path such as C:\docs\a.pdf; only a.pdf is kept,
	                    // and Path.GetFileName also drops any forward-slash folders.
	                    var filename = Path.GetFileName(attachments[i].FileName.IndexOf('\\') > -1 ? attachments[i].FileName.Substring(attachments[i].FileName.LastIndexOf('\\') + 1) : attachments[i].FileName);
	                    // The "<kbid>_" prefix ties a file to its article: delkbarticle deletes by
	                    // this prefix and editkbarticle only deletes names that start with it.
	                    var finalfilename = id + "_" + filename;
	                    attachments[i].SaveAs(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", finalfilename));
	                }
	            }
	            for (var i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
	            {
	                // The value must contain "base64" after its first character, as in
	                // "data:...;base64,AAAA"; adding 7 skips "base64," so only the encoded bytes
	                // are decoded.
	                if (context.Request["inlineattachment" + i] != null && (context.Request["inlineattachment" + i] ?? "").IndexOf("base64") > 0)
	                {
	                    var blob = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(context.Request["inlineattachment" + i].IndexOf("base64") + 7));
	                    try
	                    {
	                        // FileMode.CreateNew throws if the file already exists; the empty
	                        // catch then drops this inline attachment and keeps the existing file.
	                        using (var filestream = new FileStream(attachmentsfolder + id + "_" + Path.GetFileName(context.Request["inlineattachmentname" + i]), FileMode.CreateNew, FileAccess.Write, FileShare.None))
	                        {
	                            filestream.Write(blob, 0, blob.Length);
	                        }
	                    }
	                    catch
	                    {
	                    }
	                }
	            }

	            // The loop below walks the message, copies the text between matches into
	            // newmessage, and replaces each src="data:image/...;base64,..." with
	            // src="cid:<kbid>_<name>" after saving the decoded image. For example, with kbid
	            // 12, <img src="data:image/png;base64,AAA" alt="a.png"> becomes <img
	            // src="cid:12_a.png" alt="a.png"> and the file 12_a.png.
	            Image newimg;
	            var start = 0;
	            int startindex;
	            var newmessage = "";
	            // Each search covers only the text after start, so the found index is relative and
	            // is shifted back by start on the next line.
	            while ((startindex = message.Substring(start, message.Length - start).IndexOf("src=\"data:image/")) > -1)
	            {
	                startindex += start;
	                try
                    {
                        // "src=\"data:image/" is 16 characters long, so the extension runs from
                        // there to the next ';', e.g. "png". With no ';' after it, IndexOf returns
                        // -1 and Substring throws, which sends this match to the catch.
                        var extension = message.Substring(startindex + 16, message.Substring(startindex + 16).IndexOf(';'));
                        // If the text up to the ';' contains another src=", the ';' belongs to a
                        // later tag, so this match is not a well-formed data URI.
                        if(extension.Contains("src=\"")) //An example of a possible cause of this exception is when the tag "marked" is used.
                        {
                            throw new Exception("Possible other image tag");
                        }
	                    // Searching from the '/' at offset 15, the first '"' closes the data URI
	                    // and endindex points at it.
	                    var endindex = message.Substring(startindex + 15).IndexOf('"') + startindex + 15;
	                    var endtagindex = message.Substring(startindex + 15).IndexOf(">") + startindex + 15;
	                    // The alt attribute counts only when it lies in the same tag: after the
	                    // last '<' before the src and before the tag's '>'. Path.GetFileName
	                    // strips any folders from the alt text.
	                    var altindex = message.Substring(0, endtagindex).LastIndexOf("alt=\"");
                        var imagename = altindex == -1 || altindex < message.Substring(0, startindex).LastIndexOf('<') ? "" : Path.GetFileName(message.Substring(altindex + 5, message.Substring(altindex + 5).IndexOf('"')));
                        if (imagename == "" || !General.AllowedExtensions.Contains(Path.GetExtension(imagename).ToLower()))
                        {
                            // Without a usable alt name the image gets a GUID name with the MIME
                            // subtype as its extension, with "jpeg" mapped to "jpg", e.g.
                            // "<guid>.jpg".
                            imagename = Guid.NewGuid() + "." + (extension == "jpeg" ? "jpg" : extension);
                        }
                        // The name is checked again because a generated name can still carry an
                        // extension outside AllowedExtensions; throwing here leaves the data URI
                        // as it was.
                        if (Path.GetFileName(imagename) != imagename || !General.AllowedExtensions.Contains(Path.GetExtension(imagename).ToLower()))
                        {
                            throw new Exception("Image type not allowed");
                        }
	                    var dataPart = message.Substring(startindex, endindex - startindex);
	                    // ";base64," is 8 characters, so the encoded data starts 8 past the ';'
	                    // and ends at the closing quote. For src="data:image/png;base64,AAA", the
	                    // ';' is at offset 19, so the data starts at offset 27.
	                    var base64 = message.Substring(dataPart.IndexOf(';') + startindex + 8, endindex - (dataPart.IndexOf(';') + startindex + 8));
	                    using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
	                    {
	                        // The bytes are decoded as an image and then saved again under
	                        // kbfiles, so data that is not a readable image throws and falls to
	                        // the catch.
	                        newimg = Image.FromStream(ms);
	                        newimg.Save(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", id + "_" + imagename));
	                    }

	                    // Keeps the text up to and including src=", adds the cid reference and a
	                    // closing quote, and moves start past the old closing quote so the base64
	                    // text is dropped.
	                    newmessage = newmessage + message.Substring(start, startindex + 5 - start) + "cid:" + id + "_" + imagename + "\"";
	                    start = endindex + 1;
	                }
	                catch
	                {
	                    //Possibly src within HTML that was not provided by the HTML editor, let's not make links error all together.
	                    //All the images that are Base64 encoded in the HTML will not show then.
	                    newmessage += message.Substring(start, startindex + 16 - start);
	                    // Copies the text through "data:image/" unchanged and resumes 16
	                    // characters later, so the same match is not found again and the loop
	                    // always moves forward.
	                    start = startindex + 16;
	                }
	            }
	            newmessage += message.Substring(start, message.Length - start);
	            newmessage = Vereyon.Web.HtmlSanitizer.SanitizeHtml(newmessage, new string[0]);
	            // The insert stored the message before the image rewrite; this replaces it with
	            // the cid version.
	            DB.ExecuteNonQuery("UPDATE htblknowledgebase SET message = @p1 WHERE kbid = @p2",
                    DB.NewDBParameter("@p1", newmessage),
	                DB.NewDBParameter("@p2", id));

                // A user working in another language also gets a translation row with the same
                // name and message for that language.
                if (User.Current().Lang != Language.Eng)
                {
                    DB.ExecuteNonQuery("INSERT htblknowledgebaseLang (kbid, language, name, message) VALUES (@p1, @p2, @p3, @p4)",
                        DB.NewDBParameter("@p1", id),
                        DB.NewDBParameter("@p2", (int)User.Current().Lang),
                        DB.NewDBParameter("@p3", name),
                        DB.NewDBParameter("@p4", newmessage));
                }

                // Sent back to the client as one row of name and new kbid.
                retObj.AddedRows.Add(new[] { name, id.ToString() });

				// Both the article entry and its category entry are refreshed, since the
				// category's article list changes.
				CacheController.UpdateCacheItem(CacheItem.KBArticle, id, true);
	            CacheController.UpdateCacheItem(CacheItem.KBCategory, kbcategory, true);
				KnowledgebaseActions.updateSearchIndex(id);
	        }
	        catch (Exception ex)
	        {
                // Only the exact CustomException type skips the error log; every exception's
                // message is returned to the client.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
	            retObj.Error = true;
	            retObj.Emsg = ex.Message;
            }
            // The JSON reply is written on both success and failure.
            page.Response.Write(retObj.GetJson());
	    }

		/// <summary>
		/// Deletes an article after checking edit rights on its stored category. It removes the
		/// row, every kbfiles file with the article's prefix, and the search index entry, then
		/// updates the cache.
		/// </summary>
		private static void delkbarticle()
		{
			var page = (Page)HttpContext.Current.Handler;
			var context = HttpContext.Current;
			var retObj = new JsReturnObject();
			try
			{
				var id = int.Parse(context.Request["kbid"]);
				// The category is read from the database rather than the request, so rights are
				// checked against where the article actually sits.
				var categoryid = int.Parse(DB.ExecuteScalar("SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1", DB.NewDBParameter("@p1", id)).ToString());
				if (!((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(categoryid) || !((Dictionary<int, bool>)context.Session["kbcategories"])[categoryid])
				{
					throw new Exception("You do not have edit rights for this knowledgebase category.");
				}
				// Runs the DELETE through ExecuteDataset; only htblknowledgebase appears in this
				// statement.
				DB.ExecuteDataset("DELETE FROM htblknowledgebase WHERE kbid=@p1", DB.NewDBParameter("@p1", id));
				if (Directory.Exists(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\"))
				{
					var dInfo = new DirectoryInfo(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\");
					// The pattern "<kbid>_*" matches names that start with that prefix: for kbid
					// 12 it matches 12_a.png but not 112_a.png.
					var files = dInfo.GetFiles(id + "_*");
					foreach (var file in files)
					{
						file.Delete();
					}
				}
				// The search index is keyed by the kbid as a string.
				KnowledgebaseIndex.RemoveArticle(id.ToString());
				retObj.AddedRows.Add(new[] { "ok" });
				// The article entry is removed from the cache and its category is refreshed so its
				// article list drops it.
				CacheController.DeleteCacheItem(CacheItem.KBArticle, id);
				CacheController.UpdateCacheItem(CacheItem.KBCategory, categoryid, true);
			}
			catch (Exception ex)
			{
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
				retObj.Error = true;
				retObj.Emsg = ex.Message;
			}
			page.Response.Write(retObj.GetJson());
		}

		/// <summary>
		/// Saves changes to an existing article for the user's language. It checks rights on both
		/// the old and new category, converts three kinds of inline image sources into cid
		/// references, and stores the result in either the base row or a translation row. It then
		/// deletes requested files no longer referenced by any stored message, saves new
		/// attachments, and refreshes cache and search index.
		/// </summary>
		private static void editkbarticle()
		{
			var context = HttpContext.Current;
			var page = (Page)HttpContext.Current.Handler;
			var retObj = new JsReturnObject();
			// These reads sit before the try, so kbid and category must be valid integers for the
			// handler to reach its JSON reply.
			var id = int.Parse(context.Request["kbid"]);
			var name = context.Request["name"];
			var message = context.Request["text"];
			var kbcategory = int.Parse(context.Request["category"]);
			var attachments = context.Request.Files;
			try
			{
                var oldkbcategory = int.Parse(DB.ExecuteScalar("SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1", DB.NewDBParameter("@p1", id)).ToString());
				// Moving an article needs edit rights on the category it leaves as well as the one
				// it enters.
				if (!((Dictionary<int, bool>) context.Session["kbcategories"]).ContainsKey(oldkbcategory) || !((Dictionary<int, bool>) context.Session["kbcategories"])[oldkbcategory])
				{
					throw new Exception("You do not have edit rights for this knowledgebase category.");
				}
				if (!((Dictionary<int, bool>) context.Session["kbcategories"]).ContainsKey(kbcategory) || !((Dictionary<int, bool>) context.Session["kbcategories"])[kbcategory])
				{
					throw new Exception("You do not have edit rights for this knowledgebase category.");
				}
				for (var k = 0; k < attachments.Count; k++)
				{
					if (attachments[k].FileName != "")
					{
						var ext = Path.GetExtension(attachments[k].FileName).ToLower();
						if (!General.AllowedExtensions.Contains(ext))
						{
							throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
						}
					}
				}
				for (var i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
				{
					var ext = Path.GetExtension(context.Request["inlineattachmentname" + i]);
					if (!string.IsNullOrWhiteSpace(ext) && !General.AllowedExtensions.Contains(ext))
					{
						throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
					}
				}
                
				var attachmentsfolder = context.Server.MapPath("~");
				attachmentsfolder += "\\Knowledgebase\\kbfiles\\";
				attachmentsfolder = attachmentsfolder.Replace("\\\\", "\\");
				if (!Directory.Exists(attachmentsfolder))
				{
					Directory.CreateDirectory(attachmentsfolder);
				}
				// The variable you collects each rewriting pass's output, and message then takes
				// its value for the next pass.
				var you = "";
				var startIndex = 0;
				int index;
				//Remove the /KnowledgeBase/kbfiles/ prefix from all inline images, for backwards compatibility with editor images from before V5.0.0.102
				while ((index = message.Substring(startIndex, message.Length - startIndex).IndexOf("src=\"" + General.PathPrefix() + "Knowledgebase/kbfiles/")) > -1)
				{
					// The fixed offset 28 is 5 for src=", 22 for "Knowledgebase/kbfiles/", and one
					// more character of the PathPrefix value, so the file name starts there.
					index += startIndex;
					var startIndex2 = message.Substring(index + 15).IndexOf('"') + index + 15;
					var endIndex2 = message.Substring(index + 15).IndexOf(">") + index + 15;
					// The name is taken up to the character before the tag's '>', which assumes
					// the closing quote sits just before it; start then moves past the old closing
					// quote.
					you = you + message.Substring(startIndex, index + 5 - startIndex) + "cid:" + message.Substring(index + 28, endIndex2 - 1 - (index + 28)) + "\"";
					startIndex = startIndex2 + 1;
				}
				you = you + message.Substring(startIndex, message.Length - startIndex);
				message = you;

				//Remove the /KnowledgeBase/ prefix from all inline images, for backwards compatibility with editor images from between V5.0.0.102 and V5.0.500
				you = "";
				startIndex = 0;
				// Second pass: "src=\"kbfiles/" is 13 characters. For example,
				// src="kbfiles/12_a.png"> becomes src="cid:12_a.png", with the name running from
				// index+13 to the character before '>'.
				while ((index = message.Substring(startIndex, message.Length - startIndex).IndexOf("src=\"kbfiles/")) > -1)
				{
					index += startIndex;
					var startIndex2 = message.Substring(index + 13).IndexOf('"') + index + 13;
					var endIndex2 = message.Substring(index + 13).IndexOf(">") + index + 13;
					you = you + message.Substring(startIndex, index + 5 - startIndex) + "cid:" + message.Substring(index + 13, endIndex2 - 1 - (index + 13)) + "\"";
					startIndex = startIndex2 + 1;
				}
				you = you + message.Substring(startIndex, message.Length - startIndex);
				// message is emptied so the data-URI pass can build the final text into it from
				// you.
				message = "";
				
				startIndex = 0;
				Image newimg;
				// Same data-URI conversion as in addknowledge, naming saved images with this
				// article's kbid.
				while ((index = you.Substring(startIndex, you.Length - startIndex).IndexOf("src=\"data:image/")) > -1)
				{
					index += startIndex;
                    try
                    {
                        var extension = you.Substring(index + 16, you.Substring(index + 16).IndexOf(';'));
                        if (extension.Contains("src=\"")) //An example of a possible cause of this exception is when the tag "marked" is used.
                        {
                            throw new Exception("Possible other image tag");
                        }
                        var endIndex2 = you.Substring(index + 15).IndexOf('"') + index + 15;
                        var endTagIndex = you.Substring(index + 15).IndexOf(">") + index + 15;
                        var altIndex = you.Substring(0, endTagIndex).LastIndexOf("alt=\"");
                        var imagename = altIndex == -1 || altIndex < you.Substring(0, index).LastIndexOf('<') ? "" : Path.GetFileName(you.Substring(altIndex + 5, you.Substring(altIndex + 5).IndexOf('"')));
	                    if (imagename == "" || !General.AllowedExtensions.Contains(Path.GetExtension(imagename).ToLower()))
	                    {
							imagename = Guid.NewGuid() + "." + (extension == "jpeg" ? "jpg" : extension);
	                    }
	                    if (Path.GetFileName(imagename) != imagename || !General.AllowedExtensions.Contains(Path.GetExtension(imagename).ToLower()))
	                    {
	                        throw new Exception("Image type not allowed");
	                    }
                        // The ';' is searched in the text from this match onward, and the base64
                        // data starts 8 characters after it, past ";base64,".
                        var base64 = you.Substring(you.Substring(index).IndexOf(';') + index + 8, endIndex2 - (you.Substring(index).IndexOf(';') + index + 8));
                        using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
                        {
                            newimg = Image.FromStream(ms);
                            newimg.Save(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", id + "_" + imagename));
                        }
                        
                        message = message + you.Substring(startIndex, index + 5 - startIndex) + "cid:" + id + "_" + imagename + "\"";
                        startIndex = endIndex2 + 1;
                    }
                    catch
                    {
                        //Possibly src within HTML that was not provided by the HTML editor, let's not make links error all together.
                        //All the images that are Base64 encoded in the HTML will not show then.
                        message = message + you.Substring(startIndex, index + 16 - startIndex);
                        startIndex = index + 16;
                    }
				}
				message = message + you.Substring(startIndex, you.Length - startIndex);
                // Sanitized after the rewrite so the stored HTML is the cleaned form of the
                // rewritten text.
                message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message, new string[0]);
                // English edits go to the base row. Any other language goes to
                // htblknowledgebaseLang, and the base row then only gets the new category and the
                // altered stamp.
                if (User.Current().Lang == Language.Eng)
                {
	                DB.ExecuteNonQuery("UPDATE htblknowledgebase SET name=@p1, message=@p4, categoryid=@p5, altered=GETDATE(), alteredby=@p6 WHERE kbid=@p3",
		                DB.NewDBParameter("@p1", name),
		                DB.NewDBParameter("@p3", id),
		                DB.NewDBParameter("@p4", message),
		                DB.NewDBParameter("@p5", kbcategory),
		                DB.NewDBParameter("@p6", User.Current().UserID));
                }
                else
                {
                    //Update inline images from languages which refer to the current article
                    if (DB.ExecuteDataset("SELECT name FROM htblknowledgebaseLang WHERE kbid = @p1 AND language = @p2", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", (int)User.Current().Lang)).Rows.Count == 0)
                    {
                        // No translation row exists yet for this kbid and language, so one is
                        // created; otherwise the existing row is updated.
                        DB.ExecuteNonQuery("INSERT htblknowledgebaseLang (kbid, language, name, message) VALUES (@p1, @p2, @p3, @p4)",
                            DB.NewDBParameter("@p1", id),
                            DB.NewDBParameter("@p2", (int)User.Current().Lang),
                            DB.NewDBParameter("@p3", name),
                            DB.NewDBParameter("@p4", message));
                    }
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE htblknowledgebaseLang SET name = @p1, message = @p2 WHERE kbid = @p3 AND language = @p4",
                            DB.NewDBParameter("@p1", name),
                            DB.NewDBParameter("@p2", message),
                            DB.NewDBParameter("@p3", id),
                            DB.NewDBParameter("@p4", (int)User.Current().Lang));
                    }

                    // The base row's name and message stay as they were for a non-English edit.
                    DB.ExecuteNonQuery("UPDATE htblknowledgebase SET altered=GETDATE(), alteredby=@p6, categoryid=@p5 WHERE kbid=@p3",
                        DB.NewDBParameter("@p3", id), 
                        DB.NewDBParameter("@p5", kbcategory),
                        DB.NewDBParameter("@p6", User.Current().UserID));
                }
				// filestodelete must be present; it holds file names separated by "|||", and empty
				// entries are dropped.
				var filestodelete = context.Request["filestodelete"].ToString().Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
				//Remove all to delete files from list
				if (filestodelete.Length > 0)
				{
					// Messages are read back after the update above, so the newly saved text
					// counts when deciding which files are still referenced.
					var articleMessages = DB.ExecuteDataset("SELECT message FROM htblknowledgebase WHERE kbid = @kbid", DB.NewDBParameter("@kbid", id));
					var languageMessages = DB.ExecuteDataset("SELECT message FROM htblknowledgebaseLang WHERE kbid = @kbid", DB.NewDBParameter("@kbid", id));
					var existingImagesInMessage = new List<string>();

					foreach (DataRow articleMessageRow in articleMessages.Rows)
					{
						//Get all the inline images in the HTML code.
						foreach (Match match in Regex.Matches(articleMessageRow["message"].ToString(), @"src=""cid:(.+?)"""))
						{
							//Select only the filename including extention
							var eMatch = match.Value.Substring(9, match.Value.Length - 10).ToLower();
							if (!existingImagesInMessage.Contains(eMatch))
							{
								existingImagesInMessage.Add(eMatch);
							}
						}
					}
					foreach (DataRow languageMessageRow in languageMessages.Rows)
					{
						//Get all the inline images in the HTML code.
						foreach (Match match in Regex.Matches(languageMessageRow["message"].ToString(), @"src=""cid:(.+?)"""))
						{
							//Select only the filename including extention
							var eMatch = match.Value.Substring(9, match.Value.Length - 10).ToLower();
							if (!existingImagesInMessage.Contains(eMatch))
							{
								existingImagesInMessage.Add(eMatch);
							}
						}
					}
					foreach (var toDeleteFile in filestodelete)
					{
						// A file is deleted only if no stored message references it, it carries
						// this article's "<kbid>_" prefix, and it is a bare name with no folder
						// part.
						if (!existingImagesInMessage.Contains(toDeleteFile.ToLower()) && toDeleteFile.StartsWith(id + "_") && Path.GetFileName(toDeleteFile) == toDeleteFile)
						{
							try
							{
								// Delete failures, such as a missing file, are ignored.
								File.Delete(context.Server.MapPath("~/") + General.CombinePath("Knowledgebase", "kbfiles", toDeleteFile));
							}
							catch
							{
							}
						}
					}
				}

				// New uploads are saved after the deletion step, so an upload that reuses a
				// deleted name is kept.
				for (var i = 0; i < attachments.Count; i++)
				{
					if (attachments[i].FileName != "")
					{
						var filename = Path.GetFileName(attachments[i].FileName.IndexOf('\\') > -1 ? attachments[i].FileName.Substring(attachments[i].FileName.LastIndexOf('\\') + 1) : attachments[i].FileName);
						var finalfilename = id + "_" + filename;
						attachments[i].SaveAs(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", finalfilename));
					}
				}
				for (var i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
				{
					if (context.Request["inlineattachment" + i] != null && (context.Request["inlineattachment" + i] ?? "").IndexOf("base64") > 0)
					{
						var blob = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(context.Request["inlineattachment" + i].IndexOf("base64") + 7));
						using (var ms = new MemoryStream(blob))
						{
							try
							{
								// FileMode.CreateNew throws if the name already exists; the empty
								// catch keeps the existing file.
								using (var filestream = new FileStream(attachmentsfolder + id + "_" + Path.GetFileName(context.Request["inlineattachmentname" + i]), FileMode.CreateNew, FileAccess.Write, FileShare.None))
								{
									filestream.Write(blob, 0, blob.Length);
								}
							}
							catch
							{
							}
						}
					}
				}
				// The reply row carries the name and the new category id.
				retObj.AddedRows.Add(new[] { name, kbcategory.ToString() });
				CacheController.UpdateCacheItem(CacheItem.KBArticle, id, true);
			    // When the article moved, both the new and the old category cache entries are
			    // refreshed.
			    if (kbcategory != oldkbcategory)
			    {
					CacheController.UpdateCacheItem(CacheItem.KBCategory, kbcategory, true);
					CacheController.UpdateCacheItem(CacheItem.KBCategory, oldkbcategory, true);
				}
				KnowledgebaseActions.updateSearchIndex(id);
			}
			catch (Exception ex)
			{
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
				retObj.Error = true;
				retObj.Emsg = ex.Message;
			}
			page.Response.Write(retObj.GetJson());
		}

		/// <summary>
		/// Saves all language versions of one article at once. Form fields lang&lt;n&gt; carry the
		/// name and lang&lt;n&gt;x the message for language value n. It deletes every translation
		/// row for the article and re-inserts rows for enabled non-English languages. English
		/// (value 1) goes to the base row. Inline sources are converted to cid references the same
		/// way as in the other handlers.
		/// </summary>
		private static void editkblang()
		{
			var context = HttpContext.Current;
			var page = (Page)HttpContext.Current.Handler;
			var retObj = new JsReturnObject();
			try
			{
                // The article id arrives here as the request value "id", not "kbid".
                var categoryid = int.Parse(DB.ExecuteScalar("SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1", DB.NewDBParameter("@p1", context.Request["id"])).ToString());
				if (!((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(categoryid) || !((Dictionary<int, bool>)context.Session["kbcategories"])[categoryid])
				{
					throw new Exception("You do not have edit rights for this knowledgebase category.");
				}
				// All translation rows are deleted first, so languages that are not enabled lose
				// their rows; only enabled ones are re-inserted below.
				DB.ExecuteNonQuery("DELETE FROM htblknowledgebaseLang WHERE kbid = @p1", DB.NewDBParameter("@p1", context.Request["id"]));
				// The array has one slot per Language value and is indexed by lang - 1, so the
				// values must run from 1 without gaps to stay in range.
				var messages = new string[Enum.GetValues(typeof(Language)).Length];
				foreach (Language lang in Enum.GetValues(typeof(Language)))
				{
					// A language with no posted message is treated as an empty string, so both
					// rewriting loops run on empty text and produce "".
					var message = context.Request["lang" + (int)lang + "x"] ?? "";
					var attachmentsfolder = context.Server.MapPath("~");
					attachmentsfolder += "\\Knowledgebase\\kbfiles\\";
					attachmentsfolder = attachmentsfolder.Replace("\\\\", "\\");
					if (!Directory.Exists(attachmentsfolder))
					{
						Directory.CreateDirectory(attachmentsfolder);
					}
					var you = "";
					var startIndex = 0;
					int index;
					// Remove the /KnowledgeBase/ prefix from all inline images in the current thread.
					while ((index = message.Substring(startIndex, message.Length - startIndex).IndexOf("src=\"kbfiles/")) > -1)
					{
						index += startIndex;
						var startIndex2 = message.Substring(index + 7).IndexOf('"') + index + 7;
						var endIndex2 = message.Substring(index + 7).IndexOf(">") + index + 7;
                        // If a '>' comes before the closing quote, the quote belongs to a later
                        // tag, so the end of the tag is looked for as the encoded "&gt;" instead.
                        if (endIndex2 < startIndex2)
                        {
                            endIndex2 = message.Substring(index + 7).IndexOf("&gt;") + index + 7;
                        }
						// The name starts 13 characters in, after "src=\"kbfiles/", and ends one
						// character before the tag end.
						you = you + message.Substring(startIndex, index + 5 - startIndex) + "cid:" + message.Substring(index + 13, endIndex2 - 1 - (index + 13)) + "\"";
						startIndex = startIndex2 + 1;
					}
					you = you + message.Substring(startIndex, message.Length - startIndex);
					message = "";
					startIndex = 0;
					Image newimg;
					while ((index = you.Substring(startIndex, you.Length - startIndex).IndexOf("src=\"data:image/")) > -1)
					{
						index += startIndex;
                        try
                        {
                            var extension = you.Substring(index + 16, you.Substring(index + 16).IndexOf(';'));
                            if (extension.Contains("src=\"")) //An example of a possible cause of this exception is when the tag "marked" is used.
                            {
                                throw new Exception("Possible other image tag");
                            }
                            var startIndex2 = you.Substring(index + 15).IndexOf('"') + index + 15;
                            var endIndex2 = you.Substring(index + 15).IndexOf(">") + index + 15;
                            var altIndex = you.Substring(0, endIndex2).LastIndexOf("alt=\"");
                            var name = altIndex == -1 || altIndex < you.Substring(0, index).LastIndexOf('<') ? "" : Path.GetFileName(you.Substring(altIndex + 5, you.Substring(altIndex + 5).IndexOf('"')));
	                        if (name == "" || !General.AllowedExtensions.Contains(Path.GetExtension(name).ToLower()))
	                        {
								name = Guid.NewGuid() + "." + (extension == "jpeg" ? "jpg" : extension);
	                        }
	                        if (Path.GetFileName(name) != name || !General.AllowedExtensions.Contains(Path.GetExtension(name).ToLower()))
	                        {
	                            throw new Exception("Image type not allowed");
	                        }
                            var dataPart = you.Substring(index, startIndex2 - index);
                            var base64 = you.Substring(dataPart.IndexOf(';') + index + 8, startIndex2 - (dataPart.IndexOf(';') + index + 8));
                            using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
                            {
                                newimg = Image.FromStream(ms);
                                // Images are named with the kbid parsed from the request, giving
                                // "<kbid>_<name>" like the other handlers.
                                newimg.Save(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", int.Parse(context.Request["id"]) + "_" + name));
                            }

                            message = message + you.Substring(startIndex, index + 5 - startIndex) + "cid:" + int.Parse(context.Request["id"]) + "_" + name + "\"";
                            startIndex = startIndex2 + 1;
                        }
                        catch
                        {
                            //Possibly src within HTML that was not provided by the HTML editor, let's not make links error all together.
                            //All the images that are Base64 encoded in the HTML will not show then.
                            message = message + you.Substring(startIndex, index + 16 - startIndex);
                            startIndex = index + 16;
                        }
					}
					message = message + you.Substring(startIndex, you.Length - startIndex);
                    message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message, new string[0]);
					// Stored at lang - 1, so English (1) lands in messages[0], which the base row
					// update below reads.
					messages[(int)(lang - 1)] = message;
				}
				// Only languages marked Enabled in the cached language list are written, and key 1
				// is skipped because English lives in the base row.
				foreach (var lang in ((Dictionary<int, LanguageModel>)CacheController.GetFromCache(CacheItem.Languages)).Where(a => a.Value.Enabled))
				{
					//If lang.Key is not 1, because 1 is English, and English is set in htblknowledgebase
					if (lang.Key != 1)
					{
						// Name comes from lang<key>, and message from the rewritten messages[key -
						// 1].
						DB.ExecuteNonQuery("INSERT htblknowledgebaseLang (kbid, [language], name, message) VALUES (@p1,@p2,@p3,@p4)",
							DB.NewDBParameter("@p1", context.Request["id"]),
							DB.NewDBParameter("@p2", lang.Key),
							DB.NewDBParameter("@p3", context.Request["lang" + lang.Key]),
							DB.NewDBParameter("@p4", messages[lang.Key - 1]),
							DB.NewDBParameter("@p5", context.Request["lang" + lang.Key + "xx"] ?? "")
							);
					}
				}
				// The English name from lang1 and the English message from messages[0] overwrite
				// the base row.
				DB.ExecuteNonQuery("UPDATE htblknowledgebase SET name = @p1, message = @p3, altered=GETDATE(), alteredby=@p6 WHERE kbid = @p2",
					DB.NewDBParameter("@p2", context.Request["id"]),
					DB.NewDBParameter("@p1", context.Request["lang1"]),
					DB.NewDBParameter("@p3", messages[0]),
					DB.NewDBParameter("@p4", context.Request["lang1xx"] ?? ""),
					DB.NewDBParameter("@p6", User.Current().UserID));
				// The whole article cache is refilled here rather than a single entry.
				KnowledgebaseActions.updateSearchIndex(int.Parse(context.Request["id"]));
				var list = new List<CacheItem>();
				list.Add(CacheItem.KBArticle);
				CacheController.FillCache(list, true);
			}
			catch (Exception ex)
			{
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
				retObj.Error = true;
				retObj.Emsg = ex.Message;
			}
			page.Response.Write(retObj.GetJson());
		}

		/// <summary>
		/// Sends one kbfiles file as a download. The file value must contain neither '\' nor '/';
		/// otherwise nothing is written.
		/// </summary>
		private static void getkbfile()
		{
			var context = HttpContext.Current;
		    var fileName = context.Request["file"].ToString();
			// A Split count of 1 means the value contains no separator of that kind.
			if (fileName.Split('\\').Count() == 1)
			{
			    var toCompareString = context.Request["file"].ToString();
			    if (toCompareString.Split('/').Count() == 1)
			    {
			        // The requested name is also used as the download file name in the header.
			        context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + context.Request["file"] + "\"");
			        context.Response.ContentType = "application/octet-stream";
			        // .NET maps a virtual path given to TransmitFile; Mono takes it as a file path, so map it here.
			        context.Response.TransmitFile(context.Server.MapPath(General.PathPrefix() + "Knowledgebase/kbfiles/" + context.Request["file"]));
			        // Flushes so the file is sent before the page continues.
			        context.Response.Flush();
			    }
			}
		}

		/// <summary>
		/// Stores the posted search text in the session key "kbsrch". It writes no response, and
		/// any exception is swallowed.
		/// </summary>
		internal static void setkbsearch()
		{
			try
			{
				HttpContext.Current.Session["kbsrch"] = HttpContext.Current.Request["search"];
			}
			catch
			{
			}
		}

		/// <summary>
		/// Replies with one row per cached category: id, name and article count.
		/// </summary>
		private static void getkbcatamounts()
		{
			var retObj = new JsReturnObject();
			var page = (Page)HttpContext.Current.Handler;
			try
			{
				//Making sure cache has no changes being made while we populate the menu.
				lock (CacheController.GetFromCache(CacheItem.KBCategories_lock))
				{
					var kbcategoriescache = KBCategoryController.GetClonedCachedKbCategories();
					foreach (var kbCategory in kbcategoriescache.Values)
					{
						retObj.AddedRows.Add(new[] { kbCategory.KBCatergoryID.ToString(), kbCategory.Name, kbCategory.ArticleCount.ToString() });
					}
				}
			}
			catch (Exception ex)
			{
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
				retObj.Error = true;
				retObj.Emsg = ex.Message;
			}
			page.Response.Write(retObj.GetJson());
		}

		/// <summary>
		/// Creates an article from ticket content. It inserts the row, copies helpdesk attachment
		/// files referenced by inline image links and rewrites those links to cid references, and
		/// converts data-URI images. It then saves uploads and copies the ticket's other
		/// attachments. Any failure deletes the new row.
		/// </summary>
		private static void addknowledgebytick()
		{
			var page = (Page)HttpContext.Current.Handler;
			var context = HttpContext.Current;
			var retObj = new JsReturnObject();
			// Starts at 0 so the catch has a value to delete with even if the insert was never
			// reached.
			var id = 0;
			try
			{
				var name = context.Request["title"];
                var message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["text"], new string[0]);
				var kbcategory = int.Parse(context.Request["category"]);
				var tick = int.Parse(context.Request["tick"]);
				// Here filestodelete carries helpdesk file ids to leave out. The split keeps empty
				// entries, and those match no id.
				var existingAttachments = context.Request["filestodelete"].Split(new[] { "|||" }, StringSplitOptions.None);
				var attachments = context.Request.Files;
				if (!((Dictionary<int, bool>) context.Session["kbcategories"]).ContainsKey(kbcategory) || !((Dictionary<int, bool>) context.Session["kbcategories"])[kbcategory])
				{
					throw new Exception("You do not have edit rights for this knowledgebase category.");
				}
				for (int k = 0; k < attachments.Count; k++)
				{
					if (attachments[k].FileName != "")
					{
						var ext = Path.GetExtension(attachments[k].FileName).ToLower();
						if (!General.AllowedExtensions.Contains(ext))
						{
							throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
						}
					}
				}
				// Inline names are checked as-is, without ToLower, and a name without an extension
				// passes.
				for (var i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
				{
					var ext = Path.GetExtension(context.Request["inlineattachmentname" + i]);
					if (!string.IsNullOrWhiteSpace(ext) && !General.AllowedExtensions.Contains(ext))
					{
						throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
					}
				}
				var maxvalues = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase ORDER BY sortorder DESC");
				DB.ExecuteInsert("INSERT htblknowledgebase (name, message, categoryid, sortorder) VALUES (@p1, @p2, @p3, @p4)", out id,
					DB.NewDBParameter("@p1", name),
					DB.NewDBParameter("@p2", message),
					DB.NewDBParameter("@p3", kbcategory),
					DB.NewDBParameter("@p4", maxvalues.Rows.Count > 0 ? int.Parse(maxvalues.Rows[0][0].ToString()) + 1 : 1));
				var attachmentsfolder = context.Server.MapPath("~");
				attachmentsfolder += "\\Knowledgebase\\kbfiles\\";
				attachmentsfolder = attachmentsfolder.Replace("\\\\", "\\");
				if (!Directory.Exists(attachmentsfolder))
				{
					Directory.CreateDirectory(attachmentsfolder);
				}

				// copy all email attachments to a new location
				// then change the url to the new location
				var you = "";
				var startIndex = 0;
				int index;
				// First pass handles links with the HTML-encoded "&amp;" separator.
				while ((index = message.Substring(startIndex, message.Length - startIndex).IndexOf("src=\"HelpdeskActions.aspx?action=getattachement&amp;fileuid=")) > -1)
				{
					var i2 = index + startIndex;
					// 55 + 5 is 60, the length of the searched text, so index now points at the
					// first character of the fileuid value.
					index += 55 + startIndex + 5;
					var endIndex2 = message.Substring(index + 15).IndexOf('"') + index + 15;
					// The fileuid value ends at the next "&amp;"; the noteid value starts 9
					// characters after it and runs to the closing quote.
					var ampIndex = message.Substring(index + 15).IndexOf("&amp;") + index + 15;
					var fileuid = message.Substring(index, ampIndex - index);
					var noteid = message.Substring(index + fileuid.Length + 9, endIndex2 - (index + fileuid.Length + 9));
					// The stored file name for this uid and note is looked up so the knowledgebase
					// copy keeps its readable name.
					var filename = DB.ExecuteScalar("SELECT filename FROM htblattachements INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid WHERE htblfiles.uid = @p1 AND htblattachements.noteid = @p2", DB.NewDBParameter("@p1", fileuid), DB.NewDBParameter("@p2", noteid)).ToString();

					try
					{
						// Copies helpdesk\files\<uid> to kbfiles\<kbid>_<filename>. A failed copy,
						// such as an existing target, is ignored and the link is still rewritten.
						File.Copy((context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\") + fileuid, (context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\").Replace("\\\\", "\\") + id + "_" + filename);
					}
					catch
					{
					}

					// i2 is the match start, so the text through src=" is kept before the cid
					// reference.
					you = you + message.Substring(startIndex, i2 + 5 - startIndex) + "cid:" + id + "_" + filename + "\"";
					startIndex = endIndex2 + 1;
				}
				you = you + message.Substring(startIndex, message.Length - startIndex);
				message = you;
				startIndex = 0;
				you = "";

				// Second pass handles the same links with a plain '&': the searched text is 56
				// characters (51 + 5), and noteid starts 5 characters after the fileuid.
				while ((index = message.Substring(startIndex, message.Length - startIndex).IndexOf("src=\"HelpdeskActions.aspx?action=getattachement&fileuid=")) > -1)
				{
					var i2 = index + startIndex;
					index += 51 + startIndex + 5;
					var endIndex2 = message.Substring(index + 15).IndexOf('"') + index + 15;
					var ampIndex = message.Substring(index + 15).IndexOf('&') + index + 15;
					var fileuid = message.Substring(index, ampIndex - index);
					var noteid = message.Substring(index + fileuid.Length + 5, endIndex2 - (index + fileuid.Length + 5));
					var filename = DB.ExecuteScalar("SELECT filename FROM htblattachements INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid WHERE htblfiles.uid = @p1 AND htblattachements.noteid = @p2", DB.NewDBParameter("@p1", fileuid), DB.NewDBParameter("@p2", noteid)).ToString();

					try
					{
						File.Copy((context.Server.MapPath("~") + "\\helpdesk\\files\\").Replace("\\\\", "\\") + fileuid, (context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\").Replace("\\\\", "\\") + id + "_" + filename);
					}
					catch
					{
					}
					you = you + message.Substring(startIndex, i2 + 5 - startIndex) + "cid:" + id + "_" + filename + "\"";
					startIndex = endIndex2 + 1;
				}
				you = you + message.Substring(startIndex, message.Length - startIndex);

				message = "";
				startIndex = 0;
				Image newimg;
				// Same data-URI conversion as in addknowledge, using the new kbid for file names.
				while ((index = you.Substring(startIndex, you.Length - startIndex).IndexOf("src=\"data:image/")) > -1)
				{
					index += startIndex;
                    try
                    {
                        var extension = you.Substring(index + 16, you.Substring(index + 16).IndexOf(';'));
                        if (extension.Contains("src=\"")) //An example of a possible cause of this exception is when the tag "marked" is used.
                        {
                            throw new Exception("Possible other image tag");
                        }
                        var startIndex2 = you.Substring(index + 15).IndexOf('"') + index + 15;
                        var endIndex2 = you.Substring(index + 15).IndexOf(">") + index + 15;
                        var altIndex = you.Substring(0, endIndex2).LastIndexOf("alt=\"");
                        var imagename = altIndex == -1 || altIndex < you.Substring(0, index).LastIndexOf('<') ? "" : Path.GetFileName(you.Substring(altIndex + 5, you.Substring(altIndex + 5).IndexOf('"')));
	                    if (imagename == "" || !General.AllowedExtensions.Contains(Path.GetExtension(imagename).ToLower()))
	                    {
							imagename = Guid.NewGuid() + "." + (extension == "jpeg" ? "jpg" : extension);
	                    }
	                    if (Path.GetFileName(imagename) != imagename || !General.AllowedExtensions.Contains(Path.GetExtension(imagename).ToLower()))
	                    {
	                        throw new Exception("Image type not allowed");
	                    }
                        var dataPart = you.Substring(index, startIndex2 - index);
                        var base64 = you.Substring(dataPart.IndexOf(';') + index + 8, startIndex2 - (dataPart.IndexOf(';') + index + 8));
                        using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
                        {
                            newimg = Image.FromStream(ms);
                            newimg.Save(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", id + "_" + imagename));
                        }

                        message = message + you.Substring(startIndex, index + 5 - startIndex) + "cid:" + id + "_" + imagename + "\"";
                        startIndex = startIndex2 + 1;
                    }
                    catch
                    {
                        //Possibly src within HTML that was not provided by the HTML editor, let's not make links error all together.
                        //All the images that are Base64 encoded in the HTML will not show then.
                        message = message + you.Substring(startIndex, index + 16 - startIndex);
                        startIndex = index + 16;
                    }
				}
				message = message + you.Substring(startIndex, you.Length - startIndex);
                message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message, new string[0]);
				// Replaces the message stored by the insert with the rewritten, sanitized one.
				DB.ExecuteNonQuery("UPDATE htblknowledgebase SET message = @p1 WHERE kbid = @p2",
					DB.NewDBParameter("@p1", message),
					DB.NewDBParameter("@p2", id));

                // A non-English user also gets a translation row with the same name and message.
                if (User.Current().Lang != Language.Eng)
                {
                    DB.ExecuteNonQuery("INSERT htblknowledgebaseLang (kbid, language, name, message) VALUES (@p1, @p2, @p3, @p4)",
                        DB.NewDBParameter("@p1", id), 
                        DB.NewDBParameter("@p2", (int)User.Current().Lang),
                        DB.NewDBParameter("@p3", name),
                        DB.NewDBParameter("@p4", message));
                }

				retObj.AddedRows.Add(new[] { name, id.ToString() });
				for (var i = 0; i < attachments.Count; i++)
				{
					if (attachments[i].FileName != "")
					{
						var filename = Path.GetFileName(attachments[i].FileName.IndexOf('\\') > -1 ? attachments[i].FileName.Substring(attachments[i].FileName.LastIndexOf('\\') + 1) : attachments[i].FileName);
						var finalfilename = id + "_" + filename;
						attachments[i].SaveAs(context.Server.MapPath("~/Knowledgebase/") + General.CombinePath("kbfiles", finalfilename));
					}
				}
				for (var i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
				{
					if (context.Request["inlineattachment" + i] != null && (context.Request["inlineattachment" + i] ?? "").IndexOf("base64") > 0)
					{
						var blob = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(context.Request["inlineattachment" + i].IndexOf("base64") + 7));
						try
						{
							// FileMode.CreateNew throws if the name already exists; the empty
							// catch keeps the existing file.
							using (var filestream = new FileStream(attachmentsfolder + id + "_" + Path.GetFileName(context.Request["inlineattachmentname" + i]), FileMode.CreateNew, FileAccess.Write, FileShare.None))
							{
								filestream.Write(blob, 0, blob.Length);
							}
						}
						catch
						{
						}
					}
				}
				// Lists every attachment on every note of the ticket, with the helpdesk file id,
				// stored uid and original file name.
				var dt2 = DB.ExecuteDataset("SELECT htblfiles.fileid, htblfiles.uid AS thefile, htblattachements.filename FROM htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid\r\n                        WHERE (htblnotes.ticketid = @tid)",
					DB.NewDBParameter("@tid", tick));
				var settings = (DataTable)context.Application["hdsetup"];
				// Uses the configured attachments folder when usecustomfolder is set and the
				// folder is not empty, otherwise helpdesk\files under the site root.
				var folder = (bool)settings.Rows[0]["usecustomfolder"] && !string.IsNullOrEmpty(settings.Rows[0]["attachmentsfolder"].ToString()) ? settings.Rows[0]["attachmentsfolder"].ToString() : context.Server.MapPath("~") + "\\helpdesk\\files\\";
				folder = folder.Replace("\\\\", "\\");
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				// Adds a trailing backslash so plain concatenation with the uid forms a path.
				if (folder[folder.Length - 1] != '\\')
				{
					folder += "\\";
				}
				//Only take attachments from the ticket that are not edited yet.
				foreach (DataRow x in dt2.Rows)
				{
					// Skips file ids the client listed and names already in kbfiles, such as files
					// copied by the link passes above.
					if (existingAttachments.ToList().IndexOf(x["fileid"].ToString()) == -1)
					{
						if (!File.Exists(attachmentsfolder + id + "_" + x["filename"]))
						{
							// Unlike the copies above, this copy has no local catch, so a failure
							// here fails the whole request and the article row is deleted.
							File.Copy(folder + x["thefile"], attachmentsfolder + id + "_" + x["filename"]);
						}
					}
				}
				CacheController.UpdateCacheItem(CacheItem.KBArticle, id, true);
		        CacheController.UpdateCacheItem(CacheItem.KBCategory, kbcategory, true);
				KnowledgebaseActions.updateSearchIndex(id);
			}
			catch (Exception ex)
			{
				// Removes the article row on any failure; when the insert was not reached, id is
				// still 0.
				DB.ExecuteNonQuery("DELETE FROM htblknowledgebase WHERE kbid = @p1",
					DB.NewDBParameter("@p1", id));
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
				retObj.Error = true;
				retObj.Emsg = ex.Message;
			}
			page.Response.Write(retObj.GetJson());
		}

        /// <summary>
        /// Imports articles from an uploaded CSV whose header cells, trimmed and lower-cased, must
        /// read category, title, text, attachments. A first pass checks every data row and inserts
        /// nothing. Only if no row fails does a second pass insert the rows and copy their
        /// attachments. Any error in either pass deletes every row inserted so far. The reply is
        /// hand-built JSON with the per-row errors.
        /// </summary>
        private static void importArticles()
        {
            string errors = "";
            bool importErrors = false;
            string resultTxt = "";
            char[] charsToRemove = new[] { ',' };
            var context = HttpContext.Current;
            var humanFriendlyFailureRows = "";
            // Files[0] is the only upload this handler reads.
            var file = context.Request.Files[0];
            string extension = "";
            List<string[]> csvData = new List<string[]>();
            int failCount = 0;
            context.Response.Clear();
            List<int> listOfIdsOnFail = new List<int>();
            var rowMessageCombinations = new Dictionary<int, string>();
            // An empty upload, including one the runtime rejected for size, goes to the size
            // message below.
            if (file.ContentLength > 0)//Check if the file is of right length
            {
                try
                {
                    var row = new CsvRow();
                    extension = Path.GetExtension(file.FileName).ToLower();
                    // Only the .csv extension is accepted, compared lower-cased.
                    if (extension != ".csv")//Only .csv extension are allowed.
                    {
                        resultTxt += "Only file extension .csv allowed.";
                        throw new CustomException(resultTxt);
                    }
                    using (var fileStream = file.InputStream)
                    {
                        csvData = General.ParseCSV(fileStream, -1);
                    }
                    // The first parsed row is the header. Its cells are trimmed and lower-cased
                    // only for the format check, and row is then reused for the data rows.
                    row.Category = csvData[0][0].ToLower().Trim();
                    row.Title = csvData[0][1].ToLower().Trim();
                    var messageCell = csvData[0][2].ToLower().Trim();
                    var attachmentsCell = csvData[0][3].ToLower().Trim();
                    var kbCategoriesCache = KBCategoryController.GetClonedCachedKbCategories();
                    var kbArticlesCache = KBArticleController.GetClonedCachedArticles();
                    var filesInImportFile = new List<string>();
                    if ((row.Category == "category") && (row.Title == "title") && (attachmentsCell == "attachments") && (messageCell == "text"))
                    {
                        //FIRST ITERATE OVER INDIVIDUAL ROWS TO SEE IF A ROW WOULD FAIL, NO CHANGES ARE MADE YET BUT WE CHECK EACH ROW FOR VALIDITY (INCLUDES CHECKING FILES TO ATTACH)
                        for (int i = 1; i < csvData.Count; i++)
                        {
                            try
                            {
                                // Validation pass: data rows start at index 1, and that index is
                                // the row number reported back.
                                row.Category = csvData[i][0];
                                row.Title = csvData[i][1];
                                attachmentsCell = csvData[i][3];
                                errors = "";
                                // Category names must match a cached category name exactly, with
                                // case, because data cells are not lower-cased.
                                if (!(kbCategoriesCache.Any(c => c.Value.Name == row.Category)))
                                {
                                    errors += "Category '" + row.Category + "' does not exist. ";
                                }
                                // A title may not match any existing article name, or a title
                                // earlier in this file. filesInImportFile holds the titles seen so
                                // far.
                                if (kbArticlesCache.Any(a => a.Value.Name == row.Title)) //Titles must be unique to prevent confusion.
                                {
                                    errors += "This title is already in use. ";
                                }
                                if (filesInImportFile.Contains(row.Title))
                                {
                                    errors += "This title is already used in the import file. ";
                                }
                                filesInImportFile.Add(row.Title);

                                // Attachments are server file paths separated by "|"; each must
                                // exist on the server and carry an allowed extension.
                                var attachments = attachmentsCell.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                foreach (var attachment in attachments)
                                {
                                    if (!File.Exists(attachment))
                                    {
                                        errors += "File '" + attachment + "' does not exist. ";
                                    }
                                    extension = Path.GetExtension(attachment).ToLower();
                                    if (!General.AllowedExtensions.Contains(extension))
                                    {
                                        errors += "Extension '" + extension + "' is not allowed as attachment. ";
                                    }
                                }

                                // All problems of a row are joined into one CustomException, so
                                // the catch records them together under the row number.
                                if (errors != "")
                                {
                                    throw new CustomException(errors);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Validation continues after a failing row so every bad row is
                                // reported in one reply.
                                failCount++;
                                rowMessageCombinations.Add(i, ex.Message);
                                resultTxt = ex.Message;
                                importErrors = true;
                                continue;
                            }
                        }
                        //EDIT THE DATABASE IF NO ONE ROW FAILED
                        if (!importErrors)
                        {
                            // Write pass, reached only when every row passed validation.
                            for (int i = 1; i < csvData.Count; i++)
                            {
                                try
                                {
                                    row.Category = csvData[i][0];
                                    row.Title = csvData[i][1];
                                    var message = csvData[i][2];
                                    attachmentsCell = csvData[i][3];
                                    // The category is found by name, which the first pass already
                                    // confirmed exists.
                                    var catId = kbCategoriesCache.First(c => c.Value.Name == row.Category).Value.KBCatergoryID; //The lambda expression makes sure we are always looking for the catname and not the ID
                                    var attachments = attachmentsCell.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    // Sortorder is recomputed for each row, so rows keep their
                                    // file order: if the current highest is 41, the first row gets
                                    // 42 and the next 43.
                                    DataTable maxvalues = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase ORDER BY sortorder DESC");
                                    var sortOrder = maxvalues.Rows.Count > 0 ? int.Parse(maxvalues.Rows[0][0].ToString()) + 1 : 1;
                                    DB.ExecuteInsert("INSERT into htblknowledgebase (name, message, categoryid, sortorder) VALUES (@p1, @p2, @p3, @p4)", out int kbId,
                                        DB.NewDBParameter("@p1", row.Title),
                                        DB.NewDBParameter("@p2", message),
                                        DB.NewDBParameter("@p3", catId),
                                        DB.NewDBParameter("@p4", sortOrder));
                                    // Every inserted kbid is recorded for the rollback below, for
                                    // the cache and search index refresh, and for the success
                                    // count.
                                    listOfIdsOnFail.Add(kbId);

                                    foreach (var attachment in attachments)
                                    {
                                        // Each attachment is copied into kbfiles under this row's
                                        // kbid prefix.
                                        CopyAttachment(attachment, kbId);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed write marks the import as failed; later rows are
                                    // still inserted but are removed with the rest by the
                                    // rollback.
                                    failCount++;
                                    rowMessageCombinations.Add(i, ex.Message);
                                    resultTxt = ex.Message; //Add error to failed rows
                                    importErrors = true;
                                    continue; //Continue code execution from here
                                }
                            }
                        }
                        // Logged whenever the header was valid, even if rows failed and the
                        // inserts are rolled back.
                        ConfigLog.Write((int)ChangeType.added, "Imported a .CSV-file containing knowledgebase articles. (Import Knowledgebase Articles)", User.Current());
                    }
                    else
                    {
                        throw new ArgumentException("The CSV-file has a wrong format.");
                    }
                }
                catch (Exception ex)
                {
                    // Logs every exception here, including CustomException, unlike the other
                    // handlers.
                    ErrorLogging.LogToFile(ex);
                    importErrors = true;
                    resultTxt = ex.Message;
                }
            }
            else
            {
                var section = System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection; //Tell the user what the possible filesize is, if not, write normal text.
                var fileSize = 0;
                if (section != null)
                {
                    // MaxRequestLength is in kilobytes, so 30720 gives 30MB; without the section
                    // the message falls back to the fixed "30MB" text.
                    fileSize = (int)Math.Floor((decimal)section.MaxRequestLength / 1024);
                }
                resultTxt = "Filesize has to be between 0MB and " + (fileSize == 0 ? "30MB" : fileSize + "MB") + ".";
                importErrors = true;
            }
            if (importErrors)
            {
                //Remove possible changes in database since there was an error in one of the rows. (Roll back the entire import file)
                foreach (var id in listOfIdsOnFail)
                {
                    // Deletes every row this import inserted, so a failed import leaves no partial
                    // set of articles.
                    DB.ExecuteNonQuery("DELETE FROM htblknowledgebase WHERE kbid = @p1",
                        DB.NewDBParameter("@p1", id));
                }
            }
            else
            {
                foreach (var id in listOfIdsOnFail)
                {
                    // On success each new article is cached and indexed, then the category cache
                    // is refilled so the counts include the new articles.
                    CacheController.UpdateCacheItem(CacheItem.KBArticle, id, true);
					KnowledgebaseActions.updateSearchIndex(id);
				}
                CacheController.FillCache(new List<CacheItem> { CacheItem.KBCategory }, true);
            }
            var errorResults = new StringBuilder();
            foreach (var key in rowMessageCombinations.Keys)
            {
                var message = rowMessageCombinations[key];
                // Backslashes are doubled and CRLF pairs removed so file paths and multi-line
                // messages do not break the JSON string.
                message = message.Replace("\\", "\\\\"); //Make string able to escape slashes in filenames, \r\n and \n are the Regex to remove newlines in messages. Otherwise we have broken JSON objects.
                message = Regex.Replace(message, @"\r\n", "");
                errorResults.Append("{\"rowNumber\": " + key + ",\"message\": \"" + message + "\"},"); //Construct a JSON object that we will provide to the view.
            }
            var complete = errorResults.ToString();
            // Removes the trailing comma after the last object so the array is valid JSON.
            complete = complete.TrimEnd(charsToRemove);
            resultTxt = resultTxt.Replace("\\", "\\\\"); //Make string able to escape slashes in filenames, \r\n and \n are the Regex to remove newlines in messages. Otherwise we have broken JSON objects.
            resultTxt = Regex.Replace(resultTxt, @"\r\n", "");
            var resp = context.Response;
            // success reports the number of inserted articles, or 0 when anything failed; all CR
            // and LF characters are stripped from the whole reply.
            resp.Write(("{ \"error\":" + importErrors.ToString().ToLower() + ", \"rowerrors\" : [" + complete + "] , \"message\":\"" + resultTxt + "\", \"success\":" + (importErrors ? 0 : listOfIdsOnFail.Count) + ", \"failure\":" + failCount + ", \"failedRows\":\"" + String.Join(",", humanFriendlyFailureRows.ToArray()) + "\"}").Replace("\r", "").Replace("\n", "")); //Temp fix for contentless string in JSON parsing for the view.
        }

        /// <summary>
        /// Copies one server file into kbfiles as "&lt;kbId&gt;_&lt;name&gt;", creating the folder
        /// when needed and overwriting an existing copy.
        /// </summary>
        private static void CopyAttachment(string filePath, int kbId)
        {
            string file = Path.GetFileName(filePath);
            string folder = Path.GetDirectoryName(filePath);
            string pathToLocation = System.Web.HttpContext.Current.Server.MapPath("~");
            pathToLocation += "\\Knowledgebase\\kbfiles\\";
            pathToLocation = pathToLocation.Replace("\\\\", "\\");
            var sourceLocation = Path.Combine(folder, file);
            var destinationLocation = Path.Combine(pathToLocation, kbId + "_" + file);
            if (!Directory.Exists(pathToLocation))
            {
                Directory.CreateDirectory(pathToLocation);
            }
            // The third argument true lets the copy replace a file of the same name.
            File.Copy(sourceLocation, destinationLocation, true);
        }

	    /// <summary>
	    /// Returns up to ten search hits as id and HTML-encoded title, limited to categories the
	    /// user may see. The reply is empty when nothing matches.
	    /// </summary>
	    private static void kbSearchPreview()
	    {
	        var retObj = new JsReturnObject();
	        var page = (Page)HttpContext.Current.Handler;
	        var context = HttpContext.Current;
	        try
	        {
	            var allvisiblecats = new Dictionary<int, KBCategory>();
	            var catlist = KBCategoryController.GetClonedCachedKbCategories();
	            var retArticles = new Dictionary<int, KBArticle>();
	            foreach (var item in catlist)
	            {
	                // A category is visible if it grants UserAccess, or if the user is an agent
	                // and the session map has the category id at all, whether its value is true or
	                // false.
	                if (item.Value.UserAccess || (User.Current().IsAgent() && ((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(item.Value.KBCatergoryID)))
	                {
	                    allvisiblecats.Add(item.Value.KBCatergoryID, item.Value);
	                }

	            }
	            var srchword = context.Request["search"];
	            // The index search returns a table whose rows carry categoryid and the article
	            // columns.
	            var searchedArticles = KnowledgebaseIndex.Search(srchword);
	            var articlesNotSortedForRelevance = new Dictionary<int, KBArticle>();
	            foreach (DataRow x in searchedArticles.Rows)
	            {
	                var catid = int.Parse(x["categoryid"].ToString());
	                KBCategory val;
	                if(allvisiblecats.TryGetValue(catid, out val))
	                {
	                    // Each article is built with the list of all articles in its category,
	                    // which ConvertArticleDataRow takes as input.
	                    var allArticlesInCat = KBArticleController.AllArticlesInCat(catid);
	                    var article = KBArticleController.ConvertArticleDataRow(x, allArticlesInCat);
	                    // Dictionary.Add throws on a repeated article id, which ends as an error
	                    // reply.
	                    articlesNotSortedForRelevance.Add(article.KBArticleID, article);
	                }
	            }
                // retArticles stays empty when nothing visible matched, so the reply has no rows.
                if (articlesNotSortedForRelevance.Values.Count > 0)
                {
                    retArticles = articlesNotSortedForRelevance;
                }
				var z = 0;
				foreach (var x in retArticles)
				{
					// z is tested before it is incremented, so rows run for z = 0..9 and the loop
					// stops at the eleventh entry, giving at most 10 rows in dictionary order.
					if (z++ > 9) //Maximum of 10 items in screen preview
					{
						break;
					}
					// The highlighted name is used when set, otherwise the translated name; both
					// are HTML-encoded for the preview.
					retObj.AddedRows.Add(new[] { x.Value.KBArticleID.ToString(), x.Value.HighlightName == "" ? HttpUtility.HtmlEncode(x.Value.GetNameTranslation()) : HttpUtility.HtmlEncode(x.Value.HighlightName) });
	            }

	        }
	        catch (Exception ex)
	        {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
	            retObj.Error = true;
	            retObj.Emsg = ex.Message;
	        }
	        page.Response.Write(retObj.GetJson());
	    }

        /// <summary>
        /// Mutable holder for the category and title cells of the row being checked or inserted;
        /// one instance is reused across all rows.
        /// </summary>
        private sealed class CsvRow
        {
            public string Category = "";
            public string Title = "";
        }
    }
}
