/*
 * Drives one member slot of a team UI. Properties set the name, the multiplier label, the leader
 * marker, the occupied or empty look, and a speech bubble that fades out two seconds after it is
 * set. setStatus maps a member status onto the icon in m_isReady[0], while m_isReady[1] marks the
 * leader. Clicking the slot background opens a menu whose buttons broadcast events or call the
 * team module, using the member at index m_ID of the team model's member list.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SoltaDor;

public class UiPlayerInfo : MonoBehaviour
{
    /// <summary>
    /// Slot index: it is compared with TeamModel.MyID and also used as an index into MyMenberInfo.
    /// </summary>
    public int m_ID;
    public int MyDouble
    {
        set
        {
            // For a value of 2 this shows "+2倍".
            m_double.text = "+"+value.ToString()+"倍";
        }
    }
    public string Name
    {
        set
        {
            m_nameTxt.text = value.ToString();
        }
    }
    private bool m_hasPlayerbool;
    /// <summary>
    /// Set through IsTeamLeader; setStatus reads it to keep the ready tick hidden for the leader.
    /// </summary>
    private bool IsLeader;
    private bool m_ready;
    public Text m_double;
    public Text m_nameTxt;
    public Image[] m_isReady;
    /// <summary>
    /// WorldInvite clears this flag, and BackWorldBtnCD sets it again one second later.
    /// </summary>
    private bool m_worldBtnCD = true;
    public GameObject m_talkOb;
    public Text m_talk;
    public Text m_talkbg;
    public bool IsReady { get { return m_ready; } }
    private bool m_Leave;
    public void setStatus(msg.EMemberStatus status)
    {
        // Both flags are recomputed on every call, but the icon changes only for ready, leave and
        // stand; any other status leaves m_isReady[0] as it was.
        m_ready = status == msg.EMemberStatus.EMemberStatus_Ready;
        m_Leave = status == msg.EMemberStatus.EMemberStatus_Leave;
        if (m_ready)
        {
            if (IsLeader)
            {
                m_isReady[0].gameObject.SetActive(false);
            }
            else
            {
                m_isReady[0].gameObject.SetActive(true);
                SoltaDor.ImageLoader.LoadSprite("btn_public_select002", m_isReady[0], false);
            }
        }
        if (m_Leave)
        {
            // A leaving member shows the offline sprite on the same image that the ready tick
            // uses.
            SoltaDor.ImageLoader.LoadSprite("ui_team_OffLine", m_isReady[0], false);
            m_isReady[0].gameObject.SetActive(true);
        }
        if (status == msg.EMemberStatus.EMemberStatus_Stand)
        {
            m_isReady[0].gameObject.SetActive(false);
        }
    }
    public bool IsLeave { get { return m_Leave; } }
    public Button m_watchPlayerInfo;
    public Button m_giveLeader;
    public Button m_kickout;

    public Button m_broInvite;
    public Button m_friendInvite;
    public Button m_worldInvite;
    /// <summary>
    /// 说话
    /// </summary>
    public string TalkInfo
    {
        set
        {
            // A null or empty value hides the bubble, yet the fade-in and the two-second HideTalk
            // are still scheduled.
            m_talkOb.SetActive(!string.IsNullOrEmpty(value));
            m_talkOb.GetComponent<CanvasGroup>().DOFade(1,.1f);
            m_talk.text = value;
            m_talkbg.text = value;
            Invoke("HideTalk", 2f);
        }
    }
    private void HideTalk()
    {
        // Fades the bubble out over 0.2 seconds, and SetObHide deactivates it once the tween
        // completes.
        m_talkOb.GetComponent<CanvasGroup>().DOFade(0f, .2f).OnComplete(SetObHide);
    }
    private void SetObHide()
    {
        m_talkOb.gameObject.SetActive(false);
    }
    public bool IsTeamLeader
    {
        get { return IsLeader; }
        set
        {
            // Index 1 is the leader marker, so the array needs at least two images.
            m_isReady[1].gameObject.SetActive(value);
            IsLeader = value;
        }
    }
    public bool HasPlayer
    {
        get { return m_hasPlayerbool; }
        set
        {
            // The occupied and empty roots are always set opposite to each other.
            m_hasPlayerObj.SetActive(value);
            m_noPlayerObj.SetActive(!value);
            m_hasPlayerbool = value;
        }
    }
    public GameObject m_hasPlayerObj;
    public GameObject m_noPlayerObj;
    public GameObject m_hasPlayer;
    public GameObject m_noPlayer;
    public Button m_clickBg;
    public Button btnChangeDouble;
    void Start()
    {
        // A setStatus call made before Start has its flags cleared here, while the icons it set
        // stay as they are.
        m_ready = false;
        m_Leave = false;
        // Button labels are filled from system message ids through each button's child Text.
        SoltaDor.SysMsgManager.SetText(m_watchPlayerInfo.GetComponentInChildren<Text>(), 15044);
        SoltaDor.SysMsgManager.SetText(m_giveLeader.GetComponentInChildren<Text>(), 15045);
        SoltaDor.SysMsgManager.SetText(m_kickout.GetComponentInChildren<Text>(), 15046);
        SoltaDor.SysMsgManager.SetText(m_broInvite.GetComponentInChildren<Text>(), 15041);
        SoltaDor.SysMsgManager.SetText(m_friendInvite.GetComponentInChildren<Text>(), 15042);
        SoltaDor.SysMsgManager.SetText(m_worldInvite.GetComponentInChildren<Text>(), 15043);
        // Unity's bool conversion on an object skips any button that is not assigned.
        if (m_clickBg)
        {
            m_clickBg.onClick.AddListener(InfoOnClick);
        }
        if (m_watchPlayerInfo)
        {
            m_watchPlayerInfo.onClick.AddListener(WatchPlayerInfo);
        }
        if (m_giveLeader)
        {
            m_giveLeader.onClick.AddListener(GiveLeader);
        }
        if (m_kickout)
        {
            m_kickout.onClick.AddListener(KickOut);
        }
        if (m_broInvite)
        {
            m_broInvite.onClick.AddListener(BroInvite);
        }
        if (m_friendInvite)
        {
            m_friendInvite.onClick.AddListener(FriendInvite);
        }
        if (m_worldInvite)
        {
            m_worldInvite.onClick.AddListener(WorldInvite);
        }
        if (btnChangeDouble)
        {
            btnChangeDouble.onClick.AddListener(ChangeDouble);
        }
    }
    public void ChangeDouble()
    {
        Singleton<SoltaDor.PanelManager>.Instance.Open<SoltaDor.ChangeDoublePanel>();
    }
    void OnDestroy()
    {
        if (m_clickBg)
        {
            m_clickBg.onClick.RemoveListener(InfoOnClick);
        }
        if (m_watchPlayerInfo)
        {
            m_watchPlayerInfo.onClick.RemoveListener(WatchPlayerInfo);
        }
        if (m_giveLeader)
        {
            m_giveLeader.onClick.RemoveListener(GiveLeader);
        }
        if (m_kickout)
        {
            m_kickout.onClick.RemoveListener(KickOut);
        }
        if (m_broInvite)
        {
            m_broInvite.onClick.RemoveListener(BroInvite);
        }
        if (m_friendInvite)
        {
            m_friendInvite.onClick.RemoveListener(FriendInvite);
        }
        if (m_worldInvite)
        {
            m_worldInvite.onClick.RemoveListener(WorldInvite);
        }
    }
    private void InfoOnClick()
    {
        // This is sent before the own-slot check, so clicking your own slot still broadcasts
        // HideHeadMenu but opens no menu.
        Messenger.Broadcast((int)EventID.HideHeadMenu);
        if (m_ID == SoltaDor.TeamModel.Instance.MyID)
        {
            return;
        }
        // A non-leader on an occupied slot gets m_hasPlayer with kick and give-leader hidden, and
        // m_noPlayer is left untouched. The else branch covers a leader or an empty slot: an empty
        // slot shows m_noPlayer, and an occupied one shows all options.
        if (!SoltaDor.TeamModel.Instance.isTeamLeader() && m_hasPlayerbool)
        {
            m_hasPlayer.SetActive(m_hasPlayerbool);
            m_kickout.gameObject.SetActive(false);
            m_giveLeader.gameObject.SetActive(false);
        }
        else
        {
            m_hasPlayer.SetActive(m_hasPlayerbool);
            m_kickout.gameObject.SetActive(m_hasPlayerbool);
            m_giveLeader.gameObject.SetActive(m_hasPlayerbool);
            m_noPlayer.SetActive(!m_hasPlayerbool);
        }
        // The background turns opaque at once and the button is disabled, so clicks are ignored
        // until ResetThis makes it transparent and enables it again.
        m_clickBg.GetComponent<Image>().DOFade(1, 0f);
        m_clickBg.enabled = false;
    }
    private void WatchPlayerInfo()
    {
        Messenger<long>.Broadcast((int)EventID.ShowPlayerInfo, getHumanId());
    }
    private void GiveLeader()
    {
        Messenger<long>.Broadcast((int)EventID.TeamGiveLeader, getHumanId());
    }
    private void KickOut()
    {
        SoltaDor.PopupManager.ShowDialog(15009, FinishKick);
    }
    private void BroInvite()
    {
        Messenger.Broadcast((int)EventID.InviteBro);
    }
    private void FriendInvite()
    {
        Messenger.Broadcast((int)EventID.InviteFriend);
    }
    private void WorldInvite()
    {
        // A click within one second of the last world invite shows tip 17002 instead of
        // broadcasting.
        if (!m_worldBtnCD)
        {
            SoltaDor.PopupManager.ShowTips(17002);
            return;
        }
        Messenger<string>.Broadcast((int)EventID.WorldTeamMsg, string.Empty);
        m_worldBtnCD = false;
        // Cancelling first leaves only one pending restore.
        CancelInvoke("BackWorldBtnCD");
        Invoke("BackWorldBtnCD", 1f);

    }
    private void BackWorldBtnCD()
    {
        m_worldBtnCD = true;
    }
    public void ResetThis()
    {
        m_hasPlayer.SetActive(false);
        m_noPlayer.SetActive(false);
        m_clickBg.GetComponent<Image>().DOFade(0, 0f);
        m_clickBg.enabled = true;
    }
    /// <summary>
    /// Passed to ShowDialog as the callback, so the kick request goes through only from there.
    /// </summary>
    private void FinishKick()
    {
        SoltaDor.TeamModule.Instance.KickOut(getHumanId());
    }
    private long getHumanId()
    {
        // When m_ID is at or above the member count, the human id is 0.
        if (m_ID < SoltaDor.TeamModel.Instance.MyMenberInfo.Count)
        {
            // With three members, slots 0 to 2 return their own member's fightHuman.id.
            return SoltaDor.TeamModel.Instance.MyMenberInfo[m_ID].fightHuman.id;
        }
        return 0;
    }
}
