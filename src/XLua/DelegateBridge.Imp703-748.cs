/*
 * Bridges C# delegate calls into the one Lua function this bridge holds. Each method takes the
 * shared lock, pushes an error handler and the function referenced by luaReference, converts its
 * C# arguments onto the Lua stack, runs a protected call, converts at most one result back to C#,
 * and resets the stack. All methods share luaEnv's raw state, its lock and its translator, plus
 * this instance's errorFuncRef and luaReference. They differ only in the argument list and the way
 * the result is converted. The steps run in a fixed order: prepare, push in parameter order, call
 * with matching counts, read the result at oldTop + 1, then set the top to oldTop - 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with five values and keeps no result. p1 goes as a Lua integer
        /// and p2 as a Lua boolean. The three object parameters go through PushAny, which picks a
        /// conversion from each value's runtime type.
        /// </summary>
        public void __Gen_Delegate_Imp703(object p0, int p1, bool p2, object p3, object p4)
        {
            // The lock covers every stack operation below. The Lua state is shared by everything
            // using this environment, so another thread pushing between these steps would shift
            // the stack indices that oldTop is used to compute.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				// pcall_prepare pushes the error handler and then the target function. oldTop is
				// the error handler's slot, as the later read at oldTop + 1 and the reset to
				// oldTop - 1 show. Example: on an empty stack the handler lands at 1 and the
				// function at 2, so oldTop is 1. After the five pushes below, the top is 7.
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                // Arguments must be pushed in parameter order, because the Lua function receives
                // them by position.
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                // The argument count 5 must equal the number of values pushed above, or Lua would
                // treat one of them as the function. A result count of 0 means nothing is left to
                // read back.
                PCall(L, 5, 0, oldTop);
				
				// Setting the top to oldTop - 1 drops the error handler along with everything
				// above it, so the stack is as it was before pcall_prepare. In the example above
				// the top returns to 0.
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one argument and converts its single result through the
        /// translator. The C# cast to PlayerFSM throws if the converted object is of another type.
        /// </summary>
        public PlayerFSM __Gen_Delegate_Imp704(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // With one argument and one result, the first returned value takes the function's
                // old slot, oldTop + 1. Lua pads with nil if the function returns nothing and
                // drops any extra values.
                PCall(L, 1, 1, oldTop);
                // The result has to be read before the settop below, because that call removes it
                // from the stack.
                PlayerFSM __gen_ret = (PlayerFSM)translator.GetObject(L, oldTop + 1, typeof(PlayerFSM));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments: only the error handler and the function are pushed, and PCall
        /// receives 0 as the argument count. The single result is converted to NewPlayerGuide.
        /// </summary>
        public NewPlayerGuide __Gen_Delegate_Imp705()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                // Example: with oldTop 1 the function sits at 2. After the call its result
                // replaces it at 2, which is oldTop + 1, where GetObject reads it.
                PCall(L, 0, 1, oldTop);
                NewPlayerGuide __gen_ret = (NewPlayerGuide)translator.GetObject(L, oldTop + 1, typeof(NewPlayerGuide));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same one-argument, one-result path, with the result converted and cast to
        /// UnityEngine.TextMesh.
        /// </summary>
        public UnityEngine.TextMesh __Gen_Delegate_Imp706(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                UnityEngine.TextMesh __gen_ret = (UnityEngine.TextMesh)translator.GetObject(L, oldTop + 1, typeof(UnityEngine.TextMesh));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes seven values in parameter order: the object p0, two integers, a boolean, two
        /// objects and a final boolean. Any result is discarded.
        /// </summary>
        public void __Gen_Delegate_Imp707(object p0, int p1, int p2, bool p3, object p4, object p5, bool p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // xlua_pushinteger and lua_pushboolean write primitive Lua values directly,
                // without going through the translator.
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                LuaAPI.lua_pushboolean(L, p6);
                // 7 matches the seven pushes above. If a parameter is added or removed, this count
                // must change with it.
                PCall(L, 7, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// One argument in; the single result is converted and cast to UnityEngine.UI.RawImage.
        /// </summary>
        public UnityEngine.UI.RawImage __Gen_Delegate_Imp708(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                UnityEngine.UI.RawImage __gen_ret = (UnityEngine.UI.RawImage)translator.GetObject(L, oldTop + 1, typeof(UnityEngine.UI.RawImage));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the Lua result at oldTop + 1 to List&lt;Parkour_Role&gt;. The cast requires
        /// exactly that closed generic list type.
        /// </summary>
        public List<Parkour_Role> __Gen_Delegate_Imp709(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                List<Parkour_Role> __gen_ret = (List<Parkour_Role>)translator.GetObject(L, oldTop + 1, typeof(List<Parkour_Role>));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes two objects, two floats and an int. The floats go through lua_pushnumber, which
        /// takes a double, so each float is widened without loss; for example, 0.5f arrives as 0.5.
        /// </summary>
        public void __Gen_Delegate_Imp710(object p0, object p1, float p2, float p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                PCall(L, 5, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// Four arguments: the object p0, then the integers p1, p2 and p3. Lua receives them in
        /// that same positional order.
        /// </summary>
        public void __Gen_Delegate_Imp711(object p0, int p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                // 4 counts p0 together with the three integers.
                PCall(L, 4, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// One argument in; the single result is converted and cast to AICtrl.
        /// </summary>
        public AICtrl __Gen_Delegate_Imp712(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                AICtrl __gen_ret = (AICtrl)translator.GetObject(L, oldTop + 1, typeof(AICtrl));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// The result is requested as the interface type QuanenoFSM.IState, so any object
        /// implementing that interface passes the cast.
        /// </summary>
        public QuanenoFSM.IState __Gen_Delegate_Imp713(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                QuanenoFSM.IState __gen_ret = (QuanenoFSM.IState)translator.GetObject(L, oldTop + 1, typeof(QuanenoFSM.IState));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// The cast targets exactly Dictionary&lt;System.Type, QuanenoFSM.IState&gt;. A dictionary
        /// with other type arguments would make it throw.
        /// </summary>
        public Dictionary<System.Type, QuanenoFSM.IState> __Gen_Delegate_Imp714(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                // The typeof argument tells GetObject which C# type the Lua value at oldTop + 1
                // should become.
                Dictionary<System.Type, QuanenoFSM.IState> __gen_ret = (Dictionary<System.Type, QuanenoFSM.IState>)translator.GetObject(L, oldTop + 1, typeof(Dictionary<System.Type, QuanenoFSM.IState>));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same pattern as the IState variant, with the interface QuanenoFSM.IFSM as the result
        /// type.
        /// </summary>
        public QuanenoFSM.IFSM __Gen_Delegate_Imp715(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                QuanenoFSM.IFSM __gen_ret = (QuanenoFSM.IFSM)translator.GetObject(L, oldTop + 1, typeof(QuanenoFSM.IFSM));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a Coroutine taken from the Lua result. The protected call itself runs to
        /// completion inside the lock before this method returns.
        /// </summary>
        public Coroutine __Gen_Delegate_Imp716(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                Coroutine __gen_ret = (Coroutine)translator.GetObject(L, oldTop + 1, typeof(Coroutine));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// One argument in; the single result is converted and cast to PlayerCtrl.
        /// </summary>
        public PlayerCtrl __Gen_Delegate_Imp717(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                PlayerCtrl __gen_ret = (PlayerCtrl)translator.GetObject(L, oldTop + 1, typeof(PlayerCtrl));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes p0 and the integer p1, then converts the single result to
        /// List&lt;QuestionInfo&gt;. Example: with oldTop 1 the function is at 2 and the arguments
        /// at 3 and 4. After the call the result sits at 2.
        /// </summary>
        public List<QuestionInfo> __Gen_Delegate_Imp718(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, oldTop);
                List<QuestionInfo> __gen_ret = (List<QuestionInfo>)translator.GetObject(L, oldTop + 1, typeof(List<QuestionInfo>));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a boolean; the single result is converted and cast to QuestionInfo.
        /// </summary>
        public QuestionInfo __Gen_Delegate_Imp719(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                PCall(L, 2, 1, oldTop);
                QuestionInfo __gen_ret = (QuestionInfo)translator.GetObject(L, oldTop + 1, typeof(QuestionInfo));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Both arguments go through PushAny; the single result is converted and cast to
        /// QuestionInfo.
        /// </summary>
        public QuestionInfo __Gen_Delegate_Imp720(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, oldTop);
                QuestionInfo __gen_ret = (QuestionInfo)translator.GetObject(L, oldTop + 1, typeof(QuestionInfo));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments: three objects and two Vector3 values. The vectors use
        /// PushUnityEngineVector3, a translator method specific to that struct, rather than
        /// PushAny.
        /// </summary>
        public Transform __Gen_Delegate_Imp721(object p0, object p1, object p2, UnityEngine.Vector3 p3, UnityEngine.Vector3 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushUnityEngineVector3(L, p3);
                translator.PushUnityEngineVector3(L, p4);
                // Five arguments and one result; the result replaces the function slot and is read
                // as Transform.
                PCall(L, 5, 1, oldTop);
                Transform __gen_ret = (Transform)translator.GetObject(L, oldTop + 1, typeof(Transform));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// One argument in; the single result is converted and cast to Model_Skill.
        /// </summary>
        public Model_Skill __Gen_Delegate_Imp722(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                Model_Skill __gen_ret = (Model_Skill)translator.GetObject(L, oldTop + 1, typeof(Model_Skill));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same argument list as the Transform variant above, but the result is converted and cast
        /// to GameObject.
        /// </summary>
        public GameObject __Gen_Delegate_Imp723(object p0, object p1, object p2, UnityEngine.Vector3 p3, UnityEngine.Vector3 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushUnityEngineVector3(L, p3);
                translator.PushUnityEngineVector3(L, p4);
                PCall(L, 5, 1, oldTop);
                GameObject __gen_ret = (GameObject)translator.GetObject(L, oldTop + 1, typeof(GameObject));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object, two booleans and an integer; no result is kept, so nothing is read
        /// before the reset.
        /// </summary>
        public void __Gen_Delegate_Imp724(object p0, bool p1, bool p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                PCall(L, 4, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// Same four arguments as the previous method, but one result is requested and converted to
        /// IEnumerator. The Lua function has already returned by the time the enumerator is read,
        /// so nothing here iterates it.
        /// </summary>
        public IEnumerator __Gen_Delegate_Imp725(object p0, bool p1, bool p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                PCall(L, 4, 1, oldTop);
                IEnumerator __gen_ret = (IEnumerator)translator.GetObject(L, oldTop + 1, typeof(IEnumerator));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes object, int, object, int, int. Because the object and integer pushes interleave,
        /// these lines must follow the parameter order exactly.
        /// </summary>
        public void __Gen_Delegate_Imp726(object p0, int p1, object p2, int p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                // 5 counts both objects and the three integers.
                PCall(L, 5, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// Six arguments mixing objects, an integer, a boolean and a final integer; any result is
        /// discarded.
        /// </summary>
        public void __Gen_Delegate_Imp727(object p0, object p1, int p2, bool p3, object p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                translator.PushAny(L, p4);
                LuaAPI.xlua_pushinteger(L, p5);
                // 6 matches the six pushes; a mismatch would shift which stack slot Lua calls.
                PCall(L, 6, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// p1, a System.DateTime, is pushed with translator.Push. The overload is picked at compile
        /// time from the argument's static type, not through the runtime dispatch of PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp728(object p0, System.DateTime p1, bool p2, object p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                // Five arguments: p0, the DateTime, the boolean, p3 and the integer p4.
                PCall(L, 5, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// The BelongToScollView result is read with translator.Get into an out variable. That
        /// fills __gen_ret directly and involves no C# cast, unlike the GetObject-plus-cast form
        /// used for most other result types here.
        /// </summary>
        public BelongToScollView __Gen_Delegate_Imp729(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                BelongToScollView __gen_ret;translator.Get(L, oldTop + 1, out __gen_ret);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Part_State result is filled by translator.Get through an out variable, the same form
        /// as the method above.
        /// </summary>
        public Part_State __Gen_Delegate_Imp730(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                Part_State __gen_ret;translator.Get(L, oldTop + 1, out __gen_ret);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Part_State value is pushed with translator.Push rather than PushAny, the same path
        /// used for the DateTime and KekeLevel arguments.
        /// </summary>
        public void __Gen_Delegate_Imp731(object p0, Part_State p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// One argument in; the single result is converted and cast to CustomWorld.
        /// </summary>
        public CustomWorld __Gen_Delegate_Imp732(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                CustomWorld __gen_ret = (CustomWorld)translator.GetObject(L, oldTop + 1, typeof(CustomWorld));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object, a Vector3 and an object, in that order. The vector goes through
        /// PushUnityEngineVector3.
        /// </summary>
        public void __Gen_Delegate_Imp733(object p0, UnityEngine.Vector3 p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// Returns a float read with lua_tonumber and narrowed from double. lua_tonumber gives 0
        /// when the value is neither a number nor a numeric string, so a nil result becomes 0f.
        /// </summary>
        public float __Gen_Delegate_Imp734(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                PCall(L, 4, 1, oldTop);
                // The narrowing cast rounds to the nearest float, and a double beyond float range
                // becomes infinity.
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, oldTop + 1);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes p2 as a Lua number between the object arguments, with the boolean last. The
        /// single result is read back as a double and narrowed to float.
        /// </summary>
        public float __Gen_Delegate_Imp735(object p0, object p1, float p2, object p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                translator.PushAny(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                PCall(L, 5, 1, oldTop);
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, oldTop + 1);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// The KekeLevel result is read with translator.Get into an out variable rather than with
        /// GetObject and a cast.
        /// </summary>
        public KekeLevel __Gen_Delegate_Imp736(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                KekeLevel __gen_ret;translator.Get(L, oldTop + 1, out __gen_ret);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes p0 and a KekeLevel value through translator.Push, then converts the single result
        /// to AudioClip.
        /// </summary>
        public AudioClip __Gen_Delegate_Imp737(object p0, KekeLevel p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                PCall(L, 2, 1, oldTop);
                AudioClip __gen_ret = (AudioClip)translator.GetObject(L, oldTop + 1, typeof(AudioClip));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments: PCall receives 0 arguments and 1 result, and that result is converted and
        /// cast to MMSuanpan.
        /// </summary>
        public MMSuanpan __Gen_Delegate_Imp738()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                // With no pushes, the function sits directly at oldTop + 1, and its result
                // replaces it there.
                PCall(L, 0, 1, oldTop);
                MMSuanpan __gen_ret = (MMSuanpan)translator.GetObject(L, oldTop + 1, typeof(MMSuanpan));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in and one float out through lua_tonumber. As above, a non-numeric result
        /// reads as 0.
        /// </summary>
        public float __Gen_Delegate_Imp739(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, oldTop);
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, oldTop + 1);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// The nullable bool result is filled by translator.Get through an out variable rather than
        /// by a cast.
        /// </summary>
        public bool? __Gen_Delegate_Imp740(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                bool? __gen_ret;translator.Get(L, oldTop + 1, out __gen_ret);
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and an integer; the single result is converted and cast to IEnumerator.
        /// </summary>
        public IEnumerator __Gen_Delegate_Imp741(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, oldTop);
                IEnumerator __gen_ret = (IEnumerator)translator.GetObject(L, oldTop + 1, typeof(IEnumerator));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// p1 is pushed with translator.Push, placed between the two PushAny objects so that the
        /// Lua side sees it as the second argument.
        /// </summary>
        public void __Gen_Delegate_Imp742(object p0, cn.sharesdk.unity3d.PlatformType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// The result is requested as MonsterInfo[] and cast to that array type.
        /// </summary>
        public MonsterInfo[] __Gen_Delegate_Imp743(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, oldTop);
                MonsterInfo[] __gen_ret = (MonsterInfo[])translator.GetObject(L, oldTop + 1, typeof(MonsterInfo[]));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects followed by a Part_State value pushed with translator.Push; any result is
        /// discarded.
        /// </summary>
        public void __Gen_Delegate_Imp744(object p0, object p1, Part_State p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                PCall(L, 3, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// The object plus four integers. The 5 passed to PCall counts p0 as well as the four
        /// integers.
        /// </summary>
        public void __Gen_Delegate_Imp745(object p0, int p1, int p2, int p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                PCall(L, 5, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// p1 of type AuthorizationType is pushed with translator.Push, between two objects pushed
        /// through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp746(object p0, AuthorizationType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// The nullable int and double go through PushAny, which receives them boxed: a null value
        /// boxes to a null reference, and a set value boxes to the plain int or double.
        /// </summary>
        public void __Gen_Delegate_Imp747(object p0, int? p1, double? p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                // Five arguments in parameter order, including both nullable values; any result is
                // discarded.
                PCall(L, 5, 0, oldTop);
				
				LuaAPI.lua_settop(L, oldTop - 1);
            }
        }
        
        /// <summary>
        /// Pushes an object and an integer; the single result is converted and cast to CanvasGroup.
        /// </summary>
        public CanvasGroup __Gen_Delegate_Imp748(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = errorFuncRef;
				int oldTop = LuaAPI.pcall_prepare(L, errFunc, luaReference);
				ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                // Two arguments and one result; the result is read at oldTop + 1 before the stack
                // is reset.
                PCall(L, 2, 1, oldTop);
                CanvasGroup __gen_ret = (CanvasGroup)translator.GetObject(L, oldTop + 1, typeof(CanvasGroup));
				LuaAPI.lua_settop(L, oldTop - 1);
				return __gen_ret;
            }
        }
        
        
    }
}
