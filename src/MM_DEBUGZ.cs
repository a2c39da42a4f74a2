using UnityEngine;

/// <summary>
/// Log of the download code.
/// </summary>
public static class MM_DEBUGZ
{
    public static void Log(string message)
    {
        Debug.Log("[MM] " + message);
    }
}
