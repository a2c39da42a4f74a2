/*
 * Collects a user's name, baby birthday and gender, checks a six-character invite code, then opens
 * a shared panel where phone or WeChat buttons start registration or login. InitComponent caches
 * each UI element by hierarchy path, and every handler wired in BindingEvent uses those cached
 * references. Gender toggles write Global.userInfo.Sex, while the name field and
 * UpdateBirthdayText together decide through CheckCompleteInfo whether the submit button is
 * usable. A successful invite check hides the invite screen and reveals the lower half of the
 * page.
 */
using DG.Tweening;
using LitJson;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


public class LoginPager : BasePager<LoginPager>
{
    //年龄选择器
    private Transform _Trans_DataManager;
    /// <summary>
    /// Paths are relative to this pager's transform; if a node is renamed, transform.Find returns
    /// null and the chained GetComponent in InitComponent throws.
    /// </summary>
    private const string _str_Trans_DataManager = "LoginPage/DataManager";

    // 名字绑定的输入框组件
    public InputField _InputField_InputField_Name;
    private const string _str_InputField_InputField_Name = "LoginPage/Image_Down/NickName/InputField_Name";

    //年龄选择器关闭后,显示的年龄文本
    private Text _Text_Text_age;
    private const string _str_Text_Text_age = "LoginPage/Image_Down/Birthday/Button_Age/Text_age";

    //男生性别Toggle
    private Toggle _Toggle_Toggle_Boy;
    private const string _str_Toggle_Toggle_Boy = "LoginPage/Image_Down/Toggle_Group/Toggle_Boy";

    // 男生 女生 选中效果文本
    private Text _Text_Label_boy;
    private const string _str_Text_Label_boy = "LoginPage/Image_Down/Toggle_Group/Toggle_Boy/Label_boy";

    //女生性别Toggle
    private Toggle _Toggle_Toggle_Gril;
    private const string _str_Toggle_Toggle_Gril = "LoginPage/Image_Down/Toggle_Group/Toggle_Gril";

    // 男生 女生 选中效果文本
    private Text _Text_Label_girl;
    private const string _str_Text_Label_girl = "LoginPage/Image_Down/Toggle_Group/Toggle_Gril/Label_girl";

    //点击打开年龄选择器的Button
    private Button _Button_Button_Age;
    private const string _str_Button_Button_Age = "LoginPage/Image_Down/Birthday/Button_Age";

    //提交信息的Button
    private Button _Button_Btn_SubmitInfo;
    private const string _str_Button_Btn_SubmitInfo = "LoginPage/Image_Down/Btn_SubmitInfo";
    //点击进去登录的Button
    private Button _Button_Btn_HaveAccountLogin;
    private const string _str_Button_Btn_HaveAccountLogin = "LoginPage/Image_Down/Btn_Login";

    //邀请码相关
    public Text _text_invite;
    private const string _text_invitePath = "LoginPage/InviteBg/InputField/Text";
    private Button _btn_submitInvite;
    private const string _btn_submitInvitePath = "LoginPage/InviteBg/btn_next";

    //登录相关
    private Button _btn_loginPhone;
    private const string _btn_loginPhonePath = "LoginPage/Image_Down/login/BtnPhone";
    private Button _btn_loginWechat;
    private const string _btn_loginWechatPath = "LoginPage/Image_Down/login/BtnWechat";
    /// <summary>
    /// One panel serves both register and login modes; its children "btn_regist" and "Text" are
    /// swapped to show which mode is active.
    /// </summary>
    private GameObject loginPanel;

    /// <summary>
    /// Set to true by the login-mode handler and back to false by the register-mode handler.
    /// </summary>
    public bool isLogin = false;

    public override int pagerID
    {
        get
        {
            return 1001;
        }
    }


    public override void _Start()
    {
        Global.SetRequestedPortrait();//注册界面禁止横屏

        base._Start();
    }

    public override void InitComponent()
    {
        _Trans_DataManager = transform.Find(_str_Trans_DataManager);
        _InputField_InputField_Name = transform.Find(_str_InputField_InputField_Name).GetComponent<InputField>();
        _Button_Button_Age = transform.Find(_str_Button_Button_Age).GetComponent<Button>();
        _Text_Text_age = transform.Find(_str_Text_Text_age).GetComponent<Text>();
        _Toggle_Toggle_Boy = transform.Find(_str_Toggle_Toggle_Boy).GetComponent<Toggle>();
        _Text_Label_boy = transform.Find(_str_Text_Label_boy).GetComponent<Text>();
        _Toggle_Toggle_Gril = transform.Find(_str_Toggle_Toggle_Gril).GetComponent<Toggle>();
        _Text_Label_girl = transform.Find(_str_Text_Label_girl).GetComponent<Text>();
        _Button_Btn_SubmitInfo = transform.Find(_str_Button_Btn_SubmitInfo).GetComponent<Button>();
        _Button_Btn_HaveAccountLogin = transform.Find(_str_Button_Btn_HaveAccountLogin).GetComponent<Button>();
        _text_invite = transform.Find(_text_invitePath).GetComponent<Text>();
        _btn_submitInvite = transform.Find(_btn_submitInvitePath).GetComponent<Button>();
        _btn_loginPhone = transform.Find(_btn_loginPhonePath).GetComponent<Button>();
        _btn_loginWechat = transform.Find(_btn_loginWechatPath).GetComponent<Button>();
        // The panel is found as the phone button's parent, so the phone button must stay a direct
        // child of it.
        loginPanel = _btn_loginPhone.transform.parent.gameObject;
    }

    public override void BindingEvent()
    {
        // The invite screen has its own Btn_Login next to btn_next, wired to the same login-mode
        // handler so users with an account can skip the invite step.
        _btn_submitInvite.transform.parent.Find("Btn_Login").GetComponent<Button>().onClick.AddListener(Button_Btn_HaveAccountLogin_onClick);

        _Button_Button_Age.onClick.AddListener(Button_Button_Age_onClick);
        _Button_Btn_SubmitInfo.onClick.AddListener(Button_Btn_SubmitInfo_onClick);
        _Button_Btn_HaveAccountLogin.onClick.AddListener(Button_Btn_HaveAccountLogin_onClick);

        _Toggle_Toggle_Boy.onValueChanged.AddListener(p =>
        {
            // Reads isOn instead of the callback value, so only the toggle that turns on acts: its
            // label turns blue (76,177,229) and the other label turns grey.
            if (_Toggle_Toggle_Boy.isOn)
            {
                Global.userInfo.Sex = "男";
                _Text_Label_boy.color = new Color32(76, 177, 229, 255);
                _Text_Label_girl.color = new Color32(156, 156, 156, 255);
            }
        });

        _Toggle_Toggle_Gril.onValueChanged.AddListener(p =>
        {
            if (_Toggle_Toggle_Gril.isOn)
            {
                Global.userInfo.Sex = "女";
                _Text_Label_girl.color = new Color32(76, 177, 229, 255);
                _Text_Label_boy.color = new Color32(156, 156, 156, 255);
            }
        });

        // Each edit rechecks completeness, so clearing the name disables submit again.
        _InputField_InputField_Name.onValueChanged.AddListener(x =>
        {
            CheckCompleteInfo();
        });

        _btn_submitInvite.onClick.AddListener(SubmitInvite);

        _btn_loginPhone.onClick.AddListener(() =>
        {
            BasePager<RegisterPager>.Instance.Show();
        });

        _btn_loginWechat.onClick.AddListener(() =>
        {
            BasePager<RegisterPager>.Instance.Button_Btn_WeChatLogin_onClick();
        });


        // Called once while binding, so the panel starts in register mode and the name field's
        // current text is copied into Global.userInfo.Name before any click.
        Button_Btn_SubmitInfo_onClick();
        // btn_regist is visible only in login mode and switches the panel back to register mode.
        loginPanel.transform.Find("btn_regist").gameObject.GetComponent<Button>().onClick.AddListener(Button_Btn_SubmitInfo_onClick);
    }

    //激的宝宝年龄的回调函数
    private void Button_Button_Age_onClick()
    {
        //激活年龄选择器
        _Trans_DataManager.gameObject.SetActive(true);
    }

    //激活登录面板
    public void Button_Btn_SubmitInfo_onClick()
    {
        // The name is copied on every call, including the one made during binding.
        Global.userInfo.Name = _InputField_InputField_Name.text;
        isLogin = false;
        _btn_loginPhone.GetComponentInChildren<Text>().text = "手机号注册";
        _btn_loginWechat.GetComponentInChildren<Text>().text = "微信注册";
        loginPanel.SetActive(true);
        // Register mode hides btn_regist and shows Text; the login handler does the reverse.
        loginPanel.transform.Find("btn_regist").gameObject.SetActive(false);
        loginPanel.transform.Find("Text").gameObject.SetActive(true);
    }

    //跳转登录界面
    public void Button_Btn_HaveAccountLogin_onClick()
    {
        isLogin = true;
        _btn_loginPhone.GetComponentInChildren<Text>().text = "手机号登录";
        _btn_loginWechat.GetComponentInChildren<Text>().text = "微信登录";
        loginPanel.SetActive(true);
        loginPanel.transform.Find("Text").gameObject.SetActive(false);
        loginPanel.transform.Find("btn_regist").gameObject.SetActive(true);
    }

    private bool _isSelectAge;
    //更新当前的宝宝年龄
    public void UpdateBirthdayText(int babyYear, int babyMonth, int babyDay)
    {
        DateTime now = DateTime.Now;
        int year = now.Year;
        int month = DateTime.Now.Month;
        int day = DateTime.Now.Day;

        // A future birth year leaves the text and _isSelectAge untouched, so the submit button
        // keeps its current state.
        if (year < babyYear)
            return;

        var age = year - babyYear;
        // A birthday not yet reached this year removes one year; for example, with babyYear three
        // years back, babyMonth 5 and today in month 3, age becomes 2, and with the same month but
        // today's day 10 against babyDay 15 it also drops to 2.
        if (month == babyMonth && day < babyDay)
        {
            age--;
        }
        else if (month < babyMonth)
        {
            age--;
        }

        // The number is wrapped in rich-text color and size tags so it stands out inside the
        // sentence.
        _Text_Text_age.text = "您的宝宝<color=#D6960DFF><size= 55>" + age.ToString() + "</size></color>岁了";

        // Nothing in this class resets the flag, so once a valid birthday is picked it stays true.
        _isSelectAge = true;
        CheckCompleteInfo();
    }

    //检查当前的信息是否已经填写
    private void CheckCompleteInfo()
    {
        // Only an exactly empty name counts as missing; a name of spaces passes.
        if (_InputField_InputField_Name.text == string.Empty || !_isSelectAge)
        {
            _Button_Btn_SubmitInfo.interactable = false;
        }
        else
        {
            _Button_Btn_SubmitInfo.interactable = true;
        }
    }

    /// <summary>
    /// 验证邀请码
    /// </summary>
    private void SubmitInvite()
    {
        // Length is taken from the displayed text, so any six characters pass this check;
        // otherwise a tip shows for 1.5 seconds.
        if (_text_invite.text.Length != 6)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入6位邀请码", 1.5f);
            return;
        }
        Hashtable hash = new Hashtable();
        hash.Add("code", _text_invite.text);
        StartCoroutine(ToolKit.PostHttp(Http.invitevalidateUrl, hash, request =>
        {
            // Responses with any other HTTP status are ignored without feedback.
            if (request.responseCode == 200)
            {
                string json_str = request.downloadHandler.text;
                JsonData json = JsonMapper.ToObject(json_str);
                // The JSON "code" field is a separate application result, checked against 200
                // after the HTTP status.
                if (json["code"].Equals(200))
                {
                    //邀请码验证通过
                    _btn_submitInvite.transform.parent.gameObject.SetActive(false);//邀请码界面消失
                    transform.Find("LoginPage/Image_Down").gameObject.SetActive(true);//界面下半部分激活
                }
                else
                {
                    // When the server sends no message, a failed code produces no visible
                    // feedback.
                    if (json["message"] != null)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(json["message"].ToString(), 1.5f);
                    }
                }
            }
        }, true));
    }
}
