/*
 * Controls the ranking panel. On show it stores the int passed in, resets the panel, and asks
 * ChallengeModule for rank data, calling RequestChallInfo first if ChallengeModel has no
 * ChallRepInfo. Message 2804 issues the rank request using ChallRepInfo.sn. Message 2802 copies
 * the player's own fields and ChallRankDatas into the panel. Both listeners are added in Init and
 * removed in DeInit.
 */
using UnityEngine;
namespace SoltaDor
{
    public class ChallRankCtrl : BaseCtrl
    {
        private ChallRankPanel m_panel;
        private int sn;

        public override void Init()
        {
            base.Init();

            m_panel = this.Panel as ChallRankPanel;

            Messenger.AddListener(2802, SetList);
            Messenger.AddListener(2804, RequestBack);
        }

        public override void DeInit()
        {
            base.DeInit();

            Messenger.RemoveListener(2802, SetList);
            Messenger.RemoveListener(2804, RequestBack);
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // The panel must be opened with a boxed int, because the unboxing cast throws for any
            // other payload. ChallStartCtrl.OpenRank passes its map data's sn here.
            sn = (int)data;
            ResetInfo();
            if (ChallengeModel.Instance.ChallRepInfo==null)
            {
                ChallengeModule.Instance.RequestChallInfo();
            }
            else
            {
                ChallengeModule.Instance.RequestRankInfo(ChallengeModel.Instance.ChallRepInfo.sn, sn);    
            }
        }

        /// <summary>
        /// Assumes ChallRepInfo is non-null when message 2804 arrives, since its sn is read without
        /// a check.
        /// </summary>
        private void RequestBack()
        {
            ChallengeModule.Instance.RequestRankInfo(ChallengeModel.Instance.ChallRepInfo.sn, sn);
        }

        /// <summary>
        /// 重置信息
        /// </summary>
        private void ResetInfo()
        {
            m_panel.m_myRank.text = string.Empty;
            m_panel.m_myName.text = PlayerModel.Instance.humanInfo.name;
            m_panel.m_myTime.text ="00:00.00";
            m_panel.m_myStar.text = "0";
            m_panel.m_list.Clear();
        }

        /// <summary>
        /// 设置自己信息
        /// </summary>
        private void SetMineInfo()
        {
            // A rank of zero or below is shown as system message 181 instead of a number.
            m_panel.m_myRank.text = ChallengeModel.Instance.MyRank <= 0 ? SysMsgManager.GetMsg(181) : ChallengeModel.Instance.MyRank.ToString();
            m_panel.m_myName.text = PlayerModel.Instance.humanInfo.name;
            m_panel.m_myStar.text = ChallengeModel.Instance.MyStar.ToString();
            if (ChallengeModel.Instance.MyTime <= 0)
            {
                m_panel.m_myTime.text = "00:00.00";
            }
            else
            {
                m_panel.m_myTime.text = ChallengeModel.Instance.GetDateTime(ChallengeModel.Instance.MyTime);
            }
            // Only ranks 1 to 3 get their own sprite; for example, rank 3 loads ui_horse_Rank003.
            // Rank 0 or below and rank 4 onward share ui_horse_Rank004.
            if (ChallengeModel.Instance.MyRank <= 3 && ChallengeModel.Instance.MyRank > 0)
            {
                ImageLoader.LoadSprite("ui_horse_Rank00" + ChallengeModel.Instance.MyRank, m_panel.m_myRankImg);
            }
            else
            {
                ImageLoader.LoadSprite("ui_horse_Rank004", m_panel.m_myRankImg);
            }
        }

        /// <summary>
        /// 设置列表
        /// </summary>
        private void SetList()
        {
            // If message 2802 arrives while the panel is hidden, the update is skipped. The next
            // OnPanelShow requests the data again.
            if (!m_panel.Visible)
            {
                return;
            }
            SetMineInfo();
            m_panel.m_list.UpdateData(ChallengeModel.Instance.ChallRankDatas);
        }
    }
}
