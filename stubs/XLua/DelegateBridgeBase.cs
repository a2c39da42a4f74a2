// Stand-in for the xLua runtime (Tencent): DelegateBridgeBase and the runtime half of DelegateBridge (the generated half is in src/XLua).
using System;
using System.Collections.Generic;
using System.Threading;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>A Lua function that C# calls through generated __Gen_Delegate_Imp* methods.</summary>
    public class DelegateBridgeBase : LuaBase
    {
        protected internal int errorFuncRef;

        public DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>
        /// lua_pcall of the function pushed by pcall_prepare; a Lua error resets the stack to
        /// below errFunc and is thrown as a LuaException. Returns 0.
        /// </summary>
        protected int PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            int status = LuaAPI.lua_pcallk(L, nArgs, nResults, errFunc, IntPtr.Zero, IntPtr.Zero);
            if (status != 0)
            {
                LuaEnv.ThrowError(L, errFunc - 1);
            }
            return status;
        }
    }

    public partial class DelegateBridge : DelegateBridgeBase
    {
        // Error-handler stack indexes of the open InvokeSession calls (they may nest).
        readonly Stack<int> sessions = new Stack<int>();

        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        // The session calls that hot-fix-injected code uses for methods with no generated
        // __Gen_Delegate_Imp: start, push the arguments, invoke, end.
        public void InvokeSessionStart()
        {
            Monitor.Enter(luaEnv.luaEnvLock);
            try
            {
                sessions.Push(LuaAPI.pcall_prepare(luaEnv.rawL, errorFuncRef, luaReference));
            }
            catch
            {
                Monitor.Exit(luaEnv.luaEnvLock);
                throw;
            }
        }

        public void InParam<T>(T p)
        {
            luaEnv.translator.PushAny(luaEnv.rawL, p);
        }

        public void Invoke(int nRet)
        {
            IntPtr L = luaEnv.rawL;
            int errFunc = sessions.Peek();
            int nArgs = LuaAPI.lua_gettop(L) - errFunc - 1;
            try
            {
                PCall(L, nArgs, nRet, errFunc);
            }
            catch
            {
                // The injected code has no finally: close the session here.
                sessions.Pop();
                Monitor.Exit(luaEnv.luaEnvLock);
                throw;
            }
        }

        public void InvokeSessionEnd()
        {
            LuaAPI.lua_settop(luaEnv.rawL, sessions.Pop() - 1);
            Monitor.Exit(luaEnv.luaEnvLock);
        }
    }
}
