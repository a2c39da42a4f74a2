/*
 * Downloads the parkour hero attribute CSV over HTTP, parses it into HeroAttribute rows and
 * indexes them by hero_id. Awake adds the "/Android/" folder prefix and calls InitInfo, which
 * resets the retry counter and requests the file through LoadTxt and UwrTex. Failed requests and
 * parses that leave the dictionary empty share UwrTex_Count, giving six retries one second apart,
 * and the last one goes to the downloadUrl3 host before an error is set. GetHeroAttributeByID
 * reads the resulting dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;


/// <summary>
/// 4.22新增跑酷英雄属性配置表
/// </summary>
[XLua.Hotfix]
public class ParkourCsv_HeroInfo : SingleFramework<ParkourCsv_HeroInfo>
{
    [Header("读取本地配置")]
    public bool isTest_LoadLocalCSV = false;
    /// <summary>
    /// Awake turns this into "/Android/Csvs/", so the URL getters give the full address only after
    /// Awake has run.
    /// </summary>
    string ConfigPath = "Csvs/";
    string AbMd5ConfigPath = "PackourHeroInfo.csv";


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
            LoadConfig(CsvParser.DoParseByFileContent<HeroAttribute>(csvTable.text));
            return;
        }
        InitInfo();

    }

    System.Action InitCallback;

    /// <summary>
    /// Resets UwrTex_Count so each call gets a fresh retry budget, then makes sure the
    /// persistent-data folder exists before downloading.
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
        // When offline, error 400 is set and nothing is scheduled, so loading stays stopped until
        // InitInfo is called again.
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
        // Message 410 is set with a 20f argument only while no heroes are loaded, and
        // CallOffMsgTip(410) runs on every response.
        if (configDics.Count == 0)
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(410, 20f);
        MM_UnityWebRequest.Instance.Get(fullpath, (uwr) =>
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(410);

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                // Trace: the first request and five retries go to downloadUrl2; the sixth failure
                // sets fullpath, which the delayed lambda captures, to downloadUrl3; a failure
                // after that sets 411 if the dictionary is still empty.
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
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(411, true);
                }
                return;
            }
            else
            {
                LoadConfig(CsvParser.DoParseByFileContent<HeroAttribute>(uwr.downloadHandler.text));
                uwr.Dispose();
            }
        });
    }

    public  List<HeroAttribute> AllConfigs = new List<HeroAttribute>();
    /// <summary>
    /// Never cleared, so repeated loads merge into it and a later row with an existing hero_id
    /// replaces the earlier one.
    /// </summary>
    public Dictionary<int, HeroAttribute>  configDics = new Dictionary<int, HeroAttribute>();
    private void LoadConfig(object modelobject)
    {
        // The cast expects a List<HeroAttribute>; any other type throws InvalidCastException.
        AllConfigs = (List<HeroAttribute>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            if (configDics.ContainsKey(AllConfigs[i].hero_id))
                configDics[AllConfigs[i].hero_id] = AllConfigs[i];
            else
                configDics.Add(AllConfigs[i].hero_id, AllConfigs[i]);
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
            // A parse that leaves the dictionary empty uses up the same counter as network
            // failures; the retry that brings it to 6 goes to downloadUrl3.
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
            // Reached only after the counter has reached 6 with no heroes loaded.
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, true);
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing, so callers must check the result.
    /// </summary>
    public HeroAttribute GetHeroAttributeByID(int _heroID)
    {
        if (configDics.ContainsKey(_heroID))
        {
            return configDics[_heroID];
        }
        else
        {
            return null;
        }
    }
}
