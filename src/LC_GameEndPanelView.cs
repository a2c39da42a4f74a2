/*
 * Plain data holders built from auto-properties: a room with its mode, a player's profile, and a
 * ranked result that wraps an LC_PlayerInfo with rank, time and a win flag. None holds logic, and
 * each property stays null, 0 or false until assigned.
 */
using UnityEngine;


public class LC_RoomProgressInfo
{
    public string name
    {
        get;
        set;
    }

    public int roomID
    {
        get;
        set;
    }

    public string mode
    {
        get;
        set;
    }

    public int modeID
    {
        get;
        set;
    }

}

public class LC_PlayerInfo
{
    public int level
    {
        get;
        set;
    }

    public int starCount
    {
        get;
        set;
    }

    public string id
    {
        get;
        set;
    }

    public string name
    {
        get;
        set;
    }

    public Sex_Type sex
    {
        get;
        set;
    }

    public int character
    {
        get;
        set;
    }

    public string headIcon
    {
        get;
        set;
    }
}

public class LC_RankSiteInfo
{
    /// <summary>
    /// Null until set, so callers must assign it before reading the player's fields through it.
    /// </summary>
    public LC_PlayerInfo playerInfo
    {
        get;
        set;
    }
    public int rank
    {
        get;
        set;
    }
    public int time
    {
        get;
        set;
    }
    public bool isWin
    {
        get;
        set;
    }
}
