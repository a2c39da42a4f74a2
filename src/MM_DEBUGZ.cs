/// <summary>
/// Log of the download code, through the game's own log switch (U.Log).
/// </summary>
public static class MM_DEBUGZ
{
    public static void Log(string message)
    {
        U.Log(message);
    }
}
