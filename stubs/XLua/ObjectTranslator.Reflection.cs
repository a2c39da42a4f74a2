// Stand-in for the xLua runtime (Tencent): class tables for CS.*, from the generated wrappers or by reflection for any other type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        const double NoMatch = -1e9;
        const BindingFlags InvokeFlags = BindingFlags.DoNotWrapExceptions;

        readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
        readonly HashSet<Type> privateAccessible = new HashSet<Type>();

        // ---------------------------------------------------------------- metatables and class tables

        // Pushes the metatable of the objects of type: the generated wrapper's if the class has
        // one, else one whose members are found by reflection on first use.
        internal void PushTypeMetatable(IntPtr L, Type type)
        {
            int reference;
            if (!metaRefs.TryGetValue(type, out reference))
            {
                RunWrapLoader(L, type);
                if (!metaRefs.TryGetValue(type, out reference))
                {
                    LuaAPI.lua_checkstack(L, 12);
                    for (int i = 0; i < 4; i++)
                    {
                        LuaAPI.lua_newtable(L);
                    }
                    FinishObjectMeta(L, type);
                    reference = metaRefs[type];
                }
            }
            LuaAPI.lua_rawgeti(L, REG, reference);
        }

        internal void PushClassTable(IntPtr L, Type type)
        {
            int reference;
            if (!classRefs.TryGetValue(type, out reference))
            {
                RunWrapLoader(L, type);
                if (!classRefs.TryGetValue(type, out reference))
                {
                    LuaAPI.lua_checkstack(L, 12);
                    for (int i = 0; i < 4; i++)
                    {
                        LuaAPI.lua_newtable(L);
                    }
                    FinishClass(L, type);
                    reference = classRefs[type];
                }
            }
            LuaAPI.lua_rawgeti(L, REG, reference);
        }

        void RunWrapLoader(IntPtr L, Type type)
        {
            Action<IntPtr> loader;
            if (wrapLoaders.TryGetValue(type, out loader))
            {
                wrapLoaders.Remove(type);
                loader(L);
            }
        }

        // Stack: meta, methods, getters, setters (Utils.BeginObjectRegister). Pops them.
        internal void FinishObjectMeta(IntPtr L, Type type)
        {
            int top = LuaAPI.lua_gettop(L) - 4;
            LuaAPI.lua_checkstack(L, 8);
            LuaAPI.lua_rawgeti(L, REG, objMetaRef);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_pushvalue(L, -5);
            }
            LuaAPI.lua_pushstring(L, type.FullName);
            if (LuaAPI.lua_pcallk(L, 5, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                LuaEnv.ThrowError(L, top);
            }
            metaRefs[type] = LuaAPI.luaL_ref(L, REG);
            LuaAPI.lua_settop(L, top);
        }

        // Stack: class table, its metatable, static getters, static setters (Utils.BeginClassRegister). Pops them.
        internal void FinishClass(IntPtr L, Type type)
        {
            int top = LuaAPI.lua_gettop(L) - 4;
            LuaAPI.lua_checkstack(L, 8);
            LuaAPI.lua_rawgeti(L, REG, classMetaRef);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_pushvalue(L, -5);
            }
            PushAny(L, type);
            if (LuaAPI.lua_pcallk(L, 5, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                LuaEnv.ThrowError(L, top);
            }
            classRefs[type] = LuaAPI.luaL_ref(L, REG);
            LuaAPI.lua_settop(L, top);
        }

        // CS.A.B.C: the class table of the type of that full name, or nothing (a namespace).
        int Import(IntPtr L)
        {
            Type type = FindType(LuaAPI.lua_tostring(L, 1));
            if (type == null)
            {
                return 0;
            }
            PushClassTable(L, type);
            return 1;
        }

        Type FindType(string name)
        {
            Type type = null;
            if (name == null || typesByName.TryGetValue(name, out type))
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name, false);
                if (type != null)
                {
                    break;
                }
            }
            typesByName[name] = type;
            return type;
        }

        int PrivateAccessible(IntPtr L)
        {
            Type type = FastGetCSObj(L, 1) as Type;
            if (type != null)
            {
                privateAccessible.Add(type);
            }
            return 0;
        }

        BindingFlags MemberFlags(Type type, BindingFlags flags)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (privateAccessible.Contains(t))
                {
                    return flags | BindingFlags.NonPublic;
                }
            }
            return flags;
        }

        // ---------------------------------------------------------------- instance members

        // (obj, key) -> kind, value: kind 1 method, 2 getter, 3 the value itself.
        int InstanceGet(IntPtr L)
        {
            object target = FastGetCSObj(L, 1);
            if (target == null)
            {
                return LuaAPI.luaL_error(L, "attempt to index a C# object that is gone");
            }
            Type type = target.GetType();
            if (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
            {
                string name = LuaAPI.lua_tostring(L, 2);
                BindingFlags flags = MemberFlags(type, BindingFlags.Public | BindingFlags.Instance);
                MethodBase[] methods = Methods(type, name, flags);
                if (methods.Length > 0)
                {
                    return Result(L, 1, MethodFunction(type.Name + "." + name, methods, false));
                }
                MemberInfo member = Member(type, name, flags);
                if (member is FieldInfo || member is PropertyInfo)
                {
                    return Result(L, 2, Getter(member));
                }
                EventInfo ev = type.GetEvent(name, flags);
                if (ev != null)
                {
                    return Result(L, 1, EventFunction(ev, false));
                }
            }
            // Indexing of arrays (0-based, as in C#), lists and dictionaries.
            return IndexCollection(L, target, false);
        }

        int InstanceSet(IntPtr L)
        {
            object target = FastGetCSObj(L, 1);
            if (target == null)
            {
                return LuaAPI.luaL_error(L, "attempt to index a C# object that is gone");
            }
            Type type = target.GetType();
            if (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
            {
                string name = LuaAPI.lua_tostring(L, 2);
                MemberInfo member = Member(type, name, MemberFlags(type, BindingFlags.Public | BindingFlags.Instance));
                if (member != null && Writable(member))
                {
                    return Result(L, 2, Setter(member));
                }
            }
            if (IndexCollection(L, target, true) > 0)
            {
                return 1;
            }
            return LuaAPI.luaL_error(L, "no writable member '" + LuaAPI.lua_tostring(L, 2) + "' in " + type);
        }

        int IndexCollection(IntPtr L, object target, bool set)
        {
            IDictionary dict = target as IDictionary;
            IList list = target as IList;
            if (dict == null && (list == null || LuaAPI.lua_type(L, 2) != LuaTypes.LUA_TNUMBER))
            {
                return 0;
            }
            Type[] args = dict == null ? null : DictionaryTypes(target.GetType());
            Type elementType = list == null ? null : ListElementType(target.GetType());
            if (set)
            {
                if (dict != null)
                {
                    dict[GetObject(L, 2, args[0])] = GetObject(L, 3, args[1]);
                }
                else
                {
                    list[(int)LuaAPI.lua_toint64(L, 2)] = GetObject(L, 3, elementType);
                }
                LuaAPI.lua_pushinteger(L, 3);
                return 1;
            }
            object value;
            if (dict != null)
            {
                object key = GetObject(L, 2, args[0]);
                value = key != null && dict.Contains(key) ? dict[key] : null;
            }
            else
            {
                value = list[(int)LuaAPI.lua_toint64(L, 2)];
            }
            LuaAPI.lua_pushinteger(L, 3);
            PushAny(L, value);
            return 2;
        }

        static Type[] DictionaryTypes(Type type)
        {
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                {
                    return i.GetGenericArguments();
                }
            }
            return new[] { typeof(object), typeof(object) };
        }

        static Type ListElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return i.GetGenericArguments()[0];
                }
            }
            return typeof(object);
        }

        // ---------------------------------------------------------------- static members

        // (type, key) -> kind, value: 1 a value to keep in the class table (constants, enum
        // values, nested classes), 2 a getter, 4 a static method.
        int StaticGet(IntPtr L)
        {
            Type type = FastGetCSObj(L, 1) as Type;
            if (type == null || LuaAPI.lua_type(L, 2) != LuaTypes.LUA_TSTRING)
            {
                return 0;
            }
            string name = LuaAPI.lua_tostring(L, 2);
            BindingFlags flags = MemberFlags(type, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            MethodBase[] methods = Methods(type, name, flags);
            if (methods.Length > 0)
            {
                return Result(L, 4, MethodFunction(type.Name + "." + name, methods, true));
            }
            MemberInfo member = Member(type, name, flags);
            FieldInfo field = member as FieldInfo;
            if (field != null && field.IsLiteral)
            {
                LuaAPI.lua_pushinteger(L, 1);
                PushAny(L, field.GetValue(null));
                return 2;
            }
            if (member is FieldInfo || member is PropertyInfo)
            {
                return Result(L, 2, Getter(member));
            }
            EventInfo ev = type.GetEvent(name, flags);
            if (ev != null)
            {
                return Result(L, 4, EventFunction(ev, true));
            }
            Type nested = type.GetNestedType(name, MemberFlags(type, BindingFlags.Public));
            if (nested != null)
            {
                LuaAPI.lua_pushinteger(L, 1);
                PushClassTable(L, nested);
                return 2;
            }
            return 0;
        }

        int StaticSet(IntPtr L)
        {
            Type type = FastGetCSObj(L, 1) as Type;
            string name = LuaAPI.lua_tostring(L, 2);
            if (type != null && name != null)
            {
                MemberInfo member = Member(type, name, MemberFlags(type, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy));
                if (member != null && Writable(member))
                {
                    return Result(L, 2, Setter(member));
                }
            }
            return LuaAPI.luaL_error(L, "no writable static member '" + name + "' in " + type);
        }

        // CS.Class(...): (type, args...) -> new object.
        int Construct(IntPtr L)
        {
            Type type = FastGetCSObj(L, 1) as Type;
            if (type == null)
            {
                return LuaAPI.luaL_error(L, "not a class");
            }
            int nargs = LuaAPI.lua_gettop(L) - 1;
            if (IsDelegateType(type) && nargs == 1)
            {
                PushAny(L, GetDelegate(type, L, 2));
                return 1;
            }
            if (type.IsValueType && nargs == 0)
            {
                PushAny(L, Activator.CreateInstance(type));
                return 1;
            }
            ConstructorInfo[] ctors = type.GetConstructors(MemberFlags(type, BindingFlags.Public | BindingFlags.Instance));
            return InvokeBest(L, type.Name + " constructor", ctors, null, 2);
        }

        // ---------------------------------------------------------------- member lookup

        static MethodBase[] Methods(Type type, string name, BindingFlags flags)
        {
            List<MethodBase> found = new List<MethodBase>();
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                if (m.Name == name && !m.IsGenericMethodDefinition && !m.IsSpecialName)
                {
                    found.Add(m);
                }
            }
            return found.ToArray();
        }

        // The field or (non-indexed) property of that name; the most derived one when a class
        // hides an inherited member with "new".
        static MemberInfo Member(Type type, string name, BindingFlags flags)
        {
            MemberInfo best = null;
            foreach (MemberInfo m in type.GetMember(name, MemberTypes.Field | MemberTypes.Property, flags))
            {
                PropertyInfo p = m as PropertyInfo;
                if (p != null && p.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                if (best == null || m.DeclaringType.IsSubclassOf(best.DeclaringType))
                {
                    best = m;
                }
            }
            return best;
        }

        static bool Writable(MemberInfo member)
        {
            FieldInfo field = member as FieldInfo;
            if (field != null)
            {
                return !field.IsLiteral && !field.IsInitOnly;
            }
            return ((PropertyInfo)member).GetSetMethod(true) != null;
        }

        int Result(IntPtr L, int kind, LuaDLL.lua_CSFunction f)
        {
            LuaAPI.lua_pushinteger(L, kind);
            PushRawFunction(L, f);
            return 2;
        }

        LuaDLL.lua_CSFunction Getter(MemberInfo member)
        {
            FieldInfo field = member as FieldInfo;
            if (field != null)
            {
                return L =>
                {
                    PushAny(L, field.GetValue(field.IsStatic ? null : Target(L)));
                    return 1;
                };
            }
            PropertyInfo property = (PropertyInfo)member;
            MethodInfo get = property.GetGetMethod(true);
            return L =>
            {
                if (get == null)
                {
                    return LuaAPI.luaL_error(L, property.Name + " has no getter");
                }
                PushAny(L, get.Invoke(get.IsStatic ? null : Target(L), InvokeFlags, null, null, null));
                return 1;
            };
        }

        // Instance setters take (obj, value), static ones (value).
        LuaDLL.lua_CSFunction Setter(MemberInfo member)
        {
            FieldInfo field = member as FieldInfo;
            if (field != null)
            {
                return L =>
                {
                    object target = field.IsStatic ? null : Target(L);
                    field.SetValue(target, GetObject(L, field.IsStatic ? 1 : 2, field.FieldType));
                    return 0;
                };
            }
            PropertyInfo property = (PropertyInfo)member;
            MethodInfo set = property.GetSetMethod(true);
            return L =>
            {
                object target = set.IsStatic ? null : Target(L);
                object value = GetObject(L, set.IsStatic ? 1 : 2, property.PropertyType);
                set.Invoke(target, InvokeFlags, null, new[] { value }, null);
                return 0;
            };
        }

        object Target(IntPtr L)
        {
            object target = FastGetCSObj(L, 1);
            if (target == null)
            {
                throw new ArgumentException("the first argument is not a C# object (call methods with ':')");
            }
            return target;
        }

        // obj:Event('+', f) / obj:Event('-', f); Class.Event('+', f) for static events.
        LuaDLL.lua_CSFunction EventFunction(EventInfo ev, bool isStatic)
        {
            return L =>
            {
                object target = isStatic ? null : Target(L);
                int first = isStatic ? 1 : 2;
                Delegate d = GetDelegate(ev.EventHandlerType, L, first + 1);
                if (d == null)
                {
                    return LuaAPI.luaL_error(L, "#" + (first + 1) + " needs a " + ev.EventHandlerType);
                }
                if (LuaAPI.xlua_is_eq_str(L, first, "+"))
                {
                    ev.AddEventHandler(target, d);
                    return 0;
                }
                if (LuaAPI.xlua_is_eq_str(L, first, "-"))
                {
                    ev.RemoveEventHandler(target, d);
                    return 0;
                }
                return LuaAPI.luaL_error(L, "invalid arguments to event " + ev.Name + ": use '+' or '-'");
            };
        }

        LuaDLL.lua_CSFunction MethodFunction(string name, MethodBase[] methods, bool isStatic)
        {
            return L =>
            {
                object target = isStatic ? null : Target(L);
                return InvokeBest(L, name, methods, target, isStatic ? 1 : 2);
            };
        }

        // ---------------------------------------------------------------- calls with overloads

        // Picks the overload whose parameters fit the Lua arguments first..top best, calls it and
        // pushes its result and then its ref/out parameters.
        int InvokeBest(IntPtr L, string name, MethodBase[] methods, object target, int first)
        {
            int nargs = Math.Max(0, LuaAPI.lua_gettop(L) - first + 1);
            MethodBase best = null;
            double bestScore = NoMatch;
            foreach (MethodBase m in methods)
            {
                double score = MatchScore(L, m.GetParameters(), first, nargs);
                if (score > bestScore)
                {
                    best = m;
                    bestScore = score;
                }
            }
            if (best == null)
            {
                return LuaAPI.luaL_error(L, "invalid arguments to " + name);
            }
            ParameterInfo[] ps = best.GetParameters();
            object[] args = BuildArgs(L, ps, first, nargs);
            object result;
            ConstructorInfo ctor = best as ConstructorInfo;
            if (ctor != null)
            {
                result = ctor.Invoke(InvokeFlags, null, args, null);
            }
            else
            {
                result = best.Invoke(target, InvokeFlags, null, args, null);
            }
            LuaAPI.lua_checkstack(L, ps.Length + 2);
            int n = 0;
            if (ctor != null || ((MethodInfo)best).ReturnType != typeof(void))
            {
                PushAny(L, result);
                n++;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType.IsByRef)
                {
                    PushAny(L, args[i]);
                    n++;
                }
            }
            return n;
        }

        static bool IsParams(ParameterInfo[] ps, int i)
        {
            return i == ps.Length - 1 && ps[i].ParameterType.IsArray && ps[i].IsDefined(typeof(ParamArrayAttribute), false);
        }

        // Out parameters take no Lua argument (their values come back as extra results).
        double MatchScore(IntPtr L, ParameterInfo[] ps, int first, int nargs)
        {
            int li = first;
            int end = first + nargs;
            double score = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                Type pt = p.ParameterType;
                if (pt.IsByRef)
                {
                    if (p.IsOut)
                    {
                        continue;
                    }
                    pt = pt.GetElementType();
                }
                if (IsParams(ps, i))
                {
                    if (end - li == 1)
                    {
                        double direct = ArgScore(L, li, pt);
                        if (direct > NoMatch)
                        {
                            score += direct;
                            li++;
                            continue;
                        }
                    }
                    Type elementType = pt.GetElementType();
                    for (; li < end; li++)
                    {
                        double s = ArgScore(L, li, elementType);
                        if (s <= NoMatch)
                        {
                            return NoMatch;
                        }
                        score += s;
                    }
                    score -= 0.5;
                    continue;
                }
                if (li >= end)
                {
                    if (p.IsOptional || p.HasDefaultValue)
                    {
                        score -= 0.1;
                        continue;
                    }
                    return NoMatch;
                }
                double sc = ArgScore(L, li, pt);
                if (sc <= NoMatch)
                {
                    return NoMatch;
                }
                score += sc;
                li++;
            }
            return li < end ? NoMatch : score;
        }

        object[] BuildArgs(IntPtr L, ParameterInfo[] ps, int first, int nargs)
        {
            object[] args = new object[ps.Length];
            int li = first;
            int end = first + nargs;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                Type pt = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                if (p.ParameterType.IsByRef && p.IsOut)
                {
                    args[i] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
                    continue;
                }
                if (IsParams(ps, i))
                {
                    if (end - li == 1 && ArgScore(L, li, pt) > NoMatch)
                    {
                        args[i] = GetObject(L, li, pt);
                        li++;
                        continue;
                    }
                    Type elementType = pt.GetElementType();
                    Array array = Array.CreateInstance(elementType, Math.Max(0, end - li));
                    for (int k = 0; li < end; li++, k++)
                    {
                        array.SetValue(GetObject(L, li, elementType), k);
                    }
                    args[i] = array;
                    continue;
                }
                if (li >= end)
                {
                    args[i] = p.HasDefaultValue ? p.DefaultValue : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
                    continue;
                }
                args[i] = GetObject(L, li++, pt);
            }
            return args;
        }

        // How well the Lua value at index fits a parameter of type t: NoMatch, or higher is better.
        internal double ArgScore(IntPtr L, int index, Type t)
        {
            if (t.IsByRef)
            {
                t = t.GetElementType();
            }
            Type underlying = Nullable.GetUnderlyingType(t);
            LuaTypes lt = LuaAPI.lua_type(L, index);
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE)
            {
                return !t.IsValueType || underlying != null ? 1 : NoMatch;
            }
            if (underlying != null)
            {
                t = underlying;
            }
            if (t == typeof(object))
            {
                return 0.5;
            }
            switch (lt)
            {
                case LuaTypes.LUA_TBOOLEAN:
                    return t == typeof(bool) ? 2 : NoMatch;
                case LuaTypes.LUA_TNUMBER:
                    if (t.IsEnum)
                    {
                        return 1;
                    }
                    bool isInteger = LuaAPI.lua_isinteger(L, index) != 0;
                    switch (Type.GetTypeCode(t))
                    {
                        case TypeCode.SByte:
                        case TypeCode.Byte:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                            return isInteger ? 2 : 1;
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            return isInteger ? 1.5 : 2;
                    }
                    return t.IsAssignableFrom(typeof(long)) ? 0.5 : NoMatch;
                case LuaTypes.LUA_TSTRING:
                    if (t == typeof(string))
                    {
                        return 2;
                    }
                    return t == typeof(byte[]) || t.IsAssignableFrom(typeof(string)) ? 0.5 : NoMatch;
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return t == typeof(IntPtr) ? 2 : NoMatch;
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, index);
                    if (o == null)
                    {
                        return NoMatch;
                    }
                    if (o.GetType() == t)
                    {
                        return 2;
                    }
                    return t.IsInstanceOfType(o) ? 1.5 : NoMatch;
                case LuaTypes.LUA_TTABLE:
                    if (t == typeof(LuaTable))
                    {
                        return 2;
                    }
                    if (t.IsAssignableFrom(typeof(LuaTable)))
                    {
                        return 0.5;
                    }
                    if (t.IsArray || IsGeneric(t, typeof(List<>), out _) || IsGeneric(t, typeof(Dictionary<,>), out _))
                    {
                        return 1;
                    }
                    return t.IsValueType && !t.IsPrimitive && !t.IsEnum ? 1 : NoMatch;
                case LuaTypes.LUA_TFUNCTION:
                    if (t == typeof(LuaFunction))
                    {
                        return 2;
                    }
                    if (IsDelegateType(t))
                    {
                        return 1.5;
                    }
                    return t.IsAssignableFrom(typeof(LuaFunction)) ? 0.5 : NoMatch;
            }
            return NoMatch;
        }

        // ---------------------------------------------------------------- metamethods of objects

        int ObjectToString(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            LuaAPI.lua_pushstring(L, o == null ? "(gone C# object)" : (o.ToString() ?? o.GetType().FullName));
            return 1;
        }

        int Length(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            ICollection collection = o as ICollection;
            if (collection == null)
            {
                return LuaAPI.luaL_error(L, "attempt to get length of " + o);
            }
            LuaAPI.lua_pushinteger(L, collection.Count);
            return 1;
        }

        // A C# delegate called from Lua.
        int CallDelegate(IntPtr L)
        {
            Delegate d = FastGetCSObj(L, 1) as Delegate;
            if (d == null)
            {
                return LuaAPI.luaL_error(L, "attempt to call a C# object that is not a delegate");
            }
            MethodInfo invoke = d.GetType().GetMethod("Invoke");
            return InvokeBest(L, d.GetType().Name, new MethodBase[] { invoke }, d, 2);
        }

        // Lua operators on C# objects go to the operator methods of either operand's type;
        // == and < fall back to Equals and IComparable.
        int Operator(IntPtr L, string op, bool unary)
        {
            if (unary)
            {
                LuaAPI.lua_settop(L, 1);
            }
            int top = LuaAPI.lua_gettop(L);
            object a = GetObject(L, 1, typeof(object));
            object b = top >= 2 ? GetObject(L, 2, typeof(object)) : null;
            List<MethodBase> candidates = new List<MethodBase>();
            foreach (object operand in new[] { a, b })
            {
                if (operand == null || operand.GetType().IsPrimitive)
                {
                    continue;
                }
                foreach (MethodInfo m in operand.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                {
                    if (m.Name == op && m.GetParameters().Length == top && !candidates.Contains(m))
                    {
                        candidates.Add(m);
                    }
                }
            }
            foreach (MethodBase m in candidates)
            {
                if (MatchScore(L, m.GetParameters(), 1, top) > NoMatch)
                {
                    return InvokeBest(L, op, candidates.ToArray(), null, 1);
                }
            }
            if (op == "op_Equality")
            {
                LuaAPI.lua_pushboolean(L, Equals(a, b));
                return 1;
            }
            IComparable comparable = a as IComparable;
            if (comparable != null && (op == "op_LessThan" || op == "op_LessThanOrEqual"))
            {
                int c = comparable.CompareTo(b);
                LuaAPI.lua_pushboolean(L, op == "op_LessThan" ? c < 0 : c <= 0);
                return 1;
            }
            return LuaAPI.luaL_error(L, "no operator " + op + " for " + a + " and " + b);
        }
    }
}
