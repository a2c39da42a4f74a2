/*
 * Holds the level table and applies star gains and losses to an LC_LevelItem. CountStar reads the
 * current level's upType and hands off to one of three rules. Each rule changes the item's
 * starCount and, when a threshold is crossed, calls LevelChange. LevelChange moves Level by one,
 * clamps it to the table, sets the new star count and refreshes the item. The remaining members
 * look up big levels: the first level index of a big level, its name, its room name, and whether a
 * level or big level is the last one.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Add counts a gained star and Minus counts a lost one.
/// </summary>
public enum Count_Type
{
    Add,
    Minus
}
public class LC_LevelManager
{
    public List<LC_LevelConfig> LevelConfig;
    string[] bigLevelName;

    public LC_LevelManager(List<LC_LevelConfig> _LevelConfig = null)
    {
        LevelConfig = new List<LC_LevelConfig>();
        // LevelConfig becomes whatever list is passed in, which is null when no list is given, so
        // the constructor argument is effectively required.
        LevelConfig = _LevelConfig;
        // The names are indexed by big level 0 to 4.
        bigLevelName = new string[5] { "速算小白", "速算学童", "速算达人", "速算魔法师", "速算王者" };
    }
    /// <summary>
    /// 公共的处理
    /// </summary>
    /// <param name="type"></param>
    /// <param name="levelItem"></param>
    public void CountStar(Count_Type type, LC_LevelItem levelItem)
    {
        int _level = levelItem.Level;
        U.L(_level, LevelConfig[_level].upType);
        // An upType other than 0, 1 or 2 leaves the item unchanged.
        if (LevelConfig[_level].upType == 0)
        {
            CountStar_type_0(type, levelItem);
        }
        else if (LevelConfig[_level].upType == 1)
        {
            CountStar_type_1(type, levelItem);
        }
        else if (LevelConfig[_level].upType == 2)
        {
            CountStar_type_2(type, levelItem);
        }
    }

    /// <summary>
    /// This returns the index of the first entry with that big level, or -1. For example, with big
    /// levels [0,0,1,1,2], asking for 1 gives 2.
    /// </summary>
    public int GetBigLevelIsLevel(int bigLevel)
    {
        for (int i = 0; i < LevelConfig.Count; i++)
        {
            if (LevelConfig[i].big_level == bigLevel)
            {
                return i;
            }
        }
        return -1;
    }

    public string GetBigLevelName(int bigLevel)
    {
        // A big level outside 0 to 4 throws IndexOutOfRangeException.
        string _name = bigLevelName[bigLevel];
        return _name;
    }

    #region 额外处理
    /// <summary>
    /// 按照之前的处理
    /// </summary>
    /// <param name="type"></param>
    /// <param name="levelItem"></param>
    void CountStar_type_0(Count_Type type, LC_LevelItem levelItem)
    {
        switch (type)
        {
            case Count_Type.Add:
                {
                    // With star 3, a count of 2 goes to 3, the item moves up a level and the count
                    // is 0. On the last level the clamp keeps the same Level and the count still
                    // resets. Minus changes nothing.
                    levelItem.starCount++;
                    if (levelItem.starCount >= LevelConfig[levelItem.Level].star)
                    {
                        LevelChange(Count_Type.Add, levelItem);
                        levelItem.starCount = 0;
                    }
                }
                break;
            case Count_Type.Minus:
                break;
        }
    }

    /// <summary>
    /// 获取大关对应的房间名
    /// </summary>
    public string GetBigLevelRoomName(int bigLevel)
    {
        for (int i = 0; i < LevelConfig.Count; i++)
        {
            if (LevelConfig[i].big_level == bigLevel)
            {
                return LevelConfig[i].enter_room_name;
            }
        }
        // "Error" is returned when no entry has that big level.
        return "Error";
    }
    /// <summary>
    /// 按照几颗星到下一关处理，到达最后一关，不再变化
    /// </summary>
    /// <param name="type"></param>
    /// <param name="levelItem"></param>
    void CountStar_type_1(Count_Type type, LC_LevelItem levelItem)
    {
        switch (type)
        {
            case Count_Type.Add:
                {
                    levelItem.starCount++;
                    // On the last level the count keeps rising past star without any level change.
                    // Minus lowers the count but never below 0, and it never lowers the level.
                    if (levelItem.starCount >= LevelConfig[levelItem.Level].star && !IsLastLevel(levelItem.Level))
                    {
                        LevelChange(Count_Type.Add, levelItem);
                    }
                }
                break;
            case Count_Type.Minus:
                levelItem.starCount--;
                if (levelItem.starCount < 0)
                {
                    levelItem.starCount = 0;
                }
                break;
        }
    }

    /// <summary>
    /// 几颗星到下一关，到最后一关，继续
    /// </summary>
    /// <param name="type"></param>
    /// <param name="levelItem"></param>
    void CountStar_type_2(Count_Type type, LC_LevelItem levelItem)
    {
        switch (type)
        {
            case Count_Type.Add:
                {
                    levelItem.starCount++;
                    // This bound check matches !IsLastLevel.
                    if (levelItem.starCount >= LevelConfig[levelItem.Level].star && levelItem.Level < LevelConfig.Count - 1)
                    {
                        LevelChange(Count_Type.Add, levelItem);
                    }
                }
                break;
            case Count_Type.Minus:
                levelItem.starCount--;
                // On level 0 a loss that would go below zero keeps the count at 0.
                if (levelItem.starCount < 0 && levelItem.Level == 0)
                {
                    levelItem.starCount = 0;
                }
                else if (levelItem.starCount < 0)
                {
                    // Drops one level and sets the count to that level's star-1; for example star
                    // 5 gives 4.
                    LevelChange(Count_Type.Minus, levelItem);
                }
                break;
        }
    }
    #endregion

    void LevelChange(Count_Type type, LC_LevelItem levelItem)
    {
        switch (type)
        {
            case Count_Type.Add:
                {
                    levelItem.Level++;
                    // LevelChange is only called with Add when the item is below the last level or
                    // the rule is type 0, which is where the clamp holds Level in place.
                    levelItem.Level = Mathf.Clamp(levelItem.Level, 0, LevelConfig.Count - 1);
                    levelItem.starCount = 0;
                }
                break;
            case Count_Type.Minus:
                {
                    levelItem.Level--;
                    levelItem.Level = Mathf.Clamp(levelItem.Level, 0, LevelConfig.Count - 1);
                    // star - 1 is read from the level the item has just dropped to.
                    levelItem.starCount = LevelConfig[levelItem.Level].star - 1;
                }
                break;
        }
        // The item is refreshed only when its level changes. Star count changes alone do not call
        // UpdateItem here.
        levelItem.UpdateItem();
    }

    public bool IsLastLevel(int Level)
    {
        return Level == (LevelConfig.Count - 1);
    }
    public bool IsLastBigLevel(int Level)
    {
        // This compares a big level number, not a level index, with the big level of the last
        // table entry.
        return Level == (LastBigLevel);
    }
    public int LastBigLevel
    {
        get
        {
            // This reads the last entry, so it throws when LevelConfig is empty.
            return LevelConfig[LevelConfig.Count - 1].big_level;
        }
    }
}
