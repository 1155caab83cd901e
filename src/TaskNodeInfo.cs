/*
 * List node for a NodeInfo. The icon shows the zone group type, or type 0 for a node the player
 * has not passed. The background turns blue when PlayerModel.TaskiD is at most the node's taskId.
 * A red fill shows talk progress when the node is not started. Clicking opens AwardItemPanel with
 * the node's taskId.
 */
using SoltaDor;
using UnityEngine;
using UnityEngine.UI;

public class TaskNodeInfo : UIListItem
{
    public Image m_icon;

    public Image m_bg;

    public GameObject m_redObj;

    public Image m_redImg;

    private bool neverOpen;

    private ConfRepZoneGroup m_cfgRepGroup;

    private NodeInfo node;

    public override void UpdateData(object data)
    {
        node = data as NodeInfo;
        // data must be a NodeInfo, since node is dereferenced right away.
        m_cfgRepGroup = ConfRepZoneGroup.Get(node.CfgRep.sn, 1);
        m_redObj.SetActive(!node.Istart);
        neverOpen = PlayerModel.Instance.TaskiD <= node.taskId;
        m_bg.color = neverOpen ? Color.blue : Color.white;
        if (neverOpen)
        {
            ImageLoader.LoadSprite("UI_fight_type_0", m_icon);
        }
        else
        {
            ImageLoader.LoadSprite("UI_fight_type_" + m_cfgRepGroup.type, m_icon);
        }
        if (!node.Istart)
        {
            SetImg();
        }
    }

    public void OnButtonClick()
    {
        Singleton<PanelManager>.Instance.Open<AwardItemPanel>(node.taskId);
    }

    /// <summary>
    /// With talkRep [10, 20, 30, 40] and TaskiD 30, the step is 0.25 and the index is 2, so the
    /// fill is 0.5. TaskiD 41 gives 1, and 25 (not in the list) gives 0. An empty list gives 0 for
    /// a node not yet passed and 1 otherwise.
    /// </summary>
    private void SetImg()
    {
        int taskId = PlayerModel.Instance.TaskiD;
        if (node.talkRep.Count <= 0 && neverOpen)
        {
            m_redImg.fillAmount = 0f;
            return;
        }

        if (node.talkRep.Count <= 0 || taskId > node.talkRep[node.talkRep.Count - 1])
        {
            m_redImg.fillAmount = 1f;
        }
        else if (node.talkRep.Contains(taskId))
        {
            float step = 1f / node.talkRep.Count;
            int index = node.talkRep.IndexOf(taskId);
            m_redImg.fillAmount = Mathf.Max(0f, step * index);
        }
        else
        {
            m_redImg.fillAmount = 0f;
        }
    }
}
