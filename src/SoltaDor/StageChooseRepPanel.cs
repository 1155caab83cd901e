/*
 * Binds the StageChooseRep prefab to StageChooseRepCtrl. The close button calls ClosePanel, and
 * every edit of the search field calls OnSearchChange, which refilters the list.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("StageChooseRep")]
	[PanelCtrlType(typeof(StageChooseRepCtrl))]
	public class StageChooseRepPanel : BasePanel
	{
		public Button m_closeBtn;

		public UIList m_uiList;

		public InputField m_searchInput;

		protected override void OnInit()
		{
			base.OnInit();
			StageChooseRepCtrl stageChooseRepCtrl = m_ctrl as StageChooseRepCtrl;
			if (m_closeBtn != null)
			{
				((UnityEvent)(object)m_closeBtn.onClick).AddListener(new UnityAction(stageChooseRepCtrl.ClosePanel));
			}
			// The new text is passed on each change, so the list refilters on each keystroke.
			if (m_searchInput != null)
			{
				((UnityEvent<string>)(object)m_searchInput.onValueChanged).AddListener(new UnityAction<string>(stageChooseRepCtrl.OnSearchChange));
			}
		}

		protected override void OnDeInit()
		{
			base.OnDeInit();
			StageChooseRepCtrl stageChooseRepCtrl = m_ctrl as StageChooseRepCtrl;
			if (m_closeBtn != null)
			{
				((UnityEvent)(object)m_closeBtn.onClick).RemoveListener(new UnityAction(stageChooseRepCtrl.ClosePanel));
			}
		}
	}
}
