/*
 * Fetches a CSV of asset bundle versions from the download server and uses it to keep the
 * versioned bundle cache under the persistent data path current. InitMd5 stores the callback and
 * resets the shared retry count, LoadTxt checks connectivity, and UwrTex requests the CSV and
 * retries on failure. LoadAbMd5Config then parses it into AllConfigs and AllConfigDics, merges the
 * saved last versions, calls the callback once and deletes stale cached files. GetAbFullPath
 * writes the version into each cached file name, and CheckALlLocalOldFileNeedDel and
 * DelLocalBadFile read names of that same form back.
 */
using DG.Tweening;
using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// md5信息管理类
/// </summary>
public class Md5Manager : SingleFramework<Md5Manager>
{
    /// <summary>
    /// Awake prefixes this with "/Android/", so the CSV URL becomes downloadUrl2 + "/Android/Csvs/"
    /// + "AndroidAbMd5.csv".
    /// </summary>
    string ConfigPath = "Csvs/";

    private string GetConfigPath
    {
        get { return Http.downloadUrl2 + ConfigPath; }
    }

    private string GetConfigPath3
    {
        get { return Http.downloadUrl3 + ConfigPath; }
    }

    string AbMd5ConfigPath = "AbMd5.csv";

    /// <summary>
    /// Marker placed between a bundle's name and its version in cached file names; cleanup only
    /// examines files whose full path contains it.
    /// </summary>
    private const string VersionStr = "versions";

    private const string LocalAbMd5Config = "LocalAbMd5Config_New";
    private const string LocalAbConfig = "LocalMd5Config";
    //缓存文件夹路径
    public string Folderpath = string.Empty;

    private string _abPath = string.Empty;//相对路径

    private Action InitCallback;//下载完成

    /// <summary>
    /// Shared by the failure path in UwrTex and the empty-result path in LoadAbMd5Config, so
    /// retries from both count against one limit; InitMd5 resets it.
    /// </summary>
    private int UwrTex_Count = 0;

    /// <summary>
    /// The path prefixes are applied on each run, so running this again would prefix ConfigPath and
    /// AbMd5ConfigPath a second time.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        Folderpath = Application.persistentDataPath + "/";

        ConfigPath = "/Android/" + ConfigPath;


        _abPath = "/Android/";
        AbMd5ConfigPath = "Android" + AbMd5ConfigPath;


    }

    /// <summary>
    /// Needs Awake to have run first, since it builds on Folderpath and the prefixed paths. The
    /// callback is invoked at most once, after a load that leaves the dictionary non-empty.
    /// </summary>
    public void InitMd5(Action callback)
    {
        if (!Directory.Exists(Folderpath))
        {
            Directory.CreateDirectory(Folderpath);
        }
        InitCallback = callback;
        UwrTex_Count = 0;
        LoadTxt();
    }

    private void LoadTxt()
    {
        // Without a network, only error 400 is shown: no request or retry is made, and the
        // callback is not invoked.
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

    /// <summary>
    /// 加载md5信息配置文件
    /// </summary>
    private void UwrTex(string fullpath)
    {
        // The 409 tip appears only until the first successful load, and any response closes it
        // again.
        if (AllConfigDics.Count == 0)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(409, 20f);
        }
        U.Log("fullpath===="+fullpath);
        SingleFramework<MM_UnityWebRequest>.Instance.Get(fullpath, delegate (UnityWebRequest uwr)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(409);
            if (uwr.isNetworkError || uwr.isHttpError)
            {

                // Trace from a count of 0: failures one to five retry the same URL after one
                // second. The sixth failure raises the count to 6 and switches to downloadUrl3,
                // and the seventh finds the count at 6 and stops. That makes six attempts on
                // downloadUrl2 and one on downloadUrl3 before 410 is shown.
                if (UwrTex_Count < 6)
                {
                    UwrTex_Count++;
                    if (UwrTex_Count == 6)
                    {
                        fullpath = GetConfigPath3 + AbMd5ConfigPath;
                    }
                    DOVirtual.DelayedCall(1, () => { UwrTex(fullpath); });
                }
                else
                {
                    //当最少一次加载成功之后在失败就不再提醒失败
                    if (AllConfigDics.Count == 0)
                    {
                        SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(410, true);
                    }

                }
            }
            else
            {
                // The CSV is parsed into a List of AbMd5Config, which LoadAbMd5Config casts back
                // to that type.
                LoadAbMd5Config(CsvParser.DoParseByFileContent<AbMd5Config>(uwr.downloadHandler.text));
                uwr.Dispose();
            }
        });
    }

    /// <summary>
    /// 记录Ab包的信息
    /// </summary>
    public List<AbMd5Config> AllConfigs = new List<AbMd5Config>();

    public Dictionary<string,AbMd5Config> AllConfigDics = new Dictionary<string,AbMd5Config>();

    /// <summary>
    /// 加载Ab信息配置
    /// </summary>
    private void LoadAbMd5Config(object modelobject)
    {
        // AllConfigs is replaced, but dictionary entries are only added or overwritten, never
        // removed, so bundles from an earlier load stay. For a duplicated AbPath, the later row
        // wins.
        AllConfigs = (List<AbMd5Config>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            if (AllConfigDics.ContainsKey(AllConfigs[i].AbPath))
            {
                AllConfigDics[AllConfigs[i].AbPath] = AllConfigs[i];
            }
            else
            {
                AllConfigDics.Add(AllConfigs[i].AbPath, AllConfigs[i]);
            }
        }

        // Runs after the dictionary is filled, because it writes the saved last versions through
        // AllConfigDics.
        ComparisonMd5Config();

        // Clearing the callback keeps later loads from calling it again. When the callback is null
        // or the dictionary is empty, the else branch schedules another download on the same count
        // that UwrTex uses, with the sixth retry going to downloadUrl3.
        if (InitCallback != null && AllConfigDics.Count > 0)
        {
            isInit = true;
            InitCallback();
            InitCallback = null;
        }
        else
        {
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
                //当最少一次加载成功之后在失败就不再提醒失败
                if (AllConfigDics.Count == 0)
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(412, true);
                }
            }

        }
        // Cleanup runs after every parse, whether or not the callback fired, and it relies on the
        // dictionary just filled.
        CheckALlLocalOldFileNeedDel();
    }

    /// <summary>
    /// Names without "/" are lowercased before lookup; names with "/" must match the CSV key
    /// exactly, including case.
    /// </summary>
    public AbMd5Config GetAbMd5Config(string abpath)
    {
        if (abpath == null)
        {
            return null;
        }
        if (!abpath.Contains("/"))
        {
            abpath = abpath.ToLower();
        }
        if (AllConfigDics.ContainsKey(abpath))
        {
            return AllConfigDics[abpath];
        }
        U.Log(abpath + "<><><>没有查找到");
        return null;
    }

    /// <summary>
    /// The whole dictionary is stored as JSON under the key that ComparisonMd5Config reads on the
    /// next load.
    /// </summary>
    public void SaveLocalAbConfig()
    {
        PlayerPrefs.SetString(LocalAbMd5Config, JsonMapper.ToJson(AllConfigDics));
    }

    /// <summary>
    /// Does nothing when no JSON is saved. Otherwise, each entry's AbLastVersion is set to -1 and
    /// then replaced by the saved value when the saved JSON has that path.
    /// </summary>
    private void ComparisonMd5Config()
    {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(LocalAbMd5Config)))
        {
            Dictionary<string,AbMd5Config> localconfig = JsonMapper.ToObject<Dictionary<string,AbMd5Config>>(PlayerPrefs.GetString(LocalAbMd5Config));
            if (localconfig != null)
            {
                for (int i = 0; i < AllConfigs.Count; i++)
                {
                    AllConfigs[i].AbLastVersion = -1;
                    if (localconfig.ContainsKey(AllConfigs[i].AbPath))
                    {
                        AllConfigDics[AllConfigs[i].AbPath].AbLastVersion = localconfig[AllConfigs[i].AbPath].AbLastVersion;
                    }
                }

            }
        }
    }

    public bool isInit = false;

    /// <summary>
    /// 获得对应Ab包的完整目录
    /// </summary>
    /// <param name="abpath">相对目录 </param>
    /// <param name="versions">对应Ab的版本</param>
    public string GetAbFullPath(string abpath, int versions)
    {
        //文件相对目录
        string bundleName = Folderpath + abpath;
        string tempFileName = Path.GetFileName(bundleName);
        string resultstr = tempFileName;
        if (tempFileName.Contains("."))
        {
            resultstr = tempFileName.Replace(".", VersionStr + versions + ".");
        }
        else
        {
            resultstr = tempFileName + VersionStr + versions;
        }
        // Only the file name at the end is replaced; a directory sharing its name keeps it.
        bundleName = bundleName.Substring(0, bundleName.Length - tempFileName.Length) + resultstr;
        return bundleName;
    }
    /// <summary>
    /// Same naming with a string tag in place of the number. Cleanup deletes extensionless cached
    /// files whose tag contains "P".
    /// </summary>
    public string GetAbFullPath(string abpath, string tempstr)
    {
        //文件相对目录
        string bundleName = Folderpath + abpath;
        string tempFileName = Path.GetFileName(bundleName);
        string resultstr = tempFileName;
        if (tempFileName.Contains("."))
        {
            resultstr = tempFileName.Replace(".", VersionStr + tempstr + ".");
        }
        else
        {
            resultstr = tempFileName + VersionStr + tempstr;
        }
        bundleName = bundleName.Substring(0, bundleName.Length - tempFileName.Length) + resultstr;
        return bundleName;
    }


    private bool GetDelStatus(string fileName, string abpath)
    {
        //远端文件相对目录
        string bundleName = Folderpath + abpath;
        string tempFileName = Path.GetFileName(bundleName);
        if (tempFileName.Contains("."))
        {
            return tempFileName.Split('.')[0].Contains(tempFileName + VersionStr) && bundleName.Contains("." + tempFileName.Split('.')[1]);
        }
        string disposestr = fileName.Replace(VersionStr, ";");
        string[] strs = disposestr.Split(';');
        return strs[0] == abpath;
    }

    /// <summary>
    /// 检查本地是否有Ab包
    /// </summary>
    public bool CheckLocalOldFileNeedDel(AbMd5Config config)
    {
        // Returns true when no cached file exists under the name of the bundle's current version.
        return !File.Exists(GetAbFullPath(config.AbPath, config.AbVersion));
    }

    private void CheckALlLocalOldFileNeedDel()
    {

        string path = Folderpath;

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        DirectoryInfo folder = new DirectoryInfo(path);
        // Every file under Folderpath is scanned, including those in subfolders.
        FileInfo[] info = folder.GetFiles("*", SearchOption.AllDirectories);
        if (info != null)
        {
            for (int i = 0; i < info.Length; i++)
            {
                if (info[i].FullName.Contains(VersionStr))
                {
                    string abName = string.Empty;
                    string filestr = info[i].FullName;
                    int Version = 0;

                    // Backslashes are turned into slashes so that the Folderpath prefix can be
                    // stripped, which leaves a relative name such as "ui/mainversions3.ab".
                    var disposestr = filestr.Replace("\\", "/");
                    disposestr = disposestr.Replace(Folderpath, string.Empty);
                    if (disposestr.Contains("."))
                    {
                        // For "ui/mainversions3.ab", replacing "versions" with "." and splitting
                        // gives ["ui/main","3","ab"]: version 3, and the name "ui/main.ab" once
                        // every "versions3" is taken out, as GetAbFullPath puts one before each
                        // dot. A non-numeric version throws here.
                        string aaa = disposestr.Replace(VersionStr, ".");
                        string[] strs = aaa.Split('.');
                        abName = disposestr.Replace(VersionStr + strs[1], string.Empty);
                        Version = int.Parse(strs[1]);
                    }
                    else
                    {
                        // For "ui/mainversions3", splitting on ";" gives ["ui/main","3"]; a tag
                        // containing "P" deletes the file with no config lookup. A non-numeric tag
                        // throws at the parse.
                        string disposestr1 = disposestr.Replace(VersionStr, ";");
                        string[] strs = disposestr1.Split(';');
                        abName = strs[0];

                        if (strs[1].Contains("P"))
                        {
                            info[i].Delete();
                            continue;
                        }
                        Version = int.Parse(strs[1]);
                    }

                    // The file is deleted when the CSV no longer lists the bundle or lists a
                    // different version, so only files of current versions survive.
                    AbMd5Config config = GetAbMd5Config(abName);

                    if (config != null)
                    {
                        if (Version != config.AbVersion)
                        {
                            info[i].Delete();
                        }
                    }
                    else
                    {
                        info[i].Delete();
                    }

                }
            }
        }

    }

    /// <summary>
    /// 删除本地的Ab包
    /// </summary>
    public void DelLocalBadFile(string abpath)
    {
        if (!abpath.Contains("/"))
        {
            abpath = abpath.ToLower();
        }
        // When the CSV does not list the bundle, nothing is deleted.
        AbMd5Config config = GetAbMd5Config(abpath);
        if (config == null)
        {
            return;
        }
        string bundleName = GetAbFullPath(config.AbPath, config.AbVersion);
        string tempName = Path.GetFileName(bundleName);

        string path = Path.GetDirectoryName(bundleName);

        // Creating a missing folder here means the scan below simply finds nothing to delete.
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        DirectoryInfo folder = new DirectoryInfo(path);
        FileInfo[] info = folder.GetFiles();
        if (info != null)
        {
            for (int i = 0; i < info.Length; i++)
            {
                // Deletes the file of the bundle's current version in the bundle's folder.
                if (info[i].Name == tempName)
                {
                    info[i].Delete();
                    break;
                }
            }
        }
    }

}
