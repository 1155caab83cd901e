using System;

namespace UniCore.Act
{
    /// <summary>
    /// Marks an ActEvent field that the act data sets; the label is its name in the act editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class Show : Attribute
    {
        public string Label;

        public Show(string label)
        {
            Label = label;
        }
    }
}
