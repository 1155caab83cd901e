using UnityEngine;

namespace SoltaDor
{
	public class ReLiveCtrl : BaseCtrl
	{
		private ReLivePanel m_panel;

		public override void Init()
		{
			base.Init();
			m_panel = Panel as ReLivePanel;
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			m_panel.labCost.text = ReliveModel.Instance.GetReliveCost().ToString();
		}

		/// <summary>
		/// ReliveModel closes this panel when the server agrees.
		/// </summary>
		public void OnReliveClick()
		{
			ReliveModel.Instance.RequestRelive();
		}

		/// <summary>
		/// Leaves the instance for the town (CSInstLeave); the town HUD is not open in a fight.
		/// </summary>
		public void OnLeaveClick()
		{
			ClosePanel();
			TaskModule.Instance.LoadToMainTown();
		}
	}
}
