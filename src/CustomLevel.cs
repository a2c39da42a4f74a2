using UnityEngine;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels.ObjectModel;

/// <summary>
/// 自定义关卡，并添加"需要看视频"字段（默认值为true）
/// </summary>
[CreateAssetMenu(fileName = "Level_x", menuName = "Game Framework/Custom Level")]
public class CustomLevel : Level
{
    public string firstscenename;
    public string nextscenename;
    public string NextSceneNameOverMonsterHouse;
    public string levelname;

    /// <summary>
    /// Casts LevelType straight to the enum, so a leveltype without a matching member gives an
    /// unnamed value.
    /// </summary>
    public BelongToScollView belongToScollViewIndex
    {
        get 
        {
            return (BelongToScollView)LevelType; 
        }
    }

    public int LevelType
    {
        get 
        {
            return leveltype; 
        }
        // Keeps ismonster in step: it is true only for level type 1. Assigning the public
        // leveltype field directly skips this.
        set
        {
            leveltype = value;

            if (leveltype == 1)
            {
                ismonster = true;
            }
            else
            {
                ismonster = false;
            }
        }
    }

    public int leveltype;

    /// <summary>The seconds a timed level aims at, and its upper limit (from the level data).</summary>
    public float timetarget;
    public float timemaxtarget;

    /// <summary>The best time of a timed level in seconds, 0 when none (stored).</summary>
    public float BestTime
    {
        get { return GetSettingFloat("BestTime", 0f); }
        set { SetSetting("BestTime", value, 0f); }
    }

    public bool Watched
    {
        // Stored through the level settings under "Watched", defaulting to false.
        get { return GetSettingBool("Watched", false); }
        set { SetSetting("Watched", value, false); }
    }
}
