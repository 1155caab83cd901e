/*
 * Controls the mail and GM chat panel. Between Init and DeInit it listens on Messenger for open,
 * read, refresh, chat and badge events, and turns each into panel updates. Tab switching goes
 * through OpenCustomType, which stores the chosen MailType in MailFriendModel. The selected mail
 * id lives in MailFriendModel.Instance.index. MailItem.OnClick writes it, and showing the panel or
 * clicking the mail tab clears it. Showing the panel resets the selection, rebuilds the list with
 * no row selected and requests fresh mail data.
 */
using msg;
using UnityEngine;
using UnityEngine.UI;
using UniCore;

namespace SoltaDor
{
    public class MailFriendCtrl : BaseCtrl
    {
        MailFriendPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = this.Panel as MailFriendPanel;
            Messenger<DMail>.AddListener( (ushort)LocalNotify.GMMail_OpenMail, FreshMainInfo);
            Messenger<DMail>.AddListener((ushort)LocalNotify.GMMail_ReadItem, FreshMainBtn);
            Messenger<bool>.AddListener((ushort)LocalNotify.GMMail_Refresh, ChangeListInfo);
            Messenger.AddListener ((ushort)LocalNotify.GMMail_RecFriendChat, FreshInfo);
            Messenger.AddListener ((ushort)LocalNotify.GMMail_SetPoint, SetPoint);
		}

        public override void DeInit()
        {
            // Removes exactly the five listeners added in Init. Keep the two lists matched so no
            // handler stays registered after DeInit.
            base.DeInit();
            Messenger<DMail>.RemoveListener ((ushort)LocalNotify.GMMail_OpenMail, FreshMainInfo);
            Messenger<bool>.RemoveListener((ushort)LocalNotify.GMMail_Refresh, ChangeListInfo);
            Messenger<DMail>.RemoveListener((ushort)LocalNotify.GMMail_ReadItem, FreshMainBtn);
            Messenger.RemoveListener((ushort)LocalNotify.GMMail_RecFriendChat, FreshInfo);
            Messenger.RemoveListener ((ushort)LocalNotify.GMMail_SetPoint, SetPoint);
		}

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
			// The selection is cleared first, so no row is highlighted or opened when the list is
			// rebuilt below.
			MailFriendModel.Instance.index = string.Empty;
			// OpenCustomType returns early when the model's type is already Friend, so in that
			// case the tab state is left as it was.
			OpenCustomType (MailType.Friend);
            ReSetPanel(true);
            m_panel.m_noSelect.SetActive(false);
            m_panel.m_mailList.Clear();
            InitMailItem();
            // Opens the GM chat cooldown so the first send is allowed; see
            // MailFriendPanel.ChatSend.
            m_panel.gmTalkCd = true;
            if (MailFriendModel.Instance.MailType == MailType.Friend)
            {
                MailFriendModel.Instance.ReFreshHistory();
                MailFriendModel.Instance.RequestGmInfo();
                FreshInfo();
            }
            SetPoint();
            MailFriendModule.Instance.RequestMailInfo();
		}

        private void SetPoint()
        {
            // Badges are only updated while the panel is visible; OnPanelShow calls SetPoint again
            // each time the panel is shown.
            if (!m_panel.Visible)
            {
                return;
            }
            m_panel.m_mailpoint.SetActive(MailFriendModel.Instance.HasMailPoint());
            bool isGmPoint = MailFriendModel.Instance.HasGmPoint;
            // The single GM flag drives both the friend tab badge and the GM icon badge.
            m_panel.m_friendpoint.SetActive (isGmPoint);
            m_panel.m_gmPoint.SetActive (isGmPoint);
        }

        public override void OnPanelHide ()
		{
			base.OnPanelHide ();
			Messenger.Broadcast((ushort)LocalNotify.GMMAIL_CLOSED);
		}

		private void ReSetPanel(bool reset)
        {
            m_panel.m_noSelect.SetActive(reset);
            m_panel.m_mailMain.gameObject.SetActive(!reset);
		}

		public void OpenCustomType(MailType type)
		{
			if (MailFriendModel.Instance.MailType == type) {
				return;
			}
			MailFriendModel.Instance.MailType = type;
			// (int)type is used below as an index into m_btns and m_mainPanels.
			if ((int)type > m_panel.m_btns.Length) {
				return;
			}
            // The first child of every tab button is hidden, and then only the chosen tab's first
            // child is shown again.
            for (int i = 0; i < m_panel.m_btns.Length; i++)
            {
                Transform tran = m_panel.m_btns[i].transform.GetChild(0);
                tran.gameObject.SetActive(false);
            }
            switch (type) {
			case MailType.Friend:
                    SetFriendPanel();
                    break;
			case MailType.Mail:
					ReSetPanel (true);     
                    ChangeListInfo(true);
					break;
			default:
					break;
				}
            //打开当前
            Transform trans = m_panel.m_btns[(int)type].transform.GetChild (0);
			trans.gameObject.SetActive (true);
            for (int i = 0; i < m_panel.m_mainPanels.Length; i++)
            {
                // Panel i is active only when i equals (int)type; for example, a type whose value
                // is 1 shows only m_mainPanels[1].
                m_panel.m_mainPanels[i].gameObject.SetActive(i == (int)type);
            }
		}
        
        private void SetFriendPanel()
        {
            m_panel.m_MainInfo.SetActive(false);
            m_panel.m_NoneMain.SetActive(true);
        }

        public void OnClickTalkToGm()
        {
            OpenFriendMain(-1);
        }

        public void ChatSend()
        {
            string senttxt = m_panel.m_chatInput.text;
            if (string.IsNullOrEmpty(senttxt))
            {
				PopupManager.ShowTips (SysMsgManager.GetMsg(17502));
                return;
            }
            // Closes the cooldown; MailFriendPanel reopens it one second later.
            m_panel.gmTalkCd = false;
            MailFriendModel.Instance.SendGmChat(senttxt);
            
            m_panel.m_chatInput.text = string.Empty;
        }

        private void OpenFriendMain(int index)
        {
            m_panel.m_NoneMain.SetActive(false);
            // Only -1 opens the GM chat view; any other value just hides the placeholder.
            if (index==-1)
            {
                m_panel.m_MainInfo.SetActive(true);
                FreshInfo();
                FreshGminfo();
            }
            // Opening the chat clears the GM point in the model, and SetPoint then hides both GM
            // badges.
            MailFriendModel.Instance.OpenGmTalkDelPoint();
            this.SetPoint();
        }

        void FreshGminfo()
        {
            m_panel.m_friendMainName.text = SysMsgManager.GetMsg(30003);
            m_panel.m_friendMainInfo.text = SysMsgManager.GetMsg(30004);
        }

        void FreshInfo()
        {
            // On the friend tab with no chat items nothing is redrawn. On another tab the list is
            // still updated even when it is empty.
            if(MailFriendModel.Instance.gmchatItem.Count <= 0&&MailFriendModel.Instance.MailType == MailType.Friend)
            {
                return;
            }
            MailFriendModel.Instance.SortNum();
            m_panel.m_chatList.UpdateData(MailFriendModel.Instance.gmchatItem);
            // After 0.1 s, down scrolls the chat to the bottom, because a
            // verticalNormalizedPosition of 0 is the lower edge.
            ApplicationMgr.Get().ScheduleCallback(0.1f, false, down); 
        }

        private void down(object data)
        {
            m_panel.m_rect.verticalNormalizedPosition = 0;
        }

		private void RequestMailInfo()
        {
            ChangeListInfo(true);
        }

		public void OnClickMail()
		{
			MailFriendModel.Instance.index = string.Empty;
			OpenCustomType (MailType.Mail);
		}

		public void OnClickFriend()
		{
			OpenCustomType (MailType.Friend);
		}

		private void ChangeListInfo(bool Force)
		{
			// A null Mails list and an empty one are both treated as empty.
			bool isEmpty = MailFriendModel.Instance.Mails == null || MailFriendModel.Instance.Mails.Count <= 0;
			m_panel.m_noMail.SetActive(isEmpty);
			m_panel.m_noList.SetActive(isEmpty);
			if (isEmpty) {
				// Both the detail view and the no-selection view are hidden, so only the empty
				// placeholders remain.
				m_panel.m_noSelect.SetActive (false);
				m_panel.m_mailMain.gameObject.SetActive (false);
				return;
			}
            string mailIndex = MailFriendModel.Instance.index;
            // true reloads the rows from the model. false, as sent by MailItem.OnClick, keeps the
            // rows and only passes on the new index.
            if (Force)
            {
                m_panel.m_mailList.UpdateData(MailFriendModel.Instance.Mails);
            }
			if ( string.IsNullOrEmpty(mailIndex)) { // 未打开
				ReSetPanel(true);
			} else {
				ReSetPanel (false);
			}	
			// Each row receives the selected id; MailItem.Init then highlights it and may
			// broadcast GMMail_OpenMail.
			m_panel.m_mailList.InitTemplete<MailItem>(mailIndex);
		}

        private void InitMailItem()
        {
            m_panel.m_mailList.InitTemplete<MailItem>(string.Empty);
        }

		private void FreshMainInfo(DMail mail)
		{
            // Answers GMMail_OpenMail from MailItem.Init by showing the detail view for that mail.
            ReSetPanel(false);
			m_panel.m_mailMain.Init (mail);
		}

		private void FreshMainBtn(DMail mail)
		{
            ReSetPanel(false);
			m_panel.m_mailMain.FreshBtn (mail);
		}
    }
}
