// Stand-in for SuperScrollView's tree-view demo helpers: how many list rows each tree item and its children take.
using System.Collections.Generic;

namespace SuperScrollView
{
    public class TreeViewItemCountData
    {
        public int mTreeItemIndex;
        public int mChildCount;
        public bool mIsExpand = true;
        internal int beginIndex;

        internal int TotalCount
        {
            get { return 1 + (mIsExpand ? mChildCount : 0); }
        }

        /// <summary>True when the list row is one of this item's children, not the item itself.</summary>
        public bool IsChild(int index)
        {
            return index != beginIndex;
        }

        /// <summary>The child's index within this item for a list row (-1 for the item's own row).</summary>
        public int GetChildIndex(int index)
        {
            return IsChild(index) ? index - beginIndex - 1 : -1;
        }
    }

    public class TreeViewItemCountMgr
    {
        readonly List<TreeViewItemCountData> items = new List<TreeViewItemCountData>();

        public void AddTreeItem(int count, bool isExpand = true)
        {
            var data = new TreeViewItemCountData();
            data.mTreeItemIndex = items.Count;
            data.mChildCount = count;
            data.mIsExpand = isExpand;
            items.Add(data);
            Recount();
        }

        public void Clear()
        {
            items.Clear();
        }

        public TreeViewItemCountData GetTreeItem(int treeIndex)
        {
            return treeIndex >= 0 && treeIndex < items.Count ? items[treeIndex] : null;
        }

        /// <summary>Rows of all items and their shown children.</summary>
        public int GetTotalItemAndChildCount()
        {
            int total = 0;
            foreach (TreeViewItemCountData data in items)
            {
                total += data.TotalCount;
            }
            return total;
        }

        /// <summary>The tree item whose rows include the given list row, or null.</summary>
        public TreeViewItemCountData QueryTreeItemByTotalIndex(int totalIndex)
        {
            if (totalIndex < 0)
            {
                return null;
            }
            Recount();
            foreach (TreeViewItemCountData data in items)
            {
                if (totalIndex >= data.beginIndex && totalIndex < data.beginIndex + data.TotalCount)
                {
                    return data;
                }
            }
            return null;
        }

        void Recount()
        {
            int begin = 0;
            foreach (TreeViewItemCountData data in items)
            {
                data.beginIndex = begin;
                begin += data.TotalCount;
            }
        }
    }
}
