/*
 * Builds chat bubbles for the world, team, recruit and system channels from DChat records and
 * stacks them top-down in per-channel content rects. SetAllChat instantiates an own-sender or
 * other-sender prefab for each record and resolves its display text through a shortcut lookup, a
 * recruit template or emoji conversion. It then sizes the background, places the bubble at the
 * channel's running height and grows the content. A lone record is animated in through SetPos and
 * SetTxtInfo, while batches show at once through SetTxt. ReduceInfo and SetInfo trim the oldest
 * bubbles and shift the rest, and ClearTeamItem empties the team channel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EmojiText.Taurus;
using DG.Tweening;
using System.Collections;
using msg;
using SoltaDor;

public partial class ChatData : MonoBehaviour
{
    /// <summary>
    /// Bubble prefab for messages from other players; _PreMyChatItem is used instead when the
    /// sender id equals the local player's id.
    /// </summary>
    [SerializeField]
    private GameObject _PreTheirChatItem;
    [SerializeField]
    private GameObject _PreMyChatItem;
    /// <summary>
    /// These parents receive the instantiated bubbles per channel; ReduceInfo and ClearTeamItem
    /// count and destroy their children.
    /// </summary>
    [Header("父物体")]
    [SerializeField]
    private RectTransform _PreMyChatWorld;
    [SerializeField, Header("父物体")]
    private RectTransform _PreMyChatTeam;
    [SerializeField, Header("父物体")]
    private RectTransform _PreMyChatRecruit;
    [SerializeField, Header("父物体")]
    private RectTransform _PreMyChatSys;
    /// <summary>
    /// Scroll content rects whose height is set to the absolute stacked height of their channel.
    /// </summary>
    [Header("Content")]
    [SerializeField]
    private RectTransform _WorldContent;
    [Header("Content")]
    [SerializeField]
    private RectTransform _TeamContent;
    [Header("Content")]
    [SerializeField]
    private RectTransform _RecruitContent;
    [SerializeField, Header("Content")]
    private RectTransform _SysContent;
    /// <summary>
    /// Content rect of the channel of the record currently being processed.
    /// </summary>
    private RectTransform _ViewContent;
    /// <summary>
    /// Running y offset for the next bubble in each channel; it starts at 0 and drops by bubble
    /// height plus 20 for each bubble added.
    /// </summary>
    private float _WorldViewHight = 0;
    private float _TeamViewHight = 0;
    private float _RecruitViewHight = 0;
    private float _SysViewHight = 0;
    private float time = 0;
    private float _WorldViewY = 0;
    private float _TeamViewY = 0;
    private float _RecruitViewY = 0;
    private float _SysViewY = 0;
    /// <summary>
    /// Per-record scratch fields that SetAllChat overwrites on each iteration; SetTxtInfo and
    /// JoinRecruit read whatever they hold when they run.
    /// </summary>
    private Image _chatImage;
    private int changeNum = 0;
    private bool hasRecruit;
    private int publicSenceid;
    private long teamID;
    private int EActInst;
    /// <summary>
    /// True when the current record was sent by the local player.
    /// </summary>
    private bool hasplay = false;
    /// <summary>
    /// True only when SetAllChat got exactly one record; that bubble starts at zero scale and is
    /// animated in.
    /// </summary>
    private bool hasAmi = false;
    private GameObject _chatClone;
    private InlineText _chatText;
    private Text _chatnoturnTxt;
    private DOTweenAnimation dt;

    public ChatData()
    {
        // _ChatTextSize is both the default and the maximum bubble size: 720 wide, 120 high.
        _ChatTextSize = new Vector2(720, 120);
    }

    /// <summary>
    /// Processes records in order. An empty content, or a recruit record without six fields,
    /// returns from the method, so later records in the list are not shown.
    /// </summary>
    public void SetAllChat(List<DChat> dChats)
    {
        hasAmi = dChats.Count == 1;
        for (int i = 0; i < dChats.Count; i++)
        {
            changeNum = 0;
            string _str = dChats[i].content;
            if (string.IsNullOrEmpty(_str))
            {
                return;
            }
            hasplay = dChats[i].id == PlayerModel.Instance.humanInfo.id ? true : false;
            _chatClone = !hasplay ? Instantiate(_PreTheirChatItem) : Instantiate(_PreMyChatItem);
            _chatImage = _chatClone.transform.Find("TextBg").GetComponent<Image>();
            hasRecruit = false;
            switch (dChats[i].type)
            {
                case EChannel.ChannelWorld:
                    _chatClone.transform.SetParent(_PreMyChatWorld);
                    _ViewContent = _WorldContent;
                    // Only world records update the model's last world-message time.
                    ChatModel.Instance.SetLastWolrdInfoTime(dChats[i].time);
                    break;
                case EChannel.ChannelTeam:
                    _chatClone.transform.SetParent(_PreMyChatTeam);
                    _ViewContent = _TeamContent;
                    break;
                case EChannel.ChannelRecruit:
                    hasRecruit = true;
                    _chatClone.transform.SetParent(_PreMyChatRecruit);
                    _ViewContent = _RecruitContent;
                    break;
                case EChannel.ChannelSystem:
                    _chatClone.transform.SetParent(_PreMyChatSys);
                    _ViewContent = _SysContent;
                    _chatImage.color = ColorConst.sys;
                    break;
            }
            // Shortcut content is two numbers separated by ':' and read with int.Parse, which
            // throws on non-numeric parts. A found entry replaces the text with its reply;
            // otherwise the raw content is kept. Recruit records skip this even when flagged as
            // shortcuts.
            if (dChats[i].isShortcut && !hasRecruit)
            {
                string[] _strs = dChats[i].content.Split(':');
                if (_strs.Length == 2)
                {
                    var shortcut = ConfChatShortcut.Get(int.Parse(_strs[0]), int.Parse(_strs[1]));
                    _str = shortcut != null ? shortcut.fastReply : _str;
                }
            }
            else if (hasRecruit)
            {
                // Recruit content has six '|'-separated fields: field 0 is unused, then message
                // id, scene id, ConfRandomRep id, team id and EActInst. Numbers that fail to parse
                // become 0, and the message text is formatted with the ConfRandomRep name.
                string[] strs = dChats[i].content.Split('|');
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
                _str = str000;
                _chatImage.GetComponent<Button>().onClick.RemoveAllListeners();
                // Copies the values into locals because later records overwrite the shared fields;
                // the listener writes them back before JoinRecruit reads them.
                int senceId = publicSenceid;
                long joinTeamId = teamID;
                int actInst = EActInst;
                bool ownPost = hasplay;
                _chatImage.GetComponent<Button>().onClick.AddListener(() =>
                {
                    publicSenceid = senceId;
                    teamID = joinTeamId;
                    EActInst = actInst;
                    hasplay = ownPost;
                    JoinRecruit();
                });
            }
            else
            {
                // changeNum receives the count reported by GetEmojiCode; a positive count selects
                // the inline-text sizing path below.
                _str = ChatModel.Instance.GetEmojiCode(_str, out changeNum);
            }
            _chatText = _chatClone.transform.Find("Text").GetComponent<InlineText>();
            _chatnoturnTxt = _chatClone.transform.Find("Noturn").GetComponent<Text>();
            Text _name = _chatClone.transform.Find("Name").GetComponent<Text>();
            ChatTime chatTime = _chatClone.transform.Find("Name/Time").GetComponent<ChatTime>();
            _imagSize = new Vector2();
            _imagSize = _ChatTextSize;
            float _nameMinWidth = 0f;
            float _singMinWidth = 0f;
            // Own posts show message 179 instead of the sender name.
            _name.text = !hasplay ? dChats[i].name : SysMsgManager.GetMsg(179);
            chatTime.SetTime(dChats[i].time);
            // Minimum bubble width is the name width plus 250.
            _nameMinWidth = _name.preferredWidth + 250;
            if (changeNum > 0)
            {
                _chatText.gameObject.SetActive(true);
                _chatText.text = ChatModel.Instance.ReplaceSpace(_str);
                _chatText.gameObject.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                // A byte count minus two per emoji of at most 32 is treated as one line with base
                // height 35; otherwise the text rect height is used. Example: one short line gives
                // a height of max(120, 35 + 80) = 120.
                if (RoleNameHelper.GetByteCount(_chatText.text) - (changeNum * 2) <= 32)
                {
                    _singMinWidth = 35;
                }
                else
                {
                    _singMinWidth = _chatText.GetComponent<RectTransform>().sizeDelta.y;
                }
                if (hasplay)
                {
                    // Short own lines are right-aligned and longer ones left-aligned.
                    _chatText.alignment = RoleNameHelper.GetByteCount(_chatText.text) - (changeNum * 2) <= 32 ? TextAnchor.UpperRight : TextAnchor.UpperLeft;
                }
                // Width is the larger of the text rect width and the name minimum, then capped at
                // 720.
                _imagSize.x = Mathf.Max(_chatText.GetComponent<RectTransform>().sizeDelta.x, _nameMinWidth);
                _imagSize.x = Mathf.Clamp(_imagSize.x, 0, _ChatTextSize.x);
                _imagSize.y = Mathf.Max(120, _singMinWidth + 80);
            }
            else
            {
                _chatnoturnTxt.text = ChatModel.Instance.ReplaceSpace(_str);
                // Text 720 or wider keeps the 720 default from _ChatTextSize. Example: a preferred
                // width of 300 with a name 100 wide gives max(340, 350) = 350.
                if (_chatnoturnTxt.preferredWidth < _ChatTextSize.x)
                {
                    _imagSize.x = Mathf.Max(_chatnoturnTxt.preferredWidth + 40, _nameMinWidth);
                }
                // Example: a preferred height of 60 gives max(120, 140) = 140.
                _imagSize.y = Mathf.Max(120, _chatnoturnTxt.preferredHeight + 80);
                if (hasplay)
                {
                    // Own posts taller than 50 are left-aligned and shorter ones right-aligned.
                    _chatnoturnTxt.alignment = _chatnoturnTxt.preferredHeight > 50 ? TextAnchor.UpperLeft : TextAnchor.UpperRight;
                }
            }
            // A lone record starts at zero scale for its tween; batch records appear at full size.
            _chatClone.transform.localScale = !hasAmi ? Vector3.one : Vector3.zero;
            // Both text objects are hidden here; SetTxt or SetTxtInfo later shows the one that
            // matches changeNum.
            _chatText.gameObject.SetActive(false);
            _chatnoturnTxt.gameObject.SetActive(false);
            print("文本高度" + _chatText.preferredHeight);
            _chatImage.GetComponent<RectTransform>().sizeDelta = _imagSize;
            // Each bubble sits at its channel's running offset, which then drops by height plus
            // 20. Example: bubbles 120 and 140 high land at 0 and -140, leaving the offset at -300
            // and the content 300 high.
            switch (dChats[i].type)
            {
                case EChannel.ChannelWorld:
                    _pos = new Vector2(0, _WorldViewHight);
                    _chatClone.GetComponent<RectTransform>().anchoredPosition = _pos;
                    _WorldViewHight += -_imagSize.y - 20;
                    _ViewContent.sizeDelta = new Vector2(_ViewContent.sizeDelta.x, Mathf.Abs(_WorldViewHight));
                    break;
                case EChannel.ChannelTeam:
                    _pos = new Vector2(0, _TeamViewHight);
                    _chatClone.GetComponent<RectTransform>().anchoredPosition = _pos;
                    _TeamViewHight += -_imagSize.y - 20;
                    _ViewContent.sizeDelta = new Vector2(_ViewContent.sizeDelta.x, Mathf.Abs(_TeamViewHight));
                    break;
                case EChannel.ChannelRecruit:
                    _pos = new Vector2(0, _RecruitViewHight);
                    _chatClone.GetComponent<RectTransform>().anchoredPosition = _pos;
                    _RecruitViewHight += -_imagSize.y - 20;
                    _ViewContent.sizeDelta = new Vector2(_ViewContent.sizeDelta.x, Mathf.Abs(_RecruitViewHight));
                    // Recruit posts from other players get a MultipleLinkButton on the plain text.
                    if (!hasplay)
                    {
                        AddLine();
                    }
                    break;
                case EChannel.ChannelSystem:
                    _pos = new Vector2(0, _SysViewHight);
                    _chatClone.GetComponent<RectTransform>().anchoredPosition = _pos;
                    _SysViewHight += -_imagSize.y - 20;
                    _ViewContent.sizeDelta = new Vector2(_ViewContent.sizeDelta.x, Mathf.Abs(_SysViewHight));
                    break;
            }
            if (hasAmi)
            {
                dt = _chatClone.GetComponent<DOTweenAnimation>();
                // SetPos copies the shared _chatClone, _pos, _imagSize, hasplay and dt fields
                // before it waits.
                StartCoroutine(SetPos());
            }
            else
            {
                SetTxt();
            }
        }
    }

    /// <summary>
    /// After 0.3 s this resizes and re-pivots the bubble, shifts it by half its size, plays its
    /// DOTweenAnimation and shows the text 0.01 s later.
    /// </summary>
    IEnumerator SetPos()
    {
        RectTransform _mianRect = _chatClone.GetComponent<RectTransform>();
        var pos = _pos;
        var imagSize = _imagSize;
        bool own = hasplay;
        DOTweenAnimation anim = dt;

        yield return new WaitForSeconds(0.3f);

        if (!_mianRect.gameObject.activeInHierarchy)
        {
            StopCoroutine("SetPos");
        }

        // Own bubbles get a centre pivot and move left and down by half their size; for example
        // position (0, -140) with size (300, 120) gives (-150, -200). Other bubbles get a
        // bottom-centre pivot, keep their height, and move right by half the width and down by
        // half the height plus 20.
        if (own)
        {
            _mianRect.sizeDelta = new Vector2(imagSize.x, imagSize.y);
            _mianRect.pivot = new Vector2(0.5f, 0.5f);
            _mianRect.anchoredPosition = new Vector2(pos.x - imagSize.x / 2, pos.y - imagSize.y / 2);
        }
        else
        {
            _mianRect.sizeDelta = new Vector2(imagSize.x, _mianRect.sizeDelta.y);
            _mianRect.pivot = new Vector2(0.5f, 0);
            _mianRect.anchoredPosition = new Vector2(pos.x + imagSize.x / 2, pos.y - imagSize.y / 2 - 20);
        }
        anim.DOPlay();
        // SetTxtInfo reads the shared _chatText and changeNum, which still belong to this bubble
        // unless SetAllChat runs again in the meantime.
        Invoke("SetTxtInfo", 0.01f);
    }

    void SetTxtInfo()
    {
        // Moves the inline text into ChatModel.CacheTxt and empties the field before showing the
        // text object that matches changeNum.
        ChatModel.Instance.CacheTxt = _chatText.text;
        _chatText.text = string.Empty;
        _chatText.gameObject.SetActive(changeNum > 0 ? true : false);
        _chatnoturnTxt.gameObject.SetActive(changeNum > 0 ? false : true);
    }

    void AddLine()
    {
        // Adds the link button only once; later calls find the existing component.
        MultipleLinkButton _multiple = _chatnoturnTxt.GetComponent<MultipleLinkButton>();
        if (_multiple == null)
        {
            _chatnoturnTxt.gameObject.AddComponent<MultipleLinkButton>();
        }
    }
    void SetTxt()
    {
        // Shows the inline emoji text when any emoji was converted, otherwise the plain text.
        _chatText.gameObject.SetActive(changeNum > 0 ? true : false);
        _chatnoturnTxt.gameObject.SetActive(changeNum > 0 ? false : true);
    }

    public void ClearTeamItem()
    {
        if (_PreMyChatTeam == null)
        {
            return;
        }
        if (_PreMyChatTeam.childCount <= 0)
        {
            return;
        }
        // Destroy is deferred until the end of the frame, so childCount stays fixed and the loop
        // reaches every child.
        for (int i = 0; i < _PreMyChatTeam.childCount; ++i)
        {
            Destroy(_PreMyChatTeam.GetChild(i).gameObject);
        }
        // The model's team list is cleared and 2206 broadcast only when the list held entries.
        if (ChatModel.Instance.TeamChats.Count > 0)
        {
            ChatModel.Instance.TeamChats.Clear();
            Messenger.Broadcast(2206);
        }
        // Resets the team stack so the next team bubble is placed at the top.
        _TeamViewHight = 0;
        _TeamContent.sizeDelta = new Vector2(_ViewContent.sizeDelta.x, Mathf.Abs(_TeamViewHight));
    }

    public void JoinRecruit()
    {
        // Own recruit posts do nothing; while SceneModule.Instance.IsInRepMap is true, a tip is
        // shown instead of joining.
        if (hasplay)
        {
            return;
        }
        if (SceneModule.Instance.IsInRepMap)
        {
            PopupManager.ShowTips("副本中,无法加入其他队伍");
            return;
        }
        // Uses the fields that the recruit button listener restored just before this call.
        ChatModule.Instance.JoinTeam(publicSenceid, teamID, EActInst);
    }

    public void ReduceInfo(EChannel channel, int maxCount)
    {
        // A non-positive limit, or a channel already at or below it, leaves the bubbles untouched.
        if (maxCount <= 0)
        {
            return;
        }
        switch (channel)
        {
            case EChannel.ChannelWorld:
                if (_PreMyChatWorld.childCount <= maxCount)
                {
                    return;
                }
                SetInfo(_PreMyChatWorld, _WorldContent, maxCount);
                // After trimming, the running offset becomes minus the new content height, so the
                // next bubble goes right under the kept ones. Example: five 120 bubbles with gaps
                // give content 700; a limit of 3 removes 280, leaving content 420 and offset -420.
                _WorldViewHight = -_WorldContent.sizeDelta.y;
                break;
            case EChannel.ChannelTeam:
                if (_PreMyChatTeam.childCount <= maxCount)
                {
                    return;
                }
                SetInfo(_PreMyChatTeam, _TeamContent, maxCount);
                _TeamViewHight = -_TeamContent.sizeDelta.y;
                break;
            case EChannel.ChannelRecruit:
                if (_PreMyChatRecruit.childCount <= maxCount)
                {
                    return;
                }
                SetInfo(_PreMyChatRecruit, _RecruitContent, maxCount);
                _RecruitViewHight = -_RecruitContent.sizeDelta.y;
                break;
            case EChannel.ChannelSystem:
                if (_PreMyChatSys.childCount <= maxCount)
                {
                    return;
                }
                SetInfo(_PreMyChatSys, _SysContent, maxCount);
                _SysViewHight = -_SysContent.sizeDelta.y;
                break;
        }
    }

    /// <summary>
    /// Destroys the first childCount - maxCount children, the oldest since they were added in
    /// order. It then shrinks the content by each removed bubble height plus its 20 gap and moves
    /// the kept bubbles up by as much; ReduceInfo sets the channel's stack height to match.
    /// </summary>
    void SetInfo(RectTransform rect, RectTransform contentRect, int maxCount)
    {
        int destroyNum = 0;
        float destroyy = 0;
        destroyNum = rect.childCount - maxCount;
        for (int i = 0; i < destroyNum; i++)
        {
            Transform _myTran = rect.GetChild(i);
            // Each removed height is the TextBg height plus the 20 gap used when stacking.
            destroyy += _myTran.Find("TextBg").GetComponent<RectTransform>().sizeDelta.y + 20;
            Destroy(_myTran.gameObject);

        }
        contentRect.sizeDelta = new Vector2(contentRect.sizeDelta.x, contentRect.sizeDelta.y - destroyy);
        // Starts at destroyNum because destroyed children stay in the hierarchy until the frame
        // ends.
        for (int i = destroyNum; i < rect.childCount; i++)
        {
            RectTransform kept = rect.GetChild(i) as RectTransform;
            kept.anchoredPosition = new Vector2(kept.anchoredPosition.x, kept.anchoredPosition.y + destroyy);
        }

    }
}
