/*
 * Moves a joystick knob inside a fixed base while the pointer drags it, and publishes the result
 * through two static fields shared by every instance. Start takes the parent as the base and the
 * parent's second child as the rim marker; the distance from the base to that marker is the
 * largest knob offset. OnDrag clamps the knob to that radius, and OnPointerUp snaps it back and
 * zeroes both fields.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FixedVirtualAxis : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    RectTransform Out;
    RectTransform In;

    RectTransform CheckBorder;
    float MaxDistance;
    float Mouse_Axis_Dis;

    public Camera UICamera;
    private Vector3 outWorldPosIN;
    public static Vector3 direction = Vector3.zero;
    public static float distance = 0;

    void Start()
    {
        Out = this.transform.parent.GetComponent<RectTransform>();
        In = this.GetComponent<RectTransform>();
        CheckBorder = this.transform.parent.GetChild(1).GetComponent<RectTransform>();
        if (UICamera == null)
        {
            throw new Exception("虚拟轴未绑定摄像机~~~");
        }
        MaxDistance = Vector3.Distance(Out.position, CheckBorder.position);
    }

    //beginDrag的时候就会触发
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        RectTransformUtility.ScreenPointToWorldPointInRectangle(In, eventData.position, UICamera, out outWorldPosIN);
        Mouse_Axis_Dis = Vector2.Distance(Out.position, outWorldPosIN);
        // Example: with MaxDistance 100 and the pointer 150 away, the knob is placed 100 along the
        // same line toward the pointer.
        if (Mouse_Axis_Dis <= MaxDistance)
            In.position = outWorldPosIN;
        else
            //让摇杆摇动
            In.position = Out.position + (outWorldPosIN - Out.position).normalized * MaxDistance;
        // The vector runs from the knob back toward the base, so direction points opposite to the
        // drag.
        Vector3 dir = Out.position - In.position;
        direction = dir.normalized;
        distance = Vector2.Distance(In.position, Out.position);
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        In.localPosition = Vector3.zero;

        direction = Vector3.zero;
        distance = 0;
    }
}
