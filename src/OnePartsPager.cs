/*
 * Drives the lesson-parts page, which shows four tasks for the selected world: AI lesson,
 * teach-back recording, report and book exercise, each drawn as closed, open or finished. Start
 * reads the selected world and derives the four states, finds and wires the UI, then loads upload
 * and count data, synchronously for free courses and through a server callback for paid ones, and
 * redraws. The state properties chain unlocks: finishing the AI lesson opens teach-back and book,
 * and finishing teach-back opens the report. Item clicks either show a hint or hide this page and
 * open the matching pager under the same parent. It also runs a one-time intro animation that
 * blocks input, and downloads and caches audio clips on disk.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using DG.Tweening;
using LitJson;
using GameFramework.GameStructure;
using GameFramework.Preferences;

public partial class OnePartsPager : SingleFrameworkWithPrefab<OnePartsPager>
{
    /// <summary>
    /// PlayAudio indexes clips with 1 and 2, so the array needs at least three entries.
    /// </summary>
    public AudioSource audioSource;
    public AudioClip[] clips;

    /// <summary>
    /// Each UI field pairs with a child path that InitComponent resolves with transform.Find; if a
    /// path no longer matches the prefab, Find returns null and the GetComponent call after it
    /// throws.
    /// </summary>
    private Text _text_Title;
    private const string _str_text_Title = "top/Text_Title";
    private Text _text_Title2;
    private const string _str_text_Title2 = "top/Text_Title2";
    private Button _btn_BackWorlds;
    private const string _str_btn_BackWorlds = "top/Btn_BackWorlds";
    private const string _str_btn_teacher = "top/btn_teacher";
    private Transform _tfm_content;
    private const string _str_tfm_content = "content";
    private Transform _tfm_LevelEnergy_1;
    private const string _str_tfm_LevelEnergy_1 = "top/LevelEnergy_1";
    private Transform _tfm_LevelEnergy_2;
    private const string _str_tfm_LevelEnergy_2 = "top/LevelEnergy_2";
    private const string _str_obj_Energy1_tip = "top/tip1";

    /// <summary>
    /// Filled by BindingEvent in child order under content; indices 0 to 3 mean AI, teach-back,
    /// report and book in SetContentItemUI and OnClick_item.
    /// </summary>
    private Transform[] items;
    [HideInInspector]
    public string Voice_speak;
    [HideInInspector]
    public string Exercise_read;
    /// <summary>
    /// Endpoint URL built in Start and posted to by GetData_count.
    /// </summary>
    private string Http_data;

    /// <summary>
    /// Energy a finished teach-back or book exercise adds; used in the energy total in InitUI and
    /// in the tip text.
    /// </summary>
    public readonly int teacher_energy_count = 30;
    public readonly int book_energy_count = 50;

    /// <summary>
    /// Of these backing fields, only teacher_state is written to preferences, book_state lives in
    /// memory only, and the report state is held on the selected world.
    /// </summary>
    private Part_State ai_state;
    private Part_State teacher_state;
    private Part_State book_state;

    private CustomWorld select_world;

    private int repeat_all_energy = 0;
    private int repeat_get_energy = 0;

    /// <summary>
    /// tip_tween is the pending five-second auto-close; tip_ani_tween is the 0.2 s scale animation,
    /// and while it plays OpenTip and CloseTip return early.
    /// </summary>
    private Tween tip_tween;
    private Tween tip_ani_tween;
    /// <summary>
    /// True while the intro animation runs; item, back, teacher-button and energy handlers return
    /// at once while it is set.
    /// </summary>
    private bool isGuide = false;

    #region 判断 是否图标 是否需要提示语 
    /// <summary>
    /// Filled by GetData_count_free or GetData_count.
    /// </summary>
    [HideInInspector]
    public int create_time;
    [HideInInspector]
    public int learn_count;
    [HideInInspector]
    public int class_count;
    [HideInInspector]
    public int speak_len;
    #endregion

    public Part_State AI_State
    {
        // A Close AI state is promoted to Open on read, so the AI part never reads as Close.
        get
        {
            if (ai_state == Part_State.Close)
                ai_state = Part_State.Open;

            return ai_state;
        }
        set
        {
            // The field is assigned before the cascade, so the Teacher_State and Book_State
            // getters below already see Finish and return their real values, not the forced Close.
            ai_state = value;
            if (ai_state == Part_State.Finish)
            {
                // Example: Start stores teach-back as Close; when AI becomes Finish the getter
                // reads that stored Close, so this writes Open, which is also saved.
                if (Teacher_State == Part_State.Close)
                    Teacher_State = Part_State.Open;

                if (Book_State == Part_State.Close)
                    Book_State = Part_State.Open;
            }
        }
    }
    public Part_State Teacher_State
    {
        get
        {
            // While the AI lesson is unfinished, teach-back reads as Close whatever is stored.
            if (AI_State != Part_State.Finish)
            {
                return Part_State.Close;
            }
            else
            {
                // The saved preference, not the field, is the value returned, so the last saved
                // state wins even across scenes.
                int state = PreferencesFactory.GetInt("teacher_state", 0);
                teacher_state = (Part_State)state;
                return teacher_state;
            }
        }
        set
        {
            // Reaching Finish opens the report if it is still Close; every assignment is saved to
            // preferences, including ones made while the AI lesson is unfinished.
            teacher_state = value;
            if (teacher_state == Part_State.Finish)
            {
                if (Report_State == Part_State.Close)
                    Report_State = Part_State.Open;
            }

            PreferencesFactory.SetInt("teacher_state", (int)teacher_state);
        }
    }
    public Part_State Report_State
    {
        get
        {
            // Reads and writes go to the selected world, so select_world must be set before this
            // is used.
            return Select_world.Report_State;
        }
        set
        {
            U.LogError(value + "==============who=======");
            Select_world.Report_State = value;
        }
    }
    public Part_State Book_State
    {
        get
        {
            // Like teach-back, the book exercise reads as Close until the AI lesson is finished;
            // the setter has no cascade.
            if (AI_State != Part_State.Finish)
            {
                return Part_State.Close;
            }
            else
            {
                return book_state;
            }
        }
        set
        {
           
            book_state = value;
        }
    }
    public CustomWorld Select_world
    {
        get
        {
            return select_world;
        }
    }

    private void Start()
    {
        // Http_data and select_world must be set first: the state properties below go through
        // Select_world once a Finish cascade reaches the report.
        Http_data = string.Format("{0}{1}", Http.apanserverUrl, "/v2_revision/learn_about_practice");

        select_world = GameManager.Instance.Worlds.Selected as CustomWorld;
        // The one stored teach-back state is the last lesson's; this lesson's is rebuilt below
        // from its AI state and its uploaded recording.
        Teacher_State = Part_State.Close;
        // The getter has already turned Close into Open; a world that is fully complete is
        // promoted to Finish, which cascades and opens teach-back and book.
        if (AI_State == Part_State.Open && select_world.WorldIsRealComplete())
        {
            AI_State = Part_State.Finish;
        }
        // Still unfinished: teach-back and book are forced closed, and the Close teach-back value
        // is saved.
        if (AI_State == Part_State.Open)
        {   // 如果AI课程没有完成
            Book_State = Part_State.Close;
            Teacher_State = Part_State.Close;
        }        
        // One-shot flag set outside this page to jump straight to the teach-back page; it is
        // cleared first so the jump happens only once.
        if (Global.IsFastOpenTea)
        {
            Global.IsFastOpenTea = false;
            Open_item_2();
        }

        // Order matters: InitComponent finds the children, BindingEvent fills items, and InitUI
        // draws from items, so it must come after both.
        InitComponent();
        BindingEvent();
        InitUI();

        // Free course: upload paths come from the world and the counts are computed locally. Paid
        // course: InitData fetches them and redraws, so until its callback the page shows the
        // states derived above.
        if(HomeCourseDataManger.Instance.curr_class_type==0)
        {   // 免费课 处理 
            Voice_speak = select_world.MyVoice;
            Exercise_read = select_world.MyLearnBookImg;
            Debug.Log(string.Format("免费课 我是小老师已上传的语音========{0}", Voice_speak));
            Debug.Log(string.Format("免费课 书本练习已上传的图片========{0}", Exercise_read));
            if (!string.IsNullOrEmpty(Voice_speak))
            {
                Teacher_State = Part_State.Finish;
            }
            if (!string.IsNullOrEmpty(Exercise_read))
            {
                Book_State = Part_State.Finish;
            }
            GetData_count_free();
        }
        else
        {   // 付费课 处理
            InitData();
        }

        #region 埋点
        // One-time analytics: each key is sent at most once per device, guarded by a preference
        // going from 0 to 1, for class 50, world numbers 1 or 2 and three study stages.
        if (Global.userInfo.CurrentClassId == 50 && select_world.number == 1 && Global.userInfo.StudyStage == "一年级")
        {
            string key = "XXBH_YNJ_50_1";
            if (PreferencesFactory.GetInt(key) == 0)
            {
                PreferencesFactory.SetInt(key, 1);
                ToolKit.UM_Event(key);
            }
        }
        if (Global.userInfo.CurrentClassId == 50 && select_world.number == 1 && Global.userInfo.StudyStage == "幼升小")
        {
            string key = "XXBH_YSX_50_1";
            if (PreferencesFactory.GetInt(key) == 0)
            {
                PreferencesFactory.SetInt(key, 1);
                ToolKit.UM_Event(key);
            }
        }
        if (Global.userInfo.CurrentClassId == 50 && select_world.number == 2 && Global.userInfo.StudyStage == "一年级")
        {
            string key = "XXBH_YNJ_50_2";
            if (PreferencesFactory.GetInt(key) == 0)
            {
                PreferencesFactory.SetInt(key, 1);
                ToolKit.UM_Event(key);
            }
        }
        if (Global.userInfo.CurrentClassId == 50 && select_world.number == 2 && Global.userInfo.StudyStage == "幼升小")
        {
            string key = "XXBH_YSX_50_2";
            if (PreferencesFactory.GetInt(key) == 0)
            {
                PreferencesFactory.SetInt(key, 1);
                ToolKit.UM_Event(key);
            }
        }
        if (Global.userInfo.CurrentClassId == 50 && select_world.number == 1 && Global.userInfo.StudyStage == "二年级")
        {
            string key = "XXBH_ENJ_50_1";
            if (PreferencesFactory.GetInt(key) == 0)
            {
                PreferencesFactory.SetInt(key, 1);
                ToolKit.UM_Event(key);
            }
        }
        if (Global.userInfo.CurrentClassId == 50 && select_world.number == 2 && Global.userInfo.StudyStage == "二年级")
        {
            string key = "XXBH_ENJ_50_2";
            if (PreferencesFactory.GetInt(key) == 0)
            {
                PreferencesFactory.SetInt(key, 1);
                ToolKit.UM_Event(key);
            }
        }
        #endregion

        // Runs last so the intro can hide items that were already built and wired.
        Guide();
    }
    // 免费课获取数据
    public void GetData_count_free()
    {
        // Counts over every world: fully complete worlds go to class_count and worlds with a
        // recording go to speak_len. The counters are not reset, so each call adds on top; for
        // example 3 worlds, 2 complete and 1 with a voice, add 2 and 1. learn_count is not set
        // here.
        for (int i = 0; i < GameManager.Instance.Worlds.Items.Length; i++)
        {
            CustomWorld world = GameManager.Instance.Worlds.Items[i] as CustomWorld;
            if(world.WorldIsRealComplete())
            {
                class_count++;
            }
            if(!ToolKit.StringIsNull(world.MyVoice))
            {
                speak_len++;
            }
        }
        create_time = ToolKit.ConvertDateTimeToInt(Global.GetUserCreateTime());
        U.L("===== 免费课class_count===========", class_count);
    }    
    // 付费课获取数据 时间 点赞 分享 语音
    public void GetData_count(Action action = null)
    {
        // Posts the user id; the counts are taken only when the HTTP status is 200 and the body's
        // code is "200".
        Hashtable fields = new Hashtable();
        fields.Add("user_id", Global.userInfo.UID);
        StartCoroutine(ToolKit.PostHttp(Http_data, fields, (request) =>
        {
            if (request.responseCode == 200)
            {
                string xmlData = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(xmlData);
                if (jd["code"].ToString() == "200")
                {
                    jd = jd["data"];

                    // A field that does not parse leaves its count at 0, because int.TryParse
                    // writes 0 on failure.
                    int.TryParse(jd["create_time"].ToString(), out create_time);
                    int.TryParse(jd["excl_len"].ToString(), out learn_count);
                    int.TryParse(jd["create_len"].ToString(), out class_count);
                    int.TryParse(jd["speak_len"].ToString(), out speak_len);

                    // The optional callback runs only after a successful parse; on any failure
                    // nothing is called.
                    if (action != null)
                    {
                        action();
                    }
                }
            }
        }, true));
    }    // 付费课加载
    private void InitData()
    {
        // Once course info is loaded, this world's entry is looked up by id; only fields that are
        // present overwrite the upload paths, then the counts are requested and the items redrawn
        // with any Finish states.
        HomeCourseDataManger.Instance.get_course_info(() =>
        {
            JsonData jd = HomeCourseDataManger.Instance.GetWorld_Info(select_world.id);
            if (jd["voice_speak"] != null)
            {
                Voice_speak = jd["voice_speak"].ToString();
            }
            if (jd["exercise_read"] != null)
            {
                Exercise_read = jd["exercise_read"].ToString();
            }
            if (!string.IsNullOrEmpty(Voice_speak))
            {
                Teacher_State = Part_State.Finish;
            }
            if (!string.IsNullOrEmpty(Exercise_read))
            {
                Book_State = Part_State.Finish;
            }
            Debug.Log(string.Format("voice_speak 我是小老师已上传的语音========{0}", Voice_speak));
            Debug.Log(string.Format("voice_speak 书本练习图片========{0}", Exercise_read));

            GetData_count();
            SetContentItemUI();
        }, true);
    }

    public void InitComponent()
    {
        _text_Title = transform.Find(_str_text_Title).GetComponent<Text>();
        _text_Title2 = transform.Find(_str_text_Title2).GetComponent<Text>();
        _btn_BackWorlds = transform.Find(_str_btn_BackWorlds).GetComponent<Button>();
        _btn_teacher = transform.Find(_str_btn_teacher).gameObject;
        _tfm_content = transform.Find(_str_tfm_content);
        _tfm_LevelEnergy_1 = transform.Find(_str_tfm_LevelEnergy_1);
        _tfm_LevelEnergy_2 = transform.Find(_str_tfm_LevelEnergy_2);
        _obj_energy1_tip = transform.Find(_str_obj_Energy1_tip).gameObject;
    }
    private void InitUI()
    {
        SetContentItemUI();

        // Class type 0 turns on the teacher button's first child.
        if (Global.userInfo.CurrentClassType == 0)
        {
            _btn_teacher.transform.GetChild(0).gameObject.SetActive(true);
        }
        // Shows earned over possible energy. Numerator: current level score plus the world's
        // teach-back and book energy. Denominator: the level's maximum plus 30 plus 50; for
        // example a maximum of 100 shows "/180".
        var _temp = BasePager<PartsPager>.Instance.LevelNowScore + select_world.ImTeacherEnergy + select_world.LearnBookEnergy;
        _tfm_LevelEnergy_1.GetChild(0).GetComponent<Text>().text = _temp.ToString();

        _temp = BasePager<PartsPager>.Instance.LevelAllScore + teacher_energy_count + book_energy_count;
        _tfm_LevelEnergy_1.GetChild(1).GetComponent<Text>().text = string.Format("/{0}", _temp.ToString());
        // 区分 导向魔怪屋 和 欢乐岛
        if (ToolKit.PartShowType == LevelAbType.怪兽屋)
        {
            // The monster-house layout takes its title from the parts pager and clears the
            // subtitle; other layouts use the world's story name and the parts pager's subtitle.
            _text_Title.text = BasePager<PartsPager>.Instance._Text_Text_Title.text;
            _text_Title2.text = string.Empty;
        }
        else
        {
            _text_Title.text = select_world.storyname;
            _text_Title2.text = BasePager<PartsPager>.Instance._Text_Text_Title2.text;
        }

        InitEnergy1_tip();
    }
    public void BindingEvent()
    {
        _btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);

        // Four slots, one per part; content is expected to hold at most four children.
        items = new Transform[4];
        for (int i = 0; i < _tfm_content.childCount; i++)
        {
            Transform item = _tfm_content.GetChild(i);
            items[i] = item;

            InitContentItemClick(item, i);
        }

        // These fire on pointer down, not on click release.
        C_EventTrigger.Add_PointEvent(_btn_teacher, C_TriggerType_Point.PointerDown, Btn_teacher_onClick);
        C_EventTrigger.Add_PointEvent(_tfm_LevelEnergy_1.gameObject, C_TriggerType_Point.PointerDown, Energy_1_onClick);
        C_EventTrigger.Add_PointEvent(_obj_energy1_tip.gameObject, C_TriggerType_Point.PointerDown, Tip1_onClick);
    }
    private void InitEnergy1_tip()
    {
        // The tip's first child holds three text lines listing where energy comes from, with the
        // amounts filled in.
        Transform tip = _obj_energy1_tip.transform.GetChild(0);
        Text text_1 = tip.transform.Find("txt_1").GetComponent<Text>();
        Text text_2 = tip.transform.Find("txt_2").GetComponent<Text>();
        Text text_3 = tip.transform.Find("txt_3").GetComponent<Text>();

        text_1.text = string.Format("1. 完成AI互动课的学习,最高可获得{0}能量;", BasePager<PartsPager>.Instance.LevelAllScore);
        text_2.text = string.Format("2. 完成\"我是小老师\",可获得{0}能量;", teacher_energy_count);
        text_3.text = string.Format("3. 完成\"书本练习\"并上传,可获得{0}能量。", book_energy_count);
    }

    /// <summary>
    /// Passing the index as a parameter gives each closure its own copy; a lambda written directly
    /// in the for loop would capture the one shared loop variable.
    /// </summary>
    private void InitContentItemClick(Transform item, int i)
    {
        C_EventTrigger.Add_PointEvent(item.gameObject, C_TriggerType_Point.PointerDown, (p) =>
        {
            OnClick_item(i);
        });
    }
    /// <summary>
    /// Draws each item from its part's state; index 2 reads the world's report state.
    /// </summary>
    public void SetContentItemUI()
    {
        for (int i = 0; i < _tfm_content.childCount; i++)
        {
            Transform item = items[i];

            switch (i)
            {
                case 0:
                    SetContentItemUI(item, AI_State);
                    break;
                case 1:
                    SetContentItemUI(item, Teacher_State);
                    break;
                case 2:
                    SetContentItemUI(item, Report_State);
                    break;
                case 3:
                    SetContentItemUI(item, Book_State);
                    break;
                default:
                    break;
            }
        }

        // An open book exercise picks its icon animation: "icon-<name>" when teach-back and report
        // are both finished, else the doubled "icon-<name><name>" also used for finished items; an
        // item named 4 plays "icon-4" or "icon-44".
        if (Book_State == Part_State.Open)
        {   // 书本练习是否开启  开启动画
            Transform item = items[3];
            GameObject icon_spine = item.Find("highlight/icon").GetChild(0).gameObject;
            string spineanim = "icon-" + item.name;
            if (Teacher_State == Part_State.Finish && Report_State == Part_State.Finish)
            {
                ToolKit.ChangeSpineAnim(icon_spine, spineanim, spineanim);
            }
            else
            {
                spineanim += item.name;
                ToolKit.ChangeSpineAnim(icon_spine, spineanim, spineanim);
            }
        }
    }
    /// <summary>
    /// Item layout: child 0 is the locked look, child 1 the unlocked look, and child 2 holds three
    /// badges for closed, open and finished. Close only turns on its badge; Open and Finish also
    /// swap the look and set the spine animation, which is the doubled name for Finish.
    /// </summary>
    private void SetContentItemUI(Transform item, Part_State state)
    {
        Transform logo = item.GetChild(2);
        GameObject icon_spine = item.Find("highlight/icon").GetChild(0).gameObject;
        string spineanim = "icon-" + item.name;
        switch (state)
        {
            case Part_State.Close:
                logo.GetChild(0).gameObject.SetActive(true);
                break;
            case Part_State.Open:
                item.GetChild(0).gameObject.SetActive(false);
                item.GetChild(1).gameObject.SetActive(true);
                logo.GetChild(1).gameObject.SetActive(true);
                ToolKit.ChangeSpineAnim(icon_spine, spineanim, spineanim);
                break;
            case Part_State.Finish:
                item.GetChild(0).gameObject.SetActive(false);
                item.GetChild(1).gameObject.SetActive(true);
                logo.GetChild(2).gameObject.SetActive(true);
                spineanim += item.name;
                ToolKit.ChangeSpineAnim(icon_spine, spineanim, spineanim);
                break;
            default:
                break;
        }
    }

    private void OnClick_item(int i)
    {
        // Clicks are ignored during the intro; the AI item always opens, and the others show a
        // hint when closed or open their pager otherwise.
        if (isGuide)
        {
            return;
        }
        if (i == 0)
        {
            Open_item_1();
        }
        else if (i == 1)
        {
            switch (Teacher_State)
            {
                case Part_State.Close:
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请先完成AI互动课的学习", 1.5f);
                    break;
                case Part_State.Open:
                case Part_State.Finish:
                    Open_item_2();
                    break;
                default:
                    break;
            }
        }
        else if (i == 2)
        {
            switch (Report_State)
            {
                case Part_State.Close:
                    // A closed teach-back here means the AI lesson is unfinished, so that hint
                    // wins over the teach-back hint; each plays its own clip, and PlayAudio skips
                    // a clip while one is playing.
                    if (Teacher_State == Part_State.Close)
                    {
                        PlayAudio(1);
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请先完成AI互动课的学习", 1.5f);
                    }
                    else
                    {
                        PlayAudio(2);
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请先完成“我是小老师”任务", 1.5f);
                    }
                    break;
                case Part_State.Open:
                case Part_State.Finish:
                    Open_item_3();
                    break;
                default:
                    break;
            }
        }
        else if (i == 3)
        {
            switch (Book_State)
            {
                case Part_State.Close:
                    PlayAudio(1);
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请先完成AI互动课的学习", 1.5f);
                    break;
                case Part_State.Open:
                case Part_State.Finish:
                    Open_item_4();
                    break;
                default:
                    break;
            }
        }
    }
    private void Open_item_1()  // AI互动课
    {
        // Each analytics key is sent at most once per device, tracked by a bool preference that
        // defaults to true.
        audioSource.Stop();
        CustomWorld world1 = Select_world;
        GameManager.Instance.Levels = world1.Levels;
        string key = "mianfeike_AI_1";
        if (PreferencesFactory.GetBool(key, true))
        {
            ToolKit.UM_Event(key);
            PreferencesFactory.SetBool(key, false);
        }

        key = "mianfeike_AI_1";
        if (!PreferencesFactory.GetBool(key, true))
        {
            key = "mianfeike_AI_2";
            if (PreferencesFactory.GetBool(key, true))
            {
                ToolKit.UM_Event(key);
                PreferencesFactory.SetBool(key, false);
            }
        }
        // A world that is not on its first play, or a user whose invite code contains "_", goes to
        // the AI class list; otherwise a level starts directly.
        if (!ToolKit.isWorldFirstPlay()||Global.userInfo.Invite.Contains("_"))
        {
            hide();
            SingleFrameworkWithPrefab<AIClassPager>.simpleShow(transform.parent);
        }
        else
        {
            // ContinueLevel of -1 means there is no resume point; otherwise the level with that
            // number is loaded unless it is a monster level.
            if (world1.ContinueLevel != -1)
            {
                //enter the first scene..
                foreach (CustomLevel level in world1.Levels.Items)
                {
                    if (level.number == world1.ContinueLevel)
                    {
                        if (level.ismonster)
                        {
                            continue;
                        }
                        GameManager.Instance.Levels.Selected = level;
                        level.Watched = true;
                        PreferencesFactory.Save();
                        GameManager.LoadSceneWithTransitions(level.firstscenename);
                    }
                }
            }
            else
            {
                // Picks the first non-monster level that is unwatched, or watched with no score
                // and a positive target, falling back to item 0. Example: [watched scored,
                // monster, watched with score 0 and target 3] picks the third.
                CustomLevel curr_level = world1.Levels.Items[0] as CustomLevel;
                for (int i = 0; i < world1.Levels.Items.Length; i++)
                {
                    CustomLevel level = world1.Levels.Items[i] as CustomLevel;

                    if (level.ismonster)
                    {   // 跳过怪物关
                        continue;
                    }

                    if (!level.Watched)
                    {   // 如果 Watched 为 false  就是要开启的
                        curr_level = level;
                        break;
                    }
                    else
                    {   // 如果 Watched 为 true  就是已经开启过得关卡 
                        if (level.HighScore == 0 && level.scoretarget > 0)
                        {   // 已经开启过得关卡 还没有分数
                            curr_level = level;
                            break;
                        }
                    }
                }
                // Selection and Watched are saved before the scene loads, so the choice persists.
                GameManager.Instance.Levels.Selected = curr_level;
                curr_level.Watched = true;
                PreferencesFactory.Save();
                Global.needWorldNameBroadcast = true;
                GameManager.LoadSceneWithTransitions(curr_level.firstscenename);
            }
        }
    }
    private void Open_item_2()  // 我是小老师
    {
        // Stops hint audio, hides this page and shows the teach-back pager under the same parent;
        // the report and book openers follow the same pattern.
        audioSource.Stop();
        hide();
        SingleFrameworkWithPrefab<ImTeacherPager>.simpleShow(transform.parent);
    }
    private void Open_item_3()  // 完成报告
    {
        audioSource.Stop();
        hide();
        SingleFrameworkWithPrefab<ReportPager>.simpleShow(transform.parent);
    }
    private void Open_item_4()  // 书本练习
    {
        hide();
        SingleFrameworkWithPrefab<LearnBookPager>.simpleShow(transform.parent);
    }

    private void PlayAudio(int clip_index)
    {
        // A tap while a clip plays does not restart or replace it.
        if(!audioSource.isPlaying)
        {
            audioSource.clip = clips[clip_index];
            audioSource.Play();
        }
    }
    private void Btn_teacher_onClick(PointerEventData p)
    {  
        if (isGuide)
        {
            return;
        }
        audioSource.Stop();
        // Free course: a counselor panel is created under this page, with id 2 for grade one, 3
        // for grade two and 1 for any other stage; paid course opens the counselor web view.
        if (HomeCourseDataManger.Instance.curr_class_type == 0)
        {
            GameObject obj = Instantiate(Resources.Load("Tips/Image_Counselor"), transform) as GameObject;

            int id = 1;
            if (Global.userInfo.StudyStage == "一年级")
            {
                id = 2;
            }
            else if (Global.userInfo.StudyStage == "二年级")
            {
                id = 3;
            }

            obj.GetComponent<CounselorUI>().InitUI(id);
            obj.SetActive(true);
        }
        else
        {
            SingleFrameworkWithPrefab<CounselorViewUI>.Instance.OpenWebviewWithRectobj();
        }
    }
    private void Energy_1_onClick(PointerEventData p)
    {
        if (isGuide)
        {
            return;
        }
        OpenTip(_obj_energy1_tip);
    }
    private void Tip1_onClick(PointerEventData p)
    {
        CloseTip(_obj_energy1_tip);
    }
    private void OpenTip(GameObject tip)
    {
        // Ignored while a scale animation runs. The panel is shown, its background scales in on X
        // from 0 to 1 over 0.2 s, and it closes itself after 5 s.
        if (tip_ani_tween != null && tip_ani_tween.IsPlaying())
        {
            return;
        }

        tip.SetActive(true);
        Transform bg = tip.transform.GetChild(0);
        bg.localScale = new Vector3(0, 1, 1);
        tip_ani_tween = bg.transform.DOScaleX(1, 0.2f)
                                    .SetAutoKill(true);

        tip_tween = DOVirtual.DelayedCall(5, () =>
        {
            CloseTip(tip);
        });
    }
    private void CloseTip(GameObject tip)
    {
        // Ignored mid-animation; the pending auto-close is killed, and the panel is deactivated
        // only when the shrink finishes.
        if (tip_ani_tween != null && tip_ani_tween.IsPlaying())
        {
            return;
        }
        if (tip_tween != null)
        {
            tip_tween.Kill();
        }

        Transform bg = tip.transform.GetChild(0);
        tip_ani_tween = bg.transform.DOScaleX(0, 0.2f)
                                    .SetAutoKill(true)
                                    .OnComplete(() =>
                                    {
                                        tip.SetActive(false);
                                    });
    }

    private void Button_Btn_BackWorlds_onClick()
    {
        if (isGuide)
        {
            return;
        }
        audioSource.Stop();
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1f, 1f);

        // A paid course that has been bought sets the part-to-world flag before leaving.
        if (HomeCourseDataManger.Instance.curr_class_type != 0)
        {   // 付费课
            if (HomeCourseDataManger.Instance.curr_class_isbuy)
            {   // 付费课  小关卡是是否付费 是否付费
                GlobalFunManager.isPartToWorld = true;
            }
        }

        // The loading scene is loaded, with loadName naming the scene to go to next, picked by the
        // layout type.
        if (ToolKit.PartShowType == LevelAbType.欢乐岛)
        {
            ToolKit.loadName = "Teacher_Hall";
        }
        else
        {
            ToolKit.loadName = "MonsterHouse";
        }
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// 加载音频
    /// </summary>
    /// <param name="url">地址</param>
    /// <param name="audiopath">文件名</param>
    /// <param name="actionResult">回调</param>
    public void LoadHttpAudioClip(string url, string audiopath, Action<AudioClip> actionResult)
    {
        // A leading "/" is stripped so the path joins cleanly; for example "/a/b.mp3" is cached at
        // persistentDataPath/a/b.mp3 and fetched from "<url>/a/b.mp3".
        char path = audiopath[0];
        if (path.ToString() == "/")
        {
            int len = audiopath.Length;
            audiopath = audiopath.Substring(1, len - 1);
        }

        string savepath = $"{Application.persistentDataPath}/{audiopath}";
        string _path = Path.GetDirectoryName(savepath);

        Debug.Log($"文件夹 :  {Directory.Exists(_path)} ,文件 :  {File.Exists(savepath)}");

        // The cache folder is created first so the download can be written into it.
        if (!Directory.Exists(_path))
        {
            Directory.CreateDirectory(_path);
        }
        // Only missing files are downloaded; a cached file is loaded straight from disk.
        if (!File.Exists(savepath))
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
            Debug.Log($" 音频下载地址 :  {url + "/" + audiopath}");
            SingleFramework<MM_UnityWebRequest>.Instance.Get($"{url}/{audiopath}", (uwr) =>
            {
                // On a failed download the waiting overlay is closed and a message is shown;
                // actionResult is not called.
                if (uwr.isHttpError || uwr.isNetworkError)
                {   // "当前网络不佳,音频加载失败!"
                    SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("当前网络不佳,音频加载失败!", null, "提示信息", "知道了");
                }
                else
                {
                    using (FileStream fs = new FileStream(savepath, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        fs.Write(uwr.downloadHandler.data, 0, uwr.downloadHandler.data.Length);
                        fs.Dispose();

                        Debug.Log($" 音频本地地址1 :  {"file://" + savepath}");
                        GetAudioClip("file://" + savepath, actionResult);
                        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                    }
                    uwr.Dispose();
                }
            });
        }
        else
        {
            Debug.Log($" 音频本地地址2 :  {"file://" + savepath}");
            GetAudioClip("file://" + savepath, actionResult);
        }
    }
    private void GetAudioClip(string url, Action<AudioClip> actionResult)
    {
        int index = url.IndexOf(".mp3");
        // The audio type comes from the extension in the URL: ".mp3" decodes as MPEG, and ".wav"
        // found past index 1 decodes as WAV; any other URL loads nothing and actionResult is never
        // called.
        if (url.Contains(".mp3"))
        {                     
            Debug.Log("mp3 ===" + url);  
            SingleFramework<MM_UnityWebRequest>.Instance.GetAudioClip(url, actionResult, AudioType.MPEG);
        }
        else
        {
            Debug.Log("wav ===" + url);
            index = url.IndexOf(".wav");
            if (index > 1)
            {
                SingleFramework<MM_UnityWebRequest>.Instance.GetAudioClip(url, actionResult, AudioType.WAV);
            }
        }
    }

    /// <summary>
    /// 引导
    /// </summary>
    private void Guide()
    {  
        // The intro runs when the app version is not older than 3.00.08 and the "v3.f.op" flag is
        // still 0; the flag is set only when ShowKeke finishes, so an interrupted intro plays
        // again on the next visit.
        VersionsCompare versions = ToolKit.CompareAppV("3.00.08");
        if (!versions.Equals(VersionsCompare.比目标版本老))
        {
            if (PreferencesFactory.GetInt("v3.f.op", 0) == 0)
            {
                ShowItems();
            }
        }
    }
    private void ShowItems()
    {
        // Input is blocked until ShowKeke's final callback; each item is hidden, then item i
        // reappears at (i + 1) × 0.75 s with a sound, so four items appear at 0.75, 1.5, 2.25 and
        // 3 s.
        isGuide = true;
        for (int i = 0; i < _tfm_content.childCount; i++)
        {
            Transform item = _tfm_content.GetChild(i);
            item.gameObject.SetActive(false);
            DOVirtual.DelayedCall((i + 1) * 0.75f, () =>
            {
                item.gameObject.SetActive(true);
                GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[1], 1f, 1f);
                // The item named "4" is the last to appear and starts the character animation.
                if (item.name.Equals("4"))
                {
                    ShowKeke();
                }
            });
        }
    }
    private void ShowKeke()
    {
        // The character starts off to the left at x -1313, slides back to its laid-out x in 1 s,
        // then plays its own clip with the talk animation.
        Transform keke = transform.Find("keke");
        keke.gameObject.SetActive(true);
        Vector3 pos = keke.localPosition;
        keke.localPosition = new Vector3(-1313f, 56, 0);
        keke.DOLocalMoveX(pos.x, 1).OnComplete(() => 
        {
            AudioSource _as = keke.GetComponent<AudioSource>();
            _as.Play();
            ToolKit.ChangeSpineAnim(keke.gameObject, "talk2", "talk2");
            // After the clip's length it runs toward (-576, -293), tilts and shrinks to zero over
            // 1 s; only then is input unblocked, the character hidden and the intro flag saved.
            DOVirtual.DelayedCall(_as.clip.length, () =>
            {                
                ToolKit.ChangeSpineAnim(keke.gameObject, "run", "run");
                keke.transform.DOLocalMove(new Vector3(-576, -293, 0), 1);
                keke.DOLocalRotate(new Vector3(0, 0, -30), 0.3f, RotateMode.LocalAxisAdd);
                keke.DOScale(Vector3.zero, 1).OnComplete(() => {
                    GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[0], 1f, 1f);
                    isGuide = false;
                    keke.gameObject.SetActive(false);
                    PreferencesFactory.SetInt("v3.f.op", 1);
                });
            });
        });
    }
}
