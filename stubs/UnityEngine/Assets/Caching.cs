// Stand-in for Unity's asset bundle cache (Caching, Cache): bundles kept on disk by name and hash.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>A cache folder known to Caching; holds &lt;bundle&gt;/&lt;hash&gt;/__data files.</summary>
    public struct Cache : IEquatable<Cache>
    {
        /// <summary>
        /// Unity's Cache also exposes path, index, ready, expirationDelay and ClearCache. This stub
        /// keeps only a handle, its validity and the two space figures.
        /// </summary>
        internal int m_Handle;

        public bool valid
        {
            get { return Caching.Find(m_Handle) != null; }
        }

        public long maximumAvailableStorageSpace
        {
            get
            {
                Caching.Folder f = Caching.Find(m_Handle);
                return f == null ? 0 : f.MaxSpace;
            }
            set
            {
                Caching.Folder f = Caching.Find(m_Handle);
                if (f != null)
                    f.MaxSpace = value;
            }
        }

        public long spaceOccupied
        {
            get
            {
                Caching.Folder f = Caching.Find(m_Handle);
                if (f == null || !Directory.Exists(f.Path))
                    return 0;
                long total = 0;
                foreach (string file in Directory.GetFiles(f.Path, "*", SearchOption.AllDirectories))
                    total += new FileInfo(file).Length;
                return total;
            }
        }

        public bool Equals(Cache other)
        {
            return m_Handle == other.m_Handle;
        }

        public override bool Equals(object obj)
        {
            return obj is Cache && Equals((Cache)obj);
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }
    }

    /// <summary>
    /// Unity's Caching also has ClearCache, IsVersionCached, MarkAsUsed, ClearCachedVersion and the
    /// ready and compressionEnabled properties, none of which this stub provides.
    /// </summary>
    public static class Caching
    {
        internal sealed class Folder
        {
            internal int Handle;
            internal string Path;
            internal long MaxSpace = long.MaxValue;
        }

        static readonly List<Folder> s_Folders = new List<Folder>();
        static int s_NextHandle = 1;
        static int s_Writing;

        static Caching()
        {
            Loop.Resetting += () =>
            {
                s_Folders.Clear();
                s_Writing = 0;
            };
        }

        // The default cache, under the persistent data folder, is always there.
        static void EnsureDefault()
        {
            if (s_Folders.Count > 0)
                return;
            Folder f = new Folder { Handle = s_NextHandle++, Path = System.IO.Path.Combine(Application.persistentDataPath, "UnityCache", "Shared") };
            s_Folders.Add(f);
            s_Writing = f.Handle;
        }

        internal static Folder Find(int handle)
        {
            EnsureDefault();
            foreach (Folder f in s_Folders)
                if (f.Handle == handle)
                    return f;
            return null;
        }

        public static long maximumAvailableDiskSpace
        {
            get
            {
                Folder f = Find(s_Writing);
                return f == null ? 0 : f.MaxSpace;
            }
            set
            {
                Folder f = Find(s_Writing);
                if (f != null)
                    f.MaxSpace = value;
            }
        }

        public static int cacheCount
        {
            get
            {
                EnsureDefault();
                return s_Folders.Count;
            }
        }

        public static Cache currentCacheForWriting
        {
            get
            {
                EnsureDefault();
                return new Cache { m_Handle = s_Writing };
            }
            set
            {
                if (Find(value.m_Handle) == null)
                    throw new ArgumentException("Cache is invalid");
                s_Writing = value.m_Handle;
            }
        }

        /// <summary>Adds an existing folder as a cache (the folder must exist, as in Unity).</summary>
        public static Cache AddCache(string cachePath)
        {
            EnsureDefault();
            if (string.IsNullOrEmpty(cachePath) || !Directory.Exists(cachePath))
                throw new ArgumentException("Cache path '" + cachePath + "' doesn't exist.");
            string full = System.IO.Path.GetFullPath(cachePath);
            foreach (Folder existing in s_Folders)
                if (existing.Path == full)
                    throw new InvalidOperationException("Cache with path '" + cachePath + "' has already been added.");
            Folder f = new Folder { Handle = s_NextHandle++, Path = full };
            s_Folders.Add(f);
            return new Cache { m_Handle = f.Handle };
        }

        public static Cache GetCacheAt(int cacheIndex)
        {
            EnsureDefault();
            if (cacheIndex < 0 || cacheIndex >= s_Folders.Count)
                throw new ArgumentOutOfRangeException("cacheIndex");
            return new Cache { m_Handle = s_Folders[cacheIndex].Handle };
        }

        /// <summary>Removes a cache (not the one being written to); its files stay on disk.</summary>
        public static bool RemoveCache(Cache cache)
        {
            Folder f = Find(cache.m_Handle);
            if (f == null)
                return false;
            if (f.Handle == s_Writing)
            {
                Debug.LogError("Cannot remove the cache that is currently used for writing.");
                return false;
            }
            s_Folders.Remove(f);
            return true;
        }

        public static void GetCachedVersions(string assetBundleName, List<Hash128> outCachedVersions)
        {
            EnsureDefault();
            outCachedVersions.Clear();
            foreach (Folder f in s_Folders)
            {
                string dir = System.IO.Path.Combine(f.Path, assetBundleName ?? "");
                if (!Directory.Exists(dir))
                    continue;
                foreach (string sub in Directory.GetDirectories(dir))
                {
                    if (!File.Exists(System.IO.Path.Combine(sub, "__data")))
                        continue;
                    Hash128 h = Hash128.Parse(System.IO.Path.GetFileName(sub));
                    if (!outCachedVersions.Contains(h))
                        outCachedVersions.Add(h);
                }
            }
        }

        // ---- used by the bundle downloads ----

        internal static void Store(string bundleName, Hash128 hash, byte[] data)
        {
            Folder f = Find(s_Writing);
            if (f == null || data == null)
                return;
            string dir = System.IO.Path.Combine(f.Path, bundleName, hash.ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(System.IO.Path.Combine(dir, "__data"), data);
        }

        internal static AssetBundle Load(string bundleName, Hash128 hash)
        {
            EnsureDefault();
            foreach (Folder f in s_Folders)
            {
                string file = System.IO.Path.Combine(f.Path, bundleName, hash.ToString(), "__data");
                if (File.Exists(file))
                    return AssetBundle.FromBytes(File.ReadAllBytes(file), bundleName, file);
            }
            return null;
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>Textures, sprites and clips made from downloaded or bundled bytes (sizes and lengths only).</summary>
    internal static class AssetFactory
    {
        /// <summary>A texture of the image's size; null when the bytes are no PNG or JPG.</summary>
        internal static Texture2D TextureFromBytes(byte[] bytes, string name)
        {
            if (!MediaInfo.ImageSize(bytes, out _, out _))
                return null;
            Texture2D t = new Texture2D(2, 2);
            t.LoadImage(bytes);
            t.name = name ?? "";
            return t;
        }

        internal static Texture2D BlankTexture(int width, int height)
        {
            return new Texture2D(width, height);
        }

        internal static Sprite SpriteFromTexture(Texture2D t)
        {
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            s.name = t.name;
            return s;
        }

        /// <summary>A clip as long as the sound (WAV exact, MP3/Ogg estimated); null for no data.</summary>
        internal static AudioClip AudioClipFromBytes(byte[] bytes, string name)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            int channels, frequency;
            float seconds = MediaInfo.AudioLength(bytes, out channels, out frequency);
            if (seconds <= 0f)
                seconds = bytes.Length * 8f / 128000f;
            int samples = Math.Max(1, (int)Math.Round(seconds * frequency));
            return AudioClip.Create(name ?? "", samples, channels, frequency, false);
        }
    }
}
