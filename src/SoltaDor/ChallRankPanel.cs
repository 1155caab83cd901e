/*
 * Ranking panel view bound to ChallRankCtrl and the ChallRank prefab. The controller writes its
 * serialized fields, and OnInit puts the panel on the SubWindow layer and wires the close button.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
	[PanelCtrlType(typeof(ChallRankCtrl))]
	[PrefabName("ChallRank")]
	public class ChallRankPanel : BasePanel
	{
		#region UI
		public Button m_closeBtn;
		public Button m_refresh;
		public UIList m_list;
		public Image m_myRankImg;
		public Text m_myRank;
		public Text m_myName;
		public Text m_myStar;
		public Text m_myTime;
		[PanelTextAttr(26012)]
		public Text m_title;
		[PanelTextAttr(18031)]
		public Text m_myrankTxt;
		#endregion
		protected override void OnInit()
		{
			base.OnInit();
			ChallRankCtrl challRankCtrl = this.m_ctrl as ChallRankCtrl;
			Layer = PanelLayer.SubWindow;
			if (m_closeBtn)
			{
				m_closeBtn.onClick.AddListener(challRankCtrl.ClosePanel);
			}
		}
	}
}
