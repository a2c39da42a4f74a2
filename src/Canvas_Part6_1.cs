/*
 * Runs a matching exercise driven by a DragManager's events. Each correct drop starts a staged
 * animation that hides the target grid image and flies its hidden pieces to matching points under
 * the replace panel. When the drag finishes, success is reported and the level ends one second
 * later. Child lookups happen in Awake, which Unity runs before OnEnable, so the event hookups in
 * OnEnable can use them. The help button guides a finger to the first waiting item that still
 * holds a child.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
/// <summary>
/// 连线配图（数字/碗）
/// </summary>
public class Canvas_Part6_1 : BasePart<Canvas_Part6_1>
{
    //拖拽管理
    private DragManager _dragManager;
    /// <summary>
    /// These strings are hierarchy paths relative to this object, resolved with transform.Find in
    /// InitInfo.
    /// </summary>
    private const string _str_dragManager = "Part_Drag";
    //替换图片
    private Transform _trans_ReplaceTrans;
    private const string _str_trans_ReplaceTrans = "ReplaceImagePanel";
    //引导节点
    private Transform _trans_Guide;
    private const string _str_trans_guide = "Part_Drag/Trans_Guide";
    /// <summary>
    /// Remembers the item the help finger last pointed at, so the next help press can complete that
    /// tween first.
    /// </summary>
    private Transform transFingerTemp;

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        _dragManager.CallBack_DragOneGrid += CompleteOneGuide;
        _dragManager.CallBack_DragComplete += CompleteDrag;
        //注册帮助按键事件
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnClickHelp;
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        _dragManager.CallBack_DragOneGrid -= CompleteOneGuide;
        _dragManager.CallBack_DragComplete -= CompleteDrag;
        //取消注册帮助按键事件
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnClickHelp;
    }
    private void InitInfo()
    {
        _dragManager = transform.Find(_str_dragManager).GetComponent<DragManager>();
        _trans_ReplaceTrans = transform.Find(_str_trans_ReplaceTrans);
        _trans_Guide = transform.Find(_str_trans_guide);
    }
    /// <summary>
    /// 拖拽正确
    /// </summary>
    /// <param name="index"></param>
    private void CompleteOneGuide(int index)
    {
        // Runs as a coroutine so the staggered piece animation does not block the drag callback.
        StartCoroutine(ReplaceImage(index));
    }
    /// <summary>
    ///替换图片
    /// </summary>
    IEnumerator ReplaceImage(int index)
    {
        yield return new WaitForSeconds(0.1f);
        // The grid cell at index must contain a nested child whose own children are the pieces to
        // reveal.
        Transform tansK = _dragManager.image_Grid.GetChild(index).GetChild(0).GetChild(0);
        tansK.GetComponent<Image>().enabled = false;
        float waitTime = 0f;
        // The pieces are walked from last to first. The last five start together with no wait; at
        // childCount - 6 there is a 0.5 s pause, and later pieces follow at 0.12 s intervals. For
        // example, with 8 pieces, indices 7 to 3 start at once, then 2, 1 and 0 follow. With fewer
        // than six pieces the pause never occurs.
        for (int i = tansK.childCount - 1; i >= 0; i--)
        {
            if (i == (tansK.childCount - 6))
            {
                waitTime = 0.12f;
                yield return new WaitForSeconds(0.5f);
            }
            tansK.GetChild(i).gameObject.SetActive(true);
            // Piece i flies to child i of the replace panel's entry at the same index, so both
            // hierarchies must match in count and order.
            tansK.GetChild(i).DOMove(_trans_ReplaceTrans.GetChild(index).GetChild(i).position, 0.5f);
            yield return new WaitForSeconds(waitTime);
        }

    }
    /// <summary>
    /// 完成拖拽
    /// </summary>
    private void CompleteDrag()
    {
        //发送完成一次任务
        OnSendRight(true, true);
        // The third argument makes the one-second delay ignore Time.timeScale.
        DOVirtual.DelayedCall(1f, delegate
        {
            //通知游戏结束
            LevelManager.Instance.GameOver(true, 0f);
        },true);

    }
    /// <summary>
    /// 帮助按键引导
    /// </summary>
    private void OnClickHelp(Transform finger, bool isFirst) 
    { 
        //杀死 可能正在引导的 动画 
        transFingerTemp.DOComplete(false); 
        // Scans the waiting items in order and guides only the first one that still has a child;
        // if every slot is empty, no guide plays.
        for (int i = 0; i < _dragManager.image_Wait.transform.childCount; i++)
        {
            if (_dragManager.image_Wait.transform.GetChild(i).childCount != 0)
            {
                transFingerTemp = _dragManager.image_Wait.transform.GetChild(i).GetChild(0);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _trans_Guide, isFirst,2,true); 
                return;
            }
        }
    }

}
