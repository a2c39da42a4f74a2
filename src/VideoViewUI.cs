/*
 * Hosts a UniWebView page inside a prefab singleton and stops the game's background music while
 * the page is open. OpenWebviewWithRectobj stores an optional JavaScript snippet and a message
 * callback, adds a new UniWebView that follows webViewWindow, and loads the URL. The page's start
 * and finish events run the snippet, and the view is shown a short delay after loading. Messages
 * from the page are matched by path to show, close, clipboard-then-WeChat or open-URL handling,
 * and are then passed to the caller's callback. HideWebview restarts the music, releases the view
 * and destroys this object, so each instance serves one page.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using UnityEngine.EventSystems;

public class VideoViewUI : SingleFrameworkWithPrefab<VideoViewUI>
{


    /// <summary>
    /// Null until OpenWebviewWithRectobj runs and null again after HideWebview; the page handlers
    /// assume it is set.
    /// </summary>
    public UniWebView _webView;
    public RectTransform webViewWindow;
    string share_title = string.Empty;
    private Action<UniWebViewMessage> msgReceived;
    /// <summary>
    /// JavaScript run against the page on start and on finish; null or empty skips it.
    /// </summary>
    string InitFuc = string.Empty;
    private void Awake()
    {
    }

    public override void Init()
    {
        // These are static UniWebView switches, so they affect views created after this call,
        // allowing inline video and autoplay.
        UniWebView.SetAllowInlinePlay(true);
        UniWebView.SetAllowAutoPlay(true);

    }


    /// <summary>
    /// Music stops here and restarts only in HideWebview. Handlers are attached before Load so the
    /// first page-start event for this URL is caught.
    /// </summary>
    public void OpenWebviewWithRectobj(string url, string initfuc = null, Action<UniWebViewMessage> received = null, int type = 0)
    {
        Singleton<GameFramework.GameStructure.GameManager>.Instance.BackGroundAudioSource.Stop();

        InitFuc = initfuc;
        msgReceived = received;

        _webView = gameObject.AddComponent<UniWebView>();
        _webView.ReferenceRectTransform = webViewWindow;
        _webView.OnPageStarted += OnPageStarted;
        _webView.OnPageFinished += OnPageFinished;
        _webView.OnMessageReceived += OnMessageReceived;
        _webView.OnShouldClose += OnShouldClose;
        _webView.SetBackButtonEnabled(false);
        _webView.Load(url);

    }
    /// <summary>
    /// Returning false stops UniWebView from closing the view itself, because HideWebview has
    /// already hidden it and destroyed this object.
    /// </summary>
    private bool OnShouldClose(UniWebView webview)
    {
        HideWebview();
        return false;
    }

    private void OnPageStarted(UniWebView webView, string url)
    {
        transform.Find("Button").gameObject.SetActive(false);

        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        // The snippet runs here and again after loading, so page scripts see it twice per load.
        SendMsg2Web();
    }
    private void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        // Shows the view 0.3 s after loading finishes, moves the window back to its anchor and
        // runs the snippet again.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            _webView.Show();
            webViewWindow.anchoredPosition = Vector2.zero;
            SendMsg2Web();
        });

    }

    /// <summary>
    /// Each path is checked on its own, and every message, handled or not, reaches msgReceived
    /// afterwards.
    /// </summary>
    private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
    {
        if (message.Path == "show")
        {
            _webView.Show();
        }

        if (message.Path == "close")
        {
            HideWebview();
        }

        if (message.Path == "copy_gowx")
        {
            ToolKit.UM_Event("专题活动_复制内容");
            // The Args lookup assumes the page sent a "content" key.
            UniClipboard.SetText(message.Args["content"]);
            // Waits 2 s after copying, then asks the page to run OpenWeChatFail when OpenWeChat
            // reports false.
            DOVirtual.DelayedCall(2, () =>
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
        if (message.Path == "OpenUrl")
        {
            SingleFramework<DataManager>.Instance.OpenUrl(message.Args["Url"]);
            Debug.Log(">>>>>>>>>>>>>" + message.Args["Url"]);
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

            });
        }
    }

    /// <summary>
    /// Music resumes first. Handlers are detached and the cache is cleared before the view is
    /// hidden. closeUiAction is cleared so back handling no longer points at this destroyed
    /// instance.
    /// </summary>
    public void HideWebview()
    {
        Singleton<GameFramework.GameStructure.GameManager>.Instance.BackGroundAudioSource.Play();

        if (_webView != null)
        {
            _webView.OnPageStarted -= OnPageStarted;
            _webView.OnMessageReceived -= OnMessageReceived;

            _webView.CleanCache();

            _webView.Hide();

            _webView = null;
        }

        Destroy(gameObject);

        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

        //处理android返回逻辑
        SingleFramework<MainManager>.Instance.closeUiAction = null;
    }
}
