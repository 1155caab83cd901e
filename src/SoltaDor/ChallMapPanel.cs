/*
 * Challenge map panel view: it holds the scene references that ChallMapCtrl fills and, in OnInit,
 * wires the close, rank, star-box and rules buttons to the controller's methods. TimeInfo starts a
 * once-per-second timer that rewrites the countdown label.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using msg;

namespace SoltaDor
{
    [PanelCtrlType(typeof(ChallMapCtrl))]
    [PrefabName("ChallMap")]
    public class ChallMapPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_starCount;//星星数量
        public Text m_starRankTxt;//排名显示
        public Image m_AwardImg;//奖品图标
        public Image m_awardFillImg;//奖品进度
        public Text m_fillCount;//积星显示
        public ChallBattleItem[] m_mapItem;//地图列表
        public Text m_openTxt;         //计时器
        public Button m_openRank;   //查看排行榜按钮
        public Button m_openAward;   //查看积星宝箱按钮
        [PanelTextAttr(204)]
        public Text m_playDesc;
        public Button btnPlayDesc;
        string info;
        #region init
        protected override void OnInit()
        {
            base.OnInit();
            ChallMapCtrl ctrl = m_ctrl as ChallMapCtrl;
            // Each button is optional; missing references are skipped rather than wired.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_openRank)
            {
                m_openRank.onClick.AddListener(ctrl.OpenRank);
            }
            if (m_openAward)
            {
                m_openAward.onClick.AddListener(ctrl.OpenStarBox);
            }
            if (btnPlayDesc)
            {
                btnPlayDesc.onClick.AddListener(ctrl.OnPlayDesc);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            ChallMapCtrl ctrl = m_ctrl as ChallMapCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }
            if (m_openRank)
            {
                m_openRank.onClick.RemoveListener(ctrl.OpenRank);
            }
            if (m_openAward)
            {
                m_openAward.onClick.RemoveListener(ctrl.OpenStarBox);
            }
        }
        #endregion
        /// <summary>
        /// 计时器信息
        /// </summary>
        public void TimeInfo() {
            // Cancelling first means showing the panel again restarts the timer instead of running
            // two copies.
            CancelInvoke("SetTime");
            // The first tick runs at once, then every second until CancelInvoke in the
            // controller's OnPanelHide.
            InvokeRepeating("SetTime", 0, 1.0f);
        }
        /// <summary>
        ///     设置计时器，挑战翻转字符
        /// </summary>
        void SetTime()
        {
            // TimeHasSt picks between two labels, and the remaining ChallTime, formatted by
            // LotteryModel.TimerToString, is appended after two spaces.
            info = ChallengeModel.Instance.TimeHasSt() ? SysMsgManager.GetMsg(26006) : SysMsgManager.GetMsg(26007);
            m_openTxt.text = info + "  " + LotteryModel.Instance.TimerToString(ChallengeModule.Instance.ChallTime);
        }
    }
}
