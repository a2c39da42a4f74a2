/*
 * Downloads and tracks one course's content, which is made up of updated asset bundles from a
 * version manifest and loose files listed in the course's JSON tables, and reports progress
 * through messages. After InitData, calculateDownloadLength builds the queue and the byte totals.
 * StartDownAllAbData then walks the queue one file at a time, passing GotoDownFile as each
 * download's completion callback. Update polls the active UnityWebRequest through
 * CheckDownloadProgress, which settles a finished or failed file and then calls that callback.
 * Messages carry 0 while running, 1 on success and 999 on failure, and the component also listens
 * for 999 for its own course so it can stop itself.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Networking;
using LitJson;

/// <summary>
/// Only one request is active at a time, held in downUnityWebRequest. The queue position is index,
/// which covers the bundle list first and then the loose resources.
/// </summary>
public class WorldDownLoad : MonoBehaviour {

    //课程数据
    private JsonData worlddata;
    private JsonData alllevel;
    private JsonData Jydata;
    private JsonData Last_Jydata;

    //课程编号
    public int WorldNum { get; set; }
    //是否是等待其他课程下载完毕的状态
    public bool WaitDown { get; set; }

    //已下载大小
    private long downLength;
    //总大小
    private long totalDownLength;
    //当前文件已下载大小
    private long NowdownLength;

    //课程总大小
    public long addtotalDownLength {
        get { return totalDownLength; }
        private set { totalDownLength = value; }
    }
    //课程已下载大小
    public long adddownLength {
        // Reading gives finished bytes plus the estimate for the file in flight, but writing sets
        // only downLength. So "adddownLength += x" stores downLength + NowdownLength + x, and
        // callers zero NowdownLength first to avoid counting a partial file twice.
        get { return downLength + NowdownLength; }
        private set { downLength = value; }
    }
    //是否下载完毕
    public bool isDone { get; private set; }
    //是否正在下载
    public bool isLoad { get; private set; }
    //是否暂停下载
    public bool isPause { get; set; }
    //是否确定4G下载
    public bool isAffirm4GDownLoad { get; set; }
    //是否可更新
    public bool isNew { get; set; }

    //断点下载委托
    public delegate void downprogress(int progress);

    //进度条回调
    private Action DownLoadCallBack;

    //是否是体验课下载
    private bool isspecial;

    //通用下载Ab包信息
    private AbMd5Config DownLoadabConfig;
    /// <summary>
    /// DownLoadabConfig is the queued entry and is null while a loose resource downloads, which is
    /// how CheckDownloadProgress tells the two kinds apart. DownLoadAbMd5Config is the manager's
    /// entry for the same path and supplies the size.
    /// </summary>
    private AbMd5Config DownLoadAbMd5Config;
    //普通文件资源信息
    private ResourceData _resdata;
    //课程包内资源
    List<AbMd5Config> allAbConfigs;
    //服务器的通用Ab包配置信息
    List<AbMd5Config> needdownAbConfigs = new List<AbMd5Config>();
    //需要下载的非Ab包文件
    List<ResourceData> needdownresource = new List<ResourceData>();
    //所有已下载Ab包信息
    Dictionary<AbMd5Config, bool> allloadstate = new Dictionary<AbMd5Config, bool>();
    //下载索引
    int index;
    //是否显示提示
    bool showtip = true;

    private void Awake() {
        // Subscribes before any download starts, so a 999 message for this course can stop it,
        // including the one GotoDownFile itself sends.
        SingleFramework<MM_Messager>.Instance.AddListener<WorldDownLoadState>(OnWorldDownLoadState);
    }

    /// <summary>
    /// 初始化课程内部下载数据
    /// </summary>
    public void InitData(JsonData wdata, JsonData ldata, JsonData jy, JsonData last_jy, bool isp) {
        isspecial = isp;
        Last_Jydata = last_jy;
        worlddata = wdata;
        alllevel = ldata;
        Jydata = jy;
        // Must run before calculateDownloadLength, which reads the level list, both resource
        // tables and worlddata.
        WorldNum = worlddata["id"].GetValue<int>();
    }

    /// <summary>
    /// 下载与服务器更新的通用Ab包,重命名后审贺原文件则替换
    /// </summary>
    public void StartDownLoad(AbMd5Config abConfig, Action callBack) {
        DownLoadAbMd5Config = Md5Manager.Instance.GetAbMd5Config(abConfig.AbPath);
        DownLoadabConfig = abConfig;
        DownLoadCallBack = callBack;
        string url = ABManager.Instance.GetFileUpLoadPath + abConfig.AbPath;
        // The bundle is written to a path built from the course number. SetAllloadState moves it
        // to the path built from the bundle version once it succeeds.
        string path = ABManager.Instance.GetAbFullPath(abConfig.AbPath, WorldNum);
        U.Log("url====" + url);
        // The delegate only hands back the request object. Completion is detected by
        // CheckDownloadProgress polling it from Update, which then invokes callBack.
        MM_UnityWebRequest.Instance.DownloadFile(url, path, false, delegate (UnityWebRequest e) {
            downUnityWebRequest = e;
        }, false);
    }

    /// <summary>
    /// 下载非Ab包文件
    /// </summary>
    public void StartNewDownLoad(ResourceData resdata, Action callBack) {
        // Clearing the bundle config marks this as a loose-file download for
        // CheckDownloadProgress.
        DownLoadabConfig = null;
        _resdata = resdata;
        DownLoadCallBack = callBack;
        string url = Http.PicPrefix + resdata.resUrl;
        string path = Application.persistentDataPath + resdata.resUrl;
        // A URL that resolves outside the data folder is never fetched. It is marked not
        // downloaded and the callback is invoked at once instead of after a request.
        if (!IsInsideDataPath(path)) {
            resdata.IsDown = false;
            callBack();
            return;
        }
        MM_UnityWebRequest.Instance.DownloadFile(url, path, false, delegate (UnityWebRequest e) {
            downUnityWebRequest = e;
        }, false);
    }

    /// <summary>
    /// 判断资源路径是否位于本地数据目录内
    /// </summary>
    private static bool IsInsideDataPath(string path) {
        try {
            // The root gets exactly one trailing separator, so a sibling folder such as "<data>2"
            // cannot pass the prefix test. GetFullPath resolves ".." segments, so a resUrl of
            // "/../x" lands outside the root and is rejected. Any exception from a malformed path
            // counts as outside.
            string root = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.Ordinal);
        } catch (Exception) {
            return false;
        }
    }

    /// <summary>
    /// 设置下载完成的Ab包
    /// </summary>
    private void SetAllloadState(AbMd5Config abConfig, bool state) {
        if (allloadstate.ContainsKey(abConfig)) {
            allloadstate[abConfig] = state;
        } else {
            allloadstate.Add(abConfig, state);
        }
        // On success, the file at the course-numbered path replaces any file at the
        // version-numbered path, and both the manager's record and this config store the new
        // version as local. On failure the local version becomes 0. The manifest is saved in both
        // cases.
        if (state) {
            string oldPath = Md5Manager.Instance.GetAbFullPath(abConfig.AbPath, WorldNum);
            string newPath = Md5Manager.Instance.GetAbFullPath(abConfig.AbPath, abConfig.AbVersion);
            if (File.Exists(oldPath)) {
                if (File.Exists(newPath)) {
                    File.Delete(newPath);
                }
                FileInfo fi = new FileInfo(oldPath);
                fi.MoveTo(newPath);
            }
            Md5Manager.Instance.GetAbMd5Config(abConfig.AbPath).AbLastVersion = abConfig.AbVersion;
            abConfig.AbLastVersion = abConfig.AbVersion;
        } else {
            abConfig.AbLastVersion = 0;
        }
        Md5Manager.Instance.SaveLocalAbConfig();
    }

    /// <summary>
    /// 获取已下载的Ab包大小
    /// </summary>
    private long GetLocalFileLength(string filePath) {
        // Returns 0 for a missing file. The stream is disposed before the length is returned.
        if (File.Exists(filePath)) {
            FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            long length = file.Length;
            file.Dispose();
            return length;
        } else return 0;
    }

    /// <summary>
    /// 课程资源是否需要更新
    /// </summary>
    public bool HaveClassResource() {
        // Precondition: calculateDownloadLength must have run first, because allAbConfigs stays
        // null until then.
        return allAbConfigs.Count > 0;
    }

    /// <summary>
    /// 重新计算此课程下载数量
    /// </summary>
    public void calculateDownloadLength() {
        // Resets every counter and list so this can be called again after a failure, a pause or a
        // deletion.
        index = 0;
        adddownLength = 0;
        totalDownLength = 0;
        allloadstate.Clear();
        needdownAbConfigs.Clear();
        needdownresource.Clear();
        allAbConfigs = new List<AbMd5Config>();
        // When isspecial is set, bundles are skipped entirely and only loose resources are
        // counted.
        if (!isspecial) {
            for (int i = 0; i < alllevel.Count; i++) {
                JsonData ldata = alllevel[i];
                string scenename = ldata["firstscenename"].ToString();
                if (scenename != string.Empty) {
                    AbMd5Config abconfig = Md5Manager.Instance.GetAbMd5Config(scenename);
                    if (abconfig != null) {
                        allAbConfigs.Add(abconfig);
                    }
                }
            }
            // isNew becomes true if any bundle was downloaded before (AbLastVersion above 0) at a
            // version that differs from the current one. It is never set back to false here.
            for (int i = 0; i < allAbConfigs.Count; i++) {
                if (allAbConfigs[i].AbLastVersion > 0 && allAbConfigs[i].AbLastVersion != allAbConfigs[i].AbVersion) {
                    isNew = true;
                    break;
                }
            }
            // Bundles needing download are queued and recorded as not done. The others count as
            // already downloaded, and every bundle adds to the total. Example: sizes 300 and 500
            // with only the second outdated give 300 downloaded of 800 total.
            for (int i = 0; i < allAbConfigs.Count; i++) {
                if (Md5Manager.Instance.CheckLocalOldFileNeedDel(allAbConfigs[i])) {
                    needdownAbConfigs.Add(allAbConfigs[i]);
                    allloadstate.Add(allAbConfigs[i], false);
                } else {
                    adddownLength += allAbConfigs[i].AbSize;
                }
                addtotalDownLength += allAbConfigs[i].AbSize;
            }
            // The shared course bundle is chosen by GetWorldBundleName. When outdated it is queued
            // and added to the total, but it is not entered in allloadstate.
            AbMd5Config worldConfig = Md5Manager.Instance.GetAbMd5Config(GetWorldBundleName());
            if (Md5Manager.Instance.CheckLocalOldFileNeedDel(worldConfig)) {
                needdownAbConfigs.Add(worldConfig);
                addtotalDownLength += worldConfig.AbSize;
            }
        }
        if (Jydata != null) {
            // Reads the table under keys "1" to "7". Each entry can name two files, and empty
            // names and PDFs are skipped.
            for (int i = 1; i < 8; i++) {
                JsonData tempJydata = Jydata[i.ToString()];
                bool IsPaired = tempJydata["is_paired"].ToString() == "true" || tempJydata["is_paired"].ToString() == "True";
                for (int j = 0; j < tempJydata["data"].Count; j++) {
                    JsonData da = tempJydata["data"][j];
                    if (da["data_1"].ToString() != string.Empty && !da["data_1"].ToString().Contains(".pdf")) {
                        ResourceData res = new ResourceData();
                        res.resUrl = da["data_1"].ToString();
                        string path = Application.persistentDataPath + res.resUrl;
                        // Missing files inside the data folder are queued with a fixed estimated
                        // size of 1,000,000 bytes, because the real size is not known here.
                        if (IsInsideDataPath(path) && File.Exists(path) == false) {
                            res.size = 1000000;
                            addtotalDownLength += 1000000;
                            needdownresource.Add(res);
                        }
                    }
                    if (da["data_2"].ToString() != string.Empty && !da["data_2"].ToString().Contains(".pdf")) {
                        ResourceData res = new ResourceData();
                        res.resUrl = da["data_2"].ToString();
                        string path = Application.persistentDataPath + res.resUrl;
                        if (IsInsideDataPath(path) && File.Exists(path) == false) {
                            res.size = 1000000;
                            addtotalDownLength += 1000000;
                            needdownresource.Add(res);
                        }
                    }
                }
            }
        }
        // Runs the same scan over the previous table. There is no de-duplication, so a missing
        // file listed twice is queued twice.
        if (Last_Jydata != null) {
            for (int i = 1; i < 8; i++) {
                JsonData tempJydata = Last_Jydata[i.ToString()];
                bool IsPaired = tempJydata["is_paired"].ToString() == "true" || tempJydata["is_paired"].ToString() == "True";
                for (int j = 0; j < tempJydata["data"].Count; j++) {
                    JsonData da = tempJydata["data"][j];
                    if (da["data_1"].ToString() != string.Empty && !da["data_1"].ToString().Contains(".pdf")) {
                        ResourceData res = new ResourceData();
                        res.resUrl = da["data_1"].ToString();
                        string path = Application.persistentDataPath + res.resUrl;
                        if (IsInsideDataPath(path) && File.Exists(path) == false) {
                            res.size = 1000000;
                            addtotalDownLength += 1000000;
                            needdownresource.Add(res);
                        }
                    }
                    if (da["data_2"].ToString() != string.Empty && !da["data_2"].ToString().Contains(".pdf")) {
                        ResourceData res = new ResourceData();
                        res.resUrl = da["data_2"].ToString();
                        string path = Application.persistentDataPath + res.resUrl;
                        if (IsInsideDataPath(path) && File.Exists(path) == false) {
                            res.size = 1000000;
                            addtotalDownLength += 1000000;
                            needdownresource.Add(res);
                        }
                    }
                }
            }
        }
        // The course counts as done only when no bundle is queued in allloadstate, all counted
        // bytes are already local and the total is nonzero. An empty course, with a total of 0, is
        // reported as not done.
        if (allloadstate.Count == 0 && adddownLength == addtotalDownLength && addtotalDownLength != 0)
            isDone = true;
        else
            isDone = false;
    }

    private string GetWorldBundleName() {
        // price_id is compared as text: one value picks the first bundle name, and any other value
        // picks the second.
        if (worlddata["price_id"].ToString() == "44") {
            return "luadata_2a";
        }
        return "luadata_1a";
    }

    /// <summary>
    /// 清空课程内容
    /// </summary>
    public void DelAllDownLoadData() {
        // There is nothing to delete before calculateDownloadLength has listed the bundles.
        if (allAbConfigs == null)
            return;
        for (int i = 0; i < allAbConfigs.Count; i++) {
            // Each bundle is deleted at its version-numbered path and its local version is cleared
            // in both records. The manifest is then saved once and the queue is rebuilt.
            string path = ABManager.Instance.GetAbFullPath(allAbConfigs[i].AbPath, allAbConfigs[i].AbVersion);
            allAbConfigs[i].AbLastVersion = 0;
            Md5Manager.Instance.GetAbMd5Config(allAbConfigs[i].AbPath).AbLastVersion = 0;
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);
        }
        Md5Manager.Instance.SaveLocalAbConfig();
        isDone = false;
        calculateDownloadLength();
    }

    /// <summary>
    /// 开始请求下载数据
    /// </summary>
    public void StartDownAllAbData() {
        // A second start while a run is active is ignored.
        if (isLoad) {
            return;
        }
        showtip = true;
        // Only one course downloads at a time. If another course is active, this one stays idle
        // and shows a tip.
        if (ABManager.Instance.CheckAllWorldDownLoadHaveLoad()) {
            SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("当前还有课程正在下载", 3f);
            isPause = false;
            isLoad = false;
            return;
        } else {
            isPause = false;
            isLoad = true;
            WaitDown = false;
            index = 0;
            GotoDownFile();
        }
    }

    /// <summary>
    /// 下载文件
    /// </summary>
    private void GotoDownFile() {
        // Bundles occupy positions 0 to n-1 and loose files occupy n to n+m-1, where n and m are
        // the two list counts. Example: with n=2 and m=3, index 4 fetches needdownresource[2].
        if (index < needdownAbConfigs.Count) {
            StartDownLoad(needdownAbConfigs[index], GotoDownFile);
            index++;
        } else if (index < needdownAbConfigs.Count + needdownresource.Count) {
            StartNewDownLoad(needdownresource[index - needdownAbConfigs.Count], GotoDownFile);
            index++;
        } else {
            // Once the queue is exhausted, any bundle still false or any file not downloaded fails
            // the run. Unless paused, counts are rebuilt, a tip is shown and 999 is broadcast,
            // which this component's own listener also receives.
            foreach (bool flag in allloadstate.Values) {
                if (!flag) {
                    isLoad = false;
                    isDone = false;
                    if (!isPause) {
                        calculateDownloadLength();
                        SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage("网络状态不稳定哦,重新下载试试吧", null, "提示信息", "知道了", false);
                        SingleFramework<MM_Messager>.Instance.TriggerMessage(new WorldDownLoadState(WorldNum, 999));
                    }
                    return;
                }
            }
            for (int i = 0; i < needdownresource.Count; i++) {
                if (!needdownresource[i].IsDown) {
                    isLoad = false;
                    isDone = false;
                    if (!isPause) {
                        calculateDownloadLength();
                        SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage("网络状态不稳定哦,重新下载试试吧", null, "提示信息", "知道了", false);
                        SingleFramework<MM_Messager>.Instance.TriggerMessage(new WorldDownLoadState(WorldNum, 999));
                    }
                    return;
                }
            }
            // On success the state flags are cleared, the GameObject is destroyed if needDel is
            // set, and 1 is broadcast for this course.
            isDone = true;
            isLoad = false;
            WaitDown = false;
            isPause = false;
            isNew = false;
            if (needDel) {
                DelGameObject();
            }
            U.Log("=================================" + isDone);
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new WorldDownLoadState(WorldNum, 1));
        }
    }

    /// <summary>
    ///  监听队列
    /// </summary>    
    private bool OnWorldDownLoadState(GameFramework.Messaging.BaseMessage msgMessage) {
        // Returns false for messages about other courses. For this course, 999 stops loading and
        // marks it paused.
        WorldDownLoadState msg = (WorldDownLoadState)msgMessage;
        if (msg.WorldNum != WorldNum)
            return false;
        if (msg.Progress == 999) {
            showtip = false;
            isLoad = false;
            isPause = true;
        }
        return true;
    }

    /// <summary>
    /// 暂停当前网络下载
    /// </summary>
    public void PausDownLoadData() {
        // Flags are always cleared, but only an active request is aborted. In that case byte
        // counts restart from zero, index steps back one, the request is disposed and a 0 message
        // is sent.
        WaitDown = false;
        isLoad = false;
        isPause = true;
        if (downUnityWebRequest != null) {
            adddownLength = 0;
            NowdownLength = 0;
            index--;
            downUnityWebRequest.Dispose();
            downUnityWebRequest = null;
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new WorldDownLoadState(WorldNum, 0));
        }
    }

    /// <summary>
    /// 等待其他课程下载完毕状态
    /// </summary>
    public void WaitDownLoadData() {
        // Only flips flags. The request is not disposed, and Update stops polling it while isLoad
        // is false.
        if (isLoad) {
            showtip = false;
            WaitDown = false;
            isPause = true;
            isLoad = false;
        }
    }

    /// <summary>
    /// 继续下载
    /// </summary>
    public void GoOnDownLoadData() {
        // Zeroes the counts and then restarts from the head of the queue, because
        // StartDownAllAbData resets index to 0.
        if (!isLoad) {
            adddownLength = 0;
            NowdownLength = 0;
            StartDownAllAbData();
        }
    }

    //断点下载时间
    private float downTimer;
    //断点下载大小
    private long downTempLength;

    private void Update() {
        // While loading and not paused, the request is polled every frame and a timer accumulates.
        // CheckNetSpeed resets the timer and a snapshot of downLength every 30 seconds.
        if (isLoad) {
            if (!isPause) {
                CheckDownloadProgress();
                downTimer += Time.fixedDeltaTime;
                if (downTimer >= 30) {
                    CheckNetSpeed();
                }
            }
            // On mobile data, without the app setting and without the user's confirmation, loading
            // stops and the user is asked what to do. Continue confirms and restarts, and cancel
            // calls PausDownLoadData.
            if (!isAffirm4GDownLoad) {
                if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork && !Global.setting.isNetDownload) {
                    showtip = false;
                    isLoad = false;
                    isPause = true;
                    SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelGetResult("检测当前网络状态切换为4G网络,是否暂停当前下载任务?", this.ContinueDownload, this.PausDownLoadData, "下载提醒", "继续下载", "取消下载");
                }
            }
        } else {
            // While idle, the timer and snapshot are kept reset so the next run starts measuring
            // from zero.
            showNetTip = true;
            downTimer = 0;
            downTempLength = downLength;
        }
    }
    #region 计算下载进度
    //资源下载网络
    bool showNetTip = true;
    //unity网络请求
    UnityWebRequest downUnityWebRequest;
    //当前协程
    Coroutine currCoroutine;
    //断点下载需要删除的文件
    bool needDel;

    void CheckDownloadProgress() {
        // Runs only while both a request and a callback exist. Errors are checked before isDone
        // because a failed UnityWebRequest also reports done.
        if (downUnityWebRequest != null && DownLoadCallBack != null) {
            if (downUnityWebRequest.isHttpError || downUnityWebRequest.isNetworkError) {
                NowdownLength = 0;
                if (DownLoadabConfig != null) {
                    // A failed bundle's file at its version path is deleted and its state marked
                    // false. A failed loose file is deleted only if it resolves inside the data
                    // folder. The next file starts only when not paused.
                    File.Delete(ABManager.Instance.GetAbFullPath(DownLoadabConfig.AbPath, DownLoadabConfig.AbVersion));
                    SetAllloadState(DownLoadabConfig, false);
                } else {
                    if (IsInsideDataPath(Application.persistentDataPath + _resdata.resUrl) && File.Exists(Application.persistentDataPath + _resdata.resUrl)) {
                        File.Delete(Application.persistentDataPath + _resdata.resUrl);
                    }
                    _resdata.IsDown = false;
                }
                downUnityWebRequest = null;
                if (!isPause) {
                    DownLoadCallBack();
                }
            } else if (downUnityWebRequest.isDone) {
                NowdownLength = 0;
                if (DownLoadabConfig != null) {
                    // A finished file adds its full size, either the bundle's manifest size or the
                    // loose file's estimate. NowdownLength is zeroed first so the partial estimate
                    // is not added as well.
                    adddownLength += DownLoadAbMd5Config.AbSize;
                    SetAllloadState(DownLoadabConfig, true);
                } else {
                    adddownLength += _resdata.size;
                    _resdata.IsDown = true;
                }
                downUnityWebRequest.Dispose();
                downUnityWebRequest = null;
                if (!isPause) {
                    DownLoadCallBack();
                }
            } else if (!downUnityWebRequest.isDone) {
                if (_resdata != null) {
                    // The in-flight estimate is size times progress, e.g. 1,000,000 × 0.25 gives
                    // 250,000. The resource size is used whenever a resource record is held, and
                    // the bundle size otherwise.
                    NowdownLength = (long)(_resdata.size * downUnityWebRequest.downloadProgress);
                } else {
                    NowdownLength = (long)(DownLoadAbMd5Config.AbSize * downUnityWebRequest.downloadProgress);
                }
            }
            // A 0 message goes out on every polled frame, whatever the request's state.
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new WorldDownLoadState(WorldNum, 0));
        }
    }

    void CheckNetSpeed() {
        downTimer = 0;
        downTempLength = downLength;
    }
    /// <summary>
    /// 销毁当前组件
    /// </summary>
    public void DelGameObject() {
        // Destroys the whole GameObject that carries this component, not only the component.
        Destroy(gameObject);
    }
    #endregion
    #region 断点下载
    void ContinueDownload() {
        // Confirming keeps the mobile-data prompt from reappearing on this component, then
        // restarts the queue.
        isAffirm4GDownLoad = true;
        StartDownAllAbData();
    }
    #endregion
}

/// <summary>
/// j课程资源结构
/// </summary>
public class ResourceData {
    /// <summary>
    /// resUrl is appended both to the download prefix and to the data folder path. size holds the
    /// fixed estimate from calculateDownloadLength. IsDown is set by CheckDownloadProgress and read
    /// by GotoDownFile.
    /// </summary>
    public string resUrl;
    public int size;
    public bool IsDown;
}
