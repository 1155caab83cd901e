/*
 * Holds the upgrade screen's widgets and connects them to HorseEquipUpgradeCtrl on init: close
 * goes to OnCloseClick, upgrade goes to OnUpgradeClick, and the auto toggle's value changes go to
 * AutoSelectQuality. Each hookup is skipped when its widget is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace SoltaDor
{
    [PanelCtrlType(typeof(HorseEquipUpgradeCtrl))]
    [PrefabName("HorseEquipUpgrade")]
    public class HorseEquipUpgradePanel : BasePanel
    {
        public Button m_closeBtn;

        public Button btnUpgrade;

        public Text txtName;
        public Text txtLv;
        public Text txtCurScore;
        public Text txtNextScore;

        public Text txtExp;

        public Image imgIcon;
        /// <summary>
        /// proExp shows current exp only, while proSelectedExp previews current plus selected exp.
        /// </summary>
        public Image proExp;
        public Image proSelectedExp;

        public Toggle tglAuto;

        public UIList lstCurAttrs;
        public UIList lstNextAttrs;
        /// <summary>
        /// Rows are HorseEquipUpgradeItem instances, which the controller reads by index.
        /// </summary>
        public UIList lstEquips;
        public Image imgQuality;

        [PanelTextAttr(25020)]
        public Text txtExpTitle;

        [PanelTextAttr(19515)]
        public Text txtSTitle;

        [PanelTextAttr(19515)]
        public Text txtSLvUp;

        [PanelTextAttr(19517)]
        public Text txtSCur;

        [PanelTextAttr(19518)]
        public Text txtSNext;

        [PanelTextAttr(18047)]
        public Text txtSAuto;

        [PanelTextAttr(19514)]
        public Text m_score1;

        [PanelTextAttr(19514)]
        public Text m_score2;

        protected override void OnInit()
        {
            base.OnInit();

            var ctrl = m_ctrl as HorseEquipUpgradeCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            }
            if(btnUpgrade != null)
            {
                btnUpgrade.onClick.AddListener(ctrl.OnUpgradeClick);
            }
            if(tglAuto != null)
            {
                // The toggle's bool is passed straight through, so switching it off clears all
                // selections.
                tglAuto.onValueChanged.AddListener(ctrl.AutoSelectQuality);
            }

        }

    }

}
