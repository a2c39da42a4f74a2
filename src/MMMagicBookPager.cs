/*
 * Drives a portrait purchase page for a 1A or 1B workbook edition. On enable it saves the canvas
 * reference resolution, switches the canvas and device to portrait, and fills the price and tip
 * texts for the edition chosen from the global grade and study stage. The buy button opens a
 * WeChat panel; its copy button puts a service name on the clipboard, shows a tip, and later tries
 * to open WeChat. Destroying the page through the back button triggers OnDisable, which runs the
 * one-shot close callback and, unless isRotate was cleared, restores the saved resolution and
 * landscape orientation. Sharing builds a webpage share for the same edition and reports the
 * result through a handler registered in Init.
 */
using GameFramework.GameObjects.Components;
using System.Collections;
using DG.Tweening;
using cn.sharesdk.unity3d;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class MMMagicBookPager : SingleFrameworkWithPrefab<MMMagicBookPager>
{
    /// <summary>
    /// Found on a parent in Init; SetCanvasScale and OnDisable swap its reference resolution
    /// between portrait and the saved value.
    /// </summary>
    private CanvasScaler canvasScaler;

    /// <summary>
    /// Unlike the other controls, this is not looked up in Init, so it must be assigned in the
    /// inspector before BindingEvent adds its listener.
    /// </summary>
    public Button _Button_Btn_Buy;//购买按钮
    private const string _str_Button_Btn_Buy = "MMMagicBookPage/Cell5/MonsterScrollView/Viewport/Content/Image_BG/Btn_Buy";

    private Button _Button_Btn_BackWorlds;//返回按钮
    private const string _str_Button_Btn_BackWorlds = "MMMagicBookPage/Cell2/Image/Pra/Btn_BackWorlds";

    private Image _image_down;
    private const string _str_image_down = "MMMagicBookPage/Btn_/Image_down";

    private ScrollRect _scrollRect;
    private const string _str_scrollRect = "MMMagicBookPage/Cell5/MonsterScrollView";

    private Transform _trans_wechat;
    private const string _str_trans_wechat = "MMMagicBookPage/CellWechat";

    private Button _button_CloseWechat;//关闭微信面板按钮
    private const string _str_btn_CloseWechat = "MMMagicBookPage/CellWechat/goOn2";

    private Button _btn_CopyBtn;
    private const string _str_btn_CopyBtn = "MMMagicBookPage/CellWechat/btnKnow";

    private RectTransform rectCell2;
    private const string _str_rectCell2 = "MMMagicBookPage/Cell2/Image/Pra";

    // Static: the back button destroys the page, so the next page must still find the landscape size.
    private static Vector2 v2CanvasScale;
    /// <summary>
    /// True while v2CanvasScale holds a saved resolution, so a second SetCanvasScale call cannot
    /// overwrite it with the portrait value.
    /// </summary>
    private static bool isPortraitScale;
    /// <summary>
    /// 父物体
    /// </summary>
    public RectTransform Cell2;

    public Text Text_oldp;
    public Text TipText;
    public Text Text_newp;
    public Text Img_Text;

    private Vector3 beginDrag;//开始拖拽的点
    private float dragDistance;//检测拖拽的最小距离
    private bool isMoveLeft = true;//1A房间是否往左移动
    private int timer;

    /// <summary>
    /// Invoked at most once per disable, then cleared in OnDisable.
    /// </summary>
    public Action CloseBack;
    /// <summary>
    /// When false, the next OnDisable keeps the portrait settings and only sets this back to true,
    /// so exactly one restore is skipped.
    /// </summary>
    public bool isRotate = true;

    /// <summary>
    /// Each Find must succeed, or GetComponent is called on null and Init throws; BindingEvent runs
    /// last because it uses every control found above.
    /// </summary>
    public override void Init()
    {
        canvasScaler = GetComponentInParent<CanvasScaler>();
        rectCell2 = transform.Find(_str_rectCell2).GetComponent<RectTransform>();
        _Button_Btn_BackWorlds = transform.Find(_str_Button_Btn_BackWorlds).GetComponent<Button>();
        Debug.Log("xx><><xzzzzzzzzzzzzzzz<><><xxxx");
        _image_down = transform.Find(_str_image_down).GetComponent<Image>();
        Debug.Log("xx><><<><><xxxx");
        _scrollRect = transform.Find(_str_scrollRect).GetComponent<ScrollRect>();
        _trans_wechat = transform.Find(_str_trans_wechat);
        _button_CloseWechat = transform.Find(_str_btn_CloseWechat).GetComponent<Button>();
        _btn_CopyBtn = transform.Find(_str_btn_CopyBtn).GetComponent<Button>();
        BindingEvent();
    
        // This is an assignment, so it replaces any handler set on the shared SDK object before.
        Global.shareSDK.shareHandler = OnShareResultHandler;//分享结果
    }

    public void BindingEvent()
    {
        // A 1080-pixel-wide screen gives 216; SetCanvasScale recomputes this after rotating,
        // because the screen width can differ in portrait.
        dragDistance = Screen.width * 0.2f;
        _Button_Btn_Buy.onClick.AddListener(Button_Btn_Buy_onClick);
        _Button_Btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);
        _button_CloseWechat.onClick.AddListener(delegate ()
        {
            _trans_wechat.gameObject.SetActive(false);
        });
        _btn_CopyBtn.onClick.AddListener(delegate ()
        {
            UniClipboard.SetText("demo_service");
            _trans_wechat.gameObject.SetActive(false);
        
        
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在跳转微信",
                1.5f);
            // The 2-second delay outlasts the 1.5-second copy tip before WeChat is opened.
            DOVirtual.DelayedCall(2, () =>
            {
                NotificationTest.OpenWeChat(
                    (bo) =>
                    {
                        // The callback reports false when WeChat could not be opened, and only
                        // then is a failure tip shown.
                        if (bo == false)
                        {
                     
                            SingleFrameworkWithPrefab<ShowTip>.Instance
                                .ShowMessageDelayHide("微信打开失败", 1.5f);
                        }
                    });
            });
        });
        // verticalNormalizedPosition is 1 at the top and 0 at the bottom, so the down indicator
        // shows only within the top tenth of the scroll range.
        _scrollRect.onValueChanged.AddListener(z=>
        {
            if (_scrollRect.verticalNormalizedPosition >= 0.9f)
            {
                _image_down.enabled = true;
            }
            else
            {
                _image_down.enabled = false;
            }
        });
    }
    /// <summary>
    /// Saves the current resolution only on the first call since the last restore, then forces the
    /// 1080x1920 portrait resolution and orientation.
    /// </summary>
    public void SetCanvasScale()
    {
        if (!isPortraitScale)
        {
            v2CanvasScale = canvasScaler.referenceResolution;
            isPortraitScale = true;
        }
        canvasScaler.referenceResolution = new Vector2(1080, 1920);
        Global.SetRequestedPortrait();
        dragDistance = Screen.width * 0.2f;
        Debug.Log("vvvvvvv+" + v2CanvasScale.x + "   " + v2CanvasScale.y + "    ...");
    }

    private void OnEnable()
    {
        AfterShow();
        SetCanvasScale();
        // 1B is chosen only when the grade is "B" and the study stage lacks the given marker; any
        // other grade value falls to 1A.
        if (Global.setting.Grade_Temp == "B" && !Global.userInfo.StudyStage.Contains("幼升小"))
        {
            Obj_1A.SetActive(false);
            Obj_1B.SetActive(true);
            Text_oldp.text = "原价¥38";
            TipText.text = "关注魔数精灵可可微信服务号，回复“1B教材”，即可点击购买";
            Text_newp.text = "33";
            Img_Text.text = "《新思维儿童数学》 1B";


        }
        else
        {
            Obj_1A.SetActive(true);
            Obj_1B.SetActive(false);
            Text_oldp.text = "原价¥35";
            TipText.text = "关注魔数精灵可可微信服务号，回复“1A教材”，即可点击购买";
            Text_newp.text = "30";
            Img_Text.text = "《新思维儿童数学》 1A";

        }



    }

    void Start()
    {
        // Widens both edition panels to 1440 on pads and 1080 elsewhere, keeping their heights.
        if (Global.isPad)
        {
            Obj_1A.GetComponent<RectTransform>().sizeDelta =
                new Vector2(1440, Obj_1A.GetComponent<RectTransform>().sizeDelta.y);
            Obj_1B.GetComponent<RectTransform>().sizeDelta =
                new Vector2(1440, Obj_1B.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            Obj_1A.GetComponent<RectTransform>().sizeDelta =
                new Vector2(1080, Obj_1A.GetComponent<RectTransform>().sizeDelta.y);
            Obj_1B.GetComponent<RectTransform>().sizeDelta =
                new Vector2(1080, Obj_1B.GetComponent<RectTransform>().sizeDelta.y);

        }
        // Full-screen devices shift the parent down by 30 units.
        if (Global.isFullScene)
        {
            
             Cell2.anchoredPosition = new Vector2(0, -30);
        }
        else
        {
            Cell2.anchoredPosition = new Vector2(0, 0);

        }
    }

    public void AfterShow()
    {
    }

    public void AfterHide()
    {
        Global.SetRequestedLandscapeOrientation();
    }

    /// <summary>
    /// Flips the direction and starts another countdown, so once StartTimer runs, the direction
    /// keeps alternating with each cycle.
    /// </summary>
    private void MovePanel(bool isLeft)
    {
        isMoveLeft = !isMoveLeft;
        StartTimer();
    }

    public void StartTimer()
    {
        timer = 5;
        // Zero delay calls ReduceTimer at once and then every second, so from 5 the count reaches
        // 0 on the fifth call, about four seconds later.
        InvokeRepeating("ReduceTimer", 0, 1);
    }

    private void ReduceTimer()
    {
        timer--;
        if (timer <= 0)
        {
            // Cancelling must come before MovePanel, which starts a new repeat of this same method
            // that a later cancel would also stop.
            CancelInvoke("ReduceTimer");
            MovePanel(isMoveLeft);
        }
    }

    private void Button_Btn_Buy_onClick()
    {
        _trans_wechat.gameObject.SetActive(true);
        
    }

    private void Button_Btn_BackWorlds_onClick()
    {
        // Destroying the object disables it first, so OnDisable performs the orientation restore.
        Destroy(gameObject);
    }

    private void OnDisable()
    {
        if (CloseBack != null)
        {
            CloseBack();
            CloseBack = null;
        }

        if (isRotate)
        {
            // Clearing the flag lets the next SetCanvasScale save the resolution again.
            canvasScaler.referenceResolution = v2CanvasScale;
            isPortraitScale = false;
            Debug.Log("zzzz");
            AfterHide();
        }
        else
        {
            isRotate = true;
        }

    }

    #region 微信分享

    /// <summary>
    /// 分享到微信朋友
    /// </summary>
    public void ShareTaskWeChat()
    {
        ShareTask(PlatformType.WeChat);
    }
    /// <summary>
    /// 分享到微信朋友圈
    /// </summary>
    public void ShareTaskWeChatMoments()
    {
        ShareTask(PlatformType.WeChatMoments);
    }

    /// <summary>
    /// 分享方法
    /// </summary>
    /// <param name="plantform">分享平台</param>
    private void ShareTask(PlatformType plantform = PlatformType.WeChat)
    {
        Umeng.Analytics.Event("fenxiangkapian");
        ShareContent content = new ShareContent();
        string url = string.Empty;
        if (Global.setting.Grade_Temp == "B" &&
            !Global.userInfo.StudyStage.Contains("幼升小"))
        {

            content.SetTitle("《新思维儿童数学》1B，1年级不可错过的数学思维训练教材");
            url = SingleFramework<ABManager>.Instance
                .GetConfigWithName("分享1b教材").AbName;
            content.SetImageUrl(SingleFramework<ABManager>.Instance
                .GetConfigWithName("分享1b教材icon").AbName);
        }
        else
        {
            content.SetTitle("《新思维儿童数学》1A，1年级不可错过的数学思维训练教材");
            url = SingleFramework<ABManager>.Instance
                .GetConfigWithName("分享1a教材").AbName;
            content.SetImageUrl(SingleFramework<ABManager>.Instance
                .GetConfigWithName("分享1a教材icon").AbName);

        }
        content.SetText("中国著名小学数学教育家李明远先生编著，魔数精灵可可app配套教材，线上线下相结合，数学学习效果更佳");
        // One address serves as the title, site and page link.
        content.SetTitleUrl(url);
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(plantform, content);
    }

    /// <summary>
    /// 分享结果
    /// </summary>
    /// <param name="repID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="response"></param>
    private void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
    {
        // Only Success and Fail show a tip; any other state is ignored.
        if (state == ResponseState.Success)
        {
            Debug.Log("分享成功");
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("分享成功", 1.5f);
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2);
        }
    }

    #endregion
}
