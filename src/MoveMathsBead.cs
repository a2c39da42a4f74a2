/// <summary>
/// 上珠：是否支持移动
/// </summary>

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Makes one abacus bead respond to vertical swipes and forwards them to its MathsBeadManager.
/// _isMoveRight records whether the bead is currently counted: MoveRight sets it and MoveError
/// clears it. On pointer down the bead stores the press position. On pointer up the vertical
/// distance decides the move, and the bead's side and current state decide whether the manager is
/// asked to move it at all.
/// </summary>
public class MoveMathsBead:MonoBehaviour
{
    /// <summary>
    /// 是否是上珠
    /// </summary>
    bool _isUpBead;
    /// <summary>
    /// 珠子在父物体中的位置
    /// </summary>
    int _index_MoveGroupTrans;
    /// <summary>
    /// 算珠管理脚本
    /// </summary>
    MathsBeadManager _mathsBeadManager;
    /// <summary>
    /// 是否往右边移动的：
    /// </summary>
    bool _isMoveRight;
    /// <summary>
    /// Fetched or added in InitInfo; the manager dims it while the bead tweens.
    /// </summary>
    [HideInInspector]
    public CanvasGroup canvasGroup;

    //开始拖拽时的屏幕坐标组建
    Vector3 _beginDragPos;

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="isUpBead">是否是上珠</param>
    /// <param name="indexOfmoveGroup">在父物体里面的位置</param>
    /// <param name="mathsBeadManager">算珠管理脚本</param>
    public void InitInfo(bool isUpBead, int indexOfmoveGroup, MathsBeadManager mathsBeadManager)
    {
        _isUpBead = isUpBead;
        _index_MoveGroupTrans = indexOfmoveGroup;
        _mathsBeadManager = mathsBeadManager;

        canvasGroup = transform.GetComponent<CanvasGroup>();
        if(canvasGroup == null)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }

        //在点击算珠时，首先重置MathBeadManager的产生的答案
        C_EventTrigger.Add_PointEvent(gameObject, C_TriggerType_Point.PointerDown, (PointerEventData pInfo) => {
            if (!_mathsBeadManager.IsCanMove) return;
            _mathsBeadManager.IsComplete = false;

            // Stored so that pointer up can measure how far the swipe travelled.
            _beginDragPos = pInfo.position;
        });
        //在点击算珠后抬起时，移动算珠进行计数
        C_EventTrigger.Add_PointEvent(gameObject, C_TriggerType_Point.PointerUp, (PointerEventData pInfo) => {
            if (!_mathsBeadManager.IsCanMove) return;
            // Screen y grows upward, so this is an upward swipe. It releases a counted upper bead
            // or counts a resting lower bead; any other state is ignored.
            if (pInfo.position.y - _beginDragPos.y >= _mathsBeadManager.MoveDistance)
            {
                //是上珠往右移动，则上面高y
                if (_isUpBead && _isMoveRight)
                {
                    mathsBeadManager.OnMoveAbacus(_index_MoveGroupTrans, true, true);
                }
                else if (!_isUpBead && !_isMoveRight)//是下珠往左，则下面：低y
                {
                    mathsBeadManager.OnMoveAbacus(_index_MoveGroupTrans, true, false);
                }
                
            }
            // A downward swipe counts a resting upper bead or releases a counted lower bead.
            // Swipes shorter than MoveDistance do nothing.
            if (pInfo.position.y - _beginDragPos.y <= -_mathsBeadManager.MoveDistance)
            {
                //是上珠往左移动，则低y
                if (_isUpBead && !_isMoveRight)
                {
                    mathsBeadManager.OnMoveAbacus(_index_MoveGroupTrans, false, true);
                }
                else if (!_isUpBead && _isMoveRight)//是下珠往右，则上面y
                {
                    mathsBeadManager.OnMoveAbacus(_index_MoveGroupTrans, false, false);
                }
            }
                Debug.Log("移动~算珠~");
        });
    }

    #region 内部函数
    /// <summary>
    /// 算珠回退
    /// </summary>
    public void MoveError()
    {
        if (canvasGroup != null)
            canvasGroup.alpha = 1;

        // Stopping the tweens lets a reset snap the bead without an older tween moving it
        // afterwards.
        transform.DOKill();
        _isMoveRight = false;

    }

    /// <summary>
    /// 算珠向右移动~仅判断
    /// </summary>
    public void MoveRight()
    {
        if (canvasGroup != null)
            canvasGroup.alpha = 1;

        // Only the state flag changes here; the manager performs the movement itself.
        _isMoveRight = true;
    }
    #endregion
}
