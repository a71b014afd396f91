using System;
using System.Collections.Generic;
using System.Globalization;

namespace GARTATRO
{
    /// <summary>
    /// Orders cell values such as ipnumeric: two numbers by value, anything else (DBNull, text) as
    /// text in the order of stringSort. DBNull comes first.
    /// </summary>
    public class naturalSort : IComparer<object>
    {
        public int Compare(object x, object y)
        {
            bool xNull = x == null || x == DBNull.Value, yNull = y == null || y == DBNull.Value;
            if (xNull || yNull) return xNull.CompareTo(yNull) * -1;
            decimal a, b;
            if (decimal.TryParse(Convert.ToString(x, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out a)
                && decimal.TryParse(Convert.ToString(y, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out b))
                return a.CompareTo(b);
            return new stringSort().Compare(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture));
        }
    }
}
