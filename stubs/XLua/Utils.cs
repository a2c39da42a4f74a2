// Stand-in for the xLua runtime (Tencent): Utils, the registration calls of the generated wrappers, and TypeExtensions.
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public static class Utils
    {
        // Stack slots of the tables that BeginObjectRegister / BeginClassRegister push: the
        // metatable or class table (-4), methods or class metatable (-3), getters (-2), setters (-1).
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;

        /// <summary>Sets name = func in the table at idx (one of the registration tables).</summary>
        public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushRawFunction(L, func);
            LuaAPI.lua_rawset(L, idx);
        }

        /// <summary>Pushes field name of the table at idx (nil when absent); true when not nil.</summary>
        public static bool LoadField(IntPtr L, int idx, string field_name)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            if (LuaAPI.lua_type(L, idx) != LuaTypes.LUA_TTABLE)
            {
                LuaAPI.lua_pushnil(L);
                return false;
            }
            LuaAPI.lua_pushstring(L, field_name);
            return LuaAPI.lua_rawget(L, idx) != (int)LuaTypes.LUA_TNIL;
        }

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count,
            int setter_count, int type_id = -1)
        {
            LuaAPI.lua_checkstack(L, 20);
            LuaAPI.lua_createtable(L, 0, meta_count + 16);
            LuaAPI.lua_createtable(L, 0, method_count);
            LuaAPI.lua_createtable(L, 0, getter_count);
            LuaAPI.lua_createtable(L, 0, setter_count);
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer,
            LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
            translator.FinishObjectMeta(L, type);
        }

        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count, int static_getter_count,
            int static_setter_count)
        {
            LuaAPI.lua_checkstack(L, 20);
            LuaAPI.lua_createtable(L, 0, class_field_count);
            LuaAPI.lua_createtable(L, 0, 4);
            if (creator != null)
            {
                LuaAPI.lua_pushstring(L, "__call");
                ObjectTranslatorPool.Instance.Find(L).PushRawFunction(L, creator);
                LuaAPI.lua_rawset(L, -3);
            }
            LuaAPI.lua_createtable(L, 0, static_getter_count);
            LuaAPI.lua_createtable(L, 0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.FinishClass(L, type);
        }
    }

    // Type's flags as methods, as the generated code calls them.
    public static class TypeExtensions
    {
        public static bool IsValueType(this Type type)
        {
            return type.IsValueType;
        }

        public static bool IsEnum(this Type type)
        {
            return type.IsEnum;
        }

        public static bool IsPrimitive(this Type type)
        {
            return type.IsPrimitive;
        }
    }
}
