/*
 * Binds the input dialog's close and confirm buttons to its InPutDialogCtrl when the panel
 * initializes, puts the panel on the Top layer, and removes those same listeners on de-init.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// 输入弹框: a title, a message, an input field and a confirm button.
    /// </summary>
    [PrefabName("InPutDialog")]
    [PanelCtrlType(typeof(InPutDialogCtrl))]
    public class InPutDialogPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_title;
        public Text m_message;
        public InputField m_input;
        public Button m_confirmBtn;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as InPutDialogCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            if (m_confirmBtn != null)
                m_confirmBtn.onClick.AddListener(ctrl.OnConfirmClick);
            Layer = PanelLayer.Top;
        }

        protected override void OnDeInit()
        {
            var ctrl = m_ctrl as InPutDialogCtrl;
            base.OnDeInit();
            if (m_closeBtn != null)
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            if (m_confirmBtn != null)
                m_confirmBtn.onClick.RemoveListener(ctrl.OnConfirmClick);
        }
    }
}
