/*
 * Shows one notice row: the title as given, and the content with leading whitespace trimmed
 * (written back onto the item) and each "/space" marker replaced by wide spaces.
 */
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

public class NoticeItem : UIListItem
{
    public Text m_title;
    public Text m_info;

    public override void UpdateData(object data)
    {
        var item = data as HttpNoticeItem;
        m_title.text = item.title;
        item.content = item.content.TrimStart();
        var item2 = item.content.Replace("/space", "　　");
        m_info.text = item2;
    }
}
