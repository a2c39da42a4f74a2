/*
 * End-of-world panel. In plain mode, Awake marks the selected world completed, unlocks the next
 * world and saves preferences. OnEnable pauses the scene's PlayableDirectors and posts user
 * progress. The buttons route the player back to the menu, on to the next world's first or first
 * monster level, to a replay, the tea scene, the monster house or Teacher_Hall. Navigation uses
 * one of three paths: ToolKit.loadName with the "loading" scene, ToolKit.nextSceneName, or
 * GameManager.LoadSceneWithTransitions after a level is selected and saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

public class OverPanelUI : SingleFrameworkWithPrefab<OverPanelUI>
{
    
    /// <summary>
    /// The selected world as a CustomWorld, captured in Awake after the completion update.
    /// </summary>
    public CustomWorld customWorld;

    protected override void Awake()
    {
        base.Awake();
        if(ToolKit.PartShowType == LevelAbType.普通)
        {
            GameManager.Instance.Worlds.Selected.Completed = true;
            if (GameManager.Instance.Worlds.GetNextItem() != null)
            {//因为解锁了所以显示下一个
                GameManager.Instance.Worlds.GetNextItem().IsUnlocked = true;     //只控制主线课程
            }
            PreferencesFactory.Save();
        }        
        
        customWorld = GameManager.Instance.Worlds.Selected as CustomWorld;
    }

    private void OnEnable()
    {
        // FindObjectsOfType returns only active objects, so only timelines that are currently
        // running get paused.
        var directors = UnityEngine.Object.FindObjectsOfType<PlayableDirector>();
        foreach (var item in directors)
        {
            item.Pause();
        }

        SingleFramework<DataManager>.Instance.PostUserProgress();
    }

    public void OnBtnBackOnClick()
    {
        gameObject.SetActive(false);

        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[(int)AudioEffectType.click_Normal]);

        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 0)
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
    /// Continue button. If GetNextItem is null, the method returns with the panel hidden and no
    /// scene change. Otherwise that world is unlocked.
    /// </summary>
    public void OnBtnOkQuitClick()
    {
        gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[(int)AudioEffectType.click_Normal]);
        GameManager.Instance.BackGroundAudioVolume = 0.6f;
        var item = GameManager.Instance.Worlds.GetNextItem();
        if (item == null)
        {
            return;
        }
        item.IsUnlocked = true;

        int number = GameManager.Instance.Worlds.Selected.number;

        List<int> ids = SingleFramework<HomeCourseDataManger>.Instance.SeleScetionWorldIds;
        // When CantPartToWorld holds, the next world is the one whose number follows the current
        // one in SeleScetionWorldIds. Example: ids [3, 7, 12] with current number 7 gives "12", so
        // the world numbered 12 is chosen. If the current number is last or absent, no world
        // matches and the player goes to Teacher_Hall. The GetNextItem world stays unlocked either
        // way.
        if (GlobalFunManager.CantPartToWorld)
        {
            item = null; ;
            var numbers = string.Empty;
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i] == number)
                {
                    if (i < ids.Count - 1)
                    {
                        int tempnumber = ids[i + 1];
                        numbers = tempnumber.ToString();
                    }

                    break;
                }
            }
            for (int j = 0; j < GameManager.Instance.Worlds.Items.Length; j++)
            {
                var number2 = GameManager.Instance.Worlds.Items[j].number;
                if (number2.ToString() == numbers)
                {
                    item = GameManager.Instance.Worlds.Items[j];
                    break;
                }
            }
        }

        //跳转下一个世界还是需要 选择下面 主线课程或怪物课程的LEVEL的但是世界关卡数都变成了这次的新世界的关卡等下切换默认选择index=0的关卡
        if (item == null)
        {
            ToolKit.nextSceneName("Teacher_Hall");
            return;
        }

        // Levels switches to the chosen world's list before the mode check. In monster mode, the
        // search below may replace it with another world's list.
        GameManager.Instance.Levels = item.Levels;//切换下一个世界的全部关卡（判断为怪物课程就将levels设定为怪兽屋LEVEL列表）

		CustomLevel selected = null;                //选择世界 下的第1个选择关卡

		if (ToolKit.PartShowType == LevelAbType.普通)
		{
			GameManager.Instance.Worlds.Selected = item;             //选择世界

			// Plain mode always starts the new world at its first level and sets Teacher_Hall as
			// the menu to return to.
			selected = GameManager.Instance.Worlds.Selected.Levels.Items[0] as CustomLevel;   

			Global.setting.lastMenuSceneName = "Teacher_Hall";

            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 0)
            {
                
                if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
                {
                    GlobalFunManager.isPartToWorld = true;
                }
            }
        }
		else
		{
			// Monster mode picks the first monster level in any world numbered above the current
			// one; break only leaves the inner loop, but the selected==null check stops later
			// worlds from replacing it. If none is found, the player goes to the teacher hall.
			for (int j = 0; j < GameManager.Instance.Worlds.Count(); j++)				//查询者下一章的所有LEVEL是否有怪兽屋的
			{
				if (GameManager.Instance.Worlds.Items[j].number > GameManager.Instance.Worlds.Selected.number)
				{
					foreach (Level i in GameManager.Instance.Worlds.Items[j].Levels)
					{
						if (i.ismonster && selected == null)
						{
							GameManager.Instance.Worlds.Selected = GameManager.Instance.Worlds.Items[j];             //选择世界
							GameManager.Instance.Levels = GameManager.Instance.Worlds.Items[j].Levels;
							selected = i as CustomLevel;
							Global.setting.lastMenuSceneName = "MonsterHouse";
							break;
						}

					}
				}
			}
		}

        // Reached when the monster search finds nothing; Levels has already been switched by then.
        if (selected == null)
        {
            ToolKit.nextSceneName("Teacher_Hall");
            return;
        }

        GameManager.Instance.Levels.Selected = selected;      //选择关卡
        PreferencesFactory.Save();
        GameManager.LoadSceneWithTransitions(selected.firstscenename);               //使用正常模式加载每一个子游戏
    }

    public void OnBtnGoTea()
    {
        gameObject.SetActive(false);
        Global.IsFastOpenTea = true;
        ToolKit.nextSceneName("MainParts");
    }

    /// <summary>
    /// Same replay rule as the result panel: the first level, or in 怪兽屋 mode the first level with
    /// ismonster.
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
    // 打开怪兽屋按钮
    public void OnBtnOpenMonsterClick()
    {
 
        gameObject.SetActive(false);

        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[(int)AudioEffectType.click_Normal]);

        // UnlockMonster holds tokens of the form "u_<number>|". A token is appended only if it is
        // missing. Example: "u_3|" with world 5 becomes "u_3|u_5|". The prefix and separator keep
        // 5 from matching inside "u_15|".
        Global.setting.lastMonsterWorld = GameManager.Instance.Worlds.Selected.number;
            
        if (! Global.userInfo.UnlockMonster.Contains("u_" + Global.setting.lastMonsterWorld + "|"))
        {
            Global.userInfo.UnlockMonster = Global.userInfo.UnlockMonster + "u_" + Global.setting.lastMonsterWorld + "|";
        }
            
        Global.setting.isStayMonsterHouse = true;
        Global.setting.isStayMainParts = true;
        ToolKit.loadName = "MonsterHouse";
        SceneManager.LoadScene("loading");

        // SceneManager.LoadScene completes on a later frame, so this analytics event still runs.
        ToolKit.UM_Event("结束弹窗_挑战课程"); 
    }
    // 打开主线按钮
    public void OnBtnOpenMainClick()
    {

        gameObject.SetActive(false);

        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[(int)AudioEffectType.click_Normal]);

        // Worlds numbered below 46 set grade "A", and 46 or above set "B". For example, 45 gives A
        // and 46 gives B.
        if (GameManager.Instance.Worlds.Selected.number < 46)
        {
            Global.setting.Grade_Temp = "A";
        }
        else
        {
            Global.setting.Grade_Temp = "B";
        }

        ToolKit.loadName = "Teacher_Hall";

        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 0)
        {
            
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
            {
                GlobalFunManager.isPartToWorld = true;
            }
        }

        SceneManager.LoadScene("loading");

        ToolKit.UM_Event("结束弹窗_去主线课程"); 
    }
}
