/*
 * Reads help-desk sources from htblsource, with per-language names and descriptions from
 * htblsourcelang, into HDSource objects keyed by sourceid, and maintains the dictionary cached
 * under CacheItem.HDSource. ReloadAllHDSources rebuilds everything with one language query per
 * source. The getters read the cached dictionary, and GetClonedCachedSources clones each entry
 * under a cached lock object. UpdateHDSource and DeleteHDSource patch the cached dictionary in
 * place, so it must already be cached. UpdateHDSource can also refresh an agent through
 * AgentController.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class HDSourceController
    {
        internal static DataTable GetAllSources()
        {
            // SELECT * must supply the sourceid, name, icon and description columns that
            // BuildHdSourceObject reads. Rows are ordered by name, so the first row by name wins
            // when a sourceid repeats.
            var dt = DB.ExecuteDataset(@"SELECT * FROM htblsource ORDER BY name ASC");
            return dt;
        }

        internal static DataTable GetSourceLanguageTable(int sourceid)
        {
            var dt = DB.ExecuteDataset(@"SELECT [language] , name, description
                                FROM htblsourcelang
                                WHERE  sourceid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", sourceid));
            return dt;
        }

        /// <summary>
        /// Each language row feeds two separate dictionaries, so a language can have a name without
        /// a description, or the other way round. Blank or DBNull values are skipped, and two
        /// non-blank rows for the same language make Add throw.
        /// </summary>
        internal static HDSource BuildHdSourceObject(DataRow dr, DataTable dt)
        {
            Dictionary<Language, string> langName = new Dictionary<Language, string>();
            Dictionary<Language, string> langDescription = new Dictionary<Language, string>();

            foreach (DataRow dr2 in dt.Rows)
            {
                if (dr2["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["name"]))
                {
                    langName.Add((Language)dr2["language"], (string)dr2["name"]);
                }

                if (dr2["description"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["description"]))
                {
                    langDescription.Add((Language)dr2["language"], (string)dr2["description"]);
                }
            }

            HDSource hdSource = new HDSource(Utils.FixDbNull<Int32>(dr["sourceid"]), 
                Utils.FixDbNull<String>(dr["name"]),
                Utils.FixDbNull<String>(dr["icon"]),
                Utils.FixDbNull<String>(dr["description"]), langName, langDescription);

            return hdSource;
        }

        internal static Dictionary<int, HDSource> ReloadAllHDSources()
        {
            var allSources = new Dictionary<int, HDSource>();

            var dblogs = GetAllSources();
            allSources = new Dictionary<int, HDSource>();
            foreach (DataRow dr in dblogs.Rows)
            {
                // The unboxing cast needs sourceid to be a non-null int.
                DataTable hdSourceLanguageTable = GetSourceLanguageTable((int)dr["sourceid"]);
                HDSource hdSource = BuildHdSourceObject(dr, hdSourceLanguageTable);

                if (!allSources.ContainsKey(hdSource.SourceID))
                {
                    allSources.Add(hdSource.SourceID, hdSource);
                }
            }
            return allSources;
        }

        public static Dictionary<int, HDSource> GetClonedCachedSources()
        {
            // A null cache result leads to an empty dictionary being returned.
            var hdSourceList = (Dictionary<int, HDSource>)CacheController.GetFromCache(CacheItem.HDSource);
            var list = new Dictionary<int, HDSource>();

            if (hdSourceList != null)
            {
                // The lock object must exist in the cache. The returned dictionary holds clones,
                // so editing it leaves the cache unchanged.
                lock (CacheController.GetFromCache(CacheItem.HDSource_lock)) //locking is to make operation thread-safe.
                {
                    foreach (var hdSource in hdSourceList.Values)
                        list.Add(hdSource.SourceID, hdSource.Clone() as HDSource);
                }
            }

            return list;
        }

        /// <summary>
        ///     Get and initialize the HD Sources
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, HDSource> GetCachedSources()
        {
            // Returns the cached dictionary itself, or an unstored empty one when nothing is
            // cached.
            var hdSourceList = (Dictionary<int, HDSource>)CacheController.GetFromCache(CacheItem.HDSource) ?? new Dictionary<int, HDSource>();

            return hdSourceList;
        }

        /// <summary>
        ///     Get HDSource per id
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public static HDSource GetCachedSource(int sourceID)
        {
            var hdSourceList = GetCachedSources();
            // Returns null for an unknown id.
            return hdSourceList.ContainsKey(sourceID) ? hdSourceList[sourceID] : null;
        }

        /// <summary>
        ///     Update HDSource
        /// </summary>
        /// <param name="id"></param>
        public static Dictionary<int, HDSource> UpdateHDSource(int id)
        {
            var hdSourceList = (Dictionary<int, HDSource>)CacheController.GetFromCache(CacheItem.HDSource);

            var q = @"SELECT * FROM htblsource WHERE sourceid = @p1";
            var dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", id));
            // When the source has no row, the cached entry is kept as it is. Writing through the
            // indexer requires the cached dictionary to be non-null.
            if (dt.Rows.Count > 0) // Oops, a source has been added/changed!
            {
                var dtLang = GetSourceLanguageTable((int)dt.Rows[0]["sourceid"]);
                hdSourceList[id] = BuildHdSourceObject(dt.Rows[0], dtLang);

                // Looks for an htblagents row whose userid equals this id. When one exists, the
                // agentid in its first column is parsed and passed to AgentController.UpdateAgent.
                q = @"SELECT agentid FROM htblagents WHERE userid = @p1";
                dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", id));

                if (dt.Rows.Count > 0)
                {
                    AgentController.UpdateAgent(int.Parse(dt.Rows[0][0].ToString()));
                }
            }
            return hdSourceList;
        }

        /// <summary>
        ///     Delete HDSource
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, HDSource> DeleteHDSource(int id)
        {
            var hdSourceList = (Dictionary<int, HDSource>)CacheController.GetFromCache(CacheItem.HDSource);
            // This requires the cached dictionary. A missing id is ignored.
            if (hdSourceList.ContainsKey(id)) hdSourceList.Remove(id);
            return hdSourceList;
        }
    }
}
