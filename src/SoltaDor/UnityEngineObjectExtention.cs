/*
 * Adds IsNull, which uses Unity's overloaded == and so also reports destroyed objects as null.
 */
using UnityEngine;

namespace SoltaDor {
    public static class UnityEngineObjectExtention {
        public static bool IsNull(this UnityEngine.Object obj)
        {
            if (obj == null)
            {
                return true;
            }
            return false;
        }
    }
}
