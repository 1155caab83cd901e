/*
 * Controls the challenge map panel. On show it hides the map tiles, requests the challenge time,
 * the player's rank and the challenge info, and starts the panel's countdown. The view is filled
 * from ChallengeModel only when ChallSetMap or ChallMyRankInit messages arrive; these are
 * subscribed in Init, removed in DeInit, and both handlers skip work while the panel is hidden.
 * The rank handler also refreshes the star-box progress bar, and the remaining methods open the
 * rank, star-box and rules panels.
 */
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using msg;
using UnityEngine;
using XLua;

namespace SoltaDor
{
    public class ChallMapCtrl : BaseCtrl
    {
        private ChallMapPanel m_panel;

        #region lifecircle
        public override void Init()
        {
            base.Init();
            m_panel = Panel as ChallMapPanel;

            Messenger.AddListener(MessageDefines.ChallMyRankInit, FreshMyRankInfo);
            Messenger.AddListener(MessageDefines.ChallSetMap, SetMap);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger.RemoveListener(MessageDefines.ChallMyRankInit, FreshMyRankInfo);
            Messenger.RemoveListener(MessageDefines.ChallSetMap, SetMap);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Hiding the tiles first keeps the previous data out of view until SetMap runs for the
            // new response.
            ResetMap();
            ChallengeModule.Instance.RequestChallTime();
            ChallengeModule.Instance.RequsetMyRankInfo();
            ChallengeModule.Instance.RequestChallInfo();
            m_panel.TimeInfo();
        }
        #endregion

        public void OnPlayDesc()
        {
            var data = new CommonDescData();
            data.msgSn = 20005;
            Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
        }
        
        public override void OnPanelHide()
        {
            base.OnPanelHide();
            // Stops the panel's repeating SetTime timer started by TimeInfo.
            m_panel.CancelInvoke();
        }
        /// <summary>
        /// 重置地图，也就是隐藏地图
        /// </summary>
        void ResetMap()
        {
            for (int i = 0; i < m_panel.m_mapItem.Length; i++)
            {
                ChallBattleItem item = m_panel.m_mapItem[i];
                item.gameObject.SetActive(false);
            }
        }
        /// <summary>
        ///  设置地图信息
        /// </summary>
        void SetMap()
        {
            if (!m_panel.Visible) { return; }
            int sn = ChallengeModel.Instance.ChallRepInfo.sn;
            ConfChallengeRep conf = ConfChallengeRep.Get(sn);
            // Each tile needs its own mode entry; with fewer entries the error is logged and every
            // tile stays hidden.
            if (ChallengeModel.Instance.ChallRepInfo.mode.Count < m_panel.m_mapItem.Length)
            {
                GameLog.LandaVel.Error("收到的副本信息只有" + ChallengeModel.Instance.ChallRepInfo.mode.Count);
                return;
            }
            for (int i = 0; i < m_panel.m_mapItem.Length; i++)
            {
                var item = m_panel.m_mapItem[i];
                var modeInfo = ChallengeModel.Instance.ChallRepInfo.mode[i];
                // Tile i is built from mode entry i, with i passed along with the challenge sn.
                var mapData = ChallengeModel.Instance.CreateMapData(sn, modeInfo, i);
                item.Init(mapData);
                item.gameObject.SetActive(true);
            }
        }
        void FreshMyRankInfo() {
            if (!m_panel.Visible) { return; }
            m_panel.m_starCount.text = ChallengeModel.Instance.MyStar.ToString();
            m_panel.m_starRankTxt.text = string.Format(SysMsgManager.GetMsg(26008), ChallengeModel.Instance.MyRank.ToString());
            FreshBoxInfo();
        }
        /// <summary>
        /// 刷新宝箱数据
        /// </summary>
        void FreshBoxInfo() {
            // The model's box info is recomputed before the star total and box indices below are
            // read.
            ChallengeModel.Instance.SetAwardBoxInfo();
            ConfChallengeRep conf = ConfChallengeRep.Get(ChallengeModel.Instance.ChallRepInfo.sn);
            ConfChallengeRepBox boxConf = ConfChallengeRepBox.Get(conf.challengeRepBoxSn, 1);
            // The first box's limit is used as the index of the last box, whose star threshold
            // marks the end of the track.
            ConfChallengeRepBox lastConf = ConfChallengeRepBox.Get(conf.challengeRepBoxSn, boxConf.limit);
            if (ChallengeModel.Instance.BoxStar >= lastConf.star)
            {
                m_panel.m_fillCount.text = "Max";
                m_panel.m_awardFillImg.fillAmount = 1;
                ImageLoader.LoadSprite(lastConf.res, m_panel.m_AwardImg);
                return;
            }
            // Elements 0 and 1 are the progress pair shown as "a / b", and element 2 is the box
            // whose icon is shown; for example {3, 10, 2} shows "3 / 10", a 0.3 fill and box 2's
            // icon.
            int[] indexs = ChallengeModel.Instance.GetMaxBoxString();
            m_panel.m_fillCount.text = indexs[0] + " / " + indexs[1];
            if (indexs[0] == 0)
            {
                m_panel.m_awardFillImg.fillAmount = 0;
            }
            else
            {
                m_panel.m_awardFillImg.fillAmount = indexs[0] * 1.0f / indexs[1] * 1.0f;
            }
            var conf1 = ConfChallengeRep.Get(ChallengeModel.Instance.ChallRepInfo.sn);
            var boxConf1 = ConfChallengeRepBox.Get(conf1.challengeRepBoxSn, indexs[2]);
            ImageLoader.LoadSprite(boxConf1.res, m_panel.m_AwardImg);
        }
        /// <summary>
        /// 打开排行榜界面
        /// </summary>
        public void OpenRank()
        {
            Singleton<PanelManager>.Instance.Open<ChallRankPanel>(0);
        }
        /// <summary>
        /// 打开积星领奖箱子
        /// </summary>
        public void OpenStarBox()
        {
            Singleton<PanelManager>.Instance.Open<ChallAwardPanel>();
        }

    }
}
