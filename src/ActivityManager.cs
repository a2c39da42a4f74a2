/*
 * Loads the activity schedule from a CSV, either downloaded or read from streaming assets, or
 * restored from a JSON copy in PlayerPrefs when offline. Only the first parsed row is used. Init
 * starts loading, and the download callback parses, caches and sets IsPreheat and IsActivityt.
 * GetCountDownTime recomputes both flags against the current Unix time and formats the time
 * remaining, but only once MainManager reports isUpdateOver.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using XLua;

public class ActivityManager : SingleFramework<ActivityManager>
{
    private string ConfigPath = "Csvs/";
    private const string ActivityConfigPath = "ActivityConfig.csv";
    private const string LocalActivityConfig = "LocalActivityConfig";
    public List<ActivityConfig> AllConfigs = new List<ActivityConfig>();
    public bool IsPreheat;
    public bool IsActivityt;

    public override void Init()
    {
        // After this, ConfigPath is "/Android/Csvs/", so the remote file resolves to
        // Http.downloadUrl + "/Android/Csvs/ActivityConfig.csv".
        ConfigPath = "/Android/" + ConfigPath;
        LoadTxt();
    }

    string GetConfigPath
    {
        get { return  Http.downloadUrl+ConfigPath; }
    }
    void LoadActivityConfig(object modelobject)
    {
        AllConfigs = (List<ActivityConfig>) modelobject;
        // Saving the parsed list as JSON lets LoadTxt restore it when there is no network.
        PlayerPrefs.SetString(LocalActivityConfig, LitJson.JsonMapper.ToJson(AllConfigs));   
        InitActivity();

    }
    
    
    void InitActivity()
    {
        ActivityConfig activityconfig = GetActivityConfig();
        // This method only ever sets the flags to true, and does nothing until the update has
        // finished.
        if (activityconfig == null || !SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            return;
        }
        var dt = DateTime.Now;
        var civ = dt.ToUniversalTime();
        // 621355968000000000 is the tick count at 1970-01-01 UTC, and there are 10,000,000 ticks
        // per second, so this yields Unix seconds.
        var timestamp = (civ.Ticks - 621355968000000000L) / 10000000;   
        // Both bounds are exclusive, so a timestamp equal to a start or end time falls in neither
        // window.
        if (timestamp > activityconfig.preheatStartTime && timestamp < activityconfig.preheatEndTime&&SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            IsPreheat = true;
        }
        if (timestamp> activityconfig.startTime && timestamp < activityconfig.endTime&&SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            IsActivityt = true;
        }
    }
    public string GetCountDownTime()
    {
        var dt = DateTime.Now;
        var civ = dt.ToUniversalTime();
        var timestamp = (civ.Ticks - 621355968000000000L) / 10000000;
        ActivityConfig activityconfig = GetActivityConfig();
        if (activityconfig == null)
        {
            return String.Empty;
        }
        if (activityconfig!=null&&!SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            return String.Empty;
        }
        // During preheat the countdown targets startTime: 93784 seconds left reads 1天2时3分4秒.
        if (timestamp > activityconfig.preheatStartTime && timestamp < activityconfig.preheatEndTime)
        {
            if (SingleFramework<MainManager>.Instance.isUpdateOver)
            {
                IsPreheat = true;
            }
            IsActivityt = false;
            return (activityconfig.startTime - timestamp) / (24 * 3600) +
                   "天" +
                   (activityconfig.startTime - timestamp) % (24 * 3600) / 3600 +
                   "时" +
                   (activityconfig.startTime - timestamp) % (24 * 3600) % 3600 / 60 +
                   "分" +
                   (activityconfig.startTime - timestamp) % (24 * 3600) % 3600 % 60 +
                   "秒<color=#FFFFFF>后开启</color>";
        }
        // IsPreheat is cleared whenever the preheat branch was not taken.
        IsPreheat = false;
        if (timestamp > activityconfig.startTime && timestamp < activityconfig.endTime)
        {
            if (SingleFramework<MainManager>.Instance.isUpdateOver)
            {
                IsActivityt = true;
            }
            // Hours include whole days here, so 90061 seconds remaining shows 25时1分1秒.
            return "剩余时间:"+
                   (activityconfig.endTime - timestamp) / 3600 +
                   "时" +
                   (activityconfig.endTime - timestamp) % (24 * 3600) % 3600 / 60 +
                   "分" +
                   (activityconfig.endTime - timestamp) % (24 * 3600) % 3600 % 60 +
                   "秒";
        }
        // Outside both windows, or exactly on a bound, both flags are cleared.
        IsActivityt = false;
        return  String.Empty;
    }

    public ActivityConfig GetActivityConfig()
    {
        // An empty list yields null, which callers treat as no activity.
        if (AllConfigs.Count > 0)
        {
            return AllConfigs[0];
        }
        
        return null;
    }


    void LoadTxt()
    {
        // When offline the cached JSON is used, and without a cache the bundled CSV is read
        // through a file URL.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (!String.IsNullOrEmpty(PlayerPrefs.GetString(LocalActivityConfig)))
            {
                AllConfigs = LitJson.JsonMapper.ToObject<List<ActivityConfig>>(PlayerPrefs.GetString(LocalActivityConfig));
            }
            else
            {
                UwrTex("file://" + Application.streamingAssetsPath + "/Csvs/ActivityConfig.csv");   
            }
        }
        else
        {
            UwrTex(GetConfigPath+ActivityConfigPath);   
        }
    }
    void UwrTex(string fullpath)
    {
        // The callback parses the response as ActivityConfig rows, passes them to
        // LoadActivityConfig, then disposes the request.
        SingleFramework<MM_UnityWebRequest>.Instance.Get(fullpath, delegate(UnityWebRequest uwr)
        {
            LoadActivityConfig(CsvParser.DoParseByFileContent<ActivityConfig>(uwr.downloadHandler.text));
            uwr.Dispose();
        });
    }
}
