/*
 * Prefab view for the cloak-obtained popup, shown on the SecWindow layer. OnInit wires the close
 * and skill buttons to the controller, each only when it is assigned in the prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(CloakGetCtrl))]
    [PrefabName("CloakGet")]
    public class CloakGetPanel : BasePanel
    {

        public Button m_closeBtn;
        public Transform m_infos; // 父物体
        public Image m_mianImg;//皮肤大图
        public Image m_skillImg;//技能图   
        public Button m_skillBtn;
        public Text m_cloakName;
        public Text m_title;

        protected override void OnInit()
        {
            base.OnInit();
            // The cast relies on the controller being a CloakGetCtrl, as the PanelCtrlType
            // attribute declares.
            var ctrl = m_ctrl as CloakGetCtrl;
            Layer = PanelLayer.SecWindow;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

            if (m_skillBtn)
            {
                m_skillBtn.onClick.AddListener(ctrl.ShowSkillTips);
            }
        }
    }
}
