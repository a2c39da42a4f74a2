/*
 * Tracks the primary pointer each frame. currentPos follows the first touch, or the mouse when
 * there is no touch. isDown and holdTimer turn a press lasting at least holdTimerMax (0.1 s) into
 * isHold.
 */
using PathologicalGames;
using UnityEngine;


/// <summary>
/// 管理点击事件类
/// </summary>
public class LOOK_InputListener : MonoBehaviour
{
    /// <summary>
    /// 当前点击的坐标
    /// </summary>
    public Vector2 currentPos;
    /// <summary>
    /// 按下的状态
    /// </summary>
    private bool isDown;

    /// <summary>
    /// 长按的状态
    /// </summary>
    private bool isHold;
    /// <summary>
    /// 长按的时间
    /// </summary>
    private float holdTimer;
    /// <summary>
    /// 满足长按的最低时间
    /// </summary>
    private float holdTimerMax = 0.1f;

    private void Update()
    {
        // The timer advances before this frame's input is read, so the frame of the press adds no
        // time.
        if (isDown)
        {
            holdTimer += Time.deltaTime;
            if (holdTimer >= holdTimerMax)
                isHold = true;
            else
                isHold = false;
        }


        // Touch takes priority over the mouse and only the first touch is tracked. A release
        // resets the timer so the next press starts from zero.
        if (Input.touchCount > 0)
        {
            Touch t = Input.GetTouch(0);
            currentPos = t.position;
            if (t.phase == TouchPhase.Began)
            {
                isDown = true;
            }
            else if (t.phase == TouchPhase.Ended)
            {
                isDown = false;
                holdTimer = 0;
            }
        }
        else
        {
            currentPos = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                isDown = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                isDown = false;
                holdTimer = 0;
            }
        }
    }
}
