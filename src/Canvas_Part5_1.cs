/*
 * Swaps in one mouth-shape picture for each completed drag. Awake looks up the drag manager and
 * two panels by path, and Start then gives CompleteOneGuide to the drag manager as its per-grid
 * callback. The coroutine uses the reported index on three parallel child lists, so the image
 * grid, the replacement panel and the tips group must keep their children in the same order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Canvas part5 1.
/// 单句口型教学动画.
/// 功能:
/// 拖拽正确后 替换为对应口型图.
/// 播放声音及文字提示动画.
/// 恢复初始状态.
/// </summary>
public class Canvas_Part5_1 : BasePart<Canvas_Part5_1>
{
    private DragManager _dragManager;
    private const string _str_dragManager = "Part_Drag";

    // 用于口型替换的图片父物体.
    private Transform _trans_ReplaceTrans;
    private const string _str_trans_ReplaceTrans = "ReplaceImagePanel";

    private Transform _trans_TipsGroup;
    private const string _str_trans_TipsGroup = "ImageBG_Pad/TipsGroup";

    protected override void Awake()
    {
        base.Awake();

        //初始化组件.
        InitInfo();
    }

    private void Start()
    {
        //委托给拖拽管理.
        _dragManager.CallBack_DragOneGrid = CompleteOneGuide;
    }


    /// <summary>
    /// 初始化组件.
    /// </summary>
    private void InitInfo()
    {
        _dragManager = transform.Find(_str_dragManager).GetComponent<DragManager>();
        _trans_ReplaceTrans = transform.Find(_str_trans_ReplaceTrans);
        _trans_TipsGroup = transform.Find(_str_trans_TipsGroup);
    }

    /// <summary>
    /// 完成单张口型教学, 替换图片.
    /// </summary>
    /// <param name="index">口型对应的原图片下标。</param>
    private void CompleteOneGuide(int index)
    {
        StartCoroutine(ReplaceImage(index));
    }

    /// <summary>
    /// 替换原口型图.
    /// </summary>
    /// <returns>The image.</returns>
    IEnumerator ReplaceImage(int index)
    {
        // The index goes to GetChild unchecked on all three containers, so each of them needs at
        // least index+1 children.
        yield return new WaitForSeconds(0.25f);
        _dragManager.image_Grid.GetChild(index).gameObject.SetActive(false);
        _trans_ReplaceTrans.GetChild(index).gameObject.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        // 口型提示动画文字出现.
        _trans_TipsGroup.GetChild(index).GetChild(0).GetComponent<Image>().DOFade(0, 0.12f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo);
        // Each fade step lasts 0.12 s. The image fades to 0 with 4 yoyo loops (out, in, out, in)
        // and ends at its starting alpha. The canvas group fades to 1 with 3 yoyo loops (up, down,
        // up) and stays fully visible after 0.36 s.
        _trans_TipsGroup.GetChild(index).GetChild(1).GetComponent<CanvasGroup>().DOFade(1, 0.12f).SetEase(Ease.Linear).SetLoops(3, LoopType.Yoyo);
    }

}
