/*
 * Hosts the referral activity page in a portrait UniWebView and turns the page's JavaScript
 * messages into native actions: clipboard copies, ShareSDK shares, opening WeChat and opening the
 * update URL. OpenWebviewWithRectobj builds the view and loads the page. The page-start and
 * page-finish handlers drive the fill bar, reveal the view and run the caller's InitFuc script.
 * OnMessageReceived handles the known paths and then passes every message to the caller's
 * callback. HideWebview tears down the view, fires OnClose once and destroys this object, whose
 * OnDisable switches back to landscape.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using cn.sharesdk.unity3d;

public class FissionViewUI : SingleFrameworkWithPrefab<FissionViewUI>
{
    public event Action OnClose;

    public Image fillimage;
    private void Awake()
    {
        Global.shareSDK.shareHandler = new cn.sharesdk.unity3d.ShareSDK.EventHandler(OnShareResultHandler);
    }

    public void OpenWebviewWithRectobj(string initfuc = null, Action<UniWebViewMessage> received = null)
    {

        Global.SetRequestedPortrait();
        // Only placeholders {1} and {2} are appended here, so the UID is used only if Http.fission
        // itself holds {0}.
        string url = string.Format(Http.fission + "&version={1}&market={2}", Global.userInfo.UID, Global.version,
                    Global.market);
        InitFuc = initfuc;
        msgReceived = received;
        // A fresh UniWebView component is added on each call; HideWebview drops the reference and
        // destroys the whole object.
        _webView = this.gameObject.AddComponent<UniWebView>();
        _webView.ReferenceRectTransform = webViewWindow;
        _webView.OnPageStarted += OnPageStarted;
        _webView.OnPageFinished += OnPageFinished;
        _webView.OnMessageReceived += OnMessageReceived;
        _webView.OnShouldClose += OnShouldClose;
        _webView.Load(url);
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting(null, null);
        fillimage.fillAmount = 0;
    }

    private bool OnShouldClose(UniWebView webview)
    {
        HideWebview();
        // Returning false stops UniWebView from closing itself, leaving the teardown to
        // HideWebview.
        return false;
    }

    private void OnPageStarted(UniWebView webView, string url)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        SendMsg2Web();
        // A 20 s tween acts as a slow progress bar; OnPageFinished overrides it with a 0.3 s
        // finish.
        fillimage.DOFillAmount(1, 20);
    }

    private void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        fillimage.DOFillAmount(1, 0.3f);

        // The view is shown only after the fill bar completes, and the init script runs a second
        // time now that the page has loaded.
        DG.Tweening.DOVirtual.DelayedCall(0.3f, () =>
        {
            _webView.Show(false);
            webViewWindow.anchoredPosition = Vector2.zero;
            SendMsg2Web();
        });
    }
    // 监听Javascript传过来的数据
    private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
    {
        // Paths are tested by separate ifs with no early return, so every message, including
        // close, still reaches msgReceived at the end.
        if (message.Path == "close")
        {
            HideWebview();
            Global.SetRequestedLandscapeOrientation();
        }
        if (message.Path == "copy")
        {
            ToolKit.UM_Event("裂变活动_复制内容");
            UniClipboard.SetText(message.Args["content"]);
        }
        if (message.Path == "gowx")
        {
            ToolKit.UM_Event("裂变活动_App分享_" + message.Args["platform"]);
            share_title = message.Args["share_title"];
            // Other platform values only log the event; share_title is kept for ShareTask either
            // way.
            if (message.Args["platform"] == "WeChatMoments")
            {
                ShareTask(PlatformType.WeChatMoments);
            }
            if (message.Args["platform"] == "WeChat")
            {
                ShareTask(PlatformType.WeChat);
            }
        }
        if (message.Path == "copy_gowx")
        {
            ToolKit.UM_Event("裂变活动_复制内容");
            UniClipboard.SetText(message.Args["content"]);
            // WeChat is opened 2 s after copying; a false result calls the page's
            // OpenWeChatFail().
            DG.Tweening.DOVirtual.DelayedCall(2.0f, () =>
            {
                NotificationTest.OpenWeChat((bo) =>
                {
                    if (!bo)
                    {
                        _webView.EvaluateJavaScript("OpenWeChatFail();", null);
                    }
                });
            });
        }
        if (message.Path == "goShop")
        {
            ToolKit.UM_Event("裂变活动_去购买");
            HideWebview();
            Global.SetRequestedLandscapeOrientation();
        }
        if (message.Path == "share")
        {
            Share(message.Args["type"], message.Args["url"], message.Args["title"], message.Args["dec"], message.Args["icon"]);
        }
        if (message.Path == "updateapp")
        {
            Application.OpenURL(MainManager.Instance.UpdateUrl);

        }

        if (msgReceived != null)
            msgReceived(message);
    }

    private void Share(string type, string url, string title, string dec, string icon)
    {
        PlatformType t = PlatformType.WeChat;
        // Type "2" shares to Moments; any other value, including null, shares to a WeChat chat.
        if (type == "2")
        {
            t = PlatformType.WeChatMoments;
        }

        ToolKit.UM_Event("fenxiangkapian");
        ShareContent content = new ShareContent();
        content.SetImageUrl(icon);
        content.SetTitle(title);
        content.SetText(dec);
        content.SetTitleUrl(url);
        content.SetSiteUrl(url);
        content.SetUrl(url);


        content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(t, content);
    }

    private void SendMsg2Web()
    {
        if (!string.IsNullOrEmpty(InitFuc))
        {
            _webView.EvaluateJavaScript(InitFuc, e =>
            {
            });
        }
    }
    public UniWebView _webView;

    public RectTransform webViewWindow;

    public void HideWebview()
    {
        if (_webView != null)
        {
            _webView.OnPageStarted -= OnPageStarted;
            _webView.OnMessageReceived -= OnMessageReceived;
            _webView.CleanCache();
            _webView.Hide(false);
            _webView = null;
        }


        // OnClose is cleared after firing, so its subscribers run once and are not kept.
        if (OnClose != null)
        {
            OnClose();
            OnClose = null;
        }
        // Destroy takes effect at the end of the frame, so the calls below still run; disabling
        // the object then triggers OnDisable's return to landscape.
        Destroy(gameObject);

        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        SingleFramework<MainManager>.Instance.closeUiAction = null;
    }

    private void OnDisable()
    {
        Global.SetRequestedLandscapeOrientation();
    }
    private void ShareTask(PlatformType plantform = PlatformType.WeChat)
    {

        ShareContent content = new ShareContent();
        content.SetImageUrl("http://share.example/share89.png");
        string createdays = Global.GetUserCreateDays().ToString();

        // A non-empty share_title must have the form "title;text" with at least one ';', since
        // part 0 becomes the title and part 1 the text.
        if (share_title == string.Empty)
        {

            content.SetTitle("送你99元高品质儿童数学思维课程，限时免费领");
            content.SetText("超值4天，app情境课+微信1V1辅导，学习不一样的数学课。");
        }
        else {
           
            content.SetTitle(share_title.Split(';')[0]);
            content.SetText(share_title.Split(';')[1]);
        }
        string time = string.Format("http://share.example/activity/fission-share?Id={0}", Global.userInfo.UID);
        content.SetTitleUrl(time);
        content.SetSiteUrl(time);
        content.SetUrl(time);
        content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(plantform, content);
    }

    private string share_title = string.Empty;
    private Action<UniWebViewMessage> msgReceived;
    string InitFuc = string.Empty;
    /// <summary>
    /// Any failed share, whatever the platform, is reported to the page through OpenWeChatFail().
    /// </summary>
    private void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
    {
        if (state == ResponseState.Fail)
        {
            _webView.EvaluateJavaScript("OpenWeChatFail();", null);
        }
    }
}
