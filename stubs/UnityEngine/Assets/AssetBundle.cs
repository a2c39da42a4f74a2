// Stand-in for Unity's AssetBundle: a bundle is a zip archive, one entry per asset, one "<Scene>.unity" entry per scene (its content in SceneText's form, or empty).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Entries are found by their path with or without extension, or by their file name without
    /// extension, ignoring case. Text entries load as TextAsset, images as Texture2D or Sprite,
    /// sounds as AudioClip, "AssetBundleManifest" as the manifest, anything else as a blank
    /// placeholder prefab named after it.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();

        static AssetBundle()
        {
            Loop.Resetting += () => s_Loaded.Clear();
        }

        // Entry path (as in the archive) by lookup key.
        readonly Dictionary<string, string> m_Keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> m_Paths = new List<string>();
        readonly List<string> m_Scenes = new List<string>();
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();
        string m_Source;

        /// <summary>
        /// Unity's AssetBundle also has LoadFromMemory, LoadFromStream, LoadAssetAsync,
        /// LoadAllAssets, Contains and GetAllAssetNames, which this stub does not provide; only the
        /// loaders and lookups below exist.
        /// </summary>
        AssetBundle()
        {
        }

        static readonly string[] s_Text = { ".txt", ".json", ".csv", ".tsv", ".lua", ".bytes", ".xml", ".html", ".htm", ".yaml", ".fnt", ".md" };
        static readonly string[] s_Images = { ".png", ".jpg", ".jpeg" };
        static readonly string[] s_Sounds = { ".wav", ".mp3", ".ogg" };

        // ---- loading ----

        public static AssetBundle LoadFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            string full = Path.GetFullPath(path);
            foreach (AssetBundle b in s_Loaded)
            {
                if (b.m_Source == full)
                {
                    Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
            }
            return FromBytes(File.ReadAllBytes(path), Path.GetFileName(path), full);
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            WebTransport.NextFrame(() =>
            {
                request.m_Bundle = LoadFromFile(path);
                request.Complete();
            });
            return request;
        }

        /// <summary>Opens a bundle from its bytes; null (with Unity's error) when they are no zip archive.</summary>
        internal static AssetBundle FromBytes(byte[] bytes, string name, string source)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes ?? new byte[0]), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.FullName.EndsWith("/", StringComparison.Ordinal))
                            continue;
                        MemoryStream data = new MemoryStream();
                        using (Stream s = entry.Open())
                            s.CopyTo(data);
                        bundle.Add(entry.FullName, data.ToArray());
                    }
                }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Unable to read header from archive file: " + source);
                return null;
            }
            bundle.name = name ?? "";
            bundle.m_Source = source;
            s_Loaded.Add(bundle);
            return bundle;
        }

        void Add(string path, byte[] data)
        {
            m_Paths.Add(path);
            m_Entries[path] = data;
            string noExt = Path.ChangeExtension(path, null);
            string file = Path.GetFileNameWithoutExtension(path);
            if (Path.GetExtension(path).Equals(".unity", StringComparison.OrdinalIgnoreCase))
            {
                m_Scenes.Add(path);
                return;
            }
            m_Keys[path] = path;
            if (!m_Keys.ContainsKey(noExt))
                m_Keys[noExt] = path;
            if (!m_Keys.ContainsKey(file))
                m_Keys[file] = path;
        }

        internal static string NameFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return "";
            int q = url.IndexOfAny(new[] { '?', '#' });
            if (q >= 0)
                url = url.Substring(0, q);
            return url.Substring(url.LastIndexOf('/') + 1);
        }

        /// <summary>True when a loaded bundle holds the scene.</summary>
        internal static bool HasScene(string sceneName)
        {
            foreach (AssetBundle b in s_Loaded)
                foreach (string p in b.m_Scenes)
                    if (string.Equals(Path.GetFileNameWithoutExtension(p), sceneName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(Path.ChangeExtension(p, null), sceneName, StringComparison.OrdinalIgnoreCase))
                        return true;
            return false;
        }

        /// <summary>The text of a loaded bundle's scene entry (its content in SceneText's form), or null.</summary>
        internal static string SceneTextOf(string sceneName)
        {
            foreach (AssetBundle b in s_Loaded)
                foreach (string p in b.m_Scenes)
                    if (string.Equals(Path.GetFileNameWithoutExtension(p), sceneName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(Path.ChangeExtension(p, null), sceneName, StringComparison.OrdinalIgnoreCase))
                        return new TextAsset(b.m_Entries[p], sceneName).text;
            return null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public Object LoadAsset(string name, Type type)
        {
            // Unity throws when the asset name is null or empty. This stub returns null for a null
            // name and does not check for an empty one.
            if (m_Destroyed || name == null)
                return null;
            string path;
            if (type == typeof(AssetBundleManifest) || (name == "AssetBundleManifest" && type == typeof(Object)))
            {
                if (!m_Keys.TryGetValue(name, out path))
                    return null;
                return Cached(path, typeof(AssetBundleManifest), () => AssetBundleManifest.Parse(m_Entries[path]));
            }
            if (!m_Keys.TryGetValue(name, out path))
                return null;
            return Make(path, type);
        }

        public AssetBundleRequest LoadAllAssetsAsync<T>() where T : Object
        {
            AssetBundleRequest request = new AssetBundleRequest();
            WebTransport.NextFrame(() =>
            {
                List<Object> all = new List<Object>();
                foreach (string p in m_Paths)
                {
                    if (m_Scenes.Contains(p))
                        continue;
                    Object o = Make(p, typeof(T));
                    if (!(o is null))
                        all.Add(o);
                }
                request.m_Assets = all.ToArray();
                request.Complete();
            });
            return request;
        }

        Object Make(string path, Type type)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            string assetName = Path.GetFileNameWithoutExtension(path);
            byte[] data = m_Entries[path];
            if (Array.IndexOf(s_Text, ext) >= 0)
            {
                if (!type.IsAssignableFrom(typeof(TextAsset)))
                    return null;
                return Cached(path, typeof(TextAsset), () => new TextAsset(data, assetName));
            }
            if (Array.IndexOf(s_Images, ext) >= 0)
            {
                if (type == typeof(Sprite))
                    return Cached(path, typeof(Sprite), () => AssetFactory.SpriteFromTexture(Texture(path, data, assetName)));
                if (!type.IsAssignableFrom(typeof(Texture2D)))
                    return null;
                return Texture(path, data, assetName);
            }
            if (Array.IndexOf(s_Sounds, ext) >= 0)
            {
                if (!type.IsAssignableFrom(typeof(AudioClip)))
                    return null;
                return Cached(path, typeof(AudioClip), () => AssetFactory.AudioClipFromBytes(data, assetName));
            }
            GameObject prefab = (GameObject)Cached(path, typeof(GameObject), () => GameObject.CreatePlaceholder(assetName, null, true));
            if (type.IsAssignableFrom(typeof(GameObject)))
                return prefab;
            if (typeof(Component).IsAssignableFrom(type))
                return prefab.GetComponent(type);
            return null;
        }

        Texture2D Texture(string path, byte[] data, string assetName)
        {
            return (Texture2D)Cached(path, typeof(Texture2D), () =>
            {
                Texture2D t = AssetFactory.TextureFromBytes(data, assetName);
                return t is null ? AssetFactory.BlankTexture(8, 8) : t;
            });
        }

        Object Cached(string path, Type kind, Func<Object> make)
        {
            string key = path + "|" + kind.Name;
            Object o;
            if (m_Assets.TryGetValue(key, out o) && !(o is null) && !o.m_Destroyed)
                return o;
            o = make();
            if (!(o is null) && o.name == "")
                o.name = Path.GetFileNameWithoutExtension(path);
            m_Assets[key] = o;
            return o;
        }

        /// <summary>Frees the bundle; with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (m_Destroyed)
                return;
            s_Loaded.Remove(this);
            if (unloadAllLoadedObjects)
                foreach (Object o in m_Assets.Values)
                    if (!(o is null) && !o.m_Destroyed)
                        DestroyImmediate(o, true);
            m_Assets.Clear();
            m_Destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;

        public AssetBundle assetBundle
        {
            get { return m_Bundle; }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        /// <summary>
        /// Unity's AssetBundleRequest also has an asset property for single loads; this stub fills
        /// only allAssets.
        /// </summary>
        internal Object[] m_Assets = new Object[0];

        public Object[] allAssets
        {
            get { return m_Assets; }
        }
    }

    /// <summary>
    /// The manifest of a bundle folder. In the zip format its entry "AssetBundleManifest" holds one
    /// line per bundle: name, hash (32 hex digits), then the names of its dependencies, separated
    /// by spaces.
    /// </summary>
    public class AssetBundleManifest : Object
    {
        /// <summary>
        /// Unity's AssetBundleManifest also offers GetAllAssetBundles,
        /// GetAllAssetBundlesWithVariant and GetDirectDependencies. This stub answers only hashes
        /// and the full dependency list.
        /// </summary>
        readonly Dictionary<string, Hash128> m_Hashes = new Dictionary<string, Hash128>();
        readonly Dictionary<string, string[]> m_Depends = new Dictionary<string, string[]>();

        AssetBundleManifest()
        {
            name = "AssetBundleManifest";
        }

        internal static AssetBundleManifest Parse(byte[] data)
        {
            AssetBundleManifest m = new AssetBundleManifest();
            string text = System.Text.Encoding.UTF8.GetString(data ?? new byte[0]);
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                m.m_Hashes[parts[0]] = parts.Length > 1 ? Hash128.Parse(parts[1]) : new Hash128();
                string[] deps = new string[Math.Max(0, parts.Length - 2)];
                Array.Copy(parts, 2, deps, 0, deps.Length);
                m.m_Depends[parts[0]] = deps;
            }
            return m;
        }

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            Hash128 h;
            return assetBundleName != null && m_Hashes.TryGetValue(assetBundleName, out h) ? h : new Hash128();
        }

        /// <summary>Direct and indirect dependencies.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Collect(assetBundleName, all);
            all.Remove(assetBundleName);
            return all.ToArray();
        }

        void Collect(string bundle, List<string> all)
        {
            string[] deps;
            if (bundle == null || !m_Depends.TryGetValue(bundle, out deps))
                return;
            foreach (string d in deps)
            {
                if (all.Contains(d))
                    continue;
                all.Add(d);
                Collect(d, all);
            }
        }
    }

    [Serializable]
    public struct Hash128 : IEquatable<Hash128>
    {
        /// <summary>
        /// Unity's Hash128 also has isValid, Compute and comparison operators, which this stub does
        /// not provide.
        /// </summary>
        uint m_u32_0;
        uint m_u32_1;
        uint m_u32_2;
        uint m_u32_3;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
        {
            m_u32_0 = u32_0;
            m_u32_1 = u32_1;
            m_u32_2 = u32_2;
            m_u32_3 = u32_3;
        }

        /// <summary>From 32 hex digits (fewer are padded with zeros; bad text gives the zero hash).</summary>
        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").Trim().PadRight(32, '0');
            uint[] u = new uint[4];
            for (int i = 0; i < 4; i++)
                if (!uint.TryParse(s.Substring(i * 8, 8), System.Globalization.NumberStyles.HexNumber, null, out u[i]))
                    return new Hash128();
            return new Hash128(u[0], u[1], u[2], u[3]);
        }

        public override string ToString()
        {
            return m_u32_0.ToString("x8") + m_u32_1.ToString("x8") + m_u32_2.ToString("x8") + m_u32_3.ToString("x8");
        }

        public bool Equals(Hash128 other)
        {
            return m_u32_0 == other.m_u32_0 && m_u32_1 == other.m_u32_1 && m_u32_2 == other.m_u32_2 && m_u32_3 == other.m_u32_3;
        }

        public override bool Equals(object obj)
        {
            return obj is Hash128 && Equals((Hash128)obj);
        }

        public override int GetHashCode()
        {
            return (int)(m_u32_0 ^ (m_u32_1 * 31) ^ (m_u32_2 * 961) ^ (m_u32_3 * 29791));
        }
    }
}
