/*
 * Downloads the parkour AI table as CSV text over HTTP, parses it into ParkourAIConfig rows and
 * indexes them by Level. Awake adds the "/Android/" folder prefix and calls InitParkourAI, which
 * resets the retry counter and requests the file through LoadTxt and UwrTex. UwrTex and
 * LoadParkourAIConfig share UwrTex_Count: failed requests and parses that leave the dictionary
 * empty both use up the same six retries, and the last retry goes to the downloadUrl3 host. Once
 * entries exist, any pending InitCallback runs once, and GetAIConfigByLevel serves lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;


/// <summary>
/// 4.22新增跑酷ai配置表
/// </summary>
[XLua.Hotfix]
public class ParkourCsv_AIInfo : SingleFramework<ParkourCsv_AIInfo>
{
    [Header("读取本地配置")]
    public bool isTest_LoadLocalCSV = false;
    /// <summary>
    /// Relative folder that Awake turns into "/Android/Csvs/", so both URL getters only give the
    /// full address after Awake has run.
    /// </summary>
    string ConfigPath = "Csvs/";
    string AbMd5ConfigPath = "PackourAI.csv";


    private string GetConfigPath
    {
        get
        {
            return Http.downloadUrl2 + ConfigPath;
        }
    }
    private string GetConfigPath3
    {
        get
        {
            return Http.downloadUrl3 + ConfigPath;
        }
    }
    public TextAsset aiTable;

    public string Folderpath = string.Empty;
    private string _abPath = string.Empty;

    protected override void Awake()
    {
        base.Awake();
        Folderpath = Application.persistentDataPath + "/";
        // Example: after this line, GetConfigPath + AbMd5ConfigPath gives downloadUrl2 +
        // "/Android/Csvs/PackourAI.csv".
        ConfigPath = "/Android/" + ConfigPath;
        _abPath = "/Android/";
        this.isTest_LoadLocalCSV = false;

        Debug.Log("Any other platform");
        //本地调试数据
        if (this.isTest_LoadLocalCSV)
        {
            LoadParkourAIConfig(CsvParser.DoParseByFileContent<ParkourAIConfig>(aiTable.text));
            return;
        }
        InitParkourAI(null);

    }

    System.Action InitCallback;

    /// <summary>
    /// The callback waits in InitCallback and fires only after a load leaves at least one entry in
    /// AllConfigDics; resetting UwrTex_Count gives each call a fresh retry budget.
    /// </summary>
    public void InitParkourAI(System.Action callback)
    {
        if (!Directory.Exists(Folderpath))
            Directory.CreateDirectory(Folderpath);
        InitCallback = callback;
        UwrTex_Count = 0;
        LoadTxt();
    }

    void LoadTxt()
    {
        // When offline, error 400 is set and no request or retry is scheduled, so loading stays
        // stopped until InitParkourAI is called again.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(400, true);
        }
        else
        {
            U.Log(GetConfigPath + AbMd5ConfigPath);
            UwrTex(GetConfigPath + AbMd5ConfigPath);
        }

    }

    int UwrTex_Count = 0;//cdn资源下不下来就从oss下载
    /// <summary>
    /// Each call sends one GET; the response handler either parses the text or schedules another
    /// call one second later, so retries chain asynchronously instead of looping.
    /// </summary>
    void UwrTex(string fullpath)
    {
        // Message 412 is set with a 20f argument only while nothing is loaded, and
        // CallOffMsgTip(412) runs on every response, whether it succeeded or failed.
        if (AllConfigDics.Count == 0)
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, 20f);
        MM_UnityWebRequest.Instance.Get(fullpath, (uwr) =>
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(412);

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                // Trace: the first request and five retries go to downloadUrl2; the sixth failure
                // brings the count to 6 and rewrites fullpath, which the delayed lambda captures,
                // so the next request goes to downloadUrl3; if that also fails the count is no
                // longer below 6, and error 413 is set when nothing is loaded.
                if (UwrTex_Count < 6)
                {
                    UwrTex_Count++;
                    if (UwrTex_Count == 6)
                    {
                        fullpath = GetConfigPath3 + AbMd5ConfigPath;
                    }
                    DG.Tweening.DOVirtual.DelayedCall(1f, () =>
                    {
                        UwrTex(fullpath);
                    });
                }
                else if (AllConfigDics.Count == 0)
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(413, true);
                }

                return;
            }
            else
            {
                LoadParkourAIConfig(CsvParser.DoParseByFileContent<ParkourAIConfig>(uwr.downloadHandler.text));
                uwr.Dispose();
            }
        });
    }

    public List<ParkourAIConfig> AllConfigs = new List<ParkourAIConfig>();
    /// <summary>
    /// Never cleared, so entries from earlier loads survive, and a later row with the same Level
    /// replaces the earlier one; AllConfigs holds only the latest parse.
    /// </summary>
    public Dictionary<string, ParkourAIConfig> AllConfigDics = new Dictionary<string, ParkourAIConfig>();
    private void LoadParkourAIConfig(object modelobject)
    {
        // The cast expects a List<ParkourAIConfig>; any other type throws InvalidCastException
        // here.
        AllConfigs = (List<ParkourAIConfig>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            if (AllConfigDics.ContainsKey(AllConfigs[i].Level))
                AllConfigDics[AllConfigs[i].Level] = AllConfigs[i];
            else
                AllConfigDics.Add(AllConfigs[i].Level, AllConfigs[i]);
        }

        if (AllConfigDics.Count > 0)
        {
            if (InitCallback != null)
            {
                // Cleared right after running, so a later reload does not fire the same callback
                // again.
                InitCallback();
                InitCallback = null;
            }
        }
        else if (UwrTex_Count < 6)
        {
            // A parse that leaves the dictionary empty counts the same as a network failure, and
            // when it brings the count to 6 the retry goes to downloadUrl3.
            UwrTex_Count++;
            if (UwrTex_Count == 6)
            {
                DG.Tweening.DOVirtual.DelayedCall(1f, () =>
                {
                    UwrTex(GetConfigPath3 + AbMd5ConfigPath);
                });
            }
            else
            {
                DG.Tweening.DOVirtual.DelayedCall(1f, () =>
                {
                    UwrTex(GetConfigPath + AbMd5ConfigPath);
                });
            }

        }
        else if (AllConfigDics.Count == 0)
        {
            // Reached only when the shared counter has reached 6 and the dictionary is still
            // empty.
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, true);
        }
    }


    /// <summary>
    /// An unknown level falls back to the "1" entry; if that key is also missing, the indexer
    /// throws KeyNotFoundException.
    /// </summary>
    public ParkourAIConfig GetAIConfigByLevel(string _aiLevel)
    {
        Debug.Log("获取ai等级：：：" + _aiLevel);
        if (AllConfigDics.ContainsKey(_aiLevel))
        {
            return AllConfigDics[_aiLevel];
        }
        else
        {
            return AllConfigDics["1"];
        }
    }

}


/// <summary>
/// Row type for the AI table; Level is the string key used by AllConfigDics.
/// </summary>
public class ParkourAIConfig
{
    string _level;
    public string Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
        }
    }

    string _ansTimeRange;
    public string ansTimeRange
    {
        get
        {
            return _ansTimeRange;
        }
        set
        {
            _ansTimeRange = value;
        }
    }

    int _skillProbability;
    public int SkillProbability
    {
        get
        {
            return _skillProbability;
        }
        set
        {
            _skillProbability = value;
        }
    }

    string _sqAnsTimeRange;
    public string SQ_AnsTimeRange
    {
        get
        {
            return _sqAnsTimeRange;
        }
        set
        {
            _sqAnsTimeRange = value;
        }
    }
}
