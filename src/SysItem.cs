/*
 * Shows one system chat message, with a timestamp only when ChatModule.HasTime allows it: HH:mm
 * for today, otherwise the full date and time. The top padding is 40 with a time and 5 without.
 * Each row also stores its message as ChatModel's last entry, and SetPos adds 1 to the padding 0.1
 * s later.
 */
using System;
using msg;
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

public class SysItem : UIListItem
{
    public Text m_mainText;
    public Text m_times;
    bool hastime;
    public override void UpdateData(object data)
    {
        ChatSysData item = data as ChatSysData;
        if (item == null)
        {
            return;
        }
        hastime = ChatModule.Instance.HasTime(EChannel.ChannelSystem.ToString(), item.times);
        m_times.enabled = hastime;
        if (hastime)
        {
            DateTime time = ChatModel.Instance.GetDateTime(item.times);
            if (time.Date == DateTime.Today)
                m_times.text = ChatModel.Instance.GetDateTime(item.times).ToString("HH:mm");
            else
                m_times.text = ChatModel.Instance.GetDateTime(item.times).ToString("yyyy/MM/dd HH:mm");
        }

        // Padding is reset on every call, so the +1 from SetPos does not add up across rebinds of
        // the same row.
        GetComponent<HorizontalLayoutGroup>().padding.top = !hastime ? 5 : 40;

        m_mainText.text = item.msg;


        // Each bound row overwrites the model's last sender and text, so the last row bound wins.
        ChatModel.Instance.LastName = SysMsgManager.GetMsg(178);
        ChatModel.Instance.LastInfo = item.msg;

        Invoke("SetPos", 0.1f);
    }
    void SetPos()
    {
        GetComponent<HorizontalLayoutGroup>().padding.top = GetComponent<HorizontalLayoutGroup>().padding.top + 1;
    }

}
