using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 坐骑装备背包: every horse equipment item owned, one HorseEquipItem cell each (Packages mode).
    /// </summary>
    [PanelCtrlType(typeof(HorseEquipPacksCtrl))]
    [PrefabName("HorseEquipPacks")]
    public class HorseEquipPacksPanel : BasePanel
    {
        public Button m_closeBtn;

        /// <summary>
        /// Parent of the cells; its first cell is cloned when the items outnumber the cells.
        /// </summary>
        public Transform m_grid;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.SubWindow;
            var ctrl = m_ctrl as HorseEquipPacksCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
        }
    }
}
