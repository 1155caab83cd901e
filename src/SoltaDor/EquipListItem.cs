/*
 * A list row for the equipment bag that fills its EquipItem from a ConfItem and shows the item
 * name.
 */
namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 装备背包滑动条
    /// </summary>
    public class EquipListItem : UIListItem
    {
        public EquipItem m_item;
        public Text m_nameLb;

        public override void UpdateData(System.Object data)
        {
            ConfItem item = data as ConfItem;
            // Passing only the config gives the slot no callback, data or DItem, so no lock,
            // level, suit or tips badges appear.
            if (m_item != null)
                m_item.Init(item);
            if (m_nameLb != null)
                m_nameLb.text = item.name;
        }
    }
}
