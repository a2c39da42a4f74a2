/*
 * Drives the teacher's lesson screen. Init fills the course and school headers, wires the buttons
 * and picks which sections show, based on the course data in DataManager. Button handlers either
 * load another scene or pass the work to the TC_Review singleton. The sign-in buttons are set from
 * the attendance endpoint by GetHttpDataSetBtnState. Whole-class sign-in chains GetHttpData into
 * PostHttpData and swaps the two sign-in buttons only after the post succeeds. The AI lesson
 * sidebar takes the level buttons held by MainPartsControl into partContent once, guarded by
 * isInitLevelBtn; either InitLevelBtns or the arrow button may be first to trigger that.
 */
using System;
using DG.Tweening;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Levels.Components;

/// <summary>
/// 上课
/// </summary>
public class TC_AttendClass : SingleFrameworkWithPrefab<TC_AttendClass>
{
    [SerializeField]
    private Button btn_review;

    [SerializeField]
    private Button btn_AIClass;

    [SerializeField]
    private Button btn_AIClass_Arrow;

    [SerializeField]
    private Button btn_interaction;

    [SerializeField]
    private Button btn_homework;

    [SerializeField]
    [Header("Text")]
    private Text txt_curseTitle;

    [SerializeField]
    private Text txt_gradeTitle;

    //AI课侧边栏的箭头
    [SerializeField]
    private Transform arrow;

    /// <summary>
    /// Kept at y 2000, out of view, from Init until InitLevelBtns moves it to y -82.
    /// </summary>
    [SerializeField]
    private ScrollRect scrollRect;

    //学校
    [SerializeField]
    private Text txt_school;

    /// <summary>
    /// Hidden when the school has no icon; otherwise it is shifted left by the name's weighted
    /// length straight away and shown once its image loads.
    /// </summary>
    [SerializeField]
    private RawImage raw_schoolIcon;

    /// <summary>
    /// These are plain GameObjects: btn_back, btn_attend and btn_allAttend get pointer-down
    /// triggers in Init, btn_summary is wired through its Button component, and btn_allAttend and
    /// btn_allAttened are toggled as a pair so only one of them shows.
    /// </summary>
    [SerializeField]
    private GameObject btn_back, btn_attend, btn_allAttend, btn_allAttened, btn_summary, obj_review;

    //AI课目录的父物体（MainPartsControl 也把按钮放进去）
    public GameObject partContent;

    //AI课目录
    private bool isInitLevelBtn = false;

    #region 初始化
    public override void Init()
    {
        Global.SetRequestedLandscapeOrientation();
        DataManager dataMgr = SingleFramework<DataManager>.Instance;

        // 课名
        if (dataMgr.courseData.is_special)
        {
            // Special courses are titled from the course Title; other courses use the current
            // world number and the name entry of currworlddata, so world 3 named "分数" gives "第3课
            // 分数".
            txt_curseTitle.text = string.Format("{0}-特色互动课", dataMgr.courseData.Title);
        }
        else
        {
            txt_curseTitle.text = string.Format("第{0}课 {1}", dataMgr.curr_worldnum, dataMgr.currworlddata["name"]);
        }

        // 课程目录
        txt_gradeTitle.text = dataMgr.courseData.lecture_data_name;

        // Back, attend and whole-class sign-in react on pointer down, that is on press rather than
        // release, while the buttons below use the Button onClick event.
        C_EventTrigger.Add_PointEvent(btn_back, C_TriggerType_Point.PointerDown, (PointerEventData _) => { Click_btn_back(); });
        C_EventTrigger.Add_PointEvent(btn_attend, C_TriggerType_Point.PointerDown, (PointerEventData _) => { Click_btn_attend(); });
        C_EventTrigger.Add_PointEvent(btn_allAttend, C_TriggerType_Point.PointerDown, (PointerEventData _) => { Click_btn_allAttend(); });

        //课堂总结
        btn_summary.GetComponent<Button>().onClick.AddListener(Click_btn_summary);
        //回顾精彩瞬间
        btn_review.onClick.AddListener(Click_btn_review);
        //AI课
        btn_AIClass.onClick.AddListener(Click_btn_AIClass);
        //侧边栏伸展按钮
        btn_AIClass_Arrow.onClick.AddListener(Click_btn_AIClass_Arrow);

        //课堂互动
        btn_interaction.onClick.AddListener(Click_btn_interaction);
        //作业布置
        btn_homework.onClick.AddListener(Click_btn_homework);

        // 确保不是第一节课显示回顾精彩瞬间按钮
        U.L("GameManager.Instance.Worlds.Selected.number", GameManager.Instance.Worlds.Selected.number, dataMgr.curr_worldnum);
        // For the first world, the review button's parent container is hidden rather than the
        // button itself.
        if (GameManager.Instance.Worlds.Selected.number == 1)
        {
            btn_review.transform.parent.gameObject.SetActive(false);
        }

        //如果是跳转到AI课总结
        if (Global.IsJumpToAISummary)
        {
            // When jumping straight to the AI summary, the waiting indicator starts and TC_Review
            // is shown at once, before the rest of the screen is set up.
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
            SingleFrameworkWithPrefab<TC_Review>.Instance.Show();
        }

        // 如果课程没有发布就隐藏上课按钮和上课签到按钮，课表显示状态为0代表没有发布
        if (dataMgr.courseData.State == TC_ClassState.None)
        {
            // An unpublished course replaces the attend and sign-in buttons and the grade title
            // with obj_review.
            obj_review.SetActive(true);
            btn_attend.gameObject.SetActive(false);
            btn_allAttend.gameObject.SetActive(false);
            txt_gradeTitle.gameObject.SetActive(false);
        }

        //把AI课目录往下移，不看到
        scrollRect.transform.localPosition = new Vector3(0, 2000, 0);

        //设置按钮状态
        GetHttpDataSetBtnState();

        //显示菊花
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");

        //根据状态决定显示内容
        if (!dataMgr.courseData.is_special && dataMgr.courseData.is_next_special)
        {
            // A regular course followed by a special one hides the interaction button and sets
            // TC_Review up for an AI course; a special course hides the AI lesson button instead;
            // any other course keeps both.
            btn_interaction.transform.parent.gameObject.SetActive(false);
            SingleFrameworkWithPrefab<TC_Review>.Instance.InitSpecial_AICourse();
        }
        else if (dataMgr.courseData.is_special)
        {
            btn_AIClass.transform.parent.gameObject.SetActive(false);
            SingleFrameworkWithPrefab<TC_Review>.Instance.InitSpecial_SpecialCourse();
        }

        // The school name is written first because both offsets below are computed from it; the
        // title's x becomes -20 per character short of 10, so a 4-character name sits at -120 and
        // names of 10 or more sit at 0.
        txt_school.text = TC_TeacherAndSchoolInfo.SchoolName;
        if (string.IsNullOrEmpty(TC_TeacherAndSchoolInfo.SchoolIcon))
        {
            raw_schoolIcon.gameObject.SetActive(false);
        }
        else
        {
            //获取到圆形的头像
            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, TC_TeacherAndSchoolInfo.SchoolIcon, (Texture2D tex) =>
            {
                // The texture arrives asynchronously, so the icon only becomes visible and gets
                // its rounded corners refreshed inside this callback.
                raw_schoolIcon.texture = tex;
                raw_schoolIcon.gameObject.SetActive(true);
                raw_schoolIcon.GetComponent<ImageWithRoundedCorners>().Refresh();

            }, this.gameObject);

            // This runs at once, before the image loads: the icon moves left by 33 units per
            // weighted character, capped at 14.5; a 4-character Chinese name weighs 4 × 1.44 =
            // 5.76, so the icon shifts 190.08 left and its y is set to 0.
            float strLength = Mathf.Clamp(GetStrLength(txt_school.text), 0, 14.5f);
            Vector3 pos = raw_schoolIcon.transform.localPosition;
            raw_schoolIcon.transform.localPosition = new Vector3(pos.x - 33 * strLength, 0);
        }

        //标题移动到居中
        txt_school.transform.localPosition = new Vector3(-20 * Mathf.Clamp((10 - txt_school.text.Length), 0, 10),
                                                         txt_school.transform.localPosition.y, 0);
    }
    #endregion 初始化

    /// <summary>
    /// 获取字符串长度(中文字符一个，英文0.5个)
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private static float GetStrLength(string str)
    {
        // Null or empty input weighs 0.
        if (str == null || str == "")
            return 0;

        // ASCIIEncoding turns every non-ASCII character into '?' (byte 63), so each such character
        // weighs 1.44 and every other byte 1; a literal '?' also weighs 1.44. Example: "AB学" gives
        // 1 + 1 + 1.44 = 3.44.
        System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
        //长度
        float tempLen = 0;
        //字节数组
        byte[] s = asciiEncoding.GetBytes(str);
        for (int j = 0; j < s.Length; j++)
            if (s[j] == 63) //判断是否为汉字或全脚符号
                tempLen += 1.44f;
            else
                tempLen += 1;

        return tempLen;
    }

    /// <summary>
    /// 初始化目录，把前面两节课去掉，因为是一定会上的，然后分组
    /// </summary>
    private void InitLevelBtn()
    {
        // The flag makes this run once: later calls return at once, so buttons are reparented and
        // labelled only the first time.
        if (isInitLevelBtn)
            return;
        isInitLevelBtn = true;
        //记录AI课程类型数量，如果第一个是旁白型或者指导型，知识巩固就不加了
        int typeIndex = 0;
        // Each level button from MainPartsControl is moved into partContent, keeping its local
        // layout (SetParent with false), then labelled from its position and level data.
        for (int i = 0; i < MainPartsControl.Instance.list_levelButton.Count; i++)
        {
            LevelButton lb = MainPartsControl.Instance.list_levelButton[i];
            CustomLevel customLevel = MainPartsControl.Instance.list_levelButton[i].GameItem as CustomLevel;

            int courseNum = customLevel.number;
            string courseNumStr = courseNum.ToString();

            lb.transform.SetParent(partContent.transform, false);

            Text txt_name = lb.transform.Find("TypeText").gameObject.GetComponent<Text>();
            if (customLevel.ismonster)
            {
                txt_name.text = "拓展课程";
            }
            else
            {
                // Monster levels never advance typeIndex. Example: levels with scoretarget 0, 5, a
                // monster, 3 and 2 get 知识引导, 知识巩固, 拓展课程, 巩固练习 and 进阶练习.
                if (customLevel.scoretarget == 0 || i == 0)
                {
                    txt_name.text = "知识引导";
                }
                else
                {
                    typeIndex++;
                    switch (typeIndex)
                    {
                        case 1:
                            txt_name.text = "知识巩固";
                            break;
                        case 2:
                            txt_name.text = "巩固练习";
                            break;
                        default:
                            txt_name.text = "进阶练习";
                            break;
                    }
                }
            }

            //没冒险任务的章节课不显示
            if (customLevel.belongToScollViewIndex == BelongToScollView.魔数总结_2)
            {
                // Levels in the 魔数总结_2 group are hidden unless the user's Invite string contains
                // an underscore; other groups stay visible.
                if (!Global.userInfo.Invite.Contains("_"))
                    lb.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 初始化AI课侧边栏
    /// </summary>
    public void InitLevelBtns()
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        // After 0.5 s the list is built and the scroll view moves from its hidden y of 2000 to
        // -82. partContent is then hidden so the sidebar starts collapsed, and the summary button
        // is placed last among its siblings.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            InitLevelBtn();
            scrollRect.transform.localPosition = new Vector3(0, -82);

            partContent.SetActive(false);

            btn_summary.transform.SetAsLastSibling();
        });
    }

    #region Button
    /// <summary>
    /// 返回按钮
    /// </summary>
    private void Click_btn_back()
    {
        GameManager.LoadSceneWithTransitions("Teacher_Hall");
    }

    /// <summary>
    /// 点击上课按钮
    /// </summary>
    private void Click_btn_attend()
    {
        // The flag is set before the hall scene loads, so it already holds true when that scene
        // starts.
        Global.IsJumpToAttend = true;
        Click_btn_back();
    }

    /// <summary>
    /// 全班上课
    /// </summary>
    private void Click_btn_allAttend()
    {
        // The buttons swap only after GetHttpData has fetched the roster and PostHttpData has
        // posted it with a 200 or 201 reply; any earlier failure leaves them as they are.
        GetHttpData(() =>
        {
            btn_allAttend.SetActive(false);
            btn_allAttened.SetActive(true);
        });
    }

    /// <summary>
    /// 点击回顾精彩瞬间
    /// </summary>
    private void Click_btn_review()
    {
        SingleFrameworkWithPrefab<TC_Review>.Instance.OnClickAI_Review();
    }

    /// <summary>
    /// 点击AI课按钮
    /// </summary>
    private void Click_btn_AIClass()
    {

        // Points GameManager's level list at the selected world's levels, selects the first one
        // and loads that level's first scene; the selected world must be a CustomWorld for the
        // cast to succeed.
        CustomWorld cus = GameManager.Instance.Worlds.Selected as CustomWorld;
        GameManager.Instance.Levels = cus.Levels;

        CustomLevel customLevel = cus.Levels.Items[0] as CustomLevel;
        GameManager.Instance.Levels.Selected = customLevel;

        Global.needWorldNameBroadcast = true;

        GameManager.LoadSceneWithTransitions(customLevel.firstscenename);
    }

    /// <summary>
    /// 点击侧边栏伸出按钮
    /// </summary>
    private void Click_btn_AIClass_Arrow()
    {
        //初始化立马展示，不然刚生成就去掉了
        InitLevelBtn();

        // Building the list before toggling means the first press shows the buttons; later presses
        // flip partContent and the arrow together.
        partContent.SetActive(!partContent.activeSelf);
        SwitchArrow();
    }

    /// <summary>
    /// 点击课堂总结
    /// </summary>
    private void Click_btn_summary()
    {
        SingleFrameworkWithPrefab<TC_Review>.Instance.OnClickAI_Summary(true);
    }

    /// <summary>
    /// 点击课堂互动
    /// </summary>
    private void Click_btn_interaction()
    {
        SingleFrameworkWithPrefab<TC_Review>.Instance.OnClickCourse_Interaction(true);
    }

    /// <summary>
    /// 点击作业布置
    /// </summary>
    private void Click_btn_homework()
    {
        SingleFrameworkWithPrefab<TC_Review>.Instance.OnClickHomework_Assign();
    }

    #endregion Button
    /// <summary>
    /// 切换侧边栏箭头方向
    /// </summary>
    private void SwitchArrow()
    {
        Vector3 scale = arrow.localScale;
        // Only an x scale of exactly 1 flips the arrow to -1; any other value, including -1,
        // resets it to one, so repeated calls alternate.
        if (scale.x == 1)
        {
            arrow.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            arrow.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 获取答题情况http数据,专门用于设置按钮的状态
    /// </summary>
    private void GetHttpDataSetBtnState()
    {
        // Sends the same request as GetHttpData but only reads each record's state; both the HTTP
        // status and the JSON code must be 200, otherwise the buttons keep their current state.
        HttpGetMode httpGetMode = new HttpGetMode(Http.Url_attendData);
        httpGetMode.addParam("schedule", SingleFramework<DataManager>.Instance.courseData.ID);
        StartCoroutine(ToolKit.GetHttp(httpGetMode.Url, (UnityWebRequest request) =>
        {
            //200
            if (request.responseCode == 200)
            {
                string successInfo = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(successInfo);
                string code = jd["code"].ToString();
                if (code == "200")
                {
                    jd = jd["data"];
                    List<string> stateList = new List<string>(jd.Count);
                    for (int i = 0; i < jd.Count; i++)
                    {
                        // A missing state becomes an empty string, which matches neither checked
                        // nor leave; states ["", "leave"] still count as signed in, so the
                        // attended button shows.
                        string state = Http.GetJsonDataToString(jd[i]["state"], String.Empty);
                        stateList.Add(state);
                    }
                    //如果有签到过就不能再签到了
                    if (stateList.Contains("checked") || stateList.Contains("leave"))
                    {
                        btn_allAttend.SetActive(false);
                        btn_allAttened.SetActive(true);
                    }
                    else
                    {
                        btn_allAttend.SetActive(true);
                        btn_allAttened.SetActive(false);
                    }
                }
            }
        }, false));
    }


    /// <summary>
    /// 获取答题情况http数据
    /// </summary>
    private void GetHttpData(Action callBack)
    {
        HttpGetMode httpGetMode = new HttpGetMode(Http.Url_attendData);
        httpGetMode.addParam("schedule", SingleFramework<DataManager>.Instance.courseData.ID);
        U.L("-------GetHttpData-----------", SingleFramework<DataManager>.Instance.courseData.ID);
        StartCoroutine(ToolKit.GetHttp(httpGetMode.Url, (UnityWebRequest request) =>
        {
            U.L("-------GetHttpData-----------", request.responseCode);
            //200
            if (request.responseCode == 200)
            {
                string successInfo = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(successInfo);
                string code = jd["code"].ToString();
                if (code == "200")
                {
                    jd = jd["data"];

                    List<int> studentList = new List<int>(jd.Count);
                    for (int i = 0; i < jd.Count; i++)
                    {
                        // Every returned student id is collected whatever its state, defaulting to
                        // 0 when missing; for ids 12 and 15 the post later sends checked = [12,
                        // 15].
                        int student = Http.GetJsonDataToInt(jd[i]["student"], 0);
                        //状态已经看过了，直接全部提交
                        studentList.Add(student);
                    }

                    PostHttpData(studentList, callBack);
                }
            }
        }, true));
    }


    /// <summary>
    /// 把checked状态传回服务器
    /// </summary>
    /// <param name="studentList"></param>
    private void PostHttpData(List<int> studentList, Action callBack)
    {
        U.L("========1========PostHttpData", studentList.Count);

        // An empty roster returns before any request, so callBack never runs and the sign-in
        // buttons stay unchanged.
        if (studentList.Count == 0)
        {
            return;
        }

        U.L("all=======2=========PostHttpData");

        Hashtable data = new Hashtable();
        data["schedule"] = SingleFramework<DataManager>.Instance.courseData.ID;

        //一次性把所有数据发给服务器
        if (studentList.Count != 0)
        {
            data["checked"] = studentList.ToArray();
        }


        // The schedule id and the full id array go out in a single POST.
        StartCoroutine(ToolKit.PostHttp(Http.Url_attendData, data, (UnityWebRequest request) =>
        {
            U.L("get================PostHttp", request.responseCode);
            // A response code of 200 or 201 counts as success, and only then does callBack swap the
            // buttons.
            if (request.responseCode >= 200 && request.responseCode <= 201)
            {
                string getstr = request.downloadHandler.text;
                U.L("get================PostHttp", getstr);

                if (callBack != null)
                    callBack();
            }

            // The list is cleared after every response, whether or not the post succeeded.
            studentList.Clear();
        }, true));
    }
}
