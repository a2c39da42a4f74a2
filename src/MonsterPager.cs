/*
 * Builds a scrollable "monster house" page and runs its sounds and tips. InitComponent looks up
 * the UI nodes, wires the buttons and picks a set of hard-part positions by study stage. It then
 * calls InitMonster, which turns the game's worlds into a MonsterInfo array, clones one door per
 * entry (three per floor), highlights the last-played door, scrolls to it and places the badu
 * marker; InitShow may then open the hard-monster tip. BindingEvent starts a self-repeating laugh
 * sound and decides whether the guide runs, and BeforeShow reads that decision. Talk, PlaAudio and
 * ReadNumber all share one AudioSource, and DOTween delayed calls order or gate their clips.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.Preferences;
using LitJson;
using Qiniu.Util;
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XLua;
using AnimationState = Spine.AnimationState;

/// <summary>
/// 怪兽屋
/// </summary>
public class MonsterPager : BasePager<MonsterPager>
{
    /// <summary>
    /// Read by position: 0 and 1 by the lock sounds, 5 on a first visit, 7 when the hard-monster
    /// tip opens and 8 when that tip switches to its purchase view. The laugh loop takes its index
    /// from ToolKit.LimetRandom, so the array must be long enough for every index used.
    /// </summary>
    public AudioClip[] audioClips;
    /// <summary>
    /// Taken from this pager's own GameObject in InitComponent. Because Talk, PlaAudio and
    /// ReadNumber all set its clip, a new clip always replaces whatever is playing.
    /// </summary>
    AudioSource audioSource;

    #region 组件声明
    // 遮罩
    GameObject _obj_Mask;
    /// <summary>
    /// Every path in this region is relative to the pager's transform and is resolved once in
    /// InitComponent.
    /// </summary>
    const string _str_Image_Mask = @"MonsterPage/Image_Mask";

    // 返回按钮
    Button _Button_Btn_BackWorlds;
    const string _str_Button_Btn_BackWorlds = @"MonsterPage/Cell2/Btn_BackWorlds";


	//===========MonsterPage/Cell5 层=========
	// 内容层
    [HideInInspector]
    public Image _Image_MonsterScrollView;
    const string _str_Image_MonsterScrollView = @"MonsterPage/Cell5/MonsterScrollView";

    /// <summary>
    /// Children from index 2 onward are floors. InitMonster puts door i on child i / 3 + 2, so the
    /// first two children are never used as floors.
    /// </summary>
    Transform _Trans_Content;
    const string _str_GameObject_Content = @"MonsterPage/Cell5/MonsterScrollView/Viewport/Content";

    /// <summary>
    /// Template that is cloned once per door. Its parent holds the ScrollRect that InitComponent
    /// reads.
    /// </summary>
    Transform _Trans_MonsterDoorPrefab;
    const string _str_Trans_MonsterDoorPrefab = @"MonsterPage/Cell5/MonsterScrollView/MonsterDoor";
    Transform _Trans_FloorPrefab;
    const string _str_Trans_FloorPrefab = @"MonsterPage/Cell5/MonsterScrollView/Floor";
	#endregion

    Button btn_buy;
    GameObject buy_tip;
    GameObject baduGameObject;
    GameObject experience;
    GameObject unlock_effect;
    GameObject open_effect;
    GameObject main_tip;
    GameObject get_all_tip;
    GameObject badu;
    ScrollRect _monsterScrollView;
    /// <summary>
    /// Cached in InitComponent. BaduTalk fetches it again if it is still null.
    /// </summary>
    AnimationState baduAni;
    /// <summary>
    /// True only when the previous scene was a part menu and the stay-in-monster-house setting is
    /// on. It decides whether the last-played door gets an unlock or open effect.
    /// </summary>
    private bool isFormPartScene;
    /// <summary>
    /// Filled in InitComponent by study stage. InitShow checks whether hardIndex is one of these
    /// values.
    /// </summary>
    private int[] hardPart;
    public bool isfingerGuide;
    /// <summary>
    /// Set by GuideMonster and read by BeforeShow, where it chooses between showing the guide and
    /// the first-visit sound.
    /// </summary>
    public bool isGuide;

    public List<AudioClip> AudioClips;

    public Transform Par;

    /// <summary>
    /// Null until IsVip is first read. After that the result is cached for the pager's lifetime.
    /// </summary>
    bool? isVip;
    /// <summary>
    /// 获取当前 是否是Vip账号
    /// </summary>
    bool? IsVip
    {
        get {
            // Once a value is cached, later changes to VipLevel or to the update state have no
            // effect on it.
            if (isVip.HasValue)
            {
                return isVip;
            }
            // VipLevel is a comma-separated list of keys. It is checked for the key GetWorldKey
            // builds for world number 6; for example, a prefix "A" gives "A6M".
            string[] vipLevel = Global.userInfo.VipLevel.Split(',');

            string key = GetWorldKey(6);

            // While the update has not finished, the account is treated as VIP whatever its keys
            // are.
            if (vipLevel.Contains(key) || !MainManager.Instance.isUpdateOver)
            {
                isVip = true;
            }
            else
            {
                isVip = false;
            }
            return isVip;
        }
    }
    /// <summary>
    /// Also the key that OnDestroy removes from dicPagersCool.
    /// </summary>
    public override int pagerID { get { return 2004; }}

    /// <summary>
    /// hardIndex starts at -1, meaning no door matched lastHardMonsterWorld. canRead starts true so
    /// that the first PlaAudio call plays.
    /// </summary>
    public MonsterPager()
    {
        hardIndex = -1;
        laughType = new List<int>();
        canRead = true;
    }

    public override void InitComponent()
    {
        buy_tip = transform.Find("MonsterPage/BuyTip").gameObject;
        buy_tip.transform.Find("btn").GetComponent<Button>().onClick.AddListener(OpenShoppingUI);

        _Button_Btn_BackWorlds = transform.Find(_str_Button_Btn_BackWorlds).GetComponent<Button>(); 
        _Image_MonsterScrollView = transform.Find(_str_Image_MonsterScrollView).GetComponent<Image>();
        _Trans_Content = transform.Find(_str_GameObject_Content);
	    _Trans_MonsterDoorPrefab = transform.Find(_str_Trans_MonsterDoorPrefab);
	    _monsterScrollView = _Trans_MonsterDoorPrefab.parent.GetComponent<ScrollRect>();
        _Trans_FloorPrefab = transform.Find(_str_Trans_FloorPrefab);
        audioSource = transform.GetComponent<AudioSource>();
        _obj_Mask = transform.Find(_str_Image_Mask).gameObject;

        baduGameObject = transform.Find(
            @"MonsterPage/Cell5/MonsterScrollView/Viewport/Content/Image/Image/showbadutip").gameObject;

        // Both close buttons do the same thing. They kill baduTween so a pending switch to "idle"
        // cannot override "run2", slide the marker to x = 2240 over 2 seconds, and hide it once
        // the slide's 2 seconds are up.
        baduGameObject.transform.Find("showbadutip/Close1").
            gameObject.GetComponent<Button>().onClick.AddListener(() => {
                if (baduTween != null)
                {
                    baduTween.Kill();
                }
                baduGameObject.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0,"run2", true);
                baduGameObject.GetComponent<RectTransform>().DOAnchorPosX(2240f, 2);
                DOVirtual.DelayedCall(2, () => { baduGameObject.SetActive(false); });
            });
        baduGameObject.transform.Find("showbadutip/Close2").gameObject.GetComponent<Button>().
            onClick.AddListener(() => {

                if (baduTween != null)
                {
                    baduTween.Kill();
                }
                baduGameObject.GetComponent<SkeletonGraphic>().
                    AnimationState.SetAnimation(0, "run2", true);
                baduGameObject.GetComponent<RectTransform>().DOAnchorPosX(2240f, 2);
                DOVirtual.DelayedCall(2, () => { baduGameObject.SetActive(false); });
            });

        // The part-menu flag is read once and then cleared, so a later entry counts as coming from
        // a part scene only if the flag is set again.
        isFormPartScene = Global.lastPartMenuSceneName && Global.setting.isStayMonsterHouse;
        Global.lastPartMenuSceneName = false;

        Global.setting.lastMenuSceneName = "MonsterHouse";
        GlobalFunManager.isPartToWorld = false;

        // The show-tip node stays visible only when the update is over and the home course class
        // type is 2. Either check alone hides it.
        if (!MainManager.Instance.isUpdateOver)
        {
            transform.Find("MonsterPage/Cell5/MonsterScrollView/Viewport/Content/Image/Image/showtip").gameObject.SetActive(false);
        }
        if (HomeCourseDataManger.Instance.curr_class_type != 2)
        {
            transform.Find("MonsterPage/Cell5/MonsterScrollView/Viewport/Content/Image/Image/showtip").gameObject.SetActive(false);
        }

        // Leaves for the main page through the loading scene, the same route as the back button.
        transform.Find(
            "MonsterPage/Cell5/MonsterScrollView/Viewport/Content/Image/Image/magicBook").
            gameObject.GetComponent<Button>().onClick.AddListener(() => {
                ToolKit.loadName = "MainPage";
                UnityEngine.SceneManagement.SceneManager.LoadScene("loading");

        });


        // Only the exact stage string "幼升小" selects the first hard-part set, grade label and page
        // name. Any other stage gets the second set.
        if (Global.userInfo.StudyStage == "幼升小")
        {
            hardPart = new int[] { 3, 8, 10, 14 };
            baduGameObject.transform.parent.Find("grade/Text1").gameObject.SetActive(true);
            Global.BeginPager("幼小怪兽屋");
        }
        else
        {
            hardPart = new int[] { 8, 12, 16, 20, 25 };
            baduGameObject.transform.parent.Find("grade/Text2").gameObject.SetActive(true);
            Global.BeginPager("一年级怪兽屋");
        }
          
        ToolKit.PartShowType = LevelAbType.怪兽屋;

        experience = transform.Find(
         "MonsterPage/Cell5/MonsterScrollView/Viewport/Content/Image/Image/experience").gameObject;

        unlock_effect = transform.Find("MonsterPage/unlock_effect").gameObject;
        open_effect = transform.Find("MonsterPage/open_effect").gameObject;

        main_tip = transform.Find("MonsterPage/mainTip").gameObject;
        main_tip.transform.Find("tip1/btn").GetComponent<Button>().onClick.AddListener(OnMainTip1Click);
        main_tip.transform.Find("tipBuy/btn").GetComponent<Button>().onClick.AddListener(OnMainTipBuyClick);
        get_all_tip = transform.Find("MonsterPage/getAllTip").gameObject;
        main_tip.transform.Find("tip1/btn").GetComponent<Button>().onClick.AddListener(OnGetAllTipBuyClick);

        badu = transform.Find("MonsterPage/badu").gameObject;
        baduAni = badu.GetComponent<SkeletonGraphic>().AnimationState;
        // The doors and hardIndex come first: MoveToDoor and InitShow read them.
        InitMonster();
        // A one-shot request: the flag is cleared before MoveToDoor runs. MoveToDoor adds its
        // shift on top of the scroll offset InitMonster already applied.
        if (DataManager.Instance.monstropen)
        {
            DataManager.Instance.monstropen = false;
            MoveToDoor();
        }
        InitShow();
    }

    public override void BindingEvent()
    {
        // GuideMonster sets isGuide here, and BeforeShow reads it later.
        _Button_Btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);
        PlayMonsterLaughAudio();
        GuideMonster();
        //UMengSDK   怪兽屋
        ToolKit.UM_Event("怪兽屋");
    }
    #region btn
    void Button_Btn_BackWorlds_onClick()
    {
        ToolKit.loadName = "MainPage";
        SceneManager.LoadScene("loading");
    }
    #endregion

    MonstersHouse monstersHouse;
    int hardIndex;
    /// <summary>
    /// Builds every door and floor, records hardIndex, and places the badu marker. It depends on
    /// the components found in InitComponent, and its results feed MoveToDoor, InitShow and
    /// IsNewVip.
    /// </summary>
    void InitMonster()
    {
        bool firstComplete = false;
        int lastMonsterIndex = 0;
        List<Transform> transforms = new List<Transform>();
        // The array is built once. Class type 2 uses monster-flagged levels (InitMonsterData) and
        // class type 1 uses the course-based list (InitMonsterData_xitong).
        if (monstersHouse == null)
        {
            if (Global.userInfo.CurrentClassType == 2)
            {
                monstersHouse = new MonstersHouse()
                {
                    monsterInfos = InitMonsterData()
                };
            }
            else if (Global.userInfo.CurrentClassType == 1)
            {
                monstersHouse = new MonstersHouse()
                {
                    monsterInfos = InitMonsterData_xitong()
                };
            }
        }
        // Reassigned for each door. After the loop it still holds the last door's floor, which the
        // padding step at the end fills out.
        Transform floor = _Trans_Content.GetChild(2);
        for (int i = 0; i < monstersHouse.monsterInfos.Length; i++)
        {
            int tempIndex = i;
            Transform door = Instantiate(_Trans_MonsterDoorPrefab);
            // A world that has been watched but is not complete shows the finish marker at (152,
            // 226). SetBaduAndFinish may move it later if this door gets the marker.
            if (!monstersHouse.monsterInfos[i].customWorld.WorldIsMComplete() && monstersHouse.monsterInfos[i].customWorld.WorldIsWatch_M())
            {
                Transform finish = door.Find("finish");
                finish.gameObject.SetActive(true);
                finish.localPosition = new Vector3(152, 226, 0);
            }

            // Three doors share a floor. Doors 0–2 go to child 2 and doors 3–5 to child 3. Doors
            // are handled in order, so a missing floor is cloned and appended when its first door
            // arrives, and the next two doors then find it as an existing child.
            int count = tempIndex / 3 + 2;
            int index = 0;
            if (count < _Trans_Content.childCount)
            {
                floor = _Trans_Content.GetChild(count);
            }
            else
            {
                floor = Instantiate(_Trans_FloorPrefab);
                Text floorText = floor.transform.Find("Brand/Text").GetComponent<Text>();
                // Floor label number. For example, door 3 gives (0 / 3) + 2 = 2 and the label
                // "二楼"; door 9 gives 4 and "四楼".
                index = (tempIndex - 3) / 3 + 2;
                floorText.text = Format(index) + "楼";
                floor.transform.localScale = Vector3.one;
                floor.SetParent(_Trans_Content);
                floor.SetAsLastSibling();
                floor.gameObject.SetActive(true);
            }

            door.SetParent(floor);
            Transform doorIndex = door.transform.Find("doorIndex2");
            // Door numbers shown to the player start at 1. Both the label and its first child get
            // the same text.
            doorIndex.GetComponent<Text>().text = (tempIndex + 1).ToString();
            doorIndex.GetChild(0).GetComponent<Text>().text = (tempIndex + 1).ToString();

            bool isLastMonster = false;
            if (monstersHouse.monsterInfos[tempIndex].worldNumber == Global.setting.lastMonsterWorld)
            {
                isLastMonster = true;
            }
            U.L(isLastMonster, monstersHouse.monsterInfos[tempIndex].worldNumber, Global.setting.lastMonsterWorld);
            if (isLastMonster)
            {
                door.transform.Find("last_light").gameObject.SetActive(true);

                // Floor number of the last-played door, with doors 0–2 forced to floor 1. For
                // example, door 7 gives (4 / 3) + 2 = 3.
                index = (tempIndex - 3) / 3 + 2;
                if (tempIndex <= 2)
                {
                    index = 1;
                }
                U.L(tempIndex, "@@@@@@@@@@@@@" ,index);
                // Scrolls the content up to that floor. The shift is added to the current
                // position, not set. With 5 floors and the last door on floor 3, a phone moves 700
                // × 2 − 220 = 1180. When the door is on the top floor (9 doors, floor 3), the move
                // is 850 + 700 × 0 = 850. Floor 1 does not move.
                if (Mathf.Ceil(monstersHouse.monsterInfos.Length / 3f) > index)
                {
                    if (index == 1)
                    {
                        _Trans_Content.localPosition += Vector3.up * (700 * (index - 1));
                    }
                    else
                    {
                        if (Global.isPad)
                        {
                            _Trans_Content.localPosition += Vector3.up * (700 * (index - 1) - 600);
                        }
                        else
                        {
                            _Trans_Content.localPosition += Vector3.up * (700 * (index - 1) - 220);
                        }
                    }
                }
                else
                {
                    _Trans_Content.localPosition += Vector3.up * (850+ 700 * (index - 3));
                }


                int previousIndex = tempIndex - 1;

                U.L(monstersHouse.monsterInfos[i].worldNumber, "**********worldNumber");
                U.L(Global.userInfo.UnlockMonsterFirst, "===UnlockMonsterFirst");
                // Effects appear only when arriving from a part scene while the upgrade guide is
                // not pending.
                if (isFormPartScene && !IsNeedGudie())
                {
                    bool showtip = true;
                    U.L(Global.userInfo.UnlockMonster, "===UnlockMonster");
                    // The unlock effect is skipped when GiftSum contains "TB_<world>," for this
                    // world or the previous one, or when UnlockMonsterFirst already has
                    // "f_<world>|". Otherwise the marker is appended, so the unlock effect plays
                    // once per world and later visits get the open effect.
                    if ((previousIndex >= 0 && GameManager.Instance.Player.GiftSum.Contains("TB_" + monstersHouse.monsterInfos[previousIndex].worldNumber + ",")) ||
                      GameManager.Instance.Player.GiftSum.Contains("TB_" + monstersHouse.monsterInfos[tempIndex].worldNumber + ",") ||
                      Global.userInfo.UnlockMonsterFirst.Contains("f_" + monstersHouse.monsterInfos[tempIndex].worldNumber + "|"))
                    {
                        showtip = false;
                    }
                    if (showtip)
                    {
                        Global.userInfo.UnlockMonsterFirst += "f_" + monstersHouse.monsterInfos[tempIndex].worldNumber + "|";
                        // The effect objects are single shared instances reparented onto this
                        // door. Each is hidden first and then activated after 0.5 seconds.
                        unlock_effect.transform.parent = door.transform;
                        unlock_effect.transform.localPosition = Vector3.down * 168;
                        unlock_effect.SetActive(false);
                        DOVirtual.DelayedCall(0.5f, () => {
                            unlock_effect.SetActive(true);
                        });
                    }
                    else
                    {
                        open_effect.transform.parent = door.transform;
                        open_effect.transform.localPosition = Vector3.zero;
                        open_effect.transform.localScale = Vector3.one;
                        open_effect.SetActive(false);
                        DOVirtual.DelayedCall(0.5f, () => {
                            open_effect.SetActive(true);
                        });
                    }
                }
            }

            door.gameObject.SetActive(true);
            MonsterDoorItem monsterDoorItem = door.GetComponent<MonsterDoorItem>();
            // Init receives the whole array plus this door's index. Completed is read only after
            // Init.
            monsterDoorItem.Init(monstersHouse.monsterInfos, tempIndex);

            floor.transform.localScale = Vector3.one;
            monsterDoorItem.transform.localScale = Vector3.one;

            transforms.Add(door);
            // Ends as the highest index whose door is completed. firstComplete records door 0
            // only.
            if (monsterDoorItem.Completed)
            {
                lastMonsterIndex = tempIndex;
            }
            if (i == 0)
            {
                firstComplete = monsterDoorItem.Completed;
            }
            // hardIndex is the 1-based position of lastHardMonsterWorld. It stays -1 when no world
            // matches.
            if (monstersHouse.monsterInfos[i].worldNumber == Global.setting.lastHardMonsterWorld)
            {
                hardIndex = tempIndex + 1;
                U.L("lastHardMonsterWorld", Global.setting.lastHardMonsterWorld, "hardIndex", hardIndex);
            }
        }
        // Puts the marker on the door after the last completed one. For example, with 6 doors and
        // door 3 completed last, door 4 gets it. If door 5 is the last completed, the index is
        // lowered so door 5 itself gets it. If door 0 is not completed, door 0 gets it. Non-VIP
        // users only ever get door 0 or door 1.
        if (IsVip.GetValueOrDefault(false))
        {
            if (lastMonsterIndex + 1 >= transforms.Count)
            {
                lastMonsterIndex--;
            }
            if (!firstComplete)
            {
                lastMonsterIndex = -1;
            }
            SetBaduAndFinish(transforms[lastMonsterIndex + 1]);
        }
        else if (firstComplete)
        {
            SetBaduAndFinish(transforms[1]);
        }
        else
        {
            SetBaduAndFinish(transforms[0]);
        }

        // Pads the last floor to three slots with the "tmp" template. A remainder of 1 adds a
        // clone at sibling index 1 and moves the template itself to index 3. A remainder of 2
        // moves the template to index 2. Because the template itself is moved, it leaves the
        // scroll view.
        if (monstersHouse.monsterInfos.Length % 3 == 1)
        {
            GameObject tmp = _Image_MonsterScrollView.transform.Find("tmp").gameObject;
            GameObject go = Instantiate(tmp);
            go.transform.parent = floor.transform;
            go.transform.SetSiblingIndex(1);
            go.SetActive(true);
            GameObject go2 = tmp;
            go2.transform.parent = floor.transform;
            go2.transform.SetSiblingIndex(3);
            go2.SetActive(true);
        }
        else if (monstersHouse.monsterInfos.Length % 3 == 2)
        {
            GameObject go2 = _Image_MonsterScrollView.transform.Find("tmp").gameObject;
            go2.SetActive(true);
            go2.transform.parent = floor.transform;
            go2.transform.SetSiblingIndex(2);
            go2.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the hard-monster tip only when hardIndex is one of the hardPart values and
    /// "f_&lt;world&gt;|" is not yet recorded. Recording the marker makes the tip appear once per
    /// world.
    /// </summary>
    void InitShow()
    {
        string[] vipLevel = Global.userInfo.VipLevel.Split(',');

        experience.SetActive(false);

        if (System.Array.Exists(hardPart, element => element == hardIndex) &&
             !Global.userInfo.UnlockHardMonsterFirst.Contains(string.Format("f_{0}|", Global.setting.lastHardMonsterWorld)))
        {
            Global.userInfo.UnlockHardMonsterFirst += string.Format("f_{0}|", Global.setting.lastHardMonsterWorld);
            main_tip.SetActive(true);
            badu.SetActive(true);
            BaduTalk(audioClips[7]);
            // Looks for the chapter whose worldids string contains ",<world>,". For example,
            // ",12," matches ",11,12,13,". The break leaves only the inner loop, so a match in a
            // later chapter overwrites the text.
            LitJson.JsonData JS = HomeCourseDataManger.Instance.ScetionJsonData["data"]["zhangjie"];

            for (int i = 0; i < JS.Count; i++)
            {
                for (int j = 0; j < JS[i]["zhangjies"].Count; j++)
                {
                    string idglist = JS[i]["zhangjies"][j]["worldids"].ToString();
                    if (idglist.Contains("," + Global.setting.lastHardMonsterWorld.ToString()+","))
                    {
                        main_tip.transform.Find("tip1/tip").GetComponent<Text>().text = JS[i]["zhangjies"][j]["name"].ToString();
                        break;
                    }
                }
            }
        }
    }

    void GuideMonster()
    {
        // IsNewVip runs first and has side effects: the first time every world has a key, it shows
        // get_all_tip and returns false. So the guide can only start on a later visit.
        if (IsNewVip() && Global.setting.NewUpdateGuideBo && IsNeedGudie())
        {
            isGuide = true;
        }    
    }

    /// <summary>
    /// When the guide is off, the PlayerPrefs key marks a first visit. Clip 5 plays on that first
    /// visit only if the get-all tip is not showing.
    /// </summary>
    public override void BeforeShow()
    {
        base.BeforeShow();
        if (isGuide)
        {
            SingleFrameworkWithPrefab<MonsterGuide>.simpleShow(transform.parent, null);
        }
        else
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("怪兽屋第一次", string.Empty)))
        {
            PlayerPrefs.SetString("怪兽屋第一次", "true");
            if (!get_all_tip.activeSelf)
            {
                SingleFramework<AudioManager>.Instance.PlayUIAudio(audioClips[5], AudioUIType.basics);
            }
        }
    }

    /// <summary>
    /// Nothing in this class sets the "怪兽屋升级第一次" preference, so this stays true after the update
    /// until it is set elsewhere.
    /// </summary>
    bool IsNeedGudie()
    {
        return PreferencesFactory.GetString("怪兽屋升级第一次", string.Empty) == string.Empty
                               && MainManager.Instance.isUpdateOver;
    }

    /// <summary>
    /// Pauses the source and then swaps the clip, so a clip interrupted this way does not resume.
    /// The call does nothing when there is no AudioSource.
    /// </summary>
    void Talk(AudioClip clip)
    {
        if (audioSource)
        {
            audioSource.Pause();
            audioSource.clip = clip;
            audioSource.Play();
        }
    }

    List<int> laughType;
    /// <summary>
    /// Plays a laugh clip, then calls itself again 7 seconds after the clip ends. The loop stops
    /// once OnDestroy sets isDestory or a clip is null. The gameObject check relies on Unity's
    /// overloaded null for destroyed objects.
    /// </summary>
    void PlayMonsterLaughAudio()
    {

        int audioIndex = ToolKit.LimetRandom(ref laughType, 2, 3);

        if (audioClips[audioIndex] == null || isDestory)
        {
            return;
        }
        GameManager.Instance.PlayEffect(audioClips[audioIndex]);
        DOVirtual.DelayedCall(7 + audioClips[audioIndex].length, () =>
        {
            if (gameObject != null)
            {
                PlayMonsterLaughAudio();
            }
        });
    }

    public void PlayMonsterLockAudio()
    {
        PlaAudio(audioClips[0]);
    }

    public void PlayMonsterLockAudio1()
    {
        PlaAudio(audioClips[1]);
    }
    
    Tween tween;
    bool canRead;
    /// <summary>
    /// Drops any request made while the previous clip's length has not yet passed; the request is
    /// not queued. The tween then reopens the gate.
    /// </summary>
    void PlaAudio(AudioClip audioClip)
    {
        if (!canRead)
        {
            return;
        }
        canRead = false;
        if (tween != null)
        {
            tween.Kill();
        }
        Talk(audioClip);
        tween = DOVirtual.DelayedCall(audioClip.length, () => { canRead = true; });
    }

    bool isDestory;
    private void OnDestroy()
    {
        // Reset so that a later InitMonster matches no hard world unless the value is set again.
        Global.setting.lastHardMonsterWorld = -1;
        BasePager<MonsterPager>.dicPagersCool.Remove(pagerID);
        // Read by the laugh loop on its next cycle, which stops the loop.
        isDestory = true;
        SingleFramework<AudioManager>.Instance.StopUIAudio();

    }
    
    static string[] num_lower = new[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
    static string[] unit_lower = new[] { "", "十", "百", "千" };
    /// <summary>
    /// Writes a non-negative number in Chinese numerals, adding a unit after the first and second
    /// digits. For example, 2 gives "二", 12 gives "一十二", 20 gives "二十零" and 123 gives "一百二十三". Five
    /// or more digits run past unit_lower.
    /// </summary>
    string Format(int num)
    {
        string temp = string.Empty;
        string str = num.ToString();
        for (int i = 0; i < str.Length; i++)
        {
            temp += num_lower[int.Parse(str[i].ToString())];
            if (i == 0)
            {
                temp += unit_lower[str.Length - 1];

            }
            else if (i == 1)
            {
                temp += unit_lower[str.Length - 2];
            }

        }
        return temp;
    }

    /// <summary>
    /// Splits the number into hundreds, tens and ones, with missing digits taken as 0. It then
    /// chains clips from Resources "Audio/Numbers/&lt;value&gt;" using each clip's length, and
    /// finally calls callBack, which must be non-null. For example, 305 plays "300", "0", "5"; 310
    /// plays "300", "10"; 45 plays "40", "5"; 7 plays "7". Digits above hundreds are ignored, so
    /// 1234 reads as 234.
    /// </summary>
    public void ReadNumber(int num, Action callBack)
    {
        audioSource.Stop();
        string str = num.ToString();
        int geWei = int.Parse(str[str.Length - 1].ToString());
        int shiWei = int.Parse(str.Length - 2 >= 0 ? str[str.Length - 2].ToString() : 0.ToString());
        int baiWei = int.Parse(str.Length - 3 >= 0 ? str[str.Length - 3].ToString() : 0.ToString());
        if (baiWei != 0)
        {
            AudioClip bai = Resources.Load("Audio/Numbers/" + baiWei * 100) as AudioClip;
            audioSource.clip = bai;
            audioSource.Play();
            DOVirtual.DelayedCall(bai.length,
                () =>
                {
                    if (shiWei == 0 && geWei == 0)
                    {
                        callBack();
                        return;
                    }
                    AudioClip shi;
                    if (shiWei == 0)
                    {
                        shi = Resources.Load("Audio/Numbers/" + 0) as AudioClip;
                    }
                    else
                    {
                        shi = Resources.Load("Audio/Numbers/" + shiWei * 10) as AudioClip;
                    }


                    audioSource.clip = shi;
                    audioSource.Play();
                    DOVirtual.DelayedCall(shi.length,
                        () =>
                        {
                            if (geWei == 0)
                            {
                                callBack();
                                return;
                            }
                            AudioClip ge = Resources.Load("Audio/Numbers/" + geWei) as AudioClip;
                            audioSource.clip = ge;
                            audioSource.Play();
                            DOVirtual.DelayedCall(ge.length,
                                () =>
                                {
                                    callBack();
                                });
                        });
                });
        }
        else if (shiWei != 0)
        {
            AudioClip shi = Resources.Load("Audio/Numbers/" + shiWei * 10) as AudioClip;
            audioSource.clip = shi;
            audioSource.Play();
            DOVirtual.DelayedCall(shi.length,
                () =>
                {
                    if (geWei == 0)
                    {
                        callBack();
                        return;
                    }
                    AudioClip ge = Resources.Load("Audio/Numbers/" + geWei) as AudioClip;
                    audioSource.clip = ge;
                    audioSource.Play();
                    DOVirtual.DelayedCall(ge.length,
                        () =>
                        {
                            callBack();
                        });
                });
        }
        else
        {
            AudioClip ge = Resources.Load("Audio/Numbers/" + geWei) as AudioClip;
            audioSource.clip = ge;
            audioSource.Play();
            DOVirtual.DelayedCall(ge.length,
                () =>
                {
                    callBack();
                });
        }
    }

    /// <summary>
    /// Checks the key for the hard world itself rather than the cached IsVip. A VIP goes to the
    /// main page, with Grade_Temp set to "A" unless the stage contains "幼升小". Anyone else sees the
    /// tip's second child, the purchase view, in place of the first.
    /// </summary>
    private void OnMainTip1Click()
    {
        string[] vipLevel = Global.userInfo.VipLevel.Split(',');
        string key = GetWorldKey(Global.setting.lastHardMonsterWorld);
        bool isVip = false;

        if (vipLevel.Contains(key))
        {
            isVip = true;
        }

        if (isVip)
        {
            audioSource.Pause();
            CloseMainTip();
            if (!Global.userInfo.StudyStage.Contains("幼升小"))
            {
                Global.setting.Grade_Temp = "A";
            }
            ToolKit.loadName = "MainPage";
            SceneManager.LoadScene("loading");
        }
        else
        {
            main_tip.transform.GetChild(1).gameObject.SetActive(true);
            main_tip.transform.GetChild(0).gameObject.SetActive(false);

            BaduTalk(audioClips[8]);
        }        
    }

    private void OnMainTipBuyClick()
    {
        CloseMainTip();
        // UMengSDK 怪兽屋 打开商城按钮
        ToolKit.UM_Event("怪兽屋打开商城");
        Hide();
    }

    private void OnGetAllTipBuyClick()
    {
        get_all_tip.SetActive(false);
    }

    /// <summary>
    /// Shared by BaduTalk and the two close buttons. Killing it cancels a pending switch to "idle".
    /// </summary>
    Tween baduTween;
    /// <summary>
    /// Loops "talk" for the clip's length and then returns to "idle". A new call restarts that
    /// timer.
    /// </summary>
    private void BaduTalk(AudioClip clip)
    {
        if(baduAni == null)
        {
            baduAni = badu.GetComponent<SkeletonGraphic>().AnimationState;
        }
        baduAni.SetAnimation(0, "talk", true);
        Talk(clip);
        if (baduTween != null)
        {
            baduTween.Kill();
        }
        baduTween = DOVirtual.DelayedCall(clip.length, () => { baduAni.SetAnimation(0,"idle", true); });
    }

    public void CloseMainTip()
    {
        badu.SetActive(false);
        main_tip.SetActive(false);
    }

    private CustomWorld CurrBuyWorld;
    /// <summary>
    /// Acts only for the default index of -1, where monsterInfo must be non-null. The chosen world
    /// is kept in CurrBuyWorld.
    /// </summary>
    public void BuyTip(int index = -1, MonsterInfo monsterInfo=null)
    {
        if (index == -1)
        {
            CurrBuyWorld = monsterInfo.customWorld;
            buy_tip.SetActive(true);
        }
    }

    public void OpenCourse()
    {
        ToolKit.UM_Event("怪兽屋体验课程点击");
        Hide();
    }

    public void OpenShoppingUI()
    {
        ToolKit.UM_Event("怪兽屋_去购买");
        buy_tip.SetActive(false);
        Hide();
    }

    public void OpenShopping()
    {
        ToolKit.UM_Event("怪兽屋课程体系点击");
        buy_tip.SetActive(false);
        SingleFrameworkWithPrefab<MonsterKnowUI>.simpleShow(Par);
        Hide();
    }

    /// <summary>
    /// Uses a fixed floor of 4. With more than 4 floors the content shifts 700 × 3 = 2100;
    /// otherwise it shifts 850 + 700 = 1550. The shift is added to the offset InitMonster already
    /// applied.
    /// </summary>
    public void MoveToDoor()
    {
        int last = 4;

        if (Mathf.Ceil(monstersHouse.monsterInfos.Length / 3f) > last)
        {
            _Trans_Content.localPosition += Vector3.up * (700 * (last - 1));
        }
        else
        {
            _Trans_Content.localPosition += Vector3.up * (850 + 700 * (last - 3));
        }
    }

    /// <summary>
    /// Counts the worlds that have an M key. Only when every entry has one (including the case of
    /// zero entries, where 0 equals 0) does the first call show get_all_tip, save "mhGetAllTip" = 1
    /// and return false. Later calls then return true.
    /// </summary>
    private bool IsNewVip()
    {
        int t = 0;
        for (int i = 0; i < monstersHouse.monsterInfos.Length; i++)
        {
            if (monstersHouse.monsterInfos[i].customWorld.WorldIsHaveMKey())
            {
                t++;
            }
        }
        if (t == monstersHouse.monsterInfos.Length)
        {
            if (PreferencesFactory.GetInt("mhGetAllTip", 0) == 0)
            {
                PreferencesFactory.SetInt("mhGetAllTip", 1);
                PreferencesFactory.Save();
                get_all_tip.SetActive(true);
                return false;
            }
            else
            {
                return true;
            }
        }

        return false;
    }

    public void Close_Get_all_tip()
    {
        get_all_tip.SetActive(false);
    }

    /// <summary>
    /// After 1 second, shows the finger hint and removes the lock on the given door. The shared
    /// unlock effect is then moved there and flashed for 1 second.
    /// </summary>
    public void GuideEnd(GameObject itemDoor)
    {
        DOVirtual.DelayedCall(1,
            () => {
                itemDoor.transform.Find("fingerGuide").gameObject.SetActive(true);
                itemDoor.transform.Find("buy_lock").gameObject.SetActive(false);

                unlock_effect.transform.parent = itemDoor.transform;
                unlock_effect.transform.localPosition = Vector3.down * 168;
                unlock_effect.SetActive(true);
                DOVirtual.DelayedCall(1, () =>
                {
                    unlock_effect.SetActive(false);

                });
            });
    }


    /// <summary>
    /// Builds the key as prefix + number + "M". For example, a prefix "A" and world 6 give "A6M".
    /// Returns an empty string when no world has that number.
    /// </summary>
    public string GetWorldKey(int worldsNumber)
    {
        for (int i = 0; i < GameManager.Instance.Worlds.Items.Length; i++)
        {
            if (GameManager.Instance.Worlds.Items[i].number == worldsNumber)
            {
                CustomWorld world = GameManager.Instance.Worlds.Items[i] as CustomWorld;
                return string.Format("{0}{1}M", world.prefix, worldsNumber);
            }
        }
        return string.Empty;
     }

    /// <summary>
    /// Keeps one entry per keyed world that has a monster level: the first such level in that
    /// world. Extra monster levels are skipped by comparing against the last entry's world number.
    /// A world unlocks at a score ratio of at least 0.8 (40 of 50 unlocks, 39 of 50 does not), and
    /// the first entry is always unlocked.
    /// </summary>
    MonsterInfo[] InitMonsterData()
    {
        List<MonsterInfo> monsterInfos = new List<MonsterInfo>();
        for (int i = 0; i < GameManager.Instance.Worlds.Items.Length; i++)
        {
            CustomWorld world = GameManager.Instance.Worlds.Items[i] as CustomWorld;
            if (!world.WorldIsHaveMKey())
            {
                continue;
            }
            for (int j = 0; j < world.Levels.Items.Length; j++)
            {
                CustomLevel level = world.Levels.Items[j] as CustomLevel;
                if (level != null && level.ismonster)
                {
                    if (monsterInfos.Count != 0 &&
                        world.number == monsterInfos[monsterInfos.Count - 1].worldNumber)
                    {
                        continue;
                    }
                    bool isUnlock = (world.LevelScoreCountTotal * 1.0f / world.LevelScoreTargetCountTotal) >= 0.8f;
                    if (monsterInfos.Count == 0)
                    {
                        isUnlock = true;
                    }
                    MonsterInfo monsterInfo = new MonsterInfo
                    {
                        levelNumber = level.number,
                        sceneName = level.firstscenename,
                        worldNumber = world.number,
                        isUnlock = isUnlock,
                        customWorld = world
                    };
                    monsterInfos.Add(monsterInfo);
                }
            }
        }
        return monsterInfos.ToArray();
    }
    /// <summary>
    /// Keeps the first non-null level of each world that worldisGSW accepts. The first entry
    /// unlocks by MonsterWorldIsUnlock_Time. Each later entry also needs the previous entry's world
    /// to report MonsterWorldIsComplete, and lastWorld is always set once an entry exists.
    /// </summary>
    MonsterInfo[] InitMonsterData_xitong()
    {
        List<MonsterInfo> monsterInfos = new List<MonsterInfo>();
        CustomWorld lastWorld = null;
        for (int i = 0; i < GameManager.Instance.Worlds.Items.Length; i++)
        {
            CustomWorld world = GameManager.Instance.Worlds.Items[i] as CustomWorld;
            if (SingleFramework<HomeCourseDataManger>.Instance.worldisGSW(world.id))
            {
                for (int j = 0; j < world.Levels.Items.Length; j++)
                {
                    CustomLevel level = world.Levels.Items[j] as CustomLevel;
                    if (level != null)
                    {
                        if (monsterInfos.Count != 0 && world.number == monsterInfos[monsterInfos.Count - 1].worldNumber)
                        {
                            continue;
                        }
                        bool isUnlock = false;
                        if (monsterInfos.Count == 0)
                        {
                            isUnlock = world.MonsterWorldIsUnlock_Time();
                        }
                        else if (lastWorld != null)
                        {
                            isUnlock = world.MonsterWorldIsUnlock() && lastWorld.MonsterWorldIsComplete();
                        }
                        MonsterInfo monsterInfo = new MonsterInfo
                        {
                            levelNumber = level.number,
                            sceneName = level.firstscenename,
                            worldNumber = world.number,
                            isUnlock = isUnlock,
                            customWorld = world
                        };
                        monsterInfos.Add(monsterInfo);
                        lastWorld = world;
                    }
                }
            }
        }
        U.Log("monsterInfos" + monsterInfos.Count);
        return monsterInfos.ToArray();
    }


    /// <summary>
    /// A door whose finish marker is already shown keeps it, moved to (-7, 153), instead of getting
    /// the badu marker. The local badu hides the field of the same name.
    /// </summary>
    void SetBaduAndFinish(Transform door)
    {
        Transform badu = door.Find("badu");
        Transform finish = door.Find("finish");
        if (finish.gameObject.activeSelf)
        {
            finish.transform.localPosition = new Vector3(-7, 153, 0);
        }
        else
        {
            badu.gameObject.SetActive(true);
        }
    }
}
