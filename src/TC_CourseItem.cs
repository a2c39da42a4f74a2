/*
 * Drives one lesson card in a scrolling course list. Init finds the child UI and wires the buttons
 * once, then SetItemData rebinds the card to a lesson's JSON each time the list reuses it.
 * Download state lives in a WorldDownLoad that ABManager returns for the lesson's world_data. From
 * its isDone, isLoad and isPause flags, InitButonState picks which of the read, delete and
 * download buttons show. Progress messages for the matching world update the bar. Clicks pause,
 * resume, delete or start the download, or, once done, build a TC_ClassCourseData for DataManager.
 */
using LitJson;
using Spine.Unity;
using SuperScrollView;
using System;

using UnityEngine;
using UnityEngine.UI;

public partial class TC_CourseItem : MonoBehaviour
{
    private Text textCardName;  //名称
    private Text btn_goStudent;  //名称
    private Text txt_name;  //名称
    private Text tex_btn;

    private Text txt_stateInfo;  //名称

    private Text special_text;

    private RawImage img;
    private RawImage imgclone;
    private Button Btn_Read;
    private Button btn_del;

    private Button btn_doanload;

    private Button btn_cantread;

    private Image progress;

    /// <summary>
    /// Shows the same progress fraction as the progress image fill.
    /// </summary>
    private Scrollbar Scrollbar_obj = null;

    /// <summary>
    /// Loops "idle" while downloading and "stop" while paused.
    /// </summary>
    public SkeletonGraphic bolang = null;


    /// <summary>
    /// 世界ID
    /// </summary>
    private int WorldNum=0;

    /// <summary>
    /// Null when the bound lesson has no world_data, in which case every action button that uses it
    /// is hidden.
    /// </summary>
    private WorldDownLoad worldDownLoad;

    /// <summary>
    /// The bound lesson and the one before it, which may come from the previous chapter or be null;
    /// the earlier one's lecture_info and world_data are passed on for download and class data.
    /// </summary>
    private JsonData curr_itemdata;
    private JsonData last_itemData;

    /// <summary>
    /// The lesson's order_index, shown as the lesson number and used to look up classType.
    /// </summary>
    private int currNum;
    /// <summary>
    /// 0 lets the lesson be entered; any other value shows btn_cantread, whose click has messages
    /// for 1 and 2.
    /// </summary>
    private int classType;

    private bool world_data_IsInit;

    void Start()
    {
        // Listens from Start until OnDestroy; every card gets progress for all worlds and filters
        // by WorldNum.
        SingleFramework<MM_Messager>.Instance.AddListener<WorldDownLoadState>(OnWorldDownLoadState);
    }

    /// <summary>
    /// Must run before SetItemData; TC_CourseView calls it only the first time a pooled item is
    /// made, so listeners are added once per card.
    /// </summary>
    public void Init() {
        textCardName1 = transform.Find("textCardName1").gameObject;
        img1 = transform.Find("imgMask/img1").gameObject;

        textCardName = transform.Find("textCardName").gameObject.GetComponent<Text>();
        btn_goStudent = transform.Find("btn_goStudent").gameObject.GetComponent<Text>();

        img = transform.Find("imgMask/img").gameObject.GetComponent<RawImage>();
        // The template cover stays hidden; each binding shows a fresh clone of it.
        img.gameObject.SetActive(false);

        txt_name = transform.Find("imgMask/txt_name").gameObject.GetComponent<Text>();

        tex_btn = transform.Find("btn_read/Text").gameObject.GetComponent<Text>();

        btn_del = transform.Find("btn_del").gameObject.GetComponent<Button>();

        Btn_Read = transform.Find("btn_read").gameObject.GetComponent<Button>();
        btn_cantread = transform.Find("btn_cantread").gameObject.GetComponent<Button>();

        btn_doanload = transform.Find("btn_doanload").gameObject.GetComponent<Button>();

        progress = transform.Find("btn_doanload/progress").gameObject.GetComponent<Image>();
        txt_stateInfo = transform.Find("btn_doanload/txt_stateInfo").gameObject.GetComponent<Text>();

        Scrollbar_obj = transform.Find("btn_doanload/Scrollbar").gameObject.GetComponent<Scrollbar>();


        Btn_Read.onClick.AddListener(OnBtnClick);
        btn_cantread.onClick.AddListener(OnCantBtnClick);
        btn_del.onClick.AddListener(OnDelBtnClick);
        // The download button toggles pause and resume rather than starting a download.
        btn_doanload.onClick.AddListener(OnPauseBtnClick);
    }


    /// <summary>
    /// 世界进度改变事件
    /// </summary>
    /// <param name="msgMessage"></param>
    /// <returns></returns>
    bool OnWorldDownLoadState(GameFramework.Messaging.BaseMessage msgMessage)
    {
        WorldDownLoadState state = (WorldDownLoadState)msgMessage;
        // Returns true only for the bound world. The fraction is computed from worldDownLoad, e.g.
        // 30 of 120 downloaded gives 0.25 for both fill and scrollbar. A Progress of exactly 1
        // refreshes the buttons.
        if (state.WorldNum == WorldNum)
        {
            float pro = (float)worldDownLoad.adddownLength / worldDownLoad.addtotalDownLength;
            progress.fillAmount = pro;
            Scrollbar_obj.value = pro;
            if(state.Progress==1)
            {
               InitButonState();
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="itemdata"></param>
    public void SetItemData(JsonData itemdata,JsonData lastdata,int index)
    {
        // The lesson number comes from order_index; the index argument is not used.
        currNum = itemdata["order_index"].GetValue<int>();
        classType = SingleFramework<TC_CourseMgr>.Instance.GetClassType(currNum);

        if (classType != 0)
        {
            btn_cantread.gameObject.SetActive(true);
        }
        else
        {
            btn_cantread.gameObject.SetActive(false);
        }

        last_itemData = lastdata;

        curr_itemdata = itemdata;
        textCardName.text = String.Format("第{0}课 {1}",currNum,itemdata["name_app"].ToString());//显示课程名

        // The previous cover clone is destroyed so a reused card does not stack covers; its
        // texture is cleared first.
        if (imgclone != null)
        {
            imgclone.texture = null;
            UnityEngine.Object.Destroy(imgclone.gameObject);
        }

        imgclone = UnityEngine.Object.Instantiate(img, img.transform.parent);//卡片封面
        // Sibling index 1 puts the clone right after the mask's first child in draw order.
        imgclone.transform.SetSiblingIndex(1);

        imgclone.gameObject.SetActive(true);

        // Both "True" and "true" text forms count as special.
        bool isspecial = itemdata["is_special"].ToString() == "True" || itemdata["is_special"].ToString() == "true";

        // Without world_data, worldDownLoad is cleared so nothing from the last binding is kept,
        // and InitButonState hides the buttons.
        if (itemdata["world_data"] != null)
        {
            int new_lessons = SingleFramework<TC_CourseMgr>.Instance.new_lessons;

            JsonData world_Other = itemdata["world_data"];
            // The previous lesson's lecture_info is passed as null when there is no earlier
            // lesson.
            worldDownLoad = SingleFramework<ABManager>.Instance.GetWorldDownLoad(new_lessons, currNum, itemdata["world_data"], itemdata["levels"], itemdata["lecture_info"], last_itemData == null?null: last_itemData["lecture_info"],isspecial);

            WorldNum = itemdata["world_data"]["id"].GetValue<int>();
            txt_name.text = world_Other["storyname"].ToString();//显示课程名

            // Special lessons never load a server cover; img1 and textCardName1 are shown for them
            // instead.
            if (world_Other["cover_image"].ToString() != string.Empty && !isspecial)  //有图片
            {
                imgclone.gameObject.GetComponent<RawLoadItem>().UpdateUI(Http.PicPrefix, world_Other["cover_image"].ToString());//显示卡片封面，通过Http请求
            }

            world_data_IsInit = true;
        }
        else
        {
            worldDownLoad = null;
            WorldNum = 0;
            world_data_IsInit = false;
        }

        // Runs after worldDownLoad is replaced, so the buttons reflect the new lesson.
        InitButonState();

        if (isspecial)
        {
            textCardName1.SetActive(true);
            img1.SetActive(true);
        }
        else
        {
            textCardName1.SetActive(false);
            img1.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化按钮状态
    /// </summary>
    private void InitButonState()
    {
        if (worldDownLoad == null)
        {
            Btn_Read.gameObject.SetActive(false);
            btn_del.gameObject.SetActive(false);
            btn_doanload.gameObject.SetActive(false);
            return;
        }
        //显示判断
        Btn_Read.gameObject.SetActive(worldDownLoad.isDone || (!worldDownLoad.isLoad && !worldDownLoad.isPause));
        btn_del.gameObject.SetActive(worldDownLoad.isDone);
        btn_doanload.gameObject.SetActive(worldDownLoad.isLoad || worldDownLoad.isPause);
        if (worldDownLoad.isLoad)
        {
            bolang.AnimationState.SetAnimation(0, "idle", true);
            txt_stateInfo.text = "下载中";
        }
        // If both flags were set, the paused animation and text win because they are applied last.
        if (worldDownLoad.isPause)
        {
            bolang.AnimationState.SetAnimation(0, "stop", true);
            txt_stateInfo.text = "已暂停";
        }
    }

    /// <summary>
    /// 暂停和开始下载
    /// </summary>
    private void OnPauseBtnClick()
    {
        // When neither paused nor loading, the click only refreshes the buttons.
        if (worldDownLoad.isPause)
        {
            worldDownLoad.StartDownAllAbData();
        }
        else if (worldDownLoad.isLoad)
        {
            worldDownLoad.PausDownLoadData();
        }

        InitButonState();
    }

    /// <summary>
    /// 删除你数据
    /// </summary>
    private void OnDelBtnClick()
    {
        SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelGetResult("1.课程资源删除后可重新下载                 \n2.不常学习的课程可删除以节省设备空间\n确认删除本课资源吗?                            ", () =>
        {
            // Deletion runs only in the confirm callback, followed by a button refresh; cancel
            // does nothing.
            worldDownLoad.DelAllDownLoadData(); InitButonState();
        }, null, "删除提醒", "确认删除", "取消");
    }

    /// <summary>
    /// 不可进入框
    /// </summary>
    private void OnCantBtnClick()
    {
        // Other nonzero class types show no message.
        if (classType == 1)
        {
            SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage("您还没有录入班级和学员哦\n只能看前三节课程", null, "课程提醒", "知道了", false);
        }
        else if (classType == 2)
        {
            SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage("这节课还没有的到预演时间哦\n到预演时间再来看吧", null, "课程提醒", "知道了", false);
        }
    }


    /// <summary>
    /// 按钮点击
    /// </summary>
    private void OnBtnClick()
    {
        // Read opens the lesson when its download is done and otherwise starts downloading it.
        if (worldDownLoad.isDone)
        {
            //跳转
            TC_ClassCourseData newData = new TC_ClassCourseData()
            {
                State = TC_ClassState.Ready,

                is_special =  curr_itemdata["is_special"].ToString() == "True" || curr_itemdata["is_special"].ToString() == "true",
                is_next_special = curr_itemdata["linked_special"] == null?false:true,                              
                order_index = curr_itemdata["order_index"].GetValue<int>(),
                lecture_data_name = SingleFrameworkWithPrefab<TC_CourseView>.Instance.txt_school.text,
                is_game = curr_itemdata["is_game"].ToString() == "True" || curr_itemdata["is_game"].ToString() == "true",
                is_hand = curr_itemdata["is_hand"].ToString() == "True" || curr_itemdata["is_hand"].ToString() == "true",
                bookFace = SingleFramework<TC_CourseMgr>.Instance.bookFace,
                world_jd = curr_itemdata["world_data"],
                levels_jd = curr_itemdata["levels"],
                lecture_jd = curr_itemdata["lecture_info"],
                lecture_pre_jd = last_itemData == null?null: last_itemData["lecture_info"],
                 world_pre_jd =  last_itemData == null ?null: last_itemData["world_data"]
            };


            if(newData.is_special)
            {
                // Only special lessons get a special_name, taken from name_app with an
                // empty-string default.
                newData.special_name =  Http.GetJsonDataToString(curr_itemdata["name_app"],string.Empty);
            }

            // TC_CourseView resets this flag to false in its Start.
            GlobalFunManager.isPartToWorld = true;
            SingleFramework<DataManager>.Instance.InitMainPartData(newData, SingleFramework<TC_CourseMgr>.Instance.Curr_id);
        }
        else
        {
            worldDownLoad.StartDownAllAbData();
        }

        // Refreshing after either branch means starting a download swaps Read for the download
        // button.
        InitButonState();
    }

    void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<WorldDownLoadState>(OnWorldDownLoadState);
    }

    void Update()
    {

    }
}
