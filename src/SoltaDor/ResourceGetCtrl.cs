/*
 * Shows, in the resource-get panel's fixed item slots, the ways DailyEventModel lists for an item,
 * and when a slot is clicked closes the panel and starts NPC path finding for that way.
 */
using System.Collections.Generic;
using UnityEngine.UI;

namespace SoltaDor
{
    public class ResourceGetCtrl : BaseCtrl
    {
        private ResourceGetPanel m_panel;
        private List<ConfResourceGet> m_list = new List<ConfResourceGet>();

        public override void Init()
        {
            base.Init();
            m_panel = Panel as ResourceGetPanel;
        }

        /// <summary>
        /// data is the item sn whose ways are listed.</summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // data must be a boxed int; unboxing any other type throws InvalidCastException.
            m_list = DailyEventModel.Instance.ResourceGet((int)data);
            for (int i = 0; i < m_panel.m_items.Length; i++)
            {
                // With 5 slots and 3 ways, slots 0 to 2 show names and slots 3 and 4 are hidden;
                // ways past the last slot are not shown.
                bool show = i < m_list.Count;
                m_panel.m_items[i].gameObject.SetActive(show);
                if (show)
                {
                    m_panel.m_items[i].GetComponentInChildren<Text>().text = m_list[i].name;
                }
            }
        }

        public void OnItemClick(int index)
        {
            // Indices past the current list, such as that of a hidden slot, are ignored.
            if (index >= m_list.Count)
            {
                return;
            }
            ConfResourceGet way = m_list[index];
            ClosePanel();
            DailyEventModule.Instance.NpcPathFinding(way);
        }
    }
}
