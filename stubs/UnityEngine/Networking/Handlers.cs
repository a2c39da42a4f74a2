// Stand-in for Unity's UnityWebRequest upload and download handlers: bodies kept in memory or written to a file.
using System;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine.Networking
{
    /// <summary>Receives a response body. The worker thread feeds it; the main thread reads it once done.</summary>
    public class DownloadHandler : IDisposable
    {
        MemoryStream m_Buffer;
        byte[] m_Data;

        internal DownloadHandler()
        {
        }

        public byte[] data
        {
            get { return GetData(); }
        }

        public string text
        {
            get { return GetText(); }
        }

        internal virtual byte[] GetData()
        {
            if (m_Data == null && m_Buffer != null)
                m_Data = m_Buffer.ToArray();
            return m_Data ?? new byte[0];
        }

        internal virtual string GetText()
        {
            return Encoding.UTF8.GetString(GetData());
        }

        // ---- worker thread ----

        internal virtual void BeginReceive(long length)
        {
            m_Buffer = new MemoryStream(length > 0 && length < int.MaxValue ? (int)length : 0);
            m_Data = null;
        }

        internal virtual void Receive(byte[] buffer, int count)
        {
            m_Buffer.Write(buffer, 0, count);
        }

        internal virtual void EndReceive()
        {
        }

        // ---- main thread ----

        /// <summary>Called once the request has finished (builds the texture, clip or bundle).</summary>
        internal virtual void Finished(bool ok)
        {
        }

        public virtual void Dispose()
        {
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer()
        {
        }
    }

    /// <summary>Writes the body to a file as it arrives (the file is replaced).</summary>
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        FileStream m_File;

        public DownloadHandlerFile(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// Raw data is null in this stub for both data and text, whereas Unity's
        /// DownloadHandlerFile throws NotSupportedException when either is read.
        /// </summary>
        internal override byte[] GetData()
        {
            return null;
        }

        internal override string GetText()
        {
            return null;
        }

        internal override void BeginReceive(long length)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(m_Path));
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            m_File = new FileStream(m_Path, FileMode.Create, FileAccess.Write);
        }

        internal override void Receive(byte[] buffer, int count)
        {
            m_File.Write(buffer, 0, count);
        }

        internal override void EndReceive()
        {
            if (m_File != null)
            {
                m_File.Dispose();
                m_File = null;
            }
        }
    }

    /// <summary>A texture sized from the PNG or JPG header (pixels are not decoded).</summary>
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        readonly bool m_Readable;
        Texture2D m_Texture;
        bool m_Done;

        public DownloadHandlerTexture(bool readable)
        {
            m_Readable = readable;
        }

        public Texture2D texture
        {
            get
            {
                if (m_Texture is null && m_Done)
                    m_Texture = AssetFactory.TextureFromBytes(GetData(), "");
                return m_Texture;
            }
        }

        internal override void Finished(bool ok)
        {
            m_Done = true;
        }
    }

    /// <summary>An audio clip whose length comes from the file's headers.</summary>
    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly string m_Url;
        readonly AudioType m_Type;
        AudioClip m_Clip;
        bool m_Done;

        public DownloadHandlerAudioClip(string url, AudioType audioType)
        {
            m_Url = url;
            m_Type = audioType;
        }

        public AudioClip audioClip
        {
            get
            {
                if (m_Clip is null && m_Done)
                    m_Clip = AssetFactory.AudioClipFromBytes(GetData(), Path.GetFileNameWithoutExtension(m_Url ?? ""));
                return m_Clip;
            }
        }

        internal override void Finished(bool ok)
        {
            m_Done = ok;
        }
    }

    /// <summary>An asset bundle read from the body (a zip archive); with a hash it goes through Caching.</summary>
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string m_Url;
        internal Hash128 m_Hash;
        internal bool m_Cached;
        AssetBundle m_Bundle;

        /// <summary>
        /// The crc argument is ignored here and in the other constructor; Unity, given a nonzero
        /// crc, checks the downloaded bundle against it and fails the load when they differ.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc)
        {
            m_Url = url;
        }

        internal DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc)
        {
            m_Url = url;
            m_Hash = hash;
            m_Cached = true;
        }

        internal string Url
        {
            get { return m_Url; }
        }

        public AssetBundle assetBundle
        {
            get { return m_Bundle; }
        }

        internal void SetBundle(AssetBundle bundle)
        {
            m_Bundle = bundle;
        }

        internal override void Finished(bool ok)
        {
            if (!ok || !(m_Bundle is null))
                return;
            byte[] bytes = GetData();
            string name = AssetBundle.NameFromUrl(m_Url);
            m_Bundle = AssetBundle.FromBytes(bytes, name, m_Url);
            if (m_Cached && !(m_Bundle is null))
                Caching.Store(name, m_Hash, bytes);
        }

        public static AssetBundle GetContent(UnityWebRequest www)
        {
            DownloadHandlerAssetBundle handler = www.downloadHandler as DownloadHandlerAssetBundle;
            return handler == null ? null : handler.assetBundle;
        }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;

        internal UploadHandler()
        {
        }

        public byte[] data
        {
            get { return m_Data; }
        }

        public string contentType { get; set; }

        public virtual void Dispose()
        {
        }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            m_Data = data;
        }
    }
}
