/*
 * Controls the challenge result panel, which reads ChallOverData from ChallengeModel on show and
 * renders one of two pages. When IsFirst is set it first shows the first-clear rewards. The
 * confirm button then clears IsFirst on that data and re-renders the star page, and a further
 * confirm closes the panel and broadcasts ChallFreshMap. The star page lights one star per earned
 * star with staggered animations and shows the statistic for the challenge's star mode, read from
 * the live stage and player objects.
 */
using msg;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using DG.Tweening;
namespace SoltaDor
{
    public class ChallOverCtrl : BaseCtrl
    {
        ChallOverPanel m_panel;
        /// <summary>
        /// Copy of date.IsFirst taken by SetFirst; decides which page is shown and what the confirm
        /// button does.
        /// </summary>
        bool HasFirst;
        ChallOverData date;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as ChallOverPanel;
        }
        public override void DeInit()
        {
            base.DeInit();
        }
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            date = ChallengeModel.Instance.ChallOverData;
            SetFirst();
        }
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void ConfirmBtn()
        {
            if (HasFirst)
            {
                // Clearing the flag and calling SetFirst again switches the same panel to the star
                // page without closing it.
                date.IsFirst = false;
                SetFirst();
            }
            else
            {
                ClosePanel();
                Messenger.Broadcast(MessageDefines.ChallFreshMap);
            }
        }

        /// <summary>
        /// 设置第一次，首次完成奖励设置
        /// </summary>
        void SetFirst()
        {
            // Must be set before the steps below, which all read HasFirst.
            HasFirst = date.IsFirst;
            SetPanel();
            SetMainInfo();
            SetBig();
        }
        /// <summary>
        /// 因为panel的SetActive,打开动画不会播，只能手动播
        /// </summary>
        void SetBig()
        {
            m_panel.m_bg.gameObject.SetActive(false);
            m_panel.m_bg.gameObject.SetActive(true);
            m_panel.m_bg.localScale = Vector3.zero;
            m_panel.m_bg.DOScale(1, 0.2f);
        }
        /// <summary>
        /// 设置panel界面
        /// </summary>
        void SetPanel()
        {
            //星星像星级
            m_panel.m_stars.gameObject.SetActive(!HasFirst);
            //首次奖励
            m_panel.m_allitem.SetActive(HasFirst);
            m_panel.m_ReChallObj.SetActive(!HasFirst);
            //描述术语
            m_panel.m_attackInfo.gameObject.SetActive(!HasFirst);
            m_panel.m_title.text = !HasFirst ? SysMsgManager.GetMsg(26001) : SysMsgManager.GetMsg(26000);
        }
        /// <summary>
        /// 设置主要的信息，要么星星，要么奖励
        /// </summary>
        void SetMainInfo()
        {
            if (HasFirst)
            {
                SetAward();
            }
            else
            {
                // Star thresholds come from group entry 1 of the zone table for this repSn.
                var chall = ConfRepZoneGroup.Get(date.repSn, 1);
                if (chall == null)
                {
                    GameLog.LandaVel.Error("区域副本表SN不存在" + date.repSn);
                    return;
                }
                // Indexed by star child position, so it needs at least as many entries as m_stars
                // has children.
                int[] limit = chall.starModeParams;


                for (int i = 0; i < m_panel.m_stars.childCount; i++)
                {
                    var starIt = m_panel.m_stars.GetChild(i);
					starIt.Find("count").GetComponent<Text>().text = string.Format("{0:F}",limit[i]);
                    var img = starIt.Find("Image").GetComponent<Image>();
                    // Stars below date.star are earned; with date.star 2 and three children, stars
                    // 0 and 1 animate and star 2 is set to the plain state.
                    bool sstate = (i < date.star);
                    var aa = img.GetComponent<StarAni>();
                    if (sstate)
                    {
                        // Passing i staggers the animations so earned stars appear one after
                        // another.
                        aa.PlayAni(i);
                    }
                    else
                    {
                        aa.SetNormal();
                    }
                }
                // Runs after the loop so SetTxt can replace the first star's threshold text.
                SetInfoTxt();
            }
        }
        /// <summary>
        /// 设置奖励
        /// </summary>
        void SetAward()
        {
            TaskModule.Instance.SetAwards(m_panel.m_awards, date.awardList, OnAwardClick);
        }
        /// <summary>
        /// 点击奖励提示
        /// </summary>
        /// <param name="item"></param>
        void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }

        /// <summary>
        /// 重新挑战
        /// </summary>
        public void ReChall()
        {
            ChallengeModule.Instance.RequestChallRepReplay();
        }
        /// <summary>
        /// 设置下方观战提示
        /// </summary>
        void SetInfoTxt()
        {
            RepStarMode repMode = StageObject.Instance.GetRepModeLogic().GetRepStarMode();
            PlayerObject player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;
            switch (repMode)
            {
                case RepStarMode.KillEnemyCount:
                    m_panel.m_actStr.text = SysMsgManager.GetMsg(26002);
                    m_panel.m_actTxt.text = player.SkillStatistics.killEnemyCount.ToString();
                    break;
                case RepStarMode.LeftHp:
                    m_panel.m_actStr.text = SysMsgManager.GetMsg(26003);
                    // Current HP as a percentage of max with one decimal; for example, 450 of 600
                    // shows "75.0%".
                    m_panel.m_actTxt.text = string.Format("{0:F1}%", player.Prop.m_hpCur * 100.0 / player.Prop.GetProp(PropKey.HpMax));
                    SetTxt();
                    break;
                case RepStarMode.HitCount:
                    m_panel.m_actStr.text = SysMsgManager.GetMsg(26004);
                    m_panel.m_actTxt.text = player.SkillStatistics.hitCount.ToString();
                    SetTxt();
                    break;
                case RepStarMode.Time:
                    m_panel.m_actStr.text = SysMsgManager.GetMsg(26005);
                    // RepOverTime divided by 1000 with one decimal, so 12345 shows "12.3".
                    m_panel.m_actTxt.text = string.Format("{0:F1}", ChallengeModel.Instance.RepOverTime / 1000f);
                    SetTxt();
                    break;
                default:
                    GameLog.LandaVel.Debug("类型不存在"+repMode);
                    break;
            }
        }
        /// <summary>
        /// 设置左边文字
        /// </summary>
        void SetTxt()
        {
            var chall = ConfRepZoneGroup.Get(date.repSn, 1);
            int[] limit = chall.starModeParams;
            var starIt = m_panel.m_stars.GetChild(0);
            // Every mode except enemy kill count replaces the first star's threshold with message
            // 26010.
            starIt.Find("count").GetComponent<Text>().text = SysMsgManager.GetMsg(26010);
        }
    }
}
