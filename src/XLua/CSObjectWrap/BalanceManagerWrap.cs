/*
 * Exposes BalanceManager objects to Lua through xLua. __Register installs static C# callbacks in
 * the type's metatables, and each callback runs when a Lua script calls a method, reads or writes
 * a field, subscribes to the CallBack_AfterWrong event, or constructs the type. Every callback
 * takes the same path: find the ObjectTranslator for the Lua state, take the BalanceManager from
 * stack slot 1, read any further arguments from later slots, call into the object, then push
 * results back. Each callback catches C# exceptions and raises them as Lua errors, so exceptions
 * do not unwind through native Lua frames.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;

    /// <summary>
    /// Holds no state of its own; all data lives on the BalanceManager instances that Lua passes
    /// in.
    /// </summary>
    public class BalanceManagerWrap
    {

        public BalanceManagerWrap()
        {
        }

        /// <summary>
        /// Must run for a Lua state before any script there uses BalanceManager, because the
        /// metatables it fills are the only route from Lua to the callbacks below.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // The translator maps Lua userdata to C# objects for this particular Lua state, so it
            // is looked up per state rather than cached.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(BalanceManager);
            // The 6, 8 and 8 passed here are the method, getter and setter counts for the tables
            // being built, and must stay equal to the number of METHOD_IDX, GETTER_IDX and
            // SETTER_IDX registrations that follow; adding or removing a registration without
            // updating them mis-sizes the tables.
            Utils.BeginObjectRegister(type, L, translator, 0, 6, 8, 8, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SubmitBtnFun", (XLua.LuaDLL.lua_CSFunction)_m_SubmitBtnFun);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetListValue", (XLua.LuaDLL.lua_CSFunction)_m_GetListValue);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckComplete", (XLua.LuaDLL.lua_CSFunction)_m_CheckComplete);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RestBalanceImage", (XLua.LuaDLL.lua_CSFunction)_m_RestBalanceImage);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "BalanceMove", (XLua.LuaDLL.lua_CSFunction)_m_BalanceMove);
            // The event is registered under METHOD_IDX, so Lua reaches it with a method call such
            // as obj:CallBack_AfterWrong("+", fn) rather than by field access.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallBack_AfterWrong", (XLua.LuaDLL.lua_CSFunction)_e_CallBack_AfterWrong);
            // Each field is registered twice, once as a getter and once as a setter under the same
            // name, so Lua can both read and assign it as if it were a plain table field.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isNeedSubmit", (XLua.LuaDLL.lua_CSFunction)_g_get_isNeedSubmit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isMMHomeBalance", (XLua.LuaDLL.lua_CSFunction)_g_get_isMMHomeBalance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isPlayWrongAudio", (XLua.LuaDLL.lua_CSFunction)_g_get_isPlayWrongAudio);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "atWillDragManager", (XLua.LuaDLL.lua_CSFunction)_g_get_atWillDragManager);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "imageBalance", (XLua.LuaDLL.lua_CSFunction)_g_get_imageBalance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_Complete", (XLua.LuaDLL.lua_CSFunction)_g_get_CallBack_Complete);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_Wrong", (XLua.LuaDLL.lua_CSFunction)_g_get_CallBack_Wrong);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CallBack_ChangeValue", (XLua.LuaDLL.lua_CSFunction)_g_get_CallBack_ChangeValue);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isNeedSubmit", (XLua.LuaDLL.lua_CSFunction)_s_set_isNeedSubmit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isMMHomeBalance", (XLua.LuaDLL.lua_CSFunction)_s_set_isMMHomeBalance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isPlayWrongAudio", (XLua.LuaDLL.lua_CSFunction)_s_set_isPlayWrongAudio);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "atWillDragManager", (XLua.LuaDLL.lua_CSFunction)_s_set_atWillDragManager);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "imageBalance", (XLua.LuaDLL.lua_CSFunction)_s_set_imageBalance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_Complete", (XLua.LuaDLL.lua_CSFunction)_s_set_CallBack_Complete);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_Wrong", (XLua.LuaDLL.lua_CSFunction)_s_set_CallBack_Wrong);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CallBack_ChangeValue", (XLua.LuaDLL.lua_CSFunction)_s_set_CallBack_ChangeValue);
            // No operator metamethods, custom index or newindex handlers are supplied, so lookups
            // go only through the method, getter and setter tables filled above.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // Hooks __CreateInstance as the constructor for calls on the class table; no static
            // getters or setters are registered.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Handles BalanceManager() from Lua. The value at stack slot 1 is the class table the call
        /// was made on, so a stack height of exactly one means no user arguments; any other count
        /// skips construction and falls through to the invalid-arguments error. Returning 1 tells
        /// Lua that one value, the new object, was pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {

                    BalanceManager gen_ret = new BalanceManager();
                    translator.Push(L, gen_ret);

                    return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                // The exception's text, including its stack trace, is appended so the Lua side
                // sees where the C# failure happened.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to BalanceManager constructor!");
        }

        /// <summary>
        /// Lua calls this as obj:SubmitBtnFun(flag), so slot 1 is the object and slot 2 the flag.
        /// Returning 0 means no values are pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SubmitBtnFun(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);

                {
                    // lua_toboolean follows Lua truthiness: nil and false give false, every other
                    // value, including 0, gives true, so a missing argument reads as false.
                    bool _isPlayWrongAudio = LuaAPI.lua_toboolean(L, 2);

                    gen_to_be_invoked.SubmitBtnFun(_isPlayWrongAudio);



                    return 0;
                }

            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Forwards obj:GetListValue(sender), fetching slot 2 as an AtWillDragPrefab through the
        /// translator before calling. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetListValue(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);

                {
                    AtWillDragPrefab _sender = (AtWillDragPrefab)translator.GetObject(L, 2, typeof(AtWillDragPrefab));

                    gen_to_be_invoked.GetListValue(_sender);



                    return 0;
                }

            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Takes no arguments beyond the object in slot 1 and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CheckComplete(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);

                {

                    gen_to_be_invoked.CheckComplete();



                    return 0;
                }

            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// The only wrapped method with a result: the int from RestBalanceImage is pushed and the
        /// return of 1 tells Lua one value is on the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RestBalanceImage(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);

                {

                    int gen_ret = gen_to_be_invoked.RestBalanceImage();
                    LuaAPI.xlua_pushinteger(L, gen_ret);

                    return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Forwards obj:BalanceMove(n), reading the integer argument from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_BalanceMove(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);

                {
                    int _wrongCount = LuaAPI.xlua_tointeger(L, 2);

                    gen_to_be_invoked.BalanceMove(_wrongCount);



                    return 0;
                }

            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Field getters read the field from the object in slot 1, push it, and report one result.
        /// Lua reaches this by reading obj.isNeedSubmit.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_isNeedSubmit(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isNeedSubmit);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            // Reached only when the push above succeeded; a thrown exception returns from the
            // catch instead.
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_isMMHomeBalance(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isMMHomeBalance);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_isPlayWrongAudio(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isPlayWrongAudio);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// Object-typed fields are pushed through the translator, which wraps the C# reference as
        /// userdata on the Lua stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_atWillDragManager(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.atWillDragManager);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_imageBalance(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.imageBalance);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// Delegate fields are pushed through the translator the same way as object fields, so Lua
        /// receives the stored C# delegate value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_CallBack_Complete(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CallBack_Complete);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_CallBack_Wrong(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CallBack_Wrong);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_CallBack_ChangeValue(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.CallBack_ChangeValue);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }



        /// <summary>
        /// Field setters receive the object in slot 1 and the assigned value in slot 2, as in
        /// obj.isNeedSubmit = v, and push nothing, hence the return of 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_isNeedSubmit(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                // The same truthiness rule as in SubmitBtnFun applies, so assigning any non-nil,
                // non-false value stores true.
                gen_to_be_invoked.isNeedSubmit = LuaAPI.lua_toboolean(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_isMMHomeBalance(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isMMHomeBalance = LuaAPI.lua_toboolean(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_isPlayWrongAudio(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isPlayWrongAudio = LuaAPI.lua_toboolean(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// Object-typed setters ask the translator for a value of the declared type from slot 2 and
        /// cast it before storing it in the field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_atWillDragManager(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.atWillDragManager = (AtWillDragManager)translator.GetObject(L, 2, typeof(AtWillDragManager));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_imageBalance(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.imageBalance = (UnityEngine.UI.Image)translator.GetObject(L, 2, typeof(UnityEngine.UI.Image));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// Delegate setters turn the value in slot 2, usually a Lua function, into a C# delegate of
        /// the field's exact signature, here two List&lt;int&gt; parameters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CallBack_Complete(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                // Assigning a new delegate replaces whatever was stored before; unlike the event
                // wrapper below, there is no adding to or removing from a chain.
                gen_to_be_invoked.CallBack_Complete = translator.GetDelegate<System.Action<System.Collections.Generic.List<int>, System.Collections.Generic.List<int>>>(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CallBack_Wrong(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.CallBack_Wrong = translator.GetDelegate<System.Action<System.Collections.Generic.List<int>, System.Collections.Generic.List<int>>>(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_CallBack_ChangeValue(System.IntPtr L)
        {
            try
            {

                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                // This callback's signature takes an AtWillDragPrefab after the two lists, so Lua
                // functions assigned here receive three arguments.
                gen_to_be_invoked.CallBack_ChangeValue = translator.GetDelegate<System.Action<System.Collections.Generic.List<int>, System.Collections.Generic.List<int>, AtWillDragPrefab>>(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }


        /// <summary>
        /// Adds or removes a handler on the CallBack_AfterWrong event. Lua writes
        /// obj:CallBack_AfterWrong("+", fn) to subscribe or "-" to unsubscribe: slot 1 is the
        /// object, slot 2 the operator string, slot 3 the handler.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_CallBack_AfterWrong(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The argument count is read first, but the delegate is converted before it is
                // checked, so a bad handler is reported even when the count is also wrong.
                int gen_param_count = LuaAPI.lua_gettop(L);

                BalanceManager gen_to_be_invoked = (BalanceManager)translator.FastGetCSObj(L, 1);
                // Slot 3 is converted to System.Action, so Lua handlers are called with no
                // arguments.
                System.Action gen_delegate = translator.GetDelegate<System.Action>(L, 3);
                if (gen_delegate == null)
                {
                    return LuaAPI.luaL_error(L, "#3 need System.Action!");
                }

                // Only exactly three stack values are accepted; extra or missing arguments fall
                // through to the invalid-arguments error.
                if (gen_param_count == 3)
                {
                    // The operator must match "+" exactly; strings such as "add" match neither
                    // branch and reach the error below.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.CallBack_AfterWrong += gen_delegate;

                        return 0;
                    }
                    // Removing uses -=, so only a handler equal to one previously added is taken
                    // off the event.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.CallBack_AfterWrong -= gen_delegate;

                        return 0;
                    }
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            // Reached when the argument count is not three or slot 2 is neither "+" nor "-".
            LuaAPI.luaL_error(L, "invalid arguments to BalanceManager.CallBack_AfterWrong!");
            return 0;
        }
    }
}
