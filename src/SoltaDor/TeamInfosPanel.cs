/*
 * Teammate list view exposing the UIList that TeamInfosCtrl fills.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SoltaDor
{
	[PrefabName("TeamInfos")]
	[PanelCtrlType(typeof(TeamInfosCtrl))]
	public class TeamInfosPanel : BasePanel
	{
		public UIList lstTeamInfos;

		protected override void OnInit()
		{
			base.OnInit();
			var ctrl = m_ctrl as TeamInfosCtrl;
		}
	}
}
