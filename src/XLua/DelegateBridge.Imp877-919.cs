/*
 * Lets C# delegates call a Lua function held by this DelegateBridge, with one method per parameter
 * and return shape. Each method takes luaEnv.luaEnvLock and calls pcall_prepare with errorFuncRef
 * and luaReference to get a base stack index. It then pushes its arguments in declaration order
 * and gives PCall the exact argument and result counts. Results are read from the slots starting
 * one above that base, converted to the C# return or out type, and then lua_settop trims the stack
 * back below the base. Every method shares the lock, the raw state luaEnv.rawL and
 * luaEnv.translator, so prepare, push, call, read and trim must stay in that order inside the
 * lock.
 */
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Forwards one object, one int and five floats to the Lua function. The push order sets
        /// which Lua parameter each value lands in, so reordering the pushes silently swaps
        /// arguments on the Lua side even though the C# signature is unchanged.
        /// </summary>
        public void __Gen_Delegate_Imp877(object p0, int p1, float p2, float p3, float p4, float p5, float p6)
        {
            // Every step below works on the single stack behind luaEnv.rawL, and two threads
            // pushing onto it at once would interleave their arguments and results. Holding
            // luaEnv.luaEnvLock for the whole sequence keeps one call's prepare, pushes, call and
            // trim together.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // The returned index is the anchor for the rest of the method: results are read at
                // _errorFunc + 1 onward and the final trim goes to _errorFunc - 1. So this must
                // run before any argument is pushed.
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                // Object-typed parameters go through the translator's PushAny, while the int and
                // float parameters after it use the direct LuaAPI push calls.
                translator.PushAny(L, p0);
                // The int goes in as a Lua integer through xlua_pushinteger rather than as a
                // floating number, so the Lua side sees 3 and not 3.0.
                LuaAPI.xlua_pushinteger(L, p1);
                // lua_pushnumber takes a double, so each float widens exactly. For example, 0.1f
                // arrives in Lua as 0.100000001490116..., not as 0.1, which matters if Lua
                // compares it against a literal.
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.lua_pushnumber(L, p4);
                LuaAPI.lua_pushnumber(L, p5);
                LuaAPI.lua_pushnumber(L, p6);
                // The 7 must equal the number of values pushed since pcall_prepare (one object,
                // one int, five floats). The 0 asks for no results because this delegate returns
                // void.
                PCall(L, 7, 0, _errorFunc);
                // Trimming to _errorFunc - 1 removes the slot at _errorFunc and everything above
                // it. Without this, each call would leave values behind on the shared Lua stack,
                // and the stack would grow on every invocation.
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Same layout as the seven-argument variant above, extended to eight trailing floats.
        /// Adding or dropping a parameter means changing both the pushes and the count given to
        /// PCall.
        /// </summary>
        public void __Gen_Delegate_Imp878(object p0, int p1, float p2, float p3, float p4, float p5, float p6, float p7, float p8, float p9)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.lua_pushnumber(L, p4);
                LuaAPI.lua_pushnumber(L, p5);
                LuaAPI.lua_pushnumber(L, p6);
                LuaAPI.lua_pushnumber(L, p7);
                LuaAPI.lua_pushnumber(L, p8);
                LuaAPI.lua_pushnumber(L, p9);
                // 10 is one object, one int and eight floats. If this count is lower than what was
                // pushed, the leftover values are not treated as arguments to the function.
                PCall(L, 10, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Two object parameters sit at either end, with an int and a float between them, so
        /// PushAny is used for positions one and four.
        /// </summary>
        public void __Gen_Delegate_Imp879(object p0, int p1, float p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                translator.PushAny(L, p3);
                // Four arguments, no results expected.
                PCall(L, 4, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// First of the value-returning shapes: one object in and a jagged float array out, taken
        /// from the single result slot.
        /// </summary>
        public float[][] __Gen_Delegate_Imp880(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // Asking for one result means the value to convert is read from the single slot
                // just above _errorFunc.
                PCall(L, 1, 1, _errorFunc);
                
                
                // GetObject is told the target type so the translator can produce a float[][] from
                // the Lua value. The explicit cast then gives the declared return type, and a null
                // from GetObject passes through the cast as null.
                float[][] __gen_ret = (float[][])translator.GetObject(L, _errorFunc + 1, typeof(float[][]));
                // The result is captured before this trim because the trim discards the slot it
                // was read from.
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same one-object-in, one-result-out pattern, converting the Lua result to
        /// Spine.VertexAttachment.
        /// </summary>
        public Spine.VertexAttachment __Gen_Delegate_Imp881(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.VertexAttachment __gen_ret = (Spine.VertexAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.VertexAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to a Spine.Event array through GetObject with that array
        /// type.
        /// </summary>
        public Spine.Event[] __Gen_Delegate_Imp882(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.Event[] __gen_ret = (Spine.Event[])translator.GetObject(L, _errorFunc + 1, typeof(Spine.Event[]));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to a jagged int array, the integer counterpart of the
        /// float[][] variant.
        /// </summary>
        public int[][] __Gen_Delegate_Imp883(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                int[][] __gen_ret = (int[][])translator.GetObject(L, _errorFunc + 1, typeof(int[][]));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An int is pushed at both the second and last positions, with two floats between them,
        /// giving five arguments.
        /// </summary>
        public void __Gen_Delegate_Imp884(object p0, int p1, float p2, float p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                // 5 covers object, int, float, float, int, with no results because the delegate is
                // void.
                PCall(L, 5, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.AnimationStateData.
        /// </summary>
        public Spine.AnimationStateData __Gen_Delegate_Imp885(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.AnimationStateData __gen_ret = (Spine.AnimationStateData)translator.GetObject(L, _errorFunc + 1, typeof(Spine.AnimationStateData));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The closed generic type Spine.ExposedList&lt;Spine.TrackEntry&gt; is passed to GetObject
        /// so the translator targets exactly that instantiation.
        /// </summary>
        public Spine.ExposedList<Spine.TrackEntry> __Gen_Delegate_Imp886(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.ExposedList<Spine.TrackEntry> __gen_ret = (Spine.ExposedList<Spine.TrackEntry>)translator.GetObject(L, _errorFunc + 1, typeof(Spine.ExposedList<Spine.TrackEntry>));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a bool read directly from the stack rather than through the translator.
        /// </summary>
        public bool __Gen_Delegate_Imp887(object p0, object p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                // lua_toboolean follows Lua truthiness: only nil and false give false. A Lua
                // function that returns 0 therefore makes this method return true, and one that
                // returns nothing gives false if that slot holds nil.
                bool __gen_ret = LuaAPI.lua_toboolean(L, _errorFunc + 1);
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Spine.MixPose parameter is pushed with the translator's typed Push overload rather
        /// than PushAny, matching its declared enum type.
        /// </summary>
        public float __Gen_Delegate_Imp888(object p0, object p1, object p2, Spine.MixPose p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                // Push is selected for the Spine.MixPose overload here, unlike the three object
                // parameters before it.
                translator.Push(L, p3);
                PCall(L, 4, 1, _errorFunc);
                
                
                // lua_tonumber yields a double that is narrowed to float. A Lua value of 1e40
                // becomes float positive infinity, and a slot that is not a number or numeric
                // string yields 0.
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, _errorFunc + 1);
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Eight arguments mixing every push kind used in this class: PushAny for objects,
        /// lua_pushnumber for floats, typed Push for Spine.MixPose, xlua_pushinteger for the int
        /// and lua_pushboolean for the bool.
        /// </summary>
        public void __Gen_Delegate_Imp889(object p0, object p1, float p2, float p3, Spine.MixPose p4, object p5, int p6, bool p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                translator.Push(L, p4);
                translator.PushAny(L, p5);
                LuaAPI.xlua_pushinteger(L, p6);
                // The C# bool becomes a Lua boolean, so on the Lua side it is true or false and
                // never a number.
                LuaAPI.lua_pushboolean(L, p7);
                // 8 matches the eight values pushed after pcall_prepare.
                PCall(L, 8, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// The first of several methods returning Spine.TrackEntry. They differ only in the
        /// argument shapes they push, and each converts the single result the same way.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp890(object p0, int p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                PCall(L, 4, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same as the four-argument TrackEntry variant with a trailing float, so PCall gets 5
        /// arguments.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp891(object p0, int p1, object p2, bool p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.lua_pushnumber(L, p4);
                PCall(L, 5, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// TrackEntry variant taking an object, an int and a float.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp892(object p0, int p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// TrackEntry variant taking an object, an int and two floats, giving four arguments.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp893(object p0, int p1, float p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                PCall(L, 4, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Smallest TrackEntry variant: an object and an int, two arguments.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp894(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                PCall(L, 2, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// TrackEntry variant where the fifth argument is an object pushed with PushAny, unlike the
        /// float in the otherwise identical five-argument variant.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp895(object p0, int p1, object p2, bool p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                translator.PushAny(L, p4);
                PCall(L, 5, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four object parameters, all pushed with PushAny, returning Spine.TrackEntry.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp896(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                PCall(L, 4, 1, _errorFunc);
                
                
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, _errorFunc + 1, typeof(Spine.TrackEntry));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.Animation.
        /// </summary>
        public Spine.Animation __Gen_Delegate_Imp897(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.Animation __gen_ret = (Spine.Animation)translator.GetObject(L, _errorFunc + 1, typeof(Spine.Animation));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.SkeletonData.
        /// </summary>
        public Spine.SkeletonData __Gen_Delegate_Imp898(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.SkeletonData __gen_ret = (Spine.SkeletonData)translator.GetObject(L, _errorFunc + 1, typeof(Spine.SkeletonData));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three objects in, and a float read with lua_tonumber and narrowed from double, so the
        /// narrowing and zero-on-non-number behaviour of the other float-returning method applies
        /// here too.
        /// </summary>
        public float __Gen_Delegate_Imp899(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, _errorFunc + 1);
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a Spine.AnimationStateData.AnimationPair, pushed with the typed Push overload for
        /// that type, and returns a string read straight from the result slot with lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp900(Spine.AnimationStateData.AnimationPair p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.Push(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                string __gen_ret = LuaAPI.lua_tostring(L, _errorFunc + 1);
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes the AnimationPair with the typed Push and the two object parameters with PushAny,
        /// then calls with three arguments and expects nothing back.
        /// </summary>
        public void __Gen_Delegate_Imp901(Spine.AnimationStateData.AnimationPair p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to the generic enumerator type
        /// IEnumerator&lt;Spine.AtlasRegion&gt; through GetObject, using the fully qualified type
        /// in both the typeof and the cast.
        /// </summary>
        public System.Collections.Generic.IEnumerator<Spine.AtlasRegion> __Gen_Delegate_Imp902(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                System.Collections.Generic.IEnumerator<Spine.AtlasRegion> __gen_ret = (System.Collections.Generic.IEnumerator<Spine.AtlasRegion>)translator.GetObject(L, _errorFunc + 1, typeof(System.Collections.Generic.IEnumerator<Spine.AtlasRegion>));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, one result converted to Spine.AtlasRegion.
        /// </summary>
        public Spine.AtlasRegion __Gen_Delegate_Imp903(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                PCall(L, 2, 1, _errorFunc);
                
                
                Spine.AtlasRegion __gen_ret = (Spine.AtlasRegion)translator.GetObject(L, _errorFunc + 1, typeof(Spine.AtlasRegion));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four objects in, one result converted to Spine.RegionAttachment; the same four-object
        /// shape is reused for MeshAttachment below.
        /// </summary>
        public Spine.RegionAttachment __Gen_Delegate_Imp904(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                PCall(L, 4, 1, _errorFunc);
                
                
                Spine.RegionAttachment __gen_ret = (Spine.RegionAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.RegionAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same four-object argument list as the RegionAttachment variant; only the conversion
        /// target, Spine.MeshAttachment, differs.
        /// </summary>
        public Spine.MeshAttachment __Gen_Delegate_Imp905(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                PCall(L, 4, 1, _errorFunc);
                
                
                Spine.MeshAttachment __gen_ret = (Spine.MeshAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.MeshAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The next four methods share a three-object argument list and differ only in the
        /// attachment type the single result is converted to; this one targets
        /// Spine.BoundingBoxAttachment.
        /// </summary>
        public Spine.BoundingBoxAttachment __Gen_Delegate_Imp906(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                Spine.BoundingBoxAttachment __gen_ret = (Spine.BoundingBoxAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.BoundingBoxAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three-object shape converting the result to Spine.PathAttachment.
        /// </summary>
        public Spine.PathAttachment __Gen_Delegate_Imp907(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                Spine.PathAttachment __gen_ret = (Spine.PathAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.PathAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three-object shape converting the result to Spine.PointAttachment.
        /// </summary>
        public Spine.PointAttachment __Gen_Delegate_Imp908(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                Spine.PointAttachment __gen_ret = (Spine.PointAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.PointAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three-object shape converting the result to Spine.ClippingAttachment.
        /// </summary>
        public Spine.ClippingAttachment __Gen_Delegate_Imp909(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                PCall(L, 3, 1, _errorFunc);
                
                
                Spine.ClippingAttachment __gen_ret = (Spine.ClippingAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.ClippingAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Spreads the Spine.Atlas array into separate Lua arguments after p0 instead of passing
        /// the array as a single value.
        /// </summary>
        public void __Gen_Delegate_Imp910(object p0, Spine.Atlas[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // A null array pushes nothing after p0; an empty array behaves the same, because
                // the loop runs zero times.
                if (p1 != null)
                {
                    for (int __gen_i = 0; __gen_i < p1.Length; ++__gen_i)
                    {
                        // Each element is pushed in index order with the typed Push, so Lua sees
                        // the atlas at index 0 as its second argument.
                        translator.Push(L, p1[__gen_i]);
                    }
                }
                // The argument count is 1 for p0 plus the array length, which must match what the
                // loop pushed. For example, three atlases give 4, and a null or empty array gives
                // 1.
                PCall(L, 1 + (p1 == null ? 0 : p1.Length), 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.SlotData.
        /// </summary>
        public Spine.SlotData __Gen_Delegate_Imp911(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.SlotData __gen_ret = (Spine.SlotData)translator.GetObject(L, _errorFunc + 1, typeof(Spine.SlotData));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to a flat int array, the one-dimensional counterpart of
        /// the jagged int[][] variant.
        /// </summary>
        public int[] __Gen_Delegate_Imp912(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                int[] __gen_ret = (int[])translator.GetObject(L, _errorFunc + 1, typeof(int[]));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, one result converted to Spine.MeshAttachment; the four-object variant
        /// above returns the same type from a different argument list.
        /// </summary>
        public Spine.MeshAttachment __Gen_Delegate_Imp913(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.MeshAttachment __gen_ret = (Spine.MeshAttachment)translator.GetObject(L, _errorFunc + 1, typeof(Spine.MeshAttachment));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void in C#, yet it asks Lua for two results and delivers them through the out parameters
        /// instead of a return value.
        /// </summary>
        public void __Gen_Delegate_Imp914(object p0, object p1, out float p2, out float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // 2 arguments and 2 results. The two results occupy _errorFunc + 1 and _errorFunc
                // + 2, in the order the Lua function returns them.
                PCall(L, 2, 2, _errorFunc);
                // Both out values must be read before the trim below, which discards these slots.
                // If a slot holds nil or a non-numeric value, lua_tonumber yields 0, so a Lua
                // function returning only 3 gives p2 = 3 and p3 = 0.
                p2 = (float)LuaAPI.lua_tonumber(L, _errorFunc + 1);
                // The second result is narrowed from double to float just like the first.
                p3 = (float)LuaAPI.lua_tonumber(L, _errorFunc + 2);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// One object, four floats and a trailing bool, six arguments in all, with no result
        /// expected.
        /// </summary>
        public void __Gen_Delegate_Imp915(object p0, float p1, float p2, float p3, float p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.lua_pushnumber(L, p4);
                LuaAPI.lua_pushboolean(L, p5);
                PCall(L, 6, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Objects sit at positions one, two and five, with ints filling the rest, giving seven
        /// arguments in push order.
        /// </summary>
        public void __Gen_Delegate_Imp916(object p0, object p1, int p2, int p3, object p4, int p5, int p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                translator.PushAny(L, p4);
                LuaAPI.xlua_pushinteger(L, p5);
                LuaAPI.xlua_pushinteger(L, p6);
                PCall(L, 7, 0, _errorFunc);
                LuaAPI.lua_settop(L, _errorFunc - 1);
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.BoneData.
        /// </summary>
        public Spine.BoneData __Gen_Delegate_Imp917(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.BoneData __gen_ret = (Spine.BoneData)translator.GetObject(L, _errorFunc + 1, typeof(Spine.BoneData));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.Skeleton.
        /// </summary>
        public Spine.Skeleton __Gen_Delegate_Imp918(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.Skeleton __gen_ret = (Spine.Skeleton)translator.GetObject(L, _errorFunc + 1, typeof(Spine.Skeleton));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single Lua result to Spine.Bone. Like every method here, it reads the value
        /// before trimming the stack and returns it only after the lock's work is done.
        /// </summary>
        public Spine.Bone __Gen_Delegate_Imp919(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var _errorFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                PCall(L, 1, 1, _errorFunc);
                
                
                Spine.Bone __gen_ret = (Spine.Bone)translator.GetObject(L, _errorFunc + 1, typeof(Spine.Bone));
                LuaAPI.lua_settop(L, _errorFunc - 1);
                return __gen_ret;
            }
        }
    }
}
