/*
 * Shows activity pages in portrait and lets them copy text, open links, update the app or share to
 * WeChat through ShareSDK. Init points ShareSDK's result handler here, finds the window, registers
 * HideWebview as MainManager's closeUiAction and requests portrait. OpenWebviewWithRectobj stores
 * the snippet and callback, creates the view, loads the URL and starts the waiting indicator. The
 * page is shown as soon as it starts and the snippet runs then; after loading, the waiting ends
 * and the snippet runs again, with its result shown as a tip. Page messages are matched by path
 * before reaching the caller's callback. HideWebview releases the view, fires OnClose, destroys
 * this object and restores landscape.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using cn.sharesdk.unity3d;

public class WebviewUI : SingleFrameworkWithPrefab<WebviewUI>
{
    public event Action OnClose;


    public UniWebView _webView;
    public RectTransform webViewWindow;
    private const string str_webViewWindow = "webViewWindow";
    private Button closeBtn;
    private const string str_closeBtn = "Btn_Back";


    private Action<UniWebViewMessage> msgReceived;

    private string InitFuc = string.Empty;

    public override void Init()
    {
        // Global.shareSDK holds a single handler, so this replaces whatever was registered before.
        Global.shareSDK.shareHandler = OnShareResultHandler;
        webViewWindow = transform.Find(str_webViewWindow).gameObject.GetComponent<RectTransform>();
        SingleFramework<MainManager>.Instance.closeUiAction = HideWebview;
        Global.SetRequestedPortrait();


    }

    /// <summary>
    /// 授权或分享时候的回调函数
    /// </summary>
    void OnShareResultHandler(int repID, ResponseState state, PlatformType type, System.Collections.Hashtable response)
    {
        // Only a failed result reaches the page; success and cancel are ignored.
        if (state == ResponseState.Fail)
        {
            //使用webview 调用微信打开失败按钮
            _webView.EvaluateJavaScript("OpenWeChatFail();");
        }
    }


    public void OpenWebviewWithRectobj(string title, string url, string initfuc = null, Action<UniWebViewMessage> received = null)
    {
        InitFuc = initfuc;
        msgReceived = received;

        _webView = gameObject.AddComponent<UniWebView>();
        _webView.ReferenceRectTransform = webViewWindow;
        _webView.OnPageStarted += OnPageStarted;
        _webView.OnPageFinished += OnPageFinished;
        _webView.OnMessageReceived += OnMessageReceived;
        _webView.OnShouldClose += OnShouldClose;
        _webView.Load(url);
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
    }
    private bool OnShouldClose(UniWebView webview)
    {
        HideWebview();
        return false;
    }

    private void OnPageStarted(UniWebView webView, string url)
    {
        // The view is shown at page start, before loading completes.
        _webView.Show();

        SendMsg2Web();
        Debug.Log("statusurl" + url);
    }
    private void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        SendMsg2Web();
        Debug.Log("statusurl" + url);
    }

    private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
    {
        if (message.Path == "show")
        {
            _webView.Show();
        }

        // HideWebview already requests landscape, so this path requests it twice.
        if (message.Path == "close")
        {
            HideWebview();
            //原始横屏背景回归横屏
            Global.SetRequestedLandscapeOrientation();
        }
        U.Log(message.Path);
        // Waits 1 s after copying before trying to open WeChat; on failure the page's
        // OpenWeChatFail is called.
        if (message.Path == "copy_gowx")
        {
            ToolKit.UM_Event("专题活动_复制内容");
            UniClipboard.SetText(message.Args["content"]);
            DOVirtual.DelayedCall(1, () =>
            {
                NotificationTest.OpenWeChat((bo) =>
                {
                    if (!bo)
                    {
                        //使用webview 调用按钮方法
                        _webView.EvaluateJavaScript("OpenWeChatFail();");
                    }
                });

            });
        }
        // OpenUrl, share and updateapp form one chain, so only one of them runs. The share branch
        // assumes the page sent type, url, title, dec and icon.
        if (message.Path == "OpenUrl")
        {
            SingleFramework<DataManager>.Instance.OpenUrl(message.Args["Url"]);
        }
        else if(message.Path == "share")
        {
            //分享
            Share(message.Args["type"], message.Args["url"], message.Args["title"], message.Args["dec"], message.Args["icon"]);
        }
        else if(message.Path == "updateapp")
        {
            // Opens MainManager's UpdateUrl through the system URL handler.
            Application.OpenURL(SingleFramework<MainManager>.Instance.UpdateUrl);
        }
        if (msgReceived != null)
        {
            msgReceived(message);
        }
    }

    private void SendMsg2Web()
    {
        if (!string.IsNullOrEmpty(InitFuc))
        {
            _webView.EvaluateJavaScript(InitFuc, (e) =>
            {
                // Whatever the snippet returns is shown as a tip for 1.5 s.
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(e.data.ToString(), 1.5f);
            });
        }
    }
    /// <summary>
    /// A type of "2" selects WeChatMoments; any other value, such as "1", shares to WeChat.
    /// </summary>
    private void Share(string type,string url,string title,string dec,string icon)
    {
        PlatformType platform = PlatformType.WeChat;
        if (type == "2")
        {
            
            platform = PlatformType.WeChatMoments;
        }

        // Records the share analytics event before the content is built.
        ToolKit.UM_Event("fenxiangkapian");

        ShareContent content = new ShareContent();
        content.SetImageUrl(icon);
        content.SetTitle(title);
        content.SetText(dec); //分享文本, 不要和Title重复，在朋友圈和空间中会忽略掉text采用title作为内容
        content.SetTitleUrl(url); //标题的超链接，仅QQ空间使用
        content.SetSiteUrl(url); //网站链接地址
        content.SetUrl(url); //链接, 下面的ShareAPP不用设置
        content.SetShareType(ContentType.Webpage);

        // The result comes back asynchronously through OnShareResultHandler.
        Global.shareSDK.ShareContent(platform, content);
    }

    /// <summary>
    /// The view is released before OnClose runs, and OnClose runs before Destroy.
    /// </summary>
    public void HideWebview()
    {
        if (_webView != null)
        {
            _webView.OnPageStarted -= OnPageStarted;
            _webView.OnMessageReceived -= OnMessageReceived;

            _webView.CleanCache();
            _webView.Hide();
            _webView = null;
        }
        if (OnClose != null)
        {
            OnClose();
            OnClose = null;
        }

        Destroy(gameObject);

        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

        //处理android返回逻辑
        SingleFramework<MainManager>.Instance.closeUiAction = null;
        // Restores the landscape orientation that Init switched away from.
        Global.SetRequestedLandscapeOrientation();
    }
}
