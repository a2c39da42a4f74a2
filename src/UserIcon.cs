/*
 * Shows the user's avatar in a RawImage that stays transparent until a texture loads. The avatar
 * loads on Start and again whenever a MessageCallBack with UiName "usericon" arrives, and the
 * listener is removed on destroy.
 */
using GameFramework.Messaging;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用户头像
/// </summary>
public class UserIcon : MonoBehaviour
{
    private RawImage Icon;

    // Use this for initialization
    private void Start()
    {
        SingleFramework<MM_Messager>.Instance.AddListener<MessageCallBack>(InitUserIconMsg);
        Icon = GetComponent<RawImage>();
        Icon.color = new Color(1, 1, 1, 0);
        InitUserIcon();
    }

    private bool InitUserIconMsg(BaseMessage msgMessage)
    {
        var msg = (MessageCallBack)msgMessage;
        if (msg.UiName == "usericon")
        {
            InitUserIcon();
        }

        // Returns true for every message, whatever its UiName.
        return true;
    }

    /// <summary>
    /// 初始化获取头像
    /// </summary>
    private void InitUserIcon()
    {
        if (Global.userInfo.UserIcon != string.Empty)
        {
            // Only paths containing /usericon/ are fetched; other non-empty paths leave the icon
            // hidden.
            if (Global.userInfo.UserIcon.Contains("/usericon/"))
            {
                //开放权限路径头像展示
                SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, Global.userInfo.UserIcon, e =>
                {
                    Texture texture = e;
                    Icon.texture = texture;
                    Icon.color = new Color(1, 1, 1, 1);
                }, gameObject);
            }
        }
    }

    void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<MessageCallBack>(InitUserIconMsg);
    }
}
