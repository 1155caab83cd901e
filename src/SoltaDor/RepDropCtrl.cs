using System.Collections;
using UnityEngine;

namespace SoltaDor
{
	public class RepDropCtrl : BaseCtrl
	{
		private RepDropPanel m_panel;

		public override void Init()
		{
			base.Init();
			m_panel = Panel as RepDropPanel;
			m_panel.lstDrops.InitTemplete<RepDropItem>();
		}

		/// <summary>
		/// data is GameplayCtrl's drop bag: a list of (ConfItem, count) pairs.
		/// </summary>
		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			m_panel.lstDrops.UpdateData(data as IList);
		}
	}
}
