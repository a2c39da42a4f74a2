/*
 * Forwards C# delegate calls to one Lua function held by this bridge. Each method takes the Lua
 * environment's lock and pushes an error handler and the target function. It then pushes its C#
 * arguments in declaration order, using a converter picked by parameter type, and calls the
 * function with a fixed argument count and result count. Results are read from the stack slots
 * just above the error handler: a non-void return value first, then each ref parameter in order.
 * Each method then sets the stack top back to just below the handler, so the stack returns to the
 * height it had before the call. All methods share luaEnv, its translator, errorFuncRef and
 * luaReference, and differ only in signature and conversions.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with an object, a Vector2 and an object, and returns its first
        /// result as a bool. The Vector2 uses the translator's own Vector2 pusher rather than
        /// PushAny.
        /// </summary>
        public bool __Gen_Delegate_Imp749(object p0, UnityEngine.Vector2 p1, object p2)
        {
            // A Lua state has one stack shared by every caller. Holding luaEnvLock across the
            // whole push, call, read and pop sequence keeps another thread's pushes from landing
            // between these slots.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // pcall_prepare returns the stack index of the error handler it pushed, and every
                // later read is relative to it, so the code works whatever was already on the
                // stack. For example, with 2 values already on the stack errFunc is 3, the first
                // result lands at 4, and lua_settop(L, 2) restores the original height.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                // Lua receives arguments by position, so the push order must match the parameter
                // order: p0 becomes the function's first argument, p1 its second, p2 its third.
                _translator.PushAny(L, p0);
                _translator.PushUnityEngineVector2(L, p1);
                _translator.PushAny(L, p2);
                
                // The 3 must equal the number of values pushed above. Lua takes the top nargs
                // values as arguments and the value below them as the function, so a wrong count
                // would call the wrong slot. The 1 fixes the result count: Lua pads missing
                // results with nil and drops extras.
                PCall(L, 3, 1, errFunc);
                
                // Get Out Values
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                // Popping to errFunc - 1 removes the result, then the handler, in one step. The
                // bool must be copied out first, because a popped Lua value can no longer be read.
                // lua_toboolean gives false for nil or false and true for any other value,
                // including 0.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                // The value is returned inside the lock, but it is already a plain C# bool, so
                // releasing the lock afterwards cannot change it.
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, two ints and an object, and returns nothing to
        /// the caller.
        /// </summary>
        public void __Gen_Delegate_Imp750(object p0, int p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                // Ints are pushed directly with xlua_pushinteger. Only the object parameters go
                // through the translator.
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                _translator.PushAny(L, p3);
                
                // Zero results are requested. After the call, only the error handler sits above
                // the caller's values.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with an object and two ints and returns the first result as a Lua truth value.
        /// </summary>
        public bool __Gen_Delegate_Imp751(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments are pushed and one result is requested, so the result occupies
                // errFunc + 1.
                PCall(L, 3, 1, errFunc);
                
                // Get Out Values
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                // If the function returns nothing, the result slot is padded with nil, and the
                // bool read above comes out false.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, an int and two bools. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp752(object p0, int p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                // Bools are pushed as Lua booleans with lua_pushboolean, so the function sees true
                // or false rather than numbers.
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                // Four pushes match the count of 4: one object, one int and two bools.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with an object, a bool, an int and an object. This is the same set of types as
        /// Imp750's neighbours but in a different order, and the push order follows this signature.
        /// </summary>
        public void __Gen_Delegate_Imp753(object p0, bool p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                _translator.PushAny(L, p3);
                
                // The count of 4 covers p0 through p3 in the order pushed.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with two objects and reads the single result as a UnityEngine.Vector3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp754(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // Get Out Values
                
                UnityEngine.Vector3 __gen_ret;
                // Vector3 is a struct, so it is filled through an out parameter of the
                // translator's Get rather than fetched with GetObject and cast. The read must
                // happen before the pop below.
                _translator.Get(L, errFunc + 1, out __gen_ret);
                // This pop discards the result slot and the handler after the Vector3 has been
                // copied into __gen_ret.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with two objects and reads the single result as a UnityEngine.Rect.
        /// </summary>
        public UnityEngine.Rect __Gen_Delegate_Imp755(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                // Get Out Values
                
                UnityEngine.Rect __gen_ret;
                // Like the Vector3 reader, the Rect struct is filled through Get with an out
                // parameter, from the first result slot.
                _translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object and a RaycastHit2D and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp756(object p0, UnityEngine.RaycastHit2D p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                // RaycastHit2D is pushed with the translator's general Push overload, not a
                // type-named pusher like the one used for Vector2.
                _translator.Push(L, p1);
                
                // Two arguments and zero results.
                PCall(L, 2, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as a UnityEngine.UI.Image.
        /// </summary>
        public UnityEngine.UI.Image __Gen_Delegate_Imp757(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                // One argument, one result. The result lands at errFunc + 1.
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                UnityEngine.UI.Image __gen_ret = (UnityEngine.UI.Image)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.UI.Image));
                // GetObject is given the Image type and its result is cast to Image. A null result
                // stays null through the cast, and the cast requires any non-null object to be an
                // Image.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as a TracingShape. The requested type is
        /// passed to GetObject and also used for the cast.
        /// </summary>
        public TracingShape __Gen_Delegate_Imp758(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                TracingShape __gen_ret = (TracingShape)_translator.GetObject(L, errFunc + 1, typeof(TracingShape));
                // The result has already been converted into a C# object, so popping the Lua slot
                // here does not affect __gen_ret.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, an int, two bools and an object. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp759(object p0, int p1, bool p2, bool p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                _translator.PushAny(L, p4);
                
                // Five pushes, five as the argument count, zero results.
                PCall(L, 5, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Lua has no by-reference parameters. p2 goes in as an ordinary third argument, and its
        /// new value comes back as the function's second result. The Lua function is expected to
        /// return the string result first and the updated p2 second.
        /// </summary>
        public string __Gen_Delegate_Imp760(object p0, int p1, ref string p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                // The current value of p2 is pushed so the Lua side can read it before returning a
                // replacement.
                LuaAPI.lua_pushstring(L, p2);
                
                // Two results are requested: the return value at errFunc + 1 and the new p2 at
                // errFunc + 2. For example, with errFunc 5, they sit at 6 and 7.
                PCall(L, 3, 2, errFunc);
                
                // Get Out Values
                
                
                p2 = LuaAPI.lua_tostring(L, errFunc + 2);
                // Reading p2 before the return value is harmless, because neither read pops
                // anything and both slots stay valid until the settop below.
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, a bool, an int and a bool. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp761(object p0, bool p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                // Four arguments are pushed in signature order, and zero results are requested.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with an object, a float, an int and a bool, and returns the result as an
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp762(object p0, float p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                // The float is pushed with lua_pushnumber, so the Lua function receives it as a
                // Lua number.
                LuaAPI.lua_pushnumber(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                // One result is requested. It is converted below by GetObject with the IEnumerator
                // type and then cast.
                PCall(L, 4, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as a List of InputField.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.UI.InputField> __Gen_Delegate_Imp763(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.Generic.List<UnityEngine.UI.InputField> __gen_ret = (System.Collections.Generic.List<UnityEngine.UI.InputField>)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.UI.InputField>));
                // The list is fetched by GetObject with its full generic type and cast before the
                // pop. A null result stays null.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with two objects, an int and a bool. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp764(object p0, object p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                // Four arguments: two through PushAny, then the int and the bool through direct
                // API pushes.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Same as Imp764, with one more bool at the end, making five arguments.
        /// </summary>
        public void __Gen_Delegate_Imp765(object p0, object p1, int p2, bool p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                
                // The count of 5 matches the five pushes, including the trailing p4.
                PCall(L, 5, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with one object and returns a list of lists of AtWillDragPrefab.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.List<AtWillDragPrefab>> __Gen_Delegate_Imp766(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.Generic.List<System.Collections.Generic.List<AtWillDragPrefab>> __gen_ret = (System.Collections.Generic.List<System.Collections.Generic.List<AtWillDragPrefab>>)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<System.Collections.Generic.List<AtWillDragPrefab>>));
                // The nested list type is passed to GetObject whole, and the cast uses the same
                // type.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns a single-level list of AtWillDragPrefab.
        /// </summary>
        public System.Collections.Generic.List<AtWillDragPrefab> __Gen_Delegate_Imp767(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.Generic.List<AtWillDragPrefab> __gen_ret = (System.Collections.Generic.List<AtWillDragPrefab>)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<AtWillDragPrefab>));
                // Reads the first result as the flat list type, then drops the result and the
                // handler.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, an int, a bool, two objects and a bool. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp768(object p0, int p1, bool p2, object p3, object p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                _translator.PushAny(L, p3);
                _translator.PushAny(L, p4);
                LuaAPI.lua_pushboolean(L, p5);
                
                // Six arguments: the object pushes at positions 1, 4 and 5 use PushAny, and the
                // others use direct API pushes.
                PCall(L, 6, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Both lists are ref parameters. They are pushed as arguments and come back as the
        /// function's two results. The method itself returns void, so the first ref value sits
        /// directly at errFunc + 1.
        /// </summary>
        public void __Gen_Delegate_Imp769(object p0, ref System.Collections.Generic.List<int> p1, ref System.Collections.Generic.List<int> p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                // The lists are pushed with the translator's Push overload, so the Lua side
                // receives the caller's current lists as arguments 2 and 3.
                _translator.Push(L, p1);
                _translator.Push(L, p2);
                
                // Three arguments and two results, one result for each ref list.
                PCall(L, 3, 2, errFunc);
                
                // Get Out Values
                
                
                p1 = (System.Collections.Generic.List<int>)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                // p2 is read from the second result slot. For example, with errFunc 4, p1 comes
                // from 5 and p2 from 6. If the function returns only one value, the padded nil is
                // what GetObject converts for p2.
                p2 = (System.Collections.Generic.List<int>)_translator.GetObject(L, errFunc + 2, typeof(System.Collections.Generic.List<int>));
                // This pop removes both results and the handler, after both ref parameters have
                // been assigned.
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Returns a bool and updates three ref parameters. The Lua function must return four
        /// values in the order: bool result, new p1, new p2, new p3.
        /// </summary>
        public bool __Gen_Delegate_Imp770(object p0, ref int p1, ref System.Collections.Generic.List<int> p2, ref System.Collections.Generic.List<int> p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                // The int ref is pushed by value. Its update arrives only as a returned value, not
                // through the pushed copy.
                LuaAPI.xlua_pushinteger(L, p1);
                _translator.Push(L, p2);
                _translator.Push(L, p3);
                
                // Four arguments and four results. The results occupy errFunc + 1 through errFunc
                // + 4.
                PCall(L, 4, 4, errFunc);
                
                // Get Out Values
                
                p1 = LuaAPI.xlua_tointeger(L, errFunc + 2);
                // Slot errFunc + 3 holds the third returned value, which is the updated p2. The
                // ref values start one slot higher than in Imp769 because the bool result comes
                // first.
                p2 = (System.Collections.Generic.List<int>)_translator.GetObject(L, errFunc + 3, typeof(System.Collections.Generic.List<int>));
                p3 = (System.Collections.Generic.List<int>)_translator.GetObject(L, errFunc + 4, typeof(System.Collections.Generic.List<int>));
                // The bool result is read last but from errFunc + 1, the first result slot. Read
                // order does not matter because nothing is popped until settop.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                // A single pop clears all four results and the handler.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as an AtWillDragTarget.
        /// </summary>
        public AtWillDragTarget __Gen_Delegate_Imp771(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                AtWillDragTarget __gen_ret = (AtWillDragTarget)_translator.GetObject(L, errFunc + 1, typeof(AtWillDragTarget));
                // The cast uses the same type that was passed to GetObject. The slot is released
                // only after the conversion.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, an int, a bool and an object. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp772(object p0, int p1, bool p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                _translator.PushAny(L, p3);
                
                // Four arguments, no results.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as a DOTween Sequence.
        /// </summary>
        public DG.Tweening.Sequence __Gen_Delegate_Imp773(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                DG.Tweening.Sequence __gen_ret = (DG.Tweening.Sequence)_translator.GetObject(L, errFunc + 1, typeof(DG.Tweening.Sequence));
                // The Sequence is obtained through GetObject with its type and cast, then the
                // stack is reset.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns a List of BtnClickForPath.
        /// </summary>
        public System.Collections.Generic.List<BtnClickForPath> __Gen_Delegate_Imp774(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.Generic.List<BtnClickForPath> __gen_ret = (System.Collections.Generic.List<BtnClickForPath>)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BtnClickForPath>));
                // Pops the converted list's Lua slot together with the handler.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns a single BtnClickForPath.
        /// </summary>
        public BtnClickForPath __Gen_Delegate_Imp775(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                BtnClickForPath __gen_ret = (BtnClickForPath)_translator.GetObject(L, errFunc + 1, typeof(BtnClickForPath));
                // Resets the stack after the BtnClickForPath result has been converted.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns a List of Part7_DrawLine.
        /// </summary>
        public System.Collections.Generic.List<Part7_DrawLine> __Gen_Delegate_Imp776(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.Generic.List<Part7_DrawLine> __gen_ret = (System.Collections.Generic.List<Part7_DrawLine>)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Part7_DrawLine>));
                // Resets the stack once the list has been converted.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as a UnityEngine.LineRenderer.
        /// </summary>
        public UnityEngine.LineRenderer __Gen_Delegate_Imp777(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                UnityEngine.LineRenderer __gen_ret = (UnityEngine.LineRenderer)_translator.GetObject(L, errFunc + 1, typeof(UnityEngine.LineRenderer));
                // Resets the stack once the LineRenderer has been converted.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object and a float and returns the result as an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp778(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                
                // Two arguments and one result, which is read from errFunc + 1 as an IEnumerator.
                PCall(L, 2, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, a bool, an int and a float. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp779(object p0, bool p1, int p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                // The float goes last, through lua_pushnumber, matching its position as the fourth
                // parameter.
                LuaAPI.lua_pushnumber(L, p3);
                
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with an object, a float and an object, and returns the result as an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp780(object p0, float p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                _translator.PushAny(L, p2);
                
                // Three arguments and one result.
                PCall(L, 3, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with seven arguments (an object, two ints, a bool, an object and two bools) and
        /// returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp781(object p0, int p1, int p2, bool p3, object p4, bool p5, bool p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                _translator.PushAny(L, p4);
                LuaAPI.lua_pushboolean(L, p5);
                LuaAPI.lua_pushboolean(L, p6);
                
                // The count of 7 must track the seven pushes above. Adding or removing a parameter
                // needs both the push and this number changed.
                PCall(L, 7, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with an object, an int, two bools and an int. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp782(object p0, int p1, bool p2, bool p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                
                // Five arguments, zero results.
                PCall(L, 5, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with one object and reads the single result as a TalkNpc.
        /// </summary>
        public TalkNpc __Gen_Delegate_Imp783(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                TalkNpc __gen_ret;
                // TalkNpc is read through Get with an out parameter, the same path used for the
                // Vector3 and Rect structs, rather than GetObject and a cast.
                _translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object and a TalkNpc and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp784(object p0, TalkNpc p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                // TalkNpc has a pusher named for it on the translator, just as it has an
                // out-parameter reader above.
                _translator.PushTalkNpc(L, p1);
                
                // Two arguments and no results, so only the handler is left to pop afterwards.
                PCall(L, 2, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result as a BtnState.
        /// </summary>
        public BtnState __Gen_Delegate_Imp785(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                // Get Out Values
                
                BtnState __gen_ret = (BtnState)_translator.GetObject(L, errFunc + 1, typeof(BtnState));
                // The BtnState result comes from GetObject and a cast, unlike TalkNpc, which uses
                // the Get overload.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with three objects, a bool, an int and a bool. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp786(object p0, object p1, object p2, bool p3, int p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                _translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                LuaAPI.lua_pushboolean(L, p5);
                
                // Six arguments pushed in signature order, no results.
                PCall(L, 6, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with two objects, a bool and an object, and returns the result as a DOTween
        /// Sequence.
        /// </summary>
        public DG.Tweening.Sequence __Gen_Delegate_Imp787(object p0, object p1, bool p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                _translator.PushAny(L, p3);
                
                // Four arguments and one result, which is converted below with GetObject and a
                // cast.
                PCall(L, 4, 1, errFunc);
                
                // Get Out Values
                
                DG.Tweening.Sequence __gen_ret = (DG.Tweening.Sequence)_translator.GetObject(L, errFunc + 1, typeof(DG.Tweening.Sequence));
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with two objects, a float, two bools and a float. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp788(object p0, object p1, float p2, bool p3, bool p4, float p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                _translator.PushAny(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                LuaAPI.lua_pushnumber(L, p5);
                
                // Six arguments. Both floats use lua_pushnumber, at positions 3 and 6.
                PCall(L, 6, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls with an object, a float and a bool, and returns the result as an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp789(object p0, float p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                
                // Three arguments and one result, read from errFunc + 1.
                PCall(L, 3, 1, errFunc);
                
                // Get Out Values
                
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, a bool, an object and a bool. Nothing comes back.
        /// </summary>
        public void __Gen_Delegate_Imp790(object p0, bool p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                _translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                // Four arguments, zero results.
                PCall(L, 4, 0, errFunc);
                
                // Get Out Values
                
                
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Takes the same arguments as Imp790 but returns the function's first result as a float.
        /// </summary>
        public float __Gen_Delegate_Imp791(object p0, bool p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                var _translator = luaEnv.translator;
    
                _translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                _translator.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                // One result is requested so that the number can be read from errFunc + 1.
                PCall(L, 4, 1, errFunc);
                
                // Get Out Values
                
                float __gen_ret = (float)(double)LuaAPI.lua_tonumber(L, errFunc + 1);
                // lua_tonumber yields a double, and the cast narrows it to float. For example, 0.1
                // comes back as the nearest float, and magnitudes beyond float range become
                // infinity. A nil result, or any value that is neither a number nor a numeric
                // string, reads as 0.
                LuaAPI.lua_settop(L, errFunc - 1);
                
                // The float has already been copied out before the pop, so it stays valid after
                // the stack reset.
                return __gen_ret;
            }
        }
    }
}
