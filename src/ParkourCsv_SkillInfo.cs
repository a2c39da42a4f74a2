/*
 * Loads the skill table by downloading a CSV and parsing it into SkillAttribute rows. The rows are
 * indexed by Sk_id for GetSkillAttributeByID. Awake builds the platform path and starts InitInfo,
 * which goes through LoadTxt to UwrTex. UwrTex and LoadConfig share one retry counter. Failed
 * downloads and empty parses are both retried every second on the primary host. The last retry
 * goes to the fallback host, and then an error message is shown.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ParkourCsv_SkillInfo : SingleFramework<ParkourCsv_SkillInfo>
{
    [Header("读取本地配置")] public bool isTest_LoadLocalCSV;

    private string ConfigPath = "Csvs/";
    private string GetConfigPath
    {
        // Primary host. GetConfigPath3 is the fallback host used for the final retry.
        get { return Http.downloadUrl2 + ConfigPath; }
    }
    private string GetConfigPath3
    {
        get { return Http.downloadUrl3 + ConfigPath; }
    }
    private string AbMd5ConfigPath = "PackourSkillInfo.csv";
    public TextAsset csvTable;
    public string Folderpath = string.Empty;
    string _abPath = string.Empty;

    Action InitCallback;

    /// <summary>
    /// Counts retries across both UwrTex and LoadConfig, so network errors and empty tables use the
    /// same budget of six.
    /// </summary>
    int UwrTex_Count;

    public List<SkillAttribute> AllConfigs = new List<SkillAttribute>();
    /// <summary>
    /// Keyed by Sk_id. It is never cleared, so entries from an earlier load stay unless a later row
    /// replaces them.
    /// </summary>
    public Dictionary<int, SkillAttribute> configDics = new Dictionary<int, SkillAttribute>();

    protected override void Awake()
    {
        base.Awake();
        Folderpath = Application.persistentDataPath + "/";
        // After this, the request URL is host + "/Android/Csvs/" + "PackourSkillInfo.csv".
        ConfigPath = "/Android/" + ConfigPath;
        _abPath = "/Android/";
        isTest_LoadLocalCSV = false;
        Debug.Log("Any other platform");
        if (isTest_LoadLocalCSV)
        {
            LoadConfig(CsvParser.DoParseByFileContent<SkillAttribute>(csvTable.text));
        }
        else
        {
            InitInfo();
        }
    }

    /// <summary>
    /// 读取技能配置表格信息
    /// </summary>
    public void InitInfo()
    {
        if (!System.IO.Directory.Exists(Folderpath))
        {
            System.IO.Directory.CreateDirectory(Folderpath);
        }

        // The counter is reset so each InitInfo call gets a fresh retry budget.
        UwrTex_Count = 0;
        LoadTxt();
    }


    private void LoadTxt()
    {
        // With no network, message 400 is shown and no retry is scheduled.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(400, true);
            return;
        }

        U.Log(GetConfigPath + AbMd5ConfigPath);
        UwrTex(GetConfigPath + AbMd5ConfigPath);
    }

    private void UwrTex(string fullpath)
    {
        // The loading tip only shows while nothing has been loaded. The response callback turns it
        // off.
        if (configDics.Count == 0)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(418, 20f);
        }

        SingleFramework<MM_UnityWebRequest>.Instance.Get(fullpath, (UnityEngine.Networking.UnityWebRequest uwr) =>
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(418);
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                // Trace: failures 1 to 5 raise the count to 5 and retry the primary host. Failure
                // 6 sets the count to 6 and switches fullpath to the fallback host. The next
                // failure skips this branch and shows 419.
                if (UwrTex_Count < 6)
                {
                    UwrTex_Count++;
                    if (UwrTex_Count == 6)
                        fullpath = GetConfigPath3 + AbMd5ConfigPath;
                    DOVirtual.DelayedCall(1, () => { UwrTex(fullpath); });
                }
                else
                {
                    if (configDics.Count == 0)
                    {
                        SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(419, true);
                    }
                }
            }
            else
            {
                //读取企划配置表格，转DB信息
                LoadConfig(CsvParser.DoParseByFileContent<SkillAttribute>(uwr.downloadHandler.text));
                uwr.Dispose();
            }
        });
    }

    private void LoadConfig(object modelobject)
    {
        // The cast expects the parser to return a List<SkillAttribute>. Any other type throws
        // here.
        AllConfigs = (List<SkillAttribute>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            // With duplicate ids, the later row wins.
            if (configDics.ContainsKey(AllConfigs[i].Sk_id))
            {
                configDics[AllConfigs[i].Sk_id] = AllConfigs[i];
            }
            else
            {
                configDics.Add(AllConfigs[i].Sk_id, AllConfigs[i]);
            }
        }

        if (configDics.Count > 0)
        {
            // The callback runs once after a non-empty load and is then cleared, so later loads
            // don't run it again.
            if (InitCallback != null)
            {
                InitCallback();
                InitCallback = null;
            }
        }
        else
        {
            // An empty table spends the same retry budget as a network error. The sixth retry goes
            // to the fallback host, and after that message 412 is shown.
            if (UwrTex_Count < 6)
            {
                UwrTex_Count++;
                if (UwrTex_Count == 6)
                {
                    DOVirtual.DelayedCall(1, () => { UwrTex(GetConfigPath3 + AbMd5ConfigPath); });
                }
                else
                {
                    DOVirtual.DelayedCall(1, () => { UwrTex(GetConfigPath + AbMd5ConfigPath); });
                }
            }
            else
            {
                if (configDics.Count == 0)
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, true);
                }
            }
        }
    }

    /// <summary>
    /// Returns null for unknown ids and before the table has loaded, so callers must check.
    /// </summary>
    public SkillAttribute GetSkillAttributeByID(int _skillID)
    {
        if (configDics.ContainsKey(_skillID))
        {
            return configDics[_skillID];
        }
        else
        {
            return null;
        }
    }
}
