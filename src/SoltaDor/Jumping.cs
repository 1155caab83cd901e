using System;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	/// <summary>
	/// Counts the number on its Text from one value to another over duration seconds, then raises
	/// OnComplete.
	/// </summary>
	public class Jumping : MonoBehaviour
	{
		public float duration = 1f;

		public event Action OnComplete;

		private Text m_text;
		private int m_from;
		private int m_to;
		private float m_time;
		private bool m_running;

		private void Awake()
		{
			m_text = GetComponent<Text>();
		}

		/// <summary>
		/// Starts the count from from; a count still running is restarted.
		/// </summary>
		public void TestChange(int from, int to)
		{
			m_from = from;
			m_to = to;
			m_time = 0f;
			m_running = true;
			SetNum(from);
		}

		private void Update()
		{
			if (!m_running)
			{
				return;
			}
			m_time += Time.deltaTime;
			if (m_time < duration)
			{
				// 1000 to 2000 over 1 s shows 1500 at 0.5 s.
				SetNum((int)Mathf.Lerp(m_from, m_to, m_time / duration));
				return;
			}
			m_running = false;
			SetNum(m_to);
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		private void SetNum(int num)
		{
			if (m_text != null)
			{
				m_text.text = num.ToString();
			}
		}
	}
}
