/*
 * Drives a ten-second countdown panel before entering a random instance or a battlefield.
 * OnPanelShow stamps the start time and resets both flags. Update then counts down on real time.
 * In random-instance mode, a non-leader sends one member-update request after one second. If the
 * countdown runs out in that mode, the panel closes and tips are shown depending on the UDP state
 * and whether the finish message arrived. The server's SCTeamMemberUpdateFinish closes the panel
 * and, if UDP is active, enters the instance. Cancel sends a stop packet matching the current
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
	public class TeamCountDownCtrl : BaseCtrl
	{
		private TeamCountDownPanel m_panel;
		private float m_startTime;
		private bool m_isSendedUpdate;	// 是否发送过团队成员更新
		private bool m_hasRecvMemberUpdate;	// 是否收到过团队成员更新

		public override void Init()
		{
			base.Init();
			m_panel = Panel as TeamCountDownPanel;
			m_panel.Layer = PanelLayer.Top;
			// Registered here and unregistered in DeInit, so the handler lives as long as the
			// controller.
			MsgHandler.Reg(msg.MsgDef.SCTeamMemberUpdateFinish, OnSCTeamMemberUpdateFinish);
		}

		public override void DeInit()
		{
			base.DeInit();
			MsgHandler.UnReg(msg.MsgDef.SCTeamMemberUpdateFinish, OnSCTeamMemberUpdateFinish);
		}

		void OnSCTeamMemberUpdateFinish(object data)
		{
			var msg = data as SCTeamMemberUpdateFinish;
			m_hasRecvMemberUpdate = true;
			ClosePanel();
			PopupManager.ShowWait(true, string.Empty);
			if (ConnectAPI.udpClientActive())
				TeamModule.Instance.EnterRep();
			else
			{
				PopupManager.ShowWait(false, string.Empty);
				PopupManager.ShowTips(15024);
			}
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			m_startTime = Time.realtimeSinceStartup;
			if (TeamModel.Instance.isRandomRep)
			{
				BattleLogicModule.Instance.setFightType(msg.EFight.FightRandomRep);
				m_panel.labName.text = SceneModule.Instance.CfgMap.name;
			}

			else if (TeamModel.Instance.isBattlefield)
				m_panel.labName.text = "寻找对手中...";
            
			m_panel.labNum.text = "10";
			m_panel.btnCancel.gameObject.SetActive(TeamModel.Instance.isBattlefield);
			// Flags are reset on every show, so each countdown sends its request once and tracks
			// its own finish message.
			m_isSendedUpdate = false;
			m_hasRecvMemberUpdate = false;
		}

		public override void Update()
		{
			base.Update();
			if (!m_panel.Visible)
				return;

			var time = Time.realtimeSinceStartup;
			// Seconds left out of ten. For example, 3.4 seconds elapsed gives 6.6, and the label
			// shows 6.
			var delta = 10 - (time - m_startTime);

			// The flag makes this packet go out once per showing, one second after start.
			if (TeamModel.Instance.isRandomRep && time - m_startTime > 1.0f && !TeamModel.Instance.isTeamLeader() && !m_isSendedUpdate)
			{
				m_isSendedUpdate = true;
				ConnectAPI.QueuePacket(new CSTeamMemberUpdateData());
			}

			// After time runs out in battlefield mode nothing else happens here, and the label
			// stays at its last value.
			if (delta >= 0)
				m_panel.labNum.text = Mathf.FloorToInt(delta).ToString();
			else if (TeamModel.Instance.isRandomRep)
			{
				ClosePanel();
				PopupManager.ShowWait(true, string.Empty);

				if (!ConnectAPI.udpClientActive())
				{
					PopupManager.ShowWait(false, string.Empty);
					PopupManager.ShowTips(15024);
				}

				// When UDP is down and no finish message arrived, both tip 15024 and tip 15039 are
				// shown.
				if (!m_hasRecvMemberUpdate)
				{
					if (ConnectAPI.udpClientActive())
						ConnectAPI.DisconnectUdp();
					PopupManager.ShowWait(false, string.Empty);
					PopupManager.ShowTips(15039);
				}
			}
		}

		public void OnCancelClick()
		{
			if (TeamModel.Instance.isRandomRep)
			{
				var msg = new CSRandomRepCountdown();
				msg.isStart = false;
				ConnectAPI.QueuePacket(msg);
			}

			else if (TeamModel.Instance.isBattlefield)
			{
				if (BattleLogicModule.Instance.FightType == EFight.FightBattlefield)
				{
					var msg = new CSEnterBattlefield();
					msg.isStart = false;
					ConnectAPI.QueuePacket(msg);
				}
				else if (BattleLogicModule.Instance.FightType == EFight.FightSingleBattlefield)
				{
					var msg = new CSEnterSingleBattlefield();
					msg.isStart = false;
					ConnectAPI.QueuePacket(msg);
				}
			}
		}
	}
}
