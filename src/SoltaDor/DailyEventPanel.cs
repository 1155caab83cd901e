using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 日常: today's recommended events, each a button that walks to its NPC.
    /// </summary>
    [PrefabName("DailyEvent")]
    [PanelCtrlType(typeof(DailyEventCtrl))]
    public class DailyEventPanel : BasePanel
    {
        public Button m_closeBtn;

        /// <summary>
        /// One button per shown event; its first Text shows the event's name.</summary>
        public Button[] m_items;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as DailyEventCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            for (int i = 0; m_items != null && i < m_items.Length; i++)
            {
                int index = i;
                m_items[i].onClick.AddListener(() => ctrl.OnItemClick(index));
            }
        }
    }
}
