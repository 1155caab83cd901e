/*
 * A quick-reply list entry: UpdateData shows the phrase and keeps its shortcut code or the phrase
 * as payload, and OnClick sends it through ChatModel with ChatState and the shortcut flag, then
 * broadcasts 2209.
 */
using UnityEngine;
using UnityEngine.UI;
using SoltaDor;

public class ChatShortCut : UIListItem
{
    public Text m_text;
    private string SendMsg;
    private string sendCode;
    private bool isShortcut;

    public override void UpdateData(object data)
    {
        ChatShortData shortData = data as ChatShortData;
        if (shortData == null)
        {
            return;
        }
        m_text.text = shortData.msg;
        isShortcut = shortData.isShortcut;
        if (isShortcut)
        {
            SendMsg = shortData.cutCode;
        }
        else
        {
            SendMsg = shortData.msg;
        }
    }
    public void OnClick()
    {
        ChatModel.Instance.SendMessage(ChatModel.Instance.ChatState.ToString(), SendMsg, isShortcut);
        Messenger.Broadcast(2209);
    }
}
