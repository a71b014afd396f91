using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GARTATRO;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads ticket types with their translated names and custom fields, and keeps the cached
    /// dictionary of them current one type at a time.
    /// </summary>
    public class TicketTypeController
    {
        #region Queries
        internal static DataTable GetAllDataRows()
        {
            // A type with no team link gets 'false' as enabled, and a replacement that points back
            // at the type itself reads as NULL. DISTINCT folds the rows the team join repeats, but
            // it only does so when those values agree.
            DataTable dt = DB.ExecuteDataset(@"SELECT DISTINCT htbltickettypes.tickettypeid, htbltickettypes.icon, htbltickettypes.agentid, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,
                                CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, htbltickettypes.typename,
                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers
                                FROM htbltickettypes 
                                LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid
                                ORDER BY typename", true);

            return dt;
        }
        
        internal static DataTable GetAllDataRows(int id)
        {
            // This is the same projection as the full list, limited to one type. A type linked to
            // several teams can still give more than one row, and callers use only the first.
            DataTable dt = DB.ExecuteDataset(@"SELECT DISTINCT htbltickettypes.tickettypeid, htbltickettypes.icon, htbltickettypes.agentid, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,
                                CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, htbltickettypes.typename,
                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers
                                FROM htbltickettypes 
                                LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid
                                WHERE htbltickettypes.tickettypeid = @id
                                ORDER BY typename", true, DB.NewDBParameter("@id", id));

            return dt;
        }

        internal static DataTable GetAllTicketTypeLang(int id)
        {
            DataTable dtLang = DB.ExecuteDataset(@"SELECT [language] , typename
                                FROM htbltickettypesLang
                                WHERE  tickettypeid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", id));
            return dtLang;
        }

        /// <summary>
        /// Translations with a NULL or blank name are left out, so a language missing from the
        /// dictionary means there is no usable translation for it. Two rows with the same language
        /// would make Add throw.
        /// </summary>
        internal static TicketType GetTicketType(DataRow rowData, Dictionary<int, HDCustomField> customFields, DataTable dtLang)
        {
            Dictionary<Language, string> typeName = new Dictionary<Language, string>();
            // Color is always black here, because the query does not select it.
            string color = "#000000";

            foreach (DataRow drLang in dtLang.Rows)
            {
                if (drLang["typename"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)drLang["typename"]))
                {
                    typeName.Add((Language)drLang["language"], (string)drLang["typename"]);
                }
            }

            int ID = Utils.FixDbNull<int>(rowData["tickettypeid"]);
            TicketType type = new TicketType(
                ID, 
                Utils.FixDbNull<string>(rowData["typename"]),
                Utils.FixDbNull<string>(color),
                Utils.FixDbNull<string>(rowData["icon"]),
                Utils.FixDbNull<int>(rowData["agentid"]),
                Utils.FixDbNull<int>(rowData["replacementid"]),
                Utils.FixDbNull<Boolean>(rowData["enabled"]),
                Utils.FixDbNull<Boolean>(rowData["ignoredefaultstate"]),
                customFields,
                Utils.FixDbNull<int>(rowData["initialdescription"]),
                Utils.FixDbNull<int>(rowData["extraticketoptions"]),
                Utils.FixDbNull<Boolean>(rowData["timeworked"]),
                Utils.FixDbNull<Boolean>(rowData["initialpriority"]),
                Utils.FixDbNull<Boolean>(rowData["addccusers"]),
                typeName
                );

            return type;
        }

        internal static Dictionary<int, TicketType> GetTicketTypes()
        {
            DataTable dt = GetAllDataRows();
            
            Dictionary<int, TicketType> types = new Dictionary<int, TicketType>();

            foreach (DataRow dr in dt.Rows)
            {
                // Each type costs two more queries, one for its custom fields and one for its
                // translations, so loading N types runs 2N+1 queries.
                Dictionary<int, HDCustomField> fields = HDCustomFieldController.LoadAllHDCustomFieldsFromDataBase((int)dr["tickettypeid"]);
                DataTable dtLang = GetAllTicketTypeLang((int)dr["tickettypeid"]);
                TicketType type = GetTicketType(dr, fields, dtLang);

                // The check keeps the first row for each id. Later rows that differ only in the
                // computed enabled value are dropped.
                if (!types.ContainsKey(type.TicketTypeID))
                {
                    types.Add(type.TicketTypeID, type);
                }
            }
            return types;
        }

        internal static TicketType GetTicketType(int civTypeID)
        {
            DataTable dt = GetAllDataRows(civTypeID);

            TicketType type = null;
            // An unknown id returns null rather than throwing.
            if (dt.Rows.Count > 0)
            {
                Dictionary<int, HDCustomField> fields = HDCustomFieldController.LoadAllHDCustomFieldsFromDataBase(civTypeID);
                DataTable dtLang = GetAllTicketTypeLang(civTypeID);
                type = GetTicketType(dt.Rows[0], fields, dtLang);
            }
            return type;
        }
        #endregion

        #region Cache
        /// <summary>
        /// Get a tickettype object from the cache. If there are any pending changes in the database this method will return the old data until the cache has been refreshed.
        /// Changes made to an object will not be saved automaticly, a save/commit operation must be issued.
        /// Because the cache is automaticly updated you must make sure you clone (Complete deep copy) the object else you can change the object without knowledge of the application.
        /// </summary>
        /// <returns>A dictionary, key is tickettype id, value is a tickettype object.</returns>
        public static Dictionary<int, TicketType> GetClonedCachedTicketTypes()
        {
            // The dictionary read here is the shared cached instance. Only the values are cloned,
            // and that happens under the cache's lock object, so callers get copies they may
            // change.
            Dictionary<int, TicketType> ticketTypes = ((Dictionary<int, TicketType>)CacheController.GetFromCache(CacheItem.TicketType));
            var retDict = new Dictionary<int, TicketType>();

            if (ticketTypes != null)
            {
                lock (CacheController.GetFromCache(CacheItem.TicketTypes_lock))
                {
                    foreach (TicketType ticketType in ticketTypes.Values)
                    {
                        retDict.Add(ticketType.TicketTypeID, ticketType.Clone());
                    }
                }
            }
            return retDict;
        }

        /// <summary>
        /// Get a tickettype object from the cache. If there are any pending changes in the database this method will return the old data until the cache has been refreshed.
        /// Changes made to an object will not be saved automaticly, a save/commit operation must be issued.
        /// Because the cache is automaticly updated you must make sure you clone (Complete deep copy) the object else you can change the object without knowledge of the application.
        /// </summary>
        /// <returns>A dictionary, key is tickettype id, value is a tickettype object.</returns>
        public static Dictionary<int, TicketType> GetCachedTicketTypes()
        {
            // The shared cached dictionary and its objects are returned without cloning. Changes
            // to them alter the cache for every caller. A missing cache entry yields a new empty
            // dictionary.
            Dictionary<int, TicketType> retDict = ((Dictionary<int, TicketType>)CacheController.GetFromCache(CacheItem.TicketType)) ?? new Dictionary<int, TicketType>();
            return retDict;
        }

        /// <summary>
        /// Get a tickettype object from the cache. If there are any pending changes in the database this method will return the old data until the cache has been refreshed.
        /// Changes made to an object will not be saved automaticly, a save/commit operation must be issued.
        /// Because the cache is automaticly updated you must make sure you clone (Complete deep copy) the object else you can change the object without knowledge of the application.
        /// </summary>
        /// <returns>A tickettype object.</returns>
        public static TicketType GetCachedTicketType(int typeID)
        {           
            // The object returned is the cached instance itself, not a clone.
            Dictionary<int, TicketType> ticketTypes = GetCachedTicketTypes();

            if (ticketTypes.ContainsKey(typeID))
            {
                return ticketTypes[typeID];
            }

            return null;
        }

        /// <summary>
        /// Update Tickettype
        /// </summary>
        public static Dictionary<int, TicketType> UpdateTicketType(int id)
        {
            // The shared cached dictionary is changed in place. If the cache entry is missing,
            // ticketTypes is null and the indexer below throws.
            Dictionary<int, TicketType> ticketTypes = ((Dictionary<int, TicketType>)CacheController.GetFromCache(CacheItem.TicketType));

            // This query has no ORDER BY, so with several team rows it is undefined which row
            // becomes Rows[0].
            DataTable dt = DB.ExecuteDataset(@"SELECT DISTINCT htbltickettypes.tickettypeid, htbltickettypes.icon, htbltickettypes.agentid, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,
                                                CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, htbltickettypes.typename,
                                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers
                                                FROM htbltickettypes LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid
                                                WHERE htbltickettypes.tickettypeid = @p1", true, DB.NewDBParameter("@p1", id));

            // When the type is no longer in the database, the cache entry is left as it was rather
            // than removed.
            if (dt.Rows.Count > 0)
            {
                Dictionary<int, HDCustomField> fields = HDCustomFieldController.LoadAllHDCustomFieldsFromDataBase(id);
                DataTable dtLang = GetAllTicketTypeLang(id);
                ticketTypes[id] = GetTicketType(dt.Rows[0], fields, dtLang);
            }

            return ticketTypes;
        }

        /// <summary>
        /// Delete Tickettype from cache.
        /// </summary>
        public static Dictionary<int, TicketType> DeleteTicketType(int id)
        {
            Dictionary<int, TicketType> ticketTypes = ((Dictionary<int, TicketType>)CacheController.GetFromCache(CacheItem.TicketType));
            // This removes the entry from the shared cached dictionary. It throws if the cache
            // entry is missing.
            if (ticketTypes.ContainsKey(id)) ticketTypes.Remove(id);
            return ticketTypes;
        }


        /// <summary>
        /// The name, color and icon are encoded on the object that was passed in, so pass a clone
        /// to keep cached data unencoded. Custom fields are cloned before they are encoded, so
        /// those in the original dictionary stay unencoded. Calling this twice encodes the values
        /// twice.
        /// </summary>
        public static TicketType EncodeTicketType(TicketType type)
        {
            type.Color = HttpUtility.HtmlEncode(type.Color);
            type.Icon = HttpUtility.HtmlEncode(type.Icon);
            type.Name = HttpUtility.HtmlEncode(type.Name);

            Dictionary<int, HDCustomField> customFields = new Dictionary<int, HDCustomField>();
            foreach (KeyValuePair<int, HDCustomField> customField in type.CustomFields)
            {
                HDCustomField encodedField = customField.Value.Clone();
                customFields[customField.Key] = HDCustomFieldController.EncodeCustomField(encodedField);
            }
            type.CustomFields = customFields;

            Dictionary<Language, string> newTransDict = new Dictionary<Language, string>();
            foreach (KeyValuePair<Language, string> translation in type.NameTranslations)
            {
                newTransDict[translation.Key] = HttpUtility.HtmlEncode(translation.Value);
            }
            type.NameTranslations = newTransDict;

            return type;
        }

        #endregion
    }
}
