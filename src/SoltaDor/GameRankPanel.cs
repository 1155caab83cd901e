/*
 * Puts the leaderboard panel on the sub-window layer and wires its close button to the
 * controller's ClosePanel; the list and own-rank labels are exposed as fields.
 */
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// The combat-power leaderboard of the main town's rank NPC.
	/// </summary>
	[PanelCtrlType(typeof(GameRankCtrl))]
	[PrefabName("GameRank")]
	public class GameRankPanel : BasePanel
	{
		#region UI
		public Button m_closeBtn;
		public UIList m_list;
		public Text m_myRank;
		public Text m_myName;
		public Text m_myCombat;
		#endregion

		protected override void OnInit()
		{
			base.OnInit();
			GameRankCtrl ctrl = m_ctrl as GameRankCtrl;
			Layer = PanelLayer.SubWindow;
			// Unity's bool conversion skips an unassigned or destroyed button.
			if (m_closeBtn)
			{
				m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
			}
		}
	}
}
