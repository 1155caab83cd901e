/*
 * One teammate row. UpdateData binds a DMemberInfo and shows the name, leader badge, status icon
 * and damage info, with the HP bar reset to full. From Awake until OnDestroy the row listens for
 * HP changes (1116), team damage changes (2010) and the server's player-delay message. Each
 * handler acts only when the event concerns the bound member.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
	public class TeamPlayerInfo : UIListItem 
	{
		public Text txtPlayerName;
		public Image imgLeader;
		public Slider proHP;
		public Image imgPlayerIcon;
		public Image imgStatus;
		public GameObject goHurtInfo;
		public Image imgIdx;
		public Text txtHurt;
		DMemberInfo m_memberInfo;

		public override void Awake()
		{
			base.Awake ();
			Messenger<long, long, int, int>.AddListener(1116, OnUnitHpChange);
			Messenger.AddListener(2010, OnTeamHurtChange);
			MsgHandler.Reg(msg.MsgDef.SCFightPlayerDelay, OnSCFightPlayerDelay);
		}

		void OnDestroy()
		{
			Messenger<long, long, int, int>.RemoveListener(1116, OnUnitHpChange);
			Messenger.RemoveListener(2010, OnTeamHurtChange);
			MsgHandler.UnReg(msg.MsgDef.SCFightPlayerDelay, OnSCFightPlayerDelay);
		}

		void OnTeamHurtChange()
		{
			if (m_memberInfo == null)
				return;
			int rank = 0;
			long totalvalue = SoltaDor.BattleLogicModule.Instance.GetTeamHurt(m_memberInfo.fightHuman.id, out rank);
			// The rank icon is hidden while the member's damage is zero. Rank 0 loads
			// "ui_team_rank001".
			imgIdx.gameObject.SetActive(totalvalue > 0);
			ImageLoader.LoadSprite("ui_team_rank00" + (rank + 1), imgIdx);
			txtHurt.text = SoltaDor.StringUtils.FormatNumber(totalvalue);
		}

		void OnSCFightPlayerDelay(object data)
		{
			if (m_memberInfo == null)
				return;
			var msg = data as SCFightPlayerDelay;
			// Members who have left are skipped, so their wifi003 icon is kept.
			if (m_memberInfo.status == EMemberStatus.EMemberStatus_Leave || msg.humanId != m_memberInfo.fightHuman.id)
				return;

			// Delay below 200 hides the icon, 200 to 349 shows wifi002, and 350 or more shows
			// wifi001. For example, 300 gives wifi002.
			if (msg.time < 200)
			{
				imgStatus.gameObject.SetActive(false);
			}
			else
			{
				string p = "ui_icon_wifi001";
				if (msg.time < 350)
					p = "ui_icon_wifi002";
				ImageLoader.LoadSprite(p, imgStatus);
				imgStatus.gameObject.SetActive(true);
			}
		}

		public override void UpdateData(object data)
		{
			m_memberInfo = data as msg.DMemberInfo;
			txtPlayerName.text = m_memberInfo.fightHuman.name;
			imgLeader.gameObject.SetActive(m_memberInfo.isLeader);
			imgStatus.gameObject.SetActive(false);
			if (m_memberInfo.status == msg.EMemberStatus.EMemberStatus_Ready)
			{
				// The ready tick appears only outside the instance map and never for the leader.
				if (!SoltaDor.SceneModule.Instance.IsInRepMap)
				{
					if (m_memberInfo.isLeader)
						imgStatus.gameObject.SetActive(false);
					else
					{
						ImageLoader.LoadSprite("btn_public_select002", imgStatus);
						imgStatus.gameObject.SetActive(true);
					}
				}
			}
			else if (m_memberInfo.status == msg.EMemberStatus.EMemberStatus_Leave)
			{
				ImageLoader.LoadSprite("ui_icon_wifi003", imgStatus);
				imgStatus.gameObject.SetActive(true);
			}
			goHurtInfo.SetActive(SoltaDor.SceneModule.Instance.IsInRepMap);
			OnTeamHurtChange();
			// Starts full on every bind; OnUnitHpChange lowers it later.
			proHP.value = 1;
		}

		void OnUnitHpChange(long id, long casterId, int hpCur, int hpOld)
		{
			// The unit id is converted to a human id before it is compared with the bound member.
			long id2 = SoltaDor.BattleLogicModule.Instance.GetHumanId(id);
			if (m_memberInfo != null && id2 == m_memberInfo.fightHuman.id)
			{
				// The 1.0f forces float division. For example, 250 of 1000 HP gives 0.25.
				proHP.value = 1.0f * hpCur / m_memberInfo.fightHuman.prop.HpMax;
			}
		}
	}
}
