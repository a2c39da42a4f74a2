/*
 * Shows one row of the ranking list: name, level, rank badge or number, and head icon. Init must
 * run once before SetItemData, because it looks up the child components by path and wires the head
 * icon button. That button opens the info panel for whichever entry SetItemData stored last.
 */
using UnityEngine;
using UnityEngine.UI;

public class LC_PlayerRankListItem : MonoBehaviour
{
    private Text nameText;
    private Text indexText;
    private LC_LevelItem levelItem;
    GameObject[] indexIcons;

    int mItemDataIndex = -1;

    private LC_RankSiteInfo m_info;
    LC_HeadIcon m_headIcon;

    public void Init()
    {
        nameText = transform.GetChild(0).GetComponent<Text>();
        indexText = transform.Find("textIndex").GetComponent<Text>();
        var indexIcon = transform.Find("index_icon");
        levelItem = transform.Find("level_item").GetComponent<LC_LevelItem>();
        indexIcons = new GameObject[indexIcon.childCount];
        for (int i = 0; i < indexIcon.childCount; i++)
        {
            indexIcons[i] = indexIcon.GetChild(i).gameObject;
        }
        m_headIcon= transform.Find("headIcon").GetComponent<LC_HeadIcon>();
        transform.Find("headIcon/mask").GetComponent<Button>().onClick.AddListener(()=> {
            // m_info is read when the button is clicked, not when it is wired, so a reused row
            // opens the player it currently shows.
            SingleFrameworkWithPrefab<LC_Players>.Instance.OpenInfoPanel(m_info.playerInfo);
        });
    }

    void SetLevelItem(LC_PlayerInfo info)
    {
        levelItem.InitItem(info.level);
    }

    void SetIndex(int _index)
    {
        // Ranks 0 to 2 show the first, second or third badge under their shared parent. Higher
        // ranks hide the badges and print the 1-based number, e.g. rank 3 shows 4.
        if (_index > 2)
        {
            indexIcons[0].transform.parent.gameObject.SetActive(false);
            indexText.gameObject.SetActive(true);
            indexText.text = (++_index).ToString();
        }
        else
        {
            indexIcons[0].transform.parent.gameObject.SetActive(true);
            indexText.gameObject.SetActive(false);
            indexIcons[0].SetActive(_index == 0);
            indexIcons[1].SetActive(_index == 1);
            indexIcons[2].SetActive(_index == 2);
        }
    }

    public void SetItemData(LC_RankSiteInfo itemData, int itemIndex)
    {
        m_info = itemData;
        mItemDataIndex = itemIndex;
        nameText.text = itemData.playerInfo.name;
        SetLevelItem(itemData.playerInfo);
        SetIndex(itemData.rank);
        m_headIcon.InitItem(itemData.playerInfo.headIcon);
    }
}
