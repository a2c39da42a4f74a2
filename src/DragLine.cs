/*
 * Lets a UI element be dragged with the pointer while its LineRenderer draws a straight segment
 * from where the drag began to the element's current position. ResetLine collapses the segment
 * back to a single point at that start.
 */
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameObjects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
[RequireComponent(typeof(LineRenderer))]
public class DragLine : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [HideInInspector]
    public LineRenderer _lineRenderer;
    [HideInInspector]
    public Vector3 originPos;

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The origin is captured again at every drag start, so ResetLine returns to the start of
        // the latest drag.
        originPos = transform.position;
        if (_lineRenderer == null)
        {
            _lineRenderer = GetComponent<LineRenderer>();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    public void ResetLine()
    {
        if (_lineRenderer == null)
        {
            _lineRenderer = GetComponent<LineRenderer>();
        }
        // Both ends are set to the same point, so the line draws with zero length.
        _lineRenderer.SetPosition(0, originPos);
        _lineRenderer.SetPosition(1, originPos);
    }


    private void SetDraggedPosition(PointerEventData eventData)
    {
        var rt = gameObject.GetComponent<RectTransform>();
        Vector3 globalMousePos;
        // The element moves only when the screen point can be projected onto the plane of its
        // RectTransform, using the camera that received the press.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            rt.transform.position = globalMousePos;
        }
        // Only positions 0 and 1 are written, so the LineRenderer needs at least two positions:
        // index 0 stays at the drag origin and index 1 follows the pointer.
        _lineRenderer.SetPosition(0, originPos);
        _lineRenderer.SetPosition(1, globalMousePos);
    }
}
