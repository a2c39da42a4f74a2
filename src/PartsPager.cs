/*
 * Drives the lesson navigation page for the selected world. It finds its UI by fixed paths and
 * fills the titles, the score bar and the level buttons, switching between 主线课程 and 怪兽屋 behaviour
 * by ToolKit.PartShowType. InitComponent caches the selected world, then runs GetLevelScore,
 * InitLevelInfo and Getreportslist in that order. _Start lays out the level buttons that
 * MainPartsControl supplies. Getreportslist posts a report request, and only its success callback
 * sets the report state and attaches the report and exercise handlers, which each pick one BaoGao
 * or LianXi panel. Navigation buttons leave through the loading scene after setting
 * ToolKit.loadName and Global.setting flags.
 */
using System.Collections;
using System.Linq;

#pragma warning disable CS0618
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

using GameFramework;
using GameFramework.GameStructure;
using GameFramework.GameObjects;


using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels.Components;

using DG.Tweening;
using GameFramework.Preferences;

using LitJson;


//一话导航 - PartsPage

public class PartsPager : BasePager<PartsPager>
{
    /// <summary>
    /// If left unassigned in the Inspector, InitComponent falls back to an AudioSource on this same
    /// GameObject.
    /// </summary>
    public AudioSource audioSource;

    [HideInInspector]
    public UnityEngine.UI.Text _Text_Text_Title;
    private const string _str_Text_Text_Title = "PartsPage/Cell2/Text_Title";//如果发生改动，则同步UI模板进行处理
    [HideInInspector]
    public UnityEngine.UI.Text _Text_Text_Title2;
    private const string _str_Text_Text_Title2 = "PartsPage/Cell2/Text_Title2";//如果发生改动，则同步UI模板进行处理
    /// <summary>
    /// GetLevelScore gives both energy fill images the same earned-to-target ratio, with the second
    /// one 0.2 further along.
    /// </summary>
    private UnityEngine.UI.Image _Image_Img_energyFill;
    private const string _str_Image_Img_energyFill = "PartsPage/Cell2/LevelEnergy/Img_energyFill";
	private UnityEngine.UI.Image _Image_Img_energyFill1;
	private const string _str_Image_Img_energyFill1 = "PartsPage/Cell2/LevelEnergy/Img_energyFill1";
	private UnityEngine.UI.Text _Text_Text_AllLvEnergy;
    private const string _str_Text_Text_AllLvEnergy = "PartsPage/Cell2/LevelEnergy/Text_AllLvEnergy";//如果发生改动，则同步UI模板进行处理
   
    private Button _Button_Btn_BackWorlds;
    private const string _str_Button_Btn_BackWorlds = "PartsPage/Cell2/Btn_BackWorlds";//如果发生改动，则同步UI模板进行处理
    private Button _Button_Btn_OpenBox;
    private const string _str_Button_Btn_OpenBox = "PartsPage/Cell2/Btn_Box";//如果发生改动，则同步UI模板进行处理
    private Button _Button_Btn_Main;
    private const string _str_Button_Btn_Main = "PartsPage/Cell5/Main";//如果发生改动，则同步UI模板进行处理
    private Button _Button_Btn_Monster;
    private const string _str_Button_Btn_Monster = "PartsPage/Cell5/Monster";
    
    //最高分
    private float _LevelAllScore;
    //当前分数
    private float _LevelNowScore;

    public Button Btn_Counselor;
    public Button Btn_Teacher;
    /// <summary>
    /// Template found under Cell8. InitLevelBtn clones it into active spacers between level buttons
    /// and leaves the template itself as found.
    /// </summary>
    private GameObject BlankItem;
    /// <summary>
    /// InitComponent shows this only in 主线课程 mode, and only when the selected world's TimeBestScore
    /// equals 5.
    /// </summary>
    [SerializeField] private GameObject Text_Add;

    private int _toggleCount;

    public RawImage Icon_User;

    private AudioClip clip1;
    private AudioClip clip2;
    
    private Tween tween;
    private bool isAudioPlay;
    private bool isTapPage;

    public override int pagerID { get { return 2002; } }

    /// <summary>
    /// Cached cast of the selected world, assigned in InitComponent before GetLevelScore,
    /// InitLevelInfo and Getreportslist read it, so those calls must come after that assignment.
    /// </summary>
    private CustomWorld customWorld;

    /// <summary>
    /// Score target total for the current mode, set by GetLevelScore; LevelNowScore holds the
    /// earned total, clamped so it never exceeds this value.
    /// </summary>
    public float LevelAllScore
    {
        get { return _LevelAllScore; }
        set { _LevelAllScore = value; }
    }

    public float LevelNowScore
    {
        get { return _LevelNowScore; }
        set { _LevelNowScore = value; }
    }

    private JsonData levelJsonData;
    private bool isToggleTemp;

    /// <summary>
    /// Looks up the cached UI elements by path, then sets up the mode-dependent buttons,
    /// first-visit tips, counselor handlers, score bar, titles, header text and report request.
    /// </summary>
    public override void InitComponent()
    {
        _Text_Text_Title = transform.Find(_str_Text_Text_Title).GetComponent<UnityEngine.UI.Text>();
        _Text_Text_Title2 = transform.Find(_str_Text_Text_Title2).GetComponent<UnityEngine.UI.Text>();
        _Image_Img_energyFill = transform.Find(_str_Image_Img_energyFill).GetComponent<UnityEngine.UI.Image>();
		_Image_Img_energyFill1 = transform.Find(_str_Image_Img_energyFill1).GetComponent<UnityEngine.UI.Image>();
		_Text_Text_AllLvEnergy = transform.Find(_str_Text_Text_AllLvEnergy).GetComponent<UnityEngine.UI.Text>();
        _Button_Btn_BackWorlds = transform.Find(_str_Button_Btn_BackWorlds).GetComponent<Button>();
        _Button_Btn_OpenBox = transform.Find(_str_Button_Btn_OpenBox).GetComponent<Button>();
        _Button_Btn_Main = transform.Find(_str_Button_Btn_Main).GetComponent<Button>();
        _Button_Btn_Monster = transform.Find(_str_Button_Btn_Monster).GetComponent<Button>();
        
        BlankItem = transform.Find("PartsPage/Cell8/blanktem").gameObject;
        string[] worldcards;
        worldcards = Global.userInfo.VipLevel.Split(',');

        int worldCardvalue = Singleton<GameManager>.Instance.Worlds.Selected.number;
        var world = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;

        // In 主线课程 mode the world number is remembered and the main button is hidden. In any other
        // mode the monster button is hidden and the main button shows only if the world has a key.
        if (ToolKit.PartShowType == LevelAbType.主线课程)
        {
            Global.setting.LastIntoWorldNumber = Singleton<GameManager>.Instance.Worlds.Selected.number;
            Global.lastPartMenuSceneName = true;
            _Button_Btn_Main.gameObject.SetActive(false);
            // Visibility from WorldIsHaveMKey can still be overridden below, because a monster
            // index of -1 hides the button whatever this call returned.
            _Button_Btn_Monster.gameObject.SetActive(world.WorldIsHaveMKey());

            Text badgecnt = _Button_Btn_Monster.transform.Find("Index").gameObject.GetComponent<Text>();
            // The badge shows the index as plain text, and it is written before the -1 check hides
            // the button.
            int mIndex = SingleFramework<DataManager>.Instance.GetMonsterIndex(worldCardvalue);
            badgecnt.text = mIndex.ToString();

            if (SingleFramework<DataManager>.Instance.GetMonsterIndex(worldCardvalue) == -1)
            {
                _Button_Btn_Monster.gameObject.SetActive(false);
            }

            if (world.TimeBestScore == 5)
            {
                Text_Add.SetActive(true);
            }
        }
        else
        {
            Global.lastPartMenuSceneName = false;
            _Button_Btn_Monster.gameObject.SetActive(false);
            _Button_Btn_Main.gameObject.SetActive(world.WorldIsHaveKey());
        }

        // isToggle is fixed at true, so Btn_Counselor is always hidden and Btn_Teacher shows only
        // once MainManager reports isUpdateOver.
        bool isToggle = true;

        Btn_Counselor.gameObject.SetActive(!isToggle && SingleFramework<MainManager>.Instance.isUpdateOver);
        Btn_Teacher.gameObject.SetActive(isToggle && SingleFramework<MainManager>.Instance.isUpdateOver);

        // PageDic counts visits per page name. While the key is absent, both Tip markers are shown
        // and the key is added with 1; later visits only increment the count, so the tips appear
        // only on the first visit.
        if (!SingleFramework<DataManager>.Instance.PageDic.ContainsKey("PartsPager"))
        {
            Btn_Counselor.transform.Find("Image/Tip").gameObject.SetActive(true);
            Btn_Teacher.transform.Find("Image/Tip").gameObject.SetActive(true);
            // The delayed hide runs after 10 seconds regardless of Time.timeScale, and it touches
            // the tips only if the page is still shown.
            DOVirtual.DelayedCall(10, delegate
            {
                if (PartsPager.IsShow())
                {
                    Btn_Counselor.transform.Find("Image/Tip").gameObject.SetActive(false);
                    Btn_Teacher.transform.Find("Image/Tip").gameObject.SetActive(false);
                }
            }, true);
            SingleFramework<DataManager>.Instance.PageDic.Add("PartsPager", 1);
        }
        else
        {
            SingleFramework<DataManager>.Instance.PageDic["PartsPager"]++;
        }

        if (audioSource == null)
        {
            audioSource = base.GetComponent<AudioSource>();
        }

        customWorld = (CustomWorld)Singleton<GameManager>.Instance.Worlds.Selected;

        // The counselor and teacher buttons log different event names but open the same
        // CounselorViewUI webview with a null rect object.
        Btn_Counselor.onClick.AddListener(delegate
        {
            ToolKit.UM_Event("一话导航_课程顾问");
            SingleFrameworkWithPrefab<CounselorViewUI>.Instance.OpenWebviewWithRectobj(null);
        });

        Btn_Teacher.onClick.AddListener(delegate
        {
            ToolKit.UM_Event("一话导航_班主任");
            SingleFrameworkWithPrefab<CounselorViewUI>.Instance.OpenWebviewWithRectobj(null);
        });

        // Both calls read customWorld, so they depend on the assignment just above.
        GetLevelScore();

        InitLevelInfo();

        // Each mode begins its own pager record and sets the header text. In 主线课程 mode, worldType
        // 1 shows 怪兽屋 and any other value shows 魔数学院.
        if (ToolKit.PartShowType == LevelAbType.主线课程)
        {
            Global.BeginPager("主线课程一话导航");
            Global.setting.isStayMonsterHouse = false;
            if(customWorld.worldType == 1) {
                transform.Find("Image/Text").gameObject.GetComponent<Text>().text = "怪兽屋";
            } else {
                transform.Find("Image/Text").gameObject.GetComponent<Text>().text = "魔数学院";
            }
            
        }
        else
        {
            Global.BeginPager("怪兽屋一话导航");
            transform.Find("Image/Text").gameObject.GetComponent<Text>().text = "怪兽屋";
        }

        Getreportslist();

        // OnePartsPager is opened under this page's parent when class type is 1, or when class
        // type is 0 with a FirstStudyStage other than 二年级. It also requires a mode other than 怪兽屋
        // and a finished update.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 1 ||
            (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 0 && Global.userInfo.FirstStudyStage != "二年级"))
        {
            if (ToolKit.PartShowType != LevelAbType.怪兽屋 && SingleFramework<MainManager>.Instance.isUpdateOver)
            {
                SingleFrameworkWithPrefab<OnePartsPager>.simpleShow(transform.parent);
            }
        }
        

    }

    /// <summary>
    /// Requests the learning report for the current world and card. It fills the BaoGao3 summary
    /// and, on success, wires the report and exercise entry buttons to state-dependent panels.
    /// </summary>
    private void Getreportslist()
    {
        // Before the update is over, or when the world counts as GSW, the report and exercise
        // buttons are hidden and no request is sent.
        if (!SingleFramework<MainManager>.Instance.isUpdateOver ||
            SingleFramework<HomeCourseDataManger>.Instance.worldisGSW(customWorld.id))
        {
            transform.Find("PartsPage/BG1/btn_r").gameObject.SetActive(false);
            transform.Find("PartsPage/BG1/btn_e").gameObject.SetActive(false);
            return;
        }
        int wordid = Singleton<GameManager>.Instance.Worlds.Selected.number;
        bool isOver = false;
        string cardnum = wordid.ToString();
        // When PartShowType is the zero value or class type is not 2, completion comes from
        // WorldIsComplete and the plain number is used. Otherwise it comes from WorldIsMComplete
        // and _M is appended, so world 12 becomes card 12_M.
        if (ToolKit.PartShowType == 0 ||
            SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 2)
        {
            isOver = customWorld.WorldIsComplete();
        }
        else
        {
            isOver = customWorld.WorldIsMComplete();
            cardnum = cardnum + "_M";
        }
        
        // A user counts as bound only when teldano_openid is not empty. Being bound decides
        // whether the avatar is loaded and which report variant is shown.
        bool isBind = (Global.userInfo.mskk_openid != string.Empty);
        // These flags are set only inside the response callback. The click lambdas capture them
        // and read whatever values they hold at click time.
        bool isnew = false;
        bool isread = false;
        bool exerciseupload = false;
        Hashtable par = new Hashtable();
        // Class type 2 sends a book id derived from StudyStage. Other types send CurrentClassId
        // and hide the stage text and its image on BaoGao3.
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 2)
        {
            par.Add("book_id", ToolKit.GetBookId(Global.userInfo.StudyStage));
        }
        else
        {
            transform.Find("Image_BG/BaoGao3/Text_Stage").gameObject.SetActive(false);
            transform.Find("Image_BG/BaoGao3/Image (4)").gameObject.SetActive(false);
            par.Add("book_id", Global.userInfo.CurrentClassId);
        }
        par.Add("card_num", cardnum);                        //地图卡片编号
        par.Add("user_id", Global.userInfo.UID);    //用户ID(可可ID)
        par.Add("with_exercise", "1");
        // The callback does nothing unless both the HTTP status and the JSON code field are 200.
        // In that case the entry buttons get no listeners and no state icon is switched on.
        StartCoroutine(ToolKit.PostHttp(Http.GetCustomReport, par, (UnityWebRequest e) =>
        {
            if (e.responseCode == 200)
            {
                JsonData json = JsonMapper.ToObject(e.downloadHandler.text);
                if (json["code"].ToString() == "200")
                {
                    // isnew and isread are exact opposites derived from the same reportread field,
                    // which is 1 once the report has been read.
                    isnew = (json["data"]["exercise"]["reportread"].ToString() != "1");
                    isread = (json["data"]["exercise"]["reportread"].ToString() == "1");
                    exerciseupload = (json["data"]["exercise"]["exerciseupload"].ToString() == "1");
                    if (isBind)
                    {
                        string wx_img = json["data"]["wx_img"].ToString();
                        // The avatar URL loses its last three characters and gets 0 appended, so
                        // ...abc/xyz is requested as ...abc/0. The loaded texture is assigned to
                        // Icon_User.
                        wx_img = wx_img.Substring(0, wx_img.Length - 3);
                        SingleFramework<ABManager>.Instance.LoadHttpImagePath(wx_img + "0", delegate (Texture2D e1)
                        {
                            Icon_User.texture = e1;
                        }, this.gameObject);
                    }
                    // At most one of these seven images is shown, since each matches one exact
                    // new_study_level text; an unmatched value leaves all of them hidden.
                    transform.Find("Image_BG/BaoGao3/Image_Level1").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "继续努力");
                    transform.Find("Image_BG/BaoGao3/Image_Level2").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "良好");
                    transform.Find("Image_BG/BaoGao3/Image_Level3").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "优秀");
                    transform.Find("Image_BG/BaoGao3/Image_Level4").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "非常优秀");

                    transform.Find("Image_BG/BaoGao3/Image_Level11").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "通过挑战");
                    transform.Find("Image_BG/BaoGao3/Image_Level22").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "成功通过挑战");
                    transform.Find("Image_BG/BaoGao3/Image_Level33").gameObject.SetActive(json["data"]["new_study_level"].ToString() == "完美通过挑战");

                    string classStage = json["data"]["stage"].ToString();
                    // 主线课程 mode numbers the world with GetMainIndex. Otherwise, class type 2 uses
                    // GetMonsterIndex with the world name, and other types use the GSW index with
                    // a fixed 挑战课程 title.
                    if (ToolKit.PartShowType == LevelAbType.主线课程)
                    {
                        transform.Find("Image_BG/BaoGao3/Text_WorldName").gameObject.GetComponent<Text>().text = "第" + SingleFramework<DataManager>.Instance.GetMainIndex(customWorld.number) + "课 " + customWorld.name;
                    }
                    else
                    {
                        transform.Find("Image_BG/BaoGao3/Text_WorldName").gameObject.GetComponent<Text>().text = "第" + SingleFramework<DataManager>.Instance.GetMonsterIndex(customWorld.number) + "课 " + customWorld.name;
                        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 2)
                        {
                            transform.Find("Image_BG/BaoGao3/Text_WorldName").gameObject.GetComponent<Text>().text = "第" + SingleFramework<DataManager>.Instance.GetMonsterIndex(customWorld.number) + "课 " + customWorld.name;
                        }
                        else
                        {
                            transform.Find("Image_BG/BaoGao3/Text_WorldName").gameObject.GetComponent<Text>().text = "第" + SingleFramework<HomeCourseDataManger>.Instance.GetGSWIndexByWorldId(customWorld.id) + "课 挑战课程";
                        }
                        // Outside 主线课程 mode, 主线 in the stage text is replaced with 挑战 before the
                        // text is shown.
                        classStage = classStage.Replace("主线","挑战");
                    }
                    transform.Find("Image_BG/BaoGao3/Text_Stage").gameObject.GetComponent<Text>().text = classStage;
                    // An empty user name falls back to the fixed name 可可.
                    if (Global.userInfo.Name == string.Empty)
                    {
                        transform.Find("Image_BG/BaoGao3/Text_Name").gameObject.GetComponent<Text>().text = "可可";
                    }
                    else
                    {
                        transform.Find("Image_BG/BaoGao3/Text_Name").gameObject.GetComponent<Text>().text = Global.userInfo.Name;
                    }
                    // The day count comes from Global.GetUserCreateDays and the percentage from
                    // the siweiper field, each wrapped in rich-text colour tags.
                    transform.Find("Image_BG/BaoGao3/Text_Content").gameObject.GetComponent<Text>().text = "累计学习了<color=#FF693FFF>" + Global.GetUserCreateDays()
                        + "</color>天，思维能力超过了<color=#FF693FFF>" + json["data"]["siweiper"].ToString() + "%</color>的小朋友";

                    // The report button hides every BaoGao and LianXi panel, then shows one BaoGao
                    // variant: 3 when complete and bound, 2 when complete and unbound, 0 when
                    // incomplete and bound, 1 when incomplete and unbound.
                    transform.Find("PartsPage/BG1/btn_r").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        transform.Find("Image_BG").gameObject.SetActive(true);
                        string path = "Image_BG/BaoGao";
                        transform.Find("Image_BG/BaoGao0").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao1").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao2").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao3").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi0").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi1").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi2").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi3").gameObject.SetActive(false);
                        // The read-state icons on both BaoGao2 and BaoGao3 are refreshed from
                        // isread on every click, whichever variant ends up shown.
                        transform.Find("Image_BG/BaoGao2/Image_State0").gameObject.SetActive(!isread);
                        transform.Find("Image_BG/BaoGao2/Image_State1").gameObject.SetActive(isread);
                        transform.Find("Image_BG/BaoGao3/Image_State0").gameObject.SetActive(!isread);
                        transform.Find("Image_BG/BaoGao3/Image_State1").gameObject.SetActive(isread);
                        if (isOver)
                        {
                            if (isBind)
                            {
                                path = path + "3";
                            }
                            else
                            {
                                path = path + "2";
                            }
                        }
                        else
                        {
                            if (isBind)
                            {
                                path = path + "0";
                            }
                            else
                            {
                                path = path + "1";
                            }
                            // OpenBaoGao_isF defaults to true and is cleared on first use, so the
                            // AudioTip on an incomplete-world report appears only the first time
                            // such a report is opened.
                            string str = "OpenBaoGao_isF";
                            bool defaultValue = true;
                            if (PreferencesFactory.GetBool(str, defaultValue))
                            {
                                PreferencesFactory.SetBool("OpenBaoGao_isF", false);
                                transform.Find(path + "/AudioTip").gameObject.SetActive(true);
                            }
                        }
                        transform.Find(path).gameObject.SetActive(true);
                        ToolKit.UM_Event("一话导航_打开报告");
                    });
                    // The exercise button hides all panels and sets the check-in count text. It
                    // then shows LianXi3 or LianXi2 by binding when the exercise is uploaded or
                    // the world is complete, and otherwise LianXi0 or LianXi1.
                    transform.Find("PartsPage/BG1/btn_e").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
                    {
                        transform.Find("Image_BG").gameObject.SetActive(true);
                        transform.Find("Image_BG/LianXi0").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi1").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi2").gameObject.SetActive(false);
                        transform.Find("Image_BG/LianXi3").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao0").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao1").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao2").gameObject.SetActive(false);
                        transform.Find("Image_BG/BaoGao3").gameObject.SetActive(false);
                        string path = "Image_BG/LianXi";
                        transform.Find("Image_BG/LianXi3/Text_Content").gameObject.GetComponent<Text>().text = json["data"]["exercise"]["number"].ToString() + "位孩子已经完成了打卡";
                        // The uploaded state turns Image_Stage1 on and Image_Stage0 off on both
                        // LianXi2 and LianXi3; the not-uploaded branch does the reverse.
                        if (exerciseupload)
                        {
                            transform.Find("Image_BG/LianXi2/Image_Stage1").gameObject.SetActive(true);
                            transform.Find("Image_BG/LianXi2/Image_Stage0").gameObject.SetActive(false);
                            transform.Find("Image_BG/LianXi3/Image_Stage1").gameObject.SetActive(true);
                            transform.Find("Image_BG/LianXi3/Image_Stage0").gameObject.SetActive(false);
                            if (isBind)
                            {
                                path = path + "3";
                            }
                            else
                            {
                                path = path + "2";
                                transform.Find("Image_BG/BaoGao3").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            transform.Find("Image_BG/LianXi2/Image_Stage1").gameObject.SetActive(false);
                            transform.Find("Image_BG/LianXi2/Image_Stage0").gameObject.SetActive(true);
                            transform.Find("Image_BG/LianXi3/Image_Stage1").gameObject.SetActive(false);
                            transform.Find("Image_BG/LianXi3/Image_Stage0").gameObject.SetActive(true);
                            if (isOver)
                            {
                                if (isBind)
                                {
                                    path = path + "3";
                                }
                                else
                                {
                                    path = path + "2";
                                    transform.Find("Image_BG/BaoGao3").gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                if (isBind)
                                {
                                    path = path + "0";
                                }
                                else
                                {
                                    path = path + "1";
                                }
                            }
                        }
                        transform.Find(path).gameObject.SetActive(true);
                        ToolKit.UM_Event("一话导航_打开练习");
                    });
                    // For a complete world, the report icon is Image2 while unread and Image3 once
                    // read, and the exercise icon is Image2 until uploaded and Image3 after. An
                    // incomplete world shows Image1 on both buttons.
                    string buttonPath = "PartsPage/BG1/btn_r/Image";
                    string button1Path = "PartsPage/BG1/btn_e/Image";
                    if (isOver)
                    {
                        if (isnew)
                        {
                            buttonPath = buttonPath + "2";
                        }
                        else
                        {
                            buttonPath = buttonPath + "3";
                        }
                        if (!exerciseupload)
                        {
                            button1Path = button1Path + "2";
                        }
                        else
                        {
                            button1Path = button1Path + "3";
                        }
                    }
                    else
                    {
                        buttonPath = buttonPath + "1";
                        button1Path = button1Path + "1";
                    }
                    transform.Find(buttonPath).gameObject.SetActive(true);
                    transform.Find(button1Path).gameObject.SetActive(true);
                }
            }
        }, false));
    }

    /// <summary>
    /// Requires InitComponent to have already found the main and monster buttons.
    /// </summary>
    public override void BindingEvent()
    {
        _Button_Btn_Main.onClick.AddListener(OnBtnOpenMainClick);
        _Button_Btn_Monster.onClick.AddListener(OnBtnOpenMonsterClick);
    }

    /// <summary>
    /// Hooks up the back and box buttons, then lays out the level buttons, which requires
    /// list_levelButton in MainPartsControl to be filled already.
    /// </summary>
    public override void _Start()
    {
        _Button_Btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);
        _Button_Btn_OpenBox.onClick.AddListener(Button_Btn_OpenBox_onClick);

        InitLevelBtn();
    }

    /// <summary>
    /// Adjusts row padding and inserts spacers, then sets each level button's badge hints, type
    /// label and content text, and hides Boss buttons for users without an underscore in Invite.
    /// </summary>
    private void InitLevelBtn()
    {
        // Left padding for short rows: 2 or 3 buttons get 230, a single button gets 380, and any
        // other count keeps the layout group's own padding.
        if (SingleFramework<MainPartsControl>.Instance.list_levelButton.Count == 3 || SingleFramework<MainPartsControl>.Instance.list_levelButton.Count == 2)
        {
            transform.Find("PartsPage/Cell8/ScrollView_Part/Viewport/Content").gameObject.GetComponent<HorizontalLayoutGroup>().padding.left = 230;
        }
        if (SingleFramework<MainPartsControl>.Instance.list_levelButton.Count == 1)
        {
            transform.Find("PartsPage/Cell8/ScrollView_Part/Viewport/Content").gameObject.GetComponent<HorizontalLayoutGroup>().padding.left = 380;
        }

        int levelref = 0;

        for (int i = 0; i < SingleFramework<MainPartsControl>.Instance.list_levelButton.Count; ++i)
        {
            var levelbtn = SingleFramework<MainPartsControl>.Instance.list_levelButton[i];
            var levelData = (CustomLevel)SingleFramework<MainPartsControl>.Instance.list_levelButton[i].GameItem;
            int n = levelData.number;
            var numberstr = n.ToString();
            GameObject enter_new = levelbtn.transform.Find("Image_New").gameObject;
            GameObject enter_Renew = levelbtn.transform.Find("Image_Update").gameObject;
            enter_new.SetActive(false);
            enter_Renew.SetActive(false);
            // 初始化未获得徽章的状态
            GameObject Image_NotW = levelbtn.transform.Find("Image_NotW").gameObject;
            GameObject Image_NotO = levelbtn.transform.Find("Image_NotO").gameObject;
            Image_NotW.SetActive(false);
            Image_NotO.SetActive(false);
            // A scored level with HighScore 0 shows Image_NotO if watched and Image_NotW if not.
            // An unscored level shows Image_NotW only while unwatched, and a scored level with a
            // nonzero HighScore shows neither.
            if (levelData.scoretarget > 0)
            {
                if (levelData.HighScore == 0)
                {
                    if (levelData.Watched)
                    {
                        Image_NotO.SetActive(true);
                    }
                    else
                    {
                        Image_NotW.SetActive(true);
                    }
                }
            }
            else
            {
                Image_NotW.SetActive(!levelData.Watched);
            }

            Text textCompute = levelbtn.transform.Find("TypeText").gameObject.GetComponent<Text>();
            // Spacers are cloned right after each button except the last two in 主线课程 mode and the
            // last one in 怪兽屋 mode, so five main-course buttons get spacers after indices 0, 1 and
            // 2.
            if ((i < SingleFramework<MainPartsControl>.Instance.list_levelButton.Count - 2 && ToolKit.PartShowType == LevelAbType.主线课程) ||
                (i < SingleFramework<MainPartsControl>.Instance.list_levelButton.Count - 1 && ToolKit.PartShowType == LevelAbType.怪兽屋))
            {
                GameObject go = GameObject.Instantiate(BlankItem, levelbtn.transform.parent).gameObject;
                go.SetActive(true);
                go.transform.SetSiblingIndex(levelbtn.transform.GetSiblingIndex() + 1);
            }

            // Monster levels get 拓展课程, and the first button or any unscored level gets 知识引导.
            // Remaining scored levels count up in levelref: the first becomes 知识巩固, the second
            // 巩固练习 and every later one 进阶练习.
            if (levelData.ismonster)
            {
                textCompute.text = "拓展课程";
            }
            else
            {
                if (i == 0 || levelData.scoretarget == 0)
                {
                    textCompute.text = "知识引导";
                }
                else
                {
                    levelref++;
                    switch (levelref)
                    {
                        case 1:
                            textCompute.text = "知识巩固";
                            break;
                        case 2:
                            textCompute.text = "巩固练习";
                            break;
                        default:
                            textCompute.text = "进阶练习";
                            break;
                    }
                }
            }

            // Unscored levels show an empty content line; scored levels show their levelname.
            if (levelData.scoretarget == 0)
                levelbtn.transform.Find("ContentText").gameObject.GetComponent<Text>().text = string.Empty;
            else
                levelbtn.transform.Find("ContentText").gameObject.GetComponent<Text>().text = levelData.levelname;

            // Boss buttons are hidden unless the user's Invite string contains an underscore; Main
            // buttons are left unchanged.
            switch (levelData.belongToScollViewIndex)
            {
                case BelongToScollView.Main:
                    break;
                case BelongToScollView.Boss:
                    if (!Global.userInfo.Invite.Contains("_"))
                    {
                        levelbtn.gameObject.SetActive(false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// True only when monsterunlocked is exactly 1; any other value counts as locked.
    /// </summary>
    private bool isMonsterUnlock()
    {

        if (customWorld.monsterunlocked == 1)
            return true;

        return false;
    }

    /// <summary>
    /// Fills the two title texts from the cached world, the player's price_id and the current mode.
    /// </summary>
    private void InitLevelInfo()
    {
        if (ToolKit.PartShowType == LevelAbType.主线课程)
        {
            _Text_Text_Title.text = customWorld.storyname;
            var player = Singleton<GameManager>.Instance.Player as CustomPlayer;
            // price_id 1 subtracts 45 from lesson numbers above 45, so world 47 shows as lesson 2.
            // price_id 44 subtracts 46 above 46, so world 50 shows as lesson 4. Other ids show the
            // world number unchanged.
            if (player.price_id == 1)
            {
                var n = customWorld.number;
                if (n > 45)
                {
                    n = n - 45;
                }
                _Text_Text_Title2.text = "第" + n + "课   " + customWorld.name;
            }
            else if (player.price_id == 44)
            {
                var n44 = customWorld.number;
                if (n44 > 46)
                {
                    n44 = n44 - 46;
                }
                _Text_Text_Title2.text = "第" + n44 + "课   " + customWorld.name;
            }
            else
            {
                _Text_Text_Title2.text = "第" + customWorld.number + "课   " + customWorld.name;
            }
        }
        else
        {
            // Outside 主线课程 mode the title shows the zero-based MonsterIndex plus one, so index 0
            // shows lesson 1, and the second title is cleared.
            _Text_Text_Title.text = "第" + (Global.setting.MonsterIndex + 1) + "课  挑战课程";
            _Text_Text_Title2.text = string.Empty;
        }
        if (isMonsterUnlock())
        {
            bool isNormalLevelAllFive = true;
            foreach (CustomLevel c in customWorld.Levels)
            {
                if (c.ismonster && c.HighScore > 0)
                {
                    isNormalLevelAllFive = false;
                }
            }
        }
    }

    /// <summary>
    /// Chooses the main or monster totals by mode and clamps the earned value to the target, so 12
    /// earned of 10 displays 10/10.
    /// </summary>
    private void GetLevelScore()
    {
        if (ToolKit.PartShowType == LevelAbType.主线课程)
        {
            LevelAllScore = customWorld.LevelScoreTargetCountTotal;
            _LevelNowScore = customWorld.LevelScoreCountTotal;

        }
        else
        {
            LevelAllScore = customWorld.LevelMonsterScoreTargetCountTotal;
            _LevelNowScore = customWorld.LevelMonsterScoreCountTotal;
        }
        if (_LevelNowScore >  LevelAllScore)
        {
            _LevelNowScore = LevelAllScore;
        }
        _Text_Text_AllLvEnergy.text = string.Format("<color=#FDD074FF>{0}</color>/{1}", _LevelNowScore, LevelAllScore);
        // With 6 of 10 earned, the first fill is 0.6 and the second is 0.8. Once the ratio reaches
        // 0.8, Image clamps the second fill to 1.
        _Image_Img_energyFill.fillAmount = _LevelNowScore / LevelAllScore;
		_Image_Img_energyFill1.fillAmount = _LevelNowScore / LevelAllScore + 0.2f;
    }

    /// <summary>
    /// Plays click effect 2 and sets isPartToWorld only for a bought class of nonzero type. It then
    /// goes through the loading scene to MonsterHouse in non-main mode or for GSW worlds, and to
    /// Teacher_Hall otherwise.
    /// </summary>
    private void Button_Btn_BackWorlds_onClick()
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);

        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 0)
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
            {
                GlobalFunManager.isPartToWorld = true;
            }
        }

        if (((ToolKit.PartShowType != LevelAbType.主线课程)) || (SingleFramework<HomeCourseDataManger>.Instance.worldisGSW(customWorld.id)))
        {
            ToolKit.loadName = "MonsterHouse";
        }
        else
            ToolKit.loadName = "Teacher_Hall";
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Plays the click effect, then opens BagPager under this page's own transform.
    /// </summary>
    private void Button_Btn_OpenBox_onClick()
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
        SingleFrameworkWithPrefab<BagPager>.simpleShow(this.transform);
    }
    
    /// <summary>
    /// When a completed world is left in 主线课程 mode, true is stored under fingerGuideworld plus the
    /// world number minus one, so world 5 writes fingerGuideworld4, and preferences are then saved.
    /// </summary>
    public override void _Destroy()
    {
        if (ToolKit.PartShowType == LevelAbType.主线课程)
        {
            if (Singleton<GameManager>.Instance.Worlds.Selected.Completed)
            {
                PlayerPrefs.SetString("fingerGuideworld" + (Singleton<GameManager>.Instance.Worlds.Selected.number - 1), "true");
                PreferencesFactory.Save();
            }
        }
    }


    /// <summary>
    /// Hides this page, records the selected world as lastMonsterWorld and adds it to
    /// UnlockMonster. It then sets both stay flags and loads MonsterHouse through the loading
    /// scene.
    /// </summary>
    public void OnBtnOpenMonsterClick()
    {
        gameObject.SetActive(false);
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);

        CustomLevel levelFirst = Singleton<GameManager>.Instance.Worlds.Selected.Levels.Items[0] as CustomLevel;

        for (int i = 0; i < Singleton<GameManager>.Instance.Worlds.Selected.Levels.Count(); i++)
        {
            CustomLevel levelCS = Singleton<GameManager>.Instance.Worlds.Selected.Levels.Items[i] as CustomLevel;
            if(levelCS!=null && levelCS.ismonster == true)
            {
                levelFirst = levelCS;
                break;
            }
        }

        Global.setting.lastMonsterWorld = Singleton<GameManager>.Instance.Worlds.Selected.number;
        
        // Entries have the form u_ plus the number plus a bar. The trailing bar stops u_1| from
        // matching inside u_12|, so each world is appended only once.
        if (!Global.userInfo.UnlockMonster.Contains("u_" + Global.setting.lastMonsterWorld + "|"))
        {
            Global.userInfo.UnlockMonster = Global.userInfo.UnlockMonster + ("u_" + Global.setting.lastMonsterWorld + "|");
        }
        
        Global.setting.isStayMonsterHouse = true;
        Global.setting.isStayMainParts = true;

        ToolKit.UM_Event("一话导航_点击怪兽屋");
        ToolKit.loadName = "MonsterHouse";
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Logs the event, hides this page and plays the click effect. It sets isPartToWorld for a
    /// bought class of nonzero type, records the world and its grade, then loads MainPage through
    /// the loading scene.
    /// </summary>
    public void OnBtnOpenMainClick()
    {
        ToolKit.UM_Event("一话导航_点击主线课程");
        gameObject.SetActive(false);
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type != 0)
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_isbuy)
            {
                GlobalFunManager.isPartToWorld = true;
            }
        }

        Global.setting.LastIntoWorldNumber = Singleton<GameManager>.Instance.Worlds.Selected.number;
        // Worlds numbered below 46 set Grade_Temp to A and the rest to B, so 45 gives A and 46
        // gives B.
        if (Singleton<GameManager>.Instance.Worlds.Selected.number < 46)
        {
            Global.setting.Grade_Temp = "A";
        }
        else
        {
            Global.setting.Grade_Temp = "B";
        }
        ToolKit.loadName = "MainPage";
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Shows a 1.5 second notice, waits 2 seconds regardless of Time.timeScale, then asks
    /// NotificationTest to open WeChat and shows a failure notice if its callback reports false.
    /// </summary>
    public void OpenWeChat()
    {
        ToolKit.UM_Event("一话导航_打开微信");
        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("正在跳转微信", 1.5f);
        DOVirtual.DelayedCall(2f, () =>
        {
            NotificationTest.OpenWeChat((bool bo) =>
            {
                if (!bo)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
                }
            });
        }, true);
    }

    /// <summary>
    /// Follows the same flow as OpenWeChat, but first copies a fixed account text to the clipboard
    /// and shows a notice that the copy succeeded.
    /// </summary>
    public void CopyWeChat()
    {
        ToolKit.UM_Event("一话导航_复制打开微信");
        UniClipboard.SetText("example_account");
        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在跳转微信", 1.5f);
        DOVirtual.DelayedCall(2f, () =>
        {
            NotificationTest.OpenWeChat((bool bo) =>
            {
                if (!bo)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
                }
            });
        }, true);
    }
}
