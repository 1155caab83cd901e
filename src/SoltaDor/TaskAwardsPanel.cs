/*
 * View for TaskAwardsCtrl. It places the panel above windows, binds both close buttons to
 * ClosePanel and sets the confirm label from a message id. The controller decides which close
 * button is usable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(TaskAwardsCtrl))]
    [PrefabName("TaskAwards")]
    public class TaskAwardsPanel : BasePanel
    {
        public Button m_closeBtn;

        public Text m_titleTxt;

        public Text m_mainInfo;

        public GameObject[] m_awards;

        public Button m_closeDownBtn;

        public Text m_confirm;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.AboveWindow;
            var ctrl = m_ctrl as TaskAwardsCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_closeDownBtn)
                m_closeDownBtn.onClick.AddListener(ctrl.ClosePanel);
        }

        /// <summary>
        /// Fills the confirm label from message 139 through SysMsgManager.
        /// </summary>
        public override void OnSetText()
        {
            SysMsgManager.SetText(m_confirm, 139);
        }
    }
}
