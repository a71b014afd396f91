/*
 * Reads template categories (id and name) from htbltemplatecategories, turns each row into a
 * TemplateCategory, and maintains the cached dictionary of categories keyed by id.
 * GetTemplateCategories loads every category for a full build, while the id-based
 * GetTemplateCategory and GetSingleTemplateCategory each load one. The cache methods copy, replace
 * or remove entries while holding the category lock object taken from the cache, and
 * UpdateTemplateCaegory and DeleteTemplateCategory return the changed dictionary.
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
    /// TemplateCategoryController.
    /// </summary>
    public class TemplateCategoryController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateCategoryController"/> class.
        /// </summary>
        public TemplateCategoryController()
        {
        }

        #endregion Constructors

        #region Internal methods

        /// <summary>
        /// Gets all template categories.
        /// </summary>
        /// <returns>DataTable.</returns>
        internal static DataTable GetAllTemplateCategories()
        {
            // There is no ORDER BY, so rows arrive in whatever order the database returns them.
            DataTable dtCurrent = DB.ExecuteDataset("SELECT categoryid, name FROM htbltemplatecategories");
            return dtCurrent;
        }

        /// <summary>
        /// Gets the single template category.
        /// </summary>
        /// <param name="categoryID">The category identifier.</param>
        /// <returns>DataRow.</returns>
        internal static DataRow GetSingleTemplateCategory(int categoryID)
        {
            String sql = "SELECT categoryid, name FROM htbltemplatecategories WHERE categoryid = @id";

            DataTable dtCurrent = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", categoryID));

            // Returns null for an unknown id; if several rows match, the first is used.
            if (dtCurrent.Rows.Count > 0)
            {
                return dtCurrent.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the template category.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns>TemplateCategory.</returns>
        internal static TemplateCategory GetTemplateCategory(DataRow dr)
        {
            // Converts a single row through FixDbNull on both columns, without reading any other
            // table.
            TemplateCategory category = new TemplateCategory(Utils.FixDbNull<int>(dr["categoryid"]),
                                         Utils.FixDbNull<string>(dr["name"]));
            return category;
        }

        /// <summary>
        /// Gets all template categories.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, TemplateCategory&gt;.</returns>
        internal static Dictionary<int, TemplateCategory> GetTemplateCategories()
        {
            DataTable dt = TemplateCategoryController.GetAllTemplateCategories();
            Dictionary<int, TemplateCategory> categories = new Dictionary<int, TemplateCategory>();
            TemplateCategory category;

            foreach (DataRow dr in dt.Rows)
            {
                category = TemplateCategoryController.GetTemplateCategory(dr);

                // A repeated categoryid keeps the first category and ignores the later rows.
                if (!categories.ContainsKey(category.TemplateCatergoryID))
                {
                    categories.Add(category.TemplateCatergoryID, category);
                }
            }

            return categories;
        }

        /// <summary>
        /// Gets a template category.
        /// </summary>
        /// <param name="categoryID">The category identifier.</param>
        /// <returns>TemplateCategory.</returns>
        internal static TemplateCategory GetTemplateCategory(int categoryID)
        {
            String sql = "SELECT categoryid, name FROM htbltemplatecategories WHERE categoryid = @id";

            DataTable dtCurrent = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", categoryID));

            // Requires exactly one row: zero or several matches both return null, unlike
            // GetSingleTemplateCategory, which takes the first of several. TemplateController
            // calls this once for every template it builds, so each template costs one category
            // query.
            if (dtCurrent.Rows.Count == 1)
            {
                return TemplateCategoryController.GetTemplateCategory(dtCurrent.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        #endregion Internal methods

        #region Cache

        /// <summary>
        /// Gets a clone of the cached template categories dictionary.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.TemplateCategory&gt;.</returns>
        public static Dictionary<Int32, TemplateCategory> GetClonedCachedTemplateCategories()
        {
            Dictionary<Int32, TemplateCategory> obs = (Dictionary<Int32, TemplateCategory>)CacheController.GetFromCache(CacheItem.TemplateCategory);

            Dictionary<Int32, TemplateCategory> newObs = new Dictionary<Int32, TemplateCategory>();
            if (obs != null)
            {
                // The copy is made under the category lock, and each value in the copy is the
                // result of Clone rather than the cached instance.
                lock (CacheController.GetFromCache(CacheItem.TemplateCategories_lock))
                {
                    foreach (var category in obs.Values)
                    {
                        newObs.Add(category.TemplateCatergoryID, category.Clone());
                    }
                }
            }
            return newObs;
        }

        /// <summary>
        /// Updates the cached template category.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.TemplateCategory&gt;.</returns>
        public static Dictionary<Int32, TemplateCategory> UpdateTemplateCaegory(int id)
        {
            Dictionary<Int32, TemplateCategory> obs = (Dictionary<Int32, TemplateCategory>)CacheController.GetFromCache(CacheItem.TemplateCategory);

            DataRow dr = GetSingleTemplateCategory(id);
            // A category missing from the table leaves the cache unchanged; otherwise the indexer
            // replaces or adds the entry while the lock is held.
            if (dr != null)
            {
                lock (CacheController.GetFromCache(CacheItem.TemplateCategories_lock))
                {
                    obs[id] = TemplateCategoryController.GetTemplateCategory(dr);
                }
            }

            return obs;
        }

        /// <summary>
        /// Deletes a template category from the cache.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Dictionary&lt;System.Int32, LS.Models.TemplateCategory&gt;.</returns>
        public static Dictionary<Int32, TemplateCategory> DeleteTemplateCategory(int id)
        {
            Dictionary<Int32, TemplateCategory> obs = (Dictionary<Int32, TemplateCategory>)CacheController.GetFromCache(CacheItem.TemplateCategory);
            // Removal takes the same lock as the copy and the update, and an id that is not
            // present is ignored.
            lock (CacheController.GetFromCache(CacheItem.TemplateCategories_lock))
            {
                if (obs.ContainsKey(id))
                {
                    obs.Remove(id);
                }
            }

            return obs;
        }

        #endregion Cache
    }
}
