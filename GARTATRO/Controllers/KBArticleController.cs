/*
 * Builds KBArticle objects from htblknowledgebase rows and their htblknowledgebaseLang
 * translations, and maintains the article dictionary cached under CacheItem.KBArticle. Full and
 * most-recent loads both go through ReturnCollection, which runs one translation query per
 * article, while BuildKBArticleObject runs a category query through
 * KBCategoryController.GetKbCategory for each article. Search results take a different path:
 * AllArticlesInCat fetches the translations for a whole category once, and ConvertArticleDataRow
 * filters them per article before BuildMostRecentKBArticleObject builds it. UpdateKBArticle
 * reloads everything when the cache is empty, whereas DeleteKBArticle needs the cache to be
 * filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class KBArticleController
    {
        internal static DataTable GetAllArticles()
        {
            // The inner join leaves out articles whose categoryid has no matching category row.
            return DB.ExecuteDataset(@"SELECT htblknowledgebase.kbid, htblknowledgebase.attachementid, htblknowledgebase.type, htblknowledgebase.categoryid, htblknowledgebase.sortorder, 
                                        htblknowledgebase.added, htblknowledgebase.message, htblknowledgebase.name, htblknowledgebase.altered, htblknowledgebase.createdby, htblknowledgebase.alteredby
                                        FROM htblknowledgebase 
                                        INNER JOIN htblknowledgebasecategories ON htblknowledgebase.categoryid = htblknowledgebasecategories.categoryid
                                        ORDER BY htblknowledgebase.sortorder");
        }

        internal static DataTable GetKBArticleLanguageTable(int kbid)
        {
            var dt = DB.ExecuteDataset(@"SELECT [language] , name, message
                                FROM htblknowledgebaseLang
                                WHERE  kbid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", kbid));
            return dt;
        }

        internal static DataTable GetMostRecentKbArticles()
        {
            // Takes the seven newest articles by added date, limited to categories whose
            // useraccess is 1.
            return DB.ExecuteDataset(@"SELECT TOP 7 htblknowledgebase.kbid, htblknowledgebase.attachementid, htblknowledgebase.type, htblknowledgebase.categoryid, htblknowledgebase.sortorder, htblknowledgebase.added, htblknowledgebase.message, htblknowledgebase.name , htblknowledgebase.altered, htblknowledgebase.createdby, htblknowledgebase.alteredby FROM htblknowledgebase 
                                       JOIN htblknowledgebasecategories ON htblknowledgebase.categoryid = htblknowledgebasecategories.categoryid
                                       WHERE htblknowledgebasecategories.useraccess = 1 
                                       ORDER BY htblknowledgebase.added DESC");
        }

        /// <summary>
        /// Blank or DBNull translations are skipped, and two non-blank rows for the same language
        /// make Add throw. The category is loaded from the database on every call and not taken
        /// from the category cache, and it can be null when no category row matches.
        /// </summary>
        internal static KBArticle BuildKBArticleObject(DataRow dr, DataTable dt)
        {
            Dictionary<Language, string> langName = new Dictionary<Language, string>();
            Dictionary<Language, string> langMessage = new Dictionary<Language, string>();

            foreach (DataRow dr2 in dt.Rows)
            {
                if (dr2["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["name"]))
                {
                    langName.Add((Language)dr2["language"], (string)dr2["name"]);
                }

                if (dr2["message"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["message"]))
                {
                    langMessage.Add((Language)dr2["language"], (string)dr2["message"]);
                }
            }

            KBArticle kbArticle = new KBArticle(Utils.FixDbNull<Int32>(dr["kbid"]),
                Utils.FixDbNull<String>(dr["message"]),
                Utils.FixDbNull<Int32>(dr["attachementid"]),                
                Utils.FixDbNull<String>(dr["name"]),
                Utils.FixDbNull<String>(dr["type"]),                
                Utils.FixDbNull<Int32>(dr["sortorder"]),
                Utils.FixDbNull<DateTime>(dr["added"]),
                KBCategoryController.GetKbCategory(Utils.FixDbNull<Int32>(dr["categoryid"])), "", "", //Replacement and Replacementname get set in dashboard modele and frontpanel.
                langName, langMessage, Utils.FixDbNull<DateTime>(dr["altered"]), Utils.FixDbNull<Int32>(dr["createdby"]), Utils.FixDbNull<Int32>(dr["alteredby"]));

            return kbArticle;
        }


        /// <summary>
        /// Builds an article from a search-result row. That row must carry kbid, categoryid,
        /// Highlight and HighlightName, and it may carry per-language columns whose names end in
        /// the current user's language value cast to int. For example, if that value is 2, the code
        /// reads message2 and name2, and falls back to "..." when such a column is absent. The
        /// int.Parse calls throw if kbid or categoryid is DBNull or not numeric.
        /// </summary>
        internal static KBArticle BuildMostRecentKBArticleObject(DataRow dr, DataTable dt)
        {
            Dictionary<Language, string> langName = new Dictionary<Language, string>();
            Dictionary<Language, string> langMessage = new Dictionary<Language, string>();

            foreach (DataRow dr2 in dt.Rows)
            {
                if (dr2["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["name"]))
                {
                    langName.Add((Language)dr2["language"], (string)dr2["name"]);
                }

                if (dr2["message"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["message"]))
                {
                    langMessage.Add((Language)dr2["language"], (string)dr2["message"]);
                }
            }

            KBArticle kbArticle = new KBArticle(KBCategoryController.GetKbCategory(
                    Utils.FixDbNull<Int32>(int.Parse(dr["categoryid"].ToString()))), 
                Utils.FixDbNull<Int32>(int.Parse(dr["kbid"].ToString())), //KBid and Message are invisable to user, but needed for popup with content
                Utils.FixDbNull<String>(dr.Table.Columns.Contains("message" + (int)User.Current().Lang) ? dr["message" + (int)User.Current().Lang] : "..."), //Use short message, Message is not visable in treeview, only in popup with content
                Utils.FixDbNull<String>(dr.Table.Columns.Contains("name" + (int)User.Current().Lang) ? dr["name" + (int)User.Current().Lang]: "..."), //Use hightlighted name, Name is visable in treeview
                Utils.FixDbNull<String>(dr["Highlight"]), Utils.FixDbNull<String>(dr["HighlightName"]), 
                langName, langMessage);

            return kbArticle;
        }

        /// <summary>
        /// The translations of every article of one category, for building several search
        /// results of that category from one query.
        /// </summary>
        internal static DataTable AllArticlesInCat(int categoryID)
        {
            return DB.ExecuteDataset(@"SELECT htblknowledgebaseLang.kbid, htblknowledgebaseLang.[language], htblknowledgebaseLang.name, htblknowledgebaseLang.message
                                FROM htblknowledgebaseLang
                                JOIN htblknowledgebase ON htblknowledgebase.kbid = htblknowledgebaseLang.kbid
                                WHERE htblknowledgebase.categoryid = @id
                                ORDER BY htblknowledgebaseLang.[language]", true, DB.NewDBParameter("@id", categoryID));
        }

        /// <summary>
        /// Builds a search result (kbid, categoryid, Highlight, HighlightName) into an article,
        /// taking its translations from the rows of AllArticlesInCat that belong to it.
        /// </summary>
        internal static KBArticle ConvertArticleDataRow(DataRow dr, DataTable articlesInCat)
        {
            // Clone copies only the schema, so langRows starts empty and receives just the rows
            // whose kbid matches this result. Parsing kbid to int keeps the Select filter a plain
            // numeric comparison.
            DataTable langRows = articlesInCat.Clone();
            foreach (DataRow row in articlesInCat.Select("kbid = " + int.Parse(dr["kbid"].ToString())))
                langRows.ImportRow(row);
            return BuildMostRecentKBArticleObject(dr, langRows);
        }

        /// <summary>
        /// Duplicate kbids are skipped, so the first row wins, which is the one with the lowest
        /// sortorder for full loads and the newest one for recent loads. The cast needs kbid to be
        /// a non-null int.
        /// </summary>
        internal static Dictionary<int, KBArticle> ReturnCollection(DataTable dt)
        {
            var allArticle = new Dictionary<int, KBArticle>();

            KBArticle kba;
            foreach (DataRow dr in dt.Rows)
            {
                DataTable kbArticleLanguageTable = GetKBArticleLanguageTable((int)dr["kbid"]);
                kba = BuildKBArticleObject(dr, kbArticleLanguageTable);

                if (!allArticle.ContainsKey(kba.KBArticleID))
                {
                    allArticle.Add(kba.KBArticleID, kba);
                }
            }

            return allArticle;
        }

        internal static Dictionary<int, KBArticle> ReloadAllKBArticles()
        {
            var dt = GetAllArticles();
            var allArticle = ReturnCollection(dt);

            return allArticle;
        }

        internal static Dictionary<int, KBArticle> ReloadMostRecentKBArticles()
        {
            var dt = GetMostRecentKbArticles();
            var allArticle = ReturnCollection(dt);

            return allArticle;
        }

        public static Dictionary<int, KBArticle> GetClonedCachedArticles()
        {
            // When nothing is cached, this yields an empty dictionary.
            var kBArticleList = (Dictionary<int, KBArticle>)CacheController.GetFromCache(CacheItem.KBArticle);
            var list = new Dictionary<int, KBArticle>();

            if (kBArticleList != null)
            {
                // The lock object must be cached, because locking on null throws. Callers get
                // clones and can change them freely.
                lock (CacheController.GetFromCache(CacheItem.KBArticles_lock)) //locking is to make operation thread-safe.
                {
                    foreach (var article in kBArticleList.Values)
                        list.Add(article.KBArticleID, article.Clone() as KBArticle);
                }
            }

            return list;
        }

        /// <summary>
        ///     Get and initialize the articles
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, KBArticle> GetCachedArticles()
        {
            // Returns the cached dictionary itself, or an empty one that is not stored.
            var kBArticleList = (Dictionary<int, KBArticle>)CacheController.GetFromCache(CacheItem.KBArticle) ?? new Dictionary<int, KBArticle>();

            return kBArticleList;
        }

        /// <summary>
        ///     Get KBArticle per id
        /// </summary>
        /// <param name="article"></param>
        /// <returns></returns>
        public static KBArticle GetCachedArticle(int article)
        {
            var kBArticleList = GetCachedArticles();
            // Returns null when the id is not cached.
            return kBArticleList.ContainsKey(article) ? kBArticleList[article] : null;
        }

        /// <summary>
        ///     Update KBArticle
        /// </summary>
        /// <param name="id"></param>
        public static Dictionary<int, KBArticle> UpdateKBArticle(int id)
        {
            // When nothing is cached, every article is loaded from the database. That fresh
            // dictionary is patched and returned, but this method does not put it into the cache.
            var kBArticleList = (Dictionary<int, KBArticle>)CacheController.GetFromCache(CacheItem.KBArticle) ?? ReloadAllKBArticles();
            var q = @"SELECT htblknowledgebase.kbid, htblknowledgebase.attachementid, htblknowledgebase.type, htblknowledgebase.categoryid, htblknowledgebase.sortorder, 
                                                htblknowledgebase.added, htblknowledgebase.message, htblknowledgebase.name, htblknowledgebase.altered, htblknowledgebase.createdby, htblknowledgebase.alteredby
                                                FROM htblknowledgebase JOIN htblknowledgebasecategories ON htblknowledgebase.categoryid = htblknowledgebasecategories.categoryid  
                                                WHERE htblknowledgebase.kbid = @p1";

            var dt = DB.ExecuteDataset(q, true, DB.NewDBParameter("@p1", id));
            // An article whose category row is missing produces no row because of the join, and
            // its existing cache entry stays as it is.
            if (dt.Rows.Count > 0) // Oops, an article has been added/changed!
            {
                var dtLang = GetKBArticleLanguageTable(id);
                kBArticleList[id] = BuildKBArticleObject(dt.Rows[0], dtLang);
            }

            return kBArticleList;
        }

        /// <summary>
        ///     Delete KBArticle
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, KBArticle> DeleteKBArticle(int id)
        {
            // This needs the cached dictionary, unlike UpdateKBArticle, which falls back to a
            // reload. A missing id is ignored.
            var kBArticleList = (Dictionary<int, KBArticle>)CacheController.GetFromCache(CacheItem.KBArticle);
            if (kBArticleList.ContainsKey(id)) kBArticleList.Remove(id);

            return kBArticleList;
        }
    }
}
