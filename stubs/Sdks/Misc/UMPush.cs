// Stand-in for the Umeng U-Push Unity SDK: keeps this device's tags and alias and calls back at once.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tags live only in memory, and each callback runs at once with 0; nothing reaches the push
/// service.
/// </summary>
public static class UMPush
{
    static readonly List<string> tags = new List<string>();
    static readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

    public static void GetTag(Action<string[]> callback)
    {
        Debug.Log("[UMPush] GetTag -> " + string.Join(",", tags));
        if (callback != null)
            callback(tags.ToArray());
    }

    public static void AddTag(string tag, Action<int> callback)
    {
        if (!tags.Contains(tag))
            tags.Add(tag);
        Debug.Log("[UMPush] AddTag " + tag);
        if (callback != null)
            callback(0);
    }

    public static void DelTag(string tag, Action<int> callback)
    {
        tags.Remove(tag);
        Debug.Log("[UMPush] DelTag " + tag);
        if (callback != null)
            callback(0);
    }

    public static void SetAlias(string alias, string type, Action<int> callback)
    {
        aliases[type ?? string.Empty] = alias;
        Debug.Log("[UMPush] SetAlias " + type + "=" + alias);
        if (callback != null)
            callback(0);
    }
}
