using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// 复活界面: revive for the shown cost, or leave the stage.
	/// </summary>
	[PrefabName("ReLive")]
	[PanelCtrlType(typeof(ReLiveCtrl))]
	public class ReLivePanel : BasePanel
	{
		public Button btnRelive;
		public Button btnLeave;
		public Text labCost;

		protected override void OnInit()
		{
			base.OnInit();
			var ctrl = m_ctrl as ReLiveCtrl;
			if (btnRelive != null)
			{
				btnRelive.onClick.AddListener(ctrl.OnReliveClick);
			}
			if (btnLeave != null)
			{
				btnLeave.onClick.AddListener(ctrl.OnLeaveClick);
			}
		}
	}
}
