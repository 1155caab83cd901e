/*
 * Wraps a generic messenger so game message ids can be registered, unregistered and broadcast on
 * event ids shifted by a fixed offset.
 */
using System;


namespace SoltaDor
{
    public static class MsgHandler
    {

        /// <summary>
        /// Reg, UnReg and Call all add this offset, so msgid 5 maps to event 100005.
        /// </summary>
        private const int MSG_OFFSET = 100000;

        public static void Reg(int msgid, MessengerCallback<object> handler)
        {
            Messenger<Object>.AddListener(msgid + MSG_OFFSET, handler);
        }

        public static void UnReg(int msgid, MessengerCallback<object> handler)
        {
            Messenger<Object>.RemoveListener(msgid + MSG_OFFSET, handler);
        }

        public static void Call(int msgid, Object msg)
        {
            Messenger<object>.Broadcast(msgid + MSG_OFFSET, msg);
        }

    }

}
