/*
 * Runs the teacher login panel. The phone field enables the get-code button only at exactly 11
 * characters. That button requests a code and starts a countdown shown on its own label. The login
 * button posts the phone and code, and both network actions first require the agreement toggle. A
 * successful login writes the user id and token into Global.userInfo, stores a token date in
 * PlayerPrefs, opens TC_Hall under this panel's parent and destroys the panel. Init must run
 * before any handler, since it fills every control field the handlers read.
 */
using System;
using System.Collections;
using System.IO;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.Preferences;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TC_Login : SingleFrameworkWithPrefab<TC_Login>
{
    private InputField input_phone;
    private InputField input_code;
    private InputField input_name;
    private Button btn_getCode;
    private Button btn_login;
    private Button btn_agreement;
    private Text txt_codeTimer;
    private Toggle Tog_agreement;
    private bool IsBind = false;

    /// <summary>
    /// Read live from the toggle on every check, so unticking it after a code was sent still blocks
    /// login.
    /// </summary>
    private bool IsAgreement { get { return Tog_agreement.isOn; } }

    /// <summary>
    /// Both endpoints are built once in the constructor from Http.serverUrl2, so a later change to
    /// that value does not reach an existing panel.
    /// </summary>
    private string Url_getCode;
    private string Url_postLogin;

    /// <summary>
    /// Seconds left in the resend countdown: set to 60 by StartTimer and lowered by one on each
    /// ReduceTimer tick.
    /// </summary>
    private int timer;
    /// <summary>
    /// True from StartTimer until the countdown reaches zero.
    /// </summary>
    private bool _isSendCode;



    public TC_Login()
    {
        Url_getCode = string.Format("{0}/api/get_code/" , Http.serverUrl2);
        Url_postLogin = string.Format("{0}/api/teacher_login/", Http.serverUrl2);
    }

    /// <summary>
    /// 功能:初始化界面
    /// 
    /// </summary>
    public override void Init()
    {
        // Each lookup finds a child of this panel by object name, so renaming objects in the
        // prefab breaks these bindings.
        input_phone = GameObjectHelper.GetChildComponentOnNamedGameObject<InputField>(this.gameObject, "input_phone", true);
        input_code = GameObjectHelper.GetChildComponentOnNamedGameObject<InputField>(this.gameObject, "input_code", true);
        btn_getCode = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(this.gameObject, "btn_getCode", true);
        btn_login = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(this.gameObject, "btn_login", true);
        // The countdown text is the label inside the get-code button, so the countdown replaces
        // the button caption.
        txt_codeTimer = btn_getCode.GetComponentInChildren<Text>();
        Tog_agreement = GameObjectHelper.GetChildComponentOnNamedGameObject<Toggle>(this.gameObject, "tog_agreement", true);

        // Listeners are added only here, so calling Init twice would register every handler twice.
        BindingEvent();
    }

    /// <summary>
    /// 功能:绑定按钮事件
    /// </summary>
    private void BindingEvent()
    {
        // 设置点击事件
        btn_getCode.onClick.AddListener(GetAuthCode_onClick);
        // 登录按钮
        btn_login.onClick.AddListener(Login_onClick);

        input_phone.onValueChanged.AddListener(InputPhoneOnValueChanged);
        input_code.onValueChanged.AddListener(InputCodeOnValueChanged);

    }

    private void InputPhoneOnValueChanged(string text)
    {
        // Editing the phone number stops any running countdown and restores the caption. The
        // button is then enabled only at exactly 11 characters, so a 10-character entry leaves it
        // disabled.
        CancelInvoke("ReduceTimer");
        txt_codeTimer.text = "获取验证码";
        btn_getCode.interactable = text.Length == 11;
        btn_login.interactable = input_code.text.Length >= 4 && input_phone.text.Length == 11;
    }

    private void InputCodeOnValueChanged(string text)
    {
        // Code edits enable login only with six or more code characters and an 11-character phone,
        // so a 5-character code keeps login disabled.
        btn_login.interactable = text.Length >= 6 && input_phone.text.Length == 11;
    }

    /// <summary>
    /// Opens Http.privacypolicy1 in the web view; OpenYinSi1 below opens Http.privacypolicy.
    /// </summary>
    public void OpenYinSi()
    {
        SingleFrameworkWithPrefab<PrivacyViewUI>.Instance.OpenWebviewWithRectobj(Http.privacypolicy1, null, null);
    }

    public void OpenYinSi1()
    {
        SingleFrameworkWithPrefab<PrivacyViewUI>.Instance.OpenWebviewWithRectobj(Http.privacypolicy, null, null);
    }

    #region=====2020/08/28 实现点击获取验证码按钮时执行

    /// <summary>
    /// 功能:获取验证码按钮
    /// </summary>
    private void GetAuthCode_onClick()
    {
        // The agreement check comes before the request, so nothing is sent and no countdown starts
        // while the toggle is off.
        if (!IsAgreement)
        {
            SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("请先勾选同意《隐私政策》和《魔数AI云课堂用户协议》", 1.5f);
            return;
        }

        HttpGetMode model = new HttpGetMode(Url_getCode);
        model.addParam("mobile", input_phone.text);
        model.addParam("role", "teacher");
        // The handler checks the HTTP status first, then the body's code field compared as text,
        // so either a string "200" or a number 200 passes.
        StartCoroutine(ToolKit.GetHttp(model.Url, delegate (UnityWebRequest request)
        {
            if (request.responseCode == 200)
            {
                string ret = request.downloadHandler.text;
                U.L("Url_getCode ==", ret);
                JsonData jsondata = JsonMapper.ToObject(ret);

                if (jsondata["code"].ToString() == "200")
                {
                    SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功", 1.5f);
                }
                else
                {
                    // On a rejected request, the server's text in data becomes the panel message,
                    // with empty text as the default.
                    string message = Http.GetJsonDataToString(jsondata["data"], string.Empty);
                    SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage(message, null, "验证码发送失败", "知道了", false);
                }
            }
            else
            {
                SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("验证码发送失败", 1.5f);
            }
        }, false));
        // StartTimer runs right after the request coroutine starts, without waiting for the reply,
        // so the countdown begins even if sending fails.
        StartTimer();
    }
    #endregion

    #region=====2020/08/28 实现提交登录信息的逻辑

    /// <summary>
    /// 功能:点击登录按钮执行
    /// </summary>
    private void Login_onClick()
    {
        if (!IsAgreement)
        {
            SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("请先勾选同意《隐私政策》和《魔数AI云课堂用户协议》", 1.5f);
            return;
        }

        // The login body carries only phone and code; no role field is sent, unlike the code
        // request.
        Hashtable ht = new Hashtable();
        ht.Add("mobile", input_phone.text);
        ht.Add("code", input_code.text);
        StartCoroutine(ToolKit.PostHttp(Url_postLogin, ht, delegate (UnityWebRequest request)
        {
            if (request.responseCode == 200)
            {
                string ret = request.downloadHandler.text;
                U.L("Url_postLogin ==", request.responseCode);
                JsonData jsondata = JsonMapper.ToObject(ret);

                // Unlike the code request, this check casts code to an int, so the body must carry
                // it as a JSON number.
                if ((Int32)jsondata["code"] == 200)
                {
                    Global.userInfo.IsRegister = true;
                    // jsondata is replaced by its data object, which must hold user_id and token.
                    jsondata = jsondata["data"];
                    Global.userInfo.UID = jsondata["user_id"].ToString();
                    Global.userInfo.UserToken = jsondata["token"].ToString();
                    // The token date is the network clock converted by
                    // ToolKit.ConvertDateTimeToInt and stored as a string.
                    PlayerPrefs.SetString("user_token_date", ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime).ToString());
                    //继续执行操作
                    SingleFrameworkWithPrefab<TC_Hall>.simpleShow(transform.parent, null, 1f);
                    // Messages in this callback go through ShowTip, not the TC_ShowTip used for
                    // the agreement and code messages.
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("登录成功", 1.5f);
                    // The panel destroys itself after opening the hall under its old parent.
                    Destroy(this.gameObject);
                }
                else
                {
                    string message = Http.GetJsonDataToString(jsondata["data"], string.Empty);
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(message, 1.5f);
                }
            }
        }, true));
    }


    #endregion


    #region=====2020/08/28 验证码按钮及登陆成功相关逻辑

    /// <summary>
    /// 功能:登录成功通知
    /// </summary>
    private void LoginSuccess()
    {
        // Deletes the local data file, shows a waiting indicator and downloads preferences. The
        // hall opens only if WorldsManager.Instance1 exists, whatever bool the download reports.
        Global.userInfo.IsRegister = true;
        if (File.Exists(Global.filePath))
        {
            File.Delete(Global.filePath);
        }
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting(null, null);
        PreferencesFactory.DownLoadData(delegate (bool e)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            if (SingleFramework<WorldsManager>.Instance1 != null)
            {
                SingleFrameworkWithPrefab<TC_Hall>.simpleShow(transform.parent, null, 1f);
                gameObject.SetActive(false);
                // The panel is hidden at once and destroyed half a second later.
                Destroy(gameObject, 0.5f);
            }

        });
    }

    /// <summary>
    /// 倒计时开始
    /// </summary>
    public void StartTimer()
    {
        // The first tick fires immediately, so the label reads 59 at once. The countdown ends on
        // the 60th tick, about 59 seconds later.
        timer = 60;
        _isSendCode = true;
        btn_getCode.interactable = false;
        InvokeRepeating("ReduceTimer", 0, 1.0f);
    }

    /// <summary>
    /// 倒计时减 1
    /// </summary>
    private void ReduceTimer()
    {
        timer -= 1;
        txt_codeTimer.text = "倒计时 " + timer + " s";

        // At zero the repeat is cancelled, and the button returns only if the phone field still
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
    /// 功能:检查手机号长度
    /// </summary>
    /// <returns></returns>
    private bool CheckPhoneLength()
    {
        // Counts characters only, so any 11-character text passes, digits or not.
        return input_phone.text.Length == 11;
    }
    #endregion
}
