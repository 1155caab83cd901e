namespace UniCore.Act
{
    /// <summary>
    /// One timed step of an act. ActObject triggers it at m_startTime (act time), updates it
    /// while it runs and stops it m_duration later or when the act is stopped.
    /// </summary>
    public class ActEvent
    {
        protected ActObject m_actObj;

        [Show("开始时间")]
        public float m_startTime = 0f;

        [Show("持续时间")]
        public float m_duration = 0f;

        private bool m_resLoaded;
        private bool m_triggered;
        private bool m_finished;
        private float m_runTime;

        public float EndTime
        {
            get { return m_startTime + m_duration; }
        }

        public bool IsRunning
        {
            get { return m_triggered && !m_finished; }
        }

        protected virtual void OnLoadRes()
        {
        }

        protected virtual bool IsResReady()
        {
            return true;
        }

        protected virtual void OnTrigger()
        {
        }

        protected virtual void OnUpdate(float deltaTime)
        {
        }

        protected virtual void OnStop(bool interrupt)
        {
        }

        internal void Bind(ActObject actObj)
        {
            m_actObj = actObj;
        }

        /// <summary>
        /// Ready for a new run; resources are loaded on the first run only.
        /// </summary>
        internal void Prepare()
        {
            if (!m_resLoaded)
            {
                m_resLoaded = true;
                OnLoadRes();
            }
            m_triggered = false;
            m_finished = false;
            m_runTime = 0f;
        }

        /// <summary>
        /// Steps the event to act time actTime. An event whose resources are not ready when its
        /// time comes is skipped for this run.
        /// </summary>
        internal void Tick(float actTime, float deltaTime)
        {
            if (m_finished)
            {
                return;
            }
            if (!m_triggered)
            {
                if (actTime < m_startTime)
                {
                    return;
                }
                if (!IsResReady())
                {
                    m_finished = true;
                    return;
                }
                m_triggered = true;
                m_runTime = actTime - m_startTime;
                OnTrigger();
            }
            else
            {
                m_runTime += deltaTime;
                OnUpdate(deltaTime);
            }
            if (m_runTime >= m_duration)
            {
                m_finished = true;
                OnStop(false);
            }
        }

        /// <summary>
        /// Ends the event now; OnStop runs only if it had been triggered and not yet stopped.
        /// </summary>
        internal void Stop(bool interrupt)
        {
            bool running = IsRunning;
            m_finished = true;
            if (running)
            {
                OnStop(interrupt);
            }
        }

        internal bool Finished
        {
            get { return m_finished; }
        }
    }
}
