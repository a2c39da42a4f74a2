/*
 * Shows a class list screen: a top bar with the school name and an optional school icon loaded
 * over HTTP, and a recycled scrolling list whose rows come from TC_ClassDataMgr. Awake starts with
 * the empty placeholder visible. InitListView later swaps the placeholder for the list, once,
 * based on the item count at that moment. The list is fed on demand by OnGetItemByIndex, which
 * builds one TC_ClassViewItem per data row plus a trailing "EndItem" row.
 */
using LitJson;
using SuperScrollView;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class TC_ClassView : MonoBehaviour
{
    [SerializeField] private Transform empty;
    [SerializeField] private LoopListView2 mLoopListView;
    [SerializeField] private RawImage icon;

    /// <summary>
    /// Set once InitListView has run, so later calls neither rebuild the list nor read the item
    /// count again.
    /// </summary>
    private bool isInitListView = false;

    private void Awake()
    {
        empty.gameObject.SetActive(true);
        mLoopListView.gameObject.SetActive(false);
    }

    public void InitTopBar()
    {
        Transform tfTopBar = transform.Find("topBar");
        Text txt_schoolName = tfTopBar.Find("txt_school").GetComponent<Text>();
        txt_schoolName.text = TC_TeacherAndSchoolInfo.SchoolName;

        if (string.IsNullOrEmpty(TC_TeacherAndSchoolInfo.SchoolIcon))
        {
            icon.gameObject.SetActive(false);
        }
        else
        {
            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, TC_TeacherAndSchoolInfo.SchoolIcon, (tex) =>
            {
                icon.texture = tex;
                icon.gameObject.SetActive(true);
                //圆角
                icon.GetComponent<ImageWithRoundedCorners>().Refresh();
            }, gameObject);

            //调整位置
            float iconWidth = Mathf.Clamp(GetStrLength(txt_schoolName.text), 0, 14.5f);
            // Moves the icon left by 33 units per estimated character, with the estimate clamped
            // to 14.5. For example, "AB中" estimates 3.44, which moves the icon 113.52 units; the
            // new position keeps x only and sets y and z to 0.
            var localPos = icon.transform.localPosition;
            icon.transform.localPosition = new Vector3(localPos.x - 33 * iconWidth, 0f);
        }
    }


    /// <summary>
    /// Estimates display width in character units. ASCIIEncoding turns each non-ASCII character
    /// into '?' (byte 63), which counts 1.44, while every other byte counts 1, so a literal '?'
    /// also counts 1.44; null or empty gives 0.
    /// </summary>
    private static float GetStrLength(string str)
    {
        if (string.IsNullOrEmpty(str)) return 0;

        ASCIIEncoding ascii = new ASCIIEncoding();
        float tempLen = 0;
        byte[] s = ascii.GetBytes(str);
        for (int i = 0; i < s.Length; i++)
        {
            if ((int)s[i] == 63)
            {
                tempLen += 1.44f;
            }
            else
            {
                tempLen += 1f;
            }
        }
        return tempLen;
    }

    #region ListView

    // 初始化列表控件.
    public void InitListView()
    {
        if (isInitListView == false)
        {
            mLoopListView.transform.localScale = Vector3.one;

            // With no data the placeholder stays shown and the list is never initialized.
            if (TC_ClassDataMgr.Get.TotalItemCount == 0)
            {
                empty.gameObject.SetActive(true);
                mLoopListView.gameObject.SetActive(false);
            }
            else
            {
                // One extra slot is reserved for the tail row that OnGetItemByIndex returns at
                // index TotalItemCount.
                mLoopListView.InitListView(TC_ClassDataMgr.Get.TotalItemCount + 1, OnGetItemByIndex);
                mLoopListView.gameObject.SetActive(true);
                empty.gameObject.SetActive(false);
            }

            isInitListView = true;
        }
    }

    // 刷新列表.(显示的item会刷新，隐藏的需手动上下滚动刷新一下即可)
    public void RefreshViewList()
    {
        mLoopListView.RefreshAllShownItem();
    }

    //这个函数替代了数据源数组
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= TC_ClassDataMgr.Get.TotalItemCount + 1)
        {
            return null;
        }

        if (index == TC_ClassDataMgr.Get.TotalItemCount) //尾部预留
        {
            LoopListViewItem2 tail = listView.NewListViewItem("EndItem");
            return tail;
        }

        TC_ClassData itemData = TC_ClassDataMgr.Get.GetItemDataByIndex(index);
        // Returning null for a missing row leaves that slot unbuilt.
        if (itemData == null)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
        TC_ClassViewItem itemScript = item.GetComponent<TC_ClassViewItem>();
        // Rows are pooled and reused, so this flag makes Init, which adds the button listener, run
        // once per row object, while SetItemData runs on every fetch.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(itemData, index);
        return item;
    }
    #endregion

    /// <summary>
    /// Does the same texture assignment and corner refresh as the load callback inside InitTopBar.
    /// </summary>
    private void OnSchoolIconLoaded(Texture2D tex)
    {
        icon.texture = tex;
        icon.gameObject.SetActive(true);
        //圆角
        icon.GetComponent<ImageWithRoundedCorners>().Refresh();
    }
}
