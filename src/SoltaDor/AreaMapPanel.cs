/*
 * Map panel view holding the scene references that AreaMapCtrl drives. It is built from the OldMap
 * prefab and sits on the window layer. Both the close and camp buttons go to CloseThePanel, which
 * closes the panel in the main town and otherwise loads the main town.
 */
namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;

    [PanelCtrlType(typeof(AreaMapCtrl)), PrefabName("OldMap")]
    public class AreaMapPanel : BasePanel
    {
        public Button m_closeBtn;
        public Transform m_mapbg;
        public Button m_camp;
        public GameObject m_redpoint;
        public GameObject m_escui;

        public Text m_title;
        public Transform m_point;
        public AnimationCurve m_aniCurve;

        public Text m_campText;
        public Text m_juqingAward;
        public Text m_exit;
        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.Window;
            AreaMapCtrl ctrl = m_ctrl as AreaMapCtrl;
            // Unassigned buttons are skipped, both here and in OnDeInit.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.CloseThePanel);
            }
            if (m_camp)
            {
                m_camp.onClick.AddListener(ctrl.CloseThePanel);
            }
        }

        public override void OnSetText()
        {
            // These texts come from system message ids through SysMsgManager.
            SysMsgManager.SetText(m_campText, 137);
            SysMsgManager.SetText(m_juqingAward, 134);
            m_exit.text = SysMsgManager.GetMsg(45);
        }
        protected override void OnDeInit()
        {
            base.OnDeInit();
            AreaMapCtrl ctrl = m_ctrl as AreaMapCtrl;
            if (m_closeBtn)
            {
                // Removes the listeners OnInit added, matched by the same controller method.
                m_closeBtn.onClick.RemoveListener(ctrl.CloseThePanel);
            }
            if (m_camp)
            {
                m_camp.onClick.RemoveListener(ctrl.CloseThePanel);
            }
        }
    }
}
