/*
 * Moves every level button from the CreatePartsContent child into TC_AttendClass's part container,
 * setting each to numbered context mode and the first scene of its CustomLevel. After the move it
 * resets ToolKit.worldIndex, records "MainParts" as the last menu scene and lets TC_AttendClass
 * build its level buttons from the moved set.
 */
using System.Collections.Generic;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using GameFramework.GameStructure.Levels.Components;
using UnityEngine.UI;

public class MainPartsControl : SingleFramework<MainPartsControl> {

    private Transform _Trans_CreatePartsContent;
    private string _str_Trans_CreatePartsContent = "CreatePartsContent";

    public List<LevelButton> list_levelButton = new List<LevelButton>();

    public override void Init()
    {
        _Trans_CreatePartsContent = gameObject.transform.Find(_str_Trans_CreatePartsContent);
        InitLevelButton();
    }

    private void InitLevelButton()
    {
        int count = _Trans_CreatePartsContent.childCount;
        // The count is read once and GetChild(0) is used each time because reparenting removes the
        // button from this content, moving the next one to index 0; with 4 children, all 4 are
        // moved in order.
        for (int i = 0; i < count; i++)
        {
            LevelButton levelbutton = _Trans_CreatePartsContent.GetChild(0).GetComponent<LevelButton>();
            levelbutton.Context.ContextMode = GameFramework.GameStructure.GameItems.ObjectModel.GameItemContext.ContextModeType.ByNumber;
            levelbutton.ClickUnlockedSceneToLoad = (levelbutton.GameItem as CustomLevel).firstscenename;
            levelbutton.gameObject.transform.SetParent(SingleFrameworkWithPrefab<TC_AttendClass>.Instance.partContent.transform);
            levelbutton.gameObject.transform.localPosition = Vector3.zero;
            list_levelButton.Add(levelbutton);
        }
        ToolKit.worldIndex = -1;
        Global.setting.lastMenuSceneName = "MainParts";

        // Runs only after list_levelButton holds every moved button.
        SingleFrameworkWithPrefab<TC_AttendClass>.Instance.InitLevelBtns();

    }
}
