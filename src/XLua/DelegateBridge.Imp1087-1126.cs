/*
 * Adapts C# delegate signatures to calls into a Lua function, one method per signature, so
 * delegates of these shapes can be served from Lua. Every method runs the same sequence under
 * luaEnv.luaEnvLock. It prepares a protected call, pushes the arguments left to right with a push
 * routine chosen by parameter type, runs PCall with the argument and result counts, converts the
 * result slots back to C#, and resets the stack top. The index returned by pcall_prepare anchors
 * every later read: results sit at errFunc + 1 onward, and lua_settop(errFunc - 1) discards
 * everything from errFunc up. Methods differ only in their parameter lists and in how results come
 * back: GetObject with a cast for reference types, translator.Get into an out variable for value
 * types, and direct Lua API reads for bool and float.
 */
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Forwards three objects and a bool to the Lua function and returns its single result as a
        /// MeshAttachment. The order of pushes is the Lua parameter order, so p0 arrives as the
        /// first Lua argument.
        /// </summary>
        public Spine.MeshAttachment __Gen_Delegate_Imp1087(object p0, object p1, object p2, bool p3)
        {
            // The lock serializes use of the shared Lua state, because the pushes, the call and
            // the cleanup all work on one stack that another thread must not touch in between.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // errFunc is the stack index the rest of the method is measured from. The single
                // result lands at errFunc + 1, which is where the Lua function sat before the
                // call, just above the slot at errFunc.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                // PushAny picks the Lua representation from the runtime value, so parameters typed
                // as object can carry any C# value.
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                // The bool is pushed as a Lua boolean, not a number, so Lua code testing it sees
                // true or false.
                LuaAPI.lua_pushboolean(L, p3);
                
                // The count 4 must equal the number of values pushed above. A push added or
                // removed without changing it would shift which slot the call treats as the
                // function. The 1 makes Lua adjust the results to exactly one value, padding with
                // nil or dropping extras.
                PCall(L, 4, 1, errFunc);
                // The result is converted before the stack is reset, because lua_settop below
                // discards the slot at errFunc + 1.
                Spine.MeshAttachment __gen_ret = (Spine.MeshAttachment)translator.GetObject(L, errFunc + 1, typeof(Spine.MeshAttachment));
                // Example: if errFunc came back as 4, the result sits at 5 and the top drops to 3.
                // This discards every slot from 4 upward, including the converted result's
                // original slot.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as Imp1087 with an extra trailing object argument, so five values are pushed
        /// and PCall is told 5.
        /// </summary>
        public Spine.MeshAttachment __Gen_Delegate_Imp1088(object p0, object p1, object p2, bool p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                // p4 is pushed after the bool, so it arrives as the Lua function's fifth
                // parameter.
                translator.PushAny(L, p4);
                
                PCall(L, 5, 1, errFunc);
                Spine.MeshAttachment __gen_ret = (Spine.MeshAttachment)translator.GetObject(L, errFunc + 1, typeof(Spine.MeshAttachment));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes three objects and three bools and returns the Lua result typed as the base
        /// Attachment rather than MeshAttachment.
        /// </summary>
        public Spine.Attachment __Gen_Delegate_Imp1089(object p0, object p1, object p2, bool p3, bool p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                LuaAPI.lua_pushboolean(L, p5);
                
                // The 6 matches the pushes above: three PushAny calls followed by three
                // lua_pushboolean calls.
                PCall(L, 6, 1, errFunc);
                Spine.Attachment __gen_ret = (Spine.Attachment)translator.GetObject(L, errFunc + 1, typeof(Spine.Attachment));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes objects, bools and a float. p4 is pushed as a Lua number with lua_pushnumber,
        /// while p2 and p3 stay Lua booleans.
        /// </summary>
        public Spine.Attachment __Gen_Delegate_Imp1090(object p0, object p1, bool p2, bool p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.lua_pushnumber(L, p4);
                
                // Five values were pushed: two objects, two booleans and one number.
                PCall(L, 5, 1, errFunc);
                Spine.Attachment __gen_ret = (Spine.Attachment)translator.GetObject(L, errFunc + 1, typeof(Spine.Attachment));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Single-argument call returning a PolygonCollider2D. The result slot is still errFunc + 1
        /// whatever the argument count, since the call replaces the function and its arguments with
        /// the results.
        /// </summary>
        public UnityEngine.PolygonCollider2D __Gen_Delegate_Imp1091(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.PolygonCollider2D __gen_ret = (UnityEngine.PolygonCollider2D)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.PolygonCollider2D));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two SlotMaterialOverride values to Lua and returns the Lua answer as a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp1092(Spine.Unity.Modules.SkeletonRendererCustomMaterials.SlotMaterialOverride p0, Spine.Unity.Modules.SkeletonRendererCustomMaterials.SlotMaterialOverride p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                // The statically typed Push is used here because the parameter type is fixed,
                // unlike the object parameters that go through PushAny.
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                // lua_toboolean follows Lua truthiness, where only nil and false give false. A Lua
                // return of 0 or an empty string yields true. A function that returns nothing
                // yields false, because the single requested result is padded with nil.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same as Imp1092 for pairs of AtlasMaterialOverride; p0 is still the first Lua parameter.
        /// </summary>
        public bool __Gen_Delegate_Imp1093(Spine.Unity.Modules.SkeletonRendererCustomMaterials.AtlasMaterialOverride p0, Spine.Unity.Modules.SkeletonRendererCustomMaterials.AtlasMaterialOverride p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                // Any return other than nil or false counts as true here as well.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void method with eight arguments. Nothing is read back, so whatever the Lua function
        /// returns is not used.
        /// </summary>
        public void __Gen_Delegate_Imp1094(object p0, object p1, object p2, UnityEngine.Color32 p3, bool p4, float p5, int p6, int p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                // Color32 goes through the typed Push, unlike the three object parameters before
                // it.
                translator.Push(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                LuaAPI.lua_pushnumber(L, p5);
                // The two ints go through xlua_pushinteger, while p5 above uses lua_pushnumber.
                // The order p4, p5, p6, p7 fixes them as Lua parameters five to eight.
                LuaAPI.xlua_pushinteger(L, p6);
                LuaAPI.xlua_pushinteger(L, p7);
                
                // Zero results are requested, so Lua drops every returned value and nothing is
                // left above errFunc after the call.
                PCall(L, 8, 0, errFunc);
                // The reset is still needed with no results, to discard the slot at errFunc, which
                // the call itself does not consume.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a Rigidbody converted from the single Lua result through GetObject and a cast to
        /// the declared type.
        /// </summary>
        public UnityEngine.Rigidbody __Gen_Delegate_Imp1095(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                // GetObject is given the target type, and the cast then narrows its object result
                // to Rigidbody.
                UnityEngine.Rigidbody __gen_ret = (UnityEngine.Rigidbody)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Rigidbody));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The whole Rigidbody[] comes from one Lua result slot, converted by GetObject with
        /// typeof(UnityEngine.Rigidbody[]).
        /// </summary>
        public UnityEngine.Rigidbody[] __Gen_Delegate_Imp1096(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Rigidbody[] __gen_ret = (UnityEngine.Rigidbody[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Rigidbody[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and two floats and returns a Coroutine produced by Lua.
        /// </summary>
        public UnityEngine.Coroutine __Gen_Delegate_Imp1097(object p0, float p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // Both floats become Lua numbers, in the order p1 then p2, so they are the second
                // and third Lua parameters.
                LuaAPI.lua_pushnumber(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                
                PCall(L, 3, 1, errFunc);
                UnityEngine.Coroutine __gen_ret = (UnityEngine.Coroutine)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Coroutine));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same arguments as Imp1097, but the result is requested as a non-generic IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp1098(object p0, float p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                
                PCall(L, 3, 1, errFunc);
                // The conversion targets the interface type, so the cast accepts any object
                // implementing IEnumerator.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, one Rigidbody out, with p0 pushed before p1.
        /// </summary>
        public UnityEngine.Rigidbody __Gen_Delegate_Imp1099(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                UnityEngine.Rigidbody __gen_ret = (UnityEngine.Rigidbody)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Rigidbody));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a List of Collider built from the single Lua result.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Collider> __Gen_Delegate_Imp1100(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                // The generic list type appears both in typeof and in the cast. The two must stay
                // identical if the return type changes.
                System.Collections.Generic.List<UnityEngine.Collider> __gen_ret = (System.Collections.Generic.List<UnityEngine.Collider>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.Collider>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Rigidbody2D counterpart of Imp1095, with one object argument.
        /// </summary>
        public UnityEngine.Rigidbody2D __Gen_Delegate_Imp1101(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Rigidbody2D __gen_ret = (UnityEngine.Rigidbody2D)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Rigidbody2D));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Rigidbody2D[] counterpart of Imp1096; the array arrives in one result slot.
        /// </summary>
        public UnityEngine.Rigidbody2D[] __Gen_Delegate_Imp1102(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Rigidbody2D[] __gen_ret = (UnityEngine.Rigidbody2D[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Rigidbody2D[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two-object variant returning Rigidbody2D, mirroring Imp1099.
        /// </summary>
        public UnityEngine.Rigidbody2D __Gen_Delegate_Imp1103(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                UnityEngine.Rigidbody2D __gen_ret = (UnityEngine.Rigidbody2D)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Rigidbody2D));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three objects and a float in, a List of Collider2D out.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Collider2D> __Gen_Delegate_Imp1104(object p0, object p1, object p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                
                // Four pushes, three PushAny calls and one number, match the 4 passed here.
                PCall(L, 4, 1, errFunc);
                System.Collections.Generic.List<UnityEngine.Collider2D> __gen_ret = (System.Collections.Generic.List<UnityEngine.Collider2D>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.Collider2D>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes only two bools and returns a Vector3. Because Vector3 is a value type, the result
        /// is read with translator.Get into an out variable instead of GetObject and a cast.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp1105(bool p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                // translator is fetched even though neither argument uses it, because the Vector3
                // result is read through it.
                var translator = luaEnv.translator;
                LuaAPI.lua_pushboolean(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                
                PCall(L, 2, 1, errFunc);
                UnityEngine.Vector3 __gen_ret;
                // Get writes the converted value into __gen_ret. The declaration above needs no
                // initializer because C# treats the out argument as assigning it.
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Single object argument, SkeletonGraphic result read from errFunc + 1.
        /// </summary>
        public Spine.Unity.SkeletonGraphic __Gen_Delegate_Imp1106(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                Spine.Unity.SkeletonGraphic __gen_ret = (Spine.Unity.SkeletonGraphic)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.SkeletonGraphic));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two-object variant of Imp1106.
        /// </summary>
        public Spine.Unity.SkeletonGraphic __Gen_Delegate_Imp1107(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                Spine.Unity.SkeletonGraphic __gen_ret = (Spine.Unity.SkeletonGraphic)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.SkeletonGraphic));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a Texture read from the first result slot.
        /// </summary>
        public UnityEngine.Texture __Gen_Delegate_Imp1108(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Texture __gen_ret = (UnityEngine.Texture)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Texture));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a MeshGenerator read from the first result slot.
        /// </summary>
        public Spine.Unity.MeshGenerator __Gen_Delegate_Imp1109(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                Spine.Unity.MeshGenerator __gen_ret = (Spine.Unity.MeshGenerator)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.MeshGenerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a MeshFilter read from the first result slot.
        /// </summary>
        public UnityEngine.MeshFilter __Gen_Delegate_Imp1110(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.MeshFilter __gen_ret = (UnityEngine.MeshFilter)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.MeshFilter));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, SkeletonPartsRenderer out.
        /// </summary>
        public Spine.Unity.Modules.SkeletonPartsRenderer __Gen_Delegate_Imp1111(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                Spine.Unity.Modules.SkeletonPartsRenderer __gen_ret = (Spine.Unity.Modules.SkeletonPartsRenderer)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.Modules.SkeletonPartsRenderer));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object, four ints and a bool are pushed in order, six values in all, matching the 6
        /// passed to PCall.
        /// </summary>
        public Spine.Unity.Modules.SkeletonRenderSeparator __Gen_Delegate_Imp1112(object p0, int p1, int p2, int p3, int p4, bool p5)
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
                LuaAPI.xlua_pushinteger(L, p4);
                LuaAPI.lua_pushboolean(L, p5);
                
                PCall(L, 6, 1, errFunc);
                Spine.Unity.Modules.SkeletonRenderSeparator __gen_ret = (Spine.Unity.Modules.SkeletonRenderSeparator)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.Modules.SkeletonRenderSeparator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments, so nothing is pushed between pcall_prepare and PCall.
        /// </summary>
        public System.Collections.Generic.Dictionary<Spine.Unity.Modules.SlotBlendModes.MaterialTexturePair, UnityEngine.Material> __Gen_Delegate_Imp1113()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                // translator is still needed for converting the result, even with nothing to push.
                var translator = luaEnv.translator;
                
                // Argument count 0 means the function at errFunc + 1 is called with no parameters,
                // and its first return value replaces it in that slot.
                PCall(L, 0, 1, errFunc);
                System.Collections.Generic.Dictionary<Spine.Unity.Modules.SlotBlendModes.MaterialTexturePair, UnityEngine.Material> __gen_ret = (System.Collections.Generic.Dictionary<Spine.Unity.Modules.SlotBlendModes.MaterialTexturePair, UnityEngine.Material>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<Spine.Unity.Modules.SlotBlendModes.MaterialTexturePair, UnityEngine.Material>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// ClipCaps is read through translator.Get rather than GetObject with a cast.
        /// </summary>
        public UnityEngine.Timeline.ClipCaps __Gen_Delegate_Imp1114(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Timeline.ClipCaps __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes object parameters with a PlayableGraph pushed by the typed Push, and returns a
        /// Playable read with Get.
        /// </summary>
        public UnityEngine.Playables.Playable __Gen_Delegate_Imp1115(object p0, UnityEngine.Playables.PlayableGraph p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // The PlayableGraph sits between two objects, so it is the second Lua parameter.
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                UnityEngine.Playables.Playable __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void counterpart taking a Playable instead of a PlayableGraph; no result is read.
        /// </summary>
        public void __Gen_Delegate_Imp1116(object p0, UnityEngine.Playables.Playable p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                // With 0 results requested, the reset below only has to drop the slot at errFunc.
                PCall(L, 3, 0, errFunc);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Extends the Imp1115 shape with an int pushed last, so four values are passed.
        /// </summary>
        public UnityEngine.Playables.Playable __Gen_Delegate_Imp1117(object p0, UnityEngine.Playables.PlayableGraph p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                // p3 goes through xlua_pushinteger rather than lua_pushnumber.
                LuaAPI.xlua_pushinteger(L, p3);
                
                PCall(L, 4, 1, errFunc);
                UnityEngine.Playables.Playable __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, WaitForSpineAnimationComplete out.
        /// </summary>
        public Spine.Unity.WaitForSpineAnimationComplete __Gen_Delegate_Imp1118(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                Spine.Unity.WaitForSpineAnimationComplete __gen_ret = (Spine.Unity.WaitForSpineAnimationComplete)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.WaitForSpineAnimationComplete));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three objects and a bool in, WaitForSpineEvent out.
        /// </summary>
        public Spine.Unity.WaitForSpineEvent __Gen_Delegate_Imp1119(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                PCall(L, 4, 1, errFunc);
                Spine.Unity.WaitForSpineEvent __gen_ret = (Spine.Unity.WaitForSpineEvent)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.WaitForSpineEvent));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in, WaitForSpineTrackEntryEnd out.
        /// </summary>
        public Spine.Unity.WaitForSpineTrackEntryEnd __Gen_Delegate_Imp1120(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                Spine.Unity.WaitForSpineTrackEntryEnd __gen_ret = (Spine.Unity.WaitForSpineTrackEntryEnd)translator.GetObject(L, errFunc + 1, typeof(Spine.Unity.WaitForSpineTrackEntryEnd));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Vector2 has its own push routine, PushUnityEngineVector2, instead of the generic Push,
        /// and the Vector2 result comes back through Get.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp1121(object p0, UnityEngine.Vector2 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushUnityEngineVector2(L, p1);
                
                PCall(L, 2, 1, errFunc);
                UnityEngine.Vector2 __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects and a float in, Vector3 out via Get.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp1122(object p0, object p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                
                PCall(L, 3, 1, errFunc);
                UnityEngine.Vector3 __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Quaternion result is read with Get, since it is a value type.
        /// </summary>
        public UnityEngine.Quaternion __Gen_Delegate_Imp1123(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Quaternion __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Matrix4x4 result is read with Get, since it is a value type.
        /// </summary>
        public UnityEngine.Matrix4x4 __Gen_Delegate_Imp1124(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                UnityEngine.Matrix4x4 __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The four out floats are filled from four Lua return values instead of from a single
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp1125(object p0, out float p1, out float p2, out float p3, out float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                // Requesting 4 results places them at errFunc + 1 to errFunc + 4, in the order Lua
                // returned them. Fewer returns are padded with nil, and extra ones are dropped.
                PCall(L, 1, 4, errFunc);
                // lua_tonumber gives 0 for nil or for a value that is neither a number nor a
                // numeric string. So a Lua function returning only two values leaves p3 and p4 at
                // 0. The cast narrows each number to float; for example, 0.1 becomes the nearest
                // float.
                p1 = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
                p2 = (float)LuaAPI.lua_tonumber(L, errFunc + 2);
                p3 = (float)LuaAPI.lua_tonumber(L, errFunc + 3);
                p4 = (float)LuaAPI.lua_tonumber(L, errFunc + 4);
                // All four outs are assigned before this reset, while their stack slots are still
                // in place.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Three objects in, and a Vector2[] out read as one result through GetObject.
        /// </summary>
        public UnityEngine.Vector2[] __Gen_Delegate_Imp1126(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
        
                var translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                PCall(L, 3, 1, errFunc);
                UnityEngine.Vector2[] __gen_ret = (UnityEngine.Vector2[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Vector2[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
    }
}
