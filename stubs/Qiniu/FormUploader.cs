// Stand-in for the Qiniu C# SDK 7.2.x: form upload, a multipart POST of the bytes to the zone's upload host.
using System;
using System.Net.Http;
using Qiniu.Common;
using Qiniu.Http;

namespace Qiniu.Http
{
    public class HttpResult
    {
        /// <summary>The HTTP status, or -1 when the request could not be made.</summary>
        public int Code { get; set; }
    }
}

namespace Qiniu.IO
{
    public class FormUploader
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        readonly bool uploadFromCdn;

        public FormUploader(bool uploadFromCDN = false)
        {
            uploadFromCdn = uploadFromCDN;
        }

        /// <summary>Uploads the bytes under the key (blocking); GAME_WEB_HOST, when set, replaces the host.</summary>
        public HttpResult UploadData(byte[] data, string key, string token)
        {
            var result = new HttpResult();
            try
            {
                using (var form = new MultipartFormDataContent())
                {
                    form.Add(new StringContent(key ?? string.Empty), "key");
                    form.Add(new StringContent(token ?? string.Empty), "token");
                    var file = new ByteArrayContent(data ?? new byte[0]);
                    file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                    form.Add(file, "file", string.IsNullOrEmpty(key) ? "file" : key);
                    using (var request = new HttpRequestMessage(HttpMethod.Post, Redirect(Config.UploadHost(uploadFromCdn))) { Content = form })
                    using (HttpResponseMessage response = client.Send(request))
                    {
                        result.Code = (int)response.StatusCode;
                    }
                }
            }
            catch (Exception)
            {
                result.Code = -1;
            }
            return result;
        }

        static string Redirect(string url)
        {
            string host = Environment.GetEnvironmentVariable("GAME_WEB_HOST");
            if (string.IsNullOrEmpty(host))
            {
                return url;
            }
            var original = new Uri(url);
            return host.TrimEnd('/') + original.PathAndQuery;
        }
    }
}
