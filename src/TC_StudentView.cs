/*
 * Shows the student roster for one class session and records attendance for it. InitView fills the
 * header, then fetches the session's attendance data over HTTP, and only when that succeeds does
 * it remember the session and fill the looping list. The session state picks the icons, the
 * panels, which action button is visible and which row prefab is used. Rows in the start state
 * report marks back through AddAttendStudent2List and AddLeaveStudent2List, and PostHttpData sends
 * those pending marks before the back button or the lesson entry goes ahead. Ready and start enter
 * the lesson only once the session's world download is done; otherwise they start the download and
 * bind its progress, which then arrives as WorldDownLoadState messages matched by WorldNum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using GameFramework.Messaging;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TC_StudentView:SingleFrameworkWithPrefab<TC_StudentView>
{
    /// <summary>
    /// Initialized once, guarded by isInitListView; each later session only changes the item count.
    /// </summary>
    [SerializeField][Header("List")]
    LoopListView2 mLoopListView;
    [Header("Text")]
    [SerializeField]
    Text txt_title;
    [SerializeField]
    Text txt_amount;
    [SerializeField]
    Text txt_content;
    [SerializeField]
    Text txt_time;
    [SerializeField][Header("Btn")]
    Button btn_ready;
    [SerializeField]
    Button btn_start;
    [SerializeField]
    Button btn_back;

    [SerializeField]
    TC_DownloadItem downloadItem;
    [SerializeField]
    GameObject state_icon_ready, state_icon_start, state_icon_over, readPanel, startPanel, is_special;
    /// <summary>
    /// Hide and Show toggle this child rather than the component's own object, so coroutines
    /// started here keep running while the view is hidden.
    /// </summary>
    GameObject firstChild;

    /// <summary>
    /// Copied from the course state only when a session's students load; OnGetItemByIndex reads it
    /// to choose the row prefab.
    /// </summary>
    TC_ClassState state;

    bool isInitListView;
    /// <summary>
    /// The session whose students are listed. Both are set only in the GET callback and both are
    /// read by GoToMainPart and PostHttpData, so those need a prior successful load.
    /// </summary>
    TC_ClassCourseData lastCourseData;
    TC_ClassData lastClassData;
    int mIitemDataIndex=-1;
    int mCourseIndex=-1;


    WorldDownLoad worldDownLoad;
    /// <summary>
    /// Starts at int.MinValue, so before RefreshDownloadItem runs only a message with that exact
    /// number would pass the filter in OnWorldDownLoadState.
    /// </summary>
    int WorldNum=int.MinValue;
    /// <summary>
    /// Student pks marked present or on leave and not yet saved; cleared after a post succeeds or
    /// when another session's students load.
    /// </summary>
    List<int> attendList=new List<int>();
    /// <summary>
    /// Holds pks marked on leave; each pk appears at most once, as in attendList.
    /// </summary>
    List<int> leaveList=new List<int>();
    #region Init
    /// <summary>
    /// firstChild must be cached before Hide runs. The message subscription made here is removed in
    /// OnDestroy.
    /// </summary>
    public override void Init()
    {
        btn_ready.onClick.AddListener(ClickReady);
        btn_start.onClick.AddListener(ClickStart);
        btn_back.onClick.AddListener(ClickBack);
        firstChild = transform.GetChild(0).gameObject;
        Hide();
        SingleFramework<MM_Messager>.Instance.AddListener<WorldDownLoadState>(OnWorldDownLoadState);
    }
    void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<WorldDownLoadState>(OnWorldDownLoadState);
    }

    void Hide()
    {
        firstChild.SetActive(false);
    }
    void Show()
    {
        firstChild.SetActive(true);
    }
    
    /// <summary>
    /// Reopening the same class and course shows the cached roster at once and keeps any unsaved
    /// marks. Any other session resets the header and reloads. Example: index 2 with course 0 twice
    /// in a row makes no second request.
    /// </summary>
    public void InitView(int iitemDataIndex,int courseIndex=0)
    {
        mIitemDataIndex = iitemDataIndex;
        mCourseIndex = courseIndex;
        var classData=TC_ClassDataMgr.Get.GetItemDataByIndex(mIitemDataIndex);
        txt_title.text = classData.Title;
        var classCourseData = classData.CourseData[courseIndex];

        // Runs on the reuse path too, so the bound button reflects a download started since the
        // last show.
        RefreshDownloadItem(classData, classCourseData);
        // Both cached values are non-null only after an earlier GET succeeded.
        if (lastCourseData!=null && lastClassData!=null && lastCourseData.ID == classCourseData.ID && lastClassData.ID == classData.ID)
        {
            Show();
            return; 
        }
		// Cleared until this session's students arrive, so a failed request leaves no session to
		// reuse.
		lastClassData = null;
		lastCourseData = null;
        txt_time.text= classCourseData.Time;
        txt_amount.text = string.Format("{0}位学员", classData.Amount);
        txt_content.text = classCourseData.Title;
		// The student manager gets the class's student data before the request; the GET result is
		// then passed to DoRefreshDataSource.
		TC_StudentDataMgr.Get.ItemDataDic = classData.StudentData;
        // The callback runs only when GetHttpData sees HTTP 200 with code "200"; otherwise the
        // view stays hidden.
        GetHttpData(classCourseData, (jd)=>
        { 
       
            TC_StudentDataMgr.Get.DoRefreshDataSource(jd);
            lastClassData = classData;
            lastCourseData = classCourseData;
            // Marks kept from another session's failed post are not sent with this one.
            attendList.Clear();
            leaveList.Clear();
            InitListView();
            // The state must be set here before the list refreshes, because rows are built from
            // it.
            RefreshAllShownItem(classCourseData.State);
            Show();
        });

		// Set immediately, whether or not the request succeeds.
		is_special.gameObject.SetActive(classCourseData.is_special);

    }

    /// <summary>
    /// Computes the world number and download object for the course. If that world is downloading,
    /// progress binds to the visible action button, preferring start over ready, and nothing is
    /// bound if neither is visible. Otherwise it unbinds and restores button visibility from the
    /// state.
    /// </summary>
    void RefreshDownloadItem(TC_ClassData classData,TC_ClassCourseData classCourseData)
    {
        WorldNum=TC_ClassDataMgr.Get.GetWorldNum(classCourseData);
        worldDownLoad= SingleFramework<ABManager>.Instance.GetWorldDownLoad(classData.LessonsID, classCourseData.order_index, classCourseData.world_jd, classCourseData.levels_jd, classCourseData.lecture_jd, classCourseData.lecture_pre_jd,classCourseData.is_special);
        if(TC_ClassDataMgr.Get.IsWorldDownLoading(WorldNum))
        {
            if (btn_start.gameObject.activeSelf)
            {
                downloadItem.SetBind(WorldNum,btn_start, worldDownLoad);
            }
            else if (btn_ready.gameObject.activeSelf)
            {
                downloadItem.SetBind(WorldNum,btn_ready, worldDownLoad);
            }
        }
        else
        {
            downloadItem.Unbundling(WorldNum,worldDownLoad);
            SetBtnActive();
        }
    }

	void RefreshAllShownItem(TC_ClassState _state)
    {
        state = _state;
        SetStateIcon();
        SetBtnActive();
        mLoopListView.RefreshAllShownItem();
        mLoopListView.SetListItemCount(TC_StudentDataMgr.Get.TotalItemCount,true);
    }

    /// <summary>
    /// Exactly one icon matches each of the three states. Ready and Over share readPanel, and only
    /// Start shows startPanel.
    /// </summary>
    void SetStateIcon()
    {
        state_icon_ready.SetActive(state==TC_ClassState.Ready);
        state_icon_start.SetActive(state==TC_ClassState.Start);
        state_icon_over.SetActive(state==TC_ClassState.Over);
        readPanel.SetActive(state!= TC_ClassState.Start);
        startPanel.SetActive(state == TC_ClassState.Start);
    }
    /// <summary>
    /// In the Over state neither button is shown.
    /// </summary>
    void SetBtnActive()
    {
        btn_ready.gameObject.SetActive(state == TC_ClassState.Ready);
        btn_start.gameObject.SetActive(state == TC_ClassState.Start);
        
    }
    public void InitListView()
    {
        if (!isInitListView)
        {
            mLoopListView.InitListView(TC_StudentDataMgr.Get.TotalItemCount, OnGetItemByIndex);
            isInitListView = true;
        }
    }
    #endregion

    #region get items===========================================
    /// <summary>
    /// Returns null for an index outside the roster or with no data. Start rows use ItemPrefab1 and
    /// need Init once per pooled item, tracked by IsInitHandlerCalled so click listeners are not
    /// added twice. Every other state uses ItemPrefab2.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= TC_StudentDataMgr.Get.TotalItemCount)
        {
            return null;
        }
        var itemData = TC_StudentDataMgr.Get.GetItemDataByIndex(index);
        if (itemData == null)
        {
            return null;
        }

        if (state == TC_ClassState.Start)
        {
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
            TC_StudentViewStartItem itemScript = item.GetComponent<TC_StudentViewStartItem>();
            if (item.IsInitHandlerCalled == false)
            {
                item.IsInitHandlerCalled = true;
                itemScript.Init();
            }

            itemScript.SetItemData(itemData, index);
            return item;
        }
        else
        {
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab2");
            TC_StudentViewReadyItem itemScript = item.GetComponent<TC_StudentViewReadyItem>();
            itemScript.SetItemData(itemData, index);
            return item;
        }
    }
    #endregion

    #region 通知下载状态
    /// <summary>
    /// Returns false for other worlds. Progress is a fraction, for example 30 of 120 gives 0.25.
    /// </summary>
    bool OnWorldDownLoadState(BaseMessage msgMessage)
    {
        var msg=(WorldDownLoadState)msgMessage;
        if(msg.WorldNum!= WorldNum)
        {
            return false;
        }
        if(worldDownLoad!=null)
        {
            float jd = (float)worldDownLoad.adddownLength / worldDownLoad.addtotalDownLength;
            downloadItem.OnWorldDownLoadState(jd);
        }
        return true;
    }
    #endregion

    #region setBtn
    /// <summary>
    /// The string passed to GoToMainPart only decides which button the download binds to.
    /// </summary>
    void ClickReady()
    {
        GoToMainPart("ClickReady");

    }

    void ClickStart()
    {
        GoToMainPart("ClickStart");
    }
    /// <summary>
    /// The callback runs after a failed post as well, so back always closes the view.
    /// </summary>
    void ClickBack()
    {
        PostHttpData(() =>
        {
            Hide();
            SingleFrameworkWithPrefab<TC_Hall>.Instance.RefreshClassViewList();
        });
    }

    /// <summary>
    /// Fetches the download object again for the cached session. If it is done, marks are posted
    /// and then the main part opens. If CheckAllWorldDownLoadHaveLoad is true, a 3-second tip is
    /// shown and nothing starts. Otherwise the download starts, TC_ClassDataMgr records WorldNum
    /// and progress binds to the pressed button.
    /// </summary>
    void GoToMainPart(string type)
    {
        var classData=lastClassData;
        var courseData = lastCourseData;
        worldDownLoad = SingleFramework<ABManager>.Instance.GetWorldDownLoad(classData.LessonsID, courseData.order_index, courseData.world_jd, courseData.levels_jd, courseData.lecture_jd, courseData.lecture_pre_jd, courseData.is_special);
        if (worldDownLoad.isDone)
        {
            PostHttpData(() =>
            {
                SingleFramework<DataManager>.Instance.InitMainPartData(courseData, classData.LessonsID);
            });
            
        }
        else if (SingleFramework<ABManager>.Instance.CheckAllWorldDownLoadHaveLoad())
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("当前还有课程正在下载", 3);
        }
        else
        {
            worldDownLoad.StartDownAllAbData();
            TC_ClassDataMgr.Get.WorldDownLoadStart(WorldNum);
            if (type == "ClickStart")
            {
                downloadItem.SetBind(WorldNum, btn_start, worldDownLoad);
            }
            else
            {
                downloadItem.SetBind(WorldNum, btn_ready, worldDownLoad);
            }
        }
    }
    #endregion

    #region  =================
    /// <summary>
    /// Called by start rows when a student is confirmed present; repeated pks are ignored.
    /// </summary>
    public void AddAttendStudent2List(int pk)
    {
        if (!attendList.Contains(pk))
        {
            U.L("AddAttendStudent2List================已签到",pk);
            attendList.Add(pk);
        }
    }
    public void AddLeaveStudent2List(int pk)
    {
        if (!leaveList.Contains(pk))
        {
            U.L("AddAttendStudent2List================已签到",pk);
            leaveList.Add(pk);
        }
    }
    #endregion

    #region http

    /// <summary>
    /// Requests the attendance URL with schedule set to the course ID and hands the JSON "data"
    /// node to the callback. A non-200 response or code produces no callback.
    /// </summary>
    void GetHttpData(TC_ClassCourseData classCourseData,Action<JsonData> callBack)
    {
        HttpGetMode http = new HttpGetMode(Http.Url_attendData);
        http.addParam("schedule", classCourseData.ID);
        U.L("Start================GetHttpData", http.Url);
        StartCoroutine(ToolKit.GetHttp(http.Url, (request => {
            U.L("Start================GetHttpData responseCode", request.responseCode);
            if (request.responseCode == 200)
            {
                var text = request.downloadHandler.text;
                U.L("get================GetHttpData", text);
                var jsonData = JsonMapper.ToObject(text);
                if (jsonData["code"].ToString() == "200")
                {
                    if (callBack != null)
                    {
                        var jd=jsonData["data"];
                        callBack(jd);
                    }

                }
            }
        }), true));

    }

    /// <summary>
    /// With nothing pending, the callback runs immediately and no request is sent. Otherwise the
    /// body has schedule plus only the non-empty arrays; for example, attend [12, 15] with no leave
    /// sends schedule and checked only.
    /// </summary>
    void PostHttpData(Action callBack)
    {
        U.L("AddAttendStudent2List========1========PostHttpData");
        if (attendList.Count==0 && leaveList.Count==0)
        {
            if (callBack != null)
            {
                callBack();
            }
            return;
        }
        U.L("AddAttendStudent2List=======2=========PostHttpData");
        Hashtable hash = new Hashtable();
        // Marks are posted against the last loaded session.
        hash["schedule"] = lastCourseData.ID;
        if (attendList.Count != 0)
        {
            hash["checked"] = attendList.ToArray();
        }
        if (leaveList.Count != 0)
        {
            hash["leave"] = leaveList.ToArray();
        }
        StartCoroutine(ToolKit.PostHttp(Http.Url_attendData, hash, (request => {
            U.L("get================PostHttp", request.responseCode);
            if (request.responseCode == 200)
            {
                var text = request.downloadHandler.text;
                U.L("get================PostHttp", text);
                // Lists are cleared only after a 200; otherwise the marks are kept so the next
                // post of this session sends them again.
                attendList.Clear();
                leaveList.Clear();
            }
            else
            {
                // After a failure the tip shows, and the callback below still runs.
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("签到提交失败，请重试", 3);
            }
            if (callBack != null)
            {
                callBack();
            }
        }), true));
    }

    #endregion
}
