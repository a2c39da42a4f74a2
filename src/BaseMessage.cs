/*
 * Defines the message types that are broadcast through MM_Messager, each deriving from BaseMessage
 * so that listeners can subscribe by message type. Each class only carries data: readonly fields
 * assigned once in its constructor, such as progress values, world numbers, and tip, page or
 * bundle names.
 */
using GameFramework.Messaging;

/// <summary>
/// Pairs a progress value with a text. Like every field in these messages, both are fixed once the
/// message is constructed.
/// </summary>
public class LevelLoadMessage : BaseMessage
{
    public readonly float Progress;
    public readonly string Text;

    public LevelLoadMessage(float progress, string tex)
    {
        Progress = progress;
        Text = tex;
    }

}

public class LuaLoadMessage : BaseMessage
{
    public readonly float Progress;
    public LuaLoadMessage(float progress)
    {
        Progress = progress;
    }
}

public class GameManagerLoadMessage : BaseMessage
{
    public readonly float Progress;
    public GameManagerLoadMessage(float progress)
    {
        Progress = progress;
    }
}

public class ClearABMessage : BaseMessage
{
    public readonly string ABName;
    public ClearABMessage(string abName)
    {
        ABName = abName;
    }
}

/// <summary>
///关卡下载状态
/// </summary>
public class WorldDownLoadState : BaseMessage
{
    public readonly int WorldNum;
    public readonly float Progress;
    /// <summary>
    /// Pairs a world number with a progress value. The monster variant below has the same shape but
    /// is a separate type, so listeners can subscribe to each one on its own.
    /// </summary>
    public WorldDownLoadState(int worldNum, float progress)
    {
        WorldNum = worldNum;
        Progress = progress;
    }
}

/// <summary>
/// 关卡中怪物下载状态
/// </summary>
public class WorldMonsterDownLoadState : BaseMessage
{
    public readonly int WorldNum;
    public readonly float Progress;
    public WorldMonsterDownLoadState(int worldNum, float progress)
    {
        WorldNum = worldNum;
        Progress = progress;
    }
}

/// <summary>
/// 关卡下载暂停
/// </summary>
public class WorldPauseLoad : BaseMessage
{
    public readonly int WorldNum;
    public WorldPauseLoad(int worldNum)
    {
        WorldNum = worldNum;
    }
}


/// <summary>
/// 关卡下载等待
/// </summary>
public class WorldWaitForLoad : BaseMessage
{
    public readonly int WorldNum;
    public WorldWaitForLoad(int worldNum)
    {
        WorldNum = worldNum;
    }
}

/// <summary>
/// Loading场景切换已经完成,现在可以过渡到游戏界面了
/// </summary>
public class MessageCallBack: BaseMessage
{
    public readonly string UiName;

    public MessageCallBack(string uiName)
    {
        UiName = uiName;
    }
}

/// <summary>
/// 首页tipEnd
/// </summary>
public class MainPageTipEndMessage : BaseMessage
{
    public readonly string TipName;

    public MainPageTipEndMessage(string tipName)
    {
        TipName = tipName;
    }
}

public class MainPageTipBeginMessage : BaseMessage
{
    public readonly string TipName;
    public readonly bool IsLoop;


    /// <summary>
    /// IsLoop defaults to true when the caller passes only the tip name.
    /// </summary>
    public MainPageTipBeginMessage(string tipName,bool isLoop = true)
    {
        TipName = tipName;
        IsLoop = isLoop;
    }
}

public class OpenPageMessage : BaseMessage
{
    public readonly string TipName;

    public OpenPageMessage(string tipName)
    {
        TipName = tipName;
    }
}

/// <summary>
/// Carries a flag and two strings for one-key login. Each is stored exactly as passed, so null
/// values reach listeners unchanged.
/// </summary>
public class onekeyLogin : BaseMessage
{
    public readonly bool logintype;
    public readonly string logintoken;
    public readonly string loginappkey;

    public onekeyLogin(bool type, string token, string appkey)
    {
        logintype = type;
        logintoken = token;
        loginappkey = appkey;
    }
}
