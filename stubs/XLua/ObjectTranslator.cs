// Stand-in for the xLua runtime (Tencent): ObjectTranslator, C# values to and from the Lua stack, and the pool of C# objects that Lua holds.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        static readonly ObjectTranslatorPool instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();
        IntPtr lastL;
        ObjectTranslator lastTranslator;

        public static ObjectTranslatorPool Instance
        {
            get { return instance; }
        }

        public void Add(IntPtr L, ObjectTranslator translator)
        {
            lock (translators)
            {
                translators[L] = translator;
            }
        }

        /// <summary>The translator of the state that L (main state or coroutine) belongs to.</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            lock (translators)
            {
                if (L == lastL && lastTranslator != null)
                {
                    return lastTranslator;
                }
                ObjectTranslator translator;
                if (translators.TryGetValue(L, out translator))
                {
                    lastL = L;
                    lastTranslator = translator;
                    return translator;
                }
                LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, LuaAPI.LUA_RIDX_MAINTHREAD);
                IntPtr main = LuaAPI.lua_tothread(L, -1);
                LuaAPI.lua_pop(L, 1);
                translators.TryGetValue(main, out translator);
                return translator;
            }
        }

        public void Remove(IntPtr L)
        {
            lock (translators)
            {
                translators.Remove(L);
                lastL = IntPtr.Zero;
                lastTranslator = null;
            }
        }
    }

    public partial class ObjectTranslator
    {
        // Userdata that stands for a C# object: 8 bytes, this marker then the object's pool index.
        const int UserdataMarker = 0x41554C58;
        const int REG = LuaAPI.LUA_REGISTRYINDEX;

        // The lightuserdata that the trampoline returns first to say "raise the message that follows".
        static readonly IntPtr ErrorSentinel = Marshal.AllocHGlobal(1);

        internal readonly LuaEnv luaEnv;

        // The pool: index -> object. Reference-type objects and enum values get one userdata each,
        // found again through a weak cache table in the registry; value types get a fresh one per push.
        readonly List<object> objects = new List<object> { null };
        readonly Stack<int> freeIndexes = new Stack<int>();
        readonly Dictionary<object, int> referenceIndexes = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> enumIndexes = new Dictionary<object, int>();
        readonly HashSet<int> pendingFree = new HashSet<int>();
        int cacheRef;

        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, Action<IntPtr>> wrapLoaders = new Dictionary<Type, Action<IntPtr>>();
        readonly List<LuaDLL.lua_CSFunction> keepAlive = new List<LuaDLL.lua_CSFunction>();
        readonly int[] helperRefs = new int[(int)Helper.Count];
        int objMetaRef;
        int classMetaRef;

        readonly Dictionary<(IntPtr, Type), WeakReference<Delegate>> delegateCache = new Dictionary<(IntPtr, Type), WeakReference<Delegate>>();
        static readonly ConcurrentDictionary<Type, Func<LuaFunction, Delegate>> delegateFactories = new ConcurrentDictionary<Type, Func<LuaFunction, Delegate>>();

        internal enum Helper
        {
            GetTable,
            SetTable,
            GetPath,
            SetPath,
            Count
        }

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            luaEnv = luaenv;
        }

        // The generated registration (src/XLua/XLuaGenAutoRegister.cs) adds the wrapped classes.
        partial void RegisterGeneratedWraps();

        /// <summary>The generated __Register of a wrapped class, run when Lua first meets the class.</summary>
        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            wrapLoaders[type] = loader;
        }

        internal void Init(IntPtr L)
        {
            int top = LuaAPI.lua_gettop(L);
            byte[] chunk = Encoding.UTF8.GetBytes(Bootstrap);
            if (LuaAPI.luaL_loadbuffer(L, chunk, 0, "=xlua") != 0)
            {
                LuaEnv.ThrowError(L, top);
            }
            LuaAPI.lua_pushlightuserdata(L, ErrorSentinel);
            LuaAPI.lua_newtable(L);
            SetFunction(L, "import", Import);
            SetFunction(L, "hotfix", luaEnv.Hotfix);
            SetFunction(L, "private", PrivateAccessible);
            SetFunction(L, "loader", luaEnv.LoadFromCustomLoaders);
            SetFunction(L, "fget", InstanceGet);
            SetFunction(L, "fset", InstanceSet);
            SetFunction(L, "sget", StaticGet);
            SetFunction(L, "sset", StaticSet);
            SetFunction(L, "ctor", Construct);
            SetFunction(L, "gc", Collect);
            SetFunction(L, "tostring", ObjectToString);
            SetFunction(L, "len", Length);
            SetFunction(L, "call", CallDelegate);
            SetFunction(L, "eq", l => Operator(l, "op_Equality", false));
            SetFunction(L, "lt", l => Operator(l, "op_LessThan", false));
            SetFunction(L, "le", l => Operator(l, "op_LessThanOrEqual", false));
            SetFunction(L, "add", l => Operator(l, "op_Addition", false));
            SetFunction(L, "sub", l => Operator(l, "op_Subtraction", false));
            SetFunction(L, "mul", l => Operator(l, "op_Multiply", false));
            SetFunction(L, "div", l => Operator(l, "op_Division", false));
            SetFunction(L, "mod", l => Operator(l, "op_Modulus", false));
            SetFunction(L, "unm", l => Operator(l, "op_UnaryNegation", true));
            if (LuaAPI.lua_pcallk(L, 2, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                LuaEnv.ThrowError(L, top);
            }
            objMetaRef = TakeField(L, "obj_meta");
            classMetaRef = TakeField(L, "cls_meta");
            cacheRef = TakeField(L, "cache");
            luaEnv.errorFuncRef = TakeField(L, "errfunc");
            helperRefs[(int)Helper.GetTable] = TakeField(L, "gettable");
            helperRefs[(int)Helper.SetTable] = TakeField(L, "settable");
            helperRefs[(int)Helper.GetPath] = TakeField(L, "getpath");
            helperRefs[(int)Helper.SetPath] = TakeField(L, "setpath");
            LuaAPI.lua_settop(L, top);
            RegisterGeneratedWraps();
        }

        void SetFunction(IntPtr L, string name, LuaDLL.lua_CSFunction f)
        {
            LuaAPI.lua_pushstring(L, name);
            PushRawFunction(L, f);
            LuaAPI.lua_rawset(L, -3);
        }

        static int TakeField(IntPtr L, string name)
        {
            LuaAPI.lua_pushstring(L, name);
            LuaAPI.lua_rawget(L, -2);
            return LuaAPI.luaL_ref(L, REG);
        }

        /// <summary>
        /// Pushes a C# function as a bare Lua C function, through a trampoline that turns an
        /// exception or a luaL_error into two results (sentinel, message); the Lua wrappers made
        /// by the bootstrap chunk raise those as a Lua error, so no longjmp crosses managed frames.
        /// </summary>
        internal void PushRawFunction(IntPtr L, LuaDLL.lua_CSFunction f)
        {
            LuaDLL.lua_CSFunction trampoline = l =>
            {
                LuaAPI.pendingError = null;
                int n;
                try
                {
                    n = f(l);
                }
                catch (Exception e)
                {
                    LuaAPI.pendingError = "c# exception:" + e;
                    n = 0;
                }
                string error = LuaAPI.pendingError;
                if (error == null)
                {
                    return n;
                }
                LuaAPI.pendingError = null;
                LuaAPI.lua_checkstack(l, 2);
                LuaAPI.lua_pushlightuserdata(l, ErrorSentinel);
                LuaAPI.lua_pushstring(l, error);
                return 2;
            };
            keepAlive.Add(trampoline);
            LuaAPI.lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(trampoline), 0);
        }

        // Calls one of the bootstrap's helper functions with the given arguments; leaves its one
        // result on the stack.
        internal void CallHelper(IntPtr L, Helper helper, int oldTop, params object[] args)
        {
            LuaAPI.lua_checkstack(L, args.Length + 3);
            LuaAPI.lua_rawgeti(L, REG, helperRefs[(int)helper]);
            foreach (object arg in args)
            {
                PushAny(L, arg);
            }
            if (LuaAPI.lua_pcallk(L, args.Length, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                LuaEnv.ThrowError(L, oldTop);
            }
        }

        // ---------------------------------------------------------------- C# -> Lua

        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        public void PushAny(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaAPI.lua_pushnil(L);
                return;
            }
            Type type = o.GetType();
            if (type.IsPrimitive)
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Boolean: LuaAPI.lua_pushboolean(L, (bool)o); return;
                    case TypeCode.SByte: LuaAPI.lua_pushinteger(L, (sbyte)o); return;
                    case TypeCode.Byte: LuaAPI.lua_pushinteger(L, (byte)o); return;
                    case TypeCode.Int16: LuaAPI.lua_pushinteger(L, (short)o); return;
                    case TypeCode.UInt16: LuaAPI.lua_pushinteger(L, (ushort)o); return;
                    case TypeCode.Char: LuaAPI.lua_pushinteger(L, (char)o); return;
                    case TypeCode.Int32: LuaAPI.lua_pushinteger(L, (int)o); return;
                    case TypeCode.UInt32: LuaAPI.lua_pushinteger(L, (uint)o); return;
                    case TypeCode.Int64: LuaAPI.lua_pushinteger(L, (long)o); return;
                    case TypeCode.UInt64: LuaAPI.lua_pushinteger(L, unchecked((long)(ulong)o)); return;
                    case TypeCode.Single: LuaAPI.lua_pushnumber(L, (float)o); return;
                    case TypeCode.Double: LuaAPI.lua_pushnumber(L, (double)o); return;
                }
                if (o is IntPtr)
                {
                    LuaAPI.lua_pushlightuserdata(L, (IntPtr)o);
                    return;
                }
            }
            string s = o as string;
            if (s != null)
            {
                LuaAPI.lua_pushstring(L, s);
                return;
            }
            // The decimal becomes a double before it is pushed, so precision is lost:
            // 1.0000000000000000001m arrives in Lua as 1.0.
            if (o is decimal)
            {
                LuaAPI.lua_pushnumber(L, (double)(decimal)o);
                return;
            }
            byte[] bytes = o as byte[];
            if (bytes != null)
            {
                LuaAPI.lua_pushbytes(L, bytes);
                return;
            }
            LuaBase luaBase = o as LuaBase;
            if (luaBase != null)
            {
                luaBase.push(L);
                return;
            }
            PushObject(L, o, type);
        }

        public void PushDecimal(IntPtr L, decimal val)
        {
            // This stub pushes a plain Lua number, so digits beyond a double's precision are lost,
            // and Lua reads the value back as a number, not a decimal. xLua's PushDecimal keeps
            // the full decimal in a struct userdata instead.
            LuaAPI.lua_pushnumber(L, (double)val);
        }

        unsafe void PushObject(IntPtr L, object o, Type type)
        {
            bool cached = !type.IsValueType || type.IsEnum;
            Dictionary<object, int> indexes = type.IsEnum ? enumIndexes : referenceIndexes;
            int index;
            LuaAPI.lua_checkstack(L, 6);
            if (cached && indexes.TryGetValue(o, out index))
            {
                LuaAPI.lua_rawgeti(L, REG, cacheRef);
                if (LuaAPI.lua_rawgeti(L, -1, index) == (int)LuaTypes.LUA_TUSERDATA)
                {
                    LuaAPI.lua_remove(L, -2);
                    return;
                }
                // Its userdata was collected but the index not yet freed: make a new one.
                LuaAPI.lua_pop(L, 2);
            }
            else
            {
                index = Alloc(o);
                if (cached)
                {
                    indexes[o] = index;
                }
            }
            int* p = (int*)LuaAPI.lua_newuserdatauv(L, (UIntPtr)8, 0);
            p[0] = UserdataMarker;
            p[1] = index;
            PushTypeMetatable(L, type);
            LuaAPI.lua_setmetatable(L, -2);
            if (cached)
            {
                LuaAPI.lua_rawgeti(L, REG, cacheRef);
                LuaAPI.lua_pushvalue(L, -2);
                LuaAPI.lua_rawseti(L, -2, index);
                LuaAPI.lua_pop(L, 1);
            }
        }

        int Alloc(object o)
        {
            if (freeIndexes.Count > 0)
            {
                int i = freeIndexes.Pop();
                objects[i] = o;
                return i;
            }
            objects.Add(o);
            return objects.Count - 1;
        }

        void Free(int index)
        {
            object o = objects[index];
            objects[index] = null;
            freeIndexes.Push(index);
            if (o == null)
            {
                return;
            }
            Type type = o.GetType();
            Dictionary<object, int> indexes = type.IsEnum ? enumIndexes : (type.IsValueType ? null : referenceIndexes);
            int i;
            if (indexes != null && indexes.TryGetValue(o, out i) && i == index)
            {
                indexes.Remove(o);
            }
        }

        // __gc of object userdata: only noted here (a GC step may run inside any API call); the
        // index is freed at the next ReleasePending unless the object got a new userdata meanwhile.
        unsafe int Collect(IntPtr L)
        {
            // xLua's __gc handler removes the object from the pool at once. This stub only records
            // the index, so the object stays referenced from objects until ReleasePending runs.
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TUSERDATA && LuaAPI.lua_rawlen(L, 1) == 8)
            {
                int* p = (int*)LuaAPI.lua_touserdata(L, 1);
                if (p[0] == UserdataMarker)
                {
                    pendingFree.Add(p[1]);
                }
            }
            return 0;
        }

        internal void ReleasePending(IntPtr L)
        {
            if (pendingFree.Count > 0)
            {
                LuaAPI.lua_rawgeti(L, REG, cacheRef);
                foreach (int index in pendingFree)
                {
                    bool alive = LuaAPI.lua_rawgeti(L, -1, index) != (int)LuaTypes.LUA_TNIL;
                    LuaAPI.lua_pop(L, 1);
                    if (!alive && index < objects.Count)
                    {
                        Free(index);
                    }
                }
                pendingFree.Clear();
                LuaAPI.lua_pop(L, 1);
            }
            if (delegateCache.Count > 64)
            {
                List<(IntPtr, Type)> dead = new List<(IntPtr, Type)>();
                foreach (KeyValuePair<(IntPtr, Type), WeakReference<Delegate>> pair in delegateCache)
                {
                    if (!pair.Value.TryGetTarget(out _))
                    {
                        dead.Add(pair.Key);
                    }
                }
                foreach ((IntPtr, Type) key in dead)
                {
                    delegateCache.Remove(key);
                }
            }
        }

        // ---------------------------------------------------------------- Lua -> C#

        /// <summary>The C# object of the object userdata at index, or null for any other value.</summary>
        public unsafe object FastGetCSObj(IntPtr L, int index)
        {
            if (LuaAPI.lua_type(L, index) != LuaTypes.LUA_TUSERDATA || LuaAPI.lua_rawlen(L, index) != 8)
            {
                return null;
            }
            int* p = (int*)LuaAPI.lua_touserdata(L, index);
            if (p[0] != UserdataMarker)
            {
                return null;
            }
            int i = p[1];
            return i > 0 && i < objects.Count ? objects[i] : null;
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public void Get(IntPtr L, int index, out decimal v)
        {
            object o = GetObject(L, index, typeof(decimal));
            v = o == null ? 0m : (decimal)o;
        }

        public bool Assignable<T>(IntPtr L, int index)
        {
            return ArgScore(L, index, typeof(T)) > NoMatch;
        }

        public T GetDelegate<T>(IntPtr L, int index)
        {
            return (T)(object)GetDelegate(typeof(T), L, index);
        }

        /// <summary>
        /// The value at index as type. nil gives null; numbers become the numeric type asked for
        /// (long or double for object); tables and functions become LuaTable/LuaFunction, or
        /// arrays, lists, dictionaries, structs and delegates when those are asked for.
        /// </summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            if (type.IsByRef)
            {
                type = type.GetElementType();
            }
            LuaTypes lt = LuaAPI.lua_type(L, index);
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE)
            {
                return null;
            }
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (lt)
            {
                case LuaTypes.LUA_TBOOLEAN:
                    return ChangeNumber(LuaAPI.lua_toboolean(L, index), type);
                case LuaTypes.LUA_TNUMBER:
                    if (LuaAPI.lua_isinteger(L, index) != 0)
                    {
                        return ChangeNumber(LuaAPI.lua_tointegerx(L, index, IntPtr.Zero), type);
                    }
                    return ChangeNumber(LuaAPI.lua_tonumber(L, index), type);
                case LuaTypes.LUA_TSTRING:
                    if (type == typeof(byte[]))
                    {
                        return LuaAPI.lua_tobytes(L, index);
                    }
                    string s = LuaAPI.lua_tostring(L, index);
                    if (type.IsEnum)
                    {
                        return Enum.Parse(type, s);
                    }
                    if (type == typeof(char) && s.Length == 1)
                    {
                        return s[0];
                    }
                    if (type.IsPrimitive || type == typeof(decimal))
                    {
                        return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
                    }
                    return s;
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return LuaAPI.lua_touserdata(L, index);
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, index);
                    if (o != null && !type.IsInstanceOfType(o) && o is IConvertible && (type.IsPrimitive || type.IsEnum || type == typeof(decimal)))
                    {
                        return ChangeNumber(o, type);
                    }
                    return o;
                case LuaTypes.LUA_TTABLE:
                    return TableTo(L, index, type);
                case LuaTypes.LUA_TFUNCTION:
                    if (IsDelegateType(type))
                    {
                        return GetDelegate(type, L, index);
                    }
                    return new LuaFunction(Ref(L, index), luaEnv);
            }
            return null;
        }

        static object ChangeNumber(object value, Type type)
        {
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(object) || type == typeof(ValueType) || !(type.IsPrimitive || type == typeof(decimal) || type == typeof(string)))
            {
                return value;
            }
            if (value is double && type != typeof(float) && type != typeof(double) && type != typeof(decimal) && type != typeof(string) && type != typeof(bool))
            {
                // Lua floats given to integer parameters are truncated, as a C cast does.
                value = Math.Truncate((double)value);
            }
            if (value is long && type != typeof(long) && Type.GetTypeCode(type) >= TypeCode.SByte && Type.GetTypeCode(type) <= TypeCode.UInt64)
            {
                return UncheckedInteger((long)value, type);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static object UncheckedInteger(long v, Type type)
        {
            unchecked
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.SByte: return (sbyte)v;
                    case TypeCode.Byte: return (byte)v;
                    case TypeCode.Int16: return (short)v;
                    case TypeCode.UInt16: return (ushort)v;
                    case TypeCode.Int32: return (int)v;
                    case TypeCode.UInt32: return (uint)v;
                    case TypeCode.UInt64: return (ulong)v;
                    default: return v;
                }
            }
        }

        int Ref(IntPtr L, int index)
        {
            LuaAPI.lua_pushvalue(L, index);
            return LuaAPI.luaL_ref(L, REG);
        }

        object TableTo(IntPtr L, int index, Type type)
        {
            index = LuaAPI.lua_absindex(L, index);
            if (type.IsAssignableFrom(typeof(LuaTable)))
            {
                return new LuaTable(Ref(L, index), luaEnv);
            }
            LuaAPI.lua_checkstack(L, 4);
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                int n = (int)LuaAPI.lua_rawlen(L, index);
                Array array = Array.CreateInstance(elementType, n);
                for (int i = 0; i < n; i++)
                {
                    LuaAPI.lua_rawgeti(L, index, i + 1);
                    array.SetValue(GetObject(L, -1, elementType), i);
                    LuaAPI.lua_pop(L, 1);
                }
                return array;
            }
            Type[] args;
            if (IsGeneric(type, typeof(List<>), out args))
            {
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(args));
                int n = (int)LuaAPI.lua_rawlen(L, index);
                for (int i = 1; i <= n; i++)
                {
                    LuaAPI.lua_rawgeti(L, index, i);
                    list.Add(GetObject(L, -1, args[0]));
                    LuaAPI.lua_pop(L, 1);
                }
                return list;
            }
            if (IsGeneric(type, typeof(Dictionary<,>), out args))
            {
                IDictionary dict = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(args));
                LuaAPI.lua_pushnil(L);
                while (LuaAPI.lua_next(L, index) != 0)
                {
                    // Convert a copy of the key: lua_tostring on the key itself would upset lua_next.
                    LuaAPI.lua_pushvalue(L, -2);
                    object key = GetObject(L, -1, args[0]);
                    LuaAPI.lua_pop(L, 1);
                    if (key != null)
                    {
                        dict[key] = GetObject(L, -1, args[1]);
                    }
                    LuaAPI.lua_pop(L, 1);
                }
                return dict;
            }
            // In this stub, a table asked for as any class or interface other than LuaTable, an
            // array, a List or a Dictionary gives null. xLua can build an instance of a class with
            // a parameterless constructor and fill its fields from the table, and can turn a table
            // into a generated interface bridge.
            if (!type.IsValueType || type.IsPrimitive || type.IsEnum)
            {
                return null;
            }
            // A struct filled from the table's fields of the same names.
            object o = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                LuaAPI.lua_pushstring(L, field.Name);
                if (LuaAPI.lua_rawget(L, index) != (int)LuaTypes.LUA_TNIL)
                {
                    field.SetValue(o, GetObject(L, -1, field.FieldType));
                }
                LuaAPI.lua_pop(L, 1);
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                LuaAPI.lua_pushstring(L, property.Name);
                if (LuaAPI.lua_rawget(L, index) != (int)LuaTypes.LUA_TNIL)
                {
                    property.SetValue(o, GetObject(L, -1, property.PropertyType));
                }
                LuaAPI.lua_pop(L, 1);
            }
            return o;
        }

        static bool IsGeneric(Type type, Type definition, out Type[] args)
        {
            args = null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == definition)
            {
                args = type.GetGenericArguments();
                return true;
            }
            // Interfaces that the definition implements (IList<T>, IEnumerable<T>, IDictionary<K,V>...).
            if (type.IsInterface && type.IsGenericType)
            {
                Type[] a = type.GetGenericArguments();
                if (a.Length == definition.GetGenericArguments().Length && type.IsAssignableFrom(definition.MakeGenericType(a)))
                {
                    args = a;
                    return true;
                }
            }
            return false;
        }

        static bool IsDelegateType(Type type)
        {
            return typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate) && type != typeof(MulticastDelegate);
        }

        internal object[] PopValues(IntPtr L, int errFunc)
        {
            int top = LuaAPI.lua_gettop(L);
            object[] values = new object[top - errFunc];
            for (int i = errFunc + 1; i <= top; i++)
            {
                values[i - errFunc - 1] = GetObject(L, i, typeof(object));
            }
            return values;
        }

        // ---------------------------------------------------------------- delegates

        /// <summary>
        /// A delegate of the given type calling the Lua function at index. The same Lua function
        /// gives the same delegate while that delegate lives, so "-=" removes what "+=" added.
        /// </summary>
        internal Delegate GetDelegate(Type type, IntPtr L, int index)
        {
            LuaTypes lt = LuaAPI.lua_type(L, index);
            if (lt == LuaTypes.LUA_TUSERDATA)
            {
                Delegate d = FastGetCSObj(L, index) as Delegate;
                return d != null && type.IsInstanceOfType(d) ? d : null;
            }
            if (lt != LuaTypes.LUA_TFUNCTION)
            {
                return null;
            }
            (IntPtr, Type) key = (LuaAPI.lua_topointer(L, index), type);
            WeakReference<Delegate> weak;
            Delegate cached;
            if (delegateCache.TryGetValue(key, out weak) && weak.TryGetTarget(out cached))
            {
                return cached;
            }
            LuaFunction function = new LuaFunction(Ref(L, index), luaEnv);
            Delegate created = delegateFactories.GetOrAdd(type, MakeDelegateFactory)(function);
            delegateCache[key] = new WeakReference<Delegate>(created);
            return created;
        }

        // (LuaFunction f) => (p0, p1, ...) => (R)f.InvokeForDelegate(new object[] { p0, p1, ... }, typeof(R))
        static Func<LuaFunction, Delegate> MakeDelegateFactory(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression function = Expression.Parameter(typeof(LuaFunction), "f");
            List<ParameterExpression> parameters = new List<ParameterExpression>();
            List<Expression> args = new List<Expression>();
            foreach (ParameterInfo p in invoke.GetParameters())
            {
                ParameterExpression pe = Expression.Parameter(p.ParameterType, p.Name);
                parameters.Add(pe);
                if (!p.IsOut)
                {
                    args.Add(Expression.Convert(pe, typeof(object)));
                }
            }
            Expression call = Expression.Call(function, typeof(LuaFunction).GetMethod("InvokeForDelegate", BindingFlags.Instance | BindingFlags.NonPublic),
                Expression.NewArrayInit(typeof(object), args), Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            LambdaExpression inner = Expression.Lambda(type, body, parameters);
            return Expression.Lambda<Func<LuaFunction, Delegate>>(Expression.Convert(inner, typeof(Delegate)), function).Compile();
        }

        // ---------------------------------------------------------------- the bootstrap chunk

        // Run once per LuaEnv with (error sentinel, table of bare C# functions). It wraps every C#
        // function so that a (sentinel, message) result becomes a Lua error, builds the metatables
        // of objects and classes, the CS namespace table, typeof, xlua.hotfix and the require
        // searcher, and returns the helpers C# keeps references to.
        const string Bootstrap = @"
local E, F = ...
local error, select, rawget, rawset, setmetatable, pairs, type, tostring = error, select, rawget, rawset, setmetatable, pairs, type, tostring
local gmatch, traceback = string.gmatch, debug.traceback

local function check(...)
    if ... == E then error((select(2, ...)), 0) end
    return ...
end
local function wrap(f)
    return function(...) return check(f(...)) end
end
local function wrapall(t)
    for k, f in pairs(t) do t[k] = wrap(f) end
end

local W = {}
for k, f in pairs(F) do W[k] = wrap(f) end
local fget, fset, sget, sset, ctor, import = W.fget, W.fset, W.sget, W.sset, W.ctor, W.import
local cls2type = {}

-- kind 1: a method (cached), 2: a getter/setter (cached), 3: a value, 4: a static method
local function obj_meta(meta, methods, getters, setters, name)
    wrapall(methods) wrapall(getters) wrapall(setters)
    meta.__index = function(obj, k)
        local v = methods[k]
        if v ~= nil then return v end
        v = getters[k]
        if v ~= nil then return v(obj) end
        local kind, r = fget(obj, k)
        if kind == 1 then r = wrap(r) methods[k] = r return r end
        if kind == 2 then r = wrap(r) getters[k] = r return r(obj) end
        return r
    end
    meta.__newindex = function(obj, k, v)
        local s = setters[k]
        if s ~= nil then s(obj, v) return end
        local kind, r = fset(obj, k, v)
        if kind == 2 then r = wrap(r) setters[k] = r r(obj, v) end
    end
    meta.__name = name
    meta.__gc = F.gc
    meta.__tostring = W.tostring
    meta.__len = W.len
    meta.__call = W.call
    meta.__eq = W.eq
    meta.__lt = W.lt
    meta.__le = W.le
    meta.__add = W.add
    meta.__sub = W.sub
    meta.__mul = W.mul
    meta.__div = W.div
    meta.__mod = W.mod
    meta.__unm = W.unm
    return meta
end

local function cls_meta(cls, meta, getters, setters, typeud)
    wrapall(cls) wrapall(getters) wrapall(setters)
    meta.__index = function(t, k)
        local g = getters[k]
        if g ~= nil then return g() end
        local kind, r = sget(typeud, k)
        if kind == 1 then rawset(t, k, r) return r end
        if kind == 4 then r = wrap(r) rawset(t, k, r) return r end
        if kind == 2 then r = wrap(r) getters[k] = r return r() end
        return r
    end
    meta.__newindex = function(t, k, v)
        local s = setters[k]
        if s ~= nil then s(v) return end
        local kind, r = sset(typeud, k, v)
        if kind == 2 then r = wrap(r) setters[k] = r r(v) end
    end
    local creator = rawget(meta, '__call')
    if creator ~= nil then
        meta.__call = wrap(creator)
    else
        meta.__call = function(_, ...) return ctor(typeud, ...) end
    end
    meta.__tostring = function() return 'class ' .. tostring(typeud) end
    setmetatable(cls, meta)
    cls2type[cls] = typeud
    return cls
end

local function namespace(path)
    return setmetatable({}, { __index = function(t, k)
        if type(k) ~= 'string' then return nil end
        local full = path and (path .. '.' .. k) or k
        local c = import(full)
        if c == nil then c = namespace(full) end
        rawset(t, k, c)
        return c
    end })
end
CS = namespace(nil)

function typeof(c)
    return cls2type[c]
end

local hotfix, private = W.hotfix, W.private
local function class_type(c)
    local t = cls2type[c]
    if t == nil and type(c) == 'string' then t = cls2type[import(c)] end
    if t == nil then error('not a C# class: ' .. tostring(c), 3) end
    return t
end
xlua = {
    hotfix = function(c, k, f)
        local t = class_type(c)
        if type(k) == 'table' then
            for name, fn in pairs(k) do hotfix(t, name, fn) end
        else
            hotfix(t, k, f)
        end
    end,
    private_accessible = function(c)
        private(class_type(c))
    end,
}

table.insert(package.searchers, 2, W.loader)

return {
    obj_meta = obj_meta,
    cls_meta = cls_meta,
    cache = setmetatable({}, { __mode = 'v' }),
    errfunc = function(e)
        if type(e) ~= 'string' then e = tostring(e) end
        return traceback(e, 2)
    end,
    gettable = function(t, k) return t[k] end,
    settable = function(t, k, v) t[k] = v end,
    getpath = function(t, path)
        for k in gmatch(path, '[^%.]+') do
            if t == nil then return nil end
            t = t[k]
        end
        return t
    end,
    setpath = function(t, path, v)
        local last
        for k in gmatch(path, '[^%.]+') do
            if last ~= nil then
                local n = t[last]
                if n == nil then n = {} t[last] = n end
                t = n
            end
            last = k
        end
        t[last] = v
    end,
}
";
    }
}
