using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 装备主界面: the worn pieces by body part and the equipment bag. A click on a piece opens
    /// EquipDetailPanel, whose tips lead on to strengthen, transfer, refine and the set tips.
    /// </summary>
    [PanelCtrlType(typeof(EquipMainCtrl))]
    [PrefabName("EquipMain")]
    public class EquipMainPanel : BasePanel
    {
        public Button m_closeBtn;

        /// <summary>
        /// 套装
        /// </summary>
        public Button m_suitBtn;

        /// <summary>
        /// Worn slots, indexed by equipPart - 1.
        /// </summary>
        public EquipItem[] bodyItems;

        /// <summary>
        /// Parent of the bag cells; its first cell is cloned when the bag outgrows the cells.
        /// </summary>
        public Transform bagGrid;

        /// <summary>
        /// 背包数量 "count/max"
        /// </summary>
        public Text labBagNum;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as EquipMainCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_suitBtn != null)
            {
                m_suitBtn.onClick.AddListener(ctrl.OnSuitClick);
            }
        }
    }
}
