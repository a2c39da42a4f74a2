/*
 * Drives app startup. Awake fixes portrait mode, may switch the download URLs, gets the market
 * name from an Android plugin, starts analytics and binds the update dialog. Start applies any
 * test server overrides and initializes the managers. It then posts the market to the update
 * endpoint and subscribes to the load message. Depending on the reply, it shows a forced or
 * optional update dialog or enters the game. When loading reports progress 1, InitGameOver updates
 * Lua and opens the hall or login screen, then destroys this launcher.
 */
using System;
using System.Collections;
using DG.Tweening;
using GameFramework;
using GameFramework.Messaging;
using LitJson;
using UnityEngine.Networking;
using UnityEngine;
using UnityEngine.UI;
public partial class TC_Launch : SingleFramework<TC_Launch>
{
    /// <summary>
    /// Default market name. Awake replaces it with the plugin's return value, and ConfigLoadOver
    /// sends it with the update request.
    /// </summary>
    private string market = "Umeng";
    string idfa = String.Empty;
    /// <summary>
    /// Keeps loadGameManager from scheduling InitGameOver more than once if progress 1 is reported
    /// repeatedly.
    /// </summary>
    private bool initGame = false;
    Text UpdateText;
    Scrollbar UpdateBar;
    Text UpdateTitle;
    Text YesText;
    Text NoText;
    Text KnowText;
    Button YesBtn;
    Button NoBtn;
    Button KnowBtn;
    /// <summary>
    /// Actions for the dialog currently shown. Both button handlers clear them after every click.
    /// </summary>
    Action UpdateYes;
    Action UpdateNo;

    private void Awake()
    {
        Global.SetRequestedPortrait();

        // An invite code containing "GM_" points both download URLs at a test address.
        if (!string.IsNullOrEmpty(Global.userInfo.Invite) && Global.userInfo.Invite.Contains("GM_"))
        {
            Http.downloadUrl = "http://download.example/newrectest";
            Http.downloadUrl2 = "http://download.example/newrectest";
        }
        // Gets the current activity through UnityPlayer and passes it, with the channel id, to the
        // plugin method whose string result becomes the market.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject test = new AndroidJavaObject("com.evdaro.cysalix.alipay.Alipay");
        market = test.Call<string>("initUmeng", jo, Global.GetGAChannelId());
        DataManager.Instance.idfa = SystemInfo.deviceUniqueIdentifier;
        Global.market = market;
        Umeng.Analytics.Start();
        Umeng.Analytics.SetLogEnabled(false);
        BindingUpdateBtn();
    }
    void Start()
    {
        // These test overrides run before buglyInit starts the update request. In test mode
        // ConfigLoadOver leaves the server URLs unchanged, so the overrides stay in effect.
        if (TestManager.Instance.serType==SerType.Test)
        {
            Http.apanserverUrl= TestManager.Instance.TestIp;
        }
        if (TestManager.Instance.ser2Type == SerType.Test)
        {
            Http.serverUrl2 = TestManager.Instance.TestSer2;
        }
        // Besides crash reporting, this starts the update check and loads the data factory.
        buglyInit();
        MM_Messager.Instance.ManualInitialization(true);
        DataManager.Instance.ManualInitialization(true);
        AudioManager.Instance.ManualInitialization(true);
        MainManager.Instance.ManualInitialization(true);
    

        // The launcher moves on only when a GameManagerLoadMessage reaches loadGameManager.
        // EnterGame itself does nothing further here.
        MM_Messager.Instance.AddListener<GameManagerLoadMessage>(loadGameManager);
    }

    private void buglyInit()
    {
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
        ConfigLoadOver();
        DataFactoryMgr.Load();
    }

    private void ConfigLoadOver()
    {
        JsonData updateinfo = null;
        Hashtable postdata = new Hashtable();
        postdata.Add("market", market);
        postdata.Add("app_type", "teacher_version");
        // Tip 401 stays visible for the whole request and is removed at the start of the reply
        // callback.
        ErrorUI.Instance.SetMsg(401);

        StartCoroutine(ToolKit.PostHttp(Http.GetUpdateInfo, postdata, (UnityWebRequest request) =>
        {
            ErrorUI.Instance.CallOffMsgTip(401);
            // Any HTTP status other than 200 shows tip 414. There is no retry in this method.
            if (request.responseCode == 200)
            {
                string content = request.downloadHandler.text;
                updateinfo = JsonMapper.ToObject(content);
                U.LogError(content);
                // A body code of "200" marks the update check as done and applies the three server
                // URLs (unless in test mode) and the server time. Any other code takes the branch
                // below, which applies the time and download prefixes and enters the game.
                if (updateinfo["code"].ToString() == "200")
            {
                MainManager.Instance.isUpdateOver = true;
                if (updateinfo != null)
                {
                    if (TestManager.Instance.serType != SerType.Test)
                    {
                        Http.serverUrl = updateinfo["data"]["urls"]["url1"].ToString();
                        Http.serverUrl1 = updateinfo["data"]["urls"]["url2"].ToString();
                        Http.apanserverUrl = updateinfo["data"]["urls"]["url3"].ToString();
                    }

                    NetTimeManager.Instance.SetTime(updateinfo["data"]["serverts"].ToString());
                    U.Log(updateinfo["data"].ToString());
                    // Forced update shows only the Know button. Its action opens the link and
                    // calls ConfigLoadOver again, so the dialog returns on each re-check while the
                    // server keeps forceswitch at "1".
                    if (updateinfo["data"]["forceswitch"].ToString() == "1")
                    {
                        MainManager.Instance.UpdateUrl = updateinfo["data"]["link"].ToString();
                        BindingUpdateBtn();
                        ShowForcedUpdate_Result(updateinfo["data"]["desc"].ToString(), () =>
                        {
                            Application.OpenURL(updateinfo["data"]["link"].ToString());
                            ConfigLoadOver();
                        }, "更新提醒", "前往下载");
                    }
                    else if (updateinfo["data"]["noticeswitch"].ToString() == "1")
                    {
                        // Optional update: the apply button opens the link and re-checks, and the
                        // cancel button enters the game.
                        MainManager.Instance.UpdateUrl = updateinfo["data"]["link"].ToString();
                        BindingUpdateBtn();
                        ShowUpdate_Result(updateinfo["data"]["desc"].ToString(), () =>
                        {
                            Application.OpenURL(updateinfo["data"]["link"].ToString());
                            ConfigLoadOver();
                        }, () =>
                        {
                            EnterGame();
                        }, "更新提醒", "前往下载", "我知道了");
                    }
                    else
                    {
                        EnterGame();
                    }
                }
                else
                {
                    EnterGame();
                }
            }else
            {
                // This branch reads data.serverts, data.prefix and data.prefix1 from the same
                // reply.
                NetTimeManager.Instance.SetTime(updateinfo["data"]["serverts"].ToString());
                Http.downloadUrl = updateinfo["data"]["prefix"].ToString();
                Http.downloadUrl2 = updateinfo["data"]["prefix1"].ToString();
                EnterGame();
            }
            }
            else
            {
                ErrorUI.Instance.SetMsg(414,true);
            }
        },false));
    }

    /// <summary>
    /// Starts manager loading. The next step comes through the load message handled in
    /// loadGameManager.
    /// </summary>
    private void EnterGame()
    {
        MainManager.Instance.FirstInit();


    }

    bool loadGameManager(GameFramework.Messaging.BaseMessage besemsg)
    {
        GameManagerLoadMessage msg = (GameManagerLoadMessage)besemsg;
        // Acts only at full progress and only once. The DOTween delayed call waits 0.2 seconds
        // before running InitGameOver.
        if (msg.Progress == 1 && !initGame)
        {
            initGame = true;
            DOVirtual.DelayedCall(0.2f, () =>
            {
                InitGameOver();
            });
        }
        // Returns true for every message, whatever its progress.
        return true;
    }
    #region 游戏管理器加载后的初始化界面数据

    /// <summary>
    /// 游戏管理器加载完并且全部初始化成功后执行该方法
    /// </summary>
    private void InitGameOver()
    {
        UnityEngine.Debug.Log("正在加载课程信息, 请稍候...");
        ErrorUI.Instance.SetMsg(403);
        LuaManager.Instance.UpdateLua(() =>
        {
            MainManager.Instance.InitGameManager();
            ErrorUI.Instance.CallOffMsgTip(403);
            // Registered users request a token first. Success opens the hall and failure opens
            // login, and the launcher is destroyed only after the token callback runs.
            // Unregistered users go straight to login.
            if (Global.userInfo.IsRegister)
            {
                DataManager.Instance.GetUserToken(1, (bool e) =>
                {
                    if (e)
                    {
                        TC_Hall.simpleShow(transform.parent);
                    }
                    else
                    {
                        TC_Login.simpleShow(transform.parent);
                    }
                    Destroy(gameObject);
                });
            }
            else
            {
                TC_Login.simpleShow(transform.parent);
                Destroy(gameObject);
            }
        });
    }
    #endregion

    #region 提示框
    /// <summary>
    /// Looks up the dialog parts under UpdateTip and adds click listeners. Yes and Know both route
    /// to ApplyUpdate_Result, and No routes to CancelUpdate_Result.
    /// </summary>
    private void BindingUpdateBtn()
    {
        Update_Result = transform.Find("UpdateTip").gameObject;
        UpdateBar = Update_Result.transform.Find("Panel_Result/Scrollbar").gameObject.GetComponent<Scrollbar>();
        UpdateText = Update_Result.transform.Find("Panel_Result/Panel/TipContent").gameObject.GetComponent<Text>();
        UpdateTitle = Update_Result.transform.Find("Panel_Result/TipTitle").gameObject.GetComponent<Text>();
        YesText = Update_Result.transform.Find("Panel_Result/btnApply/Text").gameObject.GetComponent<Text>();
        NoText = Update_Result.transform.Find("Panel_Result/btnCancel/Text").gameObject.GetComponent<Text>();
        KnowText = Update_Result.transform.Find("Panel_Result/btnKnow/Text").gameObject.GetComponent<Text>();
        YesBtn = Update_Result.transform.Find("Panel_Result/btnApply").gameObject.GetComponent<Button>();
        NoBtn = Update_Result.transform.Find("Panel_Result/btnCancel").gameObject.GetComponent<Button>();
        KnowBtn = Update_Result.transform.Find("Panel_Result/btnKnow").gameObject.GetComponent<Button>();
        YesBtn.onClick.AddListener(this.ApplyUpdate_Result);
        KnowBtn.onClick.AddListener(this.ApplyUpdate_Result);
        NoBtn.onClick.AddListener(this.CancelUpdate_Result);
    }
    /// <summary>
    /// 弹窗提醒
    /// </summary>
    public void ShowUpdate_Result(string message, Action OnClickYes = null, Action OnClickNo = null, string title = "提示信息", string btnApplyName = "好的", string btnCancelName = "取消")
    {
        // The optional variant shows Yes and No and hides Know. Setting the scrollbar to 1 gives
        // each message the same starting scroll position.
        Update_Result.SetActive(true);
        YesBtn.gameObject.SetActive(true);
        NoBtn.gameObject.SetActive(true);
        KnowBtn.gameObject.SetActive(false);
        UpdateYes = OnClickYes;
        UpdateNo = OnClickNo;
        YesText.text = btnApplyName;
        NoText.text = btnCancelName;
        UpdateText.text = message;
        UpdateTitle.text = title;
        UpdateBar.value = 1;
    }

    /// <summary>
    /// The forced variant shows only Know, which calls ApplyUpdate_Result. Only UpdateYes is
    /// assigned here.
    /// </summary>
    public void ShowForcedUpdate_Result(string message, Action OnClickYes = null, string title = "提示信息", string btnApplyName = "好的")
    {
        Update_Result.SetActive(true);
        YesBtn.gameObject.SetActive(false);
        NoBtn.gameObject.SetActive(false);
        KnowBtn.gameObject.SetActive(true);
        UpdateYes = OnClickYes;
        KnowText.text = btnApplyName;
        UpdateText.text = message;
        UpdateTitle.text = title;
        UpdateBar.value = 1;
    }
    /// <summary>
    /// 确定
    /// </summary>
    private void ApplyUpdate_Result()
    {
        // The stored action runs before the dialog hides and both actions are cleared.
        if (UpdateYes != null)
        {
            UpdateYes.Invoke();
        }
        Update_Result.SetActive(false);
        UpdateYes = null;
        UpdateNo = null;
    }
    /// <summary>
    /// 取消
    /// </summary>
    private void CancelUpdate_Result()
    {
        // Runs the cancel action if one was set, then hides the dialog and clears both actions, as
        // the apply handler does.
        if (UpdateNo != null)
        {
            UpdateNo.Invoke();
        }
        Update_Result.SetActive(false);
        UpdateYes = null;
        UpdateNo = null;
    }
    #endregion
}
