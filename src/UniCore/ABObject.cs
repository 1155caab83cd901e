using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// One open asset bundle. A bundle stays open once opened: persistent ones (those open when
    /// SetPersistent(true) is called after the preload) until ClearAll, the others until the scene
    /// hold is lifted.
    /// </summary>
    public class ABObject
    {
        private static Dictionary<string, ABObject> s_objects = new Dictionary<string, ABObject>();

        private AssetBundle m_bundle;
        private bool m_persistent;

        public AssetBundle Bundle
        {
            get { return m_bundle; }
        }

        /// <summary>
        /// The open bundle named bundleName (a path under StreamingAssets), opening it if needed;
        /// null after logging when it can't be opened.
        /// </summary>
        public static ABObject Get(string bundleName)
        {
            ABObject abObject;
            if (s_objects.TryGetValue(bundleName, out abObject))
            {
                return abObject;
            }
            string path = Path.Combine(FileUtils.StreamingAssetsPath, bundleName);
            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            if (bundle == null)
            {
                Log.Asset.Error("load bundle failed: {0}", path);
                return null;
            }
            abObject = new ABObject();
            abObject.m_bundle = bundle;
            s_objects[bundleName] = abObject;
            return abObject;
        }

        /// <summary>
        /// Marks every bundle open now as persistent (or not).
        /// </summary>
        public static void SetPersistent(bool persistent)
        {
            foreach (var abObject in s_objects.Values)
            {
                abObject.m_persistent = persistent;
            }
        }

        /// <summary>
        /// While held nothing is closed; lifting the hold closes every non-persistent bundle.
        /// Loaded assets stay usable.
        /// </summary>
        public static void SetHoldFlag(bool hold)
        {
            if (hold)
            {
                return;
            }
            var names = new List<string>(s_objects.Keys);
            foreach (var name in names)
            {
                ABObject abObject = s_objects[name];
                if (!abObject.m_persistent)
                {
                    abObject.m_bundle.Unload(false);
                    s_objects.Remove(name);
                }
            }
        }

        /// <summary>
        /// Closes every bundle, persistent ones too.
        /// </summary>
        public static void ClearAll()
        {
            foreach (var abObject in s_objects.Values)
            {
                abObject.m_bundle.Unload(false);
            }
            s_objects.Clear();
        }
    }
}
