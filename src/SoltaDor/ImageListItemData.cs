using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// One row of an image list (ImageListItem): the sprite name and its tint.
    /// </summary>
    public class ImageListItemData
    {
        public string strIcon;
        public Color color;
    }
}
