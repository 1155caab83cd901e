using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 资源获取途径: the ways to get an item, each a button that walks to its NPC.
    /// </summary>
    [PrefabName("ResourceGet")]
    [PanelCtrlType(typeof(ResourceGetCtrl))]
    public class ResourceGetPanel : BasePanel
    {
        public Button m_closeBtn;

        /// <summary>
        /// One button per way; its first Text shows the way's name.</summary>
        public Button[] m_items;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as ResourceGetCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            for (int i = 0; m_items != null && i < m_items.Length; i++)
            {
                int index = i;
                m_items[i].onClick.AddListener(() => ctrl.OnItemClick(index));
            }
            Layer = PanelLayer.SecWindow;
        }
    }
}
