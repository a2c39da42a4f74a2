/*
 * Downloads a rank-question CSV table, parses it into RankQuestionConfig rows and indexes them by
 * rankLevel, so gameplay code can ask for the question IDs, weights and AI level string of a given
 * level, room and grade. Awake builds the platform path and calls InitInfo, which resets the retry
 * counter and starts LoadTxt. LoadTxt fires UwrTex, whose web response feeds LoadConfig. UwrTex
 * and LoadConfig share UwrTex_Count as one retry budget: after repeated failures they switch once
 * from the downloadUrl2 host to the downloadUrl3 host, then show an error. GetQuestionsInfoByCSV
 * reads configDics through GetSceneInfoByID and falls back to rank level 99.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;

public class ParkourCsv_RankQuestionInfo : SingleFramework<ParkourCsv_RankQuestionInfo>
{
    [Header("读取本地配置")]
    public bool isTest_LoadLocalCSV = false;
    private string ConfigPath = "Csvs/";
    private string AbMd5ConfigPath = "PackourRankQuestion.csv";
    public TextAsset csvTable;

    /// <summary>
    /// Fallback base URL, read only once the retry counter reaches 6; like GetConfigPath it
    /// includes the /Android/ prefix that Awake adds to ConfigPath.
    /// </summary>
    private string GetConfigPath3
    {
        get
        {
            return Http.downloadUrl3 + ConfigPath;
        }
    }
    private string GetConfigPath
    {
        get
        {
            return Http.downloadUrl2 + ConfigPath;
        }
    }

    public string Folderpath = string.Empty;
    private string _abPath = string.Empty;
    private Action InitCallback;
    private int UwrTex_Count = 0;

    protected override void Awake()
    {
        base.Awake();
        Folderpath = Application.persistentDataPath + "/";
        // After this prefix every request URL has the form base host + "/Android/Csvs/" + file
        // name.
        ConfigPath = "/Android/" + ConfigPath;////添加AB先子目录
        _abPath = "/Android/";
        isTest_LoadLocalCSV = false;
        UnityEngine.Debug.Log("Any other platform");
        if (isTest_LoadLocalCSV)
        {
            LoadConfig(CsvParser.DoParseByFileContent<RankQuestionConfig>(csvTable.text));
            return;
        }
        InitInfo();
    }
    public void InitInfo()
    {
        if (!Directory.Exists(Folderpath))
            Directory.CreateDirectory(Folderpath);
        // Resetting here gives each InitInfo call a fresh retry budget, which UwrTex and
        // LoadConfig both draw from.
        UwrTex_Count = 0;
        LoadTxt();
    }
    private void LoadTxt()
    {
        // With no network at all it shows the error tip and stops; no retry is scheduled, so
        // another InitInfo call is needed to try again.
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
        // The loading tip appears only while nothing is loaded, so a reload over existing data
        // stays silent; any response, good or bad, dismisses it.
        if (configDics.Count == 0)
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(416, 20f);
        SingleFramework<MM_UnityWebRequest>.Instance.Get(fullpath, (uwr) =>
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(416);
            if (uwr.isNetworkError || uwr.isHttpError)
            {
                // Retry trace: the first six requests use the primary host; the sixth failure
                // raises the counter to 6 and switches fullpath to the fallback host for one last
                // request; if that also fails, the counter is no longer below 6 and error 417 is
                // shown, but only when no rows are loaded.
                if (UwrTex_Count < 6)
                {
                    UwrTex_Count++;
                    if (UwrTex_Count == 6)
                    {
                        fullpath = GetConfigPath3 + AbMd5ConfigPath;
                    }
                    // Waits one second before retrying, with the delay ignoring Time.timeScale so
                    // a paused game still retries.
                    DOVirtual.DelayedCall(1f, () =>
                    {
                        UwrTex(fullpath);
                    }, true);
                }
                else
                {
                    if (configDics.Count == 0)
                        SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(417, true);
                }

            }
            else
            {
                LoadConfig(CsvParser.DoParseByFileContent<RankQuestionConfig>(uwr.downloadHandler.text));
                uwr.Dispose();
            }
        });
    }

    /// <summary>
    /// AllConfigs holds only the latest parsed list, while configDics accumulates rows across
    /// loads, keyed by rankLevel.
    /// </summary>
    public List<RankQuestionConfig> AllConfigs = new List<RankQuestionConfig>();
    public Dictionary<int, RankQuestionConfig> configDics = new Dictionary<int, RankQuestionConfig>();

    private void LoadConfig(object modelobject)
    {
        // The parser result must be a List<RankQuestionConfig>; any other type throws an
        // InvalidCastException here.
        AllConfigs = (List<RankQuestionConfig>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            // Duplicate rankLevel values overwrite earlier entries, within one file and across
            // reloads, so the last row for a level wins.
            if (configDics.ContainsKey(AllConfigs[i].rankLevel))
            {
                configDics[AllConfigs[i].rankLevel] = AllConfigs[i];
            }
            else
            {
                configDics.Add(AllConfigs[i].rankLevel, AllConfigs[i]);
            }
        }
        if (configDics.Count > 0)
        {
            // The callback is cleared after it runs, so a later reload does not fire it again.
            if (InitCallback != null)
            {
                InitCallback();
                InitCallback = null;
            }
        }
        else
        {
            // A download that leaves configDics empty spends the same retry budget as a network
            // failure: it switches to the fallback host when the counter reaches 6 and shows error
            // 412 once the budget is used up.
            if (UwrTex_Count < 6)
            {
                UwrTex_Count++;
                if (UwrTex_Count == 6)
                    DOVirtual.DelayedCall(1f, () =>
                    {
                        UwrTex(GetConfigPath3 + AbMd5ConfigPath);
                    }, true);
                else
                    DOVirtual.DelayedCall(1f, () =>
                    {
                        UwrTex(GetConfigPath + AbMd5ConfigPath);
                    }, true);
            }
            else
            {
                if (configDics.Count == 0)
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, true);
            }
        }
    }

    //根据等级场景ID获取数据
    private RankQuestionConfig GetSceneInfoByID(int _rankLevel, int _roomID, ref string[] _strsInfo)
    {
        if (configDics.ContainsKey(_rankLevel))
        {
            switch (_roomID)
            {
                case 0:
                    _strsInfo[0] = configDics[_rankLevel].room_0_QIDs;
                    _strsInfo[1] = configDics[_rankLevel].room_0_Weight;
                    _strsInfo[2] = configDics[_rankLevel].room_0_AILv;
                    break;
                case 1:
                    _strsInfo[0] = configDics[_rankLevel].room_1_QIDs;
                    _strsInfo[1] = configDics[_rankLevel].room_1_Weight;
                    _strsInfo[2] = configDics[_rankLevel].room_1_AILv;
                    break;
                case 2:
                    _strsInfo[0] = configDics[_rankLevel].room_2_QIDs;
                    _strsInfo[1] = configDics[_rankLevel].room_2_Weight;
                    _strsInfo[2] = configDics[_rankLevel].room_2_AILv;
                    break;
                case 3:
                    _strsInfo[0] = configDics[_rankLevel].room_3_QIDs;
                    _strsInfo[1] = configDics[_rankLevel].room_3_Weight;
                    _strsInfo[2] = configDics[_rankLevel].room_3_AILv;
                    break;
                case 4:
                    // For level 99, room 4 merges the ID lists of rooms 0 to 3: "1_2", "3", "4",
                    // "5" becomes "1_2_3_4_5", which the caller then splits on '_'.
                    if (_rankLevel == 99)
                    {
                        _strsInfo[0] = configDics[_rankLevel].room_0_QIDs + "_" + configDics[_rankLevel].room_1_QIDs + "_" + configDics[_rankLevel].room_2_QIDs + "_" + configDics[_rankLevel].room_3_QIDs;
                    }
                    else
                    {
                        _strsInfo[0] = configDics[_rankLevel].room_4_QIDs;
                    }

                    _strsInfo[1] = configDics[_rankLevel].room_4_Weight;
                    _strsInfo[2] = configDics[_rankLevel].room_4_AILv;
                    break;
                default:
                    break;
            }
            return configDics[_rankLevel];
        }
        return null;
    }
    /// <summary> 跑酷问题获取数据 </summary>
    public void GetQuestionsInfoByCSV(int levle, int roomID, int grade, ref List<int> questionIDs, ref List<int> weights, ref string aiLv)
    {
        int questionID = 1001;
        int weight = 100;
        string[] strsInfo = new string[3];
        // If the level is missing or its room has no IDs, the level 99 row is used instead, and
        // the strings it writes replace whatever the first lookup left.
        RankQuestionConfig info = GetSceneInfoByID(levle, roomID, ref strsInfo);
        if (info == null || string.IsNullOrEmpty(strsInfo[0]))
        {
            info = GetSceneInfoByID(99, roomID, ref strsInfo);
        }

        string[] IDs = strsInfo[0].Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        for (int a = 0; a < IDs.Length; a++)//必有ID
        {
            questionID = 1001;
            // TryParse writes 0 on failure, so an unparsable ID becomes 0 rather than 1001; IDs
            // already in questionIDs are skipped, and a null list skips the adds.
            int.TryParse(IDs[a], out questionID);
            if (questionIDs != null && !questionIDs.Contains(questionID))
                questionIDs.Add(questionID);
        }
        // Weights are grouped per grade by '|' and split by '_' inside a group: "50_50|30_70" with
        // grade 1 appends 30 and 70. grade must index an existing group, weights is appended to
        // rather than cleared, and an unparsable weight becomes 0.
        if (!string.IsNullOrEmpty(strsInfo[1]))//权重
        {
            string[] grassWeights = strsInfo[1].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            string[] weight2 = grassWeights[grade].Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            for (int a = 0; a < weight2.Length; a++)
            {
                weight = 100;
                int.TryParse(weight2[a], out weight);
                weights.Add(weight);
            }
        }
        // The AI level string holds one '|'-separated entry per grade: "1|2|3" with grade 2 gives
        // "3".
        if (!string.IsNullOrEmpty(strsInfo[2]))//AILv=1|2|3时间
        {
            string[] AILvStr = strsInfo[2].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            aiLv = AILvStr[grade];
        }
    }

}
