/*
 * Describes one gained reward and shows it as a list row: an optional gain caption, then the item
 * name with its count, coloured by quality.
 */
namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// itemSn is looked up in ConfItem; strGain may be empty.
    /// </summary>
    public class GainItemData
    {
        public string strGain;
        public int itemSn;
        public int itemNum;
    }

    public class GainItem : UIListItem
    {
        // 文本提示“
        public Text labGain;
        public Text labItemDesc;
        public override void UpdateData(System.Object data)
        {
            GainItemData item = data as GainItemData;
            // Rows whose data is not a GainItemData, or whose itemSn has no config, are left
            // unchanged.
            if (item == null)
            {
                return;
            }
            ConfItem conf = ConfItem.Get(item.itemSn);
            if (conf == null) return;
            // An empty caption keeps whatever text labGain already shows.
            if (!string.IsNullOrEmpty(item.strGain))
            {
                labGain.text = item.strGain;
            }
            
            // An item named "Potion" with itemNum 5 reads "Potion +5".
            labItemDesc.text = conf.name + " +" + item.itemNum;
            labItemDesc.color = QualityConst.GetColor(conf.quality);
        }
    }
}
