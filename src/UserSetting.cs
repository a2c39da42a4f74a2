/*
 * Exposes persisted player settings as properties. Each getter reads a key with a default value,
 * and each setter writes the key back. Values are stored either in Unity PlayerPrefs, in the
 * GameFramework preferences factory, or on the GameManager's player object. Some setters also save
 * right away, upload, or fire a message. Several members are plain fields that live only as long
 * as the instance. Some keys and checks read Global.userInfo, so it must be set before those
 * properties are used.
 */
using UnityEngine;
using Preferences = GameFramework.Preferences;
using GameObjects = GameFramework.GameObjects;

public class UserSetting
{
    #region prefeb 数据

    /// <summary>
    /// 获取学习时间
    /// </summary>
    public float StudyTime
    {
        get {
            // Treats 900 as a floor: a stored 600 reads back as 900, while an empty store gives
            // the 2100 default.
            if (Preferences.PreferencesFactory.GetFloat("StudyTime", 2100) <= 900)
                return 900;
            else
                return Preferences.PreferencesFactory.GetFloat("StudyTime", 2100);
        }
        set
        {
            // Applies the same 900 floor on write, so setting 300 stores 900.
            if(value <= 900)
                Preferences.PreferencesFactory.SetFloat("StudyTime", 900);
            else
                Preferences.PreferencesFactory.SetFloat("StudyTime", value);
        }
    }
    /// <summary>
    /// 获取休息时间
    /// </summary>
    public float RectTime
    {
        get { return Preferences.PreferencesFactory.GetFloat("RectTime", 600); }
        set { Preferences.PreferencesFactory.SetFloat("RectTime", value); }
    }
    /// <summary>
    /// 获取晚安时间
    /// </summary>
    public float NightTime
    {
        get { return Preferences.PreferencesFactory.GetFloat("NightTime",2300); }
        set { Preferences.PreferencesFactory.SetFloat("NightTime", value); }
    }
    /// <summary>
    /// 是否设置过学习休息时间，默认永远都是1
    /// </summary>
    public bool isSetStudyTime
    {
        // Defaults to 1, so this reads true unless false has been written explicitly.
        get { return PlayerPrefs.GetInt("isSetStudyTime", 1) == 1; }
        set { PlayerPrefs.SetInt("isSetStudyTime", value?1:0); }
    }
    /// <summary>
    /// 判断是否是后台下载
    /// </summary>
    public bool isNetDownload
    {
        get { return Preferences.PreferencesFactory.GetInt("isNetDownload", 0)==1; }
        set { Preferences.PreferencesFactory.SetInt("isNetDownload", value ? 1 : 0); }
    }
    /// <summary>
    /// 需要缓存的数据
    /// </summary>
    public int CacheData
    {
        get { return PlayerPrefs.GetInt("CacheData",0); }
        set { PlayerPrefs.SetInt("CacheData", value); }
    }
    /// <summary>
    /// 存储上个菜单场景名
    /// </summary>
    public string lastMenuSceneName
    {
        // With nothing stored yet, this falls back to the "MainPage" scene name.
        get { return PlayerPrefs.GetString("lastMenuSceneName", "MainPage"); }
        set { PlayerPrefs.SetString("lastMenuSceneName", value); }
    }

    /// <summary>
    /// 玩家上一次的世界序号
    /// 没有录入时默认1
    /// </summary>
    public int LastIntoWorldNumber
    {
        // The key is prefixed with the current class id, so each class keeps its own last world;
        // with no entry the result is 1.
        get { return Preferences.PreferencesFactory.GetInt(Global.userInfo.CurrentClassId + "_LastInto", 1); }
        set { Preferences.PreferencesFactory.SetInt(Global.userInfo.CurrentClassId + "_LastInto", value); }
    }

    /// <summary>
    /// 玩家上一次进入的关卡序号
    /// </summary>
    public string LastIntoLevel
    {
        get
        {
            // This value is not a key of its own; it lives on the GameManager singleton's player
            // object.
            return GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Player.LastIntoLevelNumber;
        }
        set
        {
            GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Player.LastIntoLevelNumber = value;
            // Writes the player object back to prefs right after assignment; without this call the
            // new level would only exist in memory.
            GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Player.UpdatePlayerPrefs();
        }
    }

    /// <summary>
    /// 玩家上一次进入的世界是否完成了
    /// 没有录入时默认-1，用来判断是否进入上一个世界（当完成了此世界，切换世界之前关闭游戏时为是）
    /// </summary>
    public int LastCompleteWorld
    {
        // A value of -1 means no completed world has been recorded.
        get { return Preferences.PreferencesFactory.GetInt("LastCompleteWorld", -1); }
        set { Preferences.PreferencesFactory.SetInt("LastCompleteWorld", value); }
    }

    /// <summary>
    /// 储存新手引导进度（本地与服务器）
    /// </summary>
    public int GuideIndex
    {
        get
        {
            var playerPrefsIndex = PlayerPrefs.GetInt("GuideIndex", 0);
            var serverIndex = Preferences.PreferencesFactory.GetInt("GuideIndex", 0);
            // Returns the larger of the two stores. For example, a PlayerPrefs value of 3 and a
            // preferences-factory value of 5 give 5, so progress is not rolled back when one store
            // lags behind.
            if (playerPrefsIndex >= serverIndex)
                return playerPrefsIndex;
                else
                return serverIndex;
        }
        set
        {
            var index = value;
            // Writes the same value to both stores, so the getter's comparison agrees once a value
            // has been set.
            Preferences.PreferencesFactory.SetInt("GuideIndex", index);
            PlayerPrefs.SetInt("GuideIndex", index);
        }
    }

    /// <summary>
    /// 储存新手引导进度（本地与服务器）
    /// </summary>
    public int NewGuideIndex
    {
        get
        {
            return Preferences.PreferencesFactory.GetInt("NewGuideIndex", 0);
           
        }
        set
        {
            Preferences.PreferencesFactory.SetInt("NewGuideIndex", value);
            // Saves and then uploads on every write. The other guide indexes only save.
            Preferences.PreferencesFactory.Save();
            Preferences.PreferencesFactory.UploadData();
        }
    }

    /// <summary>
    /// 储存新手引导进度（本地与服务器）
    /// </summary>
    public int NewOldGuideIndex
    {
        get
        {
            return Preferences.PreferencesFactory.GetInt("NewOldGuideIndex", 0);

        }
        set
        {
            Preferences.PreferencesFactory.SetInt("NewOldGuideIndex", value);
            Preferences.PreferencesFactory.Save();
        }
    }

    /// <summary>
    /// 储存新手引导进度（本地与服务器）
    /// </summary>
    public int NewUpdateGuideIndex
    {
        get
        {
            return Preferences.PreferencesFactory.GetInt("NewUpdateGuideIndex", 0);

        }
        set
        {
            Preferences.PreferencesFactory.SetInt("NewUpdateGuideIndex", value);
            Preferences.PreferencesFactory.Save();
        }
    }

    /// <summary>
    /// 判断是否需要体验新手引导（更新而来的新用户）
    /// </summary>
    public bool NewUpdateGuideBo
    {
        get
        {
            // A matching StudyStage always yields false, whatever flag is stored.
            if (Global.userInfo.StudyStage == "二年级")
                return false;
            else
                return Preferences.PreferencesFactory.GetInt("NewUpdateGuideBo", 0) == 1;

        }
        set
        {
            Preferences.PreferencesFactory.SetInt("NewUpdateGuideBo", value ? 1 : 0);
            Preferences.PreferencesFactory.Save();
        }
    }
    /// <summary>
    /// 储存最近登录的日期
    /// </summary>
    public string LastTime
    {
        // The property name and the storage key differ; the key is "LastDay", and its default is
        // the string "0".
        get {return PlayerPrefs.GetString("LastDay","0"); }
        set { PlayerPrefs.SetString("LastDay", value); }
    }
    /// <summary>
    /// 储存学习时间
    /// </summary>
    public float SaveStudyTimer
    {
        get { return PlayerPrefs.GetFloat("StudyTimer", 0); }
        set { PlayerPrefs.SetFloat("StudyTimer", value); }
    }
    /// <summary>
    /// 储存休息时间倒计时
    /// </summary>
    public float TemprestTimeSwitchTimer
    {
        get { return PlayerPrefs.GetFloat("TemprestTimeSwitchTimer", 0); }
        set { PlayerPrefs.SetFloat("TemprestTimeSwitchTimer", value); }
    }
    /// <summary>
    /// 储存上次休息倒计时
    /// </summary>
    public float SaveRestTimer
    {
        get { return PlayerPrefs.GetFloat("SaveRestTimer", 0); }
        set { PlayerPrefs.SetFloat("SaveRestTimer", value); }
    }
    /// <summary>
    /// 玩家最初的时间
    /// </summary>
    public long PlayerFirstTime
    {
        // Stored as a string and parsed back. An absent key gives 0, and a stored text that is not
        // an integer makes long.Parse throw.
        get { return long.Parse(Preferences.PreferencesFactory.GetString("PlayerFirstTime","0")); }
        set { Preferences.PreferencesFactory.SetString("PlayerFirstTime", value.ToString()); }
    }
    /// <summary>
    /// 玩家当日学习和休息的次数
    /// </summary>
    public int PlayerSleepTimes
    {
        get { return Preferences.PreferencesFactory.GetInt("PlayerSleepTimes", 0); }
        set {  Preferences.PreferencesFactory.SetInt("PlayerSleepTimes", value); }
    }
    /// <summary>
    /// 玩家当日学习和休息的次数
    /// </summary>
    public int PlayerRestTimes
    {
        get { return Preferences.PreferencesFactory.GetInt("PlayerRestTimes", 0); }
        set { Preferences.PreferencesFactory.SetInt("PlayerRestTimes", value); }
    }

    /// <summary>
    /// 储存周计划的更新时间，用来判断周计划是否更新
    /// </summary>
    public string WeekPlanTime
    {
        get { return Preferences.PreferencesFactory.GetString("WeakPlanTime", string.Empty); }
        set {
            // The old value is read before overwriting, because the change check below needs it.
            // The key is spelled "WeakPlanTime", not the property name.
            var oldPlanTime = Preferences.PreferencesFactory.GetString("WeakPlanTime", string.Empty);
            Preferences.PreferencesFactory.SetString("WeakPlanTime", value);
            Preferences.PreferencesFactory.Save();
            // The message fires only when the new value is non-empty and differs from the old one.
            // Going from "" to "t1" fires it; writing "" or writing "t1" again does not.
            if (value != string.Empty)
            {
                if (oldPlanTime != value)
                {
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("WeakPlanTime"));
                }
            }
        }
    }

    /// <summary>
    /// 是否设置过保存休息时间
    /// </summary>
    public bool isSetSaveRestTime
    {
        // Backed by a plain field, so this is not persisted and resets to false with each new
        // instance.
        get { return _isSetSaveRestTime; }
        set { _isSetSaveRestTime = value; }
    }
    /// <summary>
    /// 判断是否是休息时间
    /// </summary>
    public bool isRest
    {
        get { return PlayerPrefs.GetInt("isRest", 0)==1; }
        set { PlayerPrefs.SetInt("isRest", value ? 1 : 0); }
    }
    /// <summary>
    /// 判断是否是晚安时间
    /// </summary>
    public bool isNight
    {
        get { return PlayerPrefs.GetInt("isNight", 0) == 1; }
        set { PlayerPrefs.SetInt("isNight", value ? 1 : 0); }
    }
    /// <summary>
    /// 判断是否自由怪物小镇
    /// </summary>
    public bool isStayMonsterHouse
    {
        // Also held only in memory, unlike the PlayerPrefs-backed flags around it.
        get { return _isStayMonsterHouse; }
        set { _isStayMonsterHouse = value; }
    }
    /// <summary>
    /// 判断是否是主线的界面
    /// </summary>
    public bool isStayMainParts = false;

    private bool _isSetSaveRestTime;
    private bool _isStayMonsterHouse;

    /// <summary>
    /// 玩家上一次到达过怪物小镇的世界序号（进入小镇时存储）
    /// </summary>
    public int lastMonsterWorld
    {
        // Read from and written to the GameManager's player object. The setter persists it through
        // UpdatePlayerPrefs, the same way as LastIntoLevel.
        get { return GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Player.lastMonsterWorld; }
        set
        {
            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Player.lastMonsterWorld = value;
            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Player.UpdatePlayerPrefs();
        }
    }

    /// <summary>
    /// In-memory backing for MonsterIndex; it starts at 0 and is not saved.
    /// </summary>
    private int _MonsterIndex;
    /// <summary>
    /// 怪物小镇序号
    /// </summary>
    public int MonsterIndex
    {
        get { return _MonsterIndex; }
        set { _MonsterIndex = value; }
    }
    #endregion

    /// <summary>
    /// 选择A或者B班级
    /// </summary>
    public string Grade_Temp = "A";

    /// <summary>
    /// The value -1 marks that no world has been recorded here; it is not saved between instances.
    /// </summary>
    public int lastHardMonsterWorld = -1;

	/// <summary>
	/// 解锁怪物链接
	/// </summary>
	public bool uncompleted {
        // Any stored value other than 0 reads as true.
        get { return PlayerPrefs.GetInt("uncompleted", 0)==0?false:true; }
        set {
            PlayerPrefs.SetInt("uncompleted", value ? 1 : 0);
            // Flushes PlayerPrefs immediately, so the flag survives even if the app stops before
            // the next save.
            PlayerPrefs.Save();
        }
    }
}
