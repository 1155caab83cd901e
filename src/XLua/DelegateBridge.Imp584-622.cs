/*
 * Each method runs one Lua function held by this bridge as the body of a typed C# delegate, while
 * holding the Lua environment's lock. They all follow the same steps: pcall_prepare returns the
 * stack index errFunc, the arguments are pushed left to right, and PCall runs the function with a
 * fixed argument count and result count. The results are then read at errFunc + 1 onward, and
 * lua_settop(L, errFunc - 1) cuts the stack back below errFunc. The methods differ only in the C#
 * types they marshal and in how the Lua results map onto the return value and any ref or out
 * parameters. They share luaEnv, its raw state and translator, errorFuncRef and luaReference with
 * the rest of the partial class.
 */
using System;

using System.Collections.Generic;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        
        /// <summary>
        /// Takes an object and a 64-bit integer and expects one result, which the translator
        /// converts to a string array. For example, if pcall_prepare returns 5, the single result
        /// is read at index 6 and lua_settop(L, 4) removes index 5 and everything above it.
        /// </summary>
        public string[] __Gen_Delegate_Imp584(object p0, long p1)
        {
            // Holding luaEnvLock keeps other threads off the shared raw Lua state for the whole
            // push-call-read-pop sequence. A C# lock is reentrant, so a nested bridge call on the
            // same thread does not block on itself.
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                // errFunc anchors the rest of the method: results are read relative to it and the
                // stack is cut back to errFunc - 1. It must therefore be obtained before any
                // argument is pushed.
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // lua_pushint64 carries the full long range, whereas the xlua_pushinteger calls
                // used elsewhere take 32-bit ints.
                XLua.LuaDLL.Lua.lua_pushint64(L, p1);
                // The 2 must equal the number of values pushed above and the 1 the number of
                // results read below; a mismatch shifts every index that follows.
                PCall(L, 2, 1, errFunc);
                // The explicit cast throws InvalidCastException if GetObject hands back an object
                // of another type; a null reference passes through the cast as null.
                string[] result = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                // This runs only after the result has been converted, because settop discards the
                // result slot together with everything from errFunc upward.
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// One object in, one result out, converted by GetObject and then cast to a collider.
        /// </summary>
        public UnityEngine.Collider __Gen_Delegate_Imp585(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                UnityEngine.Collider result = (UnityEngine.Collider)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Collider));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// The Vector3 argument goes through PushUnityEngineVector3 rather than PushAny, and the
        /// float is pushed as a Lua number. PCall requests zero results, so nothing is read before
        /// the stack is cut back.
        /// </summary>
        public void __Gen_Delegate_Imp586(object p0, UnityEngine.Vector3 p1, object p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushAny(L, p2);
                // lua_pushnumber takes a double, so the float widens without loss.
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                PCall(L, 4, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same shape as the single-object call above; only the target type of the GetObject
        /// conversion differs.
        /// </summary>
        public msg.SCRandomRepInfo __Gen_Delegate_Imp587(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                msg.SCRandomRepInfo result = (msg.SCRandomRepInfo)translator.GetObject(L, errFunc + 1, typeof(msg.SCRandomRepInfo));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// p0 and p1 are pushed in that order, so the Lua function receives them as its first and
        /// second parameters.
        /// </summary>
        public SoltaDor.MapInfos.MapInfo __Gen_Delegate_Imp588(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                SoltaDor.MapInfos.MapInfo result = (SoltaDor.MapInfos.MapInfo)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.MapInfos.MapInfo));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Both ref strings are pushed as arguments after p0, and the two results overwrite them in
        /// order. For example, calling with p1 = "x", p2 = "y" when Lua returns "u", "v" leaves p1
        /// = "u" and p2 = "v".
        /// </summary>
        public void __Gen_Delegate_Imp589(object p0, ref string p1, ref string p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushstring(L, p1);
                XLua.LuaDLL.Lua.lua_pushstring(L, p2);
                PCall(L, 3, 2, errFunc);
                // The first result goes to p1 and the second to p2; both reads must come before
                // settop removes the slots.
                p1 = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                p2 = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 2);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        /// <summary>
        /// Pushes no arguments, so PCall gets an argument count of 0. The translator is fetched
        /// only to convert the single result.
        /// </summary>
        public SoltaDor.SceneInfo __Gen_Delegate_Imp590()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                SoltaDor.SceneInfo result = (SoltaDor.SceneInfo)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.SceneInfo));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Single object argument with the result converted through GetObject and a cast.
        /// </summary>
        public SoltaDor.SceneInfo __Gen_Delegate_Imp591(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                SoltaDor.SceneInfo result = (SoltaDor.SceneInfo)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.SceneInfo));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Same pattern as the other single-object calls, with only the converted result type
        /// changing.
        /// </summary>
        public ConfRep __Gen_Delegate_Imp592(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                ConfRep result = (ConfRep)translator.GetObject(L, errFunc + 1, typeof(ConfRep));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Same pattern as the call above, with a different result type for the conversion.
        /// </summary>
        public ConfMap __Gen_Delegate_Imp593(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                ConfMap result = (ConfMap)translator.GetObject(L, errFunc + 1, typeof(ConfMap));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// The two ints go through xlua_pushinteger and the bool through lua_pushboolean; no result
        /// is requested.
        /// </summary>
        public void __Gen_Delegate_Imp594(object p0, int p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                XLua.LuaDLL.Lua.lua_pushboolean(L, p3);
                PCall(L, 4, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The float arguments travel as Lua numbers, and the result comes back as a double
        /// narrowed to float. For example, a Lua value of 16777217 returns 16777216f, because float
        /// cannot hold that integer exactly.
        /// </summary>
        public float __Gen_Delegate_Imp595(object p0, float p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                PCall(L, 3, 1, errFunc);
                float result = (float)XLua.LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// The Vector3 result is filled through the translator's Get overload with an out variable
        /// instead of GetObject and a cast.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp596(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                PCall(L, 4, 1, errFunc);
                UnityEngine.Vector3 result;
                translator.Get(L, errFunc + 1, out result);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// The five C# parameters map to four Lua arguments and three results; out p4 has no
        /// argument slot and the ref float p3 is both pushed and returned. Result 1 becomes the
        /// return value, result 2 the new p3 and result 3 p4.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp597(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, ref float p3, out UnityEngine.Vector3 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                // The 4 counts p0, p1, p2 and p3, and the 3 counts the return value plus the two
                // written-back parameters.
                PCall(L, 4, 3, errFunc);
                // These reads come before the return value is read, but each uses its own fixed
                // index, so their order does not matter. They must finish before settop, and C#
                // requires out p4 to be assigned before the method returns.
                p3 = (float)XLua.LuaDLL.Lua.lua_tonumber(L, errFunc + 2);
                translator.Get(L, errFunc + 3, out p4);
                UnityEngine.Vector3 result;
                translator.Get(L, errFunc + 1, out result);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Two objects and a float are pushed, and no result is requested.
        /// </summary>
        public void __Gen_Delegate_Imp598(object p0, object p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                PCall(L, 3, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Three objects in, one result converted to a generic list by passing the closed generic
        /// type to GetObject.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.MapInfos.SceneInfo> __Gen_Delegate_Imp599(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, errFunc);
                System.Collections.Generic.List<SoltaDor.MapInfos.SceneInfo> result = (System.Collections.Generic.List<SoltaDor.MapInfos.SceneInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.MapInfos.SceneInfo>));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Two objects in; the single result is converted by GetObject to the closed generic
        /// dictionary type and then cast.
        /// </summary>
        public System.Collections.Generic.Dictionary<SoltaDor.RandomRepPortal.PositionType, SoltaDor.RandomRepPortal.PortalType> __Gen_Delegate_Imp600(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, errFunc);
                System.Collections.Generic.Dictionary<SoltaDor.RandomRepPortal.PositionType, SoltaDor.RandomRepPortal.PortalType> result = (System.Collections.Generic.Dictionary<SoltaDor.RandomRepPortal.PositionType, SoltaDor.RandomRepPortal.PortalType>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<SoltaDor.RandomRepPortal.PositionType, SoltaDor.RandomRepPortal.PortalType>));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// The result is read with the generic Get&lt;T&gt;, which writes directly into the typed
        /// out variable, so no cast is needed.
        /// </summary>
        public SoltaDor.RepBirthInfo.PositionType __Gen_Delegate_Imp601(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                SoltaDor.RepBirthInfo.PositionType result;
                translator.Get<SoltaDor.RepBirthInfo.PositionType>(L, errFunc + 1, out result);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Only p0 and p4 are pushed, because out parameters take no argument slot. Four results
        /// come back: result 1 is the bool return value and results 2 to 4 fill p1, p2 and p3.
        /// </summary>
        public bool __Gen_Delegate_Imp602(object p0, out UnityEngine.Vector3 p1, out UnityEngine.Vector3 p2, out float p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // p4 is pushed second even though it is last in the C# signature, because the out
                // parameters before it are skipped.
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p4);
                PCall(L, 2, 4, errFunc);
                translator.Get(L, errFunc + 2, out p1);
                translator.Get(L, errFunc + 3, out p2);
                p3 = (float)XLua.LuaDLL.Lua.lua_tonumber(L, errFunc + 4);
                // lua_toboolean follows Lua truthiness: nil and false give false, and any other
                // value gives true, including the number 0.
                bool result = XLua.LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        public System.Collections.Generic.List<SoltaDor.RepZoneInfo> __Gen_Delegate_Imp603(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                System.Collections.Generic.List<SoltaDor.RepZoneInfo> result = (System.Collections.Generic.List<SoltaDor.RepZoneInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.RepZoneInfo>));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// With no return value to take the first slot, result 1 goes to out p1 and result 2 to out
        /// p2.
        /// </summary>
        public void __Gen_Delegate_Imp604(object p0, out UnityEngine.Vector3 p1, out float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 2, errFunc);
                translator.Get(L, errFunc + 1, out p1);
                p2 = (float)XLua.LuaDLL.Lua.lua_tonumber(L, errFunc + 2);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The int p1 is pushed after p0, and results 1 and 2 fill out p2 and out p3; the out
        /// parameters get no argument slot.
        /// </summary>
        public void __Gen_Delegate_Imp605(object p0, int p1, out UnityEngine.Vector3 p2, out float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                PCall(L, 2, 2, errFunc);
                translator.Get(L, errFunc + 1, out p2);
                p3 = (float)XLua.LuaDLL.Lua.lua_tonumber(L, errFunc + 2);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An object and an int are pushed, and the single result is converted through GetObject.
        /// </summary>
        public SoltaDor.RepMonsterBirthInfo __Gen_Delegate_Imp606(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, errFunc);
                SoltaDor.RepMonsterBirthInfo result = (SoltaDor.RepMonsterBirthInfo)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.RepMonsterBirthInfo));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// All three floats widen to Lua numbers; the single result is narrowed back to float,
        /// losing any precision a float cannot hold.
        /// </summary>
        public float __Gen_Delegate_Imp607(object p0, float p1, float p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p2);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p3);
                PCall(L, 4, 1, errFunc);
                float result = (float)XLua.LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Single-object call whose one result is converted through GetObject and a cast.
        /// </summary>
        public ConfStory __Gen_Delegate_Imp608(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                ConfStory result = (ConfStory)translator.GetObject(L, errFunc + 1, typeof(ConfStory));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Same pattern with a different target type for the result.
        /// </summary>
        public SoltaDor.CanGetPoint __Gen_Delegate_Imp609(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                SoltaDor.CanGetPoint result = (SoltaDor.CanGetPoint)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.CanGetPoint));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// An object and an int are pushed, and one converted object is returned.
        /// </summary>
        public SoltaDor.GetAllTaskId __Gen_Delegate_Imp610(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, errFunc);
                SoltaDor.GetAllTaskId result = (SoltaDor.GetAllTaskId)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.GetAllTaskId));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// p1 goes through translator.Push with its own static type rather than PushAny. The result
        /// is read directly as a string with lua_tostring, without the translator.
        /// </summary>
        public string __Gen_Delegate_Imp611(object p0, msg.EFightType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 1, errFunc);
                string result = XLua.LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Six arguments are pushed in signature order, mixing object, int, typed and bool pushes,
        /// and the 6 passed to PCall must match them.
        /// </summary>
        public void __Gen_Delegate_Imp612(object p0, object p1, int p2, msg.EFightType p3, object p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.Push(L, p3);
                translator.PushAny(L, p4);
                XLua.LuaDLL.Lua.lua_pushboolean(L, p5);
                PCall(L, 6, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// The long and the int use different push functions, lua_pushint64 and xlua_pushinteger,
        /// matching their C# widths.
        /// </summary>
        public void __Gen_Delegate_Imp613(object p0, long p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushint64(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                PCall(L, 4, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Object, float and object are pushed in signature order; PCall requests no results.
        /// </summary>
        public void __Gen_Delegate_Imp614(object p0, float p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.lua_pushnumber(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        /// <summary>
        /// The second argument goes through the typed translator.Push overload; nothing is
        /// returned.
        /// </summary>
        public void __Gen_Delegate_Imp615(object p0, msg.EMemberStatus p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        /// <summary>
        /// An object and an int are pushed, and the single result is converted to the requested
        /// type through GetObject.
        /// </summary>
        public msg.DWeaponDeploy __Gen_Delegate_Imp616(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, errFunc);
                msg.DWeaponDeploy result = (msg.DWeaponDeploy)translator.GetObject(L, errFunc + 1, typeof(msg.DWeaponDeploy));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }

        /// <summary>
        /// Only ints are involved, so no translator is fetched; the raw push functions work on L
        /// directly.
        /// </summary>
        public void __Gen_Delegate_Imp617(int p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                PCall(L, 2, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Takes the same kinds of arguments as the six-argument call above, in a different order,
        /// so the push sequence is different and Lua sees its parameters in that order.
        /// </summary>
        public void __Gen_Delegate_Imp618(object p0, int p1, msg.EFightType p2, object p3, object p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                XLua.LuaDLL.Lua.lua_pushboolean(L, p5);
                PCall(L, 6, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        /// <summary>
        /// Needs no translator: there are no arguments, and the single result is read with
        /// xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp619()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                PCall(L, 0, 1, errFunc);
                // The result must be read before lua_settop removes its slot at errFunc + 1.
                int result = XLua.LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// No arguments; the single result is converted to a socket type through GetObject and a
        /// cast.
        /// </summary>
        public UdpSocket __Gen_Delegate_Imp620()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                PCall(L, 0, 1, errFunc);
                UdpSocket result = (UdpSocket)translator.GetObject(L, errFunc + 1, typeof(UdpSocket));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
        
        /// <summary>
        /// Five arguments are pushed: an object, two ints and two objects; PCall requests no
        /// results.
        /// </summary>
        public void __Gen_Delegate_Imp621(object p0, int p1, int p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                PCall(L, 5, 0, errFunc);
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        /// <summary>
        /// One object in, and the single result is converted through GetObject and cast to the
        /// nested state type.
        /// </summary>
        public UdpPing.PingState __Gen_Delegate_Imp622(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, errFunc);
                UdpPing.PingState result = (UdpPing.PingState)translator.GetObject(L, errFunc + 1, typeof(UdpPing.PingState));
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return result;
            }
        }
    }
}
