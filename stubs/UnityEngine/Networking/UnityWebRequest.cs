// Stand-in for Unity's UnityWebRequest: real HTTP through HttpClient (see WebTransport), finished on the frame clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        readonly List<KeyValuePair<string, string>> m_Headers = new List<KeyValuePair<string, string>>();
        WebJob m_Job;
        UnityWebRequestAsyncOperation m_Operation;
        bool m_Done;
        bool m_Disposed;
        long m_ResponseCode;
        string m_Error;
        bool m_NetworkError;

        public UnityWebRequest(string url) : this(url, "GET")
        {
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }

        public string method { get; set; }

        /// <summary>Seconds; 0 waits for ever.</summary>
        public int timeout { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public bool isDone
        {
            get { return m_Done; }
        }

        public bool isNetworkError
        {
            get { return m_NetworkError; }
        }

        public bool isHttpError
        {
            get { return !m_NetworkError && m_ResponseCode >= 400; }
        }

        /// <summary>Null unless the request failed (network error or HTTP status of 400 and above).</summary>
        public string error
        {
            get { return m_Error; }
        }

        public long responseCode
        {
            get { return m_ResponseCode; }
        }

        public float downloadProgress
        {
            get
            {
                if (m_Done)
                    return 1f;
                return m_Job == null ? 0f : m_Job.Progress;
            }
        }

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("Cannot set a request header with a null or empty name");
            m_Headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            m_Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Disposed)
                throw new ObjectDisposedException("UnityWebRequest");
            if (m_Operation != null)
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            m_Operation = new UnityWebRequestAsyncOperation(this);

            WebJob job = new WebJob();
            job.Url = url;
            job.Method = string.IsNullOrEmpty(method) ? "GET" : method.ToUpperInvariant();
            job.Headers.AddRange(m_Headers);
            job.Timeout = timeout;
            job.Handler = downloadHandler;
            if (uploadHandler != null)
            {
                job.Body = uploadHandler.data ?? new byte[0];
                job.ContentType = uploadHandler.contentType ?? "application/octet-stream";
            }
            m_Job = job;

            // A bundle already in the cache under this hash is read from there.
            DownloadHandlerAssetBundle bundleHandler = downloadHandler as DownloadHandlerAssetBundle;
            if (bundleHandler != null && bundleHandler.m_Cached)
            {
                AssetBundle cached = Caching.Load(AssetBundle.NameFromUrl(bundleHandler.Url), bundleHandler.m_Hash);
                if (!(cached is null))
                {
                    bundleHandler.SetBundle(cached);
                    job.ResponseCode = 200;
                    WebTransport.NextFrame(() => Finish(job));
                    return m_Operation;
                }
            }
            WebTransport.Start(job, () => Finish(job));
            return m_Operation;
        }

        // On the main thread, at the start of the frame after the transfer ended.
        void Finish(WebJob job)
        {
            if (m_Disposed)
                return;
            m_ResponseCode = job.ResponseCode;
            m_NetworkError = job.NetworkError;
            if (job.NetworkError)
                m_Error = job.Error;
            else if (job.ResponseCode >= 400)
                m_Error = "HTTP/1.1 " + job.ResponseCode + " " + job.Reason;
            m_Done = true;
            if (downloadHandler != null)
            {
                try
                {
                    downloadHandler.Finished(!m_NetworkError && m_ResponseCode < 400);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            m_Operation.Complete();
        }

        public void Dispose()
        {
            if (m_Disposed)
                return;
            m_Disposed = true;
            if (m_Job != null && !m_Done)
            {
                m_Job.Aborted = true;
                m_Job.Cancel.Cancel();
            }
            if (downloadHandler != null)
                downloadHandler.Dispose();
            if (uploadHandler != null)
                uploadHandler.Dispose();
        }

        // ---- factories ----

        public static UnityWebRequest Get(string uri)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "GET");
            request.downloadHandler = new DownloadHandlerBuffer();
            return request;
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, "HEAD");
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "POST");
            UploadHandlerRaw upload = new UploadHandlerRaw(formData.data);
            upload.contentType = formData.headers["Content-Type"];
            request.uploadHandler = upload;
            request.downloadHandler = new DownloadHandlerBuffer();
            return request;
        }

        public static UnityWebRequest Post(string uri, List<IMultipartFormSection> multipartFormSections)
        {
            string boundary = FormEncoding.NewBoundary();
            UnityWebRequest request = new UnityWebRequest(uri, "POST");
            MemoryStream body = new MemoryStream();
            foreach (IMultipartFormSection section in multipartFormSections)
                FormEncoding.WritePart(body, boundary, section.sectionName, section.fileName, section.contentType, section.sectionData);
            FormEncoding.WriteEnd(body, boundary);
            UploadHandlerRaw upload = new UploadHandlerRaw(body.ToArray());
            upload.contentType = "multipart/form-data; boundary=" + boundary;
            request.uploadHandler = upload;
            request.downloadHandler = new DownloadHandlerBuffer();
            return request;
        }

        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "GET");
            request.downloadHandler = new DownloadHandlerAssetBundle(uri, hash, crc);
            return request;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; internal set; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "GET");
            request.downloadHandler = new DownloadHandlerTexture(true);
            return request;
        }
    }

    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
        string fileName { get; }
        string contentType { get; }
    }

    /// <summary>UNet's client, named only by the generated xLua code.</summary>
    public class NetworkClient
    {
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>multipart/form-data bodies for WWWForm and UnityWebRequest.Post.</summary>
    internal static class FormEncoding
    {
        internal static string NewBoundary()
        {
            return "----UnityBoundary" + Guid.NewGuid().ToString("N");
        }

        internal static void WritePart(Stream s, string boundary, string name, string fileName, string contentType, byte[] data)
        {
            StringBuilder head = new StringBuilder();
            head.Append("--").Append(boundary).Append("\r\n");
            head.Append("Content-Disposition: form-data; name=\"").Append(name).Append('"');
            if (!string.IsNullOrEmpty(fileName))
                head.Append("; filename=\"").Append(fileName).Append('"');
            head.Append("\r\n");
            if (!string.IsNullOrEmpty(contentType))
                head.Append("Content-Type: ").Append(contentType).Append("\r\n");
            head.Append("\r\n");
            byte[] h = Encoding.UTF8.GetBytes(head.ToString());
            s.Write(h, 0, h.Length);
            if (data != null)
                s.Write(data, 0, data.Length);
            s.Write(new byte[] { 13, 10 }, 0, 2);
        }

        internal static void WriteEnd(Stream s, string boundary)
        {
            byte[] end = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
            s.Write(end, 0, end.Length);
        }
    }
}
