/*
 * Lets a UI element be dragged by the pointer and dropped onto a PutDownItem whose ItemId matches
 * its own. While dragging, the element's Image or RawImage stops taking raycasts, so the raycast
 * at release reports what lies beneath it. Each outcome raises its own event: a placement, a
 * refused drop, a drop on nothing, and a drag out of a slot. The item and the slot share occupancy
 * through PutDownItem.isPutDown, which this class sets on placement and clears in Reset or when a
 * placed item is dragged out.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragItem : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler ,IPointerDownHandler
{ 
    /// <summary>
    /// A drop counts only when this equals the target PutDownItem.ItemId.
    /// </summary>
    public int ItemId;
    /// <summary>
    /// When true, a placed item stays raycastable, and dragging it again frees its slot and raises
    /// OnDragOut.
    /// </summary>
    public bool CanDragOnPutDown;
    public event Action<GameObject ,GameObject> OnPutDown;
    public event Action<GameObject> OnPutDownFalse;
    public event Action OnBegingDrag; 
    public event Action OnDraging;
    public event Action OnEndingDrag;
    public event Action OnDragOut;
    public event Action OnPointerDownHandler;

    /// <summary>
    /// When a drop does not place the item, it snaps back to the position it had when this drag
    /// began.
    /// </summary>
    public bool isReturn;
    /// <summary>
    /// During a drag, the graphic's alpha drops to 0.8 and the scale grows by a factor of 1.2.
    /// OnEndDrag restores both.
    /// </summary>
    public bool isShowDragEffect;

    [HideInInspector]
    public UnityEngine.UI.Image image;  //由于Image组件继承了Graphic，所以也可以是Graphic类型
    [HideInInspector]
    public UnityEngine.UI.RawImage raw_image;
    [HideInInspector]
    public PutDownItem putDownItem;

    [HideInInspector]
    public Vector3 originPos;
    private Vector3 initialSize;


    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (image == null)
        {
            image = gameObject.GetComponent<UnityEngine.UI.Image>();
        }

        // A RawImage is looked up only when no Image exists.
        if (raw_image == null && image==null)
        {
            raw_image = gameObject.GetComponent<UnityEngine.UI.RawImage>();
        }

        // These are recaptured on every drag start, so a return goes to where this drag began, not
        // to the first position.
        originPos = transform.position;
        initialSize = transform.localScale;

        // The slot is freed before OnBegingDrag fires, so handlers already see it as empty.
        if (CanDragOnPutDown && putDownItem!=null)
        {
            if (OnDragOut!=null)
            {
                OnDragOut();
            }           
           putDownItem.isPutDown = false;
           putDownItem = null;
        }

        if (OnBegingDrag!=null)
        {
            OnBegingDrag();
        }

        if (image!=null)
        {
            // The item's own graphic would otherwise block the release raycast, and OnEndDrag
            // would always find the item itself instead of a slot.
            image.raycastTarget = false;
            if (isShowDragEffect)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 0.8f);
                // For example, an initialSize of (1,1,1) becomes (1.2,1.2,1.2).
                transform.localScale = initialSize * 1.2f;
            }            
        }
        if (raw_image != null)
        {
            raw_image.raycastTarget = false;
            if (isShowDragEffect)
            {
                raw_image.color = new Color(raw_image.color.r, raw_image.color.g, raw_image.color.b, 0.8f);
                transform.localScale = initialSize * 1.2f;
            }
        }

        SetDraggedPosition(eventData);
    }

    /// <summary>
    /// 拖拽中
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);

        if (OnDraging!=null)
        {
            OnDraging();
        }
    }

    /// <summary>
    /// 结束拖拽
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);

        if (isShowDragEffect)
        {
            transform.localScale = initialSize;
            if (image!=null)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
            }
            if (raw_image!=null)
            {
                raw_image.color = new Color(raw_image.color.r, raw_image.color.g, raw_image.color.b, 1f);
            }
        }


        // Null means the release point is over nothing raycastable. The item returns if isReturn
        // is set, and only OnEndingDrag fires.
        var go = eventData.pointerCurrentRaycast.gameObject;

        if (go==null)
        {
            if (image != null)
            {
                image.raycastTarget = true;
            }
            if (raw_image != null)
            {
                raw_image.raycastTarget = true;
            }
            if (isReturn)
            {
                transform.position = originPos;
            }
            if (OnEndingDrag!=null)
            {
                OnEndingDrag();
            }           
            return;
        }

        PutDownItem putDown = go.GetComponent<PutDownItem>();
        if (putDown != null && putDown.ItemId == ItemId)
        {
            // A put-only slot accepts a drop while empty; any other slot accepts every matching
            // item.
            if ((putDown.isPutOnly && !putDown.isPutDown) || !putDown.isPutOnly)
            {
                putDownItem = putDown;

                // Marking the slot occupied makes later put-only drops onto it fail.
                putDown.isPutDown = true;

                transform.position = putDownItem.transform.position;

                if (OnPutDown != null)
                {
                    OnPutDown(go,gameObject);              
                }

                // Without this flag, raycastTarget stays false, so the placed item cannot be
                // picked up again until Reset.
                if (CanDragOnPutDown)
                {
                    if (image != null)
                    {
                        image.raycastTarget = true;
                    }
                    if (raw_image != null)
                    {
                        raw_image.raycastTarget = true;
                    }
                }
            }
            else
            {
                // A matching put-only slot that is already occupied refuses the item.
                if (image != null)
                {
                    image.raycastTarget = true;
                }
                if (raw_image != null)
                {
                    raw_image.raycastTarget = true;
                }
                if (isReturn)
                {
                    transform.position = originPos;
                }

                if (OnPutDownFalse!=null && putDown!=null)
                {
                    OnPutDownFalse(go);
                }
            }
        }
        else
        {
            // Either no slot was hit or its ItemId differs. OnPutDownFalse receives the hit object
            // only in the mismatch case, otherwise null.
            if (image != null)
            {
                image.raycastTarget = true;
            }
            if (raw_image != null)
            {
                raw_image.raycastTarget = true;
            }
            if (isReturn)
            {
                transform.position = originPos;
            }
            if (OnPutDownFalse!=null)
            {
                if (putDown != null)
                {
                    OnPutDownFalse(go);
                }
                else
                {
                    OnPutDownFalse(null);
                }
            }
        }      
    }
	   
   private void SetDraggedPosition(PointerEventData eventData)
   {
       var rt = gameObject.GetComponent<RectTransform>();
       Vector3 globalMousePos;
       // This projects the screen point onto the rect's plane through the press camera. If the
       // projection fails, the position stays unchanged for this event.
       if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
       {
           rt.position = globalMousePos;
       }
   }

    /// <summary>
    /// This frees the slot and restores raycasting only when the item is placed. It does not move
    /// the item.
    /// </summary>
    public void Reset()
    {
        if (putDownItem != null)
        {
            putDownItem.isPutDown = false;
            putDownItem = null;
            if (image!=null)
            {
                image.raycastTarget = true;
            }
            if (raw_image!=null)
            {
                raw_image.raycastTarget = true;
            }
        }
    }

    /// <summary>
    /// This fires on every press, even one that never becomes a drag, and runs before OnBeginDrag.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnPointerDownHandler!=null)
        {
            OnPointerDownHandler();
        }
    }
}
