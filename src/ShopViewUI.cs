/*
 * Hosts the shop web page in a UniWebView and connects it to native app features.
 * OpenWebviewWithRectobj picks a page from the course id and type, builds its query string and
 * creates the view. Page-load callbacks animate the fill bar and send the caller's JavaScript init
 * string again. Page messages, keyed by path, show or close the view, start purchases, share, copy
 * text and refresh the account, and are then passed to the caller's handler. Purchases either go
 * to an Android payment bridge or, for "NATIVE" trades, poll the server until paid. HideWebview
 * tears everything down, and OnDisable then refreshes home courses if a buy succeeded.
 */
using System;
using System.Collections;
using DG.Tweening;
using GameFramework.Preferences;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using cn.sharesdk.unity3d;

/// <summary>
/// 商店界面
/// </summary>
public class ShopViewUI : SingleFrameworkWithPrefab<ShopViewUI> {
    /// <summary>
    /// Loading bar: reset to 0 on open and tweened toward 1 while the page loads.
    /// </summary>
    public Image fillimage;

    /// <summary>
    /// HideWebview invokes this and then clears it, so subscribers are notified at most once per
    /// close.
    /// </summary>
    public event Action OnClose;

    public UniWebView _webView;

    public RectTransform webViewWindow;
    private string share_title = string.Empty;

    /// <summary>
    /// False only on the first open of this instance; later opens add backs=1 to the URL.
    /// </summary>
    private bool IsInit;
    /// <summary>
    /// Caller-supplied handler that receives every page message after the built-in paths are
    /// handled.
    /// </summary>
    private Action<UniWebViewMessage> msgReceived;

    /// <summary>
    /// While true, CheckThePayment re-polls every 0.5 s; the page's "cancelbuy" message clears it.
    /// </summary>
    private bool isAuto; //自动获取支付结果

    /// <summary>
    /// Set by a reported purchase or by ShowMyClass; OnDisable reads it to decide whether to
    /// refresh home course data.
    /// </summary>
    private bool IsBuySucceed;// 购买成功事件
    /// <summary>
    /// JavaScript run in the page on every page start and again after each load finishes; an empty
    /// string sends nothing.
    /// </summary>
    private string InitFuc = string.Empty;

    /// <summary>
    /// trade_type, pay_type, pay_Info and code_url are overwritten by each "buy" message and read
    /// by PayNow.
    /// </summary>
    private string trade_type = "APP";
    private string pay_type = "ali";
    private string pay_Info;

    private string code_url;
    private int pay_id;
    private AndroidJavaObject currentActivity;

    private void Awake()
    {
        // The share callback is registered as soon as the component exists, before any page is
        // opened.
        Global.shareSDK.shareHandler = OnShareResultHandler;
    }

    /// <summary>
    /// webview窗体初始化
    /// </summary>
    /// <param name="id"></param>
    /// <param name="initfuc"></param>
    /// <param name="received"></param>
    /// <param name="type"></param>
    public void OpenWebviewWithRectobj(int id, string initfuc = null, Action<UniWebViewMessage> received = null, int type = 0) //id=>课程id
    {
        // For ids 8, 9 and 10, an empty neweachcourse_id in the old recommendation data forces
        // type 2, whatever the caller passed.
        if (id == 8 || id == 9 || id == 10)
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["neweachcourse_id"].ToString() == string.Empty)
                type = 2;
        }

        // Sets Http.buy_system_page1 before the page is chosen: for example, id 9 with type 2 gets
        // the alternate activity page, and any other id or type gets the default page.
        if ((id == 8 || id == 9 || id == 10) && type == 2)
        {
            Http.buy_system_page1 = "http://wap.lessonshop.example/activity/M1M2";
        }
        else
        {
            Http.buy_system_page1 = "http://wap.lessonshop.example/activity/buy-system-page1";
        }

        IsBuySucceed = false;
        Global.SetRequestedPortrait();

        // Type 0, or any value other than 1 and 2, loads Http.buy_page; 1 loads buy_system_page; 2
        // loads the buy_system_page1 set above.
        var pageUrl = Http.buy_page;
        if (type == 1)
        {
            pageUrl = Http.buy_system_page;
        }

        if (type == 2)
        {
            pageUrl = Http.buy_system_page1;
        }

        var httpGet = new HttpGetMode(pageUrl);
        httpGet.addParam("user_id", Global.userInfo.UID);
        httpGet.addParam("version", Global.version);
        httpGet.addParam("app", "apan");
        httpGet.addParam("market", Global.market);
        httpGet.addParam("id", id);
        httpGet.addParam("book_id", SingleFramework<DataManager>.Instance.GetAppStage());

        // This is tested before IsInit is set, so the first call on this instance leaves out
        // backs.
        if (IsInit)
            httpGet.addParam("backs", 1); //是否返回 1

        IsInit = true;
        var url = httpGet.Url;

        // Stored before Load so the page-start callback can already send the init script.
        InitFuc = initfuc;
        msgReceived = received;
        // Each call adds a new UniWebView component; ReferenceRectTransform makes the view follow
        // the webViewWindow rect.
        _webView = gameObject.AddComponent<UniWebView>();
        _webView.ReferenceRectTransform = webViewWindow;
        _webView.OnPageStarted += OnPageStarted;
        _webView.OnPageFinished += OnPageFinished;
        _webView.OnMessageReceived += OnMessageReceived; //设置UniWebView的消息监听回调
        _webView.OnShouldClose += OnShouldClose;
        _webView.Load(url);
        // The waiting indicator stays up until OnPageFinished or HideWebview ends it.
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting(null);
        fillimage.fillAmount = 0;
    }

    /// <summary>
    /// Returning false stops UniWebView from closing itself, so HideWebview does the full teardown.
    /// </summary>
    private bool OnShouldClose(UniWebView webview)
    {
        HideWebview();
        return false;
    }

    /// <summary>
    /// 页面开始加载回调
    /// </summary>
    /// <param name="webView"></param>
    /// <param name="url"></param>
    private void OnPageStarted(UniWebView webView, string url)
    {
        // This runs on every navigation, so the init script is sent early as well as after the
        // load completes.
        SendMsg2Web();

        // A slow 20-second tween shows progress until OnPageFinished starts a 0.3 s tween to full.
        fillimage.DOFillAmount(1, 20f);
    }

    /// <summary>
    /// 页面加载完毕回调
    /// </summary>
    /// <param name="webView"></param>
    /// <param name="statusCode"></param>
    /// <param name="url"></param>
    private void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        fillimage.DOFillAmount(1, 0.3f);
        // The view is shown only once the 0.3 s bar tween has had time to finish; then the window
        // is moved to its anchor origin and the init script is sent again.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            _webView.Show();
            webViewWindow.anchoredPosition = Vector2.zero;
            SendMsg2Web();
        });
    }

    /// <summary>
    /// Each path is tested separately, and every message, whatever its path, reaches msgReceived at
    /// the end.
    /// </summary>
    private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
    {
        // show
        if (message.Path == "show")
        {
            _webView.Show(); //显示webview视图
        }

        // closeview
        if (message.Path == "close")
        {
            HideWebview(); //隐藏webview视图
            Global.SetRequestedLandscapeOrientation();
        }

        // ShowMyClass
        if (message.Path == "ShowMyClass")
        {
            // The lesson id is recorded before HideWebview runs, so OnDisable sees IsBuySucceed
            // set and refreshes the home courses.
            OnShowMyClass(int.Parse(message.Args["LessonId"]));
            HideWebview(); //隐藏webview视图
            Global.SetRequestedLandscapeOrientation();
        }

        if (message.Path == "buy")
        {
            U.Log(message.Args["fullset_Data"]);
            // fullset_Data is a JSON object whose id, trade_type, pay_type, pay_info and code_url
            // are read as strings; id must also parse as an int.
            var json_Data = JsonMapper.ToObject(message.Args["fullset_Data"]);
            pay_id = int.Parse(json_Data["id"].ToString());
            ToolKit.UM_Event("Web_Buy_" + pay_id);
            trade_type = json_Data["trade_type"].ToString();
            pay_type = json_Data["pay_type"].ToString();
            pay_Info = json_Data["pay_info"].ToString();
            code_url = json_Data["code_url"].ToString();

            // "NATIVE" trades are paid outside the app, so the server is polled for the result;
            // every other trade type goes straight to the payment bridge.
            if (trade_type == "NATIVE")
            {
                isAuto = true;
                CheckThePayment(); //检查是否支付成功了
            }
            else
            {
                PayNow();
            }
        }

        //关闭弹框，取消检测 cancelbuy
        if (message.Path == "cancelbuy")
        {
            // Stops the polling loop at its next response; a check already in flight still
            // completes.
            isAuto = false;
        }

        U.Log(message.Path);

        if (message.Path == "copy_gowx")
        {
            ToolKit.UM_Event("专题活动_复制内容");
            UniClipboard.SetText(message.Args["content"]);
            // After a 1 s delay the app tries to open WeChat; if that fails, the page's
            // OpenWeChatFail() is called.
            DOVirtual.DelayedCall(1, () => { NotificationTest.OpenWeChat(bo => { if (!bo) _webView.EvaluateJavaScript("OpenWeChatFail();", null); }); });
        }

        if (message.Path == "OpenUrl")
        {
            SingleFramework<DataManager>.Instance.OpenUrl(message.Args["Url"]);
        }

        if (message.Path == "IsBuySucceed")
        {
            ToolKit.UM_Event("专题活动_支付成功");
            // A different UID means the page signed in another account, so the local UID is
            // replaced and preferences are downloaded before user info is fetched again.
            if (Global.userInfo.UID != message.Args["UID"])
            {
                Global.userInfo.UID = message.Args["UID"];
                PreferencesFactory.DownLoadData(null);
                ToolKit.UM_Event("Login_Shop");
                Global.userInfo.IsRegister = true;
                SingleFramework<DataManager>.Instance.GetUserInfo();
            }
            else //不用注册走这里
            {
                // The Login_Shop event is logged only the first time the account becomes
                // registered.
                if (!Global.userInfo.IsRegister)
                    ToolKit.UM_Event("Login_Shop");
                Global.userInfo.IsRegister = true;
                SingleFramework<DataManager>.Instance.GetUserInfo();
            }

            IsBuySucceed = true;
        }

        if (message.Path == "share")
        {
            Share(message.Args["type"], message.Args["url"], message.Args["title"], message.Args["dec"],
                message.Args["icon"]);
        }

        if (message.Path == "updateapp")
        {
            Application.OpenURL(SingleFramework<MainManager>.Instance.UpdateUrl);
        }

        // Called for every message, including ones handled above and ones with unknown paths.
        if (msgReceived != null)
            msgReceived(message);
    }

    /// <summary>
    /// 处理课程列表的小红点问题
    /// </summary>
    private void OnShowMyClass(int LessonId)
    {
        // Setting this here makes OnDisable reload home course data so the chosen class appears.
        IsBuySucceed = true;
        Global.userInfo.CurrentClassId = LessonId;
    }

    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="type"></param>
    /// <param name="url"></param>
    /// <param name="title"></param>
    /// <param name="dec"></param>
    /// <param name="icon"></param>
    private void Share(string type, string url, string title, string dec, string icon)
    {
        // A type of "2" shares to Moments; any other value shares to a WeChat chat.
        var platformType = PlatformType.WeChat;
        if (type == "2")
            platformType = PlatformType.WeChatMoments;

        ToolKit.UM_Event("fenxiangkapian");
        var content = new ShareContent();
        content.SetImageUrl(icon);
        content.SetTitle(title);
        content.SetText(dec);
        content.SetTitleUrl(url);
        // For a web-page share, the same url serves as title link, site link and page link.
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(platformType, content);
    }

    /// <summary>
    /// 给webview传数据
    /// </summary>
    private void SendMsg2Web()
    {
        if (InitFuc != string.Empty)
        {
            // The completion callback is empty, so script results and errors are ignored.
            _webView.EvaluateJavaScript(InitFuc, e =>
            {
            });
        }
    }

    /// <summary>
    /// 隐藏webview
    /// </summary>
    public void HideWebview()
    {
        if (_webView != null)
        {
            // The handlers are removed before Hide so late page events don't reach this component
            // during teardown.
            _webView.OnPageStarted -= OnPageStarted;
            _webView.OnMessageReceived -= OnMessageReceived;
            _webView.CleanCache();
            _webView.Hide();
            _webView = null;
        }

        if (OnClose != null)
        {
            OnClose();
            // Cleared after the call so that a second HideWebview does not notify again.
            OnClose = null;
        }

        // Destroy takes effect at the end of the frame, so the cleanup lines after it still run.
        Destroy(this.gameObject);
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        SingleFramework<MainManager>.Instance.closeUiAction = null;
        Global.SetRequestedLandscapeOrientation();
    }

    private void OnDisable()
    {
        Global.SetRequestedLandscapeOrientation();
        // OnDisable also runs when HideWebview destroys the object, so a successful purchase
        // always triggers a home course refresh.
        if (IsBuySucceed)
        {
            SingleFramework<HomeCourseDataManger>.Instance.get_home_course_show(null, true);
        }
    }

    /// <summary>
    /// 分享回调
    /// </summary>
    /// <param name="repID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="response"></param>
    private void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
    {
        // Only failures are reported to the page; other states send nothing.
        if (state == ResponseState.Fail)
        {
            _webView.EvaluateJavaScript("OpenWeChatFail();", null);
        }
    }

    private void PayNow()
    {
        string result = string.Empty;

        // "ali" and "wx" send pay_Info for APP trades and code_url for MWEB trades; "hw" always
        // sends pay_Info; any other combination does nothing.
        if (pay_type == "ali") //type: ali支付宝支付 wx 微信支付
        {
            U.Log(">>>>>>>>支付宝支付");
            if (trade_type == "APP")
            {
                ACysalix(pay_Info.ToString());
            }
            else if (trade_type == "MWEB")
            {
                ACysalix(code_url);
            }
        }
        else if (pay_type == "wx")
        {
            if (trade_type == "APP")
            {
                U.Log(">>>>>>>>微信支付");
                result = WCysalix(pay_Info); //微信支付
            }
            else if (trade_type == "MWEB")
            {
                result = WCysalix(code_url);
            }
        }
        else if (pay_type == "hw")
        {
            U.Log(">>>>>>>>华为支付");
            result = HCysalix(pay_Info);
        }

        // Any returned string other than "ok" or empty counts as a failure; the "ali" path never
        // sets result, so it never reports here.
        if (result != "ok" && result != string.Empty)
        {
            // Backslashes are escaped before quotes so the text stays a valid single-quoted JS
            // string, e.g. it's becomes it\'s.
            string escaped = result == null ? null : result.Replace("\\", "\\\\").Replace("'", "\\'");
            string js = string.Format("SendPayFailInfo('{0}')", escaped);
            _webView.EvaluateJavaScript(js, null);
        }
    }

    /// <summary>
    /// Posts new_id=pay_id; data false means not yet paid and, while isAuto holds, schedules
    /// another check 0.5 s later, which forms a polling loop.
    /// </summary>
    private void CheckThePayment()
    {
        var form = new Hashtable();
        form.Add("new_id", pay_id); //支付id

        StartCoroutine(ToolKit.PostHttp(Http.get_lesson_buy, form, request =>
        {
            //{"code":200,"msg":"success","data":false}
            if (request.responseCode == 200)
            {
                string text = request.downloadHandler.text;
                var json = JsonMapper.ToObject(text);
                if (json["code"].Equals(200))
                {
                    // Both spellings are accepted because the boolean may be turned into a string
                    // either way.
                    if (json["data"].ToString() == "false" || json["data"].ToString() == "False")
                    {
                        if (isAuto)
                        {
                            Invoke("CheckThePayment", 0.5f);
                        }
                    }
                    else
                    {
                        // Any other data value is taken as paid, and the page is told through
                        // SendPaySucceed().
                        _webView.EvaluateJavaScript("SendPaySucceed();", null);
                    }
                }
            }
        }));
    }

    public void ACysalix(string MMInfo)
    {
        AndroidJavaClass jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jcls_Mofunc = new AndroidJavaObject("com.evdaro.cysalix.alipay.Alipay", new object[] { });
        // Each bridge method gets the current Unity activity and calls a method on a new Java
        // object; this one discards the returned string.
        jcls_Mofunc.Call<string>("Alipay", currentActivity, MMInfo);
    }

    public string WCysalix(string MMInfo)
    {
        AndroidJavaClass jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jcls_Mofunc = new AndroidJavaObject("com.evdaro.cysalix.alipay.Alipay", new object[] { });
        string result = jcls_Mofunc.Call<string>("Wxpay", currentActivity, MMInfo);
        return result;
    }

    public string HCysalix(string MMInfo)
    {
        AndroidJavaClass jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jcls_Mofunc = new AndroidJavaObject("com.evdaro.cysalix.alipay.Alipay", new object[] { });
        // Unlike the other two, HMpay receives only the payment info and not the activity.
        string result = jcls_Mofunc.Call<string>("HMpay", MMInfo);
        return result;
    }
}
