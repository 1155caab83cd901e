using System;

namespace SoltaDor
{
    /// <summary>
    /// On a panel's public Text field: BasePanel.OnSetText fills it with system message MsgId
    /// each time the panel shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class PanelTextAttr : Attribute
    {
        public int MsgId;

        public PanelTextAttr(int msgId)
        {
            MsgId = msgId;
        }
    }
}
