// Generated xLua hot-fix bridges Imp32..581 (the part of DelegateBridge missing from the first commit), in the form of the other DelegateBridge parts.
using System;

namespace XLua
{
    using LuaAPI = XLua.LuaDLL.Lua;

    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Every bridge here follows one pattern: under luaEnv.luaEnvLock, so only one thread at a
        /// time touches the shared Lua state, pcall_prepare pushes the error handler and then the
        /// Lua function held in luaReference and returns the handler's stack index as top. The
        /// function sits at top + 1 with the arguments pushed after it, and the closing
        /// lua_settop(top - 1) drops the handler and whatever the call left, restoring the stack to
        /// its height before the call.
        /// </summary>
        public void __Gen_Delegate_Imp32(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // PushAny chooses how to push p0 from its runtime type, since the parameter is
                // typed only as object.
                translator.PushAny(_L, p0);
                
                // The counts given to PCall are the arguments pushed (1) and the results wanted
                // (0); they must match the pushes above or the Lua function would see the wrong
                // arguments.
                PCall(_L, 1, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        public string __Gen_Delegate_Imp37(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, top);
                // After the call the function's slot holds the first result, so it is read at top
                // + 1; lua_tostring gives null for a nil result.
                string __gen_ret = LuaAPI.lua_tostring(_L, top + 1);
                // The result is copied out before settop, which discards the Lua value it came
                // from.
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp38(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // Arguments are pushed in parameter order, so p0 becomes the Lua function's first
                // parameter.
                translator.PushAny(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        public int __Gen_Delegate_Imp39(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, top);
                // A result that is not a number or numeric string reads as 0 here, as in Lua's own
                // integer conversion.
                int __gen_ret = LuaAPI.xlua_tointeger(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp40(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // p1 is pushed directly as a Lua integer rather than boxed through PushAny.
                LuaAPI.xlua_pushinteger(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        public bool __Gen_Delegate_Imp41(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, top);
                // Lua truthiness applies: only nil and false read as false, so a returned 0 or
                // empty string gives true.
                bool __gen_ret = LuaAPI.lua_toboolean(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp42(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushboolean(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        public float __Gen_Delegate_Imp54(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, top);
                // lua_tonumber returns a double, narrowed here to float, so large or very precise
                // values lose digits; a non-number gives 0.
                float __gen_ret = (float)LuaAPI.lua_tonumber(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        public bool __Gen_Delegate_Imp272(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.xlua_pushinteger(_L, p1);
                
                // Two arguments in, the object and the integer, and one boolean result out, read
                // with the same truthiness as Imp41.
                PCall(_L, 2, 1, top);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        public System.Collections.IEnumerator __Gen_Delegate_Imp422(object p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushstring(_L, p1);
                
                PCall(_L, 2, 1, top);
                // GetObject converts the Lua result, asked for as IEnumerator, and the returned
                // object is cast to that type.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp580(object p0, Count_Type p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // Count_Type goes through the typed Push overload, unlike the object arguments,
                // which use PushAny.
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        public LC_PersistentData __Gen_Delegate_Imp581()
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                // No arguments are pushed, so the argument count is 0; the one result is converted
                // to LC_PersistentData the same way Imp422 converts its IEnumerator.
                PCall(_L, 0, 1, top);
                LC_PersistentData __gen_ret = (LC_PersistentData)translator.GetObject(_L, top + 1, typeof(LC_PersistentData));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }

    }
}
