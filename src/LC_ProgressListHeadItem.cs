/*
 * Shows the header of one group in the progress list. It uses the group's sprite from
 * LC_ProgressListView when RoomProgressManager reports that mode as unlocked, and a gray sprite
 * otherwise. Init must be given the list view before SetItemData, which needs it for the sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class LC_ProgressListHeadItem : MonoBehaviour
{
    [SerializeField]
    private Text m_text;
    [SerializeField]
    private Image m_bg;

    private LC_ProgressListView listView;

    int mTreeItemIndex = -1;
    public int TreeItemIndex
    {
        get
        {
            return mTreeItemIndex;
        }
    }

    public void Init(LC_ProgressListView _listView)
    {
        listView = _listView;
    }

    public void SetItemData(int treeItemIndex, string name)
    {
        mTreeItemIndex = treeItemIndex;
        m_text.text = name;
        if (LC_PersistentData.Instance.RoomProgressManager.IsModeUnlock(mTreeItemIndex))
        {
            m_bg.sprite = listView.GetSprite(mTreeItemIndex);
        }
        else
        {
            m_bg.sprite = listView.GetGraySprite();
        }
    }

}
