/*
 * Fills one class row in the list: title, student count, up to three course entries, and a row
 * height matched to the number of courses. Init wires the button and sub-items once per pooled
 * row. SetItemData then runs on each reuse and stores the row index that ClickStudent later uses
 * to fetch the class data again and open the student view.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public partial class TC_ClassViewItem : MonoBehaviour
{
    [Header("Text")]
    [SerializeField] private Text txt_title;
    [SerializeField] private Text txt_count;
    [Header("Btn")]
    [SerializeField] private Button btn_goStudent;
    [Header("Ohter")]
    [SerializeField] private TC_ClassItem item1;
    [SerializeField] private TC_ClassItem item2;
    [SerializeField] private TC_ClassItem item3;

    /// <summary>
    /// Row heights for 1, 2 and 3 courses, indexed by course count minus one.
    /// </summary>
    private float[] rectTransformVerticalSize = new float[3] { 463, 716, 1000 };
    /// <summary>
    /// Stays -1 until SetItemData stores this row's index.
    /// </summary>
    private int mItemDataIndex = -1;

    private RectTransform rt;

    public void Init()
    {
        rt = gameObject.GetComponent<RectTransform>();
        btn_goStudent.onClick.AddListener(ClickStudent);

        item1.Init();
        item2.Init();
        item3.Init();

        //起始高度重置为960
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 960);
    }

    public void SetItemData(TC_ClassData itemData, int itemIndex)
    {
        this.mItemDataIndex = itemIndex;

        txt_title.text = itemData.Title;
        txt_count.text = itemData.Amount.ToString();
        SetStudentAmount(itemData);

        TC_ClassItem[] allItems = new TC_ClassItem[] { item1, item2, item3 };
        // Expects 1 to 3 courses: more would run past allItems, and zero would index the height
        // table at -1. item1 is never hidden here.
        for (int i = 0; i < itemData.CourseData.Length; i++)
        {
            allItems[i].SetItemData(itemData.CourseData[i], itemIndex, i);
        }
        // Hides the second and third slots when the class has fewer courses, since a reused row
        // may still show earlier course data.
        item2.gameObject.SetActive(itemData.CourseData.Length >= 2);
        item3.gameObject.SetActive(itemData.CourseData.Length >= 3);

        //设置长度
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rectTransformVerticalSize[itemData.CourseData.Length - 1]);
    }

    private void SetStudentAmount(TC_ClassData itemData)
    {
        int amount = itemData.Amount;
        if (amount == 0)
        {
            txt_student.SetActive(false);
            txt_count.gameObject.SetActive(false);
            NullMask.SetActive(true);
            studentNull.SetActive(true);
            // Stretches the empty mask's first child across all course slots; two courses, for
            // example, give a scale of 2.
            NullMask.transform.GetChild(0).localScale = Vector3.one * itemData.CourseData.Length;
        }
        else
        {
            txt_student.SetActive(true);
            txt_count.gameObject.SetActive(true);
            NullMask.SetActive(false);
            studentNull.SetActive(false);
        }
    }

    private void ClickStudent()
    {
        // Looks the data up again by the stored index instead of keeping the object, and stops for
        // classes with no students.
        TC_ClassData itemData = TC_ClassDataMgr.Get.GetItemDataByIndex(mItemDataIndex);
        if (itemData.Amount == 0)
        {
            return;
        }

        // Shows the student view under the hall's parent, then initializes it with this class
        // index and 0.
        SingleFrameworkWithPrefab<TC_StudentView>.simpleShow(SingleFrameworkWithPrefab<TC_Hall>.Inst.transform.parent, null);

        SingleFrameworkWithPrefab<TC_StudentView>.Inst.InitView(mItemDataIndex, 0);
    }
}
