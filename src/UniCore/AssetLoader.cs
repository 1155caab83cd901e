using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UniCore
{
    /// <summary>
    /// Loads assets and scenes from asset bundles (an empty bundle name means Resources). Sync
    /// loads return at once; async loads end on a later frame in a coroutine of the instance that
    /// PreloadCommand adds to Main. Loaded assets are kept in AssetCache.
    /// </summary>
    public class AssetLoader : MonoBehaviour
    {
        private static AssetLoader s_instance;
        // Async loads started and not yet ended.
        private static int s_pending;
        // Async loads ended since the last BeginProgress.
        private static int s_finished;

        void Awake()
        {
            s_instance = this;
        }

        void OnDestroy()
        {
            if (s_instance == this)
            {
                s_instance = null;
                s_pending = 0;
                s_finished = 0;
            }
        }

        public static Object LoadAsset(string bundleName, string assetName, bool persistent = false)
        {
            return LoadAsset(bundleName, assetName, typeof(Object), persistent);
        }

        /// <summary>
        /// Null when the bundle can't be opened or holds no such asset.
        /// </summary>
        public static Object LoadAsset(string bundleName, string assetName, System.Type type, bool persistent)
        {
            Object asset = AssetCache.Get(bundleName, assetName, type);
            if (asset != null)
            {
                return asset;
            }
            if (string.IsNullOrEmpty(bundleName))
            {
                asset = Resources.Load(assetName, type);
            }
            else
            {
                ABObject abObject = ABObject.Get(bundleName);
                if (abObject == null)
                {
                    return null;
                }
                asset = abObject.Bundle.LoadAsset(assetName, type);
            }
            return Loaded(bundleName, assetName, asset, persistent);
        }

        public static void LoadAssetAsync(string bundleName, string assetName, ObjectCallback callback, object callbackData = null, bool persistent = false)
        {
            LoadAssetAsync(bundleName, assetName, typeof(Object), callback, callbackData, persistent);
        }

        /// <summary>
        /// The callback (if any) gets the asset, or null, on a later frame, even when it is cached.
        /// </summary>
        public static void LoadAssetAsync(string bundleName, string assetName, System.Type type, ObjectCallback callback, object callbackData, bool persistent)
        {
            if (BeginLoad())
            {
                s_instance.StartCoroutine(LoadAssetRoutine(bundleName, assetName, type, callback, callbackData, persistent));
            }
        }

        /// <summary>
        /// Loads every asset of the bundle into the cache, each under its own name.
        /// </summary>
        public static void LoadAllAssetAsync(string bundleName, bool persistent)
        {
            if (BeginLoad())
            {
                s_instance.StartCoroutine(LoadAllAssetRoutine(bundleName, persistent));
            }
        }

        /// <summary>
        /// Opens the scene's bundle and loads the scene, replacing the open scenes unless additive.
        /// </summary>
        public static void LoadLevel(string bundleName, string sceneName, bool additive = false)
        {
            if (BeginLoad())
            {
                s_instance.StartCoroutine(LoadLevelRoutine(bundleName, sceneName, additive));
            }
        }

        /// <summary>
        /// Starts counting progress from now; true when async loads are still running.
        /// </summary>
        public static bool BeginProgress()
        {
            s_finished = 0;
            return s_pending > 0;
        }

        /// <summary>
        /// Share of the loads since BeginProgress that have ended; 1 when none is running.
        /// </summary>
        public static float CurrentProgress()
        {
            if (s_pending <= 0)
            {
                return 1f;
            }
            return (float)s_finished / (s_finished + s_pending);
        }

        /// <summary>
        /// Stops every running load (their callbacks never come) and empties the cache.
        /// </summary>
        public static void Clearup()
        {
            if (s_instance != null)
            {
                s_instance.StopAllCoroutines();
            }
            s_pending = 0;
            s_finished = 0;
            AssetCache.ClearAllCaches(true);
        }

        private static bool BeginLoad()
        {
            if (s_instance == null)
            {
                Log.Asset.Error("AssetLoader is not added to Main yet");
                return false;
            }
            s_pending++;
            return true;
        }

        private static void EndLoad()
        {
            s_pending--;
            s_finished++;
        }

        private static Object Loaded(string bundleName, string assetName, Object asset, bool persistent)
        {
            if (asset == null)
            {
                Log.Asset.Warning("asset {0} not found in bundle {1}", assetName, bundleName);
                return null;
            }
            AssetCache.Add(bundleName, assetName, asset, persistent);
            return asset;
        }

        private static IEnumerator LoadAssetRoutine(string bundleName, string assetName, System.Type type, ObjectCallback callback, object callbackData, bool persistent)
        {
            Object asset = AssetCache.Get(bundleName, assetName, type);
            if (asset != null)
            {
                yield return null;
            }
            else if (string.IsNullOrEmpty(bundleName))
            {
                yield return null;
                asset = Loaded(bundleName, assetName, Resources.Load(assetName, type), persistent);
            }
            else
            {
                ABObject abObject = ABObject.Get(bundleName);
                if (abObject == null)
                {
                    yield return null;
                }
                else
                {
                    AssetBundleRequest request = abObject.Bundle.LoadAssetAsync(assetName, type);
                    yield return request;
                    asset = Loaded(bundleName, assetName, request.asset, persistent);
                }
            }
            EndLoad();
            if (callback != null)
            {
                callback(assetName, asset, callbackData);
            }
        }

        private static IEnumerator LoadAllAssetRoutine(string bundleName, bool persistent)
        {
            yield return null;
            ABObject abObject = ABObject.Get(bundleName);
            if (abObject != null)
            {
                foreach (Object asset in abObject.Bundle.LoadAllAssets())
                {
                    AssetCache.Add(bundleName, asset.name, asset, persistent);
                }
            }
            EndLoad();
        }

        private static IEnumerator LoadLevelRoutine(string bundleName, string sceneName, bool additive)
        {
            if (!string.IsNullOrEmpty(bundleName))
            {
                ABObject.Get(bundleName);
            }
            yield return SceneManager.LoadSceneAsync(sceneName, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
            EndLoad();
        }
    }
}
