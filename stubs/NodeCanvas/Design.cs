// Stand-in for ParadoxNotion (NodeCanvas's base library): design attributes and reflection helpers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ParadoxNotion.Design
{
    /// <summary>Menu category of a task or node in the editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CategoryAttribute : Attribute
    {
        public readonly string category;

        public CategoryAttribute(string category)
        {
            this.category = category;
        }
    }

    /// <summary>Editor description of a task or node.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DescriptionAttribute : Attribute
    {
        public readonly string description;

        public DescriptionAttribute(string description)
        {
            this.description = description;
        }
    }

    /// <summary>The parameter must be bound to a blackboard variable, not hold its own value.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class BlackboardOnlyAttribute : Attribute
    {
    }
}

namespace ParadoxNotion
{
    public static class ReflectionTools
    {
        /// <summary>Instance fields (public and private, base classes included) of an object's type.</summary>
        public static IEnumerable<FieldInfo> GetInstanceFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return f;
                }
            }
        }

        /// <summary>A type by full or short name, searched in all loaded assemblies.</summary>
        public static Type GetType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t != null)
                {
                    return t;
                }
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && t.Name == name)
                    {
                        return t;
                    }
                }
            }
            return null;
        }
    }
}
