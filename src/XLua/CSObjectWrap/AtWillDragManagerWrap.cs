/*
 * Exposes AtWillDragManager to Lua through xLua. __Register attaches six method thunks, 24
 * property getters and 21 setters to the type, then registers a constructor on the class table.
 * Each thunk is a static callback that receives only the Lua state pointer. It looks up the
 * ObjectTranslator for that state, takes the manager from stack slot 1 and reads any further
 * arguments from slot 2 onward. Results go back by pushing values and returning how many were
 * pushed, and a C# exception becomes a Lua error. Methods with ref parameters hand their updated
 * ref values back as extra Lua results after the normal return value.
 */
namespace XLua.CSObjectWrap
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using LuaAPI = XLua.LuaDLL.Lua;


    /// <summary>
    /// Holds only static callbacks and no fields, so every thunk works purely from the Lua stack
    /// and the translator; all data lives on the wrapped AtWillDragManager instance.
    /// </summary>
    public class AtWillDragManagerWrap 
    {
        /// <summary>
        /// The empty constructor carries no state. The thunks below are all static and never need
        /// an instance of this wrapper.
        /// </summary>
        public AtWillDragManagerWrap()
        {
        }
        
        /// <summary>
        /// Must run for a Lua state before Lua touches AtWillDragManager members, since the names
        /// registered here are the keys Lua indexes to reach each thunk. Instance registration
        /// opens with BeginObjectRegister and is closed by EndObjectRegister before class
        /// registration starts.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator found for L is the one that later converts every object these thunks
            // push and read for that same state.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(AtWillDragManager);
            // The counts 6, 24 and 21 equal the method, getter and setter registrations that
            // follow. When a registration is added or removed, the matching count has to change
            // with it.
            Utils.BeginObjectRegister(type, L, translator, 0, 6, 24, 21, -1);

            // METHOD_IDX entries are reached from Lua with colon syntax, as
            // obj:CheckCompleteState(...), which puts the object in stack slot 1 where each thunk
            // reads it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckCompleteState", _m_CheckCompleteState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDragComplete", _m_OnDragComplete);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetListValue", _m_GetListValue);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBalanceLeftOrRight", _m_GetBalanceLeftOrRight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckBalance", _m_CheckBalance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "NoBalanceRestPos", _m_NoBalanceRestPos);
            // GETTER_IDX entries serve plain field reads such as obj.CompleteNumNow. The name
            // string is the Lua key and must match exactly, including case.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CompleteNumNow", _g_get_CompleteNumNow);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsCompleteAll", _g_get_IsCompleteAll);
            // TransPrefabGroup, TransDragTargetGroup and NowCompleteIndex get no setter below,
            // which accounts for the three extra getters. No Lua assignment path is registered for
            // them.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TransPrefabGroup", _g_get_TransPrefabGroup);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TransDragTargetGroup", _g_get_TransDragTargetGroup);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "NowCompleteIndex", _g_get_NowCompleteIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RightBalanceValue", _g_get_RightBalanceValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ListListOfPrefab", _g_get_ListListOfPrefab);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "List_atWillDragPrefab", _g_get_List_atWillDragPrefab);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "canvasCamera", _g_get_canvasCamera);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "canvasTrans", _g_get_canvasTrans);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isSequeue", _g_get_isSequeue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isBalance", _g_get_isBalance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isWithRotate", _g_get_isWithRotate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isToolKitBalance", _g_get_isToolKitBalance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isMMHomeBalance", _g_get_isMMHomeBalance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isNoBalanceRestPos", _g_get_isNoBalanceRestPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isSpineAnim", _g_get_isSpineAnim);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isAllInGride", _g_get_isAllInGride);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "listDragStyleInfo", _g_get_listDragStyleInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "completeStyle", _g_get_completeStyle);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "completeNumTarget", _g_get_completeNumTarget);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_CompleteDrag", _g_get_CallBack_CompleteDrag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_WrongDrag", _g_get_CallBack_WrongDrag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_ChangeDrag", _g_get_CallBack_ChangeDrag);
            // SETTER_IDX entries serve assignments such as obj.isBalance = true. Each one writes
            // the value from stack slot 2 onto the instance.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CompleteNumNow", _s_set_CompleteNumNow);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsCompleteAll", _s_set_IsCompleteAll);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RightBalanceValue", _s_set_RightBalanceValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ListListOfPrefab", _s_set_ListListOfPrefab);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "List_atWillDragPrefab", _s_set_List_atWillDragPrefab);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "canvasCamera", _s_set_canvasCamera);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "canvasTrans", _s_set_canvasTrans);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isSequeue", _s_set_isSequeue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isBalance", _s_set_isBalance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isWithRotate", _s_set_isWithRotate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isToolKitBalance", _s_set_isToolKitBalance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isMMHomeBalance", _s_set_isMMHomeBalance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isNoBalanceRestPos", _s_set_isNoBalanceRestPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isSpineAnim", _s_set_isSpineAnim);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isAllInGride", _s_set_isAllInGride);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "listDragStyleInfo", _s_set_listDragStyleInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "completeStyle", _s_set_completeStyle);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "completeNumTarget", _s_set_completeNumTarget);
            // The three callback setters let Lua hand functions to the manager, and the translator
            // converts each function into a typed delegate.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_CompleteDrag", _s_set_CallBack_CompleteDrag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_WrongDrag", _s_set_CallBack_WrongDrag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_ChangeDrag", _s_set_CallBack_ChangeDrag);
            
			// Closes the instance registration opened above. The five nulls supply no extra
			// handlers for this type.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

            // __CreateInstance becomes the constructor Lua reaches by calling the class, for
            // example CS.AtWillDragManager(). Nothing is registered between this call and
            // EndClassRegister, so no static members are exposed.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// MonoPInvokeCallback marks the function for reverse P/Invoke as a lua_CSFunction.
        /// Ahead-of-time builds such as IL2CPP need this before native Lua code can call the
        /// function.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
            // The whole body is guarded so a C# exception does not unwind through native Lua
            // frames; it is reported as a Lua error instead.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // Exactly one stack value means Lua passed no constructor arguments besides the
                // class itself. Any other count skips this block and reaches the invalid-arguments
                // error; for example, CS.AtWillDragManager(5) leaves two values on the stack and
                // fails.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    AtWillDragManager gen_ret = new AtWillDragManager();
                    // Pushing the new object gives Lua a reference it can index with the members
                    // registered above. The 1 returned is the result count.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Concatenating the exception puts its ToString text, including message and stack
                // trace, into the Lua error.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count check fails without throwing.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to AtWillDragManager constructor!");
            
        }
        
        /// <summary>
        /// Picks one of four call shapes by stack size, trying the longest first. Omitted trailing
        /// arguments are filled with null for the target and prefab, and with false for the final
        /// flag.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckCompleteState(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the manager because Lua calls this with colon syntax. A dot call
                // without the object shifts every argument by one slot, so the type checks below
                // compare the wrong values.
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                // The count includes the manager in slot 1, so it is one more than the number of
                // arguments Lua wrote: 6, 5, 4 and 3 mean five, four, three and two real
                // arguments.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Booleans are checked strictly as LUA_TBOOLEAN. For example,
                // obj:CheckCompleteState(2, true, t, p, nil) leaves six values but slot 6 is nil,
                // so this check fails. No shorter shape matches a count of six, and the call ends
                // in the invalid-arguments error.
                if(gen_param_count == 6 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN && translator.Assignable<AtWillDragTarget>(L, 4) && translator.Assignable<AtWillDragPrefab>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    // The id is read from a Lua number as an integer; slot 2 was already checked
                    // to be a number.
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    bool _isCorrect = LuaAPI.lua_toboolean(L, 3);
                    // Slots 4 and 5 were checked with Assignable above, so GetObject here converts
                    // values already known to fit these types.
                    AtWillDragTarget _needDragTarget = (AtWillDragTarget)translator.GetObject(L, 4, typeof(AtWillDragTarget));
                    AtWillDragPrefab _onDragPrefab = (AtWillDragPrefab)translator.GetObject(L, 5, typeof(AtWillDragPrefab));
                    bool _turnRed = LuaAPI.lua_toboolean(L, 6);
                    
                    // Nothing is pushed afterwards, so none of the four shapes gives Lua a result.
                    gen_to_be_invoked.CheckCompleteState( _id, _isCorrect, _needDragTarget, _onDragPrefab, _turnRed );
                    
                    
                    
                    return 0;
                }
                // Five values means the final flag was left out, and it is passed as false.
                if(gen_param_count == 5 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN && translator.Assignable<AtWillDragTarget>(L, 4) && translator.Assignable<AtWillDragPrefab>(L, 5))
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    bool _isCorrect = LuaAPI.lua_toboolean(L, 3);
                    AtWillDragTarget _needDragTarget = (AtWillDragTarget)translator.GetObject(L, 4, typeof(AtWillDragTarget));
                    AtWillDragPrefab _onDragPrefab = (AtWillDragPrefab)translator.GetObject(L, 5, typeof(AtWillDragPrefab));
                    
                    gen_to_be_invoked.CheckCompleteState( _id, _isCorrect, _needDragTarget, _onDragPrefab, false );
                    
                    
                    
                    return 0;
                }
                // Four values means only the target was given. The prefab becomes null and the
                // flag false.
                if(gen_param_count == 4 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN && translator.Assignable<AtWillDragTarget>(L, 4))
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    bool _isCorrect = LuaAPI.lua_toboolean(L, 3);
                    AtWillDragTarget _needDragTarget = (AtWillDragTarget)translator.GetObject(L, 4, typeof(AtWillDragTarget));
                    
                    gen_to_be_invoked.CheckCompleteState( _id, _isCorrect, _needDragTarget, null, false );
                    
                    
                    
                    return 0;
                }
                // Three values, for example obj:CheckCompleteState(3, true), make the call
                // CheckCompleteState(3, true, null, null, false).
                if(gen_param_count == 3 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    bool _isCorrect = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.CheckCompleteState( _id, _isCorrect, null, null, false );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no shape matched, such as a string in slot 2, a non-boolean in slot 3,
            // or seven values on the stack.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to AtWillDragManager.CheckCompleteState!");
            
        }
        
        /// <summary>
        /// Unlike CheckCompleteState, there is no count or type check here. Slot 2 is read as an
        /// integer whatever it holds, and nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDragComplete(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the manager and slot 2 holds the single argument.
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                int _nowCompleteNum = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.OnDragComplete( _nowCompleteNum );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Both lists go in by reference. Lua receives two results in left, right order, taken from
        /// the ref variables after the call, so any list the method assigned to those parameters is
        /// what comes back. Example: local l, r = mgr:GetListValue(a, b).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetListValue(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                // The translator takes the lists from slots 2 and 3. What they hold on entry is
                // what the method sees through its ref parameters.
                List<int> _listLeft = (List<int>)translator.GetObject(L, 2, typeof(List<int>));
                List<int> _listRight = (List<int>)translator.GetObject(L, 3, typeof(List<int>));
                
                // ref lets the method replace either list. Pushing after the call is what carries
                // a replacement back, since Lua has no by-reference arguments.
                gen_to_be_invoked.GetListValue( ref _listLeft, ref _listRight );
                    
                // Left is pushed first, so it becomes the first Lua result.
                translator.Push(L, _listLeft);
                    
                translator.Push(L, _listRight);
                
                
                
                
                // Two results, one per ref list, in the order they were pushed.
                return 2;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments besides the manager and returns its int result as one Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetBalanceLeftOrRight(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                
                    int gen_ret = gen_to_be_invoked.GetBalanceLeftOrRight(  );
                    // The integer is pushed as a Lua integer, so the caller receives a whole
                    // number rather than a float.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua gets four results: the boolean return value first, then leftOrRight, etraRightPlus
        /// and etraLeftReduce in parameter order, each as it stands after the call. Example: local
        /// ok, side, plus, reduce = mgr:CheckBalance(side, plus, reduce).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                // The incoming side value comes from slot 2. Only its updated value is returned,
                // so Lua must read the second result to see any change the method made.
                int _leftOrRight = LuaAPI.xlua_tointeger(L, 2);
                List<int> _etraRightPlus = (List<int>)translator.GetObject(L, 3, typeof(List<int>));
                List<int> _etraLeftReduce = (List<int>)translator.GetObject(L, 4, typeof(List<int>));
                
                
                    bool gen_ret = gen_to_be_invoked.CheckBalance( ref _leftOrRight, ref _etraRightPlus, ref _etraLeftReduce );
                    // The return value is pushed before the ref values. Changing this order
                    // changes which Lua variable receives which value.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    // leftOrRight goes back as a Lua integer, the same form in which it was read.
                    LuaAPI.xlua_pushinteger(L, _leftOrRight);
                    
                    translator.Push(L, _etraRightPlus);
                    
                    translator.Push(L, _etraLeftReduce);
                    
                
                
                
                // Four pushed values: one return value plus three ref parameters.
                return 4;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// No arguments besides the manager and no results; returning 0 leaves nothing for Lua to
        /// receive.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_NoBalanceRestPos(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                
                gen_to_be_invoked.NoBalanceRestPos(  );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Each getter pushes one value and returns 1 after the try. On failure, the catch returns
        /// the Lua error instead. Integer fields go through xlua_pushinteger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CompleteNumNow(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.CompleteNumNow);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 1 after the try means a successful read always yields exactly one Lua
            // value.
            return 1;
        }
        
        /// <summary>
        /// Booleans are pushed with lua_pushboolean, so Lua sees true or false rather than a
        /// number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsCompleteAll(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsCompleteAll);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Reference values go through translator.Push, which hands Lua an object it can index.
        /// This field has no registered setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TransPrefabGroup(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TransPrefabGroup);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Like TransPrefabGroup, this field is read-only from Lua because only a getter is
        /// registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TransDragTargetGroup(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.TransDragTargetGroup);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua and pushed as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_NowCompleteIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.NowCompleteIndex);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as an integer. The matching setter reads it back from slot 2 as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_RightBalanceValue(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.RightBalanceValue);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the nested list of prefab lists as one translated object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ListListOfPrefab(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.ListListOfPrefab);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the prefab list object. Its setter expects a List&lt;AtWillDragPrefab&gt; in
        /// return.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_List_atWillDragPrefab(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.List_atWillDragPrefab);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the Camera reference through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_canvasCamera(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.canvasCamera);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the Transform reference through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_canvasTrans(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.canvasTrans);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same boolean pattern as IsCompleteAll. Lua must use the key isSequeue exactly as
        /// registered.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isSequeue(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isSequeue);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Boolean read. Each flag getter from here down to isAllInGride follows this form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isBalance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isWithRotate(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isWithRotate);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isToolKitBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isToolKitBalance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isMMHomeBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isMMHomeBalance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isNoBalanceRestPos(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isNoBalanceRestPos);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isSpineAnim(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isSpineAnim);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isAllInGride(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isAllInGride);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the List&lt;AtWillDragManager.DragStyleInfo&gt; as one translated object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_listDragStyleInfo(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.listDragStyleInfo);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// completeStyle has the nested enum type AtWillDragManager.CompleteStyle. It is pushed
        /// through the general translator path, and its setter reads it back with translator.Get.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_completeStyle(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.completeStyle);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Integer read of completeNumTarget.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_completeNumTarget(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.completeNumTarget);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the stored delegate. For this field, the setter stores an Action&lt;int&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CallBack_CompleteDrag(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CallBack_CompleteDrag);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the stored Action&lt;int, int&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CallBack_WrongDrag(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CallBack_WrongDrag);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the stored four-argument delegate.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CallBack_ChangeDrag(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CallBack_ChangeDrag);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Each setter reads the new value from slot 2, assigns it, and returns 0 because an
        /// assignment yields no Lua results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CompleteNumNow(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CompleteNumNow = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// lua_toboolean treats only nil and false as false, so any other Lua value, including 0,
        /// sets the flag to true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsCompleteAll(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.IsCompleteAll = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Integer write that mirrors the getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_RightBalanceValue(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.RightBalanceValue = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The object in slot 2 is fetched as List&lt;List&lt;AtWillDragPrefab&gt;&gt; and cast to
        /// that type before assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ListListOfPrefab(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.ListListOfPrefab = (List<List<AtWillDragPrefab>>)translator.GetObject(L, 2, typeof(List<List<AtWillDragPrefab>>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Replaces the stored prefab list with the object from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_List_atWillDragPrefab(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.List_atWillDragPrefab = (List<AtWillDragPrefab>)translator.GetObject(L, 2, typeof(List<AtWillDragPrefab>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns the Camera taken from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_canvasCamera(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.canvasCamera = (UnityEngine.Camera)translator.GetObject(L, 2, typeof(UnityEngine.Camera));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns the Transform taken from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_canvasTrans(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.canvasTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same truthiness rule as IsCompleteAll: any value other than nil or false turns the flag
        /// on.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isSequeue(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isSequeue = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Boolean write. Each flag setter from here down to isAllInGride follows this form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isBalance = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isWithRotate(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isWithRotate = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isToolKitBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isToolKitBalance = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isMMHomeBalance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isMMHomeBalance = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isNoBalanceRestPos(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isNoBalanceRestPos = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isSpineAnim(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isSpineAnim = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_isAllInGride(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isAllInGride = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns the DragStyleInfo list from slot 2, cast to
        /// List&lt;AtWillDragManager.DragStyleInfo&gt;.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_listDragStyleInfo(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.listDragStyleInfo = (List<AtWillDragManager.DragStyleInfo>)translator.GetObject(L, 2, typeof(List<AtWillDragManager.DragStyleInfo>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Unlike the list fields, which use a GetObject cast, the enum goes through translator.Get
        /// into a local and is then assigned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_completeStyle(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                AtWillDragManager.CompleteStyle gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.completeStyle = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Integer write of completeNumTarget.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_completeNumTarget(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.completeNumTarget = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The Lua function in slot 2 becomes an Action&lt;int&gt;. Plain assignment replaces any
        /// delegate set earlier rather than adding to it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CallBack_CompleteDrag(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CallBack_CompleteDrag = translator.GetDelegate<System.Action<System.Int32>>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converted to Action&lt;int, int&gt;. As with the other callback setters, assigning again
        /// overwrites the earlier delegate.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CallBack_WrongDrag(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CallBack_WrongDrag = translator.GetDelegate<System.Action<System.Int32, System.Int32>>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Converted to Action&lt;bool, AtWillDragTarget, AtWillDragPrefab, bool&gt;, the same
        /// types as the last four parameters of CheckCompleteState.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CallBack_ChangeDrag(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AtWillDragManager gen_to_be_invoked = (AtWillDragManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CallBack_ChangeDrag = translator.GetDelegate<System.Action<System.Boolean, AtWillDragTarget, AtWillDragPrefab, System.Boolean>>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
    }
}
