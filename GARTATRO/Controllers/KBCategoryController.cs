/*
 * Loads knowledge-base categories with article counts, translated names and per-team edit rights
 * into KBCategory objects, and maintains the dictionary cached under CacheItem.KBCategory. Every
 * category row must gain an extra "teams" column holding a DataTable of teamid and editaccess rows
 * before BuildKBCategoryObject can read it, so GetAllCategories, GetKbCategory and
 * UpdateKBCategory each add and fill that column first. GetKbCategory goes to the database
 * directly and is what KBArticleController uses for each article. The cached getters, cloning and
 * in-place update and delete follow the same pattern as the other controllers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class KBCategoryController
    {
        internal static DataTable GetAllCategories()
        {
            // COUNT over the left-joined kbid ignores NULLs, so a category with no articles gets
            // an amount of 0 rather than 1.
            var dt = DB.ExecuteDataset(@"SELECT htblknowledgebasecategories.categoryid, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, COUNT(htblknowledgebase.kbid) AS amount, htblknowledgebasecategories.name,
                                            htblknowledgebasecategories.useraccess FROM htblknowledgebasecategories 
                                            LEFT JOIN htblknowledgebase ON htblknowledgebasecategories.categoryid = htblknowledgebase.categoryid
                                            GROUP BY htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, htblknowledgebasecategories.useraccess
                                            ORDER BY htblknowledgebasecategories.sortorder");

            // Each category row receives its own team table, which costs one extra query per
            // category.
            dt.Columns.Add("teams", typeof(DataTable));
            foreach(DataRow dr in dt.Rows)
                dr["teams"] = DB.ExecuteDataset("SELECT teamid, editaccess FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1", true, DB.NewDBParameter("@p1", dr["categoryid"]));

            return dt;
        }

        internal static DataTable GetCategoryLanguageTable(int categoryID)
        {
            var dt = DB.ExecuteDataset(@"SELECT [language] , name
                                FROM htblknowledgebasecategoriesLang
                                WHERE  categoryid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", categoryID));
            return dt;
        }

        /// <summary>
        /// Reads the "teams" DataTable stored in the row, so the row must come from one of the
        /// methods that adds that column.
        /// </summary>
        internal static KBCategory BuildKBCategoryObject(DataRow dr, DataTable dt)
        {
            Dictionary<Int32, Boolean> teams = new Dictionary<int, bool>();
            foreach(DataRow teamaccess in Utils.FixDbNull<DataTable>(dr["teams"]).Rows)
            {
                // editaccess has to turn into "True" or "False" as text, as a boxed bool does. A
                // value such as "1" makes bool.Parse throw, and a repeated teamid makes Add throw.
                teams.Add(int.Parse(teamaccess["teamid"].ToString()), bool.Parse(teamaccess["editaccess"].ToString()));
            }

            Dictionary<Language, string> langName = new Dictionary<Language, string>();

            foreach (DataRow dr2 in dt.Rows)
            {
                // Blank or DBNull names are skipped, and two non-blank names for the same language
                // make Add throw.
                if (dr2["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["name"]))
                {
                    langName.Add((Language)dr2["language"], (string)dr2["name"]);
                }
            }

            KBCategory department = new KBCategory(Utils.FixDbNull<Int32>(dr["categoryid"]),
                Utils.FixDbNull<String>(dr["name"]),
                Utils.FixDbNull<Int32>(dr["sortorder"]),
                Utils.FixDbNull<Int32>(dr["amount"]),
                Utils.FixDbNull<String>(dr["color"]),
                Utils.FixDbNull<Boolean>(dr["useraccess"]), langName, teams);

            return department;
        }

        internal static Dictionary<int, KBCategory> ReloadAllKBCategories()
        {
            var allCategories = new Dictionary<int, KBCategory>();

            var dblogs = GetAllCategories();
            allCategories = new Dictionary<int, KBCategory>();
            foreach (DataRow dr in dblogs.Rows)
            {
                // One language query per category. The cast needs categoryid to be a non-null int.
                DataTable kbCategoryLanguageTable = GetCategoryLanguageTable((int)dr["categoryid"]);
                KBCategory boardcategory = BuildKBCategoryObject(dr, kbCategoryLanguageTable);

                // Rows arrive in sortorder, so when a categoryid repeats the first row wins.
                if (!allCategories.ContainsKey(boardcategory.KBCatergoryID))
                {
                    allCategories.Add(boardcategory.KBCatergoryID, boardcategory);
                }
            }

            return allCategories;
        }

        /// <summary>
        /// Not cached: every call runs three queries, one for the category, one for its teams and
        /// one for its names. The GROUP BY on categoryid gives at most one row, and with no
        /// matching category the method returns null.
        /// </summary>
        internal static KBCategory GetKbCategory(int id)
        {
            var q = @"SELECT htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, COUNT(htblknowledgebase.kbid) AS amount, htblknowledgebasecategories.useraccess
                                    FROM htblknowledgebasecategories  
                                    LEFT OUTER JOIN htblknowledgebase ON htblknowledgebasecategories.categoryid = htblknowledgebase.categoryid
                                    WHERE htblknowledgebasecategories.categoryid = @id
                                    GROUP BY htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, htblknowledgebasecategories.useraccess";
            var dt = DB.ExecuteDataset(q, true, DB.NewDBParameter("@id", id));
            if (dt.Rows.Count == 1)
            {
                // The "teams" column has to be added here because BuildKBCategoryObject reads it.
                dt.Columns.Add("teams", typeof(DataTable));
                dt.Rows[0]["teams"] = DB.ExecuteDataset("SELECT teamid, editaccess FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1", true, DB.NewDBParameter("@p1", dt.Rows[0]["categoryid"]));
            
                DataTable tmpTable = GetCategoryLanguageTable(id);
                return BuildKBCategoryObject(dt.Rows[0], tmpTable);
            }
            return null;
        }

        public static Dictionary<int, KBCategory> GetClonedCachedKbCategories()
        {
            // When nothing is cached, this yields an empty dictionary.
            var kBCategoryList = (Dictionary<int, KBCategory>)CacheController.GetFromCache(CacheItem.KBCategory);
            var list = new Dictionary<int, KBCategory>();

            if (kBCategoryList != null)
            {
                // The lock object must be cached. The returned dictionary holds clones, not the
                // cached objects.
                lock (CacheController.GetFromCache(CacheItem.KBCategories_lock)) //locking is to make operation thread-safe.
                {
                    foreach (var category in kBCategoryList.Values)
                        list.Add(category.KBCatergoryID, category.Clone() as KBCategory);
                }
            }

            return list;
        }

        /// <summary>
        ///     Get and initialize the categories
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, KBCategory> GetCachedKbCategories()
        {
            // Returns the cached dictionary itself, or an unstored empty one.
            var kBCategoryList = (Dictionary<int, KBCategory>)CacheController.GetFromCache(CacheItem.KBCategory) ?? new Dictionary<int, KBCategory>();

            return kBCategoryList;
        }

        /// <summary>
        ///     Get KBCategory per id
        /// </summary>
        /// <param name="categoryID"></param>
        /// <returns></returns>
        public static KBCategory GetCachedKbCategory(int categoryID)
        {
            var kBCategoryList = GetCachedKbCategories();
            // Returns null for an unknown id.
            return kBCategoryList.ContainsKey(categoryID) ? kBCategoryList[categoryID] : null;
        }

        /// <summary>
        ///     Update KBCategory
        /// </summary>
        /// <param name="id"></param>
        public static Dictionary<int, KBCategory> UpdateKBCategory(int id)
        {
            var kBCategoryList = (Dictionary<int, KBCategory>)CacheController.GetFromCache(CacheItem.KBCategory);

            var q = @"SELECT htblknowledgebasecategories.categoryid, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, COUNT(htblknowledgebase.kbid) AS amount, htblknowledgebasecategories.name,
                                            htblknowledgebasecategories.useraccess FROM htblknowledgebasecategories 
                                            LEFT JOIN htblknowledgebase ON htblknowledgebasecategories.categoryid = htblknowledgebase.categoryid
                                            WHERE htblknowledgebasecategories.categoryid = @p1
                                            GROUP BY htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, htblknowledgebasecategories.useraccess";
            
            var dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", id));
                        
            // When the category has no row, the cached entry is left alone. Assigning through the
            // indexer needs the cached dictionary to be non-null.
            if (dt.Rows.Count > 0) // Oops, a category has been added/changed!
            {
                // Adds the same "teams" column that GetAllCategories builds, because
                // BuildKBCategoryObject depends on it.
                dt.Columns.Add("teams", typeof(DataTable));
                dt.Rows[0]["teams"] = DB.ExecuteDataset("SELECT teamid, editaccess FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1", DB.NewDBParameter("@p1", id));

                var dtLang = GetCategoryLanguageTable(id);
                kBCategoryList[id] = BuildKBCategoryObject(dt.Rows[0], dtLang);
            }

            return kBCategoryList;
        }

        /// <summary>
        ///     Delete KBCategory
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, KBCategory> DeleteKBCategory(int id)
        {
            var kBCategoryList = (Dictionary<int, KBCategory>)CacheController.GetFromCache(CacheItem.KBCategory);
            // This requires the cached dictionary. A missing id is ignored.
            if (kBCategoryList.ContainsKey(id)) kBCategoryList.Remove(id);

            return kBCategoryList;
        }
    }
}
