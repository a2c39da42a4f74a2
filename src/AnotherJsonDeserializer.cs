/*
 * Adapts LitJson deserialization to the Qiniu JSON helper, reporting failures by return value.
 */
using Qiniu.JSON;
using System;

public class AnotherJsonDeserializer : IJsonDeserializer
{
    public bool Deserialize<T>(string str, out T obj) where T : new()
    {
        bool bret = true;
        obj = default(T);
        try
        {
            obj = LitJson.JsonMapper.ToObject<T>(str);
        }
        catch (Exception)
        {
            // Any exception leaves obj at its default value.
            bret = false;
        }
        return bret;
    }
}
