/*
 * Popup that offers to copy wechatName and open WeChat. Awake finds the child objects by path and
 * wires the buttons. AutoShowUI shows the popup unless the OpenWeChatUIDontShow preference holds a
 * value. ShowUI, bound to OpenBtn, always shows the popup but hides the don't-show button. Copying
 * logs an analytics event, fills the clipboard, closes the popup and tries to open WeChat 2 s
 * later, with a tip if that fails.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OpenWeChatUI : SingleFrameworkWithAbPrefab<OpenWeChatUI>
{

    private Button OpenBtn;
    private GameObject WeChatUI;
    /// <summary>
    /// Starts empty and becomes "true" only when Btn_DontShow is pressed. The second listener on
    /// that button then writes it to PlayerPrefs.
    /// </summary>
    private String OpenWeChatUIDontShow = String.Empty;
    public string wechatName = "demo_teacher_01";

    void Awake()
    {
        OpenBtn = transform.Find("OpenBtn").gameObject.GetComponent<Button>();
        OpenBtn.onClick.AddListener(ShowUI);

        WeChatUI = transform.Find("WeChatUI").gameObject;
        transform.Find("WeChatUI/CopyWebName").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            CopyWebName();
        });
        transform.Find("WeChatUI/Btn_DontShow").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            OpenWeChatUIDontShow = "true";
        });
        transform.Find("WeChatUI/Btn_Close").gameObject.GetComponent<Button>().onClick.AddListener(() =>
       {
           WeChatUI.SetActive(false);
       });

        WeChatUI.SetActive(false);
        // A second listener on Btn_DontShow. It saves the field set by the earlier listener and
        // closes the popup.
        transform.Find("WeChatUI/Btn_DontShow").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlayerPrefs.SetString("OpenWeChatUIDontShow", OpenWeChatUIDontShow);
            WeChatUI.SetActive(false);
        });

    }

    public void HideOpenBtn()
    {
        OpenBtn.gameObject.SetActive(true);
    }


    public void AutoShowUI()
    {
        // A missing or empty preference shows the popup; any stored value suppresses it.
        if (String.IsNullOrEmpty(PlayerPrefs.GetString("OpenWeChatUIDontShow", String.Empty)))
        {
            WeChatUI.SetActive(true);
            Global.BeginPager("三节课");
        }
        else
        {
            WeChatUI.SetActive(false);
        }
    }

    void ShowUI()
    {
        transform.Find("WeChatUI/Btn_DontShow").gameObject.SetActive(false);
        WeChatUI.SetActive(true);
        Global.BeginPager("三节课");
    }

    public void CopyWebName()
    {
        Umeng.Analytics.Event("sanjieke");
        UniClipboard.SetText(wechatName);
        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功", 1.5f);
        WeChatUI.SetActive(false);

        // After 2 s, OpenWeChat reports through its bool callback. false shows a failure tip, and
        // success shows nothing.
        DOVirtual.DelayedCall(2f, () =>
        {
            NotificationTest.OpenWeChat(delegate (bool bo)
            {
                if (!bo)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
                }
            });
        });

    }

    private void OnDisable()
    {
        
    }
}
