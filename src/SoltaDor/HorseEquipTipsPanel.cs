/*
 * Holds the equipment tooltip's Inspector-bound widgets and, on init, routes its buttons to
 * HorseEquipTipsCtrl: close goes to ClosePanel, while upgrade and select-better go to the
 * controller's handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace SoltaDor
{
    /// <summary>
    /// These attributes pair this panel with its controller type and its prefab.
    /// </summary>
    [PanelCtrlType(typeof(HorseEquipTipsCtrl))]
    [PrefabName("HorseEquipTips")]
    public class HorseEquipTipsPanel : BasePanel
    {
        public Button m_closeBtn;

        public Button btnUpgrade;
        public Button btnSelectBetter;

        public Image imgIcon;
        public Image imgQuality;
        public Text txtName;
        public Text txtHorseName;
        public Text txtScore;

        public UIList lstAttrs;

        /// <summary>
        /// goBtns wraps both action buttons, and the controller toggles them together.
        /// </summary>
        public GameObject goBtns;
        public GameObject goEffect;
        public GameObject goUpgradeRed;
        public GameObject goBetterRed;

        /// <summary>
        /// The PanelTextAttr fields hold labels tied to numeric text ids.
        /// </summary>
        [PanelTextAttr(19513)]
        public Text txtSEquip;

        [PanelTextAttr(19514)]
        public Text txtSScore;

        [PanelTextAttr(19516)]
        public Text txtSUp;

        [PanelTextAttr(19515)]
        public Text txtSLvUp;

        protected override void OnInit()
        {
            base.OnInit();

            // m_ctrl is cast to the controller named in PanelCtrlType. Each button is wired only
            // when assigned, so a prefab lacking one still initialises.
            var ctrl = m_ctrl as HorseEquipTipsCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (btnUpgrade != null)
            {
                btnUpgrade.onClick.AddListener(ctrl.OnUpgradeClick);
            }
            if (btnSelectBetter != null)
            {
                btnSelectBetter.onClick.AddListener(ctrl.OnSelectBetterClick);
            }
        }
    }

}
