/*
 * Exposes GameFramework.GameStructure.GameManager to Lua through xLua. __Register fills the
 * instance method, getter and setter tables and the static class table with the static callbacks
 * below. Each callback reads its arguments off the Lua stack, calls the matching C# member and
 * pushes any result back. Each callback finds the ObjectTranslator for the calling Lua state and,
 * for instance members, takes the GameManager from stack slot 1. It returns how many values it
 * left on the stack, and turns C# exceptions into Lua errors instead of letting them unwind
 * through native Lua frames.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and no fields, so nothing is shared between calls except the
    /// ObjectTranslator and the Lua state each callback receives as L.
    /// </summary>
    public class GameFrameworkGameStructureGameManagerWrap
    {
        /// <summary>
        /// Registers the type on one Lua state in two phases. The instance phase runs from
        /// BeginObjectRegister to EndObjectRegister, and the class phase runs from
        /// BeginClassRegister to EndClassRegister. Each RegisterFunc writes into a stack slot that
        /// the preceding Begin call left in place, so the calls must stay between their Begin and
        /// End pair and the two phases must not interleave. Only names registered here can be
        /// reached from Lua; adding a member to GameManager exposes nothing until a line is added
        /// below.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			// The translator is looked up per Lua state rather than stored, because the same
			// wrapper serves every state that registers this type.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GameFramework.GameStructure.GameManager);
			// The four counts after the translator size the instance tables: 0 metamethods, then
			// the method, getter and setter tables. They match the registrations that follow: 8
			// methods, 55 getters and 45 setters. When a registration is added or removed, the
			// matching count should follow.
			Utils.BeginObjectRegister(type, L, translator, 0, 8, 55, 45, -1);
			
			// METHOD_IDX is the instance method table, so Lua reaches these with colon syntax, for
			// example gm:GetIBaseGameItemManager(kind), which puts the GameManager in slot 1 as
			// each callback expects.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetIBaseGameItemManager", _m_GetIBaseGameItemManager);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitWorldAndLevel", _m_InitWorldAndLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveState", _m_SaveState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffect", _m_PlayEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseEffect", _m_PauseEffect);
			// The Lua-visible name is taken exactly as the C# method name, so Lua must call
			// CompleteGourse with this spelling.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CompleteGourse", _m_CompleteGourse);
			// The two events are registered as methods rather than fields. Lua subscribes with
			// gm:OnResolutionChange("+", f) and unsubscribes with "-", which is the three-value
			// shape the _e_ callbacks check for.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnResolutionChange", _e_OnResolutionChange);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnOrientationChange", _e_OnOrientationChange);
			
			// Getter table: reading gm.Name from Lua runs the callback with the GameManager in
			// slot 1. All 55 names here are instance properties or fields; the one static getter
			// is registered separately in the class phase.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "DefaultLives", _g_get_DefaultLives);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsInitialised", _g_get_IsInitialised);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsUnlocked", _g_get_IsUnlocked);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsSplashScreenShown", _g_get_IsSplashScreenShown);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimesGamePlayed", _g_get_TimesGamePlayed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimesLevelsPlayed", _g_get_TimesLevelsPlayed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelData", _g_get_LevelData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimesPlayedForRatingPrompt", _g_get_TimesPlayedForRatingPrompt);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BackGroundAudioSource", _g_get_BackGroundAudioSource);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EffectAudioSources", _g_get_EffectAudioSources);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BackGroundAudioVolume", _g_get_BackGroundAudioVolume);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "EffectAudioVolume", _g_get_EffectAudioVolume);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldBottomLeftPosition", _g_get_WorldBottomLeftPosition);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldTopRightPosition", _g_get_WorldTopRightPosition);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldBottomLeftPositionXYPlane", _g_get_WorldBottomLeftPositionXYPlane);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldTopRightPositionXYPlane", _g_get_WorldTopRightPositionXYPlane);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldSize", _g_get_WorldSize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AspectRatioMultiplier", _g_get_AspectRatioMultiplier);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PhysicalScreenHeightMultiplier", _g_get_PhysicalScreenHeightMultiplier);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Characters", _g_get_Characters);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Worlds", _g_get_Worlds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StarsSum", _g_get_StarsSum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Levels", _g_get_Levels);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Players", _g_get_Players);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Player", _g_get_Player);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldsAllEnergy", _g_get_WorldsAllEnergy);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameName", _g_get_GameName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayWebUrl", _g_get_PlayWebUrl);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayMarketUrl", _g_get_PlayMarketUrl);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "iOSWebUrl", _g_get_iOSWebUrl);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IdentifierBase", _g_get_IdentifierBase);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DebugLevel", _g_get_DebugLevel);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SecurePreferences", _g_get_SecurePreferences);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PreferencesPassPhrase", _g_get_PreferencesPassPhrase);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AutoConvertUnsecurePrefs", _g_get_AutoConvertUnsecurePrefs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ReferencePhysicalScreenHeightInInches", _g_get_ReferencePhysicalScreenHeightInInches);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DisplayChangeCheckDelay", _g_get_DisplayChangeCheckDelay);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerSetupMode", _g_get_PlayerSetupMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayerCount", _g_get_PlayerCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldSetupMode", _g_get_WorldSetupMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NumberOfAutoCreatedWorlds", _g_get_NumberOfAutoCreatedWorlds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldUnlockMode", _g_get_WorldUnlockMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CoinsToUnlockWorlds", _g_get_CoinsToUnlockWorlds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WorldLevelNumbers", _g_get_WorldLevelNumbers);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelSetupMode", _g_get_LevelSetupMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NumberOfAutoCreatedLevels", _g_get_NumberOfAutoCreatedLevels);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelUnlockMode", _g_get_LevelUnlockMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CoinsToUnlockLevels", _g_get_CoinsToUnlockLevels);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LevelMaster", _g_get_LevelMaster);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NumberedLevelReferences", _g_get_NumberedLevelReferences);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CharacterSetupMode", _g_get_CharacterSetupMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NumberOfAutoCreatedCharacters", _g_get_NumberOfAutoCreatedCharacters);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CharacterUnlockMode", _g_get_CharacterUnlockMode);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CoinsToUnlockCharacters", _g_get_CoinsToUnlockCharacters);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Variables", _g_get_Variables);
            
			// Setter table: assigning gm.Name = v runs the callback with the object in slot 1 and
			// v in slot 2. There are 45 entries against 55 getters. DefaultLives, the four world
			// corner positions, WorldSize, AspectRatioMultiplier, PhysicalScreenHeightMultiplier,
			// StarsSum and WorldsAllEnergy have no entry, so Lua gets no write path for those ten.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsInitialised", _s_set_IsInitialised);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsUnlocked", _s_set_IsUnlocked);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsSplashScreenShown", _s_set_IsSplashScreenShown);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimesGamePlayed", _s_set_TimesGamePlayed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimesLevelsPlayed", _s_set_TimesLevelsPlayed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LevelData", _s_set_LevelData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimesPlayedForRatingPrompt", _s_set_TimesPlayedForRatingPrompt);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BackGroundAudioSource", _s_set_BackGroundAudioSource);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EffectAudioSources", _s_set_EffectAudioSources);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BackGroundAudioVolume", _s_set_BackGroundAudioVolume);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "EffectAudioVolume", _s_set_EffectAudioVolume);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Characters", _s_set_Characters);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Worlds", _s_set_Worlds);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Levels", _s_set_Levels);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Players", _s_set_Players);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Player", _s_set_Player);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameName", _s_set_GameName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayWebUrl", _s_set_PlayWebUrl);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayMarketUrl", _s_set_PlayMarketUrl);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "iOSWebUrl", _s_set_iOSWebUrl);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IdentifierBase", _s_set_IdentifierBase);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DebugLevel", _s_set_DebugLevel);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SecurePreferences", _s_set_SecurePreferences);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PreferencesPassPhrase", _s_set_PreferencesPassPhrase);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AutoConvertUnsecurePrefs", _s_set_AutoConvertUnsecurePrefs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ReferencePhysicalScreenHeightInInches", _s_set_ReferencePhysicalScreenHeightInInches);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DisplayChangeCheckDelay", _s_set_DisplayChangeCheckDelay);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerSetupMode", _s_set_PlayerSetupMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayerCount", _s_set_PlayerCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WorldSetupMode", _s_set_WorldSetupMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NumberOfAutoCreatedWorlds", _s_set_NumberOfAutoCreatedWorlds);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WorldUnlockMode", _s_set_WorldUnlockMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CoinsToUnlockWorlds", _s_set_CoinsToUnlockWorlds);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WorldLevelNumbers", _s_set_WorldLevelNumbers);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LevelSetupMode", _s_set_LevelSetupMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NumberOfAutoCreatedLevels", _s_set_NumberOfAutoCreatedLevels);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LevelUnlockMode", _s_set_LevelUnlockMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CoinsToUnlockLevels", _s_set_CoinsToUnlockLevels);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LevelMaster", _s_set_LevelMaster);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NumberedLevelReferences", _s_set_NumberedLevelReferences);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CharacterSetupMode", _s_set_CharacterSetupMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "NumberOfAutoCreatedCharacters", _s_set_NumberOfAutoCreatedCharacters);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CharacterUnlockMode", _s_set_CharacterUnlockMode);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CoinsToUnlockCharacters", _s_set_CoinsToUnlockCharacters);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Variables", _s_set_Variables);
            
			
			// Closes the instance phase. The trailing nulls supply no custom indexer or
			// new-indexer callbacks, so member lookup from Lua goes only through the tables filled
			// above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Opens the class phase with __CreateInstance as the constructor Lua reaches by
		    // calling the class. The three counts size the class tables: 8 class fields, 1 static
		    // getter (Messenger) and 0 static setters, matching the seven functions and one getter
		    // registered below.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 8, 1, 0);
			// Slot -4 is the class table BeginClassRegister left on the stack. Static functions
			// placed there are called with dot syntax, for example
			// GameManager.GetIdentifierBase(), so their arguments start at slot 1 with no object
			// in front.
			Utils.RegisterFunc(L, -4, "GetIdentifierBase", _m_GetIdentifierBase_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetIdentifierScene", _m_GetIdentifierScene_xlua_st_);
            Utils.RegisterFunc(L, -4, "SafeAddListener", _m_SafeAddListener_xlua_st_);
            Utils.RegisterFunc(L, -4, "SafeRemoveListener", _m_SafeRemoveListener_xlua_st_);
            Utils.RegisterFunc(L, -4, "SafeQueueMessage", _m_SafeQueueMessage_xlua_st_);
            Utils.RegisterFunc(L, -4, "SafeTriggerMessage", _m_SafeTriggerMessage_xlua_st_);
            Utils.RegisterFunc(L, -4, "LoadSceneWithTransitions", _m_LoadSceneWithTransitions_xlua_st_);
            
			
            
			// Slot -2 is the static getter table, so Lua reads GameManager.Messenger as a field.
			// No static setter is registered, so Lua cannot replace Messenger through this
			// wrapper.
			Utils.RegisterFunc(L, -2, "Messenger", _g_get_Messenger);
            
			
			
			// Finishes the class table; it has to come after every class-side RegisterFunc because
			// those write into slots this call consumes.
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Constructor callback. The attribute marks the static method as a native callback target,
        /// which ahead-of-time platforms such as IL2CPP need before the method can be handed to Lua
        /// as a C function.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Calling the class from Lua puts the class table itself in slot 1, so a stack top
                // of exactly 1 means the Lua call passed no arguments, as in GameManager(). Any
                // argument, for example GameManager(5), gives a top of 2 and skips this branch.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    
                    GameFramework.GameStructure.GameManager gen_ret = new GameFramework.GameStructure.GameManager();
                    // The new object is handed to the translator, which gives Lua a handle to it,
                    // and the single pushed value is reported by returning 1.
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                // The exception's full ToString text, prefixed with "c# exception:", becomes the
                // Lua error message, so Lua-side pcall sees the C# stack trace as a string.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack top was not 1; the constructor has no other overload to
            // try.
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.GameManager constructor!");
            
        }
        
        /// <summary>
        /// Wraps GetIBaseGameItemManager(GameItemType). It expects the GameManager in slot 1 and
        /// the enum in slot 2, and returns one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIBaseGameItemManager(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    // The enum is read with translator.Get rather than a number conversion, so
                    // slot 2 must hold a value the translator can turn into GameItemType, such as
                    // the enum value obtained from the CS table.
                    GameFramework.GameStructure.Game.ObjectModel.GameConfiguration.GameItemType _gameItemType;translator.Get(L, 2, out _gameItemType);
                    
                    
                    GameFramework.GameStructure.GameItems.ObjectModel.IBaseGameItemManager gen_ret = gen_to_be_invoked.GetIBaseGameItemManager( _gameItemType );
                    // PushAny is used because the declared return type is an interface; it pushes
                    // according to the object's runtime type, so Lua sees the members registered
                    // for the concrete manager class.
                    translator.PushAny(L, gen_ret);
                    
                    
                    
                    // One value was pushed, so one is returned; returning a different count would
                    // hand Lua the wrong stack values.
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Wraps the argument-free InitWorldAndLevel. Only slot 1 is read, so any extra Lua
        /// arguments are ignored, and 0 is returned because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitWorldAndLevel(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    // FastGetCSObj reads slot 1 as the object reference. A dot call such as
                    // gm.InitWorldAndLevel() without the colon leaves slot 1 empty, and the call
                    // then fails inside the try and surfaces as a Lua error.
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.InitWorldAndLevel(  );
                    
                    
                    
                    return 0;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Wraps SaveState with the same shape as InitWorldAndLevel: the object comes from slot 1,
        /// no arguments are read, and no results are returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveState(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.SaveState(  );
                    
                    
                    
                    return 0;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Dispatches the three PlayEffect overloads by counting stack values, with the object in
        /// slot 1 counted. The checks run from most arguments to fewest, and the first full match
        /// wins.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayEffect(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
			
			// The count includes the object, so gm:PlayEffect(clip, 0.8, 1.2) gives 4,
			// gm:PlayEffect(clip, 0.8) gives 3 and gm:PlayEffect(clip) gives 2.
			int gen_param_count = LuaAPI.lua_gettop(L);
            
            // Requires slots 3 and 4 to be real Lua numbers. A numeric string such as "0.8" has
            // type string, not number, so it fails this test even though lua_tonumber could
            // convert it.
            if(gen_param_count == 4&& translator.Assignable<UnityEngine.AudioClip>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
            {
				{
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    UnityEngine.AudioClip _audioClip = (UnityEngine.AudioClip)translator.GetObject(L, 2, typeof(UnityEngine.AudioClip));
                    // Lua numbers are doubles and are narrowed to float here, so 0.8 arrives as
                    // the nearest float, about 0.800000012.
                    float _volume = (float)LuaAPI.lua_tonumber(L, 3);
                    float _pitch = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.PlayEffect( _audioClip, _volume, _pitch );
                    
                    
                    
                    return 0;
                }
            }
            // The two-argument overload; because the count must be exactly 3, passing a fourth
            // non-number value such as a string pitch does not fall back to this branch.
            if(gen_param_count == 3&& translator.Assignable<UnityEngine.AudioClip>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
            {
				{
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    UnityEngine.AudioClip _audioClip = (UnityEngine.AudioClip)translator.GetObject(L, 2, typeof(UnityEngine.AudioClip));
                    float _volume = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.PlayEffect( _audioClip, _volume );
                    
                    
                    
                    return 0;
                }
            }
            // Only the clip type is checked; with a count of 2 the PlayEffect(AudioClip) overload
            // is called and its own defaults apply.
            if(gen_param_count == 2&& translator.Assignable<UnityEngine.AudioClip>(L, 2)) 
            {
				{
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    UnityEngine.AudioClip _audioClip = (UnityEngine.AudioClip)translator.GetObject(L, 2, typeof(UnityEngine.AudioClip));
                    
                    gen_to_be_invoked.PlayEffect( _audioClip );
                    
                    
                    
                    return 0;
                }
            }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched. For example, gm:PlayEffect(clip, "0.8") has the
            // right count of 3 but a string in slot 3, so it ends here with this message rather
            // than calling any overload.
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.GameManager.PlayEffect!");
        }
        
        /// <summary>
        /// Wraps the argument-free PauseEffect; the object comes from slot 1, nothing is pushed,
        /// and the callback returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PauseEffect(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.PauseEffect(  );
                    
                    
                    
                    return 0;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static wrapper, so no object is read and no translator is needed: the result is a plain
        /// string pushed directly with the Lua API.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIdentifierBase_xlua_st_(IntPtr L)
        {
            try {
            
            
                {
                    
                    string gen_ret = GameFramework.GameStructure.GameManager.GetIdentifierBase(  );
                    // The C# string is pushed as a Lua string, and the 1 returned below tells Lua
                    // one result is on the stack.
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static wrapper taking one string. Because it is static, the scene name sits in slot 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIdentifierScene_xlua_st_(IntPtr L)
        {
            try {
            
            
            
                {
                    // Calling with colon syntax, GameManager:GetIdentifierScene(name), would put
                    // the class table in slot 1 and the name in slot 2, so the dot form must be
                    // used.
                    string _gameplaySceneName = LuaAPI.lua_tostring(L, 1);
                    
                    string gen_ret = GameFramework.GameStructure.GameManager.GetIdentifierScene( _gameplaySceneName );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static wrapper that subscribes a Lua callback through GameManager.SafeAddListener and
        /// returns its bool result to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SafeAddListener_xlua_st_(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    // Slot 1 must hold a System.Type object, such as the one xLua's typeof returns
                    // for a message class. If the translator yields an object of another type, the
                    // cast throws and the catch turns it into a Lua error.
                    System.Type _msgType = (System.Type)translator.GetObject(L, 1, typeof(System.Type));
                    // The Lua function in slot 2 is wrapped as a MessageListenerDelegate by the
                    // translator, so the listener is called back into Lua when a message of that
                    // type is handled.
                    GameFramework.Messaging.Messenger.MessageListenerDelegate _listener = translator.GetDelegate<GameFramework.Messaging.Messenger.MessageListenerDelegate>(L, 2);
                    
                    bool gen_ret = GameFramework.GameStructure.GameManager.SafeAddListener( _msgType, _listener );
                    // The bool from the C# call is pushed as a Lua boolean, so Lua can test the
                    // result directly in an if statement.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Mirror of SafeAddListener with the same slots, the Type in slot 1 and the Lua function
        /// in slot 2, and the same bool pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SafeRemoveListener_xlua_st_(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    System.Type _msgType = (System.Type)translator.GetObject(L, 1, typeof(System.Type));
                    // Removal hands C# a delegate obtained for the Lua function in slot 2; whether
                    // it matches the one registered earlier depends on the translator and the
                    // messenger, not on this wrapper.
                    GameFramework.Messaging.Messenger.MessageListenerDelegate _listener = translator.GetDelegate<GameFramework.Messaging.Messenger.MessageListenerDelegate>(L, 2);
                    
                    bool gen_ret = GameFramework.GameStructure.GameManager.SafeRemoveListener( _msgType, _listener );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static wrapper that passes one message object to SafeQueueMessage and returns its bool
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SafeQueueMessage_xlua_st_(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    // Slot 1 must convert to GameFramework.Messaging.BaseMessage; an instance of
                    // any subclass passes the cast, and an object of another type makes the cast
                    // throw into the catch below.
                    GameFramework.Messaging.BaseMessage _msg = (GameFramework.Messaging.BaseMessage)translator.GetObject(L, 1, typeof(GameFramework.Messaging.BaseMessage));
                    
                    bool gen_ret = GameFramework.GameStructure.GameManager.SafeQueueMessage( _msg );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument and result shape as SafeQueueMessage, but calls SafeTriggerMessage; the
        /// wrapper itself treats queued and triggered messages identically.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SafeTriggerMessage_xlua_st_(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    GameFramework.Messaging.BaseMessage _msg = (GameFramework.Messaging.BaseMessage)translator.GetObject(L, 1, typeof(GameFramework.Messaging.BaseMessage));
                    
                    bool gen_ret = GameFramework.GameStructure.GameManager.SafeTriggerMessage( _msg );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static wrapper with one string argument in slot 1. It pushes nothing and returns 0, so
        /// any effect is visible to Lua only through later reads.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadSceneWithTransitions_xlua_st_(IntPtr L)
        {
            try {
            
            
            
                {
                    // lua_tostring also accepts a Lua number and converts it to text, so
                    // LoadSceneWithTransitions(3) passes the string "3" as the scene name.
                    string _sceneName = LuaAPI.lua_tostring(L, 1);
                    
                    GameFramework.GameStructure.GameManager.LoadSceneWithTransitions( _sceneName );
                    
                    
                    
                    return 0;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Wraps the argument-free CompleteGourse: the object comes from slot 1, nothing is pushed,
        /// and the callback returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CompleteGourse(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                {
                    GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.CompleteGourse(  );
                    
                    
                    
                    return 0;
                }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Getter-only from Lua: DefaultLives has no setter registered. The int is pushed as a Lua
        /// integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DefaultLives(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                // If the read throws, the catch returns the Lua error before reaching the return
                // below, so an error never also leaves a result on the stack.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.DefaultLives);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean getter; a C# true or false becomes the Lua true or false, and the paired setter
        /// reads it back with Lua truthiness rules.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsInitialised(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsInitialised);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean getter paired with the _s_set_IsUnlocked setter, so Lua can both read and write
        /// the unlock flag.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsUnlocked(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsUnlocked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean getter; pairs with the setter below, which stores any non-nil, non-false value
        /// as true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsSplashScreenShown(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsSplashScreenShown);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter for the play counter; Lua sees it as an integer, so arithmetic such as
        /// gm.TimesGamePlayed + 1 stays integral.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TimesGamePlayed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TimesGamePlayed);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter, read the same way as TimesGamePlayed and written back through its own
        /// setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TimesLevelsPlayed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TimesLevelsPlayed);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter; the C# string is pushed as a Lua string with no other conversion in this
        /// wrapper.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LevelData(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.LevelData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter for the rating-prompt counter, pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_TimesPlayedForRatingPrompt(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.TimesPlayedForRatingPrompt);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter: the AudioSource is pushed through the translator as userdata, so Lua can
        /// reach the members registered for AudioSource.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BackGroundAudioSource(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.BackGroundAudioSource);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the AudioSource array through the translator; how Lua indexes it is decided by
        /// the translator's array support, not here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EffectAudioSources(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.EffectAudioSources);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float getter. lua_pushnumber widens the float to a Lua double, so a stored 0.1f reads
        /// back in Lua as about 0.100000001490116, not 0.1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BackGroundAudioVolume(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.BackGroundAudioVolume);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float getter with the same widening: setting 0.3 from Lua stores the float nearest 0.3,
        /// and reading returns that float as a double, about 0.300000011920929.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_EffectAudioVolume(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.EffectAudioVolume);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only Vector3. It uses the translator's dedicated Vector3 push instead of the
        /// general Push, so Lua receives a Vector3 value with x, y and z.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldBottomLeftPosition(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.WorldBottomLeftPosition);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only Vector3 for the opposite corner, pushed the same way as
        /// WorldBottomLeftPosition.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldTopRightPosition(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.WorldTopRightPosition);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only Vector3; there is no setter, so Lua can read this corner but not move it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldBottomLeftPositionXYPlane(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.WorldBottomLeftPositionXYPlane);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only Vector3, pushed like the other corner values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldTopRightPositionXYPlane(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.WorldTopRightPositionXYPlane);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only Vector3. Lua receives a value, so changing its x field in Lua does not write
        /// anything back to GameManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldSize(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.WorldSize);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only float widened to a Lua double; Lua can read the multiplier but has no setter
        /// for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AspectRatioMultiplier(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.AspectRatioMultiplier);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only float. With no registered setter, this value is computed or assigned only on
        /// the C# side.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PhysicalScreenHeightMultiplier(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.PhysicalScreenHeightMultiplier);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter for the character item manager, pushed as userdata; the paired setter
        /// accepts only a CharacterGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Characters(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Characters);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter for the world item manager, paired with a setter that casts to
        /// WorldGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Worlds(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Worlds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only int pushed as a Lua integer; Lua cannot assign StarsSum because no setter
        /// exists.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StarsSum(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.StarsSum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter for the level item manager; its setter below requires
        /// LevelGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Levels(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Levels);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter for the player item manager; writes go through _s_set_Players with a
        /// PlayerGameItemManager cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Players(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Players);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the single Player object. Its setter is separate from Players, so the two can be
        /// assigned independently from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Player(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Player);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter-only int pushed as a Lua integer, with no setter registered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldsAllEnergy(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.WorldsAllEnergy);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static getter: it reads no object from slot 1 and pushes the class-level Messenger, so
        /// Lua reads it as GameManager.Messenger rather than gm.Messenger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Messenger(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, GameFramework.GameStructure.GameManager.Messenger);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter paired with the GameName setter, so a Lua write shows up in the next read
        /// of this field.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameName(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.GameName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter; like the other URL fields, it is pushed as a plain Lua string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayWebUrl(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.PlayWebUrl);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter with a matching setter that accepts any value lua_tostring can convert.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayMarketUrl(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.PlayMarketUrl);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter; the Lua name keeps the C# member's casing, iOSWebUrl.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_iOSWebUrl(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.iOSWebUrl);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance string getter. The static function GetIdentifierBase is a separate
        /// registration, so gm.IdentifierBase and GameManager.GetIdentifierBase() go through
        /// different callbacks.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IdentifierBase(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.IdentifierBase);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter. translator.Push turns the DebugLevelType into a Lua value, and the setter
        /// reads the same kind of value back with translator.Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DebugLevel(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.DebugLevel);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean getter paired with the SecurePreferences setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SecurePreferences(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.SecurePreferences);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter for the pass-phrase field; the value is pushed to Lua as is.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PreferencesPassPhrase(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.PreferencesPassPhrase);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean getter paired with the AutoConvertUnsecurePrefs setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AutoConvertUnsecurePrefs(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.AutoConvertUnsecurePrefs);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float getter widened to a Lua double; a value such as 5.5f reads exactly as 5.5, because
        /// 5.5 is representable in float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ReferencePhysicalScreenHeightInInches(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.ReferencePhysicalScreenHeightInInches);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Float getter for the delay; after a Lua write of 0.1 it reads back as about
        /// 0.100000001490116, because of float narrowing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DisplayChangeCheckDelay(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.DisplayChangeCheckDelay);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter for GameItemSetupMode, pushed through the translator so the setter can read
        /// it back with Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayerSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.PlayerSetupMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter pushed as a Lua integer and paired with the PlayerCount setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayerCount(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.PlayerCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter of the same GameItemSetupMode type as PlayerSetupMode, pushed the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WorldSetupMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter paired with its setter; Lua sees an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NumberOfAutoCreatedWorlds(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.NumberOfAutoCreatedWorlds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter of type GameItem.UnlockModeType, pushed through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldUnlockMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WorldUnlockMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter for the world unlock coin count, pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CoinsToUnlockWorlds(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CoinsToUnlockWorlds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the MinMax array through the translator; its setter requires a value that
        /// converts to MinMax[].
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WorldLevelNumbers(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.WorldLevelNumbers);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter, the level counterpart of WorldSetupMode, using the same enum type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LevelSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LevelSetupMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter paired with the NumberOfAutoCreatedLevels setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NumberOfAutoCreatedLevels(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.NumberOfAutoCreatedLevels);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter using the same UnlockModeType as WorldUnlockMode.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LevelUnlockMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LevelUnlockMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter for the level unlock coin count, pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CoinsToUnlockLevels(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CoinsToUnlockLevels);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter for a Level; the setter below accepts only a value that casts to
        /// Levels.ObjectModel.Level.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LevelMaster(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LevelMaster);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the List of NumberedLevelReference through the translator; the setter requires
        /// the same List type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NumberedLevelReferences(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.NumberedLevelReferences);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter, the character counterpart of the world and level setup modes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CharacterSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CharacterSetupMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter paired with the NumberOfAutoCreatedCharacters setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_NumberOfAutoCreatedCharacters(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.NumberOfAutoCreatedCharacters);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Enum getter using the shared UnlockModeType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CharacterUnlockMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CharacterUnlockMode);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Int getter for the character unlock coin count, pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CoinsToUnlockCharacters(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CoinsToUnlockCharacters);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Object getter for the Variables container, paired with a setter that casts to
        /// Variables.ObjectModel.Variables.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Variables(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.Variables);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter: the object is in slot 1 and the assigned value in slot 2. It returns 0 because
        /// assignment pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsInitialised(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness, so only nil and false store false.
                // gm.IsInitialised = 0 stores true, because 0 is truthy in Lua.
                gen_to_be_invoked.IsInitialised = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Boolean setter with the same truthiness rule: assigning the string "false" stores true,
        /// since any string is truthy.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsUnlocked(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IsUnlocked = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Boolean setter; assigning nil stores false, which is the only way besides false to clear
        /// the flag from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsSplashScreenShown(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IsSplashScreenShown = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter. xlua_tointeger converts the Lua value in slot 2 to the C# int that the
        /// property takes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TimesGamePlayed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TimesGamePlayed = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter converting slot 2 with xlua_tointeger, mirroring the TimesLevelsPlayed
        /// getter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TimesLevelsPlayed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TimesLevelsPlayed = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter. lua_tostring also converts numbers, so gm.LevelData = 42 stores the
        /// string "42".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LevelData(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LevelData = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the rating-prompt counter, converted from slot 2 with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_TimesPlayedForRatingPrompt(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.TimesPlayedForRatingPrompt = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Object setter. Slot 2 is converted to AudioSource by the translator; a converted object
        /// of another type makes the cast throw, and the catch reports it to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BackGroundAudioSource(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BackGroundAudioSource = (UnityEngine.AudioSource)translator.GetObject(L, 2, typeof(UnityEngine.AudioSource));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Array setter: slot 2 must convert to AudioSource[], and a mismatched converted object
        /// fails the cast inside the try.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EffectAudioSources(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.EffectAudioSources = (UnityEngine.AudioSource[])translator.GetObject(L, 2, typeof(UnityEngine.AudioSource[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float setter. lua_tonumber returns 0 for a value that is neither a number nor a numeric
        /// string, so assigning a table stores 0 rather than raising an error here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BackGroundAudioVolume(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BackGroundAudioVolume = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float setter. A numeric string is accepted, so gm.EffectAudioVolume = "0.5" stores 0.5f,
        /// and the value is narrowed from double to float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_EffectAudioVolume(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.EffectAudioVolume = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the character manager with the object in slot 2 after casting it to
        /// CharacterGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Characters(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Characters = (GameFramework.GameStructure.Characters.ObjectModel.CharacterGameItemManager)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Characters.ObjectModel.CharacterGameItemManager));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the world manager with the object in slot 2 after casting it to
        /// WorldGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Worlds(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Worlds = (GameFramework.GameStructure.Worlds.ObjectModel.WorldGameItemManager)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Worlds.ObjectModel.WorldGameItemManager));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the level manager with the object in slot 2 after casting it to
        /// LevelGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Levels(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Levels = (GameFramework.GameStructure.Levels.ObjectModel.LevelGameItemManager)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Levels.ObjectModel.LevelGameItemManager));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the player manager with the object in slot 2 after casting it to
        /// PlayerGameItemManager.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Players(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Players = (GameFramework.GameStructure.Players.ObjectModel.PlayerGameItemManager)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Players.ObjectModel.PlayerGameItemManager));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the single Player with the object in slot 2; this does not touch the Players
        /// manager set above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Player(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Player = (GameFramework.GameStructure.Players.ObjectModel.Player)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Players.ObjectModel.Player));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter; numbers assigned from Lua arrive as their text form through lua_tostring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameName(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.GameName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter for PlayWebUrl, converted with lua_tostring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayWebUrl(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PlayWebUrl = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter for PlayMarketUrl, converted with lua_tostring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayMarketUrl(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PlayMarketUrl = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter for iOSWebUrl, converted with lua_tostring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_iOSWebUrl(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.iOSWebUrl = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter for the instance IdentifierBase. The static GetIdentifierBase function is
        /// not routed through this callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IdentifierBase(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IdentifierBase = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter. The value is read into a local with translator.Get before assignment,
        /// because a property cannot be passed as an out argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DebugLevel(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                // translator.Get converts slot 2 to DebugLevelType; slot 2 should hold an enum
                // value, such as the one the getter pushes.
                GameFramework.Debugging.MyDebug.DebugLevelType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.DebugLevel = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Boolean setter using Lua truthiness; only nil and false turn SecurePreferences off.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SecurePreferences(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.SecurePreferences = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// String setter for the pass phrase, converted from slot 2 with lua_tostring.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PreferencesPassPhrase(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PreferencesPassPhrase = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Boolean setter using Lua truthiness, like the other flag setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AutoConvertUnsecurePrefs(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AutoConvertUnsecurePrefs = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float setter; Lua's double is narrowed to float, so 5.5 stays exactly 5.5 but 5.1
        /// becomes about 5.0999999.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ReferencePhysicalScreenHeightInInches(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ReferencePhysicalScreenHeightInInches = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Float setter narrowed from double; a non-numeric value stores 0 through lua_tonumber.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DisplayChangeCheckDelay(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.DisplayChangeCheckDelay = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter for PlayerSetupMode, read through a local because properties cannot be out
        /// arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayerSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                // Converts slot 2 to GameManager.GameItemSetupMode with the translator before
                // assignment.
                GameFramework.GameStructure.GameManager.GameItemSetupMode gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PlayerSetupMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for PlayerCount, converted from slot 2 with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayerCount(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.PlayerCount = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter for WorldSetupMode, following the same Get-then-assign pattern as
        /// PlayerSetupMode.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WorldSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                GameFramework.GameStructure.GameManager.GameItemSetupMode gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.WorldSetupMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the automatic world count, converted with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_NumberOfAutoCreatedWorlds(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.NumberOfAutoCreatedWorlds = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter. Slot 2 is converted to GameItem.UnlockModeType, the same enum type the
        /// level and character unlock setters use.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WorldUnlockMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                GameFramework.GameStructure.GameItems.ObjectModel.GameItem.UnlockModeType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.WorldUnlockMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the world unlock coin count, converted with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CoinsToUnlockWorlds(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CoinsToUnlockWorlds = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Array setter; slot 2 must convert to MinMax[], otherwise the cast throws into the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WorldLevelNumbers(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.WorldLevelNumbers = (GameFramework.GameObjects.MinMax[])translator.GetObject(L, 2, typeof(GameFramework.GameObjects.MinMax[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter for LevelSetupMode, following the same Get-then-assign pattern.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LevelSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                GameFramework.GameStructure.GameManager.GameItemSetupMode gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LevelSetupMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the automatic level count, converted with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_NumberOfAutoCreatedLevels(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.NumberOfAutoCreatedLevels = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter for LevelUnlockMode, read through translator.Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LevelUnlockMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                GameFramework.GameStructure.GameItems.ObjectModel.GameItem.UnlockModeType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.LevelUnlockMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the level unlock coin count, converted with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CoinsToUnlockLevels(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CoinsToUnlockLevels = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Object setter; slot 2 is cast to Levels.ObjectModel.Level.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LevelMaster(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LevelMaster = (GameFramework.GameStructure.Levels.ObjectModel.Level)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Levels.ObjectModel.Level));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// List setter; slot 2 must convert to List of NumberedLevelReference, the exact generic
        /// type named in the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_NumberedLevelReferences(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.NumberedLevelReferences = (System.Collections.Generic.List<GameFramework.GameStructure.Levels.ObjectModel.NumberedLevelReference>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<GameFramework.GameStructure.Levels.ObjectModel.NumberedLevelReference>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter for CharacterSetupMode, following the same Get-then-assign pattern.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CharacterSetupMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                GameFramework.GameStructure.GameManager.GameItemSetupMode gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CharacterSetupMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the automatic character count, converted with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_NumberOfAutoCreatedCharacters(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.NumberOfAutoCreatedCharacters = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Enum setter for CharacterUnlockMode, read through translator.Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CharacterUnlockMode(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                GameFramework.GameStructure.GameItems.ObjectModel.GameItem.UnlockModeType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.CharacterUnlockMode = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Int setter for the character unlock coin count, converted with xlua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_CoinsToUnlockCharacters(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CoinsToUnlockCharacters = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Object setter; slot 2 is cast to Variables.ObjectModel.Variables, and any other
        /// converted type makes the cast throw into the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Variables(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Variables = (GameFramework.GameStructure.Variables.ObjectModel.Variables)translator.GetObject(L, 2, typeof(GameFramework.GameStructure.Variables.ObjectModel.Variables));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Adds or removes a Lua handler for the OnResolutionChange event. The expected stack is
        /// the object in slot 1, the operator string "+" or "-" in slot 2 and the callback in slot
        /// 3, exactly three values in all.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnResolutionChange(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                // The Lua function in slot 3 is turned into an Action taking a Vector2, so the
                // handler receives the new resolution as one Vector2 argument.
                System.Action<UnityEngine.Vector2> gen_delegate = translator.GetDelegate<System.Action<UnityEngine.Vector2>>(L, 3);
                // The callback is checked before the operator, so gm:OnResolutionChange("+") with
                // no function fails with the "#3 need" message instead of the general
                // invalid-arguments one.
                if(gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.Vector2>!");
                }
                // xlua_is_eq_str compares the Lua string in slot 2 with the literal. "+"
                // subscribes; a longer string such as "add" matches neither branch.
                if(gen_param_count == 3&& LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                {
                    gen_to_be_invoked.OnResolutionChange += gen_delegate;
                    return 0;
                }
                if(gen_param_count == 3&& LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                {
                    // "-" removes a delegate built from the slot 3 function; the event is changed
                    // only if that delegate equals one already subscribed.
                    gen_to_be_invoked.OnResolutionChange -= gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack does not hold exactly three values or slot 2 is neither "+"
            // nor "-". For example, gm:OnResolutionChange("+", f, extra) has four values and ends
            // here.
            LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.GameManager.OnResolutionChange!");
            return 0;
        }
        
        /// <summary>
        /// Same add-and-remove protocol as _e_OnResolutionChange, but for OnOrientationChange, with
        /// an Action taking a DeviceOrientation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnOrientationChange(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                GameFramework.GameStructure.GameManager gen_to_be_invoked = (GameFramework.GameStructure.GameManager)translator.FastGetCSObj(L, 1);
                // Slot 3 becomes an Action of UnityEngine.DeviceOrientation, so the Lua handler
                // receives the orientation enum value as its single argument.
                System.Action<UnityEngine.DeviceOrientation> gen_delegate = translator.GetDelegate<System.Action<UnityEngine.DeviceOrientation>>(L, 3);
                // The missing-callback check comes first, so a nil or non-function value in slot 3
                // produces the "#3 need" error whatever slot 2 holds.
                if(gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#3 need System.Action<UnityEngine.DeviceOrientation>!");
                }
                // "+" in slot 2 with exactly three stack values attaches the handler to the event.
                if(gen_param_count == 3&& LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                {
                    gen_to_be_invoked.OnOrientationChange += gen_delegate;
                    return 0;
                }
                if(gen_param_count == 3&& LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                {
                    // "-" detaches the delegate built from the slot 3 function, under the same
                    // three-value rule.
                    gen_to_be_invoked.OnOrientationChange -= gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Fallback error for any other shape, such as a missing operator string or four
            // values; it names the event so the Lua traceback points at the right subscription.
            LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.GameManager.OnOrientationChange!");
            return 0;
        }
        
    }
}
