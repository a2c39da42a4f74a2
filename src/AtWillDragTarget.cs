/*
 * A drop slot for AtWillDragPrefab pieces. It tracks whether it is occupied, whether the piece's
 * style matches childStyle, and, on a balance, the torque the piece adds. Awake works out the arm
 * length and side from where the slot sits in the hierarchy. ChangeBalance then recomputes the
 * torque and notifies a BalanceManager found among its ancestors.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class AtWillDragTarget : MonoBehaviour
{
    private bool _isUsed;                    //维持时候被占用
    private bool _isRight;                   //是否是正确的样式    
    /// <summary>
    /// The parent's sibling index, which AtWillDragPrefab also uses as the manager's list index.
    /// </summary>
    private int _parentIndex;
    private int _balanceIndex;               //力臂大小
    private int _balanceNumber;              //返回的力量
    private bool _isLeftValue;               //是否是左侧天平

    private BalanceManager _balanceManager;

    public int childStyle;

    /// <summary>
    /// 占用状态
    /// </summary>
    public bool IsUsed
    {
        get { return _isUsed; }
        set { _isUsed = value; }
    }

    /// <summary>
    /// 放置状态是否为正确
    /// </summary>
    public bool IsRight
    {
        get { return _isRight; }
        set { _isRight = value; }
    }

    /// <summary>
    /// 所在父类的位置索引
    /// </summary>
    public int ParentIndex
    {
        get { return _parentIndex; }
    }

    /// <summary>
    /// 返回的天平力量数值
    /// </summary>
    public int BalanceNumber
    {
        get { return _balanceNumber; }
    }


    public void Awake()
    {
        _balanceManager = transform.GetComponentInParent<BalanceManager>();
        
        // The parent's sibling index picks the side: 0 is left and 1 is right. The left arm counts
        // down from 9, so child 0 gets 9 and child 8 gets 1. The right arm counts up, so child 0
        // gets 1. Any other parent index leaves the arm at 0, which makes every torque 0.
        _parentIndex = transform.parent.GetSiblingIndex();
        int childInt = transform.GetSiblingIndex();
        if (_parentIndex == 0)
        {
            _balanceIndex = 8 - childInt + 1;
            _isLeftValue = true;
        }
        else if (transform.parent.GetSiblingIndex() == 1)
        {
            _balanceIndex = childInt + 1;
            _isLeftValue = false;
        }
        
    }

    /// <summary>
    /// 结果检测
    /// </summary>
    /// <param name="nowStyle"></param>
    public void CheckResult(int nowStyle)
    {
        if (nowStyle == childStyle)
        {
            _isRight = true;
        }
        else
        {
            _isRight = false;
        }
    }

    /// <summary>
    /// 天平力量返回值
    /// </summary>
    /// <param name="mass"></param>
    /// <param name="isAdd"></param>
    public void ChangeBalance(int mass, bool isAdd, AtWillDragPrefab atwillDragPrefab = null)
    {
        // The value is replaced, not added to, so a slot carries one piece's torque. A mass of 2
        // on arm 3 gives 6, and removal sets it to 0.
        if (isAdd)
        {
            _balanceNumber = _balanceIndex * mass;
        }
        else
        {
            _balanceNumber = 0;
        }
        if (_balanceManager != null)
        {
            // A submit-style manager is handed the piece, which is null on removal. Other managers
            // check completion at once.
            if (_balanceManager.isNeedSubmit)
            {
                _balanceManager.GetListValue(atwillDragPrefab);
            }
            else
            {
                _balanceManager.CheckComplete();
            }
        }
        if (atwillDragPrefab != null)
        {
            atwillDragPrefab.NowBalanceNum = _balanceNumber;
        }
        Debug.Log("质量:" + mass + "力臂：" + _balanceIndex + "最终值：" + _balanceNumber);
    }
}
