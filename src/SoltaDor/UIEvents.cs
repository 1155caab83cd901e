using UnityEngine;
using UnityEngine.EventSystems;

namespace SoltaDor
{
	/// <summary>
	/// Passes presses and releases on its object to onDown / onUp, with the object pressed.
	/// </summary>
	public class UIEvents : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public delegate void DragDelegate(GameObject go, PointerEventData eventData);

		public DragDelegate onDown;
		public DragDelegate onUp;

		public void OnPointerDown(PointerEventData eventData)
		{
			if (onDown != null)
			{
				onDown(gameObject, eventData);
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (onUp != null)
			{
				onUp(gameObject, eventData);
			}
		}
	}
}
