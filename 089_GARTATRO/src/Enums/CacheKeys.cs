namespace GARTATRO.Enums {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// The cache key of a CacheItem is the text of its [Description] (the start stores plain keys
    /// such as "IsSqlServer" and "ConnectionString"). A member without one uses its name.
    /// </summary>
    public static class CacheKeys
    {
        private static readonly Dictionary<CacheItem, string> keys = new Dictionary<CacheItem, string>();

        public static string GetKey(CacheItem item)
        {
            lock (keys)
            {
                string key;
                if (!keys.TryGetValue(item, out key))
                {
                    var field = typeof(CacheItem).GetField(item.ToString());
                    var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    key = attributes != null && attributes.Length > 0 ? attributes[0].Description : item.ToString();
                    keys[item] = key;
                }
                return key;
            }
        }
    }
}
