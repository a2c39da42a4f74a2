/*
 * Runs a share-for-reward page that proves sharing and then claims a coupon. On enable it switches
 * the main canvas to a portrait reference resolution. Init finds the child controls, fills a
 * ticker with 20 randomized clone rows, hooks the shared share result callback, starts the endless
 * scroll loop and binds the buttons. A share goes out through ShareTask; a successful result
 * reveals the claim button, and claiming posts the user id and shows the returned coupon value and
 * date range. Back runs OnClose once, destroys the page and returns to Global.LastPage, while use
 * switches back to landscape.
 */
using DG.Tweening;
using GameFramework;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using LitJson;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class ShareInfoPager : SingleFrameworkWithPrefab<ShareInfoPager>
{
    Button btn_back;
    Button btn_wechatFriend;
    Button btn_wechatMoments;
    Button btn_GetRed;
    Button btn_use;
    Text txt_redBagnum;
    Text txt_redBagTime;

    public AudioClip clip;

    public System.Action OnClose;

    /// <summary>
    /// Set by the claim handler to the coupon object from the last successful claim.
    /// </summary>
    private JsonData redData;

    public ShareInfoPager() { }

    private void OnEnable()
    {
        // The portrait resolution is applied only when an object tagged MainCanvas exists;
        // otherwise the page starts without changing the scaler.
        GameObject go = GameObject.FindGameObjectWithTag("MainCanvas");
        if (go != null)
        {
            go.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        }
        Global.SetRequestedPortrait();
        Global.BeginPager("分享得优惠");
    }

    public override void Init()
    {
        btn_back = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "back");
        btn_wechatFriend = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_wechatFriend");
        btn_wechatMoments = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_wechatMoments");
        btn_GetRed = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_GetRed", true);

        item = GameObjectHelper.GetChildNamedGameObject(gameObject, "item", true);
        content = GameObjectHelper.GetChildNamedGameObject(gameObject, "ItemContent", true);
        redBag = GameObjectHelper.GetChildNamedGameObject(gameObject, "redBag", true);
        effect = GameObjectHelper.GetChildNamedGameObject(this.gameObject, "effect", true);
        txt_redBagnum = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(gameObject, "txt_num", true);
        txt_redBagTime = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(redBag, "txt_redBagTime", true);
        btn_use = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_use", true);

        // Each clone goes under the template's parent and gets its own random row from SetItem;
        // the template is hidden afterwards, so only the 20 clones are visible.
        for (int i = 0; i < 20; i++)
        {
            GameObject cloneitem = Instantiate(item, item.transform.parent);
            SetItem(cloneitem);
            cloneitem.SetActive(true);
            cloneitem.transform.localScale = Vector3.one;
        }
        item.SetActive(false);

        // Assigning, rather than adding, means this page replaces whatever handler the shared
        // share object held before.
        Global.shareSDK.shareHandler = OnShareResultHandler;
        MoveItem();

        // Bound last because the listeners use btn_GetRed, redBag, effect and the text fields
        // assigned above.
        BindingEvent();
    }


    public void BindingEvent()
    {
        btn_back.onClick.AddListener(() =>
        {
            // OnClose is cleared right after it runs so a second click cannot fire it again.
            // Destroy takes effect at the end of the frame, so the page switch below still runs.
            OnClose?.Invoke();
            OnClose = null;
            Destroy(gameObject);
            Global.BeginPager(Global.LastPage);
        });

        btn_wechatFriend.onClick.AddListener(() =>
        {
            ShareTask(cn.sharesdk.unity3d.PlatformType.WeChat);
        });

        btn_wechatMoments.onClick.AddListener(() =>
        {
            ShareTask(cn.sharesdk.unity3d.PlatformType.WeChatMoments);
        });

        btn_GetRed.onClick.AddListener(() =>
        {
            Hashtable table = new Hashtable();
            table.Add("user_id", Global.userInfo.UID);
            StartCoroutine(ToolKit.PostHttp(Http.getNewCouponUrl, table, (request) =>
            {
                // Only HTTP 200 responses are read; any other status is dropped silently.
                if (request.responseCode == 200)
                {
                    string data = request.downloadHandler.text;
                    JsonData json = JsonMapper.ToObject(data);
                    // A non-200 code shows the "messgae" field if present, else "message", for 1.5
                    // seconds; with neither, nothing is shown.
                    if ((int)json["code"] == 200)
                    {
                        // A nested "data" object is used as it is, and a "data" JSON string is
                        // parsed, so the code handles it the same way whether it arrives as a
                        // nested object or as a JSON string.
                        JsonData data_mes = json["data"].IsObject ? json["data"] : JsonMapper.ToObject(json["data"].ToString());
                        redData = data_mes;
                        btn_GetRed.gameObject.SetActive(false);
                        GameObjectHelper.GetChildNamedGameObject(this.redBag, "bag", true).SetActive(true);
                        effect.gameObject.SetActive(true);

                        string numValue = data_mes["value"].ToString();
                        // Short values are padded with two decimals: "5" becomes "5.00" and "10"
                        // becomes "10.00". "100" and "8.5" are three characters long and stay
                        // unchanged.
                        if (numValue.Length <= 2)
                            numValue += ".00";
                        txt_redBagnum.text = numValue;

                        System.DateTime startTime = ToolKit.ConvertStringToDateTime(data_mes["start_time"].ToString());
                        System.DateTime endTime = ToolKit.ConvertStringToDateTime(data_mes["end_time"].ToString());
                        // Both ends are shown as date only, so a coupon that starts and ends on
                        // the same day reads as two equal dates.
                        txt_redBagTime.text = startTime.ToString("yyyy-MM-dd") + " - " + endTime.ToString("yyyy-MM-dd");

                        GameManager.Instance.PlayEffect(clip, 1, 1);
                    }
                    else if(((IDictionary)json).Contains("messgae") && json["messgae"] != null)
                    {
                        ShowTip.Instance.ShowMessageDelayHide(json["messgae"].ToString(), 1.5f);
                    }
                    else if(((IDictionary)json).Contains("message") && json["message"] != null)
                    {
                        ShowTip.Instance.ShowMessageDelayHide(json["message"].ToString(), 1.5f);
                    }
                }
            }, true));
        });

        btn_use.onClick.AddListener(() =>
        {
            // Assumes the page's parent carries a CanvasScaler; it restores the landscape
            // reference resolution that OnEnable replaced.
            transform.parent.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1920, 1080);
            Global.SetRequestedLandscapeOrientation();
        });
    }

    private string[] names = { "抱朴***真", "月***亮", "禅***道", "畅想***飞", "心清***水", "一***婷", "鸣雪***蝉", "比木***鱼", "泡***沫", "绿伯***伯", "小***小", "懒***儿",
        "止***戈", "春暧***开", "乌***云", "弥猫***巷", "小贝***贝", "清如***许", "风的***思念", "对回***安", "美丽***人生", "往***风", "yu***x", "青q***g", "风中***云", "开心***天", "柠檬***茶",
        "馨***装饰", "赤***耳"};
    private int[] moneyNums = { 5, 8, 10, 15, 20, 25, 30, 50, 50, 30, 25, 25 };
    /// <summary>
    /// Random.Range with integer bounds excludes the upper bound, so each index falls in 0 to
    /// Length-1. The duplicates in moneyNums weight the draw: 25 occurs 3 times out of 12, so it
    /// shows a quarter of the time. The boy avatar is active half the time.
    /// </summary>
    private void SetItem(GameObject _item)
    {
        Text txt_name = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(_item, "txt_name");
        Text txt_money = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(_item, "txt_money");
        Text txt_time = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(_item, "txt_time");
        GameObject boyAvatar = GameObjectHelper.GetChildNamedGameObject(_item, "boy", true);
        txt_name.text = names[Random.Range(0, names.Length)];
        txt_money.text = $"抽中了{moneyNums[Random.Range(0, moneyNums.Length)]}元优惠券";
        boyAvatar.SetActive(Random.Range(0, 2) == 1 ? true : false);
    }

    /// <summary>
    /// 向上转动
    /// </summary>
    private void MoveItem()
    {
        // One cycle waits 2 seconds, tweens content to local Y 543 over 1 second, snaps it back to
        // 720 and moves the last row to the top. It then calls itself, so the loop never ends.
        DOVirtual.DelayedCall(2, () =>
        {
            content.transform.DOLocalMoveY(543, 1).OnComplete(new TweenCallback(() =>
            {
                content.transform.localPosition = new Vector3(content.transform.localPosition.x, 720, 0);
                content.transform.GetChild(content.transform.childCount - 1).SetAsFirstSibling();
                MoveItem();
            }));
        });
    }

    private void ShareTask(cn.sharesdk.unity3d.PlatformType plantform = cn.sharesdk.unity3d.PlatformType.WeChat)
    {
        Umeng.Analytics.Event("fenxiangdehongbao");
        // The link is the configured AbName, the user id and a random num from 1 to 5 (the upper
        // bound 6 is excluded). For example, UID 42 and num 3 give "<AbName>/42?num=3". The same
        // link is used for the title, site and page URLs.
        string url = SingleFramework<ABManager>.Instance.GetConfigWithName("分享得红包").AbName + "/"
            + Global.userInfo.UID + "?num=" + Random.Range(1, 6);

        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetImageUrl("http://wap.share.example/icon.png");
        content.SetText("【魔数精灵可可】带你走进有趣的数学之旅，在情境中提升数学思维！");
        // A null or empty user name falls back to a fixed title.
        if (string.IsNullOrEmpty(Global.userInfo.Name))
            content.SetTitle("可可正在魔数学院学习专业的数学思维课程，你也来试试吧！");
        else
            content.SetTitle(Global.userInfo.Name + "正在魔数学院学习专业的数学思维课程，你也来试试吧！");
        content.SetTitleUrl(url);
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetShareType(cn.sharesdk.unity3d.ContentType.Webpage);
        Global.shareSDK.ShareContent(plantform, content);
    }

    private void OnShareResultHandler(int repID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable response)
    {
        // Only Success is handled; failed or cancelled shares leave the page unchanged. It shows
        // the claim button and the redBag container with its bag hidden. The claim handler
        // reverses both later.
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            GameManager.Instance.PlayEffect(clip, 1, 1);
            btn_GetRed.gameObject.SetActive(true);
            GameObjectHelper.GetChildNamedGameObject(this.redBag, "bag", true).SetActive(false);
            redBag.SetActive(true);
        }
    }
}
