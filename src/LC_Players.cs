/*
 * Drives the ranking panel: a recycling LoopListView2 of LC_PlayerRankListItem rows, the viewer's
 * own row, and an info panel for a tapped player. lC_PlayerRankDataMgr calls InitRanking after
 * each load. The list then pulls rows on demand through OnGetItemByIndex, which reads entries from
 * the data manager by index. Show and Hide toggle visibility by scaling the transform, not by
 * deactivating it.
 */
using DG.Tweening;
using SuperScrollView;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LC_Players : SingleFrameworkWithPrefab<LC_Players>
{
    public LoopListView2 mLoopListView; //LoopListView对象  
    [SerializeField] Transform m_PlayerInfoPanel;
    Transform m_PlayerInfoPanelBg;
    [SerializeField] LC_HeadIcon m_PlayerHead;
    [SerializeField] LC_LevelIcon m_LevelIcon;
    [SerializeField] Text m_txt_name;
    [SerializeField] Text m_txt_selfRank;
    [HideInInspector] public bool IsOpenInfoPanel;
    bool isInitRank = false;
    void Start()
    {
        // The info panel's first child is its background, which OpenInfoPanel mirrors depending on
        // side.
        m_PlayerInfoPanelBg = m_PlayerInfoPanel.GetChild(0);
        C_EventTrigger.Add_PointEvent(transform.Find("LC_Players/rank/userinfo").gameObject, C_TriggerType_Point.PointerDown, Btn_OnLogin);
    }

    public void Hide()
    {
        // Scaling to zero hides the panel while it stays active.
        transform.localScale = Vector3.zero;
    }
    public void SetUserInfo()
    {
        var tr = transform.GetChild(0).Find("rank");
        var userinfo = tr.Find("userinfo");
        Text name = userinfo.Find("name").GetComponent<Text>();
        LC_HeadIcon head = userinfo.Find("headIcon").GetComponent<LC_HeadIcon>();
        LC_LevelItem levelItem = userinfo.transform.Find("level_item").GetComponent<LC_LevelItem>();
        name.text = "我";
        m_txt_selfRank.text = lC_PlayerRankDataMgr.Get.SelfRank;
        head.InitItem(LC_PersistentData.Instance.SelfInfo.headIcon);
        levelItem.InitItem(LC_PersistentData.Instance.SelfInfo.level);
    }

    private void Btn_OnLogin(PointerEventData p)
    {
        // Tapping the own row does nothing for registered users. Others start login, and when it
        // completes the character selection UI is refreshed.
        if (Global.userInfo.IsRegister) return;
        SingleFrameworkWithPrefab<LC_GameHall>.Inst.Login(() => {
            SingleFrameworkWithPrefab<LC_SelectCharacter>.Inst.UpdateItemUI();
        });
    }

    public void Show()
    {
        // Scroll goes back to the top on every show; before the first InitRanking this does
        // nothing.
        JumpScrollToStart();
        transform.localScale = Vector3.one;
    }

    public void InitRanking()
    {
        // The list view is created once with the count of the first load; later refreshes update
        // the item count, the rank text and scroll.
        if (!isInitRank)
        {
            ///设置ListView的总Item数量,以及itempool初始化时要创建的Item数量  
            ///itempool初始化时创建3个Item,随着listview的滚动,  
            ///会不断的从itempool取出重用Item,如果itempool没有可用的Item,会再新创建  
            ///从而保证itempool的Item总数量等于listview一屏能显示的Item数量,而不会知道要创建的总Item数量  
            mLoopListView.InitListView(lC_PlayerRankDataMgr.Get.TotalItemCount, OnGetItemByIndex);
            isInitRank = true;
        }
        else
        {
            mLoopListView.SetListItemCount(lC_PlayerRankDataMgr.Get.TotalItemCount, false);
            mLoopListView.RefreshAllShownItem();
        }
        m_txt_selfRank.text = lC_PlayerRankDataMgr.Get.SelfRank;
        JumpScrollToStart();
    }

    /// <summary>  
    /// 当Item显示之前触发  
    /// </summary>  
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        // Out-of-range indexes and missing entries return null, so no row is built for them.
        if (index < 0 || index >= lC_PlayerRankDataMgr.Get.TotalItemCount)
        {
            return null;
        }

        LC_RankSiteInfo itemData = lC_PlayerRankDataMgr.Get.GetItemDataByIndex(index);
        if(itemData==null)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
        LC_PlayerRankListItem itemScript = item.GetComponent<LC_PlayerRankListItem>();

        // Rows come from the view's pool and can be reused, so Init runs only the first time a
        // pooled item is handed out, while SetItemData runs every time.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(itemData, index);
        return item;
    }

    public void OpenInfoPanel(LC_PlayerInfo _info)
    {
        m_PlayerInfoPanel.gameObject.SetActive(true);
        var playerPos = transform.localPosition;
        // When the panel sits left of its parent's origin, the info panel opens at one fixed
        // offset with a normal background. Otherwise it opens at another offset, with the
        // background mirrored on x and shifted by 50.
        if(playerPos.x<0)
        {
            m_PlayerInfoPanel.localPosition = new Vector3(-278, 82, 0);
            m_PlayerInfoPanelBg.localScale = Vector3.one;
            m_PlayerInfoPanelBg.localPosition = Vector3.zero;
        }
        else
        {
            m_PlayerInfoPanel.localPosition = new Vector3(-1138, 82, 0);
            m_PlayerInfoPanelBg.localScale = new Vector3(-1, 1, 1);
            m_PlayerInfoPanelBg.localPosition = new Vector3(-50, 0, 0);
        }
        m_PlayerHead.InitItem(_info.headIcon);
        m_txt_name.text = _info.name;
        m_LevelIcon.Init(_info.level, _info.starCount, _info.sex);

        // IsOpenInfoPanel becomes true only 0.2 s after opening, so a CloseInfoPanel call within
        // that time does nothing and the panel stays open.
        DOVirtual.DelayedCall(.2f, () =>
        {
            IsOpenInfoPanel = true;
        });
    }

    public void CloseInfoPanel()
    {
        if (IsOpenInfoPanel)
        {
            IsOpenInfoPanel = false;
            m_PlayerInfoPanel.gameObject.SetActive(false);
        }
    }

    void JumpScrollToStart()
    {
        if (isInitRank)
        {
            mLoopListView.MovePanelToItemIndex(0, 0);
        }
    }
}
