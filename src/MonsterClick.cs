/*
 * Handles a monster button click by completing the level and moving to the next scene.
 */
using GameFramework.UI.Buttons.Components;
using GameFramework.UI.Buttons.Components.AbstractClasses;
using UnityEngine;

//怪物点击脚本
public class MonsterClick : OnButtonClick
{
    public override void OnClick()
    {
        //这种是表示怪物被消灭，然后下一个场景
        ToolKit.nextSceneWithLevelComplete(true, true);
    }
}
