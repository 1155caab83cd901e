using System.Collections.Generic;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// The game's frame driver on Main (added by StartUpCommand): runs delayed callbacks, reads
    /// touch gestures and ticks GameLoop every frame, and lends its StartCoroutine to code that
    /// is not a MonoBehaviour.
    /// </summary>
    public class ApplicationMgr : MonoBehaviour
    {
        public delegate void ScheduledCallback(object data);

        private class ScheduledItem
        {
            public ScheduledCallback m_callback;
            public object m_data;
            public float m_timeLeft;
            public bool m_realTime;
            public bool m_cancelled;
        }

        private static ApplicationMgr s_instance;

        private List<ScheduledItem> m_schedule = new List<ScheduledItem>();

        public static ApplicationMgr Get()
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<ApplicationMgr>();
            }
            return s_instance;
        }

        private void Awake()
        {
            s_instance = this;
        }

        private void OnDestroy()
        {
            if (s_instance == this)
            {
                s_instance = null;
            }
        }

        /// <summary>
        /// Calls callback(data) once, delay seconds from now, on a later frame (a delay of 0 means
        /// the next frame). realTime counts unscaled time, so Time.timeScale does not stretch it.
        /// </summary>
        public void ScheduleCallback(float delay, bool realTime, ScheduledCallback callback, object data = null)
        {
            m_schedule.Add(new ScheduledItem { m_callback = callback, m_data = data, m_timeLeft = delay, m_realTime = realTime });
        }

        /// <summary>
        /// Drops every pending call of callback; with data given, only those scheduled with equal
        /// data.
        /// </summary>
        public void CancelScheduledCallback(ScheduledCallback callback, object data = null)
        {
            for (int i = m_schedule.Count - 1; i >= 0; i--)
            {
                ScheduledItem item = m_schedule[i];
                if (item.m_callback == callback && (data == null || Equals(item.m_data, data)))
                {
                    item.m_cancelled = true;
                    m_schedule.RemoveAt(i);
                }
            }
        }

        public void ClearSchedule()
        {
            foreach (ScheduledItem item in m_schedule)
            {
                item.m_cancelled = true;
            }
            m_schedule.Clear();
        }

        private void Update()
        {
            UpdateSchedule();
            TouchInput.Update();
            SoltaDor.Singleton<SoltaDor.GameLoop>.Instance.Update();
        }

        private void UpdateSchedule()
        {
            if (m_schedule.Count == 0)
            {
                return;
            }
            // A callback may schedule or cancel others: new ones wait for the next frame, and a
            // cancelled one does not fire even if it was due in this pass.
            List<ScheduledItem> due = null;
            for (int i = 0; i < m_schedule.Count; i++)
            {
                ScheduledItem item = m_schedule[i];
                item.m_timeLeft -= item.m_realTime ? Time.unscaledDeltaTime : Time.deltaTime;
                if (item.m_timeLeft <= 0f)
                {
                    if (due == null)
                    {
                        due = new List<ScheduledItem>();
                    }
                    due.Add(item);
                }
            }
            if (due == null)
            {
                return;
            }
            foreach (ScheduledItem item in due)
            {
                m_schedule.Remove(item);
            }
            foreach (ScheduledItem item in due)
            {
                if (!item.m_cancelled)
                {
                    item.m_callback(item.m_data);
                }
            }
        }
    }
}
