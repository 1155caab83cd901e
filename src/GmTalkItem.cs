/*
 * Lays out one chat bubble: Init fills the name, message text and time, then SetBg sizes the
 * background, this item and its parent from the text's preferred size.
 */
using UnityEngine;
using SoltaDor;
using UnityEngine.UI;

public class GmTalkItem : MonoBehaviour
{
    public RectTransform bgImg;
    public int maxX = 720;
    public Text m_noTurn;
    public Text m_name;
    public ChatTime m_time;

    private RectTransform m_mainRext;
    retGmChatitem chat;
    bool hasplay;

    public void Init(retGmChatitem data)
    {
        hasplay = !(data.is_gm == 1);
        chat = data;
        m_mainRext = gameObject.GetComponent<RectTransform>();
        m_name.text = !hasplay ? "游戏客服" : SysMsgManager.GetMsg(179);
        m_noTurn.text = chat.content;
        SetBg();
        m_time.SetTime(chat.time);
    }

    void SetBg()
    {
        // Width is the text width plus 40, held to 320..maxX: 100 gives 320, and 900 gives 720
        // with the default maxX. All three heights use the text height plus 80.
        float x = Mathf.Clamp(m_noTurn.preferredWidth + 40, 320, maxX);
        bgImg.sizeDelta = new Vector2(x, m_noTurn.preferredHeight + 80);
        m_mainRext.sizeDelta = new Vector2(m_mainRext.sizeDelta.x, m_noTurn.preferredHeight + 80);

        {
            RectTransform rect = m_mainRext.parent.GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2(m_mainRext.sizeDelta.x, m_noTurn.preferredHeight + 80);
        }
    }
}
