/*
 * Eases a camera each late frame toward the target's position plus an offset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 人物移动过程中，相机跟随
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Camera follwCamera;
    public Transform target;
    public Vector3 offsetV3 = Vector3.zero;
    public Vector3 velocityV3 = Vector3.one;
    float smoothTime = 0.1f; // 平滑触发时间

    public Vector3 OffsetV3
    {
        get
        {
            return offsetV3;
        }
        set
        {
            offsetV3 = value;
        }
    }

    public Vector3 VelocityV3
    {
        get
        {
            return velocityV3;
        }
        set
        {
            velocityV3 = value;
        }
    }

    void Awake()
    {

    }
    void Start()
    {

    }

    void LateUpdate()
    {
        // LateUpdate makes this step run after the target has moved for the frame. SmoothDamp
        // rewrites velocityV3 on each call, so its starting value only shapes the first frames.
        follwCamera.transform.position = Vector3.SmoothDamp(follwCamera.transform.position, target.position + OffsetV3, ref velocityV3, smoothTime);
    }
}
