// Stand-in for Qiniu's form upload host and the download host it fills: uploaded files kept in memory and served back under their key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        readonly Dictionary<string, byte[]> m_Uploads = new Dictionary<string, byte[]>();

        /// <summary>
        /// POST / (multipart key, token, file; QiniuManager through the Qiniu SDK): keeps the file and answers
        /// as Qiniu does, with the put policy's returnBody filled in. GET /&lt;key&gt; (Http.PicPrefix + key) serves it.
        /// </summary>
        Reply AnswerUploads(HttpRequest req, string path, byte[] bytes)
        {
            if (path != "/" || !HttpMethods.IsPost(req.Method))
            {
                byte[] file;
                lock (m_Lock)
                    file = m_Uploads.GetValueOrDefault(path.TrimStart('/'));
                return file == null ? null : new Reply { ContentType = "image/jpeg", Body = file };
            }
            req.Body = new MemoryStream(bytes);
            IFormCollection form = req.ReadFormAsync().GetAwaiter().GetResult();
            string key = form["key"].ToString();
            string[] token = form["token"].ToString().Split(':');
            IFormFile upload = form.Files.GetFile("file");
            if (token.Length != 3 || upload == null)
                return Json(400, new JsonObject { ["error"] = "invalid upload token or no file" });
            byte[] data = new byte[upload.Length];
            using (Stream s = upload.OpenReadStream())
                s.ReadExactly(data);
            lock (m_Lock)
                m_Uploads[key] = data;
            Site.Log("  Qiniu upload " + key + ": " + data.Length + " bytes");

            JsonNode policy = JsonNode.Parse(Convert.FromBase64String(token[2].Replace('-', '+').Replace('_', '/')));
            string returnBody = (string)policy["ReturnBody"] ?? (string)policy["returnBody"] ?? "{\"hash\":\"$(etag)\",\"key\":\"$(key)\"}";
            string scope = (string)policy["Scope"] ?? (string)policy["scope"] ?? "";
            string answer = returnBody.Replace("$(key)", key).Replace("$(etag)", Etag(data)).Replace("$(fsize)", data.Length.ToString())
                .Replace("$(bucket)", scope.Split(':')[0]).Replace("$(x:name)", form["x:name"].ToString());
            return new Reply { Body = Encoding.UTF8.GetBytes(answer) };
        }

        /// <summary>Qiniu's etag: url-safe base64 of 0x16 and the SHA-1 of a file up to 4 MB (0x96 and the SHA-1 of its blocks' SHA-1s).</summary>
        static string Etag(byte[] data)
        {
            const int block = 4 << 20;
            byte[] hash = SHA1.HashData(data);
            byte prefix = 0x16;
            if (data.Length > block)
            {
                MemoryStream blocks = new MemoryStream();
                for (int i = 0; i < data.Length; i += block)
                    blocks.Write(SHA1.HashData(data.AsSpan(i, Math.Min(block, data.Length - i))));
                hash = SHA1.HashData(blocks.ToArray());
                prefix = 0x96;
            }
            byte[] tag = new byte[hash.Length + 1];
            tag[0] = prefix;
            hash.CopyTo(tag, 1);
            return Convert.ToBase64String(tag).Replace('+', '-').Replace('/', '_');
        }
    }
}
