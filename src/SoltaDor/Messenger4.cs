using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// Int-keyed events with 4 arguments. Each argument list has its own table, so a
    /// Broadcast reaches only listeners added through the same Messenger&lt;T, U, V, W&gt;.
    /// </summary>
    public static class Messenger<T, U, V, W>
    {
        private static Dictionary<int, MessengerCallback<T, U, V, W>> s_eventTable = new Dictionary<int, MessengerCallback<T, U, V, W>>();

        public static void AddListener(int eventType, MessengerCallback<T, U, V, W> handler)
        {
            MessengerCallback<T, U, V, W> callback;
            s_eventTable.TryGetValue(eventType, out callback);
            s_eventTable[eventType] = callback + handler;
        }

        public static void RemoveListener(int eventType, MessengerCallback<T, U, V, W> handler)
        {
            MessengerCallback<T, U, V, W> callback;
            if (!s_eventTable.TryGetValue(eventType, out callback))
            {
                return;
            }
            callback -= handler;
            if (callback == null)
            {
                s_eventTable.Remove(eventType);
            }
            else
            {
                s_eventTable[eventType] = callback;
            }
        }

        /// <summary>
        /// Calls the listeners present when the broadcast starts; ones added or removed by a
        /// listener take effect from the next broadcast.
        /// </summary>
        public static void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4)
        {
            MessengerCallback<T, U, V, W> callback;
            if (s_eventTable.TryGetValue(eventType, out callback))
            {
                callback(arg1, arg2, arg3, arg4);
            }
        }
    }
}
