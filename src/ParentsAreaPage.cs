/*
 * Drives the parents' settings screen, where the child's profile, study and rest time limits, a
 * night lock time, phone and WeChat binding, feedback, cache size and logout are shown and edited.
 * InitComponent resolves the UI elements by fixed child paths, fills the province, city and
 * district dropdowns from three XML resources and draws the current state with InitUI, while
 * BindingEvent attaches the control handlers. Time settings live in Global.setting and are written
 * straight from control listeners; profile edits go through ChangeInfo, which posts the full
 * profile and copies the server's reply into Global.userInfo before redrawing. Phone and WeChat
 * operations post through ToolKit.PostHttp coroutines, show the server's message when it rejects a
 * request, and redraw with InitUI after success. Logout and the upload path push or clear local
 * data, reset the user fields and PlayerPrefs, then quit the application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using cn.sharesdk.unity3d;
using DG.Tweening;
using GameFramework.GameObjects;
using GameFramework.Preferences;
using LitJson;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ParentsAreaPage : BasePager<ParentsAreaPage>
{
    //       省市
    private List<string> cidList = new List<string>();
    /// <summary>
    /// cityList and districtsList hold every child of the Cities and Districts XML roots loaded in
    /// LoadProvinces, and the dropdown handlers filter them by attribute on each selection. cidList
    /// above is kept parallel to _Drop_Cities.options, so cidList[i] is the ID attribute of the
    /// city shown at option i.
    /// </summary>
    private XmlNodeList cityList;
    private XmlNodeList districtsList;

    /// <summary>
    /// Taken from Global.shareSDK in InitComponent; when present, its auth handler sends WeChat
    /// authorization results to OnAuthResultHandler, and BindWechat starts authorization through
    /// it.
    /// </summary>
    private ShareSDK ssdk;

    /// <summary>
    /// Each UI field is paired with a constant path resolved with transform.Find relative to this
    /// page in InitComponent, so renaming or moving a node in the prefab means updating the
    /// matching constant.
    /// </summary>
    private Button _Btn_BackHome;
    private const string _Btn_BackHomePath = "Btn_Back";

    private Image _Img_Head;
    private const string _Img_HeadPath = "HeadMask/girl";

    private Text _Txt_UserName;
    private const string _Txt_UserNamePath = "Txt_UserName";

    private Text _Txt_Account;
    private const string _Txt_AccountPath = "Txt_Account";

    private Text _Txt_Time;
    private const string _Txt_TimePath = "BtnList/StudyTime/Txt_Time";

    private Text _Txt_RectTime;
    private const string _Txt_RectTimePath = "BtnList/RectTime/Txt_Time";

    private Button _Btn_SubmitName;
    private const string _Btn_SubmitNamePath = "SetName/Button";

    private Button _Btn_SubmitSex;
    private const string _Btn_SubmitSexPath = "SetSex/Button";

    private Text _Txt_InfoName;
    private const string _Txt_InfoNamePath = "Info/Info_Name/Txt_Name";

    private Button _Btn_InfoSubmit;
    private const string _Btn_InfoSubmitPath = "Info/Button";

    private Text _Txt_InfoSex;
    private const string _Txt_InfoSexePath = "Info/Info_Sex/Txt_Sex";

    private Text _Txt_InfoBirthday;
    private const string _Txt_InfoBirthdayPath = "Info/Info_Birthday/Txt_Birthday";

    private Text _Txt_InfoSchool;
    private const string _Txt_InfSchoolPath = "Info/Info_School/Txt_School";

    private Slider _Slider_Time;
    private const string _Slider_TimePath = "StudyTime/StudyTime_Slider/Slider";

    private Toggle _Toggle_Time;
    private const string _Toggle_TimePath = "StudyTime/StudyTime_Toggle/Toggle";

    private Dropdown _drop_rectTime;
    private const string _drop_rectTimePath = "RectTime/time";

    private Text _txt_rectNightTime;
    private const string _txt_rectNightTimePath = "RectTime/nighttime/Text";

    private Dropdown _Drop_Provinces;
    private const string _Drop_ProvincesPath = "SelectSchool/Provinces";

    private Dropdown _Drop_Cities;
    private const string _Drop_CitiesPath = "SelectSchool/Cities";

    private Dropdown _Drop_Districts;
    private const string _Drop_DistrictsPath = "SelectSchool/Districts";

    private InputField _input_School;
    private const string _input_SchoolPath = "SelectSchool/InputField";

    private Button _Btn_SchoolSubmit;
    private const string _Btn_SchoolSubmitPath = "SelectSchool/Button";

    private InputField _input_Feedback;
    private const string _input_FeedbackPath = "Feedback/InputField";

    private Button _Btn_FeedbackSubmit;
    private const string _Btn_FeedbackSubmitPath = "Feedback/Button";

    private Button _Btn_CopyWeChat;
    private const string _Btn_CopyWeChatPath = "MM/WeChat";
    private Text _Txt_Ver;
    private const string _Txt_VerPath = "MM/version";

    private Button _Btn_phone;
    private const string _Btn_phonePath = "Bind/btn_phone";

    private Button _Btn_wechat;
    private const string _Btn_wechatPath = "Bind/btn_wechat";

    private Text _Txt_Btn_phone;
    private const string _Txt_Btn_phonePath = "Bind/btn_phone/Text";

    private Text _Txt_Btn_wechat;
    private const string _Txt_Btn_wechatPath = "Bind/btn_wechat/Text";

    private Text _Txt_havePhone;
    private const string _Txt_havePhonePath = "Bind/txt_havePhone";

    private Text _Txt_phone;
    private const string _Txt_phonePath = "Bind/txt_phone";

    private Text _Txt_nickname;
    private const string _Txt_nicknamePath = "Bind/txt_nickname";

    private Text _Txt_oldPhone;
    private const string _Txt_oldPhonePath = "Bind/oldPhone/txt_phone";

    private Button _Btn_oldPhone;
    private const string _Btn_oldPhonePath = "Bind/oldPhone/Button";

    private InputField _InputField_oldPhoneAuthCode;
    private const string _InputField_oldPhonePath = "Bind/oldPhone/AuthCode/Input_AuthCode";

    private Button _Btn_oldPhoneGetAuthCode;
    private const string _Btn_oldPhoneGetAuthCodePath = "Bind/oldPhone/AuthCode/Btn_GetAuthCode";

    private InputField _InputField_BindPhone;
    private const string _InputField_BindPhonePath = "Bind/bindPhone/inputPhone/Input";

    private InputField _InputField_BindPhoneAuthCode;
    private const string _InputField_BindPhoneAuthCodePath = "Bind/bindPhone/AuthCode/Input_AuthCode";

    private Button _Btn_BindPhoneGetAuthCode;
    private const string _Btn_BindPhoneGetAuthCodePath = "Bind/bindPhone/AuthCode/Btn_GetAuthCode";

    private Button _Btn_BindPhone;
    private const string _Btn_BindPhonePath = "Bind/bindPhone/Button";

    private Toggle _Toggle_Net;
    private const string _Toggle_NetPath = "Setting/BtnList/Container/NetDownload/Toggle";

    private Text _Txt_Memory;
    private const string _Txt_MemoryPath = "Setting/BtnList/Container/DeleteData/Txt_data";
    private Button _Btn_ClearMemory;
    private const string _Btn_ClearMemoryPath = "Setting/BtnList/Container/DeleteData/Text";

    private Button _Btn_Comment;
    private const string _Btn_CommentPath = "Setting/BtnList/Container/Comment/Text";

    private Button _Btn_Logout;
    private const string _Btn_LogoutPath = "Setting/Btn_Logout";

    private Button _Btn_Del;
    private const string _Btn_DelPath = "Setting/Btn_Del";

    private Button btnlist_aboutMM;
    private Button btnlist_studyTime;
    private Button btnlist_restTime;
    private Button btnlist_info;
    private Button btnlist_bind;
    private Button btnlist_feedback;
    private Button btnlist_setting;

    private Button btn_infoName;
    private Button btn_infoSex;
    private Button btn_infoGrade;
    private Button btn_gradeSubmit;
    private Button btn_infobirthday;
    private Button btn_infoSchool;
    private GameObject obj_mm, obj_studytime, obj_restTime, obj_info, obj_bind, obj_feedback, obj_setting;
    private GameObject obj_infoName, obj_infoSex, obj_infoGrade, obj_infoSchool, dataManager;

    /// <summary>
    /// The three date lists are found under the DataManager child; yearViewList is looked up under
    /// the object named ScrollViewHour, and dayViewList is the one the birthday button snaps after
    /// opening.
    /// </summary>
    private LoopListView2 monthViewList;
    private LoopListView2 dayViewList;
    private LoopListView2 yearViewList;
    private Button btn_agreement1;
    private Button btn_agreement2;

    /// <summary>
    /// Button_0 to Button_4 pick a grade in the grade panel; the matching Button_N_S objects are
    /// the selection markers InitTrueStage shows, in the same index order.
    /// </summary>
    public Button Button_0;
    public Button Button_1;
    public Button Button_2;
    public Button Button_3;
    public Button Button_4;
    [SerializeField] private GameObject Button_0_S, Button_1_S, Button_2_S, Button_3_S, Button_4_S;

    public override int pagerID
    {
        get { return 100100; }
    }

    /// <summary>
    /// Resolves every control by its path, wires the ShareSDK callback, fills the region dropdowns,
    /// draws the current state and sets up the agreement panel. A path that is missing from the
    /// prefab makes Find return null, and the chained GetComponent call then fails, so every path
    /// listed here must exist.
    /// </summary>
    public override void InitComponent()
    {
        btn_agreement1 = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_agreement1", true);
        btn_agreement2 = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_agreement2", true);
        btnlist_aboutMM = transform.Find("BtnList/AboutMM/Text").GetComponent<Button>();
        btnlist_studyTime = transform.Find("BtnList/StudyTime/Text").GetComponent<Button>();
        btnlist_restTime = transform.Find("BtnList/RectTime/Text").GetComponent<Button>();
        btnlist_info = transform.Find("BtnList/Info/Text").GetComponent<Button>();
        btnlist_bind = transform.Find("BtnList/Bind/Text").GetComponent<Button>();
        btnlist_feedback = transform.Find("BtnList/Feedback/Text").GetComponent<Button>();
        btnlist_setting = transform.Find("BtnList/Setting/Text").GetComponent<Button>();
        btn_infoName = transform.Find("Info/Info_Name/Text").GetComponent<Button>();
        btn_infoSex = transform.Find("Info/Info_Sex/Text").GetComponent<Button>();
        btn_infoGrade = transform.Find("Info/Info_Grade/Text").GetComponent<Button>();
        btn_gradeSubmit = transform.Find("SetGrade/Button").GetComponent<Button>();
        btn_infobirthday = transform.Find("Info/Info_Birthday/Text").GetComponent<Button>();
        btn_infoSchool = transform.Find("Info/Info_School/Text").GetComponent<Button>();
        obj_mm = transform.Find("MM").gameObject;
        obj_studytime = transform.Find("StudyTime").gameObject;
        obj_restTime = transform.Find("RectTime").gameObject;
        obj_info = transform.Find("Info").gameObject;
        obj_bind = transform.Find("Bind").gameObject;
        obj_feedback = transform.Find("Feedback").gameObject;
        obj_setting = transform.Find("Setting").gameObject;
        obj_infoName = transform.Find("SetName").gameObject;
        obj_infoSex = transform.Find("SetSex").gameObject;
        obj_infoGrade = transform.Find("SetGrade").gameObject;
        obj_infoSchool = transform.Find("SelectSchool").gameObject;
        // The page runs in portrait; the back-home handler switches back to landscape before
        // leaving the scene.
        Global.SetRequestedPortrait();
        ssdk = Global.shareSDK;
        // The auth handler is attached only when a ShareSDK instance exists.
        if (ssdk != null)
            ssdk.authHandler = new ShareSDK.EventHandler(OnAuthResultHandler);

        _Img_Head = transform.Find(_Img_HeadPath).GetComponent<Image>();
        _Txt_UserName = transform.Find(_Txt_UserNamePath).GetComponent<Text>();
        _Txt_Account = transform.Find(_Txt_AccountPath).GetComponent<Text>();
        // The account line shows the user's UID as text.
        _Txt_Account.text = Global.userInfo.UID.ToString();
        _Txt_Time = transform.Find(_Txt_TimePath).GetComponent<Text>();
        _Txt_RectTime = transform.Find(_Txt_RectTimePath).GetComponent<Text>();
        _Btn_BackHome = transform.Find(_Btn_BackHomePath).GetComponent<Button>();
        _Slider_Time = transform.Find(_Slider_TimePath).GetComponent<Slider>();
        _Toggle_Time = transform.Find(_Toggle_TimePath).GetComponent<Toggle>();
        _txt_rectNightTime = transform.Find(_txt_rectNightTimePath).GetComponent<Text>();
        _drop_rectTime = transform.Find(_drop_rectTimePath).GetComponent<Dropdown>();
        _Txt_InfoName = transform.Find(_Txt_InfoNamePath).GetComponent<Text>();
        _Txt_InfoSex = transform.Find(_Txt_InfoSexePath).GetComponent<Text>();
        _Txt_InfoBirthday = transform.Find(_Txt_InfoBirthdayPath).GetComponent<Text>();
        _Txt_InfoSchool = transform.Find(_Txt_InfSchoolPath).GetComponent<Text>();
        _Btn_InfoSubmit = transform.Find(_Btn_InfoSubmitPath).GetComponent<Button>();
        _Btn_SubmitName = transform.Find(_Btn_SubmitNamePath).GetComponent<Button>();
        _Btn_SubmitSex = transform.Find(_Btn_SubmitSexPath).GetComponent<Button>();
        _Drop_Provinces = transform.Find(_Drop_ProvincesPath).GetComponent<Dropdown>();
        _Drop_Cities = transform.Find(_Drop_CitiesPath).GetComponent<Dropdown>();
        _Drop_Districts = transform.Find(_Drop_DistrictsPath).GetComponent<Dropdown>();
        _input_School = transform.Find(_input_SchoolPath).GetComponent<InputField>();
        _Btn_SchoolSubmit = transform.Find(_Btn_SchoolSubmitPath).GetComponent<Button>();
        _input_Feedback = transform.Find(_input_FeedbackPath).GetComponent<InputField>();
        _Btn_FeedbackSubmit = transform.Find(_Btn_FeedbackSubmitPath).GetComponent<Button>();
        _Toggle_Net = transform.Find(_Toggle_NetPath).GetComponent<Toggle>();
        _Txt_Memory = transform.Find(_Txt_MemoryPath).GetComponent<Text>();
        _Btn_ClearMemory = transform.Find(_Btn_ClearMemoryPath).GetComponent<Button>();
        _Btn_CopyWeChat = transform.Find(_Btn_CopyWeChatPath).GetComponent<Button>();
        _Txt_Ver = transform.Find(_Txt_VerPath).GetComponent<Text>();
        _Btn_phone = transform.Find(_Btn_phonePath).GetComponent<Button>();
        _Btn_wechat = transform.Find(_Btn_wechatPath).GetComponent<Button>();
        _Txt_Btn_phone = transform.Find(_Txt_Btn_phonePath).GetComponent<Text>();
        _Txt_Btn_wechat = transform.Find(_Txt_Btn_wechatPath).GetComponent<Text>();
        _Txt_havePhone = transform.Find(_Txt_havePhonePath).GetComponent<Text>();
        _Txt_phone = transform.Find(_Txt_phonePath).GetComponent<Text>();
        _Txt_nickname = transform.Find(_Txt_nicknamePath).GetComponent<Text>();
        _Txt_oldPhone = transform.Find(_Txt_oldPhonePath).GetComponent<Text>();
        _InputField_oldPhoneAuthCode = transform.Find(_InputField_oldPhonePath).GetComponent<InputField>();
        _Btn_oldPhoneGetAuthCode = transform.Find(_Btn_oldPhoneGetAuthCodePath).GetComponent<Button>();
        _Btn_oldPhone = transform.Find(_Btn_oldPhonePath).GetComponent<Button>();
        _InputField_BindPhone = transform.Find(_InputField_BindPhonePath).GetComponent<InputField>();
        _InputField_BindPhoneAuthCode = transform.Find(_InputField_BindPhoneAuthCodePath).GetComponent<InputField>();
        _Btn_BindPhoneGetAuthCode = transform.Find(_Btn_BindPhoneGetAuthCodePath).GetComponent<Button>();
        _Btn_BindPhone = transform.Find(_Btn_BindPhonePath).GetComponent<Button>();
        _Btn_Logout = transform.Find(_Btn_LogoutPath).GetComponent<Button>();
        _Btn_Del = transform.Find(_Btn_DelPath).GetComponent<Button>();
        dataManager = transform.Find("DataManager").gameObject;
        monthViewList = GameObjectHelper.GetChildComponentOnNamedGameObject<LoopListView2>(dataManager, "ScrollViewMonth", true);
        dayViewList = GameObjectHelper.GetChildComponentOnNamedGameObject<LoopListView2>(dataManager, "ScrollViewDay", true);
        yearViewList = GameObjectHelper.GetChildComponentOnNamedGameObject<LoopListView2>(dataManager, "ScrollViewHour", true);
        _Txt_Ver.text = "V" + Global.version;
        // Fills the region dropdowns and loads cityList, districtsList and cidList, which
        // OnSelectProvince and OnSelectCity read whenever a selection changes.
        LoadProvinces();
        InitUI();
        transform.Find("MM/OpenURL").GetComponent<Button>().onClick.AddListener(() => { });
        btn_agreement2.onClick.AddListener(() => { });
        // The first agreement button opens the MMUser panel under this page.
        btn_agreement1.onClick.AddListener(() => transform.Find("MMUser").gameObject.SetActive(true));
        btn_agreement1.gameObject.SetActive(true);
        transform.Find("MM/OpenURLtext").gameObject.SetActive(false);
        Global.BeginPager("信息设置");
    }

    private void OnDisable()
    {
    }

    #region Draging UIs
    /// <summary>
    /// Stores the night lock time as a single number, hour times 100 plus minute, and updates the
    /// label with both parts zero-padded. For example, 21 and 5 store 2105 and show 21 : 05; InitUI
    /// splits that number back with / 100 and % 100.
    /// </summary>
    public void ChangerNightTime(int hour, int minute)
    {
        Global.setting.NightTime = hour * 100 + minute;
        _txt_rectNightTime.text = $"{hour.ToString().PadLeft(2, '0')} : {minute.ToString().PadLeft(2, '0')} 之后禁止操作";
    }

    /// <summary>
    /// Attaches all control listeners. Time and download settings are written straight into
    /// Global.setting, profile edits go through ChangeInfo, and phone binding uses two countdown
    /// timers that share the timer field.
    /// </summary>
    public override void BindingEvent()
    {
        _Toggle_Time.onValueChanged.AddListener(ToggleTimeChange);
        // Rest time is taken from the first two characters of the selected option text, read as
        // minutes and stored in seconds. An option whose text begins with 15 stores 900, and the
        // label then shows 900 / 60 = 15 minutes. The option text must start with two digits for
        // float.Parse to succeed.
        _drop_rectTime.onValueChanged.AddListener((int _value) => { Global.setting.RectTime = (float.Parse(_drop_rectTime.options[_value].text.Substring(0, 2))) * 60; U.L(Global.setting.RectTime); _Txt_RectTime.text = string.Format("已设置{0}分钟", Global.setting.RectTime / 60); });

        _Btn_BackHome.onClick.AddListener(() =>
        {
            // ToolKit.loadName is set before the loading scene loads, and the orientation is
            // switched back to landscape at the same time.
            ToolKit.loadName = "MainPage";
            Global.SetRequestedLandscapeOrientation();
            SceneManager.LoadScene("loading");
        });

        _Btn_SubmitName.onClick.AddListener(() =>
        {
            // The name comes from the first InputField under the submit button's parent panel.
            var name = _Btn_SubmitName.transform.parent.GetComponentInChildren<InputField>().text;
            if (name != string.Empty)
            {
                var chars = name.ToCharArray();
                var isName = true;
                // Checks every character: CJK ideographs in 0x4E00 to 0x9FBB and ASCII letters
                // pass, and the first other character clears isName, shows the format tip and
                // stops the scan. For example, "Tom1" stops at '1', while "小明" passes.
                for (var i = 0; i < chars.Length; i++)
                    if (chars[i] >= 0x4E00 && chars[i] <= 0x9FBB) { }
                    else if (chars[i] >= 'A' && chars[i] <= 'Z') { }
                    else if (chars[i] >= 'a' && chars[i] <= 'z') { }
                    else
                    {
                        isName = false;
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("名字为4 - 6个汉字或字母", 1.5f);
                        break;
                    }

                // A valid name is sent only when it is shorter than 12 characters; a longer one
                // closes the panel without sending and without a tip.
                if (name.Length < 12 && isName)
                    ChangeInfo(null, null, name);
            }

            // The panel closes in every case, including an empty name, which sends nothing.
            _Btn_SubmitName.transform.parent.gameObject.SetActive(false);
        });

        // Reads the first Toggle found under the sex panel and sends 1 when it is on and 0 when it
        // is off; the panel closes before the request is posted.
        _Btn_SubmitSex.onClick.AddListener(() => { var a = _Btn_SubmitSex.transform.parent.GetComponentInChildren<Toggle>().isOn; _Btn_SubmitSex.transform.parent.gameObject.SetActive(false); ChangeInfo(a ? 1 : 0); });
        _Toggle_Net.onValueChanged.AddListener(isOn => Global.setting.isNetDownload = isOn);
        // The slider writes StudyTime only while the study-time limit is enabled, storing seconds.
        // A slider value of 2 gives (2 * 10 + 15) * 60 = 2100 seconds, shown as 35 minutes after
        // InitUI redraws.
        _Slider_Time.onValueChanged.AddListener(delegate (float value) { if (Global.setting.isSetStudyTime) { Global.setting.StudyTime = (value * 10 + 15) * 60; InitUI(); } }); // 15分钟至55分钟
        // Feedback is cut to its first 500 characters; assigning the text fires this listener
        // again, and that second call leaves the text unchanged.
        _input_Feedback.onValueChanged.AddListener(str => { if (str.Length > 500) _input_Feedback.text = str.Substring(0, 500); });
        // The unbind button becomes usable once the code entered for the current phone has at
        // least 4 characters.
        _InputField_oldPhoneAuthCode.onValueChanged.AddListener(_text => _Btn_oldPhone.interactable = _text.Length >= 4);
        // Requests a verification code for the phone already stored on the account, not for a
        // typed number.
        _Btn_oldPhoneGetAuthCode.onClick.AddListener(() =>
        {
            var ht = new Hashtable();
            ht.Add("mobile", Global.userInfo.Phone);
            ht.Add("id", Global.userInfo.UID);
            StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, ht, request =>
            {
                if (request.responseCode == 200)
                {
                    string temp = request.downloadHandler.text;
                    var jd = JsonMapper.ToObject(temp);
                    if ((int)jd["code"] == 200)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功", 1.5f);
                    }
                    else
                    {
                        if (jd["message"] != null)
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                        // When the server rejects the request, the countdown started below is
                        // cancelled, the counter returns to 60 and the button is re-enabled with
                        // its original label.
                        CancelInvoke("ReduceTimer");
                        timer = 60;
                        _Btn_oldPhoneGetAuthCode.interactable = true;
                        _Btn_oldPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
                    }

                }
            }));
            // The button is disabled and the countdown starts right away, before the response
            // arrives; only a rejected request with HTTP 200 resets it early.
            _Btn_oldPhoneGetAuthCode.interactable = false;
            StartTimer();
        });
        // Unbinds the current phone using the stored number and the entered code.
        _Btn_oldPhone.onClick.AddListener(() =>
        {
            Hashtable ht = new Hashtable();
            ht.Add("id", Global.userInfo.UID);
            ht.Add("mobile", Global.userInfo.Phone);
            ht.Add("code", _InputField_oldPhoneAuthCode.text);
            StartCoroutine(ToolKit.PostHttp(Http.mobileUnbindUrl, ht, request =>
             {
                 if (request.responseCode == 200)
                 {
                     string temp = request.downloadHandler.text;
                     var jd = JsonMapper.ToObject(temp);
                     if ((int)jd["code"] == 200)
                     {
                         // After a successful unbind the stored phone is cleared, the unbind panel
                         // is swapped for the bind panel, and InitUI redraws the binding labels.
                         Global.userInfo.Phone = string.Empty;

                         SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("解绑成功！", 1.5f);
                         _Btn_oldPhone.transform.parent.gameObject.SetActive(false);
                         _Btn_BindPhone.transform.parent.gameObject.SetActive(true);
                         InitUI();
                     }
                     else
                     {
                         if (jd["message"] != null)
                             SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                     }
                 }
             }));

        });

        // Getting a code for a new number is possible only when exactly 11 characters have been
        // typed.
        _InputField_BindPhone.onValueChanged.AddListener(delegate (string text) { _Btn_BindPhoneGetAuthCode.interactable = text.Length == 11; });
        // Binding requires an 11-character number and a code of at least 4 characters; this check
        // runs only when the code field changes.
        _InputField_BindPhoneAuthCode.onValueChanged.AddListener(text => _Btn_BindPhone.interactable = _InputField_BindPhone.text.Length == 11 && text.Length >= 4);
        // Same code request as for the old phone, but for the typed number. Its countdown runs on
        // ReduceTimer2, so a rejection cancels that timer and not the old-phone one.
        _Btn_BindPhoneGetAuthCode.onClick.AddListener(() =>
        {
            var ht = new Hashtable();
            ht.Add("mobile", _InputField_BindPhone.text);
            ht.Add("id", Global.userInfo.UID);
            StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, ht, request =>
            {
                if (request.responseCode == 200)
                {
                    string temp = request.downloadHandler.text;
                    var jd = JsonMapper.ToObject(temp);
                    if ((int)jd["code"] == 200)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功", 1.5f);
                    }
                    else
                    {
                        if (jd["message"] != null)
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                        CancelInvoke("ReduceTimer2");
                        timer = 60;
                        _Btn_BindPhoneGetAuthCode.interactable = true;
                        _Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
                    }

                }
            }));
            _Btn_BindPhoneGetAuthCode.interactable = false;
            StartTimer(2);
        });
        // Binds the typed number with the entered code. Unlike the other requests here, a non-200
        // HTTP status and a rejection without a message both show a failure tip.
        _Btn_BindPhone.onClick.AddListener(() =>
        {
            Hashtable ht = new Hashtable();
            ht.Add("id", Global.userInfo.UID);
            ht.Add("mobile", _InputField_BindPhone.text);
            ht.Add("code", _InputField_BindPhoneAuthCode.text);
            StartCoroutine(ToolKit.PostHttp(Http.mobileBindUrl, ht, request =>
           {
               if (request.responseCode == 200)
               {
                   string temp = request.downloadHandler.text;
                   var jd = JsonMapper.ToObject(temp);
                   if ((int)jd["code"] == 200)
                   {
                       // On success the typed number becomes the stored phone, the bind panel
                       // closes and InitUI redraws.
                       Global.userInfo.Phone = _InputField_BindPhone.text;

                       SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定成功！", 1.5f);
                       _Btn_BindPhone.transform.parent.gameObject.SetActive(false);
                       InitUI();
                   }
                   else if (jd["message"] != null)
                   {
                       SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                   }
                   else
                   {
                       SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！", 1.5f);
                   }
               }
               else
               {
                   SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！", 1.5f);
               }
           }));
        });

        // The tip canvas is switched to a portrait reference resolution while the confirmation
        // dialog is shown, and both the confirm and cancel callbacks restore 1920 x 1080.
        // Confirming runs ClearUserData.
        _Btn_Logout.onClick.AddListener(() =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("退出登录将不能记录学习状态哦！",
                () =>
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
                    ClearUserData();
                }, () => { SingleFrameworkWithPrefab<ShowTip>.Instance.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1920, 1080); },
                "退出提醒", "退出", "取消");
        });

        // Account deletion first shows the verification pager; the Setting_Del panel opens only
        // from its completion callback.
        _Btn_Del.onClick.AddListener(() =>
        {
            SingleFrameworkWithPrefab<VerifyPager_New2>.simpleShow();
            SingleFrameworkWithPrefab<VerifyPager_New2>.Instance.VerifyComplete(() =>
            {
                transform.Find("Setting_Del").gameObject.SetActive(true);
            });
        });
        _Btn_CopyWeChat.onClick.AddListener(CopyWeChat);
        _Btn_ClearMemory.onClick.AddListener(OnClickClearCache);
        _Drop_Provinces.onValueChanged.AddListener(OnSelectProvince);
        _Drop_Cities.onValueChanged.AddListener(OnSelectCity);
        _Btn_SchoolSubmit.onClick.AddListener(OnClickSchoolSubmit);
        _Btn_FeedbackSubmit.onClick.AddListener(OnClickFeedBackSubmit);
        _Btn_phone.onClick.AddListener(BindPhone);
        _Btn_wechat.onClick.AddListener(BindWechat);
        btnlist_aboutMM.onClick.AddListener(() => obj_mm.SetActive(true));
        btnlist_studyTime.onClick.AddListener(() => obj_studytime.SetActive(true));
        btnlist_restTime.onClick.AddListener(() => obj_restTime.SetActive(true));
        btnlist_info.onClick.AddListener(() => obj_info.SetActive(true));
        btnlist_bind.onClick.AddListener(() => obj_bind.SetActive(true));
        btnlist_feedback.onClick.AddListener(() => obj_feedback.SetActive(true));
        btnlist_setting.onClick.AddListener(() => obj_setting.SetActive(true));
        btn_infoName.onClick.AddListener(() => obj_infoName.SetActive(true));
        // Opens the sex panel with the boy toggle on exactly when the stored sex is "男" and the
        // girl toggle on otherwise, so any other stored value selects girl.
        btn_infoSex.onClick.AddListener(() =>
        {
            obj_infoSex.SetActive(true);
            obj_infoSex.transform.Find("Group/boy").GetComponent<Toggle>().isOn = Global.userInfo.Sex == "男";
            obj_infoSex.transform.Find("Group/girl").GetComponent<Toggle>().isOn = Global.userInfo.Sex != "男";
        });
        // The grade label is filled once while binding; InitTrueStage and the submit handler
        // refresh it later.
        btn_infoGrade.transform.parent.Find("Txt_Grade").gameObject.GetComponent<Text>().text = Global.userInfo.TrueStudyStage;
        // Opening the grade panel first marks the current selection, then rebuilds the stage
        // button listeners.
        btn_infoGrade.onClick.AddListener(() =>
        {
            obj_infoGrade.SetActive(true);
            InitTrueStage();
            InitStageButton();
        });
        // Copies the pending grade into Global.userInfo only when one was picked. The pending
        // value is not cleared afterwards, so it stays for the life of this page.
        btn_gradeSubmit.onClick.AddListener(() =>
        {
            if (TrueStudyStage != string.Empty)
            {
                Global.userInfo.TrueStudyStage = TrueStudyStage;
                btn_infoGrade.transform.parent.Find("Txt_Grade").gameObject.GetComponent<Text>().text = Global.userInfo.TrueStudyStage;
            }
            obj_infoGrade.SetActive(false);
        });
        btn_infobirthday.onClick.AddListener(() =>
        {
            dataManager.SetActive(true);
            U.L(Global.userInfo.BabyYear, Global.userInfo.BabyMonth, Global.userInfo.BabyDay);
            // Fills in a fixed date only when no birthday is stored yet. The
            // delayed snap to day index 14 waits half a second so the newly shown list has time to
            // lay out.
            if (Global.userInfo.BabyAge == -1)
            {
                Global.userInfo.BabyYear = 2011;
                Global.userInfo.BabyMonth = 12;
                Global.userInfo.BabyDay = 20;
            }
            DOVirtual.DelayedCall(0.5f, delegate { dayViewList.SetSnapTargetItemIndex(14); });
        });

        btn_infoSchool.onClick.AddListener(() =>
        {
            obj_infoSchool.SetActive(true);
        });
    }

    /// <summary>
    /// The grade picked in the panel but not yet submitted; empty means no pick has been made, and
    /// the stored grade is shown instead.
    /// </summary>
    string TrueStudyStage = string.Empty;

    /// <summary>
    /// Refreshes the grade label from the stored grade, then shows exactly one selection marker
    /// when the pending pick, or the stored grade if nothing is pending, matches one of the five
    /// stage names, and none for any other value.
    /// </summary>
    private void InitTrueStage()
    {
        btn_infoGrade.transform.parent.Find("Txt_Grade").gameObject.GetComponent<Text>().text = Global.userInfo.TrueStudyStage;
        var _str = Global.userInfo.TrueStudyStage;
        if (TrueStudyStage != string.Empty)
            _str = TrueStudyStage;
        Button_0_S.SetActive(_str == "小班");
        Button_1_S.SetActive(_str == "中班");
        Button_2_S.SetActive(_str == "大班");
        Button_3_S.SetActive(_str == "一年级");
        Button_4_S.SetActive(_str == "二年级");
    }
    /// <summary>
    /// Listeners are removed before they are added, because this runs each time the grade panel
    /// opens; without the removal, every opening would add another copy of each handler.
    /// </summary>
    private void InitStageButton()
    {
        Button_0.onClick.RemoveAllListeners();
        Button_1.onClick.RemoveAllListeners();
        Button_2.onClick.RemoveAllListeners();
        Button_3.onClick.RemoveAllListeners();
        Button_4.onClick.RemoveAllListeners();
        Button_0.onClick.AddListener(() =>
        {
            TrueStudyStage = "小班";
            InitTrueStage();
        });
        Button_1.onClick.AddListener(() =>
        {
            TrueStudyStage = "中班";
            InitTrueStage();
        });
        Button_2.onClick.AddListener(() =>
        {
            TrueStudyStage = "大班";
            InitTrueStage();
        });
        Button_3.onClick.AddListener(() =>
        {
            TrueStudyStage = "一年级";
            InitTrueStage();
        });
        Button_4.onClick.AddListener(() =>
        {
            TrueStudyStage = "二年级";
            InitTrueStage();
        });

    }
    private void OnEnable()
    {
    }

    /// <summary>
    /// Redraws every label and control from Global.setting and Global.userInfo. It is called after
    /// each successful server change and from the time handlers. Assigning control values here can
    /// fire their listeners (ToggleTimeChange and the slider and dropdown handlers), which write
    /// settings back and call InitUI again.
    /// </summary>
    public void InitUI()
    {
        _Txt_Memory.text = Global.setting.CacheData + "M";
        _Txt_UserName.text = Global.userInfo.Name;
        _Txt_InfoName.text = Global.userInfo.Name;
        _Txt_InfoSex.text = Global.userInfo.Sex;
        // The head image is shown only when the stored sex is "女".
        _Img_Head.gameObject.SetActive(Global.userInfo.Sex == "女");

        // Converts the stored rest seconds to minutes and then to a dropdown index: 10 minutes or
        // less give 0, 15 gives 1, 20 gives 2, and 30 is pinned to 3, because the formula would
        // give 4. When the index changes, the dropdown listener rewrites RectTime from the
        // selected option's text.
        float value = Global.setting.RectTime / 60;
        if (value == 30)
            _drop_rectTime.value = 3;
        else
        {
            var temp = (int)((value - 10) / 5);
            if (temp > 0)
                _drop_rectTime.value = temp;
            else
                _drop_rectTime.value = 0;
        }

        _Txt_InfoSchool.text = Global.userInfo.School;

        var babyAge = Global.userInfo.BabyAge;
        if (babyAge == -1)
            _Txt_InfoBirthday.text = string.Empty;
        else
            _Txt_InfoBirthday.text = string.Format("{0}年{1}月{2}日    {3}岁  ", Global.userInfo.BabyYear,
                Global.userInfo.BabyMonth, Global.userInfo.BabyDay, babyAge);

        _Toggle_Time.isOn = Global.setting.isSetStudyTime;
        // Inverse of the slider formula: 2100 seconds is 35 minutes, and (35 - 15) / 10 = 2.
        _Slider_Time.value = (Global.setting.StudyTime / 60 - 15) / 10;
        _Toggle_Net.isOn = Global.setting.isNetDownload;
        if (Global.setting.isSetStudyTime)
            _Txt_Time.text = string.Format("已设置{0}分钟", Global.setting.StudyTime / 60);
        else
            _Txt_Time.text = string.Empty;

        _Txt_RectTime.text = string.Format("已设置{0}分钟", Global.setting.RectTime / 60);
        // Splits the stored night time back into hour and minute, so 2105 shows 21 : 05.
        _txt_rectNightTime.text = string.Format("{0} : {1} 之后禁止操作",
            ((int)Global.setting.NightTime / 100).ToString().PadLeft(2, '0'),
            (Global.setting.NightTime % 100).ToString().PadLeft(2, '0'));

        if (Global.userInfo.HavePhone)
        {
            _Txt_Btn_phone.text = "更换号码";
            _Txt_havePhone.text = "已绑定";
            _Txt_phone.gameObject.SetActive(true);
            // Masks the middle four digits, so 13812345678 shows 138****5678; the number needs at
            // least 11 characters, the length the bind field requires.
            _Txt_phone.text = Global.userInfo.Phone.Substring(0, 3) + "****" + Global.userInfo.Phone.Substring(7, 4);
            _Txt_oldPhone.text = _Txt_phone.text;
        }
        else
        {
            _Txt_Btn_phone.text = "绑定手机号";
            _Txt_havePhone.text = "未绑定，绑定手机号码更安全";
            _Txt_phone.gameObject.SetActive(false);
        }

        _Txt_nickname.text = Global.userInfo.Nickname;
        // The WeChat button label switches between unbind and bind according to HaveWechat; the
        // nickname line is filled either way, empty after an unbind.
        if (Global.userInfo.HaveWechat)
        {
            _Txt_Btn_wechat.text = "解除绑定";
        }
        else
        {
            _Txt_Btn_wechat.text = "绑定微信";
        }
    }

    /// <summary>
    /// 点击学习时间切换效果
    /// </summary>
    void ToggleTimeChange(bool isTure)
    {
        Global.setting.isSetStudyTime = isTure;
        // Turning the limit on recomputes StudyTime from the current slider position; turning it
        // off keeps the last value and only clears the label in InitUI.
        if (isTure)
            Global.setting.StudyTime = (_Slider_Time.value * 10 + 15) * 60;

        InitUI();
    }

    /// <summary>
    /// Sends the selected province, city and district captions together with the typed school name
    /// through ChangeInfo.
    /// </summary>
    private void OnClickSchoolSubmit()
    {
        U.L(_Drop_Provinces.captionText.text, _Drop_Cities.captionText.text, _Drop_Districts.captionText.text);
        // A school name of 3 characters or fewer is refused with a tip and nothing is sent.
        if (_input_School.text.Length <= 3)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入正确的学校名称！", 1.5f);
            return;
        }

        // ChangeInfo reads the address array by position: 0 province, 1 city, 2 district, 3
        // school.
        ChangeInfo(null, null, null,
            new[]
            {
                _Drop_Provinces.captionText.text, _Drop_Cities.captionText.text,
                _Drop_Districts.captionText.text, _input_School.text
            });
    }

    /// <summary>
    /// Resets the stored cache size figure to 0 and saves PlayerPrefs; no files are removed here.
    /// </summary>
    private void OnClickClearCache()
    {
        Global.setting.CacheData = 0;
        PlayerPrefs.Save();
        _Txt_Memory.text = "0M";
    }

    /// <summary>
    /// Posts non-empty feedback with the user ID. On success the panel closes and the field is
    /// cleared; a rejection shows the server message, and a non-200 status shows a failure tip.
    /// </summary>
    private void OnClickFeedBackSubmit()
    {
        if (_input_Feedback.text.Length == 0)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请输入反馈内容！", 1.5f);
            return;
        }

        var ht = new Hashtable();
        ht.Add("id", Global.userInfo.UID);
        ht.Add("content", _input_Feedback.text);
        StartCoroutine(ToolKit.PostHttp(Http.feedbackUrl, ht, request =>
        {
            if (request.responseCode == 200)
            {
                var temp = request.downloadHandler.text;
                var jd = JsonMapper.ToObject(temp);
                if ((int)jd["code"] == 200)
                {
                    _Btn_FeedbackSubmit.transform.parent.gameObject.SetActive(false);
                    _input_Feedback.text = string.Empty;
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("反馈提交成功，谢谢您的支持", 1.5f);
                }
                else
                {
                    if (jd["message"] != null)
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("反馈失败！", 1.5f);
            }
        }));
    }
    #endregion

    #region Draging TigerUtil Commands
    /// <summary>
    /// Rebuilds the city options for the chosen province, then the district options for the first
    /// city. It reads _Drop_Provinces.value rather than the index argument, which holds the same
    /// value inside this callback.
    /// </summary>
    private void OnSelectProvince(int index)
    {
        _Drop_Cities.options.Clear();
        cidList.Clear();
        // Provinces are matched to cities by 1-based position: the province at dropdown index 0
        // matches cities whose PID attribute is "1".
        var num = _Drop_Provinces.value + 1;
        var name = num.ToString();
        for (var i = 0; i < cityList.Count; i++)
        {
            var xe = cityList[i] as XmlElement;
            if (xe.GetAttribute("PID") == name)
            {
                _Drop_Cities.options.Add(new Dropdown.OptionData(xe.GetAttribute("CityName")));
                cidList.Add(xe.GetAttribute("ID"));
            }
        }

        // With one city the dropdown is locked; assigning value 1 clamps to the only index, 0.
        if (_Drop_Cities.options.Count == 1)
        {
            _Drop_Cities.value = 1;
            _Drop_Cities.interactable = false;
        }
        else
        {
            _Drop_Cities.interactable = true;
        }

        // Stepping through 1 before 0 makes the final assignment a real change whenever there are
        // at least two options, which refreshes the caption and fires the listener. That listener,
        // OnSelectCity, rebuilds the districts; the block below then rebuilds them again, and
        // clearing the options first keeps the list free of duplicates.
        _Drop_Cities.value = 1;
        _Drop_Cities.value = 0;

        _Drop_Districts.options.Clear();
        // cidList[0] after the reset above is the ID of the first city, and districts are matched
        // on their CID attribute.
        var Cid = cidList[_Drop_Cities.value];
        for (var i = 0; i < districtsList.Count; i++)
        {
            var xd = districtsList[i] as XmlElement;
            if (xd.GetAttribute("CID") == Cid)
                _Drop_Districts.options.Add(new Dropdown.OptionData(xd.GetAttribute("DistrictName")));
        }

        if (_Drop_Districts.options.Count == 1)
        {
            _Drop_Districts.value = 1;
            _Drop_Districts.interactable = false;
        }
        else
        {
            _Drop_Districts.interactable = true;
        }

        _Drop_Districts.value = 1;
        _Drop_Districts.value = 0;
    }
    /// <summary>
    /// Rebuilds the district options for the selected city, using cidList to turn the dropdown
    /// index into the city ID; it locks the dropdown when one district is left and resets it to
    /// index 0.
    /// </summary>
    private void OnSelectCity(int index)
    {
        _Drop_Districts.options.Clear();
        var Cid = cidList[_Drop_Cities.value];
        for (var i = 0; i < districtsList.Count; i++)
        {
            var xd = districtsList[i] as XmlElement;
            if (xd.GetAttribute("CID") == Cid)
                _Drop_Districts.options.Add(new Dropdown.OptionData(xd.GetAttribute("DistrictName")));
        }

        if (_Drop_Districts.options.Count == 1)
        {
            _Drop_Districts.value = 1;
            _Drop_Districts.interactable = false;
        }
        else
        {
            _Drop_Districts.interactable = true;
        }

        _Drop_Districts.value = 1;
        _Drop_Districts.value = 0;
    }
    /// <summary>
    /// With a phone already bound, the unbind panel opens only if WeChat is also bound, otherwise a
    /// tip asks for WeChat first; without a phone, the bind panel opens.
    /// </summary>
    private void BindPhone()
    {
        if (Global.userInfo.HavePhone == true)
        {

            if (Global.userInfo.HaveWechat == true)
            {
                _Btn_oldPhone.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请先绑定微信", 1.5f);
            }
        }
        else
        {
            _Btn_BindPhone.transform.parent.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// When WeChat is bound, asks for confirmation (with the same portrait canvas switch as logout)
    /// and posts the unionid to unbind, then clears the unionid and nickname. When it is not bound,
    /// starts WeChat authorization, whose result arrives in OnAuthResultHandler.
    /// </summary>
    private void BindWechat()
    {
        if (Global.userInfo.HaveWechat == true)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult("确认解除微信绑定？",
                () =>
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1920, 1080);

                    Hashtable ht = new Hashtable();
                    ht.Add("id", Global.userInfo.UID);
                    ht.Add("unionid", Global.userInfo.unionid);
                    StartCoroutine(ToolKit.PostHttp(Http.wechatUnbindUrl, ht, (UnityWebRequest request) =>
                    {
                        if (request.responseCode == 200)
                        {
                            string temp = request.downloadHandler.text;
                            var jd = JsonMapper.ToObject(temp);
                            if (jd["code"].Equals(200))
                            {
                                Global.userInfo.unionid = string.Empty;
                                Global.userInfo.Nickname = string.Empty;
                                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("解绑成功", 1.5f);
                                InitUI();
                            }
                            else if (jd["message"] != null)
                            {
                                U.L(jd["message"]);
                                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                            }
                        }
                    }));
                },
                () => { SingleFrameworkWithPrefab<ShowTip>.Instance.gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1920, 1080); },
               "提示信息", "确定", "取消");
        }
        else
        {
            ssdk.Authorize(PlatformType.WeChat);
        }
    }
    private void OnClickComment()
    {
    }
    /// <summary>
    /// Copies the text shown on the WeChat button itself to the clipboard.
    /// </summary>
    private void CopyWeChat()
    {
        string wechatNum = _Btn_CopyWeChat.transform.GetComponent<Text>().text;
        UniClipboard.SetText(wechatNum);
        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功", 1.5f);
    }
    /// <summary>
    /// Loads three XML text assets in turn into one XmlDocument: the Provinces children become
    /// dropdown options, and the Cities and Districts child lists are kept in fields. It then fills
    /// cities for province index 0 and districts for the first of those cities, using the same
    /// filtering and reset steps as OnSelectProvince.
    /// </summary>
    private void LoadProvinces()
    {
        var cont = new XmlDocument();
        var textAsset = Resources.Load("Cities/Provinces") as TextAsset;
        cont.LoadXml(textAsset.text);
        var nodes = cont.SelectSingleNode("Provinces").ChildNodes;
        for (var i = 0; i < nodes.Count; i++)
        {
            var xe = nodes[i] as XmlElement;
            _Drop_Provinces.options.Add(new Dropdown.OptionData(xe.GetAttribute("ProvinceName")));
        }

        // The province options are filled before cityList is loaded; the rest of this method reads
        // only index 0 from this reset.
        _Drop_Provinces.value = 1;
        _Drop_Provinces.value = 0;
        textAsset = Resources.Load("Cities/Cities") as TextAsset;
        cont.LoadXml(textAsset.text);
        cityList = cont.SelectSingleNode("Cities").ChildNodes;
        var num = _Drop_Provinces.value + 1;
        var name = num.ToString();
        for (var i = 0; i < cityList.Count; i++)
        {
            var xe = cityList[i] as XmlElement;
            if (xe.GetAttribute("PID") == name)
            {
                _Drop_Cities.options.Add(new Dropdown.OptionData(xe.GetAttribute("CityName")));
                cidList.Add(xe.GetAttribute("ID"));
            }
        }

        if (_Drop_Cities.options.Count == 1)
        {
            _Drop_Cities.value = 1;
            _Drop_Cities.interactable = false;
        }
        else
        {
            _Drop_Cities.interactable = true;
        }

        _Drop_Cities.value = 1;
        _Drop_Cities.value = 0;
        textAsset = Resources.Load("Cities/Districts") as TextAsset;
        cont.LoadXml(textAsset.text);
        districtsList = cont.SelectSingleNode("Districts").ChildNodes;

        // Takes the ID of the city at the dropdown's current index, 0 after the reset above, so
        // the first city's districts are listed.
        var Cid = cidList[_Drop_Cities.value];
        for (var i = 0; i < districtsList.Count; i++)
        {
            var xd = districtsList[i] as XmlElement;
            if (xd.GetAttribute("CID") == Cid)
                _Drop_Districts.options.Add(new Dropdown.OptionData(xd.GetAttribute("DistrictName")));
        }

        if (_Drop_Districts.options.Count == 1)
        {
            _Drop_Districts.value = 1;
            _Drop_Districts.interactable = false;
        }
        else
        {
            _Drop_Districts.interactable = true;
        }

        _Drop_Districts.value = 1;
        _Drop_Districts.value = 0;
    }

    /// <summary>
    /// The three arguments are not read; it resends the profile as currently held in
    /// Global.userInfo, so a new date reaches the server only if it is already stored there.
    /// </summary>
    public void UpdateBirthdayText(int babyYear, int babyMonth, int babyDay)
    {
        ChangeInfo();
    }

    private void GetAge()
    {
    }

    #endregion

    /// <summary>
    /// Caches images under path, using url.GetHashCode() as the file name; it downloads when no
    /// cached file exists and otherwise loads the local copy.
    /// </summary>
    public void SetAsyncImage(string url, Image image)
    {
        if (!File.Exists(path + url.GetHashCode()))
        {
            StartCoroutine(DownloadImage(url, image));
        }
        else
        {
            StartCoroutine(LoadLocalImage(url, image));
        }
    }

    /// <summary>
    /// Downloads the image, creates the cache folder if needed, writes the texture as PNG under the
    /// hashed name and assigns a sprite covering the whole texture with its pivot at the
    /// bottom-left corner.
    /// </summary>
    private IEnumerator DownloadImage(string url, Image image)
    {
        Debug.Log("downloading new image:" + path + url.GetHashCode());
        WWW downloadImage = new WWW(url);
        yield return downloadImage;
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        Texture2D texture = downloadImage.texture;
        byte[] pngData = texture.EncodeToPNG();
        File.WriteAllBytes(path + url.GetHashCode(), pngData);
        Sprite _sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        image.sprite = _sprite;
    }

    private IEnumerator LoadLocalImage(string url, Image image)
    {
        string filePath = "file://" + path + url.GetHashCode();
        Debug.Log("getting local image:" + filePath);
        WWW localImage = new WWW(filePath);
        yield return localImage;
        Texture2D texture = localImage.texture;
        Sprite _sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        image.sprite = _sprite;
    }

    /// <summary>
    /// Folder of cached images, inside the platform's persistent data directory; the trailing slash
    /// lets callers append the hashed file name directly.
    /// </summary>
    public string path { get { return Application.persistentDataPath + "/ImageCache/"; } }
    #region Events

    /// <summary>
    /// Handles the ShareSDK authorization callback. On success with data, the returned fields plus
    /// the user ID are posted to the WeChat bind endpoint; failure and cancel are only logged.
    /// </summary>
    private void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            if (result != null && result.Count > 0)
            {
                MonoBehaviour.print("authorize success !Platform :" + type);
                // Adds the user ID to the result table from the SDK before it is posted as the
                // request body.
                result.Add("id", Global.userInfo.UID);
                StartCoroutine(ToolKit.PostHttp(Http.wechatBindUrl, result, (UnityWebRequest request) =>
                {
                    if (request.responseCode == 200)
                    {
                        string temp = request.downloadHandler.text;
                        var jd = JsonMapper.ToObject(temp);
                        if (jd["code"].Equals(200))
                        {
                            JsonData js_data = JsonMapper.ToObject(jd["data"].ToString());
                            // Any exception while reading nickname or unionid is swallowed, so the
                            // success tip and InitUI still run even if those fields could not be
                            // read.
                            try
                            {
                                Global.userInfo.Nickname = js_data["nickname"].ToString();
                                Global.userInfo.unionid = js_data["unionid"].ToString();
                            }
                            catch
                            {

                            }
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定成功", 1.5f);
                            InitUI();
                        }
                        else if (jd["message"] != null)
                        {
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                        }
                    }
                }));
            }
            else
            {
                MonoBehaviour.print("authorize success !Platform :" + type);
            }
        }
        else if (state == ResponseState.Fail)
        {
            // For a failed authorization, the stack and msg entries of the result table are
            // logged.
            MonoBehaviour.print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            MonoBehaviour.print("cancel !");
        }
    }

    /// <summary>
    /// Posts a complete profile, where each field comes from its argument when given and from
    /// Global.userInfo otherwise, so a single change resends every other field unchanged. On
    /// success, each non-null field in the reply's data overwrites the matching user field, then
    /// InitUI redraws.
    /// </summary>
    private void ChangeInfo(int? sex = null, double? birthDay = null, string name = null, string[] address = null)
    {
        var ht = new Hashtable();
        ht.Add("id", Global.userInfo.UID);
        // Sex is sent as 1 for "男" and 0 for any other stored value.
        if (sex.HasValue)
            ht.Add("sex", sex.Value);
        else
            ht.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);

        if (birthDay.HasValue)
            ht.Add("birthday", birthDay.Value);
        else
            ht.Add("birthday", Global.userInfo.BirthDay);

        if (name != null)
            ht.Add("babyname", name);
        else
            ht.Add("babyname", Global.userInfo.Name);

        // Only a non-null address array sends the typed school; otherwise the stored address
        // fields are sent.
        if (address != null)
        {
            ht.Add("school", address[3]);
            ht.Add("province", address[0]);
            ht.Add("city", address[1]);
            ht.Add("district", address[2]);
        }
        else
        {
            ht.Add("shcool", Global.userInfo.School);
            ht.Add("province", Global.userInfo.Province);
            ht.Add("city", Global.userInfo.City);
            ht.Add("district", Global.userInfo.District);
        }

        // Without a UID nothing is posted; the profile is only encoded as JSON and logged.
        if (string.IsNullOrEmpty(Global.userInfo.UID))
        {
            var des = MiniJSON.jsonEncode(ht);
            U.L("editorInfo : ", des);
        }
        else
        {
            StartCoroutine(ToolKit.PostHttp(Http.editInfo, ht, (UnityWebRequest request) =>
            {
                if (request.responseCode == 200)
                {
                    string temp = request.downloadHandler.text;
                    var jd = JsonMapper.ToObject(temp);
                    if (jd["code"].Equals(200))
                    {

                        JsonData js_data = JsonMapper.ToObject(jd["data"].ToString());
                        if (js_data["sex"] != null)
                        {
                            // The returned sex is mapped back so that "1" becomes "男" and anything
                            // else becomes "女".
                            Global.userInfo.Sex = js_data["sex"].ToString().Equals("1") ? "男" : "女";
                        }
                        if (js_data["baby_name"] != null)
                        {
                            Global.userInfo.Name = js_data["baby_name"].ToString();
                        }
                        if (js_data["birthday"] != null)
                        {

                            Global.userInfo.BirthDay = double.Parse(js_data["birthday"].ToString());
                        }
                        if (js_data["province"] != null)
                        {
                            Global.userInfo.Province = js_data["province"].ToString();
                        }
                        if (js_data["city"] != null)
                        {
                            Global.userInfo.City = js_data["city"].ToString();
                        }
                        if (js_data["district"] != null)
                        {
                            Global.userInfo.District = js_data["district"].ToString();
                        }
                        if (js_data["school"] != null)
                        {
                            Global.userInfo.School = js_data["school"].ToString();
                        }

                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("修改成功", 1.5f);
                        InitUI();
                    }
                    else if (jd["message"] != null)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString(), 1.5f);
                    }
                }
            }));
        }
    }

    /// <summary>
    /// Seconds left in a code countdown. Both countdowns decrement this single counter, and
    /// StartTimer resets it to 60.
    /// </summary>
    int timer = 60;

    /// <summary>
    /// Type 1 runs ReduceTimer for the old-phone button, and type 2 runs ReduceTimer2 for the
    /// bind-phone button; any other type only resets the counter. Each repeats every second
    /// starting at once, so the first tick already shows 59.
    /// </summary>
    public void StartTimer(int type = 1)
    {
        timer = 60;
        if (type == 1)
        {
            InvokeRepeating("ReduceTimer", 0, 1);
        }
        else if (type == 2)
        {
            InvokeRepeating("ReduceTimer2", 0, 1);
        }
    }
    /// <summary>
    /// Updates the old-phone button label each second; at 0 it stops repeating, re-enables the
    /// button and restores its label.
    /// </summary>
    void ReduceTimer()
    {

        timer--;
        _Btn_oldPhoneGetAuthCode.GetComponentInChildren<Text>().text = "倒计时 " + timer + " s";
        if (timer <= 0)
        {
            CancelInvoke("ReduceTimer");
            _Btn_oldPhoneGetAuthCode.interactable = true;
            _Btn_oldPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
        }
    }
    /// <summary>
    /// Same countdown for the bind button, except that at 0 the button is re-enabled only if the
    /// number field still has 11 characters.
    /// </summary>
    void ReduceTimer2()
    {

        timer--;
        _Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "倒计时 " + timer + " s";
        if (timer <= 0)
        {
            CancelInvoke("ReduceTimer2");
            _Btn_BindPhoneGetAuthCode.interactable = _InputField_BindPhone.text.Length == 11;
            _Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
        }
    }
    /// <summary>
    /// Saves preferences and uploads them. Only when the upload reports success does it delete the
    /// local data file and preferences, reset the user fields, clear PlayerPrefs and quit;
    /// otherwise it shows a failure tip and nothing is cleared.
    /// </summary>
    void ClearUserData()
    {
        PreferencesFactory.Save();
        PreferencesFactory.UploadData((bool e) =>
        {
            if (e)
            {
                //  如果文件存在 
                if (File.Exists(Global.filePath))
                {
                    File.Delete(Global.filePath);
                    PreferencesFactory.DeleteAll();
                }
                Global.userInfo.IsRegister = false;
                Global.userInfo.FilePath = string.Empty;
                Global.userInfo.Invite = string.Empty;
                Global.userInfo.AppV = string.Empty;
                try
                {
                    Global.userInfo.Channel = string.Empty;
                }
                catch { }
                Global.userInfo.FilePath = string.Empty;
                Global.userInfo.AppV = string.Empty;
                Global.userInfo.Channel = string.Empty;
                Global.userInfo.UID = string.Empty;
                Global.userInfo.Phone = string.Empty;
                Global.userInfo.VipLevel = string.Empty;
                Global.userInfo.Name = string.Empty;
                Global.userInfo.Nickname = string.Empty;
                Global.userInfo.unionid = string.Empty;
                Global.userInfo.mskk_openid = string.Empty;
                Global.userInfo.School = string.Empty;
                Global.userInfo.Sex = "男";
                Global.userInfo.BabyDay = 0;
                Global.userInfo.BabyMonth = 0;
                Global.userInfo.BabyYear = 0;
                Global.userInfo.Sha1 = string.Empty;
                Global.userInfo.StudyStage = string.Empty;
                Global.userInfo.TrueStudyStage = string.Empty;
                Global.userInfo.UserMsb = 0;

                Global.userInfo.Rec_ID = string.Empty;
                Global.userInfo.Create_Time = string.Empty;
                // The two SetInt calls are followed by DeleteAll, so the saved PlayerPrefs end up
                // empty.
                PlayerPrefs.SetInt("GuideIndex", 0);
                PlayerPrefs.SetInt("IsRegister", 0);
                PlayerPrefs.DeleteAll();
                PlayerPrefs.Save();
                Application.Quit();
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("退出失败!", 3);
            }
        });
    }
    /// <summary>
    /// 上传数据 
    /// </summary>
    void UploadFile()
    {
        // 本地文件地址
        string url = Global.filePath;
        //  如果文件存在 
        if (File.Exists(url))
        {
            // The file is read and uploaded only when it exists and a UID is set.
            if (string.IsNullOrEmpty(Global.userInfo.UID))
            {
                return;
            }
            // 获取文件流
            using (FileStream fs = new FileStream(url, FileMode.Open))
            // 读取文件内容
            using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8))
            {
                // 将文件内容字符串 以字节方式写入 
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd());

                // The file is read as UTF-8 text and re-encoded to UTF-8 bytes, then sent with the
                // user ID as a multipart form.
                WWWForm form = new WWWForm();
                form.AddField("user_id", Global.userInfo.UID);
                form.AddBinaryData("file", bytes);
                StartCoroutine(PostFile(Http.uploadUserFileUrl, form));
            }
        }
    }
    /// <summary>
    /// 上传数据 
    /// </summary>
    public static IEnumerator PostFile(string _url, WWWForm form)
    {
        // Sends the form to Http.uploadUserFileUrl with a 20-second timeout and shows the waiting
        // indicator for the duration of the request.
        var www = UnityWebRequest.Post(Http.uploadUserFileUrl, form);
        www.timeout = 20;
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
        yield return www.SendWebRequest();
        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        // Only a completed request without an error leads to the local data being deleted, the
        // user fields reset and the application closing; on error the coroutine ends and nothing
        // changes.
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            // 如果文件存在 
            if (File.Exists(Global.filePath))
            {
                File.Delete(Global.filePath);
                PreferencesFactory.DeleteAll();
            }
            Global.userInfo.FilePath = string.Empty;
            Global.userInfo.Invite = string.Empty;
            Global.userInfo.AppV = string.Empty;
            try
            {
                Global.userInfo.Channel = string.Empty;
            }
            catch { }
            Global.userInfo.IsRegister = false;
            Global.userInfo.AppV = string.Empty;
            Global.userInfo.Channel = string.Empty;
            Global.userInfo.UID = string.Empty;
            Global.userInfo.Phone = string.Empty;
            Global.userInfo.VipLevel = string.Empty;
            Global.userInfo.Name = string.Empty;
            Global.userInfo.Nickname = string.Empty;
            Global.userInfo.unionid = string.Empty;
            Global.userInfo.mskk_openid = string.Empty;
            Global.userInfo.School = string.Empty;
            Global.userInfo.Sex = "男";
            Global.userInfo.BabyDay = 0;
            Global.userInfo.BabyMonth = 0;
            Global.userInfo.BabyYear = 0;
            Global.userInfo.Sha1 = string.Empty;
            Global.userInfo.StudyStage = string.Empty;
            Global.userInfo.TrueStudyStage = string.Empty;
            Global.userInfo.UserMsb = 0;

            Global.userInfo.Rec_ID = string.Empty;
            Global.userInfo.Create_Time = string.Empty;
            PlayerPrefs.SetInt("GuideIndex", 0);
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Application.Quit();
        }
    }

    /// <summary>
    /// Saves preferences after the base teardown.
    /// </summary>
    public override void _Destroy()
    {
        base._Destroy();
        PreferencesFactory.Save();
    }

    /// <summary>
    /// Calls the DataManager singleton's DelUserData, passing null.
    /// </summary>
    public void DelUser()
    {
        SingleFramework<DataManager>.Instance.DelUserData(null);

    }
    #endregion
}
