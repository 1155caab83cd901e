// Stand-in for XLua's DelegateBridgeBase and the hand-written half of DelegateBridge (generated half: src/XLua).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>A Lua function (registry ref luaReference) that C# calls through the generated methods.</summary>
    public abstract class DelegateBridgeBase : LuaBase
    {
        public int errorFuncRef;

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>lua_pcall; a script error cuts the stack back below errFunc and is thrown as LuaException.</summary>
        public void PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            if (LuaAPI.lua_pcall(L, nArgs, nResults, errFunc) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
        }
    }

    public partial class DelegateBridge : DelegateBridgeBase
    {
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>Calls the function with args and reads its first result as returnType (nothing for void).</summary>
        public object InvokeLua(Type returnType, object[] args)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                foreach (object a in args)
                {
                    luaEnv.translator.PushAny(L, a);
                }
                bool hasResult = returnType != typeof(void);
                PCall(L, args.Length, hasResult ? 1 : 0, errFunc);
                object ret = hasResult ? luaEnv.translator.GetObject(L, errFunc + 1, returnType) : null;
                LuaAPI.lua_settop(L, errFunc - 1);
                return ret;
            }
        }

        /// <summary>A delegate of the given type whose calls go to the Lua function.</summary>
        public Delegate GetDelegateByType(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(this), typeof(DelegateBridge).GetMethod("InvokeLua"), Expression.Constant(invoke.ReturnType), args);
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(type, body, ps).Compile();
        }
    }
}
