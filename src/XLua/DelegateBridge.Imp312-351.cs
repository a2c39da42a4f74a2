/*
 * Calls Lua functions through typed .NET signatures. Each method invokes the one Lua function this
 * bridge references (luaReference) under the error handler (errorFuncRef). It marshals the .NET
 * arguments onto the Lua stack, converts the single result, if any, back to the declared .NET type
 * and restores the stack. Every method shares luaEnv's raw state, translator and lock, and keeps
 * the same order: lock, pcall_prepare, push arguments, PCall, read the result at errFunc + 1, then
 * lua_settop(errFunc - 1). Enum results come back through the typed Get overload, other
 * reference-typed results through GetObject plus a cast, and strings through lua_tostring.
 * Booleans, ints and floating-point numbers are pushed with the matching Lua push call rather than
 * through the translator.
 */
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Returns an enum result from a one-argument call; the enum is filled through the
        /// out-parameter Get overload, so no cast from object is involved.
        /// </summary>
        public GameFramework.Localisation.Components.LocalisationConfiguration.SetupModeType __Gen_Delegate_Imp312(object p0)
        {
            // The lock serialises all use of the single Lua state owned by luaEnv, so one
            // invocation's pushes, call and stack reset cannot interleave with another thread's.
            // The lock statement releases it even if the body exits by an exception.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // pcall_prepare leaves the error handler at index errFunc with the bound function
                // directly above it, which is what the later read at errFunc + 1 and the reset to
                // errFunc - 1 depend on. Example: with 3 values already on the stack, the handler
                // lands at 4 (errFunc = 4) and the function at 5.
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                // PushAny chooses the Lua representation from p0's runtime type, which is why the
                // parameter can be declared as plain object.
                translator.PushAny(L, p0);
                
                // One argument and one expected result, with the handler at errFunc as message
                // handler. Lua pops the function and its argument and places the result where the
                // function was, so in the example it sits at 5, errFunc + 1.
                PCall(L, 1, 1, errFunc);
                // The result has to be read before the truncation below, because that truncation
                // removes it from the stack.
                GameFramework.Localisation.Components.LocalisationConfiguration.SetupModeType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                
                // Truncating to errFunc - 1 drops both the handler and the result, returning the
                // stack to its height before pcall_prepare (3 in the example). Without it, two
                // slots would accumulate on every call.
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void counterpart taking an object and a SetupModeType. It requests no results, so after
        /// the call only the handler remains above the original stack.
        /// </summary>
        public void __Gen_Delegate_Imp313(object p0, GameFramework.Localisation.Components.LocalisationConfiguration.SetupModeType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The enum parameter goes through the typed Push overload instead of PushAny, so
                // the translator pushes it by its static enum type.
                translator.Push(L, p1);
                
                // Two arguments sit above the function, hence nArgs = 2. nResults = 0 discards
                // whatever the Lua function returns.
                PCall(L, 2, 0, errFunc);
                
                // With no results kept, this truncation only removes the handler.
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a LocalisationData array produced by a one-argument Lua call.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.LocalisationData[] __Gen_Delegate_Imp314(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // GetObject is asked for the array type and its object result is cast. A null
                // return stays null, while an object of any other type makes the cast throw
                // InvalidCastException.
                GameFramework.Localisation.ObjectModel.LocalisationData[] __gen_ret = (GameFramework.Localisation.ObjectModel.LocalisationData[])translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.LocalisationData[]));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same call shape as the array method above, but the result is converted to string[].
        /// </summary>
        public string[] __Gen_Delegate_Imp315(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // The conversion target is string[], so the Lua result must be something the
                // translator can turn into a string array for the cast to succeed.
                string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument call returning string[]; nothing is pushed between pcall_prepare and
        /// PCall.
        /// </summary>
        public string[] __Gen_Delegate_Imp316()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                
                // nArgs = 0 means the function is the top value when the call starts, so the
                // result replaces it at errFunc + 1. Example: errFunc = 4 puts the result at 5.
                PCall(L, 0, 1, errFunc);
                string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument call whose single result is converted to one LocalisationData instance.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.LocalisationData __Gen_Delegate_Imp317()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                
                PCall(L, 0, 1, errFunc);
                // A null GetObject result passes through the cast as null; any non-matching type
                // throws.
                GameFramework.Localisation.ObjectModel.LocalisationData __gen_ret = (GameFramework.Localisation.ObjectModel.LocalisationData)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.LocalisationData));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects and a bool in parameter order, so the Lua function receives them as
        /// its first, second and third parameters, and returns text.
        /// </summary>
        public string __Gen_Delegate_Imp318(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // lua_pushboolean pushes a native Lua boolean, so p2 arrives as true or false
                // rather than as a wrapped object.
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                PCall(L, 3, 1, errFunc);
                // Under the Lua C API, lua_tostring converts a number result to its string form
                // and gives no string (null) for any value that is neither string nor number, such
                // as nil.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes p0 followed by every element of p1 as separate Lua arguments and returns text.
        /// </summary>
        public string __Gen_Delegate_Imp319(object p0, object[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // A null p1 adds nothing beyond p0, and an empty array adds nothing either, so
                // both end up as a one-argument call.
                if(p1 != null) {
                    // Elements are pushed in array order, so p1[0] becomes the Lua function's
                    // second parameter, p1[1] its third, and so on.
                    for(int __gen_i = 0; __gen_i < p1.Length; __gen_i++) {
                        translator.PushAny(L, p1[__gen_i]);
                    }
                }
                
                // The count has to equal the number of pushes: 1 for p0 plus p1.Length. Example:
                // p1 = {"a", 7} pushes 3 values and passes nArgs = 3, while p1 = null passes 1. A
                // smaller count would make Lua take a pushed argument as the function.
                PCall(L, 1 + (p1 == null ? 0 : p1.Length), 1, errFunc);
                // The single result is read as text; a non-string, non-number result gives null.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument call converting its result to Dictionary&lt;string, string[]&gt;.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string[]> __Gen_Delegate_Imp320()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                
                PCall(L, 0, 1, errFunc);
                // The cast requires GetObject to yield that exact dictionary type or null; any
                // other object throws InvalidCastException.
                System.Collections.Generic.Dictionary<string, string[]> __gen_ret = (System.Collections.Generic.Dictionary<string, string[]>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, string[]>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose result is handed back as a UnityEngine.Object reference.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp321(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // GetObject is asked for UnityEngine.Object, so any derived Unity object converted
                // by the translator passes the cast unchanged.
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object plus bool in, UnityEngine.Object out; the bool travels as a native Lua boolean.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp322(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                // Two pushes, hence nArgs = 2; one result is kept at errFunc + 1.
                PCall(L, 2, 1, errFunc);
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object, a SystemLanguage and a bool, in that order, and returns a
        /// UnityEngine.Object.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp323(object p0, UnityEngine.SystemLanguage p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The SystemLanguage value uses the typed Push overload, in contrast with the
                // object parameter before it.
                translator.Push(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                // Three pushes give nArgs = 3. The result still lands at errFunc + 1, because Lua
                // places results where the function was, whatever the argument count.
                PCall(L, 3, 1, errFunc);
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects and a bool in, UnityEngine.Object out; the same call shape as the previous
        /// method with an object in second place instead of the enum.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp324(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                PCall(L, 3, 1, errFunc);
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning a SystemLanguage, read through the typed out overload, as
        /// for the other enum results in this class.
        /// </summary>
        public UnityEngine.SystemLanguage __Gen_Delegate_Imp325(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // Get fills the enum from the value at errFunc + 1 before the stack is truncated
                // below.
                UnityEngine.SystemLanguage __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void call passing an object and a SystemLanguage; no result is requested.
        /// </summary>
        public void __Gen_Delegate_Imp326(object p0, UnityEngine.SystemLanguage p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // nResults = 0, so the truncation that follows only removes the handler.
                PCall(L, 2, 0, errFunc);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Zero-argument call whose result is converted to List&lt;string&gt;.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp327()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                
                PCall(L, 0, 1, errFunc);
                // The cast expects List<string> or null from GetObject and throws on any other
                // type.
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object plus bool in, GameObject out.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp328(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                PCall(L, 2, 1, errFunc);
                // GetObject is asked specifically for GameObject, not the broader
                // UnityEngine.Object used by the methods above.
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object plus bool in, Sprite out; the same pattern as the GameObject method with a
        /// different target type.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp329(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                PCall(L, 2, 1, errFunc);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Sprite));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning List&lt;Language&gt;.
        /// </summary>
        public System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.Language> __Gen_Delegate_Imp330(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // The long generic type appears twice, in the typeof and in the cast, and both
                // must name the same type for the conversion to succeed.
                System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.Language> __gen_ret = (System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.Language>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.Language>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning List&lt;LocalisationEntry&gt;.
        /// </summary>
        public System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.LocalisationEntry> __Gen_Delegate_Imp331(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.LocalisationEntry> __gen_ret = (System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.LocalisationEntry>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<GameFramework.Localisation.ObjectModel.LocalisationEntry>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning a dictionary keyed by string with LocalisationEntry values.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, GameFramework.Localisation.ObjectModel.LocalisationEntry> __Gen_Delegate_Imp332(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // A null from GetObject passes through the cast as null; an object of another type
                // throws.
                System.Collections.Generic.Dictionary<string, GameFramework.Localisation.ObjectModel.LocalisationEntry> __gen_ret = (System.Collections.Generic.Dictionary<string, GameFramework.Localisation.ObjectModel.LocalisationEntry>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, GameFramework.Localisation.ObjectModel.LocalisationEntry>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three objects are pushed in parameter order through PushAny, and one Language result is
        /// read back.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Language __Gen_Delegate_Imp333(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                // nArgs = 3 matches the three PushAny calls above.
                PCall(L, 3, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Language __gen_ret = (GameFramework.Localisation.ObjectModel.Language)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Language));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two-object variant returning a Language.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Language __Gen_Delegate_Imp334(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Language __gen_ret = (GameFramework.Localisation.ObjectModel.Language)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Language));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, one LocalisationEntry out.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.LocalisationEntry __Gen_Delegate_Imp335(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                GameFramework.Localisation.ObjectModel.LocalisationEntry __gen_ret = (GameFramework.Localisation.ObjectModel.LocalisationEntry)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.LocalisationEntry));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects and an int in, text out.
        /// </summary>
        public string __Gen_Delegate_Imp336(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // The int is pushed through xlua_pushinteger rather than the translator, so it is
                // never passed as an object.
                LuaAPI.xlua_pushinteger(L, p2);
                
                PCall(L, 3, 1, errFunc);
                // A non-string, non-number result gives null, as in the other string-returning
                // methods.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call converting its result to a single LocalisationData.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.LocalisationData __Gen_Delegate_Imp337(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.LocalisationData __gen_ret = (GameFramework.Localisation.ObjectModel.LocalisationData)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.LocalisationData));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The target is an interface type, IEnumerable&lt;IList&lt;string&gt;&gt;, so the cast
        /// succeeds for any object the translator returns that implements it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.IList<string>> __Gen_Delegate_Imp338(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                System.Collections.Generic.IEnumerable<System.Collections.Generic.IList<string>> __gen_ret = (System.Collections.Generic.IEnumerable<System.Collections.Generic.IList<string>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.IList<string>>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object plus int in, JSONNode out.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp339(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The int goes on as a Lua integer through xlua_pushinteger and becomes the second
                // Lua parameter.
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, JSONNode out.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp340(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an IEnumerable&lt;JSONNode&gt;; as with the other interface targets, GetObject
        /// is asked for the interface type itself.
        /// </summary>
        public System.Collections.Generic.IEnumerable<GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode> __Gen_Delegate_Imp341(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                System.Collections.Generic.IEnumerable<GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode> __gen_ret = (System.Collections.Generic.IEnumerable<GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.IEnumerable<GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode>));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning a JSONArray.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONArray __Gen_Delegate_Imp342(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONArray __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONArray)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONArray));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning a JSONObject.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONObject __Gen_Delegate_Imp343(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONObject __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONObject)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONObject));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning a JSONNode.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp344(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a double and returns a JSONNode; the translator is used only to convert the
        /// result, because the argument is pushed directly.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp345(double p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                // lua_pushnumber pushes the double as a Lua number.
                LuaDLL.Lua.lua_pushnumber(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Float variant: p0 is widened implicitly to double when passed to lua_pushnumber.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp346(float p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                // The widening keeps the float's exact binary value, so 0.1f arrives as
                // 0.100000001490116..., not 0.1.
                LuaDLL.Lua.lua_pushnumber(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Int variant returning a JSONNode; the int goes on through xlua_pushinteger.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp347(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Bool variant returning a JSONNode; the bool becomes a native Lua boolean.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __Gen_Delegate_Imp348(bool p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_pushboolean(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode __gen_ret = (GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode)translator.GetObject(L, errFunc + 1, typeof(GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNode));
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call returning a JSONNodeType, read with the typed Get overload like the
        /// other enum results.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNodeType __Gen_Delegate_Imp349(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONNodeType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void call with five arguments, pushed as two objects, two ints and a JSONTextMode, in
        /// that order.
        /// </summary>
        public void __Gen_Delegate_Imp350(object p0, object p1, int p2, int p3, GameFramework.Localisation.ObjectModel.Internal.SimpleJSON.JSONTextMode p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                // The JSONTextMode enum uses the typed Push overload.
                translator.Push(L, p4);
                
                // Five pushes give nArgs = 5. nResults = 0 discards any return value, leaving only
                // the handler for the truncation to remove.
                PCall(L, 5, 0, errFunc);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One-argument call returning a SubscribeTypeOptions enum, read through the typed out
        /// overload.
        /// </summary>
        public GameFramework.Messaging.Components.AbstractClasses.RunOnMessageAttribute.SubscribeTypeOptions __Gen_Delegate_Imp351(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = XLua.LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // The enum is read at errFunc + 1 before the truncation below discards it.
                GameFramework.Messaging.Components.AbstractClasses.RunOnMessageAttribute.SubscribeTypeOptions __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                
                XLua.LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
    }
}
