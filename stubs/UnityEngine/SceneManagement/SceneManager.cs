// Stand-in for Unity's SceneManagement: scenes are built from the start's scene table (UnityEngine.StandIn.SceneTable).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    /// <summary>
    /// A Scene here gives only name and isLoaded. Unity's Scene also has IsValid, path, buildIndex
    /// and rootCount, which are missing in this stub.
    /// </summary>
    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;

        internal Scene(int handle)
        {
            m_Handle = handle;
        }

        public string name
        {
            get
            {
                SceneManager.Info i = SceneManager.Find(m_Handle);
                return i == null ? null : i.Name;
            }
        }

        public bool isLoaded
        {
            get
            {
                SceneManager.Info i = SceneManager.Find(m_Handle);
                return i != null && i.Loaded;
            }
        }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in GameObject.s_All)
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.scene.m_Handle == m_Handle)
                    roots.Add(go);
            return roots.ToArray();
        }

        public bool Equals(Scene other)
        {
            return m_Handle == other.m_Handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && Equals((Scene)other);
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }
    }

    /// <summary>
    /// Loads take effect at the start of a later frame, as in Unity: LoadScene at the next frame,
    /// LoadSceneAsync after its progress has reached 0.9 (two frames) and allowSceneActivation is
    /// true. A single load destroys every root object except DontDestroyOnLoad ones, then runs the
    /// scene table's build action with the new scene active, then raises sceneLoaded.
    /// </summary>
    public static class SceneManager
    {
        internal sealed class Info
        {
            internal int Handle;
            internal string Name;
            internal int BuildIndex = -1;
            internal bool Loaded;
        }

        sealed class Pending
        {
            internal Info Scene;
            internal LoadSceneMode Mode;
            internal AsyncOperation Operation;
            internal bool Unload;
        }

        internal const int InitialHandle = 1;
        internal const int DontDestroyHandle = -1;

        /// <summary>
        /// Loaded scenes are listed here, but Unity's sceneCount, GetSceneAt and
        /// MoveGameObjectToScene have no counterpart in this stub.
        /// </summary>
        static readonly List<Info> s_Scenes = new List<Info>();
        static readonly Info s_DontDestroy = new Info { Handle = DontDestroyHandle, Name = "DontDestroyOnLoad", Loaded = true };
        static readonly List<Pending> s_Pending = new List<Pending>();
        static int s_NextHandle = InitialHandle + 1;

        /// <summary>
        /// Only sceneLoaded is raised. Unity also raises sceneUnloaded after an unload and
        /// activeSceneChanged when the active scene changes, and neither event exists in this stub.
        /// </summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        static SceneManager()
        {
            ResetState();
            Loop.Resetting += ResetState;
        }

        // One untitled scene holds what is made before the first load.
        static void ResetState()
        {
            s_Scenes.Clear();
            s_Pending.Clear();
            s_Scenes.Add(new Info { Handle = InitialHandle, Name = "", Loaded = true });
            Loop.ActiveSceneHandle = InitialHandle;
            Loop.FrameStart -= OnFrameStart;
        }

        internal static Info Find(int handle)
        {
            if (handle == DontDestroyHandle)
                return s_DontDestroy;
            foreach (Info i in s_Scenes)
                if (i.Handle == handle)
                    return i;
            foreach (Pending p in s_Pending)
                if (p.Scene.Handle == handle)
                    return p.Scene;
            return null;
        }

        // ---- queries ----

        public static Scene GetActiveScene()
        {
            return new Scene(Loop.ActiveSceneHandle);
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || scene.m_Handle == DontDestroyHandle)
                throw new ArgumentException("SceneManager.SetActiveScene failed; scene '" + scene.name + "' is not loaded and therefore cannot be set active");
            Loop.ActiveSceneHandle = scene.m_Handle;
            return true;
        }

        /// <summary>A loaded (or loading) scene of that name; an invalid scene when there is none.</summary>
        public static Scene GetSceneByName(string name)
        {
            foreach (Info i in s_Scenes)
                if (SameName(i.Name, name))
                    return new Scene(i.Handle);
            foreach (Pending p in s_Pending)
                if (!p.Unload && SameName(p.Scene.Name, name))
                    return new Scene(p.Scene.Handle);
            return new Scene(0);
        }

        static bool SameName(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // ---- loading ----

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            string name = SceneTable.NameOf(sceneBuildIndex);
            if (name == null)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex + ". Use the SceneTable to register scenes.");
                return;
            }
            LoadScene(name, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Pending p = Request(sceneName, mode, true);
            if (p != null)
                p.Operation.allowSceneActivation = true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            Pending p = Request(sceneName, mode, false);
            return p == null ? null : p.Operation;
        }

        /// <summary>
        /// Only the name overload exists. Unity's UnloadSceneAsync also takes a Scene or a build
        /// index.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            Info scene = null;
            foreach (Info i in s_Scenes)
                if (i.Loaded && SameName(i.Name, sceneName))
                    scene = i;
            if (scene == null)
            {
                Debug.LogError("Scene to unload is invalid: " + sceneName);
                return null;
            }
            if (s_Scenes.Count < 2)
            {
                Debug.LogError("Unloading the last loaded scene " + sceneName + " is not supported.");
                return null;
            }
            Pending p = new Pending { Scene = scene, Unload = true, Operation = new AsyncOperation() };
            Queue(p);
            return p.Operation;
        }

        static Pending Request(string sceneName, LoadSceneMode mode, bool now)
        {
            int buildIndex;
            if (!SceneTable.CanLoad(sceneName, out buildIndex))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            Info scene = new Info { Handle = s_NextHandle++, Name = SceneTable.CanonicalName(sceneName), BuildIndex = buildIndex };
            Pending p = new Pending { Scene = scene, Mode = mode, Operation = new AsyncOperation() };
            if (now)
                p.Operation.m_Progress = 0.9f;
            Queue(p);
            return p;
        }

        static void Queue(Pending p)
        {
            s_Pending.Add(p);
            Loop.FrameStart -= OnFrameStart;
            Loop.FrameStart += OnFrameStart;
        }

        // Loads and unloads advance at each frame start; they finish in the order they were asked.
        static void OnFrameStart()
        {
            foreach (Pending p in s_Pending.ToArray())
                if (!p.Unload && p.Operation.m_Progress < 0.9f)
                    p.Operation.m_Progress = Math.Min(0.9f, p.Operation.m_Progress + 0.45f);
            while (s_Pending.Count > 0)
            {
                Pending head = s_Pending[0];
                if (!head.Unload && (head.Operation.m_Progress < 0.9f || !head.Operation.allowSceneActivation))
                    break;
                s_Pending.RemoveAt(0);
                if (head.Unload)
                    Unload(head.Scene);
                else
                    Activate(head.Scene, head.Mode);
                head.Operation.Complete();
            }
            if (s_Pending.Count == 0)
                Loop.FrameStart -= OnFrameStart;
        }

        static void Activate(Info scene, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in GameObject.s_All.ToArray())
                    if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                        Object.DestroyImmediate(go);
                s_Scenes.Clear();
            }
            s_Scenes.Add(scene);
            int previous = Loop.ActiveSceneHandle;
            Loop.ActiveSceneHandle = scene.Handle;
            try
            {
                SceneText.Build(null, SceneTable.TextsOf(scene.Name).Append(AssetBundle.SceneTextOf(scene.Name)).ToArray());
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            scene.Loaded = true;
            if (mode == LoadSceneMode.Additive && Find(previous) != null)
                Loop.ActiveSceneHandle = previous;
            UnityAction<Scene, LoadSceneMode> loaded = sceneLoaded;
            if (loaded != null)
            {
                try
                {
                    loaded(new Scene(scene.Handle), mode);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        static void Unload(Info scene)
        {
            if (!s_Scenes.Contains(scene))
                return;
            foreach (GameObject go in GameObject.s_All.ToArray())
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.scene.m_Handle == scene.Handle)
                    Object.DestroyImmediate(go);
            s_Scenes.Remove(scene);
            scene.Loaded = false;
            if (Loop.ActiveSceneHandle == scene.Handle && s_Scenes.Count > 0)
                Loop.ActiveSceneHandle = s_Scenes[0].Handle;
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>
    /// The scene table that the start hands in: for each scene name, the action that creates its
    /// root objects (run while the new scene is the active one, so new GameObjects belong to it).
    /// Scenes registered as in the build settings load at any time, with build indices in the order
    /// of registration; bundle scenes load only while a loaded AssetBundle holds "&lt;name&gt;.unity".
    /// A name that is only in a loaded scene bundle loads as an empty scene.
    /// </summary>
    public static class SceneTable
    {
        sealed class Entry
        {
            internal string Name;
            internal string[] Texts;
            internal bool InBuild;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        /// <summary>
        /// Registers (or replaces) a scene with its roots in SceneText's form (texts built in order, each adding
        /// to the ones before); inBuildSettings false makes it a bundle scene, whose bundle's "&lt;name&gt;.unity"
        /// text adds to those roots.
        /// </summary>
        public static void Register(string sceneName, bool inBuildSettings, params string[] texts)
        {
            if (string.IsNullOrEmpty(sceneName))
                throw new ArgumentException("A scene needs a name", "sceneName");
            Entry e = Get(sceneName);
            if (e == null)
            {
                e = new Entry { Name = sceneName };
                s_Entries.Add(e);
            }
            e.Texts = texts;
            e.InBuild = inBuildSettings;
        }

        static Entry Get(string name)
        {
            foreach (Entry e in s_Entries)
                if (e.Name == name)
                    return e;
            foreach (Entry e in s_Entries)
                if (string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase))
                    return e;
            return null;
        }

        internal static bool CanLoad(string name, out int buildIndex)
        {
            buildIndex = -1;
            if (string.IsNullOrEmpty(name))
                return false;
            Entry e = Get(name);
            if (e != null && e.InBuild)
            {
                buildIndex = BuildIndexOf(e);
                return true;
            }
            return AssetBundle.HasScene(name);
        }

        static int BuildIndexOf(Entry entry)
        {
            int index = 0;
            foreach (Entry e in s_Entries)
            {
                if (e == entry)
                    return index;
                if (e.InBuild)
                    index++;
            }
            return -1;
        }

        internal static string NameOf(int buildIndex)
        {
            foreach (Entry e in s_Entries)
                if (e.InBuild && BuildIndexOf(e) == buildIndex)
                    return e.Name;
            return null;
        }

        internal static string CanonicalName(string name)
        {
            Entry e = Get(name);
            return e != null ? e.Name : name;
        }

        internal static string[] TextsOf(string name)
        {
            Entry e = Get(name);
            return e == null ? new string[0] : e.Texts;
        }
    }
}
