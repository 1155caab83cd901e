/*
 * Drives a horizontally scrolling list of challenge reward chests. Showing the panel, or message
 * 2803 while it is visible, rebuilds the list from ChallengeModel and scrolls back to the start.
 * Message 2805 animates the scroll so a given item lines up with the viewport. The left and right
 * buttons tween to either end, scroll changes toggle those buttons, and hiding the panel
 * broadcasts message 2800.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using msg;

namespace SoltaDor
{
	public class ChallAwardCtrl : BaseCtrl
	{
		private ChallAwardPanel m_panel;

		public override void Init()
		{
			base.Init();
			this.m_panel = (base.Panel as ChallAwardPanel);
			// These handlers stay registered for the controller's lifetime and are removed in
			// DeInit. Both of them return early while the panel is hidden.
			Messenger.AddListener(2803, new MessengerCallback(this.FreshItems));
			Messenger<RectTransform>.AddListener(2805, new MessengerCallback<RectTransform>(this.CenterOnItem));
		}

		public override void DeInit()
		{
			Messenger.RemoveListener(2803, new MessengerCallback(this.FreshItems));
			Messenger<RectTransform>.RemoveListener(2805, new MessengerCallback<RectTransform>(this.CenterOnItem));
			base.DeInit();
		}

		public override void OnPanelShow(object data)
		{
			base.OnPanelShow(data);
			this.FreshItems();
		}

		public override void OnPanelHide()
		{
			Messenger.Broadcast(2800);
			base.OnPanelHide();
		}

		private void FreshItems()
		{
			if (!this.m_panel.Visible)
			{
				return;
			}
			// SetAwardBoxInfo runs before ChallBoxDatas is read, so the list binds to the freshly
			// set box data.
			ChallengeModel.Instance.SetAwardBoxInfo();
			this.m_panel.m_chestList.UpdateData(ChallengeModel.Instance.ChallBoxDatas, null);
			this.m_panel.scrollRect.horizontalNormalizedPosition = 0f;
		}

		/// <summary>
		/// Runs on every scroll value change. With 4 or fewer chests, the arrows are left as they
		/// are. Otherwise each arrow hides once the scroll is within 1% of its end; at 0.005 the
		/// left arrow hides and the right one shows.
		/// </summary>
		public void OnEndDrag(Vector2 v2)
		{
			if (ChallengeModel.Instance.ChallBoxDatas.Count() <= 4)
			{
				return;
			}
			this.m_panel.m_left.gameObject.SetActive(this.m_panel.scrollRect.horizontalNormalizedPosition >= 0.01f);
			this.m_panel.m_right.gameObject.SetActive(this.m_panel.scrollRect.horizontalNormalizedPosition <= 0.99f);
		}

		public void ClickLeft()
		{
			// 0 and 1 are the two ends of the normalized range, and each tween lasts 0.2 seconds.
			this.m_panel.scrollRect.DOHorizontalNormalizedPos(0f, 0.2f, false);
		}

		public void ClickRight()
		{
			this.m_panel.scrollRect.DOHorizontalNormalizedPos(1f, 0.2f, false);
		}

		/// <summary>
		/// Moves the content in world space by the offset between the viewport's rect center and
		/// the item's position, over 5 seconds. The z offset is held at 0.
		/// </summary>
		private void CenterToSelected(GameObject selected)
		{
			RectTransform component = selected.GetComponent<RectTransform>();
			Vector3 vector = this.m_panel.viewPointTransform.position + (Vector3)this.m_panel.viewPointTransform.rect.center;
			Debug.Log("Mask Center Pos: " + vector);
			Vector3 position = component.position;
			Debug.Log("Item Center Pos: " + position);
			Vector3 a = vector - position;
			a.z = 0f;
			Vector3 tTo = this.m_panel.contentTransform.position + a;
			DOTween.To(() => m_panel.contentTransform.position, delegate (Vector3 x)
			{
				this.m_panel.contentTransform.position = x;
			}, tTo, 5f);
		}

		private void CenterOnItem(RectTransform target)
		{
			if (!this.m_panel.Visible)
			{
				return;
			}
			// The item center and the viewport center are both converted into the scroll rect's
			// local space, so their difference is a distance in that space.
			Vector3 worldPointInWidget = this.GetWorldPointInWidget(this.m_panel.scrollRect.GetComponent<RectTransform>(), this.GetWidgetWorldPoint(target));
			Debug.Log("Item Anchor Pos In Scroll: " + worldPointInWidget);
			Vector3 worldPointInWidget2 = this.GetWorldPointInWidget(this.m_panel.scrollRect.GetComponent<RectTransform>(), this.GetWidgetWorldPoint(this.m_panel.viewPointTransform));
			Debug.Log("Target Anchor Pos In Scroll: " + worldPointInWidget2);
			Vector3 a = worldPointInWidget2 - worldPointInWidget;
			a.z = 0f;
			// The offset is divided by how far the content can travel beyond the viewport on each
			// axis, giving a normalized step. Example: content 1000 wide, viewport 400 and offset
			// 150 give 0.25, so from position 0.5 the target is 0.25, clamped to 0..1.
			Vector2 nPos = new Vector2(a.x / (this.m_panel.contentTransform.rect.width - this.m_panel.viewPointTransform.rect.width), a.y / (this.m_panel.contentTransform.rect.height - this.m_panel.viewPointTransform.rect.height));
			nPos = this.m_panel.scrollRect.normalizedPosition - nPos;
			nPos.x = Mathf.Clamp01(nPos.x);
			nPos.y = Mathf.Clamp01(nPos.y);
			DOTween.To(() => m_panel.scrollRect.normalizedPosition, delegate (Vector2 x)
			{
				this.m_panel.scrollRect.normalizedPosition = x;
			}, nPos, 1.5f);
		}

		/// <summary>
		/// Moves the local position from the pivot to the rect's center before the parent converts
		/// it to world space. With pivot x 0 and width 200, x grows by 100.
		/// </summary>
		private Vector3 GetWidgetWorldPoint(RectTransform target)
		{
			Vector3 pivotOffset = new Vector3((0.5f - target.pivot.x) * target.rect.size.x, (0.5f - target.pivot.y) * target.rect.size.y, 0f);
			Vector3 localPosition = target.localPosition + pivotOffset;
			return target.parent.TransformPoint(localPosition);
		}

		private Vector3 GetWorldPointInWidget(RectTransform target, Vector3 worldPoint)
		{
			return target.InverseTransformPoint(worldPoint);
		}
	}
}
