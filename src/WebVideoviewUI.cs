/*
 * Shows a titled web page with a back button and a waiting indicator, and leaves the game audio
 * untouched. Init finds the window and back button under fixed child names, wires the button to
 * HideWebview and registers it as MainManager's closeUiAction. OpenWebviewWithRectobj sets the
 * title, stores the snippet, callback and close action, creates the view, loads the URL and starts
 * the waiting indicator. The view is shown when the page starts. On finish the waiting indicator
 * ends, the page is sent its sizes, and the snippet runs. Every page message goes straight to the
 * caller. HideWebview releases the view, runs the close hooks and destroys this object.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;

public class WebVideoviewUI : SingleFrameworkWithPrefab<WebVideoviewUI>
{
    /// <summary>
    /// Subscribers run once and are then cleared, while CloseAction from the open call runs on
    /// every HideWebview.
    /// </summary>
    public event Action OnClose;
    private Action CloseAction;

    public UniWebView _webView;
    public RectTransform webViewWindow;
    private const string str_webViewWindow = "webViewWindow";
    private Button closeBtn;
    private const string str_closeBtn = "Btn_Back";
    private bool isPageFinished = false;


    private Action<UniWebViewMessage> msgReceived;

    public string InitFuc = string.Empty;

    public override void Init()
    {
        UniWebView.SetAllowInlinePlay(true);
        UniWebView.SetAllowAutoPlay(true);
        webViewWindow = transform.Find(str_webViewWindow).gameObject.GetComponent<RectTransform>();
        closeBtn = transform.Find(str_closeBtn).gameObject.GetComponent<Button>();
        closeBtn.onClick.AddListener(HideWebview);
        // Lets MainManager's back handling close this view; HideWebview removes it again.
        SingleFramework<MainManager>.Instance.closeUiAction = HideWebview;
    }


    public void OpenWebviewWithRectobj(string title, string url, string initfuc = null, Action<UniWebViewMessage> received = null, Action close = null)
    {
        // The title label sits at a fixed child path and throws if it is missing.
        transform.Find("TitleBG/Text_Title").GetComponent<Text>().text = title;

        InitFuc = initfuc;
        msgReceived = received;

        _webView = gameObject.AddComponent<UniWebView>();
        _webView.ReferenceRectTransform = webViewWindow;
        _webView.OnPageStarted += OnPageStarted;
        _webView.OnPageFinished += OnPageFinished;
        _webView.OnMessageReceived += OnMessageReceived;
        _webView.OnShouldClose += OnShouldClose;

        _webView.Load(url);
        _webView.SetBackButtonEnabled(false);


        CloseAction = close;
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();

    }

    private bool OnShouldClose(UniWebView webview)
    {
        HideWebview();
        return false;
    }

    private void OnPageStarted(UniWebView webView, string url)
    {
        _webView.Show();
    }
    private void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        isPageFinished = true;
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        // All four values are passed as quoted strings, the last two being the screen's pixel
        // size; on a 1920x1080 screen the call is SetSize('1440','810','1920','1080');.
        _webView.EvaluateJavaScript(string.Format("SetSize('{0}','{1}','{2}','{3}');", 1440, 810, Screen.width, Screen.height), null);
        SendMsg2Web();

        Debug.Log("statusurl" + url);

    }

    /// <summary>
    /// No paths are handled here; the caller's callback gets every message.
    /// </summary>
    private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
    {
        if (msgReceived != null)
        {
            msgReceived(message);
        }
    }

    private void SendMsg2Web()
    {
        if (string.IsNullOrEmpty(InitFuc)) return;

        _webView.EvaluateJavaScript(InitFuc, null);
    }

    /// <summary>
    /// Handlers are detached and the cache is cleared before the view is hidden and dropped. Close
    /// hooks run before Destroy.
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

        // Cleared after the call so these subscribers cannot fire again.
        if (OnClose != null)
        {
            OnClose();
            OnClose = null;
        }

        if (CloseAction != null)
        {
            CloseAction();
        }

        Destroy(gameObject);

        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

        //处理android返回逻辑
        SingleFramework<MainManager>.Instance.closeUiAction = null;
    }
}
