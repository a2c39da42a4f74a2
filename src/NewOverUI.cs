/*
 * End-of-course result panel. Start plays a title animation on the Spine skeleton and, after 0.3
 * s, passes the selected world's LevelScoreCountTotal to DataManager.ReadNumber_New with a
 * callback that plays audio2. For worlds that worldisGSW accepts, Start also sends a course
 * report. Each button handler hides the panel and then routes the player: back to the menu, a
 * replay of the current world, the tea scene, or on to a summary level or Teacher_Hall. OnDisable
 * stops the read-out and UI audio.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.Preferences;
using Spine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AnimationState = Spine.AnimationState;

public class NewOverUI : SingleFrameworkWithPrefab<NewOverUI>
{
    public Image EnergyBGS;

    public Text EnergyBGCount;

    public Spine.Unity.SkeletonGraphic ani;

    public AudioClip audio1;

    public AudioClip audio2;

    /// <summary>
    /// Any handler below that deactivates the object triggers this. StopReadNumber_New then pairs
    /// with the ReadNumber_New call started in Start, and UI audio is silenced, so neither keeps
    /// running after the panel closes.
    /// </summary>
    void OnDisable()
    {
        SingleFramework<DataManager>.Instance.StopReadNumber_New();
        SingleFramework<AudioManager>.Instance.StopUIAudio();
    }

    /// <summary>
    /// Back button. The target scene name goes into ToolKit.loadName, and the "loading" scene is
    /// loaded rather than the target itself. Plain mode (普通) returns to MainParts. Any other mode
    /// sets isStayMonsterHouse and returns to MonsterHouse.
    /// </summary>
    public void OnBtnBackOnClick()
    {
        // SetActive(false) runs OnDisable at once, so the read-out and UI audio stop before the
        // click effect and the scene change.
        gameObject.SetActive(false);

        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[(int)AudioEffectType.click_Normal]);

        // isPartToWorld is set only when both conditions hold: the class type is nonzero and that
        // class is bought.
        if (SingleFramework <HomeCourseDataManger >.Instance.curr_class_type != 0)
        {
           
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
            {
                GlobalFunManager.isPartToWorld = true;

            }
        }

        if (ToolKit.PartShowType == LevelAbType.普通)
        {
            ToolKit.loadName = "MainParts";
        }
        else
        {
            Global.setting.isStayMonsterHouse = true;
            ToolKit.loadName = "MonsterHouse";
        }


        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Replays the current world. The default is its first level. In monster-house mode (怪兽屋), the
    /// first level with ismonster replaces it; if no level has the flag, the first level stays. The
    /// choice is saved before the transition load.
    /// </summary>
    public void OnBtnRebroadcastClick()
    {

        gameObject.SetActive(false);

        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[(int)AudioEffectType.click_Normal]);

        var selected = GameManager.Instance.Worlds.Selected.Levels.Items[0] as CustomLevel;
        if (ToolKit.PartShowType == LevelAbType.怪兽屋)
        {
            for (int i = 0; i < GameManager.Instance.Worlds.Selected.Levels.Count(); i++)
            {
                var mons = GameManager.Instance.Worlds.Selected.Levels.Items[i] as CustomLevel;
                if (mons.ismonster)
                {
                    selected = mons;
                    break;
                }
            }
        }

        GameManager.Instance.Levels.Selected = selected;
        PreferencesFactory.Save();
        GameManager.LoadSceneWithTransitions(selected.firstscenename);
    }

    public void OnBtnGoTea()
    {
        gameObject.SetActive(false);
        Global.IsFastOpenTea = true;
        ToolKit.nextSceneName("MainParts");
    }

    /// <summary>
    /// Quit button. The summary route runs when the class type is 0, or when worldisZJCP is false
    /// for the current world. That route hides the panel, completes the current level and jumps to
    /// the level tagged 魔数总结_2. Otherwise the player goes to Teacher_Hall, and isPartToWorld is set
    /// for a bought class.
    /// </summary>
    public void OnBtnQuit()
    {
        var cusworld = GameManager.Instance.Worlds.Selected as CustomWorld;
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 0)
        {
            gameObject.SetActive(false);
            GameHelper.ProcessCurrentLevelComplete();
            // The loop does not break on a match, so each matching level reassigns loadName, the
            // selection and Watched. With several tagged levels, the last one's values are the
            // ones in place.
            for (int i = 0; i < GameManager.Instance.Worlds.Selected.Levels.Items.Length; i++)
            {
                var level = (CustomLevel)GameManager.Instance.Worlds.Selected.Levels.Items[i];
                if (level.belongToScollViewIndex == BelongToScollView.魔数总结_2)
                {
                    ToolKit.loadName = level.firstscenename;
                    GameManager.Instance.Levels.Selected = level;
                    level.Watched = true;
                    UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
                }
            }
        }
        else
        {
            var isSelected = SingleFramework<HomeCourseDataManger>.Instance.worldisZJCP(cusworld.id);
            if (isSelected)
            {
                if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 0)
                {
                    if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
                    {
                        GlobalFunManager.isPartToWorld = true;

                    }
                }

                ToolKit.loadName = "Teacher_Hall";
                UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
            }
            else
            {
                gameObject.SetActive(false);
                GameHelper.ProcessCurrentLevelComplete();
                for (int i = 0; i < GameManager.Instance.Worlds.Selected.Levels.Items.Length; i++)
                {
                    var level = (CustomLevel)GameManager.Instance.Worlds.Selected.Levels.Items[i];
                    if (level.belongToScollViewIndex == BelongToScollView.魔数总结_2)
                    {
                        ToolKit.loadName = level.firstscenename;
                        GameManager.Instance.Levels.Selected = level;
                        level.Watched = true;
                        UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
                    }
                }
            }
        }
    }


    private void Start()
    {
        // Timeline: the title clip starts at once while the skeleton is hidden, the skeleton
        // appears at 0.6 s, and idle is set again at 1.8 s. A separate call at 0.6 s queues
        // idle to follow the title clip.
        ani.gameObject.SetActive(false);
        DOVirtual.DelayedCall(0.6f, () =>
        {
            ani.gameObject.SetActive(true);
            DOVirtual.DelayedCall(1.2f, () =>
            {
                ani.AnimationState.SetAnimation(1, "1idle", true);
            });
        });
        ani.AnimationState.SetAnimation(1, "1biaoti_zi", false);

        // The world is captured now, but the read-out begins 0.3 s later. audio2 plays only
        // through the callback given to ReadNumber_New.
        var cusworld = GameManager.Instance.Worlds.Selected as CustomWorld;
        DOVirtual.DelayedCall(0.3f, () =>
        {
            SingleFramework<DataManager>.Instance.ReadNumber_New(cusworld.LevelScoreCountTotal, () =>
            {
                SingleFramework<AudioManager>.Instance.PlayAudio(audio2);
            });
        });

        var selected = GameManager.Instance.Worlds.Selected as CustomWorld;
        // The report carries the user id, the world number and the current class id. It is sent
        // each time Start runs for such a world.
        if (SingleFramework<HomeCourseDataManger>.Instance.worldisGSW(selected.id))

        {
            Hashtable hashtables = new Hashtable();
            hashtables.Add("user_id", Global.userInfo.UID);
            hashtables.Add("world_num", selected.number);
            hashtables.Add("price_id", Global.userInfo.CurrentClassId);
            SingleFramework<DataManager>.Instance.send_course_report(hashtables);
        }

        DOVirtual.DelayedCall(0.6f, () =>
        {
            ani.AnimationState.AddAnimation(1, "1idle", true, 0f);
        });
    }

}
