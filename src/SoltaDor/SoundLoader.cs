/*
 * All three public loaders forward to Load and differ only in name. Load finds the Sound bundle
 * for the clip name and loads the asset asynchronously, handing the callback the result cast to
 * AudioClip.
 */
using System;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// Loads sound clips from the Sound bundles by name; the clip arrives in the callback.
    /// </summary>
    public static class SoundLoader
    {
        public static void LoadSound(string name, Action<AudioClip> callback)
        {
            Load(name, callback);
        }

        public static void LoadBGMSound(string name, Action<AudioClip> callback)
        {
            Load(name, callback);
        }

        /// <summary>
        /// 剧情语音</summary>
        public static void LoadPlotSound(string name, Action<AudioClip> callback)
        {
            Load(name, callback);
        }

        static void Load(string name, Action<AudioClip> callback)
        {
            string bundleName = AssetLoaderEx.GetBundleName(name, BundleType.Sound);
            AssetLoader.LoadAssetAsync(bundleName, name, typeof(AudioClip), (string assetName, UnityEngine.Object obj, object callbackData) =>
            {
                if (callback != null)
                {
                    // The as cast passes null when the loaded object is missing or not an
                    // AudioClip, so callbacks must handle null; a null callback just drops the
                    // result.
                    callback(obj as AudioClip);
                }
            }, null, false);
        }
    }
}
