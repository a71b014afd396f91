using System.Collections.Generic;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Loads the selectable values of a custom field (htblcustomfieldvalues) and, for a ticket
    /// type, the fields linked beneath each value (htblcustomfieldvaluelinks).
    /// </summary>
    public class CustomFieldValueController
    {
        internal static DataTable LoadValues(int fieldID)
        {
            return DB.ExecuteDataset("SELECT fieldvalueid, value, color, color2, visible FROM htblcustomfieldvalues WHERE fieldid = @fieldid ORDER BY fieldvalueid",
                true, DB.NewDBParameter("@fieldid", fieldID));
        }

        /// <summary>
        /// typeID 0 gives values without linked fields; a real type also loads, for each value, the
        /// fields of that type linked beneath it, and those load their own values the same way.
        /// </summary>
        internal static Dictionary<int, CustomFieldValue> ValuesToDict(DataTable rows, int fieldID, int typeID)
        {
            var values = new Dictionary<int, CustomFieldValue>();
            foreach (DataRow row in rows.Rows)
            {
                int valueID = Utils.FixDbNull<int>(row["fieldvalueid"]);
                var linked = typeID != 0 ? HDCustomFieldController.GetLinkedCustomFields(valueID, fieldID, typeID) : new Dictionary<int, HDCustomField>();
                if (!values.ContainsKey(valueID))
                    values.Add(valueID, new CustomFieldValue(valueID, Utils.FixDbNull<string>(row["value"]), Utils.FixDbNull<string>(row["color"]),
                        Utils.FixDbNull<string>(row["color2"]), Utils.FixDbNull<bool>(row["visible"]), linked));
            }
            return values;
        }

        /// <summary>
        /// With updateCache, values read without a type also replace the values of that field in
        /// the cached custom fields, when the field is cached.
        /// </summary>
        public static Dictionary<int, CustomFieldValue> GetValuesFromDb(int fieldID, int typeID, bool updateCache)
        {
            var values = ValuesToDict(LoadValues(fieldID), fieldID, typeID);
            if (updateCache && typeID == 0)
            {
                lock (CacheController.GetFromCache(CacheItem.HDCustomfields_lock))
                {
                    var cached = HDCustomFieldController.GetCachedCustomField(fieldID);
                    if (cached != null)
                        cached.Values = values;
                }
            }
            return values;
        }

        /// <summary>
        /// A field that stands on a ticket outside its ticket type has no links of that type, so
        /// its values come without linked fields.
        /// </summary>
        public static Dictionary<int, CustomFieldValue> GetIndepedantCustomFieldValuesFromDb(int fieldID, int typeID, bool updateCache)
        {
            return GetValuesFromDb(fieldID, 0, updateCache);
        }

        public static Dictionary<int, CustomFieldValue> LoadCustomFieldValuesFromDb(int fieldID)
        {
            return ValuesToDict(LoadValues(fieldID), fieldID, 0);
        }
    }
}
