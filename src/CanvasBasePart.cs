/*
 * Wraps the inherited OnSendRight in a public AddItemListener method that passes the isOver flag
 * through unchanged.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.UI;
using XLua;

//画布和声音控制
public class CanvasBasePart : BasePart<CanvasBasePart>
{
    /// <summary>
    /// 按钮声音和响应
    /// </summary>
    /// <param name="isOver"></param>
    public void AddItemListener(bool isOver)
    {
        OnSendRight(isOver);
    }
}
