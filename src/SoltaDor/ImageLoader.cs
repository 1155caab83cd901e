using System;
using UnityEngine;
using UnityEngine.UI;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// Loads sprites by name from the atlas bundles (BundleType.Atlas in BundleType.json) and puts
    /// them on an Image.
    /// </summary>
    public static class ImageLoader
    {
        /// <summary>
        /// With no image only loads (a preload). A persistent sprite stays cached across scenes.
        /// </summary>
        public static Sprite LoadSprite(string spriteName, Image image = null, bool persistent = true)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return null;
            }
            string bundleName = AssetLoaderEx.GetBundleName(spriteName, BundleType.Atlas);
            Sprite sprite = AssetLoader.LoadAsset(bundleName, spriteName, typeof(Sprite), persistent) as Sprite;
            if (image != null && sprite != null)
            {
                image.sprite = sprite;
            }
            return sprite;
        }

        /// <summary>
        /// The sprite is set and the callback called on a later frame; an image destroyed meanwhile
        /// is skipped.
        /// </summary>
        public static void LoadSpriteAsync(string spriteName, Image image, Action<Sprite> callback = null, bool persistent = true)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return;
            }
            string bundleName = AssetLoaderEx.GetBundleName(spriteName, BundleType.Atlas);
            AssetLoader.LoadAssetAsync(bundleName, spriteName, typeof(Sprite), (string name, UnityEngine.Object obj, object callbackData) =>
            {
                Sprite sprite = obj as Sprite;
                if (sprite == null || image == null)
                {
                    return;
                }
                image.sprite = sprite;
                if (callback != null)
                {
                    callback(sprite);
                }
            }, null, persistent);
        }
    }
}
