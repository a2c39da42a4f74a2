/*
 * Drives a page that registers or logs a user in by phone code or by WeChat authorization, and
 * also binds a phone number to an account. Controls are looked up once, their events are wired,
 * and requests go out through coroutines whose callbacks parse the JSON reply. Phone-code and
 * WeChat replies pass through Login, which copies the returned account fields into
 * Global.userInfo, records an analytics event and calls RegisterSuccess; a successful bind calls
 * RegisterSuccess directly. RegisterSuccess then downloads the user's saved file if one is named
 * and loads the loading scene. LoginPager.isLogin decides throughout whether the page acts as
 * register or login. Two countdowns, one per get-code button, share the timer field and are
 * started and stopped by method name.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using XLua;
using UnityEngine.UI;
using GameFramework.Preferences;
using UnityEngine.SceneManagement;
using LitJson;
using DG.Tweening;
using cn.sharesdk.unity3d;

/// <summary>
/// XLua's Hotfix attribute marks this class so its methods can be patched from Lua at run time.
/// </summary>
[Hotfix]
public class RegisterPager : BasePager<RegisterPager>
{
  

    /// <summary>
    /// Each control is paired with a path relative to this page's transform. InitComponent resolves
    /// the paths once, so renaming a node in the prefab makes Find return null and the GetComponent
    /// call throw.
    /// </summary>
    private Button _Button_Btn_HaveAccount;
    private const string _str_Button_Btn_HaveAccount = "RegisterPage/Image_Down/Btn_HaveAccount";
    private InputField _InputField_Input_PhoneNumber;
    private const string _str_InputField_Input_PhoneNumber = "RegisterPage/Image_Down/PhoneNumber/Input_PhoneNumber";
    private InputField _InputField_Input_AuthCode;
    private const string _str_InputField_Input_AuthCode = "RegisterPage/Image_Down/AuthCode/Input_AuthCode";
    private Button _Button_Btn_GetAuthCode;
    private const string _str_Button_Btn_GetAuthCode = "RegisterPage/Image_Down/AuthCode/Btn_GetAuthCode";
    private Text _Text_text_AuthCodeTips;
    private const string _str_Text_text_AuthCodeTips = "RegisterPage/Image_Down/AuthCode/Btn_GetAuthCode/Text";
    private InputField _InputField_Input_InvitationCode;
    private const string _str_InputField_Input_InvitationCode = "RegisterPage/Image_Down/InvitationCode/Input_InvitationCode";
    private Button _Button_Btn_AgreementTips;
    private const string _str_Button_Btn_AgreementTips = "RegisterPage/Image_Down/Agreement/Btn_AgreementTips";
    private Button _Button_Btn_LoginOK;
    private const string _str_Button_Btn_LoginOK = "RegisterPage/Image_Down/Btn_LoginOK";
    private Button _Button_Btn_WeChatLogin;
    private const string _str_Button_Btn_WeChatLogin = "RegisterPage/Image_Down/Btn_WeChatLogin";

    /// <summary>
    /// These controls belong to the bind-phone panel and are separate from the register and login
    /// inputs above.
    /// </summary>
    private InputField _InputField_BindPhone;
    private const string _InputField_BindPhonePath = "RegisterPage/bindPhone/inputPhone/Input";
    private InputField _InputField_BindPhoneAuthCode;
    private const string _InputField_BindPhoneAuthCodePath = "RegisterPage/bindPhone/AuthCode/Input_AuthCode";
    private Button _Btn_BindPhoneGetAuthCode;
    private const string _Btn_BindPhoneGetAuthCodePath = "RegisterPage/bindPhone/AuthCode/Btn_GetAuthCode";
    private Button _Btn_BindPhone;
    private const string _Btn_BindPhonePath = "RegisterPage/bindPhone/Button";

    private Text _txt_LoginOK;
    private Text _txt_WeChatLogin;
    private Text _txt_title;
    /// <summary>
    /// Holds the seconds left in whichever countdown is running; ReduceTimer and ReduceTimer2 both
    /// decrement this one field.
    /// </summary>
    int timer;
    /// <summary>
    /// True while the main code countdown runs, so that typing in the phone field does not
    /// re-enable the get-code button early.
    /// </summary>
    bool _isSendCode;
    /// <summary>
    /// Prefix of the success message shown by RegisterSuccess; the constructor, Show and Login all
    /// reassign it according to the current mode.
    /// </summary>
    string successTip;
    public RegisterPager()
    {
        successTip = "注册";
    }

    public override int pagerID { get { return 1002; } }

    public override void _Start()
    {
        // The callback is registered before base._Start, so the result of Authorize from the
        // WeChat button reaches OnAuthResultHandler.
        Global.shareSDK.authHandler = OnAuthResultHandler;

        base._Start();
    }

    /// <summary>
    /// 初始化控件，查找对象比重影速度，对象只查找1次
    /// </summary>
    public override void InitComponent()
    {
        // Every lookup depends on the path constants matching the prefab hierarchy.
        _Button_Btn_HaveAccount = transform.Find(_str_Button_Btn_HaveAccount).GetComponent<Button>();
        _InputField_Input_PhoneNumber = transform.Find(_str_InputField_Input_PhoneNumber).GetComponent<InputField>();
        _InputField_Input_AuthCode = transform.Find(_str_InputField_Input_AuthCode).GetComponent<InputField>();
        _Button_Btn_GetAuthCode = transform.Find(_str_Button_Btn_GetAuthCode).GetComponent<Button>();
        _Text_text_AuthCodeTips = transform.Find(_str_Text_text_AuthCodeTips).GetComponent<Text>();
        _InputField_Input_InvitationCode = transform.Find(_str_InputField_Input_InvitationCode).GetComponent<InputField>();
        _Button_Btn_AgreementTips = transform.Find(_str_Button_Btn_AgreementTips).GetComponent<Button>();
        _Button_Btn_LoginOK = transform.Find(_str_Button_Btn_LoginOK).GetComponent<Button>();
        _Button_Btn_WeChatLogin = transform.Find(_str_Button_Btn_WeChatLogin).GetComponent<Button>();

        _InputField_BindPhone = transform.Find(_InputField_BindPhonePath).GetComponent<InputField>();
        _InputField_BindPhoneAuthCode = transform.Find(_InputField_BindPhoneAuthCodePath).GetComponent<InputField>();
        _Btn_BindPhoneGetAuthCode = transform.Find(_Btn_BindPhoneGetAuthCodePath).GetComponent<Button>();
        _Btn_BindPhone = transform.Find(_Btn_BindPhonePath).GetComponent<Button>();
        // Button captions are the buttons' first child Text, which Show rewrites for register or
        // login mode.
        _txt_LoginOK = _Button_Btn_LoginOK.transform.GetComponentInChildren<Text>();
        _txt_WeChatLogin = _Button_Btn_WeChatLogin.transform.GetComponentInChildren<Text>();
        _txt_title = transform.Find("RegisterPage/Image_Down/Text").GetComponent<Text>();
        // Hides the whole invitation row by deactivating the input's parent object.
        _InputField_Input_InvitationCode.transform.parent.gameObject.SetActive(false);
       
    }
    /// <summary>
    /// 绑定事件
    /// </summary>
    public override void BindingEvent()
    {
        _Button_Btn_HaveAccount.onClick.AddListener(Button_Btn_HaveAccount_onClick);
        _Button_Btn_GetAuthCode.onClick.AddListener(Button_Btn_GetAuthCode_onClick);
        _Button_Btn_AgreementTips.onClick.AddListener(Button_Btn_AgreementTips_onClick);
        _Button_Btn_LoginOK.onClick.AddListener(Button_Btn_LoginOK_onClick);
        _Button_Btn_WeChatLogin.onClick.AddListener(Button_Btn_WeChatLogin_onClick);

        // The login button is re-evaluated on every edit. The get-code button is enabled only when
        // the length is exactly 11, and only while no countdown is running.
        _InputField_Input_PhoneNumber.onValueChanged.AddListener((z) =>
        {
            CheckInputInfo();
            if (_isSendCode)
            {
                return;
            }
            _Button_Btn_GetAuthCode.interactable = _InputField_Input_PhoneNumber.text.Length == 11 ?true : false;
        });
        // Edits to the code field only affect whether the login button is enabled.
        _InputField_Input_AuthCode.onValueChanged.AddListener((z) =>
        {
            CheckInputInfo();
        });
        // In the bind panel, the get-code button needs an 11-character phone number. The bind
        // button is re-checked only when the code field changes, and needs a code of at least 4
        // characters.
        _InputField_BindPhone.onValueChanged.AddListener((text) =>
        {
            _Btn_BindPhoneGetAuthCode.interactable = text.Length == 11;
        });
        _InputField_BindPhoneAuthCode.onValueChanged.AddListener((text) =>
        {
            _Btn_BindPhone.interactable = (_InputField_BindPhone.text.Length == 11) && (text.Length >= 4);
        });
        // Posts mobile and user id, then disables the button and starts countdown type 2 at once,
        // without waiting for the reply.
        _Btn_BindPhoneGetAuthCode.onClick.AddListener(()=> {
            var t = new Hashtable();
            t.Add("mobile", _InputField_BindPhone.text);
            t.Add("id", Global.userInfo.UID);
            Action<UnityWebRequest> zs = request =>
            {
                if (request.responseCode == 200L)
                {
                    var result = request.downloadHandler.text;
                    JsonData jd = JsonMapper.ToObject(result);
                    // The HTTP status and the JSON code are separate checks; only a 200 HTTP
                    // status reaches this parse.
                    if ((int)jd["code"] == 200)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功", 1.5f);
                    }
                    else
                    {
                        if (jd["message"] != null)
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                        // A rejected request stops and resets the bind countdown so the user can
                        // retry at once. A non-200 HTTP status leaves the countdown running.
                        CancelInvoke("ReduceTimer2");
                        timer = 60;
                        if (_InputField_BindPhone.text.Length == 11)
                        {
                            _Btn_BindPhoneGetAuthCode.interactable = true;
                        }
                        _Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
                    }
                }
            };
            StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, t , zs));
            _Btn_BindPhoneGetAuthCode.interactable = false;
            StartTimer(2);
        });
        // Posts id, mobile and code. On JSON code 200 the phone is stored locally and
        // RegisterSuccess runs without going through Login.
        _Btn_BindPhone.onClick.AddListener(()=> {
            var t = new Hashtable();
            t.Add("id", Global.userInfo.UID);
            t.Add("mobile", _InputField_BindPhone.text);
            t.Add("code", _InputField_BindPhoneAuthCode.text);
            Action<UnityWebRequest> zs = request =>
            {
                if (request.responseCode == 200L)
                {
                    var result = request.downloadHandler.text;
                    JsonData jd = JsonMapper.ToObject(result);
                    if ((int)jd["code"] == 200)
                    {
                        Global.userInfo.Phone = _InputField_BindPhone.text;
                        RegisterSuccess();
                    }
                    else if (jd["message"] != null)
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                    else
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！", 1.5f);
                }
                else
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！", 1.5f);
            };
            StartCoroutine(ToolKit.PostHttp(Http.mobileBindUrl, t, zs));
        });
    }

    /// <summary>
    /// Receives the ShareSDK authorization outcome. On success with data, it adds the same register
    /// fields the phone path sends to the authorization table and posts the whole table as JSON.
    /// Failure and cancel only clear the waiting indicator and report.
    /// </summary>
    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {

        if (state == ResponseState.Success)
        {

            if (result != null && result.Count > 0)
            {

                print("authorize success !" + "Platform :" + type);
                result.Add("mobile", _InputField_Input_PhoneNumber.text);
                result.Add("code", _InputField_Input_AuthCode.text);
                result.Add("babyname", Global.userInfo.Name);
                // Sex is sent as 1 for the label that Login assigns when the server returns 1, and
                // as 0 otherwise, so the value round-trips.
                result.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);
                result.Add("birthday", Global.userInfo.BirthDay);
                result.Add("invite", "FFFFFF");
                

                // device_id is taken from SystemInfo.deviceUniqueIdentifier when idfa equals this
                // fixed value, and from idfa otherwise.
                if (SingleFramework<DataManager>.Instance.idfa == "00000000-0000-0000-0000-000000000000")
                {
                    result.Add("device_id", SystemInfo.deviceUniqueIdentifier);
                }
                else
                {
                    result.Add("device_id", SingleFramework<DataManager>.Instance.idfa);
                }

                // The table is serialized here before the coroutine starts, so the nickname loop
                // below does not change the sent body. Login may later overwrite the nickname with
                // the server's value.
                StartCoroutine(WechatLogin(MiniJSON.jsonEncode(result)));
                
                foreach (var v in result.Keys)
                {
                    if (v.ToString() == "nickname")
                    {
                        Global.userInfo.Nickname = result[v].ToString();
                    }
                }
            }
            else
            {
                // Success without any result data ends the waiting indicator and sends nothing.
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                MonoBehaviour.print("authorize success !" + "Platform :" + type);
            }
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            // The failure message depends on whether the page is in login or register mode.
            if(BasePager<LoginPager>.Instance.isLogin)
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("登录失败", 1.5f);
            else
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("注册失败", 1.5f);
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            print("cancel !");
        }
    }

    /// <summary>
    /// Sends the JSON string as a raw UTF-8 POST body with a JSON content type and shows the
    /// waiting indicator for the length of the request. Only HTTP 200 is passed to Login; other
    /// statuses are just logged.
    /// </summary>
    IEnumerator WechatLogin(string json)
    {
        var www = new UnityWebRequest(Http.wechatLoginUrl, "POST");
        www.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(json));
        www.downloadHandler = new DownloadHandlerBuffer();
        www.SetRequestHeader("Content-Type", "application/json");
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
        yield return www.SendWebRequest();
        Debug.Log("Status Code: " + www.responseCode);
        // The waiting indicator is ended here for every status, because the WeChat button started
        // it.
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        if (www.responseCode == 200L)
        {
            Debug.Log(www.downloadHandler.text);
            var result = www.downloadHandler.text;
            JsonData jd = JsonMapper.ToObject(result);
            Login(jd);
        }
        else
        {
            Debug.Log(www.downloadHandler.text);
        }

    }

    /// <summary>
    /// The agreement row is shown only in register mode.
    /// </summary>
    public override void BeforeShow()
    {
        if (BasePager<LoginPager>.Instance.isLogin)
        {
            transform.Find("RegisterPage/Image_Down/Agreement").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("RegisterPage/Image_Down/Agreement").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides this page, shows LoginPager, then picks the LoginPager action from this button's
    /// current label. Show writes that label, so the compared string must stay identical to the one
    /// Show sets in login mode.
    /// </summary>
    public void Button_Btn_HaveAccount_onClick()
    {
        Hide();
        if (BasePager<LoginPager>.Instance.isLogin)
        {
            BasePager<LoginPager>.Instance.Show();
            Text _Button_Btn_haveAccountTxt = _Button_Btn_HaveAccount.GetComponent<Text>();
            if (_Button_Btn_haveAccountTxt.text == "没有账户，去注册")
                BasePager<LoginPager>.Instance.Button_Btn_SubmitInfo_onClick();
            else
                BasePager<LoginPager>.Instance.Button_Btn_HaveAccountLogin_onClick();
        }
        else
        {
            BasePager<LoginPager>.Instance.Show();
            Text _Button_Btn_haveAccountTxt = _Button_Btn_HaveAccount.GetComponent<Text>();
            if (_Button_Btn_haveAccountTxt.text == "没有账户，去注册")
                BasePager<LoginPager>.Instance.Button_Btn_SubmitInfo_onClick();
            else
                BasePager<LoginPager>.Instance.Button_Btn_HaveAccountLogin_onClick();
        }
    }

    /// <summary>
    /// Requests a code by GET with the mobile parameter and starts countdown type 1 immediately,
    /// before the reply arrives.
    /// </summary>
    void Button_Btn_GetAuthCode_onClick()
    {
        var getMobilevalidate = new HttpGetMode(Http.mobilevalidateUrl);
        getMobilevalidate.addParam("mobile", _InputField_Input_PhoneNumber.text);
        Action<UnityWebRequest> zs = request =>
        {
            if (request.responseCode == 200L)
            {
                var result = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(result);
                if ((int)jd["code"] == 200)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功", 1.5f);
                }
                else
                {
                    if (jd["message"] != null)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                    }
                    // On rejection the countdown is cancelled and _isSendCode is cleared, which
                    // lets the phone field listener toggle the button again.
                    CancelInvoke("ReduceTimer");
                    timer = 60;
                    _isSendCode = false;
                    if (_InputField_Input_PhoneNumber.text.Length == 11)
                    {
                        _Button_Btn_GetAuthCode.interactable = true;
                    }
                    _Text_text_AuthCodeTips.text = "获取验证码";
                }
            }
        };
        StartCoroutine(ToolKit.GetHttp(getMobilevalidate.Url, zs));
        StartTimer();
    }

    void Button_Btn_AgreementTips_onClick()
    {

    }
    /// <summary>
    /// Posts the same fields as the WeChat path, without authorization data or device id. Only an
    /// HTTP 200 reply reaches Login.
    /// </summary>
    void Button_Btn_LoginOK_onClick()
    {
        var param = new Hashtable();
        param.Add("mobile", _InputField_Input_PhoneNumber.text);
        param.Add("code", _InputField_Input_AuthCode.text);
        param.Add("babyname", Global.userInfo.Name);
        param.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);
        param.Add("birthday", Global.userInfo.BirthDay);
        param.Add("invite", "FFFFFF");

        Action<UnityWebRequest> zs = request =>
        {
            if (request.responseCode == 200L)
            {
                var result = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(result);
                Login(jd);
            }
        };

        StartCoroutine(ToolKit.PostHttp(Http.mobileloginUrl,param, zs));
    }

    /// <summary>
    /// The waiting indicator started here is ended by OnAuthResultHandler on failure, cancel or
    /// empty data, or by WechatLogin after its request.
    /// </summary>
    public void Button_Btn_WeChatLogin_onClick()
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
        Global.shareSDK.Authorize(PlatformType.WeChat);
    }
    /// <summary>
    /// Requires exactly 11 phone characters and exactly 4 code characters. For example, "1234"
    /// enables the button and "12345" disables it, whereas the bind panel accepts 4 or more.
    /// </summary>
    void CheckInputInfo()
    {
        if (_InputField_Input_PhoneNumber.text.Length == 11 && _InputField_Input_AuthCode.text.Length == 4)
        {
            _Button_Btn_LoginOK.interactable = true;
        }
        else
        {
            _Button_Btn_LoginOK.interactable = false;
        }
    }

    /// <summary>
    /// Type 1 drives the main get-code button and type 2 the bind button; any other value only
    /// resets timer. A first delay of 0 makes the first tick run at once, so the label starts at
    /// 59.
    /// </summary>
    public void StartTimer(int type = 1)
    {
        timer = 60;
        if (type == 1)
        {
            _isSendCode = true;
            _Button_Btn_GetAuthCode.interactable = false;
            // The method name string must match ReduceTimer exactly, because InvokeRepeating and
            // CancelInvoke look it up by name.
            InvokeRepeating("ReduceTimer", 0, 1.0f);
        }
        else if (type == 2)
        {
            InvokeRepeating("ReduceTimer2", 0, 1.0f);        
        }
    }
    /// <summary>
    /// Starting from 60, the first tick shows 59. After the 60th tick timer reaches 0: the repeat
    /// is cancelled, the caption is restored, and the button is re-enabled only if the phone field
    /// still holds 11 characters.
    /// </summary>
    void ReduceTimer()
    {
        timer--;
        _Text_text_AuthCodeTips.text = "倒计时 " + timer + " s";
        if (timer <= 0)
        {
            CancelInvoke("ReduceTimer");
            if (_InputField_Input_PhoneNumber.text.Length == 11)
            {
                _Button_Btn_GetAuthCode.interactable = true;
            }
            _isSendCode = false;
            _Text_text_AuthCodeTips.text = "获取验证码";
        }
    }
    /// <summary>
    /// Mirrors ReduceTimer for the bind panel. It looks up the caption on each tick and does not
    /// touch _isSendCode.
    /// </summary>
    void ReduceTimer2()
    {
        timer--;
        var _btn_txt = _Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>();
        _btn_txt.text = "倒计时 " + timer + " s";
        if (timer <= 0)
        {
            CancelInvoke("ReduceTimer2");
            if (_InputField_BindPhone.text.Length == 11)
            {
                _Btn_BindPhoneGetAuthCode.interactable = true;
            }
            _btn_txt.text = "获取验证码";
        }
    }

    /// <summary>
    /// Dispatches on the reply's JSON code. With 200 and the register message, or in login mode, it
    /// fills userInfo and finishes. With 200 and the other message, it first asks the user to
    /// confirm logging in. With 304 it offers to return to LoginPager. Any other code shows the
    /// server message.
    /// </summary>
    void Login(JsonData jd)
    {
        if (jd["code"].Equals(200))
        {
            if(jd["message"].ToString()=="注册" || BasePager<LoginPager>.Instance.isLogin)
            {
                successTip = "注册";
                // The account record is parsed again from the string form of the data field.
                JsonData acc_info = JsonMapper.ToObject(jd["data"].ToString());
                // Each field is read in its own try block, so a missing or malformed field leaves
                // that userInfo value unchanged and does not stop the others.
                try { Global.userInfo.UID = acc_info["id"].ToString(); } catch { }
                try
                {
                    int m;
                    // A failed TryParse leaves m at 0, so any value other than 1, including an
                    // unreadable one, maps to the second label.
                    int.TryParse(acc_info["sex"].ToString(), out m);
                    if (m == 1)
                    Global.userInfo.Sex = "男";
                    else
                    Global.userInfo.Sex = "女";
                }
                catch { }
                try { Global.userInfo.Name = acc_info["baby_name"].ToString(); } catch { }
                try { Global.userInfo.Invite = acc_info["invite_code"].ToString(); } catch { }
                try { Global.userInfo.AppV = acc_info["app_v"].ToString(); } catch { }
                try { Global.userInfo.Create_Time = acc_info["create_time"].ToString(); } catch { }
                try { Global.userInfo.Channel = acc_info["channel"].ToString(); } catch { }
                try { Global.userInfo.unionid = acc_info["unionid"].ToString(); } catch { }
                try { Global.userInfo.FilePath = acc_info["file_path"].ToString(); } catch { }
                try { Global.userInfo.Phone = acc_info["phone"].ToString(); } catch { }            
                try { Global.userInfo.Nickname = acc_info["nickname"].ToString(); } catch { }
                // Birthday is stored as a double; if parsing fails, the previous value is kept.
                try { Global.userInfo.BirthDay = double.Parse(acc_info["birthday"].ToString()); } 
                catch { }
                // In login mode the tip switches to the login label and a login event is sent;
                // otherwise a register event is sent. Both paths sign the analytics profile in
                // with the UID.
                if (BasePager<LoginPager>.Instance.isLogin)
                {
                    successTip = "登录";
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("userid", Global.userInfo.UID);
                    Umeng.Analytics.Event("__login", dic);
                    Umeng.GA.ProfileSignIn(Global.userInfo.UID);
                }
                else
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("userid", Global.userInfo.UID);
                    Umeng.Analytics.Event("__register", dic);
                    Umeng.GA.ProfileSignIn(Global.userInfo.UID);
                }
                RegisterSuccess();
            }
            else if (jd["message"].ToString() == "登陆")
            {
                successTip = "登录";
                // Nothing is copied until the user confirms. The cancel action is null, so
                // cancelling leaves userInfo untouched.
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("您的手机号码/微信号已注册魔数账号，是否直接登录？",
                    () =>
                    {
                        JsonData acc_info = JsonMapper.ToObject(jd["data"].ToString());
                        try { Global.userInfo.UID = acc_info["id"].ToString(); } catch { }
                        try
                        {
                            int m;
                            int.TryParse(acc_info["sex"].ToString(), out m);
                            if (m == 1)
                                Global.userInfo.Sex = "男";
                            else
                                Global.userInfo.Sex = "女";
                        }
                        catch { }
                        try { Global.userInfo.Name = acc_info["baby_name"].ToString(); } catch { }
                        try { Global.userInfo.AppV = acc_info["app_v"].ToString(); } catch { }
                        try { Global.userInfo.Channel = acc_info["channel"].ToString(); } catch { }
                        try { Global.userInfo.Invite = acc_info["invite_code"].ToString(); } catch { }
                        try { Global.userInfo.Create_Time = acc_info["create_time"].ToString(); } catch { }
                        try { Global.userInfo.unionid = acc_info["unionid"].ToString(); } catch { }
                        try { Global.userInfo.FilePath = acc_info["file_path"].ToString(); } catch { }
                        try { Global.userInfo.Phone = acc_info["phone"].ToString(); } catch { }
                        try { Global.userInfo.Nickname = acc_info["nickname"].ToString(); } catch { }
                        try { Global.userInfo.BirthDay = double.Parse(acc_info["birthday"].ToString()); }
                        catch { }
                        // On this confirm path a login event is sent before finishing.
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("userid", Global.userInfo.UID);
                        Umeng.Analytics.Event("__login", dic);
                        RegisterSuccess();
                    },
                    null, "提示信息", "登录", "取消");                
            }
        }
        else if (jd["code"].Equals(304))
        {
            // The confirm action hides this page and shows LoginPager.
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("您未注册魔数账号",
                () => {
                    Hide();
                    BasePager<LoginPager>.Instance.Show();
                }, null, "提示信息", "去注册", "取消");
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
        }
    }

    /// <summary>
    /// Marks the user registered and deletes any existing file at Global.filePath. If the server
    /// named a file, the scene change waits for that download to finish; otherwise the scene loads
    /// after a fixed delay. Preferences are reloaded only when MainManager reports isUpdateOver.
    /// </summary>
    void RegisterSuccess()
    {
        Global.userInfo.IsRegister = true;


        if (File.Exists(Global.filePath))
        {
            File.Delete(Global.filePath);
        }
        if (!string.IsNullOrEmpty(Global.userInfo.FilePath))
        {
          // The download target is the same Global.filePath that was just deleted, so the scene
          // loads with the server's copy.
          SingleFramework<MM_UnityWebRequest>.Instance.DownloadFile("https://download.example/" + Global.userInfo.FilePath, Global.filePath, (requet) =>
            {
                U.L(new object[] { "文件下载成功！" });
                if (SingleFramework<MainManager>.Instance.isUpdateOver)
                {
                    PreferencesFactory.Load();
                }
                ToolKit.loadName = "MMWorld";
                SceneManager.LoadScene("loading");
            });
            // The message stays up for 3 seconds because the scene change waits on the download
            // rather than on a timer.
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(successTip + "成功", 3.0f);
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(successTip + "成功", 2.0f);
            if (SingleFramework<MainManager>.Instance.isUpdateOver)
            {
                PreferencesFactory.Load();
            }
            // The 2-second delay matches the 2-second message, so the tip is visible until the
            // scene switches.
            DOVirtual.DelayedCall(2, () =>
            {
                ToolKit.loadName = "MMWorld";
                SceneManager.LoadScene("loading");
            });
        }

    }

    /// <summary>
    /// Runs base.Show first, then sets the captions, title and successTip by mode. The have-account
    /// caption written here is the text that Button_Btn_HaveAccount_onClick compares against.
    /// </summary>
    public override void Show()
    {
        base.Show();
        Text _Button_Btn_haveAccountTxt = this._Button_Btn_HaveAccount.GetComponent<Text>();
        if (BasePager<LoginPager>.Instance.isLogin)
        {
            _txt_LoginOK.text = "确定登录";
            _txt_WeChatLogin.text = "微信登录";
            _txt_title.text = "手机号登录";
            successTip = "登录";
            _Button_Btn_haveAccountTxt.text = "没有账户，去注册";
        }
        else
        {
            successTip = "注册";
            _txt_LoginOK.text = "确定注册";
            _txt_WeChatLogin.text = "微信注册";
            _txt_title.text = "手机号注册";
            _Button_Btn_haveAccountTxt.text = "已有账号，直接登录";
        }
    }
}
