// Stand-in for the MiniJSON bundled with ShareSDK for Unity: real JSON, written by LitJson.
using LitJson;

public class MiniJSON
{
    /// <summary>JSON text of a Hashtable/ArrayList/string/number/bool tree; null if it cannot be written.</summary>
    public static string jsonEncode(object json)
    {
        try
        {
            return JsonMapper.ToJson(json);
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.Log("[MiniJSON] jsonEncode failed: " + e.Message);
            return null;
        }
    }
}
