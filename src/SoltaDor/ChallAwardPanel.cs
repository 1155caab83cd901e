/*
 * Holds the chest reward panel's list, scroll view and arrow buttons, and puts the panel on the
 * SubWindow layer. It wires close, left, right and scroll events to ChallAwardCtrl, and skips each
 * wiring whose reference is not assigned.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("ChallAward"), PanelCtrlType(typeof(ChallAwardCtrl))]
	public class ChallAwardPanel : BasePanel
	{
		public Button m_closeBtn;
		public UIList m_chestList;
		public Button m_left;
		public Button m_right;
		public ScrollRect scrollRect;
		public RectTransform contentTransform;
		public RectTransform viewPointTransform;
		[PanelTextAttr(26015)]
		public Text mainInfo;

		protected override void OnInit()
		{
			base.OnInit();
			ChallAwardCtrl challAwardCtrl = this.m_ctrl as ChallAwardCtrl;
			this.Layer = PanelLayer.SubWindow;
			if (this.m_closeBtn != null)
			{
				this.m_closeBtn.onClick.AddListener(new UnityAction(challAwardCtrl.ClosePanel));
			}
			if (this.m_left)
			{
				this.m_left.onClick.AddListener(new UnityAction(challAwardCtrl.ClickLeft));
			}
			if (this.m_right)
			{
				this.m_right.onClick.AddListener(new UnityAction(challAwardCtrl.ClickRight));
			}
			if (this.scrollRect)
			{
				// Every scroll movement, not only the end of a drag, calls OnEndDrag, which
				// updates arrow visibility.
				this.scrollRect.onValueChanged.AddListener(new UnityAction<Vector2>(challAwardCtrl.OnEndDrag));
			}
		}
	}
}
