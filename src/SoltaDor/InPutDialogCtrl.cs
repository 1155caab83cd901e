/*
 * Runs a text-input dialog: OnPanelShow takes an InputMsgInfo and sets the title, message, button
 * label and the field's content type, clearing any earlier text; the confirm click passes the
 * typed text to the info's callback.
 */
using System;
using UnityEngine.UI;

namespace SoltaDor
{
    public class InPutDialogCtrl : BaseCtrl
    {
        private InPutDialogPanel m_panel;
        private InputMsgInfo m_info;

        public class InputMsgInfo
        {
            public string title;
            public string message;
            public string confirmText;
            public Action<string> confirmFunc;
            /// <summary>
            /// Sets what the InputField accepts, such as whole numbers only or masked password
            /// entry.
            /// </summary>
            public InputField.ContentType contentType;
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as InPutDialogPanel;
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // There is no fallback here: data must be an InputMsgInfo, since the next lines read
            // its fields.
            m_info = data as InputMsgInfo;
            m_panel.m_title.text = m_info.title;
            m_panel.m_message.text = m_info.message;
            m_panel.m_confirmBtn.GetComponentInChildren<Text>().text = m_info.confirmText;
            m_panel.m_input.contentType = m_info.contentType;
            // Cleared on each show so text typed for an earlier request is not handed on again.
            m_panel.m_input.text = string.Empty;
        }

        /// <summary>
        /// Hands the text on and stays open; the caller closes the dialog once the input is
        /// accepted (e.g. TeamModule on a team password).
        /// </summary>
        public void OnConfirmClick()
        {
            if (m_info != null && m_info.confirmFunc != null)
            {
                m_info.confirmFunc.Invoke(m_panel.m_input.text);
            }
        }
    }
}
