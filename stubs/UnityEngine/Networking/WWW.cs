// Stand-in for Unity's legacy WWW and WWWForm, on the same transport as UnityWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.Networking;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest m_Request;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            m_Request = UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public WWW(string url, WWWForm form)
        {
            m_Request = UnityWebRequest.Post(url, form);
            m_Request.SendWebRequest();
        }

        WWW(string url, Hash128 hash)
        {
            m_Request = UnityWebRequest.GetAssetBundle(url, hash, 0);
            m_Request.SendWebRequest();
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url, new Hash128(0, 0, 0, (uint)version));
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
        {
            return new WWW(url, hash);
        }

        public override bool keepWaiting
        {
            get { return !m_Request.isDone; }
        }

        public bool isDone
        {
            get { return m_Request.isDone; }
        }

        public float progress
        {
            get { return m_Request.downloadProgress; }
        }

        /// <summary>Null on success; "Cannot connect..." or "404 Not Found" and the like on failure.</summary>
        public string error
        {
            get
            {
                if (!m_Request.isDone || m_Request.error == null)
                    return null;
                if (m_Request.isHttpError)
                    return m_Request.error.StartsWith("HTTP/1.1 ", StringComparison.Ordinal) ? m_Request.error.Substring(9) : m_Request.error;
                return m_Request.error;
            }
        }

        public string text
        {
            get
            {
                if (!m_Request.isDone || m_Request.downloadHandler is DownloadHandlerAssetBundle)
                    return "";
                return m_Request.downloadHandler.text;
            }
        }

        public int bytesDownloaded
        {
            get
            {
                if (!m_Request.isDone || m_Request.downloadHandler is DownloadHandlerAssetBundle)
                    return 0;
                return m_Request.downloadHandler.data.Length;
            }
        }

        /// <summary>A new texture sized from the downloaded image (8x8 when the data is no image).</summary>
        public Texture2D texture
        {
            get
            {
                byte[] bytes = m_Request.isDone && m_Request.downloadHandler is DownloadHandlerBuffer ? m_Request.downloadHandler.data : null;
                Texture2D tex = AssetFactory.TextureFromBytes(bytes, "");
                return tex is null ? AssetFactory.BlankTexture(8, 8) : tex;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Request.isDone || m_Request.error != null)
                    return null;
                DownloadHandlerAssetBundle handler = m_Request.downloadHandler as DownloadHandlerAssetBundle;
                if (handler != null)
                    return handler.assetBundle;
                if (m_Bundle is null)
                    m_Bundle = AssetBundle.FromBytes(m_Request.downloadHandler.data, AssetBundle.NameFromUrl(m_Request.url), m_Request.url);
                return m_Bundle;
            }
        }

        public void Dispose()
        {
            m_Request.Dispose();
        }
    }

    public class WWWForm
    {
        readonly List<string> m_Names = new List<string>();
        readonly List<byte[]> m_Values = new List<byte[]>();
        readonly List<string> m_FileNames = new List<string>();
        readonly List<string> m_Types = new List<string>();
        readonly string m_Boundary = FormEncoding.NewBoundary();
        bool m_Multipart;

        public void AddField(string fieldName, string value)
        {
            m_Names.Add(fieldName);
            m_Values.Add(Encoding.UTF8.GetBytes(value ?? ""));
            m_FileNames.Add(null);
            m_Types.Add("text/plain; charset=\"utf-8\"");
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
        {
            m_Multipart = true;
            m_Names.Add(fieldName);
            m_Values.Add(contents ?? new byte[0]);
            m_FileNames.Add(fileName ?? "file.dat");
            m_Types.Add(mimeType ?? "application/octet-stream");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream s = new MemoryStream();
                if (m_Multipart)
                {
                    for (int i = 0; i < m_Names.Count; i++)
                        FormEncoding.WritePart(s, m_Boundary, m_Names[i], m_FileNames[i], m_Types[i], m_Values[i]);
                    FormEncoding.WriteEnd(s, m_Boundary);
                }
                else
                {
                    StringBuilder b = new StringBuilder();
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        if (i > 0)
                            b.Append('&');
                        b.Append(Uri.EscapeDataString(m_Names[i])).Append('=').Append(Uri.EscapeDataString(Encoding.UTF8.GetString(m_Values[i])));
                    }
                    byte[] text = Encoding.UTF8.GetBytes(b.ToString());
                    s.Write(text, 0, text.Length);
                }
                return s.ToArray();
            }
        }
    }
}
