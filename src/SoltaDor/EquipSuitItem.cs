/*
 * List entry that shows an item name and its suit level, colored by item quality.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class EquipSuitItem:UIListItem
    {
        public Text labItemName;
        public Text labSuitName;

        public override void UpdateData(object data)
        {
            // Expects at least three ints: the item sn first, then the two keys for ConfSuitLevel.
            // On short data or an unknown item, the labels are left unchanged.
            var parms = data as int[];
            if (parms == null || parms.Length < 3)
            {
                return;
            }
            var itemCfg = ConfItem.Get(parms[0]);
            if (itemCfg == null) { return; }
            var lvCfg = ConfSuitLevel.Get(parms[1], parms[2]);
            // Without a matching suit level, system message 36 is shown instead of "name
            // Lv.level".
            if (lvCfg == null)
            {
                labSuitName.text = SysMsgManager.GetMsg(36);
            }
            else
            {
                labSuitName.text = lvCfg.suitName + " Lv." + lvCfg.suitLevel;
            }

            labItemName.text = itemCfg.name;
            labItemName.color = QualityConst.GetColor(itemCfg.quality);
            labSuitName.color = QualityConst.GetColor(itemCfg.quality);
        }
    }
}
