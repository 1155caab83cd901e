/*
 * Holds the weapon screen's Inspector-assigned widgets, which WeaponCtrl fills and reads through
 * its panel reference. The attributes tie the panel to its prefab and to WeaponCtrl. OnInit
 * connects each button to a controller handler and sets the scene name that the controller later
 * uses to find the weapon model's anchor.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
    [PrefabName("Weapon")]
    [PanelCtrlType(typeof(WeaponCtrl))]
    public class WeaponPanel : BasePanel
    {

        public Button m_closeBtn;
        public Button btnTTL;

        public CurrencyItem starUpCost;
        public CurrencyItem sagecraftCost;

        public Image imgWeapon1Red;//小红点
        public Image imgWeapon2Red;
        public Image imgWeaponStarUpRed;
        public Image imgWeaponSageRed;
        public Image imgWeapon1Quality;
        public Image imgWeapon2Quality;

        public GameObject goWeapon1Selected;
        public GameObject goWeapon2Selected;

        public Text txtDesc;

        public Button btnWeapon1;
        public Image imgWeapon1Icon;
        public Text txtWeapon1Name;
        public Image imgWeapon1Type;

        public Button btnWeapon2;
        public Image imgWeapon2Icon;
        public Text txtWeapon2Name;
        public Image imgWeapon2Type;

        public UIList lstStars;

        public Text txtSagecraftLv;
        public Text txtSkillType;
        public Text txtSkillName;
        public Text txtSkillDesc;
        public Image imgSkillIcon;

        public Text txtPowerSkillType;
        public Text txtPowerSkillName;
        public Text txtPowerSkillDesc;
        public Image imgPowerSkillIcon;

        public UIList lstAttrs;

        public Image imgStarUpCost;
        public Text txtStarUpCost;
        public Button btnStarUp;
        public Text txtStarUp;

        public Image imgSagecraftCost;
        public Text txtSagecraftCost;
        public Button btnSagecraft;

        /// <summary>
        /// Receives the loaded weapon model through the controller's load callback.
        /// </summary>
        [Header("旋转武器")]
        public DragRotate m_rotate;

        //文本
        [PanelTextAttr(16089)]
        public Text txtSTree;
        [PanelTextAttr(16067)]
        public Text txtSStarUp;
        [PanelTextAttr(16078)]
        public Text txtSSage;
        [PanelTextAttr(16090)]
        public Text txtSAttr;
        [PanelTextAttr(18003)]
        public Text m_totalWatch;
        [PanelTextAttr(204)]
        public Text m_playDesc;

        protected override void OnInit()
        {
            base.OnInit();

            // Each listener is added only when its button is assigned, so a prefab without a given
            // button simply leaves that action unwired.
            WeaponCtrl ctrl = m_ctrl as WeaponCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

            if (btnWeapon1 != null)
            {
                btnWeapon1.onClick.AddListener(ctrl.OnWeapon1Click);
            }

            if (btnWeapon2 != null)
            {
                btnWeapon2.onClick.AddListener(ctrl.OnWeapon2Click);
            }

            if (btnStarUp != null)
            {
                btnStarUp.onClick.AddListener(ctrl.OnStarUpClick);
            }

            if (btnSagecraft != null)
            {
                btnSagecraft.onClick.AddListener(ctrl.OnSagecraftClick);
            }
            if(btnTTL!=null)
            {
                btnTTL.onClick.AddListener(ctrl.OnWeaponTreeClick);
            }
            // The controller resolves the model anchor through the panel's SceneName when it loads
            // a weapon.
            this.m_sceneName = GlobalParamConfig.WeaponSceneName;
        }
    }
}
