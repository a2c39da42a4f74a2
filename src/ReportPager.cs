/*
 * Builds and runs a report screen for one world. It shows the learner's name, title, energy bar,
 * level badge, study counts, knowledge point and skill tags, offers a downloaded voice clip for
 * playback, and shares a rendered report card to WeChat. Start runs once and works in order: it
 * resolves child objects, binds handlers, then requests counts and points, whose callbacks write
 * into the fields already resolved. Most values are read from the OnePartsPager and PartsPager
 * singletons, so those must be filled before this screen starts. A share renders the card, uploads
 * the image, passes its URL to ShareSDK and, on the first successful Moments share of a world,
 * posts for an energy reward.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cn.sharesdk.unity3d;
using LitJson;
using GameFramework.Preferences;
using GameFramework.GameStructure;

public partial class ReportPager : SingleFrameworkWithPrefab<ReportPager>
{
    /// <summary>
    /// SetSkill indexes this by skill position, so it needs at least four entries when four skills
    /// arrive.
    /// </summary>
    public Color32[] colors;

    //音频
    public AudioSource audioSource;
    /// <summary>
    /// Driven only through its "play" bool: set true when playback starts, false when playback
    /// stops or the clip's length has passed.
    /// </summary>
    [SerializeField]
    private Animator voice_animator;

    //事件监听
    //按钮         成果
    private Button _btn_BackWorlds;					    const string _str_btn_BackWorlds = "top/Btn_BackWorlds";

    //显示
    private Transform _tfm_content;				    const string _str_tfm_content = "content";
    private Text _text_title;					    const string _str_text_title = "Text_Title";

    /// <summary>
    /// Looked up under the content node, like every path here except the back button's.
    /// </summary>
    private const string _str_btn_shareGroup = "btn_shareGroup";
    private const string _str_btn_shareFriend = "btn_shareFriend";

    /// <summary>
    /// Holds the level badges as its first four children, and SetLevel activates one of them.
    /// </summary>
    private Transform _tfm_level;                   const string _str_obj_level = "level";
    private Text _txt_name;                         const string _str_text_name = "name/Text";
    private Text _txt_par;                          const string _str_txt_par = "txt_par";
    private Text _txt_learnCount;                   const string _str_txt_learnCount = "txt_learnCount";
    private Text _txt_classCount;                   const string _str_txt_classCount = "txt_classCount";
    private Text _txt_dayCount;                         const string _str_txt_dayCount = "txt_dayCount";

    /// <summary>
    /// SetPoint writes only the first child's Text.
    /// </summary>
    private Transform _tfm_points;                      const string _str_tfm_points = "points";
    /// <summary>
    /// Must contain children named Text_AllEnergy, Text_GetEnergy and fill, which SetEnergyTxt and
    /// SetLevel look up by name.
    /// </summary>
    private Transform _tfm_bar;                   const string _str_tfm_bar = "bar";
    /// <summary>
    /// Its first two children are the skill-tag templates for short and long labels, and clones of
    /// tags 1 and 2 are parented here.
    /// </summary>
    private Transform _tfm_skill_1;                  const string _str_tfm_skill_1 = "skills_1";
    /// <summary>
    /// Receives the clones of the third and fourth skill tags.
    /// </summary>
    private Transform _tfm_skill_2;                  const string _str_tfm_skill_2 = "skills_2";

    /// <summary>
    /// Under this node, child 0 carries the duration Text and child 1 is the play button;
    /// InitComponent finds both by index.
    /// </summary>
    private const string _str_obj_VoiceFile = "voice_file";				    
    private Text _text_voiceTime;									
    //打点接口
    string Http_report;

    //字符串，接口
    private static string Http_data
    {
        // Rebuilt from the current server base URL on each read.
        get { return Http.apanserverUrl + "/v2_revision/learn_about_practice"; }
    }

    void Start()
    {
        // Set first because GetData_point, called further down, posts to this URL.
        Http_report = Http.serverUrl + "/report/report/getreport";
        // Marks the selected world's report part finished and refreshes that pager's item UI
        // before this screen fills itself.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.Report_State = Part_State.Finish;
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.SetContentItemUI();
        // Replaces the callback on the shared ShareSDK instance so results of shares started here
        // reach OnShareResultHandler.
        Global.shareSDK.shareHandler = OnShareResultHandler;
        //绑定控件
        InitComponent();
        //绑定事件
        BindingEvent();

        // Gives the card renderer the selected world before any share can call OutputRt.
        SingleFrameworkWithPrefab<NewCardShareUI>.Instance.InitData(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world);
        GetData_count();
        // Type 0 reads knowledge points and skills from local card data keyed by world id; any
        // other type asks the server.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 0)    //零基础
            GetData_point_free();
        else
            GetData_point();
        Transform tfm_portrait = transform.Find("content/portrait");
        // Index 0 is shown only for this exact Sex value; any other value, including empty, shows
        // index 1.
        if (Global.userInfo.Sex == "男")    //男孩
            tfm_portrait.GetChild(0).gameObject.SetActive(true);
        else
            tfm_portrait.GetChild(1).gameObject.SetActive(true);
        // For a world already shared to Moments, the share button label changes at once, the same
        // as after a first successful share.
        if (OnePartsPager.Instance.Select_world.ReportShare)
            Set_btn_shareFriend_test();

        //语音
        _obj_VoiceFile.gameObject.SetActive(false);
        U.L("OnePartsPager.Instance.Voice_speak", OnePartsPager.Instance.Voice_speak);
        // The voice button stays hidden unless a clip URL is present and the download callback
        // fires; PlayRecord depends on this because it reads clip.length.
        if (!ToolKit.StringIsNull(OnePartsPager.Instance.Voice_speak))
        {
            U.L("LoadHttpAudioClip ------------");
            SingleFrameworkWithPrefab<OnePartsPager>.Instance.LoadHttpAudioClip(Http.PicPrefix, OnePartsPager.Instance.Voice_speak, (c) =>
            {
             //刷新界面 
             audioSource.clip = c;
                //按钮可用
                _obj_VoiceFile.gameObject.SetActive(true);
                SetVoiceTimeTxt(c.length);
                audioSource.Stop();
            });
        }
        // The download callback may fire later, so it calls Stop itself as well.
        audioSource.playOnAwake = false;
        audioSource.Stop();
    }

    //成果查看
    public void GetData_count()
    {
        // The callback runs after OnePartsPager has refreshed create_time, learn_count and
        // class_count, so they are read inside it, not before.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.GetData_count(() =>
        {
            int create_time = SingleFrameworkWithPrefab<OnePartsPager>.Instance.create_time;
            int learn_count = SingleFrameworkWithPrefab<OnePartsPager>.Instance.learn_count;
            int class_count = SingleFrameworkWithPrefab<OnePartsPager>.Instance.class_count;         

            // create_time is taken as Unix seconds and converted to local time before NetNowTime
            // is subtracted from it.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddSeconds(create_time).ToLocalTime();  //yyyy-MM-dd hh:mm:ss
            TimeSpan ts = SingleFramework<NetTimeManager>.Instance.NetNowTime - dt;

            //计算百分比
            int        par = (75 +Mathf.CeilToInt((float)(class_count / 5)));
            // The division above is integer division done before the cast, so class_count 12 gives
            // 12/5 = 2 and par 77; from 120 up the sum reaches 99 or more and is capped at 99.
            if (par > 99)
                par = 99;
            // Only whole days are counted, so 36 hours (1.5 days) becomes 1. SetLearnCountTxt then adds
            // one more, so that case shows 2.
            SetLearnCountTxt(ts.Days, learn_count, class_count, par);
        });
    }

    //知识和能力点零基础
    public void GetData_point_free()
    {
        CustomWorld world = SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world;

        // The card info for the world supplies the comma-separated siwei field used for skills
        // below.
        JsonData json = SingleFramework<DataManager>.Instance.GetCardInfoById(world.id);
        // An id with no case here leaves the points text as it already is.
        if (world.id == 333)           SetPoint("会比较数量的多少", "体会一一对应的思想");
        else if (world.id == 336)      SetPoint("识别和比较数列规律", "发展概括和推理能力");
        else if (world.id == 324)      SetPoint("巩固1—5的基本知识", "包括读写、组成");
        else if (world.id == 338)      SetPoint("理解加法的合并含义", "建立部分+部分=总体的概念");
        else if (world.id == 107)      SetPoint("用连加概念，融合情境", "学会2的乘法口诀");
        else if (world.id == 64)       SetPoint("建立平均分的概念", "会用语言和符号表达平均分");
        else if (world.id == 605)      SetPoint("理解长短、对齐的概念", string.Empty);
        else if (world.id == 606)       SetPoint("理解一样多，多与少的概念", string.Empty);
        else if (world.id == 630)       SetPoint("理解“□=□+□”的结构", string.Empty);
        else if (world.id == 631)       SetPoint("理解“□+□=□+□”的结构", string.Empty);
        else if (world.id == 632)       SetPoint("以5为群，计数5-9", string.Empty);
        else if (world.id == 633)       SetPoint("9的组成和分解", string.Empty);

        // Each comma-separated piece becomes one tag, and SetSkill shows at most four.
        string[] skills = json["siwei"].ToString().Split(',');
        if (skills.Length > 0)
            SetSkill(skills);
    }

    //知识和能力点
    public void GetData_point()
    {
        CustomWorld world = SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world;
        // The form fields name the user, the book and the world number for the report endpoint.
        Hashtable table = new Hashtable();
        table.Add("user_id", Global.userInfo.UID);
        table.Add("book_id", Global.userInfo.CurrentClassId);
        table.Add("world_num", world.number);

        StartCoroutine(ToolKit.PostHttp(Http_report, table, request =>
        {
            // A non-200 HTTP status shows a network tip; a 200 status whose body code is not "200"
            // updates nothing.
            if (request.responseCode == 200)
            {
                string result = request.downloadHandler.text;
                JsonData json = JsonMapper.ToObject(result);
                if (json["code"].ToString() == "200")
                {
                    //知识点
                    json = json["data"];

                    string p1 = string.Empty;
                    string p2 = string.Empty;

                    // Only the first two knowledge point names are taken, and a missing one stays
                    // empty.
                    if (json["knowledgepoint"].Count != 0)
                    {
                        p1 = json["knowledgepoint"][0]["name"].ToString();
                    }
                    if (json["knowledgepoint"].Count >= 2)
                    {
                        p2 = json["knowledgepoint"][1]["name"].ToString();
                    }
                    SetPoint(p1, p2);

                    List<string> skills = new List<string>();
                    if (json["siweinengli"].Count != 0)
                    {
                        for (int i = 0; i < json["siweinengli"].Count; i++)
                        {
                            string str = json["siweinengli"][i]["name"].ToString();
                            // "#" and empty entries are skipped and do not count toward the limit
                            // of four, so "#", "A", "B", "C", "D", "E" yields A through D.
                            if (str == "#" || str == string.Empty)
                                continue;
                            
                            skills.Add(str);
                            if (skills.Count == 4)
                                break;
                        }
                    }
                    SetSkill(skills.ToArray());
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("网络开小差啦, 检查网络后再继续吧!", null, "提示信息", "好的");
            }
        }, true));
    }

    /// <summary>
    /// Must run before BindingEvent and before any data callback, since both use the fields
    /// resolved here; a path that is not found makes the following GetComponent throw.
    /// </summary>
    private void InitComponent()
    {
        _btn_BackWorlds = transform.Find(_str_btn_BackWorlds).GetComponent<Button>();
        //content
        _tfm_content = transform.Find(_str_tfm_content);
        _text_title = _tfm_content.Find(_str_text_title).GetComponent<Text>();
        _btn_shareGroup = _tfm_content.transform.Find(_str_btn_shareGroup).gameObject;
        _btn_shareFriend = _tfm_content.transform.Find(_str_btn_shareFriend).gameObject;

        _tfm_level = _tfm_content.transform.Find(_str_obj_level);
        _txt_name = _tfm_content.transform.Find(_str_text_name).GetComponent<Text>();
        _txt_par = _tfm_content.transform.Find(_str_txt_par).GetComponent<Text>();
        _txt_learnCount = _tfm_content.transform.Find(_str_txt_learnCount).GetComponent<Text>();
        _txt_classCount = _tfm_content.transform.Find(_str_txt_classCount).GetComponent<Text>();
        _txt_dayCount = _tfm_content.transform.Find(_str_txt_dayCount).GetComponent<Text>();

        _tfm_points = _tfm_content.transform.Find(_str_tfm_points);

        _tfm_bar = _tfm_content.transform.Find(_str_tfm_bar);
        _tfm_skill_1 = _tfm_content.transform.Find(_str_tfm_skill_1);
        _tfm_skill_2 = _tfm_content.transform.Find(_str_tfm_skill_2);

        //语音 
        _obj_VoiceFile = _tfm_content.transform.Find(_str_obj_VoiceFile).gameObject;

        _btn_playVoiceFile = _obj_VoiceFile.transform.GetChild(1).gameObject;

        _text_voiceTime = _obj_VoiceFile.transform.GetChild(0).GetComponent<Text>();                  

        // InitUI reads the fields resolved above, so it is called last.
        InitUI();
    }

    private void InitUI()
    {
        _txt_name.text = Global.userInfo.Name;
        if (ToolKit.StringIsNull(Global.userInfo.Name))
        {
            _txt_name.text = "可可";
        }
        // Copies the title PartsPager is already showing.
        _text_title.text = BasePager<PartsPager>.Instance._Text_Text_Title2.text;
        SetEnergyTxt();
        SetLevel();
        // InitUI runs from Start before GetData_count, so these values show only until that
        // callback replaces them; the day field reads 31 because SetLearnCountTxt adds one.
        SetLearnCountTxt(30, 15, 99, 11);

        _obj_VoiceFile.gameObject.SetActive(false);
    }

    public void BindingEvent()
    {
        // The back button uses onClick, while the share and voice buttons react on pointer down
        // through C_EventTrigger.
        _btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);
        
        //Share
        C_EventTrigger.Add_PointEvent(_btn_shareGroup, C_TriggerType_Point.PointerDown, Btn_shareGroup_onClick);
        C_EventTrigger.Add_PointEvent(_btn_shareFriend, C_TriggerType_Point.PointerDown, Btn_shareFriend_onClick);
        
        //声音
        C_EventTrigger.Add_PointEvent(_btn_playVoiceFile, C_TriggerType_Point.PointerDown, Btn_playVoiceFile_onClick);
    }

    void Btn_shareGroup_onClick(PointerEventData p)
    {
        // Uses the same effect index 2 as the back and Moments buttons.
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        ShareCard(PlatformType.WeChat);
    }

    void Btn_shareFriend_onClick(PointerEventData p)
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        ShareCard(PlatformType.WeChatMoments);
    }

    void Btn_playVoiceFile_onClick(PointerEventData p)
    {
        PlayRecord();
    }

    void Button_Btn_BackWorlds_onClick()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        // Shows the world pager before hiding this one, then stops any voice playback and cancels
        // its pending animator reset.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.show();
        hide();
        if (audioSource.isPlaying)
        {
            if (audio_tween != null)
                audio_tween.Kill();
            voice_animator.SetBool("play", false);
            audioSource.Stop();
        }
    }

    public void Btn_Next_onClick()
    {
        SingleFrameworkWithPrefab<LearnBookPager>.simpleShow(transform.parent);
        hide();
    }

    //辅助功能
    Tween audio_tween;
    /// <summary>
    /// Works as a toggle: a press during playback stops it and returns, otherwise the clip plays
    /// and the animator's stop flag is scheduled.
    /// </summary>
    public void PlayRecord()
    {
        Debug.Log("PlayRecord");
        Debug.Log(audioSource.clip);
        if (audioSource.isPlaying)
        {
            // Killing the delayed call stops it from clearing "play" during a later playback.
            if (audio_tween != null)
                audio_tween.Kill();
            voice_animator.SetBool("play", false);
            audioSource.Stop();
            return;
        }
        audioSource.Play();
        voice_animator.SetBool("play", true);
        // The delay equals the clip length, so a 3.2 s clip resets the animator 3.2 s after Play.
        audio_tween = DOVirtual.DelayedCall(audioSource.clip.length, () =>
        {
            voice_animator.SetBool("play", false);
        });
    }

    void SetVoiceTimeTxt(float time)
    {
        // Rounds up to whole seconds, so 3.2 shows "4S".
        _text_voiceTime.text = string.Format("{0}S", Mathf.Ceil(time));
    }

    /// <summary>
    /// Only p1 is written, into the first child of the points node.
    /// </summary>
    void SetPoint(string p1, string p2 = "")
    {
        Text _text = _tfm_points.GetChild(0).GetComponent<Text>();
        _text.text = p1;
        U.L(_text.text, "=======SetPoint");
    }

    void SetSkill(string[] skills)
    {
        U.L("=SetSkill======skills");
        // Both templates are cloned, never moved, and are hidden at the end.
        Transform item1 = _tfm_skill_1.GetChild(0);
        Transform item2 = _tfm_skill_1.GetChild(1);
        for (int i = 0; i < skills.Length; i++)
        {
            if (i > 3)
                break;
            U.L("=SetSkill======skills", i, skills[i]);
            Transform t;
            // Labels of up to two characters use the short template; longer labels use the second.
            if (skills[i].Length <= 2)
                t = SetSkillItem(item1, skills[i]);
            else
                t = SetSkillItem(item2, skills[i]);

           
            // Each position gets its own color, so colors must hold one per shown skill.
            t.GetComponent<Image>().color = colors[i];

            // Tags 0 and 1 go to the first row, tags 2 and 3 to the second.
            if (i < 2)
                t.SetParent(_tfm_skill_1);
            else
                t.SetParent(_tfm_skill_2);
            t.gameObject.SetActive(true);
            // Reset after reparenting because SetParent keeps the world transform, which can
            // change the local scale.
            t.localScale = Vector3.one;
        }
        item1.gameObject.SetActive(false);
        item2.gameObject.SetActive(false);
        _tfm_skill_1.localScale = Vector3.one;
        _tfm_skill_2.localScale = Vector3.one;
    }

    Transform SetSkillItem(Transform item, string skill)
    {
        // Instantiated without a parent, so the clone has none until SetSkill assigns one.
        Transform t = Instantiate(item);
        t.localScale = Vector3.one;
        t.GetChild(0).GetComponent<Text>().text = skill;
        return t;
    }

    void SetEnergyTxt()
    {
        Text txt_allEnergy = _tfm_bar.Find("Text_AllEnergy").GetComponent<Text>();
        Text txt_getEnergy = _tfm_bar.Find("Text_GetEnergy").GetComponent<Text>();

        // The total adds the level score to the teacher and book energy totals; the earned value
        // adds the current score to the selected world's book and teacher energy.
        float allEnergy = BasePager<PartsPager>.Instance.LevelAllScore + SingleFrameworkWithPrefab<OnePartsPager>.Instance.teacher_energy_count + SingleFrameworkWithPrefab<OnePartsPager>.Instance.book_energy_count;
        float NowEnergy = BasePager<PartsPager>.Instance.LevelNowScore + SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.LearnBookEnergy + SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.ImTeacherEnergy;
        txt_allEnergy.text = string.Format("/{0}", allEnergy);
        txt_getEnergy.text = NowEnergy.ToString();
    }

    void SetLevel()
    {
        float allEnergy = BasePager<PartsPager>.Instance.LevelAllScore;
        float nowEnergy = BasePager<PartsPager>.Instance.LevelNowScore;

        // Rounded to two decimals for the fill, so 15/20 gives 0.75.
        float per = (float)Math.Round((1f * (nowEnergy / allEnergy)), 2);

        Image img_bar = _tfm_bar.Find("fill").GetComponent<Image>();
        img_bar.fillAmount = per;

        // Made a whole percent for the badge thresholds: 0.75 gives 75 and activates child 1, 0.5
        // gives 50 and child 0. If both scores are 0, per is NaN, fails every test, and no badge
        // is shown.
        per = (float)Math.Floor(per * 100);


        if (per >= 95)
        {
            _tfm_level.GetChild(3).gameObject.SetActive(true);
        }
        else if (per >= 85 && per < 95)
        {
            _tfm_level.GetChild(2).gameObject.SetActive(true);
        }
        else if (per >= 70 && per < 85)
        {
            _tfm_level.GetChild(1).gameObject.SetActive(true);
        }
        else if (per < 70)
        {
            _tfm_level.GetChild(0).gameObject.SetActive(true);
        }

    }

    void SetLearnCountTxt(int day_count, int learn_count, int class_count, int par)
    {
        _txt_classCount.text = class_count.ToString();
        // Adds one so the current day counts, so a ts.Days of 0 shows 1.
        _txt_dayCount.text = (day_count + 1).ToString();
        _txt_learnCount.text = learn_count.ToString();
        _txt_par.text = string.Format("{0}%", par);


    }

    /// <summary>
    /// Set by the card render callback; NewShareTask uploads the file at this path.
    /// </summary>
    public string imgPath = string.Empty;

    public void ShareCard(PlatformType type)
    {
        // Counts are refreshed first so the rendered card carries current class, speaking and
        // learn values.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.GetData_count(() =>
        {
            StartCoroutine(SingleFrameworkWithPrefab<NewCardShareUI>.Instance.OutputRt(e =>
            {
                imgPath = e;
                // An empty path means no image was produced, so nothing is shared.
                if (imgPath == string.Empty)
                    return;
                NewShareTask(type);
            }, SingleFrameworkWithPrefab<OnePartsPager>.Instance.class_count,
               SingleFrameworkWithPrefab<OnePartsPager>.Instance.speak_len,
               SingleFrameworkWithPrefab<OnePartsPager>.Instance.learn_count));
        });
    }

    private void NewShareTask(PlatformType plantform = PlatformType.WeChat)
    {
        ToolKit.UM_Event("fenxiangkapian");

        // The file name is the network-time integer, an underscore and the user id, so two shares
        // by one user that yield the same integer get the same name.
        int num = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime);
        string strname = num.ToString() + '_' + Global.userInfo.UID + ".jpg";

        //上传图片
        SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(imgPath, strname, e =>
        {
            // Any code below 400 counts as a successful upload.
            if (e < 400)
            {
                ToolKit.UM_Event("fenxiangkapian");

                ShareContent content = new ShareContent();
                // Points ShareSDK at the uploaded copy under sharepic/, the same folder passed to
                // the upload.
                content.SetImageUrl(Http.PicPrefix + "/" + "sharepic/" + strname);
                content.SetShareType(ContentType.Image);
                Global.shareSDK.ShareContent(plantform, content);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }
        }, "sharepic/");
    }

    void OnShareResultHandler(int repID, ResponseState state, PlatformType type, System.Collections.Hashtable response)
    {
        if (state == ResponseState.Success)
        {
            Debug.Log("分享成功");
            // Energy is granted only for the first successful Moments share of this world;
            // ReportShare is set at once, which blocks a repeat even before AddEnergy's response
            // arrives.
            if (type == PlatformType.WeChatMoments && !OnePartsPager.Instance.Select_world.ReportShare)
            {
                AddEnergy();
                Set_btn_shareFriend_test();
                OnePartsPager.Instance.Select_world.ReportShare = true;
            }

        }
        else if (state == ResponseState.Fail)
        {
            // A cancelled share gets no feedback.
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2);
        }
        else if (state == ResponseState.Cancel)
        {
        }
    }

    private void Set_btn_shareFriend_test()
    {
        _btn_shareFriend.transform.GetChild(0).GetComponent<Text>().text = "晒朋友圈";
    }

    void AddEnergy()
    {
        Hashtable hs_head = new Hashtable();
        hs_head.Add("user_id", Global.userInfo.UID);
        hs_head.Add("chapter", GameManager.Instance.Worlds.Selected.number.ToString());
        hs_head.Add("lessons_id", Global.userInfo.CurrentClassId);
        StartCoroutine(ToolKit.PostHttp(Http.moshu_energy_new, hs_head, request1 =>
        {
            if (request1.responseCode == 200)
            {
                JsonData json = JsonMapper.ToObject(request1.downloadHandler.text);
                // When the body code is "200", new_energy becomes the selected world's ShareScore
                // and is shown in a tip.
                if (json["code"].ToString() == "200")
                {
                    //更新数据
                    GameManager.Instance.Worlds.Selected.ShareScore = int.Parse(json["data"]["new_energy"].ToString());

                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShareBackNum(int.Parse(json["data"]["new_energy"].ToString()));
                }
            }
            // Preferences are saved after every response, including failures.
            PreferencesFactory.Save();
        }, true));
    }
}
