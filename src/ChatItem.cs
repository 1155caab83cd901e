/*
 * Shows a chat record in a list row by activating either the own or the other-sender ChatInfo,
 * chosen by comparing sender id with the local player's id, and initializing only that one.
 */
using UnityEngine;
using msg;
using SoltaDor;

public class ChatItem : UIListItem {

    public ChatInfo m_myInfo;
    public ChatInfo m_thieirInfo;
    private DChat chat;

    public override void UpdateData(object data)
    {
        chat = data as DChat;
        bool isMy = chat.id == PlayerModel.Instance.humanInfo.id;
        m_myInfo.gameObject.SetActive(isMy);
        m_thieirInfo.gameObject.SetActive(!isMy);
        if (isMy)
        {
            m_myInfo.Init(chat);
        }
        else
        {
            m_thieirInfo.Init(chat);
        }
    }

    public override void Init(object data)
    {
        base.Init(data);
        m_myInfo.Clear();
        m_thieirInfo.Clear();
    }
}
