/*
 * Countdown view holding the cancel button and two labels. Init wires the button, when present, to
 * the controller's OnCancelClick.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("TeamCountDown")]
	[PanelCtrlType(typeof(TeamCountDownCtrl))]
	public class TeamCountDownPanel : BasePanel
	{
		public Button btnCancel;
		public Text labNum;
		public Text labName;

		protected override void OnInit()
		{
			base.OnInit();
			var ctrl = m_ctrl as TeamCountDownCtrl;
			if (btnCancel != null)
			{
				btnCancel.onClick.AddListener(ctrl.OnCancelClick);
			}
		}
	}
}
