/*
 * Runs the team list screen. On each show it clears the search box, moves the list back to its top
 * position and asks TeamModule for the first page of teams. The list is filled only when a
 * REFRESH_TEAMLIST message arrives, using TeamModel's team list. Scrolling asks for more pages
 * once a timer kept in RankModel has passed a configured threshold. Update advances that timer and
 * a second timer that enables the refresh button. Quick join listens for both the server's join
 * reply and the JOINED_TEAM message, and each handler removes listeners once it fires.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using msg;
using SoltaDor.Assets;

namespace SoltaDor
{
	public class TeamListCtrl : BaseCtrl 
	{
		private TeamListPanel m_panel;

        public override void Init()
		{
            base.Init();

			m_panel = Panel as TeamListPanel;

            // Items are TeamItem views and pooling is on, so later UpdateData calls can reuse item
            // objects instead of building new ones.
            m_panel.m_uilist.InitTemplete<TeamItem>();
            m_panel.m_uilist.m_usePool = true;

            // Subscribed here and removed in DeInit. ReFresh only sends a request, so rows appear
            // only when this message is handled.
            Messenger.AddListener(MessengerEvent.REFRESH_TEAMLIST, ReFreshTeamList);
        }

		public override void DeInit()
		{
            base.DeInit();

            Messenger.RemoveListener(MessengerEvent.REFRESH_TEAMLIST, ReFreshTeamList);
        }

		public override void OnPanelShow(object data)
		{
            // The rect is fetched again on every show and stored on the panel. Setting its local y
            // to 0 returns the list to its starting scroll position.
            m_panel.m_rect = m_panel.m_uilist.gameObject.GetComponent<RectTransform>();
            m_panel.m_searchInput.text = string.Empty;
            m_panel.m_rect.localPosition = new Vector3(m_panel.m_rect.localPosition.x, 0);

            base.OnPanelShow(data);

            ReFresh();

		}
        public void ReFresh()
        {
            ResetTeamListInfo();
            GameLog.LinYe.Debug("刷新组队信息");
            
        }

        void ReFreshTeamList()
        {
            // Replaces the whole list contents with TeamModel's current team list.
            m_panel.m_uilist.UpdateData(TeamModel.Instance.lstTeaminfo);
        }

        public void SearchTeam()
        {
            // Empty search text sends no request and leaves the current rows in place.
            if(string.IsNullOrEmpty(m_panel.m_searchInput.text))
            {
                return;
            }
            TeamModule.Instance.SearchTeam(m_panel.m_searchInput.text,1,TeamModel.Instance.CurRepActSn);
            // The list is cleared right after the search request; matching teams are expected to
            // come back through the REFRESH_TEAMLIST path.
            m_panel.m_uilist.Clear();
        }

        public void CreateTeam()
        {

            // A player already in a team gets a different create request depending on whether they
            // lead it. A player without a team gets the create panel, where settings are chosen.
            if(TeamModel.Instance.hasTeam)
            {
                if(TeamModel.Instance.isTeamLeader() == true)
                {
                    TeamModule.Instance.LeaderCreateNewTeam();
                }
                else
                {
                    TeamModule.Instance.CreateNewTeam();
                }
            }
            else
            {
                Singleton<PanelManager>.Instance.Open<CreateTeamPanel>();
            }
        }

        public void QuickJoin()
        {
            if (TeamModel.Instance.MyTeamInfo != null)
            {
                PopupManager.ShowTips(SysMsgConst.SC_JOIN_BTN_CLICK_IN_SELF_TEAM);
                return;
            }

            // The reply handler is registered before QuickJoin sends the request, so it is already
            // in place when the reply arrives.
            MsgHandler.Reg(msg.MsgDef.SCTeamJoin, OnSCTeamJoin);

            TeamModule.Instance.QuickJoin();

            Messenger.AddListener(MessengerEvent.JOINED_TEAM, OnJoinedTeam);
        }

        void OnSCTeamJoin(object data)
        {
            MsgHandler.UnReg(msg.MsgDef.SCTeamJoin, OnSCTeamJoin);
            var packet = data as SCTeamJoin;

            // A nonzero result code means the join failed. The JOINED_TEAM listener added in
            // QuickJoin is dropped, so a later broadcast won't swap panels, and the code is shown
            // as a tip. On success, that listener stays until OnJoinedTeam removes it.
            if (packet.resultCode != 0)
            {

                Messenger.RemoveListener(MessengerEvent.JOINED_TEAM, OnJoinedTeam);
                PopupManager.ShowTips(packet.resultCode);
            }
        }

        /// <summary>
        /// 加入队伍成功
        /// </summary>
        void OnJoinedTeam()
        {
            Messenger.RemoveListener(MessengerEvent.JOINED_TEAM, OnJoinedTeam);
            Singleton<PanelManager>.Instance.Close<TeamListPanel>();
            Singleton<PanelManager>.Instance.Open<MyTeamPanel>();
        }

        public void DragEnd(Vector2 v2)
        {
            // More pages are requested only once showTime has reached rankOpenTime. v2 is the
            // ScrollRect's normalized position; its y goes to GetTeamListPage together with the
            // current search text.
            if (RankModel.instance.showTime >= GlobalParamConfig.rankOpenTime)
            {
                TeamModule.Instance.GetTeamListPage(v2.y, m_panel.m_searchInput.text);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (m_panel.Visible == true)
            {
                // Both timers grow only while the panel is visible and stop growing once past
                // their limits. For example, the refresh button stays disabled until btnTime
                // reaches rankBtnReFreshTime.
                if(RankModel.instance.showTime <= GlobalParamConfig.rankOpenTime)
                    RankModel.instance.showTime += UnityEngine.Time.deltaTime;

                if (RankModel.instance.btnTime <= GlobalParamConfig.rankBtnReFreshTime)
                    RankModel.instance.btnTime += UnityEngine.Time.deltaTime;

                m_panel.m_refresh.enabled = RankModel.instance.btnTime >= GlobalParamConfig.rankBtnReFreshTime ? true : false;
            }
        }

        public void ResetTeamListInfo()
        {
            // Clearing first keeps old rows from showing while the first page is on its way.
            m_panel.m_uilist.Clear();
            TeamModule.Instance.FirstGetTeamList();
        }
    }
}
