// Stand-in for SuperScrollView: LoopListView2 asks the game for the items it shows, keeps them, reuses them and snaps.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SuperScrollView
{
    /// <summary>
    /// A list on a ScrollRect (top to bottom, or left to right when it scrolls only horizontally). The content is
    /// anchored at its top-left corner and moved by the ScrollRect; the list shows the items that fall in the
    /// viewport, asking the game's callback for each new index and recycling the ones that leave it.
    /// </summary>
    public class LoopListView2 : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        /// <summary>Length given to an item or viewport whose RectTransform has no size.</summary>
        internal const float DefaultItemSize = 100f;
        const float DefaultSnapSpeed = 3400f;

        public Action<LoopListView2, LoopListViewItem2> mOnSnapItemFinished;
        public Action<LoopListView2, LoopListViewItem2> mOnSnapNearestChanged;
        public Action mOnBeginDragAction;
        public Action mOnEndDragAction;

        ScrollRect scrollRect;
        RectTransform content;
        RectTransform viewport;
        Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex;
        LoopListViewInitParam initParam;
        bool initialized;
        int itemTotalCount;

        // Shown items in order, with the distance of each one's leading edge from the viewport start.
        readonly List<LoopListViewItem2> shown = new List<LoopListViewItem2>();
        readonly List<float> shownPos = new List<float>();
        readonly Dictionary<int, float> measured = new Dictionary<int, float>();
        readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        readonly Dictionary<string, Queue<LoopListViewItem2>> pools = new Dictionary<string, Queue<LoopListViewItem2>>();

        // The first shown item, how far its leading edge lies before the viewport start, and the content's scroll.
        int firstIndex;
        float firstOffset;
        float lastScroll;

        int snapNearest = -1;
        bool hasNearest;
        int reportedNearest;
        bool reported;
        int snapTarget = -1;
        bool snapping;
        bool snapEnabled;
        float snapSpeed = DefaultSnapSpeed;
        bool dragging;

        public ScrollRect ScrollRect
        {
            get
            {
                if (scrollRect == null)
                {
                    scrollRect = GetComponent<ScrollRect>();
                }
                return scrollRect;
            }
        }

        public int ShownItemCount
        {
            get { return shown.Count; }
        }

        /// <summary>Index of the item whose centre is nearest the viewport centre.</summary>
        public int CurSnapNearestItemIndex
        {
            get { return snapNearest; }
        }

        /// <summary>
        /// Unlike SuperScrollView, which reads its arrange type, this stub takes the direction from
        /// the ScrollRect's axes alone, so bottom-to-top and right-to-left lists are laid out as
        /// top-to-bottom and left-to-right.
        /// </summary>
        internal bool IsVertical
        {
            get
            {
                ScrollRect sr = ScrollRect;
                return sr == null || !(sr.horizontal && !sr.vertical);
            }
        }

        bool Endless
        {
            get { return itemTotalCount < 0; }
        }

        /// <summary>
        /// Sets the item count (negative: endless both ways) and the callback that makes the item for
        /// an index; shows the items that fit in the viewport.
        /// </summary>
        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex, LoopListViewInitParam initParam = null)
        {
            if (initialized)
            {
                Debug.LogError("LoopListView2.InitListView method can be called only once.");
                return;
            }
            initialized = true;
            this.initParam = initParam ?? LoopListViewInitParam.CopyDefaultInitParam();
            this.onGetItemByIndex = onGetItemByIndex;
            this.itemTotalCount = itemTotalCount;
            FindParts();
            if (Endless && ScrollRect != null)
            {
                // an endless list has no ends to hold the content between
                ScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
            }
            firstIndex = 0;
            firstOffset = 0;
            SetScroll(0);
            Layout();
        }

        /// <summary>Takes an item made from the template of that name: a reused one (the first put back, so a refreshed list keeps its order), or a new copy under the content.</summary>
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            FindParts();
            Queue<LoopListViewItem2> pool;
            if (pools.TryGetValue(itemPrefabName, out pool))
            {
                while (pool.Count > 0)
                {
                    LoopListViewItem2 reused = pool.Dequeue();
                    if (reused != null)
                    {
                        reused.gameObject.SetActive(true);
                        return reused;
                    }
                }
            }
            // SuperScrollView takes item prefabs from the list's configured prefab list; this stub
            // instead looks for a child of the content, or of the list, with that name and
            // deactivates it to serve as the template.
            GameObject template = FindTemplate(itemPrefabName);
            if (template == null)
            {
                Debug.LogError("LoopListView2: no item prefab named " + itemPrefabName);
                return null;
            }
            GameObject go = Instantiate(template, content);
            go.SetActive(true);
            LoopListViewItem2 item = go.GetComponent<LoopListViewItem2>();
            if (item == null)
            {
                item = go.AddComponent<LoopListViewItem2>();
            }
            item.prefabName = itemPrefabName;
            item.listView = this;
            RectTransform rt = go.transform as RectTransform;
            if (rt != null)
            {
                AnchorTopLeft(rt);
            }
            return item;
        }

        /// <summary>Changes the item count and asks the game again for every shown item.</summary>
        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            itemTotalCount = itemCount;
            measured.Clear();
            RecycleAll();
            if (resetPos)
            {
                firstIndex = 0;
                firstOffset = 0;
                SetScroll(0);
                Layout();
            }
            else if (!Endless && firstIndex >= itemCount)
            {
                MovePanelToItemIndex(Math.Max(0, itemCount - 1), 0);
            }
            else
            {
                Layout();
            }
        }

        /// <summary>Asks the game again for every shown item.</summary>
        public void RefreshAllShownItem()
        {
            RecycleAll();
            Layout();
        }

        /// <summary>Scrolls so that the item's leading edge lies offset from the viewport start (within the list's ends).</summary>
        public void MovePanelToItemIndex(int itemIndex, float offset)
        {
            if (itemTotalCount == 0)
            {
                return;
            }
            ClearSnapData();
            if (ScrollRect != null)
            {
                ScrollRect.StopMovement();
            }
            if (Endless)
            {
                firstIndex = itemIndex;
                firstOffset = -offset;
                Layout();
                return;
            }
            itemIndex = Mathf.Clamp(itemIndex, 0, itemTotalCount - 1);
            float wanted = EstimateStart(itemIndex) - offset;
            float scroll = Mathf.Clamp(wanted, 0, Mathf.Max(0, EstimateTotal() - ViewLength()));
            firstIndex = itemIndex;
            firstOffset = -offset - (wanted - scroll);
            SetScroll(scroll);
            Layout();
        }

        public void SetSnapTargetItemIndex(int itemIndex, float moveMaxAbsVec = -1)
        {
            if (!Endless && itemTotalCount > 0)
            {
                itemIndex = Mathf.Clamp(itemIndex, 0, itemTotalCount - 1);
            }
            snapEnabled = true;
            snapTarget = itemIndex;
            snapping = true;
            snapSpeed = moveMaxAbsVec > 0 ? moveMaxAbsVec : DefaultSnapSpeed;
        }

        /// <summary>Ends a snap at once, at its target (or the nearest item).</summary>
        public void FinishSnapImmediately()
        {
            if (!snapping && !hasNearest)
            {
                return;
            }
            int target = snapping ? snapTarget : snapNearest;
            float dist;
            if (!DistanceToItem(target, out dist))
            {
                MovePanelToItemIndex(target, 0);
                DistanceToItem(target, out dist);
            }
            ScrollBy(dist);
            snapTarget = target;
            FinishSnap();
        }

        public void ClearSnapData()
        {
            snapping = false;
            snapTarget = -1;
        }

        public LoopListViewItem2 GetShownItemByIndex(int index)
        {
            return index >= 0 && index < shown.Count ? shown[index] : null;
        }

        public LoopListViewItem2 GetShownItemByIndexWithoutCheck(int index)
        {
            return shown[index];
        }

        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex)
        {
            int i = IndexOfItemIndex(itemIndex);
            return i < 0 ? null : shown[i];
        }

        public int GetIndexInShownItemList(LoopListViewItem2 item)
        {
            return item == null ? -1 : shown.IndexOf(item);
        }

        /// <summary>The item's corner in the viewport, whose origin is its top-left corner (y up).</summary>
        public Vector3 GetItemCornerPosInViewPort(LoopListViewItem2 item, ItemCornerEnum corner = ItemCornerEnum.LeftBottom)
        {
            int i = shown.IndexOf(item);
            if (i < 0)
            {
                return Vector3.zero;
            }
            float lead = shownPos[i];
            float trail = lead + item.ItemSize;
            RectTransform rt = item.transform as RectTransform;
            bool left = corner == ItemCornerEnum.LeftBottom || corner == ItemCornerEnum.LeftTop;
            bool top = corner == ItemCornerEnum.LeftTop || corner == ItemCornerEnum.RightTop;
            if (IsVertical)
            {
                // SuperScrollView maps the item's world corner into the viewport's local space, so
                // its origin is the viewport pivot; this stub measures from the viewport's
                // top-left corner and ignores where the item sits across the list.
                float width = rt == null ? 0 : rt.rect.width;
                return new Vector3(left ? 0 : width, top ? -lead : -trail, 0);
            }
            float height = rt == null ? 0 : rt.rect.height;
            return new Vector3(left ? lead : trail, top ? 0 : -height, 0);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            dragging = true;
            ClearSnapData();
            if (mOnBeginDragAction != null)
            {
                mOnBeginDragAction();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            dragging = false;
            if (mOnEndDragAction != null)
            {
                mOnEndDragAction();
            }
        }

        void Update()
        {
            if (!initialized)
            {
                return;
            }
            // The ScrollRect moves the content; the shown items follow it.
            float scroll = CurrentScroll();
            if (scroll != lastScroll)
            {
                firstOffset += scroll - lastScroll;
                lastScroll = scroll;
                Layout();
            }
            if (hasNearest && (!reported || reportedNearest != snapNearest))
            {
                reported = true;
                reportedNearest = snapNearest;
                LoopListViewItem2 item = GetShownItemByItemIndex(snapNearest);
                if (item != null && mOnSnapNearestChanged != null)
                {
                    mOnSnapNearestChanged(this, item);
                }
            }
            UpdateSnap();
        }

        void UpdateSnap()
        {
            if (dragging || shown.Count == 0)
            {
                return;
            }
            if (!snapping)
            {
                // Unlike SuperScrollView, which snaps only when its item-snap option is on, this
                // stub also snaps whenever a snap callback is set, and it always snaps item centre
                // to viewport centre, reading no snap pivots.
                bool autoSnap = snapEnabled || mOnSnapNearestChanged != null || mOnSnapItemFinished != null;
                if (!autoSnap || !hasNearest || Speed() > initParam.mSnapVecThreshold)
                {
                    return;
                }
                float off;
                if (!DistanceToItem(snapNearest, out off) || Mathf.Abs(off) < 0.5f || Mathf.Abs(Clamp(off)) < 0.5f)
                {
                    return;
                }
                snapTarget = snapNearest;
                snapping = true;
                snapSpeed = DefaultSnapSpeed;
            }
            if (ScrollRect != null)
            {
                ScrollRect.StopMovement();
            }
            float dist;
            if (!DistanceToItem(snapTarget, out dist))
            {
                // the target is not shown: scroll towards it
                dist = (snapTarget < shown[0].itemIndex ? -1 : 1) * snapSpeed * Time.deltaTime;
                if (Mathf.Abs(ScrollBy(dist)) < 0.0001f)
                {
                    FinishSnap();
                }
                return;
            }
            float step = Mathf.Sign(dist) * Mathf.Min(Mathf.Abs(dist), snapSpeed * Time.deltaTime);
            float moved = ScrollBy(step);
            if (Mathf.Abs(moved - dist) < 0.01f || Mathf.Abs(moved) < 0.0001f)
            {
                FinishSnap();
            }
        }

        void FinishSnap()
        {
            snapping = false;
            LoopListViewItem2 item = GetShownItemByItemIndex(snapTarget);
            snapTarget = -1;
            if (item != null && mOnSnapItemFinished != null)
            {
                mOnSnapItemFinished(this, item);
            }
        }

        float Speed()
        {
            ScrollRect sr = ScrollRect;
            if (sr == null)
            {
                return 0;
            }
            return IsVertical ? Mathf.Abs(sr.velocity.y) : Mathf.Abs(sr.velocity.x);
        }

        /// <summary>How far the list must scroll to centre the item in the viewport (false if it is not shown).</summary>
        bool DistanceToItem(int itemIndex, out float dist)
        {
            dist = 0;
            int i = IndexOfItemIndex(itemIndex);
            if (i < 0)
            {
                return false;
            }
            dist = shownPos[i] + shown[i].ItemSize / 2 - ViewLength() / 2;
            return true;
        }

        // A scroll by delta, cut so that a bounded list stays between its ends.
        float Clamp(float delta)
        {
            if (Endless)
            {
                return delta;
            }
            float max = Mathf.Max(0, EstimateTotal() - ViewLength());
            float target = Mathf.Clamp(lastScroll + delta, Mathf.Min(0, lastScroll), Mathf.Max(max, lastScroll));
            return target - lastScroll;
        }

        /// <summary>Scrolls by delta (moving the content as a drag would); returns how far it moved.</summary>
        float ScrollBy(float delta)
        {
            delta = Clamp(delta);
            if (Mathf.Abs(delta) < 0.0001f)
            {
                return 0;
            }
            firstOffset += delta;
            SetScroll(lastScroll + delta);
            Layout();
            return delta;
        }

        int IndexOfItemIndex(int itemIndex)
        {
            for (int i = 0; i < shown.Count; i++)
            {
                if (shown[i].itemIndex == itemIndex)
                {
                    return i;
                }
            }
            return -1;
        }

        float CurrentScroll()
        {
            if (content == null || content == transform)
            {
                return lastScroll;
            }
            return IsVertical ? content.anchoredPosition.y : -content.anchoredPosition.x;
        }

        void SetScroll(float value)
        {
            lastScroll = value;
            if (content == null || content == transform)
            {
                return;
            }
            Vector2 p = content.anchoredPosition;
            content.anchoredPosition = IsVertical ? new Vector2(p.x, value) : new Vector2(-value, p.y);
        }

        float ViewLength()
        {
            RectTransform view = viewport != null ? viewport : transform as RectTransform;
            float len = view == null ? 0 : (IsVertical ? view.rect.height : view.rect.width);
            // A viewport of no size or of a blank placeholder's default size has no layout: the list fills a screen.
            if (len > DefaultItemSize)
            {
                return len;
            }
            // SuperScrollView always uses the viewport's own size; this fall-back to the screen
            // size happens only in the stub.
            len = IsVertical ? Screen.height : Screen.width;
            return len > 0 ? len : DefaultItemSize * 10;
        }

        void FindParts()
        {
            if (content != null)
            {
                return;
            }
            ScrollRect sr = ScrollRect;
            if (sr != null)
            {
                content = sr.content;
                viewport = sr.viewport;
            }
            if (content == null)
            {
                content = transform as RectTransform;
                return;
            }
            // the list lays its items out from the content's top-left corner
            AnchorTopLeft(content);
        }

        static void AnchorTopLeft(RectTransform rt)
        {
            Vector2 size = rt.rect.size;
            Vector2 topLeft = new Vector2(0, 1);
            rt.anchorMin = topLeft;
            rt.anchorMax = topLeft;
            rt.pivot = topLeft;
            rt.sizeDelta = size;
        }

        GameObject FindTemplate(string name)
        {
            GameObject template;
            if (templates.TryGetValue(name, out template) && template != null)
            {
                return template;
            }
            Transform t = content != null ? content.Find(name) : null;
            if (t == null)
            {
                t = transform.Find(name);
            }
            if (t == null)
            {
                return null;
            }
            template = t.gameObject;
            template.SetActive(false);
            templates[name] = template;
            return template;
        }

        bool HasIndex(int index)
        {
            return Endless || (index >= 0 && index < itemTotalCount);
        }

        void RecycleAll()
        {
            foreach (LoopListViewItem2 item in shown)
            {
                Recycle(item);
            }
            shown.Clear();
            shownPos.Clear();
        }

        void Recycle(LoopListViewItem2 item)
        {
            if (item == null)
            {
                return;
            }
            item.itemIndex = -1;
            item.gameObject.SetActive(false);
            string key = item.prefabName ?? string.Empty;
            Queue<LoopListViewItem2> pool;
            if (!pools.TryGetValue(key, out pool))
            {
                pool = new Queue<LoopListViewItem2>();
                pools.Add(key, pool);
            }
            pool.Enqueue(item);
        }

        /// <summary>Shows the items from firstIndex/firstOffset until the viewport is full, asking the game for new ones.</summary>
        void Layout()
        {
            if (onGetItemByIndex == null)
            {
                return;
            }
            var made = new Dictionary<int, LoopListViewItem2>();
            foreach (LoopListViewItem2 item in shown)
            {
                if (item != null && item.itemIndex != -1)
                {
                    made[item.itemIndex] = item;
                }
            }
            float view = ViewLength();
            Normalize(made);

            shown.Clear();
            shownPos.Clear();
            float d = -firstOffset;
            int i = firstIndex;
            while (d < view && HasIndex(i))
            {
                LoopListViewItem2 item = Get(made, i);
                if (item == null)
                {
                    break;
                }
                shown.Add(item);
                shownPos.Add(d);
                d += item.ItemSizeWithPadding;
                i++;
            }
            foreach (LoopListViewItem2 item in made.Values)
            {
                if (!shown.Contains(item))
                {
                    Recycle(item);
                }
            }
            UpdateContentSize();
            PlaceAll();
            UpdateNearest(view);
        }

        // Moves firstIndex to the item at the viewport start (an end of the list leaves blank space).
        void Normalize(Dictionary<int, LoopListViewItem2> made)
        {
            while (firstOffset < 0 && HasIndex(firstIndex - 1))
            {
                LoopListViewItem2 prev = Get(made, firstIndex - 1);
                if (prev == null)
                {
                    break;
                }
                firstIndex--;
                firstOffset += prev.ItemSizeWithPadding;
            }
            while (HasIndex(firstIndex + 1))
            {
                LoopListViewItem2 first = Get(made, firstIndex);
                if (first == null || firstOffset < first.ItemSizeWithPadding)
                {
                    break;
                }
                firstOffset -= first.ItemSizeWithPadding;
                firstIndex++;
            }
        }

        LoopListViewItem2 Get(Dictionary<int, LoopListViewItem2> made, int index)
        {
            LoopListViewItem2 item;
            if (made.TryGetValue(index, out item))
            {
                return item;
            }
            item = onGetItemByIndex(this, index);
            if (item == null)
            {
                return null;
            }
            item.itemIndex = index;
            item.listView = this;
            made[index] = item;
            measured[index] = item.ItemSizeWithPadding;
            return item;
        }

        float AverageSize()
        {
            if (measured.Count == 0)
            {
                return DefaultItemSize;
            }
            float sum = 0;
            foreach (float size in measured.Values)
            {
                sum += size;
            }
            return sum / measured.Count;
        }

        float EstimateStart(int itemIndex)
        {
            float avg = AverageSize();
            float start = 0;
            for (int i = 0; i < itemIndex; i++)
            {
                float size;
                start += measured.TryGetValue(i, out size) ? size : avg;
            }
            return start;
        }

        float EstimateTotal()
        {
            return Endless ? float.MaxValue : EstimateStart(itemTotalCount);
        }

        // A bounded list's content is as long as its items, so the ScrollRect stops at its ends.
        void UpdateContentSize()
        {
            if (Endless || content == null || content == transform)
            {
                return;
            }
            Vector2 size = content.sizeDelta;
            float total = EstimateTotal();
            content.sizeDelta = IsVertical ? new Vector2(size.x, total) : new Vector2(total, size.y);
        }

        /// <summary>Lays the shown items out in the content, which the scroll has moved.</summary>
        void PlaceAll()
        {
            bool vertical = IsVertical;
            for (int i = 0; i < shown.Count; i++)
            {
                RectTransform rt = shown[i].transform as RectTransform;
                if (rt == null)
                {
                    continue;
                }
                Vector2 p = rt.anchoredPosition;
                float along = lastScroll + shownPos[i];
                rt.anchoredPosition = vertical ? new Vector2(p.x, -along) : new Vector2(along, p.y);
            }
        }

        void UpdateNearest(float view)
        {
            int nearest = -1;
            bool found = false;
            float best = float.MaxValue;
            for (int i = 0; i < shown.Count; i++)
            {
                float dist = Mathf.Abs(shownPos[i] + shown[i].ItemSize / 2 - view / 2);
                if (dist < best)
                {
                    best = dist;
                    nearest = shown[i].itemIndex;
                    found = true;
                }
            }
            hasNearest = found;
            if (found)
            {
                snapNearest = nearest;
            }
        }
    }
}
