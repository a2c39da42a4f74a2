// Stand-in for SuperScrollView: one shown item of a LoopListView2, made from a named template and reused.
using UnityEngine;

namespace SuperScrollView
{
    public enum ItemCornerEnum
    {
        LeftBottom = 0,
        LeftTop,
        RightTop
    }

    public class LoopListViewItem2 : MonoBehaviour
    {
        /// <summary>Space after the item, along the list.</summary>
        [SerializeField] float mPadding;

        internal int itemIndex = -1;
        internal string prefabName;
        internal LoopListView2 listView;

        /// <summary>The game sets this once it has wired the item's buttons (items are reused).</summary>
        public bool IsInitHandlerCalled { get; set; }
        public int UserIntData1 { get; set; }
        public int UserIntData2 { get; set; }

        public float Padding
        {
            get { return mPadding; }
            set { mPadding = value; }
        }

        /// <summary>The item's length along the list plus its padding.</summary>
        public float ItemSizeWithPadding
        {
            get { return ItemSize + mPadding; }
        }

        internal float ItemSize
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                float size = rt == null ? 0f : (listView != null && !listView.IsVertical ? rt.rect.width : rt.rect.height);
                return size > 0f ? size : LoopListView2.DefaultItemSize;
            }
        }
    }

    public class LoopListViewInitParam
    {
        /// <summary>Scroll speed under which the list snaps to the nearest item.</summary>
        public float mSnapVecThreshold = 145;

        public static LoopListViewInitParam CopyDefaultInitParam()
        {
            return new LoopListViewInitParam();
        }
    }
}
