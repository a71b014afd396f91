namespace GARTATRO.Enums {
    using System.Collections.Generic;

    /// <summary>
    /// The cache key of a CacheItem is the text of its [Description] (the start stores plain keys
    /// such as "IsSqlServer" and "ConnectionString"). Every cache read asks for one, so the texts
    /// are kept once found.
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
                    keys[item] = key = item.GetDescription();
                return key;
            }
        }
    }
}
