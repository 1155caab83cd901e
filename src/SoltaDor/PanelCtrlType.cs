using System;

namespace SoltaDor
{
    /// <summary>
    /// The BaseCtrl subclass that BasePanel.Awake creates for a panel.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PanelCtrlType : Attribute
    {
        public Type CtrlType;

        public PanelCtrlType(Type ctrlType)
        {
            CtrlType = ctrlType;
        }
    }
}
