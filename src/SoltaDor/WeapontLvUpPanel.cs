/*
 * Binds the WeapontLvUp prefab to WeapontLvUpCtrl and holds the result popup's widgets, which the
 * controller fills and animates in OnPanelShow and ShowRealStars.
 */
using UnityEngine;
using UnityEngine.UI;
using UniCore;

namespace SoltaDor
{
    [PrefabName("WeapontLvUp")]
    [PanelCtrlType(typeof(WeapontLvUpCtrl))]
    public class WeapontLvUpPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text txtWeaponName;
        public UIList lstStars;
        public Image imgIcon;
        public Image imgEffect;
        public Image imgType;
        public Image imgStarEffect;

        public GameObject goSkillInfo;
        public Text txtSkillType;
        public Text txtSkillName;
        public Text txtSkillDesc;
        public Image imgSkillIcon;
        public Text txtPowerSkillType;
        public Text txtPowerSkillName;
        public Text txtPowerSkillDesc;
        public Image imgPowerSkillIcon;

        protected override void OnInit()
        {
            base.OnInit();
            WeapontLvUpCtrl ctrl = m_ctrl as WeapontLvUpCtrl;
            if (m_closeBtn != null)
            {
                // Closing goes through OnCloseClick, so the controller's 0.3 s guard applies.
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            }
        }
    }
}
