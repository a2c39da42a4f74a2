/*
 * Downloads the parkour question bank CSV over HTTP, parses it into QuestionAttribute rows and
 * indexes them by Qbank_id. Awake adds the "/Android/" folder prefix and calls InitInfo, which
 * resets the retry counter and requests the file through LoadTxt and UwrTex. Failed requests and
 * parses that leave the dictionary empty share UwrTex_Count, giving six retries one second apart,
 * and the last one goes to the downloadUrl3 host before an error is set. GetQuestionAttributeByID
 * reads the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;


/// <summary>
/// 4.22新增跑酷题库配置表
/// </summary>
[XLua.Hotfix]
public class ParkourCsv_QuestionBankInfo : SingleFramework<ParkourCsv_QuestionBankInfo>
{
    [Header("读取本地配置")]
    public bool isTest_LoadLocalCSV = false;
    /// <summary>
    /// Awake turns this into "/Android/Csvs/", so both URL getters give the full address only after
    /// Awake has run.
    /// </summary>
    string ConfigPath = "Csvs/";
    string AbMd5ConfigPath = "PackourQuestionBank.csv";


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
    public TextAsset csvTable;

    public string Folderpath = string.Empty;
    private string _abPath = string.Empty;

    protected override void Awake()
    {
        base.Awake();
        Folderpath = Application.persistentDataPath + "/";
        ConfigPath = "/Android/" + ConfigPath;
        _abPath = "/Android/";
        this.isTest_LoadLocalCSV = false;

        Debug.Log("Any other platform");
        //本地调试数据
        if (this.isTest_LoadLocalCSV)
        {
            LoadConfig(CsvParser.DoParseByFileContent<QuestionAttribute>(csvTable.text));
            return;
        }
        InitInfo();


    }

    System.Action InitCallback;

    /// <summary>
    /// Resets UwrTex_Count so each call gets its own retry budget, then makes sure the
    /// persistent-data folder exists.
    /// </summary>
    public void InitInfo()
    {
        if (!Directory.Exists(Folderpath))
            Directory.CreateDirectory(Folderpath);
        UwrTex_Count = 0;

        LoadTxt();
    }

    void LoadTxt()
    {
        // When offline, error 400 is set and no request or retry follows, so loading stays stopped
        // until InitInfo runs again.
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
    void UwrTex(string fullpath)
    {
        // Message 414 is set with a 20f argument only while no questions are loaded, and
        // CallOffMsgTip(414) runs on every response.
        if (configDics.Count == 0)
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(414, 20f);
        MM_UnityWebRequest.Instance.Get(fullpath, (uwr) =>
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(414);

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                // Trace: the first request and five retries use downloadUrl2; the sixth failure
                // changes the captured fullpath to downloadUrl3; one more failure then sets 415 if
                // nothing is loaded.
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
                else if (configDics.Count == 0)
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(415, true);
                }

                return;
            }
            else
            {
                LoadConfig(CsvParser.DoParseByFileContent<QuestionAttribute>(uwr.downloadHandler.text));
                uwr.Dispose();
            }
        });
    }

    public List<QuestionAttribute> AllConfigs = new List<QuestionAttribute>();
    /// <summary>
    /// Never cleared, so reloads merge into it and a duplicate Qbank_id keeps the last row parsed.
    /// </summary>
    public Dictionary<int, QuestionAttribute>  configDics = new Dictionary<int, QuestionAttribute>();

    private void LoadConfig(object modelobject)
    {
        // The cast expects a List<QuestionAttribute>; any other type throws InvalidCastException.
        AllConfigs = (List<QuestionAttribute>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            if (configDics.ContainsKey(AllConfigs[i].Qbank_id))
                configDics[AllConfigs[i].Qbank_id] = AllConfigs[i];
            else
                configDics.Add(AllConfigs[i].Qbank_id, AllConfigs[i]);
        }

        if (configDics.Count > 0)
        {
            if (InitCallback != null)
            {
                InitCallback();
                InitCallback = null;
            }
        }
        else if (UwrTex_Count < 6)
        {
            // A parse that leaves the dictionary empty counts like a network failure on the shared
            // counter; the retry that brings it to 6 is sent to downloadUrl3.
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
        else if (configDics.Count == 0)
        {
            // Reached only after the counter has reached 6 while the dictionary is still empty.
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, true);
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing, so callers must check the result.
    /// </summary>
    public QuestionAttribute GetQuestionAttributeByID(int _ID)
    {
        if (configDics.ContainsKey(_ID))
        {
            return configDics[_ID];
        }
        else
        {
            return null;
        }
    }
}
