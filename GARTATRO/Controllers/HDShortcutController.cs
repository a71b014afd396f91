/*
 * Reads help-desk shortcuts from htblshortcuts, together with per-language effect texts from
 * htblshortcutsLang, into HDShortcut objects keyed by keyid, and serves and patches the dictionary
 * that CacheController holds under CacheItem.HDShortcut. ReloadAllHDShortcuts builds a fresh
 * dictionary from the database. The getters read the cached one, and GetClonedCachedShortcuts
 * copies each entry while holding a lock object that is also kept in the cache. UpdateHDShortcut
 * and DeleteHDShortcut change the cached dictionary in place and return it, so they expect that
 * cache entry to be filled before they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class HDShortcutController
    {
        static DataTable GetAllShortcuts()
        {
            // Rows come back ordered by keyid; if a keyid repeats, ReloadAllHDShortcuts keeps the
            // first one.
            var dt = DB.ExecuteDataset(@"SELECT htblshortcuts.keyid, htblshortcuts.code, htblshortcuts.[key], htblshortcuts.effect
                                            FROM htblshortcuts ORDER BY htblshortcuts.keyid");
            return dt;
        }

        internal static DataTable GetShortcutLanguageTable(int shortcutkeyID)
        {
            var dt = DB.ExecuteDataset(@"SELECT [language] , effect
                                FROM htblshortcutsLang
                                WHERE  keyid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", shortcutkeyID));
            return dt;
        }

        /// <summary>
        /// Combines one htblshortcuts row with that shortcut's language rows. Language rows whose
        /// effect is DBNull, empty or whitespace are dropped, so a shortcut with no usable
        /// translations gets an empty dictionary.
        /// </summary>
        private static HDShortcut BuildHDShortcutObject(DataRow dr, DataTable dt)
        {
            Dictionary<Language, string> langEffect = new Dictionary<Language, string>();

            foreach (DataRow dr2 in dt.Rows)
            {
                if (dr2["effect"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)dr2["effect"]))
                {
                    // Add throws on a repeated key, so the language table may hold at most one
                    // non-blank effect per language.
                    langEffect.Add((Language)dr2["language"], (string)dr2["effect"]);
                }
            }

            HDShortcut retVal = new HDShortcut(Utils.FixDbNull<Int32>(dr["keyid"]),
                Utils.FixDbNull<Int32>(dr["code"]),
                Utils.FixDbNull<String>(dr["key"]),
                Utils.FixDbNull<String>(dr["effect"]),
                langEffect);

            return retVal;
        }

        internal static Dictionary<int, HDShortcut> ReloadAllHDShortcuts()
        {
            var allShortcuts = new Dictionary<int, HDShortcut>();

            var dblogs = GetAllShortcuts();
            allShortcuts = new Dictionary<int, HDShortcut>();
            foreach (DataRow dr in dblogs.Rows)
            {
                // This runs one extra language query per shortcut. The unboxing cast throws if
                // keyid is DBNull.
                DataTable shortcutLanguageTable = GetShortcutLanguageTable((int)dr["keyid"]);
                HDShortcut shortcut = BuildHDShortcutObject(dr, shortcutLanguageTable);

                if (!allShortcuts.ContainsKey(shortcut.ShortcutID))
                {
                    allShortcuts.Add(shortcut.ShortcutID, shortcut);
                }
            }
            return allShortcuts;
        }

        public static Dictionary<int, HDShortcut> GetClonedCachedShortcuts()
        {
            // The cast yields null when nothing is cached, and the method then returns an empty
            // dictionary.
            var shortcutList = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.HDShortcut);
            var list = new Dictionary<int, HDShortcut>();

            if (shortcutList != null)
            {
                // The lock object must be in the cache, because locking on null throws. Every
                // entry is cloned, so callers can change the returned objects without touching the
                // cached ones.
                lock (CacheController.GetFromCache(CacheItem.HDShortcuts_lock)) //locking is to make operation thread-safe.
                {
                    foreach (var shortcut in shortcutList.Values)
                        list.Add(shortcut.ShortcutID, shortcut.Clone() as HDShortcut);
                }
            }

            return list;
        }

        /// <summary>
        ///     Get and initialize the shortcuts
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, HDShortcut> GetCachedShortcuts()
        {
            // Returns the object the cache hands back, not clones. When the cache is empty, the
            // new empty dictionary is only returned and is not stored.
            var shortcutList = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.HDShortcut) ?? new Dictionary<int, HDShortcut>();

            return shortcutList;
        }

        /// <summary>
        ///     Get HDShortcut per id
        /// </summary>
        /// <param name="keyID"></param>
        /// <returns></returns>
        public static HDShortcut GetCachedShortcut(int keyID)
        {
            var shortcutList = GetCachedShortcuts();
            // Returns null for an id that is not cached.
            return shortcutList.ContainsKey(keyID) ? shortcutList[keyID] : null;
        }

        /// <summary>
        ///     Update HDShortcut in cache
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, HDShortcut> UpdateHDShortcut(int id)
        {
            var shortcutList = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.HDShortcut);
            var q = @"SELECT htblshortcuts.keyid, htblshortcuts.code, htblshortcuts.[key], htblshortcuts.effect
                                            FROM htblshortcuts WHERE htblshortcuts.keyid = @p1";
            var dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", id));
            // When the id has no row, the cached entry is left as it is rather than removed. The
            // indexer below adds a new id or replaces an existing one, and it needs the cached
            // dictionary to be non-null.
            if (dt.Rows.Count > 0) // Oops, a shortcut has been added/changed!
            {
                var tmpTable = GetShortcutLanguageTable(id);
                shortcutList[id] = BuildHDShortcutObject(dt.Rows[0], tmpTable);
            }
            return shortcutList;
        }

        /// <summary>
        ///     Delete HDShortcut in cache
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, HDShortcut> DeleteHDShortcut(int id)
        {
            var shortcutList = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.HDShortcut);
            // This needs the cached dictionary to be present. A missing id is ignored.
            if (shortcutList.ContainsKey(id)) shortcutList.Remove(id);
            return shortcutList;
        }
    }
}
