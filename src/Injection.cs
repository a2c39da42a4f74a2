/// <summary>
/// An object handed to a Lua script's environment under a name (LuaManager.InjectionToTable).
/// </summary>
[System.Serializable]
public class Injection
{
    public string name;
    public ObjType type;
    public UnityEngine.Object value;
}
