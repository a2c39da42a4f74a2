/*
 * Extends the framework's World with per-world content fields, progress values kept through the
 * setting helpers, and completion and unlock checks. Completion is judged by walking Levels.Items
 * as CustomLevel and splitting them by belongToScollViewIndex into main levels (0) and 怪兽屋_1
 * levels. A level counts as done when it has a positive scoretarget and a nonzero HighScore, or
 * when it has no score target and Watched is set. WorldIsRealComplete sets Completed, unlocks the
 * next world and appends a "KP_<number>," token to Player.CardSum. WorldIsMComplete appends
 * "TB_<number>," to Player.GiftSum, and WorldIsComplete searches for the same comma-terminated
 * token.
 */
using System;
using System.Linq;
using UnityEngine;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.GameStructure.Levels.ObjectModel;

/// <summary>
/// 自定义世界实体的Unity资源
/// </summary>
[CreateAssetMenu(fileName = "World_x", menuName = "Game Framework/Custom World")]
public class CustomWorld : World
{
    public int id;

    public int Part_x;

    public int FirstLevelNumber;

    public int worldType;

    public string MonsterScene;

    public string[] tasks;

    public string taskCardName;

    public string MMMagicBookPart;

	public string prefix;

	public string monsterprefix;

	public string storyname;

	public string cardimage;

	public string cardsoundfile;

	public string worldsoundfile;

	public string cardname;

    public string giftimage;

    public string giftsoundfile;

    public string giftname;

    public string price_id;

    private Part_State report_state;

    public string voice1_file;

    public int guide_voice_size;

    public string voice2_file;

    public int exercise_voice_size;

    public string tea_image;

    public string exercise_doc;

    /// <summary>1 when the world's monster levels are open (from the world data).</summary>
    public int monsterunlocked;

    public string GetWorldBundleName()
    {
        // A price_id of exactly "44" selects "luadata_2a". Any other value, null included, gives
        // "luadata_1a".
        if(price_id == "44")
        {
            return "luadata_2a";
        }
        return "luadata_1a";
    }



    public Part_State Report_State
    {
        get
        {
            // Each read reloads the stored int and refreshes the cached field, so the setting
            // store is the source of truth. A missing setting reads as 0 cast to Part_State.
            int report_state_int = GetSettingInt("report_state", 0);
            report_state = (Part_State)report_state_int;
            return report_state;
        }
        set
        {
            report_state = value;
            SetSetting("report_state", (int)report_state, 0);
        }
    }

    // The state below is kept in the world's settings, like Report_State.

    /// <summary>The level number to go on with, -1 when none.</summary>
    public int ContinueLevel
    {
        // The default of -1 is what a world with nothing saved returns, so callers can tell "no
        // level" from level 0.
        get { return GetSettingInt("ContinueLevel", -1); }
        set { SetSetting("ContinueLevel", value, -1); }
    }

    /// <summary>The energy won in the "I'm the teacher" part.</summary>
    public int ImTeacherEnergy
    {
        get { return GetSettingInt("ImTeacherEnergy", 0); }
        set { SetSetting("ImTeacherEnergy", value, 0); }
    }

    /// <summary>The energy won in the book exercise part.</summary>
    public int LearnBookEnergy
    {
        get { return GetSettingInt("LearnBookEnergy", 0); }
        set { SetSetting("LearnBookEnergy", value, 0); }
    }

    /// <summary>True once the report was shared to WeChat Moments.</summary>
    public bool ReportShare
    {
        get { return GetSettingBool("ReportShare", false); }
        set { SetSetting("ReportShare", value, false); }
    }

    /// <summary>The uploaded path of the voice recorded in the "I'm the teacher" part.</summary>
    public string MyVoice
    {
        get { return GetSettingString("MyVoice", ""); }
        set { SetSetting("MyVoice", value, ""); }
    }

    /// <summary>The uploaded path of the photo of the book exercise.</summary>
    public string MyLearnBookImg
    {
        get { return GetSettingString("MyLearnBookImg", ""); }
        set { SetSetting("MyLearnBookImg", value, ""); }
    }

    /// <summary>The time bonus, 5 once the levels' best times beat their target.</summary>
    public int TimeBestScore
    {
        get { return GetSettingInt("TimeBestScore", 0); }
        set { SetSetting("TimeBestScore", value, 0); }
    }

    /// <summary>Sum of the levels' time targets.</summary>
    public float LevelTimeTargetTotal
    {
        // OfType skips items that are not CustomLevel. An empty list sums to 0.
        get { return Levels.Items.OfType<CustomLevel>().Sum(level => level.timetarget); }
    }

    /// <summary>Sum of the levels' upper time limits.</summary>
    public float LevelTimeMaxTargetTotal
    {
        get { return Levels.Items.OfType<CustomLevel>().Sum(level => level.timemaxtarget); }
    }

    /// <summary>Sum of the levels' best times.</summary>
    public float LevelBestTimeTotal
    {
        // A level with no best time contributes 0. For example, best times of 30 and 0 give a
        // total of 30, even though one level is unplayed.
        get { return Levels.Items.OfType<CustomLevel>().Sum(level => level.BestTime); }
    }

	public bool WorldIsHaveKey() 
	{
        // Returns true unconditionally, as does WorldIsHaveTrialKey.
        return true;
	}

    public bool WorldIsHaveTrialKey()
    {
        return true;
    }


	public string WorldKey()
	{
		// Concatenates prefix with the world number, so prefix "W" and number 3 give "W3".
		// WorldIsHaveMKey appends "M" to the same form.
		return prefix + number;
	}

    /// <summary>
    /// 是否有魔法刷的订阅前缀
    /// </summary>
    /// <returns></returns>
    public bool WorldIsHaveMKey()
    {
        var vipArr = Global.userInfo.VipLevel.Split(',');

        // VipLevel is split on commas and matched by whole entry. So "W3M" matches only an entry
        // equal to it, not "W3M2".
        return vipArr.Contains(prefix + number + "M");
    }

    public bool WorldIsComplete()
	{
		bool flag = Completed;
		// The trailing comma keeps "KP_1," from matching inside "KP_12,". A match also sets
		// Completed even if the levels were never checked.
		if (Player.CardSum.Contains ("KP_" + number + ",")) {
			flag = true;
			Completed = true;
		}
		return flag;
	}

    public bool WorldIsRealComplete()
    {
        // Stays false unless at least one main level exists. A world with none returns false and
        // skips the unlock and card steps.
        var flag = false;

        foreach (var levelBase in Levels.Items)
        {
            var level = levelBase as CustomLevel;
            if (level.belongToScollViewIndex == 0)
            {
                //非宝箱章节
                flag = true;
                // With a score target the level must have a nonzero HighScore. Without one,
                // Watched must be set.
                if (level.scoretarget > 0)
                {
                    if (level.HighScore == 0)
                    {
                        //有得分的关卡
                        Completed = false;
                        // The first unfinished main level clears Completed, saves via
                        // UpdatePlayerPrefs and returns at once, so later levels are not examined.
                        UpdatePlayerPrefs();
                        return false;
                    }
                }
                else
                {
                    //没有得分的关卡
                    if (!level.Watched)
                    {
                        Completed = false;
                        UpdatePlayerPrefs();
                        return false;
                    }
                }
            }
        }
        // Reaching here with flag set means every main level passed.
        if (flag)
        {
            if (!Completed)
            {
                Completed = true;
            }
            //解锁下一个世界
            var CustomWorld = GetNextCustomWorld();
            if (CustomWorld != null)
            {
                if (!CustomWorld.IsUnlocked)
                {
                    CustomWorld.IsUnlocked = true;
                    CustomWorld.UpdatePlayerPrefs();
                }
            }
            // The token is appended only when absent, so repeated calls do not grow CardSum.
            if (!Player.CardSum.Contains("KP_"+number+","))
            {
                Player.CardSum += "KP_" + number + ",";
                Player.UpdatePlayerPrefs();
            }
        }

        return flag;
    }

    public bool WorldIsMComplete()
    {
        var flag = false;

        // Same per-level rule as WorldIsRealComplete, but applied to 怪兽屋_1 levels only. A failure
        // returns without touching Completed or saving anything.
        foreach (var levelBase in Levels.Items)
        {
            var level = levelBase as CustomLevel;
            if (level.belongToScollViewIndex == BelongToScollView.怪兽屋_1)
            {
                flag = true;
                if (level.scoretarget > 0)
                {
                    if (level.HighScore == 0)
                    {
                        //有得分的关卡
                        return false;
                    }
                }
                else
                {
                    //没有得分的关卡
                    if (!level.Watched)
                    {
                        return false;
                    }
                }
            }
        }

        if (flag && !Player.GiftSum.Contains("TB_" + number + ","))
        {
            Player.GiftSum += "TB_" + number + ",";
            Player.UpdatePlayerPrefs();
        }

        return flag;
    }

    public bool MonsterWorldIsComplete()
    {
        return WorldIsRealComplete();
    }

    /// <summary>
    /// 怪兽世界是否解锁完成
    /// </summary>
    public bool MonsterWorldIsUnlock()
    {
        // Both checks must pass. The chapter check returns true, so the result follows
        // IsTimeOpen(number).
        return MonsterWorldIsUnlock_ChapterFinish() && MonsterWorldIsUnlock_Time();
    }
    /// <summary>
    /// 怪兽世界章节是否解锁完成
    /// </summary>
    public bool MonsterWorldIsUnlock_ChapterFinish()
    {
        return true;
    }
    /// <summary>
    /// 怪兽世界时间是否解锁完成
    /// </summary>
    public bool MonsterWorldIsUnlock_Time()
    {
        return SingleFramework<HomeCourseDataManger>.Instance.IsTimeOpen(number);
    }

    /// <summary>
    /// 世界时间是否解锁完成
    /// </summary>
    public bool WorldIsUnlock_Time()
    {
        return SingleFramework<HomeCourseDataManger>.Instance.IsTimeOpen(number);
    }

    public bool WorldIsWatch()
    {
        var flag = false;

        foreach (var levelBase in Levels.Items)
        {
            var level = levelBase as CustomLevel;

            //非宝箱章节
            if (level.Watched && level.belongToScollViewIndex == 0)
            {
                flag = true;
                break;
            }
        }
        // True as soon as any main level is watched. Otherwise it falls back to
        // WorldIsRealComplete, which may change Completed, unlock the next world and add the card
        // token.
        return flag || WorldIsRealComplete();;
    }

    public bool WorldIsWatch_M()
    {
        var flag = false;

        foreach (var levelBase in Levels.Items)
        {
            var level = levelBase as CustomLevel;

            // Looks only at 怪兽屋_1 levels and, unlike WorldIsWatch, has no completion fallback.
            if (level.Watched && level.belongToScollViewIndex == BelongToScollView.怪兽屋_1)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    public CustomWorld GetNextCustomWorld()
    {
        // Looks up the world after this world's number. The as cast yields null for a missing or
        // non-CustomWorld item.
        return GameManager.Instance.Worlds.GetNextItem(number) as CustomWorld;
    }
}
