/*
 * Builds an invite screen with a QR code and two share buttons, one for WeChat and one for QQ.
 * Init must run first: InitComponent points the shared Global.shareSDK result callback at this
 * panel, caches the buttons and head icon, and renders LC_PersistentData.Instance.CodeUrl into the
 * QR image. BindingEvent then wires each button's pointer-down to ShareTask with its platform.
 * ShareTask records analytics and sends a webpage share whose links all use that same CodeUrl. The
 * share outcome comes back through OnShareResultHandler.
 */
using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;
using GameFramework.Preferences;

public class LC_Invite : SingleFrameworkWithPrefab<LC_Invite>
{
    private LC_HeadIcon m_headItem;
    private GameObject btn_shareWeChat;
    private GameObject btn_shareQ;
    /// <summary>
    /// This field is assigned in the inspector rather than found by name. InitComponent writes to
    /// it without a null check, so it must be set.
    /// </summary>
    [SerializeField]private UnityEngine.UI.RawImage code;
    public override void Init()
    {
        InitComponent();
        BindingEvent();
    }

    private void InitComponent()
    {
        // From here on, results of any share made through Global.shareSDK are delivered to this
        // panel's handler.
        Global.shareSDK.shareHandler = OnShareResultHandler;
        btn_shareWeChat = transform.Find("btn_shareWeChat").gameObject;
        btn_shareQ = transform.Find("btn_shareQ").gameObject;
        m_headItem = transform.Find("headIcon").GetComponent<LC_HeadIcon>();
        // The QR code and the shared links encode the same CodeUrl, so scanning and tapping lead
        // to the same page.
        code.texture = ZxingTool.CreatQr(LC_PersistentData.Instance.CodeUrl);
    }

    private void BindingEvent()
    {
        C_EventTrigger.Add_PointEvent(btn_shareWeChat, C_TriggerType_Point.PointerDown, p =>
        {
            ShareW();
        });
        C_EventTrigger.Add_PointEvent(btn_shareQ, C_TriggerType_Point.PointerDown, p =>
        {
            ShareQ();
        });
    }

    private void ShareW()
    {
        ShareTask(PlatformType.WeChat);
    }

    private void ShareQ()
    {
        ShareTask(PlatformType.QQ);
    }

    /// <summary>
    /// The platform defaults to WeChat when no argument is given.
    /// </summary>
    private void ShareTask(PlatformType plantform = PlatformType.WeChat)
    {
        // Analytics are recorded before the share is attempted, so cancelled or failed shares are
        // counted too.
        UM_Event();
        ShareContent content = new ShareContent();
        content.SetImageUrl("http://wap.share-host.example/share89.png");
        string txt = "我正在玩魔数口算跑酷游戏，邀请你一起来玩！";
        content.SetTitle(txt);
        content.SetText("来“魔数精灵可可”，比一比谁的口算更厉害吧！");
        // The title link, the site link and the content link are all set to the one invite URL.
        string url = LC_PersistentData.Instance.CodeUrl;
        content.SetTitleUrl(url);
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(plantform, content);
    }

    private void UM_Event()
    {
        ToolKit.UM_Event("pk_share_invite");
        // The "_n" flag is stored in preferences, so "pk_share_invite_n" is sent once per
        // preference store, while "pk_share_invite" is sent on every share.
        if (!PreferencesFactory.GetBool("pk_share_invite_n", false))
        {
            ToolKit.UM_Event("pk_share_invite_n");
            PreferencesFactory.SetBool("pk_share_invite_n", true);
        }
    }

    private void OnShareResultHandler(int repID, ResponseState state,
            PlatformType type, Hashtable response)
    {
        // Success only writes a log line. Failure shows a tip that hides itself after the delay
        // argument 2. Cancel does nothing.
        if (state == ResponseState.Success)
        {
            Debug.Log("分享成功");
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败",2);
        }
        else if (state == ResponseState.Cancel)
        {
            
        }
    }
    private void OnWeChatPointerDown(UnityEngine.EventSystems.PointerEventData p)
    {
        {
            ShareW();
        }
    }
    private void OnQQPointerDown(UnityEngine.EventSystems.PointerEventData p)
    {
        {
            ShareQ();
        }
    }
}
