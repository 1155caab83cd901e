/*
 * Each method turns a typed C# call into a call of the one Lua function this bridge refers to
 * through luaReference. Under the environment's lock, a method prepares the stack with the error
 * handler and that function, then pushes its arguments in declaration order. It then runs PCall
 * with the argument and result counts, converts the results back to C# values, and resets the
 * stack top to where it was before the call began. All methods share the environment's rawL state,
 * translator, errorFuncRef and luaEnvLock, and all keep the same order: lock, prepare, push, call,
 * read, settop, unlock. The index returned by pcall_prepare anchors every later step, since
 * results are read from the slots just above it.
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
        /// Calls the Lua function with one argument and expects two results, which fill the two out
        /// arrays in order: Lua's first result becomes p1 and its second becomes p2. Both outs are
        /// assigned only when PCall returns normally; if PCall throws, the method leaves without
        /// assigning them, which C# permits for out parameters when an exception propagates.
        /// </summary>
        public void __Gen_Delegate_Imp395(object p0, out string[] p1, out int[] p2)
        {
            // The lock object belongs to the environment, not to this bridge, so every bridge of
            // the same environment is serialised against the others while they use the single rawL
            // state.
            object luaEnvLock = luaEnv.luaEnvLock;
            // Enter sits before the try, so the Exit in finally only runs once the lock is
            // actually held.
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                // The index returned here is the base every later step counts from: results are
                // read at msgh + 1 and up, and the stack is cut back to msgh - 1 at the end.
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // PushAny chooses the Lua form from the runtime type of p0, because the parameter
                // is typed only as object.
                translator.PushAny(L, p0);
                
                // The argument count 1 and result count 2 must match the single push above and the
                // two reads below; with other counts, the reads at msgh + 1 and msgh + 2 would not
                // line up with the values this call returned.
                this.PCall(L, 1, 2, pcall_prepare_msgh);
                        
                // The slot number is msgh plus the position of the result, 1 here and 2 below.
                // GetObject converts the value at that slot to string[], and the cast then fixes
                // the static type.
                p1 = (string[])translator.GetObject(L, pcall_prepare_msgh + 1, typeof(string[]));
                
                p2 = (int[])translator.GetObject(L, pcall_prepare_msgh + 2, typeof(int[]));
                // Setting the top to msgh - 1 removes the error handler, the results and anything
                // above them, so the stack height after the call equals the height before
                // pcall_prepare. If PCall throws, this line is not reached; only the finally runs.
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                // Runs on normal return and on exceptions alike, so an error coming out of PCall
                // never leaves the environment locked.
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// One argument in, one result out; the result is converted and cast to RepMonsterBirthInfo
        /// from the first slot above the handler. It is held in a local because settop must run
        /// before the return, and after settop that slot no longer holds the value.
        /// </summary>
        public SoltaDor.RepMonsterBirthInfo __Gen_Delegate_Imp396(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                SoltaDor.RepMonsterBirthInfo __gen_ret = (SoltaDor.RepMonsterBirthInfo)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(SoltaDor.RepMonsterBirthInfo));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Same one-in, one-out shape as the method above, with ConfNpc as the conversion type; the
        /// typeof argument given to GetObject and the cast must name the same type, or the cast can
        /// fail at run time.
        /// </summary>
        public ConfNpc __Gen_Delegate_Imp397(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                ConfNpc __gen_ret = (ConfNpc)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(ConfNpc));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// One argument, one result converted to ConfWeaponBasic. Only the conversion type differs
        /// from the neighbouring single-result methods, so a change to the calling sequence has to
        /// be made in each of them alike.
        /// </summary>
        public ConfWeaponBasic __Gen_Delegate_Imp398(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                ConfWeaponBasic __gen_ret = (ConfWeaponBasic)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(ConfWeaponBasic));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Returns a generic list built from the single Lua result; GetObject receives the closed
        /// type List of WeaponInfo, and the cast uses the same closed type.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.PlayerObject.WeaponInfo> __Gen_Delegate_Imp399(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<SoltaDor.PlayerObject.WeaponInfo> __gen_ret = (System.Collections.Generic.List<SoltaDor.PlayerObject.WeaponInfo>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<SoltaDor.PlayerObject.WeaponInfo>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Pushes four arguments in declaration order. The bool goes straight through
        /// lua_pushboolean instead of the translator, so Lua receives a native boolean. With a
        /// result count of 0 nothing is read back, and settop still restores the height from before
        /// pcall_prepare.
        /// </summary>
        public void __Gen_Delegate_Imp400(object p0, object p1, bool p2, object p3)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                
                this.PCall(L, 4, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Two arguments, two results bound to the out arrays: Lua's first return value goes to p2
        /// and its second to p3. The out parameters are numbered after the inputs, but their slots
        /// still start at msgh + 1.
        /// </summary>
        public void __Gen_Delegate_Imp401(object p0, object p1, out string[] p2, out int[] p3)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                this.PCall(L, 2, 2, pcall_prepare_msgh);
                        
                p2 = (string[])translator.GetObject(L, pcall_prepare_msgh + 1, typeof(string[]));
                
                p3 = (int[])translator.GetObject(L, pcall_prepare_msgh + 2, typeof(int[]));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// The int is pushed with xlua_pushinteger, so Lua sees a number rather than a translated
        /// object. For example, a call with p1 = 3 passes p0 and 3 as the two Lua arguments, and
        /// the single result is read as a list of UnitSkill from msgh + 1.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.UnitSkill> __Gen_Delegate_Imp402(object p0, int p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<SoltaDor.UnitSkill> __gen_ret = (System.Collections.Generic.List<SoltaDor.UnitSkill>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<SoltaDor.UnitSkill>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Takes the same object and int pair as the method above, but converts the single result
        /// to one UnitSkill instead of a list; the two methods differ only in the requested type
        /// and cast.
        /// </summary>
        public SoltaDor.UnitSkill __Gen_Delegate_Imp403(object p0, int p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                SoltaDor.UnitSkill __gen_ret = (SoltaDor.UnitSkill)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(SoltaDor.UnitSkill));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Single argument, single result converted to a list of DWeaponBattle and returned after
        /// the stack is trimmed back to its height before the call.
        /// </summary>
        public System.Collections.Generic.List<msg.DWeaponBattle> __Gen_Delegate_Imp404(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<msg.DWeaponBattle> __gen_ret = (System.Collections.Generic.List<msg.DWeaponBattle>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<msg.DWeaponBattle>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Two object arguments, pushed as p0 then p1, so they reach Lua as its first and second
        /// parameters. The count 2 passed to PCall has to equal the number of pushes made since
        /// pcall_prepare.
        /// </summary>
        public System.Collections.Generic.List<msg.DWeaponBattle> __Gen_Delegate_Imp405(object p0, object p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<msg.DWeaponBattle> __gen_ret = (System.Collections.Generic.List<msg.DWeaponBattle>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<msg.DWeaponBattle>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Reads the single result as a Dictionary with int keys and HorseInfo values; both type
        /// arguments are part of the conversion type handed to GetObject and of the cast.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, SoltaDor.PlayerObject.HorseInfo> __Gen_Delegate_Imp406(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.Dictionary<int, SoltaDor.PlayerObject.HorseInfo> __gen_ret = (System.Collections.Generic.Dictionary<int, SoltaDor.PlayerObject.HorseInfo>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.Dictionary<int, SoltaDor.PlayerObject.HorseInfo>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Three arguments, no result: the int sits between two objects, and the push order fixes
        /// the Lua parameter order, so p1 arrives as Lua's second argument and p2 as its third.
        /// </summary>
        public void __Gen_Delegate_Imp407(object p0, int p1, object p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                
                this.PCall(L, 3, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }

        /// <summary>
        /// The object, the int and the bool each go through the push call that matches their C#
        /// type. With a result count of 0, the Lua function is called only for what it does, and
        /// nothing is read from the stack afterwards.
        /// </summary>
        public void __Gen_Delegate_Imp408(object p0, int p1, bool p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                
                this.PCall(L, 3, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }

        /// <summary>
        /// One argument, one result converted to ConfSkillBloodBall, kept in a local and returned
        /// only after settop has run.
        /// </summary>
        public ConfSkillBloodBall __Gen_Delegate_Imp409(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                ConfSkillBloodBall __gen_ret = (ConfSkillBloodBall)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(ConfSkillBloodBall));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Ten arguments: six objects, then four ints, in declaration order, so Lua sees p0 as its
        /// first parameter and p9 as its tenth. The count 10 given to PCall equals 6 PushAny calls
        /// plus 4 xlua_pushinteger calls; adding or removing a parameter means changing that count
        /// as well.
        /// </summary>
        public void __Gen_Delegate_Imp410(object p0, object p1, object p2, object p3, object p4, object p5, int p6, int p7, int p8, int p9)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                LuaAPI.xlua_pushinteger(L, p6);
                LuaAPI.xlua_pushinteger(L, p7);
                LuaAPI.xlua_pushinteger(L, p8);
                LuaAPI.xlua_pushinteger(L, p9);
                
                this.PCall(L, 10, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }

        /// <summary>
        /// One argument, one result converted to ConfSkillBuff; the shape matches the other
        /// single-argument getters in this class.
        /// </summary>
        public ConfSkillBuff __Gen_Delegate_Imp411(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                ConfSkillBuff __gen_ret = (ConfSkillBuff)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(ConfSkillBuff));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// The two int outs are filled from the two Lua results with xlua_tointeger, without going
        /// through the translator. If the Lua function returns 7 and 9, p1 becomes 7 and p2 becomes
        /// 9.
        /// </summary>
        public void __Gen_Delegate_Imp412(object p0, out int p1, out int p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 2, pcall_prepare_msgh);
                        
                p1 = LuaAPI.xlua_tointeger(L, pcall_prepare_msgh + 1);
                
                p2 = LuaAPI.xlua_tointeger(L, pcall_prepare_msgh + 2);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Five arguments, no result: three objects through PushAny, then the int and the bool
        /// through their own push calls, which gives PCall the count 3 + 1 + 1 = 5.
        /// </summary>
        public void __Gen_Delegate_Imp413(object p0, object p1, object p2, int p3, bool p4)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                
                this.PCall(L, 5, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// One argument, one result converted to UnitSkillHit from the slot just above the handler
        /// index.
        /// </summary>
        public SoltaDor.UnitSkillHit __Gen_Delegate_Imp414(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                SoltaDor.UnitSkillHit __gen_ret = (SoltaDor.UnitSkillHit)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(SoltaDor.UnitSkillHit));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Unlike the other single-result methods, the result is read through translator.Get with
        /// an out variable instead of GetObject plus a cast. The overload of Get is chosen from the
        /// static type of __gen_ret.
        /// </summary>
        public SoltaDor.MnDouble __Gen_Delegate_Imp415(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                // Declared without a value; the out parameter of Get assigns it before it is
                // returned.
                SoltaDor.MnDouble __gen_ret;
                translator.Get(L, pcall_prepare_msgh + 1, out __gen_ret);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// An object and an int in, one result converted to UnitBuff; the int goes through
        /// xlua_pushinteger as Lua's second argument.
        /// </summary>
        public SoltaDor.UnitBuff __Gen_Delegate_Imp416(object p0, int p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                SoltaDor.UnitBuff __gen_ret = (SoltaDor.UnitBuff)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(SoltaDor.UnitBuff));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Three arguments, two objects then an int, and one UnitBuff result; PCall is told 3
        /// arguments and 1 result to match.
        /// </summary>
        public SoltaDor.UnitBuff __Gen_Delegate_Imp417(object p0, object p1, int p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                this.PCall(L, 3, 1, pcall_prepare_msgh);
                        
                SoltaDor.UnitBuff __gen_ret = (SoltaDor.UnitBuff)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(SoltaDor.UnitBuff));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Six arguments, four objects then two ints, giving PCall the count 4 + 2 = 6, and one
        /// result converted to UnitBuff.
        /// </summary>
        public SoltaDor.UnitBuff __Gen_Delegate_Imp418(object p0, object p1, object p2, object p3, int p4, int p5)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                LuaAPI.xlua_pushinteger(L, p5);
                
                this.PCall(L, 6, 1, pcall_prepare_msgh);
                        
                SoltaDor.UnitBuff __gen_ret = (SoltaDor.UnitBuff)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(SoltaDor.UnitBuff));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }

        /// <summary>
        /// Two object arguments and one result converted to a list of string-to-string KeyValuePair
        /// entries, with the full closed generic type given both to GetObject and to the cast.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> __Gen_Delegate_Imp419(object p0, object p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> __gen_ret = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// The elements of the array are pushed one by one after p0 and p1, so Lua receives them as
        /// separate trailing arguments. For example, an array of three dictionaries gives PCall 2 +
        /// 3 = 5 arguments, while an empty or null array gives 2. The single result is read as an
        /// int with xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp420(object p0, object p1, System.Collections.Generic.Dictionary<string, int>[] p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                        
                        // A null array is treated like an empty one: nothing is pushed here, and
                        // the count passed to PCall stays at 2.
                        if (p2 != null)
                        {
                            // Elements are pushed in index order, so element 0 becomes Lua's third
                            // argument and the last element becomes its final one.
                            for (int __gen_i = 0; __gen_i < p2.Length; ++__gen_i) { translator.Push(L, p2[__gen_i]); } 
                        }
                        
                // The conditional repeats the null check above; the two must agree, or PCall would
                // be told about a number of arguments that differs from what was pushed.
                this.PCall(L, 2 + (p2 != null ? p2.Length : 0), 1, pcall_prepare_msgh);
                        
                int __gen_ret = LuaAPI.xlua_tointeger(L, pcall_prepare_msgh + 1);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// p3 is pushed with translator.Push rather than PushAny, so the overload is chosen from
        /// the declared type AmountType. The call takes four arguments and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp421(object p0, object p1, int p2, SoltaDor.AmountType p3)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                translator.Push(L, p3);
                
                this.PCall(L, 4, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Two objects through PushAny and an AmountInfo through the typed Push, three arguments in
        /// all, with no result read back.
        /// </summary>
        public void __Gen_Delegate_Imp422(object p0, object p1, SoltaDor.AmountInfo p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                this.PCall(L, 3, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Pushes an object and a UnitStateKey, the latter through the typed Push; two arguments
        /// and no result.
        /// </summary>
        public void __Gen_Delegate_Imp423(object p0, SoltaDor.UnitStateKey p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                this.PCall(L, 2, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Takes the same arguments as the method above but reads one result with lua_toboolean. By
        /// Lua's truth rules, this gives false only for nil and false and true for any other value,
        /// including 0.
        /// </summary>
        public bool __Gen_Delegate_Imp424(object p0, SoltaDor.UnitStateKey p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                bool __gen_ret = LuaAPI.lua_toboolean(L, pcall_prepare_msgh + 1);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// One argument, one result converted to a list of UnitSkill; it differs from the other
        /// UnitSkill list method only by having no int argument.
        /// </summary>
        public System.Collections.Generic.List<SoltaDor.UnitSkill> __Gen_Delegate_Imp425(object p0)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<SoltaDor.UnitSkill> __gen_ret = (System.Collections.Generic.List<SoltaDor.UnitSkill>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<SoltaDor.UnitSkill>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// The TalentEffectType in the middle goes through the typed Push, between two PushAny
        /// calls; the single result is converted to a list of object.
        /// </summary>
        public System.Collections.Generic.List<object> __Gen_Delegate_Imp426(object p0, SoltaDor.TalentEffectType p1, object p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                this.PCall(L, 3, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<object> __gen_ret = (System.Collections.Generic.List<object>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<object>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Takes the same three arguments as the method above, but reads its single result as an
        /// int with xlua_tointeger instead of converting it to a list.
        /// </summary>
        public int __Gen_Delegate_Imp427(object p0, SoltaDor.TalentEffectType p1, object p2)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                this.PCall(L, 3, 1, pcall_prepare_msgh);
                        
                int __gen_ret = LuaAPI.xlua_tointeger(L, pcall_prepare_msgh + 1);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Two arguments, the object then the TalentEffectType, and one int result read from msgh +
        /// 1.
        /// </summary>
        public int __Gen_Delegate_Imp428(object p0, SoltaDor.TalentEffectType p1)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                this.PCall(L, 2, 1, pcall_prepare_msgh);
                        
                int __gen_ret = LuaAPI.xlua_tointeger(L, pcall_prepare_msgh + 1);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Five arguments with no result: three objects, the TalentEffectType through the typed
        /// Push as Lua's fourth argument, and a last object.
        /// </summary>
        public void __Gen_Delegate_Imp429(object p0, object p1, object p2, SoltaDor.TalentEffectType p3, object p4)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.Push(L, p3);
                translator.PushAny(L, p4);
                
                this.PCall(L, 5, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Four object arguments and one result converted to a list of int.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp430(object p0, object p1, object p2, object p3)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                this.PCall(L, 4, 1, pcall_prepare_msgh);
                        
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, pcall_prepare_msgh + 1, typeof(System.Collections.Generic.List<int>));
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
                return __gen_ret;
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Four arguments with no result: the TalentEffectType is the second one, followed by two
        /// objects.
        /// </summary>
        public void __Gen_Delegate_Imp431(object p0, SoltaDor.TalentEffectType p1, object p2, object p3)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                this.PCall(L, 4, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
        /// <summary>
        /// Four arguments with no result: an object, the TalentEffectType, another object, and an
        /// int pushed last with xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp432(object p0, SoltaDor.TalentEffectType p1, object p2, int p3)
        {
            object luaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(luaEnvLock);
            try {
                RealStatePtr L = luaEnv.rawL;
                int pcall_prepare_msgh = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                this.PCall(L, 4, 0, pcall_prepare_msgh);
                LuaAPI.lua_settop(L, pcall_prepare_msgh - 1);
            } finally {
                System.Threading.Monitor.Exit(luaEnvLock);
            }
        }
        
    }
    
    
}
