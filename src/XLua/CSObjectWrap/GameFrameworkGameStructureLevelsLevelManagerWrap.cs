/*
 * Lets Lua scripts drive a level-state object through xLua. __Register fills the Lua-side tables
 * of methods, property getters and property setters for the type, and makes __CreateInstance its
 * constructor. Each callback follows the same path: find the translator bound to the Lua state,
 * take the target object from stack slot 1, read any arguments from the slots after it, call the
 * C# member, then push the result and return how many values it pushed. Methods with several call
 * shapes choose one by argument count and exact Lua type, and any C# exception is rethrown as a
 * Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Keeps no fields, so every call depends only on the Lua stack it receives and the translator
    /// found for that state.
    /// </summary>
    public class GameFrameworkGameStructureLevelsLevelManagerWrap 
    {
        /// <summary>
        /// Builds the instance tables first, then the class table; each Begin call must be paired
        /// with its End call before the next block starts.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// A translator is looked up per Lua state, so registering in another state gives that
			// state its own translator and tables.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GameFramework.GameStructure.Levels.LevelManager);
			// The counts 8, 21 and 18 match the number of methods, getters and setters registered
			// below; keep them in step when a member is added to or removed from these lists.
			Utils.BeginObjectRegister(type, L, translator, 0, 8, 21, 18, -1);
			
			// Each Lua-visible name is the C# member name, so a script writes
			// lm:AddWrongAnswer("x") and the colon syntax places lm in stack slot 1, where every
			// callback expects its target.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddWrongAnswer", _m_AddWrongAnswer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			// GetWrong, EndLevel, PauseLevel and GameOver accept several call shapes and dispatch
			// on argument count; the other four methods run without checking arguments.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWrong", _m_GetWrong);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartLevel", _m_StartLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndLevel", _m_EndLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseLevel", _m_PauseLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumeLevel", _m_ResumeLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GameOver", _m_GameOver);
			
			// There are 21 getters but only 18 setters: IsLevelPaused, IsLevelRunning and Level
			// are read from Lua but never assigned through this wrapper.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "StartTime", _g_get_StartTime);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "PlayedTime", _g_get_PlayedTime);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "PauseTime", _g_get_PauseTime);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "StartStarsWon", _g_get_StartStarsWon);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "SecondsRunning", _g_get_SecondsRunning);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "SecondsPlay", _g_get_SecondsPlay);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPlaying", _g_get_IsPlaying);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "LostPoint", _g_get_LostPoint);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLevelStarted", _g_get_IsLevelStarted);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLevelFinished", _g_get_IsLevelFinished);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLevelPaused", _g_get_IsLevelPaused);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLevelRunning", _g_get_IsLevelRunning);
			// Level is pushed as an object through the translator rather than as a plain number,
			// string or boolean.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Level", _g_get_Level);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AutoStart", _g_get_AutoStart);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowGameOverDialogDelay", _g_get_ShowGameOverDialogDelay);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameOverWhenLivesIsZero", _g_get_GameOverWhenLivesIsZero);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameOverWhenHealthIsZero", _g_get_GameOverWhenHealthIsZero);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameOverWhenTargetTimeReached", _g_get_GameOverWhenTargetTimeReached);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameWonWhenAllStarsGot", _g_get_GameWonWhenAllStarsGot);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameWonWhenTargetScoreReached", _g_get_GameWonWhenTargetScoreReached);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "GameWonWhenTargetCoinsReached", _g_get_GameWonWhenTargetCoinsReached);
			
			// Each setter receives the target in slot 1 and the new value in slot 2, and converts
			// that value with the same kind of call its getter uses to push it.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "StartTime", _s_set_StartTime);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "PlayedTime", _s_set_PlayedTime);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "PauseTime", _s_set_PauseTime);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "StartStarsWon", _s_set_StartStarsWon);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "SecondsRunning", _s_set_SecondsRunning);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "SecondsPlay", _s_set_SecondsPlay);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsPlaying", _s_set_IsPlaying);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "LostPoint", _s_set_LostPoint);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsLevelStarted", _s_set_IsLevelStarted);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsLevelFinished", _s_set_IsLevelFinished);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AutoStart", _s_set_AutoStart);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowGameOverDialogDelay", _s_set_ShowGameOverDialogDelay);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameOverWhenLivesIsZero", _s_set_GameOverWhenLivesIsZero);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameOverWhenHealthIsZero", _s_set_GameOverWhenHealthIsZero);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameOverWhenTargetTimeReached", _s_set_GameOverWhenTargetTimeReached);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameWonWhenAllStarsGot", _s_set_GameWonWhenAllStarsGot);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameWonWhenTargetScoreReached", _s_set_GameWonWhenTargetScoreReached);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "GameWonWhenTargetCoinsReached", _s_set_GameWonWhenTargetCoinsReached);
			
			// Closes the instance registration opened above; the method, getter and setter tables
			// are complete only after this call.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Registers __CreateInstance as the constructor for the class; no static methods or
		    // static properties are registered between this call and EndClassRegister.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            Utils.EndClassRegister(type, L, translator);
        }
        
		/// <summary>
		/// The attribute marks the method so native Lua code can call it on ahead-of-time
		/// platforms, which is also why every callback here is static.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
				// The single slot holds the value the call was made on, so a count of exactly 1
				// means the script passed no arguments of its own.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					GameFramework.GameStructure.Levels.LevelManager gen_ret = new GameFramework.GameStructure.Levels.LevelManager();
					// The new object goes to Lua through the translator, and returning 1 tells Lua
					// that one result was pushed.
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			} catch(System.Exception gen_e) {
				// The whole exception, stack trace included, is joined into the Lua error message,
				// so a script can catch it with pcall and read the text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached when the count is not 1; for example, a call with one argument leaves 2
            // slots and ends here with an error naming the constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.Levels.LevelManager constructor!");
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddWrongAnswer(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The cast throws if slot 1 holds some other C# type, and calling a member on a
                // null result throws too; both are caught below and become Lua errors.
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // The argument count and slot 2's type are not checked here, unlike GetWrong;
                    // whatever lua_tostring gives back is passed straight to the C# method.
                    string answer = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.AddWrongAnswer( answer );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results, which matches the void
                    // C# method.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                // Same conversion as every callback: a C# exception becomes a Lua error with the
                // exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 must hold the object the script called Reset on with colon syntax; a dot
                // call with no arguments leaves slot 1 empty.
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetWrong(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                // The count includes the target in slot 1, so 3 means two script arguments and 2
                // means one.
                int gen_param_count = LuaAPI.lua_gettop(L);
                
                // Checked first because it needs both slots to pass; a number in either slot
                // fails, because lua_type reports LUA_TNUMBER, not LUA_TSTRING, so
                // lm:GetWrong("cat", 5) matches neither form.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    string word = LuaAPI.lua_tostring(L, 2);
                    string answer = LuaAPI.lua_tostring(L, 3);
                    
                    // A nil in either slot reaches the C# method as whatever lua_tostring gives
                    // for nil.
                    gen_to_be_invoked.GetWrong( word, answer );
                    
                    
                    
                    return 0;
                }
                // The one-argument form; lm:GetWrong("cat") leaves 2 slots and lands here.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string word = LuaAPI.lua_tostring(L, 2);
                    
                    // The omitted answer is filled with string.Empty, so lm:GetWrong("cat") calls
                    // GetWrong("cat", "").
                    gen_to_be_invoked.GetWrong( word, string.Empty );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached only when no form matched, such as zero script arguments or a non-string
            // value.
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.Levels.LevelManager.GetWrong!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartLevel(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    // Any state change happens inside the C# method; this callback only forwards
                    // the call.
                    gen_to_be_invoked.StartLevel(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndLevel(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
                // Needs a real boolean: lm:EndLevel(1) or lm:EndLevel(nil) leaves 2 slots but the
                // type test fails, and since the count is not 1 either, the call ends in the error
                // below.
                if(gen_param_count == 2&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool force = LuaAPI.lua_toboolean(L, 2);
                    
                    // The boolean comes through as it is; lua_toboolean on a value already checked
                    // as boolean cannot coerce anything.
                    gen_to_be_invoked.EndLevel( force );
                    
                    
                    
                    return 0;
                }
                // With no script argument, the parameterless C# call uses the C# method's own
                // default for force.
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.EndLevel(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached for anything other than zero arguments or one boolean, for instance two
            // booleans.
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.Levels.LevelManager.EndLevel!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PauseLevel(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
                // The bare form is tested first; it is the only shape that does not look at slot
                // 2.
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.PauseLevel(  );
                    
                    
                    
                    return 0;
                }
                // Both types must match exactly; a number string such as "5" in slot 3 has type
                // LUA_TSTRING and is rejected, even though lua_tonumber could convert it.
                if(gen_param_count == 3&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    bool forced = LuaAPI.lua_toboolean(L, 2);
                    // The Lua number is a double narrowed to float, so a value such as 0.1 is
                    // stored in single precision.
                    float maxPauseTime = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.PauseLevel( forced, maxPauseTime );
                    
                    
                    
                    return 0;
                }
                // The boolean-only form; lm:PauseLevel(true) leaves 2 slots and lands here.
                if(gen_param_count == 2&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool forced = LuaAPI.lua_toboolean(L, 2);
                    
                    // The omitted maximum pause time is filled with 0.0F, so lm:PauseLevel(true)
                    // calls PauseLevel(true, 0).
                    gen_to_be_invoked.PauseLevel( forced, 0.0F );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when the shape fits none of the three forms, e.g. lm:PauseLevel(1) or
            // lm:PauseLevel(true, "x").
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.Levels.LevelManager.PauseLevel!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumeLevel(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.ResumeLevel(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GameOver(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
                
                // Boolean plus number: lm:GameOver(true, 2.5) passes force true and delay 2.5f.
                if(gen_param_count == 3&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    bool force = LuaAPI.lua_toboolean(L, 2);
                    float delay = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.GameOver( force, delay );
                    
                    
                    
                    return 0;
                }
                // The boolean-only form, chosen when no delay number is given.
                if(gen_param_count == 2&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool force = LuaAPI.lua_toboolean(L, 2);
                    
                    // The omitted delay is filled with 0.0F, so lm:GameOver(false) calls
                    // GameOver(false, 0).
                    gen_to_be_invoked.GameOver( force, 0.0F );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // lm:GameOver() with no argument leaves 1 slot, matches neither form and ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to GameFramework.GameStructure.Levels.LevelManager.GameOver!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StartTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // StartTime is a DateTime, so it goes to Lua through the translator as a C# value
                // rather than as a number.
                translator.Push(L, gen_to_be_invoked.StartTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PlayedTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Pushed through the translator for the same reason as StartTime: its setter reads
                // a DateTime back from slot 2.
                translator.Push(L, gen_to_be_invoked.PlayedTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PauseTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // PauseTime is a DateTime as well; its setter reads a DateTime back with
                // translator.Get.
                translator.Push(L, gen_to_be_invoked.PauseTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StartStarsWon(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Integer properties go through xlua_pushinteger, paired with xlua_tointeger in
                // the matching setter.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.StartStarsWon);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SecondsRunning(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // The float is widened to a Lua double, so a script reads the float's exact value,
                // which may carry extra digits such as 0.100000001 for 0.1f.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SecondsRunning);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SecondsPlay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same float-to-double path as SecondsRunning.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.SecondsPlay);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsPlaying(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Boolean properties arrive in Lua as true or false, never as 0 or 1.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsPlaying);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LostPoint(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // LostPoint uses the integer path like StartStarsWon.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.LostPoint);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsLevelStarted(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // This flag can also be set from Lua below, and that assignment goes straight to
                // the property.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLevelStarted);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsLevelFinished(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Also writable from Lua; the setter below assigns the flag directly.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLevelFinished);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsLevelPaused(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Read-only from this side: no setter is registered for IsLevelPaused.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLevelPaused);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IsLevelRunning(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Read-only as well; no setter is registered for IsLevelRunning.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLevelRunning);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Level(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // The Level object is pushed through the translator, and no setter is registered,
                // so scripts can only read it.
                translator.Push(L, gen_to_be_invoked.Level);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AutoStart(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua boolean; the setter below accepts any Lua value under truthiness
                // rules.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.AutoStart);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ShowGameOverDialogDelay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // A float delay, widened to double on the way out and narrowed back to float by
                // its setter.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.ShowGameOverDialogDelay);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameOverWhenLivesIsZero(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Each of the six game-over and game-won flags is a plain boolean read with no
                // conversion beyond true or false.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.GameOverWhenLivesIsZero);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameOverWhenHealthIsZero(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean push as GameOverWhenLivesIsZero.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.GameOverWhenHealthIsZero);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameOverWhenTargetTimeReached(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean push; what the flag controls happens in C# code not reached from
                // this wrapper.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.GameOverWhenTargetTimeReached);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameWonWhenAllStarsGot(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean push as the other game-won flags.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.GameWonWhenAllStarsGot);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameWonWhenTargetScoreReached(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean push as the other game-won flags.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.GameWonWhenTargetScoreReached);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GameWonWhenTargetCoinsReached(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // The last getter; like the others, it returns 1 only after the push succeeds.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.GameWonWhenTargetCoinsReached);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_StartTime(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // translator.Get converts the Lua value in slot 2 into a DateTime; the value is
                // then assigned in a separate step.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.StartTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PlayedTime(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same DateTime conversion as StartTime.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PlayedTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_PauseTime(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same DateTime conversion; any failure inside Get is caught below and becomes a
                // Lua error.
                System.DateTime gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.PauseTime = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_StartStarsWon(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Slot 2's type is not checked before the integer read.
                gen_to_be_invoked.StartStarsWon = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SecondsRunning(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields 0 for a value that is not a number or a numeric string, so
                // lm.SecondsRunning = "abc" stores 0 and "2.5" stores 2.5f.
                gen_to_be_invoked.SecondsRunning = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SecondsPlay(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same conversion as SecondsRunning: a double narrowed to float, with 0 for values
                // that cannot be converted.
                gen_to_be_invoked.SecondsPlay = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsPlaying(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: only nil and false give false, so
                // lm.IsPlaying = 0 stores true.
                gen_to_be_invoked.IsPlaying = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LostPoint(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same integer read as StartStarsWon.
                gen_to_be_invoked.LostPoint = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsLevelStarted(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same truthiness rule: any value other than nil or false sets the flag to true.
                gen_to_be_invoked.IsLevelStarted = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IsLevelFinished(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same truthiness rule as IsLevelStarted.
                gen_to_be_invoked.IsLevelFinished = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AutoStart(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Assigning nil from Lua clears the flag, since nil counts as false.
                gen_to_be_invoked.AutoStart = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ShowGameOverDialogDelay(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // A non-numeric value stores 0 here, just as it does for the other float setters.
                gen_to_be_invoked.ShowGameOverDialogDelay = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameOverWhenLivesIsZero(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // The six game-over and game-won flag setters share the truthiness rule: a string
                // such as "false" still counts as true.
                gen_to_be_invoked.GameOverWhenLivesIsZero = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameOverWhenHealthIsZero(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean conversion as GameOverWhenLivesIsZero.
                gen_to_be_invoked.GameOverWhenHealthIsZero = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameOverWhenTargetTimeReached(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean conversion as the other flags.
                gen_to_be_invoked.GameOverWhenTargetTimeReached = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameWonWhenAllStarsGot(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean conversion as the other flags.
                gen_to_be_invoked.GameWonWhenAllStarsGot = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameWonWhenTargetScoreReached(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // Same boolean conversion as the other flags.
                gen_to_be_invoked.GameWonWhenTargetScoreReached = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GameWonWhenTargetCoinsReached(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameFramework.GameStructure.Levels.LevelManager gen_to_be_invoked = (GameFramework.GameStructure.Levels.LevelManager)translator.FastGetCSObj(L, 1);
                // The last registered setter; like the rest, it reads the target from slot 1 and
                // the value from slot 2.
                gen_to_be_invoked.GameWonWhenTargetCoinsReached = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        

		
		
		
		
    }
}
