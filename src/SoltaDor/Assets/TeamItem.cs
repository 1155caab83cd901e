/*
 * Fills one row of a team list from a DTeamInfo and handles the player's click on it. UpdateData
 * stores the record, turns on one head image per member and activates one status object: own team,
 * full, fighting or joinable. OnJoinClick either opens the player's own team panel, or joins the
 * clicked team. A player who is already in a team must first confirm a dialog, and the leader gets
 * a different one. OnJoinTeam then asks for a password or sends the join request. A listener on
 * message 2008 reacts to the join by closing the list, opening the team panel and removing itself.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor.Assets
{
	public class TeamItem : UIListItem
	{
		public Image[] m_headImages;
		public GameObject m_lockState;
		public Text m_teamName;
		public Text m_leaderName;
		public Text m_teamId;
		public Text m_double;
		public GameObject[] m_state;
		public GameObject goDouble;

		private DTeamInfo msg;

		public Text m_join;
		public Text m_full;
		public Text m_isin;
		public Text m_challing;

		private void SetText()
		{
			SoltaDor.SysMsgManager.SetText(m_join, (int)SContent.SC_JOIN);
			SoltaDor.SysMsgManager.SetText(m_full, (int)SContent.SC_FULL);
			SoltaDor.SysMsgManager.SetText(m_isin, (int)SContent.SC_ISIN);
			SoltaDor.SysMsgManager.SetText(m_challing, (int)SContent.SC_CHALLANGING);
		}

		public override void UpdateData(object data)
		{
			msg = (DTeamInfo)data;
			if (msg == null) return;
			SetText();
			for (int i = 0; i < m_headImages.Length; i++)
			{
				m_headImages[i].enabled = false;
			}
			// Assumes teamNum never exceeds m_headImages.Length. For example, with teamNum 2 and
			// four images, only the first two stay enabled.
			for (int i = 0; i < msg.teamNum; i++)
			{
				m_headImages[i].enabled = true;
			}
			m_double.text = msg.ttlTimes.ToString() + SoltaDor.SysMsgManager.GetMsg(15037);
			m_lockState.SetActive(msg.isPassword);
			m_teamName.text = msg.teamName;
			m_leaderName.text = msg.leaderName;
			m_teamId.text = msg.teamSN.ToString();

			foreach (var item in m_state)
			{
				item.SetActive(false);
			}
			// The own-team check is guarded against MyTeamInfo being null. Returning here leaves
			// goDouble as it was.
			if (SoltaDor.TeamModel.Instance.MyTeamInfo != null && msg.teamID == SoltaDor.TeamModel.Instance.MyTeamInfo.teamID)
			{
				m_state[3].SetActive(true);
				return;
			}
			// Four or more members count as full, and this is checked before fighting, so a full
			// team that is fighting shows the full state.
			if (msg.teamNum >= 4)
			{
				m_state[2].SetActive(true);
			}
			else if(msg.status == ETeamStatus.ETeamStatus_Fighting)
			{
				m_state[1].SetActive(true);
			}
			else
			{
				m_state[0].SetActive(true);
			}

			goDouble.SetActive(TeamModel.Instance.isRandomRep);
		}

		public void OnJoinClick()
		{
			// Recorded before branching, so it is set even when the click only opens the player's
			// own team panel.
			TeamModel.Instance.ClickTeamId = msg.teamID;
			if (TeamModel.Instance.hasTeam && msg.teamID == TeamModel.Instance.MyTeamInfo.teamID)
			{
				// 进入自己队伍面板
				SoltaDor.Singleton<SoltaDor.PanelManager>.Instance.Open<MyTeamPanel>();
				return;
			}
			if (TeamModel.Instance.hasTeam)
			{
				if (TeamModel.Instance.isTeamLeader())
					LeaderJoinNewTeam();
				else
					JoinNewTeam();
			}
			else
			{
				OnJoinTeam();
			}
			GameLog.LandaVel.Debug("你企图加入" + msg.teamName);
			// Registered after every click that is not on the player's own team. OnJoinedTeam
			// unregisters it.
			Messenger.AddListener(2008, OnJoinedTeam);
		}

		void JoinNewTeam()
		{
			PopupManager.ShowDialog(15004, OnJoinTeam);
		}

		void LeaderJoinNewTeam()
		{
			PopupManager.ShowDialog(15005, OnJoinTeam);
		}

		void OnJoinTeam()
		{
			if (msg.isPassword)
			{
				// 输入密码
				TeamModule.Instance.ShowInPutPassword();
			}
			else
			{
				// 请求加入队伍
				SoltaDor.TeamModule.Instance.StartJoinTeam(msg.teamID, SoltaDor.TeamModel.Instance.CurRepActSn, string.Empty);
			}
		}

		void OnJoinedTeam()
		{
			Messenger.RemoveListener(2008, OnJoinedTeam);
			SoltaDor.Singleton<PanelManager>.Instance.Close<TeamListPanel>();
			SoltaDor.Singleton<PanelManager>.Instance.Open<MyTeamPanel>();
		}
	}
}
