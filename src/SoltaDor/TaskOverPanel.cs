/*
 * Shows the task-over popup built from the "TaskOver" prefab, on the secondary window layer,
 * driven by a TaskOverCtrl. OnInit wires the close button to the controller's ClosePanel and
 * OnDeInit removes that handler. OnSetText fills the two labels from system messages, and
 * BtnEnable turns the close button back on half a second after it is called.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

namespace SoltaDor
{
    [PrefabName("TaskOver")]
    [PanelCtrlType(typeof(TaskOverCtrl))]
    public class TaskOverPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_titleText;
        public Text m_branthtitle;
        public GameObject[] m_awards;
        public RectTransform m_bg;
        public RectTransform m_awardBg;
        public Text m_end;
        public Text m_confirm;

        protected override void OnInit()
        {
            base.OnInit();
                
            Layer = PanelLayer.SecWindow;
            var ctrl = m_ctrl as TaskOverCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
        }
        protected override void OnDeInit()
        {
            // RemoveListener only drops a delegate with the same target and method as the one
            // added, so the same controller's ClosePanel is used here.
            var ctrl = m_ctrl as TaskOverCtrl;
            base.OnDeInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
        }
        public override void OnSetText()
        {
            // Labels come from message ids 138 and 139.
            SysMsgManager.SetText(m_end, 138);
            SysMsgManager.SetText(m_confirm, 139);
        }
        public void BtnEnable()
        {
            // The method is named by string, so renaming SetEnableTrue stops this call without a
            // compile error.
            Invoke("SetEnableTrue",0.5f);
        }
        void SetEnableTrue()
		{
            m_closeBtn.enabled = true;
		}
	}
}
