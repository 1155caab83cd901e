/*
 * Sets Time.timeScale for the event's duration through a scheduled callback, with a static flag
 * blocking overlapping triggers.
 */
using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    [EventMenu("时间缩放", false)]
    public class TimeScaleEvent : ActEvent
    {
        private static bool s_trigger = false;

        [Show("快慢")]
        public float m_scale = 1.0f;

        protected override void OnTrigger()
        {
            var appMgr = ApplicationMgr.Get();
            if (appMgr == null || s_trigger)
            {
                return;
            }

            s_trigger = true;

            var oldScale = Time.timeScale;
            // Negative scales are clamped to 0; 0 pauses scaled time.
            Time.timeScale = Mathf.Max(0, m_scale);

            // The restore happens only in this callback, since the class does not override OnStop.
            ApplicationMgr.Get().ScheduleCallback(m_duration, true, (data) =>
            {
                Time.timeScale = oldScale;
                s_trigger = false;
            }, null);
        }
    }
}
