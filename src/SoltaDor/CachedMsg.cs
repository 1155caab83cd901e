/*
 * Wraps a message with its sequence number and the real time since startup at which the wrapper
 * was created.
 */
namespace SoltaDor
{
    public class CachedMsg
    {
        public Utils.msg_base msg;
        public int seq;
        public float sendTime;
        public CachedMsg(Utils.msg_base m, int s)
        {
            msg = m;
            seq = s;
            sendTime = UnityEngine.Time.realtimeSinceStartup;
        }
    }
}
