/*
 * Runs the home page. It fetches the weekly plan time, and it drives a chain of start-up popups
 * through begin and end messages: ending one tip in TipKeys begins the next one. BrakeMessage and
 * ResetMessage pause and resume that chain. Until MainManager reports the update is over, begin
 * messages do nothing and the chain stops after the first few tips. The invitation popup and the
 * gift redemption popup each build their UI from server JSON and report back by sending an end
 * message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.GameStructure.Game;
using GameDevWare.Dynamic.Expressions;
using UnityEngine.Playables;
using UnityEngine.Events;
using UnityEngine.Networking;
using LitJson;

public class WorldsManager : SingleFramework<WorldsManager>
{
    /// <summary>
    /// The order of this array is the order of the popup chain; each tip is followed by the entry
    /// after it.
    /// </summary>
    private string[] TipKeys = new string[] {
                        "隐私政策",
                        "阶段选择",
                        "老用户升级引导",
                        "课程切换引导",
                        "新手邀请弹窗",
                        "新首页引导",
                        "新生专享",
                        "活动专享",
                        "留存板块",
                        "快速开启",
                        "首页通知",
                        "首页引导",
                    };
    /// <summary>
    /// 当前消息
    /// </summary>
    public string currTipKey=string.Empty;

    /// <summary>
    /// While true, EndTipMessage stores the ended tip in CurrmsgMessage instead of starting the
    /// next one.
    /// </summary>
    public bool brakeMessage;

    /// <summary>
    /// Name of the tip that ended while the chain was braked; ResetMessage restarts the chain from
    /// it.
    /// </summary>
    public string CurrmsgMessage=string.Empty;

    /// <summary>
    /// 是否完成通知
    /// </summary>
    public bool MessageIsOver;

    public JsonData NewActivityData;

    public bool isNewActivity;

    private string showmsb = string.Empty;

    /// <summary>
    /// True when the server reports islogin as "0"; showmsb holds the reward count from loginmsb.
    /// </summary>
    private bool shownew;


    // Use this for initialization
    void Start()
    {
        InWorldUI();
        Global.setting.lastMenuSceneName = "Teacher_Hall";
        // Listeners are added here and removed in OnDestroy, so the pair must stay matched to
        // avoid callbacks on a destroyed manager.
        SingleFramework<MM_Messager>.Instance.AddListener<MainPageTipEndMessage>(EndTipMessage);
        SingleFramework<MM_Messager>.Instance.AddListener<MainPageTipBeginMessage>(BeginTipMessage);
    }

    private void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<MainPageTipEndMessage>(EndTipMessage);
        SingleFramework<MM_Messager>.Instance.RomoveListener<MainPageTipBeginMessage>(BeginTipMessage);
    }

    public void ResetMessage()
    {
        brakeMessage = false;
        U.Log(CurrmsgMessage + "恢复调用");
        // Re-sends a begin message for the stored tip, so resuming before any tip was braked sends
        // an empty tip name.
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipBeginMessage(CurrmsgMessage));
    }

    public void BrakeMessage()
    {
        brakeMessage = true;
    }

    bool EndTipMessage(GameFramework.Messaging.BaseMessage msgMessage)
    {
        MainPageTipEndMessage msg = (MainPageTipEndMessage)msgMessage;
        // The loop stops one short of the last key, so TipKeys[i + 1] is always in range, and a
        // tip with no successor never advances.
        for (int i = 0; i < TipKeys.Length - 1; i++)
        {
            if (msg.TipName == TipKeys[i])
            {
                if (brakeMessage)
                {
                    CurrmsgMessage = msg.TipName;
                    return true;
                }

                
                // Example: ending "阶段选择" at index 1 begins "老用户升级引导" at index 2.
                U.Log("通知===>" + TipKeys[i + 1]);

                if (!SingleFramework<MainManager>.Instance.isUpdateOver)
                {
                    // Before the update is over, only tips at indices 0 to 2 hand on to a
                    // successor; ending "课程切换引导" or any later tip stops the chain.
                    if (i >= 3)
                    {
                        return true;
                    }
                }
                MessageIsOver = false;
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipBeginMessage(TipKeys[i + 1]));
                currTipKey = TipKeys[i + 1];
            }
        }

        // Reached when no key matched or after the hand-off, marking the current run of notices as
        // finished.
        MessageIsOver = true;
        return true;
    }
    bool BeginTipMessage(GameFramework.Messaging.BaseMessage msgMessage)
    {
        MainPageTipBeginMessage msg = (MainPageTipBeginMessage)msgMessage;
        // Until the update is over, every begin message is ignored here.
        if (!SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            return true;
        }
        if (msg.TipName == "新手邀请弹窗")
        {
            // Ending the invitation tip straight away moves the chain on to the tip after it in
            // TipKeys.
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("新手邀请弹窗"));
        }
       
        return true;
    }

    void NewPalyerTip()
    {
        // While the guide is running the method returns without sending an end message, so the
        // chain waits here.
        if (Global.IsOnGuide())
        {
            U.Log(">>>>>>新手邀请弹窗");
            return;
        }
        if (SingleFramework<ShopDataManager>.Instance.AllVipJsonData == null)
        {
            // Without VIP data there is nothing to show, so the tip is ended right away to keep
            // the chain moving.
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("新手邀请弹窗"));
            return;
        }
        JsonData msbData = SingleFramework<ShopDataManager>.Instance.AllVipJsonData["data"]["msbdata"];
        shownew = msbData["islogin"].ToString() == "0";
        showmsb = msbData["loginmsb"].ToString();
        // The popup appears only for a user with islogin "0" and a loginmsb other than "0"; any
        // other case ends the tip at once.
        if (shownew && showmsb != "0")
        {
            var tip = Instantiate(Resources.Load("Tips/Obj_MsbTip"), transform) as GameObject;
            tip.transform.Find("Text_Obj_MsbTip").gameObject.GetComponent<Text>().text = string.Format("<color=#505050>通过好友分享成为魔数学员</color>\n获得<color=#FFAC09FF>{0}个</color>魔数币奖励", showmsb);
            tip.transform.Find("Text (2)").gameObject.GetComponent<Text>().text = "+" + showmsb;
            // Closing the popup is what ends the invitation tip, so the chain waits until the user
            // closes it.
            tip.transform.Find("CloseTip (1)").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("新手邀请弹窗"));
            });
            Getopenid5msb();
        }
        else
        {
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("新手邀请弹窗"));
        }
    }

    void ShowGiftTip()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InWorldUI()
    {
        // Runs before the update check, so the page is recorded even when the request below is
        // skipped.
        Global.BeginPager("首页");
        // No request is made before the update is over or without a user id.
        if (!SingleFramework<MainManager>.Instance.isUpdateOver)
            return;
        if (Global.userInfo.UID == string.Empty)
        {
            return;
        }
        System.Collections.Hashtable parameters = new System.Collections.Hashtable();
        parameters.Add("user_id", Global.userInfo.UID);
        parameters.Add("switch_num", "2");
        StartCoroutine(ToolKit.PostHttp(Http.planTime, parameters, (UnityWebRequest request) =>
        {
            if (request.responseCode == 200)
            {
                string data = request.downloadHandler.text;
                JsonData json = JsonMapper.ToObject(data);
                // Both the HTTP status and the code field in the JSON body must be 200 before the
                // value is stored.
                if ((int)json["code"] == 200)
                {
                    Global.setting.WeekPlanTime = json["data"]["planning_time"].ToString();
                    U.L(Global.setting.WeekPlanTime, string.IsNullOrEmpty(Global.setting.WeekPlanTime));
                    // An empty JSON object in planning_time is stored as an empty string.
                    if (Global.setting.WeekPlanTime == "{}")
                    {
                        Global.setting.WeekPlanTime = string.Empty;
                    }
                }
            }
        }));
    }


    void Getopenid5msb()
    {

    }

    /// <summary>
    /// Exchange ids of the entries shown in the current redemption popup; reset on each call and
    /// sent to the server as a JSON array.
    /// </summary>
    List<string> idsList = new List<string>();
    void redemption(JsonData data)
    {
        string giftmssage = string.Empty;
        string fragment = string.Empty;
        idsList = new List<string>();
        Dictionary<string, int> gift = new Dictionary<string, int>();
        Dictionary<string, int> gifts = new Dictionary<string, int>();
        // Every entry with is_view "1" adds its id, whatever its type; only type "2" is counted
        // into gift and type "3" into gifts.
        for (int i = 0; i < data["data"].Count; i++)
        {
            if (data["data"][i]["is_view"].ToString() == "1")
            {
                idsList.Add(data["data"][i]["exchange_id"].ToString());
                if (data["data"][i]["type"].ToString() == "2")
                {
                    if (gift.ContainsKey(data["data"][i]["gift_name"].ToString()))
                    {
                        gift[data["data"][i]["gift_name"].ToString()]++;
                    }
                    else
                    {
                        gift.Add(data["data"][i]["gift_name"].ToString(), 1);
                    }
                }
                if (data["data"][i]["type"].ToString() == "3")
                {
                    if (gifts.ContainsKey(data["data"][i]["gift_name"].ToString()))
                    {
                        gifts[data["data"][i]["gift_name"].ToString()]++;
                    }
                    else
                    {
                        gifts.Add(data["data"][i]["gift_name"].ToString(), 1);
                    }
                }
            }
        }
        if (idsList.Count > 0)
        {
            // Names that appear once are listed bare and repeats get a count: two "A" entries and
            // one "B" give "AX2,B,".
            foreach (string gg in gift.Keys)
            {
                if (gift[gg] == 1)
                {
                    giftmssage += $"{gg},";
                }
                else
                {
                    giftmssage += $"{gg}X{gift[gg]},";
                }
            }
            foreach (string ff in gifts.Keys)
            {
                if (gifts[ff] == 1)
                {
                    fragment += $"{ff},";
                }
                else
                {
                    fragment += $"{ff}X{gifts[ff]},";
                }
            }

            string str = "<color=#000000>兑换成功</color>";
            string str1 = "<color=#000000>兑换已取消</color>";
            // Text over 32 characters puts the status label on its own line; shorter text has it
            // appended directly.
            if (!string.IsNullOrEmpty(giftmssage))
            {
                if (giftmssage.Length > 32)
                {
                    giftmssage = $"{giftmssage}\n{str}";
                }
                else
                {
                    giftmssage = giftmssage + str;
                }
            }
            if (!string.IsNullOrEmpty(fragment))
            {
                if (fragment.Length > 32)
                {
                    fragment = $"{fragment}\n{str1}";
                }
                else
                {
                    fragment = fragment + str1;
                }
            }


            var newsc = Instantiate(Resources.Load("Tips/Obj_GetGiftTip"), transform) as GameObject;
            var obj = newsc.transform.Find("Obj_GetGiftTip").gameObject.GetComponent<Text>();
            var obj1 = newsc.transform.Find("Obj_GetGiftTip1").gameObject.GetComponent<Text>();
            // With gift text, the first label shows the gifts followed by any fragment line; with
            // none, only the second label shows, holding the fragment text.
            obj.gameObject.SetActive(giftmssage != string.Empty);
            obj1.gameObject.SetActive(giftmssage == string.Empty);
            newsc.transform.Find("Text").gameObject.SetActive(giftmssage != string.Empty);
            obj.text = giftmssage + (fragment == string.Empty ? string.Empty : $"\n{fragment}");
            obj1.text = fragment;
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            parameters.Add("user_id", Global.userInfo.UID);
            // All listed ids are reported in one request; the response is only logged.
            parameters.Add("exchange_id", JsonMapper.ToJson(idsList));
            StartCoroutine(ToolKit.PostHttp(Http.gift_redemption, parameters, (UnityWebRequest request) =>
            {
                if (request.responseCode == 200)
                {
                    Debug.Log(request.downloadHandler.text);
                }
            }));

            newsc.transform.Find("Button").gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                UniClipboard.SetText("DEMOTEACHER01");
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在跳转微信", 1.5f);
                // The two-second delay lets the 1.5-second copy notice show before WeChat is
                // opened.
                DOVirtual.DelayedCall(2, () =>
                {
                    NotificationTest.OpenWeChat((bool bo) =>
                    {
                        if (!bo)
                        {
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
                        }
                    });
                });
            });
        }
        else
        {
            // No viewed entries means no popup, so the gift tip is ended at once; this key is not
            // in TipKeys, so EndTipMessage starts no successor and only sets MessageIsOver.
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("礼物兑换弹窗"));
        }
    }

    public void EndGiftTip()
    {

        // Sends the same end message as an empty redemption.
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("礼物兑换弹窗"));
    }

    void OnDisable()
    {

    }
}
