/*
 * View for the message box. At init it wires the close, OK, confirm and cancel buttons to the
 * controller's handlers and caches each button's child Text as its label; at deinit it removes
 * those listeners. Every button is optional, and unassigned ones are skipped both when wiring and
 * in the write-only setters. The controller uses those setters to fill text and choose the layout.
 * The panel sits on the top layer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("Dialog")]
    [PanelCtrlType(typeof(DialogCtrl))]
    public class DialogPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_title;
        public Text m_message;
        public Button m_okBtn;
        public Button m_confirmBtn;
        public Button m_cancelBtn;
        

        /// <summary>
        /// Labels found under the buttons in OnInit; each stays null if its button is unassigned or
        /// has no Text child.
        /// </summary>
        private Text m_okLb;
        private Text m_confirmLb;
        private Text m_cancelLb;
        
        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as DialogCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.OnCloseClick);
            if (m_okBtn != null)
            {
                // OK and confirm both route to OnConfirmClick; IsConfirm keeps only one of them
                // visible.
                m_okBtn.onClick.AddListener(ctrl.OnConfirmClick);
                m_okLb = m_okBtn.GetComponentInChildren<Text>();
            }
            if (m_confirmBtn != null)
            {
                m_confirmBtn.onClick.AddListener(ctrl.OnConfirmClick);
                m_confirmLb = m_confirmBtn.GetComponentInChildren<Text>();
            }
            if (m_cancelBtn != null)
            {
                m_cancelBtn.onClick.AddListener(ctrl.OnCancelClick);
                m_cancelLb = m_cancelBtn.GetComponentInChildren<Text>();
            }
            
            Layer = PanelLayer.Top;
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            // m_ctrl must still be the same controller so that RemoveListener matches the
            // delegates added in OnInit.
            var ctrl = m_ctrl as DialogCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.RemoveListener(ctrl.OnCloseClick);
            if (m_okBtn != null)
                m_okBtn.onClick.RemoveListener(ctrl.OnConfirmClick);
            if (m_confirmBtn != null)
                m_confirmBtn.onClick.RemoveListener(ctrl.OnConfirmClick);
            if (m_cancelBtn != null)
                m_cancelBtn.onClick.RemoveListener(ctrl.OnCancelClick);
        }

        public string Title
        {
            set
            {
                if (m_title != null)
                    m_title.text = value;
            }
        }

        public string Message
        {
            set
            {
                if (m_message != null)
                    m_message.text = value;
            }
        }

        /// <summary>
        /// OkText, ConfirmText and CancelText write to labels cached in OnInit, so they do nothing
        /// before it has run.
        /// </summary>
        public string OkText
        {
            set
            {
                if (m_okLb != null)
                    m_okLb.text = value;
            }
        }

        public string ConfirmText
        {
            set
            {
                if (m_confirmLb != null)
                    m_confirmLb.text = value;
            }
        }

        public string CancelText
        {
            set
            {
                if (m_cancelLb != null)
                    m_cancelLb.text = value;
            }
        }

        /// <summary>
        /// True shows the confirm and cancel buttons and hides OK; false does the reverse.
        /// </summary>
        public bool IsConfirm
        {
            set
            {
                if (m_okBtn != null)
                    m_okBtn.gameObject.SetActive(!value);
                if (m_confirmBtn != null)
                    m_confirmBtn.gameObject.SetActive(value);
                if (m_cancelBtn != null)
                    m_cancelBtn.gameObject.SetActive(value);
            }
        }

    }
}
