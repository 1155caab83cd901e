using System;

namespace UniCore.Act
{
    /// <summary>
    /// Names an ActEvent class for the act editor's menu; isBase marks a class meant to be
    /// derived from rather than placed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class EventMenu : Attribute
    {
        public string Name;

        public bool IsBase;

        public EventMenu(string name, bool isBase)
        {
            Name = name;
            IsBase = isBase;
        }
    }
}
