using System;
using System.Collections.Generic;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Chat state: received messages of each channel, unread counts, the last shown line, the
    /// time-stamp bookkeeping of ChatModule, and sending (CSChat) / receiving (SCChat).
    /// </summary>
    public class ChatModel : BaseModel
    {
        public static ChatModel Instance;

        public List<DChat> WorldChats = new List<DChat>();
        public List<DChat> TeamChats = new List<DChat>();
        public List<DChat> RecruitChats = new List<DChat>();
        public List<DChat> SysChats = new List<DChat>();

        /// <summary>
        /// Channel shown in the chat panel.
        /// </summary>
        public ChatMsgState ChatState = ChatMsgState.ChannelWorld;

        /// <summary>
        /// The chat panel is open (unread counts only grow for what is not shown).
        /// </summary>
        public bool Visable;

        public bool hasWorldAudio;
        public bool hasTeamAudio;

        /// <summary>
        /// Sender and text of the latest message, shown on the closed chat bar.
        /// </summary>
        public string LastName = string.Empty;
        public string LastInfo = string.Empty;

        /// <summary>
        /// Time of the last stamped message of each channel (ChatModule.HasTime); 0 is none yet.
        /// </summary>
        public long LastWorldTime;
        public long LastTeamTime;
        public long LastSysTime;

        /// <summary>
        /// Time of the newest world message laid out.
        /// </summary>
        public long LastWorldInfoTime;

        public string CacheTxt = string.Empty;

        /// <summary>
        /// Unread messages per channel, indexed by ChatMsgState.
        /// </summary>
        private int[] m_unread = new int[4];

        public override void Init()
        {
            base.Init();
            Instance = this;
            MsgHandler.Reg(MsgDef.SCChat, OnSCChat);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(MsgDef.SCChat, OnSCChat);
        }

        public void Clear()
        {
            WorldChats.Clear();
            TeamChats.Clear();
            RecruitChats.Clear();
            SysChats.Clear();
            ChatState = ChatMsgState.ChannelWorld;
            LastName = string.Empty;
            LastInfo = string.Empty;
            LastWorldTime = 0;
            LastTeamTime = 0;
            LastSysTime = 0;
            LastWorldInfoTime = 0;
            CacheTxt = string.Empty;
            for (int i = 0; i < m_unread.Length; i++)
                m_unread[i] = 0;
        }

        /// <summary>
        /// Sends content to the channel named like EChannel ("ChannelWorld"); empty content is not
        /// sent. Returns whether it was sent.
        /// </summary>
        public bool SendMessage(string type, string content, bool isShortcut)
        {
            if (string.IsNullOrEmpty(content))
                return false;
            CSChat cs = new CSChat();
            cs.channel = UniCore.EnumUtils.GetEnum<EChannel>(type);
            cs.content = content;
            cs.isShortcut = isShortcut;
            ConnectAPI.QueuePacket(cs);
            return true;
        }

        public List<DChat> GetChats(EChannel channel)
        {
            switch (channel)
            {
                case EChannel.ChannelTeam:
                    return TeamChats;
                case EChannel.ChannelRecruit:
                    return RecruitChats;
                case EChannel.ChannelSystem:
                    return SysChats;
                default:
                    return WorldChats;
            }
        }

        /// <summary>
        /// Unread messages of a channel (index as ChatMsgState).
        /// </summary>
        public int GetTypeCount(int index)
        {
            if (index < 0 || index >= m_unread.Length)
                return 0;
            return m_unread[index];
        }

        /// <summary>
        /// Channels with unread messages.
        /// </summary>
        public int RedPointCount()
        {
            int count = 0;
            for (int i = 0; i < m_unread.Length; i++)
            {
                if (m_unread[i] > 0)
                    count++;
            }
            return count;
        }

        public void ClearTypeCount(ChatMsgState state)
        {
            if ((int)state < m_unread.Length)
                m_unread[(int)state] = 0;
        }

        public void SetLastWolrdInfoTime(long time)
        {
            if (time > LastWorldInfoTime)
                LastWorldInfoTime = time;
        }

        /// <summary>
        /// Span from one server time (ms) to another; negative when to is earlier.
        /// </summary>
        public TimeSpan DateDiff(long from, long to)
        {
            return TimeSpan.FromMilliseconds(to - from);
        }

        /// <summary>
        /// Local date and time of a server time (ms since 1970 UTC).
        /// </summary>
        public DateTime GetDateTime(long time)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
        }

        /// <summary>
        /// Counts the emoji codes (ConfChatEmoji) in the text; InlineText draws them in place.
        /// </summary>
        public string GetEmojiCode(string str, out int changeNum)
        {
            changeNum = 0;
            if (string.IsNullOrEmpty(str))
                return str;
            for (int i = 0; i < ConfChatEmoji.array.Count; i++)
            {
                string code = ConfChatEmoji.array[i].emoCode;
                if (string.IsNullOrEmpty(code))
                    continue;
                int at = str.IndexOf(code, StringComparison.Ordinal);
                while (at >= 0)
                {
                    changeNum++;
                    at = str.IndexOf(code, at + code.Length, StringComparison.Ordinal);
                }
            }
            return str;
        }

        /// <summary>
        /// Spaces become no-break spaces, so Text wraps by character, not at spaces.
        /// </summary>
        public string ReplaceSpace(string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            return str.Replace(" ", "\u00A0");
        }

        /// <summary>
        /// Height of the on-screen keyboard in pixels; no keyboard covers the screen here.
        /// </summary>
        public float GetKeyboardHeight()
        {
            return 0;
        }

        public float IOSGetKeyboardHeight()
        {
            return 0;
        }

        private void OnSCChat(object data)
        {
            SCChat sc = data as SCChat;
            for (int i = 0; i < sc.chats.Count; i++)
            {
                DChat chat = sc.chats[i];
                GetChats(chat.type).Add(chat);
                ChatMsgState state = (ChatMsgState)((int)chat.type - 1);
                if (!Visable || state != ChatState)
                    m_unread[(int)state]++;
                if (chat.type == EChannel.ChannelSystem)
                    LastName = SysMsgManager.GetMsg(178);
                else
                    LastName = chat.name;
                LastInfo = chat.content;
            }
            Messenger.Broadcast((int)Chats.ReFreshLastMsg);
            Messenger.Broadcast((int)Chats.TipRedPoint);
        }
    }
}
