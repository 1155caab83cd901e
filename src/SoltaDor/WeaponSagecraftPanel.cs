/*
 * Binds the widgets of the weapon sagecraft prefab and wires its buttons to WeaponSagecraftCtrl.
 * OnInit casts the controller once and routes the close, go-next, sagecraft, left and right button
 * clicks to its handlers. Each button is null-checked, so a prefab without one of them still
 * initialises. The text fields carry PanelTextAttr message ids for their fixed labels.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// The attributes tie this panel to the "WeaponSagecraft" prefab and to WeaponSagecraftCtrl as
    /// its controller, which OnInit retrieves from m_ctrl.
    /// </summary>
    [PrefabName("WeaponSagecraft")]
    [PanelCtrlType(typeof(WeaponSagecraftCtrl))]
    public class WeaponSagecraftPanel : BasePanel
    {
        #region ExtraUIBind
        public Button m_closeBtn = null;
        public Image imgSkill = null;
        public Button btnGoNext = null;
        public GameObject goGoNextRed = null;
        public UIList lstAllAdv = null;
        public ToggleGroup tlgAllSagecraft = null;
        public Image imgIcon = null;
        public Image imgPro = null;
        public Text txtNext = null;
        public Text txtExp = null;
        public Text txtLv = null;
        /// <summary>
        /// The hole slots on the prefab, each a WeaponSagecraftHoleItem filled through its own
        /// Init.
        /// </summary>
        public WeaponSagecraftHoleItem[] AllHoleItems = null;
        public ScrollRect slvSagecraft = null;
        public CurrencyItem costCurrency = null;
        public ToggleGroup tlgHoles = null;
        public GameObject goRight = null;
        public Button btnLeft = null;
        public Text txtLeftTitle = null;
        public Text txtLeftType1 = null;
        public Text txtLeftType2 = null;
        public Text txtLeftVal1 = null;
        public Text txtLeftVal2 = null;
        public Image imgLeftType = null;
        public Image imgLeftQuality = null;
        public Text txtTips = null;
        public GameObject goLeftMax = null;
        public Image imgLeftPro = null;
        public Button btnRight = null;
        public Text txtRightTitle = null;
        public Text txtRightType1 = null;
        public Text txtRightType2 = null;
        public Text txtRightVal1 = null;
        public Text txtRightVal2 = null;
        public Image imgRightType = null;
        public Image imgRightQuality = null;
        public GameObject goRightMax = null;
        public GameObject goLeftEffect = null;
        public GameObject goRightEffect = null;
        public Image imgRightPro = null;
        public Image imgUp = null;
        public Image imgDown = null;
        public Button btnSagecraft = null;
        public Image imgCostItem = null;
        public Text txtCost = null;
        [PanelTextAttr(16078)]
        public Text txtTitle = null;
        [PanelTextAttr(16082)]
        public Text txtBtnUp = null;
        [PanelTextAttr(16080)]
        public Text txtSOld = null;
        [PanelTextAttr(16081)]
        public Text txtSNew = null;

        #endregion
        /// <summary>
        /// OnInit only adds click listeners. All state and reactions live in the controller's
        /// handlers.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            // The base OnInit runs first so that m_ctrl is set before the cast. The same
            // controller instance then receives every button event.
            var thisCtrl = m_ctrl as WeaponSagecraftCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(thisCtrl.OnCloseClick);
            }
            if (btnGoNext != null)
            {
                btnGoNext.onClick.AddListener(thisCtrl.OnGoNextClick);
            }
            if (btnSagecraft != null)
            {
                btnSagecraft.onClick.AddListener(thisCtrl.OnSagecraftClick);
            }
            if (btnLeft != null)
            {
                btnLeft.onClick.AddListener(thisCtrl.OnLeftClick);
            }
            if (btnRight != null)
            {
                btnRight.onClick.AddListener(thisCtrl.OnRightClick);
            }
        }
    }
}
