/*
 * Estimates the current server time in milliseconds by adding the local real time since
 * SetServerTime to the server value recorded there.
 */
namespace SoltaDor
{
    public class TimeModule : BaseModule
    {
        public static TimeModule Instance;
        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        public void SetServerTime(long serverTime)
        {
            m_initServerTime = serverTime;
            m_startLocalTime = UnityEngine.Time.realtimeSinceStartup;
        }

        public long ServerTime
        {
            get
            {
                // For example, a value set to 1000000 at local 10.0s reads 1002500 at 12.5s.
                // Before any SetServerTime call, this returns milliseconds since startup.
                return m_initServerTime + (int)((UnityEngine.Time.realtimeSinceStartup - m_startLocalTime)*1000);
            }
        }

        private long m_initServerTime;
        private float m_startLocalTime;
    }
}
