using UnityEngine;
using UnityEngine.EventSystems;

namespace SoltaDor
{
	/// <summary>
	/// Shrinks its button to m_pressScale while pressed; disabling it turns the effect off.
	/// </summary>
	public class ButtonScale : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public float m_pressScale = 0.9f;

		private Vector3 m_normalScale;
		private bool m_isPressed;

		public void OnPointerDown(PointerEventData eventData)
		{
			if (!enabled || m_isPressed)
			{
				return;
			}
			m_isPressed = true;
			m_normalScale = transform.localScale;
			transform.localScale = m_normalScale * m_pressScale;
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			Restore();
		}

		private void OnDisable()
		{
			// A press still held when the effect is switched off gives the normal size back.
			Restore();
		}

		private void Restore()
		{
			if (!m_isPressed)
			{
				return;
			}
			m_isPressed = false;
			transform.localScale = m_normalScale;
		}
	}
}
