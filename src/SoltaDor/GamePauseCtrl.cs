using UnityEngine;

namespace SoltaDor
{
	public class GamePauseCtrl : BaseCtrl
	{
		/// <summary>
		/// The time scale saved while this panel pauses the game. Zero means nothing was saved.
		/// </summary>
		private float m_timeScale;

		public override void Init()
		{
			base.Init();
			m_timeScale = 0f;
		}

		/// <summary>
		/// Only a solo fight stops time; a team fight runs on the server's frames and goes on.
		/// </summary>
		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			m_timeScale = 0f;
			if (!BattleLogicModule.Instance.IsMultiplePlayerBattle() && Time.timeScale != 0f)
			{
				m_timeScale = Time.timeScale;
				Time.timeScale = 0f;
			}
			Messenger<bool>.Broadcast((int)MessengerEnum.Game_Pause_Message, true);
		}

		public override void OnPanelHide()
		{
			base.OnPanelHide();
			if (m_timeScale != 0f)
			{
				Time.timeScale = m_timeScale;
			}
			Messenger<bool>.Broadcast((int)MessengerEnum.Game_Pause_Message, false);
		}

		/// <summary>
		/// Leaves the instance for the town (CSInstLeave); the town HUD is not open in a fight. A
		/// random rep run left so is over on this client too, as at its result (RepPresent), so the
		/// next run's info starts a new one.
		/// </summary>
		public void OnLeaveClick()
		{
			ClosePanel();
			if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep)
			{
				RepModule.Instance.ClearRandomRep();
			}
			TaskModule.Instance.LoadToMainTown();
		}
	}
}
