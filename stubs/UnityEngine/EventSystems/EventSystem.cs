// Stand-in for Unity's UIBehaviour and EventSystem: the base of the UI components and the holder of the selection.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour()
        {
        }

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    /// <summary>
    /// The scene's event system. Scenes here have none of their own, so the first read of current makes one
    /// (kept across scene loads). Pointer input comes from the host through UnityEngine.StandIn.Pointer.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();

        [SerializeField] private int m_DragThreshold = 10;

        GameObject m_CurrentSelected;
        bool m_SelectionGuard;

        static EventSystem()
        {
            Loop.Resetting += () => s_Systems.Clear();
        }

        public static EventSystem current
        {
            get
            {
                s_Systems.RemoveAll(s => s == null);
                if (s_Systems.Count == 0)
                {
                    GameObject go = new GameObject("EventSystem");
                    DontDestroyOnLoad(go);
                    go.AddComponent<EventSystem>();
                }
                return s_Systems.Count > 0 ? s_Systems[0] : null;
            }
            set
            {
                int i = s_Systems.IndexOf(value);
                if (i > 0)
                {
                    s_Systems.RemoveAt(i);
                    s_Systems.Insert(0, value);
                }
            }
        }

        /// <summary>The current event system, without making one.</summary>
        internal static EventSystem Existing
        {
            get
            {
                s_Systems.RemoveAll(s => s == null);
                return s_Systems.Count > 0 ? s_Systems[0] : null;
            }
        }

        public int pixelDragThreshold
        {
            get { return m_DragThreshold; }
            set { m_DragThreshold = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public bool alreadySelecting
        {
            get { return m_SelectionGuard; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        /// <summary>Deselects the old object and selects the new one, sending them OnDeselect and OnSelect.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            try
            {
                if (selected == m_CurrentSelected)
                    return;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
                m_CurrentSelected = selected;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            }
            finally
            {
                m_SelectionGuard = false;
            }
        }

        /// <summary>True while the host's pointer is over a UI object (between Pointer.Down and Pointer.Up).</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return Pointer.Hovered != null;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Systems.Contains(this))
                s_Systems.Add(this);
        }

        protected override void OnDisable()
        {
            s_Systems.Remove(this);
            base.OnDisable();
        }

        protected virtual void Update()
        {
            if (m_CurrentSelected != null && m_CurrentSelected.activeInHierarchy)
                ExecuteEvents.Execute(m_CurrentSelected, new BaseEventData(this), ExecuteEvents.updateSelectedHandler);
            else if (!(m_CurrentSelected is null) && m_CurrentSelected == null)
                m_CurrentSelected = null;
        }
    }
}
