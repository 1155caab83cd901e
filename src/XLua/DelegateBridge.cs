/*
 * Generated bridge methods let C# code call a Lua function held by this DelegateBridge as a
 * strongly typed delegate. Each method takes the environment lock and prepares the stack from the
 * error handler and function references. It then pushes its C# arguments in declaration order,
 * runs PCall with fixed argument and result counts, and converts the single result, if any, to the
 * declared C# type. Finally it trims the stack back to its earlier height. All methods share
 * luaEnv's raw state, lock object and translator, so that prepare, push, call, read and trim order
 * must stay inside one locked block.
 */
namespace XLua
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;

    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        public System.Collections.Generic.Dictionary<long, SoltaDor.NPCTownEntity> __Gen_Delegate_Imp121(object p0)
        {
            // The lock is taken before touching rawL because every bridge method works on the same
            // Lua stack. Interleaved pushes and pops from two threads would shift the slots that
            // the errFunc-based reads below depend on.
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            // pcall_prepare gets the error handler reference and this bridge's function reference,
            // and returns the stack index the rest of the method is measured from. It must run
            // before any argument is pushed so the arguments land above the prepared function.
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            // PushAny picks the Lua representation from the runtime type of p0, so any object,
            // including null, can be passed. This single push is why PCall below is told one
            // argument.
            translator.PushAny(L2, p0);
            
            // The first count must equal the number of values pushed since pcall_prepare. The
            // second asks for one result, which the read below expects in a fixed slot.
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The call replaces the function and its arguments with its results, so the first
            // result sits at errFunc + 1, directly above the handler. GetObject converts it for
            // the requested dictionary type, and the cast narrows the returned object.
            System.Collections.Generic.Dictionary<long, SoltaDor.NPCTownEntity> __gen_ret = (System.Collections.Generic.Dictionary<long, SoltaDor.NPCTownEntity>)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.Generic.Dictionary<long, SoltaDor.NPCTownEntity>));
            // Setting the top to errFunc - 1 drops the handler, the result and anything above
            // them, restoring the stack height from before pcall_prepare. It comes after the read
            // because the result slot is gone once the stack is trimmed.
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public ConfPublicScene __Gen_Delegate_Imp122(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // Same one-argument shape as the previous method; only the type handed to GetObject
            // and the cast differ.
            ConfPublicScene __gen_ret = (ConfPublicScene)translator.GetObject(L2, errFunc + 1, typeof(ConfPublicScene));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public SoltaDor.NPCTownEntity __Gen_Delegate_Imp123(object p0, long p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // The long is pushed as a 64-bit integer rather than through PushAny, so p1 arrives in
            // Lua with its exact value.
            LuaAPI.lua_pushint64(L2, p1);
            
            // Two values were pushed, p0 then p1, so Lua receives them as its first and second
            // parameters.
            PCall(L2, 2, 1, errFunc);
            
            
            
            SoltaDor.NPCTownEntity __gen_ret = (SoltaDor.NPCTownEntity)translator.GetObject(L2, errFunc + 1, typeof(SoltaDor.NPCTownEntity));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public string __Gen_Delegate_Imp124()
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			// Nothing is pushed, so the argument count is 0 and no translator is needed before or
			// after the call.
			PCall(L2, 0, 1, errFunc);
            // The result is read straight off the stack as a string, bypassing the translator.
            string __gen_ret = LuaAPI.lua_tostring(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public UnityEngine.Color __Gen_Delegate_Imp125()
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			// The translator is fetched even though nothing is pushed, because reading the Color
			// result needs it.
			ObjectTranslator translator = luaEnv.translator;
            PCall(L2, 0, 1, errFunc);
            // The out overload of Get fills the struct directly instead of going through GetObject
            // and an unboxing cast.
            UnityEngine.Color __gen_ret;translator.Get(L2, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public UnityEngine.Color __Gen_Delegate_Imp126(object p0, int p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // The int goes in as a Lua integer through the dedicated push rather than PushAny.
            LuaAPI.xlua_pushinteger(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // Same struct read as the parameterless Color bridge; only the two pushed arguments
            // differ.
            UnityEngine.Color __gen_ret;translator.Get(L2, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public UnityEngine.Color __Gen_Delegate_Imp127(int p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The single int argument needs no translator; the translator fetched above is used
            // only here for the Color result.
            UnityEngine.Color __gen_ret;translator.Get(L2, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.Generic.Dictionary<int, int> __Gen_Delegate_Imp128(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The Lua result is converted for Dictionary<int, int> by GetObject, then cast to that
            // type.
            System.Collections.Generic.Dictionary<int, int> __gen_ret = (System.Collections.Generic.Dictionary<int, int>)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, int>));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public int[] __Gen_Delegate_Imp129(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The result is requested as int[], so GetObject is asked for an array type and the
            // cast matches it.
            int[] __gen_ret = (int[])translator.GetObject(L2, errFunc + 1, typeof(int[]));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public int __Gen_Delegate_Imp130(object p0, int p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            LuaAPI.xlua_pushinteger(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // xlua_tointeger reads the result slot as an int, with no translator conversion.
            int __gen_ret = LuaAPI.xlua_tointeger(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public float __Gen_Delegate_Imp131(object p0, float p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // lua_pushnumber widens the float to double, so Lua sees the float's exact binary
            // value. For example, 0.1f arrives as 0.100000001490116119384765625.
            LuaAPI.lua_pushnumber(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // lua_tonumber yields a double and the cast narrows it to float. For example, a Lua
            // result of 0.1 comes back as 0.1f, the nearest float.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public double __Gen_Delegate_Imp132(object p0, double p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            LuaAPI.lua_pushnumber(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // Unlike the float variant, the double result is returned without narrowing.
            double __gen_ret = LuaAPI.lua_tonumber(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public string __Gen_Delegate_Imp133(object p0, object p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // Both objects go through PushAny in order, so p0 is Lua's first parameter and p1 its
            // second.
            translator.PushAny(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            string __gen_ret = LuaAPI.lua_tostring(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public string __Gen_Delegate_Imp134(int p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            // Only integer and string conversions happen here, so this method never fetches the
            // translator.
            LuaAPI.xlua_pushinteger(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            string __gen_ret = LuaAPI.lua_tostring(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public float __Gen_Delegate_Imp135(SoltaDor.MonsterType p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            // The typed Push overload is chosen for SoltaDor.MonsterType instead of the
            // object-based PushAny.
            translator.Push(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // As in the float bridge above, the double read from Lua is narrowed to float.
            float __gen_ret = (float)LuaAPI.lua_tonumber(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.IEnumerator __Gen_Delegate_Imp136()
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            PCall(L2, 0, 1, errFunc);
            // The result of a parameterless call is converted to System.Collections.IEnumerator
            // through GetObject.
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.Generic.List<msg.DModInfo> __Gen_Delegate_Imp137(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // GetObject is asked for List<msg.DModInfo>, and the cast matches that request.
            System.Collections.Generic.List<msg.DModInfo> __gen_ret = (System.Collections.Generic.List<msg.DModInfo>)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.Generic.List<msg.DModInfo>));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public void __Gen_Delegate_Imp138(object p0, int p1, int p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            LuaAPI.xlua_pushinteger(L2, p1);
            LuaAPI.xlua_pushinteger(L2, p2);
            
            // A result count of 0 tells PCall nothing is wanted back, so this void method reads
            // nothing from the stack.
            PCall(L2, 3, 0, errFunc);
            
            
            // The trim is still required without a return value; otherwise each call would leave
            // the handler slot behind on the shared stack.
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public System.Collections.Generic.Dictionary<SoltaDor.PanelLayer, UnityEngine.Canvas> __Gen_Delegate_Imp139(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The dictionary type keyed by SoltaDor.PanelLayer is passed to GetObject, so the
            // conversion targets that exact generic type.
            System.Collections.Generic.Dictionary<SoltaDor.PanelLayer, UnityEngine.Canvas> __gen_ret = (System.Collections.Generic.Dictionary<SoltaDor.PanelLayer, UnityEngine.Canvas>)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.Generic.Dictionary<SoltaDor.PanelLayer, UnityEngine.Canvas>));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public void __Gen_Delegate_Imp140(object p0, bool p1, bool p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // Both bools are pushed as Lua booleans after the object, in parameter order.
            LuaAPI.lua_pushboolean(L2, p1);
            LuaAPI.lua_pushboolean(L2, p2);
            
            PCall(L2, 3, 0, errFunc);
            
            
            // Three arguments and no results; the stack is reset just as in the other void
            // bridges.
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public SoltaDor.BasePanel __Gen_Delegate_Imp141(object p0, object p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // Two object arguments in, one SoltaDor.BasePanel out via GetObject and a cast.
            SoltaDor.BasePanel __gen_ret = (SoltaDor.BasePanel)translator.GetObject(L2, errFunc + 1, typeof(SoltaDor.BasePanel));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.IEnumerator __Gen_Delegate_Imp142(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The IEnumerator result is read at errFunc + 1 like every other single-result bridge.
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public void __Gen_Delegate_Imp143(object p0, SoltaDor.UiPanel p1, object p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // p1 uses the typed Push for SoltaDor.UiPanel, while p0 and p2 use PushAny. The order
            // of these three lines fixes the Lua parameter order.
            translator.Push(L2, p1);
            translator.PushAny(L2, p2);
            
            PCall(L2, 3, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp144(int p0, object[] p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L2, p0);
            // Each element of p1 becomes its own Lua argument after p0, spreading the array. A
            // null array pushes nothing beyond p0.
            if (p1 != null) for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++) { translator.PushAny(L2, p1[__gen_i]); }
            
            // The count mirrors the pushes: 1 for p0 plus the array length. For example, a p1 of
            // length 3 gives 4, and a null p1 gives 1.
            PCall(L2, 1 + (p1 != null ? p1.Length : 0), 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp145(object p0, object p1, object p2, object p3)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            translator.PushAny(L2, p3);
            
            // Four PushAny calls above, so the argument count is 4 with no result.
            PCall(L2, 4, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp146(int p0, object p1, object p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            // The int is pushed first as a Lua integer, so Lua sees it as the first parameter
            // ahead of the two objects.
            LuaAPI.xlua_pushinteger(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            
            PCall(L2, 3, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp147(int p0, object p1, object p2, object[] p3)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            // The elements of p3 follow p0, p1 and p2 one by one; a null p3 adds no values.
            if (p3 != null) for (int __gen_i = 0; __gen_i < p3.Length; __gen_i++) { translator.PushAny(L2, p3[__gen_i]); }
            
            // Three fixed arguments plus the spread array. For example, p3 with 2 elements gives
            // 5, and a null or empty p3 gives 3.
            PCall(L2, 3 + (p3 != null ? p3.Length : 0), 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp148(object p0, object p1, object p2, object p3, object p4, object p5)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            translator.PushAny(L2, p3);
            translator.PushAny(L2, p4);
            translator.PushAny(L2, p5);
            
            // Six objects were pushed in declaration order, so six arguments are declared and no
            // result is kept.
            PCall(L2, 6, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp149(bool p0, object p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            // The bool leads the argument list, pushed as a Lua boolean ahead of the object.
            LuaAPI.lua_pushboolean(L2, p0);
            translator.PushAny(L2, p1);
            
            PCall(L2, 2, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp150(object p0, object p1, object p2, object p3, UnityEngine.UI.InputField.ContentType p4)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            translator.PushAny(L2, p3);
            // The last argument uses the typed Push for UnityEngine.UI.InputField.ContentType
            // rather than PushAny.
            translator.Push(L2, p4);
            
            // Five values pushed: four objects and the typed ContentType value.
            PCall(L2, 5, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public void __Gen_Delegate_Imp151(object p0, object p1, object p2, object p3, object p4, object p5, object p6, object p7)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            translator.PushAny(L2, p3);
            translator.PushAny(L2, p4);
            translator.PushAny(L2, p5);
            translator.PushAny(L2, p6);
            translator.PushAny(L2, p7);
            
            // Eight objects, eight arguments; the count must change together with the push lines
            // if a parameter is added or removed.
            PCall(L2, 8, 0, errFunc);
            
            
            LuaAPI.lua_settop(L2, errFunc - 1);
            } }
        
        public string __Gen_Delegate_Imp152(int p0, object[] p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L2, p0);
            // Same spreading as the void variant above: each element of p1 follows the integer p0,
            // and a null array adds nothing.
            if (p1 != null) for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++) { translator.PushAny(L2, p1[__gen_i]); }
            
            // The argument count works as before: 1 plus the array length, or 1 when p1 is null.
            // Here one result is requested.
            PCall(L2, 1 + (p1 != null ? p1.Length : 0), 1, errFunc);
            // The single result is read as a string from the slot just above the handler.
            string __gen_ret = LuaAPI.lua_tostring(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public string[] __Gen_Delegate_Imp153(int p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            // The result is converted to string[] through GetObject, so this method needs the
            // translator despite pushing only an int.
            string[] __gen_ret = (string[])translator.GetObject(L2, errFunc + 1, typeof(string[]));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public string __Gen_Delegate_Imp154(object p0, object p1, object p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            
            PCall(L2, 3, 1, errFunc);
            
            
            
            // Three object arguments and a string result read directly with lua_tostring.
            string __gen_ret = LuaAPI.lua_tostring(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp155(object p0, object p1, object p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            
            PCall(L2, 3, 1, errFunc);
            
            
            
            // GetObject is asked for List<string>, and the cast matches that request.
            System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.Generic.List<string>));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp156(object p0, object p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // Identical to the previous bridge except that only two objects are pushed and
            // counted.
            System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.Generic.List<string>));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public int __Gen_Delegate_Imp157(object p0)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            
            PCall(L2, 1, 1, errFunc);
            
            
            
            // The int result is read directly from the stack, with no translator conversion on the
            // way out.
            int __gen_ret = LuaAPI.xlua_tointeger(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public SoltaDor.UpdateManager __Gen_Delegate_Imp158()
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			ObjectTranslator translator = luaEnv.translator;
            PCall(L2, 0, 1, errFunc);
            // A parameterless call whose single result is converted to SoltaDor.UpdateManager by
            // GetObject.
            SoltaDor.UpdateManager __gen_ret = (SoltaDor.UpdateManager)translator.GetObject(L2, errFunc + 1, typeof(SoltaDor.UpdateManager));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.IEnumerator __Gen_Delegate_Imp159(object p0, object p1, object p2)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            
            PCall(L2, 3, 1, errFunc);
            
            
            
            // Three object arguments produce one IEnumerator result through the same
            // read-then-trim sequence.
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public string __Gen_Delegate_Imp160(object p0, long p1)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            // As with the other long parameter, p1 is pushed as a 64-bit integer so its exact
            // value reaches Lua.
            LuaAPI.lua_pushint64(L2, p1);
            
            PCall(L2, 2, 1, errFunc);
            
            
            
            // The string result is taken before the trim on the next line discards its slot.
            string __gen_ret = LuaAPI.lua_tostring(L2, errFunc + 1);
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
        public System.Collections.IEnumerator __Gen_Delegate_Imp161(object p0, object p1, object p2, object p3, bool p4)
        {
            var L = luaEnv.luaEnvLock; lock(L){
            RealStatePtr L2 = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L2, errorFuncRef, luaReference);
			
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L2, p0);
            translator.PushAny(L2, p1);
            translator.PushAny(L2, p2);
            translator.PushAny(L2, p3);
            // The bool comes last, after the four PushAny calls, so Lua sees it as the fifth
            // parameter.
            LuaAPI.lua_pushboolean(L2, p4);
            
            // Five arguments were pushed, matching the count, and one result is requested for the
            // IEnumerator read below.
            PCall(L2, 5, 1, errFunc);
            
            
            
            System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L2, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaAPI.lua_settop(L2, errFunc - 1);
            return __gen_ret;
            } }
        
    }
}
