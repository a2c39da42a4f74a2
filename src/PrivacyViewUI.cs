/*
 * Hosts an in-game web page in a UniWebView laid over webViewWindow and bridges it to native
 * actions. OpenWebviewWithRectobj builds the URL with user and build query parameters, wires the
 * page and message callbacks and shows a waiting indicator, while fillimage acts as a progress
 * bar. Page messages trigger closing, clipboard copies, ShareSDK shares to WeChat or a delayed
 * WeChat launch, and are then passed on to an optional caller callback. HideWebview tears the view
 * down, fires OnClose once and destroys the object.
 */
using UnityEngine;
using System.Collections;
using GameFramework;
using System;
using System.IO;
using DG.Tweening;
using cn.sharesdk.unity3d;
using UnityEngine.UI;

public class PrivacyViewUI : SingleFrameworkWithPrefab<PrivacyViewUI>
{
	public Image fillimage;
	public event Action OnClose;
	public bool isPortrait;

    public UniWebView _webView;    
    public RectTransform webViewWindow;
    string share_title = string.Empty;
    Action<UniWebViewMessage> msgReceived;
    string InitFuc = string.Empty;
    [XLua.Hotfix]
    private void Awake()
    {
        // Share results are routed to this instance so that a failed share can be reported back
        // into the page.
        Global.shareSDK.shareHandler = OnShareResultHandler;
    }
    [XLua.Hotfix]
    public void OpenWebviewWithRectobj(string url,string initfuc = null, Action<UniWebViewMessage> received = null)
    {
        Global.SetRequestedPortrait();
        HttpGetMode HG = new HttpGetMode(url);
        HG.addParam("user_id", Global.userInfo.UID);
        HG.addParam("version", Global.version);
        HG.addParam("app", "apan");
        HG.addParam("market", Global.market);
        // Stored so SendMsg2Web can run this script when the page starts and again after it
        // finishes loading.
        InitFuc = initfuc;
        msgReceived = received;
        // A fresh component is added on each call, and it sizes itself to webViewWindow.
        this._webView = gameObject.AddComponent<UniWebView>();        
		this._webView.ReferenceRectTransform = this.webViewWindow;
		this._webView.OnPageStarted += OnPageStarted;
        this._webView.OnPageFinished += OnPageFinished;
		this._webView.OnMessageReceived += OnMessageReceived;
        this._webView.OnShouldClose += OnShouldClose;
		this._webView.Load(HG.Url);    
		SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
		fillimage.fillAmount = 0;
    }
    [XLua.Hotfix]
    bool OnShouldClose(UniWebView webview) {
		HideWebview();
		// Returning false keeps UniWebView from closing itself; HideWebview does the teardown
		// instead.
		return false;
	}
    [XLua.Hotfix]
    void OnPageStarted(UniWebView webView, string url) {
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting ();
		SendMsg2Web ();
		fillimage.DOFillAmount (1, 20);
    }
	[XLua.Hotfix]
	void OnPageFinished (UniWebView webView, int statusCode, string url)
    {        
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
		fillimage.DOFillAmount (1, 0.3f);
		// The view is shown only after the 0.3 s fill completes, and the window is moved back to
		// the origin before the init script runs again.
		DOVirtual.DelayedCall (0.3f, () => {
			this._webView.Show ();
			this.webViewWindow.anchoredPosition = Vector2.zero;
			SendMsg2Web ();
		});
    }
	[XLua.Hotfix]
	void OnMessageReceived (UniWebView webView, UniWebViewMessage message) {
		if(message.Path == "close"){
			HideWebview();
			U.Log("isPortrait===>"+isPortrait);
		}
		if(message.Path == "copy"){
			ToolKit.UM_Event("裂变活动_复制内容");
			UniClipboard.SetText (message.Args ["content"]);
		}
		if(message.Path == "gowx"){
			ToolKit.UM_Event("裂变活动_App分享_" + message.Args["platform"]);
			// ShareTask reads share_title as "title;text"; a platform other than the two checked
			// is recorded but nothing is shared.
			share_title = message.Args ["share_title"];
			if(message.Args ["platform"] == "WeChatMoments"){
				ShareTask (PlatformType.WeChatMoments);
			} else if(message.Args ["platform"] == "WeChat"){
				ShareTask (PlatformType.WeChat);
			}
        }
        if (message.Path == "copy_gowx")
        {
            ToolKit.UM_Event("裂变活动_复制内容");
            UniClipboard.SetText(message.Args["content"]);
            // Waits 2 s after copying before launching WeChat; if it cannot be opened, the page's
            // OpenWeChatFail() is called.
            DOVirtual.DelayedCall(2, () =>
            {
                NotificationTest.OpenWeChat(e =>
                {
                    if (!e)
                    {
                        _webView.EvaluateJavaScript("OpenWeChatFail();");
                    }
                });
            });
        }
        // Runs after the built-in handling for every message, including close, so the caller sees
        // all paths.
        if (msgReceived != null)
        {
            msgReceived(message);
        }
    }
    [XLua.Hotfix]
    void SendMsg2Web() {
		// Skipped only when InitFuc is the empty string; the script result callback does nothing.
		if (InitFuc != string.Empty)
        {
			this._webView.EvaluateJavaScript(InitFuc,e=> {
			});
		}
	}
    [XLua.Hotfix]
    public void HideWebview()
    {        
        if (_webView != null)
        {            
            // Detaches the page-start and message handlers before hiding, and the field is then
            // cleared so a second call skips this block.
            this._webView.OnPageStarted -= OnPageStarted;
            this._webView.OnMessageReceived -= OnMessageReceived;
            _webView.CleanCache();            
            this._webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f);
           _webView = null;
        }
        if (OnClose != null)
        {
            OnClose();
            // Cleared after invoking, so listeners fire only once.
            OnClose = null;
        }
         GameObject.Destroy(this.gameObject);
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
		// Also clears the main manager's closeUiAction after the object is scheduled for
		// destruction.
		SingleFramework<MainManager> .Instance.closeUiAction = null;
    }
    [XLua.Hotfix]
    void OnDisable() {
    }

	[XLua.Hotfix]
	void ShareTask(PlatformType plantform = PlatformType.WeChat)
	{
		ShareContent content = new ShareContent();
        content.SetImageUrl("http://share.example/share89.png");
        int days = Global.GetUserCreateDays();
        // An empty share_title uses the built-in title and text; otherwise "A;B" gives title A and
        // text B.
        if (share_title == string.Empty)
        {
            content.SetTitle("送你99元高品质儿童数学思维课程，限时免费领");
            content.SetText("超值4天，app情境课+微信1V1辅导，学习不一样的数学课。");
        }
        else 
        {
            content.SetTitle(share_title.Split(';')[0]);
            content.SetText(share_title.Split(';')[1]);
        }        
        // The same user-specific link is set as the title, site and content URL of a webpage
        // share.
        string shareUrl = $"http://share.example/activity/fission-share?Id={Global.userInfo.UID}";
        content.SetTitleUrl(shareUrl);
		content.SetSiteUrl(shareUrl);
		content.SetUrl(shareUrl);
		content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(plantform, content);
	}

	[XLua.Hotfix]
	void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
	{
		// Only failures are handled; success and other states pass silently.
		if (state == ResponseState.Fail)
		{
			_webView.EvaluateJavaScript("OpenWeChatFail();");
			SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败",2);
		}
	}




}
