/*
 * Sets or resets the global shader color _GlobalColor for every shader that reads it; the property
 * ID is resolved once.
 */
using UnityEngine;


namespace SoltaDor
{
    public  class GlobalColorMgr
    {
        public static Color DEFAULT_COLOR = Color.white;
        static int s_globalColorId = Shader.PropertyToID("_GlobalColor");

        public static void SetColor(Color c)
        {
            Shader.SetGlobalColor(s_globalColorId, c);   
        }

        public static void RevertColor()
        {
            SetColor(DEFAULT_COLOR);
        }

    }
}
