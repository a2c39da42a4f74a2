/*
 * Lets Lua create and drive UIMenuControl objects through xLua. __Register fills the type's Lua
 * tables with static callbacks, one per method, event, readable field and writable field, and sets
 * __CreateInstance as the constructor. Each instance callback finds the ObjectTranslator for the
 * Lua state and reads the target object from stack slot 1, which is the receiver of a colon call.
 * It then converts the remaining slots to C# values, invokes the member and pushes any result back
 * to Lua. Several methods accept shorter argument lists and choose a branch by argument count and
 * Lua type, filling omitted trailing arguments with fixed values. C# exceptions are caught and
 * raised as Lua errors, so they never cross the native boundary.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// The class holds only static callbacks and no fields. Per-object state lives in the wrapped
    /// UIMenuControl, which the translator maps to its Lua userdata, so any UIMenuControl instance
    /// can be served by these functions.
    /// </summary>
    public class UIMenuControlWrap 
    {
        /// <summary>
        /// Registration belongs to one Lua state, passed as L, and only that state sees the tables
        /// built here. The Begin and End calls bracket the RegisterFunc calls, because each
        /// RegisterFunc writes into a table that BeginObjectRegister left on the Lua stack. It
        /// picks that table by the METHOD_IDX, GETTER_IDX or SETTER_IDX position, so the calls must
        /// stay between the Begin and End pair.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator found for L is the object that converts between Lua values and C#
			// objects for this state. It is passed on so the registered types stay tied to this
			// state's object mapping.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UIMenuControl);
			// The numbers 0, 43, 18 and 13 match the counts below. There are no extra metamethods,
			// 43 method keys, 18 getter keys and 13 setter keys. They size the tables created for
			// those keys, so adding or removing a RegisterFunc line should be matched by changing
			// the corresponding count.
			Utils.BeginObjectRegister(type, L, translator, 0, 43, 18, 13, -1);
			
			// Each string is the key Lua looks up on an instance, so obj:Init() finds "Init" in
			// the method table and reaches _m_Init. Renaming a key changes the Lua-side name
			// without touching the C# method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOtherSubmitBtn", _m_SetOtherSubmitBtn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOtherKeyBoard", _m_SetOtherKeyBoard);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetUIBtnState", _m_SetUIBtnState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVoiceState", _m_SetVoiceState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGuideState", _m_SetGuideState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetKeyBoardState", _m_SetKeyBoardState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSubmitState", _m_SetSubmitState);
			// Methods such as this one take several argument shapes from Lua. One registered name
			// covers all of them, and the wrapper picks the branch at call time.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayerGuideMoveWithParent", _m_PlayerGuideMoveWithParent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayerGuideMoveTarget", _m_PlayerGuideMoveTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayerGuideScale", _m_PlayerGuideScale);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayerGuideSubmitBtn", _m_PlayerGuideSubmitBtn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayerGuideFingerMoveToTarget", _m_PlayerGuideFingerMoveToTarget);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayAudioTipsVoice", _m_PlayAudioTipsVoice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AutoPlayGameGuide", _m_AutoPlayGameGuide);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFingerActiveOnGuide", _m_SetFingerActiveOnGuide);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GameOver", _m_GameOver);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayKeKeGoodJob", _m_PlayKeKeGoodJob);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFingerNumHint", _m_OnFingerNumHint);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayWrongAudioTip", _m_PlayWrongAudioTip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetWrongAudioClip", _m_SetWrongAudioClip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableKeKeSpeakAnim", _m_EnableKeKeSpeakAnim);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DisableKeKeSpeakAnim", _m_DisableKeKeSpeakAnim);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UiMaskImageState", _m_UiMaskImageState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StarSubmitTipWaitForDelayTime", _m_StarSubmitTipWaitForDelayTime);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopSubmitTip", _m_StopSubmitTip);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Guide", _m_Guide);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddLight", _m_AddLight);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadNextLight", _m_LoadNextLight);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenEndLight", _m_OpenEndLight);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideUI", _m_HideUI);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowUI", _m_ShowUI);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetKeyboard", _m_SetKeyboard);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetKeyboardItem", _m_SetKeyboardItem);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetTimePause", _m_SetTimePause);
			// Events go into the method table as well. Lua subscribes with
			// obj:CallBack_Submit("+", fn) and unsubscribes with "-", and the _e_ functions below
			// parse that form.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_Submit", _e_CallBack_Submit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_Voice", _e_CallBack_Voice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_FinishTipVoice", _e_CallBack_FinishTipVoice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_InputNumber", _e_CallBack_InputNumber);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_Delete", _e_CallBack_Delete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_DeleteUnUseInput", _e_CallBack_DeleteUnUseInput);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_EndGame", _e_CallBack_EndGame);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_OnCompleteOneGuide", _e_CallBack_OnCompleteOneGuide);
			
			// Getter keys are read on field access such as obj.Trans_NumKeyboard. Btn_Submit,
			// Trans_GuideFinger, Trans_Mask, IsCanSubmitGuide and IsBeginSubmitGuide have no
			// setter key below, which accounts for the difference between 18 getters and 13
			// setters. Lua can read those five but not assign them through this type's setter
			// table.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentInputObj", _g_get_CurrentInputObj);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Trans_NumKeyboard", _g_get_Trans_NumKeyboard);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Btn_Submit", _g_get_Btn_Submit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Trans_GuideFinger", _g_get_Trans_GuideFinger);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NowTalkNpc", _g_get_NowTalkNpc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ThisUIMenuBtnStyle", _g_get_ThisUIMenuBtnStyle);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayAudioTips", _g_get_PlayAudioTips);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Trans_Mask", _g_get_Trans_Mask);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsCanSubmitGuide", _g_get_IsCanSubmitGuide);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsBeginSubmitGuide", _g_get_IsBeginSubmitGuide);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "not_tyke", _g_get_not_tyke);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "uiBtnCtrl", _g_get_uiBtnCtrl);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "inputNumbers", _g_get_inputNumbers);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "_thisUIMenuBtnStyle", _g_get__thisUIMenuBtnStyle);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_Help", _g_get_CallBack_Help);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Is_1b", _g_get_Is_1b);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isNormalUse", _g_get_isNormalUse);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "nowTaskIndex", _g_get_nowTaskIndex);
            
			// Setter keys are consulted on assignment such as obj.nowTaskIndex = 3. Each setter
			// takes the instance from slot 1 and the new value from slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "CurrentInputObj", _s_set_CurrentInputObj);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Trans_NumKeyboard", _s_set_Trans_NumKeyboard);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NowTalkNpc", _s_set_NowTalkNpc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ThisUIMenuBtnStyle", _s_set_ThisUIMenuBtnStyle);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayAudioTips", _s_set_PlayAudioTips);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "not_tyke", _s_set_not_tyke);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "uiBtnCtrl", _s_set_uiBtnCtrl);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "inputNumbers", _s_set_inputNumbers);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "_thisUIMenuBtnStyle", _s_set__thisUIMenuBtnStyle);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_Help", _s_set_CallBack_Help);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Is_1b", _s_set_Is_1b);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isNormalUse", _s_set_isNormalUse);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "nowTaskIndex", _s_set_nowTaskIndex);
            
			// Closes the instance registration. The null arguments add no extra indexer handlers,
			// so instance names resolve only through the method, getter and setter tables filled
			// above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class-level part exposes the type itself to Lua, and __CreateInstance becomes
		    // what runs when Lua calls the class. Nothing is registered between this call and
		    // EndClassRegister, so no static fields, static properties or static methods of
		    // UIMenuControl are reachable from Lua through this registration.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Runs when Lua calls the class. Calling a table through its __call metamethod puts the
		/// called object in slot 1, so a call with no arguments leaves exactly one value on the
		/// stack. Any extra argument raises the count, for example to 2, skips the only branch and
		/// ends in the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // lua_gettop gives the number of values on the stack. That count is the only thing
			    // checked, since the slot 1 value itself is never read.
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1)
                {
					// Constructs the object with the parameterless constructor. No Lua argument
					// reaches it, so any setup must come from later method calls or field
					// assignments.
					UIMenuControl __gen_ret = new UIMenuControl();
					// translator.Push turns the new object into a Lua value, and the return of 1
					// tells Lua that one result was left on the stack.
					translator.Push(L, __gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                // An exception from the constructor or from Push becomes a Lua error whose message
                // is "c# exception:" followed by the exception text. Lua code can catch it with
                // pcall, and the exception does not escape into native code.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached only when the argument count was not 1. luaL_error raises a Lua error naming
            // the constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl constructor!");
        }
		
		
		
		/// <summary>
		/// Receiver-only call. The stack count is never checked, so obj:Init(1, 2) still calls Init
		/// and the extra values are ignored. Returning 0 tells Lua that nothing is returned.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			// FastGetCSObj takes the object behind slot 1 without a type test before the cast.
    			// If the receiver is missing or of another type, for example after obj.Init() with
    			// a dot instead of a colon, the resulting exception comes back to Lua through the
    			// catch.
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    __gen_to_be_invoked.Init(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Single-shape wrapper with no count or Lua-type check on slot 2. Whatever GetObject
        /// returns for that slot is cast to Transform and passed on, so any objection to an
        /// unsuitable value comes from GetObject, the cast or SetOtherSubmitBtn itself, reported
        /// through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetOtherSubmitBtn(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    UnityEngine.Transform _otherBtn = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    
                    __gen_to_be_invoked.SetOtherSubmitBtn( _otherBtn );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetOtherKeyBoard(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    // lua_toboolean treats only nil and false as false, so a number such as 0
                    // passes true for isShow. A missing slot 2 also reads as false.
                    bool _isShow = LuaAPI.lua_toboolean(L, 2);
                    // Slot 3 supplies the Transform argument. Like slot 2, it is read without
                    // checking that three values were passed.
                    UnityEngine.Transform _A_Lx_keyboard = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    
                    __gen_to_be_invoked.SetOtherKeyBoard( _isShow, _A_Lx_keyboard );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// The BtnState value goes through the generic GetObject path and a cast, with no
        /// Assignable test first. A Lua value that cannot be converted raises an exception inside
        /// the try, which becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetUIBtnState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    BtnState _state = (BtnState)translator.GetObject(L, 2, typeof(BtnState));
                    
                    __gen_to_be_invoked.SetUIBtnState( _state );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Single-flag wrapper. Because lua_toboolean also returns false for an index beyond the
        /// stack, obj:SetVoiceState() calls SetVoiceState(false) instead of raising an argument
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetVoiceState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    bool _isPlay = LuaAPI.lua_toboolean(L, 2);
                    
                    __gen_to_be_invoked.SetVoiceState( _isPlay );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Same conversion as SetVoiceState. obj:SetGuideState(1) passes true, since every number,
        /// zero included, is truthy in Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetGuideState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    bool _isOpen = LuaAPI.lua_toboolean(L, 2);
                    
                    __gen_to_be_invoked.SetGuideState( _isOpen );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Forwards one flag from slot 2. With no count check, obj:SetKeyBoardState(true, extra)
        /// ignores the extra value rather than rejecting the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetKeyBoardState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    bool _isOpen = LuaAPI.lua_toboolean(L, 2);
                    
                    __gen_to_be_invoked.SetKeyBoardState( _isOpen );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// lua_toboolean also counts a table or userdata in slot 2 as true. Nothing past slot 2 is
        /// read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetSubmitState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    bool _isOpen = LuaAPI.lua_toboolean(L, 2);
                    
                    __gen_to_be_invoked.SetSubmitState( _isOpen );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Chooses among three argument shapes by stack count, testing each slot's Lua type.
        /// Branches are tried from the longest form to the shortest, the first match runs, and
        /// omitted trailing arguments are filled with fixed values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayerGuideMoveWithParent(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Full form: a count of 6 is the receiver plus five arguments, in the order
                // Transform, Transform, boolean, number, boolean. Types are checked strictly, so
                // passing the string "2" as optionIndex fails the number test and this branch is
                // skipped.
                if(__gen_param_count == 6&& translator.Assignable<UnityEngine.Transform>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.Transform selfTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    UnityEngine.Transform targetTrans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    bool needOption = LuaAPI.lua_toboolean(L, 4);
                    // xlua_tointeger converts the Lua number to the int optionIndex. It is passed
                    // on without any range check.
                    int optionIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool needResetYZ = LuaAPI.lua_toboolean(L, 6);
                    
                    __gen_to_be_invoked.PlayerGuideMoveWithParent( selfTrans, targetTrans, needOption, optionIndex, needResetYZ );
                    
                    
                    
                    return 0;
                }
                // Five-value form without needResetYZ, which is passed as true.
                if(__gen_param_count == 5&& translator.Assignable<UnityEngine.Transform>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Transform selfTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    UnityEngine.Transform targetTrans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    bool needOption = LuaAPI.lua_toboolean(L, 4);
                    int optionIndex = LuaAPI.xlua_tointeger(L, 5);
                    
                    __gen_to_be_invoked.PlayerGuideMoveWithParent( selfTrans, targetTrans, needOption, optionIndex, true );
                    
                    
                    
                    return 0;
                }
                // Four-value form without optionIndex and needResetYZ, which become 2 and true.
                // obj:PlayerGuideMoveWithParent(a, b, false) therefore runs as (a, b, false, 2,
                // true).
                if(__gen_param_count == 4&& translator.Assignable<UnityEngine.Transform>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.Transform selfTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    UnityEngine.Transform targetTrans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    bool needOption = LuaAPI.lua_toboolean(L, 4);
                    
                    __gen_to_be_invoked.PlayerGuideMoveWithParent( selfTrans, targetTrans, needOption, 2, true );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when no shape matched. One case is an explicit trailing nil:
            // obj:PlayerGuideMoveWithParent(a, b, true, nil) counts 5 values, but slot 5 is nil
            // rather than a number, so the five-value branch rejects it.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.PlayerGuideMoveWithParent!");
        }
        
        
        /// <summary>
        /// Returns the DOTween Sequence built by PlayerGuideMoveTarget. It is pushed as a Lua value
        /// so the caller keeps a reference to that Sequence, and both branches report one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayerGuideMoveTarget(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Four-value form with an explicit Transform[] in slot 4. Assignable must accept
                // the Lua value there as that array type, otherwise the three-value form is tried
                // and fails on the count.
                if(__gen_param_count == 4&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Transform[]>(L, 4)) 
                {
                    UnityEngine.Transform trans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool reverse = LuaAPI.lua_toboolean(L, 3);
                    UnityEngine.Transform[] otherTrans = (UnityEngine.Transform[])translator.GetObject(L, 4, typeof(UnityEngine.Transform[]));
                    
                        DG.Tweening.Sequence __gen_ret = __gen_to_be_invoked.PlayerGuideMoveTarget( trans, reverse, otherTrans );
                        // translator.Push hands the returned Sequence to Lua as the single result.
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                // Three-value form that passes null for otherTrans.
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.Transform trans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool reverse = LuaAPI.lua_toboolean(L, 3);
                    
                        DG.Tweening.Sequence __gen_ret = __gen_to_be_invoked.PlayerGuideMoveTarget( trans, reverse, null );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Any other shape ends here, for example a number in slot 3 where the reverse boolean
            // is expected.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.PlayerGuideMoveTarget!");
        }
        
        
        /// <summary>
        /// No branching. Slot 2 becomes the Transform and slot 3 the scale flag through
        /// lua_toboolean, so leaving out the flag passes false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayerGuideScale(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    UnityEngine.Transform trans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    bool scale = LuaAPI.lua_toboolean(L, 3);
                    
                    __gen_to_be_invoked.PlayerGuideScale( trans, scale );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call with no count check. Extra Lua arguments are ignored and nothing is
        /// returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayerGuideSubmitBtn(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.PlayerGuideSubmitBtn(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Five shapes chosen by count, longest first. Omitted arguments are filled from the right:
        /// delay 1, then lastWorldPos false, then move false, then time 0. For example,
        /// obj:PlayerGuideFingerMoveToTarget(t, 0.5) counts 3 and calls (t, 0.5, false, false, 1).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayerGuideFingerMoveToTarget(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Full form: Transform, number, boolean, boolean, number. A missing or mistyped
                // slot moves the check on to the shorter branches below.
                if(__gen_param_count == 6&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    // lua_tonumber yields a double, and the cast narrows it to float, so time is
                    // passed with float precision. The same applies to delay.
                    float time = (float)LuaAPI.lua_tonumber(L, 3);
                    bool move = LuaAPI.lua_toboolean(L, 4);
                    bool lastWorldPos = LuaAPI.lua_toboolean(L, 5);
                    float delay = (float)LuaAPI.lua_tonumber(L, 6);
                    
                    __gen_to_be_invoked.PlayerGuideFingerMoveToTarget( target, time, move, lastWorldPos, delay );
                    
                    
                    
                    return 0;
                }
                // Without delay, which is passed as 1F.
                if(__gen_param_count == 5&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    float time = (float)LuaAPI.lua_tonumber(L, 3);
                    bool move = LuaAPI.lua_toboolean(L, 4);
                    bool lastWorldPos = LuaAPI.lua_toboolean(L, 5);
                    
                    __gen_to_be_invoked.PlayerGuideFingerMoveToTarget( target, time, move, lastWorldPos, 1F );
                    
                    
                    
                    return 0;
                }
                // Without lastWorldPos and delay, which become false and 1F.
                if(__gen_param_count == 4&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    float time = (float)LuaAPI.lua_tonumber(L, 3);
                    bool move = LuaAPI.lua_toboolean(L, 4);
                    
                    __gen_to_be_invoked.PlayerGuideFingerMoveToTarget( target, time, move, false, 1F );
                    
                    
                    
                    return 0;
                }
                // Only target and time are given, and move, lastWorldPos and delay take their
                // fixed values.
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.Transform>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    float time = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    __gen_to_be_invoked.PlayerGuideFingerMoveToTarget( target, time, false, false, 1F );
                    
                    
                    
                    return 0;
                }
                // Only the target is given. time becomes 0F alongside the other fixed values, so
                // (t) runs as (t, 0, false, false, 1).
                if(__gen_param_count == 2&& translator.Assignable<UnityEngine.Transform>(L, 2)) 
                {
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    
                    __gen_to_be_invoked.PlayerGuideFingerMoveToTarget( target, 0F, false, false, 1F );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached for shapes none of the branches accept, such as a boolean in slot 3 where
            // time is expected or a trailing nil that raises the count.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.PlayerGuideFingerMoveToTarget!");
        }
        
        
        /// <summary>
        /// Takes an index, an AudioTalk array and an optional waitFinish flag. When the flag is
        /// omitted, the three-value branch passes true. A Lua value in slot 3 matches only if
        /// Assignable accepts it as AudioTalk[].
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayAudioTipsVoice(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<AudioTalk[]>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    // The index is passed on as read, with no check here against the length of
                    // ats.
                    int index = LuaAPI.xlua_tointeger(L, 2);
                    AudioTalk[] ats = (AudioTalk[])translator.GetObject(L, 3, typeof(AudioTalk[]));
                    bool waitFinish = LuaAPI.lua_toboolean(L, 4);
                    
                    __gen_to_be_invoked.PlayAudioTipsVoice( index, ats, waitFinish );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<AudioTalk[]>(L, 3)) 
                {
                    int index = LuaAPI.xlua_tointeger(L, 2);
                    AudioTalk[] ats = (AudioTalk[])translator.GetObject(L, 3, typeof(AudioTalk[]));
                    
                    __gen_to_be_invoked.PlayAudioTipsVoice( index, ats, true );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Any other count or slot type, such as a string index or a missing array, raises the
            // invalid-arguments error.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.PlayAudioTipsVoice!");
        }
        
        
        /// <summary>
        /// Receiver-only call that returns nothing to Lua. Extra arguments are not inspected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AutoPlayGameGuide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.AutoPlayGameGuide(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Three shapes: (active, trans, resetPos); (active, trans) with resetPos true; and
        /// (active) with trans null and resetPos true. Slot 2 must be a real Lua boolean, so
        /// obj:SetFingerActiveOnGuide(1) matches nothing and raises the invalid-arguments error.
        /// The single-shape flag wrappers above accept any truthy value instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetFingerActiveOnGuide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Transform>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool active = LuaAPI.lua_toboolean(L, 2);
                    UnityEngine.Transform trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    bool resetPos = LuaAPI.lua_toboolean(L, 4);
                    
                    __gen_to_be_invoked.SetFingerActiveOnGuide( active, trans, resetPos );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<UnityEngine.Transform>(L, 3)) 
                {
                    bool active = LuaAPI.lua_toboolean(L, 2);
                    UnityEngine.Transform trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    
                    __gen_to_be_invoked.SetFingerActiveOnGuide( active, trans, true );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool active = LuaAPI.lua_toboolean(L, 2);
                    
                    // With only the flag given, trans is null, so SetFingerActiveOnGuide receives
                    // no Transform.
                    __gen_to_be_invoked.SetFingerActiveOnGuide( active, null, true );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.SetFingerActiveOnGuide!");
        }
        
        
        /// <summary>
        /// The completion callback arrives as a Lua value and is turned into System.Action.
        /// keepTryAgain falls back to true, and a receiver-only call passes a null action together
        /// with true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GameOver(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Assignable<System.Action> decides whether slot 2 can become that delegate type,
                // and slot 3 must be a real boolean for the three-value branch.
                if(__gen_param_count == 3&& translator.Assignable<System.Action>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    // GetDelegate wraps the Lua function as a System.Action, so C# code can invoke
                    // it as a call back into Lua.
                    System.Action action = translator.GetDelegate<System.Action>(L, 2);
                    bool keepTryAgain = LuaAPI.lua_toboolean(L, 3);
                    
                    __gen_to_be_invoked.GameOver( action, keepTryAgain );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<System.Action>(L, 2)) 
                {
                    System.Action action = translator.GetDelegate<System.Action>(L, 2);
                    
                    __gen_to_be_invoked.GameOver( action, true );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1) 
                {
                    
                    // With no arguments, GameOver runs as (null, true).
                    __gen_to_be_invoked.GameOver( null, true );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.GameOver!");
        }
        
        
        /// <summary>
        /// Returns a float that lua_pushnumber hands to Lua as a number, and each of the four
        /// branches pushes exactly one value. Fixed values fill from the right: needTipFinish true,
        /// then action null, then iStarShot true. obj:PlayKeKeGoodJob() therefore calls (true,
        /// null, true).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayKeKeGoodJob(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<System.Action>(L, 3)&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool iStarShot = LuaAPI.lua_toboolean(L, 2);
                    System.Action action = translator.GetDelegate<System.Action>(L, 3);
                    bool needTipFinish = LuaAPI.lua_toboolean(L, 4);
                    
                        float __gen_ret = __gen_to_be_invoked.PlayKeKeGoodJob( iStarShot, action, needTipFinish );
                        // The float widens to a Lua number, and the return of 1 makes it the
                        // call's single result.
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<System.Action>(L, 3)) 
                {
                    bool iStarShot = LuaAPI.lua_toboolean(L, 2);
                    System.Action action = translator.GetDelegate<System.Action>(L, 3);
                    
                        float __gen_ret = __gen_to_be_invoked.PlayKeKeGoodJob( iStarShot, action, true );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool iStarShot = LuaAPI.lua_toboolean(L, 2);
                    
                        float __gen_ret = __gen_to_be_invoked.PlayKeKeGoodJob( iStarShot, null, true );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 1) 
                {
                    
                        float __gen_ret = __gen_to_be_invoked.PlayKeKeGoodJob( true, null, true );
                        LuaAPI.lua_pushnumber(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.PlayKeKeGoodJob!");
        }
        
        
        /// <summary>
        /// Slot 2 must be a List&lt;InputField&gt; that Assignable accepts. Omitted arguments take
        /// fixed values, hideOther false and showIndex -1, so obj:OnFingerNumHint(list, true) calls
        /// (list, true, false, -1).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnFingerNumHint(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Full form: list, boolean, boolean, number. showIndex must be a Lua number and
                // reaches the method through xlua_tointeger.
                if(__gen_param_count == 5&& translator.Assignable<System.Collections.Generic.List<UnityEngine.UI.InputField>>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER) 
                {
                    System.Collections.Generic.List<UnityEngine.UI.InputField> inputList = (System.Collections.Generic.List<UnityEngine.UI.InputField>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.UI.InputField>));
                    bool onShow = LuaAPI.lua_toboolean(L, 3);
                    bool hideOther = LuaAPI.lua_toboolean(L, 4);
                    int showIndex = LuaAPI.xlua_tointeger(L, 5);
                    
                    __gen_to_be_invoked.OnFingerNumHint( inputList, onShow, hideOther, showIndex );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 4&& translator.Assignable<System.Collections.Generic.List<UnityEngine.UI.InputField>>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    System.Collections.Generic.List<UnityEngine.UI.InputField> inputList = (System.Collections.Generic.List<UnityEngine.UI.InputField>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.UI.InputField>));
                    bool onShow = LuaAPI.lua_toboolean(L, 3);
                    bool hideOther = LuaAPI.lua_toboolean(L, 4);
                    
                    __gen_to_be_invoked.OnFingerNumHint( inputList, onShow, hideOther, -1 );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& translator.Assignable<System.Collections.Generic.List<UnityEngine.UI.InputField>>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    System.Collections.Generic.List<UnityEngine.UI.InputField> inputList = (System.Collections.Generic.List<UnityEngine.UI.InputField>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.UI.InputField>));
                    bool onShow = LuaAPI.lua_toboolean(L, 3);
                    
                    __gen_to_be_invoked.OnFingerNumHint( inputList, onShow, false, -1 );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when the list test fails or a flag is not a real boolean. A call with only
            // the receiver also ends here, because no branch accepts a count of 1.
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.OnFingerNumHint!");
        }
        
        
        /// <summary>
        /// Receiver-only call that returns nothing. An exception raised inside PlayWrongAudioTip
        /// reaches Lua as an error through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlayWrongAudioTip(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.PlayWrongAudioTip(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Slot 2 is converted to AudioTalk with GetObject and a cast, with no Assignable test or
        /// count check first.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetWrongAudioClip(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    AudioTalk _wrongAudio = (AudioTalk)translator.GetObject(L, 2, typeof(AudioTalk));
                    
                    __gen_to_be_invoked.SetWrongAudioClip( _wrongAudio );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call. Extra arguments are ignored and no result is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_EnableKeKeSpeakAnim(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.EnableKeKeSpeakAnim(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Same shape as EnableKeKeSpeakAnim: only the receiver is read, and Lua gets no return
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DisableKeKeSpeakAnim(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.DisableKeKeSpeakAnim(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Three shapes that require real Lua booleans. Omitted active and deactiveOnActive become
        /// false, so obj:UiMaskImageState(true) calls (true, false, false), and
        /// obj:UiMaskImageState(1) raises the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UiMaskImageState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool strong = LuaAPI.lua_toboolean(L, 2);
                    bool active = LuaAPI.lua_toboolean(L, 3);
                    bool deactiveOnActive = LuaAPI.lua_toboolean(L, 4);
                    
                    __gen_to_be_invoked.UiMaskImageState( strong, active, deactiveOnActive );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool strong = LuaAPI.lua_toboolean(L, 2);
                    bool active = LuaAPI.lua_toboolean(L, 3);
                    
                    __gen_to_be_invoked.UiMaskImageState( strong, active, false );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool strong = LuaAPI.lua_toboolean(L, 2);
                    
                    __gen_to_be_invoked.UiMaskImageState( strong, false, false );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.UiMaskImageState!");
        }
        
        
        /// <summary>
        /// Receiver-only call. It hands no value back, so Lua cannot tell from the return whether
        /// anything started.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StarSubmitTipWaitForDelayTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.StarSubmitTipWaitForDelayTime(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call with no arguments read beyond slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopSubmitTip(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.StopSubmitTip(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call that returns 0 results to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Guide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.Guide(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// The index must be a Lua number. A numeric string such as "3" fails the lua_type test and
        /// raises the invalid-arguments error. keepUse falls back to false when omitted.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddLight(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    int _indexLx = LuaAPI.xlua_tointeger(L, 2);
                    bool keepUse = LuaAPI.lua_toboolean(L, 3);
                    
                    __gen_to_be_invoked.AddLight( _indexLx, keepUse );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    int _indexLx = LuaAPI.xlua_tointeger(L, 2);
                    
                    // Two-value form: AddLight(n) runs as AddLight(n, false).
                    __gen_to_be_invoked.AddLight( _indexLx, false );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.AddLight!");
        }
        
        
        /// <summary>
        /// Single-shape wrapper: slot 2 goes straight through xlua_tointeger with no type or count
        /// check before LoadNextLight receives it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LoadNextLight(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    int _next = LuaAPI.xlua_tointeger(L, 2);
                    
                    __gen_to_be_invoked.LoadNextLight( _next );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call, nothing returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OpenEndLight(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.OpenEndLight(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call. Its counterpart ShowUI below has the same shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HideUI(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.HideUI(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Receiver-only call with no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ShowUI(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    __gen_to_be_invoked.ShowUI(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Both flags are read with lua_toboolean without a count check, so obj:SetKeyboard(true)
        /// passes isReset false. obj:SetKeyboard() passes false for both.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetKeyboard(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    bool show = LuaAPI.lua_toboolean(L, 2);
                    bool isReset = LuaAPI.lua_toboolean(L, 3);
                    
                    __gen_to_be_invoked.SetKeyboard( show, isReset );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Accepts a string array in slot 2 or nothing at all. The receiver-only call passes null
        /// to SetKeyboardItem. Any other shape, such as a number in slot 2, raises the
        /// invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetKeyboardItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Assignable<string[]> decides whether the Lua value can be converted to a C#
                // string array before GetObject performs the conversion.
                if(__gen_param_count == 2&& translator.Assignable<string[]>(L, 2)) 
                {
                    string[] itemLx = (string[])translator.GetObject(L, 2, typeof(string[]));
                    
                    __gen_to_be_invoked.SetKeyboardItem( itemLx );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1) 
                {
                    
                    __gen_to_be_invoked.SetKeyboardItem( null );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.SetKeyboardItem!");
        }
        
        
        /// <summary>
        /// The pause flag comes from slot 2 through lua_toboolean, so a missing argument pauses
        /// nothing and passes false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetTimePause(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                    bool _pause = LuaAPI.lua_toboolean(L, 2);
                    
                    __gen_to_be_invoked.SetTimePause( _pause );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Getters take the instance from slot 1, push one value and return 1. Object-typed fields
        /// go through translator.Push, which gives Lua a reference to the C# object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CurrentInputObj(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.CurrentInputObj);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushes the Transform stored in Trans_NumKeyboard. A matching setter is registered, so
        /// Lua can also replace it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Trans_NumKeyboard(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.Trans_NumKeyboard);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Btn_Submit can be read but not assigned from Lua, because no setter key exists for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Btn_Submit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.Btn_Submit);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Trans_GuideFinger is also read-only from Lua. The Transform is pushed as a reference, so
        /// Lua can still call methods on that object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Trans_GuideFinger(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.Trans_GuideFinger);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// NowTalkNpc uses the translator's dedicated PushTalkNpc rather than the generic Push. Its
        /// setter reads values back with an out-parameter Get, so both directions use the
        /// TalkNpc-specific conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_NowTalkNpc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.PushTalkNpc(L, __gen_to_be_invoked.NowTalkNpc);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushes the BtnState field. ThisUIMenuBtnStyle and _thisUIMenuBtnStyle are two separate
        /// members, each with its own getter and setter, so writing one from Lua does not write the
        /// other through these functions.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ThisUIMenuBtnStyle(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.ThisUIMenuBtnStyle);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushes the AudioSource held in PlayAudioTips, the same object that the setter stores.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_PlayAudioTips(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.PlayAudioTips);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Trans_Mask is read-only from Lua, since no setter key is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Trans_Mask(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.Trans_Mask);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// lua_pushboolean gives Lua a native boolean rather than userdata. This flag has no setter
        /// key, so Lua can only observe it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsCanSubmitGuide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __gen_to_be_invoked.IsCanSubmitGuide);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Read-only boolean from Lua's side, pushed as a native Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_IsBeginSubmitGuide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __gen_to_be_invoked.IsBeginSubmitGuide);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua boolean. Its setter stores whatever lua_toboolean makes of the assigned
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_not_tyke(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __gen_to_be_invoked.not_tyke);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushes the UIBtnControl reference. The setter casts incoming values to UIBtnControl.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_uiBtnCtrl(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.uiBtnCtrl);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushes the InputNumbers reference held in inputNumbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_inputNumbers(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.inputNumbers);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Getter for the second BtnState field, separate from ThisUIMenuBtnStyle.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get__thisUIMenuBtnStyle(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked._thisUIMenuBtnStyle);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushes the delegate held in CallBack_Help. The setter types it as Action&lt;Transform,
        /// bool&gt;.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_CallBack_Help(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                translator.Push(L, __gen_to_be_invoked.CallBack_Help);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua boolean, and writable through its setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Is_1b(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __gen_to_be_invoked.Is_1b);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Lua boolean, and writable through its setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_isNormalUse(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, __gen_to_be_invoked.isNormalUse);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// xlua_pushinteger pushes nowTaskIndex, so Lua receives an integer value rather than a
        /// float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_nowTaskIndex(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, __gen_to_be_invoked.nowTaskIndex);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        /// <summary>
        /// Setters read the new value from slot 2 and return 0 results. Here it is converted with
        /// GetObject and cast to GameObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_CurrentInputObj(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.CurrentInputObj = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Replaces the Transform in Trans_NumKeyboard with the value converted from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Trans_NumKeyboard(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.Trans_NumKeyboard = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Get with an out parameter fills a TalkNpc from slot 2 before the assignment. A
        /// conversion failure throws before the field is written.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_NowTalkNpc(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                // The value is converted into a local first, so the field is changed only after
                // conversion succeeds.
                TalkNpc __gen_value;translator.Get(L, 2, out __gen_value);
				__gen_to_be_invoked.NowTalkNpc = __gen_value;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 to BtnState through GetObject and a cast, then writes
        /// ThisUIMenuBtnStyle.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ThisUIMenuBtnStyle(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.ThisUIMenuBtnStyle = (BtnState)translator.GetObject(L, 2, typeof(BtnState));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Stores the AudioSource from slot 2. The getter returns the same reference.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_PlayAudioTips(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.PlayAudioTips = (UnityEngine.AudioSource)translator.GetObject(L, 2, typeof(UnityEngine.AudioSource));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Through lua_toboolean, obj.not_tyke = 0 stores true, and only nil or false store false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_not_tyke(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.not_tyke = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 with GetObject and casts it to UIBtnControl.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_uiBtnCtrl(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.uiBtnCtrl = (UIBtnControl)translator.GetObject(L, 2, typeof(UIBtnControl));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Converts slot 2 with GetObject and casts it to InputNumbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_inputNumbers(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.inputNumbers = (InputNumbers)translator.GetObject(L, 2, typeof(InputNumbers));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Writes _thisUIMenuBtnStyle only. ThisUIMenuBtnStyle has its own setter above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set__thisUIMenuBtnStyle(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked._thisUIMenuBtnStyle = (BtnState)translator.GetObject(L, 2, typeof(BtnState));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Assignment replaces the whole CallBack_Help delegate with one built from the Lua value,
        /// so any handlers it held before are dropped. The "+" and "-" event functions below add or
        /// remove handlers instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_CallBack_Help(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.CallBack_Help = translator.GetDelegate<System.Action<UnityEngine.Transform, bool>>(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Stores the lua_toboolean result of slot 2, so any truthy Lua value sets Is_1b to true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Is_1b(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.Is_1b = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// Same truthiness rule: only nil and false make isNormalUse false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_isNormalUse(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.isNormalUse = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// The Lua number in slot 2 is converted with xlua_tointeger before it is stored in
        /// nowTaskIndex.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_nowTaskIndex(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                __gen_to_be_invoked.nowTaskIndex = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        
        /// <summary>
        /// Adds or removes a handler on the CallBack_Submit event. The delegate in slot 3 is
        /// fetched and null-checked before the count and operator are looked at. So
        /// obj:CallBack_Submit("+", nil) fails with the "#3 need System.Action!" message, while a
        /// valid function with an operator other than "+" or "-" falls through to the
        /// invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_Submit(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                // GetDelegate turns the Lua function in slot 3 into a System.Action, which is the
                // handler that gets subscribed or removed.
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    // xlua_is_eq_str compares slot 2 with the operator string. "+" subscribes the
                    // handler with +=.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_Submit += __gen_delegate;
                        return 0;
                    }
                    
                    // "-" removes the handler with -=.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_Submit -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached for a count other than 3, or for an operator that is neither "+" nor "-".
            // luaL_error raises the Lua error from here.
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_Submit!");
            return 0;
        }
        
        /// <summary>
        /// Same "+" and "-" protocol as CallBack_Submit, applied to CallBack_Voice with a
        /// parameterless System.Action handler.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_Voice(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_Voice += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_Voice -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_Voice!");
            return 0;
        }
        
        /// <summary>
        /// Subscribes or unsubscribes a System.Action on CallBack_FinishTipVoice. The handler is
        /// checked for null before the operator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_FinishTipVoice(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_FinishTipVoice += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_FinishTipVoice -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_FinishTipVoice!");
            return 0;
        }
        
        /// <summary>
        /// Same add-or-remove protocol for CallBack_InputNumber. A wrong argument count still
        /// errors after the delegate check passes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_InputNumber(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_InputNumber += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_InputNumber -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_InputNumber!");
            return 0;
        }
        
        /// <summary>
        /// Add-or-remove wrapper for CallBack_Delete, with the operator in slot 2 and the function
        /// in slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_Delete(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_Delete += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_Delete -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_Delete!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for CallBack_DeleteUnUseInput. Only "+" and "-" are accepted as operators.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_DeleteUnUseInput(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_DeleteUnUseInput += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_DeleteUnUseInput -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_DeleteUnUseInput!");
            return 0;
        }
        
        /// <summary>
        /// Add-or-remove wrapper for CallBack_EndGame, following the same checks and order as
        /// CallBack_Submit.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_EndGame(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_EndGame += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_EndGame -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_EndGame!");
            return 0;
        }
        
        /// <summary>
        /// Differs from the other events only in handler type. The Lua function becomes
        /// System.Action&lt;bool&gt;, so it receives one boolean argument when the event is raised,
        /// and the null-check message names that type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_CallBack_OnCompleteOneGuide(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
			    UIMenuControl __gen_to_be_invoked = (UIMenuControl)translator.FastGetCSObj(L, 1);
                // A Lua value that GetDelegate cannot turn into Action<bool> yields null here,
                // which ends the call with the "#3 need" error.
                System.Action<bool> __gen_delegate = translator.GetDelegate<System.Action<bool>>(L, 3);
                if (__gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<bool>!");
                }
                if (__gen_param_count == 3) 
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        __gen_to_be_invoked.CallBack_OnCompleteOneGuide += __gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        __gen_to_be_invoked.CallBack_OnCompleteOneGuide -= __gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to UIMenuControl.CallBack_OnCompleteOneGuide!");
            return 0;
        }
        
		
		
		
		
    }
}
