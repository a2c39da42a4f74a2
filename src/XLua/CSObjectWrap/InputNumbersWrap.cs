/*
 * Makes the InputNumbers component usable from Lua scripts running under xLua. __Register binds
 * each Lua-visible member name to a static callback: fifteen methods, one event, and 22 fields
 * that each get a getter and a setter. It also binds a constructor on the class table. Each member
 * callback looks up the ObjectTranslator for the calling Lua state and reads the InputNumbers
 * instance from stack slot 1 and any arguments from slot 2 upward. It then calls the matching
 * InputNumbers member and pushes any result, and overloaded members choose a branch by argument
 * count and Lua value types. Each Lua-facing callback wraps its work in a try block and re-raises
 * any C# exception as a Lua error carrying the exception text.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.Serialization;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds only static members: __Register and one private callback per exposed member. The
    /// registration calls show which group each callback belongs to: _m_ callbacks go in the method
    /// table, _g_get_ in the getter table, _s_set_ in the setter table, and the single _e_ callback
    /// is registered as a method. Because the callbacks keep no state of their own, every call
    /// starts by fetching the translator and the target instance again from the Lua state it
    /// receives.
    /// </summary>
    public class InputNumbersWrap
    {

        /// <summary>
        /// Fills the instance tables first (methods, getters, setters), then the class table with
        /// the constructor. A Lua state can reach InputNumbers members through these callbacks only
        /// after this has run for that state.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // Static callbacks receive only the raw state pointer, so the translator that converts
            // between Lua values and C# objects is found by looking L up in the pool; every
            // callback below repeats this lookup.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(InputNumbers);
            // The counts 16, 22 and 22 equal the entries registered below: 15 methods plus the
            // event callback, then 22 getters and 22 setters. Adding or removing a RegisterFunc
            // line changes the matching count.
            Utils.BeginObjectRegister(type, L, translator, 0, 16, 22, 22, -1);
            // Method entries are reached from Lua with colon syntax, for example
            // obj:DeleteCallBackFun(), which is what places the instance in slot 1 where each _m_
            // callback reads it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteCallBackFun", _m_DeleteCallBackFun);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IninListNumberInfo", _m_IninListNumberInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInputClick", _m_OnInputClick);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnHintClick", _m_OnHintClick);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsSubmitHint", _m_IsSubmitHint);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFingerNumHint", _m_OnFingerNumHint);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSubmitClick", _m_OnSubmitClick);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnNumberOKClick", _m_OnNumberOKClick);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InputWrong", _m_InputWrong);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ColorChange", _m_ColorChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ColorChangeByTween", _m_ColorChangeByTween);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "WrongSpriteChange", _m_WrongSpriteChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AutoSelectFirstInput", _m_AutoSelectFirstInput);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteWrongInput", _m_DeleteWrongInput);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectNextInputOnDelete", _m_SelectNextInputOnDelete);
            // The event is exposed as a callable name rather than a field. Lua adds a handler with
            // obj:CallBack_CompleteAllInput("+", f) and removes one with
            // obj:CallBack_CompleteAllInput("-", f). No getter or setter exists for it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_CompleteAllInput", _e_CallBack_CompleteAllInput);
            
			
			// Getter entries run when Lua reads obj.name. Each receives the instance in slot 1 and
			// leaves exactly one value on the stack.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "List_nowNumberInfo1", _g_get_List_nowNumberInfo1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isClickSubmitSelectEmptyInput", _g_get_isClickSubmitSelectEmptyInput);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAllProhibitAutoJump", _g_get_isAllProhibitAutoJump);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAutoDeleteNumOnWrong", _g_get_isAutoDeleteNumOnWrong);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isDeleteText_ing", _g_get_isDeleteText_ing);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isPlayErrorAudio", _g_get_isPlayErrorAudio);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAutoTipSubmit", _g_get_isAutoTipSubmit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAutoBeginNext", _g_get_isAutoBeginNext);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAutoGameOver", _g_get_isAutoGameOver);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "addListenerSubmitOnStart", _g_get_addListenerSubmitOnStart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "addListenerHintOnStart", _g_get_addListenerHintOnStart);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "wrongTipsOnInputEmpyt", _g_get_wrongTipsOnInputEmpyt);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isRecoverSprite", _g_get_isRecoverSprite);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isHaveWrongClipTip", _g_get_isHaveWrongClipTip);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "list_numberList", _g_get_list_numberList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "selected", _g_get_selected);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "normal", _g_get_normal);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "wrong", _g_get_wrong);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_CompleteOneInput", _g_get_CallBack_CompleteOneInput);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_OnWrongInput", _g_get_CallBack_OnWrongInput);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_CompleteGuide", _g_get_CallBack_CompleteGuide);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "_lastObj", _g_get__lastObj);
            
            // Setter entries run when Lua assigns obj.name = v. Each reads the instance from slot
            // 1 and the new value from slot 2, and returns no results. The 22 names here match the
            // 22 getters above one for one.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "List_nowNumberInfo1", _s_set_List_nowNumberInfo1);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isClickSubmitSelectEmptyInput", _s_set_isClickSubmitSelectEmptyInput);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAllProhibitAutoJump", _s_set_isAllProhibitAutoJump);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAutoDeleteNumOnWrong", _s_set_isAutoDeleteNumOnWrong);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isDeleteText_ing", _s_set_isDeleteText_ing);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isPlayErrorAudio", _s_set_isPlayErrorAudio);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAutoTipSubmit", _s_set_isAutoTipSubmit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAutoBeginNext", _s_set_isAutoBeginNext);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAutoGameOver", _s_set_isAutoGameOver);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "addListenerSubmitOnStart", _s_set_addListenerSubmitOnStart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "addListenerHintOnStart", _s_set_addListenerHintOnStart);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "wrongTipsOnInputEmpyt", _s_set_wrongTipsOnInputEmpyt);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isRecoverSprite", _s_set_isRecoverSprite);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isHaveWrongClipTip", _s_set_isHaveWrongClipTip);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "list_numberList", _s_set_list_numberList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "selected", _s_set_selected);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "normal", _s_set_normal);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "wrong", _s_set_wrong);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_CompleteOneInput", _s_set_CallBack_CompleteOneInput);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_OnWrongInput", _s_set_CallBack_OnWrongInput);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_CompleteGuide", _s_set_CallBack_CompleteGuide);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "_lastObj", _s_set__lastObj);
            
			// Completes the instance-side registration started by BeginObjectRegister. All
			// RegisterFunc calls for instance members sit between the two calls. Every trailing
			// argument here is null.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Registers __CreateInstance as the constructor for the class table. Nothing is
		    // registered between BeginClassRegister and EndClassRegister, so Lua sees no static
		    // members of InputNumbers through this wrapper.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// The attribute marks the static method as a native-callable lua_CSFunction. Ahead-of-time
        /// platforms such as IL2CPP need this before a managed method can be handed to native Lua
        /// as a function pointer; every callback below carries it for the same reason.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The class table itself occupies slot 1 when Lua calls it, so a stack size of
                // exactly 1 means no constructor arguments were given. CS.InputNumbers() matches,
                // while CS.InputNumbers(5) has two values and falls through to the argument error
                // below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    // A new InputNumbers is built through its parameterless constructor and handed
                    // to the translator to push. Returning 1 tells Lua that one result, the new
                    // object, is on the stack.
                    InputNumbers gen_ret = new InputNumbers();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Any exception from the lookup, the constructor or the push becomes a Lua error
                // whose message is "c# exception:" followed by the exception's ToString text,
                // which includes type, message and stack trace. This keeps the managed exception
                // from propagating into native Lua code.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when the argument count did not match and no exception occurred.
            // luaL_error raises this as a Lua error rather than returning a normal result.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to InputNumbers constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DeleteCallBackFun(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // FastGetCSObj fetches the C# object behind the userdata in slot 1. If that object
                // is not an InputNumbers, the explicit cast throws InvalidCastException and the
                // catch turns it into a Lua error. Calling with a dot instead of a colon therefore
                // fails here or at the call.
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // DeleteCallBackFun takes no arguments; any extra Lua arguments are not
                    // checked and are simply ignored.
                    gen_to_be_invoked.DeleteCallBackFun(  );
                    
                    
                    
                    // Zero tells Lua the call produced no results, so a Lua caller receives
                    // nothing.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IninListNumberInfo(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Slot 2 is read with no type check. The explicit (int) cast runs in C#'s default
                // unchecked context, so a wider integer keeps only its low 32 bits: 4294967301
                // (2^32 + 5) arrives as 5. Ordinary small counts such as 3 pass through unchanged.
                int _count = (int)LuaAPI.xlua_tointeger(L, 2);
                
                {
                    
                    // The converted count is passed on as is. No range check is made here, so zero
                    // or negative values reach IninListNumberInfo unchanged.
                    gen_to_be_invoked.IninListNumberInfo( _count );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnInputClick(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted with GetObject against typeof(GameObject) without any
                // Assignable test first. This single-signature method has no overload to choose
                // between, so whatever the translator yields is cast and passed on.
                UnityEngine.GameObject _select = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                
                {
                    
                    gen_to_be_invoked.OnInputClick( _select );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnHintClick(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The Transform is fetched the same way as above, without a prior type test; an
                // incompatible object makes the explicit cast throw, and the catch reports it as a
                // Lua error.
                UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                // lua_toboolean follows Lua truthiness: only nil and false give false, so 0 and ""
                // both give true. An omitted third argument counts as false, so obj:OnHintClick(t)
                // passes containSelf = false.
                bool _containSelf = LuaAPI.lua_toboolean(L, 3);
                
                {
                    
                    gen_to_be_invoked.OnHintClick( _transform, _containSelf );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsSubmitHint(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // IsSubmitHint's bool result is pushed as a Lua boolean.
                    bool gen_ret = gen_to_be_invoked.IsSubmitHint(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    // One result is returned, so Lua receives the boolean as the call's only
                    // value.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnFingerNumHint(System.IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
            
			    // The count includes the instance in slot 1, so a Lua call obj:OnFingerNumHint(t,
			    // true) yields 3 and obj:OnFingerNumHint(t, true, false) yields 4.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
			    // The four-value overload is tested first. Its flags must have the Lua type
			    // boolean exactly, so passing nil or a number such as 1 for either flag does not
			    // match this branch.
			    if(gen_param_count == 4&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) 
                {
                    UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool _canShow = LuaAPI.lua_toboolean(L, 3);
                    bool _isSubmitHint = LuaAPI.lua_toboolean(L, 4);
                    
                    // Both flags are read only after the branch test has confirmed they are true
                    // booleans, so here lua_toboolean simply returns their values.
                    gen_to_be_invoked.OnFingerNumHint( _transform, _canShow, _isSubmitHint );
                    
                    
                    
                    return 0;
                }
                // The three-value overload, reached when the count is 3 and slot 3 is a real
                // boolean. For example, obj:OnFingerNumHint(t, false) calls the two-argument form
                // with canShow = false.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool _canShow = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.OnFingerNumHint( _transform, _canShow );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither branch matched, for example obj:OnFingerNumHint(t) with a count
            // of 2, or obj:OnFingerNumHint(t, nil) where slot 3 is nil rather than boolean. No
            // InputNumbers method is called in these cases.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to InputNumbers.OnFingerNumHint!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnSubmitClick(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.OnSubmitClick(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnNumberOKClick(System.IntPtr L)
        {
            try {
            
			    // Unlike most callbacks here, this one checks the count first and looks up the
			    // translator and instance only inside the branch it takes.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Two values with a true boolean in slot 2 select the overload that takes
                // refreshHint. A non-boolean second argument, even an explicit nil as in
                // obj:OnNumberOKClick(nil), fails this test and also fails the count test below,
                // so it ends in the argument error.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                    bool _refreshHint = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.OnNumberOKClick( _refreshHint );
                    
                    
                    
                    return 0;
                }
                // A count of 1 means Lua passed only the instance, as in obj:OnNumberOKClick(),
                // and the call is made with no argument.
                if(gen_param_count == 1) 
                {
                    
                    {
                        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                        InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                        
                        gen_to_be_invoked.OnNumberOKClick(  );
                        
                        
                        
                        return 0;
                    }
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Any other shape of call, such as three values or a non-boolean second value, ends
            // here without calling OnNumberOKClick.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to InputNumbers.OnNumberOKClick!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InputWrong(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The InputField is fetched without a prior Assignable test, so type problems show
                // up only as a failed cast inside the try and are reported as a Lua error.
                UnityEngine.UI.InputField _input = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
                
                {
                    
                    gen_to_be_invoked.InputWrong( _input );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ColorChange(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.InputField input = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
                
                {
                    
                    // ColorChange returns an IEnumerator, and PushAny pushes it according to its
                    // runtime type so Lua receives the enumerator object. This wrapper does not
                    // iterate it, so anything inside it that runs per step happens only when some
                    // other code steps it.
                    System.Collections.IEnumerator gen_ret = gen_to_be_invoked.ColorChange( input );
                    translator.PushAny(L, gen_ret);
                    
                    
                    // The enumerator is the single result handed back to Lua.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ColorChangeByTween(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.InputField _input = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
                
                {
                    
                    // ColorChangeByTween returns nothing, unlike ColorChange, so this wrapper
                    // pushes no result.
                    gen_to_be_invoked.ColorChangeByTween( _input );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_WrongSpriteChange(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Slot 2 must hold the Image and slot 3 the Sprite. Both are fetched without
                // Assignable tests, so swapping the two arguments makes one of the casts throw.
                UnityEngine.UI.Image _img = (UnityEngine.UI.Image)translator.GetObject(L, 2, typeof(UnityEngine.UI.Image));
                UnityEngine.Sprite _sprite = (UnityEngine.Sprite)translator.GetObject(L, 3, typeof(UnityEngine.Sprite));
                
                {
                    
                    // As with ColorChange, an enumerator is pushed back to Lua and this wrapper
                    // never steps it.
                    System.Collections.IEnumerator gen_ret = gen_to_be_invoked.WrongSpriteChange( _img, _sprite );
                    translator.PushAny(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AutoSelectFirstInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // The bool from AutoSelectFirstInput becomes the single Lua result.
                    bool gen_ret = gen_to_be_invoked.AutoSelectFirstInput(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DeleteWrongInput(System.IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
            
			    // The count includes the instance, so one real argument gives 2, two arguments
			    // give 3 and three give 4.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
			    // Overloads are tried from the most arguments to the fewest, and each branch needs
			    // every argument to pass Assignable for its target type. Slot 4 must be
			    // convertible to System.Action, which a Lua function normally is.
			    if(gen_param_count == 4&& translator.Assignable<UnityEngine.UI.InputField>(L, 2)&& translator.Assignable<UnityEngine.AudioClip>(L, 3)&& translator.Assignable<System.Action>(L, 4)) 
                {
                    UnityEngine.UI.InputField wrongInput = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
                    UnityEngine.AudioClip _audio = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    // GetDelegate wraps the Lua value in a System.Action. When DeleteWrongInput
                    // invokes that delegate, it calls back into Lua.
                    System.Action _call = translator.GetDelegate<System.Action>(L, 4);
                    
                    gen_to_be_invoked.DeleteWrongInput( wrongInput, _audio, _call );
                    
                    
                    
                    return 0;
                }
                // Chosen when exactly an InputField and an AudioClip follow the instance. A call
                // obj:DeleteWrongInput(i, clip, f) never gets this far because the four-value
                // branch has already returned.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.UI.InputField>(L, 2)&& translator.Assignable<UnityEngine.AudioClip>(L, 3)) 
                {
                    UnityEngine.UI.InputField wrongInput = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
                    UnityEngine.AudioClip _audio = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    
                    gen_to_be_invoked.DeleteWrongInput( wrongInput, _audio );
                    
                    
                    
                    return 0;
                }
                // The one-argument form, obj:DeleteWrongInput(i).
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.UI.InputField>(L, 2)) 
                {
                    UnityEngine.UI.InputField wrongInput = (UnityEngine.UI.InputField)translator.GetObject(L, 2, typeof(UnityEngine.UI.InputField));
                    
                    gen_to_be_invoked.DeleteWrongInput( wrongInput );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when the count is 1 or above 4, or when any argument fails its Assignable
            // test in the branch matching its count. No overload runs in these cases.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to InputNumbers.DeleteWrongInput!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SelectNextInputOnDelete(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // SelectNextInputOnDelete takes no arguments and its wrapper returns no
                    // results.
                    gen_to_be_invoked.SelectNextInputOnDelete(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_List_nowNumberInfo1(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The list is handed to the translator to push. Lua receives a wrapper for the
                // list object rather than a Lua table.
                translator.Push(L, gen_to_be_invoked.List_nowNumberInfo1);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the try block finished without an exception, so exactly one value,
            // the pushed field, is on the stack.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isClickSubmitSelectEmptyInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Boolean fields are pushed directly as Lua booleans; the remaining flag getters
                // below follow the same route.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isClickSubmitSelectEmptyInput);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The single boolean is the getter's result. Reading obj.isClickSubmitSelectEmptyInput
            // in Lua yields true or false, never nil.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isAllProhibitAutoJump(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Reads the flag from the instance in slot 1 at the moment of the call, so Lua
                // sees changes made on the C# side since the last read.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAllProhibitAutoJump);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isAutoDeleteNumOnWrong(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Same boolean route as the other flags. A failed cast of slot 1 raises a Lua
                // error before anything is pushed.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAutoDeleteNumOnWrong);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isDeleteText_ing(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isDeleteText_ing as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isDeleteText_ing);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isPlayErrorAudio(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isPlayErrorAudio as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isPlayErrorAudio);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isAutoTipSubmit(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isAutoTipSubmit as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAutoTipSubmit);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isAutoBeginNext(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isAutoBeginNext as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAutoBeginNext);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isAutoGameOver(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isAutoGameOver as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAutoGameOver);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_addListenerSubmitOnStart(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of addListenerSubmitOnStart as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.addListenerSubmitOnStart);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_addListenerHintOnStart(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of addListenerHintOnStart as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.addListenerHintOnStart);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_wrongTipsOnInputEmpyt(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The Lua-visible name keeps the field's spelling wrongTipsOnInputEmpyt exactly,
                // so Lua code must use that same spelling to reach it.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.wrongTipsOnInputEmpyt);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isRecoverSprite(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isRecoverSprite as a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isRecoverSprite);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isHaveWrongClipTip(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Returns the current value of isHaveWrongClipTip as a Lua boolean; it is the last
                // boolean getter in this group.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isHaveWrongClipTip);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_list_numberList(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Pushes the list whose element type is the nested type InputNumbers.NeedNumbers.
                // The setter below expects a value of that same list type.
                translator.Push(L, gen_to_be_invoked.list_numberList);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_selected(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The three Sprite fields selected, normal and wrong are pushed through the
                // general translator route as Unity objects.
                translator.Push(L, gen_to_be_invoked.selected);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_normal(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Pushes the normal Sprite through the same translator route as selected.
                translator.Push(L, gen_to_be_invoked.normal);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_wrong(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Pushes the wrong Sprite through the same translator route as selected.
                translator.Push(L, gen_to_be_invoked.wrong);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CallBack_CompleteOneInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The stored Action<int> delegate itself is pushed, so Lua can read it back or
                // call it with one integer.
                translator.Push(L, gen_to_be_invoked.CallBack_CompleteOneInput);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CallBack_OnWrongInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Pushes the Action<int> stored in CallBack_OnWrongInput.
                translator.Push(L, gen_to_be_invoked.CallBack_OnWrongInput);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CallBack_CompleteGuide(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Pushes the Action<bool> stored in CallBack_CompleteGuide; its parameter type
                // differs from the two int callbacks above.
                translator.Push(L, gen_to_be_invoked.CallBack_CompleteGuide);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get__lastObj(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Exposes the GameObject held in _lastObj through the same route; the Lua name
                // keeps the leading underscore.
                translator.Push(L, gen_to_be_invoked._lastObj);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_List_nowNumberInfo1(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is converted to a List of InputField and cast. If the
                // converted object is some other type, the cast throws InvalidCastException, the
                // catch turns it into a Lua error, and the field keeps its old value.
                gen_to_be_invoked.List_nowNumberInfo1 = (System.Collections.Generic.List<UnityEngine.UI.InputField>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.UI.InputField>));
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return 0 because an assignment produces no Lua result.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isClickSubmitSelectEmptyInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Assignment follows Lua truthiness: obj.isClickSubmitSelectEmptyInput = 0 stores
                // true, and assigning nil stores false.
                gen_to_be_invoked.isClickSubmitSelectEmptyInput = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isAllProhibitAutoJump(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Same truthiness rule as the setter above. Any value other than nil or false,
                // including a table or a string, stores true.
                gen_to_be_invoked.isAllProhibitAutoJump = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isAutoDeleteNumOnWrong(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of the value in slot 2; nil and false store false.
                gen_to_be_invoked.isAutoDeleteNumOnWrong = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isDeleteText_ing(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Lets Lua overwrite isDeleteText_ing directly, with no check against the
                // component's current state.
                gen_to_be_invoked.isDeleteText_ing = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isPlayErrorAudio(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into isPlayErrorAudio.
                gen_to_be_invoked.isPlayErrorAudio = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isAutoTipSubmit(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into isAutoTipSubmit.
                gen_to_be_invoked.isAutoTipSubmit = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isAutoBeginNext(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into isAutoBeginNext.
                gen_to_be_invoked.isAutoBeginNext = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isAutoGameOver(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into isAutoGameOver.
                gen_to_be_invoked.isAutoGameOver = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_addListenerSubmitOnStart(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into addListenerSubmitOnStart.
                gen_to_be_invoked.addListenerSubmitOnStart = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_addListenerHintOnStart(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into addListenerHintOnStart.
                gen_to_be_invoked.addListenerHintOnStart = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_wrongTipsOnInputEmpyt(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into the field as it is spelled,
                // wrongTipsOnInputEmpyt.
                gen_to_be_invoked.wrongTipsOnInputEmpyt = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isRecoverSprite(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into isRecoverSprite.
                gen_to_be_invoked.isRecoverSprite = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isHaveWrongClipTip(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the truthiness of slot 2 into isHaveWrongClipTip.
                gen_to_be_invoked.isHaveWrongClipTip = LuaAPI.lua_toboolean(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_list_numberList(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Expects a List of InputNumbers.NeedNumbers, the same type the matching getter
                // pushes. A list with another element type fails the cast.
                gen_to_be_invoked.list_numberList = (System.Collections.Generic.List<InputNumbers.NeedNumbers>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<InputNumbers.NeedNumbers>));
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_selected(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Converts slot 2 against typeof(Sprite) and casts; the normal and wrong setters
                // that follow work the same way.
                gen_to_be_invoked.selected = (UnityEngine.Sprite)translator.GetObject(L, 2, typeof(UnityEngine.Sprite));
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_normal(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Converts slot 2 against typeof(Sprite) and stores it in normal.
                gen_to_be_invoked.normal = (UnityEngine.Sprite)translator.GetObject(L, 2, typeof(UnityEngine.Sprite));
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_wrong(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Converts slot 2 against typeof(Sprite) and stores it in wrong.
                gen_to_be_invoked.wrong = (UnityEngine.Sprite)translator.GetObject(L, 2, typeof(UnityEngine.Sprite));
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CallBack_CompleteOneInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The Lua value becomes an Action<int> through GetDelegate. Plain assignment
                // replaces whatever delegate was stored before, unlike the "+" path of
                // CallBack_CompleteAllInput, which adds to the existing handlers.
                gen_to_be_invoked.CallBack_CompleteOneInput = translator.GetDelegate<System.Action<int>>(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CallBack_OnWrongInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Same replacement rule for the Action<int> stored in CallBack_OnWrongInput:
                // earlier handlers are dropped rather than combined.
                gen_to_be_invoked.CallBack_OnWrongInput = translator.GetDelegate<System.Action<int>>(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CallBack_CompleteGuide(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The delegate type here is Action<bool>, so a Lua function assigned to it
                // receives one boolean when invoked.
                gen_to_be_invoked.CallBack_CompleteGuide = translator.GetDelegate<System.Action<bool>>(L, 2);
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set__lastObj(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // Stores the GameObject converted from slot 2 into _lastObj, replacing the
                // previous reference.
                gen_to_be_invoked._lastObj = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            } catch (System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }


        
        /// <summary>
        /// Adds or removes handlers on the CallBack_CompleteAllInput event. From outside the class
        /// an event only allows += and -=, so Lua passes an operator string in slot 2 and the
        /// handler in slot 3 instead of assigning a field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_CallBack_CompleteAllInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                InputNumbers gen_to_be_invoked = (InputNumbers)translator.FastGetCSObj(L, 1);
                // The handler is converted before the count and operator are checked. A missing or
                // nil slot 3 therefore yields the "#3 need System.Action!" error even for "-".
                System.Action gen_value = translator.GetDelegate<System.Action>(L, 3);
                if (gen_value == null) {
                    return LuaDLL.Lua.luaL_error(L, "#3 need System.Action!");
                }
                
                // Exactly three values are accepted: the instance, the operator string and the
                // handler. Any other count falls through to the argument error.
                if (gen_param_count == 3)
                {
                    // xlua_is_eq_str checks slot 2 against the string "+", and on a match the
                    // handler is appended to the event.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.CallBack_CompleteAllInput += gen_value;
                        
                        return 0;
                    }
                    // The "-" case uses standard delegate removal. It takes out the last matching
                    // entry from the invocation list, and does nothing if no entry compares equal
                    // to the delegate obtained here.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.CallBack_CompleteAllInput -= gen_value;
                        
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for any operator other than "+" or "-" or a wrong argument count; the error
            // is raised and the event is left unchanged.
            LuaDLL.Lua.luaL_error(L, "invalid arguments to InputNumbers.CallBack_CompleteAllInput!");
            return 0;
        }
        
		
        
		
    }
}
