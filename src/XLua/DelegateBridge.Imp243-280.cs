/*
 * Wraps a Lua function, held by registry reference luaReference, as strongly typed C# methods, one
 * for each call signature, and all of them run the same protocol on the shared Lua state. Under
 * luaEnv.luaEnvLock, each method asks pcall_prepare for the error-handler slot errFunc and pushes
 * its arguments in parameter order. It then calls PCall with the exact argument and result counts,
 * converts the results read upward from errFunc + 1, and finally resets the stack to errFunc - 1.
 * InvokeLua boxes every argument into an object array and reads at most one result; these methods
 * instead push and read each value by its static type, and Imp245 also returns a second result
 * through an out parameter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DG.Tweening.Plugins.Core;
using System.Collections;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with p0 and four integers and discards any results. Traced on an
        /// empty stack: pcall_prepare leaves the error handler at 1 and the function at 2, so
        /// errFunc is 1. The pushes fill slots 3 to 7, the call consumes the function and its five
        /// arguments and leaves top at 1, and settop(0) returns the stack to empty.
        /// </summary>
        public void __Gen_Delegate_Imp243(object p0, int p1, int p2, int p3, int p4)
        {
            // The lock serializes every use of rawL, because a Lua state has a single stack and
            // two threads pushing at once would interleave the arguments and results of unrelated
            // calls. InvokeLua takes the same lock object, so typed and reflective calls also
            // exclude each other.
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                // errFunc is the stack index of the error handler named by errorFuncRef, and the
                // function sits just above it at errFunc + 1. Every later index in this method is
                // relative to errFunc, so the code works whatever was already on the stack.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // PushAny chooses the Lua representation from p0's runtime type rather than its
                // declared object type.
                luaEnv.translator.PushAny(L, p0);
                // Each int goes on as a Lua integer through a typed call, without boxing it into
                // an object first.
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);



                // The count 5 must equal the pushes above, because lua_pcall takes exactly that
                // many values below the top as arguments. A count one too large would call the
                // error handler as the function, and one too small would call p0. On a nonzero
                // status PCall hands errFunc - 1 to luaEnv.ThrowExceptionFromError, so that path
                // does not reach the settop below.
                PCall(L, 5, 0, errFunc);


                // Setting the top to errFunc - 1 also drops the error handler, which restores the
                // stack to its state before pcall_prepare. Without this step, every call would
                // leave one extra slot behind.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Uses the same protocol as Imp243 but with three integers; nArgs is 4 because p0 counts
        /// as an argument too.
        /// </summary>
        public void __Gen_Delegate_Imp244(object p0, int p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);



                // The 4 here matches the four pushes: p0 plus p1 to p3.
                PCall(L, 4, 0, errFunc);


                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Returns the Lua function's first result as msg.DDeploy and its second through p2, so the
        /// Lua side is expected to return two values, for example return d, true.
        /// </summary>
        public msg.DDeploy __Gen_Delegate_Imp245(object p0, int p1, out bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                
                
                // Asking for exactly 2 results makes lua_pcall pad with nil when the function
                // returns fewer and drop extras when it returns more. After a successful call,
                // slots errFunc + 1 and errFunc + 2 can therefore both be read.
                PCall(L, 2, 2, errFunc);
                
                // lua_toboolean yields false only for nil and false, so a missing second result
                // gives p2 = false, while a 0 returned from Lua gives true. Reading the second
                // slot before the first is harmless because neither read pops the stack.
                p2 = LuaAPI.lua_toboolean(L, errFunc + 2);
                
                // GetObject converts slot errFunc + 1 to the requested type, and the cast narrows
                // the object it returns. Both results are read before settop discards them.
                msg.DDeploy ret = (msg.DDeploy)translator.GetObject(L, errFunc + 1, typeof(msg.DDeploy));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Passes p0 and an msg.EMod value, then converts the single result to List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp246(object p0, msg.EMod p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                // Push is resolved at compile time on msg.EMod, so the enum goes through a typed
                // overload rather than being passed as object to PushAny.
                luaEnv.translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // The typeof argument tells GetObject which C# type to produce from the Lua value
                // in slot errFunc + 1.
                System.Collections.Generic.List<int> ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// This is the one-argument, one-result form: the Lua function receives only p0, and its
        /// first return value becomes a List&lt;SoltaDor.NodeInfo&gt;. Imp248, Imp249, Imp253,
        /// Imp262, Imp264 to Imp267, Imp272 to Imp274, Imp276 and Imp279 repeat this shape with
        /// other result types.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.NodeInfo> __Gen_Delegate_Imp247(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                // nArgs 1 counts p0 alone, and nResults 1 truncates any further values the Lua
                // function returns.
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<SoltaDor.NodeInfo> ret = (System.Collections.Generic.List<SoltaDor.NodeInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.NodeInfo>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to
        /// List&lt;SoltaDor.CanGetPoint&gt;.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.CanGetPoint> __Gen_Delegate_Imp248(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<SoltaDor.CanGetPoint> ret = (System.Collections.Generic.List<SoltaDor.CanGetPoint>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.CanGetPoint>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to List&lt;TaskItem&gt;.
        /// </summary>
        public System.Collections.Generic.List<TaskItem> __Gen_Delegate_Imp249(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<TaskItem> ret = (System.Collections.Generic.List<TaskItem>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<TaskItem>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Returns a UnityEngine.Color that the Lua function computes from p0.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp250(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                UnityEngine.Color ret;
                // Color is a struct, so it is read through the out overload of translator.Get
                // instead of GetObject plus a cast, which would box the value and then unbox it.
                translator.Get(L, errFunc + 1, out ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Sends p0 and a Color to the Lua function and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp251(object p0, UnityEngine.Color p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                // PushUnityEngineColor is the Color-specific push, chosen statically like the
                // other typed pushes, so p1 never travels through PushAny as a boxed object.
                translator.PushUnityEngineColor(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Passes two integers after p0, three arguments in total, and reads one List&lt;int&gt;;
        /// Imp246 returns the same type from a different argument list.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp252(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                System.Collections.Generic.List<int> ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to List&lt;SoltaDor.RankInfo&gt;.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.RankInfo> __Gen_Delegate_Imp253(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<SoltaDor.RankInfo> ret = (System.Collections.Generic.List<SoltaDor.RankInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.RankInfo>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Returns an int computed from p0 and a SoltaDor.MonsterType. Imp255 and Imp261 take the
        /// same arguments but read the result as float and double.
        /// </summary>
        public int __Gen_Delegate_Imp254(object p0, SoltaDor.MonsterType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // xlua_tointeger reads slot errFunc + 1 as an int directly, without going through
                // the translator.
                int ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        public float __Gen_Delegate_Imp255(object p0, SoltaDor.MonsterType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // lua_tonumber gives a double, and the cast narrows it to float. A Lua result of
                // 0.1 therefore comes back as the nearest float, 0.1f, and a value beyond float
                // range becomes infinity. Under standard Lua rules, a value that is neither a
                // number nor a numeric string reads as 0.
                float ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Takes two objects, pushes each with PushAny, and converts the result to a queue of int
        /// pairs.
        /// </summary>
        public System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>> __Gen_Delegate_Imp256(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>> ret = (System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Adds an int third argument to Imp256's argument list and reads the same queue type.
        /// </summary>
        public System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>> __Gen_Delegate_Imp257(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments: two objects and one integer.
                PCall(L, 3, 1, errFunc);
                
                System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>> ret = (System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Queue<System.Collections.Generic.KeyValuePair<int, int>>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Pushes two objects and a bool, then converts the result to a dictionary from
        /// SoltaDor.MonsterType to List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.Dictionary<SoltaDor.MonsterType, System.Collections.Generic.List<int>> __Gen_Delegate_Imp258(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.PushAny(L, p1);
                // lua_pushboolean pushes a genuine Lua boolean, so the Lua side sees true or false
                // rather than a number.
                LuaAPI.lua_pushboolean(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                System.Collections.Generic.Dictionary<SoltaDor.MonsterType, System.Collections.Generic.List<int>> ret = (System.Collections.Generic.Dictionary<SoltaDor.MonsterType, System.Collections.Generic.List<int>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<SoltaDor.MonsterType, System.Collections.Generic.List<int>>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Returns a SoltaDor.MonsterType that the Lua function derives from two objects.
        /// </summary>
        public SoltaDor.MonsterType __Gen_Delegate_Imp259(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                SoltaDor.MonsterType ret;
                // The enum result is read through translator.Get's out overload, the same path
                // Imp250 uses for Color, rather than through GetObject and a cast.
                translator.Get(L, errFunc + 1, out ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// MonsterType is pushed by its typed overload between a PushAny object and an integer. The
        /// push order must match the Lua function's parameter order, because the arguments are
        /// positional.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> __Gen_Delegate_Imp260(object p0, SoltaDor.MonsterType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>> ret = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        public double __Gen_Delegate_Imp261(object p0, SoltaDor.MonsterType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // No narrowing here: the result is returned as exactly the double that
                // lua_tonumber gives.
                double ret = LuaAPI.lua_tonumber(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to msg.SCInstEnterEnd.
        /// </summary>
        public msg.SCInstEnterEnd __Gen_Delegate_Imp262(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                msg.SCInstEnterEnd ret = (msg.SCInstEnterEnd)translator.GetObject(L, errFunc + 1, typeof(msg.SCInstEnterEnd));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Follows the argument pattern of Imp260 with SoltaDor.ItemType in the middle and returns
        /// List&lt;SoltaDor.AwardData&gt;.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.AwardData> __Gen_Delegate_Imp263(object p0, SoltaDor.ItemType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                System.Collections.Generic.List<SoltaDor.AwardData> ret = (System.Collections.Generic.List<SoltaDor.AwardData>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.AwardData>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to SoltaDor.ListData.
        /// </summary>
        public SoltaDor.ListData __Gen_Delegate_Imp264(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                SoltaDor.ListData ret = (SoltaDor.ListData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.ListData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Converts the single result to a dictionary keyed by msg.ELanguage with long values.
        /// </summary>
        public System.Collections.Generic.Dictionary<msg.ELanguage, long> __Gen_Delegate_Imp265(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.Dictionary<msg.ELanguage, long> ret = (System.Collections.Generic.Dictionary<msg.ELanguage, long>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<msg.ELanguage, long>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Converts the single result to Dictionary&lt;int, string&gt;.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> __Gen_Delegate_Imp266(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.Dictionary<int, string> ret = (System.Collections.Generic.Dictionary<int, string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, string>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        public msg.DNotice __Gen_Delegate_Imp267(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                msg.DNotice ret = (msg.DNotice)translator.GetObject(L, errFunc + 1, typeof(msg.DNotice));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Takes two objects and returns one msg.DNoticeTimeInfo.
        /// </summary>
        public msg.DNoticeTimeInfo __Gen_Delegate_Imp268(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                msg.DNoticeTimeInfo ret = (msg.DNoticeTimeInfo)translator.GetObject(L, errFunc + 1, typeof(msg.DNoticeTimeInfo));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Pushes msg.ELanguage and an int after p0 and keeps no result; Imp270 is the same call
        /// without the int.
        /// </summary>
        public void __Gen_Delegate_Imp269(object p0, msg.ELanguage p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // With 0 results requested, lua_pcall itself discards anything the Lua function
                // returns, so settop only has to remove the error handler.
                PCall(L, 3, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Sends p0 and an msg.ELanguage value and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp270(object p0, msg.ELanguage p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                luaEnv.translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Returns a string that the Lua function produces from p0 and an integer.
        /// </summary>
        public string __Gen_Delegate_Imp271(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // The string is read from slot errFunc + 1 before settop clears that slot.
                string ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to msg.DTeamInfo.
        /// </summary>
        public msg.DTeamInfo __Gen_Delegate_Imp272(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                msg.DTeamInfo ret = (msg.DTeamInfo)translator.GetObject(L, errFunc + 1, typeof(msg.DTeamInfo));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to List&lt;msg.DMemberInfo&gt;.
        /// </summary>
        public System.Collections.Generic.List<msg.DMemberInfo> __Gen_Delegate_Imp273(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<msg.DMemberInfo> ret = (System.Collections.Generic.List<msg.DMemberInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg.DMemberInfo>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        public System.Collections.Generic.List<msg.DFightHuman> __Gen_Delegate_Imp274(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<msg.DFightHuman> ret = (System.Collections.Generic.List<msg.DFightHuman>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg.DFightHuman>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Returns whether the Lua function's first result is truthy for p0 and a 64-bit value.
        /// </summary>
        public bool __Gen_Delegate_Imp275(object p0, long p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                // lua_pushint64 keeps all 64 bits of p1. Pushing it as a double would lose
                // precision above 2^53; for example, 9007199254740993 would round to
                // 9007199254740992.
                LuaAPI.lua_pushint64(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // A nil or missing result reads as false, and any value other than nil or false
                // reads as true.
                bool ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        public SoltaDor.ReadyJoin __Gen_Delegate_Imp276(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                SoltaDor.ReadyJoin ret = (SoltaDor.ReadyJoin)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.ReadyJoin));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Pushes p0, a 64-bit integer and a bool, and discards the results.
        /// </summary>
        public void __Gen_Delegate_Imp277(object p0, long p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                
                PCall(L, 3, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Returns one msg.DMemberInfo for p0 and a 64-bit argument, reading the result only after
        /// a successful call.
        /// </summary>
        public msg.DMemberInfo __Gen_Delegate_Imp278(object p0, long p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                msg.DMemberInfo ret = (msg.DMemberInfo)translator.GetObject(L, errFunc + 1, typeof(msg.DMemberInfo));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Identical to Imp247 apart from converting the result to List&lt;long&gt;.
        /// </summary>
        public System.Collections.Generic.List<long> __Gen_Delegate_Imp279(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                luaEnv.translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                System.Collections.Generic.List<long> ret = (System.Collections.Generic.List<long>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<long>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>
        /// Takes p0, a 64-bit p1 and an int p2, and keeps no result. The long and the int use
        /// different push calls, so p1 keeps its full 64-bit range.
        /// </summary>
        public void __Gen_Delegate_Imp280(object p0, long p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                luaEnv.translator.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments and no results, so after the call only the error handler remains
                // above the caller's stack.
                PCall(L, 3, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }

    }
}
