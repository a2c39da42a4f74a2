/*
 * Each public method lets a C# delegate signature call one Lua function. It takes the environment
 * lock, calls pcall_prepare with errorFuncRef and luaReference, pushes its parameters in
 * declaration order, runs PCall with the argument and result counts, reads any single result back
 * as the C# return type, and resets the Lua stack. Every method works on luaEnv's raw state under
 * luaEnv.luaEnvLock, and most also use luaEnv.translator. The index top returned by pcall_prepare
 * anchors every step: the first result is read at top + 1, and lua_settop(top - 1) drops the slot
 * at top and everything above it. The methods differ only in how each parameter type is pushed and
 * how the result is converted.
 */
using System;
using System.Collections.Generic;

namespace XLua 
{
    using UnityEngine;
    using LuaAPI = XLua.LuaDLL.Lua;
    

    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Calls the Lua function with an object and two floats and expects no result. p0 goes
        /// through PushAny, which chooses its conversion from the runtime value, while both floats
        /// are pushed as Lua numbers.
        /// </summary>
        public void __Gen_Delegate_Imp102(object p0, float p1, float p2)
        {
            // Holding luaEnvLock across the pushes, the call and the stack reset keeps other code
            // that takes the same lock from using rawL in between, so these steps run as one
            // sequence on the shared stack.
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                // top is the index pcall_prepare returns after placing the handler and the target
                // function; results land from top + 1, and resetting to top - 1 later removes
                // everything this call added.
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                
                // Lua receives the values in the order they were pushed, so p0 is its first
                // parameter; 3 must equal the number of values pushed after pcall_prepare, and 0
                // asks for no results.
                PCall(_L, 3, 0, top);
                // Restores the stack height to just below top so that repeated calls through this
                // bridge do not leave values behind.
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes three objects and a UnityEngine.LogType with no result. The enum goes through
        /// translator.Push, chosen by its static type, instead of PushAny, so four values match the
        /// count of 4 given to PCall.
        /// </summary>
        public void __Gen_Delegate_Imp103(object p0, object p1, object p2, UnityEngine.LogType p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushAny(_L, p2);
                translator.Push(_L, p3);
                
                PCall(_L, 4, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and converts its single result to
        /// DebugLevelType.
        /// </summary>
        public GameFramework.Debugging.MyDebug.DebugLevelType __Gen_Delegate_Imp104()
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                // With 0 arguments only the function sits above top; asking for 1 result places
                // that result at top + 1.
                PCall(_L, 0, 1, top);
                // Get converts the Lua value at top + 1 through the translator and must run before
                // lua_settop, which discards that slot.
                GameFramework.Debugging.MyDebug.DebugLevelType __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one DebugLevelType value, pushed with the translator's Push overload for its
        /// static type, and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp105(GameFramework.Debugging.MyDebug.DebugLevelType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result as a bool; no translator
        /// is fetched because only raw API calls are needed.
        /// </summary>
        public bool __Gen_Delegate_Imp106()
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                PCall(_L, 0, 1, top);
                // lua_toboolean follows Lua truthiness: only nil and false give false, so a Lua
                // result of 0 or an empty string returns true.
                bool __gen_ret = LuaAPI.lua_toboolean(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one object followed by a variable number of extra objects, which arrive in Lua as
        /// separate arguments rather than as one table, and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp107(object p0, object[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                // A null array adds no extra arguments, so the Lua function then sees only p0.
                if(p1 != null)
                {
                    // Each element is pushed on its own through PushAny, keeping the array order
                    // as the Lua parameter order after p0.
                    for(int __gen_i = 0; __gen_i < p1.Length; ++__gen_i)
                    {
                        translator.PushAny(_L, p1[__gen_i]);
                    }
                }
                
                // The count is 1 for p0 plus the array length: p1 of length 2 gives 3 arguments,
                // and a null p1 gives 1, matching what the loop pushed.
                PCall(_L, 1 + (p1 == null ? 0 : p1.Length), 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes two Vector3 values, a Color, a float and a bool with no result. Vector3 and Color
        /// use the translator's dedicated pushers, and the bool goes through lua_pushboolean,
        /// giving 5 arguments.
        /// </summary>
        public void __Gen_Delegate_Imp108(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Color p2, float p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // Both Vector3 values use the same dedicated pusher; their order decides which one
                // Lua sees as its first parameter.
                translator.PushUnityEngineVector3(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                translator.PushUnityEngineColor(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                LuaAPI.lua_pushboolean(_L, p4);
                
                PCall(_L, 5, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes Vector3, Color, Vector3 and float with no result. The pusher sequence mirrors
        /// this parameter order exactly, since Lua receives arguments by position only.
        /// </summary>
        public void __Gen_Delegate_Imp109(UnityEngine.Vector3 p0, UnityEngine.Color p1, UnityEngine.Vector3 p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(_L, p0);
                translator.PushUnityEngineColor(_L, p1);
                translator.PushUnityEngineVector3(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                
                PCall(_L, 4, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes a Rect, a Color and a float with no result. Rect goes through the generic Push
        /// overload, while Color has its own pusher.
        /// </summary>
        public void __Gen_Delegate_Imp110(UnityEngine.Rect p0, UnityEngine.Color p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.PushUnityEngineColor(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                
                PCall(_L, 3, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes a Vector3, a Color and two floats, 4 arguments in all, and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp111(UnityEngine.Vector3 p0, UnityEngine.Color p1, float p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(_L, p0);
                translator.PushUnityEngineColor(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                
                PCall(_L, 4, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes a Rect and a Color with no result; the count of 2 matches the two pushes.
        /// </summary>
        public void __Gen_Delegate_Imp112(UnityEngine.Rect p0, UnityEngine.Color p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.PushUnityEngineColor(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes a Color32 and a bool and returns the Lua result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp113(UnityEngine.Color32 p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                LuaAPI.lua_pushboolean(_L, p1);
                
                PCall(_L, 2, 1, top);
                // The string is read into a managed string while the result slot still exists;
                // after lua_settop that slot is gone.
                string __gen_ret = LuaAPI.lua_tostring(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two ColorHSV values and a float and converts the single result to a
        /// UnityEngine.Color.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp114(GameFramework.Display.Other.ColorHSV p0, GameFramework.Display.Other.ColorHSV p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.Push(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                
                PCall(_L, 3, 1, top);
                // Get fills the Color from the value at top + 1 using the translator's conversion
                // for that type, before the stack is reset.
                UnityEngine.Color __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes one ColorHSV value and returns the Lua result read with lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp115(GameFramework.Display.Other.ColorHSV p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, top);
                string __gen_ret = LuaAPI.lua_tostring(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two ColorHSV values and returns the result under Lua truthiness, so any value
        /// other than nil or false gives true.
        /// </summary>
        public bool __Gen_Delegate_Imp116(GameFramework.Display.Other.ColorHSV p0, GameFramework.Display.Other.ColorHSV p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, top);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts in the Color-to-ColorHSV direction: the Color uses its dedicated pusher, and
        /// the ColorHSV result is read back through Get.
        /// </summary>
        public GameFramework.Display.Other.ColorHSV __Gen_Delegate_Imp117(UnityEngine.Color p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineColor(_L, p0);
                
                PCall(_L, 1, 1, top);
                GameFramework.Display.Other.ColorHSV __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts in the ColorHSV-to-Color direction: the ColorHSV is pushed with the generic
        /// Push, and the Color result is read back through Get.
        /// </summary>
        public UnityEngine.Color __Gen_Delegate_Imp118(GameFramework.Display.Other.ColorHSV p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, top);
                UnityEngine.Color __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a Color32 through the generic Push, unlike Color, which has a dedicated pusher,
        /// and reads a ColorHSV result.
        /// </summary>
        public GameFramework.Display.Other.ColorHSV __Gen_Delegate_Imp119(UnityEngine.Color32 p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, top);
                GameFramework.Display.Other.ColorHSV __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a ColorHSV and reads the single result back as a Color32 through the translator.
        /// </summary>
        public UnityEngine.Color32 __Gen_Delegate_Imp120(GameFramework.Display.Other.ColorHSV p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, top);
                UnityEngine.Color32 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a ColorHSV and an arbitrary object and returns the result under Lua truthiness.
        /// </summary>
        public bool __Gen_Delegate_Imp121(GameFramework.Display.Other.ColorHSV p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                translator.PushAny(_L, p1);
                
                PCall(_L, 2, 1, top);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a ColorHSV and returns the result as an int.
        /// </summary>
        public int __Gen_Delegate_Imp122(GameFramework.Display.Other.ColorHSV p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                
                PCall(_L, 1, 1, top);
                // The result is read with xlua_tointeger rather than lua_tonumber, which is the
                // call used for the float result elsewhere in this class.
                int __gen_ret = LuaAPI.xlua_tointeger(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a float and returns a Vector3; the translator is needed only to read the result,
        /// because the float is pushed with the raw API.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp123(float p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_pushnumber(_L, p0);
                
                PCall(_L, 1, 1, top);
                UnityEngine.Vector3 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a ColorHSV followed by four floats, 5 arguments in all, and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp124(GameFramework.Display.Other.ColorHSV p0, float p1, float p2, float p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                LuaAPI.lua_pushnumber(_L, p4);
                
                PCall(_L, 5, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes a Color through its dedicated pusher and reads a Vector3 result through Get.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp125(UnityEngine.Color p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineColor(_L, p0);
                
                PCall(_L, 1, 1, top);
                UnityEngine.Vector3 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and a float and returns the result under Lua truthiness.
        /// </summary>
        public bool __Gen_Delegate_Imp126(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                
                PCall(_L, 2, 1, top);
                bool __gen_ret = LuaAPI.lua_toboolean(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a float and returns the Lua result as a System.Collections.IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp127(float p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_pushnumber(_L, p0);
                
                PCall(_L, 1, 1, top);
                // GetObject is asked for the IEnumerator type. A null it returns passes through
                // the cast as null, while a non-null object that does not implement IEnumerator
                // makes the cast throw InvalidCastException.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes object, float, object, Vector3 and float, 5 arguments in all, and returns the
        /// result as an IEnumerator through the same GetObject-and-cast step.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp128(object p0, float p1, object p2, UnityEngine.Vector3 p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushUnityEngineVector3(_L, p3);
                LuaAPI.lua_pushnumber(_L, p4);
                
                PCall(_L, 5, 1, top);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object, a Vector3 and a float, and returns the result as an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp129(object p0, UnityEngine.Vector3 p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                LuaAPI.lua_pushnumber(_L, p2);
                
                PCall(_L, 3, 1, top);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects, a Vector3 and a float, 4 arguments in all, and returns an
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp130(object p0, object p1, UnityEngine.Vector3 p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushUnityEngineVector3(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                
                PCall(_L, 4, 1, top);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object, two Vector3 values and a float, and returns an IEnumerator; both
        /// Vector3 values use the dedicated pusher.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp131(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                translator.PushUnityEngineVector3(_L, p2);
                LuaAPI.lua_pushnumber(_L, p3);
                
                PCall(_L, 4, 1, top);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a float followed by an object, the reverse of the object-first layouts above, and
        /// returns an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp132(float p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_pushnumber(_L, p0);
                translator.PushAny(_L, p1);
                
                PCall(_L, 2, 1, top);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(_L, top + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result as a float.
        /// </summary>
        public float __Gen_Delegate_Imp133()
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                
                PCall(_L, 0, 1, top);
                // lua_tonumber yields a double that is narrowed to float, so 0.1 becomes 0.1f; a
                // result Lua cannot convert to a number reads as 0.
                float __gen_ret = (float)LuaAPI.lua_tonumber(_L, top + 1);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a Vector3 and a float and reads a Vector3 result back through Get.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp134(UnityEngine.Vector3 p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(_L, p0);
                LuaAPI.lua_pushnumber(_L, p1);
                
                PCall(_L, 2, 1, top);
                UnityEngine.Vector3 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a Vector3 and a UnityEngine.Plane, the Plane going through the generic Push, and
        /// returns a Vector3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp135(UnityEngine.Vector3 p0, UnityEngine.Plane p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 1, top);
                UnityEngine.Vector3 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes three Vector3 values, all through the dedicated pusher, and returns a Vector3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp136(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                translator.PushUnityEngineVector3(_L, p2);
                
                PCall(_L, 3, 1, top);
                UnityEngine.Vector3 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two Vector3 values and a Quaternion, which has its own dedicated pusher, and
        /// returns a Vector3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp137(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Quaternion p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(_L, p0);
                translator.PushUnityEngineVector3(_L, p1);
                translator.PushUnityEngineQuaternion(_L, p2);
                
                PCall(_L, 3, 1, top);
                UnityEngine.Vector3 __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects and reads the single result back as a UnityEngine.Bounds through Get.
        /// </summary>
        public UnityEngine.Bounds __Gen_Delegate_Imp138(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                
                PCall(_L, 2, 1, top);
                UnityEngine.Bounds __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects and two bools with no result; the bools are pushed with
        /// lua_pushboolean in parameter order.
        /// </summary>
        public void __Gen_Delegate_Imp139(object p0, object p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                LuaAPI.lua_pushboolean(_L, p2);
                LuaAPI.lua_pushboolean(_L, p3);
                
                PCall(_L, 4, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes two objects and a MessageType enum with no result; the enum uses the Push
        /// overload for its static type.
        /// </summary>
        public void __Gen_Delegate_Imp140(object p0, object p1, GameFramework.EditorExtras.HelpBoxAttribute.MessageType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.Push(_L, p2);
                
                PCall(_L, 3, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes three objects and an int with no result.
        /// </summary>
        public void __Gen_Delegate_Imp141(object p0, object p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.PushAny(_L, p1);
                translator.PushAny(_L, p2);
                // The int is pushed with xlua_pushinteger rather than lua_pushnumber, which is the
                // call used for floats in this class.
                LuaAPI.xlua_pushinteger(_L, p3);
                
                PCall(_L, 4, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes an object, a ResultType enum, then two more objects, 4 arguments in all, with no
        /// result. The enum sits second, so Lua sees it as its second parameter.
        /// </summary>
        public void __Gen_Delegate_Imp142(object p0, GameFramework.Facebook.Messages.FacebookAppRequestMessage.ResultType p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                translator.PushAny(_L, p2);
                translator.PushAny(_L, p3);
                
                PCall(_L, 4, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes an object and a ResultType enum with no result.
        /// </summary>
        public void __Gen_Delegate_Imp143(object p0, GameFramework.Facebook.Messages.FacebookFriendsUsingAppMessage.ResultType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Has the same object-plus-enum shape as the method above, but the enum is a different
        /// nested ResultType type, so a separate method with its own Push overload is needed.
        /// </summary>
        public void __Gen_Delegate_Imp144(object p0, GameFramework.Facebook.Messages.FacebookLoginMessage.ResultType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                
                PCall(_L, 2, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes an object, a ResultType enum and another object, 3 arguments in all, with no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp145(object p0, GameFramework.Facebook.Messages.FacebookShareLinkMessage.ResultType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                translator.PushAny(_L, p2);
                
                PCall(_L, 3, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes an object, a ResultType enum and another object with no result; it differs from
        /// the method above only in the enum type.
        /// </summary>
        public void __Gen_Delegate_Imp146(object p0, GameFramework.Facebook.Messages.FacebookUserPictureMessage.ResultType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                translator.Push(_L, p1);
                translator.PushAny(_L, p2);
                
                PCall(_L, 3, 0, top);
                LuaAPI.lua_settop(_L, top - 1);
            }
        }
        
        /// <summary>
        /// Passes one object and reads the single result back as a System.DateTime through the
        /// translator.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp147(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _L = luaEnv.rawL;
                var top = LuaAPI.pcall_prepare(_L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(_L, p0);
                
                PCall(_L, 1, 1, top);
                // The DateTime is filled from top + 1 before lua_settop removes that slot and the
                // rest of this call's stack values.
                System.DateTime __gen_ret;translator.Get(_L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(_L, top - 1);
                return __gen_ret;
            }
        }
        
    }
    
}
