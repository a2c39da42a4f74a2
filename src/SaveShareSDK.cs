/*
 * Keeps one persistent component that owns the ShareSDK and MobSDK components and receives string
 * callbacks. Awake registers the first instance in Inst and Global. SendMessage and SendToken turn
 * incoming strings into ToolKit.UM_Event calls and MM_Messager messages. The push handlers log
 * results and route a received or opened notification either to a URL or to the same jump handling
 * as SendMessage. The local-notification helper turns an hour of today into a DateTime and passes
 * it to the static overload.
 */
using System;
using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;
using GameDevWare.Dynamic.Expressions;

public class SaveShareSDK : MonoBehaviour
{
    private bool isApplicationFocus = true;
    private bool isOldPlayer = false;
    public static SaveShareSDK Inst;
    private double TemprestTimeSwitchTimer;

    /// <summary>
    /// Only the first instance keeps the SDK components, is Inst and survives scene loads; any
    /// later copy destroys itself.
    /// </summary>
    private void Awake()
    {
        if (Global.shareSDK == null)
        {
            Inst = this;
            Global.shareSDK = GetComponent<ShareSDK>();
            Global.mobSDK = GetComponent<MobSDK>();
            //ShareSDK component and this script component will not be destroyed when loading new scene.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void SendMessage(string s)
    {
        // "loginpage" is only logged and never forwarded. Any other string goes to
        // ToolKit.UM_Event.
        if (s == "loginpage")
        {
            Debug.Log("============="+"SendMessage"+s);
            return;
        }
      
        ToolKit.UM_Event(s);
        // The tip message is raised only when SingleFramework<WorldsManager>.Instance1 is non-null
        // and Instance.MessageIsOver is true. Otherwise the event is recorded without a follow-up
        // message.
        if (SingleFramework<WorldsManager>.Instance1 != null && SingleFramework<WorldsManager>.Instance.MessageIsOver)
        {
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipBeginMessage("快速开启"));
        }
    }

    public void SendToken(string s)
    {
        // Expects exactly two parts, the token and the appkey, separated by single spaces. "abc
        // key1" succeeds, while "abc", "a b c" or a double space between the parts triggers
        // onekeyLogin(false) with empty strings.
        string[] strs = s.Split(' ');
        if (strs.Length == 2)
        {
            string token = strs[0];
            string appkey = strs[1];
            // Only the arrival is logged; the values themselves are kept out of the log.
            Debug.Log("============="+"token received");
            Debug.Log("============="+"appkey received");
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new onekeyLogin(true, token, appkey));
        }
        else
        {
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new onekeyLogin(false, string.Empty, string.Empty));
        }
    }
    void Start()
    {
    }
    void OnNitifyHandler(int action, Hashtable resulte)
    {
        Debug.Log("OnNitifyHandler");
        // Custom messages are only logged as JSON.
        if (action == com.mob.mobpush.ResponseState.CoutomMessage)
        {
            Debug.Log("CoutomMessage:" + MiniJSON.jsonEncode(resulte));
        }
        else if (action == com.mob.mobpush.ResponseState.MessageRecvice || action == com.mob.mobpush.ResponseState.MessageOpened)
        {
            // "category" takes priority: a non-empty value is opened as a URL. "extra" is examined
            // only when there is no category.
            if (resulte.ContainsKey("category"))
            {
                string url = (string)resulte["category"];
                if (url.Length > 0)
                {
                    Application.OpenURL(url);
                }
            }
            else if (resulte.ContainsKey("extra"))
            {
                Hashtable extra = (Hashtable)resulte["extra"];
                if (extra.ContainsKey("jump"))
                {
                    string jump = (string)extra["jump"];
                    if (jump.Length > 0)
                    {
                        // A non-empty "jump" follows the same path as SendMessage, apart from the
                        // "loginpage" check.
                        ToolKit.UM_Event(jump);
                        if (SingleFramework<WorldsManager>.Instance1 != null && SingleFramework<WorldsManager>.Instance.MessageIsOver)
                        {
                            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipBeginMessage("快速开启"));
                        }
                    }
                }
            }

            // Both received and opened notifications are logged after handling, whichever branch
            // ran.
            Debug.Log("MessageRecvice:" + MiniJSON.jsonEncode(resulte));
        }
    }
    void OnTagsHandler(int action, String[] tags, int operation, int errorCode)
    {
        // Tags are joined with commas into one log line.
        Debug.Log("OnTagsHandler  action:" + action + " tags:" + String.Join(",", tags) + " operation:" + operation + "errorCode:" + errorCode);
    }
    void OnAliasHandler(int action, String alias, int operation, int errorCode)
    {
        Debug.Log("OnAliasHandler action:" + action + " alias:" + alias + " operation:" + operation + "errorCode:" + errorCode);
    }
    void OnRegIdHandler(String regId)
    {
        Debug.Log("OnRegIdHandler-regId:" + regId);
    }
    void OnDemoReqHandler(bool isSuccess)
    {
        Debug.Log("OnDemoReqHandler:" + isSuccess);
    }

    void OnApplicationQuit()
    {
    }
    void OnApplicationFocus(bool focus)
    {
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }

    //////////////////////////本地通知的部分
    void CleanNotification()
    {
    }

    /// <summary>
    /// 发送本地推送
    /// </summary>
    /// <param name="message">本地推送内容</param>
    /// <param name="hour">本地推送时间</param>
    void NotificationMessage(string message, int hour, bool isRepeatDay, string url, int type)
    {
        // Builds today's date at the given hour, minute and second 0. An hour outside 0 to 23
        // makes the DateTime constructor throw ArgumentOutOfRangeException.
        NotificationMessage(message, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, 0, 0), isRepeatDay, url,type);
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay, string url, int type)
    {
    }
}
