/*
 * Drives the teacher home screen: Init finds the bottom bar and the panel container, wires each
 * bar button to a tab switch, then requests the teacher and school data and the home course list.
 * The HTTP response feeds the teacher/school info, the class data manager, the course manager and
 * the class view, and may then jump to a class course page or to the course tab.
 * ClickButtonBarItem keeps obj_activeBtn and obj_activePanel as one selected pair, hiding the old
 * pair before showing the new one. While the class panel is visible, Update asks the class data
 * manager to refresh course state every two seconds.
 */
using System.Security.Policy;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LitJson;
using UnityEngine.Networking;
using GameFramework;

/// <summary>
/// 教师端大厅
/// </summary>
public class TC_Hall : SingleFrameworkWithPrefab<TC_Hall>
{
    /// <summary>
    /// 班级界面脚本
    /// </summary>
    [SerializeField]
    private TC_ClassView classView;
    /// <summary>
    /// 底栏
    /// </summary>
    private Transform trans_buttonBar;
    /// <summary>
    /// 中间 班级 课程 我的 父容器
    /// </summary>
    private Transform bg_container;
    private Transform myView;
    private Transform courseView;
    // 当前激活的面板和底栏按钮
    private GameObject obj_activePanel, obj_activeBtn;

    /// <summary>
    /// 个人信息及学校信息
    /// </summary>
    string Url_GetData;
    /// <summary>
    /// 老师头像
    /// </summary>
    private Texture2D teacherAvatarTexture;
    /// <summary>
    /// 老师头像
    /// </summary>
    public Texture2D TeacherAvatarTexture
    {
        get
        {
            return teacherAvatarTexture;
        }
        private set
        {
            teacherAvatarTexture = value;
        }
    }
    public TC_Hall()
    {
        // Built once in the constructor from Http.serverUrl2; GetHttpData and its retries reuse
        // it.
        Url_GetData = string.Format("{0}/api/school/teacher_home/", Http.serverUrl2);
    }
    public override void Init()
    {
        // 适配竖屏
        Global.SetRequestedPortrait();

        // Init expects child 0 to hold "buttonBar" and "bg_container"; if either is renamed, Find
        // returns null and the next Find or the button loop throws.
        var f = transform.GetChild(0);
        trans_buttonBar = f.Find("buttonBar");
        bg_container = f.Find("bg_container");
        myView = bg_container.Find("myView");
        courseView = bg_container.Find("courseView");

        // The class panel is the starting panel and InitButtonBar marks button 0 as active; the
        // two must match or the first tab switch hides the wrong panel.
        obj_activePanel = classView.gameObject;
        InitButtonBar();

        GetHttpData();
        SingleFramework<TC_CourseMgr>.Instance.get_home_course_show(null, false);

    }
    /// <summary>
    /// 上课时获取数据
    /// </summary>
    float refreshTimer = 2f;
    /// <summary>
    /// The countdown runs only while the class panel is shown and pauses, not resets, on other
    /// tabs; left at 0.5s, it refreshes 0.5s after returning.
    /// </summary>
    private void Update()
    {
        if (classView.gameObject.activeSelf)
        {
            refreshTimer -= Time.deltaTime;
            if (refreshTimer <= 0)
            {
                TC_ClassDataMgr.Get.DoRefreshCourseState();
                refreshTimer = 2f;
            }
        }
    }
    /// <summary>
    /// 上课完成回到大厅返回主页
    /// </summary>
    public void ShowClassPanel()
    {
        // Acts like a tap on bar button 0, the class tab; nothing changes if that tab is already
        // selected.
        var a = trans_buttonBar.GetChild(0).gameObject;
        ClickButtonBarItem(a);
    }

    /// <summary>
    /// 刷新班级面板数据
    /// </summary>
    public void RefreshClassViewList()
    {
        classView.RefreshViewList();
    }

    #region 底栏
    /// <summary>
    /// 绑定 底栏按钮
    /// </summary>
    private void InitButtonBar()
    {
        // tmp is declared inside the loop, so each PointerDown handler captures its own button.
        for (int i = 0; i < trans_buttonBar.childCount; i++)
        {
            var tmp = trans_buttonBar.GetChild(i).gameObject;

            if (i == 0)
            {
                obj_activeBtn = tmp;
            }

            C_EventTrigger.Add_PointEvent(tmp, C_TriggerType_Point.PointerDown, delegate (PointerEventData p)
            {
                ClickButtonBarItem(tmp);
            });
        }
        // Shows the selected look of button 0 at startup.
        SwitchActiveObjState(true);
    }

    private void ClickButtonBarItem(GameObject _item)//底栏按钮点击事件
    {
        // Buttons are matched by name, and the names "0", "1" and "2" also choose the panel in the
        // switch below.
        if (_item.name == obj_activeBtn.name)//点击自己 属性不发生改变
            return;

        SwitchActiveObjState(false);
        obj_activePanel.SetActive(false);

        //item
        switch (_item.name)
        {
            case "0":
                ClickClass();
                break;
            case "1":
                ClickCourse();
                break;
            case "2":
                ClickMy();
                break;
            // Any other name keeps obj_activePanel, so the same panel is shown again while the bar
            // marks the new button as selected.
            default:
                break;
        }

        //属性交换
        obj_activeBtn = _item;
        SwitchActiveObjState(true);
        obj_activePanel.SetActive(true);
    }
    /// <summary>
    /// 班级
    /// </summary>
    private void ClickClass()
    {
        obj_activePanel = classView.gameObject;
    }
    /// <summary>
    /// 课程
    /// </summary>
    private void ClickCourse()
    {
        // The course view is created under bg_container through simpleShow, and its singleton
        // instance then becomes the active panel.
        SingleFrameworkWithPrefab<TC_CourseView>.simpleShow(bg_container, null, 1f);
        obj_activePanel = SingleFrameworkWithPrefab<TC_CourseView>.Instance.gameObject;
    }
    /// <summary>
    /// 我的
    /// </summary>
    private void ClickMy()
    {
        obj_activePanel = myView.gameObject;
    }

    // 切换激活 UI 的状态
    private void SwitchActiveObjState(bool isActive)
    {
        // Each bar button needs child 0 as its selected look and child 1 as its unselected look;
        // true shows child 0 and hides child 1.
        obj_activeBtn.transform.GetChild(0).gameObject.SetActive(isActive);
        obj_activeBtn.transform.GetChild(1).gameObject.SetActive(!isActive);
    }
    #endregion

    #region ==> Http data

    /// <summary>
    /// 获取老师学校数据
    /// </summary>
    public void GetHttpData()
    {
        HttpGetMode mode = new HttpGetMode(Url_GetData);

        U.L("Start================GetHttpData", mode.Url);
        // The handler branches on HTTP status: 200 parses the body, 423 logs out at once, 424 logs
        // out after a confirm prompt, anything else offers a retry.
        StartCoroutine(ToolKit.GetHttp(mode.Url, (UnityWebRequest request) =>
        {
            if (request.responseCode == 200)
            {
                string str_callback = request.downloadHandler.text;
                U.L("get================GetHttpData", str_callback);
                JsonData data_Json = JsonMapper.ToObject(str_callback);
                // A body code other than "200" ends the handler with no prompt and no screen
                // change.
                if (data_Json["code"].ToString() == "200")//成功
                {
                    // From here data_Json is the "data" object, which holds the info fields,
                    // "grades" and the course data.
                    data_Json = data_Json["data"];
                    //老师名字  学校名字 课程总数  课本总数
                    TC_TeacherAndSchoolInfo.InitInfo(data_Json);
                    //下载老师头像
                    LoadTeacherAvatarTexture();

                    // Grades go to the class data manager before InitTopBar and InitListView draw
                    // from it, and before IsNeedGoToAttend walks it.
                    JsonData grades = data_Json["grades"];//班级信息

                    //老师班级数据初始化
                    TC_ClassDataMgr.Get.DoRefreshDataSource(grades);

                    //课本课程数据
                    SingleFramework<TC_CourseMgr>.Instance.SetGradesInfo(data_Json);

                    //刷新界面
                    classView.InitTopBar();
                    classView.InitListView();

                    //下课跳转加载到对应班级课程页面
                    IsNeedGoToAttend();

                    //Banner跳转
                    if(GlobalFunManager.isPartToWorld)
                    {
                        // When GlobalFunManager.isPartToWorld is set, tab 1 (course) is opened
                        // once the data has loaded.
                        var b = trans_buttonBar.GetChild(1).gameObject;
                        ClickButtonBarItem(b);
                    }
                }
            }
            else if (request.responseCode == 423)
            {
                // Clears the stored login, opens the login screen under the same parent, then
                // destroys this hall.
                Global.userInfo.IsRegister = false;
                Global.userInfo.UID = string.Empty;
                Global.userInfo.UserToken = string.Empty;

                //打开登录界面
                TC_Login.simpleShow(transform.parent, null, 1f);

                Destroy(gameObject);
            }
            else if (request.responseCode == 424)
            {
                // 提示账号到期
                TC_ShowTip.Instance.ShowPanelMessage("您的账号到期还没有续费，请续费后重新登录",
                                                     () =>
                                                     {
                                                         // Same logout as the 423 branch, run only after the
                                                         // user confirms the prompt.
                                                         Global.userInfo.IsRegister = false;
                                                         Global.userInfo.UID = string.Empty;
                                                         Global.userInfo.UserToken = string.Empty;

                                                         //打开登录界面
                                                         TC_Login.simpleShow(transform.parent, null, 1f);

                                                         Destroy(gameObject);
                                                     },
                                                     "提示信息",
                                                     "重新登录",
                                                     true);
            }
            else
            {
                // 提示重试
                TC_ShowTip.Instance.ShowPanelMessage("网络异常，请检查网络后重新试试",
                                                     () =>
                                                     {
                                                         // Each retry starts a new request, and each further
                                                         // failure shows the prompt again, with no limit on
                                                         // attempts.
                                                         GetHttpData();
                                                     },
                                                     "提示信息",
                                                     "重新试试",
                                                     true);
            }
        }, true));

    }

    /// <summary>
    /// 从服务器加载老师头像
    /// </summary>
    private void LoadTeacherAvatarTexture()
    {
        // With no avatar path, or when the loader hands back null, TeacherAvatarTexture keeps its
        // previous value, which is null on first load.
        if (!string.IsNullOrEmpty(TC_TeacherAndSchoolInfo.TeacherAvatar))
        {
            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix,
                                                              TC_TeacherAndSchoolInfo.TeacherAvatar,
                                                              (Texture2D tex) => 
                                                              {
                                                                  if (tex != null)
                                                                  {
                                                                      TeacherAvatarTexture = tex;
                                                                  }
                                                              },
                                                              gameObject);
        }
    }

    /// <summary>
    /// 是否需要跳转去课程
    /// </summary>
    private void IsNeedGoToAttend()
    {
        // The flag is cleared at once, so the jump runs only once for each time it is set.
        if (Global.IsJumpToAttend == true)
        {
            TC_ClassDataMgr.Get.DoRefreshCourseState();
            Global.IsJumpToAttend = false;

            var courseData = SingleFramework<DataManager>.Instance.courseData;

            // Searches every class for the current course ID; break ends only the inner loop, so a
            // course found in several classes calls InitView once for each such class, with the
            // class index and the course index.
            for (int i = 0; i < TC_ClassDataMgr.Get.TotalItemCount; i++)//获取班级数量
            {
                var classData = TC_ClassDataMgr.Get.GetItemDataByIndex(i);//获取班级信息

                for (int j = 0; j < classData.CourseData.Length; j++)
                {
                    if (courseData.ID == classData.CourseData[j].ID)
                    {
                        SingleFrameworkWithPrefab<TC_StudentView>.Instance.InitView(i, j);
                        break;
                    }
                }
            }
        }
    }

    #endregion
}
