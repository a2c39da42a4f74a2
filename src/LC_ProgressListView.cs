/*
 * Shows room progress as a grouped scrolling list on SuperScrollView's LoopListView2.
 * TreeViewItemCountMgr maps group headers and their child rows onto one flat index range, and a
 * sticky header copy follows scrolling. Msg_DoRefreshProgressListView drives refreshes: type 0
 * recounts items, other types only redraw the shown rows. When RoomProgressManager reports a
 * pending unlock, the refresh plays the finish and unlock effects on two rows. During that, it
 * swaps the slide bar for the progress display and then swaps it back.
 */
using System;
using DG.Tweening;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
public partial class LC_ProgressListView : MonoBehaviour
{
    [SerializeField]
    LoopListView2 mLoopListView = null;
    TreeViewItemCountMgr mTreeItemCountMgr = new TreeViewItemCountMgr();
    [SerializeField]
    LC_ProgressListHeadItem mStickeyHeadItem = null;
    RectTransform mStickeyHeadItemRf;
    /// <summary>
    /// Set in Awake and compared in UpdateStickeyHeadPos against how much of the top group still
    /// shows.
    /// </summary>
    float mStickeyHeadItemHeight = -1;
    bool isInitListView;
    private void Awake()
    {
        // Removed again in OnDestroy. The scroll listener re-places the sticky header on every
        // content move.
        SingleFramework<MM_Messager>.Instance.AddListener<Msg_DoRefreshProgressListView>(DoRefreshListView);
        mStickeyHeadItemHeight = mStickeyHeadItem.GetComponent<RectTransform>().rect.height;
        mStickeyHeadItemRf = mStickeyHeadItem.gameObject.GetComponent<RectTransform>();
        mStickeyHeadItem.Init(this);
        ScrollRect sr = mLoopListView.transform.GetComponent<ScrollRect>();
        sr.onValueChanged.AddListener(OnScrollContentPosChanged);

        // OnGetItemById scans the children of this transform to find rows by dataId.
        Content = sr.transform.GetChild(0).GetChild(0);
        bar = obj_slide.transform.Find("bar");
    }
    private void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<Msg_DoRefreshProgressListView>(DoRefreshListView);
    }

    private bool DoRefreshListView(GameFramework.Messaging.BaseMessage msgMessage = null)
    {
        Msg_DoRefreshProgressListView msg = (Msg_DoRefreshProgressListView)msgMessage;
        // In the last room the view is hidden and neither the list nor the animations are touched.
        if(LC_PersistentData.Instance.IsLastRoom )
        {
            this.gameObject.SetActive(false);
            return true;
        }
        this.gameObject.SetActive(true);
        if (msg.type == 0)
        {
            // The first type 0 call builds the counts, initialises the list and scrolls to the
            // current progress. Later calls clear and rebuild the counts, resize the list and
            // redraw it before scrolling.
            if (!isInitListView)
            {
                int count = LC_PersistentData.Instance.RoomProgressManager.TreeViewItemCount;
                for (int i = 0; i < count; i++)
                {
                    int itemChildCount = LC_PersistentData.Instance.RoomProgressManager.GetItemDataByIndex(i).ChildCount;
                    mTreeItemCountMgr.AddTreeItem(itemChildCount);
                }
                mLoopListView.InitListView(mTreeItemCountMgr.GetTotalItemAndChildCount(),OnGetItemByIndex);
                isInitListView = true;
                mLoopListView.MovePanelToItemIndex(LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress(), 0);
            }
            else
            {
                mTreeItemCountMgr.Clear();
                int count = LC_PersistentData.Instance.RoomProgressManager.TreeViewItemCount;
                for (int i = 0; i < count; i++)
                {
                    int itemChildCount = LC_PersistentData.Instance.RoomProgressManager.GetItemDataByIndex(i).ChildCount;
                    mTreeItemCountMgr.AddTreeItem(itemChildCount);
                }
                mLoopListView.SetListItemCount(mTreeItemCountMgr.GetTotalItemAndChildCount());
                mLoopListView.RefreshAllShownItem();
                MovePanel();
            }
        }
        else
        {
            mLoopListView.RefreshAllShownItem();
        }
        // unlockIndex holds the id of the row just finished, or int.MaxValue when no unlock is
        // pending. The newly unlocked row is the next id. The reset below keeps the animation from
        // replaying on later refreshes.
        if (LC_PersistentData.Instance.RoomProgressManager.unlockIndex != int.MaxValue)
        {
            int pre = LC_PersistentData.Instance.RoomProgressManager.unlockIndex;
            int current = pre + 1;
             SwichShow(true);
            // Scrolling and effect playback run 0.1 s after this refresh returns.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                MovePanel();
                OnGetItemById(pre, current);
            });
            LC_PersistentData.Instance.RoomProgressManager.unlockIndex = int.MaxValue; //重置为int max
        }
        else
        {
            SwichShow(false);
        }
        UpdateStickeyHeadPos();
        return true;
    }

    /// <summary>
    /// Plays E1 on the row whose dataId is id1 and E2 on the row whose dataId is id2. Only rows
    /// whose object names pass the name test are looked at.
    /// </summary>
    void OnGetItemById(int id1, int id2)
    {
        bool isTrue = false;
        for (int i = 0; i < Content.childCount; i++)
        {
            var item = Content.GetChild(i);
            if (item.gameObject.activeSelf && item.name.Contains("2") || item.name.Contains("3"))
            {
                var itemScripts = item.GetComponent<LC_ProgressListItem>();
                if (itemScripts.dataId == id1)
                {
                    itemScripts.PlayE1(E1);
                    isTrue = true;
                }
                if(itemScripts.dataId == id2)
                {
                    itemScripts.PlayE2(E2);
                    isTrue = true;
                }
            }
        }

        // When a row was found, the progress display shows and the mask is on for 2 s. Then a 2 s
        // scale tween toward one acts as a timer that switches back to the bar. Scrolling during
        // that time kills it without completing, so the bar is not restored.
        if(isTrue)
        {
            SwichShow(false);
            mask.SetActive(true);
            DOVirtual.DelayedCall(2, () =>
            {
                mask.SetActive(false);
                isShow2Second = true;
                transform.DOScale(Vector3.one, 2).OnComplete(() =>{
                    isShow2Second = false;
                    SwichShow(true);
                });
            });
        }

    }

    //将列表移到当前进度item
    public void MovePanel()
    {
        mLoopListView.MovePanelToItemIndex(LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress(), 0);
    }

    /// <summary>
    /// Turns a flat list index into its group through the count manager, then builds a header row
    /// or a child row.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        // Indices outside every group return null.
        TreeViewItemCountData itemCountData = mTreeItemCountMgr.QueryTreeItemByTotalIndex(index);
        if (itemCountData == null)
        {
            return null;
        }
        int itemTreeIndex = itemCountData.mTreeItemIndex;
        LC_ProgressTreeViewItemData itemData = LC_PersistentData.Instance.RoomProgressManager.GetItemDataByIndex(itemTreeIndex);
        if (!itemCountData.IsChild(index))
        {
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
            LC_ProgressListHeadItem itemScript = item.GetComponent<LC_ProgressListHeadItem>();

            // Pooled items are rebound many times, and the guard keeps Init from running on every
            // rebind. The child row's Init adds a click listener.
            if (item.IsInitHandlerCalled == false)
            {
                item.IsInitHandlerCalled = true;
                itemScript.Init(this);
            }
            // UserIntData1 is the group index and UserIntData2 the child index, 0 for headers.
            // UpdateStickeyHeadPos reads these to tell which group a shown row belongs to.
            item.UserIntData1 = itemTreeIndex;
            item.UserIntData2 = 0;
            itemScript.SetItemData(itemTreeIndex, itemData.name);
            InitTitleItem(item.transform, itemData);
            return item;
        }
        else
        {
            int posIndex = itemCountData.GetChildIndex(index);
            LC_ProgressItemData posData = itemData.GetChild(posIndex);
            if (posData == null)
            {
                return null;
            }
            // Names containing "|" use ItemPrefab3, which shows the name split onto several lines.
            if(posData.name.Contains("|"))
            {
                LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab3");
                LC_ProgressListItem itemScript = item.GetComponent<LC_ProgressListItem>();
                if (item.IsInitHandlerCalled == false)
                {
                    item.IsInitHandlerCalled = true;
                    itemScript.Init();
                }
                item.UserIntData1 = itemTreeIndex;
                item.UserIntData2 = posIndex;
                itemScript.SetItemData(posData, itemTreeIndex, posIndex,true);
                return item;
            }
            else
            {
                LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab2");
                LC_ProgressListItem itemScript = item.GetComponent<LC_ProgressListItem>();

                if (item.IsInitHandlerCalled == false)
                {
                    item.IsInitHandlerCalled = true;
                    itemScript.Init();
                }
                item.UserIntData1 = itemTreeIndex;
                item.UserIntData2 = posIndex;
                itemScript.SetItemData(posData, itemTreeIndex, posIndex, false);
                return item;
            }

        }
    }

    void InitTitleItem(Transform item, LC_ProgressTreeViewItemData data)
    {
        Text text = item.Find("textName").GetComponent<Text>();
        text.text = data.name;
    }

    void OnScrollContentPosChanged(Vector2 pos)
    {
        // A scroll during the 2 s timer kills the pending switch back to the bar.
        if(isShow2Second)
        {
            isShow2Second = false;
            transform.DOKill(false);
        }
        UpdateStickeyHeadPos();
    }

    //更新竖排背景，竖排背景与第一个可视item的父节点关联
    void UpdateStickeyHeadPos()
    {
        // Finds the shown row that crosses the viewport top (y 0) by walking rows down from the
        // first one. If that row's group is expanded and has children, the header for that group
        // is shown pinned at the top.
        bool isStickeyActive = mStickeyHeadItem.gameObject.activeSelf;
        int shownCount = mLoopListView.ShownItemCount;
        if (shownCount == 0)
        {
            if(isStickeyActive)
            {
                mStickeyHeadItem.gameObject.SetActive(false);
            }
            return;
        }
        LoopListViewItem2 item = mLoopListView.GetShownItemByIndex(0);
        Vector3 v = mLoopListView.GetItemCornerPosInViewPort(item, ItemCornerEnum.LeftTop);
        LoopListViewItem2 curTopItem = null;
        float topY = v.y;
        float bottomY = topY - item.ItemSizeWithPadding;
        int curTopItemIndex = -1;
        // If the first row's top is at or below the viewport top, no group is cut off and no
        // sticky header is needed.
        if (topY <= 0)
        {
            if(isStickeyActive)
            {
                mStickeyHeadItem.gameObject.SetActive(false);
            }
            return;
        }
        // A first row straddling the top is the top row. Otherwise the loop steps each row's top
        // and bottom down by its size until one spans 0.
        if (bottomY < 0)
        {
            curTopItem = item;
            curTopItemIndex = 0;
        }
        else
        {
            for (int i = 1; i < shownCount; ++i)
            {
                LoopListViewItem2 curItem = mLoopListView.GetShownItemByIndexWithoutCheck(i);
                topY = bottomY;
                bottomY = topY - curItem.ItemSizeWithPadding;
                if (topY >= 0 && bottomY <= 0)
                {
                    curTopItem = curItem;
                    curTopItemIndex = i;
                    break;
                }
            }
        }
        if (curTopItem == null)
        {
            if(isStickeyActive)
            {
                mStickeyHeadItem.gameObject.SetActive(false);
            }
            return;
        }
        int curItemTreeIndex = curTopItem.UserIntData1;
        int curItemChildIndex = curTopItem.UserIntData2;
        TreeViewItemCountData curItemCountData = mTreeItemCountMgr.GetTreeItem(curItemTreeIndex);
        if (curItemCountData == null)
        {
            if(isStickeyActive)
            {
                mStickeyHeadItem.gameObject.SetActive(false);
            }
            return;
        }
        // Collapsed or childless groups get no sticky header.
        if (curItemCountData.mIsExpand == false || curItemCountData.mChildCount == 0)
        {
            if(isStickeyActive)
            {
                mStickeyHeadItem.gameObject.SetActive(false);
            }
            return;
        }

        if(!isStickeyActive)
        {
            mStickeyHeadItem.gameObject.SetActive(true);
        }
        // The header is rebound only when the top group changes.
        if (mStickeyHeadItem.TreeItemIndex != curItemTreeIndex)
        {
            LC_ProgressTreeViewItemData itemData = LC_PersistentData.Instance.RoomProgressManager.GetItemDataByIndex(curItemTreeIndex);
            mStickeyHeadItem.SetItemData(curItemTreeIndex, itemData.name);
        }
        mStickeyHeadItem.gameObject.transform.localPosition = Vector3.zero;
        // Adds up how far the top group's rows reach below the viewport top, less the last row's
        // padding. Once that reaches the header height, the header stays at rest.
        float curBottomBound = -bottomY;
        float listPadding = curTopItem.Padding;
        if (curBottomBound - listPadding >= mStickeyHeadItemHeight)
        {
            return;
        }
        for (int i = curTopItemIndex + 1; i < shownCount; i++)
        {
            LoopListViewItem2 curItem = mLoopListView.GetShownItemByIndexWithoutCheck(i);
            if (curItem.UserIntData1 != curItemTreeIndex)
            {
                break;
            }
            curBottomBound += curItem.ItemSizeWithPadding;
            listPadding = curItem.Padding;
            if (curBottomBound - listPadding >= mStickeyHeadItemHeight)
            {
                return;
            }
        }
        // Near the end of a group, the header is raised by the shortfall. For example, a height of
        // 60 against 40 px of remaining rows gives a shift of 20, so the header moves up out of
        // the way.
        float deltaValue = mStickeyHeadItemHeight - (curBottomBound - listPadding);
        mStickeyHeadItemRf.anchoredPosition3D = new Vector3(0, deltaValue, 0);
    }

    [SerializeField]
    Sprite[] m_sprite;

    public Sprite GetSprite(int id)
    {
        // Index 0 holds the gray sprite, so ids shift by one and are clamped to the last sprite.
        // For example, id 0 gives index 1, and any id past the end gives the last index.
        id = Mathf.Clamp(id = id + 1,1,m_sprite.Length-1);
        return m_sprite[id];
    }


    public Sprite GetGraySprite()
    {
        return m_sprite[0];
    }
    Transform bar;
    void InitBar()
    {
    }

    Transform Content;

    /// <summary>
    /// True only while the 2 s timer after the unlock effects is running.
    /// </summary>
    bool isShow2Second;

    //切换progress显示方式
    public void SwichShow(bool showBar)
    {
        obj_slide.SetActive(showBar);
        obj_progress.SetActive(!showBar);
    }
}
