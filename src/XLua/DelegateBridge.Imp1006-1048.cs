/*
 * Lets C# code call one Lua function through typed methods whose signatures use Spine and Unity
 * types. Every method runs the same sequence under luaEnv.luaEnvLock: pcall_prepare receives
 * errorFuncRef and luaReference and returns a stack index, the C# arguments are pushed in
 * parameter order, PCall runs with fixed argument and result counts, the results are read from the
 * slots above that index through luaEnv.translator, and lua_settop cuts the stack back. The lock,
 * rawL, translator and both references are state shared with the rest of the partial class. The
 * steps must stay in this order and inside one lock.
 */
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Takes three arguments and returns one value. p0 and p1 go through PushAny, p2 is pushed
        /// as a Lua boolean, and the single result at top + 1 is converted to AtlasAsset. A null
        /// from GetObject passes the cast as null; an object of an unrelated type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public Spine.Unity.AtlasAsset __Gen_Delegate_Imp1006(object p0,object p1,bool p2)
        {
            // Push, call, read and reset all run under luaEnvLock because every method here drives
            // the Lua stack of the same luaEnv. Without the lock, two threads could interleave
            // their arguments and results on that stack.
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // top is taken before any argument is pushed, and every later index is counted
                // from it. Results therefore land at top + 1, top + 2 and so on, no matter what
                // the stack held before the call.
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                // The 3 must equal the number of pushes above, and the 1 must match the result
                // slots read below. Changing one side without the other shifts every index that
                // follows.
                int __gen_error = PCall(L, 3, 1, top);
                // GetObject reads the slot without popping it, so the value is still on the stack
                // until lua_settop below.
                Spine.Unity.AtlasAsset __gen_ret = (Spine.Unity.AtlasAsset)translator.GetObject(L, top + 1, typeof(Spine.Unity.AtlasAsset));
                // lua_settop sets the stack top to top - 1, which removes slot top and everything
                // above it, including the result just read. It must come after the read, because
                // the read needs that slot.
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Differs from the method above only by a third object argument. The boolean therefore
        /// becomes the fourth Lua argument, and PCall is given 4.
        /// </summary>
        public Spine.Unity.AtlasAsset __Gen_Delegate_Imp1007(object p0,object p1,object p2,bool p3)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                int __gen_error = PCall(L, 4, 1, top);
                Spine.Unity.AtlasAsset __gen_ret = (Spine.Unity.AtlasAsset)translator.GetObject(L, top + 1, typeof(Spine.Unity.AtlasAsset));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one argument through PushAny and returns one value as Spine.Atlas.
        /// </summary>
        public Spine.Atlas __Gen_Delegate_Imp1008(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Atlas __gen_ret = (Spine.Atlas)translator.GetObject(L, top + 1, typeof(Spine.Atlas));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// p3 is an out parameter, so it is never pushed. It is filled from the second Lua result,
        /// while the Mesh return value comes from the first.
        /// </summary>
        public UnityEngine.Mesh __Gen_Delegate_Imp1009(object p0,object p1,object p2,out UnityEngine.Material p3,float p4)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                // lua_pushnumber takes a double, and widening float p4 to double is exact. p4 is
                // the fourth Lua argument because the out parameter p3 is skipped.
                LuaDLL.Lua.lua_pushnumber(L, p4);
                // Four pushed arguments and two expected results. Slot top + 1 holds the return
                // value and top + 2 holds the out value.
                int __gen_error = PCall(L, 4, 2, top);
                // Reads do not pop, so reading top + 2 before top + 1 is harmless. Both reads must
                // still precede lua_settop.
                p3 = (UnityEngine.Material)translator.GetObject(L, top + 2, typeof(UnityEngine.Material));
                UnityEngine.Mesh __gen_ret = (UnityEngine.Mesh)translator.GetObject(L, top + 1, typeof(UnityEngine.Mesh));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments, so only what pcall_prepare placed is on the stack, and PCall gets 0
        /// arguments and 1 result.
        /// </summary>
        public Spine.AtlasRegion __Gen_Delegate_Imp1010()
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                int __gen_error = PCall(L, 0, 1, top);
                Spine.AtlasRegion __gen_ret = (Spine.AtlasRegion)translator.GetObject(L, top + 1, typeof(Spine.AtlasRegion));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Arguments reach Lua in parameter order whatever their kind: two objects, then the
        /// boolean, then the float as a number.
        /// </summary>
        public Spine.Unity.SkeletonDataAsset __Gen_Delegate_Imp1011(object p0,object p1,bool p2,float p3)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                int __gen_error = PCall(L, 4, 1, top);
                Spine.Unity.SkeletonDataAsset __gen_ret = (Spine.Unity.SkeletonDataAsset)translator.GetObject(L, top + 1, typeof(Spine.Unity.SkeletonDataAsset));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pairs one object with a boolean, which gives 2 arguments and 1 result.
        /// </summary>
        public Spine.SkeletonData __Gen_Delegate_Imp1012(object p0,bool p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.SkeletonData __gen_ret = (Spine.SkeletonData)translator.GetObject(L, top + 1, typeof(Spine.SkeletonData));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The result is requested from GetObject as Spine.Atlas[] and cast to that array type. A
        /// null from GetObject comes back as a null array.
        /// </summary>
        public Spine.Atlas[] __Gen_Delegate_Imp1013(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Atlas[] __gen_ret = (Spine.Atlas[])translator.GetObject(L, top + 1, typeof(Spine.Atlas[]));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects through PushAny and a float through lua_pushnumber make three Lua arguments.
        /// </summary>
        public Spine.SkeletonData __Gen_Delegate_Imp1014(object p0,object p1,float p2)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                int __gen_error = PCall(L, 3, 1, top);
                Spine.SkeletonData __gen_ret = (Spine.SkeletonData)translator.GetObject(L, top + 1, typeof(Spine.SkeletonData));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object argument and returns the first Lua result as SkeletonRenderer.
        /// </summary>
        public Spine.Unity.SkeletonRenderer __Gen_Delegate_Imp1015(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Unity.SkeletonRenderer __gen_ret = (Spine.Unity.SkeletonRenderer)translator.GetObject(L, top + 1, typeof(Spine.Unity.SkeletonRenderer));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The cast targets an interface, so it succeeds for any object whose class implements
        /// ISkeletonComponent.
        /// </summary>
        public Spine.Unity.ISkeletonComponent __Gen_Delegate_Imp1016(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Unity.ISkeletonComponent __gen_ret = (Spine.Unity.ISkeletonComponent)translator.GetObject(L, top + 1, typeof(Spine.Unity.ISkeletonComponent));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one argument and returns one value as Spine.AnimationState.
        /// </summary>
        public Spine.AnimationState __Gen_Delegate_Imp1017(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.AnimationState __gen_ret = (Spine.AnimationState)translator.GetObject(L, top + 1, typeof(Spine.AnimationState));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects through PushAny and returns one value as SkeletonAnimation.
        /// </summary>
        public Spine.Unity.SkeletonAnimation __Gen_Delegate_Imp1018(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.Unity.SkeletonAnimation __gen_ret = (Spine.Unity.SkeletonAnimation)translator.GetObject(L, top + 1, typeof(Spine.Unity.SkeletonAnimation));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the nested MecanimTranslator type, read from the single result slot.
        /// </summary>
        public Spine.Unity.SkeletonAnimator.MecanimTranslator __Gen_Delegate_Imp1019(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Unity.SkeletonAnimator.MecanimTranslator __gen_ret = (Spine.Unity.SkeletonAnimator.MecanimTranslator)translator.GetObject(L, top + 1, typeof(Spine.Unity.SkeletonAnimator.MecanimTranslator));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Uses no translator: both floats and both booleans go through the raw push calls, and the
        /// result is read with lua_tonumber.
        /// </summary>
        public float __Gen_Delegate_Imp1020(float p0,float p1,bool p2,bool p3)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                int __gen_error = PCall(L, 4, 1, top);
                // lua_tonumber yields a double, and the cast narrows it. For example, 0.1 becomes
                // the nearest float, and 1e40 becomes float infinity, because C# double-to-float
                // conversion never throws. Standard lua_tonumber gives 0 for a value it cannot
                // convert, such as nil.
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, top + 1);
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same conversion path as the method above, with one boolean fewer, so PCall gets 3.
        /// </summary>
        public float __Gen_Delegate_Imp1021(float p0,float p1,bool p2)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                int __gen_error = PCall(L, 3, 1, top);
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, top + 1);
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns nothing in C#, so all four Lua results go to the out parameters. The first
        /// result fills p2, the second p3, and the third and fourth are converted to
        /// AnimatorClipInfo lists for p4 and p5.
        /// </summary>
        public void __Gen_Delegate_Imp1022(object p0,int p1,out int p2,out int p3,out System.Collections.Generic.IList<UnityEngine.AnimatorClipInfo> p4,out System.Collections.Generic.IList<UnityEngine.AnimatorClipInfo> p5)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // p1 is an int and goes through xlua_pushinteger rather than lua_pushnumber.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                int __gen_error = PCall(L, 2, 4, top);
                // p2 and p3 are read as integers from the first two result slots.
                p2 = LuaDLL.Lua.xlua_tointeger(L, top + 1);
                p3 = LuaDLL.Lua.xlua_tointeger(L, top + 2);
                p4 = (System.Collections.Generic.IList<UnityEngine.AnimatorClipInfo>)translator.GetObject(L, top + 3, typeof(System.Collections.Generic.IList<UnityEngine.AnimatorClipInfo>));
                p5 = (System.Collections.Generic.IList<UnityEngine.AnimatorClipInfo>)translator.GetObject(L, top + 4, typeof(System.Collections.Generic.IList<UnityEngine.AnimatorClipInfo>));
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// Returns the first Lua result as a Material-to-Material dictionary through GetObject and
        /// a cast.
        /// </summary>
        public System.Collections.Generic.Dictionary<UnityEngine.Material, UnityEngine.Material> __Gen_Delegate_Imp1023(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                System.Collections.Generic.Dictionary<UnityEngine.Material, UnityEngine.Material> __gen_ret = (System.Collections.Generic.Dictionary<UnityEngine.Material, UnityEngine.Material>)translator.GetObject(L, top + 1, typeof(System.Collections.Generic.Dictionary<UnityEngine.Material, UnityEngine.Material>));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the first result as a dictionary keyed by Spine.Slot, through the same
        /// GetObject-and-cast path.
        /// </summary>
        public System.Collections.Generic.Dictionary<Spine.Slot, UnityEngine.Material> __Gen_Delegate_Imp1024(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                System.Collections.Generic.Dictionary<Spine.Slot, UnityEngine.Material> __gen_ret = (System.Collections.Generic.Dictionary<Spine.Slot, UnityEngine.Material>)translator.GetObject(L, top + 1, typeof(System.Collections.Generic.Dictionary<Spine.Slot, UnityEngine.Material>));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Expects no results, so PCall gets 0 for the result count. lua_settop is still needed to
        /// clear whatever pcall_prepare left from top upward.
        /// </summary>
        public void __Gen_Delegate_Imp1025(object p0,Spine.Unity.MeshGenerator.Settings p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The Settings parameter has a concrete type and goes through Push. The object
                // parameter goes through PushAny.
                translator.Push(L, p1);
                int __gen_error = PCall(L, 2, 0, top);
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns one result converted to Mesh.
        /// </summary>
        public UnityEngine.Mesh __Gen_Delegate_Imp1026()
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                int __gen_error = PCall(L, 0, 1, top);
                UnityEngine.Mesh __gen_ret = (UnityEngine.Mesh)translator.GetObject(L, top + 1, typeof(UnityEngine.Mesh));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// SubmeshInstruction is pushed with Push, and the result is read with xlua_tointeger into
        /// an int.
        /// </summary>
        public Int32 __Gen_Delegate_Imp1027(Spine.Unity.SubmeshInstruction p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.Push(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, top + 1);
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The result is read with lua_tostring, and the reference is kept through lua_settop and
        /// returned.
        /// </summary>
        public string __Gen_Delegate_Imp1028(Spine.Unity.SubmeshInstruction p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.Push(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                string __gen_ret = LuaAPI.lua_tostring(L, top + 1);
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The result is read through the out overload of Get instead of GetObject plus a cast, as
        /// is done for Settings further down.
        /// </summary>
        public Spine.Unity.MeshGeneratorBuffers __Gen_Delegate_Imp1029(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Unity.MeshGeneratorBuffers __gen_ret;
                translator.Get(L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes four objects and two booleans, so PCall is given 6 arguments and 0 results.
        /// </summary>
        public void __Gen_Delegate_Imp1030(object p0,object p1,object p2,object p3,bool p4,bool p5)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                LuaDLL.Lua.lua_pushboolean(L, p5);
                int __gen_error = PCall(L, 6, 0, top);
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// Argument order is object, then the SubmeshInstruction through Push, then the boolean. No
        /// result is read.
        /// </summary>
        public void __Gen_Delegate_Imp1031(object p0,Spine.Unity.SubmeshInstruction p1,bool p2)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                int __gen_error = PCall(L, 3, 0, top);
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// The three floats go through lua_pushnumber and the Int32 through xlua_pushinteger, which
        /// makes 5 arguments.
        /// </summary>
        public void __Gen_Delegate_Imp1032(object p0,float p1,float p2,float p3,Int32 p4)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                int __gen_error = PCall(L, 5, 0, top);
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// Both arrays are pushed as arguments, and then both ref variables are overwritten from
        /// the two Lua results, p0 from top + 1 and p1 from top + 2. A Lua function that wants the
        /// caller to keep an array must return it in the matching position.
        /// </summary>
        public void __Gen_Delegate_Imp1033(ref UnityEngine.Vector4[] p0,ref UnityEngine.Vector2[] p1,Int32 p2)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.Push(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                // Three arguments go in, two results come out. The Int32 p2 is only an input and
                // is not read back.
                int __gen_error = PCall(L, 3, 2, top);
                p0 = (UnityEngine.Vector4[])translator.GetObject(L, top + 1, typeof(UnityEngine.Vector4[]));
                p1 = (UnityEngine.Vector2[])translator.GetObject(L, top + 2, typeof(UnityEngine.Vector2[]));
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// Pushes follow parameter order even when kinds alternate, so the Int32 p2 is the third
        /// Lua argument and p5 the sixth.
        /// </summary>
        public void __Gen_Delegate_Imp1034(object p0,object p1,Int32 p2,object p3,object p4,Int32 p5)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                LuaDLL.Lua.xlua_pushinteger(L, p5);
                int __gen_error = PCall(L, 6, 0, top);
                LuaAPI.lua_settop(L, top - 1);
            }
        }
        
        /// <summary>
        /// Takes no arguments and reads the single result into a Settings value through the out
        /// overload of Get.
        /// </summary>
        public Spine.Unity.MeshGenerator.Settings __Gen_Delegate_Imp1035()
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                int __gen_error = PCall(L, 0, 1, top);
                Spine.Unity.MeshGenerator.Settings __gen_ret;
                translator.Get(L, top + 1, out __gen_ret);
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the first result as a Material array through GetObject and a cast.
        /// </summary>
        public UnityEngine.Material[] __Gen_Delegate_Imp1036(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                UnityEngine.Material[] __gen_ret = (UnityEngine.Material[])translator.GetObject(L, top + 1, typeof(UnityEngine.Material[]));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the nested SmartMesh type, read from slot top + 1.
        /// </summary>
        public Spine.Unity.MeshRendererBuffers.SmartMesh __Gen_Delegate_Imp1037(object p0)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                int __gen_error = PCall(L, 1, 1, top);
                Spine.Unity.MeshRendererBuffers.SmartMesh __gen_ret = (Spine.Unity.MeshRendererBuffers.SmartMesh)translator.GetObject(L, top + 1, typeof(Spine.Unity.MeshRendererBuffers.SmartMesh));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and returns one value as Spine.Timeline. The cast also accepts
        /// instances of types derived from Timeline.
        /// </summary>
        public Spine.Timeline __Gen_Delegate_Imp1038(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.Timeline __gen_ret = (Spine.Timeline)translator.GetObject(L, top + 1, typeof(Spine.Timeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same two-argument shape as the method above, with the result cast to RotateTimeline.
        /// </summary>
        public Spine.RotateTimeline __Gen_Delegate_Imp1039(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.RotateTimeline __gen_ret = (Spine.RotateTimeline)translator.GetObject(L, top + 1, typeof(Spine.RotateTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to TranslateTimeline.
        /// </summary>
        public Spine.TranslateTimeline __Gen_Delegate_Imp1040(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.TranslateTimeline __gen_ret = (Spine.TranslateTimeline)translator.GetObject(L, top + 1, typeof(Spine.TranslateTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to ScaleTimeline.
        /// </summary>
        public Spine.ScaleTimeline __Gen_Delegate_Imp1041(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.ScaleTimeline __gen_ret = (Spine.ScaleTimeline)translator.GetObject(L, top + 1, typeof(Spine.ScaleTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to ShearTimeline.
        /// </summary>
        public Spine.ShearTimeline __Gen_Delegate_Imp1042(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.ShearTimeline __gen_ret = (Spine.ShearTimeline)translator.GetObject(L, top + 1, typeof(Spine.ShearTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to AttachmentTimeline.
        /// </summary>
        public Spine.AttachmentTimeline __Gen_Delegate_Imp1043(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.AttachmentTimeline __gen_ret = (Spine.AttachmentTimeline)translator.GetObject(L, top + 1, typeof(Spine.AttachmentTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to ColorTimeline.
        /// </summary>
        public Spine.ColorTimeline __Gen_Delegate_Imp1044(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.ColorTimeline __gen_ret = (Spine.ColorTimeline)translator.GetObject(L, top + 1, typeof(Spine.ColorTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to TwoColorTimeline.
        /// </summary>
        public Spine.TwoColorTimeline __Gen_Delegate_Imp1045(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.TwoColorTimeline __gen_ret = (Spine.TwoColorTimeline)translator.GetObject(L, top + 1, typeof(Spine.TwoColorTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to DeformTimeline.
        /// </summary>
        public Spine.DeformTimeline __Gen_Delegate_Imp1046(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.DeformTimeline __gen_ret = (Spine.DeformTimeline)translator.GetObject(L, top + 1, typeof(Spine.DeformTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to DrawOrderTimeline.
        /// </summary>
        public Spine.DrawOrderTimeline __Gen_Delegate_Imp1047(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.DrawOrderTimeline __gen_ret = (Spine.DrawOrderTimeline)translator.GetObject(L, top + 1, typeof(Spine.DrawOrderTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments in; the one result is cast to IkConstraintTimeline. As in every
        /// method here, lua_settop runs before the return, while the lock is still held.
        /// </summary>
        public Spine.IkConstraintTimeline __Gen_Delegate_Imp1048(object p0,object p1)
        {
            lock(luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var top = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = PCall(L, 2, 1, top);
                Spine.IkConstraintTimeline __gen_ret = (Spine.IkConstraintTimeline)translator.GetObject(L, top + 1, typeof(Spine.IkConstraintTimeline));
                LuaAPI.lua_settop(L, top - 1);
                return __gen_ret;
            }
        }
        

	}
}
