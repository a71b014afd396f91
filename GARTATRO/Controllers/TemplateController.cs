/*
 * Builds Template objects from htbltemplates plus their per-language names and texts, and
 * maintains the cached dictionary of templates keyed by id. GetTemplates reads every template row,
 * loads its language rows with GetTemplateLang, and passes both to GetTemplate, which also fetches
 * the template's category through TemplateCategoryController. UpdateTemplate and DeleteTemplate
 * change the cached dictionary, building one with GetTemplates when the cache has none, and return
 * it.
 */
using GARTATRO.Enums;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// TemplateController.
    /// </summary>
    public class TemplateController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateController"/> class.
        /// </summary>
        public TemplateController()
        {
        }

        #endregion Constructors

        #region Internal methods

        /// <summary>
        /// Gets all templates.
        /// </summary>
        /// <returns>DataTable.</returns>
        internal static DataTable GetAllTemplates()
        {
            // Rows are sorted by the default template name.
            DataTable dtCurrent = DB.ExecuteDataset("SELECT templateid, name, text, categoryid FROM htbltemplates ORDER BY name");
            return dtCurrent;
        }

        /// <summary>
        /// Gets template languages.
        /// </summary>
        /// <param name="templateid">The template identifier.</param>
        /// <returns>DataTable.</returns>
        internal static DataTable GetTemplateLang(int templateid)
        {
            // Returns one row per language carrying that language's name and text; GetTemplate
            // splits these rows into two dictionaries.
            String sql = "SELECT [language] , name, text " +
                                "FROM htbltemplatesLang " +
                                "WHERE  templateid = @id " +
                                "ORDER BY [language]";
            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", templateid));
        }

        /// <summary>
        /// Gets template.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <param name="dtl">The dtl.</param>
        /// <returns>Template.</returns>
        internal static Template GetTemplate(DataRow dr, DataTable dtl)
        {
            Dictionary<Language, string> names = new Dictionary<Language, string>();
            Dictionary<Language, string> texts = new Dictionary<Language, string>();

            // Name and text are checked separately, so a language can have a name but no text or
            // the reverse; a second non-blank row for the same language makes Add throw.
            foreach (DataRow row in dtl.Rows)
            {
                if (row["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["name"]))
                {
                    names.Add((Language)row["language"], (string)row["name"]);
                }
                if (row["text"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["text"]))
                {
                    texts.Add((Language)row["language"], (string)row["text"]);
                }
            }
            // The category is queried from the database by id on every call, not taken from the
            // category cache; an id with no single matching row gives a null category.
            Template template = new Template(Utils.FixDbNull<int>(dr["templateid"]),
                                         Utils.FixDbNull<string>(dr["name"]),
                                         Utils.FixDbNull<string>(dr["text"]),
                                         TemplateCategoryController.GetTemplateCategory(Utils.FixDbNull<int>(dr["categoryid"])),
                                         names, texts);
            return template;
        }

        /// <summary>
        /// Builds every template with one language query and one category query per template: for
        /// 20 templates that is 1 + 20 × 2 = 41 queries. A repeated templateid keeps the first
        /// template built.
        /// </summary>
        internal static Dictionary<int, Template> GetTemplates()
        {
            DataTable dt = TemplateController.GetAllTemplates();
            Dictionary<int, Template> templates = new Dictionary<int, Template>();
            Template template;
            foreach (DataRow dr in dt.Rows)
            {
                DataTable dtxLang = TemplateController.GetTemplateLang((int)dr["templateid"]);
                template = TemplateController.GetTemplate(dr, dtxLang);
                if (!templates.ContainsKey(template.TemplateID))
                {
                    templates.Add(template.TemplateID, template);
                }
            }

            return templates;
        }
        #endregion Internal methods

        #region Cache

        /// <summary>
        /// Gets the cached templates.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, Template&gt;.</returns>
        public static Dictionary<Int32, Template> GetCachedTemplates()
        {
            Dictionary<int, Template> templates = (Dictionary<int, Template>)CacheController.GetFromCache(CacheItem.Template) ?? new Dictionary<int, Template>();
            // A new dictionary holding the same entries is returned, so adding or removing keys in
            // the result leaves the cached dictionary alone; the Template objects themselves are
            // shared, not cloned.
            return new Dictionary<int, Template>(templates);
        }

        /// <summary>
        /// Updates the cached template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.Template&gt;.</returns>
        public static Dictionary<Int32, Template> UpdateTemplate(int id)
        {
            // If the cache entry is absent, the templates are loaded from the database.
            Dictionary<Int32, Template> obs = (Dictionary<Int32, Template>)CacheController.GetFromCache(CacheItem.Template) ?? TemplateController.GetTemplates();

            String sql = "SELECT templateid, name, text, categoryid FROM htbltemplates WHERE templateid = @templateid";

            DataTable dtCurrent = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@templateid", id));

            // If the template is no longer in the table, the dictionary is returned without that
            // entry being touched.
            if (dtCurrent.Rows.Count > 0)
            {
                DataTable dtxLang = GetTemplateLang(id);
                // The indexer replaces a cached template or adds a new one; a dictionary built by
                // GetTemplates on a cache miss is not stored in the cache by this method.
                obs[id] = TemplateController.GetTemplate(dtCurrent.Rows[0], dtxLang);
            }

            return obs;
        }

        /// <summary>
        /// Deletes the template from cache.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.Template&gt;.</returns>
        public static Dictionary<Int32, Template> DeleteTemplate(int id)
        {
            Dictionary<Int32, Template> obs = (Dictionary<Int32, Template>)CacheController.GetFromCache(CacheItem.Template) ?? TemplateController.GetTemplates();

            // Removing an id that is not cached does nothing. An absent cache entry is loaded from the database.
            if (obs.ContainsKey(id))
            {
                obs.Remove(id);
            }

            return obs;
        }

        #endregion Cache
    }
}
