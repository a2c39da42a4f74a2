/*
 * Shows a UniWebView placed over webViewWindow and watches its page loads. OpenWebviewWithRectobj
 * creates the view, subscribes the handlers and loads the url. When a finished page's url contains
 * "scanFinish", the value of its code= parameter is passed to the caller's callback, once per
 * open. HideWebview tears down the view, fires OnClose and destroys this object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WechatLoginviewUI : MonoBehaviour {
	public event Action OnClose;
	public UniWebView _webView;
	public RectTransform webViewWindow;

	void Start(){
		Inst = this;
	}

	void Update(){}

	public static WechatLoginviewUI Inst;
	private bool isreceived = false;
	private Action<UniWebViewMessage> msgReceived;
	private Action<string> msgReceived1;
	public void OpenWebviewWithRectobj(string url, Action<string> received = null){
		// Reset on each open so the next "scanFinish" page can deliver its code.
		isreceived = false; 
		msgReceived1 = received;
		_webView = gameObject.AddComponent<UniWebView> ();
		_webView.ReferenceRectTransform = webViewWindow;
		_webView.OnPageStarted += OnPageStarted;
		_webView.OnPageFinished +=OnPageFinished;
		_webView.OnMessageReceived +=OnMessageReceived;
		_webView.OnShouldClose += OnShouldClose;
		_webView.Load(url);
		_webView.SetBackButtonEnabled (false);
		_webView.SetDragInteractionEnabled (false);
	}

	private bool OnShouldClose(UniWebView webview){
		HideWebview ();
		// Returning false keeps UniWebView from closing itself; HideWebview has already hidden and
		// released the view.
		return false;
	}

	/// <summary>
	/// 开始加载
	/// </summary>
	/// <param name="webView">Web view.</param>
	/// <param name="url">URL.</param>
	private void OnPageStarted(UniWebView webView, string url)
	{
		SendMsg2Web ();
		Debug.Log("statusurl" + url);
	}
	/// <summary>
	/// 加载完毕
	/// </summary>
	/// <param name="webView">Web view.</param>
	/// <param name="statusCode">Status code.</param>
	/// <param name="url">URL.</param>
	private void OnPageFinished(UniWebView webView, int statusCode, string url)
	{
		_webView.Show ();
		SendMsg2Web ();
		Debug.Log("statusurl" + url);

		// For ".../scanFinish?state=x&code=abc" the '?' split gives two parts, the '&' split of
		// the second yields "code=abc", and the stored code is "abc".
		if (url.Contains ("scanFinish") && isreceived == false) {
			isreceived = true;

			string[] arry = url.Split ('?');
			string code = string.Empty;
			for (int i = 0;i < arry.Length; i++) {
				if (arry [i].Contains ("code=")) {
					string[] arry1 = arry [i].Split ('&');
					for (int j = 0; j < arry1.Length; j++) {
						if (arry1 [j].Contains ("code=")) {
							code = arry1 [j].Replace ("code=", string.Empty);
						}
					}
				}
			}
			// code stays empty if no part of the url holds "code=".
			if (msgReceived1 != null)
				msgReceived1 (code);
		}
	}
	private string InitFuc = string.Empty;
	private void OnMessageReceived(UniWebView webView, UniWebViewMessage message)
	{
		if (msgReceived != null)
			msgReceived (message);
	}
	private void SendMsg2Web()
	{
		// Script runs only when InitFuc is non-empty, and its returned data is shown as a tip.
		if (InitFuc != string.Empty)
			_webView.EvaluateJavaScript (InitFuc, (e) => {
				SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(e.data.ToString(),1.5f);
			});
	}
	/// <summary>
	/// 隐藏webview
	/// </summary>
	public void HideWebview() {
		if (_webView != null) {
			_webView.OnPageStarted -= OnPageStarted;
			_webView.OnMessageReceived -= OnMessageReceived;
			_webView.CleanCache ();
			_webView.Hide ();
			_webView = null;
		}
		if (OnClose != null) {
			OnClose.Invoke ();
			// Cleared after invoking so subscribers are called at most once.
			OnClose = null;
		}
		this.gameObject.SetActive (false);
		Destroy (this.gameObject);
		SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
		SingleFramework<MainManager>.Instance.closeUiAction = null;
	}
}
