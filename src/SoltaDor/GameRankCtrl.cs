namespace SoltaDor
{
	/// <summary>
	/// Asks RankModule for the combat leaderboard on every show and lists RankModel's rows when
	/// the reply has been stored (SHOW_RANK_END).
	/// </summary>
	public class GameRankCtrl : BaseCtrl
	{
		private GameRankPanel m_panel;

		public override void Init()
		{
			base.Init();
			m_panel = Panel as GameRankPanel;
			m_panel.m_list.InitTemplete<GameRankItem>();
			Messenger.AddListener((int)GameEvent.SHOW_RANK_END, SetList);
		}

		public override void DeInit()
		{
			base.DeInit();
			Messenger.RemoveListener((int)GameEvent.SHOW_RANK_END, SetList);
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			m_panel.m_list.Clear();
			m_panel.m_myRank.text = string.Empty;
			m_panel.m_myName.text = PlayerModel.Instance.humanInfo.name;
			m_panel.m_myCombat.text = PlayerModel.Instance.humanInfo.combat.ToString();
			RankModule.Instance.OnSumCombatRank();
		}

		private void SetList()
		{
			if (!m_panel.Visible)
			{
				return;
			}
			// Unranked (0 or less) shows message 181, as the challenge leaderboard does.
			m_panel.m_myRank.text = RankModel.instance.myRank <= 0 ? SysMsgManager.GetMsg(181) : RankModel.instance.myRank.ToString();
			m_panel.m_myCombat.text = RankModel.instance.mycombat.ToString();
			m_panel.m_list.UpdateData(RankModel.instance.ListInfo);
		}
	}
}
