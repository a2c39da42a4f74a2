/*
 * Shows the end-of-world popup and sends the player to another scene depending on which button is
 * pressed. When ToolKit.PartShowType is LevelAbType.教学主线, Awake marks the selected world
 * completed, unlocks the next world and saves preferences; in every mode it then caches the
 * selected world as a CustomWorld. OnEnable chooses which buttons are visible from the show type,
 * the class type and the levels of the selected and later worlds, then pauses the scene's
 * timelines and posts user progress. Each click handler hides the panel and sets shared ToolKit,
 * Global or GlobalFunManager state before loading a scene.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using GameFramework;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameObjects.Components;
using GameFramework.Preferences;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;
public class NewContinuePanel : SingleFrameworkWithPrefab<NewContinuePanel>
{
    /// <summary>
    /// Shown only while the Main or Monster button is visible.
    /// </summary>
    public RectTransform Img_Image;
    public CustomWorld customWorld;
    /// <summary>
    /// Button images toggled in OnEnable; the Again image has no visibility change, but its parent
    /// is moved when a neighbouring button is hidden.
    /// </summary>
    [SerializeField] private GameObject Image_GoTea, Image_Goon, Image_Main, Image_Monter, Image_Again;
    protected override void Awake()
    {
        base.Awake();

        // Completion and unlock bookkeeping runs only in the 教学主线 mode, before the world is cached
        // below.
        if (ToolKit.PartShowType == LevelAbType.教学主线)
        {
            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                .Instance.Worlds.Selected.Completed = true;
            // GetNextItem returns null for the last world, so nothing is unlocked then.
            if (GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                .Instance.Worlds.GetNextItem() != null)
                GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.GetNextItem().IsUnlocked = true;
            PreferencesFactory.Save();
        }

        // The 'as' cast gives null if the selected world is not a CustomWorld, and OnEnable calls
        // methods on this field.
        customWorld =GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Worlds.Selected as CustomWorld;
    }

    void OnEnable()
    {
        // The tea button is hidden only for the 挑战课程 class type.
        Image_GoTea.SetActive(Global.userInfo.CurrentClassType!=(int)HomeClassType.挑战课程);

        if (ToolKit.PartShowType == LevelAbType.教学主线)
        {
            Image_Goon.SetActive(false);
            Image_Main.SetActive(false);

            // True if any level of the selected world is a monster level.
            bool isLevelMonsterHouse = false;
            for (var i = 0; i < GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Selected.Levels.Items.Length; i++)
            {
                if (GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Selected.Levels.Items[i].ismonster)
                    isLevelMonsterHouse = true;
            }

            // The Monster button needs a monster level, WorldIsHaveMKey on the world and
            // CantPartToWorld being false.
            Image_Monter.SetActive(isLevelMonsterHouse &&
                                   customWorld.WorldIsHaveMKey() && !GlobalFunManager.CantPartToWorld);
            // The button's parent container is shown or hidden along with it.
            Image_Monter.transform.parent.gameObject.SetActive(Image_Monter.activeSelf);
            // With the Monster button hidden, the Again button's parent moves to a fixed local
            // position.
            if (!Image_Monter.activeSelf)
                Image_Again.transform.parent.transform.localPosition = new Vector3(-4.25f, 10, 0);
        }
        else
        {
            // Goon starts hidden and is set again for each later world with a monster level; the
            // expression does not depend on the world, so the result is just: shown if any world
            // numbered above the selected one has a monster level and the class conditions hold.
            Image_Goon.SetActive(false);
            for (var i = 0; i <GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Count(); i++)
            {
                if (GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Items[i].number >
                    GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Selected.number)
                    foreach (var item  in GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Items[i].Levels)
                    {
                        if (item.ismonster)
                        {
                            Image_Goon.SetActive(Global.userInfo.CurrentClassType ==(int)HomeClassType.挑战课程&&
                                !SingleFramework<HomeCourseDataManger>.Instance.IsSunflowerType &&
                                SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy);
                            // This break leaves only the inner level loop; the outer loop goes on
                            // to later worlds.
                            break;
                        }
                    }
            }

            Image_Monter.SetActive(false);
            // In this mode the Main button and its parent follow WorldIsHaveKey.
            Image_Main.SetActive(customWorld.WorldIsHaveKey());
            Image_Main.transform.parent.gameObject.SetActive(customWorld.WorldIsHaveKey());
            if (!Image_Main.activeSelf)
                Image_Again.transform.parent.transform.localPosition = new Vector3(-4.25f, 10, 0);
        }

        Img_Image.gameObject.SetActive( Image_Main.activeSelf ||  Image_Monter.activeSelf);

        // FindObjectsOfType returns active directors only, so timelines on inactive objects are
        // not paused.
        var directors = FindObjectsOfType<PlayableDirector>();
        foreach (var d in directors)
            d.Pause();

        SingleFramework<DataManager>.Instance.PostUserProgress();
    }


    /// <summary>
    /// Returns to the 'loading' scene with ToolKit.loadName set to MainParts in 教学主线 mode, or to
    /// MonsterHouse otherwise.
    /// </summary>
    public void OnBtnBackOnClick()
    {
        this.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(
            ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);

        // isPartToWorld is set only for a bought class whose type is not 自选课程; in other cases it
        // keeps its earlier value.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type !=
            (int)HomeClassType.自选课程)
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
                GlobalFunManager.isPartToWorld = true;
        }

        if (ToolKit.PartShowType == LevelAbType.教学主线)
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
    /// Starts the next world's content: the next world from GetNextItem, or the next id in
    /// SeleScetionWorldIds when CantPartToWorld is set; in 教学主线 mode its first level, otherwise the
    /// first monster level of a later world. It falls back to Teacher_Hall when nothing is found.
    /// </summary>
    public void OnBtnOkQuitClick()
    {
        this.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(
            ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);
        GameManager.Instance.BackGroundAudioVolume = 0.6f;
        World item = GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Worlds.GetNextItem();
        // With no next world, the handler returns with the panel hidden and no scene load.
        if (item == null) return;
        // The next world is unlocked even if the branch below replaces it.
        item.IsUnlocked = true;

        int selid =GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Worlds.Selected.number;

        List<int> idlist = SingleFramework<HomeCourseDataManger>.Instance.SeleScetionWorldIds;

        // The next world follows the order of SeleScetionWorldIds instead of world order. Example:
        // ids [3, 7, 12] with selected world 7 give "12", so the world numbered 12 is chosen; if 7
        // is last or absent, str stays empty, no number matches, item stays null and the player
        // goes to Teacher_Hall.
        if (GlobalFunManager.CantPartToWorld)
        {
            item=null ;
            string str = string.Empty;

            for (int i = 0; i < idlist.Count; i++)
            {
                if (idlist[i] == selid)
                {
                    if (i < idlist.Count - 1)
                    {
                        int t = idlist[i + 1];
                        str = t.ToString();
                        break;

                    }
                }

            }

            for (int i = 0;i <GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Items.Length; i++)
            {
                int num = GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Items[i].number;

                if(num.ToString() == str)
                {
                    item =GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Items[i];
                    break;
                }
            }
        }

        if (item == null)
        {
            ToolKit.nextSceneName("Teacher_Hall");
            return;
        }

       // Set before the mode branch; in the monster branch it is replaced by the chosen world's
       // levels.
       GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                .Instance.Levels = item.Levels; //这是关卡



        CustomLevel levelObj = null;
        if (ToolKit.PartShowType == LevelAbType.教学主线)
        {
           GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Selected = item;
                // The 'as' cast gives null for a non-CustomLevel first level, which leads to
                // Teacher_Hall below.
                levelObj =
                   GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                  .Instance.Worlds.Selected.Levels.Items[0] as
                    CustomLevel;
                ;
            
            Global.setting.lastMenuSceneName = "Teacher_Hall";

            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type !=
                (int)HomeClassType.自选课程)
            {
                if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
                    GlobalFunManager.isPartToWorld = true;
            }
        }
        else
        {
            // Picks the first world in Items order whose number is above the selected one and that
            // has a monster level. This need not be the smallest such number. The levelObj null
            // check stops later worlds from overriding the first match.
            for (int i = 0;i <GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Count();i++)
            {
                if (GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Items[i].number >
                    GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Selected.number)
                    foreach (var it  in GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                        .Instance.Worlds.Items[i].Levels)
                    {
                        if (it.ismonster && levelObj == null)
                        {
                            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                                    .Instance.Worlds.Selected =
                                GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                                    .Instance.Worlds.Items[i];
                            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                                .Instance.Levels = GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                                    .Instance.Worlds.Items[i].Levels;
                            levelObj = it as CustomLevel;
                            Global.setting.lastMenuSceneName = "MonsterHouse";
                            break;
                        }
                    }
            }
        }


        // No later world with a monster level sends the player back to the teacher hall.
        if (levelObj == null)
        {
            ToolKit.nextSceneName("Teacher_Hall");
            return;
        }

       // The chosen level is stored and saved before the scene load, so the selection persists.
       GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Levels.Selected = levelObj;
        PreferencesFactory.Save();

       GameFramework.GameStructure.GameManager.LoadSceneWithTransitions(levelObj.firstscenename);
    }

    /// <summary>
    /// Sets IsFastOpenTea before going to MainParts; unlike the other buttons, no click sound is
    /// played.
    /// </summary>
    public void OnBtnGoTea() //去小茶馆
    {
        this.gameObject.SetActive(false);
        Global.IsFastOpenTea = true;
        ToolKit.nextSceneName("MainParts");
    }

    public void OnBtnRebroadcastClick()
    {
        this.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(
            ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);

      // Defaults to the selected world's first level; in 怪兽屋 mode this is replaced by the first
      // monster level, if the world has one.
      var levelObj =GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Worlds.Selected.Levels.Items[0] as
            CustomLevel;
        if (ToolKit.PartShowType == LevelAbType.怪兽屋)
        {
            for (int i = 0;i <GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Selected.Levels.Count();i++)
            {
                CustomLevel item =GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                    .Instance.Worlds.Selected.Levels.Items[i] as CustomLevel;
                if (item.ismonster)
                {
                    levelObj = item;
                    break;
                }
            }
        }


       GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Levels.Selected = levelObj;
        PreferencesFactory.Save();

       GameFramework.GameStructure.GameManager.LoadSceneWithTransitions(levelObj.firstscenename); //再次播放
    }

    /// <summary>
    /// Records the world number, marks its monster unlocked and opens MonsterHouse through the
    /// loading scene.
    /// </summary>
    public void OnBtnOpenMonsterClick()
    {
        this.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(
            ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);

        Global.setting.lastMonsterWorld =GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
            .Instance.Worlds.Selected.number;
        // Tokens are "u_" + number + "|". For example, world 12 adds "u_12|". The prefix and the
        // trailing bar keep "u_1|" from matching inside "u_12|", and the Contains check stops
        // duplicate tokens.
        if (!Global.userInfo.UnlockMonster.Contains("u_"+Global.setting.lastMonsterWorld+"|"))
            Global.userInfo.UnlockMonster += "u_"+Global.setting.lastMonsterWorld+"|";

        // Both stay flags are set before the load.
        Global.setting.isStayMonsterHouse = true;
        Global.setting.isStayMainParts = true;

        ToolKit.loadName = "MonsterHouse";
        SceneManager.LoadScene("loading");

        ToolKit.UM_Event("结束弹窗_挑战课程");
    }

    public void OnBtnOpenMainClick()
    {
        this.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(
            ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);

        // Grade_Temp depends on the world number: 45 gives "A", while 46 and above give "B".
        if (GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>
                .Instance.Worlds.Selected.number <46)
            Global.setting.Grade_Temp = "A";
        else
           Global.setting.Grade_Temp = "B";

        ToolKit.loadName = "Teacher_Hall";

        // Same isPartToWorld rule as in OnBtnBackOnClick, applied before the loading scene opens.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type !=
            (int)HomeClassType.自选课程)
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
                GlobalFunManager.isPartToWorld = true;
        }

        
        SceneManager.LoadScene("loading");

        ToolKit.UM_Event("结束弹窗_去主线课程");
    }
}
