/*
 * Drives a line-matching screen: a help request from the menu shows a finger hint on the first
 * unfinished line, and the menu's guide-complete event unlocks the next hint. When the ligature
 * manager reports that all lines are done, the level ends as won. OnEnable attaches the handlers,
 * and OnDisable detaches the two menu handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using DG.Tweening;

[Hotfix]
public class Canvas_Part3_1_old : BasePart<Canvas_Part3_1_old>
{
    public LigatureManager ligatureManager;                 //管理器

    public Transform _Trans_GuideTrans;                     //指引图标
    public Transform _transParentGuide;                     //指引图标的父节点

    /// <summary>
    /// Static, so every instance shares it. It is false while a hint animation runs, and help
    /// requests return early until OnDisableDragTween or OnDisable sets it back to true.
    /// </summary>
    private static bool isDragTweenComplete = true;
    private static Transform transFingerTemp;

    // Use this for initialization
    protected override void OnEnable()
    {
        base.OnEnable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnPlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_OnCompleteOneGuide += OnDisableDragTween;
        // Plain assignment replaces any completion handler the manager already holds.
        ligatureManager.CalBack_CompleteLine = CompleteAllConnectionLine;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnPlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_OnCompleteOneGuide -= OnDisableDragTween;
        isDragTweenComplete = true;
    }

    public void CompleteAllConnectionLine()
    {
        Singleton<LevelManager>.Instance.GameOver(true);
    }


    #region 对引导进行操作
    void OnPlayerGuide(Transform hintTemp, bool isFirstGuide)
    {
        if (!isDragTweenComplete) return;
        isDragTweenComplete = false;

        // Finishes any tween still running on the previously hinted finger before a new hint
        // starts.
        transFingerTemp.DOComplete();

        // Hints the first guide child whose line is not yet correct, so hints follow child order;
        // when all lines are right, nothing is shown and the flag is reset.
        for (int index_GuideTrans = 0; index_GuideTrans < _transParentGuide.childCount; index_GuideTrans++)
        {
            if (!_transParentGuide.GetChild(index_GuideTrans).GetComponent<ConnectionLine>().IsRight)
            {
                // The hint target is the last child of that line object.
                transFingerTemp = _transParentGuide.GetChild(index_GuideTrans).GetChild(_transParentGuide.GetChild(index_GuideTrans).childCount - 1);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _Trans_GuideTrans, isFirstGuide, 2, true);
                return;
            }
        }
        isDragTweenComplete = true;
    }
    #endregion

    #region 引导动画完成后进行操作
    void OnDisableDragTween(bool isFirstGuide)
    {
        isDragTweenComplete = true;
    }
    #endregion
}
