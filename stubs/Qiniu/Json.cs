// Stand-in for the Qiniu C# SDK 7.2.x: the pluggable JSON serializer the SDK writes its policies with.
using System;

namespace Qiniu.JSON
{
    public interface IJsonSerializer
    {
        string Serialize<T>(T obj) where T : new();
    }

    public interface IJsonDeserializer
    {
        bool Deserialize<T>(string str, out T obj) where T : new();
    }

    public static class JsonHelper
    {
        public static IJsonSerializer JsonSerializer { get; set; }
        public static IJsonDeserializer JsonDeserializer { get; set; }

        internal static string Serialize<T>(T obj) where T : new()
        {
            if (JsonSerializer == null)
            {
                throw new InvalidOperationException("Qiniu.JSON.JsonHelper.JsonSerializer is not set.");
            }
            return JsonSerializer.Serialize(obj);
        }
    }
}
