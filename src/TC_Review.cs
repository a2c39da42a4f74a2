/*
 * Presents lesson material in one snapping, paged list whose contents follow the current step:
 * previous-lesson review (AI lesson, teacher and homework pages sharing one list), AI summary,
 * in-class interaction and homework pages. Start parses course JSON into path lists and starts
 * downloads into parallel texture lists pre-filled with nulls. The review, summary, interaction
 * and homework openers check readiness, set currentStep and refresh the list, whose count and
 * pages derive from currentStep. Every settled page change runs UpdatePageBtnState for labels,
 * buttons and the review sub-step. CourseType picks which steps exist and their order; homework
 * pages can be rendered and shared through ShareSDK.
 */
using DG.Tweening;
using cn.sharesdk.unity3d;
using LitJson;
using Qiniu;
using SuperScrollView;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The single list view is reused for every step; currentStep decides what it holds, so most
/// methods first switch on currentStep or CourseType.
/// </summary>
public class TC_Review : SingleFrameworkWithPrefab<TC_Review>
{
    /// <summary>
    /// Shared by all steps; its item count is reset to TotalItemCount whenever a step opens, and
    /// its CurSnapNearestItemIndex is the page index that paging, labels and top-button logic all
    /// read.
    /// </summary>
    [SerializeField]
    private LoopListView2 mLoopListView;

    /// <summary>
    /// Step drop-down rows. Each row's GameObject name must parse as an int equal to a LookingStep
    /// value, because OnClickFirstDropItem casts it; array positions differ from those values
    /// (position 2 is the summary row, 3 interaction, 4 homework).
    /// </summary>
    [SerializeField]
    private Text[] firstDrop_items;
    /// <summary>
    /// Exactly three rows, addressed by position; labels and visibility are rewritten for the
    /// current step each time the drop-down opens, and in the review step their names must parse as
    /// 0, 1 or 2.
    /// </summary>
    [SerializeField]
    private Text[] secondDrop_items;   
    /// <summary>
    /// pageBar_btnBar is the step's top action button; whether it is active also decides where
    /// SetDropPosition puts the first drop-down switch.
    /// </summary>
    [SerializeField]
    private GameObject firstDrop, secondDrop, btn_Back, btn_PageView_forward, btn_PageView_back, btn_pageBar_btnBar,
        btn_swichSecond, btn_switchFirst, pageBar_btnBar, obj_hwPoints, homeworkPanel, answerPanel, sharePanel;
    // 页面标题：0 回顾 1 AI课小结 2 课堂互动 3 课后作业
    [SerializeField]
    private GameObject[] obj_titles;
    /// <summary>
    /// Root of the visible panel; Show and Hide toggle only this child, so the component keeps
    /// running and downloading while hidden.
    /// </summary>
    private GameObject firstChild;


    [Header("Text")]
    // 页面标题
    [SerializeField]
    private Text txt_title;
    // 总页码
    [SerializeField]
    private Text txt_total;
    // 当前页码
    [SerializeField]
    private Text txt_current;
    // 下一步
    [SerializeField]
    private Text txt_nextStep;
    // 按钮类型
    [SerializeField]
    private Text txt_btnBar_btnType;
    // 书本图片
    [SerializeField]
    private RawImage img_hwBook;
    // 内页信息
    [SerializeField]
    private Text txt_hwPageIndex;
    // 内页信息
    [SerializeField]
    private Text txt_hwContent;
    // 答案图
    [SerializeField]
    private RawImage img_answer;
    // 分享图
    [SerializeField]
    private RawImage img_share;
    // 分享图2
    [SerializeField]
    private RawImage img_share2;

    [Header("Other")]
    // 默认加载图片
    [SerializeField]
    private Texture2D defuatTexture;
    // 互动练习-手脑互动课
    [SerializeField]
    private Texture2D handTexture;
    // 互动练习-互动小游戏
    [SerializeField]
    private Texture2D gameTexture;
    // 音频源
    AudioSource audioSource;

    /// <summary>
    /// Plays the per-step narration from clips. Hide and page changes pause only audioSource (the
    /// teacher voice), not this source.
    /// </summary>
    [SerializeField]
    private AudioSource UISource;

    /// <summary>
    /// Indexed 0 to 5 by PlayStepClip in LookingStep order with AI_Course skipped, so at least six
    /// clips are needed.
    /// </summary>
    [SerializeField]
    private AudioClip[] clips;

    /// <summary>
    /// Makes InitListView run once even though it is public and can be called again.
    /// </summary>
    bool isInitListView = false;

    //图片路径
    List<string> _step012_imgPathList;
    /// <summary>
    /// Answer images for homework-review pages, one entry per homework data item taken from its
    /// data_2 field; page index minus HomeworkReviewPageIndex selects an entry.
    /// </summary>
    List<string> _step2_answer_imgPathList;
    /// <summary>
    /// Summary page paths come from lecture section "1"; interaction paths from section "4", later
    /// followed by one empty entry per enabled hand/game page.
    /// </summary>
    List<string> _step4_imgPathList;
    List<string> _step5_imgPathList;
    /// <summary>
    /// One answer path per interaction data item plus an empty entry per hand/game page;
    /// interaction answer lookups index it directly with the page index.
    /// </summary>
    List<string> _step5_answer_imgPathList;


    // 图片
    List<Texture2D> _step012_imgList;
    /// <summary>
    /// Each texture list is created with one null per path before downloads start, so position i
    /// always belongs to path i and a null means that image has not arrived.
    /// </summary>
    List<Texture2D> _step2_answer_imgList;
    List<Texture2D> _step4_imgList;
    List<Texture2D> _step5_imgList;
    List<Texture2D> _step5_answer_imgList;
    List<Texture2D> _step6_imgList;

    /// <summary>
    /// Keeps the last data_1 of lecture section "2"; the homework step cannot open until this is
    /// non-empty and its texture has loaded.
    /// </summary>
    string imTeacher_imgPath;
    /// <summary>
    /// Homework page 1 texture and source for the page-1 share render.
    /// </summary>
    Texture2D imTeacher_img;
    /// <summary>
    /// Homework cover (page 0) texture; the default texture is shown in its place until it arrives.
    /// </summary>
    Texture2D cover_img;
    // imTeacher音频
    AudioClip imTeacher_clip;

    // 书本图
    string book_imgPath;
    /// <summary>
    /// Loaded only when the world's exercise doc is non-empty; used for homework page 2 and for the
    /// single Special_SpecialCourse homework page.
    /// </summary>
    Texture2D book_img;

    /// <summary>
    /// Result of the last share render: the texture shown in both share previews and the local path
    /// that NewShareTask uploads.
    /// </summary>
    Texture2D tex_share;
    string share_texture_path;

    // 老师回顾起始下标
    int TeacherReviewPageIndex = int.MinValue;
    // 作业回顾起始下标
    int HomeworkReviewPageIndex = int.MinValue;


    /// <summary>
    /// Drives the page count, path and texture lists, item building, labels and narration. Inside
    /// the review list, UpdatePageBtnState rewrites it from the page index to the sub-step being
    /// viewed.
    /// </summary>
    LookingStep currentStep;

    int current_second_select;
    LookingStep pre_select_currentStep;

    /// <summary>
    /// The numeric values matter: drop-down row names are parsed and cast to this enum, and
    /// PlayStepClip maps values to clip slots.
    /// </summary>
    enum LookingStep
    {
        AI_Review,          //AI课回顾
        Teacher_Review,     //小老师回顾
        Homework_Review,    //作业回顾
        AI_Course,          //AI课
        AI_Summary,         //AI课小结
        Course_Interaction, //课堂互动
        Homework_Assign,    //课后作业
    }

    //课程类型
    Course_Type CourseType;
    /// <summary>
    /// AICourse is the default when neither InitSpecial method runs. Special_AICourse hides the
    /// interaction row and goes from summary straight to homework; Special_SpecialCourse hides the
    /// summary row, skips the homework-review section and goes from teacher review to interaction.
    /// </summary>
    enum Course_Type
    {
        AICourse,
        Special_AICourse,
        Special_SpecialCourse,
    }

    /// <summary>
    /// Rows currently drawn in the highlight colour; the previous one is turned back to black when
    /// another is chosen.
    /// </summary>
    Text currentDropItem_first;
    Text currentDropItem_second;

    /// <summary>
    /// First grandchild of secondDrop; its height is set to 75 per visible row.
    /// </summary>
    RectTransform secondDropRT;
    /// <summary>
    /// Moved horizontally to sit under the first drop-down switch wherever that button is placed.
    /// </summary>
    Transform firstDropChild;

    // Use this for initialization
    void Start()
    {
        // The panel opens on the AI summary, so InitListView's first item count is the summary
        // page count.
        currentStep = LookingStep.AI_Summary;
        firstChild = transform.GetChild(0).gameObject;
        // Order matters: InitComponent wires input, LoadImages builds the path lists and review
        // boundaries that TotalItemCount reads, and only then is the list view created.
        InitComponent();
        LoadImages();
        InitListView();
        SetTitleTxt(SingleFramework<DataManager>.Instance.courseData.Title);
    }


    /// <summary>
    /// Wires buttons and drop-downs, registers the share result callback, and fills the homework
    /// info texts and book image from the selected world's exercise doc.
    /// </summary>
    void InitComponent()
    {   

        // Without a share SDK instance no result callback is registered, so share outcomes are not
        // reported.
        if (Global.shareSDK != null)
        {
            Global.shareSDK.shareHandler = OnShareResultHandler;
        }

        // Source for the teacher voice; Hide, page changes and step changes pause it.
        audioSource = transform.GetComponent<AudioSource>();
        // Handlers fire on pointer down, not on a completed click.
        C_EventTrigger.Add_PointEvent(btn_Back, C_TriggerType_Point.PointerDown, delegate (PointerEventData a) { Hide(); });
        C_EventTrigger.Add_PointEvent(btn_PageView_forward, C_TriggerType_Point.PointerDown, delegate (PointerEventData a) { OnClickPageForward(); });
        C_EventTrigger.Add_PointEvent(btn_PageView_back, C_TriggerType_Point.PointerDown, delegate (PointerEventData a) { OnClickPageBack(); });
        C_EventTrigger.Add_PointEvent(btn_pageBar_btnBar, C_TriggerType_Point.PointerDown, delegate (PointerEventData a) { OnClickTopBtn(); });

        InitDrop();

        CustomWorld selectedNode = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;

        string doc = selectedNode.exercise_doc;
        // The doc holds "<page>;<content>" with either an ASCII or a full-width semicolon.
        if (!ToolKit.StringIsNull(doc))
        {
            string[] infos = doc.Split(';');
            // The full-width separator is used only when found past position 1; for "p5；a b" it
            // sits at index 2, so the split yields "p5" and "a b".
            if (doc.IndexOf("；") > 1)
            {
                infos = doc.Split('；');
            }

            // Cleared first so a doc with fewer parts leaves no stale text.
            txt_hwPageIndex.text = string.Empty;
            txt_hwContent.text = string.Empty;

            if (infos.Length >= 1)
            {
                txt_hwPageIndex.text = infos[0].Trim();
            }

            if (infos.Length >= 2)
            {
                txt_hwContent.text = infos[1].Trim();

                // Space-separated tokens decide how many point markers stay visible: "a b" (two
                // tokens) hides child 2, one token hides children 1 and 2, three or more leave
                // them as they are.
                string[] q_infos = txt_hwContent.text.Split(' ');
                if (q_infos.Length == 2)
                {
                    obj_hwPoints.transform.GetChild(2).gameObject.SetActive(false);
                }
                if (q_infos.Length == 1)
                {
                    obj_hwPoints.transform.GetChild(1).gameObject.SetActive(false);
                    obj_hwPoints.transform.GetChild(2).gameObject.SetActive(false);
                }
            }


            // The book cover is requested only inside this branch, so a world with no exercise doc
            // never gets book_img.
            book_imgPath = SingleFramework<DataManager>.Instance.courseData.bookFace;
            if (!string.IsNullOrEmpty(book_imgPath))
            {
                SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, book_imgPath, delegate (Texture2D tex) 
                {
                    U.L("--------book_imgPath----------");
                    book_img = tex;
                    img_hwBook.texture = book_img;
                }, this.gameObject);
            }
        }
    }

    /// <summary>
    /// Caches drop-down transforms and registers a pointer handler for the two switch buttons and
    /// every row of both drop-downs.
    /// </summary>
    void InitDrop()
    {
        secondDropRT = secondDrop.transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();

        firstDropChild = firstDrop.transform.GetChild(0);

        C_EventTrigger.Add_PointEvent(btn_swichSecond, C_TriggerType_Point.PointerDown, delegate (PointerEventData a) { OnClickSwithSecond(); });
        C_EventTrigger.Add_PointEvent(btn_switchFirst, C_TriggerType_Point.PointerDown, delegate (PointerEventData a) { OnClickSwithFirst(); });

        for (int i = 0; i < firstDrop_items.Length; i++)
        {
            // Copying the row to a loop-local makes each handler capture its own row; capturing i
            // would give every handler the value i has after the loop ends.
            Text item = firstDrop_items[i];
            C_EventTrigger.Add_PointEvent(item.gameObject, C_TriggerType_Point.PointerDown, delegate (PointerEventData _) { OnClickFirstDropItem(item); });
        }
        for (int i = 0; i < secondDrop_items.Length; i++)
        {
            Text item = secondDrop_items[i];
            C_EventTrigger.Add_PointEvent(item.gameObject, C_TriggerType_Point.PointerDown, delegate (PointerEventData _) { OnClickSecondDropItem(item); });
        }

    }

    /// <summary>
    /// Places the first drop-down switch at x = -644 when the top button bar is shown, -350
    /// otherwise, then moves the drop-down panel to the switch's world x.
    /// </summary>
    void SetDropPosition()
    {
        if (pageBar_btnBar.activeSelf)
        {
            btn_switchFirst.transform.localPosition = new Vector3(-644, 0);
        }
        else
        {
            btn_switchFirst.transform.localPosition = new Vector3(-350, 0);
        }
        Vector3 oldV3 = firstDropChild.position;
        // Keeps the panel's height and forces z to 0; only x follows the button.
        firstDropChild.position = new Vector3(btn_switchFirst.transform.position.x, oldV3.y, 0);
    }

    /// <summary>
    /// Switches to the step named by the row: a row named "4" casts to AI_Summary and runs
    /// OnClickAI_Summary. Choosing the current step does nothing; a non-numeric name makes
    /// int.Parse throw.
    /// </summary>
    void OnClickFirstDropItem(Text clickItem)
    {
        int index = int.Parse(clickItem.name);

        U.L("OnClickDropItem", (LookingStep)index, currentStep);
        if ((int)currentStep == index)
        {
            return;
        }
        // Leaving the homework step closes its panel before the new step opens.
        if (currentStep == LookingStep.Homework_Assign)
        {
            homeworkPanel.SetActive(false);
        }

        if (currentDropItem_first != null)
        {
            currentDropItem_first.color = Color.black;
        }
        currentDropItem_first = clickItem;
        // The highlight colour used by both drop-downs: RGB (0, 184/255, 1).
        currentDropItem_first.color = new Color(0, 184f / 255f, 1, 1);
        switch ((LookingStep)index)
        {
            case LookingStep.AI_Review:
                OnClickAI_Review();
                break;
            case LookingStep.Teacher_Review:
                OnClickTeacher_Review();
                break;
            case LookingStep.Homework_Review:
                OnClickHomework_Review();
                break;
            // Loads the AI lesson scene rather than changing the list.
            case LookingStep.AI_Course:
                OnClickAI_Course();
                break;
            case LookingStep.AI_Summary:
                OnClickAI_Summary();
                break;
            case LookingStep.Course_Interaction:
                OnClickCourse_Interaction();
                break;
            case LookingStep.Homework_Assign:
                OnClickHomework_Assign();
                break;

            default:
                break;
        }

        // Any running teacher voice is paused unless the chosen step is teacher review.
        if (audioSource.isPlaying && index != (int)LookingStep.Teacher_Review)
            audioSource.Pause();

        PlayStepClip();
        // The new step may show or hide the top button, which moves the switch.
        SetDropPosition();
    }

    /// <summary>
    /// Highlights the first drop-down row for the current step; all three review sub-steps share
    /// position 0. AI_Course has no case, so the previous highlight is kept.
    /// </summary>
    void SetHightText_First()
    {
        switch (currentStep)
        {
            case LookingStep.AI_Review:
            case LookingStep.Teacher_Review:
            case LookingStep.Homework_Review:
                currentDropItem_first = firstDrop_items[0];
                break;
            case LookingStep.AI_Summary:
                currentDropItem_first = firstDrop_items[2];
                break;
            case LookingStep.Course_Interaction:
                currentDropItem_first = firstDrop_items[3];
                break;
            case LookingStep.Homework_Assign:
                currentDropItem_first = firstDrop_items[4];
                break;
            default:
                break;
        }

        currentDropItem_first.color = new Color(0, 184f / 255f, 1, 1);
        // Only active rows are reset to black; hidden rows keep their colour.
        for (int i = 0; i < firstDrop_items.Length; i++)
        {
            if (firstDrop_items[i].gameObject.activeSelf)
            {
                if (firstDrop_items[i] != currentDropItem_first)
                {
                    firstDrop_items[i].color = Color.black;
                }
            }
        }
    }

    /// <summary>
    /// Routes by the current step, not by the row, because the second drop-down's rows mean
    /// different things per step; afterwards the highlight follows the step the handler left.
    /// </summary>
    void OnClickSecondDropItem(Text clickItem)
    {

        switch (currentStep)
        {
            case LookingStep.AI_Review:
            case LookingStep.Teacher_Review:
            case LookingStep.Homework_Review:
                OnClick_Review_2(clickItem);
                break;
            case LookingStep.AI_Summary:
                OnClickAI_Summary_2(clickItem);
                break;
            case LookingStep.Course_Interaction:
                OnClickCourse_Interaction_2(clickItem);
                break;
            case LookingStep.Homework_Assign:
                OnClickHomework_Assign_2(clickItem);
                break;
            default:
                break;
        }
        SetHightText_Second();

        PlayStepClip();
    }


    /// <summary>
    /// Row names 0, 1 and 2 equal the review sub-step enum values, so the parsed name compares
    /// directly with currentStep.
    /// </summary>
    void OnClick_Review_2(Text clickItem)
    {
        int index = int.Parse(clickItem.name);

        if ((int)currentStep == index)
        {
            return;
        }

        switch (index)
        {
            case 0:
                OnClickAI_Review();
                break;
            case 1:
                OnClickTeacher_Review();
                break;
            case 2:
                OnClickHomework_Review();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The summary step has one row, so this only re-enters the summary when coming from another
    /// step.
    /// </summary>
    void OnClickAI_Summary_2(Text clickItem)
    {
        if (currentStep == LookingStep.AI_Summary)
        {
            return;
        }
        OnClickAI_Summary();
    }

    void OnClickCourse_Interaction_2(Text clickItem)
    {
    }

    /// <summary>
    /// Same single-row pattern as the summary: only opens the homework step when not already there.
    /// </summary>
    void OnClickHomework_Assign_2(Text clickItem)
    {
        if (currentStep == LookingStep.Homework_Assign)
        {
            return;
        }
        OnClickHomework_Assign();
    }

 

    /// <summary>
    /// The rows are rebuilt each time the drop-down opens, so they always match the step current at
    /// that moment.
    /// </summary>
    void OnClickSwithSecond()
    {
        if (secondDrop.activeSelf)
        {
            secondDrop.SetActive(false);
        }
        else
        {
            secondDrop.SetActive(true);
            SetSecondDropItems();
            SetHightText_Second();
        }

        pre_select_currentStep = currentStep;
    }

    /// <summary>
    /// For interaction the row follows the page: page 0 or below selects row 0, page 1 row 1, page
    /// 2 row 2; from page 3 on the previous highlight is kept.
    /// </summary>
    void SetHightText_Second()
    {
        switch (currentStep)
        {
            case LookingStep.AI_Review:
                currentDropItem_second = secondDrop_items[0];
                break;
            case LookingStep.Teacher_Review:
                currentDropItem_second = secondDrop_items[1];
                break;
            case LookingStep.Homework_Review:
                currentDropItem_second = secondDrop_items[2];
                break;
            case LookingStep.AI_Summary:
                currentDropItem_second = secondDrop_items[0];
                break;
            case LookingStep.Course_Interaction:
                int index = mLoopListView.CurSnapNearestItemIndex;
                if (index <= 0)
                {
                    currentDropItem_second = secondDrop_items[0];
                }
                if (index == 1)
                {
                    currentDropItem_second = secondDrop_items[1];
                }
                else if (index == 2)
                {
                    currentDropItem_second = secondDrop_items[2];
                }
                break;
            case LookingStep.Homework_Assign:
                currentDropItem_second = secondDrop_items[0];
                break;
            default:
                break;
        }

        currentDropItem_second.color = new Color(0, 184f / 255f, 1, 1);
        for (int i = 0; i < secondDrop_items.Length; i++)
        {
            if (secondDrop_items[i].gameObject.activeSelf)
            {
                if (secondDrop_items[i] != currentDropItem_second)
                {
                    secondDrop_items[i].color = Color.black;
                }
            }
        }
    }

    /// <summary>
    /// Fills the second drop-down's labels and visible rows for the current step.
    /// </summary>
    void SetSecondDropItems()
    {
        switch (currentStep)
        {
            case LookingStep.AI_Review:
            case LookingStep.Teacher_Review:
            case LookingStep.Homework_Review:
                Set_Review_Items();
                break;
            case LookingStep.AI_Summary:
                Set_AI_Summary_Items();
                break;
            case LookingStep.Course_Interaction:
                Set_AI_Interaction_Items();
                break;
            case LookingStep.Homework_Assign:
                Set_Homework_Assign_Items();
                break;
            default:
                break;
        }
    }



    void Set_Review_Items()
    {
        SetSecondDropItemsForType_3("AI课回顾", "小老师回顾", "作业回顾");
    }

    void Set_AI_Summary_Items()
    {
        SetSecondDropItemsForType_1("AI课小结");
    }

    /// <summary>
    /// Rows follow the course flags: hand and game give three rows, one flag gives two with that
    /// page's label, neither gives a single row.
    /// </summary>
    void Set_AI_Interaction_Items()
    {
        if (SingleFramework<DataManager>.Instance.courseData.is_hand || SingleFramework<DataManager>.Instance.courseData.is_game)
        {
            if (SingleFramework<DataManager>.Instance.courseData.is_hand && SingleFramework<DataManager>.Instance.courseData.is_game)
            {
                SetSecondDropItemsForType_3("互动练习", "手脑互动课", "互动小游戏");
            }
            else if (SingleFramework<DataManager>.Instance.courseData.is_hand && !SingleFramework<DataManager>.Instance.courseData.is_game)
            {
                SetSecondDropItemsForType_2("互动练习", "手脑互动课");
            }
            else if (!SingleFramework<DataManager>.Instance.courseData.is_hand && SingleFramework<DataManager>.Instance.courseData.is_game)
            {
                SetSecondDropItemsForType_2("互动练习", "互动小游戏");
            }
        }
        else
        {
            SetSecondDropItemsForType_1("互动练习");
        }
    }

    void Set_Homework_Assign_Items()
    {
        SetSecondDropItemsForType_1("趣味冒险");
    }


    /// <summary>
    /// One row: rows 1 and 2 hidden, height 75.
    /// </summary>
    void SetSecondDropItemsForType_1(string str)
    {
        secondDrop_items[0].text = str;
        secondDrop_items[1].gameObject.SetActive(false);
        secondDrop_items[2].gameObject.SetActive(false);

        secondDropRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 75);
    }

    /// <summary>
    /// Two rows: row 2 hidden, height 2 × 75 = 150.
    /// </summary>
    void SetSecondDropItemsForType_2(string str1, string str2)
    {
        secondDrop_items[0].text = str1;
        secondDrop_items[1].text = str2;
        secondDrop_items[1].gameObject.SetActive(true);
        secondDrop_items[2].gameObject.SetActive(false);

        RectTransform f = secondDrop.transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
        secondDropRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 150);
    }

    /// <summary>
    /// Three rows, height 3 × 75 = 225.
    /// </summary>
    void SetSecondDropItemsForType_3(string str1, string str2, string str3)
    {
        secondDrop_items[0].text = str1;
        secondDrop_items[1].text = str2;
        secondDrop_items[2].text = str3;
        secondDrop_items[1].gameObject.SetActive(true);
        // In Special_SpecialCourse row 2 is left as InitSpecial_SpecialCourse set it (hidden).
        if (CourseType != Course_Type.Special_SpecialCourse)
        {
            secondDrop_items[2].gameObject.SetActive(true);
        }

        RectTransform f = secondDrop.transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
        secondDropRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 225);
    }


    /// <summary>
    /// World number 1 hides the review row, matching LoadImages, which builds no review lists for
    /// that world.
    /// </summary>
    void OnClickSwithFirst()
    {
        if (firstDrop.activeSelf)
        {
            firstDrop.SetActive(false);
        }
        else
        {
            firstDrop.SetActive(true);
            if (Singleton<GameManager>.Instance.Worlds.Selected.number == 1)
            {
                firstDrop_items[0].gameObject.SetActive(false);
            }
            SetHightText_First();
        }
    }

    /// <summary>
    /// firstChild may still be null if Show runs before Start has cached it; each call also
    /// restarts the step narration.
    /// </summary>
    public void Show()
    {
        if (firstChild == null)
        {
            firstChild = transform.GetChild(0).gameObject;
        }
        firstChild.SetActive(true);

        PlayStepClip();
    }

    /// <summary>
    /// Only the teacher voice is paused; step narration on UISource keeps playing.
    /// </summary>
    void Hide()
    {
        firstChild.SetActive(false);
        if (audioSource.isPlaying)
        {
            audioSource.Pause();
        }
    }

    void SetTitleTxt(string title)
    {
        txt_title.text = title;
    }

    /// <summary>
    /// Advances one page, or to the next step from the last page. The three review sub-steps share
    /// one list, so their boundaries are crossed page by page and only the last review page leaves
    /// the list.
    /// </summary>
    void OnClickPageForward()
    {
        HideDrop();

        // In Special_SpecialCourse the review list runs straight on into the interaction step.
        // This fires only from the last teacher page while the label reads 随堂互动.
        if (currentStep == LookingStep.Teacher_Review && CourseType == Course_Type.Special_SpecialCourse && txt_nextStep.text == "随堂互动" && mLoopListView.CurSnapNearestItemIndex == TotalItemCount - 1)
        {
            OnClickCourse_Interaction();
            return;
        }


        // The homework step has no path list, so it pages by its fixed count; UpdatePageBtnState
        // hides the forward button on its last page.
        if (currentStep == LookingStep.Homework_Assign)
        {
            int select = mLoopListView.CurSnapNearestItemIndex;
            OnDotClicked(select + 1);
        }
        else
        {
            List<string> imgPathList = ImgPathList;
            // Null for AI_Course and the homework step.
            if (imgPathList == null)
            {
                return;
            }
            int index = mLoopListView.CurSnapNearestItemIndex;
            // With 5 pages, pressing at index 4 goes to the next step; at index 2 it moves to 3.
            if (index == imgPathList.Count - 1)
            {
                GoToNextStep();
            }
            else
            {
                OnDotClicked(index + 1);
            }
        }

    }

    /// <summary>
    /// Moves one page back, or to the previous step's last page when already on the first page; the
    /// teacher voice is paused either way.
    /// </summary>
    void OnClickPageBack()
    {
        HideDrop();
        int index = mLoopListView.CurSnapNearestItemIndex;
        if (index <= 0)
        {
            GoToPreStep();
        }
        else
        {
            OnDotClicked(index - 1);
        }

        if (audioSource.isPlaying)
        {
            audioSource.Pause();
        }
    }

    /// <summary>
    /// Each course type has its own backward chain; review steps and the summary have no
    /// predecessor in any of them.
    /// </summary>
    void GoToPreStep()
    {
        switch (CourseType)
        {
            case Course_Type.AICourse:
                AICoursePreStep();
                break;
            case Course_Type.Special_AICourse:
                Special_AICoursePreStep();
                break;
            case Course_Type.Special_SpecialCourse:
                Special_SpecialCoursePreStep();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Back from interaction reopens the summary, and from homework reopens interaction, each at
    /// its last page (isForward false).
    /// </summary>
    void AICoursePreStep()
    {
        if (currentStep == LookingStep.Course_Interaction)
        {
            OnClickAI_Summary(false);
        }
        else if (currentStep == LookingStep.Homework_Assign)
        {
            OnClickCourse_Interaction(false);
        }
    }

    /// <summary>
    /// Back from homework lands on the summary's last page, as this course type has no interaction
    /// step in its forward chain.
    /// </summary>
    void Special_AICoursePreStep()
    {
        if (currentStep == LookingStep.Course_Interaction)
        {
        }
        else if (currentStep == LookingStep.Homework_Assign)
        {
            OnClickAI_Summary(false);
        }
    }

    /// <summary>
    /// Back from interaction reopens the review list through OnClickAI_Review, which starts at page
    /// 0 rather than the last teacher page.
    /// </summary>
    void Special_SpecialCoursePreStep()
    {
        if (currentStep == LookingStep.Course_Interaction)
        {
            OnClickAI_Review();
        }
        else if (currentStep == LookingStep.Homework_Assign)
        {
            OnClickCourse_Interaction(false);
        }
    }

    /// <summary>
    /// AICourse and Special_SpecialCourse share one forward chain. In Special_SpecialCourse the
    /// review list ends at the last teacher page, which OnClickPageForward handles itself.
    /// </summary>
    void GoToNextStep()
    {
        U.L("Click==========      GoToNextStep", CourseType);
        switch (CourseType)
        {
            case Course_Type.AICourse:
            case Course_Type.Special_SpecialCourse:
                AICourseNextStep();
                break;
            case Course_Type.Special_AICourse:
                Special_AICourseNextStep();
                break;
            default:
                break;
        }

        if (audioSource.isPlaying)
        {
            audioSource.Pause();
        }
    }

    /// <summary>
    /// Homework review leads to the AI lesson scene, summary to interaction, interaction to
    /// homework; other steps stay.
    /// </summary>
    void AICourseNextStep()
    {
        if (currentStep == LookingStep.Homework_Review)
        {
            OnClickAI_Course();
        }
        else if (currentStep == LookingStep.AI_Summary)
        {
            OnClickCourse_Interaction();
        }
        else if (currentStep == LookingStep.Course_Interaction)
        {
            OnClickHomework_Assign();
        }
    }

    /// <summary>
    /// As the AICourse chain, but the summary leads straight to homework.
    /// </summary>
    void Special_AICourseNextStep()
    {
        if (currentStep == LookingStep.Homework_Review)
        {
            OnClickAI_Course();
        }
        else if (currentStep == LookingStep.AI_Summary)
        {
            OnClickHomework_Assign();
        }
    }



    /// <summary>
    /// Runs the current step's top-button action; the button label and visibility are set by
    /// UpdatePageBtnState.
    /// </summary>
    void OnClickTopBtn()
    {
        switch (currentStep)
        {
            case LookingStep.AI_Review:
                break;
            case LookingStep.Teacher_Review:
                OnClickTopBtn_Teacher_Review();
                break;
            case LookingStep.Homework_Review:
                OnClickTopBtn_Homework_Review();
                break;
            case LookingStep.AI_Course:
                break;
            case LookingStep.AI_Summary:
                break;
            case LookingStep.Course_Interaction:
                ShowInteractionAnswer();
                break;
            case LookingStep.Homework_Assign:
                OpenShare_Homework_Assign();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Plays the teacher's voice for the review. Presses while it plays are ignored; the first
    /// press downloads the clip behind a waiting tip and caches it in imTeacher_clip, later presses
    /// replay the cache.
    /// </summary>
    void OnClickTopBtn_Teacher_Review()
    {
        if (audioSource.isPlaying)
        {
            return;
        }
        JsonData teacherData = SingleFramework<DataManager>.Instance.courseData.world_pre_jd;
        // Nothing happens when the serialized teacher data contains no "voice1_file" text.
        if (!teacherData.ToJson().Contains("voice1_file"))
        {
            return;
        }
        string key = (teacherData["voice1_file"].ToString());
        if (imTeacher_clip == null)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
            SingleFramework<ABManager>.Instance.LoadHttpAudioClip(Http.PicPrefix, key, delegate (AudioClip clip)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                imTeacher_clip = clip;
                audioSource.clip = clip;
                audioSource.Play();
            });
        }
        else
        {
            audioSource.clip = imTeacher_clip;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Shows the answer for the current homework-review page; with HomeworkReviewPageIndex 6 and
    /// page 7, answer entry 1 is used. The button is only shown when that entry has a path and a
    /// loaded texture.
    /// </summary>
    void OnClickTopBtn_Homework_Review()
    {
        int globalIndex = mLoopListView.CurSnapNearestItemIndex;
        int index = globalIndex - HomeworkReviewPageIndex;

        string path = _step2_answer_imgPathList[index];
        Texture2D tex = _step2_answer_imgList[index];

        answerPanel.gameObject.SetActive(true);

        img_answer.texture = tex;
    }

    void ShowInteractionAnswer()
    {
        int globalIndex = mLoopListView.CurSnapNearestItemIndex;

        // Hand/game pages have an empty answer path and a null texture, so they show no answer.
        globalIndex = Mathf.Clamp(globalIndex, 0, TotalItemCount);
        if (globalIndex > _step5_answer_imgPathList.Count - 1)
        {
            return;
        }
        string path = _step5_answer_imgPathList[globalIndex];
        Texture2D tex = _step5_answer_imgList[globalIndex];

        U.L(path, tex);

        if (string.IsNullOrEmpty(path) || tex == null)
        {
            return;
        }

        answerPanel.gameObject.SetActive(true);
        img_answer.texture = tex;
    }

    #region 按钮点击

    /// <summary>
    /// The list is refreshed only when coming from outside the three review steps, since those
    /// steps share one image list.
    /// </summary>
    public void OnClickAI_Review()
    {
        // Shows the "resources updating" tip and stays on the current step when review images are
        // not all loaded.
        if (!CanOpenReview())
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("课程资源更新中", 1.5f);
            return;
        }

        if (currentStep != LookingStep.AI_Review && currentStep != LookingStep.Teacher_Review && currentStep != LookingStep.Homework_Review)
        {
            RefreshAllShownItem();
        }

        currentStep = LookingStep.AI_Review;
        // Show makes the panel visible and plays the review narration before the jump.
        Show();

        int index = 0;
        // OnJumpBtnClicked treats 0 like 1, so this lands on page 0.
        OnJumpBtnClicked(index);
    }

    /// <summary>
    /// No readiness check here; the jump value is one past the boundary because OnJumpBtnClicked
    /// subtracts 1, so a boundary of 4 passes 5 and lands on page 4, the first teacher page.
    /// </summary>
    public void OnClickTeacher_Review()
    {
        if (currentStep != LookingStep.AI_Review && currentStep != LookingStep.Teacher_Review && currentStep != LookingStep.Homework_Review)
        {
            RefreshAllShownItem();
        }
        currentStep = LookingStep.Teacher_Review;

        OnJumpBtnClicked(TeacherReviewPageIndex + 1);
    }

    /// <summary>
    /// Same arithmetic as teacher review: a boundary of 6 passes 7 and lands on page 6, the first
    /// homework page.
    /// </summary>
    public void OnClickHomework_Review()
    {
        if (currentStep != LookingStep.AI_Review && currentStep != LookingStep.Teacher_Review && currentStep != LookingStep.Homework_Review)
        {
            RefreshAllShownItem();
        }
        currentStep = LookingStep.Homework_Review;

        OnJumpBtnClicked(HomeworkReviewPageIndex + 1);
    }

    /// <summary>
    /// True only when the review list exists, has enough pages, contains no empty path, every
    /// texture has arrived and both section boundaries were computed.
    /// </summary>
    bool CanOpenReview()
    {
        if (_step012_imgPathList == null || _step012_imgList == null)
        {
            return false;
        }
        Debug.Log("去上课CanOpenReview========" + _step012_imgPathList.Count);

        // The minimum page count drops to 2 for Special_SpecialCourse, whose list has no
        // homework-review section.
        int count = 3;
        if (CourseType == Course_Type.Special_SpecialCourse)
        {
            count = 2;
        }
        if (_step012_imgPathList.Count < count || _step012_imgPathList.Contains(string.Empty) || _step012_imgList.Contains(null) || TeacherReviewPageIndex == int.MinValue || HomeworkReviewPageIndex == int.MinValue)
        {
            Debug.Log(string.Format("CanOpenReview:{0},{1},{2},{3},{4}", _step012_imgPathList.Count < count, _step012_imgPathList.Contains(string.Empty), _step012_imgList.Contains(null), TeacherReviewPageIndex == int.MinValue, HomeworkReviewPageIndex == int.MinValue));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Selects the first level of the selected world and loads its first scene with transitions;
    /// the world must have at least one level.
    /// </summary>
    public void OnClickAI_Course()
    {
        U.L("去上课========");
        CustomWorld selectedNode = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;
        Singleton<GameManager>.Instance.Levels = selectedNode.Levels;
        CustomLevel selectedChild = selectedNode.Levels.Items[0] as CustomLevel;
        Singleton<GameManager>.Instance.Levels.Selected = selectedChild;

        Global.needWorldNameBroadcast = true;
        GameManager.LoadSceneWithTransitions(selectedChild.firstscenename);
    }

    /// <summary>
    /// isForward false is used by back navigation so the summary opens on its last page instead of
    /// the first.
    /// </summary>
    public void OnClickAI_Summary(bool isForward = true)
    {
        if (!CanOpenAI_Summary())
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("课程资源更新中", 1.5f);
            return;
        }
        currentStep = LookingStep.AI_Summary;
        Show();
        RefreshAllShownItem();

        if (isForward)
        {
            OnJumpBtnClicked(0);
        }
        else
        {
            // The jump is deferred by a coroutine because the list's item count is only updated
            // after RefreshAllShownItem's delay.
            StartCoroutine(JumpPageToEnd());
        }
    }

    /// <summary>
    /// Opens only when there is at least one summary page, no empty path and every summary texture
    /// has arrived.
    /// </summary>
    bool CanOpenAI_Summary()
    {
        if (_step4_imgPathList == null || _step4_imgPathList.Count == 0 || _step4_imgPathList.Contains(string.Empty) || _step4_imgList.Contains(null))
        {
            Debug.Log(string.Format("CanOpenAI_Summary:{0},{1},{2},{3}", _step4_imgPathList == null, _step4_imgPathList.Count == 0, _step4_imgPathList.Contains(string.Empty), _step4_imgList.Contains(null)));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same pattern as the summary opener, with the interaction readiness check.
    /// </summary>
    public void OnClickCourse_Interaction(bool isForward = true)
    {
        if (!CanOpenAI_Interaction())
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("课程资源更新中", 1.5f);
            return;
        }

        currentStep = LookingStep.Course_Interaction;
        Show();
        RefreshAllShownItem();

        if (isForward)
        {
            OnJumpBtnClicked(0);
        }
        else
        {
            StartCoroutine(JumpPageToEnd());
        }
    }


    /// <summary>
    /// TotalItemCount is read after the 0.1 s wait, the same delay RefreshAllShownItem uses before
    /// resizing the list; OnJumpBtnClicked subtracts 1, so 6 pages land on index 5.
    /// </summary>
    IEnumerator JumpPageToEnd()
    {
        yield return new WaitForSeconds(0.1f);
        OnJumpBtnClicked(TotalItemCount);
    }

    /// <summary>
    /// Only an empty texture list makes this false; a first page whose path is empty or whose
    /// texture has not arrived still opens and shows the default texture.
    /// </summary>
    bool CanOpenAI_Interaction()
    {
        if (_step5_imgPathList == null || _step5_imgPathList.Count == 0 || string.IsNullOrEmpty(_step5_imgPathList[0]) || _step5_imgList[0] == null)
        {
            Debug.Log(string.Format("CanOpenAI_Interaction:{0},{1},{2},{3}", _step5_imgPathList == null, _step5_imgPathList.Count == 0, _step5_imgPathList.Count == 0 || string.IsNullOrEmpty(_step5_imgPathList[0]), _step5_imgList.Count == 0 || _step5_imgList[0] == null));
            if (_step5_imgList.Count == 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Always opens on the cover page.
    /// </summary>
    public void OnClickHomework_Assign()
    {

        if (!CanOpenHomework_Assign())
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("课程资源更新中", 1.5f);
            return;
        }
        currentStep = LookingStep.Homework_Assign;
        Show();
        RefreshAllShownItem();
        OnJumpBtnClicked(0);
    }

    /// <summary>
    /// Only the teacher image is checked; a cover that has not arrived shows the default texture
    /// and a book image that has not arrived leaves the prefab's own image.
    /// </summary>
    bool CanOpenHomework_Assign()
    {
        if (string.IsNullOrEmpty(imTeacher_imgPath) || imTeacher_img == null)
        {
            Debug.Log(string.Format("CanOpenHomework_Assign:{0},{1}", string.IsNullOrEmpty(imTeacher_imgPath), imTeacher_img == null));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows one title per step family; AI_Course shows none.
    /// </summary>
    void UpdateImgTitles()
    {
        obj_titles[0].SetActive(currentStep == LookingStep.AI_Review || currentStep == LookingStep.Teacher_Review || currentStep == LookingStep.Homework_Review);
        obj_titles[1].SetActive(currentStep == LookingStep.AI_Summary);
        obj_titles[2].SetActive(currentStep == LookingStep.Course_Interaction);
        obj_titles[3].SetActive(currentStep == LookingStep.Homework_Assign);
    }
    /// <summary>
    /// Renders the current homework page for sharing through TC_HomeworkShareUI, which calls back
    /// with a local path and texture; each branch stores both and opens the share panel.
    /// Special_SpecialCourse always shares the book page, its only page.
    /// </summary>
    void OpenShare_Homework_Assign()
    {
        if (CourseType == Course_Type.Special_SpecialCourse)
        {
            SingleFrameworkWithPrefab<TC_HomeworkShareUI>.Instance.InitStep_2(book_img, (s, t) =>
            {
                share_texture_path = s;
                tex_share = t;
                img_share.texture = tex_share;
                img_share2.texture = tex_share;
                sharePanel.SetActive(true);
            });
            return;
        }

        int index = mLoopListView.CurSnapNearestItemIndex;
        // Page 0 or below shares the cover, page 1 the teacher image, page 2 the book.
        if (index <= 0)
        {
            SingleFrameworkWithPrefab<TC_HomeworkShareUI>.Instance.InitStep_0(cover_img, (s, t) =>
            {
                share_texture_path = s;
                tex_share = t;
                img_share.texture = tex_share;
                img_share2.texture = tex_share;
                sharePanel.SetActive(true);
            });
        }
        else if (index == 1)
        {
            SingleFrameworkWithPrefab<TC_HomeworkShareUI>.Instance.InitStep_1(imTeacher_img, (s, t) =>
            {
                share_texture_path = s;
                tex_share = t;
                img_share.texture = tex_share;
                img_share2.texture = tex_share;
                sharePanel.SetActive(true);
            });
        }
        else if (index == 2)
        {
            SingleFrameworkWithPrefab<TC_HomeworkShareUI>.Instance.InitStep_2(book_img, (s, t) =>
            {
                share_texture_path = s;
                tex_share = t;
                img_share.texture = tex_share;
                img_share2.texture = tex_share;
                sharePanel.SetActive(true);
            });
        }
    }
    #endregion

    #region LoopListView

    /// <summary>
    /// Creates the list with the count for the step current at that time; later steps resize it
    /// through RefreshAllShownItem.
    /// </summary>
    public void InitListView()
    {
        if (isInitListView)
        {
            return;
        }
        U.L("-------------InitListView----------------");
        //set listview's item count and refresh the view
        mLoopListView.InitListView(TotalItemCount, OnGetItemByIndex);

        LoopListViewInitParam param = LoopListViewInitParam.CopyDefaultInitParam();
        param.mSnapVecThreshold = 99999f;

        // Drag handlers: starting a drag calls HideDrop, and releasing chooses the snap target in
        // OnEndDrag.
        mLoopListView.mOnBeginDragAction = OnBeginDrag;
        mLoopListView.mOnEndDragAction = OnEndDrag;

        // Every settled page change updates page labels and buttons through this callback.
        mLoopListView.mOnSnapNearestChanged = OnSnapNearestChanged;

        isInitListView = true;
    }
    /// <summary>
    /// Builds page index for the current step. Homework pages use fixed layouts (0 cover, 1 teacher
    /// image, 2 book); every other step shows the step's texture, or the default while it
    /// downloads. Indices outside the count return null.
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= TotalItemCount)
        {
            return null;
        }

        if (currentStep == LookingStep.Homework_Assign)
        {
            if (index == 0)
            {
                // Special_SpecialCourse has one homework page; it shows the book once loaded and
                // otherwise falls back to the cover layout.
                if (CourseType == Course_Type.Special_SpecialCourse && book_img != null)
                {
                    LoopListViewItem2 bookItem = listView.NewListViewItem("homeworkPanel_2");
                    bookItem.transform.Find("RawImage").GetComponent<RawImage>().texture = book_img;
                    return bookItem;
                }

                LoopListViewItem2 item0 = listView.NewListViewItem("homeworkPanel_0");
                Text txt_title = item0.transform.Find("txt_title").GetComponent<Text>();
                txt_title.text = SingleFramework<DataManager>.Instance.courseData.Title;
                item0.transform.Find("RawImage").GetComponent<RawImage>().texture = cover_img == null ? defuatTexture : cover_img;
                return item0;
            }
            if (index == 1)
            {
                LoopListViewItem2 item0 = listView.NewListViewItem("ItemPrefab1");
                TC_PageItem itemScript0 = item0.GetComponent<TC_PageItem>();
                // Items are pooled, so Init runs once per item instance and later reuses only set
                // new data.
                if (item0.IsInitHandlerCalled == false)
                {
                    item0.IsInitHandlerCalled = true;
                    itemScript0.Init();
                }
                itemScript0.SetItemData(imTeacher_img == null ? defuatTexture : imTeacher_img);

                return item0;
            }
            if (index == 2)
            {
                LoopListViewItem2 item0 = listView.NewListViewItem("homeworkPanel_2");
                // A book image not yet loaded leaves whatever texture the prefab already shows.
                if (book_img != null)
                {
                    item0.transform.Find("RawImage").GetComponent<RawImage>().texture = book_img;
                }
                return item0;
            }
        }


        // A null here means the download has not finished.
        Texture2D data = GetItemDataByIndex(index);
        if (data == null)
        {
            data = defuatTexture;
        }

        LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab1");
        TC_PageItem itemScript = item.GetComponent<TC_PageItem>();
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(data);

        return item;
    }

    /// <summary>
    /// Redraws visible items now and resizes the list after 0.1 s. TotalItemCount is read when the
    /// delayed call runs, so it reflects a currentStep set right after this call returns.
    /// </summary>
    void RefreshAllShownItem()
    {
        U.L("RefreshAllShownItem", TotalItemCount);
        mLoopListView.RefreshAllShownItem();
        DOVirtual.DelayedCall(0.1f, () =>
        {
            U.L("RefreshAllShownItem2=======", TotalItemCount);
            mLoopListView.SetListItemCount(TotalItemCount, true);
        });
        UpdateImgTitles();
    }

    /// <summary>
    /// Syncs the page counter, back/forward buttons, next-step label, review sub-step, top button,
    /// switch position and titles with the settled page.
    /// </summary>
    void UpdatePageBtnState()
    {
        int index = mLoopListView.CurSnapNearestItemIndex;
        btn_PageView_forward.gameObject.SetActive(true);
        U.L("=======  UpdatePageBtnState   =======", index);
        // The counter is one-based and clamped: index 2 of 5 shows "3" and "/5", and index -1
        // shows "1".
        txt_total.text = string.Format("/{0}", TotalItemCount);
        txt_current.text = (Mathf.Clamp(index, 0, TotalItemCount - 1) + 1).ToString();
        // On the first page, back is hidden only for the review and summary steps, which have no
        // predecessor in any backward chain.
        if (index <= 0)
        {
            if (currentStep == LookingStep.AI_Review || currentStep == LookingStep.AI_Summary)
            {
                btn_PageView_back.SetActive(false);
            }
            else
            {
                btn_PageView_back.SetActive(true);
            }
        }
        else
        {
            btn_PageView_back.SetActive(true);
        }

        // The next-step label shows on the last page; SetNextStepText below may also show it at
        // review section boundaries.
        txt_nextStep.gameObject.SetActive(index == TotalItemCount - 1);

        // On the homework cover the panel title is hidden because the cover item shows the course
        // title itself; forward is hidden on the last homework page.
        if (currentStep == LookingStep.Homework_Assign)
        {
            btn_PageView_forward.SetActive(!(index == (TotalItemCount - 1)));
            if (index <= 0)
            {
                txt_title.gameObject.SetActive(false);
            }
            else
            {
                txt_title.gameObject.SetActive(true);
            }
        }
        var stepTemp = currentStep;

        // The sub-step follows the page: with boundaries 4 and 6, index 3 is AI review, 4 and 5
        // teacher review, 6 onward homework review. In Special_SpecialCourse the list ends before
        // the second boundary.
        if (currentStep == LookingStep.AI_Review || currentStep == LookingStep.Teacher_Review || currentStep == LookingStep.Homework_Review)
        {
            if (index < TeacherReviewPageIndex)
            {
                currentStep = LookingStep.AI_Review;
            }
            else if (index >= TeacherReviewPageIndex && index < HomeworkReviewPageIndex)
            {
                currentStep = LookingStep.Teacher_Review;
            }
            else if (index >= HomeworkReviewPageIndex)
            {
                currentStep = LookingStep.Homework_Review;
            }

            // Crossing a boundary replays narration for the new sub-step.
            if (currentStep != stepTemp)
            {
                PlayStepClip();
            }

            // The label names the next sub-step on each section's last page, e.g. index 3 when
            // teacher review starts at 4.
            if (index == TeacherReviewPageIndex - 1 || index == HomeworkReviewPageIndex - 1)
            {
                SetNextStepText();
            }
            else if (index == TotalItemCount - 1 || TotalItemCount == 1)
            {
                SetNextStepText();
            }
        }
        else
        {
            if (index == TotalItemCount - 1 || TotalItemCount == 1)
            {
                SetNextStepText();
            }
        }

        //btnBar
        if (currentStep == LookingStep.Teacher_Review)
        {
            UpdateTopBtn("播放语音");
        }
        else if (currentStep == LookingStep.Homework_Review)
        {
            UpdateTopBtn_Homework_Review();
        }
        else if (currentStep == LookingStep.Course_Interaction)
        {
            UpdateTopBtn_Course_Interaction();
        }
        else if (currentStep == LookingStep.Homework_Assign)
        {
            UpdateTopBtn("点击分享");
        }
        else
        {
            // Steps with no top action hide the button bar.
            pageBar_btnBar.SetActive(false);
        }


        // Any page change stops the teacher voice.
        if (audioSource.isPlaying)
        {
            audioSource.Pause();
        }

        // The top button may have appeared or disappeared, which changes the switch position.
        SetDropPosition();

        UpdateImgTitles();
    }

    /// <summary>
    /// The answer button appears only when the page's answer entry has a path and a loaded texture;
    /// page 7 with boundary 6 checks entry 1.
    /// </summary>
    void UpdateTopBtn_Homework_Review()
    {
        pageBar_btnBar.SetActive(false);

        int globalIndex = mLoopListView.CurSnapNearestItemIndex;
        int index = globalIndex - HomeworkReviewPageIndex;

        if (index > _step2_answer_imgPathList.Count - 1)
        {
            return;
        }

        string path = _step2_answer_imgPathList[index];
        Texture2D tex = _step2_answer_imgList[index];
        if (string.IsNullOrEmpty(path) || tex == null)
        {
            return;
        }

        UpdateTopBtn("查看答案");
    }

    /// <summary>
    /// Uses the page index directly; hand/game pages carry an empty answer path, so they get no
    /// button.
    /// </summary>
    void UpdateTopBtn_Course_Interaction()
    {
        pageBar_btnBar.SetActive(false);

        int globalIndex = mLoopListView.CurSnapNearestItemIndex;

        globalIndex = Mathf.Clamp(globalIndex, 0, TotalItemCount);

        if (globalIndex > _step5_answer_imgPathList.Count - 1)
        {
            return;
        }

        string path = _step5_answer_imgPathList[globalIndex];
        Texture2D tex = _step5_answer_imgList[globalIndex];
        if (string.IsNullOrEmpty(path) || tex == null)
        {
            return;
        }

        UpdateTopBtn("查看答案");
    }

    void UpdateTopBtn(string type)
    {
        pageBar_btnBar.SetActive(true);
        txt_btnBar_btnType.text = type;
    }

    /// <summary>
    /// The label text depends on both the course type's chain and the current step.
    /// </summary>
    void SetNextStepText()
    {
        switch (CourseType)
        {
            case Course_Type.AICourse:
                SetNextStepText_AI();
                break;
            case Course_Type.Special_AICourse:
                SetNextStepText_SpecialAI();
                break;
            case Course_Type.Special_SpecialCourse:
                SetNextStepText_SpecialSpecial();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// AICourse chain: AI review, teacher review, homework review, AI lesson, summary, interaction,
    /// homework; the last step hides the label.
    /// </summary>
    void SetNextStepText_AI()
    {
        txt_nextStep.gameObject.SetActive(true);
        switch (currentStep)
        {
            case LookingStep.AI_Review:
                txt_nextStep.text = "小老师回顾";
                break;
            case LookingStep.Teacher_Review:
                txt_nextStep.text = "作业回顾";
                break;
            case LookingStep.Homework_Review:
                txt_nextStep.text = "AI互动课";
                break;
            case LookingStep.AI_Course:
                txt_nextStep.text = "AI课小结";
                break;
            case LookingStep.AI_Summary:
                txt_nextStep.text = "随堂互动";
                break;
            case LookingStep.Course_Interaction:
                txt_nextStep.text = "趣味冒险";
                break;
            case LookingStep.Homework_Assign:
                txt_nextStep.gameObject.SetActive(false);
                txt_nextStep.text = string.Empty;
                break;
            default:
                txt_nextStep.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Special_AICourse chain: after the summary the label names homework (趣味冒险) directly.
    /// </summary>
    void SetNextStepText_SpecialAI()
    {
        txt_nextStep.gameObject.SetActive(true);
        switch (currentStep)
        {
            case LookingStep.AI_Review:
                txt_nextStep.text = "小老师回顾";
                break;
            case LookingStep.Teacher_Review:
                txt_nextStep.text = "作业回顾";
                break;
            case LookingStep.Homework_Review:
                txt_nextStep.text = "AI互动课";
                break;
            case LookingStep.AI_Course:
                txt_nextStep.text = "AI课小结";
                break;
            case LookingStep.AI_Summary:
                txt_nextStep.text = "趣味冒险";
                break;
            case LookingStep.Homework_Assign:
                txt_nextStep.gameObject.SetActive(false);
                txt_nextStep.text = string.Empty;
                break;
            default:
                txt_nextStep.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Special_SpecialCourse chain. The teacher-review label 随堂互动 is the exact text
    /// OnClickPageForward compares before jumping to interaction, so both must change together.
    /// </summary>
    void SetNextStepText_SpecialSpecial()
    {
        txt_nextStep.gameObject.SetActive(true);
        switch (currentStep)
        {
            case LookingStep.AI_Review:
                txt_nextStep.text = "小老师回顾";
                break;
            case LookingStep.Teacher_Review:
                txt_nextStep.text = "随堂互动";
                break;
            case LookingStep.Course_Interaction:
                txt_nextStep.text = "趣味冒险";
                break;
            case LookingStep.Homework_Assign:
                txt_nextStep.gameObject.SetActive(false);
                txt_nextStep.text = string.Empty;
                break;
            default:
                txt_nextStep.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Moves at most one page toward index, never more: from page 2, index 5 targets page 3.
    /// Nothing happens when the current snap index is out of range or already equals index.
    /// </summary>
    void OnDotClicked(int index)
    {
        int select = mLoopListView.CurSnapNearestItemIndex;
        if (select < 0 || select >= TotalItemCount)
        {
            return;
        }
        if (index == select)
        {
            return;
        }
        if (index > select)
        {
            mLoopListView.SetSnapTargetItemIndex(select + 1);
        }
        else
        {
            mLoopListView.SetSnapTargetItemIndex(select - 1);
        }
    }
    void OnSnapNearestChanged(LoopListView2 listView, LoopListViewItem2 item)
    {
        UpdatePageBtnState();
    }


    void OnBeginDrag()
    {
        HideDrop();
    }

    void HideDrop()
    {
    }

    /// <summary>
    /// Picks the snap target on release from the horizontal velocity and where the current item's
    /// left edge sits; with no shown item for the snap index, snap data is cleared.
    /// </summary>
    void OnEndDrag()
    {
        float _speed = mLoopListView.ScrollRect.velocity.x;
        int curSnapIndex = mLoopListView.CurSnapNearestItemIndex;
        var item = mLoopListView.GetShownItemByItemIndex(curSnapIndex);
        if (item == null)
        {
            mLoopListView.ClearSnapData();
            return;
        }

        // Below 50 units of speed the list settles back on the current page.
        if (Mathf.Abs(_speed) < 50)
        {
            mLoopListView.SetSnapTargetItemIndex(curSnapIndex);
        }
        else
        {
            // Left edge right of the viewport origin: moving right goes to the previous page,
            // moving left stays. Left edge left of it: moving right stays, moving left goes to the
            // next page.
            Vector3 curPos = mLoopListView.GetItemCornerPosInViewPort(item, ItemCornerEnum.LeftTop);
            if (curPos.x > 0)
            {
                if (_speed > 0)
                {
                    mLoopListView.SetSnapTargetItemIndex(curSnapIndex - 1);
                }
                else
                {
                    mLoopListView.SetSnapTargetItemIndex(curSnapIndex);
                }
            }
            else if (curPos.x < 0)
            {
                if (_speed > 0)
                {
                    mLoopListView.SetSnapTargetItemIndex(curSnapIndex);
                }
                else
                {
                    mLoopListView.SetSnapTargetItemIndex(curSnapIndex + 1);
                }
            }
            else
            {
                // Exactly aligned: the drag direction alone chooses the neighbour.
                if (_speed > 0)
                {
                    mLoopListView.SetSnapTargetItemIndex(curSnapIndex - 1);
                }
                else
                {
                    mLoopListView.SetSnapTargetItemIndex(curSnapIndex + 1);
                }
            }
        }
    }

    /// <summary>
    /// 底部跳转按钮点击
    /// </summary>
    void OnJumpBtnClicked(int itemIndex)
    {
        // Takes a one-based page number: 1 becomes index 0, and 0 is clamped to 0 as well.
        itemIndex--;
        if (itemIndex < 0)
        {
            itemIndex = 0;
        }
        // Moves without animation and completes the snap at once; UpdatePageBtnState then reads
        // the resulting index.
        mLoopListView.MovePanelToItemIndex(itemIndex, 0);
        mLoopListView.FinishSnapImmediately();
        UpdatePageBtnState();
    }


    /// <summary>
    /// Homework pages are fixed: 2 for Special_AICourse (cover, teacher), 1 for
    /// Special_SpecialCourse, otherwise 3. Other steps use their path count, 0 when the step has no
    /// list.
    /// </summary>
    public int TotalItemCount
    {
        get
        {
            if (currentStep == LookingStep.Homework_Assign)
            {
                switch (CourseType)
                {
                    case Course_Type.Special_AICourse:
                        return 2;
                    case Course_Type.Special_SpecialCourse:
                        return 1;
                    default:
                        return 3;
                }
            }
            return ImgPathList == null ? 0 : ImgPathList.Count;
        }
    }

    /// <summary>
    /// The three review sub-steps share one path list; AI_Course and the homework step have none.
    /// </summary>
    public List<string> ImgPathList
    {
        get
        {
            switch (currentStep)
            {
                case LookingStep.AI_Review:
                case LookingStep.Teacher_Review:
                case LookingStep.Homework_Review:
                    return _step012_imgPathList;
                case LookingStep.AI_Summary:
                    return _step4_imgPathList;
                case LookingStep.Course_Interaction:
                    return _step5_imgPathList;
                case LookingStep.Homework_Assign:
                    return null;
                case LookingStep.AI_Course:
                    return null;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Parallel to ImgPathList, so a page index selects matching entries in both.
    /// </summary>
    public List<Texture2D> TextureList
    {
        get
        {
            switch (currentStep)
            {
                case LookingStep.AI_Review:
                case LookingStep.Teacher_Review:
                case LookingStep.Homework_Review:
                    return _step012_imgList;
                case LookingStep.AI_Summary:
                    return _step4_imgList;
                case LookingStep.Course_Interaction:
                    return _step5_imgList;
                case LookingStep.Homework_Assign:
                    return _step6_imgList;
                case LookingStep.AI_Course:
                    return null;
                default:
                    return null;
            }
        }
    }

    Texture2D GetItemDataByIndex(int index)
    {
        return _GetItemDataByIndex(TextureList, index);
    }

    /// <summary>
    /// An index outside the list, or no list, yields the default texture; an in-range null is
    /// returned as null and replaced by the caller.
    /// </summary>
    Texture2D _GetItemDataByIndex(List<Texture2D> texList, int index)
    {
        if (index < 0 || texList == null || index >= texList.Count)
        {
            return defuatTexture;
        }
        return texList[index];
    }

    #endregion

    void LoadImages()
    {
        // The first world has no previous lesson to review, so the review lists stay null. Review
        // checks treat the null lists as not openable.
        if (Singleton<GameManager>.Instance.Worlds.Selected.number != 1)
        {
            // Builds the review path list and both review boundaries; only then are its texture
            // placeholders added.
            Init_step012_imgPathList();
            _step012_imgList = new List<Texture2D>();
            LoadTextureList(_step012_imgList, _step012_imgPathList);

            _step2_answer_imgList = new List<Texture2D>();
            LoadTextureList(_step2_answer_imgList, _step2_answer_imgPathList);
        }


        Init_step4_imgPathList();
        Init_step5_imgPathList();
        _step4_imgList = new List<Texture2D>();
        _step5_imgList = new List<Texture2D>();
        _step5_answer_imgList = new List<Texture2D>();

        LoadTextureList(_step4_imgList, _step4_imgPathList);
        LoadTextureList(_step5_imgList, _step5_imgPathList);
        LoadTextureList(_step5_answer_imgList, _step5_answer_imgPathList);


        // Hand and game pages are appended after downloads start, so every parallel list grows by
        // one together: three interaction paths plus is_hand give four pages, the fourth showing
        // handTexture. Their empty paths are never downloaded or overwritten.
        if (SingleFramework<DataManager>.Instance.courseData.is_hand)
        {
            _step5_imgPathList.Add(string.Empty);
            _step5_answer_imgPathList.Add(string.Empty);
            _step5_answer_imgList.Add(null);
            _step5_imgList.Add(handTexture);
        }
        if (SingleFramework<DataManager>.Instance.courseData.is_game)
        {
            _step5_imgPathList.Add(string.Empty);
            _step5_answer_imgPathList.Add(string.Empty);
            _step5_answer_imgList.Add(null);
            _step5_imgList.Add(gameTexture);
        }

        Init_ImTeacher_img();
    }

    /// <summary>
    /// Adds one null per path before requesting it, so slots match paths regardless of callback
    /// order; empty paths stay null.
    /// </summary>
    void LoadTextureList(List<Texture2D> list, List<string> pathList)
    {
        for (int i = 0; i < pathList.Count; i++)
        {
            list.Add(null);
            string path = pathList[i];
            if (!string.IsNullOrEmpty(path))
            {
                SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, path, delegate (Texture2D tex)
                {
                    AddTextureToList(list, pathList, tex, path);
                }, this.gameObject);
            }
        }
    }

    /// <summary>
    /// Stores a downloaded texture in the slot whose path matches. If a path appears twice, every
    /// callback fills only the first matching slot, so the later slot stays null.
    /// </summary>
    void AddTextureToList(List<Texture2D> list, List<string> pathList, Texture2D tex, string path)
    {
        for (int j = 0; j < pathList.Count; j++)
        {
            if (pathList[j] == path)
            {
                list[j] = tex;
                // Any list's callback can end the summary wait once the first summary image (or
                // first two when there are several) has arrived.
                if (Global.IsJumpToAISummary && _step4_imgList != null && _step4_imgList.Count > 0)
                {
                    if ((_step4_imgList.Count == 1 && _step4_imgList[0] != null) || (_step4_imgList.Count > 1 && _step4_imgList[0] != null && _step4_imgList[1] != null))
                    {
                        mLoopListView.RefreshAllShownItem();
                        Global.IsJumpToAISummary = false;
                        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                    }
                }
                break;
            }
        }
    }

    //老师图
    void Init_ImTeacher_img()
    {
        // Lecture section "2" holds the teacher image.
        JsonData lecture_jd = SingleFramework<DataManager>.Instance.courseData.lecture_jd;
        string jsonKey = "2";
        JsonData pptJd = lecture_jd[jsonKey];
        JsonData datas = pptJd["data"];

        // Each entry overwrites the path, so the last data_1 wins even when empty.
        for (int index = 0; index < datas.Count; index++)
        {
            string key = datas[index]["data_1"].ToString();
            imTeacher_imgPath = key;
        }

        if (!string.IsNullOrEmpty(imTeacher_imgPath))
        {
            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, imTeacher_imgPath, delegate (Texture2D tex) { imTeacher_img = tex; }, this.gameObject);
        }


        //封面图
        string spath = SingleFramework<DataManager>.Instance.courseData.world_jd["cover_image"].ToString();
        // Cover for homework page 0, from the world JSON's cover_image.
        if (!string.IsNullOrEmpty(spath))
        {
            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, spath, delegate (Texture2D tex) { cover_img = tex; }, this.gameObject);
        }
    }

    /// <summary>
    /// Concatenates three lecture sections into one review list: "1" AI pages, "2" teacher pages,
    /// "3" homework pages. The counts after sections 1 and 2 become the teacher and homework start
    /// indices.
    /// </summary>
    void Init_step012_imgPathList()
    {
        _step012_imgPathList = new List<string>();
        // With no previous lecture the list holds one empty path and both boundaries stay at
        // int.MinValue, so CanOpenReview refuses.
        if (SingleFramework<DataManager>.Instance.courseData.lecture_pre_jd == null)
        {
            _step2_answer_imgPathList = new List<string>();
            _step012_imgPathList.Add(string.Empty);
            return;
        }


        JsonData lecture_jd = SingleFramework<DataManager>.Instance.courseData.lecture_pre_jd;
        string jsonKey_1 = "1";
        JsonData pptJd_1 = lecture_jd[jsonKey_1];
        JsonData datas_1 = pptJd_1["data"];
        for (int index = 0; index < datas_1.Count; index++)
        {
            string key = datas_1[index]["data_1"].ToString();
            //当给图片路径为空的时候  后台返回的是一个空的key 并不是为空 需要过滤掉
            if (!string.IsNullOrEmpty(key))
            {
                _step012_imgPathList.Add(key);
            }
        }
        // e.g. four AI pages give 4, the index of the first teacher page.
        TeacherReviewPageIndex = _step012_imgPathList.Count;
        Debug.Log("-------------AI课回顾----------------" + _step012_imgPathList.Count);
        for (int i = 0; i < _step012_imgPathList.Count; i++)
        {
            Debug.Log(_step012_imgPathList[i]);
        }
        Debug.Log("-------------AI课回顾----------------");
        Debug.Log("------------" + TeacherReviewPageIndex);


        // Answers come only from section 3, so this starts empty.
        _step2_answer_imgPathList = new List<string>();
        string jsonKey_2 = "2";
        JsonData pptJd_2 = lecture_jd[jsonKey_2];
        JsonData datas_2 = pptJd_2["data"];
        for (int index = 0; index < datas_2.Count; index++)
        {
            string key = datas_2[index]["data_1"].ToString();
            if (!string.IsNullOrEmpty(key))
            {
                _step012_imgPathList.Add(key);
            }
        }
        // e.g. two teacher pages after four AI pages give 6.
        HomeworkReviewPageIndex = _step012_imgPathList.Count;

        // CourseType is read here, during Start, so InitSpecial_SpecialCourse must run before
        // Start for the homework section to be skipped.
        if (CourseType == Course_Type.Special_SpecialCourse)
        {
            return;
        }

        string jsonKey_3 = "3";
        JsonData pptJd_3 = lecture_jd[jsonKey_3];
        JsonData datas_3 = pptJd_3["data"];
        for (int index = 0; index < datas_3.Count; index++)
        {
            string key = datas_3[index]["data_1"].ToString();
            if (!string.IsNullOrEmpty(key))
            {
                _step012_imgPathList.Add(key);
            }

            // Added even when data_1 was empty, so there is one answer per homework data item.
            string key_2 = datas_3[index]["data_2"].ToString();
            _step2_answer_imgPathList.Add(key_2);
        }
    }

    /// <summary>
    /// Summary pages come from section "1" of the current lecture; empty keys are skipped.
    /// </summary>
    void Init_step4_imgPathList()
    {
        _step4_imgPathList = new List<string>();
        JsonData lecture_jd = SingleFramework<DataManager>.Instance.courseData.lecture_jd;
        string jsonKey_4_1 = "1";
        JsonData pptJd_4_1 = lecture_jd[jsonKey_4_1];
        JsonData datas_4_1 = pptJd_4_1["data"];
        for (int index = 0; index < datas_4_1.Count; index++)
        {
            string key = datas_4_1[index]["data_1"].ToString();
            if (!string.IsNullOrEmpty(key))
            {
                //图片路径
                _step4_imgPathList.Add(key);
            }
        }
    }

    void Init_step5_imgPathList()
    {
        _step5_imgPathList = new List<string>();
        _step5_answer_imgPathList = new List<string>();
        JsonData lecture_jd = SingleFramework<DataManager>.Instance.courseData.lecture_jd;
        // Interaction pages come from section "4" of the current lecture.
        string jsonKey_5_1 = "4";
        JsonData pptJd_5_1 = lecture_jd[jsonKey_5_1];
        JsonData datas_5_1 = pptJd_5_1["data"];
        for (int index = 0; index < datas_5_1.Count; index++)
        {
            string key = datas_5_1[index]["data_1"].ToString();
            if (!string.IsNullOrEmpty(key))
            {
                _step5_imgPathList.Add(key);
            }

            string key_2 = datas_5_1[index]["data_2"].ToString();
            _step5_answer_imgPathList.Add(key_2);
        }
    }

    #region 旧的

    /// <summary>
    /// Strips one leading "/" (so "/a/b.png" becomes "a/b.png"), resolves it under
    /// persistentDataPath, creates the folder, and loads the file only when it already exists.
    /// </summary>
    void DownloadImg(string filepath, int index)
    {
        char c = filepath[0];
        if (c.ToString() == "/")
        {
            int len = filepath.Length;
            filepath = filepath.Substring(1, len - 1);
        }
        string path = string.Format("{0}/{1}", Application.persistentDataPath, filepath);
        string dirPath = Path.GetDirectoryName(path);
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
        if (!File.Exists(path))
        {
        }
        else
        {
            U.L("进入加载本地.........  ", path);
            LoadPhotoItem(path, index);
        }
    }

    /// <summary>
    /// The loaded texture is only logged, not stored.
    /// </summary>
    void LoadPhotoItem(string filepath, int index)
    {
        Debug.Log("LoadPhotoItem ======" + filepath);
        StartCoroutine(GetTexture(filepath, (texture, fileName) =>
        {
            Debug.Log("success");
        }));
    }

    /// <summary>
    /// 根据图片路径图片
    /// </summary>
    IEnumerator GetTexture(string fullPath, Action<Texture2D, string> callAction)
    {
        U.L("fullPath----  " + fullPath);
        WWW www = new WWW(string.Format("{0}{1}", "file://", fullPath));

        yield return www;
        // check for errors  
        if (www.isDone && www.error == null)
        {
            Debug.Log("图片下载完成");
            Texture2D texture_tmp = www.texture;
            callAction(texture_tmp, fullPath);
        }
    }
    #endregion


    #region 播放语音
    /// <summary>
    /// Plays the narration clip for the current step; AI_Course and unlisted steps pause narration.
    /// </summary>
    void PlayStepClip()
    {
        switch (currentStep)
        {
            case LookingStep.AI_Review:
                UISource.clip = clips[0];
                UISource.Play();
                break;
            case LookingStep.Teacher_Review:
                UISource.clip = clips[1];
                UISource.Play();
                break;
            case LookingStep.Homework_Review:
                UISource.clip = clips[2];
                UISource.Play();
                break;
            case LookingStep.AI_Summary:
                UISource.clip = clips[3];
                UISource.Play();
                break;
            case LookingStep.Course_Interaction:
                UISource.clip = clips[4];
                UISource.Play();
                break;
            case LookingStep.Homework_Assign:
                UISource.clip = clips[5];
                UISource.Play();
                break;
            default:
                UISource.Pause();
                break;
        }
    }
    #endregion

    #region 分享
    /// <summary>
    /// Share buttons act on share_texture_path, which is set only by an OpenShare_Homework_Assign
    /// callback; the share panel opens in that same callback.
    /// </summary>
    public void ShareWeChatMoments()
    {
        Share(PlatformType.WeChatMoments);
    }

    public void ShareWeChat()
    {
        Share(PlatformType.WeChat);
    }

    void Share(PlatformType plantform)
    {
        NewShareTask(share_texture_path, plantform);
    }

    /// <summary>
    /// Uploads the rendered image as "&lt;network time&gt;_&lt;UID&gt;.jpg" into "sharepic/", then
    /// shares its URL as an image.
    /// </summary>
    void NewShareTask(string imgPath, PlatformType plantform = PlatformType.WeChat)
    {
        string strname = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime).ToString() + "_" + Global.userInfo.UID + ".jpg";
        SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(imgPath, strname, e =>
        {
            // Upload codes below 400 count as success; otherwise a network error tip is shown and
            // nothing is shared.
            if (e < 400)
            {
                ToolKit.UM_Event("fenxiangkapian");
                ShareContent content = new ShareContent();
                content.SetImageUrl(Http.PicPrefix + "/sharepic/" + strname);
                content.SetShareType(ContentType.Image);
                Global.shareSDK.ShareContent(plantform, content);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }
        }, "sharepic/");
    }

    /// <summary>
    /// Success is only logged, failure shows a tip, cancel does nothing.
    /// </summary>
    void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
    {
        if (state == ResponseState.Success)
        {
            Debug.Log("分享成功");
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2);
        }
        else if (state == ResponseState.Cancel)
        {
        }
    }
    #endregion

    /// <summary>
    /// Destroys the downloaded textures held by the lists and single fields when the component is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (_step012_imgList != null)
        {
            DestroyTextures(_step012_imgList);
        }
        if (_step2_answer_imgList != null)
        {
            DestroyTextures(_step2_answer_imgList);
        }
        if (_step4_imgList != null)
        {
            DestroyTextures(_step4_imgList);
        }
        if (_step5_imgList != null)
        {
            DestroyTextures(_step5_imgList);
        }
        if (_step5_answer_imgList != null)
        {
            DestroyTextures(_step5_answer_imgList);
        }
        if (_step6_imgList != null)
        {
            DestroyTextures(_step6_imgList);
        }
        // Nulls in this list are skipped by DestroyTextures.
        List<Texture2D> texs = new List<Texture2D>();
        texs.Add(imTeacher_img);
        texs.Add(cover_img);
        texs.Add(book_img);
        texs.Add(tex_share);
        DestroyTextures(texs);
    }

    /// <summary>
    /// Skips nulls, and skips handTexture and gameTexture, the serialized assets appended to the
    /// interaction list.
    /// </summary>
    void DestroyTextures(List<Texture2D> textures)
    {
        for (int i = 0; i < textures.Count; i++)
        {
            if (textures[i] != null)
            {
                if (textures[i] == handTexture || textures[i] == gameTexture)
                {
                    continue;
                }

                Destroy(textures[i]);
            }
        }
    }

    /// <summary>
    /// Hides the interaction row. CourseType is read at navigation time, so this only needs to run
    /// before the user navigates.
    /// </summary>
    public void InitSpecial_AICourse()
    {
        CourseType = Course_Type.Special_AICourse;
        firstDrop_items[3].gameObject.SetActive(false);      
    }

    /// <summary>
    /// Hides the summary row and the third second-drop row; must run before Start so the review
    /// list stops after the teacher section.
    /// </summary>
    public void InitSpecial_SpecialCourse()
    {
        CourseType = Course_Type.Special_SpecialCourse;
        firstDrop_items[1].gameObject.SetActive(false);
        firstDrop_items[2].gameObject.SetActive(false);
        secondDrop_items[2].gameObject.SetActive(false);
    }
}
