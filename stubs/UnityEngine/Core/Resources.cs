// Stand-in for Unity's Resources and asset classes: text assets from src/Resources/, blank placeholders for the rest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    // The asset classes; their members are written beside the parts that use them.
    public partial class Texture : Object
    {
    }

    public partial class Texture2D : Texture
    {
    }

    public partial class Sprite : Object
    {
    }

    public partial class AudioClip : Object
    {
    }

    public partial class Material : Object
    {
    }

    public partial class Shader : Object
    {
    }

    public partial class Mesh : Object
    {
    }

    public partial class Font : Object
    {
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes, string name)
        {
            m_Bytes = bytes ?? new byte[0];
            this.name = name;
        }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        static Resources()
        {
            Loop.Resetting += () => s_Loaded.Clear();
        }

        /// <summary>The folder the game's shipped resources are copied to.</summary>
        internal static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        static readonly string[] s_TextExtensions = { ".txt", ".json", ".csv", ".bytes", ".xml", ".lua", ".html", ".htm", ".yaml", ".tsv" };

        static string FindFile(string path)
        {
            string baseName = Path.Combine(Folder, path.Replace('\\', '/'));
            foreach (string ext in s_TextExtensions)
                if (File.Exists(baseName + ext))
                    return baseName + ext;
            return null;
        }

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>
        /// Where no text file is found, this still returns a placeholder GameObject, its component
        /// or a blank asset, while Unity returns null for an asset it cannot find. Only a TextAsset
        /// request with no file, or a text file of a type that was not asked for, gives null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
                return null;
            string key = path + "|" + (systemTypeInstance == null ? "" : systemTypeInstance.FullName);
            Object o;
            if (s_Loaded.TryGetValue(key, out o) && !(o is null) && !o.m_Destroyed)
                return o;
            o = LoadUncached(path, systemTypeInstance);
            s_Loaded[key] = o;
            return o;
        }

        static Object LoadUncached(string path, Type type)
        {
            string assetName = path.Substring(path.LastIndexOf('/') + 1);
            string file = FindFile(path);
            if (file != null)
            {
                TextAsset ta = new TextAsset(File.ReadAllBytes(file), assetName);
                return type == null || type.IsInstanceOfType(ta) ? ta : null;
            }
            // With no type given, the stub guesses AudioClip for paths under Audio/ and GameObject
            // for all others, while Unity loads whatever asset lies at the path.
            if (type == null)
                type = path.StartsWith("Audio/", StringComparison.OrdinalIgnoreCase) ? typeof(AudioClip) : typeof(GameObject);
            if (type == typeof(TextAsset))
                return null;
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = GameObject.CreatePlaceholder(assetName, null, true);
                ApplySkeleton(prefab, path);
                if (type == typeof(Object) || type == typeof(GameObject))
                    return prefab;
                return prefab.GetComponent(type);
            }
            return Assets.Blank(type, assetName);
        }

        [ThreadStatic] static List<string> s_Applying;

        // A shipped view skeleton (<name>.prefab, in SceneText's form): the children that the view's code
        // counts or names, with the Inspector values it reads. A child named as its view takes no skeleton.
        internal static void ApplySkeleton(GameObject root, string path)
        {
            string file = Path.Combine(Folder, path.Replace('\\', '/') + ".prefab");
            // A child named as the view it is in (LoginPanel's "LoginPanel") is not that view again.
            if (!File.Exists(file) || s_Building.Contains(file))
                return;
            s_Building.Add(file);
            try
            {
                SceneText.Build(root.m_Transform, File.ReadAllText(file));
            }
            finally
            {
                s_Building.Remove(file);
            }
        }

        static readonly HashSet<string> s_Building = new HashSet<string>();

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Always an empty array in this stub, while Unity returns every asset of the type
            // found at the path.
            return new T[0];
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            // Only live GameObjects and their components are gathered here, while Unity also
            // returns loaded assets such as textures and materials.
            List<Object> list = new List<Object>();
            foreach (GameObject go in GameObject.s_All.ToArray())
            {
                if (go.m_Destroyed)
                    continue;
                if (type.IsInstanceOfType(go))
                    list.Add(go);
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c))
                        list.Add(c);
            }
            return list.ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Array.ConvertAll(FindObjectsOfTypeAll(typeof(T)), o => (T)o);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded. The operation is already complete when it is returned, while
            // Unity's finishes later, after freeing unused assets.
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}

namespace UnityEngine.StandIn
{
    internal static class Assets
    {
        /// <summary>A blank asset (sprite, clip, texture, material...) named after what it stands in for.</summary>
        internal static Object Blank(Type type, string name)
        {
            if (type == typeof(Texture))
                type = typeof(Texture2D);
            if (type.IsAbstract || type.IsInterface || !typeof(Object).IsAssignableFrom(type))
                return null;
            Object o;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                o = (Object)Activator.CreateInstance(type, true);
            else
            {
                o = (Object)RuntimeHelpers.GetUninitializedObject(type);
                o.m_InstanceId = new Object().m_InstanceId;
            }
            o.name = name;
            return o;
        }
    }
}
