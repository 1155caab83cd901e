using System.Collections.Generic;
using msg;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Set bonus part of EquipDetailPanel: the set name and its 3 and 5 piece bonuses, lit when
    /// the worn pieces of the set (the shown item counted on its own part) reach the count.
    /// </summary>
    public class SuitTips : MonoBehaviour
    {
        public Text labTitle;
        public Text labDesc3;
        public Text labDesc5;

        public void ShowInfo(DItem item)
        {
            ConfItem cfgItem = ConfItem.Get(item.itemSn);
            ConfSuitLevel cfg = ConfSuitLevel.Get(item.dEquip.suitSn, item.dEquip.suitLv);
            if (cfg == null || cfgItem == null)
            {
                return;
            }
            labTitle.text = cfg.suitName;
            // Same count as SuitTipsCtrl: the shown item plus worn pieces of the set on other parts.
            List<ConfSuitLevel> levels = new List<ConfSuitLevel>();
            levels.Add(cfg);
            List<DItem> bodyEquips = EquipModel.Instance.bodyEquips;
            for (int i = 0; i < bodyEquips.Count; i++)
            {
                DItem dItem = bodyEquips[i];
                ConfSuitLevel suit = ConfSuitLevel.Get(dItem.dEquip.suitSn, dItem.dEquip.suitLv);
                ConfItem conf = ConfItem.Get(dItem.itemSn);
                if (suit != null && conf != null && suit.suitId == cfg.suitId && conf.equipPart != cfgItem.equipPart)
                {
                    levels.Add(suit);
                }
            }
            levels.Sort((a, b) => b.suitLevel - a.suitLevel);
            labDesc3.text = cfg.SuitPropDesc1;
            labDesc5.text = cfg.SuitPropDesc2;
            if (levels.Count >= 3)
            {
                labDesc3.text = levels[2].SuitPropDesc1 + string.Format(SysMsgManager.GetMsg(10532), levels[2].suitLevel);
                labDesc3.color = ColorConst.text;
            }
            else
            {
                labDesc3.color = ColorConst.gray;
            }
            if (levels.Count >= 5)
            {
                labDesc5.text = levels[4].SuitPropDesc2 + string.Format(SysMsgManager.GetMsg(10532), levels[4].suitLevel);
                labDesc5.color = ColorConst.text;
            }
            else
            {
                labDesc5.color = ColorConst.gray;
            }
        }
    }
}
