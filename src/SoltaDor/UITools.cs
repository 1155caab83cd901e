/*
 * Checks whether a pointer lies over any UI element by raycasting through the current EventSystem.
 * The overloads cover an explicit screen position, all moving touches or the mouse, and a pointer
 * id where -1 means the mouse.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace SoltaDor
{
	public class UITools
	{
		public static bool IsPointerOverUIObject(Vector2 screenPosition)
		{
			PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
			eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

			List<RaycastResult> results = new List<RaycastResult>();
			EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

			// Any hit counts, whether or not the element is interactable.
			return results.Count > 0;
		}

		public static bool IsPointerOverUIObject()
		{
			if (EventSystem.current == null)
			{
				return false;
			}

			if (Input.touchSupported )
			{
				if (Input.touchCount > 0)
				{
					for (int i = 0; i < Input.touchCount; ++i)
					{
						Touch touch = Input.GetTouch(i);
						// Stationary touches are skipped, so a finger resting on the UI does not
						// count.
						if (touch.phase == TouchPhase.Stationary)
							continue;
						if (IsPointerOverUIObject(touch.position))
						{
							return true;
						}
					}
				}
			}
			else
			{
				// Without touch support, this asks the EventSystem about its default pointer,
				// which is the mouse.
				return EventSystem.current.IsPointerOverGameObject();
			}
			return false;
		}

		public static bool IsPointerOverUIObject(int pointerId)
		{
			if (EventSystem.current == null)
			{
				return false;
			}
			if (pointerId == -1)
			{
				return IsPointerOverUIObject(Input.mousePosition);
			}
			if (Input.touchSupported)
			{
				// pointerId is used as an index into the current touches, so an index at or beyond
				// touchCount returns false.
				if (Input.touchCount > pointerId)
				{
					Touch touch = Input.GetTouch(pointerId);
					return IsPointerOverUIObject(touch.position);
				}
			}

			return false;
		}
	}
}
