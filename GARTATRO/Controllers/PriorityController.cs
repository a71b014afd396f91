using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads ticket priorities and their translated names from the database and keeps them in the
    /// application cache.
    /// </summary>
    public class PriorityController
    {

        public PriorityController()
        {
        }

        // db interface
        internal static DataTable GetPrioritiesTable()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT htblpriorities.priority, htblpriorities.color, htblpriorities.sortorder, htblpriorities.name
                        FROM htblpriorities 
                        ORDER BY sortorder", true);
            return dt;

        }
        internal static DataTable GetPriorityLanguageTable(int id)
        {
            string sql = @"SELECT [language] , name
                                FROM htblprioritiesLang
                                WHERE  priority = @id
                                ORDER BY [language]";
            bool cache = true;
            return DB.ExecuteDataset(sql, cache, DB.NewDBParameter("@id", id));
        }
        /// <summary>
        /// Like the list query, this one selects the name column, which building a Priority
        /// from its row needs.
        /// </summary>
        internal static DataTable GetPriorityTable(int priorityID)
        {
            string sql = @"SELECT htblpriorities.priority, htblpriorities.color, htblpriorities.sortorder, htblpriorities.name
                        FROM htblpriorities 
                        WHERE htblpriorities.priority = @priorityID
                        ORDER BY sortorder";
            bool cache = true;
            DataTable ret = DB.ExecuteDataset(sql, cache, DB.NewDBParameter("@priorityID", priorityID));

            return ret;
        }    

        /// <summary>
        /// Blank or null translated names are skipped; two rows with the same language make Add
        /// throw.
        /// </summary>
        internal static Priority CreatePriority(DataRow row, DataTable langRecords)
        {
            Dictionary<Language, string> langValues = new Dictionary<Language, string>();
            foreach (DataRow lang in langRecords.Rows)
            {
                if (lang["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)lang["name"]))
                   langValues.Add((Language) lang["language"], (string) lang["name"]);
            }

            return new Priority(Utils.FixDbNull<int>(row["priority"]), Utils.FixDbNull<string>(row["name"]), Utils.FixDbNull<string>(row["color"]), Utils.FixDbNull<int>(row["sortorder"]), langValues);
        }

        // caching
        internal static Dictionary<int, Priority> LoadPriorities()
        {
            DataTable dt = GetPrioritiesTable();

            return CreatePriorities(dt);
        }
        /// <summary>
        /// Returns null when the id is not in the database; the priority is not put into the cache.
        /// </summary>
        internal static Priority LoadPriority(int id)
        {
            DataTable dt = GetPriorityTable(id);

            Priority thisPriority = null;
            if (dt.Rows.Count > 0)
            {
                DataTable langRecords = GetPriorityLanguageTable(id);
                // The row comes from GetPriorityTable, which selects the name column that
                // CreatePriority reads.
                thisPriority = CreatePriority(dt.Rows[0], langRecords);
            }

            return thisPriority;
        }

        /// <summary>
        /// Runs one translation query per priority, and keeps the first priority when an id appears
        /// twice.
        /// </summary>
        internal static Dictionary<int, Priority> CreatePriorities(DataTable dt)
        {
            Dictionary<int, Priority> cached = new Dictionary<int, Priority>();
            foreach (DataRow row in dt.Rows)
            {
                DataTable langRecords = GetPriorityLanguageTable((int) row["priority"]);
                Priority thisPriority = CreatePriority(row, langRecords);

                if (!cached.ContainsKey(thisPriority.PriorityID))
                    cached.Add(thisPriority.PriorityID, thisPriority);
            }

            return cached;
        }

        /// <summary>
        /// Returns copies of all priority items that are currently in the cache.
        /// Returns an empty Dictionary if the priority cache has not been initialized yet.
        /// </summary>
        /// <returns>The cached priorities.</returns>
        public static Dictionary<int, Priority> GetClonedCachedPriorities()
        {
            // The dictionary is read before the lock is taken, so a cache swapped in between is
            // not seen.
            Dictionary<int, Priority> priorities = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority);

            Dictionary<int, Priority> returnVal = new Dictionary<int, Priority>();
            if (priorities != null)
            {
                // Copies are made under the shared priorities lock so concurrent cache changes
                // under that lock do not break enumeration.
                lock (CacheController.GetFromCache(CacheItem.Priorities_lock))
                {
                    foreach (Priority priority in priorities.Values)
                        returnVal.Add(priority.PriorityID, priority.Clone());
                }
            }

            return returnVal;
        }
        /// <summary>
        /// Returns all priority items that are currently in the cache.
        /// If priorities cache is null, an empty Dictionary is returned.
        /// </summary>
        /// <returns>The cached priorities.</returns>
        public static Dictionary<int, Priority> GetCachedPriorities()
        {
            // Hands out the shared instance; changes by the caller reach every other reader.
            Dictionary<int, Priority> priorities = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority) ?? new Dictionary<int, Priority>();
            return priorities;
        }
        /// <summary>
        /// Returns priority item if it's in the cache.
        /// If the item doesn't exist then return null.
        /// Can return null if the priority cache have not been initialized yet.
        /// </summary>
        /// <param name="priorityID">The priorityID.</param>
        public static Priority GetCachedPriority(int priorityID)
        {
            Dictionary<int, Priority> priorities = GetCachedPriorities();
            if (priorities.ContainsKey(priorityID))
            {
                return priorities[priorityID];
            }

            return null;
        }

        /// <summary>
        /// Updates priority in the cache and returns cached priority
        /// </summary>
        /// <param name="id">The priorityID</param>
        /// <returns></returns>
        public static Dictionary<int, Priority> UpdatePriority(int id)
        {
            // Fails with NullReferenceException if the priority cache is not yet loaded.
            Dictionary<int, Priority> cached = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority);

            string sql = @"SELECT htblpriorities.priority, htblpriorities.color, htblpriorities.sortorder, htblpriorities.name
                                                FROM htblpriorities WHERE priority = @p1";

            DataTable dt = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@p1", id));
            // An id that no longer exists leaves any stale cache entry in place.
            if (dt.Rows.Count > 0)
            {
                DataTable langRecords = GetPriorityLanguageTable(id);
                // The indexer inserts new ids and replaces existing ones, so no ContainsKey check
                // is needed.
                cached[id] = CreatePriority(dt.Rows[0], langRecords);
            }

            return cached;
        }

        /// <summary>
        /// Deletes priority from the cache and returns cached priorities.
        /// </summary>
        /// <param name="id">The priorityID</param>
        /// <returns></returns>
        public static Dictionary<int, Priority> DeletePriority(int id)
        {
            // Removes from the shared dictionary in place, without taking the priorities lock.
            Dictionary<int, Priority> cached = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority);
            if (cached.ContainsKey(id))
                cached.Remove(id);

            return cached;
        }
    }
}
