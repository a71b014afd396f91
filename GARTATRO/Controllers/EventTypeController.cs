/*
 * Loads event types with their per-language names from htblscheduletypes and
 * htblscheduletypesLang, and reads or edits the dictionary CacheController holds under
 * CacheItem.EventType. GetEventTypesFromDB runs one language query per type row and parses each
 * into an EventType. The other public methods work on the cached dictionary, directly, as cloned
 * copies, or by replacing or removing one entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    public class EventTypeController
    {
        /// <summary>
        /// Rows come sorted by name, which decides the order in which GetEventTypesFromDB adds
        /// them.
        /// </summary>
        internal static DataTable GetEventTypes()
        {
            string queryBuilder = @"SELECT htblscheduletypes.typeid, htblscheduletypes.color, htblscheduletypes.agentavailable, htblscheduletypes.[default], htblscheduletypes.name
                                            FROM htblscheduletypes 
                                            ORDER BY name";

            DataTable dt = DB.ExecuteDataset(queryBuilder, true);
            return dt;
        }

        internal static DataTable GetEventTypesLang(int id)
        {
            string queryBuilder = @"SELECT [language] , name
                                FROM htblscheduletypesLang
                                WHERE  typeid = @id
                                ORDER BY [language]";

            return DB.ExecuteDataset(queryBuilder, true, DB.NewDBParameter("@id", id));
        }


        /// <summary>
        /// Collects the per-language names, skipping null or whitespace names; a language appearing
        /// twice in draLang makes Dictionary.Add throw.
        /// </summary>
        internal static EventType ParseFromDataTableRow(DataRow dr, DataTable draLang)
        {
            var namedict = new Dictionary<Language, string>();

            foreach (DataRow drLang in draLang.Rows)
            {
                if (drLang["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)drLang["name"]))
                {
                    namedict.Add((Language)drLang["language"], (string)drLang["name"]);
                }
            }

            EventType item = new EventType(
                Utils.FixDbNull<int>(dr["typeid"]),
                Utils.FixDbNull<string>(dr["name"]),
                Utils.FixDbNull<bool>(dr["agentavailable"]),
                Utils.FixDbNull<bool>(dr["default"]),
                Utils.FixDbNull<string>(dr["color"]),
                namedict
            );
            return item;
        }


        /// <summary>
        /// Only the first row for each type id is kept; later duplicates are skipped.
        /// </summary>
        internal static Dictionary<int, EventType> GetEventTypesFromDB()
        {
            var dt = GetEventTypes();

            var d = new Dictionary<int, EventType>();

            foreach (DataRow dr in dt.Rows)
            {
                DataTable langdt = GetEventTypesLang((int)dr["typeid"]);
                EventType item = ParseFromDataTableRow(dr, langdt);

                if (!d.ContainsKey(item.EventTypeID))
                {
                    d.Add(item.EventTypeID, item);
                }
            }

            return d;
        }

        /// <summary>
        /// Each type is cloned under the Eventtypes_lock object, so callers can change the result
        /// without touching the cache. With nothing cached the result is empty.
        /// </summary>
        public static Dictionary<int, EventType> GetClonedCachedEventTypes()
        {
            var eventtypes = (Dictionary<int, EventType>)CacheController.GetFromCache(CacheItem.EventType);
            var ret = new Dictionary<int, EventType>();
            if (eventtypes != null)
            {
                lock (CacheController.GetFromCache(CacheItem.Eventtypes_lock))
                {
                    foreach (EventType et in eventtypes.Values)
                    {
                        ret.Add(et.EventTypeID, et.Clone());
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the cached dictionary itself, not a copy; when nothing is cached a new empty
        /// dictionary is returned but not stored.
        /// </summary>
        public static Dictionary<int, EventType> GetCachedEventTypes()
        {
            var eventTypes = (Dictionary<int, EventType>)CacheController.GetFromCache(CacheItem.EventType) ?? new Dictionary<int, EventType>();
            return eventTypes;
        }

        public static EventType GetCachedEventType(int eventTypeID)
        {
            var eventtypes = GetCachedEventTypes();
            if (eventtypes.ContainsKey(eventTypeID))
            {
                return eventtypes[eventTypeID];
            }
            return null;
        }

        /// <summary>
        /// Re-reads one type and its names and replaces its entry in the cached dictionary in
        /// place. If the row no longer exists, the entry is left as it was. Returns the same cached
        /// dictionary.
        /// </summary>
        public static Dictionary<int, EventType> UpdateEventType(int id)
        {
            var eventTypes = (Dictionary<int, EventType>)CacheController.GetFromCache(CacheItem.EventType);

            string queryBuilder = @"SELECT htblscheduletypes.typeid, htblscheduletypes.color, htblscheduletypes.agentavailable, htblscheduletypes.[default], htblscheduletypes.name
                                            FROM htblscheduletypes WHERE htblscheduletypes.typeid = @p1";
            var dt = DB.ExecuteDataset(queryBuilder, true, DB.NewDBParameter("@p1", id));
            if (dt.Rows.Count > 0)
            {
                var t = GetEventTypesLang(id);
                eventTypes[id] = ParseFromDataTableRow(dt.Rows[0], t);
            }

            return eventTypes;
        }

        /// <summary>
        /// Removes the type from the cached dictionary only; the database is not touched.
        /// </summary>
        public static Dictionary<int, EventType> DeleteEventType(int id)
        {
            var eventTypes = (Dictionary<int, EventType>)CacheController.GetFromCache(CacheItem.EventType);

            if (eventTypes.ContainsKey(id))
            {
                eventTypes.Remove(id);
            }


            return eventTypes;
        }
    }
}
