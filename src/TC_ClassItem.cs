/*
 * Drives one row of the course list. Init wires the buttons. SetItemData stores the class and
 * course indices, fills the texts, fetches the world download handle from ABManager, and then sets
 * icons, buttons and the download binding from the course State. Ready and start clicks enter the
 * lesson when its world is downloaded, or otherwise start the download. The listener registered in
 * Start filters WorldDownLoadState messages by WorldNum to update progress and the delete button.
 * Init must run before clicks do anything, and SetItemData must run before WorldNum and
 * worldDownLoad hold values.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework;
using GameFramework.Messaging;

public partial class TC_ClassItem : MonoBehaviour
{
    [SerializeField]
    [Header("Text")]
    Text txt_time;
    [SerializeField]
    Text txt_title;

    [SerializeField]
    [Header("Btn")]
    Button btn_self;
    [SerializeField]
    Button btn_ready;
    [SerializeField]
    Button btn_start;
    [SerializeField]
    Button btn_sign;
    [SerializeField]
    Button btn_delete;

    [SerializeField]
    TC_DownloadItem downloadItem;

    /// <summary>
    /// Both stay -1 until SetItemData runs. Together they select the class in TC_ClassDataMgr and
    /// the course within its CourseData for GoToMainPart and ClickSign.
    /// </summary>
    int _itemDataIndex = -1;
    int _courseIndex = -1;

    /// <summary>
    /// The download handle for this row's world. SetItemData and GoToMainPart both fetch it, and
    /// SetDeleteBtnState, ClickDelete and the message handler read it.
    /// </summary>
    WorldDownLoad worldDownLoad;
    int WorldNum;


    void Start()
    {
        // The listener is removed again in OnDestroy, so progress messages stop reaching a
        // destroyed row.
        SingleFramework<MM_Messager>.Instance.AddListener<WorldDownLoadState>(OnWorldDownLoadState);
    }

    void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<WorldDownLoadState>(OnWorldDownLoadState);
    }

    public void Init()
    {
        btn_ready.onClick.AddListener(ClickReady);
        btn_sign.onClick.AddListener(ClickSign);
        // Clicking the row itself does the same as the sign button.
        btn_self.onClick.AddListener(ClickSign);
        btn_start.onClick.AddListener(ClickStart);
        btn_delete.onClick.AddListener(ClickDelete);
    }

    public void SetItemData(TC_ClassCourseData itemData, int itemIndex, int courseIndex)
    {
        _itemDataIndex = itemIndex;
        _courseIndex = courseIndex;

        txt_time.text = itemData.Time;
        txt_title.text = itemData.Title;


        // The class's LessonsID plus the course's order and JSON blocks select the download
        // handle. WorldNum is the key that the data manager and download messages use for this
        // world.
        TC_ClassData classdata = TC_ClassDataMgr.Get.GetItemDataByIndex(_itemDataIndex);
        WorldNum = TC_ClassDataMgr.Get.GetWorldNum(itemData);
        worldDownLoad = SingleFramework<ABManager>.Instance.GetWorldDownLoad(
            classdata.LessonsID,
            itemData.order_index,
            itemData.world_jd,
            itemData.levels_jd,
            itemData.lecture_jd,
            itemData.lecture_pre_jd,
            itemData.is_special);


        // Must come after the lines above, because SetBtnActive reads WorldNum and worldDownLoad.
        SetStateIcon(itemData);
        SetBtnActive(itemData);
    }

    void SetStateIcon(TC_ClassCourseData itemData)
    {
        state_icon_ready.SetActive(itemData.State == TC_ClassState.Ready);
        state_icon_start.SetActive(itemData.State == TC_ClassState.Start);
        state_icon_over.SetActive(itemData.State == TC_ClassState.Over);
        is_special.SetActive(itemData.is_special);
    }

    void SetBtnActive(TC_ClassCourseData itemData)
    {
        btn_ready.gameObject.SetActive(itemData.State == TC_ClassState.Ready);
        btn_start.gameObject.SetActive(itemData.State == TC_ClassState.Start);
        btn_sign.gameObject.SetActive(itemData.State == TC_ClassState.Start);

        // While this world is downloading or paused, the progress display attaches to whichever
        // action button is visible, with start checked first. Otherwise it is detached.
        if (TC_ClassDataMgr.Get.IsWorldDownLoading(WorldNum) || TC_ClassDataMgr.Get.IsWorldDownLoadPause(WorldNum))
        {
            if (btn_start.gameObject.activeSelf)
            {
                downloadItem.SetBind(WorldNum, btn_start, worldDownLoad);
            }
            else if (btn_ready.gameObject.activeSelf)
            {
                downloadItem.SetBind(WorldNum, btn_ready, worldDownLoad);
            }
        }
        else
        {
            downloadItem.Unbundling(WorldNum, worldDownLoad);
        }

        SetDeleteBtnState();
    }

    void SetDeleteBtnState()
    {
        // Delete shows only for a finished download and is moved to the visible action button's
        // height. The two-argument Vector3 sets z to 0.
        if (worldDownLoad.isDone)
        {
            Vector3 pos = btn_delete.transform.position;
            if (btn_start.gameObject.activeSelf)
            {
                btn_delete.transform.position = new Vector3(pos.x, btn_start.transform.position.y);
            }
            else if (btn_ready.gameObject.activeSelf)
            {
                btn_delete.transform.position = new Vector3(pos.x, btn_ready.transform.position.y);
            }
            
            btn_delete.gameObject.SetActive(true);
        }
        else
        {
            btn_delete.gameObject.SetActive(false);
        }
   }

    void ClickReady()
    {
        //准备上课界面
        GoToMainPart("ClickReady");
    }

    void ClickStart()
    {
        //开始上课
        GoToMainPart("ClickStart");
    }

    void ClickSign()
    {
        SingleFrameworkWithPrefab<TC_StudentView>.simpleShow(TC_Hall.Inst.transform.parent);
        SingleFrameworkWithPrefab<TC_StudentView>.Inst.InitView(_itemDataIndex, _courseIndex);
        U.L("ClickSign", _itemDataIndex, _courseIndex);
    }

    //删除
    void ClickDelete()
    {
        // Deletion runs only in the confirm callback of the tip panel. The button then hides until
        // a later SetDeleteBtnState shows it again.
        if (worldDownLoad != null)
        {
            SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelGetResult(
                "1.课程资源删除后可重新下载                 \n2.不常学习的课程可删除以节省设备空间\n确认删除本课资源吗?                            ",
                delegate {
                    worldDownLoad.DelAllDownLoadData();
                    btn_delete.gameObject.SetActive(false);
                },
                null, "删除提醒", "确认删除", "取消");
        }
    }


    void GoToMainPart(string type)
    {
        // Course data is reread by the stored indices and the handle is fetched again, so a click
        // acts on the manager's current data rather than on what SetItemData saw.
        TC_ClassData classData = TC_ClassDataMgr.Get.GetItemDataByIndex(_itemDataIndex);
        TC_ClassCourseData courseData = classData.CourseData [_courseIndex];

        //这里是一个课的数据情况
        worldDownLoad = SingleFramework<ABManager>.Instance.GetWorldDownLoad(
            classData.LessonsID,
            courseData.order_index,
            courseData.world_jd,
            courseData.levels_jd,
            courseData.lecture_jd,
            courseData.lecture_pre_jd,
            courseData.is_special);

        if (worldDownLoad.isDone)
        {
            SingleFramework<DataManager>.Instance.InitMainPartData(courseData, classData.LessonsID);
        }
        else
        {
            // When this check returns true, a notice that a course is still downloading appears
            // and no new download starts.
            if (SingleFramework<ABManager>.Instance.CheckAllWorldDownLoadHaveLoad())
                SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage(
                    "当前还有课程正在下载", null, "提示信息", "知道了", false);               
            else
            {
                worldDownLoad.StartDownAllAbData();
                TC_ClassDataMgr.Get.WorldDownLoadStart(WorldNum);

                // Any type other than "ClickStart" binds the progress display to the ready button.
                if (type == "ClickStart")
                    downloadItem.SetBind(WorldNum, btn_start, worldDownLoad);
                else
                    downloadItem.SetBind(WorldNum, btn_ready, worldDownLoad);
            }
        }
    }

    bool OnWorldDownLoadState(BaseMessage msgMessage)
    {
        var worlddownloadstate = (WorldDownLoadState)msgMessage;
        // Messages for other worlds return false. Handled ones return true, even when
        // worldDownLoad is null.
        if (worlddownloadstate.WorldNum != WorldNum)
            return false;

        if (worldDownLoad != null)
        {
            if (worldDownLoad.isLoad)
            {//加载中
                // Downloaded over total length. For example, 30 of 120 gives 0.25, and the float
                // casts keep the division fractional.
                float persent = (float)worldDownLoad.adddownLength / (float)worldDownLoad.addtotalDownLength;
                downloadItem.OnWorldDownLoadState(persent);
            }
            else if (worldDownLoad.isPause)
            {//暂停中   
                downloadItem.RefreshBtnState();
            }
            else if (worldDownLoad.isDone)
            {//完成
                // Completion sets the display to full and lets SetDeleteBtnState reveal the delete
                // button.
                downloadItem.OnWorldDownLoadState(1);
                SetDeleteBtnState();
            }
        }

        return true;
    }
}
