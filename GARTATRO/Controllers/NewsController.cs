using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads news items and their translations from the database and keeps them in the application
    /// cache.
    /// </summary>
    public class NewsController
    {
        public NewsController()
        {       
        }

        // db interface
        internal static DataTable GetNewsTable()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT htblnews.newsid, htblnews.type, htblnews.text, htblnews.enabled, htblnews.description
                                                FROM htblnews 
                                                ORDER BY sort", true);
            return dt;
        }
        internal static DataTable GetNewsLanguageTable(int id)
        {
            string sql = @"SELECT [language] , description, text
                                FROM htblnewsLang
                                WHERE  newsid = @id
                                ORDER BY [language]";
            bool cache = true;
            return DB.ExecuteDataset(sql, cache, DB.NewDBParameter("@id", id));
        }
        /// <summary>
        /// Builds a News from its main row plus translation rows; blank or null translations are
        /// left out, so callers see no entry for that language.
        /// </summary>
        internal static News CreateNews(DataRow row, DataTable langRecords)
        {
            Dictionary<Language, string> langDescription = new Dictionary<Language, string>();
            Dictionary<Language, string> langText = new Dictionary<Language, string>();
            foreach (DataRow lang in langRecords.Rows)
            {
                if (lang["description"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)lang["description"]))
                   langDescription.Add((Language) lang["language"], (string) lang["description"]);

                if (lang["text"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)lang["text"]))
                    langText.Add((Language)lang["language"], (string)lang["text"]);
            }

            return new News(Utils.FixDbNull<int>(row["newsid"]), Utils.FixDbNull<int>(row["type"]), Utils.FixDbNull<string>(row["text"]), Utils.FixDbNull<string>(row["description"]), Utils.FixDbNull<bool>(row["enabled"]), langDescription, langText);
        }

        // caching
        internal static Dictionary<int, News> LoadNews()
        {
            DataTable dt = GetNewsTable();

            Dictionary<int, News> cached = new Dictionary<int, News>();
            // One extra query per news item, so load cost grows with the number of items.
            foreach (DataRow row in dt.Rows)
            {
                DataTable langRecords = GetNewsLanguageTable((int)row["newsid"]);
                News thisNews = CreateNews(row, langRecords);

                // If the same newsid appears twice, the first row in sort order is kept.
                if (!cached.ContainsKey(thisNews.NewsID))
                    cached.Add(thisNews.NewsID, thisNews);
            }

            return cached;
        }
        /// <summary>
        /// Returns copies of all news items that are currently in the cache.
        /// Returns an empty Dictionary if the news cache has not been initialized yet.
        /// </summary>
        /// <returns>The cached news items.</returns>
        public static Dictionary<int, News> GetClonedCachedNews()
        {
            // Reading the dictionary and taking the lock are separate steps, so a cache replaced
            // in between is not seen here.
            Dictionary<int, News> newsItems = (Dictionary<int, News>)CacheController.GetFromCache(CacheItem.News);

            Dictionary<int, News> returnVal = new Dictionary<int, News>();
            if (newsItems != null)
            {
                // Held while copying so the items are not changed by cache updates under the same
                // lock during enumeration.
                lock (CacheController.GetFromCache(CacheItem.News_lock))
                {
                    foreach (News news in newsItems.Values)
                        returnVal.Add(news.NewsID, news.Clone());
                }
            }

            return returnVal;
        }
        /// <summary>
        /// Returns all news items that are currently in the cache.
        /// If items are empty, empty Dictionary is returned.
        /// </summary>
        /// <returns>The cached news items.</returns>
        public static Dictionary<int, News> GetCachedNews()
        {
            // Returns the shared cached instance, so changes made by the caller change the cache
            // for everyone.
            Dictionary<int, News> newsItems = (Dictionary<int, News>)CacheController.GetFromCache(CacheItem.News) ?? new Dictionary<int, News>();
            return newsItems;
        }
        /// <summary>
        /// Returns news that matches specified newsID from the cache.
        /// Can return null if the news cache have not been initialized yet.
        /// </summary>
        /// <param name="newsID">The newsID.</param>
        /// <returns>Cached news that matches specified newsID from the cache or null.</returns>
        public static News GetCachedNewsItem(int newsID)
        {
            Dictionary<int, News> newsItems = GetCachedNews();
            if (newsItems.ContainsKey(newsID))
            {
                return newsItems[newsID];
            }

            return null;
        }

        /// <summary>
        /// Updates news in the cache and returns cached news
        /// </summary>
        /// <param name="id">The newsID</param>
        /// <returns></returns>
        public static Dictionary<int, News> UpdateNews(int id)
        {
            // Throws NullReferenceException if the news cache has not been loaded yet, because
            // cached is used without a null check.
            Dictionary<int, News> cached = (Dictionary<int, News>)CacheController.GetFromCache(CacheItem.News);

            string sql = @"SELECT htblnews.newsid, htblnews.type, htblnews.text, htblnews.enabled, htblnews.description
                                                FROM htblnews WHERE newsid = @p1";

            DataTable dt = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@p1", id));
            // An id no longer in the database leaves the cache untouched rather than removing the
            // entry.
            if (dt.Rows.Count > 0)
            {
                DataTable langRecords = GetNewsLanguageTable(id);
                // Indexer assignment would also insert; both branches end with the same result.
                if (cached.ContainsKey(id))
                    cached[id] = CreateNews(dt.Rows[0], langRecords);
                else
                    cached.Add(id, CreateNews(dt.Rows[0], langRecords));
            }

            return cached;
        }

        /// <summary>
        /// Deletes news from the cache and returns cached news
        /// </summary>
        /// <param name="id">The newsID</param>
        /// <returns></returns>
        public static Dictionary<int, News> DeleteNews(int id)
        {
            // Changes the shared dictionary in place; like the update, it fails if the cache is
            // not loaded.
            Dictionary<int, News> cached = (Dictionary<int, News>)CacheController.GetFromCache(CacheItem.News);

            if (cached.ContainsKey(id))
                cached.Remove(id);

            return cached;
        }
    }
}
