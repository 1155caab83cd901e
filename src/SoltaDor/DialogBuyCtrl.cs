/*
 * Drives a buy-confirmation dialog. OnPanelShow takes a BuyMsgInfo as the show data and copies its
 * texts into the panel; the confirm and cancel handlers close the panel and then run the matching
 * callback. m_info is kept from show to click, so the callbacks that run are those of the most
 * recent show.
 */
using System;
using UnityEngine.UI;

namespace SoltaDor
{
    public class DialogBuyCtrl : BaseCtrl
    {
        private DialogBuyPanel m_panel;
        private BuyMsgInfo m_info;

        public class BuyMsgInfo
        {
            public string title;
            public string message;
            public string gold;
            public string msgBuy;
            public string msg2;
            public string confirmText;
            public Action confirmFunc;
            public Action cancelFunc;
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as DialogBuyPanel;
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_info = data as BuyMsgInfo;
            // Missing or wrongly typed data falls back to an empty BuyMsgInfo, so neither the
            // labels below nor the click handlers ever see a null m_info.
            if (m_info == null)
            {
                m_info = new BuyMsgInfo();
            }
            m_panel.m_title.text = m_info.title;
            m_panel.m_message.text = m_info.message;
            m_panel.m_gold.text = m_info.gold;
            m_panel.m_msgBuy.text = m_info.msgBuy;
            m_panel.m_msg2.text = m_info.msg2;
            // An empty confirmText keeps the label the button already has.
            if (!string.IsNullOrEmpty(m_info.confirmText))
            {
                m_panel.m_confirmBtn.GetComponentInChildren<Text>().text = m_info.confirmText;
            }
        }

        public void OnConfirmClick()
        {
            // Closes before invoking, so a callback that opens this dialog again runs after it has
            // been closed.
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
