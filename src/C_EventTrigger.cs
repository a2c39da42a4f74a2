/*
 * A UI component that receives Unity EventSystem callbacks and forwards each one to user
 * callbacks, with entries kept in three lists split by the event data type: base, pointer and
 * axis. Each interface handler passes a fixed enum value to the matching Execute method. That
 * method invokes every entry in its list whose ID equals that value, in list order. The static Add
 * helpers find or attach the component on a GameObject and append an entry. Only the base list is
 * marked for Unity serialization, so pointer and axis entries exist only when code adds them at
 * runtime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

public class C_EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
    IPointerUpHandler, IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler,
    IEndDragHandler,
    IDropHandler, IScrollHandler, IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, IMoveHandler,
    ISubmitHandler, ICancelHandler
{
    /// <summary>
    /// A concrete non-generic subclass of the generic UnityEvent, so Unity can serialize the
    /// callback stored on an entry.
    /// </summary>
    [Serializable]
    public class C_TriggerEvent_BaseEvent : UnityEvent<BaseEventData>
    {
    }

    [Serializable]
    public class C_TriggerEvent_PointEvent : UnityEvent<PointerEventData>
    {
    }

    [Serializable]
    public class C_TriggerEvent_AxisEvent : UnityEvent<AxisEventData>
    {
    }

    /// <summary>
    /// Pairs one event type with its callback. Several entries may share the same ID, and each of
    /// them fires when that event arrives.
    /// </summary>
    [Serializable]
    public class C_Entry_BaseEvent
    {
        public C_TriggerType_Base eventID;
        public C_TriggerEvent_BaseEvent callback = new C_TriggerEvent_BaseEvent();
    }

    [Serializable]
    public class C_Entry_PointEvent
    {
        /// <summary>
        /// New pointer entries default to a click. The base and axis entries default to the zero
        /// value of their enums.
        /// </summary>
        public C_TriggerType_Point eventID = C_TriggerType_Point.PointerClick;
        public C_TriggerEvent_PointEvent callback = new C_TriggerEvent_PointEvent();
    }

    [Serializable]
    public class C_Entry_AxisEvent
    {
        public C_TriggerType_Axis eventID;
        public C_TriggerEvent_AxisEvent callback = new C_TriggerEvent_AxisEvent();
    }

    /// <summary>
    /// FormerlySerializedAs lets data saved under the old field name "delegates" load into this
    /// list.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("delegates")]
    private List<C_Entry_BaseEvent> m_Delegates_BaseEvent;

    protected C_EventTrigger()
    {
    }

    //取 基础事件
    public List<C_Entry_BaseEvent> triggers_BaseEvent
    {
        // Creates the list on first access, so the Execute and Add methods never see a null list.
        get
        {
            if (m_Delegates_BaseEvent == null)
            {
                m_Delegates_BaseEvent = new List<C_Entry_BaseEvent>();
            }

            return m_Delegates_BaseEvent;
        }
        set { m_Delegates_BaseEvent = value; }
    }

    /// <summary>
    /// This field is private and has no SerializeField, so Unity does not save it. Its entries come
    /// only from triggers_PointEvent or Add_PointEvent at runtime.
    /// </summary>
    private List<C_Entry_PointEvent> m_Delegates_PointEvent;

    //取 指针事件
    public List<C_Entry_PointEvent> triggers_PointEvent
    {
        get
        {
            if (m_Delegates_PointEvent == null)
            {
                m_Delegates_PointEvent = new List<C_Entry_PointEvent>();
            }

            return m_Delegates_PointEvent;
        }
        set { m_Delegates_PointEvent = value; }
    }

    /// <summary>
    /// Like the pointer list, this field is not serialized and is filled only from code.
    /// </summary>
    private List<C_Entry_AxisEvent> m_Delegates_AxisEvent;

    //取 轴事件
    public List<C_Entry_AxisEvent> triggers_AxisEvent
    {
        get
        {
            if (m_Delegates_AxisEvent == null)
            {
                m_Delegates_AxisEvent = new List<C_Entry_AxisEvent>();
            }

            return m_Delegates_AxisEvent;
        }
        set { m_Delegates_AxisEvent = value; }
    }


    /// <summary>
    /// The count is read once before the loop, so an entry appended by a callback during this pass
    /// is not invoked until the next event. Example: with entries [Select, Submit, Select],
    /// OnSelect invokes the first and third callbacks, in that order.
    /// </summary>
    private void Execute_BaseEvent(C_TriggerType_Base id, BaseEventData eventData)
    {
        for (int i = 0, count = triggers_BaseEvent.Count; i < count; i++)
        {
            var entry = triggers_BaseEvent[i];
            // Entries whose callback is null are skipped instead of throwing.
            if (entry.eventID == id && entry.callback != null)
                entry.callback.Invoke(eventData);
        }
    }

    private void Execute_PointEvent(C_TriggerType_Point id, PointerEventData eventData)
    {
        for (int i = 0, count = triggers_PointEvent.Count; i < count; i++)
        {
            var entry = triggers_PointEvent[i];
            if (entry.eventID == id && entry.callback != null)
                entry.callback.Invoke(eventData);
        }
    }

    private void Execute_AxisEvent(C_TriggerType_Axis id, AxisEventData eventData)
    {
        for (int i = 0, count = triggers_AxisEvent.Count; i < count; i++)
        {
            var entry = triggers_AxisEvent[i];
            if (entry.eventID == id && entry.callback != null)
                entry.callback.Invoke(eventData);
        }
    }

    /// <summary>
    /// Each handler only maps its interface method to an enum value. The handlers are virtual, so a
    /// subclass can override one and call base to keep the dispatch.
    /// </summary>
    public virtual void OnMove(AxisEventData eventData)
    {
        Execute_AxisEvent(C_TriggerType_Axis.Move, eventData);
    }

    public virtual void OnSelect(BaseEventData eventData)
    {
        Execute_BaseEvent(C_TriggerType_Base.Select, eventData);
    }

    public virtual void OnDeselect(BaseEventData eventData)
    {
        Execute_BaseEvent(C_TriggerType_Base.Deselect, eventData);
    }

    public virtual void OnUpdateSelected(BaseEventData eventData)
    {
        Execute_BaseEvent(C_TriggerType_Base.UpdateSelected, eventData);
    }

    public virtual void OnSubmit(BaseEventData eventData)
    {
        Execute_BaseEvent(C_TriggerType_Base.Submit, eventData);
    }

    public virtual void OnCancel(BaseEventData eventData)
    {
        Execute_BaseEvent(C_TriggerType_Base.Cancel, eventData);
    }


    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.PointerEnter, eventData);
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.PointerExit, eventData);
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.Drag, eventData);
    }

    public virtual void OnDrop(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.Drop, eventData);
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.PointerDown, eventData);
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.PointerUp, eventData);
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.PointerClick, eventData);
    }

    public virtual void OnScroll(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.Scroll, eventData);
    }


    /// <summary>
    /// The EventSystem sends this when a drag could start, before BeginDrag.
    /// </summary>
    public virtual void OnInitializePotentialDrag(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.InitializePotentialDrag, eventData);
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.BeginDrag, eventData);
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        Execute_PointEvent(C_TriggerType_Point.EndDrag, eventData);
    }

    /// <summary>
    /// Reuses the component already on the target or adds one. Every call appends a new entry, even
    /// for an event type already registered, so calling this twice with Select makes both callbacks
    /// fire on each select.
    /// </summary>
    public static void Add_BaseEvent(GameObject target, C_TriggerType_Base eventTriggerType,
        UnityAction<BaseEventData> callback)
    {
        var trigger = target.GetComponent<C_EventTrigger>();
        trigger = trigger != null ? trigger : target.AddComponent<C_EventTrigger>();

        trigger.triggers_BaseEvent = trigger.triggers_BaseEvent ?? new List<C_Entry_BaseEvent>();

        var entry = new C_Entry_BaseEvent();
        entry.eventID = eventTriggerType;
        // Each entry gets its own event object, so listeners on different entries stay separate.
        entry.callback = new C_TriggerEvent_BaseEvent();
        // AddListener registers a runtime listener, which Unity does not save with the scene.
        // Entries added here last only for the current session.
        entry.callback.AddListener(callback);

        trigger.triggers_BaseEvent.Add(entry);
    }

    /// <summary>
    /// Works like Add_BaseEvent, but appends to the pointer list, which is read by the pointer
    /// handlers such as OnPointerClick.
    /// </summary>
    public static void Add_PointEvent(GameObject target, C_TriggerType_Point eventTriggerType,
        UnityAction<PointerEventData> callback)
    {
        var trigger = target.GetComponent<C_EventTrigger>();
        trigger = trigger != null ? trigger : target.AddComponent<C_EventTrigger>();

        trigger.triggers_PointEvent = trigger.triggers_PointEvent ?? new List<C_Entry_PointEvent>();

        var entry = new C_Entry_PointEvent();
        entry.eventID = eventTriggerType;
        entry.callback = new C_TriggerEvent_PointEvent();
        entry.callback.AddListener(callback);

        trigger.triggers_PointEvent.Add(entry);
    }

    /// <summary>
    /// Works like Add_BaseEvent, but appends to the axis list, which only OnMove reads.
    /// </summary>
    public static void Add_AxisEvent(GameObject target, C_TriggerType_Axis eventTriggerType,
        UnityAction<AxisEventData> callback)
    {
        var trigger = target.GetComponent<C_EventTrigger>();
        trigger = trigger != null ? trigger : target.AddComponent<C_EventTrigger>();

        trigger.triggers_AxisEvent = trigger.triggers_AxisEvent ?? new List<C_Entry_AxisEvent>();

        var entry = new C_Entry_AxisEvent();
        entry.eventID = eventTriggerType;
        entry.callback = new C_TriggerEvent_AxisEvent();
        entry.callback.AddListener(callback);

        trigger.triggers_AxisEvent.Add(entry);
    }
}
