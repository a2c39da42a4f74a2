/*
 * Runs the login screen. It offers a phone and SMS-code form, WeChat sign-in through the share SDK
 * or, on pads, a scan-login webview, one-key phone login, a market-specific account sign-in, and a
 * panel that binds a phone number to a social account. Start looks up every widget by name or
 * path, and BindingEvent then wires buttons, input validation, the agreement dialog and the mascot
 * greeting. Each server-backed path posts through ToolKit.PostHttp, parses the JSON reply with
 * LitJson and routes on its code. Login copies the returned profile into Global.userInfo, and
 * LoginSuccess downloads saved data before raising LoginSuccessAction. The wechatResult table is
 * the shared request body that the social flows, the bind panel and the skip button keep adding
 * keys to, and ishuawei records which backend it belongs to.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameDevWare.Dynamic.Expressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using GameFramework.Preferences;
using GameFramework.GameObjects;
using cn.sharesdk.unity3d;
using Spine.Unity;
using System.Text;
using System;
using System.IO;
using Spine;
using UnityEngine.SceneManagement;
public partial class LoginPanel : SingleFrameworkWithPrefab<LoginPanel>
{
    private InputField input_phone;//手机号输入框
    private InputField input_code;//验证码输入框
    private InputField input_name;//宝宝名输入框
    private Button btn_getCode;//获取验证码
    private Button btn_weChat;
    private Button btn_phone;
    private Button btn_phone1;
    private Button btn_phoneSms;
    private Button btn_apple;
    private Button btn_login;
    private Button btn_agreement;
    /// <summary>
    /// btn_agreement1 and btn_agreementBack switch the main canvas between portrait and landscape
    /// reference sizes while the agreement panel is open. btn_agreement2 only hides the pad scan
    /// webview.
    /// </summary>
    private Button btn_agreement1;
    private Button btn_agreement2;
    private Button btn_agreementBack;
    private Button btn_huawei;

    /// <summary>
    /// Taken from inside btn_getCode, so the countdown text replaces the button's own label while a
    /// code is pending.
    /// </summary>
    private Text txt_codeTimer;

    /// <summary>
    /// Both tips are shown through their parent objects by ShowLoginTip and ShowLoginTip1, each for
    /// two seconds. txt_tip1 is the one used for password-setting messages.
    /// </summary>
    private Text txt_tip;
    private Text txt_tip1;

    /// <summary>
    /// Filled lazily from the object tagged MainCanvas the first time an agreement button is
    /// pressed. Its reference resolution is then flipped between 1080x1920 and 1920x1080.
    /// </summary>
    private CanvasScaler canva;

    private Button btn_bind_getCode;
    private Button btn_bind;
    private Button btn_skin;
    private InputField input_bind_phone;
    private InputField input_bind_code;
    private Text txt_bindcodeTimer;

    /// <summary>
    /// Indexed directly: clip 0 plays as the greeting, clip 1 when the bind panel appears and clip
    /// 2 in EditerName. The list therefore needs at least three entries for those paths.
    /// </summary>
    public List<AudioClip> AllAudioClips;

    /// <summary>
    /// Spine graphic switched between the looping "1talk" and "idle" animations so that it matches
    /// whichever clip is playing.
    /// </summary>
    SkeletonGraphic kekeicon;
    /// <summary>
    /// Raised by LoginSuccess after saved data has downloaded, by a successful phone bind when no
    /// WorldsManager instance exists, and from OnDisable for a registered user without
    /// WorldsManager. Subscribers can therefore be reached from more than one of these places.
    /// </summary>
    public event Action LoginSuccessAction;

    //微信webview
    public WechatLoginviewUI webviewUI;
    /// <summary>
    /// Set when the pad scan webview is hidden for the agreement panel or after a code is scanned.
    /// btn_agreementBack and CloseBind use it to reopen the webview once through
    /// WeChatLogin_onClick, and clear it before doing so.
    /// </summary>
    bool isneedOpenwechat = false;
    /// <summary>
    /// Holds the pending DOTween delayed call that returns the mascot to idle. hidekekeTween,
    /// EditerName and BindPhoneNum kill it before playing something else.
    /// </summary>
    Tween kekeTween;
    /// <summary>
    /// True only after a pad scan. It makes WechatBind and WechatLogin copy the unionid from the
    /// server reply's data into wechatResult, and WechatLogin clears it afterwards.
    /// </summary>
    bool needunionid;
    /// <summary>
    /// Request body shared across the social flows. It is built from the SDK auth result, the
    /// scanned code or a unionid, and is then changed in place by WechatBind ("id"), Bind_onClick
    /// and Skin_onClick. Those two click handlers read it without a null check, so one of the
    /// sign-in flows must have set it first.
    /// </summary>
    Hashtable wechatResult;
    /// <summary>
    /// Set by HuaweiRegister and HuaweiLogin and cleared by WechatBind and WechatLogin.
    /// Skin_onClick reads it to choose between HuaweiLogin and WechatRegister for the same table.
    /// </summary>
    bool ishuawei;
    /// <summary>
    /// True only after the user-phone check in GetAuthCode_onClick answers 200. BindingEvent and a
    /// 303 answer reset it. Login_onClick reads it to choose between binding the number to the
    /// current UID and phone login.
    /// </summary>
    public bool IsBind;
    /// <summary>
    /// True while either countdown runs; StartTimer and StartBindTimer set it, and the tick methods
    /// clear it when the count reaches zero.
    /// </summary>
    private bool _isSendCode;
    void Start()
    {
        // Renames the GameObject, so anything looking it up by name must use "LoginPager".
        name = "LoginPager";

        // The main widgets are found by child object name, while the bind panel widgets further
        // down are found by transform path under Tran/BindPanel. The prefab's names and hierarchy
        // must match both.
        input_phone = GameObjectHelper.GetChildComponentOnNamedGameObject<InputField>(gameObject, "input_phone");//获取手机输入框
        input_code = GameObjectHelper.GetChildComponentOnNamedGameObject<InputField>(gameObject, "input_code");//获取验证码输入框
        btn_getCode = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_getCode");//获取验证码获取按钮
        btn_login = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_login");//获取登录按钮
        btn_phone = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_phone");
        btn_phoneSms = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_phoneSms");
        btn_phone1 = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_phone1");
        btn_weChat = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_weChat");
        btn_huawei = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_huawei");
        btn_apple = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_apple");
        btn_agreement = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_agreement");
        btn_agreementBack = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_agreementBack");
        btn_agreement1 = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_agreement1");
        btn_agreement2 = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_agreement2");
        txt_codeTimer = btn_getCode.GetComponentInChildren<Text>();//获取验证码获取按钮倒计时

        txt_tip = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(gameObject, "Logintxt_tip");
        txt_tip1 = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(gameObject, "Logintxt_tip1");

        loginPanel = GameObjectHelper.GetChildNamedGameObject(gameObject, "LoginPanel");
        agreementPanel = GameObjectHelper.GetChildNamedGameObject(gameObject, "MM");

        // The first child of the WeChat and Apple buttons is visible only when MainManager reports
        // isUpdateOver.
        btn_weChat.transform.GetChild(0).gameObject.SetActive(SingleFramework<MainManager>.Instance.isUpdateOver);
        btn_apple.transform.GetChild(0).gameObject.SetActive(SingleFramework<MainManager>.Instance.isUpdateOver);


        BindPanel = transform.Find("Tran/BindPanel").gameObject;
        txt_bindcodeTimer = transform.Find("Tran/BindPanel/btn_bind_getCode/Text").gameObject.GetComponent<Text>();
        btn_bind_getCode = transform.Find("Tran/BindPanel/btn_bind_getCode").gameObject.GetComponent<Button>();
        input_bind_phone = transform.Find("Tran/BindPanel/input_bind_phone").gameObject.GetComponent<InputField>();
        input_bind_code = transform.Find("Tran/BindPanel/input_bind_code").gameObject.GetComponent<InputField>();
        btn_bind = transform.Find("Tran/BindPanel/btn_bind").gameObject.GetComponent<Button>();
        btn_skin = transform.Find("Tran/BindPanel/btn_skin").gameObject.GetComponent<Button>();

        kekeicon = transform.Find("Tran/kekeicon").gameObject.GetComponent<SkeletonGraphic>();

        // Login, bind and both get-code buttons start disabled, with their labels faded to 0.6
        // alpha. The onValueChanged listeners in BindingEvent turn them back on once the inputs
        // reach the required lengths.
        btn_login.interactable = false;
        btn_bind.interactable = false;
        // interactable was just set to false, so this always fades to 0.6. The 0.01-second tween
        // makes the fade effectively immediate.
        btn_bind.transform.Find("Text").gameObject.GetComponent<Text>().DOFade(btn_bind.interactable ? 1f : 0.6f, 0.01f);

        btn_bind_getCode.interactable = false;

        btn_getCode.interactable = false;
        txt_codeTimer.DOFade(0.6f, 0.01f);

        btn_login.transform.Find("Text").gameObject.GetComponent<Text>().DOFade(0.6f, 0.01f);

        // Only this market string shows btn_huawei. The WeChat button then moves to x=135 beside
        // it, and otherwise sits at x=-8. Its current y is kept in both cases.
        if (Global.market == "华为应用商城")
        {
            btn_huawei.gameObject.SetActive(true);

            btn_weChat.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(135, btn_weChat.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else
        {
            btn_huawei.gameObject.SetActive(false);

            btn_weChat.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-8, btn_weChat.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // Listeners are attached only after every field above is assigned, because the lambdas
        // read those fields when they fire.
        BindingEvent();
    }
    /// <summary>
    /// 事件绑定
    /// </summary>
    void BindingEvent()
    {
        // OnAuthResultHandler receives the outcome of the Global.shareSDK.Authorize call that
        // WeChatLogin_onClick makes on non-pad devices.
        if (Global.shareSDK != null)
        {
            Global.shareSDK.authHandler = OnAuthResultHandler;
        }
        btn_getCode.onClick.AddListener(GetAuthCode_onClick);
        btn_login.onClick.AddListener(Login_onClick);
        btn_weChat.onClick.AddListener(WeChatLogin_onClick);
        btn_phone.onClick.AddListener(PhoneLogin);
        btn_huawei.onClick.AddListener(HuaweiLogin_onClick);
        btn_bind_getCode.onClick.AddListener(GetBindAuthCode_onClick);
        btn_bind.onClick.AddListener(Bind_onClick);
        btn_skin.onClick.AddListener(Skin_onClick);
        
        // The bind panel's skip button is hidden when MainManager requires a phone at
        // registration, so the user has to bind a number to continue.
        btn_skin.gameObject.SetActive(!SingleFramework<MainManager>.Instance.registerNeedPhone);

        // Editing the phone stops a running countdown and resets the label, then enables get-code
        // only at exactly 11 characters. Login needs that 11-character phone plus a code of 4 or
        // more. For example, an 11-digit phone with code "123" keeps login disabled, and "1234"
        // enables it.
        input_phone.onValueChanged.AddListener((text) =>
        {
            CancelInvoke("ReduceTimer");
            txt_codeTimer.text = "获取验证码";
            btn_getCode.interactable = text.Length == 11;
            txt_codeTimer.DOFade(btn_getCode.interactable ? 1f : 0.6f, 0.01f);
            btn_login.interactable = (input_code.text.Length >= 4) && (input_phone.text.Length == 11);
            btn_login.transform.Find("Text").gameObject.GetComponent<Text>().DOFade(btn_login.interactable ? 1f : 0.6f, 0.01f);
        });

        // Mirrors the phone listener for the bind panel. This one requires the bind code to be
        // exactly 4 characters, while input_bind_code's own listener accepts 4 or more.
        input_bind_phone.onValueChanged.AddListener((text) =>
        {
            CancelInvoke("ReduceBindTimer");
            txt_bindcodeTimer.text = "获取验证码";
            btn_bind_getCode.interactable = text.Length == 11;
            txt_bindcodeTimer.DOFade(btn_bind_getCode.interactable ? 1f : 0.6f, 0.01f);
            btn_bind.interactable = (input_bind_code.text.Length == 4) && (input_bind_phone.text.Length == 11);
            btn_bind.transform.Find("Text").gameObject.GetComponent<Text>().DOFade(btn_bind.interactable ? 1f : 0.6f, 0.01f);
        });

        // Code edits only recompute the login button; the countdown and the get-code button are
        // left alone.
        input_code.onValueChanged.AddListener((text) =>
        {
            btn_login.interactable = (text.Length >= 4) && (input_phone.text.Length == 11);
            btn_login.transform.Find("Text").gameObject.GetComponent<Text>().DOFade(btn_login.interactable ? 1f : 0.6f, 0.01f);
        });

        input_bind_code.onValueChanged.AddListener((text) =>
        {
            btn_bind.interactable = (text.Length >= 4) && (input_bind_phone.text.Length == 11);
            btn_bind.transform.Find("Text").gameObject.GetComponent<Text>().DOFade(btn_bind.interactable ? 1f : 0.6f, 0.01f);
        });

        // One-key phone login is offered only when DataManager reports OnekeyLoginBool and the
        // update has finished. The same condition is checked again after each OpenOnekeyLogin call
        // below.
        btn_phone.gameObject.SetActive(SingleFramework<DataManager>.Instance.OnekeyLoginBool && SingleFramework<MainManager>.Instance.isUpdateOver);

        // Opening the agreement switches to a portrait 1080x1920 reference and portrait
        // orientation. If a scan webview exists, it is hidden first and isneedOpenwechat is set so
        // that btn_agreementBack can bring it back.
        btn_agreement1.onClick.AddListener(()=>{
            if(canva == null){
                    GameObject masterGround = GameObject.FindGameObjectWithTag("MainCanvas");
                    canva = masterGround.GetComponent<CanvasScaler>();
            }
            canva.referenceResolution = new Vector2(1080f,1920);
            if (wechatObj_t) {
                U.Log("关闭扫码登录");
                isneedOpenwechat = true;
                wechatObj.gameObject.SetActive(false);
                wechatObj_t.GetComponent<WechatLoginviewUI>().HideWebview();
            }
            Global.SetRequestedPortrait();
            agreementPanel.SetActive(true);
            
        });
        // Only hides the scan webview and flags it for reopening; this button does not open the
        // agreement panel.
        btn_agreement2.onClick.AddListener(()=>{
            if (wechatObj_t) {
                U.Log("关闭扫码登录");
                isneedOpenwechat = true;
                wechatObj.gameObject.SetActive(false);
                wechatObj_t.GetComponent<WechatLoginviewUI>().HideWebview();
            }
        });
        // Restores the landscape 1920x1080 reference and orientation. If the scan webview was
        // hidden earlier, the flag is cleared and the webview reopens after 0.5 seconds.
        btn_agreementBack.onClick.AddListener(()=>{
            if(canva == null){
                    GameObject masterGround = GameObject.FindGameObjectWithTag("MainCanvas");
                    canva = masterGround.GetComponent<CanvasScaler>();
            }
            canva.referenceResolution = new Vector2(1920f,1080);
            agreementPanel.SetActive(false);
            if(isneedOpenwechat){
                isneedOpenwechat = false;
                DOVirtual.DelayedCall(0.5f,()=>{
                    WeChatLogin_onClick();
                });
            }
            Global.SetRequestedLandscapeOrientation();
            
        });

        // In password-page mode, one-key login is prepared at once, and btn_phone visibility is
        // recomputed from the value OnekeyLoginBool has after that call.
        if(SingleFramework<MainManager>.Instance.isshowpasswordpage){
            SingleFramework<DataManager>.Instance.OpenOnekeyLogin();
            btn_phone.gameObject.SetActive(SingleFramework<DataManager>.Instance.OnekeyLoginBool && SingleFramework<MainManager>.Instance.isUpdateOver);
            
        }
        // The agreement_Tip preference stays 0 until the dialog's Button1 is pressed. Until then,
        // the dialog loaded from Resources "Tips/agreement" appears on every start.
        if(PlayerPrefs.GetInt("agreement_Tip",0) == 0){
            int index = 0;
            // The first-run greeting starts at once with clip 0 and returns to idle after the
            // clip's length has passed.
            kekeicon.AnimationState.SetAnimation(0, "1talk", true);
            SingleFramework<AudioManager>.Instance.PlayAudio(AllAudioClips[index], AudioUIType.basics);
            kekeTween = DOVirtual.DelayedCall(AllAudioClips[index].length, () =>
            {
                kekeicon.AnimationState.SetAnimation(0, "idle", true);
            });
            GameObject agreement = Instantiate(Resources.Load("Tips/agreement"),transform) as GameObject;
            agreement.gameObject.SetActive(true);
            // Accepting hides the dialog and stores agreement_Tip=1, and prepares one-key login
            // once the update is over. On a pad without one-key login, it shows the WeChat button
            // and opens the scan webview directly.
            agreement.transform.Find("Tra/Button1").gameObject.GetComponent<Button>().onClick.AddListener(()=>{
                agreement.gameObject.SetActive(false);
                PlayerPrefs.SetInt("agreement_Tip",1);
                if(SingleFramework<MainManager>.Instance.isUpdateOver){
                    SingleFramework<DataManager>.Instance.OpenOnekeyLogin();
                    btn_phone.gameObject.SetActive(SingleFramework<DataManager>.Instance.OnekeyLoginBool && SingleFramework<MainManager>.Instance.isUpdateOver);
                }
                U.Log(Global.isPad+"Global.isPad");
                if(Global.isPad && !SingleFramework<DataManager>.Instance.OnekeyLoginBool){
                    btn_weChat.gameObject.SetActive(true);
                    WeChatLogin_onClick();
                }
            });
            // The cancel button inside the dialog's result box quits the application.
            agreement.transform.Find("MaskBlock_Result/Panel_Result/btnCancel").gameObject.GetComponent<Button>().onClick.AddListener(()=>{
                Application.Quit();
            });
            // Opens the agreement panel in portrait the same way btn_agreement1 does, but without
            // touching the scan webview.
            agreement.transform.Find("Tra/Button3").gameObject.GetComponent<Button>().onClick.AddListener(()=>{
                if(canva == null){
                        GameObject masterGround = GameObject.FindGameObjectWithTag("MainCanvas");
                        canva = masterGround.GetComponent<CanvasScaler>();
                }
                canva.referenceResolution = new Vector2(1080f,1920);
                Global.SetRequestedPortrait();
                agreementPanel.SetActive(true);
                
            });
            agreement.transform.Find("Tra/Button4").gameObject.GetComponent<Button>().onClick.AddListener(()=>{
            });
        }else{
            // On later starts the greeting waits 2 seconds before playing clip 0. kekeTween holds
            // the outer delay first and is then replaced by the inner one, so killing it within
            // those 2 seconds cancels the whole greeting.
            int index = 0;
            kekeTween = DOVirtual.DelayedCall(2f, () =>
            {
                kekeicon.AnimationState.SetAnimation(0, "1talk", true);
                SingleFramework<AudioManager>.Instance.PlayAudio(AllAudioClips[index], AudioUIType.basics);
                kekeTween = DOVirtual.DelayedCall(AllAudioClips[index].length, () =>
                {
                    kekeicon.AnimationState.SetAnimation(0, "idle", true);
                });
            });
        }

        // Cleared so that a fresh panel logs in by phone until GetAuthCode_onClick reports the
        // typed number as bound.
        IsBind = false;
    }
    /// <summary>
    /// 隐藏可可说话效果
    /// </summary>
    public void hidekekeTween() {
        // Does nothing if no greeting was ever scheduled. Otherwise it kills the delayed call,
        // forces idle and stops UI audio, even when the clip has already ended.
        if (kekeTween != null) {
            kekeTween.Kill();
            kekeicon.AnimationState.SetAnimation(0, "idle", true);
            SingleFramework<AudioManager>.Instance.StopUIAudio();
        }
    
    }
    /// <summary>
    ///微信登陆
    /// </summary>
    void WeChatLogin_onClick()
    {
        // Pads sign in by scanning in an embedded webview. Other devices authorize through the
        // share SDK and continue in OnAuthResultHandler.
        if(Global.isPad){
            //Pad上webview登录
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            // A new webview object is cloned from webviewUI on every call and kept in wechatObj_t,
            // which Close and the agreement buttons later hide.
            wechatObj_t = UnityEngine.Object.Instantiate(webviewUI.gameObject);
            wechatObj_t.gameObject.SetActive(true);

            wechatObj.gameObject.SetActive(true);
            btn_phoneSms.gameObject.SetActive(true);
            btn_weChat.gameObject.SetActive(false);
            // The child window named webViewWindow (2) stays hidden until the page returns a
            // scanned code.
            wechatObj.transform.Find("webViewWindow (2)").gameObject.SetActive(false);
            // Old listeners are cleared first so repeated calls do not stack handlers. The handler
            // hides the webview and swaps back to the WeChat button.
            btn_phoneSms.onClick.RemoveAllListeners();
            btn_phoneSms.onClick.AddListener(()=>{
                wechatObj.gameObject.SetActive(false);
                wechatObj_t.GetComponent<WechatLoginviewUI>().HideWebview();
                btn_weChat.gameObject.SetActive(true);
                btn_phoneSms.gameObject.SetActive(false);
            });
            
            // The current time from ToolKit.ConvertDateTimeToInt is appended to the page address
            // as its t query value.
            var time = ToolKit.ConvertDateTimeToInt(System.DateTime.Now);
            // When the page returns a code, a new wechatResult is created with only "unionidcode"
            // in it. needunionid is set so that the unionid in the reply gets copied back, and
            // WechatBind starts the server exchange.
            wechatObj_t.GetComponent<WechatLoginviewUI>().OpenWebviewWithRectobj("http://wap.login.example/scanLogin.html?t="+time,(code)=>{
                wechatResult = new Hashtable();
                wechatResult.Add("unionidcode", code);

                wechatObj_t.GetComponent<WechatLoginviewUI>().HideWebview();

                needunionid = true;
                wechatObj.transform.Find("webViewWindow (2)").gameObject.SetActive(true);
                isneedOpenwechat = true;
                WechatBind(wechatResult);
            });
            
        }else{
            //正常手机微信登录
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
            Global.shareSDK.Authorize(PlatformType.WeChat);
        }
        
        return;
    }
    void PhoneLogin()
    {
        // The callback receives false when one-key login cannot run, and shows a 1.5-second
        // message in that case; true is not handled here.
        NotificationTest.OpenOnekeyLogin((e) =>
        {
            if (!e)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("本机不支持手机号码一键登录", 1.5f);
            }
        });
    }

    /// <summary>
    /// Ends the waiting indicator started by HuaweiLogin_onClick. The unionid becomes the sole key
    /// of wechatResult, so the bind panel and skip button reuse it, and registration is tried
    /// before login.
    /// </summary>
    public void onHWSignIn(string unionid)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        var _params = new Hashtable();
        _params.Add("unionid", unionid);
        wechatResult = _params;
        HuaweiRegister(_params);
    }

    void HuaweiLogin_onClick()
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
        // Starts a native Android sign-in through AndroidJavaObject. onHWSignIn or a POST callback
        // ends the waiting indicator.
        var jo = new AndroidJavaObject("com.evdaro.cysalix.alipay.Alipay");
        jo.Call("HMLogin");
    }


    //微信授权回调
    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // Success with a non-empty table passes the SDK's own result table to WechatBind, so every
        // key added later lands in that same table. Success with an empty result only ends the
        // wait.
        if (state == ResponseState.Success)
        {
            if (result != null && result.Count > 0)
            {
                wechatResult = result;
                WechatBind(wechatResult);
                print("authorize success !Platform :" + type);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                print("authorize success !Platform :" + type);
            }
        }
        else if (state == ResponseState.Fail)
        {
            // On failure the result table is read for "stack" and "msg", and those are printed
            // after the failure tip is shown.
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            ShowLoginTip("登录失败");
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }else if(state == ResponseState.Cancel) {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            print("cancel !");
        }
    }

    void WechatLogin(Hashtable _params)
    {
        ishuawei = false;
        // Only a 200 HTTP status is handled. Any other status just ends the waiting indicator.
        StartCoroutine(ToolKit.PostHttp(Http.wechatLoginUrl, _params, (request) =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                var jd = LitJson.JsonMapper.ToObject(temp);
                // With the password page on and the message "登陆", the password step in
                // New_WechatLogin runs before Login. Otherwise Login runs with type 2, which sends
                // a new registration to BindPhoneNum.
                if(SingleFramework<MainManager>.Instance.isshowpasswordpage && jd["message"].ToString() == "登陆"){
                    New_WechatLogin(jd,2);
                }else{
                    if (needunionid)
                    {
                        // The reply's data field is itself a JSON string, so it is parsed a second
                        // time to read unionid. The key is added or overwritten so that later bind
                        // and skip requests carry it.
                        if (!wechatResult.ContainsKey("unionid"))
                        {
                            wechatResult.Add("unionid", LitJson.JsonMapper.ToObject(jd["data"].ToString())["unionid"].ToString());

                        }else
                        {
                            wechatResult["unionid"] = LitJson.JsonMapper.ToObject(jd["data"].ToString())["unionid"].ToString();
                        }
                        needunionid = false;
                    }
                    Login(jd,2);
                }
                

                
            }
        }));
    }

    void WechatBind(Hashtable _params)
    {
        ishuawei = false;
        // Adds the current UID under "id". Hashtable.Add throws if that key already exists, so a
        // given table can pass through here only once.
        _params.Add("id",Global.userInfo.UID);
        StartCoroutine(ToolKit.PostHttp(Http.wechatBindUrl, _params, (request) =>
        {
            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(temp);
                // Code 200 means the WeChat account now belongs to the current user. Nickname and
                // unionid are copied, with missing fields skipped by the empty catch, then either
                // the phone-bind step or LoginSuccess follows, depending on registerNeedPhone.
                if ((int.Parse(jd["code"].ToString()) == 200))
                {
                    LitJson.JsonData StructData = LitJson.JsonMapper.ToObject(jd["data"].ToString());
                    try
                    {
                        Global.userInfo.Nickname = StructData["nickname"].ToString();
                        Global.userInfo.unionid = StructData["unionid"].ToString();
                    }
                    catch { }
                    SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                    if (SingleFramework<MainManager>.Instance.registerNeedPhone)
                    {
                        BindPhoneNum();
                    }
                    else
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("登录成功", 1.5f);
                        LoginSuccess();
                    }
                    
                }
                else
                {
                    // Any other code falls back to WechatLogin with the same table. After a pad
                    // scan, the reply's unionid is copied in first, and needunionid stays set so
                    // WechatLogin can copy again.
                    if (needunionid)
                    {
                        if (!wechatResult.ContainsKey("unionid"))
                        {
                            wechatResult.Add("unionid", LitJson.JsonMapper.ToObject(jd["data"].ToString())["unionid"].ToString());

                        }
                        else
                        {
                            wechatResult["unionid"] = LitJson.JsonMapper.ToObject(jd["data"].ToString())["unionid"].ToString();
                        }
                    }
                    WechatLogin(wechatResult);

                    
                }
            }
        }));
    }



    void WechatRegister(Hashtable _params)
    {
        // Posts the accumulated table to Http.mobileBindUrl. Code 200 goes straight to
        // LoginSuccess, 304 shows ShowTip's bind-tip mask, and any other code shows the server
        // message for 1.5 seconds.
        StartCoroutine(ToolKit.PostHttp(Http.mobileBindUrl, _params, (request) =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(temp);

                if ((int.Parse(jd["code"].ToString()) == 200))
                {

                    LoginSuccess();
                }
                else if ((int)jd["code"] == 304)
                {
                    Debug.Log(jd["message"].ToString());

                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMaskBlock_BindTip();
                }
                else
                {
                    Debug.Log(jd["message"].ToString());
                    if (jd["message"] != null)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                    }
                    else
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！", 1.5f);
                    }
                }


            }
        }));
    }

    /// <summary>
    ///绑定鸿蒙账户
    /// </summary>
    void HuaweiRegister(Hashtable _params)
    {
        ishuawei = true;
        // An "invite" value is added only when absent, so any invite already in the table is kept.
        if (!_params.ContainsKey("invite")) { _params.Add("invite", "FFFFFF"); }
        StartCoroutine(ToolKit.PostHttp(Http.huaweiBind, _params, (request) =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                Debug.Log(temp);
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(temp);

                // Code 200 is handled as in WechatBind, except that only the nickname is copied.
                if ((int.Parse(jd["code"].ToString()) == 200))
                {
                    LitJson.JsonData StructData = LitJson.JsonMapper.ToObject(jd["data"].ToString());
                    try
                    {
                        Global.userInfo.Nickname = StructData["nickname"].ToString();
                    }
                    catch { }

                    SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                    if (SingleFramework<MainManager>.Instance.registerNeedPhone)
                    {
                        BindPhoneNum();
                    }
                    else {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("登录成功", 1.5f);
                        LoginSuccess();
                    }

                }
                else if ((int)jd["code"] == 304)
                {
                    Debug.Log(jd["message"].ToString());

                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);


                }
                else
                {
                    // Any other code retries the same table as a login through HuaweiLogin.
                    HuaweiLogin(_params);
                }


            }
        }));
    }

    /// <summary>
    ///账号登陆鸿蒙账户
    /// </summary>
    void HuaweiLogin(Hashtable _params)
    {
        ishuawei = true;
        // Code 200 goes through the password step when the password page is on, and to Login with
        // type 3 otherwise. 304 shows the bind-tip mask, and other codes show the server message.
        StartCoroutine(ToolKit.PostHttp(Http.huaweiLogin, _params, (request) =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(temp);

                if ((int.Parse(jd["code"].ToString()) == 200))
                {
                    if(SingleFramework<MainManager>.Instance.isshowpasswordpage){
                        New_WechatLogin(jd,3);
                    }else{
                        Login(jd,3);
                    }
                }
                else if ((int)jd["code"] == 304)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMaskBlock_BindTip();
                }
                else
                {
                    if (jd["message"] != null)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                    }
                    else
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！", 1.5f);
                    }
                }
            }
        }));
    }


    void Login_onClick()
    {

        // IsBind chooses the endpoint. When it is true, the typed number is bound to the current
        // UID; when it is false, the user logs in or registers by phone with profile fields taken
        // from Global.userInfo.
        if (IsBind)
        {
            var _params = new Hashtable();
            _params.Add("id", Global.userInfo.UID);
            _params.Add("mobile", input_phone.text);
            _params.Add("code", input_code.text);

            StartCoroutine(ToolKit.PostHttp(Http.mobileBindUrl, _params, (request) =>
            {
                if (request.responseCode == 200)
                {
                    string temp = request.downloadHandler.text;
                    var jd = LitJson.JsonMapper.ToObject(temp);

                    // A successful bind records the phone and the registered flag. It then hides
                    // the panel when WorldsManager exists, so OnDisable continues from there, or
                    // raises LoginSuccessAction directly. LoginSuccess is not called on this path.
                    if ((int)jd["code"] == 200)
                    {
                        Global.userInfo.Phone = input_phone.text;
                        Global.userInfo.IsRegister = true;

                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("登录成功", 1.5f);

                        if (SingleFramework<WorldsManager>.Instance1 != null)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            if (LoginSuccessAction != null)
                                LoginSuccessAction();
                        }
                    }
                    else
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                    }
                }
            }));
        }
        else
        {
            var _params = new Hashtable();
            _params.Add("mobile", input_phone.text);
            _params.Add("code", input_code.text);
            _params.Add("babyname", Global.userInfo.Name);
            // Sex is sent as 1 for "男" and 0 otherwise. user_id and study_stage are sent empty.
            _params.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);
            _params.Add("birthday", Global.userInfo.BirthDay);
            _params.Add("invite", "FFFFFF");
            _params.Add("app_v", Global.version);
            _params.Add("user_id", string.Empty);
            _params.Add("study_stage", string.Empty);

            StartCoroutine(ToolKit.PostHttp(Http.mobileloginUrl, _params, (request) =>
            {
                if (request.responseCode == 200)
                {
                    var temp = request.downloadHandler.text;
                    var jd = LitJson.JsonMapper.ToObject(temp);
                    U.Log("===================>"+jd["code"]);
                    // In password-page mode only a 200 reply goes through New_PhoneLogin; other
                    // codes go straight to Login, which shows the matching tip.
                    if(SingleFramework<MainManager>.Instance.isshowpasswordpage){
                        if(jd["code"].ToString()=="200"){
                            New_PhoneLogin(jd);
                        }else{
                            Login(jd);
                        }
                    }else{
                        Login(jd);
                    }
                }
            }));
        }
    }

    /// <summary>
    /// Hashes the UID, the fixed literal and the password joined in that order with Global.SHA1.
    /// New_PhoneLogin and New_WechatLogin compare this value against the stored password, and
    /// SavePassword sends it, so changing the order or the literal breaks existing passwords.
    /// </summary>
    string encryptPassword(string uid, string password)
    {
        return Global.SHA1(uid+"PASSWORD_SALT"+password);
    }

    /// <summary>
    /// Puts a password step between the phone reply and Login. The reply's data is parsed again to
    /// read password and id. An empty stored password opens the set-password panel; otherwise the
    /// typed password is hashed and checked locally.
    /// </summary>
    public void New_PhoneLogin(LitJson.JsonData jd){
        transform.Find("LoginPanel").gameObject.SetActive(false);
        transform.Find("btn_password").gameObject.SetActive(true);
        LitJson.JsonData jdd = LitJson.JsonMapper.ToObject(jd["data"].ToString());
        string password = jdd["password"].ToString();
        if(password == string.Empty){
            //显示密码编辑界面。
            GameObject PasswordEditPanel1 = transform.Find("PasswordEditPanel1").gameObject;
            PasswordEditPanel1.SetActive(true);
            Button btn_logint = PasswordEditPanel1.transform.Find("btn_login").gameObject.GetComponent<Button>();
            btn_logint.interactable = false;
            btn_logint.onClick.RemoveAllListeners();
            InputField input_password = PasswordEditPanel1.transform.Find("input_password").gameObject.GetComponent<InputField>();
            InputField input_password1 = PasswordEditPanel1.transform.Find("input_password1").gameObject.GetComponent<InputField>();
            // The set button turns on only when both fields have at least 8 characters and equal
            // lengths, and the text itself is compared on click. For example, "abcdefgh" and
            // "abcdefgi" enable the button, but the click shows the mismatch tip.
            input_password.onValueChanged.AddListener((text) =>
            {
                btn_logint.interactable = (text.Length >= 8) && (input_password1.text.Length >= 8) && (text.Length == input_password1.text.Length);
            });
            input_password1.onValueChanged.AddListener((text) =>
            {
                btn_logint.interactable = (text.Length >= 8) && (input_password.text.Length >= 8) && (text.Length == input_password.text.Length);
            });
            // SavePassword runs the validity check and the server update. Login with type 1 runs
            // only from its callback, after the server accepts the new password.
            btn_logint.onClick.AddListener(()=>{
                if(input_password.text == input_password1.text){
                    SavePassword(new System.Action(()=>{
                        Login( jd,1);
                    }),jdd["id"].ToString(),input_password.text);
                }else{
                    ShowLoginTip1("两次密码输入不一致哦，重新输入吧！");
                }
            });
        }else{
            GameObject PasswordPanel1 = transform.Find("PasswordPanel1").gameObject;
            PasswordPanel1.SetActive(true);
            Button btn_logint = PasswordPanel1.transform.Find("btn_login").gameObject.GetComponent<Button>();
            btn_logint.interactable = false;
            btn_logint.onClick.RemoveAllListeners();
            InputField input_password = PasswordPanel1.transform.Find("input_password").gameObject.GetComponent<InputField>();
            input_password.onValueChanged.AddListener((text) =>
            {
                btn_logint.interactable = (text.Length >= 8);
            });
            btn_logint.onClick.AddListener(()=>{
                // The hash is rebuilt from the reply's id and the typed text. Only an exact match
                // continues to Login.
                if(encryptPassword(jdd["id"].ToString(),input_password.text) == password){
                    Login(jd,1);
                }else{
                    ShowLoginTip("您的账户或密码错误，重新输入试试吧！");
                }
            });
            //不显示密码编辑界面
        }
    }
    public void CloseBind() {
        // Reopens the pad scan webview once if it was hidden for the bind step.
        if (isneedOpenwechat) {
            isneedOpenwechat = false;
            WeChatLogin_onClick();
        }
    }

    /// <summary>
    /// Works like New_PhoneLogin but uses PasswordEditPanel2 and PasswordPanel2, hides BindPanel
    /// instead of LoginPanel, and passes the caller's type (2 from WechatLogin, 3 from HuaweiLogin)
    /// on to Login.
    /// </summary>
    void New_WechatLogin(LitJson.JsonData jd,int type){
        transform.Find("BindPanel").gameObject.SetActive(false);
        transform.Find("btn_password").gameObject.SetActive(true);
        LitJson.JsonData jdd = LitJson.JsonMapper.ToObject(jd["data"].ToString());
        string password = jdd["password"].ToString();
        if(password == string.Empty){
            //显示密码编辑界面。
            GameObject PasswordEditPanel1 = transform.Find("PasswordEditPanel2").gameObject;
            PasswordEditPanel1.SetActive(true);
            Button btn_logint = PasswordEditPanel1.transform.Find("btn_login").gameObject.GetComponent<Button>();
            btn_logint.interactable = false;
            btn_logint.onClick.RemoveAllListeners();
            InputField input_password = PasswordEditPanel1.transform.Find("input_password").gameObject.GetComponent<InputField>();
            InputField input_password1 = PasswordEditPanel1.transform.Find("input_password1").gameObject.GetComponent<InputField>();
            input_password.onValueChanged.AddListener((text) =>
            {
                btn_logint.interactable = (text.Length >= 8) && (input_password1.text.Length >= 8) && (text.Length == input_password1.text.Length);
            });
            input_password1.onValueChanged.AddListener((text) =>
            {
                btn_logint.interactable = (text.Length >= 8) && (input_password.text.Length >= 8) && (text.Length == input_password.text.Length);
            });
            btn_logint.onClick.AddListener(()=>{
                if(input_password.text == input_password1.text){
                    SavePassword(new System.Action(()=>{
                        Login( jd,type);
                    }),jdd["id"].ToString(),input_password.text);
                }else{
                    ShowLoginTip1("两次密码输入不一致哦，重新输入吧！");
                }
            });
        }else{
            GameObject PasswordPanel1 = transform.Find("PasswordPanel2").gameObject;
            PasswordPanel1.SetActive(true);
            Button btn_logint = PasswordPanel1.transform.Find("btn_login").gameObject.GetComponent<Button>();
            btn_logint.interactable = false;
            btn_logint.onClick.RemoveAllListeners();
            InputField input_password = PasswordPanel1.transform.Find("input_password").gameObject.GetComponent<InputField>();
            input_password.onValueChanged.AddListener((text) =>
            {
                btn_logint.interactable = (text.Length >= 8);
            });
            btn_logint.onClick.AddListener(()=>{
                if(encryptPassword(jdd["id"].ToString(),input_password.text) == password){
                    Login(jd,type);
                }else{
                    ShowLoginTip("您的账户或密码错误，重新输入试试吧！");
                }
            });
            //不显示密码编辑界面
        }
    }

    void SavePassword(Action ac,string uid,string password){
        // If ToolKit.ChackPassword rejects the password, nothing is posted and ac never runs.
        // After that, the success tip is shown before the request is sent, and ac runs only if the
        // server answers code "200".
        if(!ToolKit.ChackPassword(password)){
            ShowLoginTip1("密码要求8位以上数字,字母大小写,特殊字符的组合哦");
            return;
        }
        ShowLoginTip("设置成功");

        var _params = new Hashtable();
        // Only the hash from encryptPassword is posted, together with the id.
        _params.Add("password", encryptPassword(uid,password));
        _params.Add("id", uid);
        StartCoroutine(ToolKit.PostHttp(Http.editInfo, _params, (request) =>
        {
            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                var jd = LitJson.JsonMapper.ToObject(temp);
                if (jd["code"].ToString() == "200") {
                    ac();
                }else {
                    ShowLoginTip(jd["message"].ToString());
                }
            }
        }));
    }

    void Bind_onClick()
    {
        // mobile and code are overwritten on every press so a retry sends the latest input. The
        // other profile keys are added only when missing, which keeps any value an earlier flow
        // already put in the table.
        if (wechatResult.ContainsKey("mobile"))
        {
            wechatResult["mobile"] = input_bind_phone.text;
        }
        else
        {
            wechatResult.Add("mobile", input_bind_phone.text);
        }
        if (wechatResult.ContainsKey("code"))
        {
            wechatResult["code"] = input_bind_code.text;
        }
        else
        {
            wechatResult.Add("code", input_bind_code.text);
        }
        if (!wechatResult.ContainsKey("babyname"))
        {
            wechatResult.Add("babyname", string.Empty);
        }
        if (!wechatResult.ContainsKey("sex"))
        {
            wechatResult.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);
        }
        if (!wechatResult.ContainsKey("birthday"))
        {
            wechatResult.Add("birthday", Global.userInfo.BirthDay);
        }
        if (!wechatResult.ContainsKey("invite"))
        {
            wechatResult.Add("invite", "FFFFFF");
        }
        if (!wechatResult.ContainsKey("app_v"))
        {
            wechatResult.Add("app_v", Global.version);
        }
        if (!wechatResult.ContainsKey("study_stage"))
        {
            wechatResult.Add("study_stage", string.Empty);
        }
        if (!wechatResult.ContainsKey("device_id"))
        {
            // device_id comes from SystemInfo.deviceUniqueIdentifier and is added only once per
            // table.
            wechatResult.Add("device_id", SystemInfo.deviceUniqueIdentifier);
        }
        if (ishuawei) {
            WechatRegister(wechatResult);
        }else {
            WechatRegister(wechatResult);
        }
        
        // After the request starts, a "nickname" entry, if present, is copied into
        // Global.userInfo.
        foreach (var item in wechatResult.Keys)
        {
            if (item.ToString() == "nickname")
            {
                Global.userInfo.Nickname = wechatResult[item].ToString();
            }
        }

    }
    
    void Skin_onClick()
    {
        // Skips phone binding: mobile and code left by an earlier bind attempt are removed,
        // missing profile keys are filled, and the table goes to HuaweiLogin or WechatRegister
        // according to ishuawei. BindPhoneNum also calls this directly when the bind panel is
        // turned off.
        if (wechatResult.Contains("mobile"))
        {
            wechatResult.Remove("mobile");
        }
        if (wechatResult.Contains("code"))
        {
            wechatResult.Remove("code");
        }
        if (!wechatResult.ContainsKey("sex"))
        {
            wechatResult.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);
        }
        if (!wechatResult.ContainsKey("birthday"))
        {
            wechatResult.Add("birthday", Global.userInfo.BirthDay);
        }
        if (!wechatResult.ContainsKey("invite"))
        {
            wechatResult.Add("invite", "FFFFFF");
        }
        if (!wechatResult.ContainsKey("app_v"))
        {
            wechatResult.Add("app_v", Global.version);
        }
        if (!wechatResult.ContainsKey("study_stage"))
        {
            wechatResult.Add("study_stage", string.Empty);
        }
        if (ishuawei)
        {
            HuaweiLogin(wechatResult);
        }
        else
        {
            WechatRegister(wechatResult);
        }


        foreach (var item in wechatResult.Keys)
        {
            if (item.ToString() == "nickname")
            {
                Global.userInfo.Nickname = wechatResult[item].ToString();
            }
        }

    }
    void GetAuthCode_onClick()
    {
        // First asks userMobilevalidateUrl about the number together with the current UID. An
        // answer of 200 sets IsBind and reports the code as sent. An answer of 303 clears IsBind
        // and sends a second request to mobilevalidateUrl, with the phone only, for a login code.
        var _params = new Hashtable();
        _params.Add("mobile", input_phone.text);
        _params.Add("id",Global.userInfo.UID);

        StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, _params, (request) =>
        {
            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                var jd = LitJson.JsonMapper.ToObject(temp);
                //已经绑定的用户
                if ((int)jd["code"] == 200)
                {
                    IsBind = true;
                    ShowLoginTip("验证码发送成功");
                }
                else if ((int)jd["code"] == 303)
                {
                    IsBind = false;
                    //用户未绑定，则获取验证码
                    if (!IsBind)
                    {
                        var _params1 = new Hashtable();
                        _params1.Add("mobile", input_phone.text);
                        StartCoroutine(ToolKit.PostHttp(Http.mobilevalidateUrl, _params1, (request1) =>
                        {
                            if (request1.responseCode == 200)
                            {
                                var temp1 = request1.downloadHandler.text;
                                var jd1 = LitJson.JsonMapper.ToObject(temp1);
                                if ((int)jd1["code"] == 200)
                                {
                                    ShowLoginTip("验证码发送成功");
                                }
                                else
                                {
                                    if (jd1["message"] != null)
                                    {
                                        ShowLoginTip(jd1["message"].ToString());
                                    }

                                    // When the second request fails, the countdown stops, timer
                                    // goes back to 60 and the button is re-enabled if the field
                                    // still holds 11 characters, so the user can ask again at
                                    // once.
                                    CancelInvoke("ReduceTimer");
                                    timer = 60;
                                    if (CheckPhoneLength())
                                    {
                                        btn_getCode.interactable = true;
                                    }

                                    txt_codeTimer.text = "获取验证码";
                                }
                            }
                        }));
                    }
                }
                else
                {
                    if (jd["message"] != null)
                    {
                        ShowLoginTip(jd["message"].ToString());
                    }
                }
            }
        }));
        // The countdown starts right away, before any reply arrives, and disables the button; the
        // failure branch above undoes this.
        StartTimer();
    }

    void GetBindAuthCode_onClick()
    {
        var _params = new Hashtable();
        _params.Add("mobile", input_bind_phone.text);
        _params.Add("id", Global.userInfo.UID);

        // Only the user-phone check is made here. Any non-200 answer stops the bind countdown and
        // re-enables the button for an 11-character number.
        StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, _params, (request) =>
        {
            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                var jd = LitJson.JsonMapper.ToObject(temp);
                //已经绑定的用户
                if ((int)jd["code"] == 200)
                {
                    ShowLoginTip("验证码发送成功");
                }
                else
                {
                    if (jd["message"] != null)
                    {
                        ShowLoginTip(jd["message"].ToString());
                    }

                    CancelInvoke("ReduceBindTimer");
                    timer = 60;
                    if (CheckBindPhoneLength())
                    {
                        btn_bind_getCode.interactable = true;
                    }

                    txt_bindcodeTimer.text = "获取验证码";
                }
            }
        }));
        // Disabled here because StartBindTimer switches off btn_getCode, not the bind panel's
        // button.
        btn_bind_getCode.interactable = false;
        StartBindTimer();
    }




    /// <summary>
    /// 开始倒计时
    /// </summary>
    public void StartTimer()
    {
        // InvokeRepeating with zero delay runs ReduceTimer at once, so the label shows 59
        // immediately and the count reaches 0 after 59 more ticks, roughly 59 seconds.
        timer = 60;
        _isSendCode = true;
        btn_getCode.interactable = false;
        //每隔一秒重复一次该方法就实现了倒计时效果
        InvokeRepeating("ReduceTimer", 0, 1);
    }

    /// <summary>
    /// Shared by both countdowns, so starting one count resets the number the other is showing.
    /// </summary>
    private int timer = 0;
    /// <summary>
    /// 减少计时
    /// </summary>
    private void ReduceTimer()
    {
        timer--;
        txt_codeTimer.text = "倒计时 " + timer + " s";
        // At zero the repeat is cancelled, and the button comes back only if the phone field still
        // holds 11 characters.
        if (timer <= 0)
        {
            CancelInvoke("ReduceTimer");
            if (CheckPhoneLength())
            {
                btn_getCode.interactable = true;
            }

            _isSendCode = false;
            txt_codeTimer.text = "获取验证码";
        }
    }



    /// <summary>
    /// 开始倒计时
    /// </summary>
    public void StartBindTimer()
    {
        // Same as StartTimer, but ticks ReduceBindTimer and updates the bind label, using the same
        // timer field.
        timer = 60;
        _isSendCode = true;
        btn_getCode.interactable = false;
        //每隔一秒重复一次该方法就实现了倒计时效果
        InvokeRepeating("ReduceBindTimer", 0, 1);
    }
    /// <summary>
    /// 减少计时
    /// </summary>
    private void ReduceBindTimer()
    {
        timer--;
        txt_bindcodeTimer.text = "倒计时 " + timer + " s";
        if (timer <= 0)
        {
            CancelInvoke("ReduceBindTimer");
            if (CheckBindPhoneLength())
            {
                btn_bind_getCode.interactable = true;
            }

            _isSendCode = false;
            txt_bindcodeTimer.text = "获取验证码";
        }
    }

    private bool CheckPhoneLength()
    {
        // Only the length is tested; the characters themselves are not checked.
        return input_phone.text.Length == 11;
    }

    private bool CheckBindPhoneLength()
    {
        return input_bind_phone.text.Length == 11;
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void Login(LitJson.JsonData jd,int type = 1)
    {
        // Routes the reply by code. 200 fills Global.userInfo from data, 304 reports that there is
        // no account, 201 goes to phone binding, and any other code shows the server message.
        if (jd["code"].Equals(200))
        {
            LitJson.JsonData StructData = LitJson.JsonMapper.ToObject(jd["data"].ToString());
            // Each field is copied in its own try, so a missing or null field skips only that
            // field and the rest still load.
            try
            {
                Global.userInfo.IsRegister = true;
                // When the returned id differs from the stored UID, saved data and the user
                // profile are refreshed with null callbacks. This comparison has to happen before
                // UID is overwritten on the next line.
                if (Global.userInfo.UID != StructData["id"].ToString())
                {
                    // 先获取云端数据
                    PreferencesFactory.DownLoadData(null);
                    SingleFramework<DataManager>.Instance.GetUserInfo(null);
                }
                Global.userInfo.UID = StructData["id"].ToString();
            }
            catch { }
            try
            {
                int sex;
                // Any value other than 1 maps to "女". That includes text that cannot be parsed,
                // because TryParse then leaves 0.
                int.TryParse(StructData["sex"].ToString(), out sex);
                if (sex == 1)
                {
                    Global.userInfo.Sex = "男";
                }
                else
                {
                    Global.userInfo.Sex = "女";
                }
                
            }
            catch { }
            try
            {
                Global.userInfo.Name = StructData["baby_name"].ToString();
            }
            catch
            { }
            try
            {
                Global.userInfo.Invite = StructData["invite_code"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.Create_Time = StructData["create_time"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.AppV = StructData["app_v"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.Channel = StructData["channel"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.unionid = StructData["unionid"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.FilePath = StructData["file_path"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.Phone = StructData["phone"].ToString();
            }
            catch { }
            try
            {
                Global.userInfo.Nickname = StructData["nickname"].ToString();
            }
            catch { }

            //学习阶段
            try
            {
                Global.userInfo.StudyStage = StructData["study_stage"].ToString();
            }
            catch { }
            //学习真实阶段
            try
            {
                Global.userInfo.TrueStudyStage = StructData["true_stage"].ToString();
            }
            catch { }
            //首次学习阶段
            try
            {
                Global.userInfo.FirstStage = StructData["first_stage"].ToString();
            }
            catch { }
            //推荐码
            try
            {
                Global.userInfo.Rec_ID = StructData["rec_id"].ToString();
            }
            catch { }

            string str = jd["message"].ToString();

            // The message "登陆" marks an existing account. Any other message counts as a
            // registration and fires the "__register" analytics event, and type 2 then asks for a
            // phone bind instead of finishing.
            if (str != "登陆")
            {
                Dictionary<string, string> logindic = new Dictionary<string, string>();
                logindic.Add("userid", Global.userInfo.UID);
                            Umeng.Analytics.Event("__register", logindic);
                            Umeng.GA.ProfileSignIn(Global.userInfo.UID);
                if(type == 2){
                    BindPhoneNum();
                }else{
                    LoginSuccess();
                    ShowLoginTip("登录成功");
                }
            }
            else if (str == "登陆")
            {
                ShowLoginTip("登录成功");
                Dictionary<string, string> logindic = new Dictionary<string, string>();
                logindic.Add("userid", Global.userInfo.UID);
                            Umeng.Analytics.Event("__login", logindic);
                            Umeng.GA.ProfileSignIn(Global.userInfo.UID);
                // Every branch of this nested check ends in LoginSuccess, so an existing account
                // always completes login here.
                if (string.IsNullOrEmpty(Global.userInfo.AppV))
                {
                    if (Global.userInfo.Name == "可可&")
                    {
                        LoginSuccess();
                    }
                    else
                    {
                        LoginSuccess();
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(Global.userInfo.Phone))
                    {
                        LoginSuccess();
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(Global.userInfo.StudyStage))
                        {

                            LoginSuccess();
                        }
                        else
                        {
                            if (Global.userInfo.Name == "可可&")
                            {
                            LoginSuccess();
                            }
                            else
                            {
                                LoginSuccess();
                            }
                        }
                    }
                }
            }
        }
        else if (jd["code"].Equals(304))
        {
            ShowLoginTip("您未注册星点账号");
        }
        else if (jd["code"].Equals(201))
        {
            BindPhoneNum();
        }
        else
        {
            ShowLoginTip(jd["message"].ToString());
        }
    }

        void LoginSuccess()
    {
        // Logs an event named from Global.LoginType and marks the user registered. It then removes
        // the file at Global.filePath before downloading saved data. LoginSuccessAction and hiding
        // the panel both wait for that download's callback.
        ToolKit.UM_Event("Login_" + Global.LoginType);

        Global.userInfo.IsRegister = true;

        if (File.Exists(Global.filePath))
        {
            File.Delete(Global.filePath);
        }

         SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
        PreferencesFactory.DownLoadData((e) =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            if (LoginSuccessAction != null)
                LoginSuccessAction();
            if (SingleFramework<WorldsManager>.Instance1 != null)
            {
                gameObject.SetActive(false);
            }
        });
    }
    void EditerName()
    {
        // Hides both panels. If a greeting was scheduled, it replaces it with clip 2 and the talk
        // animation, which returns to idle after the clip's length.
        BindPanel.SetActive(false);
        loginPanel.SetActive(false);
        if (kekeTween!=null) {
            kekeTween.Kill();
            SingleFramework<AudioManager>.Instance.PlayAudio(AllAudioClips[2], AudioUIType.basics);
            kekeicon.AnimationState.SetAnimation(0, "1talk", true);
            kekeTween = DOVirtual.DelayedCall(AllAudioClips[2].length,()=> {
                kekeicon.AnimationState.SetAnimation(0, "idle", true);
            
            });
        }
       
        input_name.onValueChanged.AddListener((text) =>
        {
        });

        // Names are checked with ChackName only when editing ends. A failure just shows a tip; the
        // text stays in the field.
        input_name.onEndEdit.AddListener((text) =>
        {
            if (!ChackName(text))
            {
                ShowLoginTip("不可输入特殊字符");
            }
        });
    }

    void BindPhoneNum()
    {
        Debug.Log("这里触发了绑定手机号");
        // registerShowBindPhone decides whether the bind panel and its close button appear. When
        // it is off, the phone step is skipped through Skin_onClick and the mascot is left as it
        // is.
        if (SingleFramework<MainManager>.Instance.registerShowBindPhone) {
            loginPanel.SetActive(false);
            transform.Find("btn_bind_close").gameObject.SetActive(true);
            BindPanel.SetActive(true);
        }else {
            Skin_onClick();
            return;
        }
        if (kekeTween != null) {
            kekeTween.Kill();
            SingleFramework<AudioManager>.Instance.PlayAudio(AllAudioClips[1], AudioUIType.basics);
            kekeicon.AnimationState.SetAnimation(0, "1talk", true);
            kekeTween = DOVirtual.DelayedCall(AllAudioClips[1].length, () => {
                kekeicon.AnimationState.SetAnimation(0, "idle", true);

            });
        }
    }

    private bool ChackName(string name)
    {
        // Accepts A-Z, a-z and characters strictly between 0x4e00 and 0x9fa5; digits, spaces and
        // punctuation fail. An empty string passes. For example, "Keke" passes, while "Keke1"
        // fails at '1'.
        for (int i = 0; i < name.Length; i++)
        {
            if (name[i] > (char)0x4e00 && name[i] < (char)0x9fa5)
            {
                continue;
            }
            else if (((name[i] >= 'A' && name[i] <= 'Z') || (name[i] >= 'a' && name[i] <= 'z')))
            {
                continue;
            }
            else
            {
                return false;
            }
        }
        return true;
    }
    void ShowLoginTip(string tip)
    {
        // Shows the tip's parent and hides it 2 seconds later. A second call within that window
        // replaces the text, but the first timer still hides it. For example, calls at 0 s and 1 s
        // hide the tip at 2 s.
        txt_tip.text = tip;
        txt_tip.transform.parent.gameObject.SetActive(true);
        DOVirtual.DelayedCall(2, () =>
        {
            // The check covers a panel destroyed before the delay fires, since OnDisable can
            // destroy this object.
            if (txt_tip != null)
                txt_tip.transform.parent.gameObject.SetActive(false);
        });
    }
    void ShowLoginTip1(string tip)
    {
        // Same timing as ShowLoginTip, used for the password-setting messages on the second tip
        // label.
        txt_tip1.text = tip;
        txt_tip1.transform.parent.gameObject.SetActive(true);
        DOVirtual.DelayedCall(2, () =>
        {
            if (txt_tip != null)
                txt_tip1.transform.parent.gameObject.SetActive(false);
        });
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        // Deactivating runs OnDisable immediately, before the scan webview is hidden.
        gameObject.SetActive(false);
        if (wechatObj_t != null)
        {
            wechatObj_t.GetComponent<WechatLoginviewUI>().HideWebview();
        }
    }

    void OnDisable()
    {
        // Runs on every deactivation, including Close, a successful bind and LoginSuccess, and
        // always stops UI audio first. Nothing more happens unless the user is registered.
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        if (Global.userInfo.IsRegister)
        {

            // With WorldsManager present, the panel destroys itself and refreshes saved data, user
            // info and home courses in that nested order, then resets WorldsManager and sends the
            // stage-selection message. Without WorldsManager, LoginSuccessAction is raised
            // instead.
            if (SingleFramework<WorldsManager>.Instance1 != null)
            {
                Destroy(gameObject);
                SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
            
                PreferencesFactory.DownLoadData((e) => {
                    SingleFramework<DataManager>.Instance.GetUserInfo(()=> {
                        SingleFramework<HomeCourseDataManger>.Instance.get_home_course_show(()=> {
                            SingleFramework<WorldsManager>.Instance.ResetMessage();
                            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipBeginMessage("阶段选择", true));
                        } ); //在游戏中老用户打开刷新首页课程状态
                    } );
                });
               
            }
            else
            {
                if (LoginSuccessAction != null)
                    LoginSuccessAction();

            }
        }
    }


    void Update()
    {
        
    }
}
