// Stand-in for the Qiniu C# SDK 7.2.x: the put policy that an upload token signs.
using System;
using Qiniu.JSON;

namespace Qiniu.IO.Model
{
    public class PutPolicy
    {
        /// <summary>"bucket" or "bucket:key".</summary>
        public string Scope { get; set; }

        /// <summary>Unix time after which the token is refused.</summary>
        public int Deadline { get; set; }

        public string ReturnBody { get; set; }

        /// <summary>The token stays valid for that many seconds from now.</summary>
        public void SetExpires(int expireInSeconds)
        {
            Deadline = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + expireInSeconds;
        }

        /// <summary>The policy as JSON, through the serializer set in JsonHelper.</summary>
        public string ToJsonString()
        {
            return JsonHelper.Serialize(this);
        }
    }
}
