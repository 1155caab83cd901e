/*
 * Declares the star-up window's widgets and wires its buttons to WeaponStarUpCtrl, and defines the
 * list item that shows one weapon by its sn. OnInit and OnDeInit add and remove the same
 * controller methods on the same buttons. Each button sits behind a null check, so a prefab may
 * leave any of them unset. WeaponUIItem keeps the weapon's config row from Init, so a click can
 * build a msg.DWeapon and open the skill tips panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(WeaponStarUpCtrl))]
    [PrefabName("WeaponStarUp")]
    public class WeaponStarUpPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button m_closeBtn2;
        public Button m_getTip;
        public Button m_getTip2;
        public Image imgIcon;
        public UIList lstStars;

        public Button btnUp;
        public Button btnLvUp;
        public UIList lstAllAttr;
        public Text txtCost;
        public Image imgCost;

        public Image imgWeaponType;
        public Text txtWeaponName;
        public GameObject goStarUp;
        public GameObject goLvUp;
        //升阶
        public WeaponUIItem curWeaponItem;
        public UIList lstUnlockWeapons;

        public Image imgLvUpCost;
        public Text txtLvUpCost;
        public AttrListItem skillItem;
        public AttrListItem powerSkillItem;

        /// <summary>
        /// These labels are filled from the message ids in their attributes; both get-tip labels
        /// share one id.
        /// </summary>
        [PanelTextAttr(16067)] public Text txtBtnUpName;
        [PanelTextAttr(16068)] public Text txtBtnLvUpName;
        [PanelTextAttr(205)] public Text txtGetTip;
        [PanelTextAttr(205)] public Text txtGetTip2;
        [PanelTextAttr(16095)] public Text normalAtk;
        [PanelTextAttr(16096)] public Text hardAtk;

        protected override void OnInit()
        {
            base.OnInit();
            WeaponStarUpCtrl ctrl = m_ctrl as WeaponStarUpCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_closeBtn2 != null)
            {
                m_closeBtn2.onClick.AddListener(ctrl.ClosePanel);
            }
            if (btnUp != null)
            {
                btnUp.onClick.AddListener(ctrl.OnUpStarClick);
            }
            if (btnLvUp != null)
            {
                // Both the star and advance buttons call OnUpStarClick, and both get-tip buttons
                // call OpenTip.
                btnLvUp.onClick.AddListener(ctrl.OnUpStarClick);
            }
            if (m_getTip != null)
            {
                m_getTip.onClick.AddListener(ctrl.OpenTip);
            }
            if (m_getTip2 != null)
            {
                m_getTip2.onClick.AddListener(ctrl.OpenTip);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            // Removes the listeners using new method-group delegates, which UnityEvent matches to
            // the ones added in OnInit by target and method.
            WeaponStarUpCtrl ctrl = m_ctrl as WeaponStarUpCtrl;
            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }
            if (m_closeBtn2 != null)
            {
                m_closeBtn2.onClick.RemoveListener(ctrl.ClosePanel);
            }
            if (btnUp != null)
            {
                btnUp.onClick.RemoveListener(ctrl.OnUpStarClick);
            }
            if (btnLvUp != null)
            {
                btnLvUp.onClick.RemoveListener(ctrl.OnUpStarClick);
            }
            if (m_getTip != null)
            {
                m_getTip.onClick.RemoveListener(ctrl.OpenTip);
            }
            if (m_getTip2 != null)
            {
                m_getTip2.onClick.RemoveListener(ctrl.OpenTip);
            }
        }
    }

    //设置武器列表的item子类
    public class WeaponUIItem : UIListItem
    {
        public Image imgQuality;
        public Image imgIcon;
        public Image imgType;
        //文本控件
        public Text txtName;
        public Button btnItem;

        private ConfWeaponBasic m_cfgWeapon;

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            if (btnItem != null)
            {
                btnItem.onClick.AddListener(OnItemClick);
            }
        }

        /// <summary>
        /// Builds a preview msg.DWeapon for the clicked weapon and opens the skill tips panel with
        /// it. If the player's current weapon of that type has this sn, its advance and star are
        /// copied. Otherwise advance rows 1, 2, 3 and onward are scanned until one lists this sn,
        /// stopping at the first missing row, and the preview starts there with one star. For
        /// example, a weapon first listed in the third row gets that row's advLv and starLv 1; if
        /// no row lists it, both keep their defaults. sagecraftLv is always taken from the owned
        /// weapon.
        /// </summary>
        void OnItemClick()
        {
            msg.DWeapon data = new msg.DWeapon();
            data.type = m_cfgWeapon.attributeType;
            data.sn = m_cfgWeapon.sn;
            data.quality = m_cfgWeapon.quality;
            data.type = m_cfgWeapon.attributeType;
            msg.DWeapon dataTemp = WeaponsModel.Instance.GetWeapon(data.type);
            if (dataTemp.sn == data.sn)
            {
                data.advanceLv = dataTemp.advanceLv;
                data.starLv = dataTemp.starLv;
            }
            else
            {
                int _pos = 1;
                ConfWeaponAdvance superAdv = ConfWeaponAdvance.Get(data.type, _pos++);
                while (superAdv != null)
                {
                    var advSub = WeaponsModel.Instance.GetAdvSub(superAdv, data.sn);
                    if (advSub != null)
                    {
                        data.advanceLv = superAdv.advLv;
                        data.starLv = 1;
                        break;
                    }
                    superAdv = ConfWeaponAdvance.Get(data.type, _pos++);
                }
            }
            data.sagecraftLv = dataTemp.sagecraftLv;
            PanelManager.Instance.Open<WeaponSkillTipsPanel>(data);
        }

        /// <summary>
        ///更新数据
        /// </summary>
        ///<param name="data"> weapon sn </param>
        public override void UpdateData(object data)
        {
            // data is unboxed as int, so any other type throws InvalidCastException.
            int weaponSn = (int)data;
            Init(weaponSn);
        }

        /// <summary>
        /// Also called directly by WeaponStarUpCtrl. It must run before a click, since OnItemClick
        /// reads m_cfgWeapon. The type sprite name is "weapondef_" plus attributeType, so
        /// attributeType 2 gives "weapondef_2".
        /// </summary>
        public void Init(int weaponSn)
        {
            m_cfgWeapon = ConfWeaponBasic.Get(weaponSn);
            ImageLoader.LoadSpriteAsync(m_cfgWeapon.icon, imgIcon);
            ImageLoader.LoadSprite("weapondef_" + m_cfgWeapon.attributeType, imgType);
            txtName.text = m_cfgWeapon.name;
        }
    }
}
