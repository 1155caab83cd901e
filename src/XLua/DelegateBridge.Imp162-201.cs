/*
 * Lets C# callers run one Lua function through a typed .NET method signature, with one method per
 * signature. Every method follows the same sequence while holding the environment lock. First it
 * places the error handler and the target function on the shared Lua stack. Then it pushes the
 * arguments in parameter order, calls the function, converts the results at fixed offsets from the
 * handler slot, and finally cuts the stack back to where it started. The only parts that change
 * from method to method are how each argument type is pushed and how the return value is read.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Runs the referenced Lua function with p0 and returns its single result as a list. The
        /// other methods in this partial class repeat these steps with different argument and
        /// result conversions, so the stack layout explained below applies to all of them.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.ChallMapData> __Gen_Delegate_Imp162(object p0)
        {
            // The Lua state and its stack are shared by every bridge in this environment. Holding
            // the lock from prepare to settop keeps another thread from pushing values into the
            // middle of this call's stack frame.
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                // Pushes the error handler and then the function that luaReference points to, and
                // returns the stack index of the handler. For example, if the stack top is 3
                // beforehand, the handler goes to 4, the function to 5, and 4 is returned. Every
                // later offset in the method is measured from this index.
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                // PushAny chooses the Lua form from p0's runtime type, because the parameter is
                // declared only as object. The number of values pushed must equal the argument
                // count passed to PCall, or the call will take the wrong slots as the function.
                translator_.PushAny(L, p0);
                
                // Asks Lua for exactly 1 result. Lua drops any extra results and fills missing
                // ones with nil, so the slot read below always exists. Raising errors reported
                // through the handler is left to PCall.
                PCall(L, 1, 1, err_func);
				
// The call consumes the function and its arguments and leaves the first result where the function
// was, which is err_func + 1. Using the earlier example, that is slot 5. GetObject converts the
// value to the list type, and the cast then gives it that static type.
System.Collections.Generic.List<SoltaDor.ChallMapData> __gen_ret = (System.Collections.Generic.List<SoltaDor.ChallMapData>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<SoltaDor.ChallMapData>));
// Setting the top to err_func - 1 removes both the result and the error handler, so the stack is
// back at its pre-call height (3 in the example). This must happen after the result has been
// copied into a C# value.
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same single-argument, single-result pattern as the method above, but the Lua result is
        /// converted to a list of msg.DProduce.
        /// </summary>
        public System.Collections.Generic.List<msg.DProduce> __Gen_Delegate_Imp163(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// Reads from the same err_func + 1 slot, because one argument and one requested result give the
// same stack layout as the first method.
System.Collections.Generic.List<msg.DProduce> __gen_ret = (System.Collections.Generic.List<msg.DProduce>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<msg.DProduce>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an enum value. Unlike the methods that return reference types, it reads the
        /// result into an out variable instead of casting an object.
        /// </summary>
        public SoltaDor.BoxOpenType __Gen_Delegate_Imp164(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The typed Get overload fills the enum directly from the Lua value at err_func + 1, so no
// object-to-enum cast is needed.
SoltaDor.BoxOpenType __gen_ret;translator_.Get(L, err_func + 1, out __gen_ret);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends p0 and an enum to Lua and expects no return value.
        /// </summary>
        public void __Gen_Delegate_Imp165(object p0, SoltaDor.BoxOpenType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // The typed Push overload is picked at compile time from p1's declared enum type,
                // whereas p0 goes through the runtime-type dispatch of PushAny.
                translator_.Push(L, p1);
                
                // Two arguments and zero results. Nothing is left above the handler to read, so
                // the stack can be trimmed right away.
                PCall(L, 2, 0, err_func);
                
                // Even with no results, the handler slot at err_func is still on the stack, and it
                // is removed here.
                LuaAPI.lua_settop(L, err_func - 1);
            }
        }
        
        /// <summary>
        /// Returns a msg.DChallengeRep converted from the Lua function's one result.
        /// </summary>
        public msg.DChallengeRep __Gen_Delegate_Imp166(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// GetObject is given the target type so it can convert the Lua value into that type before the
// cast.
msg.DChallengeRep __gen_ret = (msg.DChallengeRep)translator_.GetObject(L, err_func + 1, typeof(msg.DChallengeRep));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same layout as the earlier list-returning methods, but the element type is ChallBoxData.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.ChallBoxData> __Gen_Delegate_Imp167(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The only result sits at err_func + 1 and is converted and cast before the stack is reset.
System.Collections.Generic.List<SoltaDor.ChallBoxData> __gen_ret = (System.Collections.Generic.List<SoltaDor.ChallBoxData>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<SoltaDor.ChallBoxData>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns one object of type ChallOverData built from the Lua result.
        /// </summary>
        public SoltaDor.ChallOverData __Gen_Delegate_Imp168(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// A wrong runtime type from GetObject would make this cast throw before lua_settop runs.
SoltaDor.ChallOverData __gen_ret = (SoltaDor.ChallOverData)translator_.GetObject(L, err_func + 1, typeof(SoltaDor.ChallOverData));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a TimeSpan, which is a struct, so it uses the out-parameter Get path like the
        /// enum methods.
        /// </summary>
        public System.TimeSpan __Gen_Delegate_Imp169(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// TimeSpan is a value type, so it is filled through the typed Get overload instead of being cast
// from GetObject.
System.TimeSpan __gen_ret;translator_.Get(L, err_func + 1, out __gen_ret);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes four mixed arguments. Lua receives them as its parameters 1 to 4, in the order the
        /// pushes happen.
        /// </summary>
        public SoltaDor.ChallMapData __Gen_Delegate_Imp170(object p0, int p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // An int is pushed as a Lua integer directly, without going through the
                // translator.
                LuaAPI.xlua_pushinteger(L, p1);
                
                translator_.PushAny(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                // The count 4 matches the four pushes above: two by PushAny and two by
                // xlua_pushinteger. If a push were added or removed without updating this count,
                // the call would take the wrong stack slots as the function and its arguments.
                PCall(L, 4, 1, err_func);
				
// The one result is still at err_func + 1, because that position does not depend on how many
// arguments were passed.
SoltaDor.ChallMapData __gen_ret = (SoltaDor.ChallMapData)translator_.GetObject(L, err_func + 1, typeof(SoltaDor.ChallMapData));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and two ints to Lua and returns a list of string arrays.
        /// </summary>
        public System.Collections.Generic.List<string[]> __Gen_Delegate_Imp171(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments, each pushed once, and one requested result.
                PCall(L, 3, 1, err_func);
				
// GetObject converts the Lua value into the nested List<string[]> type.
System.Collections.Generic.List<string[]> __gen_ret = (System.Collections.Generic.List<string[]>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<string[]>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a msg.DCombatVerify converted from the single Lua result.
        /// </summary>
        public msg.DCombatVerify __Gen_Delegate_Imp172(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The result is read before the stack is trimmed, because the slot is gone after lua_settop.
msg.DCombatVerify __gen_ret = (msg.DCombatVerify)translator_.GetObject(L, err_func + 1, typeof(msg.DCombatVerify));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an enum value, so it uses the typed Get path like the other enum-returning
        /// methods in this class.
        /// </summary>
        public SoltaDor.ChatMsgState __Gen_Delegate_Imp173(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The result is read into the enum with Get. This avoids the cast used for reference types.
SoltaDor.ChatMsgState __gen_ret;translator_.Get(L, err_func + 1, out __gen_ret);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and an enum to Lua with no result expected, matching the earlier void
        /// two-argument method.
        /// </summary>
        public void __Gen_Delegate_Imp174(object p0, SoltaDor.ChatMsgState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // The enum is pushed with the typed Push overload for its declared type.
                translator_.Push(L, p1);
                
                // Two arguments and zero results are requested.
                PCall(L, 2, 0, err_func);
                
                LuaAPI.lua_settop(L, err_func - 1);
            }
        }
        
        /// <summary>
        /// Returns a list of msg.DChat converted from the Lua result.
        /// </summary>
        public System.Collections.Generic.List<msg.DChat> __Gen_Delegate_Imp175(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// One argument and one result, so the result is at err_func + 1.
System.Collections.Generic.List<msg.DChat> __gen_ret = (System.Collections.Generic.List<msg.DChat>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<msg.DChat>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a single msg.DChat.
        /// </summary>
        public msg.DChat __Gen_Delegate_Imp176(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// Converted and cast from the value at err_func + 1.
msg.DChat __gen_ret = (msg.DChat)translator_.GetObject(L, err_func + 1, typeof(msg.DChat));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a list of ConfChatEmoji built from the Lua function's result.
        /// </summary>
        public System.Collections.Generic.List<ConfChatEmoji> __Gen_Delegate_Imp177(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// GetObject converts the Lua value to the list type, and the cast gives it the declared type.
System.Collections.Generic.List<ConfChatEmoji> __gen_ret = (System.Collections.Generic.List<ConfChatEmoji>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<ConfChatEmoji>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a list of ChatShortData from the one Lua result.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.ChatShortData> __Gen_Delegate_Imp178(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The stack is cut back to err_func - 1 right after this conversion.
System.Collections.Generic.List<SoltaDor.ChatShortData> __gen_ret = (System.Collections.Generic.List<SoltaDor.ChatShortData>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<SoltaDor.ChatShortData>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends three objects and a bool to Lua and expects nothing back.
        /// </summary>
        public void __Gen_Delegate_Imp179(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                translator_.PushAny(L, p2);
                
                // A C# bool is pushed as a Lua boolean, not as a number.
                LuaAPI.lua_pushboolean(L, p3);
                
                // Four arguments and zero results are requested.
                PCall(L, 4, 0, err_func);
                
                LuaAPI.lua_settop(L, err_func - 1);
            }
        }
        
        /// <summary>
        /// Gets two results from Lua. The first becomes the return value and the second fills the
        /// out parameter.
        /// </summary>
        public string __Gen_Delegate_Imp180(object p0, object p1, out int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                // Requesting 2 results fixes their positions: the first is at err_func + 1 and the
                // second at err_func + 2. For example, with err_func at 4, the string is at 5 and
                // the integer is at 6.
                PCall(L, 2, 2, err_func);
// Both results are still on the stack here, so the second one can be read before the first. Their
// order in the stack, not the order of these reads, decides which is which.
p2 = LuaAPI.xlua_tointeger(L, err_func + 2);
string __gen_ret = LuaAPI.lua_tostring(L, err_func + 1);
// Trimming to err_func - 1 removes both results and the handler in one step.
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and a long and returns a DateTime.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp181(object p0, long p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // lua_pushint64 keeps all 64 bits of p1. Pushing it as a regular Lua number could
                // lose precision on large values.
                LuaAPI.lua_pushint64(L, p1);
                
                PCall(L, 2, 1, err_func);
				
// DateTime is a struct, so it is filled through the typed Get overload.
System.DateTime __gen_ret;translator_.Get(L, err_func + 1, out __gen_ret);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and two longs and returns a TimeSpan.
        /// </summary>
        public System.TimeSpan __Gen_Delegate_Imp182(object p0, long p1, long p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                
                LuaAPI.lua_pushint64(L, p2);
                
                // Three arguments and one result are requested.
                PCall(L, 3, 1, err_func);
				
// The TimeSpan result is read from err_func + 1 with the typed Get overload.
System.TimeSpan __gen_ret;translator_.Get(L, err_func + 1, out __gen_ret);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a float made from a Lua number.
        /// </summary>
        public float __Gen_Delegate_Imp183(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// lua_tonumber returns a double, and this cast narrows it to a float. A result such as 0.1 comes
// back as the nearest float value, not the exact double.
float __gen_ret = (float)LuaAPI.lua_tonumber(L, err_func + 1);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes five arguments. Two go through PushAny, the long through lua_pushint64, the
        /// TeamInfo through the typed Push overload, and the int as a Lua integer.
        /// </summary>
        public void __Gen_Delegate_Imp184(object p0, object p1, long p2, SoltaDor.TeamInfo p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                LuaAPI.lua_pushint64(L, p2);
                
                // p3 is pushed with the Push overload for its declared TeamInfo type, not with
                // PushAny.
                translator_.Push(L, p3);
                
                LuaAPI.xlua_pushinteger(L, p4);
                
                // The count 5 equals the five pushes above, and no result is requested.
                PCall(L, 5, 0, err_func);
                
                LuaAPI.lua_settop(L, err_func - 1);
            }
        }
        
        /// <summary>
        /// Sends three objects and an int to Lua with no result.
        /// </summary>
        public void __Gen_Delegate_Imp185(object p0, object p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                translator_.PushAny(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                // Four arguments and zero results, so the only cleanup needed is the settop below.
                PCall(L, 4, 0, err_func);
                
                LuaAPI.lua_settop(L, err_func - 1);
            }
        }
        
        /// <summary>
        /// Returns a list of DailyData from one object argument.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.DailyData> __Gen_Delegate_Imp186(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// Converted from the single result at err_func + 1.
System.Collections.Generic.List<SoltaDor.DailyData> __gen_ret = (System.Collections.Generic.List<SoltaDor.DailyData>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<SoltaDor.DailyData>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an enum value via the out-parameter Get path.
        /// </summary>
        public SoltaDor.FindroadType __Gen_Delegate_Imp187(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The result is read with the typed Get overload for this enum.
SoltaDor.FindroadType __gen_ret;translator_.Get(L, err_func + 1, out __gen_ret);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and an enum with no return value.
        /// </summary>
        public void __Gen_Delegate_Imp188(object p0, SoltaDor.FindroadType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // The enum goes through typed Push. p0 uses PushAny because it is declared as
                // object.
                translator_.Push(L, p1);
                
                PCall(L, 2, 0, err_func);
                
                LuaAPI.lua_settop(L, err_func - 1);
            }
        }
        
        /// <summary>
        /// Converts a DateTime to a long through Lua. This is the only method in this group that
        /// takes a DateTime as input.
        /// </summary>
        public long __Gen_Delegate_Imp189(System.DateTime p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                // The typed Push overload for DateTime is used because p0 is declared as a struct,
                // not as object.
                translator_.Push(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// lua_toint64 reads the result as a full 64-bit integer, so large values are not rounded through a
// double.
long __gen_ret = LuaAPI.lua_toint64(L, err_func + 1);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects and returns a list of DailyData.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.DailyData> __Gen_Delegate_Imp190(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                // Two arguments and one result are requested.
                PCall(L, 2, 1, err_func);
				
System.Collections.Generic.List<SoltaDor.DailyData> __gen_ret = (System.Collections.Generic.List<SoltaDor.DailyData>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<SoltaDor.DailyData>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a bool from Lua's single result.
        /// </summary>
        public bool __Gen_Delegate_Imp191(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, err_func);
				
// Lua truthiness applies here: only nil and false give false. Any other value, including the
// number 0, gives true.
bool __gen_ret = LuaAPI.lua_toboolean(L, err_func + 1);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns one DailyData converted from the Lua result.
        /// </summary>
        public SoltaDor.DailyData __Gen_Delegate_Imp192(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// GetObject is asked for DailyData, and the cast gives the declared type.
SoltaDor.DailyData __gen_ret = (SoltaDor.DailyData)translator_.GetObject(L, err_func + 1, typeof(SoltaDor.DailyData));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object, a long and another object, and returns a DailyData.
        /// </summary>
        public SoltaDor.DailyData __Gen_Delegate_Imp193(object p0, long p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // The long is pushed as a 64-bit integer between the two PushAny calls, which
                // keeps the argument order the Lua function expects.
                LuaAPI.lua_pushint64(L, p1);
                
                translator_.PushAny(L, p2);
                
                PCall(L, 3, 1, err_func);
				
// Three arguments and one result leave the result at err_func + 1.
SoltaDor.DailyData __gen_ret = (SoltaDor.DailyData)translator_.GetObject(L, err_func + 1, typeof(SoltaDor.DailyData));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an int from Lua after passing two objects.
        /// </summary>
        public int __Gen_Delegate_Imp194(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                PCall(L, 2, 1, err_func);
				
// xlua_tointeger reads the result as a C# int.
int __gen_ret = LuaAPI.xlua_tointeger(L, err_func + 1);
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and an int and returns a list of ConfResourceGet.
        /// </summary>
        public System.Collections.Generic.List<ConfResourceGet> __Gen_Delegate_Imp195(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, err_func);
				
// The single result is converted to the list type before the stack is reset.
System.Collections.Generic.List<ConfResourceGet> __gen_ret = (System.Collections.Generic.List<ConfResourceGet>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<ConfResourceGet>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same return type as the method above, but the second argument is an object instead of an
        /// int, so it is pushed with PushAny.
        /// </summary>
        public System.Collections.Generic.List<ConfResourceGet> __Gen_Delegate_Imp196(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                // Two arguments and one result are requested.
                PCall(L, 2, 1, err_func);
				
System.Collections.Generic.List<ConfResourceGet> __gen_ret = (System.Collections.Generic.List<ConfResourceGet>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<ConfResourceGet>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a single ConfResourceGet from one object argument.
        /// </summary>
        public ConfResourceGet __Gen_Delegate_Imp197(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// Converted from the value at err_func + 1.
ConfResourceGet __gen_ret = (ConfResourceGet)translator_.GetObject(L, err_func + 1, typeof(ConfResourceGet));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a list of msg.DItem.
        /// </summary>
        public System.Collections.Generic.List<msg.DItem> __Gen_Delegate_Imp198(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The result is converted and cast before the stack is cut back.
System.Collections.Generic.List<msg.DItem> __gen_ret = (System.Collections.Generic.List<msg.DItem>)translator_.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<msg.DItem>));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects and returns one msg.DItem.
        /// </summary>
        public msg.DItem __Gen_Delegate_Imp199(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                
                translator_.PushAny(L, p1);
                
                PCall(L, 2, 1, err_func);
				
// With two arguments and one result, the item is still read at err_func + 1.
msg.DItem __gen_ret = (msg.DItem)translator_.GetObject(L, err_func + 1, typeof(msg.DItem));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a msg.DItem after passing an object and an int.
        /// </summary>
        public msg.DItem __Gen_Delegate_Imp200(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator_ = luaEnv.translator;
                
                translator_.PushAny(L, p0);
                // The int is pushed as a Lua integer after p0.
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, err_func);
				
msg.DItem __gen_ret = (msg.DItem)translator_.GetObject(L, err_func + 1, typeof(msg.DItem));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes only an int and returns a ConfEquipRefine.
        /// </summary>
        public ConfEquipRefine __Gen_Delegate_Imp201(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int err_func =  LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                // The translator is not used to push arguments here, because p0 is pushed
                // directly, but it is still needed below to convert the result.
                ObjectTranslator translator_ = luaEnv.translator;
                
                // The only argument is a Lua integer, and it is pushed right after the function
                // that pcall_prepare placed.
                LuaAPI.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, err_func);
				
// The result is converted to ConfEquipRefine and cast, the last step before the stack goes back to
// err_func - 1.
ConfEquipRefine __gen_ret = (ConfEquipRefine)translator_.GetObject(L, err_func + 1, typeof(ConfEquipRefine));
LuaAPI.lua_settop(L, err_func - 1);
return __gen_ret;
            }
        }
        
	}
}
