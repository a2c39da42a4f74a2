/*
 * Lets C# call a Lua function held by this bridge through typed methods, each matching one C#
 * signature. Every method takes the environment's lock, pushes an error handler and the referenced
 * function with pcall_prepare, pushes its arguments left to right, and runs PCall with fixed
 * argument and result counts. It then converts the single result if there is one, and resets the
 * stack top to just below the handler. The methods share luaEnv's raw state and translator along
 * with errorFuncRef and luaReference, so the push, call, read and reset must run in that order
 * inside the lock. Object arguments go through PushAny, enum arguments through the translator's
 * typed Push, and ints, floats and bools through the raw LuaDLL push calls.
 */
using System;
using System.Collections.Generic;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with two objects, a SystemLanguage and a bool, and returns its
        /// one result as a Sprite. Worked stack trace, starting from a stack of 3 values: the
        /// handler lands at 4 and the function at 5, so _gen_error is 4. The four arguments fill
        /// slots 6 to 9. After the call the function and its arguments are replaced by the result
        /// at 5, which is _gen_error + 1. settop(3) then drops both the handler and the result.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp233(object p0, object p1, UnityEngine.SystemLanguage p2, bool p3)
        {
            // Every method here shares one Lua state and one stack, so the whole sequence from
            // prepare to settop is held under a single lock. A call interleaved from another
            // thread would shift the slots that the indices derived from _gen_error point at.
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            // _gen_error is the stack index of the error handler. The referenced function sits one
            // slot above it, and that same slot holds the first result once the call returns.
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            // Arguments must be pushed in the Lua function's parameter order, since Lua binds them
            // by position. PushAny chooses a conversion from the object's runtime type.
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            // p2 is an enum, so the translator's typed Push overload is chosen at compile time
            // instead of PushAny.
            translator.Push(L, p2);
            // The bool goes straight onto the stack as a Lua boolean, without the translator.
            LuaDLL.Lua.lua_pushboolean(L, p3);
            
            // Asks for 4 arguments and 1 result and passes the handler's index. These counts must
            // match the pushes above; a wrong argument count would make the call take the wrong
            // slots as the function and its arguments.
            PCall(L, 4, 1,_gen_error);
            // The result has to be converted before the settop below, because that settop discards
            // it. GetObject converts toward Sprite, and the cast gives the value its static type.
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            // Setting the top to _gen_error - 1 restores the height the stack had before
            // pcall_prepare. It removes the handler and the result in one step, so repeated calls
            // don't grow the stack.
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Same flow as the SystemLanguage variant, but the third argument is an object, so it goes
        /// through PushAny. Four arguments, one Sprite result read from _gen_error + 1.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp234(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            // Unlike the previous method, this third argument is pushed according to its runtime
            // type rather than as an enum.
            translator.PushAny(L, p2);
            LuaDLL.Lua.lua_pushboolean(L, p3);
            
            PCall(L, 4, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Two-argument form: an object and a LocalisableSpriteType enum, returning a Sprite. With
        /// _gen_error at 4, the arguments sit in slots 6 and 7 and the result comes back at 5.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp235(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            // The LocalisableSpriteType value uses the typed enum Push rather than PushAny.
            translator.Push(L, p1);
            
            // 2 arguments and 1 result, which matches the two pushes above.
            PCall(L, 2, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object, two enums (LocalisableSpriteType, then SystemLanguage) and a bool, in
        /// that order, and reads a Sprite back. Each enum goes through its own typed Push overload.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp236(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1, UnityEngine.SystemLanguage p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            translator.Push(L, p2);
            LuaDLL.Lua.lua_pushboolean(L, p3);
            
            PCall(L, 4, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Same as the previous method, except the third argument is an object instead of a
        /// SystemLanguage, so it goes through PushAny. Four arguments, one Sprite result.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp237(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            translator.PushAny(L, p2);
            LuaDLL.Lua.lua_pushboolean(L, p3);
            
            PCall(L, 4, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Three-argument form: an object, a LocalisableSpriteType and another object, returning a
        /// Sprite. Unlike its neighbours, it has no trailing bool.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp238(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            translator.PushAny(L, p2);
            
            // Three arguments are pushed, so nArgs is 3; the result still lands at _gen_error + 1.
            PCall(L, 3, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Widest Sprite variant, with five arguments: object, LocalisableSpriteType, object,
        /// SystemLanguage and bool. With _gen_error at 4, the arguments fill slots 6 to 10. After
        /// the call only the result remains above the handler, at slot 5.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp239(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1, object p2, UnityEngine.SystemLanguage p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            translator.PushAny(L, p2);
            translator.Push(L, p3);
            LuaDLL.Lua.lua_pushboolean(L, p4);
            
            // 5 arguments must match the five pushes above; 1 result is expected.
            PCall(L, 5, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments like the previous method, but the fourth is an object sent through
        /// PushAny instead of a SystemLanguage enum.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp240(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1, object p2, object p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            translator.PushAny(L, p2);
            translator.PushAny(L, p3);
            LuaDLL.Lua.lua_pushboolean(L, p4);
            
            PCall(L, 5, 1,_gen_error);
            UnityEngine.Sprite _gen_ret = (UnityEngine.Sprite)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the function with two objects and converts the result to a LocalisableSprite
        /// rather than a Sprite.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.LocalisableSprite __Gen_Delegate_Imp241(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            // The target type passed to GetObject and the cast must name the same type.
            GameFramework.Localisation.ObjectModel.LocalisableSprite _gen_ret = (GameFramework.Localisation.ObjectModel.LocalisableSprite)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.Localisation.ObjectModel.LocalisableSprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a LocalisableSpriteType enum and returns a LocalisableSprite. The
        /// push pattern is the same as the two-argument Sprite method.
        /// </summary>
        public GameFramework.Localisation.ObjectModel.LocalisableSprite __Gen_Delegate_Imp242(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItem.LocalisableSpriteType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            GameFramework.Localisation.ObjectModel.LocalisableSprite _gen_ret = (GameFramework.Localisation.ObjectModel.LocalisableSprite)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.Localisation.ObjectModel.LocalisableSprite));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and two ints and expects no result. The ints are pushed as Lua integers
        /// through xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp243(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            // Asks for 0 results, so nothing is read afterwards. The settop below is still needed
            // because the error handler stays on the stack after the call.
            PCall(L, 3, 0,_gen_error);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            }
        }
        
        /// <summary>
        /// Takes an object and an int and converts the single result to a Counter.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.Counter __Gen_Delegate_Imp244(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            GameFramework.GameStructure.GameItems.ObjectModel.Counter _gen_ret = (GameFramework.GameStructure.GameItems.ObjectModel.Counter)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.ObjectModel.Counter));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Same result type as the previous method, but the second argument is an object pushed
        /// through PushAny instead of an int.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.Counter __Gen_Delegate_Imp245(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            GameFramework.GameStructure.GameItems.ObjectModel.Counter _gen_ret = (GameFramework.GameStructure.GameItems.ObjectModel.Counter)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.ObjectModel.Counter));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and returns an int result.
        /// </summary>
        public int __Gen_Delegate_Imp246(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            // xlua_tointeger reads the result slot as an integer. This read comes before settop,
            // which would otherwise discard the slot.
            int _gen_ret = LuaDLL.Lua.xlua_tointeger(L, _gen_error + 1);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and an int and returns nothing; only the handler has to be cleared
        /// afterwards.
        /// </summary>
        public void __Gen_Delegate_Imp247(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            PCall(L, 3, 0,_gen_error);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            }
        }
        
        /// <summary>
        /// Takes two objects and two floats and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp248(object p0, object p1, float p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            // lua_pushnumber takes a double, so the float widens exactly. For example, 0.1f
            // arrives in Lua as 0.100000001490116..., not as 0.1.
            LuaDLL.Lua.lua_pushnumber(L, p2);
            LuaDLL.Lua.lua_pushnumber(L, p3);
            
            PCall(L, 4, 0,_gen_error);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            }
        }
        
        /// <summary>
        /// Takes three objects and returns the result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp249(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            translator.PushAny(L, p2);
            
            PCall(L, 3, 1,_gen_error);
            // lua_tostring builds the managed string here, before settop removes the value from
            // the stack.
            string _gen_ret = LuaDLL.Lua.lua_tostring(L, _gen_error + 1);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and an int and returns an int. The int is pushed with xlua_pushinteger
        /// and the result is read with xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp250(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            PCall(L, 3, 1,_gen_error);
            int _gen_ret = LuaDLL.Lua.xlua_tointeger(L, _gen_error + 1);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and a bool and returns a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp251(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            LuaDLL.Lua.lua_pushboolean(L, p2);
            
            PCall(L, 3, 1,_gen_error);
            // lua_toboolean follows Lua truthiness: only nil and false read as false. A returned 0
            // or an empty string therefore reads as true.
            bool _gen_ret = LuaDLL.Lua.lua_toboolean(L, _gen_error + 1);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and a float and returns a float.
        /// </summary>
        public float __Gen_Delegate_Imp252(object p0, object p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            LuaDLL.Lua.lua_pushnumber(L, p2);
            
            PCall(L, 3, 1,_gen_error);
            // lua_tonumber yields a double, which the cast narrows to float. For example, a Lua
            // result of 0.1 becomes 0.100000001490116... as a float.
            float _gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, _gen_error + 1);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and returns a ContextModeType enum.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.GameItemContext.ContextModeType __Gen_Delegate_Imp253(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            // The enum result is read through the translator's typed out-parameter Get instead of
            // GetObject and a cast.
            GameFramework.GameStructure.GameItems.ObjectModel.GameItemContext.ContextModeType _gen_ret;translator.Get(L, _gen_error + 1, out _gen_ret);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a ContextModeType and returns nothing. The enum is pushed with the
        /// typed Push overload.
        /// </summary>
        public void __Gen_Delegate_Imp254(object p0, GameFramework.GameStructure.GameItems.ObjectModel.GameItemContext.ContextModeType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            
            PCall(L, 2, 0,_gen_error);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to a GameItemContextBase.
        /// </summary>
        public GameFramework.GameStructure.GameItems.Components.AbstractClasses.GameItemContextBase __Gen_Delegate_Imp255(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.GameItems.Components.AbstractClasses.GameItemContextBase _gen_ret = (GameFramework.GameStructure.GameItems.Components.AbstractClasses.GameItemContextBase)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.Components.AbstractClasses.GameItemContextBase));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes three objects and converts the result to a GameItem.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.GameItem __Gen_Delegate_Imp256(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            translator.PushAny(L, p2);
            
            // 3 arguments and 1 result; with _gen_error at 4, the arguments occupy slots 6 to 8.
            PCall(L, 3, 1,_gen_error);
            GameFramework.GameStructure.GameItems.ObjectModel.GameItem _gen_ret = (GameFramework.GameStructure.GameItems.ObjectModel.GameItem)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.ObjectModel.GameItem));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to an AudioSource.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp257(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            UnityEngine.AudioSource _gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.AudioSource));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and asks the translator for an AudioSource array.
        /// </summary>
        public UnityEngine.AudioSource[] __Gen_Delegate_Imp258(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            // The array type itself, AudioSource[], is passed to GetObject, so the conversion
            // targets the whole array rather than a single element.
            UnityEngine.AudioSource[] _gen_ret = (UnityEngine.AudioSource[])translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.AudioSource[]));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to a CharacterGameItemManager.
        /// </summary>
        public GameFramework.GameStructure.Characters.ObjectModel.CharacterGameItemManager __Gen_Delegate_Imp259(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.Characters.ObjectModel.CharacterGameItemManager _gen_ret = (GameFramework.GameStructure.Characters.ObjectModel.CharacterGameItemManager)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.Characters.ObjectModel.CharacterGameItemManager));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to a WorldGameItemManager.
        /// </summary>
        public GameFramework.GameStructure.Worlds.ObjectModel.WorldGameItemManager __Gen_Delegate_Imp260(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.Worlds.ObjectModel.WorldGameItemManager _gen_ret = (GameFramework.GameStructure.Worlds.ObjectModel.WorldGameItemManager)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.Worlds.ObjectModel.WorldGameItemManager));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to a LevelGameItemManager.
        /// </summary>
        public GameFramework.GameStructure.Levels.ObjectModel.LevelGameItemManager __Gen_Delegate_Imp261(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.Levels.ObjectModel.LevelGameItemManager _gen_ret = (GameFramework.GameStructure.Levels.ObjectModel.LevelGameItemManager)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.Levels.ObjectModel.LevelGameItemManager));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to a PlayerGameItemManager.
        /// </summary>
        public GameFramework.GameStructure.Players.ObjectModel.PlayerGameItemManager __Gen_Delegate_Imp262(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.Players.ObjectModel.PlayerGameItemManager _gen_ret = (GameFramework.GameStructure.Players.ObjectModel.PlayerGameItemManager)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.Players.ObjectModel.PlayerGameItemManager));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a GameItemType enum and returns the result as the
        /// IBaseGameItemManager interface.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.IBaseGameItemManager __Gen_Delegate_Imp263(object p0, GameFramework.GameStructure.Game.ObjectModel.GameConfiguration.GameItemType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            // The GameItemType value goes through the typed enum Push, like the other enum
            // arguments in this class.
            translator.Push(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            // The conversion targets the interface type, so any object implementing it can be
            // returned.
            GameFramework.GameStructure.GameItems.ObjectModel.IBaseGameItemManager _gen_ret = (GameFramework.GameStructure.GameItems.ObjectModel.IBaseGameItemManager)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.ObjectModel.IBaseGameItemManager));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the function with no arguments and returns a Messenger.
        /// </summary>
        public GameFramework.Messaging.Messenger __Gen_Delegate_Imp264()
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            
            // With nothing pushed, the result simply replaces the function at _gen_error + 1. With
            // _gen_error at 4, the result sits at 5, and settop(3) clears both it and the handler.
            PCall(L, 0, 1,_gen_error);
            GameFramework.Messaging.Messenger _gen_ret = (GameFramework.Messaging.Messenger)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.Messaging.Messenger));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the function with no arguments and returns a string. No translator is fetched,
        /// because nothing is pushed and the string is read through LuaDLL directly.
        /// </summary>
        public string __Gen_Delegate_Imp265()
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            
            PCall(L, 0, 1,_gen_error);
            // The string is built here, before the settop below discards the slot.
            string _gen_ret = LuaDLL.Lua.lua_tostring(L, _gen_error + 1);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an int and converts the result to a Player.
        /// </summary>
        public GameFramework.GameStructure.Players.ObjectModel.Player __Gen_Delegate_Imp266(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            
            PCall(L, 2, 1,_gen_error);
            GameFramework.GameStructure.Players.ObjectModel.Player _gen_ret = (GameFramework.GameStructure.Players.ObjectModel.Player)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.Players.ObjectModel.Player));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to the closed generic GameItemManager over
        /// GenericGameItem and GameItem.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.GenericGameItems.ObjectModel.GenericGameItem, GameFramework.GameStructure.GameItems.ObjectModel.GameItem> __Gen_Delegate_Imp267(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            // The typeof and the cast both name the same closed generic type, so GetObject is
            // asked for exactly that construction.
            GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.GenericGameItems.ObjectModel.GenericGameItem, GameFramework.GameStructure.GameItems.ObjectModel.GameItem> _gen_ret = (GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.GenericGameItems.ObjectModel.GenericGameItem, GameFramework.GameStructure.GameItems.ObjectModel.GameItem>)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.GenericGameItems.ObjectModel.GenericGameItem, GameFramework.GameStructure.GameItems.ObjectModel.GameItem>));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and returns the GameItemManager closed over Level and GameItem.
        /// </summary>
        public GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.Levels.ObjectModel.Level, GameFramework.GameStructure.GameItems.ObjectModel.GameItem> __Gen_Delegate_Imp268(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.Levels.ObjectModel.Level, GameFramework.GameStructure.GameItems.ObjectModel.GameItem> _gen_ret = (GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.Levels.ObjectModel.Level, GameFramework.GameStructure.GameItems.ObjectModel.GameItem>)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.GameItems.ObjectModel.GameItemManager<GameFramework.GameStructure.Levels.ObjectModel.Level, GameFramework.GameStructure.GameItems.ObjectModel.GameItem>));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and converts the result to a Level.
        /// </summary>
        public GameFramework.GameStructure.Levels.ObjectModel.Level __Gen_Delegate_Imp269(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            
            PCall(L, 1, 1,_gen_error);
            GameFramework.GameStructure.Levels.ObjectModel.Level _gen_ret = (GameFramework.GameStructure.Levels.ObjectModel.Level)translator.GetObject(L, _gen_error + 1, typeof(GameFramework.GameStructure.Levels.ObjectModel.Level));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object, a bool and a float and returns nothing. The float widens to a double
        /// when it is pushed.
        /// </summary>
        public void __Gen_Delegate_Imp270(object p0, bool p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            LuaDLL.Lua.lua_pushboolean(L, p1);
            LuaDLL.Lua.lua_pushnumber(L, p2);
            
            // 3 arguments and 0 results; only the handler is left for the settop below to remove.
            PCall(L, 3, 0,_gen_error);
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            }
        }
        
        /// <summary>
        /// Takes the same arguments as the previous method but expects one result, which it
        /// converts to an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp271(object p0, bool p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
            System.IntPtr L = luaEnv.rawL;
            int _gen_error = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator translator = luaEnv.translator;
            translator.PushAny(L, p0);
            LuaDLL.Lua.lua_pushboolean(L, p1);
            LuaDLL.Lua.lua_pushnumber(L, p2);
            
            PCall(L, 3, 1,_gen_error);
            // The result is converted to IEnumerator before the settop below, which would
            // otherwise discard it.
            System.Collections.IEnumerator _gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, _gen_error + 1, typeof(System.Collections.IEnumerator));
            LuaDLL.Lua.lua_settop(L, _gen_error - 1);
            return _gen_ret;
            }
        }
        
	}
}
