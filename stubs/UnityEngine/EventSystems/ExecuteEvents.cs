// Stand-in for Unity's UnityEngine.EventSystems handler interfaces and ExecuteEvents: delivery of an event to the handlers on an object.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IInitializePotentialDragHandler : IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IScrollHandler : IEventSystemHandler
    {
        void OnScroll(PointerEventData eventData);
    }

    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public interface IMoveHandler : IEventSystemHandler
    {
        void OnMove(AxisEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }

    public interface ICancelHandler : IEventSystemHandler
    {
        void OnCancel(BaseEventData eventData);
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T t = data as T;
            if (t == null)
                throw new ArgumentException("Invalid type: " + data.GetType() + " passed to event expecting " + typeof(T));
            return t;
        }

        static readonly EventFunction<IPointerEnterHandler> s_PointerEnter = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IPointerExitHandler> s_PointerExit = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IPointerDownHandler> s_PointerDown = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IPointerUpHandler> s_PointerUp = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IPointerClickHandler> s_PointerClick = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IInitializePotentialDragHandler> s_InitializePotentialDrag = (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IBeginDragHandler> s_BeginDrag = (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IDragHandler> s_Drag = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IEndDragHandler> s_EndDrag = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IDropHandler> s_Drop = (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d));
        static readonly EventFunction<IUpdateSelectedHandler> s_UpdateSelected = (h, d) => h.OnUpdateSelected(d);
        static readonly EventFunction<ISelectHandler> s_Select = (h, d) => h.OnSelect(d);
        static readonly EventFunction<IDeselectHandler> s_Deselect = (h, d) => h.OnDeselect(d);

        /// <summary>
        /// Unity also offers scrollHandler, moveHandler, submitHandler and cancelHandler beside
        /// these properties, but this stub has none of them. An IScrollHandler, IMoveHandler,
        /// ISubmitHandler or ICancelHandler can therefore only be reached through a functor that
        /// the caller writes.
        /// </summary>
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler => s_PointerEnter;
        public static EventFunction<IPointerExitHandler> pointerExitHandler => s_PointerExit;
        public static EventFunction<IPointerDownHandler> pointerDownHandler => s_PointerDown;
        public static EventFunction<IPointerUpHandler> pointerUpHandler => s_PointerUp;
        public static EventFunction<IPointerClickHandler> pointerClickHandler => s_PointerClick;
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag => s_InitializePotentialDrag;
        public static EventFunction<IBeginDragHandler> beginDragHandler => s_BeginDrag;
        public static EventFunction<IDragHandler> dragHandler => s_Drag;
        public static EventFunction<IEndDragHandler> endDragHandler => s_EndDrag;
        public static EventFunction<IDropHandler> dropHandler => s_Drop;
        public static EventFunction<IUpdateSelectedHandler> updateSelectedHandler => s_UpdateSelected;
        public static EventFunction<ISelectHandler> selectHandler => s_Select;
        public static EventFunction<IDeselectHandler> deselectHandler => s_Deselect;

        // The components of the object that handle T: enabled behaviours, or components that are not behaviours.
        static List<T> Handlers<T>(GameObject target) where T : IEventSystemHandler
        {
            List<T> list = new List<T>();
            if (target == null || !target.activeInHierarchy)
                return list;
            foreach (Component c in target.GetComponents<Component>())
            {
                if (!(c is T))
                    continue;
                Behaviour b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled)
                    continue;
                list.Add((T)(object)c);
            }
            return list;
        }

        /// <summary>Calls the functor on every handler of T on the target; an exception is logged and the rest go on.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T h in handlers)
            {
                try
                {
                    functor(h, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        /// <summary>Sends the event to the first object, from the root up through its parents, that handles it.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                    return t.gameObject;
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return Handlers<T>(go).Count > 0;
        }

        /// <summary>The first object, from the root up through its parents, that handles T.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                    return t.gameObject;
            }
            return null;
        }
    }
}
