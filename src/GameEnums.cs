// The game's own enums. Where a value is stored or compared as an int, the order of the members is that int.

/// <summary>State of a lesson part: persisted as an int through the world's settings.</summary>
public enum Part_State
{
    Open,
    Close,
    Finish
}

/// <summary>Which course area the parts pages show (ToolKit.PartShowType); 0 is the plain lesson list.</summary>
public enum LevelAbType
{
    普通,
    怪兽屋,
    教学主线,
    欢乐岛,
    主线课程,
    PLAY_MMSCENE_HALL,
    Full
}

/// <summary>Which list a level belongs to: the level type number sent by the server.</summary>
public enum BelongToScollView
{
    Main = 0,
    怪兽屋_1 = 1,
    魔数总结_2 = 2,
    怪物太空1 = 3,
    Boss = 4
}

/// <summary>The mascot's rank, rising with the score.</summary>
public enum KekeLevel
{
    空,
    黑铁,
    青铜,
    白银,
    黄金,
    钻石
}

/// <summary>Which mascot talks.</summary>
public enum TalkNpc
{
    keke,
    qiqi,
    yangyang
}

public enum TimeLinePausedState
{
    False,
    Point,
    Other
}

public enum CoroutineState
{
    None,
    Running,
    Over
}

/// <summary>Abacus place: ones, tens, hundreds, thousands.</summary>
public enum CountingUnit
{
    Digit_ge,
    Digit_shi,
    Digit_bai,
    Digit_qian
}

public enum AudioUIType
{
    basics,
    Title
}

/// <summary>Index into ListAudioControl.list_EffectsAudio.</summary>
public enum AudioEffectType
{
    click_Normal = 2
}

/// <summary>Kind of a row of the answer log.</summary>
public enum AnswersType
{
    start,
    end,
    error,
    init,
    startToPage,
    endToPage
}

public enum AuthorizationType
{
    Camera,
    PhotoLibrary,
    Camera_2
}

public enum GetPhotoType
{
    Camera,
    Gallery
}

/// <summary>The app's version against a target version.</summary>
public enum VersionsCompare
{
    与目标版本相同,
    比目标版本新,
    比目标版本老
}

/// <summary>The kind of course on the home page, compared as an int with userInfo.CurrentClassType.</summary>
public enum HomeClassType
{
    挑战课程,
    自选课程
}

public enum ObjType
{
    GameObjec,
    Sprite,
    AudioClip,
    Text,
    Image,
    Button,
    AudioSource
}

public enum Site_Type
{
    Master,
    Friend,
    Other
}

public enum Site_State
{
    Ready,
    Hold
}

/// <summary>State of a scheduled class lesson.</summary>
public enum TC_ClassState
{
    Wait,
    Ready,
    Start,
    Over,
    None
}

public enum TC_StudentState
{
    Idle,
    Attend,
    Leave,
    Over
}

/// <summary>Pointer events of C_EventTrigger.</summary>
public enum C_TriggerType_Point
{
    PointerEnter,
    PointerExit,
    PointerDown,
    PointerUp,
    PointerClick,
    Drag,
    Drop,
    Scroll,
    InitializePotentialDrag,
    BeginDrag,
    EndDrag
}

/// <summary>Selection events of C_EventTrigger.</summary>
public enum C_TriggerType_Base
{
    Select,
    Deselect,
    UpdateSelected,
    Submit,
    Cancel
}

/// <summary>Axis events of C_EventTrigger.</summary>
public enum C_TriggerType_Axis
{
    Move
}

public enum GradientDir
{
    Vertical,
    Horizontal
}

/// <summary>Event codes of ED_EventManager.</summary>
public enum ED_EventCode
{
    None
}

/// <summary>Message codes of MessageDispatcher.</summary>
public enum MessageCode
{
    None
}

// TestManager's switches.

public enum ShowPartType
{
    后台配置
}

public enum DownLoadShowType
{
    开启,
    关闭
}

public enum HotfixSwitch
{
    开启,
    关闭
}

public enum LuaLoadType
{
    加载本机文件,
    加载线上资源文件,
    加载线上资源文件新方式
}

public enum ResourcesLoadType
{
    加载线上配置
}

/// <summary>Which server the app talks to: the live one, or the test one (TestManager's test addresses).</summary>
public enum SerType
{
    apan,
    Test
}

/// <summary>How classes are shown and loaded, and the course kinds compared with curr_class_type.</summary>
public enum ClassType
{
    加载线上资源场景,
    MuYe,
    GSW,
    SW,
    Close,
    Home
}

public enum ClassLock
{
    Open,
    Close
}
