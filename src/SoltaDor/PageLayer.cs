using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// A horizontal list of item slots shown m_pageSize at a time. Slots are the children of the
	/// scroll content; GetItem adds copies of the first slot when asked for one past the end.
	/// </summary>
	public class PageLayer : MonoBehaviour
	{
		public ScrollRect scorllRect;
		public int m_pageSize = 8;

		private int PageCount
		{
			get { return Mathf.Max(1, Mathf.CeilToInt((float)scorllRect.content.childCount / m_pageSize)); }
		}

		/// <summary>
		/// Scrolls to page (0 = first).
		/// </summary>
		public void GoToPage(int page)
		{
			int count = PageCount;
			page = Mathf.Clamp(page, 0, count - 1);
			scorllRect.horizontalNormalizedPosition = count > 1 ? (float)page / (count - 1) : 0f;
		}

		public Transform GetItem(int idx)
		{
			Transform content = scorllRect.content;
			while (content.childCount <= idx)
			{
				Transform slot = Object.Instantiate(content.GetChild(0), content, false);
				slot.name = content.GetChild(0).name;
			}
			return content.GetChild(idx);
		}
	}
}
