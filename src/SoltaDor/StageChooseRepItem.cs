/*
 * Shows one ConfRep name as a clickable list row. A click closes the stage-choice panel, sets the
 * extended-instance fight type, and dispatches a locally built SCInstEnterEnd for that entry's sn.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
	public class StageChooseRepItem : UIListItem
	{
		private Button m_button;

		private Text m_text;

		private ConfRep m_confRep;

		public override void Awake()
		{
			base.Awake();
			m_button = GetComponent<Button>();
			m_text = GetComponentInChildren<Text>();
		}

		/// <summary>
		/// Subscribing on enable and unsubscribing on disable keeps one subscription per active
		/// row.
		/// </summary>
		private void OnEnable()
		{
			if ((bool)m_button)
			{
				m_button.onClick.AddListener(OnButtonClick);
			}
		}

		private void OnDisable()
		{
			if ((bool)m_button)
			{
				m_button.onClick.RemoveListener(OnButtonClick);
			}
		}

		public override void UpdateData(object data)
		{
			ConfRep confRep = data as ConfRep;
			if (confRep != null)
			{
				m_confRep = confRep;
				m_text.text = m_confRep.name;
			}
		}

		public void OnButtonClick()
		{
			// The delegate reads m_confRep when it runs, so it uses the entry bound at that
			// moment.
			UniCore.ApplicationMgr.Get().ScheduleCallback(0.1f, true, delegate
			{
				GameLog.Galrato.Debug("切换副本：{0}[{1}][{2}]", m_confRep.name, m_confRep.mapSn, m_confRep.sn);
				Singleton<PanelManager>.Instance.Close<StageChooseRepPanel>();
				BattleLogicModule.Instance.setFightType(msg.EFight.FightExtInst);
				msg.SCInstEnterEnd sCInstEnterEnd = new msg.SCInstEnterEnd();
				sCInstEnterEnd.repSn = m_confRep.sn;
				// One empty drop is added to the message before it is passed to MsgHandler.Call by
				// its message id.
				sCInstEnterEnd.drops.Add(new msg.DDropProduce());
				MsgHandler.Call(sCInstEnterEnd._msgid(), sCInstEnterEnd);
			}, null);
		}
	}
}
