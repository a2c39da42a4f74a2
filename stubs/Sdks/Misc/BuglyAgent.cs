// Stand-in for the Tencent Bugly Unity agent: each call is logged.
using UnityEngine;

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("[Bugly] ConfigDebugMode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Debug.Log("[Bugly] InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("[Bugly] EnableExceptionHandler");
    }
}
