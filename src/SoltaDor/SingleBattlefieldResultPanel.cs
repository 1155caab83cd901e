/*
 * Holds the single-battlefield result prefab's references and routes its one button to OnBtnClick,
 * which first reveals the result and later exits. No listener is added if m_closeBtn is
 * unassigned.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("SingleBattlefieldResult"), PanelCtrlType(typeof(SingleBattlefieldResultCtrl))]
	public class SingleBattlefieldResultPanel : BasePanel
	{
		public Button m_closeBtn;
		public GameObject goResult;
		public GameObject goVictory;
		public GameObject goDefeat;
		public Text txtResult;

		protected override void OnInit()
		{
			base.OnInit();
			SingleBattlefieldResultCtrl resultCtrl = this.m_ctrl as SingleBattlefieldResultCtrl;
			if (this.m_closeBtn != null)
			{
				this.m_closeBtn.onClick.AddListener(new UnityAction(resultCtrl.OnBtnClick));
			}
		}
	}
}
