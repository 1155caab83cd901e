using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// 掉落背包: the items picked up in this stage, opened by the gameplay bag button.
	/// </summary>
	[PrefabName("RepDrop")]
	[PanelCtrlType(typeof(RepDropCtrl))]
	public class RepDropPanel : BasePanel
	{
		public Button btnClose;
		public UIList lstDrops;

		protected override void OnInit()
		{
			base.OnInit();
			var ctrl = m_ctrl as RepDropCtrl;
			if (btnClose != null)
			{
				btnClose.onClick.AddListener(ctrl.ClosePanel);
			}
		}
	}
}
