/*
 * Fills one row of the challenge ranking list from a DRankChallengeRep. It writes the rank, name,
 * star count and formatted time, picks the rank sprite, and shows the m_isme marker when the row's
 * humanId matches the local player.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using SoltaDor;
public class ChallRankItem : UIListItem
{
    public Image m_rankImg;
    public GameObject m_isme;
    public Text m_rank;
    public Image m_headIcon;
    public Text m_name;
    public Text m_star;
    public Text m_time;
    DRankChallengeRep rank;
    public override void UpdateData(object data)
    {
        if (data == null)
        {
            return;
        }
        rank = data as DRankChallengeRep;
        m_rank.text = rank.dRank.rank.ToString();
        m_name.text = rank.dRank.name;
        m_star.text = rank.star.ToString();
        m_time.text = ChallengeModel.Instance.GetDateTime(rank.tmUse);
        SetRankBg(rank.dRank.rank);
        m_isme.SetActive(rank.dRank.humanId == PlayerModel.Instance.humanInfo.id);
    }

    /// <summary>
    /// 设置名次
    /// </summary>
    /// <param name="rank"></param>
    void SetRankBg(int rank)
    {
        if (rank <= 3)
        {
            ImageLoader.LoadSprite("ui_horse_Rank00" + rank, m_rankImg);
        }
        else
        {
            ImageLoader.LoadSprite("ui_horse_Rank004", m_rankImg);
        }
        // Ranks up to 3 use their own sprite and place the text at y 7.8, and higher ranks place
        // it at -1.5. For example, rank 2 loads ui_horse_Rank002 with y 7.8.
        float y = (rank > 3) ? -1.5f : 7.8f; 
        m_rank.rectTransform.localPosition = new Vector3(0, y, 0);
    }
}
