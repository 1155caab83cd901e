// Stand-in for XLua's native API (XLua.LuaDLL.Lua), written over KeraLua's Lua 5.4.
using System;
using KeraLua;

namespace XLua.LuaDLL
{
    /// <summary>
    /// The C API calls the generated bridges make, each on the state L. The xlua_* helpers (XLua's
    /// own C additions) are written here with Lua's standard API.
    /// </summary>
    public static class Lua
    {
        private static KeraLua.Lua S(IntPtr L)
        {
            return KeraLua.Lua.FromIntPtr(L);
        }

        public static int lua_gettop(IntPtr L)
        {
            return S(L).GetTop();
        }

        public static void lua_settop(IntPtr L, int newTop)
        {
            S(L).SetTop(newTop);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            S(L).PushBoolean(value);
        }

        public static void lua_pushnumber(IntPtr L, double value)
        {
            S(L).PushNumber(value);
        }

        public static void lua_pushint64(IntPtr L, long value)
        {
            S(L).PushInteger(value);
        }

        public static void lua_pushstring(IntPtr L, string value)
        {
            if (value == null)
            {
                S(L).PushNil();
                return;
            }
            S(L).PushString(value);
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
            S(L).PushInteger(value);
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return S(L).ToBoolean(index);
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return S(L).ToNumber(index);
        }

        public static long lua_toint64(IntPtr L, int index)
        {
            return S(L).ToInteger(index);
        }

        /// <summary>A number with a fraction is truncated, as a C cast would.</summary>
        public static int xlua_tointeger(IntPtr L, int index)
        {
            KeraLua.Lua s = S(L);
            return s.IsInteger(index) ? (int)s.ToInteger(index) : (int)s.ToNumber(index);
        }

        /// <summary>Strings and numbers as text; null for any other value.</summary>
        public static string lua_tostring(IntPtr L, int index)
        {
            KeraLua.Lua s = S(L);
            LuaType t = s.Type(index);
            return t == LuaType.String || t == LuaType.Number ? s.ToString(index, false) : null;
        }

        public static void lua_getref(IntPtr L, int reference)
        {
            S(L).RawGetInteger(LuaRegistry.Index, reference);
        }

        public static void lua_unref(IntPtr L, int reference)
        {
            S(L).Unref(LuaRegistry.Index, reference);
        }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc)
        {
            return (int)S(L).PCall(nArgs, nResults, errfunc);
        }

        /// <summary>
        /// Pushes the error handler (registry ref errorFuncRef) and then the function to call (registry
        /// ref reference); returns the handler's stack index.
        /// </summary>
        public static int pcall_prepare(IntPtr L, int errorFuncRef, int reference)
        {
            KeraLua.Lua s = S(L);
            int errFunc = s.GetTop() + 1;
            s.RawGetInteger(LuaRegistry.Index, errorFuncRef);
            s.RawGetInteger(LuaRegistry.Index, reference);
            return errFunc;
        }
    }
}
