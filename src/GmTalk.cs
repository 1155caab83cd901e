/*
 * Fills one GM-chat list row from a retGmChatitem: entries whose is_gm is 1 go to m_thieirInfo,
 * all others to m_myInfo, and the unused side is hidden.
 */
using UnityEngine;
using SoltaDor;

public class GmTalk : SoltaDor.UIListItem
{
    public GmTalkItem m_myInfo;
    public GmTalkItem m_thieirInfo;

    retGmChatitem chat;

    public override void UpdateData(object data)
    {
        chat = data as retGmChatitem;
        bool has = !(chat.is_gm == 1);
        m_myInfo.gameObject.SetActive(has);
        m_thieirInfo.gameObject.SetActive(!has);
        if (has)
        {
            m_myInfo.Init(chat);
        }
        else
        {
            m_thieirInfo.Init(chat);
        }

    }
}
