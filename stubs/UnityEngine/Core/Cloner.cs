// Stand-in for Unity's serializer as Instantiate and prefabs use it, and the placeholders for missing prefabs and art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine.StandIn
{
    /// <summary>Which fields Unity serializes, and the values a freshly deserialized object has.</summary>
    internal static class Serializer
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Serialized fields of a type and its bases, down to (not including) the engine's own base classes.
        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] result;
            if (s_Fields.TryGetValue(type, out result))
                return result;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (IsSerialized(f))
                        list.Add(f);
            result = list.ToArray();
            s_Fields[type] = result;
            return result;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
                return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                return false;
            return IsSerializableType(f.FieldType, 0);
        }

        internal static bool IsSerializableType(Type t, int depth)
        {
            if (t.IsPointer || typeof(Delegate).IsAssignableFrom(t) || depth > 2)
                return false;
            if (typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(t.GetGenericArguments()[0], depth + 1);
            if (t.IsInterface || t.IsAbstract || t.IsGenericTypeDefinition)
                return false;
            string ns = t.Namespace ?? "";
            if (ns == "System" || ns.StartsWith("System."))
                return false;
            if (t.IsValueType && ns.StartsWith("UnityEngine"))
                return true;
            return t.IsSerializable;
        }

        static bool IsEvent(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.FullName == "UnityEngine.Events.UnityEventBase")
                    return true;
            return false;
        }

        static object NewInstance(Type t)
        {
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        // Null strings, arrays, lists and serializable classes become empty, as after deserialization.
        internal static void InitDefaults(object target, int depth = 0)
        {
            if (depth > 6)
                return;
            FieldInfo[] fields = target is Object ? Fields(target.GetType()) : PlainFields(target.GetType());
            foreach (FieldInfo f in fields)
            {
                Type t = f.FieldType;
                if (typeof(Object).IsAssignableFrom(t) || t.IsValueType || f.GetValue(target) != null)
                    continue;
                object v;
                if (t == typeof(string))
                    v = "";
                else if (t.IsArray)
                    v = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    v = Activator.CreateInstance(t);
                else
                {
                    v = NewInstance(t);
                    if (!IsEvent(t))
                        InitDefaults(v, depth + 1);
                }
                f.SetValue(target, v);
            }
        }

        // Serialized fields of a plain [Serializable] class or struct.
        static FieldInfo[] PlainFields(Type type)
        {
            FieldInfo[] result;
            if (s_Fields.TryGetValue(type, out result))
                return result;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (IsSerialized(f))
                        list.Add(f);
            result = list.ToArray();
            s_Fields[type] = result;
            return result;
        }

        // A copy of a serialized value; references to objects of the cloned tree point at their clones.
        internal static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null)
                return null;
            if (v is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal)
                return v;
            if (t.IsArray)
            {
                Array src = (Array)v;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                    dst.SetValue(CloneValue(src.GetValue(i), map, depth + 1), i);
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                    dst.Add(CloneValue(e, map, depth + 1));
                return dst;
            }
            if (IsEvent(t))
                return NewInstance(t);
            if (depth > 6 || (t.IsValueType && (t.Namespace ?? "").StartsWith("UnityEngine")))
                return v;
            object copy = t.IsValueType ? v : NewInstance(t);
            foreach (FieldInfo f in PlainFields(t))
                f.SetValue(copy, CloneValue(f.GetValue(v), map, depth + 1));
            return copy;
        }
    }

    internal static class Cloner
    {
        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original is null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo is null && original is Component comp)
                srcGo = comp.m_GameObject;
            if (srcGo is null)
            {
                Object copy = (Object)s_MemberwiseClone.Invoke(original, null);
                copy.m_InstanceId = new Object().m_InstanceId;
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> added = new List<Component>();
            Vector3 worldPos = srcGo.m_Transform.position;
            Quaternion worldRot = srcGo.m_Transform.rotation;
            GameObject root = CloneTree(srcGo, map, added);
            root.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component src))
                    continue;
                Component dst = (Component)pair.Value;
                foreach (FieldInfo f in Serializer.Fields(src.GetType()))
                    f.SetValue(dst, Serializer.CloneValue(f.GetValue(src), map, 0));
                if (src is Behaviour sb)
                    ((Behaviour)dst).SetEnabledSilently(sb.enabled);
            }

            Transform rt = root.m_Transform;
            if (parent != null)
            {
                rt.m_Parent = parent;
                parent.m_Children.Add(rt);
                root.m_SceneHandle = parent.m_GameObject.m_SceneHandle;
            }
            if (position.HasValue)
            {
                rt.position = position.Value;
                rt.rotation = rotation.Value;
            }
            else if (worldSpace && parent != null)
            {
                rt.position = worldPos;
                rt.rotation = worldRot;
            }

            foreach (Component c in added)
                if (!c.m_Destroyed)
                    Lifecycle.Added(c);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> added)
        {
            GameObject go = new GameObject(src.name, false, src.m_Transform is RectTransform);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            go.m_Placeholder = src.m_Placeholder || (src.m_IsAsset && src.IsPlaceholder);
            map[src] = go;
            map[src.m_Transform] = go.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.m_GameObject = go;
                go.m_Components.Add(d);
                map[c] = d;
                added.Add(d);
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                GameObject cg = CloneTree(child.m_GameObject, map, added);
                cg.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cg.m_Transform);
            }
            return go;
        }
    }

    /// <summary>
    /// Placeholders stand in for the prefabs, scenes and art the repo lacks: under a placeholder, Find and
    /// GetChild make missing children, GetComponent adds a missing component, and a component added there
    /// gets its null Inspector references (not those hidden from the Inspector) filled with placeholder
    /// children named after the field.
    /// </summary>
    internal static class Placeholder
    {
        [ThreadStatic] static List<Type> s_Filling;

        internal static bool CanAdd(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
        }

        internal static void FillFields(Component c, HashSet<(Component, string)> unset = null)
        {
            Type type = c.GetType();
            if (s_Filling == null)
                s_Filling = new List<Type>();
            if (s_Filling.Contains(type))
                return;
            s_Filling.Add(type);
            try
            {
                foreach (FieldInfo f in Serializer.Fields(type))
                {
                    // A field hidden from the Inspector is one no scene sets; one a scene text sets to null stays so.
                    if (f.IsDefined(typeof(HideInInspector), true) || unset != null && unset.Contains((c, f.Name)))
                        continue;
                    Type ft = f.FieldType;
                    FillAssetList(c, f);
                    // A render texture is a target the code renders into, not art: a camera without one draws to the screen.
                    if (!typeof(Object).IsAssignableFrom(ft) || ft == typeof(RenderTexture) || !((f.GetValue(c) as Object) is null))
                        continue;
                    Object v = Make(c.m_GameObject.m_Transform, f.Name, ft);
                    if (!(v is null))
                        f.SetValue(c, v);
                }
            }
            finally
            {
                s_Filling.Remove(type);
            }
        }

        // How many blank assets stand in for an empty list of art (clips, sprites...) that the code indexes.
        const int AssetListLength = 128;

        // An empty serialized array or list of assets gets blank ones, named after the field and index.
        static void FillAssetList(Component c, FieldInfo f)
        {
            Type ft = f.FieldType;
            Type element = ft.IsArray ? ft.GetElementType()
                : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
            if (element == null || !typeof(Object).IsAssignableFrom(element) || element == typeof(GameObject)
                || typeof(Component).IsAssignableFrom(element) || element.IsAbstract && element != typeof(Texture))
                return;
            IList current = f.GetValue(c) as IList;
            if (current != null && current.Count > 0)
                return;
            IList list = ft.IsArray ? Array.CreateInstance(element, AssetListLength) : (IList)Activator.CreateInstance(ft);
            for (int i = 0; i < AssetListLength; i++)
            {
                Object blank = Assets.Blank(element, f.Name + "_" + i);
                if (ft.IsArray)
                    list[i] = blank;
                else
                    list.Add(blank);
            }
            f.SetValue(c, list);
        }

        static Transform ChildFor(Transform owner, string name)
        {
            foreach (Transform t in owner.m_Children)
                if (t.m_GameObject.name == name)
                    return t;
            return GameObject.CreatePlaceholder(name, owner, owner.m_GameObject.m_IsAsset).m_Transform;
        }

        static Object Make(Transform owner, string name, Type type)
        {
            if (type == typeof(GameObject))
                return ChildFor(owner, name).m_GameObject;
            if (typeof(Transform).IsAssignableFrom(type))
                return ChildFor(owner, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (!CanAdd(type) || s_Filling.Contains(type) || type == typeof(UI.ToggleGroup))
                    return null;
                // One level down, as a prefab's text sits in its button or panel: code that reaches the
                // component's parent reaches that holder, not the owner.
                return ChildFor(ChildFor(owner, name), name).m_GameObject.GetComponent(type);
            }
            return Assets.Blank(type, name);
        }
    }
}

namespace UnityEngine
{
    public partial class Behaviour
    {
        // Sets the flag without lifecycle calls (used while cloning, before the clone is live).
        internal void SetEnabledSilently(bool value)
        {
            m_Enabled = value;
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>For the start and the tests: blank stand-in objects for the scene objects the repo lacks.</summary>
    public static class Placeholders
    {
        /// <summary>
        /// A placeholder scene object (see Placeholder), under parent when given; with the children of the
        /// view skeleton of that name when one ships (Resources/&lt;name&gt;.prefab).
        /// </summary>
        public static GameObject Create(string name, Transform parent = null)
        {
            GameObject go = GameObject.CreatePlaceholder(name, parent, false);
            Resources.ApplySkeleton(go, name);
            return go;
        }
    }
}
