/// <summary>
/// Plain data holder pairing a Lua script path with an Md5Str string.
/// </summary>
public class LuaConfig
{
    public string LuaPath { get; set; }
    public string Md5Str { get; set; }
}
