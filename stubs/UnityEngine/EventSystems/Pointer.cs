// Stand-in for Unity's input module (touch and mouse): the host's pointer and keyboard input, delivered as the event system delivers them.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// The host's pointer: presses, releases, clicks and drags on named objects, and typing into input fields.
    /// Events go to the handler interfaces as Unity's input module sends them: down, up and click bubble up to
    /// the first parent with a handler; a press selects; a drag that moves far enough begins, drags, drops on
    /// the object under its end point and ends. An object is hit only if it is active in the hierarchy, no
    /// CanvasGroup above it blocks raycasts, its raycast filters let the point through, and, when it has
    /// graphics, one of them is an enabled raycast target. Selectable.interactable is honoured by the controls.
    /// Screen points are world x/y (overlay canvases).
    /// </summary>
    public static class Pointer
    {
        /// <summary>Moves a drag makes from its start to its end; a frame runs after each.</summary>
        public static int DragSteps = 5;

        static PointerEventData s_Data;
        static GameObject s_LastPress;
        static float s_LastPressTime = -10f;

        static Pointer()
        {
            Loop.Resetting += () =>
            {
                s_Data = null;
                s_LastPress = null;
                Hovered = null;
            };
        }

        /// <summary>The object the pointer is over while it is down, else null.</summary>
        internal static GameObject Hovered { get; private set; }

        /// <summary>The screen point of an object: the centre of its rectangle, or its position.</summary>
        public static Vector2 ScreenPointOf(GameObject go)
        {
            RectTransform rt = go.transform as RectTransform;
            if (rt != null)
                return rt.TransformPoint(rt.rect.center);
            return go.transform.position;
        }

        /// <summary>Whether a press on the object reaches it (see the class summary).</summary>
        public static bool CanHit(GameObject go)
        {
            return go != null && Hits(go, ScreenPointOf(go), false);
        }

        static bool Hits(GameObject go, Vector2 sp, bool needGraphic)
        {
            if (go == null || !go.activeInHierarchy || !UIUtil.GroupsAllow(go, true))
                return false;
            Graphic[] graphics = go.GetComponents<Graphic>();
            if (graphics.Length == 0)
            {
                if (needGraphic)
                    return false;
                foreach (ICanvasRaycastFilter f in FiltersAbove(go))
                    if (!f.IsRaycastLocationValid(sp, null))
                        return false;
                return true;
            }
            foreach (Graphic g in graphics)
                if (g.raycastTarget && g.Raycast(sp, null))
                    return true;
            return false;
        }

        static List<ICanvasRaycastFilter> FiltersAbove(GameObject go)
        {
            List<ICanvasRaycastFilter> list = new List<ICanvasRaycastFilter>();
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.GetComponents<Component>())
                {
                    Behaviour b = c as Behaviour;
                    if (c is ICanvasRaycastFilter f && !(c is CanvasGroup) && (b == null || b.enabled))
                        list.Add(f);
                }
            return list;
        }

        /// <summary>The topmost raycast-target graphic under a screen point (later siblings and children are on top).</summary>
        public static GameObject RaycastAt(Vector2 sp)
        {
            GameObject best = null;
            List<int> bestKey = null;
            foreach (GameObject go in GameObject.s_All.ToArray())
            {
                if (go == null || !go.activeInHierarchy || go.GetComponents<Graphic>().Length == 0)
                    continue;
                RectTransform rt = go.transform as RectTransform;
                if (rt == null || !RectTransformUtility.RectangleContainsScreenPoint(rt, sp, null))
                    continue;
                if (!Hits(go, sp, true))
                    continue;
                List<int> key = DrawOrder(go);
                if (bestKey == null || Compare(key, bestKey) > 0)
                {
                    best = go;
                    bestKey = key;
                }
            }
            return best;
        }

        // Root canvas sorting order, then root creation order, then sibling indices down the path.
        static List<int> DrawOrder(GameObject go)
        {
            List<int> path = new List<int>();
            Transform t = go.transform;
            for (; t.parent != null; t = t.parent)
                path.Insert(0, t.GetSiblingIndex());
            Canvas c = UIUtil.Find<Canvas>(t.gameObject);
            path.Insert(0, GameObject.s_All.IndexOf(t.gameObject));
            path.Insert(0, c != null ? c.sortingOrder : 0);
            return path;
        }

        static int Compare(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++)
                if (a[i] != b[i])
                    return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }

        static RaycastResult ResultFor(GameObject go, Vector2 sp)
        {
            RaycastResult r = new RaycastResult();
            r.gameObject = go;
            r.screenPosition = sp;
            r.worldPosition = new Vector3(sp.x, sp.y, go != null ? go.transform.position.z : 0f);
            return r;
        }

        // Exit to the objects no longer under the pointer, enter to the new ones, as far as their common parent.
        static void EnterExit(PointerEventData data, GameObject newEnter)
        {
            GameObject old = data.pointerEnter;
            if (old == newEnter && newEnter != null)
                return;
            Transform common = null;
            if (old != null && newEnter != null)
            {
                for (Transform t = old.transform; t != null && common == null; t = t.parent)
                    if (newEnter.transform == t || newEnter.transform.IsChildOf(t))
                        common = t;
            }
            if (old != null)
            {
                for (Transform t = old.transform; t != null && t != common; t = t.parent)
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
            }
            data.pointerEnter = newEnter;
            if (newEnter != null)
            {
                for (Transform t = newEnter.transform; t != null && t != common; t = t.parent)
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
            }
        }

        /// <summary>Presses the pointer on the object; false if the press does not reach it.</summary>
        public static bool Down(GameObject go)
        {
            if (s_Data != null)
                Release(s_Data.pointerEnter, s_Data.position);
            if (!CanHit(go))
                return false;
            EventSystem es = EventSystem.current;
            Vector2 sp = ScreenPointOf(go);
            PointerEventData data = new PointerEventData(es);
            data.position = sp;
            data.pressPosition = sp;
            data.delta = Vector2.zero;
            data.eligibleForClick = true;
            data.pointerCurrentRaycast = ResultFor(go, sp);
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            s_Data = data;
            Hovered = go;
            HostInput.Mouse(sp, true);

            EnterExit(data, go);
            // A press elsewhere than on the selection deselects it.
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject)
                es.SetSelectedGameObject(null, data);

            GameObject pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            if (pressed == null)
                pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            float now = Time.unscaledTime;
            if (pressed != null && pressed == s_LastPress && now - s_LastPressTime < 0.3f)
                data.clickCount++;
            else
                data.clickCount = 1;
            s_LastPress = pressed;
            s_LastPressTime = now;
            data.pointerPress = pressed;
            data.rawPointerPress = go;
            data.clickTime = now;
            data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (data.pointerDrag != null)
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            return true;
        }

        /// <summary>Releases the pointer over the object (null: where it is): up to the pressed object, then click if released where pressed.</summary>
        public static bool Up(GameObject go)
        {
            if (s_Data == null)
                return false;
            if (go == null)
            {
                Release(s_Data.pointerEnter, s_Data.position);
                return true;
            }
            Vector2 sp = ScreenPointOf(go);
            Release(Hits(go, sp, false) ? go : null, sp);
            return true;
        }

        static void Release(GameObject over, Vector2 sp)
        {
            PointerEventData data = s_Data;
            s_Data = null;
            data.delta = sp - data.position;
            data.position = sp;
            data.pointerCurrentRaycast = ResultFor(over, sp);
            HostInput.Mouse(sp, false);

            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            GameObject upHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (data.pointerPress != null && data.pointerPress == upHandler && data.eligibleForClick)
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
            else if (data.pointerDrag != null && data.dragging)
                ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.dropHandler);
            data.eligibleForClick = false;
            data.pointerPress = null;
            data.rawPointerPress = null;
            if (data.pointerDrag != null && data.dragging)
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
            data.dragging = false;
            data.pointerDrag = null;
            // A finger lifted leaves what it was over.
            EnterExit(data, null);
            Hovered = null;
        }

        /// <summary>
        /// Presses and releases on the object; false if the press does not reach it. An object with a collider
        /// (a scene object, not UI) is tapped where the main camera shows it: a touch the game reads from Input.
        /// </summary>
        public static bool Click(GameObject go)
        {
            Collider collider = UIUtil.Find<Collider>(go);
            if (collider != null)
                return Tap(go, collider);
            if (!Down(go))
                return false;
            Up(go);
            return true;
        }

        static bool Tap(GameObject go, Collider collider)
        {
            Camera camera = Camera.main;
            if (!go.activeInHierarchy || camera == null)
                return false;
            Vector3 sp = camera.WorldToScreenPoint(collider.bounds.center);
            if (sp.z <= 0f || sp.x < 0f || sp.y < 0f || sp.x > Screen.width || sp.y > Screen.height)
                return false;
            HostInput.Tap(sp);
            return true;
        }

        /// <summary>
        /// Presses on the object, moves by each delta in turn (screen units, a path of straight legs) in DragSteps moves
        /// a leg with a frame after each, and releases over what is under the end point. False if the press does not
        /// reach the object.
        /// </summary>
        public static bool Drag(GameObject go, params Vector2[] deltas)
        {
            if (!Down(go))
                return false;
            PointerEventData data = s_Data;
            Vector2 start = data.position;
            int steps = Math.Max(1, DragSteps);
            Loop.Step();
            foreach (Vector2 delta in deltas)
            {
                for (int i = 1; i <= steps && s_Data == data; i++)
                {
                    Move(data, start + delta * ((float)i / steps));
                    Loop.Step();
                }
                start += delta;
            }
            // The release frame looks again at what is under the end point, now that the drag has moved things.
            if (s_Data == data)
                Release(RaycastAt(data.position), data.position);
            return true;
        }

        static void Move(PointerEventData data, Vector2 sp)
        {
            data.delta = sp - data.position;
            data.position = sp;
            HostInput.Mouse(sp, true);
            GameObject over = RaycastAt(sp);
            data.pointerCurrentRaycast = ResultFor(over, sp);
            EnterExit(data, over);
            Hovered = over;
            if (data.pointerDrag == null)
                return;
            if (!data.dragging)
            {
                float threshold = EventSystem.current.pixelDragThreshold;
                if (data.useDragThreshold && (sp - data.pressPosition).sqrMagnitude < threshold * threshold)
                    return;
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                data.dragging = true;
            }
            if (data.pointerPress != data.pointerDrag)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                data.eligibleForClick = false;
                data.pointerPress = null;
                data.rawPointerPress = null;
            }
            ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
        }

        /// <summary>Types into the InputField on the object (found without adding one); false if it has none.</summary>
        public static bool Type(GameObject go, string text)
        {
            InputField field = UIUtil.Find<InputField>(go);
            return field != null && Type(field, text);
        }

        /// <summary>
        /// Types text into the field as a user would: selects (focuses) it, which selects its text so the first
        /// character replaces it, appends each character through the field's Append (raising onValueChanged for each
        /// one taken), then deselects it, which raises onEndEdit. '\b' deletes the last character; a newline in a
        /// single-line field ends the typing. False if the field cannot be focused.
        /// </summary>
        public static bool Type(InputField field, string text)
        {
            if (field == null || !field.IsActive() || !field.IsInteractable())
                return false;
            EventSystem es = EventSystem.current;
            es.SetSelectedGameObject(field.gameObject);
            field.ActivateInputField();
            foreach (char c in text ?? "")
            {
                if (c == '\n' && field.lineType != InputField.LineType.MultiLineNewline)
                    break;
                field.TypeChar(c);
            }
            if (es.currentSelectedGameObject == field.gameObject)
                es.SetSelectedGameObject(null);
            else
                field.DeactivateInputField();
            return true;
        }
    }
}
