/*
 * Scrolls a background piece in a fixed direction and snaps it back to a restart point once it
 * passes the end, which makes an endless loop. Start fixes the direction from restV3 toward endV3
 * and starts movement after a delayed call. FixedUpdate then sets changeSpeed from the shared
 * player state, moves the object and runs the reset check.
 */
using DG.Tweening;
using GameFramework;
using GameFramework.GameObjects.Components;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 滚动的背景
/// </summary>
public class BGMoveItem : MonoBehaviour
{
    public bool isStatic;
    public float dellayTime = 0.1f; // 延时开启
    public Vector3 endV3;
    public Vector3 restV3 = Vector3.zero; // 重新开启背景
    public float normalSpeed;
    public float changeSpeed;
    private bool isBeginMove;
    private Vector3 dirV3; // 移动的行进方向

    void Awake()
    {
        // A zero restV3 counts as unset, so the starting local position becomes the restart point,
        // and a restart point at the origin cannot be chosen.
        if (restV3 == Vector3.zero)
        {
            restV3 = transform.localPosition;
        }
    }
    void Start()
    {
        // If endV3 equals restV3, this vector is zero and the object never moves.
        dirV3 = (endV3 - restV3).normalized; // 向量单位化

        DOVirtual.DelayedCall(dellayTime, delegate
        {
            isBeginMove = true;
        });
    }

    void FixedUpdate()
    {
        if (!isBeginMove)
        {
            return;
        }
        //如果主角影响
        if (ParkourGlobalData.nowPlayerCtrl != null)
        {
            if (ParkourGlobalData.nowPlayerCtrl.RoleState == RoleStateType.run || ParkourGlobalData.nowPlayerCtrl.RoleState == RoleStateType.jump
                || ParkourGlobalData.nowPlayerCtrl.RoleState == RoleStateType.stopRun)
            { // 主角奔跑
                // Speed climbs 0.15 per fixed step toward RunSpeed + 1. With RunSpeed 5 and
                // changeSpeed 5.9 it becomes 6.05, and the next step clamps it to 6.
                if (changeSpeed < ParkourGlobalData.nowPlayerCtrl.RunSpeed+1)
                {
                    changeSpeed += 0.15f;
                }
                else
                {
                    changeSpeed = ParkourGlobalData.nowPlayerCtrl.RunSpeed + 1;
                }
            }
            else
            { // 恢复速度
                if (!isStatic)
                {
                    if (changeSpeed > normalSpeed)
                    {
                        changeSpeed -= 0.2f;
                    }
                    else
                    {
                        changeSpeed = normalSpeed;
                    }
                }else
                {
                    changeSpeed = normalSpeed;
                }
            }
        }
        else
        { // 无视主角
            changeSpeed = normalSpeed;
        }

        transform.Translate(dirV3 * changeSpeed * Time.deltaTime, Space.Self); // 移动
        ItemRestPos();
    }

    // 重置物体位置
    void ItemRestPos()
    {
        Vector3 currentV3 = transform.localPosition;
        // Only x is compared, so the loop depends on motion toward smaller x.
        if (currentV3.x < endV3.x)
        { // 到达重置点
            transform.localPosition = restV3;
        }
    }

}
