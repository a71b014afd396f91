/*
 * Builds the knowledge base page state for the current request. It first gathers the categories
 * the user may see: categories open to all users, plus, for agents, those whose ids are in the
 * session "kbcategories" dictionary. It then fills kbData from the cached articles according to
 * the catid, kbid or srch query parameters, and a later branch can replace what an earlier one
 * set. For kbid it also lists that article's attachment files. KBArticle repeats the same category
 * check to load a single article without redirecting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
	public class HelpdeskKnowledgebase
	{
		#region Web form config events

		public static void Load(object sender, EventArgs e, ref Dictionary<int, KBArticle> kbData, ref Dictionary<int, KBCategory> kbcategories, ref FileInfo[] files, ref int maxkbarticles, ref DataRow hdlook)
		{
			var context = HttpContext.Current;

			// kbcategories is rebuilt on every call, so whatever the caller passed in by ref is
			// discarded.
			kbcategories = new Dictionary<int, KBCategory>();

			var clonedCachedKbCategories = KBCategoryController.GetClonedCachedKbCategories();

			foreach (var cachedKbCategory in clonedCachedKbCategories)
			{
				//add all the categories to which the user have access to the system
				if (cachedKbCategory.Value.UserAccess)
				{
					kbcategories.Add(cachedKbCategory.Value.KBCatergoryID, cachedKbCategory.Value);
				}
				else
				{
					//Check for specific access to the category
					if (User.Current().IsAgent())
						if (((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(cachedKbCategory.Value.KBCatergoryID))
							kbcategories.Add(cachedKbCategory.Value.KBCatergoryID, cachedKbCategory.Value);
				}
			}

			if (context.Request["catid"] != null)
			{
				// catid must be numeric because int.Parse throws otherwise. A category the user
				// cannot see sends the request back to the knowledgebase root.
				if (!kbcategories.ContainsKey(int.Parse(context.Request["catid"])))
					context.Response.Redirect(General.PathPrefix() + "Knowledgebase/Default.aspx");

				// Null cache entries are skipped, and the matching articles keep their cache keys.
				kbData =
					//select from cache, not to db
				KBArticleController.GetClonedCachedArticles().AsEnumerable().Where(c => c.Value != null && c.Value.Category.KBCatergoryID == int.Parse(context.Request["catid"]))
					.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			}

			if (context.Request["kbid"] != null)
			{
				int kbid;
				// A non-numeric kbid leaves kbid at 0 through TryParse, so only an article with id
				// 0 could match.
				int.TryParse(context.Request["kbid"], out kbid);

				kbData =
					//from cache
				KBArticleController.GetClonedCachedArticles().AsEnumerable().Where(c => c.Value != null && c.Value.KBArticleID == kbid)
					.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

				// The || short-circuits, so kbData[kbid] is read only after the key has been
				// found.
				if (!kbData.ContainsKey(kbid) || !kbcategories.ContainsKey(kbData[kbid].Category.KBCatergoryID))
					context.Response.Redirect(General.PathPrefix() + "Knowledgebase/Default.aspx");

				//A directory where all the Kb attachments are read from
				if (!Directory.Exists(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\"))
				{
					Directory.CreateDirectory(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\");
				}

				var directory = new DirectoryInfo(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\");

				// Attachments are matched by file name prefix. For example, article 42 picks up
				// "42_manual.pdf" but not "142_x.pdf".
				files = directory.GetFiles(kbid + "_*");

				// When showkbembeddedimages is false, files whose names appear in the article's
				// translated text are removed. Only files not referenced in the body stay listed.
				if (!(bool)((DataTable)context.Application["hdsetup"]).Rows[0]["showkbembeddedimages"])
				{
					var filteredFiles = new List<FileInfo>();
					var message = kbData.Values.First().GetMessageTranslation();

					foreach (var file in files)
					{
						if (!message.Contains(file.Name))
						{
							filteredFiles.Add(file);
						}
					}

					files = filteredFiles.ToArray();
				}
			}

			if (context.Request["srch"] != null)
			{
				// The search text is read from the session value "kbsrch", not from the srch
				// parameter. A missing value searches for an empty string.
				var query = HttpUtility.UrlDecode((context.Session["kbsrch"] == null ? "" : context.Session["kbsrch"]).ToString());
				var searchResult = KnowledgebaseIndex.Search(query);

				var filteredData = new Dictionary<int, KBArticle>();
				foreach (DataRow dataRow in searchResult.Rows)
				{
					var categoryId = int.Parse(dataRow["categoryid"].ToString());
					KBCategory filteredKbCategory;
					// Result rows from categories the user cannot access are dropped.
					if (kbcategories.TryGetValue(categoryId, out filteredKbCategory))
					{
						var categoryData = KBArticleController.AllArticlesInCat(categoryId);
						var kbArticle = KBArticleController.ConvertArticleDataRow(dataRow, categoryData);
						filteredData.Add(kbArticle.KBArticleID, kbArticle);
					}
				}
				// If no rows survive, kbData keeps whatever the catid or kbid branch, or the
				// caller, left in it.
				if (filteredData.Values.Count > 0) kbData = filteredData;
			}

			maxkbarticles = int.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["maxkbarticles"].ToString());

			hdlook = ((DataTable)context.Application["hdlook"]).Rows[0];
		}
		/// <summary>
		/// Fills kbData with the kbid article only if its category passes the same access check as
		/// Load. Unlike Load, a missing or inaccessible article yields an empty dictionary instead
		/// of a redirect. Without kbid, kbData is left as passed in.
		/// </summary>
		public static void KBArticle(object sender, EventArgs e, ref Dictionary<int, KBArticle> kbData)
		{
			var context = HttpContext.Current;
			if (context.Request["kbid"] != null)
			{
				int kbid;
				int.TryParse(context.Request["kbid"], out kbid);

				// Only articles in these categories are returned in kbData.
				var kbcategories = new Dictionary<int, KBCategory>();
				var clonedCachedKbCategories = KBCategoryController.GetClonedCachedKbCategories();

				foreach (var cachedKbCategory in clonedCachedKbCategories)
				{
					//add all the categories to which the user have access to the system
					if (cachedKbCategory.Value.UserAccess)
					{
						kbcategories.Add(cachedKbCategory.Value.KBCatergoryID, cachedKbCategory.Value);
					}
					else
					{
						//Check for specific access to the category
						if (User.Current().IsAgent())
							if (((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(cachedKbCategory.Value.KBCatergoryID))
								kbcategories.Add(cachedKbCategory.Value.KBCatergoryID, cachedKbCategory.Value);
					}
				}

				kbData =
					//from cache
				KBArticleController.GetClonedCachedArticles().AsEnumerable().Where(c => c.Value != null && c.Value.KBArticleID == kbid && kbcategories.ContainsKey(c.Value.Category.KBCatergoryID))
					.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			}
		}
		#endregion
	}
}
