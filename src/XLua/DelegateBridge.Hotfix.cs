/*
 * Lets C# code call one Lua function, held by luaReference, with fixed argument and result types.
 * Every method works on the single raw stack luaEnv.rawL, which all bridges of the same
 * environment share, and uses the translator to turn CLR values into Lua values and back. The
 * errFunc index from the prepare step anchors every later stack position, so no other bookkeeping
 * is needed.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>
    /// The bridges that the hotfix stubs call but the other generated files lack, in the same
    /// pattern: lock, prepare, push the arguments in order, call, read the result, trim the stack.
    /// </summary>
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with one argument of any type and throws away whatever it
        /// returns, because PCall is asked for zero results.
        /// </summary>
        public void __Gen_Delegate_Imp5(object p0)
        {
            // Holding luaEnvLock stops another thread from pushing onto the same Lua stack between
            // the prepare and the final settop.
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                // Results are read from errFunc + 1, and the stack is cut back to errFunc - 1, its
                // height before this call. For example, with 3 slots in use, errFunc is 4, one
                // result sits at 5 and settop(3) restores the stack.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                // The counts given to PCall must match the pushes above (one argument) and the
                // reads after it (zero results). A mismatch shifts every later stack index.
                PCall(L, 1, 0, errFunc);
                // Trimming to errFunc - 1 drops the handler and anything the call left behind, so
                // repeated calls do not grow the stack.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        public void __Gen_Delegate_Imp89(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // Arguments are pushed left to right, so p0 becomes the first Lua parameter and p1
                // the second.
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        public void __Gen_Delegate_Imp103(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                // The int goes onto the stack directly as a Lua integer and skips the translator.
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        public void __Gen_Delegate_Imp107(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        public UnityEngine.Vector3 __Gen_Delegate_Imp111(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // One result is requested, so after the call it sits at errFunc + 1.
                PCall(L, 1, 1, errFunc);
                UnityEngine.Vector3 __gen_ret;
                // The result must be read before the settop below, which would pop it. Get fills
                // __gen_ret through its out parameter.
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        public void __Gen_Delegate_Imp112(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // Vector3 is pushed with its own translator method rather than PushAny.
                translator.PushUnityEngineVector3(L, p1);
                PCall(L, 2, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        public int __Gen_Delegate_Imp116(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, errFunc);
                // Reads the single result as an integer from errFunc + 1, before the stack is
                // trimmed.
                int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        public SoltaDor.EquipItem __Gen_Delegate_Imp638(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, errFunc);
                // GetObject converts the result to EquipItem, and the cast narrows it to that
                // type. This happens before the trim that would pop it.
                SoltaDor.EquipItem __gen_ret = (SoltaDor.EquipItem)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.EquipItem));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}
