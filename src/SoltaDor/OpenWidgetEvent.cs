/*
 * Opens BattlePresentModule's interactive widget once on trigger, with zero duration, and does
 * nothing when no module instance exists.
 */
using UnityEngine;
using UniCore.Act;

namespace SoltaDor
{
	[EventMenu("逻辑控制/开门", false)]
    public class OpenWidgetEvent : ActEvent
	{
		public OpenWidgetEvent() : base()
		{
			m_duration = 0f;
		}

		protected override void OnTrigger()
		{
			if (BattlePresentModule.Instance == null)
			{
				return;
			}

			BattlePresentModule.Instance.OpenInteractiveWidget();
		}
	}
}
