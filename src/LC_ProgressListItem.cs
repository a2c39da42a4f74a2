/*
 * Shows one child row of the progress list as finished, locked, selected or current. The state
 * comes from comparing the row's id with the unlock progress and the selected progress in
 * RoomProgressManager. SetItemData sets the state and stores the indices that OnClicked uses to
 * fetch the data again. A click on a finished or current row selects it and sends a type 1 refresh
 * message. PlayE1 and PlayE2 animate the rows involved in an unlock.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class LC_ProgressListItem : MonoBehaviour
{
    [SerializeField]
    Text m_txt_name;

    public LC_ProgressListItem()
    {
        // -1 marks a row not yet bound by SetItemData.
        mItemDataIndex = -1;
        mChildDataIndex = -1;
    }

    /// <summary>
    /// Id 0 always counts as finished. For example, with unlock progress 3, ids 0–2 are finished, 3
    /// is current and 4 and up are locked.
    /// </summary>
    bool IsFinish(int id)
    {
        return id == 0 || LC_PersistentData.Instance.RoomProgressManager.GetUnlockProgress() > id;
    }

    bool IsCurrent(int id)
    {
        return LC_PersistentData.Instance.RoomProgressManager.GetUnlockProgress() == id;
    }

    bool IsSelect(int id)
    {
        // Before anything is unlocked, row 0 counts as selected whatever the selected progress is.
        if (LC_PersistentData.Instance.RoomProgressManager.GetUnlockProgress() == 0 && id == 0)
        {
            return true;
        }
        return LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress() == id;
    }
    int mItemDataIndex;
    int mChildDataIndex;

    public void Init()
    {
        var btn = transform.GetChild(0).GetComponent<Button>();
        btn.onClick.AddListener(OnClicked);
    }
    /// <summary>
    /// The visible state objects decide the reaction, and the select check comes first, so a
    /// selected row ignores clicks even while it is current.
    /// </summary>
    void OnClicked()
    {
        var loopItem = this.GetComponent<SuperScrollView.LoopListViewItem2>();
        var itemData = LC_PersistentData.Instance.RoomProgressManager.GetItemChildDataByIndex(mItemDataIndex, mChildDataIndex);
        if(itemData == null)
        {
            return;
        }
        bool isFinish = IsFinish(itemData.id);
        bool isCurrent = IsCurrent(itemData.id);
        bool isSelect = IsSelect(itemData.id);
        if(m_obj_select.activeSelf)
        {
            return;
        }
        if(m_obj_lock.activeSelf)
        {
            // isAning blocks a new pulse and tip until both 0.15 s tweens, up to 1.2 and back to
            // 1, have completed.
            if(isAning)
            {
                return;
            }
            SingleFrameworkWithPrefab<LC_GameHall>.Instance.ShowTip2Type(LC_ShowTipType.ProgressLock);
            isAning = true;
            m_obj_lock.transform.DOScale(Vector3.one * 1.2f, 0.15f).OnComplete(() =>
            {
                m_obj_lock.transform.DOScale(Vector3.one, 0.15f).OnComplete(() =>
                {
                    isAning = false;
                });
            });
        }
        else if (m_obj_finish.activeSelf)
        {
            SetSelcet(itemData.id);
        }
        else if(m_obj_current.activeSelf)
        {
            SetSelcet(itemData.id);
        }
    }

    void SetSelcet(int id)
    {
        // Reselecting the selected progress sends no refresh message.
        if(id == LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress())
        {
            return;
        }
        LC_PersistentData.Instance.RoomProgressManager.SelectCurrentProgress(id);
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_DoRefreshProgressListView(1));
    }

    /// <summary>
    /// The flags overlap, so each object gets its own condition. A row that is current and also
    /// selected shows the select object over the current one, with the current Image hidden.
    /// </summary>
    public void SetItemData(LC_ProgressItemData itemData, int itemIndex, int childIndex, bool isItemPrefab3)
    {
        mItemDataIndex = itemIndex;
        mChildDataIndex = childIndex;

        bool isFinish = IsFinish(itemData.id);
        bool isCurrent = IsCurrent(itemData.id);
        bool isSelect = IsSelect(itemData.id);
        dataId = itemData.id;
        m_txt_name.gameObject.SetActive(isFinish || isSelect || isCurrent);
        // The "|" becomes a line break only for ItemPrefab3 rows and only while the label is
        // shown.
        if(isItemPrefab3 && m_txt_name.gameObject.activeSelf)
        {
            m_txt_name.text = itemData.name.Replace("|", "\n");
        }
        else
        {
            m_txt_name.text = itemData.name;
        }

        m_obj_finish.SetActive(isFinish && !isSelect && !isCurrent);
        m_obj_lock.SetActive(!isFinish && !isSelect && !isCurrent);
        m_obj_select.SetActive(isFinish && isSelect);
        m_obj_current.SetActive(isCurrent);
        if (isCurrent && isSelect)
        {
            m_obj_select.SetActive(true);
            m_obj_current.GetComponent<Image>().enabled = false;
        }
        else if (m_obj_current.activeSelf)
        {
            m_obj_current.GetComponent<Image>().enabled = true;
        }
    }
    /// <summary>
    /// OnGetItemById in LC_ProgressListView matches on this to find the rows to animate.
    /// </summary>
    public int dataId;
    bool isAning;

    /// <summary>
    /// After 0.5 s the row turns finished and plays "idle2" once, then loops "idle". The effect
    /// hides 0.7 s after that.
    /// </summary>
    public void PlayE1(GameObject e1)
    {
        m_obj_finish.SetActive(false);
        m_obj_lock.SetActive(false);
        m_obj_select.SetActive(false);
        m_obj_current.SetActive(true);
        e1.SetActive(true);
        e1.transform.SetParent(m_obj_current.transform.GetChild(0));
        e1.transform.localPosition = Vector3.zero;
        DOVirtual.DelayedCall(0.5f, () =>
        {
            m_obj_current.SetActive(false);
            m_obj_finish.SetActive(true);
            var obj = m_obj_finish.transform.GetChild(0);
            var anim = obj.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState;
            anim.SetAnimation(0, "idle2", false);
            anim.AddAnimation(0, "idle", true, 0);

            DOVirtual.DelayedCall(0.7f, () =>
            {
                e1.SetActive(false);
            });
        }); 
    }
    public void PlayE2(GameObject e1)
    {
        m_obj_finish.SetActive(false);
        m_obj_select.SetActive(false);
        m_obj_current.SetActive(false);
        m_txt_name.gameObject.SetActive(false);
        m_obj_lock.SetActive(true);
        // The lock shakes for 1 s. Half a second later the row shows current, select and its
        // label.
        m_obj_lock.transform.DOShakePosition(1, new Vector3(10, 10, 0), 10, 90, false).OnComplete(() =>
        {
            DOVirtual.DelayedCall(0.5f, () =>
            {
                m_obj_lock.SetActive(false);
                m_obj_current.SetActive(true);
                m_obj_select.SetActive(true);
                m_txt_name.gameObject.SetActive(true);
            });
        });
    }
}
