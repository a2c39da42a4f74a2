// Stand-in for Unity's uGUI ScrollRect: dragging moves the content, which then glides on (inertia) and is held inside the viewport.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's ScrollRect, this one implements no IScrollHandler, so the mouse wheel does
    /// not move the content, and it has no scrollbars.
    /// </summary>
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        /// <summary>
        /// Unlike Unity, this stub gives elasticity, inertia and deceleration rate no public
        /// properties, so code cannot change them from their serialized values.
        /// </summary>
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        [NonSerialized] private Vector2 m_Velocity;
        [NonSerialized] private bool m_Dragging;
        [NonSerialized] private Vector2 m_PointerStartLocalCursor;
        [NonSerialized] private Vector2 m_ContentStartPosition;
        [NonSerialized] private Vector2 m_PrevPosition;

        protected ScrollRect()
        {
        }

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public MovementType movementType
        {
            get { return m_MovementType; }
            set { m_MovementType = value; }
        }

        public RectTransform viewport
        {
            get { return m_Viewport; }
            set { m_Viewport = value; }
        }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        protected RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : transform as RectTransform; }
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        // ---- bounds, in the viewport's space ----

        Rect ViewBounds()
        {
            RectTransform v = viewRect;
            return v != null ? v.rect : new Rect(0f, 0f, 0f, 0f);
        }

        // The content's rectangle in viewport space, grown to the viewport's size (about its pivot) when smaller.
        Rect ContentBounds()
        {
            RectTransform v = viewRect;
            if (m_Content == null || v == null)
                return new Rect(0f, 0f, 0f, 0f);
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector3 c in corners)
            {
                Vector3 p = v.InverseTransformPoint(c);
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
            Rect view = ViewBounds();
            Vector2 pivot = m_Content.pivot;
            for (int axis = 0; axis < 2; axis++)
            {
                float excess = view.size[axis] - (max[axis] - min[axis]);
                if (excess > 0f)
                {
                    min[axis] -= excess * pivot[axis];
                    max[axis] += excess * (1f - pivot[axis]);
                }
            }
            return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
        }

        // How far the content, moved by delta, must go back to stay inside the viewport.
        Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted)
                return offset;
            Rect view = ViewBounds();
            Rect content = ContentBounds();
            Vector2 min = content.min + delta, max = content.max + delta;
            if (m_Horizontal)
            {
                if (min.x > view.xMin)
                    offset.x = view.xMin - min.x;
                else if (max.x < view.xMax)
                    offset.x = view.xMax - max.x;
            }
            if (m_Vertical)
            {
                if (max.y < view.yMax)
                    offset.y = view.yMax - max.y;
                else if (min.y > view.yMin)
                    offset.y = view.yMin - min.y;
            }
            return offset;
        }

        static float RubberDelta(float overStretching, float viewSize)
        {
            return (1f - 1f / (Mathf.Abs(overStretching) * 0.55f / viewSize + 1f)) * viewSize * Mathf.Sign(overStretching);
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal)
                position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical)
                position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition)
                m_Content.anchoredPosition = position;
        }

        // ---- normalized position ----

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        float GetNormalizedPosition(int axis)
        {
            Rect view = ViewBounds();
            Rect content = ContentBounds();
            if (content.size[axis] <= view.size[axis])
                return view.min[axis] > content.min[axis] ? 1f : 0f;
            return (view.min[axis] - content.min[axis]) / (content.size[axis] - view.size[axis]);
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null)
                return;
            Rect view = ViewBounds();
            Rect content = ContentBounds();
            float hidden = content.size[axis] - view.size[axis];
            float contentMin = view.min[axis] - value * hidden;
            Vector3 local = m_Content.localPosition;
            float current = axis == 0 ? local.x : local.y;
            float target = current + contentMin - content.min[axis];
            if (Mathf.Abs(current - target) > 0.01f)
            {
                if (axis == 0)
                    local.x = target;
                else
                    local.y = target;
                m_Content.localPosition = local;
                Vector2 v = m_Velocity;
                v[axis] = 0f;
                m_Velocity = v;
            }
        }

        // ---- dragging ----

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
                return;
            m_PointerStartLocalCursor = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Dragging = false;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
                return;
            Vector2 cursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out cursor))
                return;
            Vector2 position = m_ContentStartPosition + (cursor - m_PointerStartLocalCursor);
            Vector2 offset = CalculateOffset(position - m_Content.anchoredPosition);
            position += offset;
            if (m_MovementType == MovementType.Elastic)
            {
                Rect view = ViewBounds();
                if (offset.x != 0f)
                    position.x = position.x - RubberDelta(offset.x, view.width);
                if (offset.y != 0f)
                    position.y = position.y - RubberDelta(offset.y, view.height);
            }
            SetContentAnchoredPosition(position);
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        /// <summary>Glides the content on after a drag, springs it back inside, and reports a move through onValueChanged.</summary>
        protected virtual void LateUpdate()
        {
            // Unity forces any pending layout rebuild before it reads bounds here; this stub reads
            // the rectangles as they stand.
            if (m_Content == null)
                return;
            float dt = Time.unscaledDeltaTime;
            Vector2 offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero) && dt > 0f)
            {
                Vector2 position = m_Content.anchoredPosition;
                Vector2 velocity = m_Velocity;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (m_MovementType == MovementType.Elastic && offset[axis] != 0f)
                    {
                        float speed = velocity[axis];
                        position[axis] = Mathf.SmoothDamp(position[axis], position[axis] + offset[axis], ref speed, m_Elasticity, Mathf.Infinity, dt);
                        if (Mathf.Abs(speed) < 1f)
                            speed = 0f;
                        velocity[axis] = speed;
                    }
                    else if (m_Inertia)
                    {
                        velocity[axis] *= Mathf.Pow(m_DecelerationRate, dt);
                        if (Mathf.Abs(velocity[axis]) < 1f)
                            velocity[axis] = 0f;
                        position[axis] += velocity[axis] * dt;
                    }
                    else
                        velocity[axis] = 0f;
                }
                m_Velocity = velocity;
                if (m_MovementType == MovementType.Clamped)
                    position += CalculateOffset(position - m_Content.anchoredPosition);
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && m_Inertia && dt > 0f)
            {
                Vector2 newVelocity = (m_Content.anchoredPosition - m_PrevPosition) / dt;
                m_Velocity = Vector2.Lerp(m_Velocity, newVelocity, dt * 10f);
            }
            // Unity also reports onValueChanged and updates its scrollbars when the view or
            // content rectangle changes size; here only a change of the content's anchored
            // position counts.
            if (m_Content.anchoredPosition != m_PrevPosition)
            {
                m_PrevPosition = m_Content.anchoredPosition;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }
    }
}
