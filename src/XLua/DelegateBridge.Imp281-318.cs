/*
 * Exposes a Lua function as typed C# methods, one per parameter and return shape. Every method
 * first takes the environment lock, then places the error handler and the target function on the
 * shared Lua stack with pcall_prepare. It then pushes its arguments left to right and runs them
 * through PCall. Any results are read back at fixed offsets above the error handler and converted
 * to C#. Last, the stack is reset to its height from before the call. The methods share only
 * luaEnv, its rawL state and translator, and the errorFuncRef and luaReference fields.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
	public partial class DelegateBridge : DelegateBridgeBase
	{		
		public msg.DMemberInfo __Gen_Delegate_Imp281(object p0)
		{
			// The lock serializes every use of the single Lua state rawL. Without it, two threads
			// pushing onto the same stack at once could interleave their arguments and results.
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				// pcall_prepare has to run before any argument is pushed, because the arguments
				// must sit above the function on the stack. The index it returns anchors every
				// later read and the final reset.
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				// PushAny chooses how p0 appears in Lua from the value it is given, so the
				// parameter can be typed as plain object.
				translator.PushAny(L, p0);
				// The counts passed to PCall, here one argument and one result, must agree with
				// the pushes above and the reads below. Pushing an extra value without raising the
				// count would make a different stack slot act as the function.
				PCall(L, 1, 1, errFunc);
				// The first result lands at errFunc + 1, directly above the error handler.
				// GetObject converts that slot toward msg.DMemberInfo, and the cast gives the
				// variable its static type.
				msg.DMemberInfo result = (msg.DMemberInfo)translator.GetObject(L, errFunc + 1, typeof(msg.DMemberInfo));
				// Setting the top to errFunc - 1 removes the error handler and the result, so the
				// stack is back to its height before pcall_prepare. For example, errFunc 4 leaves
				// the top at 3. This must come after the read, because the result slot is gone
				// afterwards.
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public ConfWeaponAdvance.ConfWeaponAdvancesub __Gen_Delegate_Imp282(object p0, object p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// The int argument is pushed directly as a Lua integer instead of going through
				// the translator, while the two object arguments still use PushAny.
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				// p0, p1 and p2 become the Lua function's first, second and third parameters, in
				// the same order they were pushed.
				PCall(L, 3, 1, errFunc);
				ConfWeaponAdvance.ConfWeaponAdvancesub result = (ConfWeaponAdvance.ConfWeaponAdvancesub)translator.GetObject(L, errFunc + 1, typeof(ConfWeaponAdvance.ConfWeaponAdvancesub));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public msg.DWeapon __Gen_Delegate_Imp283(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				// Mixed argument kinds keep their parameter order: the object goes first through
				// PushAny, then the int through xlua_pushinteger.
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				PCall(L, 2, 1, errFunc);
				msg.DWeapon result = (msg.DWeapon)translator.GetObject(L, errFunc + 1, typeof(msg.DWeapon));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public System.Collections.Generic.List<msg.DWeapon> __Gen_Delegate_Imp284(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				// A generic list result goes through the same GetObject path as a single object,
				// with the closed List type passed so the translator knows what to build.
				System.Collections.Generic.List<msg.DWeapon> result = (System.Collections.Generic.List<msg.DWeapon>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<msg.DWeapon>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp285(object p0, int p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				PCall(L, 3, 1, errFunc);
				// lua_toboolean follows Lua truthiness: only nil and false give false. A Lua
				// function returning the number 0 therefore makes this method return true.
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.BattleFrame __Gen_Delegate_Imp286(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				// Same one-argument, one-result shape as the first method; only the target type
				// handed to GetObject and the cast differ.
				SoltaDor.BattleFrame result = (SoltaDor.BattleFrame)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.BattleFrame));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AIMoveGroupData __Gen_Delegate_Imp287(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// Two object arguments, one result. The pair p0, p1 reaches Lua as parameters one
				// and two.
				PCall(L, 2, 1, errFunc);
				SoltaDor.AIMoveGroupData result = (SoltaDor.AIMoveGroupData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AIMoveGroupData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AIData __Gen_Delegate_Imp288(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				SoltaDor.AIData result = (SoltaDor.AIData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AIData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public System.Collections.Generic.List<SoltaDor.AISkillData> __Gen_Delegate_Imp289(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				// The requested type is the closed List of AISkillData; the cast only restates
				// that type for the compiler.
				System.Collections.Generic.List<SoltaDor.AISkillData> result = (System.Collections.Generic.List<SoltaDor.AISkillData>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.AISkillData>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public System.Collections.Generic.List<SoltaDor.AIMoveData> __Gen_Delegate_Imp290(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				System.Collections.Generic.List<SoltaDor.AIMoveData> result = (System.Collections.Generic.List<SoltaDor.AIMoveData>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.AIMoveData>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public System.Collections.Generic.List<SoltaDor.AIMoveGroupData> __Gen_Delegate_Imp291(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				System.Collections.Generic.List<SoltaDor.AIMoveGroupData> result = (System.Collections.Generic.List<SoltaDor.AIMoveGroupData>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<SoltaDor.AIMoveGroupData>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AIMoveData __Gen_Delegate_Imp292(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// Two arguments and one result, so the reset below drops the handler and that one
				// result slot.
				PCall(L, 2, 1, errFunc);
				SoltaDor.AIMoveData result = (SoltaDor.AIMoveData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AIMoveData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AISkillData __Gen_Delegate_Imp293(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				PCall(L, 2, 1, errFunc);
				SoltaDor.AISkillData result = (SoltaDor.AISkillData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AISkillData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AISkillGroupData __Gen_Delegate_Imp294(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				PCall(L, 2, 1, errFunc);
				SoltaDor.AISkillGroupData result = (SoltaDor.AISkillGroupData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AISkillGroupData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AISkillData __Gen_Delegate_Imp295(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				// An object followed by an int. The int keeps its numeric Lua form, so the Lua
				// side receives a number rather than a wrapped C# value.
				PCall(L, 2, 1, errFunc);
				SoltaDor.AISkillData result = (SoltaDor.AISkillData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AISkillData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AIMoveData __Gen_Delegate_Imp296(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				PCall(L, 2, 1, errFunc);
				SoltaDor.AIMoveData result = (SoltaDor.AIMoveData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AIMoveData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AIMoveGroupData __Gen_Delegate_Imp297(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				// Same stack shape as the two methods above: the result is read at errFunc + 1 and
				// the top is reset to errFunc - 1.
				PCall(L, 2, 1, errFunc);
				SoltaDor.AIMoveGroupData result = (SoltaDor.AIMoveGroupData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AIMoveGroupData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public SoltaDor.AISkillGroupData __Gen_Delegate_Imp298(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				PCall(L, 2, 1, errFunc);
				SoltaDor.AISkillGroupData result = (SoltaDor.AISkillGroupData)translator.GetObject(L, errFunc + 1, typeof(SoltaDor.AISkillGroupData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public string[] __Gen_Delegate_Imp299(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				// An array result also goes through GetObject with typeof(string[]), so conversion
				// from a Lua value to a C# array is left to the translator.
				string[] result = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public NodeCanvas.Status __Gen_Delegate_Imp300(object p0, object p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// Three object arguments all go through PushAny, matching the count of 3 given to
				// PCall.
				translator.PushAny(L, p2);
				PCall(L, 3, 1, errFunc);
				NodeCanvas.Status result;
				// Enum results are read through a typed Get overload into an out variable, not
				// through GetObject and a cast. The read still targets errFunc + 1.
				translator.Get(L, errFunc + 1, out result);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public msg.EFight __Gen_Delegate_Imp301(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				PCall(L, 1, 1, errFunc);
				msg.EFight result;
				// Same enum read path as the Status result above, here filling a msg.EFight.
				translator.Get(L, errFunc + 1, out result);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public void __Gen_Delegate_Imp302(object p0, SoltaDor.StageStatus p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				// The enum argument uses translator.Push rather than PushAny, so the overload is
				// chosen by the static parameter type.
				translator.Push(L, p1);
				// Zero results are requested, so nothing is read back. The reset to errFunc - 1 is
				// still needed to drop the error handler, which stays on the stack after the call.
				PCall(L, 2, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public void __Gen_Delegate_Imp303(object p0, long p1, long p2, int p3, int p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				// Each long goes through lua_pushint64 so its full 64-bit value reaches Lua; the
				// two int parameters after it still use xlua_pushinteger.
				LuaDLL.Lua.lua_pushint64(L, p1);
				LuaDLL.Lua.lua_pushint64(L, p2);
				LuaDLL.Lua.xlua_pushinteger(L, p3);
				LuaDLL.Lua.xlua_pushinteger(L, p4);
				PCall(L, 5, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public long __Gen_Delegate_Imp304(object p0, long p1, out int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.lua_pushint64(L, p1);
				// Two results are requested: the first lands at errFunc + 1 and the second at
				// errFunc + 2.
				PCall(L, 2, 2, errFunc);
				// The second Lua result fills the out parameter. With errFunc 5, p2 is read from
				// slot 7 and the return value from slot 6, and both reads happen before the top is
				// reset to 4.
				p2 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 2);
				// The first result is read as a 64-bit integer, which matches the long return
				// type.
				long result = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public void __Gen_Delegate_Imp305(object p0, msg.EFight p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				// As in the StageStatus method, the enum goes through translator.Push, and no
				// result is requested.
				translator.Push(L, p1);
				PCall(L, 2, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public long __Gen_Delegate_Imp306(object p0, long p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.lua_pushint64(L, p1);
				PCall(L, 2, 1, errFunc);
				// A single long result comes back through lua_toint64, the reading counterpart of
				// lua_pushint64.
				long result = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public void __Gen_Delegate_Imp307(object p0, object p1, int p2, object p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// The int sits between object arguments, so each push call is chosen by its own
				// parameter's type, not grouped by kind.
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				translator.PushAny(L, p3);
				// Four arguments and no result; the reset afterwards leaves only the stack
				// contents from before the call.
				PCall(L, 4, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public void __Gen_Delegate_Imp308(object p0, object p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				// Three arguments and zero results, so the stack above errFunc holds nothing worth
				// reading once PCall returns.
				PCall(L, 3, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public msg.DFightHuman __Gen_Delegate_Imp309(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				PCall(L, 2, 1, errFunc);
				// Two objects in, one converted object out, using the same offsets as every
				// single-result method here.
				msg.DFightHuman result = (msg.DFightHuman)translator.GetObject(L, errFunc + 1, typeof(msg.DFightHuman));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public void __Gen_Delegate_Imp310(object p0, object p1, int p2, bool p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				// The bool argument is pushed as a Lua boolean, so it arrives as true or false
				// rather than as a number.
				LuaDLL.Lua.lua_pushboolean(L, p3);
				PCall(L, 4, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public void __Gen_Delegate_Imp311(object p0, int p1, object p2, long p3, int p4, int p5)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				translator.PushAny(L, p2);
				LuaDLL.Lua.lua_pushint64(L, p3);
				LuaDLL.Lua.xlua_pushinteger(L, p4);
				LuaDLL.Lua.xlua_pushinteger(L, p5);
				// Six arguments, each pushed with the call that fits its parameter type. The count
				// of 6 must equal the number of pushes above.
				PCall(L, 6, 0, errFunc);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		public bool __Gen_Delegate_Imp312(long p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				// No object argument is involved, so the translator is never fetched; the single
				// long is pushed directly onto the stack.
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				LuaDLL.Lua.lua_pushint64(L, p0);
				PCall(L, 1, 1, errFunc);
				// As elsewhere, Lua truthiness decides the bool: any result other than nil or
				// false gives true.
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp313(object p0, object p1, SoltaDor.MnVector3 p2, bool p3, bool p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// MnVector3 has its own translator push method instead of going through PushAny.
				// It sits third, between the two objects and the two bools.
				translator.PushSoltaDorMnVector3(L, p2);
				LuaDLL.Lua.lua_pushboolean(L, p3);
				LuaDLL.Lua.lua_pushboolean(L, p4);
				PCall(L, 5, 1, errFunc);
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp314(SoltaDor.MnVector3 p0, SoltaDor.MnDouble p1, SoltaDor.MnVector3 p2, SoltaDor.MnDouble p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushSoltaDorMnVector3(L, p0);
				// MnDouble also has a dedicated translator push method; vector and double
				// arguments alternate here in parameter order.
				translator.PushSoltaDorMnDouble(L, p1);
				translator.PushSoltaDorMnVector3(L, p2);
				translator.PushSoltaDorMnDouble(L, p3);
				// Four typed arguments and one boolean result, read at errFunc + 1 before the
				// reset.
				PCall(L, 4, 1, errFunc);
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp315(object p0, object p1, SoltaDor.MnVector3 p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// Two objects followed by one vector, three arguments in total, matching the count
				// given to PCall.
				translator.PushSoltaDorMnVector3(L, p2);
				PCall(L, 3, 1, errFunc);
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp316(SoltaDor.MnVector3 p0, SoltaDor.MnVector3 p1, SoltaDor.MnVector3 p2, SoltaDor.MnVector3 p3, SoltaDor.MnVector3 p4, SoltaDor.MnVector3 p5)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushSoltaDorMnVector3(L, p0);
				translator.PushSoltaDorMnVector3(L, p1);
				translator.PushSoltaDorMnVector3(L, p2);
				translator.PushSoltaDorMnVector3(L, p3);
				translator.PushSoltaDorMnVector3(L, p4);
				translator.PushSoltaDorMnVector3(L, p5);
				// Six vector arguments are pushed one by one in parameter order, so the Lua
				// function receives them as parameters one through six.
				PCall(L, 6, 1, errFunc);
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp317(SoltaDor.MnVector3 p0, SoltaDor.MnDouble p1, SoltaDor.MnDouble p2, SoltaDor.MnVector3 p3, SoltaDor.MnDouble p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushSoltaDorMnVector3(L, p0);
				translator.PushSoltaDorMnDouble(L, p1);
				translator.PushSoltaDorMnDouble(L, p2);
				translator.PushSoltaDorMnVector3(L, p3);
				translator.PushSoltaDorMnDouble(L, p4);
				// Five arguments, in the order vector, double, double, vector, double; the count
				// of 5 must stay in step with the pushes.
				PCall(L, 5, 1, errFunc);
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
		
		public bool __Gen_Delegate_Imp318(SoltaDor.MnVector3 p0, SoltaDor.MnVector3 p1, SoltaDor.MnDouble p2, SoltaDor.MnDouble p3, SoltaDor.MnDouble p4, SoltaDor.MnVector3 p5, SoltaDor.MnDouble p6)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
				ObjectTranslator translator = luaEnv.translator;
				translator.PushSoltaDorMnVector3(L, p0);
				translator.PushSoltaDorMnVector3(L, p1);
				translator.PushSoltaDorMnDouble(L, p2);
				translator.PushSoltaDorMnDouble(L, p3);
				translator.PushSoltaDorMnDouble(L, p4);
				translator.PushSoltaDorMnVector3(L, p5);
				translator.PushSoltaDorMnDouble(L, p6);
				// Seven arguments, the most of any method here. The result is still a single
				// boolean at errFunc + 1, and the reset to errFunc - 1 removes the handler
				// together with that result.
				PCall(L, 7, 1, errFunc);
				bool result = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return result;
			}
		}
	}
}
