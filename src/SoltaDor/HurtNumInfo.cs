using System;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// One floating battle text of HurtNumTips: Show sets its text and colour, and after
	/// m_showTime seconds it hands itself back through the callback given to Init.
	/// </summary>
	public class HurtNumInfo : MonoBehaviour
	{
		/// <summary>
		/// Which tips group shows the text (ConfBattleFlyText.type).
		/// </summary>
		public enum HurtNumType
		{
			Normal,
			Crit,
			Top,
		}

		public Text m_text;
		public float m_showTime = 1f;

		private Action<Transform> m_onHide;
		private float m_leftTime;

		public void Init(Action<Transform> onHide)
		{
			m_onHide = onHide;
		}

		public void Show(HurtNumType type, Color color, string content)
		{
			if (m_text != null)
			{
				m_text.text = content;
				m_text.color = color;
			}
			m_leftTime = m_showTime;
		}

		private void Update()
		{
			if (m_leftTime <= 0f)
			{
				return;
			}
			m_leftTime -= Time.deltaTime;
			if (m_leftTime <= 0f && m_onHide != null)
			{
				m_onHide(transform);
			}
		}
	}
}
