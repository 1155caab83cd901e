using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// Int-keyed events without arguments. Each argument list has its own table, so a
    /// Broadcast reaches only listeners added through the same Messenger.
    /// </summary>
    public static class Messenger
    {
        private static Dictionary<int, MessengerCallback> s_eventTable = new Dictionary<int, MessengerCallback>();

        public static void AddListener(int eventType, MessengerCallback handler)
        {
            MessengerCallback callback;
            s_eventTable.TryGetValue(eventType, out callback);
            s_eventTable[eventType] = callback + handler;
        }

        public static void RemoveListener(int eventType, MessengerCallback handler)
        {
            MessengerCallback callback;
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
        public static void Broadcast(int eventType)
        {
            MessengerCallback callback;
            if (s_eventTable.TryGetValue(eventType, out callback))
            {
                callback();
            }
        }

        public static void AddListener(uint eventType, MessengerCallback handler)
        {
            AddListener((int)eventType, handler);
        }

        public static void RemoveListener(uint eventType, MessengerCallback handler)
        {
            RemoveListener((int)eventType, handler);
        }

        public static void Broadcast(uint eventType)
        {
            Broadcast((int)eventType);
        }
    }
}
