/*
 * Lets C# callers invoke a Lua function held by the bridge as if it were an ordinary method, with
 * one method for each combination of parameter and return types. Every method follows the same
 * steps. It takes the environment lock, prepares an error handler and the target function on the
 * shared Lua stack, and pushes each argument with the pusher for its C# type. It then makes a
 * protected call, reads results from just above the error-handler slot, and cuts the stack back to
 * the height it had before the call. The lock, rawL, the translator, errorFuncRef and luaReference
 * are shared by every method here. Methods with ref parameters ask Lua for extra results and copy
 * them back into the caller's variables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with a float and an untyped value, then converts its single
        /// result to a Tween.
        /// </summary>
        public DG.Tweening.Tween __Gen_Delegate_Imp658(float p0, object p1)
        {
        // Every method locks the same environment lock because they all push onto one Lua state,
        // rawL. Without the lock, two threads could interleave their arguments on the stack. The
        // lock is released even if PCall throws, but the settop below would then not run in this
        // method.
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            // errFunc is the stack index of the error handler. Results are read from errFunc + 1
            // upward after the call, and the stack is finally cut to errFunc - 1.
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    // A float widens to a Lua number, which is a double, without loss.
			    LuaAPI.lua_pushnumber(L, p0);
			    // p1 is typed object, so it goes through PushAny instead of one of the typed
			    // pushers.
			    translator.PushAny(L, p1);
            // Two arguments and one expected result. These counts must match the pushes above and
            // the read below, or the result index would point at the wrong slot.
            PCall(L, 2, 1, errFunc);
			// The result must be read before settop, because trimming the stack discards it.
			DG.Tweening.Tween __gen_ret = (DG.Tweening.Tween)translator.GetObject(L, errFunc + 1, typeof(DG.Tweening.Tween));
            // Example: with errFunc 4, the result sits at 5, and settop(3) drops every slot from 4
            // upward, so the caller's view of the stack is unchanged.
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Passes an untyped object and a RigidbodyType2D to Lua and asks for no result (nresults
        /// 0).
        /// </summary>
        public void __Gen_Delegate_Imp659(object p0, UnityEngine.RigidbodyType2D p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    // The enum goes through the translator's typed Push overload rather than PushAny.
			    translator.Push(L, p1);
            PCall(L, 2, 0, errFunc);
            // Even with zero results, settop still runs to drop the error-handler slot.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// Three arguments: an untyped object, a Vector2 with its own push method, and an int
        /// pushed as a Lua integer.
        /// </summary>
        public void __Gen_Delegate_Imp660(object p0, UnityEngine.Vector2 p1, int p2)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    translator.PushUnityEngineVector2(L, p1);
			    LuaAPI.xlua_pushinteger(L, p2);
            // The 3 here must equal the three pushes above.
            PCall(L, 3, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// Five arguments and no result. The floats become Lua numbers and the bool a Lua boolean,
        /// pushed in parameter order, which is the order in which the Lua function receives them.
        /// </summary>
        public void __Gen_Delegate_Imp661(object p0, float p1, float p2, bool p3, object p4)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.lua_pushnumber(L, p1);
			    LuaAPI.lua_pushnumber(L, p2);
			    LuaAPI.lua_pushboolean(L, p3);
			    translator.PushAny(L, p4);
            // Five pushes and five arguments. Zero results, so nothing is read back before the
            // trim.
            PCall(L, 5, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// Object, two numbers, object, and no return value.
        /// </summary>
        public void __Gen_Delegate_Imp662(object p0, float p1, float p2, object p3)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.lua_pushnumber(L, p1);
			    LuaAPI.lua_pushnumber(L, p2);
			    translator.PushAny(L, p3);
            PCall(L, 4, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// Returns an int that Lua computes from a DateTime. The DateTime is pushed through the
        /// translator's typed Push.
        /// </summary>
        public int __Gen_Delegate_Imp663(System.DateTime p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
                translator.Push(L, p0);
            PCall(L, 1, 1, errFunc);
			// xlua_tointeger reads the single result at errFunc + 1 as an integer.
			int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// A double goes in and the single result is read back as a DateTime.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp664(double p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    LuaAPI.lua_pushnumber(L, p0);
            PCall(L, 1, 1, errFunc);
			// The result is filled through the out overload of Get, not through GetObject and a
			// cast.
			System.DateTime __gen_ret;translator.Get( L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Pushes one untyped value and reads the result as a VersionsCompare through the out
        /// overload of Get.
        /// </summary>
        public VersionsCompare __Gen_Delegate_Imp665(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			VersionsCompare __gen_ret;translator.Get( L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Pushes an int and casts the object returned by GetObject to WorldInfo.
        /// </summary>
        public WorldInfo __Gen_Delegate_Imp666(int p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    LuaAPI.xlua_pushinteger(L, p0);
            PCall(L, 1, 1, errFunc);
			WorldInfo __gen_ret = (WorldInfo)translator.GetObject(L, errFunc + 1, typeof(WorldInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Six arguments: five untyped and a trailing bool. The 6 passed to PCall must stay in step
        /// with these pushes.
        /// </summary>
        public void __Gen_Delegate_Imp667(object p0, object p1, object p2, object p3, object p4, bool p5)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    translator.PushAny(L, p1);
			    translator.PushAny(L, p2);
			    translator.PushAny(L, p3);
			    translator.PushAny(L, p4);
			    LuaAPI.lua_pushboolean(L, p5);
            PCall(L, 6, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// Returns a 64-bit value. lua_toint64 keeps the full long range, which a 32-bit integer
        /// read would cut off.
        /// </summary>
        public long __Gen_Delegate_Imp668(object p0, object p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    translator.PushAny(L, p1);
            PCall(L, 2, 1, errFunc);
			long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Two untyped arguments. GetObject is given the JsonNode Type, and its result is cast to
        /// JsonNode.
        /// </summary>
        public NiceJson.JsonNode __Gen_Delegate_Imp669(object p0, object p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    translator.PushAny(L, p1);
            PCall(L, 2, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// An object and an int go in, and a JsonNode comes out.
        /// </summary>
        public NiceJson.JsonNode __Gen_Delegate_Imp670(object p0, int p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.xlua_pushinteger(L, p1);
            PCall(L, 2, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and a JsonNode comes out.
        /// </summary>
        public NiceJson.JsonNode __Gen_Delegate_Imp671(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// The one-argument JsonNode methods from here through Imp677 differ only in how the
        /// argument is pushed: int, long, float, double, decimal or bool.
        /// </summary>
        public NiceJson.JsonNode __Gen_Delegate_Imp672(int p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    LuaAPI.xlua_pushinteger(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        public NiceJson.JsonNode __Gen_Delegate_Imp673(long p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    // lua_pushint64 keeps all 64 bits of the long.
			    LuaAPI.lua_pushint64(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        public NiceJson.JsonNode __Gen_Delegate_Imp674(float p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    // The float widens to a Lua number, so any float value passes through exactly.
			    LuaAPI.lua_pushnumber(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        public NiceJson.JsonNode __Gen_Delegate_Imp675(double p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    // The double is pushed unchanged as a Lua number.
			    LuaAPI.lua_pushnumber(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        public NiceJson.JsonNode __Gen_Delegate_Imp676(decimal p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    // decimal is not a native Lua number type, so it goes through the translator's
			    // PushDecimal.
			    translator.PushDecimal(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        public NiceJson.JsonNode __Gen_Delegate_Imp677(bool p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    // The bool becomes a Lua boolean.
			    LuaAPI.lua_pushboolean(L, p0);
            PCall(L, 1, 1, errFunc);
			NiceJson.JsonNode __gen_ret = (NiceJson.JsonNode)translator.GetObject(L, errFunc + 1, typeof(NiceJson.JsonNode));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Takes an untyped value and returns a decimal, read through the out overload of Get.
        /// </summary>
        public decimal __Gen_Delegate_Imp678(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			decimal __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns a List&lt;string&gt;. GetObject receives the exact constructed generic type so
        /// that it matches the cast.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp679(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns the key collection of a Dictionary&lt;string, JsonNode&gt;. The nested generic
        /// type is passed to GetObject in full.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.KeyCollection __Gen_Delegate_Imp680(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.KeyCollection __gen_ret = (System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.KeyCollection)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.KeyCollection));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Works like the key-collection method but returns the dictionary's value collection.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.ValueCollection __Gen_Delegate_Imp681(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.ValueCollection __gen_ret = (System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.ValueCollection)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, NiceJson.JsonNode>.ValueCollection));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns an IEnumerator&lt;JsonNode&gt; taken from the single result.
        /// </summary>
        public System.Collections.Generic.IEnumerator<NiceJson.JsonNode> __Gen_Delegate_Imp682(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.IEnumerator<NiceJson.JsonNode> __gen_ret = (System.Collections.Generic.IEnumerator<NiceJson.JsonNode>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.IEnumerator<NiceJson.JsonNode>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to Camera.
        /// </summary>
        public UnityEngine.Camera __Gen_Delegate_Imp683(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			UnityEngine.Camera __gen_ret = (UnityEngine.Camera)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Camera));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to SpriteRenderer.
        /// </summary>
        public UnityEngine.SpriteRenderer __Gen_Delegate_Imp684(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			UnityEngine.SpriteRenderer __gen_ret = (UnityEngine.SpriteRenderer)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.SpriteRenderer));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Two untyped arguments go in, and one ParkourAIConfig comes out.
        /// </summary>
        public ParkourAIConfig __Gen_Delegate_Imp685(object p0, object p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    translator.PushAny(L, p1);
            PCall(L, 2, 1, errFunc);
			ParkourAIConfig __gen_ret = (ParkourAIConfig)translator.GetObject(L, errFunc + 1, typeof(ParkourAIConfig));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// An object and an int go in, and the result is cast to HeroAttribute.
        /// </summary>
        public HeroAttribute __Gen_Delegate_Imp686(object p0, int p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.xlua_pushinteger(L, p1);
            PCall(L, 2, 1, errFunc);
			HeroAttribute __gen_ret = (HeroAttribute)translator.GetObject(L, errFunc + 1, typeof(HeroAttribute));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// An object and an int go in, and the result is cast to QuestionAttribute.
        /// </summary>
        public QuestionAttribute __Gen_Delegate_Imp687(object p0, int p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.xlua_pushinteger(L, p1);
            PCall(L, 2, 1, errFunc);
			QuestionAttribute __gen_ret = (QuestionAttribute)translator.GetObject(L, errFunc + 1, typeof(QuestionAttribute));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Besides its return value, this method lets Lua replace the caller's string array through
        /// the ref parameter p3.
        /// </summary>
        public RankQuestionConfig __Gen_Delegate_Imp688(object p0, int p1, int p2, ref string[] p3)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.xlua_pushinteger(L, p1);
			    LuaAPI.xlua_pushinteger(L, p2);
			    // The current array is sent as the fourth argument so that Lua can read it.
			    translator.Push(L, p3);
            // Two results are requested. The return value comes first, then the new value for the
            // ref parameter.
            PCall(L, 4, 2, errFunc);
            // p3 takes Lua's second result, at errFunc + 2, so the caller's variable holds
            // whatever Lua returned in that slot.
            p3 = (string[])translator.GetObject(L, errFunc + 2, typeof(string[]));
            
			// The return value is at errFunc + 1. Reading it after p3 is harmless because both
			// reads come before settop.
			RankQuestionConfig __gen_ret = (RankQuestionConfig)translator.GetObject(L, errFunc + 1, typeof(RankQuestionConfig));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns nothing, but three ref parameters receive Lua's results: two int lists and a
        /// string.
        /// </summary>
        public void __Gen_Delegate_Imp689(object p0, int p1, int p2, int p3, ref System.Collections.Generic.List<int> p4, ref System.Collections.Generic.List<int> p5, ref string p6)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.xlua_pushinteger(L, p1);
			    LuaAPI.xlua_pushinteger(L, p2);
			    LuaAPI.xlua_pushinteger(L, p3);
			    translator.Push(L, p4);
			    translator.Push(L, p5);
			    // The string is pushed as a Lua string.
			    LuaAPI.lua_pushstring(L, p6);
            // Seven arguments and three results. With a void return, every result belongs to a ref
            // parameter.
            PCall(L, 7, 3, errFunc);
            // Results map in parameter order: errFunc + 1 goes to p4, errFunc + 2 to p5 and
            // errFunc + 3 to p6.
            p4 = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
            p5 = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 2, typeof(System.Collections.Generic.List<int>));
            // lua_tostring converts the third result into a C# string for p6.
            p6 = LuaAPI.lua_tostring(L, errFunc + 3);
            
            // All three results have been copied out by this point, so the trim loses nothing.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// An object and an int go in, and the result is cast to SkillAttribute.
        /// </summary>
        public SkillAttribute __Gen_Delegate_Imp690(object p0, int p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    LuaAPI.xlua_pushinteger(L, p1);
            PCall(L, 2, 1, errFunc);
			SkillAttribute __gen_ret = (SkillAttribute)translator.GetObject(L, errFunc + 1, typeof(SkillAttribute));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to AI_Info.
        /// </summary>
        public AI_Info __Gen_Delegate_Imp691(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			AI_Info __gen_ret = (AI_Info)translator.GetObject(L, errFunc + 1, typeof(AI_Info));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to AIFSM.
        /// </summary>
        public AIFSM __Gen_Delegate_Imp692(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			AIFSM __gen_ret = (AIFSM)translator.GetObject(L, errFunc + 1, typeof(AIFSM));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Sends an object and a RoleStateType, the latter through the typed Push, and asks for no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp693(object p0, RoleStateType p1)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
			    translator.Push(L, p1);
            PCall(L, 2, 0, errFunc);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        }
        
        /// <summary>
        /// Returns a List&lt;TextMesh&gt;, fetched by its constructed generic type.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.TextMesh> __Gen_Delegate_Imp694(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.List<UnityEngine.TextMesh> __gen_ret = (System.Collections.Generic.List<UnityEngine.TextMesh>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.TextMesh>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to LC_RoomSite.
        /// </summary>
        public LC_RoomSite __Gen_Delegate_Imp695(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			LC_RoomSite __gen_ret = (LC_RoomSite)translator.GetObject(L, errFunc + 1, typeof(LC_RoomSite));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to QuestionInfo.
        /// </summary>
        public QuestionInfo __Gen_Delegate_Imp696(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			QuestionInfo __gen_ret = (QuestionInfo)translator.GetObject(L, errFunc + 1, typeof(QuestionInfo));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to Model_Hero.
        /// </summary>
        public Model_Hero __Gen_Delegate_Imp697(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			Model_Hero __gen_ret = (Model_Hero)translator.GetObject(L, errFunc + 1, typeof(Model_Hero));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to a Spine SkeletonAnimation.
        /// </summary>
        public Spine.Unity.SkeletonAnimation __Gen_Delegate_Imp698(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			Spine.Unity.SkeletonAnimation __gen_ret = (Spine.Unity.SkeletonAnimation)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.SkeletonAnimation));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// One untyped argument goes in, and the result is cast to MeshRenderer.
        /// </summary>
        public UnityEngine.MeshRenderer __Gen_Delegate_Imp699(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			UnityEngine.MeshRenderer __gen_ret = (UnityEngine.MeshRenderer)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.MeshRenderer));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns a List&lt;Parkour_Skill&gt;, fetched by its constructed generic type.
        /// </summary>
        public System.Collections.Generic.List<Parkour_Skill> __Gen_Delegate_Imp700(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.List<Parkour_Skill> __gen_ret = (System.Collections.Generic.List<Parkour_Skill>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Parkour_Skill>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns a RoleStateType, read through the out overload of Get. Imp693 above passes the
        /// same type in through the typed Push.
        /// </summary>
        public RoleStateType __Gen_Delegate_Imp701(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			// The out read happens before settop, because the trim discards the result slot.
			RoleStateType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
        /// <summary>
        /// Returns a List&lt;Parkour_cubeItem&gt;, following the same lock, push, call, read and
        /// trim sequence as the other one-argument methods.
        /// </summary>
        public System.Collections.Generic.List<Parkour_cubeItem> __Gen_Delegate_Imp702(object p0)
        {
        lock (luaEnv.luaEnvLock)
        {
            var L = luaEnv.rawL;
            int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            var translator = luaEnv.translator;
			    translator.PushAny(L, p0);
            PCall(L, 1, 1, errFunc);
			System.Collections.Generic.List<Parkour_cubeItem> __gen_ret = (System.Collections.Generic.List<Parkour_cubeItem>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Parkour_cubeItem>));
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        }
        
    }
}
