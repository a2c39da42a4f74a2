/*
 * Startup and per-frame housekeeping. Awake creates a log file if it is absent and sets Global
 * screen-shape flags. FirstInit starts the web request, MD5 and asset bundle managers in order.
 * Update polls memory every 360 frames and handles the Android back key. LuaManager reads
 * isUpdateOver before it runs hotfix Lua.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainManager : SingleFramework<MainManager>
{
    /// <summary>
    /// While this is false, LuaManager.UpdateLua runs no Lua, and FirstInit leaves the download
    /// addresses unchanged.
    /// </summary>
    public bool isUpdateOver = false;
    public bool registerNeedPhone;//是否需要手机号注册
    public bool registerShowBindPhone;//是否显示绑定手机号
    public bool buyNeedPhone;//是否需要手机号
    public bool isShowWorldBuy;//是否显示世界购买
    public bool exchangeswitch = false;//是否显示金币兑换
    public bool isshowpasswordpage = false;//是否显示密码页面
    public string UpdateUrl = string.Empty;
    private int speedCount = 0;
    private int speedZCount = 0;
    private bool showTip = true;
    private bool showTip2 = true;
    void Awake()
    {
        if (!File.Exists(Application.persistentDataPath + "/AnswersLog1"))
        {
            // OpenOrCreate creates the file when it is missing, and disposing at once leaves it
            // empty.
            FileStream fs1 = new FileStream(Application.persistentDataPath + "/AnswersLog1", FileMode.OpenOrCreate, FileAccess.Read);
            fs1.Dispose();
        }

        // The float cast avoids integer division, which would give 0. A 2048x1536 screen gives
        // 0.75 and sets isPad; 2340x1080 gives about 0.46 and sets isFullScene; 1920x1080 gives
        // 0.5625 and sets neither.
        if(((float)Screen.height)/Screen.width > 0.61f)
        {
            Global.isPad = true;
        }

        if (((float)Screen.height)/Screen.width <= 0.5f)
        {
            Global.isFullScene = true;
        }
    }

    private bool IsTiming;

    private float CountDown;

    private string[] levelNames = { "Teacher_Hall" };


    void Start()
    {

    }

    public void FirstInit()
    {
        if (string.IsNullOrEmpty(Global.userInfo.Invite) == false)
        {
            // Only invite codes containing "GM_" switch both download addresses, and only once the
            // update has finished.
            if (Global.userInfo.Invite.Contains("GM_"))
            {
                if(isUpdateOver)
                {
                    Http.downloadUrl = "http://resdownload.example/newrectest";
                    Http.downloadUrl2 = "http://resdownload.example/newrectest";
                }
            }
        }

        SingleFramework<MM_UnityWebRequest>.Instance.ManualInitialization(true);
        SingleFramework<Md5Manager>.Instance.ManualInitialization(true);
        // ABManager is initialized inside the InitMd5 callback, so it starts only after the MD5
        // step completes.
        SingleFramework<Md5Manager>.Instance.InitMd5(() =>
        {
            SingleFramework<ABManager>.Instance.ManualInitialization(true);
        });
    }

    public void InitGameManager()
    {
        Instantiate(Resources.Load<GameObject>("GameScope"));
        SingleFramework<DataManager>.Instance.GetUserInfo();
    }


    public void LuaDebug()
    {
    }

    public void SayHello()
    {

    }

    void Update()
    {
        // About every six seconds at 60 fps.
        if (Time.frameCount % 360 == 0)
        {
            bool isok = meminfo.getMemInfo();
            if(isok)
            {
                // Warns when memavailable / 1024 is below 100 and memavailable is above 0; for
                // example 81920 gives 80. Once OnOk clears showTip2, neither branch shows the
                // warning again.
                if (((float) meminfo.minf.memavailable / 1024) < 100 && meminfo.minf.memavailable > 0)
                {
                    if (showTip2)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("手机运行内存不足，为了提升您的使用体验，请退出其他应用再继续使用",
                          null, OnOk, "内存警告", "我知道了", "不再提醒");
                    }
                }
                else if (((float) meminfo.minf.memavailable / 1024) == 0 && ((float) meminfo.minf.memtotal / 1024) < 1000)
                {
                    // Reached when memavailable is 0 and memtotal / 1024 is under 1000; for
                    // example, memtotal 900000 gives about 879.
                    if (showTip2)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("手机运行内存不足，为了提升您的使用体验，请退出其他应用再继续使用",
                            null, OnOk, "内存警告", "我知道了", "不再提醒");
                    }
                }
            }
        }

        EixtDetectionNew();
    }

    public Action closeUiAction { get; set; }

    bool noNeedEixt = false;

    public bool NoNeedEixt
    {
        get
        {
            return noNeedEixt;
        }
        set
        {
            noNeedEixt = value;
        }
    }

    private void EixtDetection()
    {
    }

    private void WinEixt()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("您确定现在退出游戏吗?", () =>
                 { Application.Quit(); }, null, "退出提醒", "确认退出", "点错了");
            }
        }
    }

    /// <summary>
    /// In a listed scene, the first back press records Time.time and shows a 1.5 s hint, and a
    /// second press while CountDown is set quits. Example: a press at 10.0 followed by one at 11.2
    /// quits; a second press at 11.6 finds CountDown already cleared and counts as a first press.
    /// </summary>
    private void EixtDetectionNew()
    {
        //退出应用
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if (levelNames.Contains(SceneManager.GetActiveScene().name))
            {
                if (CountDown == 0)
                {
                    CountDown = Time.time;
                    IsTiming = true;
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("再点一次退出应用", 1.5f);
                }
                else
                {
                    Application.Quit();
                }
            }
        }
        // Once more than 1.5 seconds pass, the pending exit is cleared, so a later single press
        // shows the hint again.
        if (IsTiming && Time.time - CountDown > 1.5)
        {
            CountDown = 0;
            IsTiming = false;
        }
    }

    private void OnOk()
    {
        showTip2 = false;
    }
}
