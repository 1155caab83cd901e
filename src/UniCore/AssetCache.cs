using System.Collections.Generic;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// Assets already loaded, keyed by bundle and asset name, so a second request reads nothing.
    /// Persistent entries survive ClearAllCaches(false).
    /// </summary>
    public static class AssetCache
    {
        private class CacheItem
        {
            public Object asset;
            public bool persistent;
        }

        private static Dictionary<string, CacheItem> s_items = new Dictionary<string, CacheItem>();

        /// <summary>
        /// The cached asset if it is of the given type, else null.
        /// </summary>
        public static Object Get(string bundleName, string assetName, System.Type type)
        {
            CacheItem item;
            if (s_items.TryGetValue(Key(bundleName, assetName), out item) && item.asset != null && type.IsInstanceOfType(item.asset))
            {
                return item.asset;
            }
            return null;
        }

        /// <summary>
        /// Once persistent, an entry stays persistent when it is added again.
        /// </summary>
        public static void Add(string bundleName, string assetName, Object asset, bool persistent)
        {
            string key = Key(bundleName, assetName);
            CacheItem item;
            if (s_items.TryGetValue(key, out item))
            {
                persistent |= item.persistent;
            }
            s_items[key] = new CacheItem() { asset = asset, persistent = persistent };
        }

        public static void ClearItem(string bundleName, string assetName)
        {
            s_items.Remove(Key(bundleName, assetName));
        }

        /// <summary>
        /// Drops every entry, or only the non-persistent ones when includePersistent is false.
        /// </summary>
        public static void ClearAllCaches(bool includePersistent)
        {
            if (includePersistent)
            {
                s_items.Clear();
                return;
            }
            var keys = new List<string>(s_items.Keys);
            foreach (var key in keys)
            {
                if (!s_items[key].persistent)
                {
                    s_items.Remove(key);
                }
            }
        }

        private static string Key(string bundleName, string assetName)
        {
            return bundleName + "/" + assetName;
        }
    }
}
