/*
 * Drives a balance-scale image from the values a drag manager reports for its two sides.
 * CheckComplete runs when called directly, or through the menu's submit callback when isNeedSubmit
 * is set and isMMHomeBalance is not. It clears the two shared value lists, lets atWillDragManager
 * fill them and choose a direction, then hands that direction to BalanceMove. A direction of 0
 * levels the image and raises CallBack_Complete. A direction of -1 or 1 tilts it, raises
 * CallBack_Wrong, and then resets the items and raises CallBack_AfterWrong.
 */
using DG.Tweening;
using GameFramework.GameStructure;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BalanceManager : MonoBehaviour
{
    [Tooltip("是否通过提交按钮检测天平状态")]
    public bool isNeedSubmit;

    [Tooltip("魔术家天平")]
    public bool isMMHomeBalance;

    [Tooltip("是否播放错误音效")]
    public bool isPlayWrongAudio;

    public AtWillDragManager atWillDragManager;
    [Tooltip("天平")]
    public Image imageBalance;//天平

    public Action<List<int>, List<int>> CallBack_Complete;
    public Action<List<int>, List<int>> CallBack_Wrong;
    public event Action CallBack_AfterWrong;

    public Action<List<int>, List<int>, AtWillDragPrefab> CallBack_ChangeValue;
    void Start()
    {
       SubmitBtnFun(true);
    }
    void OnDestroy()
    {
        SubmitBtnFun(false);
    }
    /// <summary>
    /// The isSubmitBtnFun guard keeps OnSubmitClick from being added or removed twice. Removal also
    /// checks isNeedSubmit and isMMHomeBalance, so it is skipped unless those flags still hold the
    /// values they had when the handler was added.
    /// </summary>
    public void SubmitBtnFun(bool isAdd)
    {
        if (isAdd==true)
        {
            if (isNeedSubmit == true && isMMHomeBalance==false && isSubmitBtnFun==false)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnSubmitClick;
                isSubmitBtnFun = true;
            }
        }
        else
        {
            if (isNeedSubmit == true && isMMHomeBalance==false && isSubmitBtnFun==true)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnSubmitClick;
                isSubmitBtnFun = false;
            }
        }

    }
    private bool isSubmitBtnFun;
    private void OnSubmitClick()
    {
        CheckComplete();
    }
    /// <summary>
    /// Target Z rotations in degrees: direction -1 tilts to +6 and direction 1 tilts to -6.
    /// </summary>
    private Vector3 v3Left = new Vector3(0, 0, 6);
    private Vector3 veRight = new Vector3(0, 0, -6);
    /// <summary>
    /// Reused buffers that atWillDragManager refills in place through ref. The same list instances
    /// go to every callback, so a later check overwrites what an earlier handler received.
    /// </summary>
    private List<int> leftValueList = new List<int>();
    private List<int> rightValueList = new List<int>();
/// <summary>
/// 得到天平左右两边的数量
/// </summary>
public void GetListValue(AtWillDragPrefab dragPrefab)
    {
        // Without a drag manager nothing is cleared and no callback fires.
        if (atWillDragManager!=null)
        {
            leftValueList.Clear();
            rightValueList.Clear();
            atWillDragManager.GetListValue(ref leftValueList, ref rightValueList);

            if (CallBack_ChangeValue!=null)
            {
                CallBack_ChangeValue(leftValueList, rightValueList, dragPrefab);
            }        
        }
    }
    public void CheckComplete()
    {
        if (atWillDragManager!=null)
        {
            int direction = 0;
            leftValueList.Clear();
            rightValueList.Clear();      
            atWillDragManager.CheckBalance(ref direction, ref leftValueList, ref rightValueList);
            // BalanceMove ignores a direction of -2.
            BalanceMove(direction);

        }
    }

    /// <summary>
    /// 天平的状态
    /// </summary>
    public int RestBalanceImage()
    {
        // Returned unchanged when there is no drag manager, and in that case the image is not
        // touched.
        int direction = -2;
        if (atWillDragManager!=null)
        {
            direction = atWillDragManager.GetBalanceLeftOrRight();

            // Jumps any running tween to its end, so the new rotation starts from a settled angle.
            imageBalance.DOComplete();
            if (direction == -1)
            {
                imageBalance.transform.DORotate(v3Left, 0.7f).OnComplete(() =>
                {

                });
            }
            else if (direction == 1)
            {
                imageBalance.transform.DORotate(veRight, 0.7f).OnComplete(() =>
                {

                });
            }
            else if (direction == 0)
            {
                imageBalance.transform.DORotate(Vector3.zero, 0.7f).OnComplete(() =>
                {

                });
            }

        }

        return direction;
    }
/// <summary>
/// 天平的左右运动
/// </summary>
    public void BalanceMove(int direction)
    {
        if (direction==-2)
        {
            return;
        }
        imageBalance.DOComplete();
        // Masks the UI for the animation. The 0 path unmasks it when the level tween completes,
        // and every other direction except -2 unmasks it at 1.15 seconds.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        if (direction == 0)
        {
            //天平相等
            GameFramework.GameObjects.Components.Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1], 1, 1);
            imageBalance.transform.DORotate(Vector3.zero, 1).OnComplete(() =>
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                if (CallBack_Complete != null)
                {
                    CallBack_Complete(leftValueList, rightValueList);
                }
            });
            return;
        }
        else if (direction == -1)
        {
            imageBalance.transform.DORotate(v3Left, 1);
        }
        else if (direction == 1)
        {
            imageBalance.transform.DORotate(veRight, 1);
        }
        // Any direction other than 0 reaches this point. A value outside -1 and 1 plays no
        // rotation but still takes the wrong path.
        if (isPlayWrongAudio == true)
        {
            GameFramework.GameObjects.Components.Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
        }
        // Example for direction 1: the tilt to -6 takes 1 second. CallBack_Wrong fires 0.15
        // seconds in, while the tilt is still moving. At 1.15 seconds, just after it ends, the
        // dragged items are reset and the UI is unmasked.
        DOVirtual.DelayedCall(0.15f, () =>
        {
            if (CallBack_Wrong != null)
            {
                CallBack_Wrong(leftValueList, rightValueList);
            }
        });
        DOVirtual.DelayedCall(1.15f, () =>
        {
            atWillDragManager.NoBalanceRestPos();
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            if (CallBack_AfterWrong!=null)
            {
                CallBack_AfterWrong();
            }
        });     
    }
}
