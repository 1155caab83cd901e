/*
 * Drives the chat panel's view from ChatModel and TeamModel. Init caches the panel, sets the item
 * templates of every list and subscribes to new-message and close-popup events. SetChannel is the
 * one path that shows a page. It records the channel in ChatModel, clears its unread count,
 * toggles the page objects and button highlights by the channel's integer value, and refills that
 * page's list. Sending filters the input, hands it to ChatModel and keeps accepted texts in a
 * local history. The emoji, quick-phrase and history popup shares one set of pages chosen by
 * ChatCustomState the same way.
 */
using System.Collections.Generic;
using msg;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Controller of the persistent chat panel: opens and closes the main view, switches the
    /// channel pages, sends the input, and fills the emoji, quick phrase and history lists.
    /// </summary>
    public class ChatSystemCtrl : BaseCtrl
    {
        /// <summary>
        /// Cast in Init; every other method assumes Init has run.
        /// </summary>
        private ChatSystemPanel m_panel;

        /// <summary>
        /// Texts this player sent, newest last (the history page).
        /// </summary>
        private List<ChatShortData> m_history = new List<ChatShortData>();

        public override void Init()
        {
            base.Init();
            m_panel = Panel as ChatSystemPanel;
            m_panel.world.InitTemplete<ChatItem>();
            m_panel.team.InitTemplete<ChatItem>();
            m_panel.recruit.InitTemplete<ChatItem>();
            m_panel.system.InitTemplete<SysItem>();
            m_panel.m_Face.InitTemplete<ChatFace>();
            m_panel.m_ChatTip.InitTemplete<ChatShortCut>();
            m_panel.m_History.InitTemplete<ChatShortCut>();
            Messenger.AddListener((int)Chats.ReFreshLastMsg, OnChatReceived);
            // Removed in DeInit with the same method groups, which compare equal as delegates.
            Messenger.AddListener((int)Chats.CloseCustomPanel, CloseCustom);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener((int)Chats.ReFreshLastMsg, OnChatReceived);
            Messenger.RemoveListener((int)Chats.CloseCustomPanel, CloseCustom);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // The main view's open state lives in ChatModel, so it is restored when the panel is
            // shown again, while the popups always start closed.
            m_panel.m_mainPanel.SetActive(ChatModel.Instance.Visable);
            m_panel.m_TotalcustomPanel.SetActive(false);
            m_panel.m_totalTip.SetActive(false);
            m_panel.m_hasworld.isOn = ChatModel.Instance.hasWorldAudio;
            m_panel.m_hasTeam.isOn = ChatModel.Instance.hasTeamAudio;
            FreshLastMsg();
            // The page is refreshed only when the main view is visible, because SetChannel also
            // clears the unread count and would mark messages read that nobody saw.
            if (ChatModel.Instance.Visable)
                SetChannel(ChatModel.Instance.ChatState);
        }

        private void OnChatReceived()
        {
            FreshLastMsg();
            if (ChatModel.Instance.Visable)
                SetChannel(ChatModel.Instance.ChatState);
            // The tip point is optional on the prefab, hence the null check.
            if (m_panel.m_tipPoint != null)
                m_panel.m_tipPoint.StartAni();
        }

        private void FreshLastMsg()
        {
            m_panel.m_showName.text = ChatModel.Instance.LastName;
            m_panel.m_showInfo.text = ChatModel.Instance.ReplaceSpace(ChatModel.Instance.LastInfo);
        }

        public void OnMainShow()
        {
            ChatModel.Instance.Visable = true;
            m_panel.m_mainPanel.SetActive(true);
            SetChannel(ChatModel.Instance.ChatState);
        }

        public void OnMainHide()
        {
            ChatModel.Instance.Visable = false;
            m_panel.m_mainPanel.SetActive(false);
            // Hiding the main view also closes the emoji popup and the player tip.
            CloseCustom();
            ClosrPlayerTip();
        }

        public void WorldBtn()
        {
            SetChannel(ChatMsgState.ChannelWorld);
        }

        public void TeamBtn()
        {
            SetChannel(ChatMsgState.ChannelTeam);
        }

        public void RecruitBtn()
        {
            SetChannel(ChatMsgState.ChannelRecruit);
        }

        public void SystemBtn()
        {
            SetChannel(ChatMsgState.ChannelSystem);
        }

        /// <summary>
        /// Shows one channel page (index as ChatMsgState) and marks its messages read.
        /// </summary>
        private void SetChannel(ChatMsgState state)
        {
            ChatModel.Instance.ChatState = state;
            ChatModel.Instance.ClearTypeCount(state);
            // Pages and buttons are matched by their array position, so both arrays must follow
            // the order of ChatMsgState.
            int index = (int)state;
            for (int i = 0; i < m_panel.m_ChatPanel.Length; i++)
                m_panel.m_ChatPanel[i].SetActive(i == index);
            for (int i = 0; i < m_panel.m_pageBtns.Length; i++)
            {
                // Buttons without a "Select" child are skipped.
                Transform select = m_panel.m_pageBtns[i].transform.Find("Select");
                if (select != null)
                    select.gameObject.SetActive(i == index);
            }
            // The team page still gets its list filled; the no-team hint is simply shown over it.
            bool noTeam = state == ChatMsgState.ChannelTeam && !TeamModel.Instance.hasTeam;
            m_panel.m_noTeam.SetActive(noTeam);
            switch (state)
            {
                case ChatMsgState.ChannelWorld:
                    m_panel.world.UpdateData(ChatModel.Instance.WorldChats);
                    break;
                case ChatMsgState.ChannelTeam:
                    m_panel.team.UpdateData(ChatModel.Instance.TeamChats);
                    break;
                case ChatMsgState.ChannelRecruit:
                    m_panel.recruit.UpdateData(ChatModel.Instance.RecruitChats);
                    break;
                case ChatMsgState.ChannelSystem:
                    // System messages are copied into a fresh ChatSysData list on every call, with
                    // the time and content taken from each DChat.
                    List<ChatSysData> sys = new List<ChatSysData>();
                    for (int i = 0; i < ChatModel.Instance.SysChats.Count; i++)
                    {
                        DChat chat = ChatModel.Instance.SysChats[i];
                        sys.Add(new ChatSysData { times = chat.time, msg = chat.content });
                    }
                    m_panel.system.UpdateData(sys);
                    break;
            }
            if (m_panel.m_tipPoint != null)
                m_panel.m_tipPoint.StartAni();
        }

        /// <summary>
        /// Sends the input to the shown channel. Empty input and the system channel send nothing;
        /// the world channel then waits out its cooldown.
        /// </summary>
        public void SendMessage()
        {
            if (!m_panel.hasBtn)
            {
                // While hasBtn is false, the input is refused with the hint and kept as typed.
                m_panel.m_cantInfo.gameObject.SetActive(true);
                return;
            }
            string text = m_panel.m_input.text;
            ChatMsgState state = ChatModel.Instance.ChatState;
            // The system channel never sends, and the team channel needs a team.
            if (state == ChatMsgState.ChannelSystem)
                return;
            if (state == ChatMsgState.ChannelTeam && !TeamModel.Instance.hasTeam)
                return;
            // Sensitive words go out masked.
            text = WordsFilter.Inst.ReplaceAllBadWord(text);
            // When ChatModel refuses the text, the input is kept and nothing goes into the
            // history.
            if (!ChatModel.Instance.SendMessage(state.ToString(), text, false))
                return;
            m_history.Add(new ChatShortData { msg = text, isShortcut = false });
            m_panel.m_input.text = string.Empty;
            // Only the world channel broadcasts SetBtnEvent after a send.
            if (state == ChatMsgState.ChannelWorld)
                Messenger.Broadcast((int)Chats.SetBtnEvent);
        }

        public void Custom()
        {
            // Acts as a toggle, and opening it always lands on the emoji page.
            bool show = !m_panel.m_TotalcustomPanel.activeSelf;
            m_panel.m_TotalcustomPanel.SetActive(show);
            if (show)
                FaceBtn();
        }

        public void CloseCustom()
        {
            m_panel.m_TotalcustomPanel.SetActive(false);
        }

        private void SetCustomPage(ChatCustomState state)
        {
            int index = (int)state;
            // Same ordering rule as the channel pages: m_CustPanel must follow ChatCustomState.
            for (int i = 0; i < m_panel.m_CustPanel.Length; i++)
                m_panel.m_CustPanel[i].SetActive(i == index);
        }

        public void FaceBtn()
        {
            SetCustomPage(ChatCustomState.Face);
            // The emoji list is refilled from config every time this page is opened.
            m_panel.m_Face.UpdateData(ConfChatEmoji.array);
        }

        /// <summary>
        /// Quick phrases go out as their "sn:type" code.
        /// </summary>
        public void ShortCutBtn()
        {
            SetCustomPage(ChatCustomState.ShortCut);
            List<ChatShortData> list = new List<ChatShortData>();
            for (int i = 0; i < ConfChatShortcut.array.Count; i++)
            {
                ConfChatShortcut conf = ConfChatShortcut.array[i];
                // For example, sn 12 and type 3 give the code "12:3".
                list.Add(new ChatShortData { msg = conf.fastReply, cutCode = conf.sn + ":" + conf.type, isShortcut = true });
            }
            m_panel.m_ChatTip.UpdateData(list);
        }

        public void HistoryBtn()
        {
            SetCustomPage(ChatCustomState.History);
            // Refilled on each opening, so texts sent since the last opening show up then.
            m_panel.m_History.UpdateData(m_history);
        }

        /// <summary>
        /// Shows or hides the voice settings (the world and team toggles).
        /// </summary>
        public void Audio()
        {
            m_panel.m_downObj.SetActive(!m_panel.m_downObj.activeSelf);
        }

        public void Friends()
        {
            PanelManager.Instance.Open<MailFriendPanel>();
        }

        public void ClosrPlayerTip()
        {
            m_panel.m_totalTip.SetActive(false);
        }

        // The player tip's actions have no request in the protocol; each closes the tip.
        public void AddFriend()
        {
            ClosrPlayerTip();
        }

        public void PrivateChat()
        {
            ClosrPlayerTip();
        }

        public void WatchInfo()
        {
            ClosrPlayerTip();
        }

        public void BanPlayer()
        {
            ClosrPlayerTip();
        }

        public void InvitePlayer()
        {
            ClosrPlayerTip();
        }

        public void ReportPlayer()
        {
            ClosrPlayerTip();
        }
    }
}
