// Stand-in for the xLua runtime (Tencent): LuaDLL.Lua, the Lua C API and xLua's C helpers (written in C#), on KeraLua's native Lua 5.4.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    /// <summary>
    /// The Lua API as the generated code calls it. The lua_* functions are Lua 5.4's own (the
    /// native library "lua54" that the KeraLua package ships); the xlua_* ones and pcall_prepare
    /// are xLua's C helpers, done here in C#.
    /// </summary>
    public static class Lua
    {
        const string LIB = "lua54";

        public const int LUA_REGISTRYINDEX = -1001000;
        public const int LUA_MULTRET = -1;
        internal const int LUA_RIDX_MAINTHREAD = 1;
        internal const int LUA_RIDX_GLOBALS = 2;
        internal const int LUA_GCCOLLECT = 2;
        internal const int LUA_GCSTEP = 5;

        // Set by luaL_error, turned into a Lua error by the trampoline around every C# function
        // (ObjectTranslator.MakeFunction) once that function has returned: raising it here with
        // lua_error would longjmp across managed frames.
        [ThreadStatic] internal static string pendingError;

        // ---- the native Lua 5.4 API ----

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gettop(IntPtr L);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_settop(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_absindex(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rotate(IntPtr L, int idx, int n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_checkstack(IntPtr L, int n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushvalue(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_type")]
        static extern int lua_type_native(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_isinteger(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")]
        static extern int lua_toboolean_native(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double lua_tonumberx(IntPtr L, int idx, IntPtr isnum);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long lua_tointegerx(IntPtr L, int idx, IntPtr isnum);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_touserdata(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_tothread(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_topointer(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong lua_rawlen(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushnil(IntPtr L);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushnumber(IntPtr L, double n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushinteger(IntPtr L, long n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe IntPtr lua_pushlstring(IntPtr L, byte* s, UIntPtr len);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushboolean")]
        static extern void lua_pushboolean_native(IntPtr L, int b);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_rawget(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_rawgeti(IntPtr L, int idx, long n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rawset(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_rawseti(IntPtr L, int idx, long n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_createtable(IntPtr L, int narr, int nrec);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_setmetatable(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_next(IntPtr L, int idx);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr lua_setupvalue(IntPtr L, int funcindex, int n);

        // lua_gc is variadic in C; with integer arguments only the call is the same as a plain one
        // on linux-x64 and linux-arm64.
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gc(IntPtr L, int what, int data);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe int luaL_loadbufferx(IntPtr L, byte* buff, UIntPtr sz, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, IntPtr mode);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaL_ref(IntPtr L, int t);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_unref(IntPtr L, int t, int reference);

        // ---- the C macros of lua.h, and typed versions ----

        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            return (LuaTypes)lua_type_native(L, idx);
        }

        public static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        public static bool lua_isnil(IntPtr L, int idx)
        {
            return lua_type_native(L, idx) == (int)LuaTypes.LUA_TNIL;
        }

        public static void lua_remove(IntPtr L, int idx)
        {
            lua_rotate(L, idx, -1);
            lua_settop(L, -2);
        }

        public static void lua_newtable(IntPtr L)
        {
            lua_createtable(L, 0, 0);
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return lua_toboolean_native(L, idx) != 0;
        }

        public static void lua_pushboolean(IntPtr L, bool b)
        {
            lua_pushboolean_native(L, b ? 1 : 0);
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return lua_tonumberx(L, idx, IntPtr.Zero);
        }

        public static unsafe void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
            {
                lua_pushnil(L);
                return;
            }
            int n = Encoding.UTF8.GetByteCount(s);
            if (n <= 1024)
            {
                byte* buf = stackalloc byte[n + 1];
                fixed (char* c = s)
                {
                    Encoding.UTF8.GetBytes(c, s.Length, buf, n);
                }
                lua_pushlstring(L, buf, (UIntPtr)n);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            fixed (byte* p = bytes)
            {
                lua_pushlstring(L, p, (UIntPtr)n);
            }
        }

        public static unsafe void lua_pushbytes(IntPtr L, byte[] bytes)
        {
            fixed (byte* p = bytes)
            {
                lua_pushlstring(L, p, (UIntPtr)bytes.Length);
            }
        }

        /// <summary>The string (or number, converted in place as Lua does) at idx; null otherwise.</summary>
        public static unsafe string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero)
            {
                return null;
            }
            return Encoding.UTF8.GetString((byte*)p, (int)len);
        }

        public static unsafe byte[] lua_tobytes(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero)
            {
                return null;
            }
            byte[] bytes = new byte[(int)len];
            Marshal.Copy(p, bytes, 0, bytes.Length);
            return bytes;
        }

        internal static unsafe int luaL_loadbuffer(IntPtr L, byte[] buff, int offset, string name)
        {
            fixed (byte* p = buff)
            {
                return luaL_loadbufferx(L, p + offset, (UIntPtr)(buff.Length - offset), name, IntPtr.Zero);
            }
        }

        // ---- xLua's helpers ----

        /// <summary>
        /// Pushes the error handler and the function of a call from C#; returns the error
        /// handler's stack index (results then start just above it).
        /// </summary>
        public static int pcall_prepare(IntPtr L, int error_func_ref, int func_ref)
        {
            if (L == IntPtr.Zero)
            {
                throw new InvalidOperationException("the LuaEnv of this call has been disposed");
            }
            lua_rawgeti(L, LUA_REGISTRYINDEX, error_func_ref);
            int errFunc = lua_gettop(L);
            lua_rawgeti(L, LUA_REGISTRYINDEX, func_ref);
            return errFunc;
        }

        /// <summary>
        /// Raises a Lua error with the message once the C# function that calls it has returned to
        /// Lua (see pendingError). Returns 0.
        /// </summary>
        public static int luaL_error(IntPtr L, string message)
        {
            pendingError = message ?? "error";
            return 0;
        }

        public static void xlua_pushinteger(IntPtr L, int n)
        {
            lua_pushinteger(L, n);
        }

        public static int xlua_tointeger(IntPtr L, int idx)
        {
            if (lua_isinteger(L, idx) != 0)
            {
                return unchecked((int)lua_tointegerx(L, idx, IntPtr.Zero));
            }
            return (int)lua_tonumberx(L, idx, IntPtr.Zero);
        }

        public static void lua_pushint64(IntPtr L, long n)
        {
            lua_pushinteger(L, n);
        }

        public static long lua_toint64(IntPtr L, int idx)
        {
            if (lua_isinteger(L, idx) != 0)
            {
                return lua_tointegerx(L, idx, IntPtr.Zero);
            }
            return (long)lua_tonumberx(L, idx, IntPtr.Zero);
        }


        /// <summary>True when the value at idx is a string equal to str.</summary>
        public static unsafe bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            if (lua_type_native(L, idx) != (int)LuaTypes.LUA_TSTRING)
            {
                return false;
            }
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            return Encoding.UTF8.GetString((byte*)p, (int)len) == str;
        }

        // Packing of value fields into raw buffers (CopyByValue).

        public static bool xlua_pack_int8_t(IntPtr buff, int offset, byte field)
        {
            Marshal.WriteByte(buff, offset, field);
            return true;
        }

        public static bool xlua_unpack_int8_t(IntPtr buff, int offset, out byte field)
        {
            field = Marshal.ReadByte(buff, offset);
            return true;
        }

        public static bool xlua_pack_int16_t(IntPtr buff, int offset, short field)
        {
            Marshal.WriteInt16(buff, offset, field);
            return true;
        }

        public static bool xlua_unpack_int16_t(IntPtr buff, int offset, out short field)
        {
            field = Marshal.ReadInt16(buff, offset);
            return true;
        }

        public static bool xlua_pack_int32_t(IntPtr buff, int offset, int field)
        {
            Marshal.WriteInt32(buff, offset, field);
            return true;
        }

        public static bool xlua_unpack_int32_t(IntPtr buff, int offset, out int field)
        {
            field = Marshal.ReadInt32(buff, offset);
            return true;
        }

        public static bool xlua_pack_int64_t(IntPtr buff, int offset, long field)
        {
            Marshal.WriteInt64(buff, offset, field);
            return true;
        }

        public static bool xlua_unpack_int64_t(IntPtr buff, int offset, out long field)
        {
            field = Marshal.ReadInt64(buff, offset);
            return true;
        }

        public static unsafe bool xlua_pack_float(IntPtr buff, int offset, float field)
        {
            Unsafe.WriteUnaligned((byte*)buff + offset, field);
            return true;
        }

        public static unsafe bool xlua_unpack_float(IntPtr buff, int offset, out float field)
        {
            field = Unsafe.ReadUnaligned<float>((byte*)buff + offset);
            return true;
        }

        public static unsafe bool xlua_pack_double(IntPtr buff, int offset, double field)
        {
            Unsafe.WriteUnaligned((byte*)buff + offset, field);
            return true;
        }

        public static unsafe bool xlua_unpack_double(IntPtr buff, int offset, out double field)
        {
            field = Unsafe.ReadUnaligned<double>((byte*)buff + offset);
            return true;
        }

        public static bool xlua_pack_float2(IntPtr buff, int offset, float f1, float f2)
        {
            return xlua_pack_float(buff, offset, f1) && xlua_pack_float(buff, offset + 4, f2);
        }

        public static bool xlua_unpack_float2(IntPtr buff, int offset, out float f1, out float f2)
        {
            xlua_unpack_float(buff, offset, out f1);
            return xlua_unpack_float(buff, offset + 4, out f2);
        }

        public static bool xlua_pack_float3(IntPtr buff, int offset, float f1, float f2, float f3)
        {
            return xlua_pack_float2(buff, offset, f1, f2) && xlua_pack_float(buff, offset + 8, f3);
        }

        public static bool xlua_unpack_float3(IntPtr buff, int offset, out float f1, out float f2, out float f3)
        {
            xlua_unpack_float2(buff, offset, out f1, out f2);
            return xlua_unpack_float(buff, offset + 8, out f3);
        }

        public static bool xlua_pack_float4(IntPtr buff, int offset, float f1, float f2, float f3, float f4)
        {
            return xlua_pack_float2(buff, offset, f1, f2) && xlua_pack_float2(buff, offset + 8, f3, f4);
        }

        public static bool xlua_unpack_float4(IntPtr buff, int offset, out float f1, out float f2, out float f3, out float f4)
        {
            xlua_unpack_float2(buff, offset, out f1, out f2);
            return xlua_unpack_float2(buff, offset + 8, out f3, out f4);
        }

        public static unsafe bool xlua_pack_decimal(IntPtr buff, int offset, ref decimal dec)
        {
            Unsafe.WriteUnaligned((byte*)buff + offset, dec);
            return true;
        }

    }
}
