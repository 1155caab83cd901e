/*
 * Drives a modal message box from a MsgInfo passed when the panel is shown. It fills the title,
 * message and button labels, and switches between a single OK button and a confirm/cancel pair. It
 * keeps the info so the click handlers can run the matching callback after closing the panel.
 */
using System;
using UnityEngine;

namespace SoltaDor
{
    public class DialogCtrl : BaseCtrl
    {
        private DialogPanel m_panel;
        private MsgInfo m_info;

        /// <summary>
        /// Dialog content and callbacks. Null callbacks are allowed and are skipped. When isConfirm
        /// is false, confirmText labels the OK button and cancelText is unused.
        /// </summary>
        public class MsgInfo
        {
            public string title;
            public string message;
            public bool isConfirm; // 确认 or 确认+取消
            public string confirmText;
            public string cancelText;
            public Action confirmFunc;
            public Action cancelFunc;
            public bool showCloseBtn;
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as DialogPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            ShowBox(data as MsgInfo);
        }

        private void ShowBox(MsgInfo info)
        {
            // Stored for the click handlers. If the data was not a MsgInfo, info is null and the
            // next line throws.
            m_info = info;
            m_panel.m_closeBtn.gameObject.SetActive(info.showCloseBtn);
            m_panel.Title = info.title;
            m_panel.Message = info.message;
            m_panel.IsConfirm = info.isConfirm;
            if (info.isConfirm)
            {
                m_panel.ConfirmText = info.confirmText;
                m_panel.CancelText = info.cancelText;
            }
            else
            {
                m_panel.OkText = info.confirmText;
            }
        }

        /// <summary>
        /// The close button counts as cancel in a two-button box and as confirm in a single-OK box,
        /// so every exit runs exactly one callback.
        /// </summary>
        public void OnCloseClick()
        {
            if (m_info.isConfirm)
            {
                OnCancelClick();
            }
            else
            {
                OnConfirmClick();
            }

        }

        public void OnConfirmClick()
        {
            // The panel closes before the callback runs.
            ClosePanel();

            if (m_info.confirmFunc != null)
            {
                m_info.confirmFunc.Invoke();
            }
        }

        public void OnCancelClick()
        {
            ClosePanel();

            if (m_info.cancelFunc != null)
            {
                m_info.cancelFunc.Invoke();
            }
        }



    }
}
