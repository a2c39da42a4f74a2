/*
 * Keeps the app's downloadable resources in step with a remote CSV list and loads them for scenes,
 * audio, images and text. At startup it fetches the list, retrying and then switching host. It
 * indexes the entries by world number and path, restores each entry's last downloaded version from
 * PlayerPrefs, and downloads, one at a time, every negative-priority entry whose local copy is
 * outdated, reporting progress through MM_Messager. Local copies live under persistentDataPath
 * with the version spliced into the file name, which GetAbFullPath, CheckLocalOldFileNeedDel and
 * GetDelStatus rely on to tell current files from stale ones. Scene loading either opens a
 * built-in scene or first loads the scene's bundle, polled with InvokeRepeating until the scene is
 * done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class ABManager : SingleFramework<ABManager>
{
    public string _festName = string.Empty;
    /// <summary>
    /// Platform folder placed between each host URL and the resource path, and used in the list URL
    /// built by GetConfigPath.
    /// </summary>
    string _abPath = string.Empty;
    /// <summary>
    /// Root of every versioned local copy; GetAbFullPath throws when a built path resolves outside
    /// it.
    /// </summary>
    public string Folderpath = string.Empty;
    private int _preLoadCount = 22;
    private readonly string ConfigPath = "Csvs/";
    private const string VersionStr = "versions";
    private const string AbConfigPath = "ABConfig_LSD.csv";
    /// <summary>
    /// PlayerPrefs key holding the JSON of ABConfigs as last saved; ComparisonAbConfig reads
    /// per-path AbLastVersion values back from it.
    /// </summary>
    const string LocalAbConfig = "LocalABConfig26";
    public Action InitConfigCallBack;
    /// <summary>
    /// Counts failed list fetches; LoadTxt resets it so each new fetch gets the full set of
    /// retries.
    /// </summary>
    private int UwrTex_Count = 0;

    /// <summary>
    /// With no network it shows message 400 and does not fetch; otherwise it restarts the list
    /// fetch from the primary host with a zero retry count.
    /// </summary>
    public void LoadTxt()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(400);
            return;
        }
        UwrTex_Count = 0;
        UwrTex(GetConfigPath + AbConfigPath);
    }
    /// <summary>
    /// The paths must be set before LoadTxt, because the list URL and every local save path are
    /// built from _abPath and Folderpath.
    /// </summary>
    private void Awake()
    {
        Folderpath = Application.persistentDataPath + "/";
        _abPath = "/Android/";
        _festName = "Android";
        if (!Directory.Exists(Folderpath))
        {
            Directory.CreateDirectory(Folderpath);
        }
        U.Log(Folderpath);
        LoadTxt();
    }
    /// <summary>
    /// Three hosts are used: GetFileUpLoadPath1 serves the startup queue and LoadText,
    /// GetFileUpLoadPath serves audio and images, and GetConfigPath3 is the fallback host for the
    /// CSV list.
    /// </summary>
    public string GetFileUpLoadPath1 { get { return Http.downloadUrl2 + _abPath; } }
    public string GetFileUpLoadPath { get { return Http.downloadUrl + _abPath; } }
    string GetConfigPath { get { return Http.downloadUrl2 + _abPath + ConfigPath; } }
    string GetConfigPath3 { get { return Http.downloadUrl3 + _abPath + ConfigPath; } }
    /// <summary>
    /// Fetches the CSV list; on success it parses, indexes and compares versions, then starts the
    /// startup download via SetAbConfig.
    /// </summary>
    void UwrTex(string fullpath)
    {
        if (LoadingPage.Inst != null)
        {
            LoadingPage.Inst.LoadText.text = "正在更新资源列表, 请稍候...";
        }
        // Message 407 is shown while the request is open and taken down as soon as a reply
        // arrives, whether it failed or not.
        SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(407, false);
        U.Log("fullpath======" + fullpath);
        MM_UnityWebRequest.Instance.Get(fullpath, uwr =>
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(407);
            if (uwr.isHttpError || uwr.isNetworkError)
            {
                // Retry trace: the first request fails with count 0 and becomes count 1, and so
                // on. When the sixth request fails the count reaches 6, the URL switches to
                // GetConfigPath3, and a seventh request goes to that host. If that one fails too,
                // count 6 is no longer below 6, so message 408 is shown and retries stop. That
                // makes six requests to the primary host and one to the fallback, each retry
                // delayed one second.
                if (UwrTex_Count < 6)
                {
                    UwrTex_Count++;
                    if (UwrTex_Count == 6)
                    {
                        fullpath = GetConfigPath3 + AbConfigPath;
                    }
                    DOVirtual.DelayedCall(1f, () => { UwrTex(fullpath); });
                }
                else
                {
                    Debug.LogError(fullpath);
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(408);
                }

            }
            else
            {

                // Order matters: LoadAbConfig must replace ABConfigs before SetAbConfig compares
                // and saves them.
                LoadAbConfig(CsvParser.DoParseByFileContent<AbConfig>(uwr.downloadHandler.text));
                SetAbConfig();
                uwr.Dispose();
            }
        });

    }
    /// <summary>
    /// Same success path as UwrTex through WwwGet; the callback receives the text directly and no
    /// retry counting applies here.
    /// </summary>
    void WwwTex(string fullpath)
    {
        MM_UnityWebRequest.Instance.WwwGet(fullpath, text =>
        {
            LoadAbConfig(CsvParser.DoParseByFileContent<AbConfig>(text));
            SetAbConfig();
        });

    }
    /// <summary>
    /// Md5Manager configs that PreLoadAbData queues for the startup download; InitGameDataIndex
    /// points at the entry in progress.
    /// </summary>
    private List<AbMd5Config> QuiesceList = new List<AbMd5Config>();
    /// <summary>
    /// Only runs when PlayerPrefs has a saved list. Each entry first gets AbLastVersion -1, then
    /// takes the saved value of the entry with the same AbPath; if several saved entries match, the
    /// last one wins. A path never saved keeps -1, so its AbVersion differs and
    /// CheckLocalOldFileNeedDel treats it as outdated.
    /// </summary>
    void ComparisonAbConfig()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(LocalAbConfig)))
        {
            var filesConfigs = JsonMapper.ToObject<List<AbConfig>>(PlayerPrefs.GetString(LocalAbConfig));
            for (int i = 0; i < ABConfigs.Count; i++)
            {
                ABConfigs[i].AbLastVersion = -1;
                for (int j = 0; j < filesConfigs.Count; j++)
                {
                    if (ABConfigs[i].AbPath == filesConfigs[j].AbPath)
                        ABConfigs[i].AbLastVersion = filesConfigs[j].AbLastVersion;
                }
            }
        }

    }
    /// <summary>
    /// Comparison must come before the save; saving first would overwrite the stored last versions
    /// with the values parsed from the CSV.
    /// </summary>
    void SetAbConfig()
    {
        ComparisonAbConfig();
        SaveLocalAbConfig();
        PreLoadAbData();
    }
    public List<AbConfig> ABConfigs = new List<AbConfig>();
    /// <summary>
    /// Entries grouped by ABSCIndex; each key maps to the entries in list order.
    /// </summary>
    private Dictionary<int, List<AbConfig>> abDictionary = new Dictionary<int, List<AbConfig>>();
    /// <summary>
    /// First entry for each non-empty AbPath; later duplicates are not indexed here.
    /// </summary>
    private Dictionary<string, AbConfig> abDictionaryWithName = new Dictionary<string, AbConfig>();
    /// <summary>
    /// Replaces ABConfigs with the parsed list and rebuilds both indexes from scratch; the argument
    /// must be a List&lt;AbConfig&gt;, or the cast throws.
    /// </summary>
    void LoadAbConfig(object modelobject)
    {
        ABConfigs = (List<AbConfig>)modelobject;
        abDictionary.Clear();
        abDictionaryWithName.Clear();

        for (int i = 0; i < ABConfigs.Count; i++)
        {
            if (abDictionary.ContainsKey(ABConfigs[i].ABSCIndex))
            {
                abDictionary[ABConfigs[i].ABSCIndex].Add(ABConfigs[i]);
            }
            else
            {
                var tempList = new List<AbConfig>();
                tempList.Add(ABConfigs[i]);
                abDictionary.Add(ABConfigs[i].ABSCIndex, tempList);
            }
            if (!string.IsNullOrEmpty(ABConfigs[i].AbPath) && !abDictionaryWithName.ContainsKey(ABConfigs[i].AbPath))
            {
                abDictionaryWithName.Add(ABConfigs[i].AbPath, ABConfigs[i]);
            }
        }
    }
    /// <summary>
    /// 指定世界的资源路径
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public List<AbConfig> GetConfigWithWorldNum(int num)
    {
        // An unknown world number yields a new empty list.
        List<AbConfig> needs = new List<AbConfig>();
        if (!abDictionary.ContainsKey(num))
        {
            return needs;
        }
        // Returns the indexed list itself, so a caller that changes it also changes the index.
        return abDictionary[num];
    }
    /// <summary>
    /// Filters the world's entries down to one AbType and drops those without an AbPath; the result
    /// is always a new list.
    /// </summary>
    public List<AbConfig> GetConfigWithWorldNum(int num, int abtype)
    {
        List<AbConfig> needs = new List<AbConfig>();
        if (!abDictionary.ContainsKey(num))
        {
            return needs;
        }
        for (int i = 0; i < abDictionary[num].Count; i++)
        {
            if (abDictionary[num][i].ABSCIndex == num && abDictionary[num][i].AbType == abtype && !string.IsNullOrEmpty(abDictionary[num][i].AbPath))
            {
                needs.Add(abDictionary[num][i]);
            }
        }
        return needs;
    }
    /// <summary>
    /// A name without "/" is lowercased and must match an AbPath exactly. A name with "/" keeps its
    /// case and also matches any AbPath that contains it, for example "img/a" matching
    /// "w1/img/a.png". The first match in list order is returned, or null when none matches.
    /// </summary>
    public AbConfig GetConfigWithName(string abPath)
    {
        if (!abPath.Contains("/"))
        {
            abPath = abPath.ToLower();
        }
        for (int i = 0; i < ABConfigs.Count; i++)
        {
            if (!string.IsNullOrEmpty(ABConfigs[i].AbPath))
            {
                if (ABConfigs[i].AbPath == abPath || (ABConfigs[i].AbPath.Contains(abPath) && abPath.Contains("/")))
                {
                    return ABConfigs[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Exact lookup in abDictionaryWithName, with the same lowercasing rule as GetConfigWithName
    /// but no partial matching; duplicates resolve to the first entry loaded.
    /// </summary>
    public AbConfig GetAbConfigAbPath(string abPath)
    {
        if (!abPath.Contains("/"))
        {
            abPath = abPath.ToLower();
        }
        if (abDictionaryWithName.ContainsKey(abPath))
        {
            return abDictionaryWithName[abPath];
        }
        return null;
    }
    /// <summary>
    /// 通过名字获得资源路径
    /// </summary>
    /// <param name="abPath"></param>
    /// <returns></returns>
    public string GetAbPathWithName(string abPath)
    {
        // The versioned path is built from the name as passed in, not from the matched AbPath; an
        // unknown name yields the plain unversioned Folderpath + abPath.
        var config = GetConfigWithName(abPath);
        if (config != null)
        {
            return GetAbFullPath(abPath, GetConfigWithName(abPath).AbVersion);
        }
        return Folderpath + abPath;
    }

    /// <summary>
    /// Returns the first entry with the given AbPriority; 0 is never matched and returns null.
    /// </summary>
    AbConfig GetConfigWithPriority(int p)
    {
        if (p != 0)
        {
            for (int i = 0; i < ABConfigs.Count; i++)
            {
                if (ABConfigs[i].AbPriority == p)
                {
                    return ABConfigs[i];
                }
            }
        }

        return null;
    }
    /// <summary>
    /// Stores the whole current list, including each AbLastVersion, as JSON under LocalAbConfig.
    /// </summary>
    public void SaveLocalAbConfig()
    {
        PlayerPrefs.SetString(LocalAbConfig, JsonMapper.ToJson(ABConfigs));
    }
    private bool _preLoadSw = false;
    /// <summary>
    /// Setting true creates a fresh empty AllLoadTask, and because that list is empty,
    /// PreLoadAbData runs at once if the config list is loaded. Setting false runs it only when an
    /// empty AllLoadTask already exists.
    /// </summary>
    public bool PreLoadSW
    {
        get { return _preLoadSw; }
        set
        {
            _preLoadSw = value;
            if (_preLoadSw)
            {
                AllLoadTask = new List<AbDownLoad>();
            }
            if (AllLoadTask != null && AllLoadTask.Count == 0 && ABConfigs.Count != 0)
            {
                PreLoadAbData();
            }
        }
    }
    /// <summary>
    /// Average downloadProgress over AllLoadTask; null gives 0, while an empty list gives 0/0,
    /// which is NaN in float arithmetic.
    /// </summary>
    public float GetPreLoadProgress()
    {
        if (AllLoadTask == null) return 0;
        var a = 0f;
        for (int i = 0; i < AllLoadTask.Count; i++)
        {
            a += AllLoadTask[i].Uwr.downloadProgress;
        }
        return a / AllLoadTask.Count;
    }
    private List<AbDownLoad> AllLoadTask;
    /// <summary>
    /// Queues every negative-priority entry that Md5Manager's check flags, then starts the
    /// sequential download from the first queued entry.
    /// </summary>
    void PreLoadAbData()
    {
        for (int i = 0; i < ABConfigs.Count; i++)
        {
            if (ABConfigs[i].AbPriority < 0)
            {
                AbMd5Config tempconfig = Md5Manager.Instance.GetAbMd5Config(ABConfigs[i].AbPath);
                if (tempconfig == null)
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(409);
                    // One entry missing from Md5Manager shows message 409 and stops the whole
                    // preload before any download starts.
                    return;
                }
                if (Md5Manager.Instance.CheckLocalOldFileNeedDel(tempconfig))
                {
                    QuiesceList.Add(tempconfig);
                }
            }
        }
        // Index -1 makes StartInitGameData begin at QuiesceList[0].
        InitGameDataIndex = -1;
        StartInitGameData();
        if (LoadingPage.Inst != null)
        {
            LoadingPage.Inst.LoadText.text = "正在更新资源, 请稍候...";
        }
    }
    private int InitGameDataIndex = -1;
    UnityWebRequest InitGameUwr = null;
    private bool abIsLoad;
    private float abLoadtimer;
    private float frameCount;
    /// <summary>
    /// Each call advances to the next queued entry and starts its download; after the last one it
    /// sends GameManagerLoadMessage(1).
    /// </summary>
    void StartInitGameData()
    {
        if (QuiesceList.Count > 0 && InitGameDataIndex < QuiesceList.Count - 1)
        {
            InitGameDataIndex++;
            var tempconfig = QuiesceList[InitGameDataIndex];
            var downurl = GetFileUpLoadPath1 + tempconfig.AbPath;
            // The download is saved under the path built with version 99999 and renamed to the
            // real versioned path once it completes.
            var savepath = Md5Manager.Instance.GetAbFullPath(tempconfig.AbPath, 99999);
            MM_UnityWebRequest.Instance.DownloadFile(downurl, savepath, false, uwr =>
            {
                InitGameUwr = uwr;
                // Polling every 0.02 s starts only once the download callback hands over the
                // request; until then InitGameUwr is null and ticks do nothing.
                InvokeRepeating("CheckInitGameProgress", 0f, 0.02f);
            }, false);
        }
        else
        {
            // Reached when the queue is empty or finished; polling stops and the completion
            // message is sent.
            InitGameUwr = null;
            CancelInvoke("CheckInitGameProgress");
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new GameManagerLoadMessage(1));
        }
    }
    void CheckInitGameProgress()
    {
        // Ticks between two downloads find no request and return.
        if (InitGameUwr == null) return;
        if (InitGameUwr.isHttpError || InitGameUwr.isNetworkError)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(405);
            return;
        }
        // The timer is taken on the first tick of each entry, so the speed check in
        // calculateInitGameProgress measures time since that entry started.
        if (!abIsLoad)
        {
            abLoadtimer = Time.time;
        }
        abIsLoad = true;
        calculateInitGameProgress();
        if (InitGameUwr.isDone)
        {
            // Moves the finished file from its 99999 path to the real versioned path, deleting any
            // file already there so MoveTo does not fail.
            var oldpath = Md5Manager.Instance.GetAbFullPath(QuiesceList[InitGameDataIndex].AbPath, 99999);
            var newpath = Md5Manager.Instance.GetAbFullPath(QuiesceList[InitGameDataIndex].AbPath, QuiesceList[InitGameDataIndex].AbVersion);
            if (File.Exists(oldpath))
            {
                if (File.Exists(newpath))
                {
                    File.Delete(newpath);
                }
                var info = new System.IO.FileInfo(oldpath);
                info.MoveTo(newpath);
            }
            InitGameUwr.Dispose();
            InitGameUwr = null;
            // The new version is recorded and saved before the next download starts, so finished
            // entries are not downloaded again on a later launch.
            Md5Manager.Instance.GetAbMd5Config(QuiesceList[InitGameDataIndex].AbPath).AbLastVersion = QuiesceList[InitGameDataIndex].AbVersion;
            Md5Manager.Instance.SaveLocalAbConfig();
            StartInitGameData();
            // Reset after starting the next entry, so that entry's first tick restarts
            // abLoadtimer.
            abIsLoad = false;
        }
    }
    /// <summary>
    /// Progress is size-weighted: finished entries add their full AbSize, and the one in progress
    /// adds AbSize times its downloadProgress. With sizes 100 and 300, the first done and the
    /// second at 0.5, the result is (100 + 150) / 400 = 0.625. An entry missing from Md5Manager
    /// shows message 407 and skips the progress message for that tick.
    /// </summary>
    private void calculateInitGameProgress()
    {
        float loadtotalsize = 0;
        float totalsize = 0;//总大小
        float a = 1; //进度
        for (int i = 0; i < QuiesceList.Count; i++)
        {
            var config = Md5Manager.Instance.GetAbMd5Config(QuiesceList[i].AbPath);
            if (config == null)
            {
                SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(407, true);
                return;
            }
            totalsize += Md5Manager.Instance.GetAbMd5Config(QuiesceList[i].AbPath).AbSize;

            if (QuiesceList[i].AbLastVersion == QuiesceList[i].AbVersion)//如果版本号更新则更新进度
            {
                loadtotalsize += Md5Manager.Instance.GetAbMd5Config(QuiesceList[i].AbPath).AbSize;
            }
            else
            {
                if (i == InitGameDataIndex)
                {
                    loadtotalsize += Md5Manager.Instance.GetAbMd5Config(QuiesceList[i].AbPath).AbSize * InitGameUwr.downloadProgress;
                }
            }
        }
        a = loadtotalsize / totalsize;
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new GameManagerLoadMessage(a));
        // frameCount grows by 5 per 0.02 s tick, so it hits a multiple of 750 every 150 ticks,
        // about 3 s. At those points message 430 is shown if loaded size / 1024 per elapsed second
        // is below 20.
        frameCount += 5;
        if ((loadtotalsize / 1024 / (Time.time - abLoadtimer) < 20 && frameCount % 750 == 0) && abIsLoad)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(430, false);
        }
    }
    //---------------------------------------------------------------场景加载----------------------------------------------------------------
    private string[] levelNames = new string[] { "Part_try_study", "Part_try_study_M", "MMWorld", "LC_Hall", "Game_Parkour", "Teacher_Hall", "LoginScene", "MonsterHouse", "MainParts", "MMHome", "ParentsArea", "loading", "LoadingPage" };
    /// <summary>
    /// Names in levelNames are loaded straight from the build and polled every 0.1 s; any other
    /// name is treated as a bundle scene. A bundle scene is loaded only if Md5Manager knows it and
    /// its local copy is current; otherwise remindDown is called.
    /// </summary>
    public void FastLoadScene()
    {
        ClearasyncAbs();
        _isLoadScene = true;
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new LevelLoadMessage(0f, "加载课程文件中..."));
        int index = SingleFramework<DataManager>.Instance.GetInviteConfigIndex();
        U.Log("加载的场景是>>>>>>>" + ToolKit.loadName);
        if (levelNames.Contains(ToolKit.loadName))
        {
            async = SceneManager.LoadSceneAsync(ToolKit.loadName);
            InvokeRepeating("UpdateLoadScene", 0f, 0.1f);
        }
        else
        {

            if (Md5Manager.Instance.GetAbMd5Config(ToolKit.loadName) == null)
            {
                remindDown();
            }
            else
            {
                analysisManifest();
            }
        }
    }
    List<string> dependsfile = new List<string>();
    /// <summary>
    /// The scene bundle is the only entry in dependsfile; if Md5Manager's check says it must be
    /// downloaded, the user is sent to remindDown instead of loading it.
    /// </summary>
    void analysisManifest()
    {
        var abName = ToolKit.loadName.ToLower();
        var config = Md5Manager.Instance.GetAbMd5Config(ToolKit.loadName);
        dependsfile = new List<string>();
        List<string> loadList = new List<string>();
        List<string> DelList = new List<string>();

        dependsfile.Add(abName);
        if (Md5Manager.Instance.CheckLocalOldFileNeedDel(config))
        {
            loadList.Add(abName);
        }
        if (loadList.Count > 0)
        {
            remindDown();
        }
        else
        {
            LoadABScene(dependsfile);
        }
    }
    /// <summary>
    /// Picks the tip and sound by comparing the selected world number with the invite config index,
    /// shows the loading screen if it is hidden, and loads Teacher_Hall or MonsterHouse depending
    /// on ToolKit.PartShowType.
    /// </summary>
    void remindDown()
    {
        var index = SingleFramework<DataManager>.Instance.GetInviteConfigIndex();
        AudioClip downloadtip;
        if (Singleton<GameManager>.Instance.Worlds.Selected.number > index)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("下一集还没有开放,先去学习其它课程吧!", 1.5f);
            downloadtip = Resources.Load<AudioClip>("Audio/downloadtip1");
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("下一集还没有下载,先下载才能看哟!", 1.5f);
            downloadtip = Resources.Load<AudioClip>("Audio/downloadtip");
        }
        SingleFramework<AudioManager>.Instance.PlayUIAudio(downloadtip, AudioUIType.basics, 1f);
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
            GlobalFunManager.isPartToWorld = true;
        SingleFrameworkWithPrefab<WorldNameBroadcastUI>.simpleHide();
        if (!SingleFrameworkWithPrefab<LoadingScene>.isSimpleShow())
            SingleFrameworkWithPrefab<LoadingScene>.simpleShow(null, null, 1f);
        if (ToolKit.PartShowType == LevelAbType.PLAY_MMSCENE_HALL)
            async = SceneManager.LoadSceneAsync("Teacher_Hall");
        else
            async = SceneManager.LoadSceneAsync("MonsterHouse");
    }
    /// <summary>
    /// Starts an async bundle load for each name from its current versioned path, then polls
    /// UpdateLoadScene every 0.02 s until the bundles and the scene are loaded.
    /// </summary>
    void LoadABScene(List<string> dependsFile)
    {
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new LevelLoadMessage(0f, "加载课程文件中..."));
        if (dependsFile.Count > 0)
        {
            for (int i = 0; i < dependsFile.Count; i++)
            {
                var AbVersion = Md5Manager.Instance.GetAbMd5Config(dependsFile[i]).AbVersion;
                var savepath = Md5Manager.Instance.GetAbFullPath(dependsFile[i], AbVersion);
                asyncAbs.Add(AssetBundle.LoadFromFileAsync(savepath));
            }
        }
        InvokeRepeating("UpdateLoadScene", 0f, 0.02f);
    }
    /// <summary>
    /// False while nothing is queued, so an empty list never counts as finished.
    /// </summary>
    bool CheckasyncAbss()
    {
        if (asyncAbs.Count == 0) return false;
        for (int i = 0; i < asyncAbs.Count; i++)
        {
            if (!asyncAbs[i].isDone)
                return false;
        }
        return true;
    }
    List<AssetBundleCreateRequest> asyncAbs = new List<AssetBundleCreateRequest>();
    /// <summary>
    /// Mean progress of the bundle loads; only called while asyncAbs is non-empty.
    /// </summary>
    float GetProgress()
    {
        var progress = 0f;
        for (int i = 0; i < asyncAbs.Count; i++)
        {
            progress += asyncAbs[i].progress;
        }
        progress /= asyncAbs.Count;
        return progress;
    }
    AsyncOperation async = null;
    /// <summary>
    /// Resets the loading flags and stops polling; loaded bundles stay in asyncAbs until
    /// UnLoadAllAb.
    /// </summary>
    void ClearasyncAbs()
    {
        _isLoadingScene = false;
        _isLoadScene = false;
        CancelInvoke("UpdateLoadScene");
        async = null;
    }
    /// <summary>
    /// Unloads every bundle from past scene loads, including objects loaded from them, then empties
    /// the list and frees unused assets.
    /// </summary>
    public void UnLoadAllAb()
    {
        _isLoadScene = true;
        for (int i = 0; i < asyncAbs.Count; i++)
        {
            if (asyncAbs[i].assetBundle)
            {
                asyncAbs[i].assetBundle.Unload(true);
            }
        }
        asyncAbs.Clear();
        Resources.UnloadUnusedAssets();
    }
    private bool _isLoadScene = false;
    private bool _isLoadingScene = false;
    /// <summary>
    /// Two phases. While bundles load and no scene operation exists, it reports bundle progress
    /// and, once all are done, starts loadScene exactly once, guarded by _isLoadingScene. When a
    /// scene operation exists, it reports that progress, and when it is done it removes the loading
    /// screen and stops polling.
    /// </summary>
    void UpdateLoadScene()
    {
        if (_isLoadScene && asyncAbs.Count > 0 && async == null)
        {
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new LevelLoadMessage(GetProgress(), "加载课程文件中..."));
            if (CheckasyncAbss() && !_isLoadingScene)
            {
                isStudying = true;
                _isLoadingScene = true;
                StartCoroutine(loadScene());
            }
        }
        if (_isLoadScene && async != null)
        {
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new LevelLoadMessage(async.progress, "加载课程文件中..."));
            if (async.isDone)
            {
                if (SingleFrameworkWithPrefab<LoadingScene>.isSimpleShow())
                    Destroy(SingleFrameworkWithPrefab<LoadingScene>.Instance.gameObject);
                ClearasyncAbs();
            }
        }
    }
    public bool isStudying = false;
    /// <summary>
    /// Storing the operation in async switches UpdateLoadScene to its scene phase.
    /// </summary>
    public IEnumerator loadScene()
    {
        var sceneOp = SceneManager.LoadSceneAsync(ToolKit.loadName);
        async = sceneOp;
        yield return sceneOp;
        // When LoadSceneAsync returned null, the local scene file is deleted, the world number is
        // recorded in Global.DelWorldnum, and Teacher_Hall is loaded instead.
        if (sceneOp == null)
        {
            SingleFramework<Md5Manager>.Instance.DelLocalBadFile(ToolKit.loadName);
            Global.DelWorldnum = Singleton<GameManager>.Instance.Worlds.Selected.number;
            ClearasyncAbs();
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
                GlobalFunManager.isPartToWorld = true;
            SingleFrameworkWithPrefab<WorldNameBroadcastUI>.simpleHide();
            if (!SingleFrameworkWithPrefab<LoadingScene>.isSimpleShow())
                SingleFrameworkWithPrefab<LoadingScene>.simpleShow(null, null, 1f);
            async = SceneManager.LoadSceneAsync("Teacher_Hall");
        }
    }
    //------------------------------------------------------------------------------------------------------------------------------------------------
    private Dictionary<string, AssetBundleData> allConfigAssetBundle = new Dictionary<string, AssetBundleData>();
    /// <summary>
    /// Has side effects: it creates the folder if needed and deletes sibling files that
    /// GetDelStatus matches, unless the file is the current versioned one. It then returns true
    /// when the current file is missing, or when AbVersion differs from AbLastVersion, in which
    /// case it deletes that file. For example, version 3 with last version 2 deletes the file and
    /// returns true.
    /// </summary>
    public bool CheckLocalOldFileNeedDel(AbConfig config)
    {
        var savepath = GetAbFullPath(config.AbPath, config.AbVersion);
        var configname = System.IO.Path.GetFileName(savepath);
        var configfolderpath = System.IO.Path.GetDirectoryName(savepath);
        if (!Directory.Exists(configfolderpath))
        {
            Directory.CreateDirectory(configfolderpath);
        }
        DirectoryInfo root = new DirectoryInfo(configfolderpath);
        FileInfo[] flies = root.GetFiles();
        if (flies != null)
        {
            for (int i = 0; i < flies.Length; i++)
            {
                if (GetDelStatus(flies[i].Name, config.AbPath) && configname != flies[i].Name)
                {
                    flies[i].Delete();
                }
            }
        }
        if (!System.IO.File.Exists(savepath))
        {
            return true;
        }
        if (config.AbVersion != config.AbLastVersion)
        {
            System.IO.File.Delete(savepath);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Bundles are cached per AbPath with the version they were loaded for. A cached bundle of
    /// another version is unloaded and reloaded only when the new versioned file exists; otherwise
    /// the old bundle keeps serving. The lookup lowercases typename.
    /// </summary>
    public T LoadAssetBundle<T>(string typename, string name, bool fallback = true) where T : UnityEngine.Object
    {
        AssetBundle bundle = null;

        AbMd5Config config = Md5Manager.Instance.GetAbMd5Config(typename.ToLower());
        if (config == null)
        {
            return null;
        }
        if (allConfigAssetBundle.ContainsKey(config.AbPath))
        {
            AssetBundleData configData = allConfigAssetBundle[config.AbPath];
            // Same version: reuse the cached bundle without touching the disk.
            if (configData.V == config.AbVersion)
            {
                bundle = configData.A;
            }
            else
            {
                if (System.IO.File.Exists(Md5Manager.Instance.GetAbFullPath(config.AbPath, config.AbVersion)))
                {
                    configData.A.Unload(true);
                    // Removing the entry lets the block below load the new version from disk.
                    allConfigAssetBundle.Remove(config.AbPath);
                }
                else
                {
                    bundle = configData.A;
                }


            }
        }
        if (!allConfigAssetBundle.ContainsKey(config.AbPath))
        {
            bundle = UnityEngine.AssetBundle.LoadFromFile(Md5Manager.Instance.GetAbFullPath(config.AbPath, config.AbVersion));
            if (bundle == null)
            {
                return null;
            }
            AssetBundleData data = new AssetBundleData();
            data.V = config.AbVersion;
            data.A = bundle;
            allConfigAssetBundle.Add(config.AbPath, data);
        }
        T result = null;
        // If LoadFromFile fails, null is returned above and nothing is stored in the cache.
        result = bundle.LoadAsset<T>(name);
        return result;
    }
    List<string> AllLoadAudio = new List<string>();
    /// <summary>
    /// Downloads from GetFileUpLoadPath when Md5Manager's check flags the file and its URL is not
    /// in AllLoadAudio; after the download it records and saves the new version. Either way the
    /// clip is then read from the local file as MPEG.
    /// </summary>
    public void LoadAudioClip(string abname, Action<AudioClip> actionResult)
    {
        AbMd5Config abConfig = Md5Manager.Instance.GetAbMd5Config(abname);
        if (abConfig == null)
        {
            actionResult?.Invoke(null);
            return;
        }
        string path = GetFileUpLoadPath + abConfig.AbPath;
        string savepath = GetAbFullPath(abConfig.AbPath, abConfig.AbVersion);
        if (Md5Manager.Instance.CheckLocalOldFileNeedDel(abConfig) && !AllLoadAudio.Contains(path))
        {
            MM_UnityWebRequest.Instance.DownloadFile(path, savepath, true, e =>
             {
                 AllLoadAudio.Remove(path);
                 Md5Manager.Instance.GetAbMd5Config(abname).AbLastVersion = abConfig.AbVersion;
                 Md5Manager.Instance.SaveLocalAbConfig();
                 e.Dispose();
                 path = "file://" + GetAbFullPath(abConfig.AbPath, abConfig.AbVersion);
                 MM_UnityWebRequest.Instance.GetAudioClip(path, actionResult, AudioType.MPEG);
             }, true);
        }
        else
        {
            path = "file://" + GetAbFullPath(abConfig.AbPath, abConfig.AbVersion);
            MM_UnityWebRequest.Instance.GetAudioClip(path, actionResult, AudioType.MPEG);
        }
    }
    /// <summary>
    /// Caches by file name alone under AbFolder/Image, so URLs ending in the same file name share
    /// one local file. On a network error a panel is shown and actionResult is not called.
    /// </summary>
    public void LoadHttpAudioClipFull(string fullurl, Action<AudioClip> actionResult)
    {
        string savepath = Application.persistentDataPath + "/AbFolder/Image/" + System.IO.Path.GetFileName(fullurl);
        var folderpath = System.IO.Path.GetDirectoryName(savepath);
        if (!Directory.Exists(folderpath))
        {
            Directory.CreateDirectory(folderpath);
        }
        if (!File.Exists(savepath))
        {
            MM_UnityWebRequest.Instance.Get(fullurl, uwr =>
            {
                if (uwr.isHttpError || uwr.isNetworkError)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("当前网络不佳,音频加载失败!", null, "提示信息", "知道了");
                    return;
                }
                using (FileStream fsObj = new FileStream(savepath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    fsObj.Write(uwr.downloadHandler.data, 0, uwr.downloadHandler.data.Length);
                    fsObj.Dispose();
                    MM_UnityWebRequest.Instance.GetAudioClip("file://" + savepath, actionResult, AudioType.MPEG);
                }
                uwr.Dispose();
            });
        }
        else
        {
            MM_UnityWebRequest.Instance.GetAudioClip("file://" + savepath, actionResult, AudioType.MPEG);
        }
    }
    /// <summary>
    /// audiopath is appended directly to AbFolder/Audio and the URL, so it needs a leading
    /// separator: "/a/b.mp3" gives .../AbFolder/Audio/a/b.mp3. A path that resolves outside
    /// AbFolder returns null; a failed request returns without calling actionResult.
    /// </summary>
    public void LoadHttpAudioClip(string url, string audiopath, Action<AudioClip> actionResult)//http请求地址+路径+文件名
    {
        string savepath = Application.persistentDataPath + "/AbFolder/Audio" + audiopath;
        if (!IsInsideFolder(Application.persistentDataPath + "/AbFolder/", savepath))
        {
            actionResult?.Invoke(null);
            return;
        }
        var folderpath = System.IO.Path.GetDirectoryName(savepath);
        if (!Directory.Exists(folderpath))
        {
            Directory.CreateDirectory(folderpath);
        }
        if (!File.Exists(savepath))
        {
            MM_UnityWebRequest.Instance.Get(url + audiopath, uwr =>
            {
                if (uwr.isHttpError || uwr.isNetworkError)
                {
                    return;
                }
                using (FileStream fsObj = new FileStream(savepath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    fsObj.Write(uwr.downloadHandler.data, 0, uwr.downloadHandler.data.Length);
                    fsObj.Dispose();
                    MM_UnityWebRequest.Instance.GetAudioClip("file://" + savepath, actionResult, AudioType.MPEG);
                }
                uwr.Dispose();
            });
        }
        else
        {
            MM_UnityWebRequest.Instance.GetAudioClip("file://" + savepath, actionResult, AudioType.MPEG);
        }
    }
    /// <summary>
    /// 用于判断图片是否需要更新
    /// </summary>
    /// <param name="abname"></param>
    /// <param name="actionResult"></param>
    /// <param name="target"></param>
    public void LoadImage(string abname, Action<Texture2D> actionResult, GameObject target)
    {
        // An unknown name logs an error and returns null; otherwise the file is downloaded and its
        // version saved when Md5Manager's check flags it, and the texture is then read from the
        // local file.
        AbMd5Config abConfig = Md5Manager.Instance.GetAbMd5Config(abname);
        if (abConfig == null)
        {
            U.LogError("没有找到=====" + abname);
            actionResult?.Invoke(null);
            return;
        }
        string path = GetFileUpLoadPath + abConfig.AbPath;
        string savepath = GetAbFullPath(abConfig.AbPath, abConfig.AbVersion);
        if (Md5Manager.Instance.CheckLocalOldFileNeedDel(abConfig))
        {
            MM_UnityWebRequest.Instance.DownloadFile(path, savepath, true, e =>
             {
                 e.Dispose();
                 Md5Manager.Instance.GetAbMd5Config(abname).AbLastVersion = abConfig.AbVersion;
                 Md5Manager.Instance.SaveLocalAbConfig();
                 MM_UnityWebRequest.Instance.GetTexture("file://" + savepath, actionResult, target);
             }, true);
        }
        else
        {
            MM_UnityWebRequest.Instance.GetTexture("file://" + savepath, actionResult, target);
        }
    }
    /// <summary>
    /// An empty url or imgpath, or a path that resolves outside AbFolder, returns null. Otherwise
    /// the image is cached at AbFolder/Image + imgpath and downloaded only when that file is
    /// missing.
    /// </summary>
    public void LoadHttpImage(string url, string imgpath, Action<Texture2D> actionResult, GameObject target)//http请求地址图片路径  
    {
        if (url == string.Empty || imgpath == string.Empty)
        {
            actionResult(null);
            return;
        }
        string savepath = Application.persistentDataPath + "/AbFolder/Image" + imgpath;
        if (!IsInsideFolder(Application.persistentDataPath + "/AbFolder/", savepath))
        {
            actionResult(null);
            return;
        }
        var folderpath = Path.GetDirectoryName(savepath);
        if (!Directory.Exists(folderpath))
        {
            Directory.CreateDirectory(folderpath);
        }
        if (!File.Exists(savepath))
        {
            MM_UnityWebRequest.Instance.Get(url + imgpath, uwr =>
            {
                if (uwr.isHttpError || uwr.isNetworkError)
                {
                    Debug.Log(url + imgpath + "<>加载错误");
                    return;
                }
                using (FileStream fsObj = new FileStream(savepath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    fsObj.Write(uwr.downloadHandler.data, 0, uwr.downloadHandler.data.Length);
                    fsObj.Dispose();
                    MM_UnityWebRequest.Instance.GetTexture("file://" + savepath, actionResult, target);
                }
                uwr.Dispose();
                uwr = null;
            });
        }
        else
        {
            MM_UnityWebRequest.Instance.GetTexture("file://" + savepath, actionResult, target);
        }
    }
    /// <summary>
    /// Caches by file name alone under AbFolder/Image and downloads only when that file is missing;
    /// a failed request is logged and actionResult is not called.
    /// </summary>
    public void LoadHttpImageWithFullPath(string fullurl, Action<Texture2D> actionResult, GameObject target) //http请求地址图片路径  
    {
        if (fullurl == string.Empty)
        {
            actionResult(null);
        }
        string savepath = Application.persistentDataPath + "/AbFolder/Image/" + Path.GetFileName(fullurl);
        var folderpath = Path.GetDirectoryName(savepath);
        if (!Directory.Exists(folderpath))
        {
            Directory.CreateDirectory(folderpath);
        }
        if (!File.Exists(savepath))
        {
            MM_UnityWebRequest.Instance.Get(fullurl, uwr =>
            {
                if (uwr.isHttpError || uwr.isNetworkError)
                {
                    Debug.Log(fullurl + "<>加载错误");
                    return;
                }
                using (FileStream fsObj = new FileStream(savepath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    fsObj.Write(uwr.downloadHandler.data, 0, uwr.downloadHandler.data.Length);
                    fsObj.Dispose();
                    MM_UnityWebRequest.Instance.GetTexture("file://" + savepath, actionResult, target);
                }
                uwr.Dispose();
            });
        }
        else
        {
            MM_UnityWebRequest.Instance.GetTexture("file://" + savepath, actionResult, target);
        }
    }
    /// <summary>
    /// Loads the texture straight from the URL, with no local caching.
    /// </summary>
    public void LoadHttpImagePath(string fullurl, Action<Texture2D> actionResult, GameObject target) //http请求地址图片路径  
    {
        string savepath = Application.persistentDataPath + "/AbFolder/Image/" + Path.GetFileName(fullurl);
        var folderpath = Path.GetDirectoryName(savepath);
        MM_UnityWebRequest.Instance.GetTexture(fullurl, actionResult, target);
    }

    /// <summary>
    /// url获取服务器保存这个路径uwr.downloadHandler.text
    /// </summary>
    /// <param name="abname"></param>
    /// <param name="actionResult"></param>
    public void LoadText(string abname, Action<UnityWebRequest> actionResult)
    {
        // Uses this class's own name lookup and version check, downloading from GetFileUpLoadPath1
        // when the local copy is missing or outdated. It then hands the local-file request to
        // actionResult, or null for an unknown name.
        var abConfig = GetConfigWithName(abname);
        if (abConfig == null)
        {
            actionResult?.Invoke(null);
            return;
        }
        string path = GetFileUpLoadPath1 + abConfig.AbPath;
        string savepath = GetAbFullPath(abConfig.AbPath, abConfig.AbVersion);
        if (CheckLocalOldFileNeedDel(abConfig))
        {
            MM_UnityWebRequest.Instance.DownloadFile(path, savepath, true, e =>
             {
                 e.Dispose();
                 MM_UnityWebRequest.Instance.Get("file://" + savepath, actionResult);
             }, true);
        }
        else
        {
            MM_UnityWebRequest.Instance.Get("file://" + savepath, actionResult);
        }
    }
    /// <summary>
    /// One WorldDownLoad per world id, each on its own child GameObject.
    /// </summary>
    public Dictionary<String, WorldDownLoad> allDownLoads = new Dictionary<string, WorldDownLoad>();
    /// <summary>
    /// Created and initialized only the first time a world id is seen; later calls return that
    /// instance and ignore their other arguments.
    /// </summary>
    public WorldDownLoad GetWorldDownLoad(int courseid, int WorldNum, JsonData worlddata, JsonData alllevel, JsonData jy, JsonData ljy, bool isp = false)
    {
        var worldId = worlddata["id"].ToString();
        if (!allDownLoads.ContainsKey(worldId))
        {
            WorldDownLoad newworldload = new GameObject().AddComponent<WorldDownLoad>();
            newworldload.transform.parent = transform;
            allDownLoads.Add(worldId, newworldload);
            newworldload.InitData(worlddata, alllevel, jy, ljy, isp);
            newworldload.calculateDownloadLength();
        }
        return allDownLoads[worldId];
    }
    /// <summary>
    /// True as soon as any world download reports isLoad.
    /// </summary>
    public bool CheckAllWorldDownLoadHaveLoad()
    {
        foreach (var item in allDownLoads.Values)
        {
            if (item.isLoad)
                return true;
        }
        return false;
    }
    bool bus = false;
    /// <summary>
    /// Plain flag kept in bus; nothing here reads it.
    /// </summary>
    public bool isAffirm4GDownLoad
    {
        get { return bus; }
        set { bus = value; }
    }
    /// <summary>
    /// Splices "versions" plus the version before each "." in the file name, or appends it when
    /// there is no dot. For example, "w1/a.png" with version 3 gives Folderpath +
    /// "w1/aversions3.png", and "scene" gives "sceneversions3". Every dot is replaced, so "a.b.c"
    /// gets the suffix twice. Throws ArgumentException when the result resolves outside Folderpath.
    /// </summary>
    public string GetAbFullPath(string abpath, int versions)
    {
        string savepath = Folderpath + abpath;
        var configname = System.IO.Path.GetFileName(savepath);
        var tempconfigname = configname;
        if (configname.Contains("."))
        {
            tempconfigname = configname.Replace(".", VersionStr + versions + ".");
        }
        else
        {
            tempconfigname = configname + VersionStr + versions;
        }
        // Only the file name at the end is replaced; a folder sharing its name keeps it.
        savepath = savepath.Substring(0, savepath.Length - configname.Length) + tempconfigname;
        if (!IsInsideFolder(Folderpath, savepath))
        {
            throw new ArgumentException("abpath");
        }
        return savepath;
    }
    /// <summary>
    /// Same naming rule as the int overload, but with any suffix string in place of the version
    /// number.
    /// </summary>
    public string GetAbFullPath(string abpath, string tempstr)
    {
        string savepath = Folderpath + abpath;
        var configname = System.IO.Path.GetFileName(savepath);
        var tempconfigname = configname;
        if (configname.Contains("."))
        {
            tempconfigname = configname.Replace(".", VersionStr + tempstr + ".");
        }
        else
        {
            tempconfigname = configname + VersionStr + tempstr;
        }
        savepath = savepath.Substring(0, savepath.Length - configname.Length) + tempconfigname;
        if (!IsInsideFolder(Folderpath, savepath))
        {
            throw new ArgumentException("abpath");
        }
        return savepath;
    }
    /// <summary>
    /// Both paths are resolved to absolute form, and the root gets a trailing separator so that a
    /// sibling like "AbFolder2" does not pass as inside "AbFolder". An empty base means the current
    /// directory, and the comparison is ordinal, so it is case-sensitive.
    /// </summary>
    private static bool IsInsideFolder(string basePath, string fullPath)
    {
        var root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.Ordinal);
    }
    /// <summary>
    /// Decides whether a file in the folder is an older copy of abpath. For a name without a dot,
    /// the file name is cut at its first "version": "bundleversions2" becomes "bundle" and ";s2",
    /// and the first part must equal abpath.
    /// </summary>
    bool GetDelStatus(string fileName, string abpath)
    {
        string savepath = Folderpath + abpath;
        var configname = System.IO.Path.GetFileName(savepath);
        if (configname.Contains("."))
        {
            return configname.Split('.')[0].Contains(configname + VersionStr) && (savepath.Contains("." + configname.Split('.')[1]));
        }
        else
        {
            string[] s = fileName.Replace("version", ";").Split(';');
            return s[0] == abpath;
        }
    }
}
