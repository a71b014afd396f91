using System;
using System.Data;
using System.Globalization;
using System.Web;

namespace GARTATRO
{
    public static class Utils
    {
        /// <summary>
        /// Reads a database value as T. Null and DBNull give default(T), and "" for a string. A value
        /// of another type is converted (an int column read as long, an enum stored as a number).
        /// </summary>
        public static T FixDbNull<T>(object value)
        {
            if (value == null || value == DBNull.Value)
                return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
            if (value is T)
                return (T)value;
            if (typeof(T).IsEnum)
                return (T)Enum.ToObject(typeof(T), Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A copy of the table in which every text cell is HTML-encoded, for binding it to a grid that
        /// writes cells as they are.
        /// </summary>
        public static DataTable HtmlEncodeDataTable(DataTable table)
        {
            DataTable result = table.Copy();
            foreach (DataRow row in result.Rows)
                foreach (DataColumn column in result.Columns)
                    if (column.DataType == typeof(string) && row[column] != DBNull.Value)
                        row[column] = HttpUtility.HtmlEncode((string)row[column]);
            return result;
        }
    }
}
