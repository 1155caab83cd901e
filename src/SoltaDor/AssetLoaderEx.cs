/*
 * Resolves which asset bundle holds a named asset, and loads UI prefabs from it. LoadConf must run
 * first: it parses two JSON configs into static fields. One maps bundle types to candidate bundle
 * names, with optional per-locale lists, and the other lists each bundle's assets. GetBundleName
 * combines them, and LoadUI, LoadGuide and PreloadAsset pass its result to AssetLoader. When
 * either config is absent, the lookup yields an empty string rather than an error.
 */
using System.Collections.Generic;
using System.IO;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// Deserialized form of the bundle type config; each item lists the bundles for one BundleType
    /// value and, when HasLan is set, extra bundle lists per locale name.
    /// </summary>
    public class BundleTypeConf
    {
        public List<BundleTypeConfItem> lstAllType ;
        public BundleTypeConf()
        {
            lstAllType = new List<BundleTypeConfItem>();
        }
    };
    public class BundleTypeConfItem
    {
        public int Type;
        public bool HasLan; 
        public List<string> BundleName;
        public Dictionary<string, List<string>> Lan;
    };
    /// <summary>
    /// Deserialized form of the bundle config: every bundle with the asset names packed into it.
    /// </summary>
    public class AssetBundleConf
    {
        public List<AssetBundleConfItem> AllBundles;
        public AssetBundleConf()
        {
            AllBundles = new List<AssetBundleConfItem>();
        }
    };
    public class AssetBundleConfItem
    {
        public string name;
        public int type;
        public List<string> allAssets;

        public AssetBundleConfItem()
        {
            allAssets = new List<string>();
        }

        public AssetBundleConfItem(string n)
        {
            name = n;
            allAssets = new List<string>();
        }
    };
    public class AssetLoaderEx
    {
        public const string BSUFFIX = ".bundle";
        public const string SCENESUFFIX = ".unity3d";

        /// <summary>
        /// Prefers a copy in the cached file location and falls back to StreamingAssets when none
        /// exists there.
        /// </summary>
        public static string BundleConfFileName
        {
            get
            {
                var persistentPath = FileUtils.CachedFilePath(BUNDLE_CONF_FILE_NAME);
                if (File.Exists(persistentPath))
                {
                    return persistentPath;
                }
                else
                {
                    return Path.Combine(FileUtils.StreamingAssetsPath, BUNDLE_CONF_FILE_NAME);
                }
            }
        }


        /// <summary>
        /// Same fallback as BundleConfFileName, applied to the type config.
        /// </summary>
        public static string BundleTypeConfFileName
        {
            get
            {
                var persistentPath = FileUtils.CachedFilePath(BUNDLE_TYPE_CONF_FILE_NAME);
                if (File.Exists(persistentPath))
                {
                    return persistentPath;
                }
                else
                {
                    return Path.Combine(FileUtils.StreamingAssetsPath, BUNDLE_TYPE_CONF_FILE_NAME);
                }
            }
        }

        static BundleTypeConf m_BundleTypeConf;
        static AssetBundleConf m_BundleConf;

        public const string BUNDLE_CONF_FILE_NAME = "bundle.json"; // 打asset bundle将不同的资源打到某个bundle 的历史数据
        public const string BUNDLE_TYPE_CONF_FILE_NAME = "BundleType.json"; // asset bundle的类型配置，不同类型对应不同的文件路径
        public static void LoadConf()
        {
           
            // Each config is parsed in its own try block, so a failure in one is only logged and
            // the other still loads; the failed field keeps its earlier value, which is null on
            // first load.
            try
            {
                var json = FileUtils.LoadString(BUNDLE_CONF_FILE_NAME);
                m_BundleConf = fastJSON.JSON.ToObject<AssetBundleConf>(json);
            }
            catch (System.Exception ex)
            {
                GameLog.ElviVo.Error("解析Bundle 配置文件出错：\n{0}", ex.ToString());
            }

            try
            {
                var json = FileUtils.LoadString(BUNDLE_TYPE_CONF_FILE_NAME);
                m_BundleTypeConf = fastJSON.JSON.ToObject<BundleTypeConf>(json);
            }
            catch (System.Exception ex)
            {
                GameLog.ElviVo.Error("解析BundleType 配置文件出错：\n{0}", ex.ToString());
            }
        }
        // 加载UI,从bundle.json文件中加载
        public static void LoadUI<View>(System.Action<UnityEngine.GameObject> callback = null) where View : BasePanel
        {
            LoadUI(typeof(View), callback);
        }
        // 加载UI
        public static void LoadUI(System.Type type, System.Action<UnityEngine.GameObject> callback = null, bool persistent = false)
        {

            // The prefab name comes from the PrefabName attribute on the panel type. It serves
            // both as the asset name and as the key for finding its bundle among the Panel
            // bundles.
            var attrs = type.GetCustomAttributes(typeof(PrefabName), false);
            if (attrs == null || attrs.Length == 0)
            {
                GameLog.Sytabex.Error("class {0} 需要添加[PrefabName(\"\")]。 例如：PveView需要加[PrefabName(\"PvePanel\")]", type.Name);
                return;
            }
            var attr = attrs[0] as PrefabName;
            string bundleName = GetBundleName(attr.name, BundleType.Panel);
             
            AssetLoader.LoadAssetAsync(bundleName, attr.name, (string name, UnityEngine.Object obj, object callbackData) =>
            {
                // On a missing prefab the error is logged and the callback is not called.
                if (obj == null)
                {
                    GameLog.Sytabex.Error("LoadUI - not find perfab {0}", name);
                    return;
                }
                // The caller receives an active clone; the loaded asset itself is not handed out.
                UnityEngine.GameObject go = UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject;
                go.SetActive(true);
                if (callback != null)
                {
                    callback(go);
                }
            },
            null,
            persistent);
        }

        public static void LoadGuide(string prefabName, System.Action<UnityEngine.GameObject> callback)
        {

            // Same flow as LoadUI, but with a plain prefab name and a non-persistent load.
            string bundleName = GetBundleName(prefabName, BundleType.Panel);
            AssetLoader.LoadAssetAsync(bundleName, prefabName, (string name, UnityEngine.Object obj, object callbackData) =>
            {
                if (obj == null)
                {
                    GameLog.Sytabex.Error("LoadGuide - not find perfab {0}", name);
                    return;
                }
                UnityEngine.GameObject go = UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject;
                go.SetActive(true);
                if (callback != null)
                {
                    callback(go);
                }
            },
            null,
            false);
        }

        public static void PreloadAsset(string bundleName, string assetName, bool persistent = false)
        {
            AssetLoader.LoadAssetAsync(bundleName, assetName, null, null, persistent);
        }


        /// <summary>
        /// Example: a Panel entry lists ["ui_a", "ui_b"] and bundle.json places "Foo" in "ui_b", so
        /// the result is "ui_b". If no listed bundle contains "Foo" and no locale list does either,
        /// the first entry "ui_a" is returned.
        /// </summary>
        public static string GetBundleName(string assetName, BundleType type = BundleType.Default)
        {
            string bundleName = string.Empty;

            var bundles = GetBundles(type);
            if (bundles == null || bundles.BundleName.Count == 0)
            {
                // 有可能资源打在默认里面，所以不报错
                return bundleName;
            }
            // 如果没有bundle.json 的时候，不报错
            // editor下debugtable会没有bundle.json, 这个时候就认为是readbyte了
            if (m_BundleConf == null)
            {
                return bundleName;
            }
            bundleName = GetBundleName(assetName, bundles.BundleName);
            if (string.Empty == bundleName && bundles.HasLan)
            {
                // Locale lists are searched only when the type's own bundles do not contain the
                // asset; an unlisted locale leaves the name empty so the fallback below applies.
                string lan = Localization.GetLocaleName();
                List<string> findLanBundles = new List<string>();
                if(bundles.Lan.TryGetValue(lan,out findLanBundles))
                {
                    bundleName = GetBundleName(assetName, findLanBundles);
                }
                
            }
            if (string.Empty == bundleName)
            {
                bundleName = bundles.BundleName[0];
            }
            return bundleName;
        }

        ////////////////////////////私有函数///////////////////////////
        static string GetBundleName(string assetName, List<string> BundleNames)
        {
            string bundleName = string.Empty;
            // Bundles are scanned in bundle.json order, so when several listed bundles contain the
            // asset, the one appearing first there wins, not the first in BundleNames.
            for (int i = 0; i < m_BundleConf.AllBundles.Count; ++i)
            {
                AssetBundleConfItem item = m_BundleConf.AllBundles[i];
                if (BundleNames.Contains(item.name) && item.allAssets.Contains(assetName))
                {
                    bundleName = item.name;
                    break;
                }
            }
            return bundleName;

        }

        static BundleTypeConfItem GetBundles(BundleType type)
        {
            BundleTypeConfItem item = null;
            if (m_BundleTypeConf == null)
            {
                return item;
            }
            // The first item whose Type matches the enum's integer value is used; the result is
            // null when none matches or when LoadConf has not parsed the type config.
            for (int i = 0; i < m_BundleTypeConf.lstAllType.Count; ++i)
            {
                var candidate = m_BundleTypeConf.lstAllType[i];
                if (candidate.Type == (int)type)
                {
                    item = candidate;
                    break;
                }
            }
            return item;
        }
    }
}
