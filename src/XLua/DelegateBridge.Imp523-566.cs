/*
 * Forwards C# delegate calls into a Lua function and returns the Lua results as C# values. Each
 * method takes the environment lock, calls pcall_prepare, pushes its parameters in declaration
 * order, runs PCall, converts any results and then resets the stack top. All of them share
 * luaEnv's lock and raw state along with the errorFuncRef and luaReference fields, and most also
 * use luaEnv's translator for conversions. The index returned by pcall_prepare anchors every later
 * stack access: results are read from err_func + 1 upward, and the top is set back to err_func - 1
 * at the end. The methods differ only in their argument and return types and in the push or read
 * call matched to each type.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Sends the four parameters to the Lua function in order: the two object values go through
        /// PushAny, and the Vector3 and Quaternion go through their dedicated push methods. The
        /// single result is converted with GetObject and cast to Transform.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp523(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3)
        {
            // The lock serializes every use of the shared Lua state and translator across threads.
            // C# locks are reentrant, so if the Lua function calls back into one of these methods
            // on the same thread, that call can enter again without blocking.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                // err_func is the base for every later stack index in this call. For example, with
                // err_func = 5 the result is read from slot 6 and the top is reset to 4.
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                
                // The 4 must equal the number of values pushed after pcall_prepare, and the 1
                // fixes how many results stay on the stack. Under standard Lua rules, missing
                // results are padded with nil and extra ones are dropped.
                PCall(L, 4, 1, err_func);
                
                
                // The result is read before the top is reset. lua_settop discards this slot, so a
                // read made afterward would see a different stack position.
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, err_func + 1, typeof(UnityEngine.Transform));
                // Setting the top to err_func - 1 removes everything from err_func upward, which
                // returns the shared stack to the height it had before this call. Without this
                // step, every call would leave slots behind.
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Follows the same flow as Imp523 with only two PushAny arguments. PCall is therefore
        /// given 2 arguments and 1 result, and the Transform is still read from err_func + 1.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp524(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, err_func + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Three-argument variant returning Transform. Every parameter goes through PushAny, so the
        /// argument count given to PCall is 3.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp525(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, err_func);
                
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, err_func + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Uses the same argument layout and push calls as Imp523, but GetObject converts the
        /// single result to AudioSource instead of Transform.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp526(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                
                PCall(L, 4, 1, err_func);
                
                
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, err_func + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes two PushAny arguments and returns one AudioSource result. Apart from the return
        /// type, it matches Imp524 step for step.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp527(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, err_func + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes three PushAny arguments and converts one result to AudioSource, mirroring Imp525.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp528(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, err_func);
                
                
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, err_func + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes five values in order: two objects, a Vector3, a Quaternion and a trailing object.
        /// PCall is told there are 5 arguments, and the Lua function receives them in that same
        /// order.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp529(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                translator.PushAny(L, p4);
                
                PCall(L, 5, 1, err_func);
                
                
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, err_func + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Uses the Vector3 and Quaternion layout of Imp523 but converts the result to
        /// ParticleSystem. If the Lua result is pushed at a different position, the read at
        /// err_func + 1 picks up the wrong value.
        /// </summary>
        public UnityEngine.ParticleSystem __Gen_Delegate_Imp530(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                
                PCall(L, 4, 1, err_func);
                
                
                UnityEngine.ParticleSystem __gen_ret = (UnityEngine.ParticleSystem)translator.GetObject(L, err_func + 1, typeof(UnityEngine.ParticleSystem));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Uses the five-argument layout of Imp529, with the object pushed after the Quaternion,
        /// and returns a ParticleSystem.
        /// </summary>
        public UnityEngine.ParticleSystem __Gen_Delegate_Imp531(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                translator.PushAny(L, p4);
                
                PCall(L, 5, 1, err_func);
                
                
                UnityEngine.ParticleSystem __gen_ret = (UnityEngine.ParticleSystem)translator.GetObject(L, err_func + 1, typeof(UnityEngine.ParticleSystem));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Uses the four-argument layout of Imp523 and converts its single result to
        /// ParticleEmitter.
        /// </summary>
        public UnityEngine.ParticleEmitter __Gen_Delegate_Imp532(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                
                PCall(L, 4, 1, err_func);
                
                
                UnityEngine.ParticleEmitter __gen_ret = (UnityEngine.ParticleEmitter)translator.GetObject(L, err_func + 1, typeof(UnityEngine.ParticleEmitter));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes six values, with the Color last through PushUnityEngineColor, so PCall receives 6
        /// arguments. The one result is read back as ParticleEmitter. Adding or removing a
        /// parameter requires changing both the pushes and that count.
        /// </summary>
        public UnityEngine.ParticleEmitter __Gen_Delegate_Imp533(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3, object p4, UnityEngine.Color p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineQuaternion(L, p3);
                translator.PushAny(L, p4);
                translator.PushUnityEngineColor(L, p5);
                
                PCall(L, 6, 1, err_func);
                
                
                UnityEngine.ParticleEmitter __gen_ret = (UnityEngine.ParticleEmitter)translator.GetObject(L, err_func + 1, typeof(UnityEngine.ParticleEmitter));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Requests no results: PCall gets 0 and nothing is read. lua_settop still runs because the
        /// slots from err_func upward remain after the call.
        /// </summary>
        public void __Gen_Delegate_Imp534(object p0, object p1, float p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // lua_pushnumber takes a double, so the float is widened without loss and reaches
                // Lua as an ordinary number.
                LuaAPI.lua_pushnumber(L, p2);
                translator.PushAny(L, p3);
                
                PCall(L, 4, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Passes the float through lua_pushnumber and the bool through lua_pushboolean, and leaves
        /// the object values to PushAny. The single result is converted to the non-generic
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp535(object p0, object p1, float p2, bool p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                // The C# bool becomes a Lua boolean, so inside Lua it is truthy only when p3 is
                // true.
                LuaAPI.lua_pushboolean(L, p3);
                translator.PushAny(L, p4);
                
                PCall(L, 5, 1, err_func);
                
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, err_func + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes two object arguments and converts the single result to
        /// PathologicalGames.PrefabPool through GetObject.
        /// </summary>
        public PathologicalGames.PrefabPool __Gen_Delegate_Imp536(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                PathologicalGames.PrefabPool __gen_ret = (PathologicalGames.PrefabPool)translator.GetObject(L, err_func + 1, typeof(PathologicalGames.PrefabPool));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes the int with xlua_pushinteger instead of PushAny, so Lua receives an integer
        /// value and not a wrapped object. The result is converted to Transform.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp537(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, err_func + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes a single argument and asks GetObject for the closed generic type
        /// IEnumerator&lt;Transform&gt;, then casts the result to that same type.
        /// </summary>
        public System.Collections.Generic.IEnumerator<UnityEngine.Transform> __Gen_Delegate_Imp538(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                System.Collections.Generic.IEnumerator<UnityEngine.Transform> __gen_ret = (System.Collections.Generic.IEnumerator<UnityEngine.Transform>)translator.GetObject(L, err_func + 1, typeof(System.Collections.Generic.IEnumerator<UnityEngine.Transform>));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes a single argument and returns the Lua result converted to List&lt;Transform&gt;
        /// through GetObject.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Transform> __Gen_Delegate_Imp539(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                System.Collections.Generic.List<UnityEngine.Transform> __gen_ret = (System.Collections.Generic.List<UnityEngine.Transform>)translator.GetObject(L, err_func + 1, typeof(System.Collections.Generic.List<UnityEngine.Transform>));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes three values: an object followed by a Vector3 and a Quaternion. It differs from
        /// Imp523 only by having no second object, so PCall gets 3.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp540(object p0, UnityEngine.Vector3 p1, UnityEngine.Quaternion p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushUnityEngineQuaternion(L, p2);
                
                PCall(L, 3, 1, err_func);
                
                
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, err_func + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Requests two results because the C# signature returns one value and fills one out
        /// parameter. Lua places the first return at err_func + 1 and the second at err_func + 2.
        /// For example, with err_func = 5 the bool comes from 6, the Transform from 7, and the top
        /// is reset to 4.
        /// </summary>
        public bool __Gen_Delegate_Imp541(object p0, object p1, out UnityEngine.Transform p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 2, err_func);
                
                
                // The out parameter is filled before the bool is read. The order between the two
                // reads does not matter, because both slots stay valid until lua_settop, but both
                // reads must come before it.
                p2 = (UnityEngine.Transform)translator.GetObject(L, err_func + 2, typeof(UnityEngine.Transform));
                // lua_toboolean follows Lua truthiness: only nil and false give false. A Lua
                // function that returns nothing therefore yields false here, while a returned 0
                // yields true.
                bool __gen_ret = LuaAPI.lua_toboolean(L, err_func + 1);
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes the KeyValuePair&lt;string,Transform&gt; with the translator's typed Push
        /// overload instead of PushAny. The one result is read with Lua truthiness into a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp542(object p0, System.Collections.Generic.KeyValuePair<string,UnityEngine.Transform> p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                // This Push overload is chosen by the struct's static type, which is how
                // value-type parameters such as this one, Playable, FrameData and the enums below
                // are handed over.
                translator.Push(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, err_func + 1);
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes one argument and returns the result converted to ICollection&lt;Transform&gt;
        /// through GetObject.
        /// </summary>
        public System.Collections.Generic.ICollection<UnityEngine.Transform> __Gen_Delegate_Imp543(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                System.Collections.Generic.ICollection<UnityEngine.Transform> __gen_ret = (System.Collections.Generic.ICollection<UnityEngine.Transform>)translator.GetObject(L, err_func + 1, typeof(System.Collections.Generic.ICollection<UnityEngine.Transform>));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes a KeyValuePair through Push and requests no results. The stack top is still reset
        /// so the shared stack does not grow from one call to the next.
        /// </summary>
        public void __Gen_Delegate_Imp544(object p0, System.Collections.Generic.KeyValuePair<string,UnityEngine.Transform> p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Takes one argument and converts the result to
        /// IEnumerator&lt;KeyValuePair&lt;string,Transform&gt;&gt;. The same closed type is passed
        /// to GetObject and used in the cast.
        /// </summary>
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string,UnityEngine.Transform>> __Gen_Delegate_Imp545(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string,UnityEngine.Transform>> __gen_ret = (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string,UnityEngine.Transform>>)translator.GetObject(L, err_func + 1, typeof(System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string,UnityEngine.Transform>>));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes nothing between pcall_prepare and PCall, so the argument count is 0. The Lua
        /// result is converted to System.Exception and returned to the caller, not thrown.
        /// </summary>
        public System.Exception __Gen_Delegate_Imp546()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                PCall(L, 0, 1, err_func);
                
                
                System.Exception __gen_ret = (System.Exception)translator.GetObject(L, err_func + 1, typeof(System.Exception));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes five values, with the float third through lua_pushnumber, and asks for no
        /// results.
        /// </summary>
        public void __Gen_Delegate_Imp547(object p0, object p1, float p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                
                PCall(L, 5, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes seven object parameters, each through PushAny, and passes 7 to PCall with 0
        /// results. This is the widest argument list in this set.
        /// </summary>
        public void __Gen_Delegate_Imp548(object p0, object p1, object p2, object p3, object p4, object p5, object p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                translator.PushAny(L, p6);
                
                // Seven arguments and zero results: the count must change along with any edit to
                // the pushes above.
                PCall(L, 7, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes the OtherAudio value through the translator's typed Push overload after the
        /// PushAny object. No result is read.
        /// </summary>
        public void __Gen_Delegate_Imp549(object p0, OtherAudio p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes a Playable through Push and requests no results.
        /// </summary>
        public void __Gen_Delegate_Imp550(object p0, UnityEngine.Playables.Playable p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes a Playable and a FrameData, both through Push, after the leading object, so PCall
        /// receives 3 arguments and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp551(object p0, UnityEngine.Playables.Playable p1, UnityEngine.Playables.FrameData p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.Push(L, p2);
                
                PCall(L, 3, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Uses the same layout as Imp551 plus a trailing object through PushAny, giving 4
        /// arguments and no results.
        /// </summary>
        public void __Gen_Delegate_Imp552(object p0, UnityEngine.Playables.Playable p1, UnityEngine.Playables.FrameData p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                
                PCall(L, 4, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Takes one argument and converts the single result to PathCreation.VertexPath through
        /// GetObject.
        /// </summary>
        public PathCreation.VertexPath __Gen_Delegate_Imp553(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                PathCreation.VertexPath __gen_ret = (PathCreation.VertexPath)translator.GetObject(L, err_func + 1, typeof(PathCreation.VertexPath));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes two bools through lua_pushboolean after the object and asks for no results.
        /// </summary>
        public void __Gen_Delegate_Imp554(object p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                
                PCall(L, 3, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Sends the float as a Lua number and reads one numeric result back. lua_tonumber returns
        /// a double that the cast narrows to float.
        /// </summary>
        public float __Gen_Delegate_Imp555(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                // Under standard Lua, a result that is not a number or numeric string, such as the
                // nil padding when nothing is returned, converts to 0, so this method returns 0f.
                // Doubles beyond float range become infinity in the C# cast.
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, err_func + 1);
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes three PushAny arguments and returns the result as a non-generic IEnumerator. Apart
        /// from the return type, it matches Imp525.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp556(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, err_func);
                
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, err_func + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes a bool and then an int with xlua_pushinteger after the object, so PCall gets 3
        /// arguments. No result is read.
        /// </summary>
        public void __Gen_Delegate_Imp557(object p0, bool p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                PCall(L, 3, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Takes no arguments and does not fetch the translator, because the integer result is read
        /// directly with xlua_tointeger at err_func + 1.
        /// </summary>
        public int __Gen_Delegate_Imp558()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                PCall(L, 0, 1, err_func);
                
                
                int __gen_ret = LuaAPI.xlua_tointeger(L, err_func + 1);
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// DateTime is a struct, so the result is read through the translator's Get overload with
        /// an out parameter instead of a GetObject cast.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp559()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                PCall(L, 0, 1, err_func);
                
                
                System.DateTime __gen_ret;
                // Get fills __gen_ret from the result slot. It must run before lua_settop removes
                // that slot.
                translator.Get(L, err_func + 1, out __gen_ret);
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes the Sex_Type value with the typed Push overload and requests no results.
        /// </summary>
        public void __Gen_Delegate_Imp560(object p0, Sex_Type p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Uses the Sex_Type layout of Imp560 plus a trailing object through PushAny, giving 3
        /// arguments and no results.
        /// </summary>
        public void __Gen_Delegate_Imp561(object p0, Sex_Type p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes the third parameter as a Lua boolean between PushAny values, giving 4 arguments
        /// and no results.
        /// </summary>
        public void __Gen_Delegate_Imp562(object p0, object p1, bool p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                
                PCall(L, 4, 0, err_func);
                
                
                LuaAPI.lua_settop(L, err_func - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes four values in order: an object, an int through xlua_pushinteger, a Sex_Type
        /// through Push and another object. The single result is converted to LC_Character.
        /// </summary>
        public LC_Character __Gen_Delegate_Imp563(object p0, int p1, Sex_Type p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                
                PCall(L, 4, 1, err_func);
                
                
                LC_Character __gen_ret = (LC_Character)translator.GetObject(L, err_func + 1, typeof(LC_Character));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Reads the Sex_Type result through Get with an out parameter, as Imp559 does for
        /// DateTime, instead of casting the result of GetObject.
        /// </summary>
        public Sex_Type __Gen_Delegate_Imp564(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                Sex_Type __gen_ret;
                // The read happens before the top is reset because it depends on the result slot
                // at err_func + 1.
                translator.Get(L, err_func + 1, out __gen_ret);
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Takes one argument and converts the single result to LC_PlayerInfo through GetObject.
        /// </summary>
        public LC_PlayerInfo __Gen_Delegate_Imp565(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, err_func);
                
                
                LC_PlayerInfo __gen_ret = (LC_PlayerInfo)translator.GetObject(L, err_func + 1, typeof(LC_PlayerInfo));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
        /// <summary>
        /// Pushes an object and then an int through xlua_pushinteger, and converts the one result
        /// to LC_ProgressItemData.
        /// </summary>
        public LC_ProgressItemData __Gen_Delegate_Imp566(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int err_func = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 1, err_func);
                
                
                LC_ProgressItemData __gen_ret = (LC_ProgressItemData)translator.GetObject(L, err_func + 1, typeof(LC_ProgressItemData));
                LuaAPI.lua_settop(L, err_func - 1);
                return __gen_ret;
                
            }
        }
        
    }
}
