/*
 * Drives a popup that slides down, counts a number from a start value to an end value, shows an
 * effect, then slides up and closes. OnPanelShow takes an int array of start and end values, and
 * depending on m_status either restarts the slide-down tween or re-runs the count with the new
 * values. When the down tween completes, OnComplete starts the count and schedules Effect and
 * MoveUp on ApplicationMgr timers. MoveUp plays the up tween, and that tween's completion closes
 * the panel.
 */
using DG.Tweening;
using DG.Tweening.Core;
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.Events;
using XLua;
namespace SoltaDor
{
	public class FightValUpCtrl : BaseCtrl
	{
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_Init;
		private static DelegateBridge __Hotfix0_OnMoveUpComplete;
		private static DelegateBridge __Hotfix0_DeInit;
		private static DelegateBridge __Hotfix0_OnPanelShow;
		private static DelegateBridge __Hotfix0_OnComplete;
		private static DelegateBridge __Hotfix0_OnNumJumpingComplete;
		private static DelegateBridge __Hotfix0_Effect;
		private static DelegateBridge __Hotfix0_MoveUp;
		private static DelegateBridge __Hotfix0_SetMid;
		private FightValUpPanel m_panel;

		private DOTweenAnimation m_MoveUp;

		private DOTweenAnimation m_MoveDown;

		/// <summary>
		/// Values from the latest OnPanelShow; OnComplete reads them when the down tween ends, so a
		/// show arriving mid-slide still counts to the newest pair.
		/// </summary>
		private int m_startNum;

		private int m_endNum;

		/// <summary>
		/// Chooses what a repeat OnPanelShow does; set to None in Init, Jumping in OnComplete and
		/// GoUping in MoveUp.
		/// </summary>
		private FightValUpStatus m_status;

		public FightValUpCtrl()
		{
			DelegateBridge hotfix0_ctor = _c__Hotfix0_ctor;
			if (hotfix0_ctor != null)
			{
				hotfix0_ctor.__Gen_Delegate_Imp5(this);
			}
		}

		public override void Init()
		{
			DelegateBridge hotfix0_Init = __Hotfix0_Init;
			if (hotfix0_Init != null)
			{
				hotfix0_Init.__Gen_Delegate_Imp5(this);
			}
			else
			{
				base.Init();
				m_status = FightValUpStatus.None;
				m_panel = (Panel as FightValUpPanel);
				m_panel.Layer = PanelLayer.Fixed;
				// Any DOTweenAnimation whose id is not "MoveUp" becomes m_MoveDown, so with
				// several such components the last one wins.
				DOTweenAnimation[] components = m_panel.Background.GetComponents<DOTweenAnimation>();
				foreach (DOTweenAnimation dOTweenAnimation in components)
				{
					if (dOTweenAnimation.id == "MoveUp")
					{
						m_MoveUp = dOTweenAnimation;
					}
					else
					{
						m_MoveDown = dOTweenAnimation;
					}
				}
				if (m_MoveDown != null)
				{
					// hasOnComplete must be set for DOTweenAnimation to raise onComplete; the down
					// tween leads into the count and the up tween ends the popup.
					m_MoveDown.hasOnComplete = true;
					m_MoveDown.onComplete.AddListener(OnComplete);
				}
				if (m_MoveUp != null)
				{
					m_MoveUp.hasOnComplete = true;
					m_MoveUp.onComplete.AddListener(OnMoveUpComplete);
				}
			}
		}

		private void OnMoveUpComplete()
		{
			DelegateBridge hotfix0_OnMoveUpComplete = __Hotfix0_OnMoveUpComplete;
			if (hotfix0_OnMoveUpComplete != null)
			{
				hotfix0_OnMoveUpComplete.__Gen_Delegate_Imp5(this);
			}
			else
			{
				ClosePanel();
			}
		}

		public override void DeInit()
		{
			DelegateBridge hotfix0_DeInit = __Hotfix0_DeInit;
			if (hotfix0_DeInit != null)
			{
				hotfix0_DeInit.__Gen_Delegate_Imp5(this);
			}
			else
			{
				base.DeInit();
			}
		}

		public override void OnPanelShow(object data)
		{
			DelegateBridge hotfix0_OnPanelShow = __Hotfix0_OnPanelShow;
			if (hotfix0_OnPanelShow != null)
			{
				hotfix0_OnPanelShow.__Gen_Delegate_Imp89(this, data);
				return;
			}
			base.OnPanelShow(data);
			int[] array = data as int[];
			// Arrays shorter than two leave the popup unchanged.
			if (array.Length >= 2)
			{
				m_panel.effect.SetActive(false);
				m_startNum = array[0];
				m_endNum = array[1];
				// Horizontal position depends on the digit count of the end value; see SetMid.
				SetMid(m_endNum.ToString().Length);
				// None plays the slide-down from the start; GoDowning falls through with no
				// action, since OnComplete will use the new numbers when the slide ends.
				if (m_status == FightValUpStatus.None)
				{
					m_MoveDown.DORestartById("MoveDown");
				}
				else if (m_status != FightValUpStatus.GoDowning)
				{
					// While counting, both timers are cancelled and rescheduled from now and the
					// count restarts, so the popup stays up for the full duration after the newest
					// value.
					if (m_status == FightValUpStatus.Jumping)
					{
						ApplicationMgr.Get().CancelScheduledCallback(MoveUp, null);
						ApplicationMgr.Get().ScheduleCallback(m_panel.numJumping.duration + 1.5f, false, MoveUp, null);
						ApplicationMgr.Get().CancelScheduledCallback(Effect, null);
						ApplicationMgr.Get().ScheduleCallback(m_panel.numJumping.duration + 0.1f, false, Effect, null);
						m_panel.numJumping.TestChange(m_startNum, m_endNum);
					}
					else if (m_status == FightValUpStatus.GoUping)
					{
						// A popup already sliding up is sent back down; its completion then
						// restarts the count.
						m_MoveDown.DORestartById("MoveDown");
					}
				}
			}
		}

		public void OnComplete()
		{
			DelegateBridge hotfix0_OnComplete = __Hotfix0_OnComplete;
			if (hotfix0_OnComplete != null)
			{
				hotfix0_OnComplete.__Gen_Delegate_Imp5(this);
			}
			else
			{
				m_status = FightValUpStatus.Jumping;
				// Cancelling before scheduling keeps at most one pending MoveUp and one Effect.
				// With a count duration of 1 s, the effect shows at 1.1 s and the slide-up starts
				// at 2.5 s.
				ApplicationMgr.Get().CancelScheduledCallback(MoveUp, null);
				ApplicationMgr.Get().ScheduleCallback(m_panel.numJumping.duration + 1.5f, false, MoveUp, null);
				ApplicationMgr.Get().CancelScheduledCallback(Effect, null);
				ApplicationMgr.Get().ScheduleCallback(m_panel.numJumping.duration + 0.1f, false, Effect, null);
				m_panel.numJumping.TestChange(m_startNum, m_endNum);
				// Removing before adding keeps a single subscription however many times the down
				// tween completes.
				m_panel.numJumping.OnComplete -= OnNumJumpingComplete;
				m_panel.numJumping.OnComplete += OnNumJumpingComplete;
			}
		}

		private void OnNumJumpingComplete()
		{
			DelegateBridge hotfix0_OnNumJumpingComplete = __Hotfix0_OnNumJumpingComplete;
			if (hotfix0_OnNumJumpingComplete != null)
			{
				hotfix0_OnNumJumpingComplete.__Gen_Delegate_Imp5(this);
			}
			else
			{
				// Unsubscribes itself, so the handler fires once per count.
				m_panel.numJumping.OnComplete -= OnNumJumpingComplete;
			}
		}

		private void Effect(object data)
		{
			DelegateBridge hotfix0_Effect = __Hotfix0_Effect;
			if (hotfix0_Effect != null)
			{
				hotfix0_Effect.__Gen_Delegate_Imp89(this, data);
			}
			else if ((bool)m_panel.effect)
			{
				m_panel.effect.SetActive(true);
			}
		}

		private void MoveUp(object data)
		{
			DelegateBridge hotfix0_MoveUp = __Hotfix0_MoveUp;
			if (hotfix0_MoveUp != null)
			{
				hotfix0_MoveUp.__Gen_Delegate_Imp89(this, data);
				return;
			}
			m_status = FightValUpStatus.GoUping;
			if (m_MoveUp != null)
			{
				m_MoveUp.DORestartById("MoveUp");
			}
		}

		private void SetMid(int length)
		{
			DelegateBridge hotfix0_SetMid = __Hotfix0_SetMid;
			if (hotfix0_SetMid != null)
			{
				hotfix0_SetMid.__Gen_Delegate_Imp103(this, length);
				return;
			}
			RectTransform rectTransform = m_panel.numJumping.gameObject.GetComponent<RectTransform>();
			// x = -103 + (length - 1) * 12.875, y kept and z set to 0. One digit gives -103; four
			// digits give -103 + 38.625 = -64.375, a shift of 12.875 per extra digit.
			rectTransform.localPosition = new Vector3(-103f + (float)((length - 1f) * 12.875f), rectTransform.localPosition.y);
		}
	}
}
