/*
 * Forwards calls from C# to a Lua function held by this bridge, with one method for each
 * parameter-and-return signature. Each method takes luaEnv.luaEnvLock and asks pcall_prepare for
 * the stack slot errFunc. It then pushes its arguments left to right onto the shared raw Lua state
 * and runs PCall with the argument and result counts. Any results are read starting at errFunc +
 * 1, and the stack is cut back to errFunc - 1 before a finally block releases the lock. The lock
 * lets several threads share rawL, since pushes and reads from two callers would otherwise
 * interleave on one stack. Besides luaEnv, the methods read only the base fields errorFuncRef and
 * luaReference.
 */
using System.Collections.Generic;


using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Three arguments and no result. The object, the int and the Vector2 become Lua arguments
        /// 1 to 3 in that order. PCall asks for 0 results, so nothing is read back before the stack
        /// is trimmed.
        /// </summary>
        public void __Gen_Delegate_Imp663(object p0, int p1, UnityEngine.Vector2 p2)
        {
            
            {
				                // Monitor is reentrant, so a Lua callback that calls back into a
				                // bridge on the same thread does not block here. Another thread
				                // waits until the finally block below calls Exit.
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				// rawL is read only after the lock is held, so every push, call and read below
				// works on a stack that no other thread uses at the same time.
				var _L = luaEnv.rawL;
				
                // errFunc is the index of the error-handler slot, and the function and its
                // arguments sit above it. That is why results are read from errFunc + 1 and why
                // the stack is cut to errFunc - 1 afterwards.
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                // Push order fixes Lua argument order: swapping two pushes swaps what the Lua
                // function receives as its first and second parameters.
                _translator.PushAny(_L, p0);
                // Ints, floats and bools go through direct LuaAPI pushes. Objects and Unity value
                // types go through the translator.
                LuaAPI.xlua_pushinteger(_L, p1);
                _translator.PushUnityEngineVector2(_L, p2);
                
                // The 3 must equal the number of values pushed since pcall_prepare, or Lua would
                // treat the wrong stack slot as the function to call.
                PCall(_L, 3, 0, errFunc);
            
                // Resets the stack below the error-handler slot, removing the handler and anything
                // the call left, so repeated calls do not grow the stack. For example, if errFunc
                // were 5, settop(4) leaves slots 1 to 4 as they were before the call.
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    // The lock is released on the normal path and also when PCall or anything
				    // after it throws, so a failing Lua call cannot leave other threads blocked.
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Seven arguments in order, no result. The three Vector2 values use the dedicated Vector2
        /// pusher and the SwipeType p4 uses the translator's general Push. The float p5 is widened
        /// to a Lua number.
        /// </summary>
        public void __Gen_Delegate_Imp664(object p0, int p1, UnityEngine.Vector2 p2, UnityEngine.Vector2 p3, UniCore.TouchInput.SwipeType p4, float p5, UnityEngine.Vector2 p6)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                _translator.PushUnityEngineVector2(_L, p2);
                _translator.PushUnityEngineVector2(_L, p3);
                _translator.Push(_L, p4);
                LuaAPI.lua_pushnumber(_L, p5);
                _translator.PushUnityEngineVector2(_L, p6);
                
                // 7 matches the seven pushes above. PCall asks for no results, so only settop
                // follows.
                PCall(_L, 7, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Pushes ten arguments: two objects (p0, p3), six floats and two Vector3 values (p6, p9).
        /// Returns the Lua function's single result as a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp665(object p0, float p1, float p2, object p3, float p4, float p5, UnityEngine.Vector3 p6, float p7, float p8, UnityEngine.Vector3 p9)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                _translator.PushAny(_L, p3);
                LuaAPI.lua_pushnumber(_L, p4);
                LuaAPI.lua_pushnumber(_L, p5);
                _translator.PushUnityEngineVector3(_L, p6);
                LuaAPI.lua_pushnumber(_L, p7);
                LuaAPI.lua_pushnumber(_L, p8);
                _translator.PushUnityEngineVector3(_L, p9);
                
                PCall(_L, 10, 1, errFunc);
                // lua_toboolean follows Lua truth rules: only nil and false give false. A Lua
                // result of 0 or an empty string gives true. A Lua function that returns nothing
                // leaves nil at errFunc + 1, because the fixed result count pads with nil, so the
                // bool is false.
                bool __gen_ret = LuaAPI.lua_toboolean(_L, errFunc + 1);
                // The result is copied into __gen_ret before settop, because settop pops the slot
                // at errFunc + 1 that holds it.
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// An object, an int and two bools become Lua arguments 1 to 4. Nothing is returned.
        /// </summary>
        public void __Gen_Delegate_Imp666(object p0, int p1, bool p2, bool p3)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                LuaAPI.lua_pushboolean(_L, p3);
                
                PCall(_L, 4, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Pushes the object, then the WeekPanelType value through the translator's typed Push,
        /// then a bool. No result is read.
        /// </summary>
        public void __Gen_Delegate_Imp667(object p0, SoltaDor.WeekPanelType p1, bool p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.Push(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                
                PCall(_L, 3, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Six arguments in order: object, bool, three ints, object. The trailing p5 goes through
        /// PushAny like p0.
        /// </summary>
        public void __Gen_Delegate_Imp668(object p0, bool p1, int p2, int p3, int p4, object p5)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.lua_pushboolean(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                LuaAPI.xlua_pushinteger(_L, p3);
                LuaAPI.xlua_pushinteger(_L, p4);
                _translator.PushAny(_L, p5);
                
                PCall(_L, 6, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Two object arguments. The single result at errFunc + 1 is fetched by GetObject with the
        /// List of HttpNoticeItem type as the target, then cast.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.HttpNoticeItem> __Gen_Delegate_Imp669(object p0, object p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // The cast throws InvalidCastException if GetObject yields an object of another
                // type. A null from GetObject passes the cast and is returned as null.
                System.Collections.Generic.List<SoltaDor.HttpNoticeItem> __gen_ret = (System.Collections.Generic.List<SoltaDor.HttpNoticeItem>)_translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.HttpNoticeItem>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object, int and object in. Returns the Lua function's first result as a float.
        /// </summary>
        public float __Gen_Delegate_Imp670(object p0, int p1, object p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                _translator.PushAny(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                // lua_tonumber yields a double, which is narrowed to float, so digits beyond float
                // precision are lost. Under Lua's C API rules, a result that is neither a number
                // nor a numeric string reads as 0.
                float __gen_ret = (float)LuaAPI.lua_tonumber(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// One object in, and one List of StoryOptionData out through GetObject and a cast.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.StoryOptionData> __Gen_Delegate_Imp671(object p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                System.Collections.Generic.List<SoltaDor.StoryOptionData> __gen_ret = (System.Collections.Generic.List<SoltaDor.StoryOptionData>)_translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.StoryOptionData>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Returns two values from one Lua call. PCall asks for 2 results: the first, at errFunc +
        /// 1, becomes the float return value, and the second, at errFunc + 2, becomes out p2.
        /// </summary>
        public float __Gen_Delegate_Imp672(object p0, int p1, out string p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                
                // With a fixed count of 2, Lua pads missing results with nil. A Lua function that
                // returns only a number therefore still leaves a nil at errFunc + 2 for p2 to
                // read.
                PCall(_L, 2, 2, errFunc);
                // p2 must be assigned before the method can return normally. Both results are read
                // here, before settop removes them from the stack.
                p2 = LuaAPI.lua_tostring(_L, errFunc + 2);
                float __gen_ret = (float)LuaAPI.lua_tonumber(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object and two ints in. The single result is read through GetObject as a
        /// UnityEngine.UI.Image.
        /// </summary>
        public UnityEngine.UI.Image __Gen_Delegate_Imp673(object p0, int p1, int p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                UnityEngine.UI.Image __gen_ret = (UnityEngine.UI.Image)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.UI.Image));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// p1 is a long, so it uses lua_pushint64 instead of the int pusher the other methods use.
        /// The result is read and cast to TeamPlayerLoading.
        /// </summary>
        public SoltaDor.TeamPlayerLoading __Gen_Delegate_Imp674(object p0, long p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.lua_pushint64(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                SoltaDor.TeamPlayerLoading __gen_ret = (SoltaDor.TeamPlayerLoading)_translator.GetObject(_L, errFunc + 1, typeof(SoltaDor.TeamPlayerLoading));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// One object in, one DWeaponHole out, read from the single result through GetObject with
        /// that type as the target.
        /// </summary>
        public msg.DWeaponHole __Gen_Delegate_Imp675(object p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                msg.DWeaponHole __gen_ret = (msg.DWeaponHole)_translator.GetObject(_L, errFunc + 1, typeof(msg.DWeaponHole));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Float first, then object. The float is pushed directly and the object through the
        /// translator. No result.
        /// </summary>
        public void __Gen_Delegate_Imp676(float p0, object p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                LuaAPI.lua_pushnumber(_L, p0);
                _translator.PushAny(_L, p1);
                
                PCall(_L, 2, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// The only argument is a float, so no translator is fetched and the float is pushed
        /// straight as a Lua number.
        /// </summary>
        public void __Gen_Delegate_Imp677(float p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                LuaAPI.lua_pushnumber(_L, p0);
                
                PCall(_L, 1, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Two Vector3 values in through the dedicated pusher. The float result is narrowed from
        /// the double that lua_tonumber returns.
        /// </summary>
        public float __Gen_Delegate_Imp678(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushUnityEngineVector3(_L, p0);
                _translator.PushUnityEngineVector3(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                float __gen_ret = (float)LuaAPI.lua_tonumber(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Two ints in and a string out. Neither side needs the translator, so it is not fetched.
        /// </summary>
        public string __Gen_Delegate_Imp679(int p0, int p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                LuaAPI.xlua_pushinteger(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                // lua_tostring reads the single result; under Lua's C API rules a number result is
                // converted to its text form.
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Takes no arguments, so PCall runs with 0 arguments and 1 result. The result is read
        /// through the translator's Get overload into an out variable instead of through GetObject
        /// and a cast.
        /// </summary>
        public SoltaDor.MnDouble __Gen_Delegate_Imp680()
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                // The translator is fetched even though nothing is pushed, because the Get call on
                // the result needs it.
                ObjectTranslator _translator = luaEnv.translator;
                
                PCall(_L, 0, 1, errFunc);
                SoltaDor.MnDouble __gen_ret;_translator.Get(_L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object, int, object and int in, in that order. The single result is read as a List of
        /// string through GetObject and a cast.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp681(object p0, int p1, object p2, int p3)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                _translator.PushAny(_L, p2);
                LuaAPI.xlua_pushinteger(_L, p3);
                
                PCall(_L, 4, 1, errFunc);
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)_translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Three ints pushed directly. The translator is still fetched, because the List of
        /// ImageListItemData result is read through GetObject.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.ImageListItemData> __Gen_Delegate_Imp682(int p0, int p1, int p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                LuaAPI.xlua_pushinteger(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                LuaAPI.xlua_pushinteger(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                System.Collections.Generic.List<SoltaDor.ImageListItemData> __gen_ret = (System.Collections.Generic.List<SoltaDor.ImageListItemData>)_translator.GetObject(_L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.ImageListItemData>));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// An int in and a long out read by lua_toint64. No translator is fetched, because neither
        /// the argument nor the result needs it.
        /// </summary>
        public long __Gen_Delegate_Imp683(int p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                LuaAPI.xlua_pushinteger(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                long __gen_ret = LuaAPI.lua_toint64(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// The EMoney value is pushed through the translator's typed Push. The long result is read
        /// with lua_toint64 before settop removes it.
        /// </summary>
        public long __Gen_Delegate_Imp684(msg.EMoney p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.Push(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                long __gen_ret = LuaAPI.lua_toint64(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Six arguments and no result: two objects, a float, two Color values through the
        /// dedicated Color pusher, and a final object.
        /// </summary>
        public void __Gen_Delegate_Imp685(object p0, object p1, float p2, UnityEngine.Color p3, UnityEngine.Color p4, object p5)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                _translator.PushUnityEngineColor(_L, p3);
                _translator.PushUnityEngineColor(_L, p4);
                _translator.PushAny(_L, p5);
                
                PCall(_L, 6, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// A single Color argument pushed through the dedicated Color pusher. No result is
        /// requested.
        /// </summary>
        public void __Gen_Delegate_Imp686(UnityEngine.Color p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushUnityEngineColor(_L, p0);
                
                PCall(_L, 1, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Two objects in. The result is read through GetObject and cast to AnimationClip.
        /// </summary>
        public UnityEngine.AnimationClip __Gen_Delegate_Imp687(object p0, object p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                UnityEngine.AnimationClip __gen_ret = (UnityEngine.AnimationClip)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.AnimationClip));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object and BundleType in. The string result is read with lua_tostring, as in the
        /// int-taking string method above.
        /// </summary>
        public string __Gen_Delegate_Imp688(object p0, SoltaDor.BundleType p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                string __gen_ret = LuaAPI.lua_tostring(_L, errFunc + 1);
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// A BundleType goes in through the translator's Push, and a BundleTypeConfItem comes out
        /// through GetObject and a cast.
        /// </summary>
        public SoltaDor.BundleTypeConfItem __Gen_Delegate_Imp689(SoltaDor.BundleType p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.Push(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                SoltaDor.BundleTypeConfItem __gen_ret = (SoltaDor.BundleTypeConfItem)_translator.GetObject(_L, errFunc + 1, typeof(SoltaDor.BundleTypeConfItem));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object, Vector3 and Quaternion in, each value type through its own pusher. The result is
        /// read as a ParticleSystem.
        /// </summary>
        public UnityEngine.ParticleSystem __Gen_Delegate_Imp690(object p0, UnityEngine.Vector3 p1, UnityEngine.Quaternion p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushUnityEngineVector3(_L, p1);
                _translator.PushUnityEngineQuaternion(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                UnityEngine.ParticleSystem __gen_ret = (UnityEngine.ParticleSystem)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.ParticleSystem));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Two objects and an ObjectCategory in, as Lua arguments 1 to 3. The single result is read
        /// as a GameObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp691(object p0, object p1, SoltaDor.GameObjectLoader.ObjectCategory p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                _translator.Push(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Three objects and an ObjectCategory: 4 arguments and no result, so only settop follows
        /// PCall.
        /// </summary>
        public void __Gen_Delegate_Imp692(object p0, object p1, object p2, SoltaDor.GameObjectLoader.ObjectCategory p3)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                _translator.PushAny(_L, p2);
                _translator.Push(_L, p3);
                
                PCall(_L, 4, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object and ObjectCategory in, no result. It pushes the same way as the
        /// GameObject-returning method below that takes the same two parameters.
        /// </summary>
        public void __Gen_Delegate_Imp693(object p0, SoltaDor.GameObjectLoader.ObjectCategory p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.Push(_L, p1);
                
                PCall(_L, 2, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Object, float and bool in, as Lua arguments 1 to 3. Nothing is returned.
        /// </summary>
        public void __Gen_Delegate_Imp694(object p0, float p1, bool p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                
                PCall(_L, 3, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Same arguments as the void object-and-ObjectCategory method, but PCall is asked for 1
        /// result, which is read as a GameObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp695(object p0, SoltaDor.GameObjectLoader.ObjectCategory p1)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.Push(_L, p1);
                
                PCall(_L, 2, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Same three arguments as the GameObject-returning method above, but PCall asks for 0
        /// results and nothing is read.
        /// </summary>
        public void __Gen_Delegate_Imp696(object p0, object p1, SoltaDor.GameObjectLoader.ObjectCategory p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                _translator.Push(_L, p2);
                
                PCall(_L, 3, 0, errFunc);
            
                LuaAPI.lua_settop(_L, errFunc - 1);
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Two objects and a bool in. The result is read through GetObject and cast to Sprite.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp697(object p0, object p1, bool p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.Sprite));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// One object in and a Sprite out. A failed cast throws inside the try, so the lock is
        /// still released.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp698(object p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.Sprite));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// Three objects in, all through PushAny. The single result is read as a Texture2D.
        /// </summary>
        public UnityEngine.Texture2D __Gen_Delegate_Imp699(object p0, object p1, object p2)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                _translator.PushAny(_L, p1);
                _translator.PushAny(_L, p2);
                
                PCall(_L, 3, 1, errFunc);
                UnityEngine.Texture2D __gen_ret = (UnityEngine.Texture2D)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.Texture2D));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
        /// <summary>
        /// One object in and a Texture2D out, read from errFunc + 1 before the stack is trimmed to
        /// errFunc - 1.
        /// </summary>
        public UnityEngine.Texture2D __Gen_Delegate_Imp700(object p0)
        {
            
            {
				                System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
				try {
				
				var _L = luaEnv.rawL;
				
                int errFunc = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, errFunc);
                UnityEngine.Texture2D __gen_ret = (UnityEngine.Texture2D)_translator.GetObject(_L, errFunc + 1, typeof(UnityEngine.Texture2D));
                LuaAPI.lua_settop(_L, errFunc - 1);
                return __gen_ret;
				
				} finally {
				    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
				}
            }
        }
        
        
    }
}
