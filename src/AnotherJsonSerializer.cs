/*
 * Adapts LitJson serialization to the Qiniu JSON helper interface.
 */
using Qiniu.JSON;

public class AnotherJsonSerializer : IJsonSerializer
{
    public string Serialize<T>(T obj) where T : new()
    {
        return LitJson.JsonMapper.ToJson(obj);
    }
}
