/*
 * Controls the challenge start panel, which is opened with a ChallMapData. On show it fills the
 * texts and main image, the star slots from ConfRepZoneGroup, and the award slots through
 * TaskModule, then hides the challenge button when TimeHasSt() returns true. The button handlers
 * use the stored map data: OpenRank opens ChallRankPanel with its sn, and ChallGo sends the enter
 * request with ChallRepInfo.sn and that sn.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	public class ChallStartCtrl : BaseCtrl
	{
        private ChallStartPanel m_panel;
        private ChallMapData date;
        string[] m_awardStrings;

        public override void Init()
		{
			base.Init();

           m_panel = this.Panel as ChallStartPanel;
        }

		public override void DeInit()
		{
			base.DeInit();
		}

        public override void OnPanelShow(object data)
        {
            // Any payload that is not a ChallMapData returns before base.OnPanelShow and leaves
            // the panel unchanged. The handlers then keep the previous date.
            date = data as ChallMapData;
            if (date == null)
            {
                return;
            }
            base.OnPanelShow(data);    
            SetStringInfo();
            SetStarInfo();
            SetAward();
            m_panel.m_chall.gameObject.SetActive(!ChallengeModel.Instance.TimeHasSt());
        }

		public override void OnPanelHide()
		{
			base.OnPanelHide();
		}

        /// <summary>
		/// 设置文本信息
		/// </summary>
        void SetStringInfo()
        {
            m_panel.m_expectInfo.text = date.playInfo;
            m_panel.m_mapInfo.text = date.desc;
            m_panel.m_mapName.text = date.name;
            ImageLoader.LoadSprite(date.icon, m_panel.m_mainImg);
        }

        /// <summary>
        /// 设置条件星级信息
        /// </summary>
        void SetStarInfo()
        {
            // Config is read with the map's sn and 1. starModeParams needs at least EXStarType.Max
            // values, or the indexing below throws.
            ConfRepZoneGroup conf = ConfRepZoneGroup.Get(date.sn, 1);
            int[] starTime = conf.starModeParams;
            string countStr = string.Empty;
            for (int i = 0; i < (int)EXStarType.Max; i++)
            {
                string needStar = starTime[i].ToString();
                if (string.IsNullOrEmpty(needStar))
                {
                    GameLog.LinYe.Error("副本星级需求不存在!" + date.sn);
                    Transform go1 = m_panel.m_stars.GetChild(i);
                    if (go1 != null)
                    {
                        go1.gameObject.SetActive(false);
                    }
                    return;
                }
                Transform star = m_panel.m_stars.GetChild(i);
                // The first slot shows message 26010 instead of its number when starMode is above
                // 1. Every other slot shows its own parameter.
                if (i == 0)
                {
                    countStr = conf.starMode > 1 ? SysMsgManager.GetMsg(26010) : needStar;
                }
                else
                {
                    countStr = needStar;
                }
                star.Find("count").GetComponent<Text>().text = countStr;
                Image image = star.Find("Image").GetComponent<Image>();
                // Slots below starcount turn blue. For example, a starcount of 2 makes slots 0 and
                // 1 blue and the rest white.
                image.color = i < date.starcount ? Color.blue : Color.white;
            }
        }

        /// <summary>
        /// 设置奖励
        /// </summary>
        void SetAward()
        {
            TaskModule.Instance.SetAwards(m_panel.m_awards,date.awardList, OnAwardClick);
        }

        void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }

        /// <summary>
        /// 打开排行榜
        /// </summary>
        public void OpenRank()
        {
            Singleton<PanelManager>.Instance.Open<ChallRankPanel>(date.sn);
        }

        /// <summary>
        /// 前往契约挑战
        /// </summary>
        public void ChallGo()
        {
            // Needs ChallRepInfo to be set, because its sn is read without a null check.
            ChallengeModule.Instance.RequestChallRepEnter(ChallengeModel.Instance.ChallRepInfo.sn, date.sn);
        }
    }
}
