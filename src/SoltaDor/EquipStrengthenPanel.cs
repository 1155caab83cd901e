/*
 * Holds the strengthening window's widgets, which EquipStrengthenCtrl fills and animates, and on
 * init wires the close, add and OK buttons to that controller.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// These attributes bind the panel to its controller type and to the EquipStrengthen prefab.
    /// </summary>
    [PanelCtrlType(typeof(EquipStrengthenCtrl))]
    [PrefabName("EquipStrengthen")]
    public class EquipStrengthenPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button btnAdd;
        public Button btnOK;
        public Text labLeftName;
        public Text labRightName;
        public EquipItem leftEquipItem;
        public EquipItem rightEquipItem;
        public EquipProb leftEquip;
        public EquipProb RightEquip;
        public Button btnRule;
        public EquipItem addEquipItem;
        public Text labBeforLv;
        public Text labDesc;

        public GameObject successEffect;
        public GameObject failEffect;
        public GameObject background;
        public GameObject failEffectGold;
        public GameObject failEffectGray;
        public Animator aniEffectGray;
        public GameObject failEffectEnd;
        public DG.Tweening.DOTweenAnimation failQuality;
        public DG.Tweening.DOTweenAnimation failIcon;

        /// <summary>
        /// Text ids are applied through PanelTextAttr; the title and confirm labels share id 51.
        /// </summary>
        [PanelTextAttr(51)]
        public Text m_title;

        [PanelTextAttr(51)]
        public Text m_confirm;

        [PanelTextAttr(10568)]
        public Text m_lvPlus;

        protected override void OnInit()
        {
            base.OnInit();
            // m_ctrl is cast to the strengthening controller; each button is wired only if it is
            // assigned, so a prefab lacking one still initializes, and btnRule is not wired here.
            var ctrl = m_ctrl as EquipStrengthenCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

            if (btnAdd != null)
            {
                btnAdd.onClick.AddListener(ctrl.OnAddClick);
            }

            if (btnOK != null)
            {
                btnOK.onClick.AddListener(ctrl.OnOKClick);
            }
        }
    }
}
