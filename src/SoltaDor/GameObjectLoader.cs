using System;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// Makes game objects from prefabs in bundles and keeps the destroyed ones in pools (one per
    /// bundle and asset) for reuse. Pooled objects wait inactive under a root object, grouped by
    /// category.
    /// </summary>
    public static class GameObjectLoader
    {
        public enum ObjectCategory
        {
            Default,
            Player,
            Monster,
            Npc,
            Horse,
            Weapon,
            Skin,
            Show,
            Item,
            AI,
            SkillArea,
            BloodBall,
            Soul,
        }

        private class Pool
        {
            public bool persistent;
            public Stack<GameObject> objects = new Stack<GameObject>();
        }

        static GameObject s_root;
        static Dictionary<ObjectCategory, Transform> s_categoryRoots = new Dictionary<ObjectCategory, Transform>();
        // Pools keyed by "bundle/asset".
        static Dictionary<string, Pool> s_pools = new Dictionary<string, Pool>();
        // Pool key of every object this loader made and that is not destroyed.
        static Dictionary<GameObject, string> s_owners = new Dictionary<GameObject, string>();
        // Prefabs kept by Preload until ClearAllPreload.
        static Dictionary<string, GameObject> s_preloaded = new Dictionary<string, GameObject>();

        /// <summary>
        /// Creates the pool root, kept across scenes.
        /// </summary>
        public static void Init()
        {
            if (s_root != null)
            {
                return;
            }
            s_root = new GameObject("GameObjectPool");
            UnityEngine.Object.DontDestroyOnLoad(s_root);
            s_categoryRoots.Clear();
        }

        /// <summary>
        /// An active object from the pool or a new one; null when the prefab is missing.
        /// </summary>
        public static GameObject Load(string bundleName, string assetName, ObjectCategory category = ObjectCategory.Default)
        {
            GameObject go = Take(bundleName, assetName);
            if (go != null)
            {
                return go;
            }
            GameObject prefab = GetPrefab(bundleName, assetName);
            if (prefab == null)
            {
                prefab = AssetLoader.LoadAsset(bundleName, assetName) as GameObject;
            }
            return Create(bundleName, assetName, prefab);
        }

        /// <summary>
        /// Calls back on a later frame with the object, or null when the prefab is missing.
        /// </summary>
        public static void LoadAsync(string bundleName, string assetName, Action<GameObject> callback, ObjectCategory category = ObjectCategory.Default)
        {
            AssetLoader.LoadAssetAsync(bundleName, assetName, (string name, UnityEngine.Object obj, object callbackData) =>
            {
                GameObject go = Take(bundleName, assetName);
                if (go == null)
                {
                    go = Create(bundleName, assetName, obj as GameObject);
                }
                if (callback != null)
                {
                    callback(go);
                }
            });
        }

        /// <summary>
        /// Loads the prefab ahead and keeps it until ClearAllPreload.
        /// </summary>
        public static void Preload(string bundleName, string assetName)
        {
            AssetLoader.LoadAssetAsync(bundleName, assetName, (string name, UnityEngine.Object obj, object callbackData) =>
            {
                GameObject prefab = obj as GameObject;
                if (prefab != null)
                {
                    s_preloaded[Key(bundleName, assetName)] = prefab;
                }
            });
        }

        /// <summary>
        /// Fills the pool of asset poolName with count objects; this pool survives ClearAll(true).
        /// </summary>
        public static void PreloadPersistentPools(string bundleName, string poolName, int count)
        {
            AssetLoader.LoadAssetAsync(bundleName, poolName, (string name, UnityEngine.Object obj, object callbackData) =>
            {
                GameObject prefab = obj as GameObject;
                if (prefab == null)
                {
                    return;
                }
                GetPool(Key(bundleName, poolName)).persistent = true;
                for (int i = 0; i < count; i++)
                {
                    Destroy(Create(bundleName, poolName, prefab));
                }
            }, null, true);
        }

        /// <summary>
        /// Puts an object made here back in its pool (inactive, under the category's root);
        /// destroys any other object.
        /// </summary>
        public static void Destroy(GameObject go, ObjectCategory category = ObjectCategory.Default)
        {
            if (go == null)
            {
                return;
            }
            string key;
            if (!s_owners.TryGetValue(go, out key) || s_root == null)
            {
                s_owners.Remove(go);
                UnityEngine.Object.Destroy(go);
                return;
            }
            go.SetActive(false);
            go.transform.SetParent(GetCategoryRoot(category), false);
            GetPool(key).objects.Push(go);
        }

        /// <summary>
        /// Destroys the pooled objects, except those of persistent pools when keepPersistent is set.
        /// </summary>
        public static void ClearAll(bool keepPersistent)
        {
            var keys = new List<string>(s_pools.Keys);
            foreach (var key in keys)
            {
                Pool pool = s_pools[key];
                if (keepPersistent && pool.persistent)
                {
                    continue;
                }
                foreach (var go in pool.objects)
                {
                    s_owners.Remove(go);
                    UnityEngine.Object.Destroy(go);
                }
                s_pools.Remove(key);
            }
        }

        public static void ClearAllPreload()
        {
            s_preloaded.Clear();
        }

        static GameObject GetPrefab(string bundleName, string assetName)
        {
            GameObject prefab;
            s_preloaded.TryGetValue(Key(bundleName, assetName), out prefab);
            return prefab;
        }

        static GameObject Take(string bundleName, string assetName)
        {
            Pool pool;
            if (!s_pools.TryGetValue(Key(bundleName, assetName), out pool))
            {
                return null;
            }
            while (pool.objects.Count > 0)
            {
                GameObject go = pool.objects.Pop();
                // Objects destroyed by others while pooled are skipped.
                if (go != null)
                {
                    go.transform.SetParent(null, false);
                    go.SetActive(true);
                    return go;
                }
            }
            return null;
        }

        static GameObject Create(string bundleName, string assetName, GameObject prefab)
        {
            if (prefab == null)
            {
                return null;
            }
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.SetActive(true);
            s_owners[go] = Key(bundleName, assetName);
            return go;
        }

        static Pool GetPool(string key)
        {
            Pool pool;
            if (!s_pools.TryGetValue(key, out pool))
            {
                pool = new Pool();
                s_pools[key] = pool;
            }
            return pool;
        }

        static Transform GetCategoryRoot(ObjectCategory category)
        {
            Transform root;
            if (!s_categoryRoots.TryGetValue(category, out root) || root == null)
            {
                root = new GameObject(category.ToString()).transform;
                root.SetParent(s_root.transform, false);
                s_categoryRoots[category] = root;
            }
            return root;
        }

        static string Key(string bundleName, string assetName)
        {
            return bundleName + "/" + assetName;
        }
    }
}
