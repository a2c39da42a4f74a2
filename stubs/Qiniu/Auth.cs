// Stand-in for the Qiniu C# SDK 7.2.x: access/secret keys and the signed upload token.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Qiniu.Util
{
    public class Mac
    {
        internal readonly string AccessKey;
        readonly byte[] secretKey;

        public Mac(string accessKey, string secretKey)
        {
            AccessKey = accessKey;
            this.secretKey = Encoding.UTF8.GetBytes(secretKey);
        }

        /// <summary>"AccessKey:urlsafe-base64(HMAC-SHA1(data))".</summary>
        internal string Sign(byte[] data)
        {
            using (var hmac = new HMACSHA1(secretKey))
            {
                return AccessKey + ":" + Base64.UrlSafe(hmac.ComputeHash(data));
            }
        }
    }

    public static class Auth
    {
        /// <summary>The token a form upload sends: the signed, base64-encoded put policy.</summary>
        public static string CreateUploadToken(Mac mac, string jsonBody)
        {
            string encoded = Base64.UrlSafe(Encoding.UTF8.GetBytes(jsonBody));
            return mac.Sign(Encoding.UTF8.GetBytes(encoded)) + ":" + encoded;
        }
    }

    internal static class Base64
    {
        internal static string UrlSafe(byte[] data)
        {
            return Convert.ToBase64String(data).Replace('+', '-').Replace('/', '_');
        }
    }
}
