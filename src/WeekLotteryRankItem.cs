/*
 * Fills one row of the weekly lottery ranking from a msg.DRankLotteryWeekend. It shows the rank,
 * name, the two crit counts and a marker for the local player. It also sets a rank badge and the
 * reward icons looked up from ConfHorseBoxCritRank and ConfItem for that rank.
 */
using DG.Tweening;
using SoltaDor;
using System;
using UnityEngine;
using UnityEngine.UI;


//单个Slot挂载脚本一般不需要修改
public class WeekLotteryRankItem : UIListItem
{
    public Image m_rankImg;
    public GameObject m_isme;
    public Text m_rankTxt;
    public Text m_name;
    public Image m_headIcon;
    public Image[] m_boxImg;

    public Text m_Bboom;
    public Text m_mBoom;
    private msg.DRankLotteryWeekend info;

    public override void UpdateData(object data)
    {
        info = data as msg.DRankLotteryWeekend;

        m_rankTxt.text = "" + info.dRank.rank;
        m_name.text = info.dRank.name;
        m_Bboom.text = "" + info.critBig;
        m_mBoom.text = "" + info.critSmall;

        m_isme.SetActive(info.dRank.humanId == PlayerModel.Instance.humanInfo.id);

        // Ranks 1 to 3 get their own badge and a raised number; all lower ranks share badge 4 at y
        // 0. For example, rank 2 loads ui_horse_Rank002 and rank 12 loads ui_horse_Rank004.
        int rankNum = info.dRank.rank <= 3 ? info.dRank.rank : 4;
        float rankNumPosY = info.dRank.rank > 3 ? 0 : 7.8f;
        m_rankTxt.rectTransform.localPosition = new Vector3(0, rankNumPosY, 0);
        ImageLoader.LoadSprite("ui_horse_Rank00" + rankNum, m_rankImg);
        //数据传得有问题，会触发这个。
        ConfHorseBoxCritRank rank = ConfHorseBoxCritRank.Get(info.dRank.rank);

        // Returning here skips the loops below, so the reward icons keep whatever the row showed
        // before.
        if (rank == null)
        {
            GameLog.LandaVel.Error("得到了五十名以外的数据,HorseBoxCritRank表里找不到" + info.dRank.rank);
            return;
        }
        for (int i = 0; i < m_boxImg.Length; i++)
        {
            m_boxImg[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < rank.rewardItemSn.Length; i++)
        {
            if (i >= m_boxImg.Length) break;
            m_boxImg[i].gameObject.SetActive(true);
            // Each entry is an item sn and a count separated by ';'. For example, 1001;3 shows
            // item 1001's icon with x3. Entries beyond the length of m_boxImg are dropped.
            string[] str = rank.rewardItemSn[i].Split(';');
            int rewardSn = int.Parse(str[0]);
            ConfItem conf = ConfItem.Get(rewardSn);
            string path = conf.icon;
            ImageLoader.LoadSprite(path, m_boxImg[i]);

            m_boxImg[i].GetComponentInChildren<Text>().text = "x" + str[1];
        }
    }
}
