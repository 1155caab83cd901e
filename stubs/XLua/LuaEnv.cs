// Stand-in for XLua's LuaEnv, LuaBase, LuaTable and LuaException, over KeraLua's Lua 5.4.
using System;
using System.Collections.Generic;
using KeraLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    /// <summary>One Lua state with the standard libraries; every use of it holds luaEnvLock.</summary>
    public class LuaEnv : IDisposable
    {
        public IntPtr rawL;
        public ObjectTranslator translator;
        public readonly object luaEnvLock = new object();
        // Registry ref of the error handler that adds a traceback to script errors.
        internal int errorFuncRef;

        private KeraLua.Lua m_lua;
        private LuaTable m_global;
        private readonly Queue<int> m_refsToRelease = new Queue<int>();

        public LuaEnv()
        {
            m_lua = new KeraLua.Lua(true);
            rawL = m_lua.Handle;
            translator = new ObjectTranslator(this, rawL);
            m_lua.LoadString("return function(msg) return debug.traceback(tostring(msg), 2) end", "xlua_errfunc");
            m_lua.PCall(0, 1, 0);
            errorFuncRef = m_lua.Ref(LuaRegistry.Index);
            m_lua.PushGlobalTable();
            m_global = new LuaTable(m_lua.Ref(LuaRegistry.Index), this);
        }

        /// <summary>The table of Lua's globals.</summary>
        public LuaTable Global
        {
            get { return m_global; }
        }

        /// <summary>Runs a chunk and returns its results (converted as ObjectTranslator.GetObject does with object).</summary>
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            lock (luaEnvLock)
            {
                int oldTop = m_lua.GetTop();
                int errFunc = oldTop + 1;
                LuaAPI.lua_getref(rawL, errorFuncRef);
                if (m_lua.LoadString(chunk, chunkName) != LuaStatus.OK)
                {
                    ThrowExceptionFromError(oldTop);
                }
                if (m_lua.PCall(0, -1, errFunc) != LuaStatus.OK)
                {
                    ThrowExceptionFromError(oldTop);
                }
                var results = new object[m_lua.GetTop() - errFunc];
                for (int i = 0; i < results.Length; i++)
                {
                    results[i] = translator.GetObject(rawL, errFunc + 1 + i, typeof(object));
                }
                m_lua.SetTop(oldTop);
                return results;
            }
        }

        /// <summary>Takes the error message on top of the stack, cuts the stack back to oldTop and throws it.</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            string message = LuaAPI.lua_tostring(rawL, -1) ?? "unknown Lua error";
            m_lua.SetTop(oldTop);
            throw new LuaException(message);
        }

        /// <summary>Frees the registry refs of Lua values whose C# holders were collected.</summary>
        public void Tick()
        {
            lock (luaEnvLock)
            {
                lock (m_refsToRelease)
                {
                    while (m_refsToRelease.Count > 0)
                    {
                        m_lua.Unref(LuaRegistry.Index, m_refsToRelease.Dequeue());
                    }
                }
            }
        }

        /// <summary>A full collection of Lua's garbage (C# objects Lua no longer holds are let go).</summary>
        public void FullGc()
        {
            lock (luaEnvLock)
            {
                Tick();
                m_lua.GarbageCollector(LuaGC.Collect, 0);
            }
        }

        internal void ReleaseLater(int reference)
        {
            lock (m_refsToRelease)
            {
                m_refsToRelease.Enqueue(reference);
            }
        }

        public void Dispose()
        {
            lock (luaEnvLock)
            {
                if (m_lua != null)
                {
                    m_lua.Close();
                    m_lua = null;
                    rawL = IntPtr.Zero;
                }
            }
        }
    }

    /// <summary>A Lua value held in the registry by reference.</summary>
    public abstract class LuaBase : IDisposable
    {
        public LuaEnv luaEnv;
        public int luaReference;
        private bool m_disposed;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            if (!m_disposed && luaEnv != null)
            {
                luaEnv.ReleaseLater(luaReference);
            }
        }

        internal void Push(IntPtr L)
        {
            LuaAPI.lua_getref(L, luaReference);
        }

        public void Dispose()
        {
            if (m_disposed)
            {
                return;
            }
            m_disposed = true;
            GC.SuppressFinalize(this);
            luaEnv.ReleaseLater(luaReference);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>The field key, as T (a Lua function read as DelegateBridge or a delegate type calls it).</summary>
        public T Get<T>(string key)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int oldTop = LuaAPI.lua_gettop(L);
                Push(L);
                KeraLua.Lua.FromIntPtr(L).GetField(-1, key);
                T v;
                luaEnv.translator.Get(L, -1, out v);
                LuaAPI.lua_settop(L, oldTop);
                return v;
            }
        }
    }
}
