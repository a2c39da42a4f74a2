// Stand-in for Unity's scene and prefab files: the plain text form of the objects, components and Inspector values that a scene or view holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// One plain text form for the scene table's roots, a scene bundle's <c>&lt;Scene&gt;.unity</c> entry and
    /// a view skeleton (<c>Resources/&lt;View&gt;.prefab</c>). One line each, indented two spaces a level:
    /// <code>
    /// # a comment
    /// Name                      an object (a placeholder, as everything the repo lacks)
    /// Name -                    one that starts inactive
    /// Name : Class, Class       with components (class names, namespace included)
    ///   .field = value          an Inspector value of the object above: a serialized field or a settable
    ///                           property of its components (those the line names first), then of its
    ///                           Transform, then of the GameObject (tag, layer)
    ///   .list[1].field = value  into lists, arrays and [Serializable] classes (lists grow as needed)
    /// : Class                   (top level, in a view skeleton) a component of the view's root
    /// .field = value            (top level, in a view skeleton) a value of the view's root
    /// </code>
    /// Values: numbers, true/false, enum names, text (as written; "quoted" keeps spaces), (x, y[, z[, w]])
    /// for vectors, rects and colours, [a, b, c] for lists, null (a reference field left empty: no placeholder
    /// fills it), and @path for a reference to an object of
    /// the same text (path from the top level: Root/Child/...; the field's type picks the GameObject, its
    /// Transform or its component), or $Name for a project asset such as a prefab (Resources.Load(Name)); a TextAsset is its path under Resources. An
    /// object line that names a child which a text before it already made adds to that child, so a scene's
    /// texts (the table's, the bundle's) build one scene. As in Unity, all objects and values are in place
    /// before the first Awake, which runs in the order of the lines. Looking up from an object a text names
    /// (GetComponentInParent) finds only the components the texts give its parents.
    /// </summary>
    public static class SceneText
    {
        sealed class Member
        {
            internal GameObject Target;
            internal List<Component> Components;
            internal string Path;
            internal string Value;
            internal string Where;
        }

        // Components added while a text is being built wait here for their values, then go live.
        [ThreadStatic] static List<Component> s_Pending;

        // Reference fields a text sets to null: left empty, as an Inspector field left unset, not filled.
        [ThreadStatic] static HashSet<(Component, string)> s_Unset;

        internal static bool Building
        {
            get { return s_Pending != null; }
        }

        internal static void Defer(Component c)
        {
            s_Pending.Add(c);
        }

        /// <summary>
        /// Builds the texts, in order, under parent (the active scene's roots when null); answers the objects
        /// of the top level.
        /// </summary>
        public static List<GameObject> Build(Transform parent, params string[] texts)
        {
            List<GameObject> top = new List<GameObject>();
            List<Member> members = new List<Member>();
            // A text built inside another (a view skeleton under a new object) goes live with the outer one.
            List<Component> outer = s_Pending;
            List<Component> pending = outer ?? new List<Component>();
            if (outer == null)
                s_Unset = new HashSet<(Component, string)>();
            s_Pending = pending;
            try
            {
                foreach (string text in texts)
                    if (!string.IsNullOrEmpty(text))
                        Parse(parent, text, top, members);
                foreach (Member m in members)
                    Assign(m, parent, top);
            }
            finally
            {
                s_Pending = outer;
            }
            if (outer != null)
                return top;
            foreach (Component c in pending)
            {
                if (c.m_Destroyed)
                    continue;
                if (c.m_GameObject.IsPlaceholder)
                    Placeholder.FillFields(c, s_Unset);
                if (!c.m_GameObject.m_IsAsset)
                    Lifecycle.Added(c);
            }
            return top;
        }

        static void Parse(Transform parent, string text, List<GameObject> top, List<Member> members)
        {
            HashSet<GameObject> made = new HashSet<GameObject>();
            // The object of each level so far, with the components its line named.
            List<GameObject> levels = new List<GameObject>();
            List<List<Component>> named = new List<List<Component>>();
            List<Component> rootNamed = new List<Component>();
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd();
                string trimmed = line.TrimStart();
                if (trimmed.Length == 0 || trimmed.StartsWith("#", StringComparison.Ordinal))
                    continue;
                int depth = (line.Length - trimmed.Length) / 2;
                string where = "line " + (n + 1) + ": " + trimmed;
                if (trimmed.StartsWith(".", StringComparison.Ordinal))
                {
                    int eq = trimmed.IndexOf('=');
                    if (eq < 0)
                        throw new FormatException("scene text: no '=' in " + where);
                    GameObject target = depth == 0 ? (parent == null ? null : parent.m_GameObject) : depth - 1 < levels.Count ? levels[depth - 1] : null;
                    if (target == null)
                        throw new FormatException("scene text: no object for " + where);
                    members.Add(new Member
                    {
                        Target = target,
                        Components = depth == 0 ? rootNamed : named[depth - 1],
                        Path = trimmed.Substring(1, eq - 1).Trim(),
                        Value = trimmed.Substring(eq + 1).Trim(),
                        Where = where,
                    });
                    continue;
                }
                if (trimmed.StartsWith(":", StringComparison.Ordinal) && depth == 0 && parent != null)
                {
                    AddComponents(parent.m_GameObject, trimmed.Substring(1), rootNamed, where);
                    continue;
                }
                depth = Math.Min(depth, levels.Count);
                int colon = trimmed.IndexOf(':');
                string head = (colon < 0 ? trimmed : trimmed.Substring(0, colon)).Trim();
                bool inactive = head.EndsWith(" -", StringComparison.Ordinal) || head == "-";
                string name = inactive ? head.Substring(0, head.Length - 1).Trim() : head;
                Transform under = depth == 0 ? parent : levels[depth - 1].m_Transform;
                GameObject go = Existing(under, name, made);
                if (go == null)
                {
                    go = GameObject.CreatePlaceholder(name, under, under != null && under.m_GameObject.m_IsAsset);
                    // A scene's view takes its skeleton; a view skeleton describes its own children.
                    if (parent == null)
                        Resources.ApplySkeleton(go, name);
                    made.Add(go);
                }
                go.m_Described = true;
                if (inactive)
                    go.m_ActiveSelf = false;
                List<Component> comps = new List<Component>();
                if (colon >= 0)
                    AddComponents(go, trimmed.Substring(colon + 1), comps, where);
                levels.RemoveRange(depth, levels.Count - depth);
                named.RemoveRange(depth, named.Count - depth);
                levels.Add(go);
                named.Add(comps);
                if (depth == 0 && !top.Contains(go))
                    top.Add(go);
            }
        }

        // A child (a root when under is null) of that name that an earlier text made; null when none.
        static GameObject Existing(Transform under, string name, HashSet<GameObject> madeByThisText)
        {
            IEnumerable<GameObject> candidates;
            if (under != null)
            {
                List<GameObject> children = new List<GameObject>();
                foreach (Transform t in under.m_Children)
                    children.Add(t.m_GameObject);
                candidates = children;
            }
            else
                candidates = SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
            foreach (GameObject g in candidates)
                if (g.name == name && !g.m_Destroyed && !madeByThisText.Contains(g))
                    return g;
            return null;
        }

        static void AddComponents(GameObject go, string list, List<Component> into, string where)
        {
            foreach (string raw in list.Split(','))
            {
                string typeName = raw.Trim();
                if (typeName.Length == 0)
                    continue;
                Type t = FindType(typeName);
                if (t == null)
                {
                    Debug.LogError("[scene] no class " + typeName + " in the build (" + where + ")");
                    continue;
                }
                Component c = null;
                foreach (Component existing in go.m_Components)
                    if (!existing.m_Destroyed && existing.GetType() == t)
                        c = existing;
                into.Add(c ?? go.AddComponent(t));
            }
        }

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        static Type FindType(string name)
        {
            Type t;
            if (s_Types.TryGetValue(name, out t))
                return t;
            t = Type.GetType(name + ", Assembly-CSharp");
            if (t == null)
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = a.GetType(name)) != null)
                        break;
            // A library the game references that nothing has loaded yet (e.g. SuperScrollView).
            if (t == null && Type.GetType("ToolKit, Assembly-CSharp") is Type game)
                foreach (AssemblyName r in game.Assembly.GetReferencedAssemblies())
                    if ((t = Assembly.Load(r).GetType(name)) != null)
                        break;
            if (t != null && !typeof(Component).IsAssignableFrom(t))
                t = null;
            s_Types[name] = t;
            return t;
        }

        // ---- values ----

        const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Assign(Member m, Transform parent, List<GameObject> top)
        {
            string[] segments = m.Path.Split('.');
            string first = Name(segments[0]);
            List<object> owners = new List<object>();
            owners.AddRange(m.Components);
            foreach (Component c in m.Target.m_Components)
                if (!(c is Transform) && !owners.Contains(c))
                    owners.Add(c);
            owners.Add(m.Target.m_Transform);
            owners.Add(m.Target);
            foreach (object owner in owners)
            {
                if (Find(owner.GetType(), first) == null)
                    continue;
                try
                {
                    Set(owner, segments, 0, m, parent, top);
                }
                catch (Exception e) when (!(e is FormatException))
                {
                    throw new FormatException("scene text: cannot set " + m.Where + " (" + e.Message + ")", e);
                }
                return;
            }
            throw new FormatException("scene text: no member " + first + " on " + m.Target.name + " (" + m.Where + ")");
        }

        static string Name(string segment)
        {
            int b = segment.IndexOf('[');
            return (b < 0 ? segment : segment.Substring(0, b)).Trim();
        }

        static int Index(string segment)
        {
            int b = segment.IndexOf('[');
            return b < 0 ? -1 : int.Parse(segment.Substring(b + 1, segment.IndexOf(']') - b - 1), CultureInfo.InvariantCulture);
        }

        static MemberInfo Find(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Instance | BindingFlags.DeclaredOnly);
                if (f != null && !f.IsInitOnly)
                    return f;
                PropertyInfo p = t.GetProperty(name, Instance | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                    return p;
            }
            return null;
        }

        static Type TypeOf(MemberInfo member)
        {
            return member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
        }

        static object Get(MemberInfo member, object owner)
        {
            return member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);
        }

        static void Put(MemberInfo member, object owner, object value)
        {
            if (member is FieldInfo f)
                f.SetValue(owner, value);
            else
                ((PropertyInfo)member).SetValue(owner, value);
        }

        // Sets segments[i..] on owner; answers owner (a boxed struct comes back changed).
        static object Set(object owner, string[] segments, int i, Member m, Transform parent, List<GameObject> top)
        {
            string segment = segments[i];
            MemberInfo member = Find(owner.GetType(), Name(segment));
            if (member == null)
                throw new FormatException("scene text: no member " + Name(segment) + " on " + owner.GetType().Name + " (" + m.Where + ")");
            Type type = TypeOf(member);
            int index = Index(segment);
            bool last = i == segments.Length - 1;
            if (index < 0)
            {
                object value = last ? Parse(m.Value, type, m, parent, top) : Set(Get(member, owner) ?? New(type), segments, i + 1, m, parent, top);
                if (last && value == null && owner is Component c)
                    s_Unset.Add((c, member.Name));
                Put(member, owner, value);
                return owner;
            }
            Type element = Element(type);
            IList list = (IList)Get(member, owner);
            if (type.IsArray)
            {
                Array grown = Array.CreateInstance(element, Math.Max(index + 1, list == null ? 0 : list.Count));
                if (list != null)
                    ((Array)list).CopyTo(grown, 0);
                list = grown;
            }
            else
            {
                if (list == null)
                    list = (IList)Activator.CreateInstance(type);
                while (list.Count <= index)
                    list.Add(element.IsValueType ? Activator.CreateInstance(element) : element == typeof(string) ? "" : typeof(Object).IsAssignableFrom(element) ? null : New(element));
            }
            list[index] = last ? Parse(m.Value, element, m, parent, top) : Set(list[index] ?? New(element), segments, i + 1, m, parent, top);
            Put(member, owner, list);
            return owner;
        }

        static Type Element(Type listType)
        {
            if (listType.IsArray)
                return listType.GetElementType();
            if (listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(List<>))
                return listType.GetGenericArguments()[0];
            throw new FormatException("not a list: " + listType.Name);
        }

        static object New(Type t)
        {
            object o = t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);
            if (!t.IsValueType)
                Serializer.InitDefaults(o);
            return o;
        }

        static object Parse(string value, Type type, Member m, Transform parent, List<GameObject> top)
        {
            if (value == "null" && !type.IsValueType)
                return null;
            if (type == typeof(string))
                return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
            if (type.IsEnum)
                return Enum.Parse(type, value.Trim(), true);
            if (type == typeof(bool))
                return bool.Parse(value.Trim());
            if (type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(value.Trim(), type, CultureInfo.InvariantCulture);
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = Element(type);
                List<string> items = Split(Inner(value, '[', ']', m));
                IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int k = 0; k < items.Count; k++)
                {
                    object item = Parse(items[k], element, m, parent, top);
                    if (type.IsArray)
                        list[k] = item;
                    else
                        list.Add(item);
                }
                return list;
            }
            if (type == typeof(TextAsset) && !value.Trim().StartsWith("@", StringComparison.Ordinal))
                return Resources.Load(value.Trim(), type) ?? throw new FormatException("scene text: no text asset " + value + " in Resources (" + m.Where + ")");
            if (typeof(Object).IsAssignableFrom(type))
                return Reference(value.Trim(), type, m, parent, top);
            if (type.IsValueType)
            {
                List<string> parts = Split(Inner(value, '(', ')', m));
                object[] args = new object[parts.Count];
                foreach (ConstructorInfo ctor in type.GetConstructors())
                {
                    ParameterInfo[] ps = ctor.GetParameters();
                    if (ps.Length != parts.Count)
                        continue;
                    for (int k = 0; k < ps.Length; k++)
                        args[k] = Convert.ChangeType(parts[k], ps[k].ParameterType, CultureInfo.InvariantCulture);
                    return ctor.Invoke(args);
                }
            }
            throw new FormatException("scene text: cannot read '" + value + "' as " + type.Name + " (" + m.Where + ")");
        }

        static string Inner(string value, char open, char close, Member m)
        {
            string v = value.Trim();
            if (v.Length < 2 || v[0] != open || v[v.Length - 1] != close)
                throw new FormatException("scene text: expected " + open + "..." + close + " (" + m.Where + ")");
            return v.Substring(1, v.Length - 2);
        }

        // Items split at the commas outside brackets and quotes.
        static List<string> Split(string inner)
        {
            List<string> items = new List<string>();
            if (inner.Trim().Length == 0)
                return items;
            int level = 0, start = 0;
            bool quoted = false;
            for (int k = 0; k < inner.Length; k++)
            {
                char ch = inner[k];
                if (ch == '"')
                    quoted = !quoted;
                else if (!quoted && (ch == '(' || ch == '['))
                    level++;
                else if (!quoted && (ch == ')' || ch == ']'))
                    level--;
                else if (!quoted && level == 0 && ch == ',')
                {
                    items.Add(inner.Substring(start, k - start).Trim());
                    start = k + 1;
                }
            }
            items.Add(inner.Substring(start).Trim());
            return items;
        }

        static Object Reference(string value, Type type, Member m, Transform parent, List<GameObject> top)
        {
            if (value.StartsWith("$", StringComparison.Ordinal))
                return Resources.Load(value.Substring(1), type);
            if (!value.StartsWith("@", StringComparison.Ordinal))
                throw new FormatException("scene text: a reference is @path or $Asset (" + m.Where + ")");
            string[] names = value.Substring(1).Split('/');
            GameObject go = null;
            IEnumerable<GameObject> level = top;
            if (parent != null)
            {
                List<GameObject> children = new List<GameObject>();
                foreach (Transform t in parent.m_Children)
                    children.Add(t.m_GameObject);
                level = children;
            }
            foreach (string name in names)
            {
                go = null;
                foreach (GameObject g in level)
                    if (g.name == name)
                    {
                        go = g;
                        break;
                    }
                if (go == null)
                    throw new FormatException("scene text: no object " + value + " (" + m.Where + ")");
                List<GameObject> children = new List<GameObject>();
                foreach (Transform t in go.m_Transform.m_Children)
                    children.Add(t.m_GameObject);
                level = children;
            }
            if (type == typeof(GameObject) || type == typeof(Object))
                return go;
            if (typeof(Transform).IsAssignableFrom(type))
                return type == typeof(RectTransform) ? go.m_Transform.ToRect() : go.m_Transform;
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            return go.AddComponent(type);
        }
    }
}
