/*
 * Init half of the skill picker panel. It holds the close button, the skill list and the title
 * label, and wires the close button to the controller's ClosePanel when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("SelectSkill")]
    [PanelCtrlType(typeof(SelectSkillCtrl))]
    public partial class SelectSkillPanel : BasePanel
    {
        public Button m_closeBtn;
        public UIList lstAllSkills;

        [PanelTextAttr(25030)] public Text txtTitle;
        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as SelectSkillCtrl;

            if (m_closeBtn!= null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
        }
    }
}
