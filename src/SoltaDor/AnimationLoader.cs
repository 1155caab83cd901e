/*
 * Counts how many live users each loaded animation clip has, and releases the clip's cached asset
 * once that count falls to zero. LoadAnimation and LoadAnimationAsync fetch a clip through
 * AssetLoader and register a reference keyed by the clip's hash code. Destroy drops one reference.
 * CheckRef releases an entry only while its hold flag is off, so SetHoldFlag(true) keeps
 * zero-count clips cached until it is called again with false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    // 动画引用
    public class AnimationLoader
    {
        /// <summary>
        /// Bookkeeping for one clip; the bundle and asset names are kept so that the cache entry
        /// can be cleared later.
        /// </summary>
        private class RefInfo
        {
            public int refCount;
            public string assetBundleName;
            public string assetName;
            public bool hold;
        }

        static Dictionary<int, RefInfo> s_refDict = new Dictionary<int, RefInfo>();

        public static void PreloadAnimation(string bundleName, string assetName)
        {
            AssetLoader.LoadAssetAsync(bundleName, assetName, null, null, true);
        }
        // 加载动画
        public static AnimationClip LoadAnimation(string bundleName, string assetName)
        {
            var obj = AssetLoader.LoadAsset(bundleName, assetName, true);
            AnimationClip ac = obj as AnimationClip;
            // A missing asset, or one that is not an AnimationClip, gives null; AddRef ignores it
            // and the caller receives null.
            AddRef(ac, bundleName, assetName);

            return ac;
        }

        public static void LoadAnimationAsync(string bundleName, string assetName, Action<AnimationClip> callback)
        {
            AssetLoader.LoadAssetAsync(bundleName, assetName, (string name, UnityEngine.Object obj, object callbackData) =>
            {
                // The callback still runs with null when the loaded object is not an
                // AnimationClip, and no reference is counted then.
                AnimationClip ac = obj as AnimationClip;
                AddRef(ac, bundleName, assetName);
                if (callback != null)
                {
                    callback(ac);
                }
            }, null, true);
        }
        // 删除动画
        public static void Destroy(AnimationClip ac)
        {
            if (ac == null)
            {
                return;
            }
            // Clips never registered through AddRef are ignored. Example: two loads of the same
            // clip give refCount 2; the first Destroy leaves 1, and the second reaches 0 and
            // releases the cache item.
            int hashCode = ac.GetHashCode();
            RefInfo refInfo;
            if (s_refDict.TryGetValue(hashCode, out refInfo))
            {
                refInfo.refCount--;
                CheckRef(hashCode, refInfo);
            }
        }
        // 是否保存
        public static void SetHoldFlag(bool hold)
        {
            // Keys are copied first because CheckRef may remove entries, and removing from a
            // Dictionary while enumerating it throws.
            var keys = new List<int>(s_refDict.Keys);
            foreach (var key in keys)
            {
                var info = s_refDict[key];
                info.hold = hold;
                CheckRef(key, info);
            }
        }

        public static void ClearAll()
        {
            // Forgets all counts without clearing any AssetCache items.
            s_refDict.Clear();
        }

        // 增加索引
        static void AddRef(AnimationClip ac, string bundleName, string assetName)
        {
            if (ac == null)
            {
                return;
            }
            int hashCode = ac.GetHashCode();
            RefInfo refInfo;
            if (!s_refDict.TryGetValue(hashCode, out refInfo))
            {
                // A new entry starts with hold false whatever SetHoldFlag last set, so only
                // entries present at that call are held.
                refInfo = new RefInfo()
                {
                    assetBundleName = bundleName,
                    assetName = assetName
                };
                s_refDict[hashCode] = refInfo;
            }
            refInfo.refCount++;
        }

        static void CheckRef(int key, RefInfo info)
        {
            if (!info.hold)
            {
                if (info.refCount <= 0)
                {
                    if (!string.IsNullOrEmpty(info.assetBundleName) && !string.IsNullOrEmpty(info.assetName))
                    {
                        AssetCache.ClearItem(info.assetBundleName, info.assetName);
                    }
                    s_refDict.Remove(key);
                }
            }
        }
    }
}
