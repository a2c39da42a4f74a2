/*
 * Runs a gift-package panel. Its get button opens a WeChat panel when the user already has a
 * phone. Otherwise it opens a bind-phone form: the user enters an 11-character number, requests a
 * verification code (an HTTP POST with a 60-second countdown), and submits the code to bind. A
 * successful bind stores the phone and opens the WeChat panel, whose copy button puts an account
 * name on the clipboard and launches WeChat two seconds later. Closing shrinks the gift image
 * toward OldPos, resets it and hides. InitComponent is guarded by _isInit, so lookups and
 * listeners are set up only once even though OnEnable and Start both call it.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using DG.Tweening;

public class TeacherGiftPager : SingleFrameworkWithPrefab<TeacherGiftPager>
{
    /// <summary>
    /// Set at the end of BindingEvent; without it every enable would add duplicate listeners to
    /// each button and input field.
    /// </summary>
    private bool _isInit;

    private AudioSource _audioSource;

    private Transform _Trans_OldPos;//UI最初位置
    /// <summary>
    /// All these paths are relative to this transform, so renaming a child in the hierarchy makes
    /// the matching Find return null and InitComponent fail.
    /// </summary>
    private const string _str_Trans_OldPos = "TeacherGiftPage/OldPos";

    private Transform _Trans_GiftPos;//GIFT图片
    private const string _str_Trans_GiftPos = "TeacherGiftPage/GiftGroup/Image_bg";

    private GameObject _Obj_GiftGroup;
    private const string _str_Obj_GiftGroup = "TeacherGiftPage/GiftGroup";

    private Button _Btn_BgBack_Gift;//唤起大礼包Group，即背景的后退按钮
    private const string _str_Btn_BgBack_Gift = "TeacherGiftPage/GiftGroup/Btn_BGBack";

    private Button _Btn_Close;//大礼包UI的关闭按钮
    private const string _str_Btn_Close = "TeacherGiftPage/GiftGroup/Image_bg/Btn_Close";
    private Button _Btn_GetGift;//大礼包的领取按钮，未绑定手机时，弹出绑定手机Group
    private const string _str_Btn_GetGift = "TeacherGiftPage/GiftGroup/Image_bg/Btn_GetGift";
    private Button _Btn_DontShow;//大礼包的不在提醒按钮
    private const string _str_Btn_DontShow = "TeacherGiftPage/GiftGroup/Image_bg/Btn_DontShow";


    private GameObject _Obj_BindPhone;
    private const string _str_Obj_BindPhone = "TeacherGiftPage/bindPhone";

    private Button _Btn_BgBack_Phone;//绑定手机group的背景后退按钮
    private const string _str_Btn_BgBack_Phone = "TeacherGiftPage/bindPhone/Btn_BGBack";

    private Button _Btn_Back_Phone;//绑定手机group的后退按钮
    private const string _str_Btn_Back_Phone = "TeacherGiftPage/bindPhone/back";

    private Button _Btn_GetAuthCode;//绑定手机group的验证码发送按钮
    private const string _str_Btn_GetAuthCode = "TeacherGiftPage/bindPhone/AuthCode/Btn_GetAuthCode";

    private Button _Btn_BindPhoneGetGift;//绑定手机group的领取礼包
    private const string _str_Btn_BindPhoneGetGift = "TeacherGiftPage/bindPhone/Btn_GetGiftBox";

    private InputField _inputField_Phone;
    private const string _str_inputField_Phone = "TeacherGiftPage/bindPhone/inputPhone/Input";
    private InputField _inputField_AuthCode;
    private const string _str_inputField_AuthCode = "TeacherGiftPage/bindPhone/AuthCode/Input_AuthCode";
    private Text _Text_AuthCodeTips;
    private const string _str_Text_AuthCodeTips = "TeacherGiftPage/bindPhone/AuthCode/Btn_GetAuthCode/Text";

    /// <summary>
    /// Invoked only by the back and close buttons before the panel closes; the don't-show button
    /// closes without calling it.
    /// </summary>
    public Action CallBack_CloseGiftPage;

    private Button copywechatnamebtn;
    private GameObject webchatui;

    #region Mono
    //初始化时绑定所有的事件
    private void OnEnable()
    {
        // OnEnable runs before Start, so the first enable does the setup and the later call from
        // Start returns early.
        InitComponent();
        // A true ShowGift_DontShowBtn hides the don't-show button for this opening only, because
        // the flag is cleared right after.
        if (Global.ShowGift_DontShowBtn)
            _Btn_DontShow.gameObject.SetActive(false);
        else
            _Btn_DontShow.gameObject.SetActive(true);
        Global.ShowGift_DontShowBtn = false;
        Global.BeginPager("大礼包");

    }
    private void Start()
    {
        InitComponent();
    }
    /// <summary>
    /// 初始化对象和绑定事件
    /// </summary>
    private void InitComponent()
    {
        if (_isInit) { return; }

        //初始化对象
        _audioSource = transform.GetComponent<AudioSource>();

        _Trans_OldPos = transform.Find(_str_Trans_OldPos);
        _Trans_GiftPos = transform.Find(_str_Trans_GiftPos);

        _Obj_GiftGroup = transform.Find(_str_Obj_GiftGroup).gameObject;

        _Btn_BgBack_Gift = transform.Find(_str_Btn_BgBack_Gift).GetComponent<Button>();
        _Btn_Close = transform.Find(_str_Btn_Close).GetComponent<Button>();
        _Btn_GetGift = transform.Find(_str_Btn_GetGift).GetComponent<Button>();
        _Btn_DontShow = transform.Find(_str_Btn_DontShow).GetComponent<Button>();

        _Obj_BindPhone = transform.Find(_str_Obj_BindPhone).gameObject;

        _Btn_BgBack_Phone = transform.Find(_str_Btn_BgBack_Phone).GetComponent<Button>();
        _Btn_Back_Phone = transform.Find(_str_Btn_Back_Phone).GetComponent<Button>();
        _Btn_GetAuthCode = transform.Find(_str_Btn_GetAuthCode).GetComponent<Button>();
        _Btn_BindPhoneGetGift = transform.Find(_str_Btn_BindPhoneGetGift).GetComponent<Button>();
        _inputField_Phone = transform.Find(_str_inputField_Phone).GetComponent<InputField>();
        _inputField_AuthCode = transform.Find(_str_inputField_AuthCode).GetComponent<InputField>();
        _Text_AuthCodeTips = transform.Find(_str_Text_AuthCodeTips).GetComponent<Text>();
        webchatui= transform.Find("TeacherGiftPage/webchatui").gameObject;
         // The copy button lives inside webchatui, so webchatui must be found first.
         copywechatnamebtn = webchatui.transform.Find("Panel_Result/btnCopy").gameObject.GetComponent<Button>();
        BindingEvent();
    }
    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindingEvent()
    {
        _Btn_BgBack_Gift.onClick.AddListener(Button_Btn_Back_onClick);
        _Btn_Close.onClick.AddListener(Button_Btn_Back_onClick);
        _Btn_GetGift.onClick.AddListener(Button_Btn_GetGift_onClick);
        _Btn_DontShow.onClick.AddListener(Button_Btn_DontShow_onClick);

        _Btn_BgBack_Phone.onClick.AddListener(Button_Btn_BackPhone_onClick);
        _Btn_Back_Phone.onClick.AddListener(Button_Btn_BackPhone_onClick);
        _Btn_GetAuthCode.onClick.AddListener(Button_Btn_GetAuthCode_onClick);
        _Btn_BindPhoneGetGift.onClick.AddListener(Button_Btn_BindPhone_onClick);



        copywechatnamebtn.onClick.AddListener(()=> {
            // The copy handler copies a fixed name, shows a tip, hides the WeChat panel, and two
            // seconds later asks WeChat to open; a false result shows a failure tip.
            UniClipboard.SetText("demoteacher01");
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在跳转微信", 1.5f);
            webchatui.SetActive(false);
            DOVirtual.DelayedCall(2,()=> {
                NotificationTest.OpenWeChat((bool bo)=>
                {
                    if (!bo)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
                    }
                });
            });
        });
        _inputField_Phone.onValueChanged.AddListener(z =>
        {
            // Only length is checked, not digits: ten characters keep the button disabled and
            // eleven of any kind enable it.
            _Btn_GetAuthCode.interactable = (z.Length == 11);
        });
        _inputField_AuthCode.onValueChanged.AddListener(z =>
        {
            // This reads as (z.Length < 4) == false, so the code needs at least four characters
            // and the phone exactly eleven. It is re-evaluated only when the code text changes.
            _Btn_BindPhoneGetGift.interactable = (_inputField_Phone.text.Length == 11) && (z.Length < 4 == false);

        });
        _isInit = true;
    }


    #endregion

    /// <summary>
    /// 关闭大礼包UI对战的关闭
    /// </summary>
    private void Button_Btn_Back_onClick()
    {

        // The callback runs before ClosePanel starts its animation.
        if (CallBack_CloseGiftPage != null)
        {
            CallBack_CloseGiftPage();
        }
        ClosePanel();
    }

    /// <summary>
    /// 关闭所有UI动画
    /// </summary>
    private void ClosePanel()
    {
        // Leaves the gift group visible and the bind form hidden, so the next opening starts on
        // the gift view.
        _Obj_BindPhone.SetActive(false);
        _Obj_GiftGroup.SetActive(true);
        if (_audioSource != null)
        {
            _audioSource.Stop();
        }
        // Also clears both inputs and stops any running code countdown.
        Button_Btn_BackPhone_onClick();//关闭绑定手机UI
        // Shrinking and moving toward OldPos run together over 0.3 s. On completion the image
        // snaps back to scale 1 at the local origin, so the next opening shows it in place, and
        // the don't-show button is re-enabled.
        _Trans_GiftPos.DOScale(Vector3.zero, 0.3f);

        _Trans_GiftPos.DOMove(_Trans_OldPos.position, 0.3f).OnComplete(() =>
        {
            _Trans_GiftPos.DOScale(Vector3.one, 0f);
            _Trans_GiftPos.localPosition = new Vector3(0, 0, 0);

            _Btn_DontShow.gameObject.SetActive(true);
            hide();
        });
    }
    /// <summary>
    /// 从绑定手机UI退回大礼包UI界面
    /// </summary>
    private void Button_Btn_BackPhone_onClick()
    {

        _inputField_Phone.text = string.Empty;
        _inputField_AuthCode.text = string.Empty;
        _Btn_GetAuthCode.interactable = false;
        _Btn_BindPhoneGetGift.interactable = false;
        _Obj_BindPhone.gameObject.SetActive(false);
        // Stops the countdown and resets the button label so the form is fresh the next time it
        // opens.
        CancelInvoke("ReduceTimer");
        timer = 60;
        _Text_AuthCodeTips.text = "获取验证码";
    }

    /// <summary>
    /// 领取礼包事件
    /// </summary>
    private void Button_Btn_GetGift_onClick()
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2]);
        // A bound phone skips the bind form and goes straight to the WeChat panel.
        if (Global.userInfo.HavePhone)
        {
            JumpWeChatWebNew();
        }
        else
        {
            _Obj_BindPhone.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 不在提示UI按钮事件
    /// </summary>
    private void Button_Btn_DontShow_onClick()
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2]);
        // Clears the four gift-box flags on userInfo before closing.
        Global.userInfo.ShowGiftBox_EndBuyVIp = false;
        Global.userInfo.ShowGiftBox_EndKnowledge = false;
        Global.userInfo.ShowGiftBox_EndPart = false;
        Global.userInfo.ShowGiftBox_EndSetting = false;
        ClosePanel();
    }


    private void Button_Btn_GetAuthCode_onClick()
    {

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2]);
        Hashtable datapacket = new Hashtable();
        datapacket.Add("mobile", _inputField_Phone.text);
        datapacket.Add("id", Global.userInfo.UID);
        // The button is disabled and the countdown starts right after the request is sent, without
        // waiting for the reply. A reply whose JSON code is not 200 shows its message, stops the
        // countdown and re-enables the button. A non-200 HTTP status changes nothing, so the
        // countdown keeps running.
        StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, datapacket, (request) =>
        {
            if (request.responseCode == 200)
            {
                var responstr = request.downloadHandler.text;
                var requestJD = JsonMapper.ToObject(responstr);
                if ((int)requestJD["code"] == 200)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功", 1.5f);
                }
                else
                {
                    if (requestJD["message"] != null)
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(requestJD["message"].ToString(), 1.5f);
                    }
                    CancelInvoke("ReduceTimer");
                    timer = 60;
                    _Btn_GetAuthCode.interactable = true;
                    _Text_AuthCodeTips.text = "获取验证码";
                }
            }
        }));
        _Btn_GetAuthCode.interactable = false;
        StartTimer();
    }


    private void Button_Btn_BindPhone_onClick()
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2]);
        Hashtable datapacket = new Hashtable();
        datapacket.Add("id", Global.userInfo.UID);
        datapacket.Add("mobile", _inputField_Phone.text);
        datapacket.Add("code", _inputField_AuthCode.text);
        // Sends the user id, phone and code. Only an HTTP 200 with JSON code 200 counts as
        // success; other replies show the server message or a generic failure tip.
        StartCoroutine(ToolKit.PostHttp(Http.mobileBindUrl, datapacket, (request) =>
        {
            if (request.responseCode == 200)
            {

                var responstr = request.downloadHandler.text;

                var dataJD = JsonMapper.ToObject(responstr);
                if ((int)dataJD["code"] == 200)
                {
                    // Stores the bound number locally, then hides the form and opens the WeChat
                    // panel.
                    Global.userInfo.Phone = _inputField_Phone.text;
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定成功！", 1.5f);
                    _Obj_BindPhone.SetActive(false);
                    JumpWeChatWebNew();
                }
                else if (dataJD["message"] != null)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(dataJD["message"].ToString(), 1.5f);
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
    }
    /// <summary>
    /// 跳转微信
    /// </summary>
    private void JumpWeChatWeb()
    {
        // Unlike JumpWeChatWebNew, this also closes the gift panel after showing the WeChat panel.
        Umeng.Analytics.Event("mingshidalibao");
        webchatui.SetActive(true);
        ClosePanel();
    }
    /// <summary>
    /// 跳转微信
    /// </summary>
    private void JumpWeChatWebNew()
    {
        Umeng.Analytics.Event("mingshidalibao");
        // The gift panel stays open underneath the WeChat panel.
        webchatui.SetActive(true);

    }
    #region 验证码定时器
    public void StartTimer()
    {
        timer = 60;
        // The first tick fires immediately, so the label shows 59 at once. The 60th tick, about 59
        // s later, brings timer to 0 and ends the countdown.
        InvokeRepeating("ReduceTimer", 0f, 1f);
    }
    /// <summary>
    /// Shared by StartTimer, ReduceTimer and both reset paths, which all set it back to 60.
    /// </summary>
    private int timer = 0;
    /// <summary>
    /// 验证码定时器
    /// </summary>
    private void ReduceTimer()
    {
        timer = timer - 1;

        _Text_AuthCodeTips.text = "倒计时 " + timer + " s";
        if (timer <= 0)
        {
            CancelInvoke("ReduceTimer");
            // At zero the button comes back only if the phone field still holds eleven characters.
            _Btn_GetAuthCode.interactable = (_inputField_Phone.text.Length == 11);
            _Text_AuthCodeTips.text = "获取验证码";
        }
    }
    #endregion
    private void OnDisable()
    {
    }
}
