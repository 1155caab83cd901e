using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// 暂停界面, opened by the gameplay exit button: continue, or leave the stage.
	/// </summary>
	[PrefabName("GamePause")]
	[PanelCtrlType(typeof(GamePauseCtrl))]
	public class GamePausePanel : BasePanel
	{
		public Button btnContinue;
		public Button btnLeave;

		protected override void OnInit()
		{
			base.OnInit();
			var ctrl = m_ctrl as GamePauseCtrl;
			if (btnContinue != null)
			{
				btnContinue.onClick.AddListener(ctrl.ClosePanel);
			}
			if (btnLeave != null)
			{
				btnLeave.onClick.AddListener(ctrl.OnLeaveClick);
			}
		}
	}
}
