/*
 * Builds the course screen. Start asks TC_CourseMgr for the home course data, then Init fills the
 * header, the grade list and the chapter buttons. Picking a grade loads its courses and reruns
 * Init; picking a chapter points currzjinfo at it and sizes the course list to its lectures. The
 * list makes TC_CourseItem cards on demand, passing each lesson with the one before it.
 * Global.Last_Grade and Global.Last_ZJ hold the selected grade and chapter across rebuilds.
 */
using LitJson;
using SuperScrollView;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class TC_CourseView : SingleFrameworkWithPrefab<TC_CourseView>
{
    private LoopListView2 CourseListView;  //课程列表
    private LoopListView2 GradeListView;//年级列表

    private int TotalItemCount = 10;//列表内容总数
    /// <summary>
    /// Shows the grade name; TC_CourseItem copies its text into lecture_data_name.
    /// </summary>
    public Text txt_school;  //名称

    private Text Text_Count;
    private JsonData currzjinfo;
    /// <summary>
    /// Keeps the grade list from being initialised again when Init reruns after a grade change.
    /// </summary>
    private bool iszjinit = false;

    public Transform ZjItem_Content = null;


    void Start()
    {
        // Resets the flag that TC_CourseItem sets before opening a lesson.
        GlobalFunManager.isPartToWorld = false;

        U.Log("======初始化");

        //uic
        Text_Count = transform.Find("topBar/studentAmount/Text_Count").gameObject.GetComponent<Text>();

        txt_school = transform.Find("topBar/txt_school").gameObject.GetComponent<Text>();

        CourseListView = transform.Find("CourseListView").gameObject.GetComponent<LoopListView2>();
        GradeListView = transform.Find("Grade_Obj/GradeListView").gameObject.GetComponent<LoopListView2>();

        SingleFramework<TC_CourseMgr>.Instance.get_home_course_show(()=>
        {
            Init();
        },false);
            
    }

    void Init()
    {
        // The empty placeholder shows only when there are no grades, and then nothing else is
        // filled in.
        transform.Find("empty").gameObject.SetActive(SingleFramework<TC_CourseMgr>.Instance.All_Course_Info.Count == 0);

        if (SingleFramework<TC_CourseMgr>.Instance.All_Course_Info.Count == 0)
        {
            return;
        }

        txt_school.text = SingleFramework<TC_CourseMgr>.Instance.All_Course_Info[Global.Last_Grade]["name"].ToString();

        Text_Count.text = string.Format("共{0}节课",SingleFramework<TC_CourseMgr>.Instance.GetLeCount());
        
        if (!iszjinit)
        {
            GradeListView.InitListView(SingleFramework<TC_CourseMgr>.Instance.All_Course_Info.Count, OnGetGradeItemByIndex);
            iszjinit = true;
        }

        InitZjUI();

    }

    /// <summary>
    /// 初始化章节
    /// </summary>
    void InitZjUI()
    {
        // Iterating backwards keeps child indices valid while destroying; inactive children are
        // skipped, so only the spawned, active chapter buttons are removed.
        for (int i = ZjItem_Content.childCount - 1; i >= 0; i--)
        {
            if(ZjItem_Content.GetChild(i).gameObject.activeSelf)
            {
                GameObject.DestroyImmediate(ZjItem_Content.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < SingleFramework<TC_CourseMgr>.Instance.GetZjCount(); i++)
        {
            Transform trans = GameObject.Instantiate(ZjItem.transform, ZjItem_Content);
            trans.gameObject.SetActive(true);
            TC_ZJItem obj = trans.GetComponent<TC_ZJItem>();
            // Copied per pass so each click lambda captures its own chapter number.
            int index = i;
            JsonData zjinfo = SingleFramework<TC_CourseMgr>.Instance.GetZJInInfo(index);
            obj.SetItemData(zjinfo,index,()=> { OnZjClick(index); },Global.Last_ZJ);
        }
    }

    /// <summary>
    /// 初始化年级
    /// </summary>
    LoopListViewItem2 OnGetGradeItemByIndex(LoopListView2 listView, int index)
    {
        // Out-of-range indices and null grades yield no item.
        if (index < 0 || index >= SingleFramework<TC_CourseMgr>.Instance.All_Course_Info.Count)
        {
            return null;
        }
        JsonData grade = SingleFramework<TC_CourseMgr>.Instance.All_Course_Info[index];

        if (grade == null)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
        TC_GradeItem obj = item.GetComponent<TC_GradeItem>();

        // Init runs only for a newly made pooled item; SetItemData runs on every reuse.
        if (!item.IsInitHandlerCalled)
        {
            item.IsInitHandlerCalled = true;

            obj.Init();
        }

        obj.SetItemData(grade, index,()=> { OnGradeClick(index); },Global.Last_Grade);
    

        return item;
    }

    /// <summary>
    /// 年级按钮点击事件
    /// </summary>
    /// <param name="index"></param>
    void OnGradeClick(int index)
    {
        JsonData grade = SingleFramework<TC_CourseMgr>.Instance.All_Course_Info[index];
        transform.Find("Grade_Obj").gameObject.SetActive(false);

        // Reselecting the current grade only closes the grade panel.
        if (SingleFramework<TC_CourseMgr>.Instance.Curr_id == grade["id"].GetValue<int>())
        {
            return;
        }

        SingleFramework<TC_CourseMgr>.Instance.Curr_id = grade["id"].GetValue<int>();
        SingleFramework<TC_CourseMgr>.Instance.new_lessons = grade["new_lessons"].GetValue<int>();
       

        // The selection globals change only once the course info arrives, and the chapter resets
        // to 0.
        SingleFramework<TC_CourseMgr>.Instance.GetCourse_Info(()=>
        {
            Global.Last_Grade = index;
            Global.Last_ZJ = 0;
            Init();
            txt_school.text = grade["name"].ToString();
        },false);
    }

    /// <summary>
    /// 章节点击
    /// </summary>
    /// <param name="index"></param>
    void OnZjClick(int index)
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        
        currzjinfo = SingleFramework<TC_CourseMgr>.Instance.GetZJInInfo(index);

        if (currzjinfo != null)
        {
            Global.Last_ZJ = index;

            // The first chapter click creates the list; later ones resize it and redraw the items
            // already shown.
            if (isinit_CourseList)
            {
                CourseListView.SetListItemCount(currzjinfo["lectures"].Count,true);
                CourseListView.RefreshAllShownItem();
            }
            else
            {
                CourseListView.InitListView(currzjinfo["lectures"].Count, OnGetItemByIndex);
            }


        }

        isinit_CourseList = true;
    }

    bool isinit_CourseList = false;


    #region 课程列表渲染

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= currzjinfo["lectures"].Count)
        {
            return null;
        }
        JsonData itemdata = GetCourseInfo(index);//数据对象

        // GetCourseInfo returns null for index -1, so a chapter's first lesson takes the previous
        // chapter's last lecture, e.g. lesson 0 of chapter 2 pairs with chapter 1's last; in
        // chapter 0 it stays null.
        JsonData itemdata_before = GetCourseInfo(index-1);

        if (itemdata_before == null && Global.Last_ZJ>0)  //上一章最后一个
        {

            JsonData zjinfo = SingleFramework<TC_CourseMgr>.Instance.GetZJInInfo(Global.Last_ZJ-1);

            if (zjinfo != null && zjinfo["lectures"].Count > 0)
                itemdata_before = zjinfo["lectures"][zjinfo["lectures"].Count-1];
        }

        if (itemdata==null)
        {
            return null;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
        TC_CourseItem itemScript = item.GetComponent<TC_CourseItem>();

        if (!item.IsInitHandlerCalled)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }

        //赋值
        itemScript.SetItemData(itemdata,itemdata_before, index);

        return item;
    }

    /// <summary>
    /// Returns null for negative or past-the-end indices instead of throwing.
    /// </summary>
    JsonData GetCourseInfo(int index)
    {
        if (index < 0)
            return null;

      
        if (currzjinfo["lectures"].Count>index)
            return currzjinfo["lectures"][index];
          

        return null;
    }

    #endregion
}
