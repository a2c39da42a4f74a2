/*
 * A floating on-screen joystick: pressing shows the outer ring at the pointer, dragging moves the
 * inner knob within a fixed radius, and releasing hides and resets it. The results go into the
 * static direction and distance fields, so any code can read the stick without a reference to this
 * object. Start finds the rings by child order and throws if UICamera is not set.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 浮动虚拟轴
/// </summary>
public class FloatVirtualAxis : MonoBehaviour,IDragHandler, IPointerUpHandler, IPointerDownHandler {
    #region Public Property
    /// <summary>
    /// 方向
    /// </summary>
    public static Vector3 direction = Vector3.zero;
    /// <summary>
    /// 距离
    /// </summary>
    public static float distance = 0f;
    #endregion

    #region Private Property
    //外环
    private RectTransform Out;
    //内环
    private RectTransform In;
    //终点
    private RectTransform CheckBorder;
    //外环到终点的距离
    private float MaxDistance;
    //点击摇杆到到外环的距离
    private float Mouse_Axis_Dis;
    //UI相机
    public Camera UICamera;
    //鼠标点击的世界屏幕坐标
    private Vector3 outWorldPosIN;
    #endregion
    Vector3 vecPointDown;
    private void Start()
    {
		Out = transform.GetChild(0).GetComponent<RectTransform>();
		In = Out.transform.GetChild(0).GetComponent<RectTransform>();
		CheckBorder = Out.transform.GetChild(1).GetComponent<RectTransform>();
		if (UICamera == null)
        {
			throw new Exception("虚拟轴未绑定摄像机~~~");
        }
        // The radius is the world distance from the outer ring's centre to the CheckBorder marker,
        // so moving that marker resizes the stick.
        MaxDistance = Vector3.Distance(Out.transform.position, CheckBorder.transform.position);
    }
    #region Event
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        RectTransformUtility.ScreenPointToWorldPointInRectangle(In, eventData.position, UICamera, out outWorldPosIN);
        Mouse_Axis_Dis = Vector2.Distance(Out.transform.position, outWorldPosIN);
        if (Mouse_Axis_Dis <= MaxDistance)
        {
            In.transform.position = outWorldPosIN;
        }else{
            // Beyond the radius the knob is held on the ring's edge along the drag direction. With
            // radius 1 and the pointer 3 units to the right, the knob sits 1 unit right, giving
            // direction (1,0,0) and distance 1.
            In.transform.position = Out.transform.position + (outWorldPosIN - Out.transform.position).normalized * MaxDistance;
        }
        direction = (In.transform.position - Out.transform.position).normalized;
        // distance is in world units, ranging from 0 to MaxDistance, and is measured in 2D, so z
        // is ignored.
        distance = Vector2.Distance(In.transform.position, Out.transform.position);
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        In.anchoredPosition = Vector2.zero;
        Out.gameObject.SetActive(false);
        In.transform.localPosition = Vector3.zero;
        direction = Vector3.zero;
        distance = 0f;
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        Out.gameObject.SetActive(true);
        RectTransformUtility.ScreenPointToWorldPointInRectangle(Out, eventData.position, UICamera, out vecPointDown);
        Out.transform.position = vecPointDown;
    }
    #endregion
}
