/*
 * Holds the inspector-assigned UI references for the horse detail panel, which HorseInfoCtrl reads
 * and writes. On init, each button that is present is wired to the matching controller handler, so
 * the prefab may leave any button unassigned. The panel is placed on the sub-window layer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace SoltaDor
{
	/// <summary>
	/// Ties this view to HorseInfoCtrl and to the "HorseInfo" prefab.
	/// </summary>
	[PanelCtrlType(typeof(HorseInfoCtrl))]
    [PrefabName("HorseInfo")]
    public class HorseInfoPanel : BasePanel
    {
        public Button m_closeBtn;

        public Button btnRide;

        public Button btnPre;
        public Button btnNext;
        public Button btnInfo;
        public Button btnSkill;
        public Button btnEquips;
        public Button btnActive;
        public Button btnHorse;
        public GameObject goRided;

        public CurrencyItem CoinItem;

        public GameObject goSkillInfo;
        public Image imgIcon;

        public Image proUnlockBG;
        public Image proUnlock;

        public Image proLvBG;
        public Image proLv;
        public Image imgSkillIcon;

        public Image proEquipBG;
        public Image proEquip;

        public Image imgHorseIcon;

        public Text txtName;
        public Text txtScore;
        public Text txtActiveDesc;
        public Text txtActivePro;
        public Text txtActiveEffect;
        public Text txtNextLvScore;

        public Text txtLv;
        public Text txtEquip;
        public Text txtCost;

        public Text feedTxt;

        public GameObject goUnlock;
        public GameObject goEquipInfo;

        public GameObject goEquips;
        public UIList lstEquips1;
        public UIList lstEquips2;

        /// <summary>
        /// These labels are static text filled from the given message ids.
        /// </summary>
        [PanelTextAttr(19521)]
        public Text txtSTTLScore;
        [PanelTextAttr(19519)]
        public Text txtSRide;
        [PanelTextAttr(19520)]
        public Text txtSRided;

        [PanelTextAttr(18054)] 
        public Text m_upgrandFill;

        [PanelTextAttr(18055)] 
        public Text m_shopFood;

        [HeaderAttribute("旋转")]
        public DragRotate m_rotate;



        protected override void OnInit()
        {
            base.OnInit();

            // m_ctrl is assumed to be a HorseInfoCtrl, as declared by PanelCtrlType.
            var ctrl = m_ctrl as HorseInfoCtrl;

            // Each listener is added only if its button is assigned.
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            if (btnActive != null)
                btnActive.onClick.AddListener(ctrl.OnActiveClick);
            if (btnRide != null)
                btnRide.onClick.AddListener(ctrl.OnRideClick);
            if (btnSkill != null)
                btnSkill.onClick.AddListener(ctrl.OnSkillClick);
            if (btnInfo != null)
                btnInfo.onClick.AddListener(ctrl.OnInfoClick);
            if (btnEquips != null)
                btnEquips.onClick.AddListener(ctrl.OnEquipsClick);
            if (btnHorse != null)
                btnHorse.onClick.AddListener(ctrl.OnHorseClick);

            if (btnPre != null)
                btnPre.onClick.AddListener(ctrl.OnPreClick);
            if (btnNext != null)
                btnNext.onClick.AddListener(ctrl.OnNextClick);

            // Sets the layer the panel manager uses for this panel.
            Layer = PanelLayer.SubWindow;
        }
    }
}
