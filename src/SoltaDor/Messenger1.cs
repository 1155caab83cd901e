using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// Int-keyed events with 1 argument. Each argument list has its own table, so a
    /// Broadcast reaches only listeners added through the same Messenger&lt;T&gt;.
    /// </summary>
    public static class Messenger<T>
    {
        private static Dictionary<int, MessengerCallback<T>> s_eventTable = new Dictionary<int, MessengerCallback<T>>();

        public static void AddListener(int eventType, MessengerCallback<T> handler)
        {
            MessengerCallback<T> callback;
            s_eventTable.TryGetValue(eventType, out callback);
            s_eventTable[eventType] = callback + handler;
        }

        public static void RemoveListener(int eventType, MessengerCallback<T> handler)
        {
            MessengerCallback<T> callback;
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
        public static void Broadcast(int eventType, T arg1)
        {
            MessengerCallback<T> callback;
            if (s_eventTable.TryGetValue(eventType, out callback))
            {
                callback(arg1);
            }
        }

        public static void AddListener(uint eventType, MessengerCallback<T> handler)
        {
            AddListener((int)eventType, handler);
        }

        public static void RemoveListener(uint eventType, MessengerCallback<T> handler)
        {
            RemoveListener((int)eventType, handler);
        }

        public static void Broadcast(uint eventType, T arg1)
        {
            Broadcast((int)eventType, arg1);
        }
    }
}
