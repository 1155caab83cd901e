/*
 * Shows one leaderboard row: UpdateData ignores anything that is not a RankInfo and otherwise
 * writes its rank, name, level and combat power into the four labels.
 */
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// One row of GameRankPanel: a RankInfo.
	/// </summary>
	public class GameRankItem : UIListItem
	{
		public Text labRank;
		public Text labName;
		public Text labLevel;
		public Text labCombat;

		public override void UpdateData(object data)
		{
			// Data of another type leaves the row's previous text.
			if (!(data is RankInfo))
			{
				return;
			}
			RankInfo info = (RankInfo)data;
			labRank.text = info.rank.ToString();
			labName.text = info.name;
			labLevel.text = info.level.ToString();
			labCombat.text = info.combat.ToString();
		}
	}
}
