/*
 * View for the promotion panel on the AboveWindow layer. OnInit binds the close and promote
 * buttons to PromoteCtrl when they are assigned, and OnSetText fills three static labels from
 * system messages 63, 64 and 65.
 */
using UnityEngine.UI;
using UnityEngine;

namespace SoltaDor
{
    [PrefabName("Promote")]
    [PanelCtrlType(typeof(PromoteCtrl))]
    public class PromotePanel : BasePanel
    {

        public Button m_closeBtn;
        public Button btnPromote;
        public Text txtLvDesc;
        public Text txtQuestDesc;
        public Text m_condition;
        public Text m_needLv;
        public Text m_btn;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.AboveWindow;

            var ctrl = m_ctrl as PromoteCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }

            if (btnPromote != null)
            {
                btnPromote.onClick.AddListener(ctrl.OnPromoteClick);
            }
        }
        /// <summary>
        /// Only these three labels are filled here; txtLvDesc and txtQuestDesc are filled by the
        /// controller when the panel is shown.
        /// </summary>
        public override void OnSetText()
        {
            SysMsgManager.SetText(m_condition, 63);
            SysMsgManager.SetText(m_needLv, 64);
            SysMsgManager.SetText(m_btn, 65);
        }
    }
}
