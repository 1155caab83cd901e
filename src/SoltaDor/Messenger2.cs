using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// Int-keyed events with 2 arguments. Each argument list has its own table, so a
    /// Broadcast reaches only listeners added through the same Messenger&lt;T, U&gt;.
    /// </summary>
    public static class Messenger<T, U>
    {
        private static Dictionary<int, MessengerCallback<T, U>> s_eventTable = new Dictionary<int, MessengerCallback<T, U>>();

        public static void AddListener(int eventType, MessengerCallback<T, U> handler)
        {
            MessengerCallback<T, U> callback;
            s_eventTable.TryGetValue(eventType, out callback);
            s_eventTable[eventType] = callback + handler;
        }

        public static void RemoveListener(int eventType, MessengerCallback<T, U> handler)
        {
            MessengerCallback<T, U> callback;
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
        public static void Broadcast(int eventType, T arg1, U arg2)
        {
            MessengerCallback<T, U> callback;
            if (s_eventTable.TryGetValue(eventType, out callback))
            {
                callback(arg1, arg2);
            }
        }
    }
}
