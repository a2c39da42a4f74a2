/*
 * Runs the game hall screen. Init picks door unlock flags from GM state, the invite string and
 * update state, caches widgets under the first child, hooks up star messages and button events,
 * and parses the level and room-progress CSVs. It then starts a coroutine that runs either the
 * guide/invite flow or a plain user-info fetch. GetUserInfo fills LC_PersistentData.SelfInfo, and
 * UpdateUI, SetRoomLock and EnterRoom all read it. Entering an open door hides the hall and the
 * player list and opens LC_Room, and Show brings the hall back. InitConfig must run before any
 * lock check, and InitComponent must run before BindingEvent.
 */
using DG.Tweening;
using GameFramework.Messaging;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


//游戏大厅
public partial class LC_GameHall : SingleFrameworkWithPrefab<LC_GameHall> {
    /// <summary>
    /// When true, the hidden level/star test sliders are wired even if the invite string has no
    /// underscore.
    /// </summary>
    public bool TEST = false;


    [SerializeField]
    AudioClip[] m_clips;    //背景音频

    Text txt_username;
    LC_HeadIcon lc_headIcon;

    Transform trans_gameItems;
    Transform trans_userinfo;
    AudioSource bgm_source;
    Transform tobj_characterFactory;

    /// <summary>
    /// The player's on-screen level and stars. CountStar changes it first, and PostUserLevel then
    /// compares it with SelfInfo.
    /// </summary>
    [HideInInspector]
    public LC_LevelItem selfLevelItem;
    /// <summary>
    /// Filled by AddUpdateUIList and refreshed together by UpateSelfUI.
    /// </summary>
    [HideInInspector]
    public List<LC_UpateItem> selfUIList;


    [SerializeField]
    LC_CharacterFactory character_Factory;

    [SerializeField]
    LC_ClickEffect click_effect;   //全局点击特效控制
    public string gameScene = "Game_Parkour";
    [SerializeField]
    TextAsset levelConfigText;      //关卡配置表
    [SerializeField]
    TextAsset roomProgressCSV;          //房间进度表
    public LC_LevelManager levelManager;            //关卡管理器

    public bool isLoclGame = true;

    /// <summary>
    /// One flag per door, where 1 means the door is open by code. It is indexed by child position
    /// in SetRoomLock and by parsed room id in EnterRoom, so it covers doors 0 to 4.
    /// </summary>
    int[] doorClockConfig;

    public override void Init() {
        ToolKit.UM_Event("pk_in_hall_count");

        InitConfig();
        InitComponent();
        BindingEvent();
        InitLevelManager();
        // The player list is shown under the same parent and hidden at once. InitUI shows it again
        // one frame later.
        SingleFrameworkWithPrefab<LC_Players>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<LC_Players>.Inst.Hide();

        StartCoroutine(InitUI());
    }
    void InitConfig() {
        // The first match wins. A GM, an invite containing that marker, or an unfinished update
        // opens all five doors. For example, an invite containing "PK0KP0" gives {1,0,1,1,0},
        // which opens doors 0, 2 and 3 by code.
        if (Global.IsGm() || Global.userInfo.Invite.Contains("PKPKPK") || !SingleFramework<MainManager>.Instance.isUpdateOver) {
            doorClockConfig = new int[] { 1, 1, 1, 1, 1 };
        } else if (Global.userInfo.Invite.Contains("PKP000")) {
            doorClockConfig = new int[] { 1, 1, 0, 0, 0 };
        } else if (Global.userInfo.Invite.Contains("PK0K00")) {
            doorClockConfig = new int[] { 1, 0, 1, 0, 0 };
        } else if (Global.userInfo.Invite.Contains("PK00P0")) {
            doorClockConfig = new int[] { 1, 0, 0, 1, 0 };
        } else if (Global.userInfo.Invite.Contains("PK0KP0")) {
            doorClockConfig = new int[] { 1, 0, 1, 1, 0 };
        } else {
            // Every branch leaves door 0 open by code. The other doors can still open through
            // IsUnlockForBuy.
            doorClockConfig = new int[] { 1, 0, 0, 0, 0 };
        }
    }

    void InitComponent() {
        //init 
        bgm_source = GetComponent<AudioSource>();
        // Every hall widget is looked up by path under the first child, so these paths must match
        // the prefab's hierarchy.
        Transform trans_c1 = transform.GetChild(0);
        btn_BackWorlds = trans_c1.Find("btn_back").gameObject;
        btn_invite = trans_c1.Find("btn_invite").gameObject;
        trans_userinfo = trans_c1.Find("userinfo");
        trans_userinfo.gameObject.SetActive(true);
        txt_username = trans_userinfo.Find("name").GetComponent<Text>();
        lc_headIcon = trans_userinfo.Find("headIcon").GetComponent<LC_HeadIcon>();
        selfLevelItem = trans_userinfo.transform.Find("level_item").GetComponent<LC_LevelItem>();
        trans_gameItems = trans_c1.transform.Find("gameScrollViewRoot/ScrollView_LeftToRight/Viewport/Content");
        tobj_characterFactory = trans_c1.transform.Find("characterFactory"); ;

        // Both objects are created here for their side effects. Later code reaches them through
        // LC_PersistentData.Instance and LC_HttpMgr.Instance, so this must run before
        // InitLevelManager and InitUI.
        new LC_PersistentData();
        new LC_HttpMgr(this);
    }

    void BindingEvent() {
        SingleFramework<MM_Messager>.Instance.AddListener<Msg_CountStar>(CountStar);
        C_EventTrigger.Add_PointEvent(btn_BackWorlds, C_TriggerType_Point.PointerDown, Btn_back_onClick);
        // Each door item's first child holds its button. The lambda captures the per-iteration
        // local item, so each button enters its own door.
        for (int i = 0; i < trans_gameItems.childCount; i++) {
            GameObject item = trans_gameItems.GetChild(i).gameObject;
            item.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => {
                EnterRoom(item);
            });
        }
        C_EventTrigger.Add_PointEvent(btn_invite, C_TriggerType_Point.PointerDown, Btn_invite_onClick);
        C_EventTrigger.Add_PointEvent(trans_userinfo.gameObject, C_TriggerType_Point.PointerDown, Btn_OnLogin);

        // An underscore in the invite string, or TEST, turns on a hidden long-press on the energy
        // text that opens the test panel.
        if (Global.userInfo.Invite.Contains("_") || TEST) {
            InitTest();
            GameObject btn_top = transform.GetChild(0).Find("energy/Text").gameObject;
            C_EventTrigger.Add_PointEvent(btn_top, C_TriggerType_Point.PointerDown, (PointerEventData p) => {
                // The 3-second scale tween works only as a hold timer. Releasing early runs DOKill
                // on PointerUp, so OpenTest fires only after a full 3-second press.
                btn_top.transform.DOScaleX(1, 3).OnComplete(() => {
                    OpenTest();
                });
            });
            C_EventTrigger.Add_PointEvent(btn_top, C_TriggerType_Point.PointerUp, (PointerEventData p) => {
                btn_top.transform.DOKill();
            });
        }
    }


    private void OnDestroy() {
        // Removes the handler so later star messages no longer reach this hall once it is
        // destroyed.
        SingleFramework<MM_Messager>.Instance.RomoveListener<Msg_CountStar>(CountStar);
    }

    void InitLevelManager() {
        // CountStar uses levelManager, so these configs must be parsed before star messages are
        // handled.
        List<LC_LevelConfig> levelConfigs = CsvParser.DoParseByFileContent<LC_LevelConfig>(levelConfigText.text);
        levelManager = new LC_LevelManager(levelConfigs);

        //解析房间进度文件
        List<LC_RoomProgressInfo> progresses = CsvParser.DoParseByFileContent<LC_RoomProgressInfo>(roomProgressCSV.text);
        LC_PersistentData.Instance.InitRoomProgressData(progresses);
    }

    IEnumerator InitUI() {
        // A new player (Guide == 0) first gets the invite-or-guide check. GetUserInfo then waits
        // until the character-unlock post has answered.
        if (NeedGuide()) {
            CheckGuideAndInvie();
            LC_HttpMgr.Instance.PostUserUnlockCharacter(() => { GetUserInfo(); });
        } else {
            GetUserInfo();
        }
        // Waits one frame before the player list is reordered and shown.
        yield return null;
        if (NeedGuide()) {
            // During the guide the player list is placed at sibling index 2, not on top.
            SingleFrameworkWithPrefab<LC_Players>.Inst.transform.SetSiblingIndex(2);
        }
        SingleFrameworkWithPrefab<LC_Players>.Inst.Show();
        yield return null;
        // UpateSelfUI runs as the callback once the level data has arrived.
        SingleFramework<DataManager>.Instance.GetKekeLevelData(UpateSelfUI);
    }



    public void OpenInviePanple(LC_PlayerInfo _info) {
        SingleFrameworkWithPrefab<LC_InviePanel>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<LC_InviePanel>.Inst.Init(_info);
    }




    /// <summary>
    /// LC_Room is shown and then hidden so that it exists behind the guide. The guide is moved to
    /// the last sibling so it draws above everything.
    /// </summary>
    public void StartGuide() {
        if (NeedGuide()) {
            ToolKit.UM_Event("pk_in_hall_new");
            SingleFrameworkWithPrefab<LC_Players>.Inst.Hide();
            SingleFrameworkWithPrefab<LC_Room>.simpleShow(transform.parent);
            SingleFrameworkWithPrefab<LC_Guide>.simpleShow(transform.parent);
            SingleFrameworkWithPrefab<LC_Guide>.Instance.transform.SetAsLastSibling();
            SingleFrameworkWithPrefab<LC_Room>.Inst.Hide();
        }
    }
    bool NeedGuide() {
        return LC_PersistentData.Instance.Guide == 0;
    }



    /// <summary>
    /// 设置房间锁
    /// </summary>
    void SetRoomLock() {

        // A child's position under the scroll content is its door index into doorClockConfig.
        for (int i = 0; i < trans_gameItems.childCount; i++) {

            GameObject doorItem = trans_gameItems.GetChild(i).gameObject;
            Transform trans_lock = doorItem.transform.Find("lock");

            if (IsUnlockRoom(i)) {
                //门已经解锁
                Transform trans_doorFconm = doorItem.transform.Find("obj").transform;
                // The lock is hidden and the "obj" tiles are shown only when the door has a "lock"
                // child. A door without one is left as it is.
                if (trans_lock) {
                    trans_lock.gameObject.SetActive(false);
                    for (int j = 0; j < trans_doorFconm.childCount; j++) {
                        Transform trans_doorTile = trans_doorFconm.GetChild(j);
                        trans_doorTile.gameObject.SetActive(true);
                    }
                }

            } else {
                //门未解锁
                trans_lock.gameObject.SetActive(true);
                // A locked door hides all of its tiles under "obj".
                Transform trans_doorFconm = doorItem.transform.Find("obj").transform;
                for (int j = 0; j < trans_doorFconm.childCount; j++) {
                    Transform trans_doorTile = trans_doorFconm.GetChild(j);
                    trans_doorTile.gameObject.SetActive(false);
                }
            }
        }
    }


    bool IsUnlockRoom(int doorIndex) {
        // A door counts as open if either the invite code or a purchase opens it.
        return IsUnlockForCode(doorIndex) || IsUnlockForBuy(doorIndex);
    }

    bool IsUnlockForCode(int doorIndex) {
        return doorClockConfig[doorIndex] == 1;
    }

    bool IsUnlockForBuy(int doorIndex) {
        // Doors 1 to 4 map to Leve2IsUnlock through Leve5IsUnlock. Door 0 and any other index fall
        // to false here and depend only on the code flag.
        switch (doorIndex) {
            case 1:
                return SingleFramework<HomeCourseDataManger>.Instance.Leve2IsUnlock();
            case 2:
                return SingleFramework<HomeCourseDataManger>.Instance.Leve3IsUnlock();
            case 3:
                return SingleFramework<HomeCourseDataManger>.Instance.Leve4IsUnlock();
            case 4:
                return SingleFramework<HomeCourseDataManger>.Instance.Leve5IsUnlock();
            default:
                return false;
        }
    }


    public void AddUpdateUIList(LC_UpateItem item) {
        // The list is created on first registration, so items can register before UpateSelfUI ever
        // runs.
        if (selfUIList == null) {
            selfUIList = new List<LC_UpateItem>();
        }
        selfUIList.Add(item);
    }

    /// <summary>
    /// 更新字体防止用户登录或者修改昵称时只能更改打开的字体
    /// </summary>
    public void UpateSelfUI() {
        // Only the index of the last null entry is kept, so each call removes at most one
        // destroyed item. For example, nulls at 1 and 3 remove 3 now and 1 on a later call.
        int removeIndex = -1;
        for (int i = 0; i < selfUIList.Count; i++) {
            LC_UpateItem ui = selfUIList[i];

            if (ui != null) {
                ui.UpdateItem();
            } else {
                removeIndex = i;
            }
        }
        if (removeIndex >= 0 && removeIndex < selfUIList.Count) {
            selfUIList.RemoveAt(removeIndex);
        }
    }


    void EnterRoom(GameObject item) {
        // Entering needs a loaded SelfInfo with an id. Without one, a tip is shown for 1.5 seconds
        // and nothing else happens.
        if (LC_PersistentData.Instance.SelfInfo == null || string.IsNullOrEmpty(LC_PersistentData.Instance.SelfInfo.id)) {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络错误!", 1.5f);
            return;
        }


        // The door object's name is its room id. A non-numeric name fails TryParse and leaves
        // roomId at 0.
        int roomId = 0;
        int.TryParse(item.name, out roomId);
        if (!IsUnlockRoom(roomId)) {
            // A locked door opens the purchase tip for that room instead of entering.
            ShowTip2Type(LC_ShowTipType.Buy, roomId);
            return;
        }

        U.L(new object[] { "进入游戏" });
        SingleFrameworkWithPrefab<LC_Players>.Inst.Hide();
        // LC_Room is initialised before Msg_PlayerJoin is sent, so the room exists when the join
        // message carrying SelfInfo goes out. The hall hides last.
        SingleFrameworkWithPrefab<LC_Room>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<LC_Room>.Instance.InitRoom(roomId, false);
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_PlayerJoin(LC_PersistentData.Instance.SelfInfo));
        Hide();
    }

    public void SetClickEffect(bool canClick) {
        // The click effect and the background music are switched on and off together.
        click_effect.canClick = canClick;
        SetBGM(canClick);
    }

    void SetBGM(bool play) {
        if (play) {
            bgm_source.Play();
        } else {
            bgm_source.Pause();
        }
    }

    public bool GetCharcterUnlock(int id = -1) {
        // The default of -1 means the character tied to the player's BigLevel is checked.
        if (id == -1) {
            return LC_PersistentData.Instance.GetCharcterUnlock(selfLevelItem.BigLevel);
        } else {
            return LC_PersistentData.Instance.GetCharcterUnlock(id);
        }
    }

    void Btn_back_onClick(PointerEventData p) {
        // loadName is set before the loading scene starts, which tells that scene where to go
        // next.
        ToolKit.loadName = "MainPage";
        SceneManager.LoadScene("loading");
    }
    void Btn_OnLogin(PointerEventData p) {
        // A registered user gets the rename panel. Anyone else gets the login prefab.
        if (Global.userInfo.IsRegister) {
            ShowUI2Top<LC_ChangeName>();
            SingleFrameworkWithPrefab<LC_ChangeName>.Instance.InitSetting();
        } else {
            Login();
        }
    }
    void Btn_invite_onClick(PointerEventData p) {
        ShowUI2Top<LC_Invite>();
    }

    public LC_Character GetCharacter(int characterId = 0, Sex_Type sex = Sex_Type.Boy, string ani_name = "idle") {
        return character_Factory.Get(characterId, sex, ani_name);
    }

    public void ReclaimCharacter(LC_Character characterToRecycle) {
        // After reclaiming, the character is reparented under the characterFactory node.
        character_Factory.Reclaim(characterToRecycle);
        characterToRecycle.transform.SetParent(tobj_characterFactory);
    }

    bool CountStar(BaseMessage msgMessage) {
        // Updates the level item from the star type, then syncs the result to SelfInfo and the
        // server. It returns true for the messenger.
        Msg_CountStar msgCountStar = (Msg_CountStar)msgMessage;
        levelManager.CountStar(msgCountStar.type, selfLevelItem);
        U.L(new object[] { selfLevelItem.Level, "  ======", msgCountStar.type, "=====  " , selfLevelItem.starCount});
        PostUserLevel();

        return true;
    }

    void PostUserLevel() {
        // The values are copied into SelfInfo and posted only when level or stars actually
        // changed, so repeated identical counts send nothing.
        if (selfLevelItem.Level != LC_PersistentData.Instance.SelfInfo.level
             || selfLevelItem.starCount != LC_PersistentData.Instance.SelfInfo.starCount) {
            LC_PersistentData.Instance.SelfInfo.level = selfLevelItem.Level;
            LC_PersistentData.Instance.SelfInfo.starCount = selfLevelItem.starCount;
            LC_HttpMgr.Instance.PostUserLevel(null);
        }
    }

    public void Login(Action LoginSuccessAction = null) {
        // A new login panel is created from Resources on each call and placed on top.
        GameObject login = Instantiate(Resources.Load("LC_Login"), transform.parent) as GameObject;
        login.transform.SetAsLastSibling();
        LC_Login m_LC_Login = login.GetComponent<LC_Login>();
        m_LC_Login.InitLogin();
        // On success the panel closes and rank and level data are refreshed. The unlock post then
        // runs, and after it GetUserInfo, which finally calls the caller's LoginSuccessAction.
        m_LC_Login.LoginSuccessAction += () => {
            m_LC_Login.CloseSelf();
            SingleFrameworkWithPrefab<LC_Players>.Instance.SetUserInfo();
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_GetRankData());
            SingleFramework<DataManager>.Instance.GetKekeLevelData(UpateSelfUI);
            LC_HttpMgr.Instance.PostUserUnlockCharacter(() => { GetUserInfo(LoginSuccessAction); });
        };
    }


    /// <summary>
    /// Reads SelfInfo, so it must run only after GetUserInfo has set it. It also reapplies door
    /// locks.
    /// </summary>
    public void UpdateUI() {
        txt_username.text = LC_PersistentData.Instance.SelfInfo.name;
        selfLevelItem.SetLevel(LC_PersistentData.Instance.SelfInfo.level, LC_PersistentData.Instance.SelfInfo.starCount);
        lc_headIcon.InitItem(LC_PersistentData.Instance.SelfInfo.headIcon);
        SetRoomLock();
        SingleFrameworkWithPrefab<LC_Players>.Instance.SetUserInfo();
    }

    public void Hide() {
        // Only the children are deactivated. The hall's own GameObject stays active.
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        SingleFramework<AudioManager>.Instance.StopUIAudio();
    }

    public void Show() {
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(true);
        }
        // The level item is rebuilt from its current Level, and locks are reapplied because
        // purchases may have changed while the hall was hidden.
        selfLevelItem.InitItem(selfLevelItem.Level);
        SetRoomLock();
        SetClickEffect(true);

        SingleFrameworkWithPrefab<LC_Players>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<LC_Players>.Inst.transform.SetAsLastSibling();
        SingleFrameworkWithPrefab<LC_Players>.Inst.Show();
        // The player list's x position is -850 in full-screen mode and -730 otherwise.
        if (Global.isFullScene) {
            SingleFrameworkWithPrefab<LC_Players>.Inst.transform.localPosition = new Vector3(-850, -69, 0);
        } else {
            SingleFrameworkWithPrefab<LC_Players>.Inst.transform.localPosition = new Vector3(-730, -69, 0);
        }
    }


    public void ShowTip2Type(LC_ShowTipType type, int level = -1) {
        // Equals(null) also catches a destroyed Unity object, which the plain null check alone
        // would miss.
        if (SingleFrameworkWithPrefab<LC_ShowTip>.Inst == null || SingleFrameworkWithPrefab<LC_ShowTip>.Inst.Equals(null)) {
            ShowUI2Top<LC_ShowTip>();
        }
        SingleFrameworkWithPrefab<LC_ShowTip>.Instance.Show(type, level);
    }


    void CheckGuideAndInvie() {
        U.L(new object[] { "Global.InvieUid===========", Global.InvieUid });
        // With a pending invite uid, success opens the invite panel and clears the uid without
        // starting the guide. Either kind of failure starts the guide instead.
        if (!string.IsNullOrEmpty(Global.InvieUid)) {
            LC_HttpMgr.Instance.GetUserInfo(Global.InvieUid, (jd) => {

                string bNmae = LC_HttpMgr.Instance.GetJsonDataTostring(jd["baby_info"]["baby_name"]);
                string att = "-1";
                // A missing avatar becomes "-1", and an empty one is also turned into "-1" below.
                if (jd["avatar"] != null) {
                    att = jd["avatar"].ToString();
                } else {
                    att = "-1";
                }
                int level = LC_HttpMgr.Instance.GetJsonDataToInt(jd["level_num"], 0);

                // An inviter with no name is shown by their uid.
                bNmae = string.IsNullOrEmpty(bNmae) ? Global.InvieUid : bNmae;
                LC_PlayerInfo _info = new LC_PlayerInfo {
                    level = level,
                    name = bNmae,
                    headIcon = string.IsNullOrEmpty(att) ? "-1" : att
                };
                OpenInviePanple(_info);
                Global.InvieUid = string.Empty;
            },false).OnRequestFaill(() => {
                StartGuide();
            }).OnDataCodetFaill(() => {
                StartGuide();
            });
        } else {
            StartGuide();
        }
    }


    public void GetUserInfo(Action call = null) {

        SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_GetRankData());

        LC_HttpMgr.Instance.GetUserInfo(Global.userInfo.UID, (jd) => {

            string bNmae = LC_HttpMgr.Instance.GetJsonDataTostring(jd["baby_info"]["baby_name"]);
            // An empty server name is replaced by a fixed default name.
            bNmae = string.IsNullOrEmpty(bNmae) ? "小学童" : bNmae;
            string att = LC_HttpMgr.Instance.GetJsonDataTostring(jd["baby_info"]["user_icon_image"]);
            // A missing gender defaults to 1 before the cast to Sex_Type.
            Sex_Type sex = (Sex_Type)LC_HttpMgr.Instance.GetJsonDataToInt(jd["role_gender"], 1);

            int level = LC_HttpMgr.Instance.GetJsonDataToInt(jd["level_num"], 0);
            int star = LC_HttpMgr.Instance.GetJsonDataToInt(jd["stars"], 0);
            // The server role is 1-based. It is shifted and clamped to 0..4, so 1 becomes 0, 7
            // becomes 4, and a missing value defaults to 1 and becomes 0.
            int character = LC_HttpMgr.Instance.GetJsonDataToInt(jd["current_role"], 1);
            character -= 1;
            character = Mathf.Clamp(character, 0, 4);


            JsonData characterData = jd["roles"];
            for (int i = 0; i < characterData.Count; i++) {
                // Each owned role gets the same 1-based-to-0..4 mapping. Unlocks are only added
                // here, never cleared.
                int va = int.Parse(characterData[i].ToString());
                va--;
                va = Mathf.Clamp(va, 0, 4);
                LC_PersistentData.Instance.SetCharcterUnlock(va);
            }



            JsonData bestTableData = jd["best_results"];
            // Best times are cleared and refilled in server order, so their index follows the
            // server's list.
            LC_PersistentData.Instance.BestTable.Clear();
            for (int i = 0; i < bestTableData.Count; i++) {
                float ftime = float.Parse(bestTableData[i].ToString());
                LC_PersistentData.Instance.BestTable.Add(ftime);
            }

            JsonData roomProgressData = jd["progress"];
            LC_PersistentData.Instance.RoomProgressManager.ProgressTable.Clear();
            for (int i = 0; i < roomProgressData.Count; i++) {
                // Only two-element [roomId, progress] entries are kept. Anything else is skipped.
                if(roomProgressData[i] != null && roomProgressData[i].Count == 2) {
                    int roomId = int.Parse(roomProgressData[i][0].ToString());
                    int roomProgress = int.Parse(roomProgressData[i][1].ToString());
                    LC_PersistentData.Instance.RoomProgressManager.ProgressTable.Add(new int[] { roomId, roomProgress });
                }
            }

            LC_PlayerInfo _info = new LC_PlayerInfo {
                id = Global.userInfo.UID,
                name = bNmae,
                sex = sex,
                level = level,
                starCount = star,
                character = character,
                headIcon = att
            };
            // SelfInfo is replaced as a whole before the UI refreshes read it. The optional
            // callback runs last.
            LC_PersistentData.Instance.SelfInfo = _info;

            LC_PersistentData.Instance.skillConfigDics = SingleFramework<ParkourCsv_SkillInfo>.Instance.configDics;
            UpateSelfUI();
            UpdateUI();
            if (call != null) {
                call();
            }
        }, true);
    }

    [HideInInspector]
    public bool isWin = true;
    public void WIn() {
        isWin = true;
    }
    public void Fail() {
        isWin = false;
    }







    //========================================================== TEST ======

    public void OpenTest() {
        TestPanel.SetActive(true);
        // Child 0 of TestPanel is the level slider and child 1 is the star slider. Both start from
        // the current SelfInfo.
        Slider s1 = TestPanel.transform.GetChild(0).GetComponent<Slider>();
        Slider s2 = TestPanel.transform.GetChild(1).GetComponent<Slider>();
        s1.value = LC_PersistentData.Instance.SelfInfo.level;
        s2.value = LC_PersistentData.Instance.SelfInfo.starCount;
    }

    public void InitTest() {
        Slider s1 = TestPanel.transform.GetChild(0).GetComponent<Slider>();
        Slider s2 = TestPanel.transform.GetChild(1).GetComponent<Slider>();

        // Slider changes write straight into SelfInfo and selfLevelItem and are not posted to the
        // server.
        s1.onValueChanged.AddListener((float a) => {
            s1.transform.Find("Text").GetComponent<Text>().text = s1.value.ToString();
            LC_PersistentData.Instance.SelfInfo.level = (int)s1.value;
            selfLevelItem.Level = LC_PersistentData.Instance.SelfInfo.level;
        });
        s2.onValueChanged.AddListener((float a) => {
            s2.transform.Find("Text").GetComponent<Text>().text = s2.value.ToString();
            LC_PersistentData.Instance.SelfInfo.starCount = (int)s2.value;
            selfLevelItem.starCount = LC_PersistentData.Instance.SelfInfo.starCount;
        });
    }
}
