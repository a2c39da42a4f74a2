// Stand-in for Unity's message dispatch: Awake/OnEnable/Start/Update..., coroutines and Invoke, as the player runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<(Type, string), MethodInfo> s_ByName = new Dictionary<(Type, string), MethodInfo>();

        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static bool IsEngineBase(Type t)
        {
            return t == null || t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
        }

        // The most derived parameterless method of that name, private ones of base classes included.
        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo m;
            if (s_Cache.TryGetValue((type, name), out m))
                return m;
            for (Type t = type; !IsEngineBase(t) && m == null; t = t.BaseType)
                m = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
            s_Cache[(type, name)] = m;
            return m;
        }

        // A method found by name for Invoke and StartCoroutine(string): no parameter or one.
        internal static MethodInfo FindByName(Type type, string name)
        {
            MethodInfo m;
            if (s_ByName.TryGetValue((type, name), out m))
                return m;
            for (Type t = type; !IsEngineBase(t) && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(Declared))
                    if (mi.Name == name && mi.GetParameters().Length <= 1)
                    {
                        m = mi;
                        break;
                    }
            s_ByName[(type, name)] = m;
            return m;
        }

        internal static void Send(Component c, string name, object[] args = null)
        {
            MethodInfo m = args == null ? Find(c.GetType(), name) : FindByName(c.GetType(), name);
            if (m == null)
                return;
            Call(c, m, args);
        }

        internal static void Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    internal static class Lifecycle
    {
        // Components of scene objects in the order they were added.
        static readonly List<Component> s_Live = new List<Component>();
        static readonly List<Component> s_PendingStart = new List<Component>();

        internal static void Clear()
        {
            s_Live.Clear();
            s_PendingStart.Clear();
        }

        static bool IsEnabled(Component c)
        {
            Behaviour b = c as Behaviour;
            return b == null || b.enabled;
        }

        internal static void Added(Component c)
        {
            if (c is Transform)
                return;
            s_Live.Add(c);
            s_PendingStart.Add(c);
            if (c.m_GameObject.activeInHierarchy)
            {
                Awake(c);
                Enable(c);
            }
        }

        static void Awake(Component c)
        {
            if (c.m_Awoken || c.m_Destroyed)
                return;
            c.m_Awoken = true;
            Messages.Send(c, "Awake");
        }

        static void Enable(Component c)
        {
            if (c.m_EnabledSeen || c.m_Destroyed || !IsEnabled(c))
                return;
            c.m_EnabledSeen = true;
            Messages.Send(c, "OnEnable");
        }

        static void Disable(Component c)
        {
            if (!c.m_EnabledSeen)
                return;
            c.m_EnabledSeen = false;
            Messages.Send(c, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject == null || b.m_GameObject.m_IsAsset || !b.m_GameObject.activeInHierarchy)
                return;
            if (b.enabled)
            {
                Awake(b);
                Enable(b);
            }
            else
                Disable(b);
        }

        static void Subtree(GameObject go, List<GameObject> list, bool activeOnly)
        {
            if (activeOnly && !go.m_ActiveSelf)
                return;
            list.Add(go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                Subtree(child.m_GameObject, list, activeOnly);
        }

        internal static void HierarchyActivityChanged(GameObject go, bool active)
        {
            if (go.m_IsAsset)
                return;
            // The object itself, whose activeSelf has just changed, and its active children.
            List<GameObject> list = new List<GameObject> { go };
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                Subtree(child.m_GameObject, list, true);
            foreach (GameObject g in list)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is Transform)
                        continue;
                    if (active)
                    {
                        if (!g.activeInHierarchy)
                            break;
                        Awake(c);
                        Enable(c);
                    }
                    else
                    {
                        Disable(c);
                        if (c is MonoBehaviour mb)
                            Coroutines.Stop(mb, co => true);
                    }
                }
            }
        }

        internal static void RunStarts()
        {
            if (s_PendingStart.Count == 0)
                return;
            foreach (Component c in s_PendingStart.ToArray())
            {
                if (c.m_Destroyed)
                {
                    s_PendingStart.Remove(c);
                    continue;
                }
                if (!c.m_GameObject.activeInHierarchy || !IsEnabled(c))
                    continue;
                s_PendingStart.Remove(c);
                c.m_Started = true;
                Messages.Send(c, "Start");
            }
        }

        internal static void Broadcast(string message)
        {
            s_Live.RemoveAll(c => c.m_Destroyed);
            foreach (Component c in s_Live.ToArray())
            {
                if (c.m_Destroyed || !c.m_Started || !IsEnabled(c) || !c.m_GameObject.activeInHierarchy)
                    continue;
                if (Messages.Find(c.GetType(), message) != null)
                    Messages.Send(c, message);
            }
        }

        /// <summary>Sends a message with arguments to every live component that has it (OnApplicationPause...).</summary>
        internal static void BroadcastAll(string message, object[] args)
        {
            foreach (Component c in s_Live.ToArray())
                if (!c.m_Destroyed && c.m_Awoken)
                    Messages.Send(c, message, args);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list, false);
            foreach (GameObject g in list)
                foreach (Component c in g.m_Components.ToArray())
                    BeforeDestroy(c);
            foreach (GameObject g in list)
                foreach (Component c in g.m_Components.ToArray())
                    if (c.m_Awoken)
                    {
                        c.m_Awoken = false;
                        Messages.Send(c, "OnDestroy");
                    }
            Transform parent = go.m_Transform.m_Parent;
            if (parent != null)
                parent.m_Children.Remove(go.m_Transform);
            foreach (GameObject g in list)
            {
                foreach (Component c in g.m_Components)
                    c.m_Destroyed = true;
                g.m_Destroyed = true;
                GameObject.s_All.Remove(g);
            }
        }

        static void BeforeDestroy(Component c)
        {
            Disable(c);
            if (c is MonoBehaviour mb)
            {
                Coroutines.Stop(mb, co => true);
                Invokes.Cancel(mb, null);
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
                return;
            }
            BeforeDestroy(c);
            if (c.m_Awoken)
            {
                c.m_Awoken = false;
                Messages.Send(c, "OnDestroy");
            }
            if (c.m_GameObject != null)
                c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();
        static bool s_InEndOfFrame;

        internal static void Clear()
        {
            foreach (Coroutine c in s_Running)
                c.m_Done = true;
            s_Running.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = owner, m_Root = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Running.Add(c);
            Step(c);
            return c;
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            s_Running.Remove(c);
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.m_Done)
                    return;
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    c.m_Stack.Push(nested);
                    continue;
                }
                c.m_Waiting = y;
                c.m_ResumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w)
                    c.m_WaitUntil = Time.time + w.m_Seconds;
                else if (y is WaitForEndOfFrame)
                    c.m_ResumeFrame = s_InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            object y = c.m_Waiting;
            if (Time.frameCount < c.m_ResumeFrame)
                return false;
            if (y is WaitForSeconds)
                return Time.time >= c.m_WaitUntil - 1e-5f;
            if (y is CustomYieldInstruction cy)
                return !cy.keepWaiting;
            if (y is AsyncOperation op)
                return op.isDone;
            if (y is Coroutine other)
                return other.m_Done;
            return true;
        }

        internal static void Resume(bool endOfFrame)
        {
            s_InEndOfFrame = endOfFrame;
            try
            {
                foreach (Coroutine c in s_Running.ToArray())
                {
                    if (c.m_Done)
                        continue;
                    if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy)
                    {
                        Finish(c);
                        continue;
                    }
                    if ((c.m_Waiting is WaitForEndOfFrame) != endOfFrame)
                        continue;
                    bool ready;
                    try
                    {
                        ready = Ready(c);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        Finish(c);
                        continue;
                    }
                    if (ready)
                        Step(c);
                }
            }
            finally
            {
                s_InEndOfFrame = false;
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in s_Running.ToArray())
                if (c.m_Owner == (object)owner && which(c))
                    Finish(c);
        }
    }

    internal static class Invokes
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Clear()
        {
            s_Entries.Clear();
        }

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Entries.Add(new Entry { owner = owner, method = method, due = Time.time + Math.Max(0f, time), repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            s_Entries.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
        }

        internal static void Run()
        {
            foreach (Entry e in s_Entries.ToArray())
            {
                if (e.owner.m_Destroyed)
                {
                    s_Entries.Remove(e);
                    continue;
                }
                int guard = 0;
                while (Time.time >= e.due - 1e-5f && guard++ < 100 && s_Entries.Contains(e))
                {
                    if (e.repeat > 0f)
                        e.due += e.repeat;
                    else
                        s_Entries.Remove(e);
                    MethodInfo m = Messages.FindByName(e.owner.GetType(), e.method);
                    if (m == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                        s_Entries.Remove(e);
                        break;
                    }
                    Messages.Call(e.owner, m, m.GetParameters().Length == 0 ? null : new object[] { null });
                }
            }
        }
    }
}
