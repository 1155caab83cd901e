/*
 * Room-map view holding the room grid and the current-room marker; init puts it on the desktop
 * layer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("TeamFightRooms")]
	[PanelCtrlType(typeof(TeamFightRoomsCtrl))]
	public class TeamFightRoomsPanel : BasePanel
	{
		public GridLayoutGroup gridRoom;
		public Image imgCurRoom;

		protected override void OnInit()
		{
			base.OnInit();
			Layer = PanelLayer.Desktop;
			var ctrl = m_ctrl as TeamFightRoomsCtrl;
		}
	}
}
