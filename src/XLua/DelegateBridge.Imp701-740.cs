#pragma warning disable 419

using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {

		/// <summary>
		/// Calls the Lua function with p0 and takes one result. That result is turned into a
		/// Func&lt;float&gt; through GetDelegate, not read as a plain number, so the caller gets
		/// back something callable.
		/// </summary>
		public System.Func<float> __Gen_Delegate_Imp701(object p0)
		{
		    // The lock object is shared through luaEnv, so each bridge on the same environment
		    // waits on this one monitor, and no two threads work on the Lua stack at the same
		    // time.
		    object luaEnvLock = luaEnv.luaEnvLock;
            // Enter sits before the try, so if taking the lock fails, the finally never calls Exit
            // on a monitor this thread does not hold.
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        // rawL is the raw Lua state pointer. Every push, call and read below goes through
		        // it.
		        RealStatePtr L = luaEnv.rawL;
		        // errFunc is the stack index of the error handler. The index arithmetic below
		        // treats the bound function as sitting at errFunc + 1, with the arguments pushed
		        // above it.
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                // p0 is declared as object, so PushAny chooses the Lua form from its runtime type.
                _translator.PushAny(L, p0);
                
                // One argument and one expected result. With a fixed result count, Lua pads a
                // missing return with nil and drops extra ones, so exactly one value ends up at
                // errFunc + 1.
                PCall(L, 1, 1, errFunc);
                
                
                // The result has to be read before the reset on the next line, because once the
                // top drops that slot no longer holds it.
                System.Func<float> __gen_ret = _translator.GetDelegate<System.Func<float>>(L, errFunc + 1);
                // Dropping the top to errFunc - 1 removes the handler and the result together,
                // leaving the stack as it was before pcall_prepare.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                // Releasing in finally means an exception from PCall or from a conversion still
                // frees the monitor for other threads.
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Calls the Lua function with three arguments and asks for no results, so nothing above
		/// the handler needs reading after the call.
		/// </summary>
		public void __Gen_Delegate_Imp702(object p0, bool p1, float p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                // A bool goes straight onto the stack as a Lua boolean, without the translator.
                LuaAPI.lua_pushboolean(L, p1);
                // The float widens to a Lua number (a double), so nothing is lost in this
                // direction.
                LuaAPI.lua_pushnumber(L, p2);
                
                // The argument count must match the three pushes above. If it did not, Lua would
                // take the wrong slots as the function and its arguments.
                PCall(L, 3, 0, errFunc);
                
                
                // Even with no results the handler is still on the stack after the call, and this
                // reset removes it.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Pushes five arguments in declaration order, with the float second among object values,
		/// and ignores anything the Lua function returns.
		/// </summary>
		public void __Gen_Delegate_Imp703(object p0, float p1, object p2, object p3, object p4)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                // The float is pushed second, so the Lua function receives it as its second
                // parameter; the order of pushes is the order of parameters.
                LuaAPI.lua_pushnumber(L, p1);
                _translator.PushAny(L, p2);
                _translator.PushAny(L, p3);
                _translator.PushAny(L, p4);
                
                // Five arguments and zero results. Any values Lua returns are discarded by the
                // call itself.
                PCall(L, 5, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Calls the Lua function with no arguments and converts its single result to MoviePlayer.
		/// </summary>
		public SoltaDor.MoviePlayer __Gen_Delegate_Imp704()
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        // The translator is fetched even though nothing is pushed, because converting the
		        // result needs it.
		        ObjectTranslator _translator = luaEnv.translator;
                
                
                // With zero arguments the function at errFunc + 1 is called alone, and its result
                // takes that same slot.
                PCall(L, 0, 1, errFunc);
                
                
                // GetObject converts the Lua value for the requested type. The explicit cast then
                // needs the converted object to be of that type, or it throws.
                SoltaDor.MoviePlayer __gen_ret = (SoltaDor.MoviePlayer)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.MoviePlayer));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Five arguments with the bool last and no results: the four objects go through PushAny
		/// and the bool through lua_pushboolean.
		/// </summary>
		public void __Gen_Delegate_Imp705(object p0, object p1, object p2, object p3, bool p4)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                _translator.PushAny(L, p3);
                // The bool is the fifth push, matching the count of 5 given to PCall below.
                LuaAPI.lua_pushboolean(L, p4);
                
                PCall(L, 5, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Sends two objects and a bool and gets an IEnumerator back, converted by GetObject with
		/// typeof(IEnumerator).
		/// </summary>
		public System.Collections.IEnumerator __Gen_Delegate_Imp706(object p0, object p1, bool p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                
                // Three arguments and one result; the three pushes above must come before this
                // call.
                PCall(L, 3, 1, errFunc);
                
                
                // If the Lua function returns nothing, the nil Lua pads in at errFunc + 1 is what
                // GetObject receives.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Returns a bool decided in Lua from three objects and an SslPolicyErrors value.
		/// </summary>
		public bool __Gen_Delegate_Imp707(object p0, object p1, object p2, System.Net.Security.SslPolicyErrors p3)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                // The enum parameter has a concrete type, so it goes through the translator's Push
                // instead of PushAny.
                _translator.Push(L, p3);
                
                PCall(L, 4, 1, errFunc);
                
                
                // lua_toboolean follows Lua truthiness: only nil and false give false. So a Lua
                // function that returns 0 or an empty string makes this method return true.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Four object arguments and one IEnumerator result. This is the same shape as the
		/// three-argument variant, but with no bool.
		/// </summary>
		public System.Collections.IEnumerator __Gen_Delegate_Imp708(object p0, object p1, object p2, object p3)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                _translator.PushAny(L, p3);
                
                // The four pushes match the argument count of 4.
                PCall(L, 4, 1, errFunc);
                
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Takes no arguments. The single result is converted to QualityUtils through GetObject and
		/// a cast.
		/// </summary>
		public SoltaDor.QualityUtils __Gen_Delegate_Imp709()
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                
                
                PCall(L, 0, 1, errFunc);
                
                
                SoltaDor.QualityUtils __gen_ret = (SoltaDor.QualityUtils)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.QualityUtils));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Returns a QualityLevel, read through the out overload of Get rather than GetObject plus
		/// a cast.
		/// </summary>
		public SoltaDor.QualityUtils.QualityLevel __Gen_Delegate_Imp710(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                // The declaration and Get share one line. Get fills __gen_ret from the value at
                // errFunc + 1 before the reset.
                SoltaDor.QualityUtils.QualityLevel __gen_ret;_translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Passes an object and a QualityLevel and expects nothing back, which is the opposite
		/// direction to the method just above.
		/// </summary>
		public void __Gen_Delegate_Imp711(object p0, SoltaDor.QualityUtils.QualityLevel p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                // Because p1 has the QualityLevel type, Push sends the enum through the
                // translator's typed overload.
                _translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// One object in, QualitySet out, converted by GetObject and then cast.
		/// </summary>
		public SoltaDor.QualitySet __Gen_Delegate_Imp712(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                SoltaDor.QualitySet __gen_ret = (SoltaDor.QualitySet)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.QualitySet));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Calls Lua with an object and an int and takes two results. The first becomes the return
		/// value and the second fills the out parameter p2.
		/// </summary>
		public int __Gen_Delegate_Imp713(object p0, int p1, out int p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                // The int goes through xLua's integer push rather than lua_pushnumber.
                LuaAPI.xlua_pushinteger(L, p1);
                
                // Asking for two results means that after the call they sit at errFunc + 1 and
                // errFunc + 2.
                PCall(L, 2, 2, errFunc);
                // The out value comes from the second slot and the return value from the first,
                // and both are read before the reset. Example: if Lua returns 7, 3, then p2 is 3
                // and the method returns 7.
                p2 = LuaAPI.xlua_tointeger(L, errFunc + 2);
                
                int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Pushes only a bool and reads a string, so no ObjectTranslator is fetched; both steps
		/// need only the state pointer.
		/// </summary>
		public string __Gen_Delegate_Imp714(bool p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        
                LuaAPI.lua_pushboolean(L, p0);
                
                // One bool argument, one result.
                PCall(L, 1, 1, errFunc);
                
                
                // lua_tostring reads the result slot. Under the Lua C API a number found there is
                // converted to its string form.
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Takes a long and a bool and returns a string, again without the translator.
		/// </summary>
		public string __Gen_Delegate_Imp715(long p0, bool p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        
                // lua_pushint64 keeps all 64 bits of the long, whereas a double would round values
                // above 2^53; for example 2^53 + 1 would come out as 2^53.
                LuaAPI.lua_pushint64(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// A double and an int go in and a string comes out; both pushes are primitive.
		/// </summary>
		public string __Gen_Delegate_Imp716(double p0, int p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        
                // The double is pushed unchanged as a Lua number.
                LuaAPI.lua_pushnumber(L, p0);
                // The int follows as the second argument through xLua's integer push.
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Same shape as the long variant above, but the first argument is an int pushed through
		/// xlua_pushinteger.
		/// </summary>
		public string __Gen_Delegate_Imp717(int p0, bool p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects in; the single result is converted to UnityEngine.Material.
		/// </summary>
		public UnityEngine.Material __Gen_Delegate_Imp718(object p0, object p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                // Two arguments and one result, so the result lands at errFunc + 1.
                PCall(L, 2, 1, errFunc);
                
                
                UnityEngine.Material __gen_ret = (UnityEngine.Material)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Material));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// One object in; the result is converted to UnityEngine.RenderTexture.
		/// </summary>
		public UnityEngine.RenderTexture __Gen_Delegate_Imp719(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.RenderTexture __gen_ret = (UnityEngine.RenderTexture)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.RenderTexture));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// No arguments; the result is converted to CanvasStageHelper. The translator is still
		/// needed for that conversion.
		/// </summary>
		public SoltaDor.CanvasStageHelper __Gen_Delegate_Imp720()
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                
                
                PCall(L, 0, 1, errFunc);
                
                
                SoltaDor.CanvasStageHelper __gen_ret = (SoltaDor.CanvasStageHelper)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.CanvasStageHelper));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects in, a UnityEngine.Transform out.
		/// </summary>
		public UnityEngine.Transform __Gen_Delegate_Imp721(object p0, object p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects in, a UnityEngine.Transform out. The only difference from the method above
		/// is the result type, UnitHpBar.
		/// </summary>
		public SoltaDor.UnitHpBar __Gen_Delegate_Imp722(object p0, object p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                SoltaDor.UnitHpBar __gen_ret = (SoltaDor.UnitHpBar)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.UnitHpBar));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Three objects and a long; the result is converted to NPCInfo.
		/// </summary>
		public SoltaDor.NPCInfo __Gen_Delegate_Imp723(object p0, object p1, object p2, long p3)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                // The long goes last through lua_pushint64, so it keeps full 64-bit precision, as
                // in the string-returning variant.
                LuaAPI.lua_pushint64(L, p3);
                
                PCall(L, 4, 1, errFunc);
                
                
                SoltaDor.NPCInfo __gen_ret = (SoltaDor.NPCInfo)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.NPCInfo));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects in; the result is converted to StagePlayerInfo.
		/// </summary>
		public SoltaDor.StagePlayerInfo __Gen_Delegate_Imp724(object p0, object p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                SoltaDor.StagePlayerInfo __gen_ret = (SoltaDor.StagePlayerInfo)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.StagePlayerInfo));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Three objects in; the result is converted to HorseItem.
		/// </summary>
		public SoltaDor.HorseItem __Gen_Delegate_Imp725(object p0, object p1, object p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                SoltaDor.HorseItem __gen_ret = (SoltaDor.HorseItem)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.HorseItem));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Pushes two objects, a Vector3 and a float, and returns a bool judged by Lua truthiness.
		/// </summary>
		public bool __Gen_Delegate_Imp726(object p0, object p1, UnityEngine.Vector3 p2, float p3)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                // The parameter is typed as the Vector3 struct, so the translator's own Vector3
                // push is used rather than PushAny.
                _translator.PushUnityEngineVector3(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                
                PCall(L, 4, 1, errFunc);
                
                
                // As in the other bool-returning methods, only nil or false in the result slot
                // give false.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects and two bools in; the result is converted to HurtNumTips.
		/// </summary>
		public SoltaDor.HurtNumTips __Gen_Delegate_Imp727(object p0, object p1, bool p2, bool p3)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                // The two bools are pushed in declaration order, p2 and then p3. Swapping them
                // would swap the flags the Lua function sees.
                LuaAPI.lua_pushboolean(L, p3);
                
                PCall(L, 4, 1, errFunc);
                
                
                SoltaDor.HurtNumTips __gen_ret = (SoltaDor.HurtNumTips)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.HurtNumTips));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects and a Vector3 are sent and no results are read.
		/// </summary>
		public void __Gen_Delegate_Imp728(object p0, object p1, UnityEngine.Vector3 p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushUnityEngineVector3(L, p2);
                
                // Three arguments and zero results, so only the handler is left for the reset to
                // remove.
                PCall(L, 3, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// An object and two Vector3 values, pushed in order p1 and then p2. The Lua function gets
		/// them as its second and third parameters.
		/// </summary>
		public void __Gen_Delegate_Imp729(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushUnityEngineVector3(L, p1);
                _translator.PushUnityEngineVector3(L, p2);
                
                PCall(L, 3, 0, errFunc);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// An object, a Vector2 and another object are sent, and a bool is read back.
		/// </summary>
		public bool __Gen_Delegate_Imp730(object p0, UnityEngine.Vector2 p1, object p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                // The Vector2 has its own translator push, like Vector3 above.
                _translator.PushUnityEngineVector2(L, p1);
                _translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// One object in, a UnityEngine.Texture out.
		/// </summary>
		public UnityEngine.Texture __Gen_Delegate_Imp731(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                UnityEngine.Texture __gen_ret = (UnityEngine.Texture)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Texture));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects and a float go in and a float comes out.
		/// </summary>
		public float __Gen_Delegate_Imp732(object p0, object p1, float p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                
                PCall(L, 3, 1, errFunc);
                
                
                // lua_tonumber yields a double, which is narrowed here to float. Under the Lua C
                // API a non-numeric result reads as 0, and a value such as 1e40 becomes infinity
                // after the cast.
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Returns a Vector2, filled through the out overload of Get, like the QualityLevel result
		/// above.
		/// </summary>
		public UnityEngine.Vector2 __Gen_Delegate_Imp733(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                // Get writes the struct from the value at errFunc + 1 before the stack is reset.
                UnityEngine.Vector2 __gen_ret;_translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Returns nothing itself. The two Lua results fill p2 and p3 in order, so here the first
		/// result goes to an out parameter, unlike in the earlier two-result method.
		/// </summary>
		public void __Gen_Delegate_Imp734(object p0, int p1, out int p2, out int p3)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                // Two results requested, so they sit at errFunc + 1 and errFunc + 2.
                PCall(L, 2, 2, errFunc);
                // Example: if Lua returns 4, 9, then p2 is 4 and p3 is 9. Both must be read before
                // the reset below.
                p2 = LuaAPI.xlua_tointeger(L, errFunc + 1);
                p3 = LuaAPI.xlua_tointeger(L, errFunc + 2);
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// An object and an int go in and a UnityEngine.Transform comes out.
		/// </summary>
		public UnityEngine.Transform __Gen_Delegate_Imp735(object p0, int p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// One object in; the result is converted to System.Type through GetObject with
		/// typeof(System.Type).
		/// </summary>
		public System.Type __Gen_Delegate_Imp736(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                System.Type __gen_ret = (System.Type)_translator.GetObject(L, errFunc + 1, typeof(System.Type));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// One object in; the result is converted to UIEvents.
		/// </summary>
		public SoltaDor.UIEvents __Gen_Delegate_Imp737(object p0)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                SoltaDor.UIEvents __gen_ret = (SoltaDor.UIEvents)_translator.GetObject(L, errFunc + 1, typeof(SoltaDor.UIEvents));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Two objects in, a UnityEngine.GameObject out.
		/// </summary>
		public UnityEngine.GameObject __Gen_Delegate_Imp738(object p0, object p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// An object and an int in, a UnityEngine.GameObject out; the int is pushed through xLua's
		/// integer push.
		/// </summary>
		public UnityEngine.GameObject __Gen_Delegate_Imp739(object p0, int p1)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		/// <summary>
		/// Three objects in, a UnityEngine.GameObject out.
		/// </summary>
		public UnityEngine.GameObject __Gen_Delegate_Imp740(object p0, object p1, object p2)
		{
		    object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try
            {
		        RealStatePtr L = luaEnv.rawL;
		        int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
		        ObjectTranslator _translator = luaEnv.translator;
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                
                // Three arguments and one result, which lands at errFunc + 1.
                PCall(L, 3, 1, errFunc);
                
                
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                // The stack is reset only after the cast has succeeded. If the cast throws, the
                // finally below still releases the lock.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
		}
		
		
		
		
    }
}
