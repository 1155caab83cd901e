/*
 * Holds the one Text that SingleBattlefieldScoreCtrl writes its number into. OnInit does only the
 * base setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("SingleBattlefieldScore"), PanelCtrlType(typeof(SingleBattlefieldScoreCtrl))]
	public class SingleBattlefieldScorePanel : BasePanel
	{
		public Text txtNum;

		protected override void OnInit()
		{
			base.OnInit();
			SingleBattlefieldScoreCtrl scoreCtrl = this.m_ctrl as SingleBattlefieldScoreCtrl;
		}
	}
}
