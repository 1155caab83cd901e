using System;
using System.Collections;
using System.Collections.Generic;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Mail list and the GM conversation of the mail/friend panel, with the mail replies. The GM
    /// talk goes through the center web service ("gmchat/..." form posts answered as retGmChat).
    /// </summary>
    public class MailFriendModel : BaseModel
    {
        public static MailFriendModel Instance;

        public List<DMail> Mails = new List<DMail>();

        /// <summary>
        /// Id of the selected mail; empty when none.
        /// </summary>
        public string index = string.Empty;

        /// <summary>
        /// Id of the mail whose details are open.
        /// </summary>
        public string openMainId = string.Empty;

        public MailType MailType = MailType.Friend;

        public List<retGmChatitem> gmchatItem = new List<retGmChatitem>();

        private bool m_hasNewMail;

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCMailList, OnSCMailList);
            MsgHandler.Reg(MsgDef.SCReadMail, OnSCReadMail);
            MsgHandler.Reg(MsgDef.SCPickupItemMailResult, OnSCPickupItemMailResult);
            MsgHandler.Reg(MsgDef.SCMailNewRemind, OnSCMailNewRemind);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCMailList, OnSCMailList);
            MsgHandler.UnReg(MsgDef.SCReadMail, OnSCReadMail);
            MsgHandler.UnReg(MsgDef.SCPickupItemMailResult, OnSCPickupItemMailResult);
            MsgHandler.UnReg(MsgDef.SCMailNewRemind, OnSCMailNewRemind);
        }

        public void Clear()
        {
            if (Mails != null)
                Mails.Clear();
            index = string.Empty;
            openMainId = string.Empty;
            MailType = MailType.Friend;
            gmchatItem.Clear();
            m_hasNewMail = false;
        }

        /// <summary>
        /// A GM answer has not been read yet.
        /// </summary>
        public bool HasGmPoint
        {
            get
            {
                for (int i = 0; i < gmchatItem.Count; i++)
                {
                    if (gmchatItem[i].is_gm == 1 && gmchatItem[i].is_read == 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A mail is unread or holds attachments not picked up, or a new mail was announced.
        /// </summary>
        public bool HasMailPoint()
        {
            if (m_hasNewMail)
                return true;
            if (Mails == null)
                return false;
            for (int i = 0; i < Mails.Count; i++)
            {
                if (!Mails[i].read || (Mails[i].produces.Count > 0 && !Mails[i].pickup))
                    return true;
            }
            return false;
        }

        private DMail FindMail(string id)
        {
            if (Mails == null)
                return null;
            for (int i = 0; i < Mails.Count; i++)
            {
                if (Mails[i].id == id)
                    return Mails[i];
            }
            return null;
        }

        private void OnSCMailList(object data)
        {
            SCMailList sc = data as SCMailList;
            if (Mails == null)
                Mails = new List<DMail>();
            Mails.Clear();
            Mails.AddRange(sc.mails);
            // Newest first.
            Mails.Sort((a, b) => b.acceptTimestamp.CompareTo(a.acceptTimestamp));
            m_hasNewMail = false;
            Messenger<bool>.Broadcast((ushort)LocalNotify.GMMail_Refresh, true);
            Messenger.Broadcast((ushort)LocalNotify.GMMail_SetPoint);
        }

        private void OnSCReadMail(object data)
        {
            SCReadMail sc = data as SCReadMail;
            DMail mail = FindMail(sc.id);
            if (mail == null)
                return;
            mail.read = true;
            Messenger<DMail>.Broadcast((ushort)LocalNotify.GMMail_ReadItem, mail);
            Messenger.Broadcast((ushort)LocalNotify.GMMail_SetPoint);
        }

        private void OnSCPickupItemMailResult(object data)
        {
            SCPickupItemMailResult sc = data as SCPickupItemMailResult;
            if (sc.resultCode != 0)
            {
                PopupManager.ShowTips(sc.resultCode);
                return;
            }
            DMail mail = FindMail(sc.id);
            if (mail == null)
                return;
            mail.read = true;
            mail.pickup = true;
            Messenger<DMail>.Broadcast((ushort)LocalNotify.GMMail_ReadItem, mail);
            Messenger.Broadcast((ushort)LocalNotify.GMMail_SetPoint);
        }

        private void OnSCMailNewRemind(object data)
        {
            m_hasNewMail = true;
            Messenger.Broadcast((ushort)LocalNotify.GMMail_SetPoint);
        }

        #region GM

        /// <summary>
        /// Oldest message first.
        /// </summary>
        public void SortNum()
        {
            gmchatItem.Sort((a, b) => a.time.CompareTo(b.time));
        }

        /// <summary>
        /// Redraws the held conversation.
        /// </summary>
        public void ReFreshHistory()
        {
            SortNum();
            Messenger.Broadcast((ushort)LocalNotify.GMMail_RecFriendChat);
        }

        /// <summary>
        /// Marks the GM answers read.
        /// </summary>
        public void OpenGmTalkDelPoint()
        {
            for (int i = 0; i < gmchatItem.Count; i++)
                gmchatItem[i].is_read = 1;
        }

        /// <summary>
        /// Asks the center service for this role's GM conversation.
        /// </summary>
        public void RequestGmInfo()
        {
            if (PlayerModel.Instance.humanInfo == null)
                return;
            List<string> keys = new List<string> { "role_id" };
            ArrayList values = new ArrayList { PlayerModel.Instance.humanInfo.id };
            NetWorkUtils.postUrl(PlatformModel.Instance.CenterURL + "gmchat/list", keys, values, OnGmInfo);
        }

        /// <summary>
        /// Sends a line to the GM; empty text is not sent. The conversation is fetched again after.
        /// </summary>
        public void SendGmChat(string content)
        {
            if (string.IsNullOrEmpty(content) || PlayerModel.Instance.humanInfo == null)
                return;
            List<string> keys = new List<string> { "role_id", "content" };
            ArrayList values = new ArrayList { PlayerModel.Instance.humanInfo.id, content };
            NetWorkUtils.postUrl(PlatformModel.Instance.CenterURL + "gmchat/send", keys, values, OnGmInfo);
        }

        /// <summary>
        /// Both posts answer with the whole conversation; "ERROR" is a failed request.
        /// </summary>
        private void OnGmInfo(string data)
        {
            if (string.IsNullOrEmpty(data) || data == "ERROR")
                return;
            retGmChat ret = fastJSON.JSON.ToObject<retGmChat>(data);
            gmchatItem.Clear();
            if (ret != null && ret.retGms != null)
                gmchatItem.AddRange(ret.retGms);
            SortNum();
            Messenger.Broadcast((ushort)LocalNotify.GMMail_RecFriendChat);
            Messenger.Broadcast((ushort)LocalNotify.GMMail_SetPoint);
        }

        #endregion
    }
}
