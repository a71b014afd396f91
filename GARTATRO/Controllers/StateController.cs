using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads ticket states and their translated names from the database and keeps them in the
    /// application cache.
    /// </summary>
    public class StateController
    {
        public StateController()
        {        
        }

        // db interface
        internal static DataTable GetStatesTable()
        {
            // DISTINCT only drops fully identical rows; two rows with the same ticketstateid are
            // handled when the cache is built.
            return DB.ExecuteDataset(@"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.color, htblticketstates.description, htblticketstates.sortorder, 
                                                htblticketstates.[default], htblticketstates.trackaswork, htblticketstates.replacementid, htblticketstates.statename
                                                FROM htblticketstates 
                                                ORDER BY htblticketstates.sortorder ASC", true);
        }
        internal static DataTable GetStateLanguageTable(int id)
        {
            string sql = @"SELECT [language] , statename
                                FROM htblticketstatesLang
                                WHERE  ticketstateid = @id
                                ORDER BY [language]";
            bool cache = true;
            return DB.ExecuteDataset(sql, cache, DB.NewDBParameter("@id", id));
        }


        /// <summary>
        /// Blank or null translated names are skipped; a duplicate language row makes Add throw.
        /// </summary>
        internal static State CreateState(DataRow row, DataTable langRecords)
        {
            Dictionary<Language, string> langValues = new Dictionary<Language, string>();
            foreach (DataRow lang in langRecords.Rows)
            {
                if (lang["statename"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)lang["statename"]))
                    langValues.Add((Language)lang["language"], (string)lang["statename"]);
            }

            // A null replacementid becomes whatever FixDbNull returns for int, so it cannot be
            // told apart from a stored value by this object alone.
            return new State(Utils.FixDbNull<int>(row["ticketstateid"]), Utils.FixDbNull<string>(row["statename"]), Utils.FixDbNull<string>(row["color"]), Utils.FixDbNull<string>(row["description"]), Utils.FixDbNull<int>(row["replacementid"]), Utils.FixDbNull<bool>(row["default"]), Utils.FixDbNull<bool>(row["trackaswork"]), langValues);
        }

        // caching
        internal static Dictionary<int, State> LoadStates()
        {
            DataTable dt = GetStatesTable();

            Dictionary<int, State> cached = new Dictionary<int, State>();
            // One translation query per state; cost grows with the number of states.
            foreach (DataRow row in dt.Rows)
            {
                DataTable langRecords = GetStateLanguageTable((int)row["ticketstateid"]);
                State thisState = CreateState(row, langRecords);

                // When an id repeats, the first row in sort order wins.
                if (!cached.ContainsKey(thisState.StateID))
                    cached.Add(thisState.StateID, thisState);
            }

            return cached;
        }
        /// <summary>
        /// Returns copies of all states that are currently in the cache.
        /// Returns an empty Dictionary if the states cache has not been initialized yet.
        /// </summary>
        /// <returns>The cached states.</returns>
        public static Dictionary<int, State> GetClonedCachedStates()
        {
            // Read before locking; a cache replaced between the read and the lock is not
            // reflected.
            Dictionary<int, State> workCaptures = (Dictionary<int, State>)CacheController.GetFromCache(CacheItem.TicketState);

            Dictionary<int, State> returnVal = new Dictionary<int, State>();
            if (workCaptures != null)
            {
                // Copies are taken under the shared states lock to keep enumeration consistent
                // with concurrent updates under that lock.
                lock (CacheController.GetFromCache(CacheItem.TicketStates_lock))
                {
                    foreach (State workCapture in workCaptures.Values)
                        returnVal.Add(workCapture.StateID, workCapture.Clone());
                }
            }

            return returnVal;
        }
        /// <summary>
        /// Returns all cached states. If cached states are empty, empty Dictionary is returned.
        /// </summary>
        /// <returns>The cached states.</returns>
        public static Dictionary<int, State> GetCachedStates()
        {
            // Returns the shared instance, not a copy; use GetClonedCachedStates for a copy the
            // caller can change.
            Dictionary<int, State> workCaptures = (Dictionary<int, State>)CacheController.GetFromCache(CacheItem.TicketState) ?? new Dictionary<int, State>();
            return workCaptures;
        }
        /// <summary>
        /// Returns state that matches specified stateID from the cache.
        /// Can return null if the state cache have not been initialized yet.
        /// </summary>
        /// <param name="stateID">The stateID.</param>
        /// <returns>Cached state that matches specified stateID from the cache or null.</returns>
        public static State GetCachedState(int stateID)
        {
            Dictionary<int, State> workCaptures = GetCachedStates();
            if (workCaptures.ContainsKey(stateID))
            {
                return workCaptures[stateID];
            }

            return null;
        }

        /// <summary>
        /// Updates state in the cache and returns cached states
        /// </summary>
        /// <param name="id">The stateID</param>
        /// <returns></returns>
        public static Dictionary<int, State> UpdateState(int id)
        {
            // Fails with NullReferenceException if the state cache has not been loaded.
            Dictionary<int, State> cached = (Dictionary<int, State>)CacheController.GetFromCache(CacheItem.TicketState);

            string sql = @"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.color, htblticketstates.description, htblticketstates.sortorder, 
                                                htblticketstates.[default], htblticketstates.trackaswork, htblticketstates.replacementid, htblticketstates.statename
                                                FROM htblticketstates WHERE ticketstateid = @p1";

            DataTable dt = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@p1", id));
            // If the state is gone from the database, the cached entry stays unchanged.
            if (dt.Rows.Count > 0)
            {
                DataTable langRecords = GetStateLanguageTable(id);
                // Indexer assignment covers both new and existing ids.
                cached[id] = CreateState(dt.Rows[0], langRecords);
            }

            return cached;
        }

        /// <summary>
        /// Deletes state from the cache and returns cached states
        /// </summary>
        /// <param name="id">The stateID</param>
        /// <returns></returns>
        public static Dictionary<int, State> DeleteState(int id)
        {
            // Changes the shared dictionary in place and throws if the cache is not loaded.
            Dictionary<int, State> cached = (Dictionary<int, State>)CacheController.GetFromCache(CacheItem.TicketState);

            if (cached.ContainsKey(id))
                cached.Remove(id);

            return cached;
        }
    }
}
