using UnityEngine;
using XLua;

namespace SoltaDor
{
    /// <summary>
    /// Lua manager component kept on Main. Init makes the one Lua environment at preload, Update
    /// ticks it each frame, and FullGc collects Lua's garbage when a scene is left.
    /// </summary>
    public class LuaMgr : MonoBehaviour
    {
        private static LuaEnv m_luaEnv;

        public static void Init()
        {
            if (m_luaEnv == null)
            {
                m_luaEnv = new LuaEnv();
            }
        }

        public static void FullGc()
        {
            if (m_luaEnv != null)
            {
                m_luaEnv.FullGc();
            }
        }

        private void Update()
        {
            if (m_luaEnv != null)
            {
                m_luaEnv.Tick();
            }
        }
    }
}
