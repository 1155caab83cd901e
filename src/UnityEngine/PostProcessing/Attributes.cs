using UnityEngine;

namespace UnityEngine.PostProcessing
{
    // Used to flag a property as needing a special Get/Set pair to handle bindings it can't use
    // in it's native form
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the Get/Set pair for the marked property.
        /// </summary>
        public readonly string name;
        /// <summary>
        /// Starts false; unlike the other fields, it can be changed.
        /// </summary>
        public bool dirty = false;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }

    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// Lower bound carried for the marked property.
        /// </summary>
        public readonly float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// Method name, stored as given.
        /// </summary>
        public readonly string method;

        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }

    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}
