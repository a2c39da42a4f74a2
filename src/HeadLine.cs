/*
 * Loads headline entries from a JSON text asset in Unity's Resources folder into a static list. It
 * also declares plain data holders: level names, and monster and scene records kept in a
 * ScriptableObject asset. Callers go through init so the asset is parsed at most once. ReadLJson
 * can also be called directly to parse it again.
 */
using System;
using System.Collections.Generic;


#region 头条
public class HeadLine
{
    public string titleName;
    public string describeText;

}
public class HeadLineJsonData
{
    /// <summary>
    /// Guard flag shared by init and ReadLJson; once it is true, init does nothing more.
    /// </summary>
    public static bool isRead = false;
    /// <summary>
    /// Joined directly with the file name, so "Json/" + "tb_HeadLine" becomes the resource path
    /// "Json/tb_HeadLine".
    /// </summary>
    public static string BASE_JSON_READ_PATH = "Json/";//必须以/结束

    /// <summary>
    /// Starts empty and stays empty if the asset is never found, so readers can iterate it without
    /// a null check.
    /// </summary>
    public static List<HeadLine> list_HeadLine = new List<HeadLine>();

    public static void init()
    {
        if (isRead)
            return;
        ReadLJson();
    }

    /// <summary>
    /// 读取头条Json
    /// </summary>
    public static void ReadLJson()
    {
        // Set before the load is tried, so a missing asset is reported once and init does not
        // retry it.
        isRead = true;
        string jsonString = string.Empty;
        //读取静态文件
        UnityEngine.TextAsset ta = UnityEngine.Resources.Load(HeadLineJsonData.BASE_JSON_READ_PATH + "tb_HeadLine") as UnityEngine.TextAsset;
        if (ta != null)
        {
            jsonString = ta.ToString();
            // Replaces the whole list with the parsed one instead of appending, so calling
            // ReadLJson again does not duplicate entries.
            list_HeadLine = LitJson.JsonMapper.ToObject<List<HeadLine>>(jsonString);
        }
        else
        {
            UnityEngine.Debug.Log("没有找到JSON文件：" + HeadLineJsonData.BASE_JSON_READ_PATH + "tb_HeadLine");
        }
    }
}




#endregion

/// <summary>
/// Level data.
/// </summary>
public class LevelData
{
    private string _name;

    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }
}

/// <summary>
/// 怪物信息
/// </summary>
[Serializable]
public class MonsterInfo
{
    /// <summary>
    /// 关卡序号
    /// </summary>
    public int levelNumber;

    /// <summary>
    /// 场景名
    /// </summary>
    public string sceneName;

    /// <summary>
    /// 世界序号
    /// </summary>
    public int worldNumber;

    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool isUnlock;

    /// <summary>
    /// 怪物等级（代码中使用）
    /// </summary>
    public CustomWorld customWorld;
}

/// <summary>
/// 怪物信息存储处
/// </summary>
[Serializable]
public class MonstersHouse : UnityEngine.ScriptableObject
{
    /// <summary>
    /// Serialized array that holds every monster record stored in the asset.
    /// </summary>
    public MonsterInfo[] monsterInfos;
}
