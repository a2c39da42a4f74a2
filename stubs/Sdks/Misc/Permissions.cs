// Stand-in for the Android/iOS permission plugins (UniAndroidPermission, IOSAlbumCamera): every permission is granted.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidPermission
{
    RECORD_AUDIO
}

public class UniAndroidPermission
{
    static readonly UniAndroidPermission instance = new UniAndroidPermission();

    public static UniAndroidPermission Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Always true, without asking the device; the plugin reports whether the permissions are
    /// really held.
    /// </summary>
    public bool IsPermitted(List<AndroidPermission> permissions)
    {
        Debug.Log("[UniAndroidPermission] IsPermitted " + Names(permissions) + " -> true");
        return true;
    }

    public bool IsNeverAsk(AndroidPermission permission)
    {
        Debug.Log("[UniAndroidPermission] IsNeverAsk " + permission + " -> false");
        return false;
    }

    public void GoSetting(Action onBack)
    {
        Debug.Log("[UniAndroidPermission] GoSetting");
        if (onBack != null)
            onBack();
    }

    /// <summary>
    /// Calls onGranted at once and never onDenied; no system dialog is shown.
    /// </summary>
    public void RequestPremission(List<AndroidPermission> permissions, Action onGranted, Action onDenied)
    {
        Debug.Log("[UniAndroidPermission] RequestPremission " + Names(permissions) + " -> granted");
        if (onGranted != null)
            onGranted();
    }

    static string Names(List<AndroidPermission> permissions)
    {
        return permissions == null ? string.Empty : string.Join(",", permissions);
    }
}

public enum PermissionStatus
{
    Denied,
    Authorized
}

public static class IOSAlbumCamera
{
    public static PermissionStatus RecordPermission
    {
        get
        {
            Debug.Log("[IOSAlbumCamera] RecordPermission -> Authorized");
            return PermissionStatus.Authorized;
        }
    }
}
