using System;

namespace UniCore
{
    public static class EnumUtils
    {
        /// <summary>
        /// True when name is the name of value, e.g. "zhCN".IsEqual(Locale.zhCN).
        /// </summary>
        public static bool IsEqual<T>(this string name, T value) where T : struct, Enum
        {
            return name == value.ToString();
        }

        /// <summary>
        /// The member named name; throws when there is none.
        /// </summary>
        public static T Parse<T>(string name) where T : struct, Enum
        {
            return (T)Enum.Parse(typeof(T), name);
        }

        /// <summary>
        /// The member named name, or default(T) when there is none.
        /// </summary>
        public static T GetEnum<T>(string name) where T : struct, Enum
        {
            T value;
            if (Enum.TryParse(name, out value))
            {
                return value;
            }
            return default(T);
        }
    }
}
