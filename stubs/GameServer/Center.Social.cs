// Stand-in center service, Social area: the GM conversation (gmchat/list, gmchat/send), answered as the client's retGmChat.
using System;
using System.Collections.Specialized;

namespace GameServer
{
    public partial class Center
    {
        private long m_nextGmChatId = 1;

        partial void AddSocialHandlers()
        {
            m_handlers.Add("gmchat/list", GmChatList);
            m_handlers.Add("gmchat/send", GmChatSend);
        }

        /// <summary>
        /// The role's whole conversation; an unknown role has none.
        /// </summary>
        private object GmChatList(NameValueCollection form)
        {
            Role role = m_players.GetRole(Int(form, "role_id"));
            return new { retGms = role == null ? new retGmChatItem[0] : role.GmChat.ToArray() };
        }

        /// <summary>
        /// The player's line joins the conversation (no GM answers here), then the whole
        /// conversation comes back.
        /// </summary>
        private object GmChatSend(NameValueCollection form)
        {
            Role role = m_players.GetRole(Int(form, "role_id"));
            string content = form["content"] ?? "";
            if (role != null && content != "")
            {
                role.GmChat.Add(new retGmChatItem
                {
                    is_gm = 0, gm_chat_id = m_nextGmChatId++, account_id = role.AccountId, role_id = role.Id,
                    content = content, is_read = 1, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                });
            }
            return GmChatList(form);
        }
    }
}
