/*
 * On each show, lists the player's teammates in a desktop panel. Members other than the local
 * player are copied into a list. The panel closes when none remain.
 */
using System.Collections.Generic;
using UnityEngine;
using msg;

namespace SoltaDor
{
	public class TeamInfosCtrl : BaseCtrl
	{
		TeamInfosPanel m_panel;

		public override void Init()
		{
			base.Init();
			m_panel = Panel as TeamInfosPanel;
			m_panel.Layer = PanelLayer.Desktop;
		}

		public override void DeInit()
		{
			base.DeInit();
		}
        
		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);

			var lstInfo = new List<DMemberInfo>();
			for (int i = 0; i < TeamModel.Instance.MyMenberInfo.Count; i++)
			{
				var info = TeamModel.Instance.MyMenberInfo[i];
				// The local player is recognised by matching fight-human id.
				if( info.fightHuman.id != PlayerModel.Instance.humanInfo.id )
					lstInfo.Add(info);
			}

			if (lstInfo.Count > 0)
				m_panel.lstTeamInfos.UpdateData(lstInfo);
			else
				ClosePanel();
		}
	}
}
