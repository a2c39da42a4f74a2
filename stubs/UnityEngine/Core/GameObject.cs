// Stand-in for Unity's GameObject: components, activity, tags, the scene registry and placeholders.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        // Every GameObject of the loaded scenes, in creation order (assets are not listed).
        internal static readonly List<GameObject> s_All = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        // An asset (a loaded prefab) is not in any scene: no lifecycle, not found by the Find family.
        internal bool m_IsAsset;
        // Stands in for a prefab or scene object that the repo lacks (see Placeholder).
        internal bool m_Placeholder;
        // Named by a scene text, whose parents hold what it gives them: looking up to them adds nothing.
        internal bool m_Described;
        // The scene the object was made in (see SceneManagement).
        internal int m_SceneHandle = Loop.ActiveSceneHandle;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false, Array.IndexOf(components, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in components)
                if (t != typeof(Transform) && t != typeof(RectTransform))
                    AddComponent(t);
        }

        internal GameObject(string name, bool asset, bool rect)
        {
            this.name = name;
            m_IsAsset = asset;
            Transform tr = rect ? new RectTransform() : new Transform();
            tr.m_GameObject = this;
            m_Transform = tr;
            m_Components.Add(tr);
            if (!asset)
                s_All.Add(this);
        }

        // A blank stand-in object named after what it stands in for.
        internal static GameObject CreatePlaceholder(string name, Transform parent, bool asset)
        {
            GameObject go = new GameObject(name, asset, true);
            go.m_Placeholder = true;
            if (parent != null)
                go.m_Transform.SetParent(parent, false);
            return go;
        }

        internal bool IsPlaceholder
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (t.m_GameObject.m_Placeholder)
                        return true;
                return false;
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any value is stored here; Unity allows only layers 0 to 31 and logs an error for others.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// The setter accepts any string in this stub, unlike Unity, which throws a UnityException
        /// for a tag not defined in the tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool isStatic { get; set; }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed)
                    return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf)
                        return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
                return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now)
                Lifecycle.HierarchyActivityChanged(this, now);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                return m_Transform;
            if (componentType == typeof(RectTransform))
                return m_Transform.ToRect();
            // Types named by [RequireComponent] on the new component are never added here, unlike
            // Unity, whose AddComponent adds them as well.
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Serializer.InitDefaults(c);
            if (SceneText.Building)
                SceneText.Defer(c);
            else if (IsPlaceholder)
                Placeholder.FillFields(c);
            if (!m_IsAsset && !SceneText.Building)
                Lifecycle.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            // This differs from Unity, whose GetComponent never adds a component. Here a missing
            // component is created and returned when the object or one of its ancestors is a
            // placeholder and Placeholder.CanAdd allows the type.
            if (Placeholder.CanAdd(type) && IsPlaceholder)
                return AddComponent(type);
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t)
                    list.Add(t);
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            Component found = FindInChildren(type, includeInactive);
            if (found == null && Placeholder.CanAdd(type) && IsPlaceholder)
                return AddComponent(type);
            return found;
        }

        // The object asked is searched whatever its state; below it, inactive children are left out.
        Component FindInChildren(Type type, bool includeInactive)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            foreach (Transform child in m_Transform.m_Children)
            {
                if (!includeInactive && !child.m_GameObject.m_ActiveSelf)
                    continue;
                Component c = child.m_GameObject.FindInChildren(type, includeInactive);
                if (c != null)
                    return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !m_ActiveSelf)
                return;
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t)
                    list.Add(t);
            foreach (Transform child in m_Transform.m_Children)
                child.m_GameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
                foreach (Component c in t.m_GameObject.m_Components)
                    if (!c.m_Destroyed && c is T found)
                        return found;
            // Unity never adds a component here. This stub creates one when this object or an
            // ancestor is a placeholder, the object is not m_Described and Placeholder.CanAdd
            // allows the type.
            if (Placeholder.CanAdd(typeof(T)) && IsPlaceholder && !m_Described)
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        // ---- find ----

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            bool path = name.IndexOf('/') >= 0;
            string trimmed = name.TrimStart('/');
            foreach (GameObject go in s_All.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy)
                    continue;
                if (!path)
                {
                    if (go.name == name)
                        return go;
                }
                else if (go.m_Transform.m_Parent == null)
                {
                    int slash = trimmed.IndexOf('/');
                    if (slash > 0 && go.name == trimmed.Substring(0, slash))
                    {
                        Transform t = go.m_Transform.FindExisting(trimmed.Substring(slash + 1));
                        if (t != null && t.m_GameObject.activeInHierarchy)
                            return t.m_GameObject;
                    }
                    else if (go.name == trimmed)
                        return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag simply matches nothing here and gives null, unlike Unity, which
            // throws a UnityException for a tag that is not defined.
            foreach (GameObject go in s_All.ToArray())
                if (!go.m_Destroyed && go.activeInHierarchy && go.tag == tag)
                    return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_All.ToArray())
                if (!go.m_Destroyed && go.activeInHierarchy && go.tag == tag)
                    list.Add(go);
            return list.ToArray();
        }
    }
}
