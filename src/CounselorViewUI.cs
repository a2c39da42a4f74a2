/*
 * Hosts a web page in a portrait web view laid over a UI rect and turns messages from the page
 * into app actions. OpenWebviewWithRectobj builds the page URL from the user's class type, adds a
 * UniWebView component and wires its page and message events. Page start and finish stop the
 * waiting tip, drive a progress fill and replay an optional init script. Page messages trigger
 * closing, sharing, copying text and handing off to another app, purchase handling and account
 * refresh, and are then passed to the caller's callback. HideWebview tears the view down and
 * destroys this object.
 */
using cn.sharesdk.unity3d;
using DG.Tweening;
using GameFramework.Preferences;
using LitJson;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CounselorViewUI : SingleFrameworkWithPrefab<CounselorViewUI>
{
	/// <summary>
	/// Raised by HideWebview, which then clears every subscriber so a later hide does not raise it
	/// again.
	/// </summary>
	public event Action OnClose;
	private void Awake()
	{
		// Replaces whatever share handler the shared instance had, so share results come here;
		// only a failed share is reported back to the page.
		Global.shareSDK.shareHandler = new ShareSDK.EventHandler(this.OnShareResultHandler);
	}
	private void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
	{
		if (state == ResponseState.Success)
		{
		}
		else if (state == ResponseState.Fail)
		{
			this._webView.EvaluateJavaScript("OpenWeChatFail();", null);
		}
		else if (state == ResponseState.Cancel)
		{
		}
	}
	/// <summary>
	/// Portrait is requested before loading. Class type 2 uses one index URL with userId and an
	/// isBuy flag of 1 or 0. Any other type uses the other URL with user_id, market and the "each"
	/// entry of the current class info. initfuc is kept as script to run when the page starts and
	/// again once it has loaded. received is called for every message after the built-in handling.
	/// </summary>
	public void OpenWebviewWithRectobj(string initfuc = null, Action<UniWebViewMessage> received = null)
	{
		Global.SetRequestedPortrait();
		string url = Http.help_index;
		if (Global.userInfo.CurrentClassType != 2)
		{
			url = Http.help_tea_index;
		}
		HttpGetMode httpGetMode = new HttpGetMode(url);
		if (Global.userInfo.CurrentClassType == 2)
		{
			httpGetMode.addParam("userId", Global.userInfo.UID);
			httpGetMode.addParam("version", Global.version);
			httpGetMode.addParam("app", "apan");
			httpGetMode.addParam("isBuy", Global.UserIsBuy() ? 1 : 0);
		}
		else
		{
			httpGetMode.addParam("user_id", Global.userInfo.UID);
			httpGetMode.addParam("version", Global.version);
			httpGetMode.addParam("app", "apan");
			httpGetMode.addParam("market", Global.market);
			httpGetMode.addParam("id", SingleFramework<HomeCourseDataManger>.Instance.curr_class_info["each"].ToString());
		}
		this.InitFuc = initfuc;
		this.msgReceived = received;
		// A new UniWebView component is added on every call and is laid out over webViewWindow's
		// rect.
		this._webView = base.gameObject.AddComponent<UniWebView>();
		this._webView.ReferenceRectTransform = this.webViewWindow;
		this._webView.OnPageStarted += this.OnPageStarted;
		this._webView.OnPageFinished += this.OnPageFinished;
		this._webView.OnMessageReceived += this.OnMessageReceived;
		this._webView.OnShouldClose += this.OnShouldClose;
		this._webView.Load(httpGetMode.Url, false, null);
		// The waiting tip starts and the fill bar resets to zero; OnPageStarted and OnPageFinished
		// stop the tip and drive the bar.
		SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting(null, null);
		this.fillimage.fillAmount = 0f;
	}
	/// <summary>
	/// Returning false stops the web view from closing itself; HideWebview does the teardown
	/// instead.
	/// </summary>
	private bool OnShouldClose(UniWebView webview)
	{
		this.HideWebview();
		return false;
	}
	private void OnPageStarted(UniWebView webView, string url)
	{
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
		this.SendMsg2Web();
		// A slow 20 second fill shows progress until OnPageFinished finishes it in 0.3 seconds.
		this.fillimage.DOFillAmount(1f, 20f);
	}
	private void OnPageFinished(UniWebView webView, int statusCode, string url)
	{
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
		this.fillimage.DOFillAmount(1f, 0.3f);
		// Once the 0.3 second fill is done, the view is shown, the window rect is moved to the
		// origin and the init script runs again on the loaded page.
		DOVirtual.DelayedCall(0.3f, delegate
		{
			this._webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
			this.webViewWindow.anchoredPosition = UnityEngine.Vector2.zero;
			this.SendMsg2Web();
		}, true);
	}
	/// <summary>
	/// Each path is tested on its own with no else, so a message runs only its matching branch and
	/// then always reaches msgReceived, even after a close branch has hidden the view.
	/// </summary>
	private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
	{
		if (message.Path == "close")
		{
			this.HideWebview();
			Global.SetRequestedLandscapeOrientation();
		}
		if (message.Path == "show")
		{
			this._webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
		}
		if (message.Path == "buy")
		{
			U.Log(message.Args["fullset_Data"]);
			// fullset_Data is a JSON string holding id, trade_type, pay_type, pay_info and
			// code_url; int.Parse throws if id is not an integer.
			JsonData jsonData = JsonMapper.ToObject(message.Args["fullset_Data"]);
			this.pay_id = int.Parse(jsonData["id"].ToString());
			ToolKit.UM_Event("Web_Buy_" + this.pay_id);
			this.trade_type = jsonData["trade_type"].ToString();
			this.pay_type = jsonData["pay_type"].ToString();
			this.pay_Info = jsonData["pay_info"].ToString();
			this.code_url = jsonData["code_url"].ToString();
			// NATIVE trades set isAuto and start polling the server in CheckThePayment; every
			// other trade type calls the native payment bridge at once.
			if (this.trade_type == "NATIVE")
			{
				this.isAuto = true;
				this.CheckThePayment();
			}
			else
			{
				this.PayNow();
			}
		}
		if (message.Path == "cancelbuy")
		{
			// Clearing isAuto stops the polling loop at its next response.
			this.isAuto = false;
		}
		if (message.Path == "ShowMyClass")
		{
			this.HideWebview();
			Global.SetRequestedLandscapeOrientation();
			this.OnShowMyClass(int.Parse(message.Args["LessonId"]));
		}
		if (message.Path == "goWx")
		{
			ToolKit.UM_Event("课程顾问_点击添加");
			UniClipboard.SetText(message.Args["name"]);
			// The text is copied first, and the app switch waits two seconds here and one for
			// copy_gowx; if it fails, the page's OpenWeChatFail script is called.
			DOVirtual.DelayedCall(2f, delegate
			{
				NotificationTest.OpenWeChat(delegate(bool bo)
				{
					if (!bo)
					{
						this._webView.EvaluateJavaScript("OpenWeChatFail()", null);
					}
				});
			}, true);
		}
		if (message.Path == "copy_gowx")
		{
			ToolKit.UM_Event("专题活动_复制内容");
			UniClipboard.SetText(message.Args["content"]);
			DOVirtual.DelayedCall(1f, delegate
			{
				NotificationTest.OpenWeChat(delegate(bool bo)
				{
					if (!bo)
					{
						this._webView.EvaluateJavaScript("OpenWeChatFail();", null);
					}
				});
			}, true);
		}
		if (message.Path == "OpenUrl")
		{
			SingleFramework<DataManager>.Instance.OpenUrl(message.Args["Url"]);
		}
		if (message.Path == "IsBuySucceed")
		{
			ToolKit.UM_Event("专题活动_支付成功");
			// A different UID means the page signed in another account: local preferences are
			// wiped and downloaded again and user info is fetched. In both cases the user is
			// marked registered.
			if (!(Global.userInfo.UID == message.Args["UID"]))
			{
				Global.userInfo.UID = message.Args["UID"];
				PreferencesFactory.DeleteAll();
				PreferencesFactory.DownLoadData(null);
				Global.userInfo.IsRegister = true;
				SingleFramework<DataManager>.Instance.GetUserInfo(null);
			}
			else
			{
				Global.userInfo.IsRegister = true;
			}
			this.IsBuySucceed = true;
		}
		if (message.Path == "share")
		{
			this.Share(message.Args["type"], message.Args["url"], message.Args["title"], message.Args["dec"], message.Args["icon"]);
		}
		if (message.Path == "updateapp")
		{
			UnityEngine.Application.OpenURL(SingleFramework<MainManager>.Instance.UpdateUrl);
		}
		if (this.msgReceived != null)
		{
			this.msgReceived(message);
		}
	}
	private void OnShowMyClass(int LessonId)
	{
	}
	private void Share(string type, string url, string title, string dec, string icon)
	{
		PlatformType platform = PlatformType.WeChat;
		// Type "2" picks the moments platform; any other value shares to the plain chat platform.
		// The result arrives at OnShareResultHandler.
		if (type == "2")
		{
			platform = PlatformType.WeChatMoments;
		}
		ToolKit.UM_Event("fenxiangkapian");
		ShareContent shareContent = new ShareContent();
		shareContent.SetImageUrl(icon);
		shareContent.SetTitle(title);
		shareContent.SetText(dec);
		shareContent.SetTitleUrl(url);
		shareContent.SetSiteUrl(url);
		shareContent.SetUrl(url);
		shareContent.SetShareType(ContentType.Webpage);
		Global.shareSDK.ShareContent(platform, shareContent);
	}
	private void SendMsg2Web()
	{
		// Runs only when an init script was given; the script's result is ignored.
		if (!string.IsNullOrEmpty(this.InitFuc))
		{
			this._webView.EvaluateJavaScript(this.InitFuc, delegate (UniWebViewNativeResultPayload e)
			{
			});
		}
	}
	/// <summary>
	/// Unsubscribes, clears the cache and hides the web view, raises OnClose at most once, then
	/// destroys this object, stops the waiting tip and clears MainManager's closeUiAction.
	/// </summary>
	public void HideWebview()
	{
		if (this._webView != null)
		{
			this._webView.OnPageStarted -= this.OnPageStarted;
			this._webView.OnMessageReceived -= this.OnMessageReceived;
			this._webView.CleanCache();
			this._webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
			this._webView = null;
		}
		if (this.OnClose != null)
		{
			this.OnClose();
			this.OnClose = null;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
		SingleFramework<MainManager>.Instance.closeUiAction = null;
	}
	/// <summary>
	/// Maps pay_type and trade_type to a bridge call, where APP sends pay_info and MWEB sends
	/// code_url. Only the wx and hw calls return a result, and any result other than "ok" or empty
	/// is passed to the page's SendPayFailInfo. Combinations not listed do nothing.
	/// </summary>
	private void PayNow()
	{
		string text3 = string.Empty;
		if (this.pay_type == "ali")
		{
			U.Log(">>>>>>>>支付宝支付");
			if (this.trade_type == "APP")
			{
				this.ACysalix(this.pay_Info.ToString());
			}
			else if (this.trade_type == "MWEB")
			{
				this.ACysalix(this.code_url);
			}
		}
		else if (this.pay_type == "wx")
		{
			if (this.trade_type == "APP")
			{
				U.Log(">>>>>>>>微信支付");
				text3 = this.WCysalix(this.pay_Info);
			}
			else if (this.trade_type == "MWEB")
			{
				text3 = this.WCysalix(this.code_url);
			}
		}
		else if (this.pay_type == "hw")
		{
			U.Log(">>>>>>>>华为支付");
			text3 = this.HCysalix(this.pay_Info);
		}
		if (text3 != "ok" && text3 != string.Empty)
		{
			string js = string.Format("SendPayFailInfo('{0}')", text3);
			this._webView.EvaluateJavaScript(js, null);
		}
	}
	/// <summary>
	/// Posts pay_id as new_id to the lesson-buy endpoint. A data value of false while isAuto is set
	/// schedules another check by name 0.5 seconds later, and any other data tells the page the
	/// payment succeeded. A non-200 HTTP status or response code ends the loop with no message.
	/// </summary>
	private void CheckThePayment()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("new_id", this.pay_id);
		base.StartCoroutine(ToolKit.PostHttp(Http.get_lesson_buy, hashtable, delegate (UnityEngine.Networking.UnityWebRequest request)
		{
			if (request.responseCode == 200L)
			{
				string text = request.downloadHandler.text;
				JsonData jsonData = JsonMapper.ToObject(text);
				if (jsonData["code"].Equals(200))
				{
					if (jsonData["data"].ToString() == "false" || jsonData["data"].ToString() == "False")
					{
						if (this.isAuto)
						{
							base.Invoke("CheckThePayment", 0.5f);
						}
					}
					else
					{
						this._webView.EvaluateJavaScript("SendPaySucceed();", null);
					}
				}
			}
		}, true));
	}
	/// <summary>
	/// Each bridge method reads the current activity from UnityPlayer, creates a new bridge object
	/// and calls one Java method. This one ignores the returned string, and HCysalix passes no
	/// activity.
	/// </summary>
	public void ACysalix(string MMInfo)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.currentActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject androidJavaObject = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay", new object[0]);
		androidJavaObject.Call<string>("Alipay", new object[]
		{
			this.currentActivity,
			MMInfo
		});
	}
	public string WCysalix(string MMInfo)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.currentActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject androidJavaObject = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay", new object[0]);
		return androidJavaObject.Call<string>("Wxpay", new object[]
		{
			this.currentActivity,
			MMInfo
		});
	}
	public string HCysalix(string MMInfo)
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.currentActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject androidJavaObject = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay", new object[0]);
		return androidJavaObject.Call<string>("HMpay", new object[]
		{
			MMInfo
		});
	}
	/// <summary>
	/// Any disable, including the Destroy in HideWebview, brings back landscape orientation.
	/// </summary>
	private void OnDisable()
	{
		Global.SetRequestedLandscapeOrientation();
	}

	// Fields
	public Image fillimage;

	public UniWebView _webView;

	public RectTransform webViewWindow;

	private Action<UniWebViewMessage> msgReceived;

	private bool IsBuySucceed;

	/// <summary>
	/// Script run on page start and after load; empty means none.
	/// </summary>
	private string InitFuc = string.Empty;

	private string trade_type = "APP";

	private string pay_type = "ali";

	private string pay_Info;

	private string code_url;

	/// <summary>
	/// Order id from the last buy message, posted while polling.
	/// </summary>
	private int pay_id;

	/// <summary>
	/// Keeps the payment poll going while true.
	/// </summary>
	private bool isAuto;

	private AndroidJavaObject currentActivity;
}
