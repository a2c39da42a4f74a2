// Stand-in for the Qiniu upload host: form uploads (key, token, file) kept in memory and served back at their keys.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace StandInServer
{
    public partial class Api
    {
        readonly Dictionary<string, byte[]> m_Uploads = new Dictionary<string, byte[]>();

        /// <summary>
        /// POST / (the upload host) keeps the file under its key ("usericon/&lt;time&gt;_&lt;uid&gt;.jpg");
        /// GET /&lt;key&gt; (Http.PicPrefix) gives it back.
        /// </summary>
        Reply AnswerQiniu(HttpRequest req, string path, byte[] bytes)
        {
            lock (m_Lock)
            {
                if (path == "/" && req.Method == "POST")
                {
                    Dictionary<string, byte[]> form = Parts(req, bytes);
                    if (!form.TryGetValue("key", out byte[] key) || !form.TryGetValue("file", out byte[] file))
                        return Json(400, new JsonObject { ["error"] = "key and file are required" });
                    string name = Encoding.UTF8.GetString(key);
                    m_Uploads[name] = file;
                    Site.Log("  upload kept: " + name + " (" + file.Length + " bytes)");
                    return Json(200, new JsonObject { ["key"] = name, ["fsize"] = file.Length });
                }
                return req.Method == "GET" && m_Uploads.TryGetValue(path.TrimStart('/'), out byte[] kept)
                    ? new Reply { ContentType = "image/jpeg", Body = kept } : null;
            }
        }

        /// <summary>The parts of a multipart form by name (empty when the body is none).</summary>
        static Dictionary<string, byte[]> Parts(HttpRequest req, byte[] bytes)
        {
            Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
            if (!MediaTypeHeaderValue.TryParse(req.ContentType, out MediaTypeHeaderValue type) || type.Boundary.Length == 0)
                return parts;
            MultipartReader reader = new MultipartReader(HeaderUtilities.RemoveQuotes(type.Boundary).Value, new MemoryStream(bytes));
            for (MultipartSection s = reader.ReadNextSectionAsync().Result; s != null; s = reader.ReadNextSectionAsync().Result)
            {
                MemoryStream content = new MemoryStream();
                s.Body.CopyTo(content);
                string name = ContentDispositionHeaderValue.Parse(s.ContentDisposition).Name.Value?.Trim('"');
                if (name != null)
                    parts[name] = content.ToArray();
            }
            return parts;
        }
    }
}
