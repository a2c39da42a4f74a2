// Stand-in for the xLua runtime (Tencent): LuaBase, LuaTable and LuaFunction, C# handles on Lua values kept in the registry.
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public abstract class LuaBase : IDisposable
    {
        protected internal int luaReference;
        protected internal LuaEnv luaEnv;
        bool disposed;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (luaEnv == null || luaEnv.IsDisposed)
            {
                return;
            }
            if (disposeManagedResources)
            {
                lock (luaEnv.luaEnvLock)
                {
                    if (!luaEnv.IsDisposed)
                    {
                        LuaAPI.luaL_unref(luaEnv.rawL, LuaAPI.LUA_REGISTRYINDEX, luaReference);
                    }
                }
            }
            else
            {
                luaEnv.EnqueueUnref(luaReference);
            }
        }

        internal virtual void push(IntPtr L)
        {
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, luaReference);
        }

        protected IntPtr AliveState()
        {
            if (disposed || luaEnv.IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            return luaEnv.rawL;
        }
    }

    /// <summary>
    /// xLua's LuaTable also has ForEach, GetKeys and Cast. This stub has none of them, so a table
    /// here can't be walked or turned into a C# interface or delegate.
    /// </summary>
    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public T Get<T>(string key)
        {
            T value;
            Get(key, out value);
            return value;
        }

        public TValue Get<TKey, TValue>(TKey key)
        {
            TValue value;
            Get(key, out value);
            return value;
        }

        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaAPI.lua_gettop(L);
                translator.CallHelper(L, ObjectTranslator.Helper.GetTable, oldTop, this, key);
                translator.Get(L, -1, out value);
                LuaAPI.lua_settop(L, oldTop);
            }
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                int oldTop = LuaAPI.lua_gettop(L);
                luaEnv.translator.CallHelper(L, ObjectTranslator.Helper.SetTable, oldTop, this, key, value);
                LuaAPI.lua_settop(L, oldTop);
            }
        }

        public bool ContainsKey<TKey>(TKey key)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                int oldTop = LuaAPI.lua_gettop(L);
                luaEnv.translator.CallHelper(L, ObjectTranslator.Helper.GetTable, oldTop, this, key);
                bool found = !LuaAPI.lua_isnil(L, -1);
                LuaAPI.lua_settop(L, oldTop);
                return found;
            }
        }

        /// <summary>The value at a dotted path, e.g. "a.b.c"; default when a step is missing.</summary>
        public T GetInPath<T>(string path)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                int oldTop = LuaAPI.lua_gettop(L);
                luaEnv.translator.CallHelper(L, ObjectTranslator.Helper.GetPath, oldTop, this, path);
                T value;
                luaEnv.translator.Get(L, -1, out value);
                LuaAPI.lua_settop(L, oldTop);
                return value;
            }
        }

        public void SetInPath<T>(string path, T value)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                int oldTop = LuaAPI.lua_gettop(L);
                luaEnv.translator.CallHelper(L, ObjectTranslator.Helper.SetPath, oldTop, this, path, value);
                LuaAPI.lua_settop(L, oldTop);
            }
        }

        public int Length
        {
            get
            {
                lock (luaEnv.luaEnvLock)
                {
                    IntPtr L = AliveState();
                    push(L);
                    int n = (int)LuaAPI.lua_rawlen(L, -1);
                    LuaAPI.lua_pop(L, 1);
                    return n;
                }
            }
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                push(L);
                metaTable.push(L);
                LuaAPI.lua_setmetatable(L, -2);
                LuaAPI.lua_pop(L, 1);
            }
        }

        public override string ToString()
        {
            return "table :" + luaReference;
        }
    }

    /// <summary>
    /// xLua's LuaFunction also has Call(object[], Type[]), which converts results to given types,
    /// plus the Action and Func helpers and SetEnv. This stub has only the untyped Call and Cast.
    /// </summary>
    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>Calls the function; its results come back converted as by DoString.</summary>
        public object[] Call(params object[] args)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaAPI.lua_gettop(L);
                int nArgs = args == null ? 0 : args.Length;
                if (LuaAPI.lua_checkstack(L, nArgs + 2) == 0)
                {
                    throw new LuaException("stack overflow calling a Lua function");
                }
                int errFunc = LuaAPI.pcall_prepare(L, luaEnv.errorFuncRef, luaReference);
                for (int i = 0; i < nArgs; i++)
                {
                    translator.PushAny(L, args[i]);
                }
                if (LuaAPI.lua_pcallk(L, nArgs, LuaAPI.LUA_MULTRET, errFunc, IntPtr.Zero, IntPtr.Zero) != 0)
                {
                    LuaEnv.ThrowError(L, oldTop);
                }
                object[] results = translator.PopValues(L, errFunc);
                LuaAPI.lua_settop(L, oldTop);
                return results;
            }
        }

        // The body of delegates made from Lua functions (ObjectTranslator.GetDelegate).
        internal object InvokeForDelegate(object[] args, Type returnType)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaAPI.lua_gettop(L);
                LuaAPI.lua_checkstack(L, args.Length + 2);
                int errFunc = LuaAPI.pcall_prepare(L, luaEnv.errorFuncRef, luaReference);
                foreach (object arg in args)
                {
                    translator.PushAny(L, arg);
                }
                bool hasResult = returnType != typeof(void);
                if (LuaAPI.lua_pcallk(L, args.Length, hasResult ? 1 : 0, errFunc, IntPtr.Zero, IntPtr.Zero) != 0)
                {
                    LuaEnv.ThrowError(L, oldTop);
                }
                object result = null;
                if (hasResult)
                {
                    result = translator.GetObject(L, errFunc + 1, returnType);
                    if (result == null && returnType.IsValueType)
                    {
                        result = Activator.CreateInstance(returnType);
                    }
                }
                LuaAPI.lua_settop(L, oldTop);
                return result;
            }
        }

        /// <summary>The function as a C# delegate of type T.</summary>
        public T Cast<T>()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = AliveState();
                push(L);
                T d = luaEnv.translator.GetDelegate<T>(L, -1);
                LuaAPI.lua_pop(L, 1);
                return d;
            }
        }

        public override string ToString()
        {
            return "function :" + luaReference;
        }
    }
}
