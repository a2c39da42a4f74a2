/*
 * Plain data for one level: big_level, level_num, star, the room name to enter, and integers
 * upType, win and fail.
 */
using UnityEngine;

public class LC_LevelConfig
{
    public int big_level
    {
        get;
        set;
    }

    public int level_num
    {
        get;
        set;
    }

    public int star
    {
        get;
        set;
    }

    public string enter_room_name
    {
        get;
        set;
    }

    public int upType
    {
        get;
        set;
    }

    public int win
    {
        get;
        set;
    }

    public int fail
    {
        get;
        set;
    }
}
