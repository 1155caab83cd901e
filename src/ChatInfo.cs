/*
 * Displays one chat record inside a list row. Init records whether the sender is the local player
 * and clears old button listeners. SetString then builds endValue and changeNum according to
 * channel and shortcut flag, and SetTxt shows either the inline emoji text or the plain text.
 * After 0.1 s, SetBgSize or SetBg sizes the background, this rect and its parent from the text's
 * preferred size. Recruit posts from others become clickable to join the team.
 */
using UnityEngine;
using UnityEngine.UI;
using EmojiText.Taurus;
using msg;
using SoltaDor;

public class ChatInfo : MonoBehaviour {

	public RectTransform bgImg;
	public Text m_noTurn;
	public InlineText m_text;
	public Text m_name;
    public ChatTime m_time;
    /// <summary>
    /// Upper width bound for plain-text backgrounds in SetBg; SetBgSize has no upper bound.
    /// </summary>
    public int maxX = 720;

    private RectTransform m_mainRext;
    private DChat chat;
	private int changeNum = 0;
    private int publicSenceid;
    private long teamID;
    private int EActInst;
    private string endValue;
    private bool hasplay=false;

    public void Init(DChat data)
    {
        hasplay = data.id == PlayerModel.Instance.humanInfo.id ? true : false;
        chat = data;
        m_mainRext = this.gameObject.GetComponent<RectTransform>();
        // Removes listeners left from an earlier use of this object; only recruit posts from
        // others add one back.
        Button bgBtn = bgImg.GetComponent<Button>();
        if (bgBtn != null)
        {
            bgBtn.onClick.RemoveAllListeners();
        }
        // SetString fills endValue and changeNum before SetTxt uses them.
        SetString();
        SetTxt();
        m_name.text = !hasplay ? chat.name : SysMsgManager.GetMsg(179);
        m_time.SetTime(chat.time);
        // Every displayed record updates the model's last world-message time, whatever its
        // channel.
        ChatModel.Instance.SetLastWolrdInfoTime(chat.time);
    }

    void SetString()
    {
        // Shortcut content outside the recruit and team channels is two numbers split by ':'; an
        // unknown pair destroys the parent object of this view.
        if (chat.isShortcut && chat.type != EChannel.ChannelRecruit&&chat.type!= EChannel.ChannelTeam)
        {
            string[] strs = chat.content.Split(':');
            if (strs.Length == 2)
            {
                var shortCutdata = ConfChatShortcut.Get(int.Parse(strs[0]), int.Parse(strs[1]));
                if (shortCutdata != null)
                {
                    endValue = shortCutdata.fastReply;
                }
                else
                {
                    Destroy(transform.parent.gameObject);
                }
            }
        }
        else
        {
            if (chat.type == EChannel.ChannelRecruit)
            {
                string str = chat.content;
                string[] strs = str.Split('|');
                // Recruit content needs six '|'-separated fields: field 0 unused, then message id,
                // scene id, ConfRandomRep id, team id and EActInst. Any other count returns
                // without setting endValue here.
                if (strs.Length != 6)
                {
                    return;
                }
                int.TryParse(strs[1], out int msgid);
                int.TryParse(strs[2], out publicSenceid);
                int.TryParse(strs[3], out int randId);
                long.TryParse(strs[4], out teamID);
                int.TryParse(strs[5], out EActInst);
                string randName = ConfRandomRep.Get(randId).name;
                var str000 = string.Format(SysMsgManager.GetMsg(msgid), randName);
                endValue = str000;
                // Only recruit posts from others become clickable and get a MultipleLinkButton.
                if (!hasplay)
                {
                    bgImg.GetComponent<Button>().onClick.RemoveAllListeners();
                    bgImg.GetComponent<Button>().onClick.AddListener(JoinRecruit);
                    AddLine();
                }
            }
            else if (chat.type == EChannel.ChannelTeam)
            {
                // Team shortcuts fall back to the raw content when not found and use plain text,
                // with changeNum set to 0.
                if (chat.isShortcut)
                {
                    string[] strs = chat.content.Split(':');
                    if (strs.Length == 2)
                    {
                        var teamShortcut = ConfChatShortcut.Get(int.Parse(strs[0]), int.Parse(strs[1]));
                        endValue = teamShortcut != null ? teamShortcut.fastReply : chat.content;
                    }
                    else
                    {
                        endValue = chat.content;
                    }
                    changeNum = 0;
                }
                else
                {
                    endValue = ChatModel.Instance.GetEmojiCode(chat.content, out changeNum);
                }
            }
            else
            {
                endValue = ChatModel.Instance.GetEmojiCode(chat.content, out changeNum);
            }
        }
    }

    void SetTxt()
    {
		// Converted emoji select the inline text, otherwise the plain text is used; the background
		// is sized 0.1 s later from the assigned text.
		if (changeNum > 0) {
			m_text.text = ChatModel.Instance.ReplaceSpace (endValue);
			Invoke ("SetBgSize", 0.1f);
			SetTxtActive (true);
		}
		else {
			m_noTurn.text = ChatModel.Instance.ReplaceSpace (endValue);
			Invoke ("SetBg", 0.1f);
			SetTxtActive (false);
		}
	}

    void JoinRecruit()
    {
        // Own posts are ignored; while IsInRepMap is true, a tip replaces the join.
        if (chat.id == PlayerModel.Instance.humanInfo.id)
        {
            return;
        }
        if (SceneModule.Instance.IsInRepMap)
        {
            PopupManager.ShowTips("副本中,无法加入其他队伍");
            return;
        }
        ChatModule.Instance.JoinTeam(publicSenceid, teamID, EActInst);
    }

    void SetTxtActive(bool ShowFace)
    {
		m_text.gameObject.SetActive (ShowFace);
		m_noTurn.gameObject.SetActive (!ShowFace);
	}

	void SetBgSize()
	{
        // Width is at least 320 with no upper bound, and the row is at least 120 high. Example:
        // text 200 by 30 gives a background of 320 by 110 and a row 120 high.
        float num0 = Mathf.Max(320, m_text.preferredWidth + 40);
        bgImg.sizeDelta = new Vector2 (num0,m_text.preferredHeight + 80);
        float num1 = Mathf.Max(m_text.preferredHeight + 80, 120);
        m_mainRext.sizeDelta = new Vector2(m_mainRext.sizeDelta.x, num1);
        RectTransform _contenRect = m_mainRext.parent.GetComponent<RectTransform>();
        _contenRect.sizeDelta = new Vector2(m_mainRext.sizeDelta.x, num1);
	}

	void SetBg()
	{
        // Width is the text width plus 40, clamped to 320..maxX; example: text 800 wide gives 720.
        // Row and parent height is the text height plus 80, with no 120 minimum.
        float num0 = Mathf.Clamp(m_noTurn.preferredWidth + 40, 320, maxX);
		bgImg.sizeDelta = new Vector2(num0, m_noTurn.preferredHeight + 80);
        m_mainRext.sizeDelta = new Vector2(m_mainRext.sizeDelta.x, m_noTurn.preferredHeight + 80);
        RectTransform _contenRect = m_mainRext.parent.GetComponent<RectTransform>();
        _contenRect.sizeDelta = new Vector2(m_mainRext.sizeDelta.x, m_noTurn.preferredHeight + 80);
	}

	void AddLine()
	{
		MultipleLinkButton _multiple = m_noTurn.GetComponent<MultipleLinkButton>();
		if (_multiple == null) {
			m_noTurn.gameObject.AddComponent<MultipleLinkButton>();
		}
	}

	public void Clear()
	{
		// ChatItem.Init calls this to empty both text objects.
		m_noTurn.text = string.Empty;
		m_text.text = string.Empty;
	}
}
