/*
 * Reads help desk custom field definitions from SQL tables, turns them into HDCustomField objects,
 * keeps them in shared caches and writes their HTML input rows into the current HTTP response. The
 * Load* methods and GetCustomFieldTranslationsFromDb return raw DataTables. CustomFieldsToDict and
 * LoadAllHDCustomFieldsFromDataBase then fetch each row's values and per-language texts and pass
 * all of it to CreateCustomFieldFromRow. Cached reads go through CacheController and lock on lock
 * objects that are themselves cache entries, and the Cloned variants copy fields so callers can
 * change their copies. RenderCustomField writes one field row, then calls itself for the fields
 * linked to the chosen option, raising a shared row counter by reference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Models;
using Newtonsoft.Json;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// All members are static and the class has no fields, so all shared state lives in
    /// CacheController entries and the database.
    /// </summary>
    public class HDCustomFieldController
    {
        /// <summary>
        /// Builds one field from a row whose table may hold only some of the optional columns. Each
        /// optional column missing from the table is replaced by a default (empty string, false, 0
        /// or (byte)0) before going through Utils.FixDbNull. This lets the narrow SELECT of
        /// LoadCustomfields and the wider type and link queries share this method. Values and
        /// translations come in ready-made from the caller.
        /// </summary>
        internal static HDCustomField CreateCustomFieldFromRow(DataRow row, Dictionary<int, CustomFieldValue> values, DataTable translations, int typeID)
        {
            // fieldid is the only column read without a Columns.Contains check, so every table
            // passed in must include it.
            var fieldID = Utils.FixDbNull<int>(row["fieldid"]);

            // Both dictionaries map a language to its text, and one translation row can fill
            // either one, both or neither.
            var name = new Dictionary<Language, string>();
            var labelText = new Dictionary<Language, string>();
            foreach (DataRow rowT in translations.Rows)
            {
                // Null or whitespace texts are skipped, so a language absent from a dictionary
                // means it has no translation. Add throws ArgumentException if two rows for the
                // same language both carry non-blank text, so the translation table is expected to
                // hold one row per language and field.
                if (rowT["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string) rowT["name"]))
                    name.Add((Language) rowT["language"], (string) rowT["name"]);
                if (rowT["labeltext"] != DBNull.Value && !string.IsNullOrWhiteSpace((string) rowT["labeltext"]))
                    labelText.Add((Language) rowT["language"], (string) rowT["labeltext"]);
            }

            // The argument order must match the HDCustomField constructor. For example, a row from
            // LoadCustomfields has no orderindex, linked or parentfieldid column, so the field
            // gets order 0, linked false and parent 0. A row from the value-link query carries all
            // of them.
            var field = new HDCustomField(fieldID, Utils.FixDbNull<string>(row["name"]),
                Utils.FixDbNull<CustomFieldType>(row["type"]), Utils.FixDbNull<string>(row.Table.Columns.Contains("labeltext") ? row["labeltext"] : ""),
                Utils.FixDbNull<bool>(row.Table.Columns.Contains("editable") ? row["editable"] : false),
                Utils.FixDbNull<bool>(row.Table.Columns.Contains("showinoverview") ? row["showinoverview"] : false),
                Utils.FixDbNull<string>(row.Table.Columns.Contains("data") ? row["data"] : ""),
                Utils.FixDbNull<int>(row.Table.Columns.Contains("tickettypecustomfieldid") ? row["tickettypecustomfieldid"] : 0),
                Utils.FixDbNull<byte>(row.Table.Columns.Contains("orderindex") ? row["orderindex"] : (byte)0),
                Utils.FixDbNull<bool>(row.Table.Columns.Contains("linked") ? row["linked"] : false),
                Utils.FixDbNull<bool>(row.Table.Columns.Contains("requiredOnCreation") ? row["requiredOnCreation"] : false),
                Utils.FixDbNull<bool>(row.Table.Columns.Contains("requiredOnClosing") ? row["requiredOnClosing"] : false),
                Utils.FixDbNull<bool>(row.Table.Columns.Contains("agentonly") ? row["agentonly"] : false),
                Utils.FixDbNull<int>(row.Table.Columns.Contains("parentfieldid") ? row["parentfieldid"] : 0),
                values,
                name, labelText);
            return field;
        }

        /// <summary>
        /// Turns a table of field rows into a dictionary keyed by field id. For every row it
        /// queries the field's values and its translations, so each row costs two extra lookups.
        /// typeID and updateCache are passed unchanged to the value loader, and independant chooses
        /// which loader runs.
        /// </summary>
        internal static Dictionary<int, HDCustomField> CustomFieldsToDict(DataTable fields, int typeID, bool updateCache,
            bool independant)
        {
            var dict = new Dictionary<int, HDCustomField>();
            foreach (DataRow rowF in fields.Rows)
            {
                int iResult;
                // fieldid goes through ToString and TryParse, so a DBNull (whose ToString is
                // empty) is skipped silently. This covers the LEFT JOIN in LoadTicketCustomFields,
                // which can return a type field without a matching htblcustomfields row.
                if (int.TryParse(rowF["fieldid"].ToString(), out iResult))
                {
                    Dictionary<int, CustomFieldValue> val;

                    // The independant loader is used only for fields stored on a ticket outside
                    // its ticket type, as GetIndependantCustomFields asks for.
                    if (!independant)
                        val = CustomFieldValueController.GetValuesFromDb(iResult, typeID, updateCache);
                    else
                        val = CustomFieldValueController.GetIndepedantCustomFieldValuesFromDb(iResult, typeID, updateCache);

                    // One translation query per field; this is the same per-row cost paid by
                    // LoadAllHDCustomFieldsFromDataBase and UpdateCustomFieldRow.
                    var translationsDt = GetCustomFieldTranslationsFromDb(iResult);
                    var field = CreateCustomFieldFromRow(rowF, val, translationsDt, typeID);

                    // When two rows give the same id, the first one wins. In the type queries that
                    // is the row with the lowest orderindex, because they sort by it.
                    if (!dict.ContainsKey(field.HDCustomFieldID))
                        dict.Add(field.HDCustomFieldID, field);
                }
            }
            return dict;
        }

        /// <summary>
        /// Every defined custom field, whether bound to a ticket type or not, built with type id 0
        /// and updateCache true.
        /// </summary>
        internal static Dictionary<int, HDCustomField> GetAllCustomFieldsFromDb()
        {
            var rows = LoadCustomfields();
            return CustomFieldsToDict(rows, 0, true, false);
        }

        /// <summary>
        /// Fields bound to one ticket type that the current user may see, in the type's order. The
        /// value loader gets type id 0 and updateCache true here, not the type's id.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetTypeCustomFields(int typeID)
        {
            var rows = LoadTypeCustomFields(typeID);
            return CustomFieldsToDict(rows, 0, true, false);
        }

        /// <summary>
        /// Same field list as the type query, but each row also carries the ticket's stored data
        /// from the LEFT JOIN. Values are loaded with updateCache false.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetTicketCustomFields(int ticketID, int typeID)
        {
            var rows = LoadTicketCustomFields(ticketID, typeID);
            return CustomFieldsToDict(rows, 0, false, false);
        }

        /// <summary>
        /// Fields that hold data on the ticket while not being part of its ticket type, built with
        /// the independant value loader and updateCache false.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetIndependantCustomFields(int ticketID, int typeID)
        { 
            var rows = LoadIndepedantCustomFields(ticketID, typeID);
            return CustomFieldsToDict(rows, 0, false, true);
        }

        /// <summary>
        /// Fields linked to one option (value id) of a parent field within a type, read through
        /// htblcustomfieldvaluelinks. This is the only database path here that passes the real
        /// typeID on to the value loader.
        /// </summary>
        internal static Dictionary<int, HDCustomField> GetLinkedCustomFields(int id, int parentID, int typeID)
        {
            var rows = LoadTypeCustomFields(id, parentID, typeID);
            return CustomFieldsToDict(rows, typeID, true, false);
        }

        /// <summary>
        /// Gives the same kind of result as GetLinkedCustomFields but walks the cached ticket types
        /// instead of querying. Each indexer throws KeyNotFoundException if the type, the parent
        /// field or the option id is missing. The returned dictionary is new, but its HDCustomField
        /// objects are the ones held by the types that GetClonedCachedTicketTypes returned.
        /// </summary>
        internal static Dictionary<int, HDCustomField> LoadLinkedCustomFields(int id, int parentID, int typeID)
        {
            // The lock object is fetched from the cache on every call. All code that locks on the
            // HDCustomfields_lock entry is serialised against this block.
            lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
            {
                var type = TicketTypeController.GetClonedCachedTicketTypes()[typeID];
                var field = type.CustomFields[parentID];
                var valueField = field.Values[id];
                var linkedFields = valueField.LinkedFields;
                return new Dictionary<int, HDCustomField>(linkedFields);
            }
        }

        /// <summary>
        /// Returns a dictionary of Clone copies of every cached field, so callers can change them
        /// without touching the cache. It returns an empty dictionary when the cache holds no field
        /// entry. The lock covers only the copying loop.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetClonedCachedCustomFields()
        {
            // The direct cast throws InvalidCastException if the entry holds another type. A
            // missing entry becomes null and leads to the empty result.
            var cachedCustomfields = (Dictionary<int, HDCustomField>) CacheController.GetFromCache(CacheItem.HDCustomField);
            var cloned = new Dictionary<int, HDCustomField>();

            if (cachedCustomfields != null)
                lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
                {
                    foreach (var customField in cachedCustomfields.Values)
                        cloned.Add(customField.HDCustomFieldID, customField.Clone());
                }

            return cloned;
        }

        /// <summary>
        /// Returns the cached dictionary itself without a lock or copy, so changes made through it
        /// change the cache. With no cache entry it returns a new empty dictionary that is not
        /// stored.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetCachedCustomFields()
        {
            var cached = (Dictionary<int, HDCustomField>)CacheController.GetFromCache(CacheItem.HDCustomField)
                     ?? new Dictionary<int, HDCustomField>();

            return cached;
        }

        /// <summary>
        /// Returns the cached instance itself, not a clone, or null for an unknown id.
        /// </summary>
        public static HDCustomField GetCachedCustomField(int customFieldID)
        {
            var cachedCustomfields = GetCachedCustomFields();
            if (cachedCustomfields.ContainsKey(customFieldID))
                return cachedCustomfields[customFieldID];
            else return null;
        }
        

        /// <summary>
        /// Picks the requested ids out of one ticket type's fields and clones each. Ids the type
        /// doesn't contain are skipped, and an id listed twice is added once. types[typeID] throws
        /// KeyNotFoundException for an unknown type. This overload locks TicketTypes_lock, while
        /// the other overload locks HDCustomfields_lock.
        /// </summary>
        internal static Dictionary<int, HDCustomField> GetCachedTypeCustomFields(List<int> ids, int typeID)
        {
            Dictionary<int, TicketType> types;
            Dictionary<int, HDCustomField> customfields = new Dictionary<int, HDCustomField>();

            lock (CacheController.GetFromCache(CacheItem.TicketTypes_lock))
            {
                // The types are fetched inside the lock, and each chosen field is cloned again
                // before it is returned.
                types = TicketTypeController.GetClonedCachedTicketTypes();

                foreach (var id in ids)
                {
                    if (types[typeID].CustomFields.ContainsKey(id))
                    {
                        var customField = types[typeID].CustomFields[id];
                        if (!customfields.ContainsKey(id))
                            customfields.Add(id, customField.Clone());
                    }
                }
            }

            return customfields;
        }

        /// <summary>
        /// Copies a type's field dictionary into a new one. The field objects themselves are shared
        /// with the types returned by GetClonedCachedTicketTypes, not cloned. An unknown typeID
        /// throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, HDCustomField> GetCachedTypeCustomFields(int typeID)
        {
            lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
            {
                var types = TicketTypeController.GetClonedCachedTicketTypes();
                var fields = types[typeID].CustomFields;
                var cached = new Dictionary<int, HDCustomField>(fields);
                return cached;
            }
        }

        /// <summary>
        /// One row per defined field with only fieldid, type, editable, showinoverview, name and
        /// labeltext, sorted by name. CreateCustomFieldFromRow fills every type-specific property
        /// with its default.
        /// </summary>
        internal static DataTable LoadCustomfields()
        {
            // The embedded \r\n and leading spaces are only whitespace to SQL and don't change the
            // query.
            DataTable table = DB.ExecuteDataset("SELECT htblcustomfields.fieldid, htblcustomfields.type, htblcustomfields.editable, showinoverview, htblcustomfields.name, htblcustomfields.labeltext\r\n" +
                                                "                                                FROM htblcustomfields \r\n" +
                                                "                                                ORDER BY name", true);
            return table;
        }

        /// <summary>
        /// Returns language, name and labeltext rows for one field, sorted by language, which is
        /// the shape CreateCustomFieldFromRow reads.
        /// </summary>
        internal static DataTable GetCustomFieldTranslationsFromDb(int id)
        {
            const string sqlP = @"SELECT [language] , name, labeltext
                                FROM htblcustomfieldsLang
                                WHERE  fieldid = @id
                                ORDER BY [language]";
            return DB.ExecuteDataset(sqlP, true, DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Every htblcustomfields column plus linkcount, the number of ticket types each field is
        /// bound to. Because of the LEFT JOIN and COUNT(tickettypeid), which skips nulls, an
        /// unbound field gets 0 rather than dropping out. A field bound to three types gets 3.
        /// </summary>
        internal static DataTable LoadCustomfieldsCount()
        {
            return DB.ExecuteDataset(@"SELECT *,linkCount.linkcount  FROM htblcustomfields 
                                                JOIN  (SELECT count(tickettypeid) as linkcount,htblcustomfields.fieldid FROM htblcustomfields 
                                                LEFT JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid
                                                Group by htblcustomfields.fieldid) as linkCount on linkCount.fieldid = htblcustomfields.fieldid
                                                ORDER BY name", true);
        }

        /// <summary>
        /// Reads the type's field list for one ticket, together with that ticket's stored data when
        /// a row exists. The agent flag comes from the current user, so two callers can get
        /// different rows for the same ticket.
        /// </summary>
        internal static DataTable LoadTicketCustomFields(int ticketID, int typeID)
        {
            // The ticket join is a LEFT JOIN with the ticket id in its ON clause, so type fields
            // without stored data still appear with null data. Rows with agentonly = 1 pass only
            // when @isAgent is true; for a non-agent the parameter is false and only agentonly = 0
            // rows remain.
            const string sql =
                @"SELECT DISTINCT htblcustomfields.fieldid, type, htbltickettypecustomfield.tickettypecustomfieldid, data, name, labeltext, orderindex, linked, agentOnly
					FROM htbltickettypecustomfield 
                    left JOIN htblticketcustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblticketcustomfield.tickettypefieldid AND htblticketcustomfield.ticketid = @ticketid
                    left JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                    WHERE (htbltickettypecustomfield.agentonly = 0 OR htbltickettypecustomfield.agentonly = @isAgent)
                    AND htbltickettypecustomfield.tickettypeid = @typeid
                    ORDER BY htbltickettypecustomfield.orderindex ASC";

            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@ticketid", ticketID),
                DB.NewDBParameter("@isAgent", User.Current().IsAgent()), DB.NewDBParameter("@typeid", typeID));
        }

        /// <summary>
        /// Type fields visible to the current user, including the required flags and linked, which
        /// CreateCustomFieldFromRow picks up when the columns are present.
        /// </summary>
        internal static DataTable LoadTypeCustomFields(int typeID)
        {
            // The LEFT JOIN to htblcustomfieldvaluelinks can repeat a field row once per link.
            // None of its columns are selected, so DISTINCT collapses those repeats back to one
            // row per field.
            const string sql =
                @"SELECT DISTINCT htblcustomfields.fieldid, type, htbltickettypecustomfield.tickettypecustomfieldid, name, labeltext, orderindex, requiredonclosing, requiredoncreation, linked
                    FROM htbltickettypecustomfield 
                    JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                    LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                    WHERE (htbltickettypecustomfield.agentonly = 0 OR htbltickettypecustomfield.agentonly = @isAgent)
                    AND htbltickettypecustomfield.tickettypeid = @typeid
                    ORDER BY htbltickettypecustomfield.orderindex ASC";

            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@typeid", typeID),
                DB.NewDBParameter("@isAgent", User.Current().IsAgent()));
        }

        /// <summary>
        /// Fields stored on the ticket that its ticket type doesn't define. The results are sorted
        /// by field name because they carry no type order.
        /// </summary>
        internal static DataTable LoadIndepedantCustomFields(int ticketID, int typeID)
        {
            // A ticket row passes when its tickettypefieldid is null or not among the type's field
            // links, and its fieldid is not bound to the type at all. Both conditions are needed:
            // the second drops fields the type defines even when the stored row has no
            // tickettypefieldid.
            const string sql =
                @"SELECT DISTINCT htblcustomfields.fieldid, type, data, name, labeltext 
                                    FROM htblticketcustomfield                                     
                                    JOIN htblcustomfields ON htblcustomfields.fieldid = htblticketcustomfield.fieldid 
                                    WHERE (
	                                    htblticketcustomfield.tickettypefieldid IS NULL OR htblticketcustomfield.tickettypefieldid NOT IN (
		                                    SELECT tickettypecustomfieldid FROM htblticketcustomfield
		                                    JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblticketcustomfield.tickettypefieldid
		                                    LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.fieldid
		                                    WHERE htbltickettypecustomfield.tickettypeid = @typeid)
	                                    ) AND htblticketcustomfield.fieldid NOT IN (SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypeid = @typeid)
	                                    AND htblticketcustomfield.ticketid = @ticketid
                                    ORDER BY htblcustomfields.name";

            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@ticketid", ticketID), DB.NewDBParameter("@typeid", typeID));
        }

        /// <summary>
        /// Three-int overload: the fields linked inside a type to one option of a parent field.
        /// SELECT * returns all columns of the three joined tables, so the row carries
        /// parentfieldid, linked, orderindex and the required flags for CreateCustomFieldFromRow.
        /// </summary>
        internal static DataTable LoadTypeCustomFields(int fieldValueID, int parentFieldID, int typeID)
        {
            const string sql = @"SELECT * FROM htbltickettypecustomfield 
						   JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
						   JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
						   WHERE htbltickettypecustomfield.tickettypeid = @typeid AND  htblcustomfieldvaluelinks.parentfieldid = @parentid AND htblcustomfieldvaluelinks.fieldvalueid=@valueid
                           ORDER BY orderindex";
            return DB.ExecuteDataset(sql, true, DB.NewDBParameter("@typeid", typeID), DB.NewDBParameter("@parentid", parentFieldID), DB.NewDBParameter("@valueid", fieldValueID));
        }

        /// <summary>
        /// All rows of tsysCustomFieldTypes, sorted by typename.
        /// </summary>
        public static DataTable LoadCustomFieldTypes()
        {
            return DB.ExecuteDataset("SELECT * FROM tsysCustomFieldTypes ORDER BY typename ASC", true);
        }

        /// <summary>
        /// Builds the type's top-level fields straight from the database in orderindex order, keyed
        /// by fieldid. linked = 0 leaves out fields that appear only under a parent option. Unlike
        /// CustomFieldsToDict, it casts fieldid directly and uses Add, so a null fieldid throws
        /// InvalidCastException and a field bound twice to the type throws ArgumentException.
        /// </summary>
        internal static Dictionary<int, HDCustomField> LoadAllHDCustomFieldsFromDataBase(int typeID)
        {
            const string sql = @"SELECT * FROM htblcustomfields
                        JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
	                    WHERE tickettypeid = @typeid AND linked = 0 
                        ORDER BY orderindex";
            // No agent filter is applied here, so agent-only fields are included whoever calls.
            var rowsF = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@typeid", typeID));

            var UpdatedCustomFields = new Dictionary<int, HDCustomField>();

            foreach (DataRow rowF in rowsF.Rows)
            {
                var val = CustomFieldValueController.GetValuesFromDb((int)rowF["fieldid"], typeID, true);
                var translationsDt = GetCustomFieldTranslationsFromDb((int)rowF["fieldid"]);
                UpdatedCustomFields.Add((int)rowF["fieldid"], CreateCustomFieldFromRow(rowF, val, translationsDt, typeID));
            }
            return UpdatedCustomFields;
        }

        /// <summary>
        /// Reloads one field from the database and puts it into the cached field dictionary under
        /// its id. If the query finds no row, the cache is left as it was, including any entry
        /// already held for that id. The queries run before the lock, so the lock covers only the
        /// dictionary write.
        /// </summary>
        internal static void UpdateCustomFieldRow(int fieldID)
        {
            // The dictionary reference is read once at the start. The indexer assignment below
            // adds a new entry or replaces an existing one.
            var cachedCustomFields = (Dictionary<int, HDCustomField>)CacheController.GetFromCache(CacheItem.HDCustomField);

            const string sql = @"SELECT htblcustomfields.fieldid, htblcustomfields.type, htblcustomfields.editable, showinoverview, htblcustomfields.name, htblcustomfields.labeltext
                                                FROM htblcustomfields
                                                WHERE htblcustomfields.fieldid = @fielid 
                                                ORDER BY name";

            var table = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@fielid", fieldID));
            if (table.Rows.Count != 0)
            {
                // Values come from LoadCustomFieldValuesFromDb by field id alone, not from the
                // type-based loaders used by CustomFieldsToDict.
                var val = CustomFieldValueController.LoadCustomFieldValuesFromDb(fieldID);
                var translationsDt = GetCustomFieldTranslationsFromDb(fieldID);
                // Type id 0 and a table without type columns, so the cached field gets default
                // order, parent and required flags.
                var field = CreateCustomFieldFromRow(table.Rows[0], val, translationsDt, 0);
                lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
                    cachedCustomFields[fieldID] = field;
            }
        }

        /// <summary>
        /// Reports whether the cache holds a field id. It clones every cached field to answer, so
        /// the cost grows with the number of fields.
        /// </summary>
        public static bool ExistsInCache(int i)
        {
            bool result;
            // GetClonedCachedCustomFields locks the same object again. C# lock (Monitor) is
            // re-entrant on one thread, so the nested lock doesn't block.
            lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
            {
                var customfields = GetClonedCachedCustomFields();
                result = customfields.ContainsKey(i);
            }
            return result;
        }
        
        /// <summary>
        /// Rebuilds every field from the database, with values and translations for each, only to
        /// test one key.
        /// </summary>
        public static bool Exists(int i)
        {
            return CustomFieldsToDict(LoadCustomfields(), 0, true, false).ContainsKey(i);
        }

        /// <summary>
        /// HTML-encodes the field's own texts in place and returns the same instance. Translations
        /// and values are replaced by new dictionaries; each value is cloned before encoding, and
        /// linked fields are cloned and encoded by recursion. Calling it twice encodes twice,
        /// turning a&amp;b into a&amp;amp;b and then a&amp;amp;amp;b. Callers who need the original
        /// object unchanged must pass a clone.
        /// </summary>
        public static HDCustomField EncodeCustomField(HDCustomField field)
        {
            field.Name = HttpUtility.HtmlEncode(field.Name);
            field.Data = HttpUtility.HtmlEncode(field.Data);
            field.LabelText = HttpUtility.HtmlEncode(field.LabelText);

            // Filling a new dictionary avoids changing the one being enumerated.
            var translations = new Dictionary<Language, string>();
            foreach (var translation in field.LabelTextTranslations)
                translations[translation.Key] = HttpUtility.HtmlEncode(translation.Value);

            field.LabelTextTranslations = translations;

            var nameTranslations = new Dictionary<Language, string>();
            foreach (var translation in field.NameTranslations)
                nameTranslations[translation.Key] = HttpUtility.HtmlEncode(translation.Value);

            field.NameTranslations = nameTranslations;

            var newCustomFieldValues = new Dictionary<int, CustomFieldValue>();
            foreach (var customFieldValue in field.Values)
            {
                // Cloning first means the CustomFieldValue object the field held before keeps its
                // raw text. Only the copy gets the encoded Name and colours.
                newCustomFieldValues[customFieldValue.Key] = field.Values[customFieldValue.Key].Clone();
                    //copy the whole field with customfieldvalue id
                newCustomFieldValues[customFieldValue.Key].Name = HttpUtility.HtmlEncode(customFieldValue.Value.Name);
                newCustomFieldValues[customFieldValue.Key].Color1 =
                    HttpUtility.HtmlEncode(customFieldValue.Value.Color1);
                newCustomFieldValues[customFieldValue.Key].Color2 =
                    HttpUtility.HtmlEncode(customFieldValue.Value.Color2);

                // Recursion depth follows the nesting of links, since each linked field's values
                // can carry their own linked fields.
                var newValues = new Dictionary<int, HDCustomField>();
                foreach (var linked in customFieldValue.Value.LinkedFields)
                {
                    var newLinked = linked.Value.Clone();
                    newValues[linked.Key] = EncodeCustomField(newLinked);
                }
                newCustomFieldValues[customFieldValue.Key].LinkedFields = newValues;
            }

            field.Values = newCustomFieldValues;
            return field;
        }

        /// <summary>
        /// Disposes the ticket field-value MemoryCache under its lock. ClearCachedCustomFieldValues
        /// instead removes entries one by one and keeps the same instance.
        /// </summary>
        internal static void ClearCustomfieldCache()
        {
            lock (CacheController.GetFromCache(CacheItem.TicketCustomField_lock))
            {
                var cache = (System.Runtime.Caching.MemoryCache) CacheController.GetFromCache(CacheItem.TicketCustomField);
                cache.Dispose();
            }
        }

        /// <summary>
        /// Empties the cached custom field values of tickets (the TicketCustomField MemoryCache on
        /// this web server), so they are read again from the database.
        /// </summary>
        public static void ClearCachedCustomFieldValues()
        {
            lock (CacheController.GetFromCache(CacheItem.TicketCustomField_lock))
            {
                var cache = (System.Runtime.Caching.MemoryCache)CacheController.GetFromCache(CacheItem.TicketCustomField);
                // ToList takes a snapshot of the entries first, so Remove inside the loop doesn't
                // change the sequence being walked.
                foreach (var item in cache.ToList())
                    cache.Remove(item.Key);
            }
        }

        /// <summary>
        /// Removes the cached values of the tickets that hold the field. A ticket whose stored
        /// option no longer matches a value is cached with field id 0, so those go as well.
        /// </summary>
        public static void ClearCachedCustomFieldValues(int fieldID)
        {
            lock (CacheController.GetFromCache(CacheItem.TicketCustomField_lock))
            {
                var cache = (System.Runtime.Caching.MemoryCache)CacheController.GetFromCache(CacheItem.TicketCustomField);
                foreach (var item in cache.ToList())
                {
                    // Every cache entry must be a List<TicketCustomField>, or the cast throws
                    // InvalidCastException. For example, with fieldID 7, a list holding fields 5
                    // and 0 is removed because of the 0, while a list holding only 5 and 9 stays.
                    if (((List<TicketCustomField>)item.Value).Any(f => f.FieldId == fieldID || f.FieldId == 0))
                        cache.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// Writes one table row (label cell and input cell) for customField to
        /// HttpContext.Current.Response, then renders the fields linked to its chosen option one
        /// level deeper. nestCount -1 draws no indent arrow, and n &gt;= 0 indents the arrow by
        /// n*10 px. fieldCount rises once per row written, nested rows included. The fields
        /// argument, when given, is where the definition is looked up; otherwise the type's cached
        /// fields are used. dataResults supplies the data for linked fields.
        /// </summary>
        public static void RenderCustomField(HDCustomField customField, int nestCount, int typeID, bool independant, ref int fieldCount,
            Dictionary<int, HDCustomField> dataResults, Dictionary<int, HDCustomField> fields = null)
        {
            // An active HTTP request is required: the response is written through it, and the
            // ticket id is read from its Request.
            var context = HttpContext.Current;

            var types = TicketTypeController.GetClonedCachedTicketTypes();
            Dictionary<int, HDCustomField> ticketTypeCustomFields = null;

            if (fields != null)
            {
                ticketTypeCustomFields = fields;
            }
            else
            {
                if (types.ContainsKey(typeID))
                    ticketTypeCustomFields = types[typeID].CustomFields;
            }


            // Nothing is written when there is no dictionary to look the field up in (unknown type
            // and no fields argument), or when the field is agent-only and the user isn't an
            // agent.
            if (ticketTypeCustomFields != null && (!customField.AgentsOnly || User.Current().IsAgent()))
            {
                // The definition comes from the type's dictionary first and otherwise from a clone
                // of the global field cache. The data shown always comes from the customField
                // argument or from the ticket's stored row, never from the definition.
                var ticketTypeContains = ticketTypeCustomFields.ContainsKey(customField.HDCustomFieldID);
                var fieldHDCustomFieldID = customField.HDCustomFieldID;
                HDCustomField field = null;
                
                // A full clone of the field cache is made on every call, including every recursive
                // one.
                var clonedCachedCustomFields = GetClonedCachedCustomFields();
                if (ticketTypeContains)
                {
                    //regular custom field
                    field = ticketTypeCustomFields[customField.HDCustomFieldID];
                }
                else if (clonedCachedCustomFields.ContainsKey(fieldHDCustomFieldID))
                {
                    //linked field
                    field = clonedCachedCustomFields[fieldHDCustomFieldID];
                }

                // With independant true, a field found in the type's dictionary writes nothing.
                // With independant false, every field whose definition was found is written.
                if (!independant || !ticketTypeContains)
                {
                    if (field != null)
                    {
                        var data = "";

                        var type = field.Type;
                        var typeCustomFieldID = field.TypeCustomFieldID;

                        var parentField = "";
                        // A linked field's row gets its parent's class, e.g. ParentID 12 gives the
                        // class list "customfield c_12".
                        if (field.ParentID != 0)
                        {
                            parentField = "c_" + field.ParentID;
                        }
                        var classReq = field.Required ? "req" : "";
                        var classReqClosing = field.RequiredOnClosing ? "requiredOnClosing" : "";
                        // For example, type field id 34 gives "c_34", while type field id 0 with
                        // field id 7 gives "cf_7". Input names below always use "c_" + field id,
                        // whichever id form is chosen.
                        var id = typeCustomFieldID != 0 ? "c_" + typeCustomFieldID : "cf_" + fieldHDCustomFieldID;

                        var values = field.Values;
                        // When the caller passes no data, the ticket's stored value is read using
                        // the "ticketid" request value. When nothing is stored, the data stays
                        // empty.
                        if (!string.IsNullOrEmpty(customField.Data))
                        {
                            data = customField.Data;
                        }
                        else
                        {
                            const string fsql = @"SELECT * FROM htblticketcustomfield WHERE fieldid = @fieldid AND data <> '' AND ticketid=@ticketid";
                            // data <> '' also excludes NULL, because a comparison with NULL is
                            // never true. Any row found therefore holds a non-empty string for the
                            // cast below, and the first such row is used.
                            DataTable loadedData = DB.ExecuteDataset(fsql, DB.NewDBParameter("@fieldid", customField.HDCustomFieldID), DB.NewDBParameter("@ticketid", context.Request["ticketid"]));

                            if (loadedData.Rows.Count > 0)
                            {
                                data = (string) loadedData.Rows[0]["data"];
                            }
                            else
                            {
                                data = "";
                            }
                        }

                        // fieldCount is passed by ref through the recursion, so after the top call
                        // it holds the total number of rows written.
                        fieldCount++;


                        // data-fid is written only for fields bound through a type link. data-cfid
                        // always carries the field id.
                        context.Response.Write("<tr " + (typeCustomFieldID != 0 ? "data-fid='" + typeCustomFieldID + "'" : "") + " data-cfid='" + fieldHDCustomFieldID + "'  class='" + (!independant ? "customfield" : "independantCustomField") + " " + parentField + "'>");
                        context.Response.Write("<td>");
                        // Checkbox labels point to "c" + id, which matches the checkbox's own id,
                        // e.g. "cc_34", rather than the hidden input's id "c_34". The label text
                        // is the cached Name translation, HTML-encoded.
                        context.Response.Write("<label for='" + (type == CustomFieldType.Checkbox ? "c" : "") + id + "' " +
                                               (type == CustomFieldType.Checkbox ? " class='checkboxLbl' " : "")
                                               + " style='white-space:nowrap;float: none;display: inline-block'>" +
                                               (nestCount == -1 ? "" : "<img style='margin-left: " + (nestCount * 10) + "px; margin-right: 5px;vertical-align: top;' alt='' src='/images/ar3.gif' valign='absbottom' width='16' height='16'>")
                                               + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.HDCustomField,
                                                   TranslationAttribute.Name, fieldHDCustomFieldID.ToString())) + ":</label>");
                        context.Response.Write("</td>");

                        context.Response.Write("<td style='white-space: nowrap'>");
                        context.Response.Write("<div class='displayspan' style='display: none;'></div>");
                        var selectedCustomFieldValueID = "";
                        // SingleOrDefault returns a default pair whose Value is null when no value
                        // is named "Filled In", and throws InvalidOperationException when more
                        // than one is. The found value's id goes into every input's filledInLinked
                        // attribute.
                        var filledInValue = values == null ? null : values.SingleOrDefault(b => b.Value.Name == "Filled In").Value;
                        if (filledInValue != null)
                        {
                            var customFieldValueID = filledInValue.CustomFieldValueID;
                            selectedCustomFieldValueID = customFieldValueID.ToString();
                        }

                        // A type without a case below leaves the cell with only the hidden
                        // displayspan div and the icons that follow.
                        switch (type)
                        {
                            case CustomFieldType.Textbox:
                            case CustomFieldType.Hyperlink:
                            {
                                // Textbox and Hyperlink share markup. data-type is written from
                                // the enum name here, while the other cases write fixed numbers.
                                var toWrite = "<input class='editfield stylish " + classReq + " " +
                                              classReqClosing + "' data-type='" + type + "' id='" + id +
                                              "' name='c_" + fieldHDCustomFieldID + "' value='" + HttpUtility.HtmlEncode(data) +
                                              "' filledInLinked='" + selectedCustomFieldValueID + "' ";
                                toWrite += "style='max-width: 253px;width: 253px' type='text' value='' />";
                                context.Response.Write(toWrite);
                                break;
                            }

                            case CustomFieldType.Textarea:
                            {
                                    // The stored data is encoded and written between the textarea
                                    // tags instead of into a value attribute.
                                    var toWrite = "<textarea class='editfield stylish " + classReq + " " + classReqClosing + "' data-type='1' id='" +
                                                  id + "' name='c_" + fieldHDCustomFieldID + "' filledInLinked='" +
                                                  selectedCustomFieldValueID +
                                                  "' ";
                                    toWrite += "style='max-width: 230px; width: 230px;height:100px;' >" + HttpUtility.HtmlEncode(data) + "</textarea>";
                                    context.Response.Write(toWrite);
                                    break;
                            }
                            case CustomFieldType.Date:
                            {
                                // DateTime.TryParse reads the stored text using the current
                                // culture, and the result is reformatted with the user's
                                // DateFormat. Text that can't be parsed is shown as empty.
                                var parsingSuccess = DateTime.TryParse(data, out DateTime nnow);
                                data = parsingSuccess ? nnow.ToString(User.Current().DateFormat) : "";
                                var toWrite = "<input data-type='2' class='datepicker2 editfield stylish " +
                                              classReq + " " + classReqClosing +
                                              "' type='text'  id='" + id + "' name='c_" + fieldHDCustomFieldID +
                                              "' value='" + HttpUtility.HtmlEncode(data) + "' filledInLinked='" + selectedCustomFieldValueID + "' ";
                                toWrite += "style='width: 116px;'/>";
                                context.Response.Write(toWrite);
                                break;
                            }
                            case CustomFieldType.Checkbox:
                            {
                                var onLinked = "";
                                // Values named "1" and "0" supply the ids for onLinked and
                                // offLinked. The box is checked only when data is exactly "1". The
                                // checkbox is named cc_<field id>, and the hidden input named
                                // c_<field id> carries the value posted with the form.
                                var onValue = values == null ? null : values.SingleOrDefault(b => b.Value.Name.ToString() == "1").Value;
                                if (onValue != null)
                                {
                                    var customFieldValueID = onValue.CustomFieldValueID;
                                    onLinked = customFieldValueID.ToString();
                                }

                                var offLinked = "";
                                var offValue = values == null ? null : values.SingleOrDefault(b => b.Value.Name.ToString() == "0").Value;
                                if (offValue != null)
                                {
                                    var customFieldValueID = offValue.CustomFieldValueID;
                                    offLinked = customFieldValueID.ToString();
                                }

                                var toWrite = "<input class='editfield " + classReq + " " + classReqClosing +
                                              "' data-type='3' type='checkbox' name='cc_" + fieldHDCustomFieldID +
                                              "' id='c" + id + "'  onLinked='" + onLinked + "' offLinked='" + offLinked +
                                              "'  filledInLinked='" +
                                              selectedCustomFieldValueID + "' " +
                                              (data == "1" ? "checked='checked' " : "") + " />" +
                                              "<input type='hidden' name='c_" + fieldHDCustomFieldID + "' id='" + id +
                                              "' value='" + HttpUtility.HtmlEncode(data) + "'/>";

                                context.Response.Write(toWrite);
                                break;
                            }
                            case CustomFieldType.Combobox:
                            {
                                // Each value except "Filled In" becomes an option. An option is
                                // selected when its name equals data ignoring case, so data "yes"
                                // selects an option named "Yes".
                                var toWrite = "<select class='editfield selectp " + classReq + " " + classReqClosing +
                                              "' data-type='4' id='" + id + "' name='c_" + fieldHDCustomFieldID +
                                              "'  filledInLinked='" +
                                              selectedCustomFieldValueID + "' ";
                                toWrite += ">";
                                // The first option has an empty value, so the select can stay
                                // unset.
                                toWrite += "<option value=''>" + Tr.Do("None selected", new object[0]) + "...</option>";
                                if (values != null)
                                    foreach (var optionValue in values.Values)
                                    {
                                        if (optionValue.Name != "Filled In")
                                        {
                                            var linkIDs2 = values.Select(b => b.Value.CustomFieldValueID).ToList();
                                            // id is overwritten with the comma-joined ids of all
                                            // values, "Filled In" included, e.g. "3,4,9", and used
                                            // as each option's data-fid. The select's own id was
                                            // already written above.
                                            id = string.Join<int>(",", linkIDs2);
                                            toWrite += "<option data-fid='" + id + "' value='" +
                                                       HttpUtility.HtmlEncode(optionValue.Name) + "' data-fvid='" +
                                                       optionValue.CustomFieldValueID + "' " +
                                                       (optionValue.Name.ToLowerInvariant() ==
                                                        data.ToLowerInvariant()
                                                           ? "selected='selected'"
                                                           : "") + ">" +
                                                       HttpUtility.HtmlEncode(optionValue.Name) + "</option>";
                                        }
                                    }

                                toWrite += "</select>";
                                context.Response.Write(toWrite);
                                break;
                            }
                            case CustomFieldType.ColorCombobox:
                            {
                                // Same select as Combobox, plus a colour swatch per option. Color2
                                // with "#" removed names the image, e.g. "#AABBCC" gives
                                // images/dynamic/AABBCC.png, and a blank Color2 gives FFFFFF.png.
                                var toWrite = "<select class='editfield selectp " + classReq + " " + classReqClosing +
                                              "' data-type='4' id='" + id + "' name='c_" + fieldHDCustomFieldID +
                                              "'  filledInLinked='" +
                                              selectedCustomFieldValueID + "' ";
                                toWrite += ">";
                                toWrite += "<option value=''>" + Tr.Do("None selected", new object[0]) + "...</option>";
                                if (values != null)
                                    foreach (var optionValue in values.Values)
                                    {
                                        if (optionValue.Name != "Filled In")
                                        {
                                            var linkIDs2 = values.Select(b => b.Value.CustomFieldValueID).ToList();
                                            id = string.Join<int>(",", linkIDs2);
                                            // The name is attribute-encoded twice inside
                                            // data-content, so after the browser decodes the
                                            // attribute once, the text is still HTML-encoded when
                                            // that content is used as markup.
                                            toWrite +=
                                                "<option data-content=\"<img style='margin-top:1px' height='13' width='13' src='" +
                                                General.PathPrefix() + "images/dynamic/" +
                                                (!string.IsNullOrWhiteSpace(optionValue.Color2)
                                                    ? optionValue.Color2.Replace("#", "")
                                                    : "FFFFFF") +
                                                ".png'> " + HttpUtility.HtmlAttributeEncode(HttpUtility.HtmlAttributeEncode(optionValue.Name)) + "\""
                                                + " data-color='" + HttpUtility.HtmlAttributeEncode(optionValue.Color1) + "' data-color2='" + HttpUtility.HtmlAttributeEncode(optionValue.Color2) + "' data-fid='" + id +
                                                "' value='" + HttpUtility.HtmlEncode(optionValue.Name) + "' data-fvid='" +
                                                optionValue.CustomFieldValueID + "' " +
                                                (optionValue.Name.ToLowerInvariant() ==
                                                 data.ToLowerInvariant()
                                                    ? "selected='selected'"
                                                    : "") +
                                                " align='absbottom'>" + HttpUtility.HtmlEncode(optionValue.Name) +
                                                "</option>";
                                        }
                                    }

                                toWrite += "</select>";
                                context.Response.Write(toWrite);
                                break;
                            }

                            case CustomFieldType.Radiobuttons:
                            {
                                // One radio button per value except "Filled In", all sharing the
                                // name c_<field id>, so only one can be chosen. A button is
                                // checked when its name equals data ignoring case. Nothing is
                                // written when values is null.
                                var readonlyValueCount = 0;
                                if (values != null)
                                {
                                    var getCustomValuesString = "<div style='display: inline-block;vertical-align: top;margin-right: 1px;'>";
                                    foreach (var optionValue in values.Values)
                                    {
                                        if (optionValue.Name != "Filled In")
                                        {
                                            var linkIDs = values.Select(b => b.Value.CustomFieldValueID)
                                                .ToList();
                                            id = string.Join(",", linkIDs);
                                            getCustomValuesString +=
                                                "<div style='margin-bottom: 3px;'><label style='float:none; margin-top: 3px; display:inline-block; width:100%; max-width:252px;overflow:hidden; text-overflow:ellipsis;'>";
                                            getCustomValuesString += "<input data-fid='" + id + "' style='vertical-align: sub;' class='radio editfield " + classReq + " " + classReqClosing + "' data-type='5'  type='radio' name='c_" + fieldHDCustomFieldID +
                                                                     "' value='" +
                                                                     HttpUtility.HtmlEncode(optionValue.Name) +
                                                                     "' filledInLinked='" +
                                                                     selectedCustomFieldValueID + "' data-fvid='" +
                                                                     optionValue.CustomFieldValueID + "' " +
                                                                     (data.ToLowerInvariant() ==
                                                                             optionValue.Name.ToLowerInvariant()
                                                                         ? "checked='checked'"
                                                                         : "") + "/>" +
                                                                     HttpUtility.HtmlEncode(optionValue.Name) + "</label>";
                                            getCustomValuesString += "</div>";
                                            readonlyValueCount++;
                                        }
                                    }

                                    getCustomValuesString += "</div>";
                                    context.Response.Write(getCustomValuesString);
                                }

                                break;
                            }

                            case CustomFieldType.Currency:
                            {
                                // A numeric input followed by the currency symbol of the server
                                // thread's current culture, HTML-encoded.
                                var toWrite =
                                    "<input data-type='7' pattern='[0-9]*' class='numeric editfield stylish " +
                                    classReq + " " + classReqClosing +
                                    "' type='text' id='" + id +
                                    "' name='c_" + fieldHDCustomFieldID + "' value='" + HttpUtility.HtmlEncode(data) +
                                    "' filledInLinked='" + selectedCustomFieldValueID + "' ";
                                toWrite +=
                                    " style='width: 237px; margin-right: 0 2px 0 3px' /><span style='line-height:20px; display:inline-block; margin:0 4px'>" +
                                    HttpContext.Current.Server.HtmlEncode(
                                        System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol) +
                                    "</span>";
                                context.Response.Write(toWrite);
                                break;
                            }

                            case CustomFieldType.Numeric:
                            {
                                // Numeric input with data-type 8. The pattern attribute restricts
                                // browser validation to digits only.
                                var toWrite = "<input class='editfield stylish numeric " + classReq + " " +
                                              classReqClosing +
                                              "' data-type='8' pattern='[0-9]*' type='text'  id='" + id + "' name='c_" +
                                              fieldHDCustomFieldID + "' value='" + HttpUtility.HtmlEncode(data) +
                                              "'  filledInLinked='" +
                                              selectedCustomFieldValueID + "' ";
                                toWrite += "style='width: 253px;'  />";
                                context.Response.Write(toWrite);
                                break;
                            }

                            case CustomFieldType.Time:
                            {
                                // Unlike Date and DateTime, the stored time text is written back
                                // as it is, without parsing or reformatting.
                                var toWrite = "<input data-type='9' class='timepicker editfield stylish " +
                                              classReq + " " + classReqClosing +
                                              "' type='text'  id='" + id + "' name='c_" + fieldHDCustomFieldID +
                                              "' value='" + HttpUtility.HtmlEncode(data) + "'  filledInLinked='" +
                                              selectedCustomFieldValueID + "'";

                                toWrite += "style='width: 116px;'/>";
                                context.Response.Write(toWrite);
                                break;
                            }
                            case CustomFieldType.DateTime:
                            {
                                // The stored value is parsed using the current culture and shown
                                // as the user's date format plus 24-hour HH:mm. Text that can't be
                                // parsed becomes empty.
                                var parsingSuccess = DateTime.TryParse(data, out DateTime nnow);
                                data = parsingSuccess ? nnow.ToString(User.Current().DateFormat + " HH:mm") : "";
                                var toWrite = "<input data-type='11' class='datetimepicker editfield stylish " +
                                              classReq + " " + classReqClosing +
                                              "' type='text'  id='" + id + "' name='c_" + fieldHDCustomFieldID +
                                              "' value='" + HttpUtility.HtmlEncode(data) + "'  filledInLinked='" +
                                              selectedCustomFieldValueID + "'";
                                toWrite += "style='width: 116px;'/>";
                                context.Response.Write(toWrite);
                                break;
                            }
                            case CustomFieldType.MultiSelect:
                            {
                                // data holds option names separated by commas. Each option is a
                                // table row given the class "checked" when its name is in that
                                // list ignoring case, so "red,Blue" marks options "Red" and
                                // "Blue". The hidden input carries the raw data.
                                var toWrite = "<table class='multiselect' data-type='12' data-id='" + id +
                                              "' filledInLinked='" +
                                              selectedCustomFieldValueID + "'>";
                                List<string> dataList = data.Split(',').ToList();
                                if (values != null)
                                    foreach (var optionValue in values.Values)
                                    {
                                        if (optionValue.Name != "Filled In")
                                        {
                                            //td attr class:checked determines the checked state of the option
                                            //dataList.Contains checks if the option is checked in the results and pre-checks it when editing the ticket
                                            toWrite += "<tr><td style='max-width:245px;overflow:hidden; text-overflow:ellipsis;' class='" + (dataList.Contains(optionValue.Name, StringComparer.OrdinalIgnoreCase) ? "checked" : "") + "' value='" + HttpUtility.HtmlEncode(optionValue.Name) + "'" +
                                                       " data-fvid='" +
                                                       optionValue.CustomFieldValueID + "' >" +
                                                       HttpUtility.HtmlEncode(optionValue.Name) + "</td></tr>";
                                        }
                                    }
                                toWrite += "</table>";

                                toWrite += "<input data-type='12' class='editfield " + classReq + " " + classReqClosing + "' type='hidden'  id='" + id + "' name='c_" + fieldHDCustomFieldID + "' value='" + HttpUtility.HtmlEncode(data) +
                                           "'  filledInLinked='" +
                                           selectedCustomFieldValueID + "'>";
                                context.Response.Write(toWrite);
                                break;
                            }
                        }

                        // The help icon appears only when the cached LabelText translation is
                        // non-empty. Its rel attribute is "1" followed by that text, encoded
                        // twice.
                        if (CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.LabelText, fieldHDCustomFieldID.ToString()) != "")
                        {
                            context.Response.Write("<img align='absbottom' class='infoImageBalloon' style='cursor: help;margin-left: 5px;width: 14px;height: 14px;margin-top:2px;vertical-align:top;' src='" +
                                                   General.PathPrefix() + "images/unknown16.png' width='12' height='12' rel='1" +
                                                   HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.HDCustomField,
                                                       TranslationAttribute.LabelText, fieldHDCustomFieldID.ToString()))) + "'/>");
                        }

                        // Only independant rows get the delete icon.
                        if (independant) //remove button
                            context.Response.Write("<img align='absbottom' class='deleteCustomField' style='cursor:pointer;margin-left: 5px;vertical-align: top;width: 14px;height: 14px; margin-top:2px' src='" +
                                                   General.PathPrefix() + "images/red_cross.png' width='12' height='12' />");

                        context.Response.Write("</td>");
                        context.Response.Write("</tr>");

                        // Linked fields are rendered in two passes. First come the fields linked
                        // to "Filled In", when data is non-empty. Then, for MultiSelect, the
                        // fields linked to each selected option; for other types, the fields
                        // linked to the option whose name equals data. Each linked field is
                        // cloned, given its data from dataResults and rendered one level deeper.
                        if (values != null && values.Count != 0)
                        {
                            var linkedCustomField = new Dictionary<int, HDCustomField>();
                            try
                            {
                                // With no "Filled In" value, SingleOrDefault gives a null Value
                                // and .LinkedFields throws. The catch leaves linkedCustomField as
                                // the empty dictionary above, so the loop below does nothing.
                                linkedCustomField = values.SingleOrDefault(b => b.Value.Name.ToString() == "Filled In").Value
                                    .LinkedFields;
                            }
                            catch (Exception)
                            {
                                // ignored
                            }

                            if (linkedCustomField != null)
                                foreach (var value in linkedCustomField.Values)
                                {
                                    // Agents see every linked field, while other users only see
                                    // linked fields that are not agent-only.
                                    if (User.Current().IsAgent() || (!User.Current().IsAgent() && !value.AgentsOnly))
                                    {
                                        if (!string.IsNullOrEmpty(data))
                                        {
                                            var clone = value.Clone();
                                            // dataResults must hold an entry for every linked
                                            // field id reached here, or the indexer throws
                                            // KeyNotFoundException.
                                            clone.Data = dataResults[value.HDCustomFieldID].Data;
                                            // Linked fields are always rendered as regular fields,
                                            // and the linked dictionary is passed as the lookup,
                                            // so their definitions are found there.
                                            RenderCustomField(clone, nestCount + 1, typeID, false, ref fieldCount, dataResults, linkedCustomField);
                                        }
                                    }
                                }

                            // This branch tests the argument's Type, not field.Type.
                            if (customField.Type == CustomFieldType.MultiSelect)
                            {
                                List<string> dataList = data.Split(',').ToList();
                                foreach (var clt in dataList)
                                {
                                    // Names are matched exactly. Split keeps spaces, so data "A,
                                    // B" yields " B", which matches no value named "B". Two values
                                    // with the same name make SingleOrDefault throw.
                                    var checkedMultiSelect = values.SingleOrDefault(b => b.Value.Name == clt).Value;
                                    if (checkedMultiSelect != null)
                                    {
                                        var linkedMultipleCustomFields = checkedMultiSelect.LinkedFields;
                                        if (linkedMultipleCustomFields != null)
                                        {
                                            foreach (var clField in linkedMultipleCustomFields.Values)
                                            {

                                                var clone = clField.Clone();
                                                clone.Data = dataResults[clField.HDCustomFieldID].Data;
                                                RenderCustomField(clone, nestCount + 1, typeID, false, ref fieldCount, dataResults, linkedMultipleCustomFields);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This match is case-sensitive, while the option selection above
                                // ignores case. Data "yes" selects the option "Yes" but renders
                                // none of its linked fields. For a checkbox, data "1" picks the
                                // value named "1" and renders the fields linked to the checked
                                // state.
                                var firstResult = values.FirstOrDefault(b => b.Value.Name == data).Value;
                                if (firstResult != null)
                                {
                                    var linkedFields = firstResult.LinkedFields;
                                    if (linkedFields != null)
                                    {
                                        foreach (var value in linkedFields.Values)
                                        {
                                            var clone = value.Clone();
                                            clone.Data = dataResults[value.HDCustomFieldID].Data;
                                            RenderCustomField(clone, nestCount + 1, typeID, false, ref fieldCount, dataResults, linkedFields);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
