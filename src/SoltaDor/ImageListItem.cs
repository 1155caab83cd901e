using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// A list row showing one tinted sprite (ImageListItemData); goItem is an extra marker the
    /// caller may switch on, hidden on each fill.
    /// </summary>
    public class ImageListItem : UIListItem
    {
        public Image imgIcon;
        public GameObject goItem;

        public override void UpdateData(object data)
        {
            ImageListItemData itemData = data as ImageListItemData;
            if (itemData == null)
            {
                return;
            }
            if (imgIcon != null)
            {
                ImageLoader.LoadSprite(itemData.strIcon, imgIcon);
                imgIcon.color = itemData.color;
            }
            if (goItem != null)
            {
                goItem.SetActive(false);
            }
        }
    }
}
