// Stand-in for UniClipboard: the device clipboard is a string kept in memory.
using UnityEngine;

public static class UniClipboard
{
    static string text = string.Empty;

    public static void SetText(string str)
    {
        text = str ?? string.Empty;
        Debug.Log("[UniClipboard] SetText " + text);
    }

    public static string GetText()
    {
        return text;
    }
}
