/*
 * Declares the SelectEquip prefab view: a close button and the PageLayer whose scroll content
 * holds the EquipItem slots that SelectEquipCtrl fills. On init, the close button, when assigned,
 * is wired to the controller's ClosePanel.
 */
using DG.Tweening;
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;
namespace SoltaDor
{
	[PanelCtrlType(typeof(SelectEquipCtrl))]
	[PrefabName("SelectEquip")]
	public class SelectEquipPanel : BasePanel
	{
		private static DelegateBridge _c__Hotfix0_ctor;
		private static DelegateBridge __Hotfix0_OnInit;
		public Button m_closeBtn;

		public PageLayer pageLayer;

		public SelectEquipPanel()
		{
			DelegateBridge hotfix0_ctor = _c__Hotfix0_ctor;
			if (hotfix0_ctor != null)
			{
				hotfix0_ctor.__Gen_Delegate_Imp5(this);
			}
		}

		protected override void OnInit()
		{
			DelegateBridge hotfix0_OnInit = __Hotfix0_OnInit;
			if (hotfix0_OnInit != null)
			{
				hotfix0_OnInit.__Gen_Delegate_Imp5(this);
				return;
			}
			base.OnInit();
			if (m_closeBtn != null)
			{
				m_closeBtn.onClick.AddListener((m_ctrl as SelectEquipCtrl).ClosePanel);
			}
		}
	}
}
