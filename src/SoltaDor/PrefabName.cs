using System;

namespace SoltaDor
{
    /// <summary>
    /// The view a panel class loads: the asset name, also the key in the panel bundle list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PrefabName : Attribute
    {
        public string name;

        public PrefabName(string name)
        {
            this.name = name;
        }
    }
}
