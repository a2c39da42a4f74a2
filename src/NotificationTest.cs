using System;
using UnityEngine;

/// <summary>
/// The game's bridge to the Android host for WeChat, one-key phone log-in and the push registration id.
/// Each call goes to the host's Alipay plug-in class, as the game's other bridges do.
/// </summary>
public static class NotificationTest
{
    const string BridgeClass = "com.evdaro.cysalix.alipay.Alipay";

    static AndroidJavaObject CurrentActivity()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    static T CallHost<T>(string method)
    {
        using (AndroidJavaObject bridge = new AndroidJavaObject(BridgeClass))
            return bridge.Call<T>(method, CurrentActivity());
    }

    /// <summary>
    /// Opens WeChat; done(false) when the host could not (not installed).
    /// </summary>
    public static void OpenWeChat(Action<bool> done)
    {
        bool opened = CallHost<bool>("OpenWeChat");
        if (done != null)
            done(opened);
    }

    /// <summary>
    /// Starts the carrier's one-key log-in; done(false) when the device does not support it.
    /// </summary>
    public static void OpenOnekeyLogin(Action<bool> done)
    {
        bool started = CallHost<bool>("OpenOnekeyLogin");
        if (done != null)
            done(started);
    }

    /// <summary>
    /// The push service's id of this device, sent with the log-in ("" when there is none).
    /// </summary>
    public static string GetRegistrationId()
    {
        return CallHost<string>("GetRegistrationId") ?? "";
    }
}
