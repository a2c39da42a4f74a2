/*
 * Runs the pre-game room for local games, which has four seats. Seat 0 holds the local player as
 * ready master, and the other seats are filled by AI players through a chain of DOTween delayed
 * calls. A Msg_PlayerJoin for the local player seats them and starts the chain. Each AI gets a
 * level and id scaled by the win streak and a name from its seat's slice of the CSV list. It is
 * marked ready after a short delay. When no seat is empty the timers stop, and on a first entry
 * the game starts. One frame after seating, the begin button's state is checked, and that state
 * picks the shown button child and what a click does.
 */
using DG.Tweening;
using GameFramework.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LC_Room : SingleFrameworkWithPrefab<LC_Room> {
    [SerializeField]
    private AudioClip[] m_clips;
    [SerializeField]
    private LC_ProgressListView m_progressListView;

    private Text txt_title;
    private GameObject btn_BackHall;
    private GameObject btn_ChangeCharacter;
    private GameObject btn_Begin;
    [HideInInspector]
    public LC_RoomSite[] sites;
    private LC_RoomSite self_site;
    public TextAsset AINPCNameCSV;
    private List<StringValue> AI_nameList;
    private Btn_Begin_State current_btn_state;
    /// <summary>
    /// These values double as child indices of btn_Begin, because SetBtn_Begin_State toggles
    /// GetChild((int)state). The member order must therefore match the button's child order.
    /// </summary>
    private enum Btn_Begin_State {
        Begin,
        Hold,
        SetReady,
        SetHold,
    }

    /// <summary>
    /// 只会在第一次进入当前大关时为true
    /// </summary>
    private bool m_isFirstEnter;

    /// <summary>
    /// AI入场计时器
    /// </summary>
    private List<Tween> add_tween;
    /// <summary>
    /// AI准备计时器
    /// </summary>
    private List<Tween> setReady_tween;
    /// <summary>
    /// 玩家与AI的入场时间间隔
    /// </summary>
    private float add_interval_time = 1f;

    public override void Init() {
        // The AI names are parsed once from the CSV asset, and GetAIName indexes into this list.
        AI_nameList = CsvParser.DoParseByFileContent<StringValue>(AINPCNameCSV.text);
        InitComponent();
        InitListener();
        BindingEvent();

        InitTitle();
    }

    private void InitComponent() {
        Transform sub_root = transform.GetChild(0);
        btn_BackHall = sub_root.transform.Find("btn_back").gameObject;
        btn_ChangeCharacter = sub_root.transform.Find("btn_ChangeCharacter").gameObject;
        txt_title = sub_root.transform.Find("title/Text").GetComponent<Text>();
        Transform sites_root = sub_root.transform.Find("sites");
        // The array always has four slots. The loop fills them in the child order of "sites" and
        // clears each seat as it is stored.
        sites = new LC_RoomSite[4];
        for (int i = 0; i < sites_root.childCount; i++) {
            LC_RoomSite site = sites_root.GetChild(i).GetComponent<LC_RoomSite>();
            site.SetEmpty();
            sites[i] = site;
        }
        btn_Begin = sub_root.transform.Find("btn_begin").gameObject;
    }

    public void BindingEvent() {
        // All three handlers fire on pointer down, not on release.
        C_EventTrigger.Add_PointEvent(btn_BackHall, C_TriggerType_Point.PointerDown,
                    (p) => { this.Btn_back_onClick(); });
        C_EventTrigger.Add_PointEvent(btn_ChangeCharacter, C_TriggerType_Point.PointerDown,
                    (p) => { this.Btn_ChangeCharacter_onClick(); });
        C_EventTrigger.Add_PointEvent(btn_Begin, C_TriggerType_Point.PointerDown,
                    (p) => { this.Btn_Begin_onClick(); });
    }

    # region Listener
    private void InitListener() {
        SingleFramework<MM_Messager>.Instance.AddListener<Msg_PlayerJoin>(PlayerJoin);
    }

    /// <summary>
    /// Removes the PlayerJoin handler that InitListener added, so the messenger no longer calls
    /// into a destroyed room.
    /// </summary>
    private void OnDestroy() {
        SingleFramework<MM_Messager>.Instance.RomoveListener<Msg_PlayerJoin>(PlayerJoin);
    }

    /// <summary>
    /// Only direct children are deactivated and this object stays active, so coroutines still run.
    /// AddAINPC's ready callback checks child 0's activeSelf to notice the room was hidden.
    /// </summary>
    public void Hide() {
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        SingleFramework<AudioManager>.Instance.StopUIAudio();
    }

    public void Show() {
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 在LC_Room隐藏的情况下返回LC_Room
    /// </summary>
    public void ReturnRoom() {
        // In a local game, returning seats the local player in seat 0 again from SelfInfo, which
        // picks up a character changed meanwhile. The reset to scale one undoes the zero scale set
        // by Btn_ChangeCharacter_onClick.
        if (SingleFrameworkWithPrefab<LC_GameHall>.Instance.isLoclGame) {
            self_site.SetPlayer(LC_PersistentData.Instance.SelfInfo, Site_Type.Master, Site_State.Ready);
        }
        transform.localScale = Vector3.one;
        m_progressListView.MovePanel();
    }
    # endregion

    public void InitRoom(int _room_level, bool _firstEnter = false) {
        LC_Players.Inst.Hide();
        Show();
        // RoomLevel must be stored first, because GetAILevelAndID and AddAINPC read it later to
        // build AI players.
        LC_PersistentData.Instance.RoomLevel = _room_level;
        //刷新地图节点数据
        LC_PersistentData.Instance.RoomProgressManager.DoRefreshDataSource();
        //状态相关
        m_isFirstEnter = _firstEnter;
        InitTitle(SingleFrameworkWithPrefab<LC_GameHall>.Instance.levelManager.GetBigLevelRoomName(_room_level));
        if (_firstEnter) {
            transform.localScale = Vector3.one;
        }

        // SwichShow gets true only when the unlocked progress equals the current progress, and
        // false otherwise.
        if (LC_PersistentData.Instance.RoomProgressManager.GetUnlockProgress() == LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress()) {
            m_progressListView.SwichShow(true);
        } else {
            m_progressListView.SwichShow(false);
        }
    }

    private void InitTitle(string room_name = "") {
        txt_title.text = room_name;
    }

    public void BackRoom() {
        m_isFirstEnter = false;
        Show();
        // Clearing the first-enter flag before SelfEnterSite makes the AI chain use spaced delays,
        // and filling the room will not start the game by itself.
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_DoRefreshProgressListView(1));
        SelfEnterSite();
    }

    #region Btn_Click_Event
    private void Btn_back_onClick() {
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        m_isFirstEnter = false;
        StopAddAINPC();
        // The flag is cleared before StopAddAINPC so that stopping here cannot trigger BeginGame.
        // The loop starts at 1, which leaves seat 0 alone, and pending AI timers are killed first
        // so they cannot refill the cleared seats.
        for (int i = 1; i < sites.Length; i++) {
            sites[i].SetEmpty();
        }
        Hide();
        SingleFrameworkWithPrefab<LC_GameHall>.Instance.Show();
    }

    /// <summary>
    /// 更换角色界面
    /// </summary>
    private void Btn_ChangeCharacter_onClick() {
        U.L("切换形象");
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        SingleFrameworkWithPrefab<LC_SelectCharacter>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<LC_SelectCharacter>.Instance.InitUI("room");
        transform.localScale = Vector3.zero;
    }

    private void Btn_Begin_onClick() {
        // The action follows the state last set by SetBtn_Begin_State. Begin loads the game, Hold
        // plays the refusal clip, and SetReady and SetHold switch to each other.
        switch (current_btn_state) {
            case Btn_Begin_State.Begin:
                BeginGame();
                break;
            case Btn_Begin_State.Hold:
                BeginGameFail();
                break;
            case Btn_Begin_State.SetReady:
                ReadyGame();
                break;
            case Btn_Begin_State.SetHold:
                HoldGame();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    private void BeginGame() {
        U.L("开始游戏");
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        Hide();
        // The loading screen is created under this room's parent after the room is hidden.
        SingleFrameworkWithPrefab<LC_Loading>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<LC_Loading>.Instance.Load();
    }

    /// <summary>
    /// 开始游戏失败
    /// </summary>
    private void BeginGameFail() {
        U.L("不能开始游戏");
        SingleFramework<AudioManager>.Instance.PlayUIAudio(m_clips[0], AudioUIType.basics);
    }

    /// <summary>
    /// 准备游戏
    /// </summary>
    private void ReadyGame() {
        U.L("准备游戏");
        // ReadyGame and HoldGame only swap the shown button child and change no seat state.
        SetBtn_Begin_State(Btn_Begin_State.SetHold);
    }

    /// <summary>
    /// 取消准备游戏
    /// </summary>
    private void HoldGame() {
        U.L("取消准备游戏");
        SetBtn_Begin_State(Btn_Begin_State.SetReady);
    }
    #endregion

    #region Site
    /// <summary>
    /// 玩家加入房间
    /// </summary>
    private bool PlayerJoin(GameFramework.Messaging.BaseMessage msgMessage) {
        // The cast relies on this handler being registered only for Msg_PlayerJoin in
        // InitListener.
        Msg_PlayerJoin msg_playerData = (Msg_PlayerJoin)msgMessage;
        if (IsSelf(msg_playerData.Info)) {
            U.L("PlayerJoin Self");
            SelfEnterSite();
        } else {
            OtherPlayerEnterSite(msg_playerData.Info);
        }
        return true;
    }

    /// <summary>
    /// 玩家进入房间
    /// </summary>
    private void SelfEnterSite() {
        if (SingleFrameworkWithPrefab<LC_GameHall>.Instance.isLoclGame) {
            for (int i = 1; i < sites.Length; i++) {
                sites[i].SetEmpty();
            }
            self_site = sites[0];
            sites[0].SetPlayer(LC_PersistentData.Instance.SelfInfo, Site_Type.Master, Site_State.Ready);
            SetBtn_ChangeCharacter_State();
            // CheckBtn_Begin_State is an iterator, so it runs as a coroutine and refreshes the
            // button state one frame later.
            StartCoroutine(CheckBtn_Begin_State());

            StartAddAINPC();
        }
    }

    /// <summary>
    /// 添加AI入场计时器
    /// </summary>
    public void StartAddAINPC() {
        // The lists are created on the first call and reused after StopAddAINPC clears them.
        if (add_tween == null) {
            add_tween = new List<Tween>(4);
            setReady_tween = new List<Tween>(4);
        }
        // The self-scheduling chain ends here once no seat is empty.
        if (!HaveEmpySite())
            return;

        //第一次进房间设置_time=0即可（玩家进入房间后AI正常进入）
        //其余为add_interval_time+[-0.3f,0.5f](避免AI同时入场)
        float _time = 0f;
        if (!m_isFirstEnter) {
            // Example: with an interval of 1 the delay falls between 0.7 and 1.5 seconds.
            _time = add_interval_time + UnityEngine.Random.Range(-0.3f, 0.5f);
        }

        // Each call adds one AI and then schedules the next, so AIs arrive one at a time.
        // ignoreTimeScale keeps the chain running even when the time scale is zero. Every tween is
        // kept in add_tween so StopAddAINPC can kill the pending one.
        Tween tween = DOVirtual.DelayedCall(_time, delegate () {
            AddAINPC();
            StartAddAINPC();
        }, ignoreTimeScale: true);
        add_tween.Add(tween);
    }

    /// <summary>
    /// 添加AINPC
    /// </summary>
    private void AddAINPC() {
        int site_index = GetEmpySiteIndex();
        // Seat 0 is reserved for the local player, and -1 means the room is full; both stop the
        // method.
        if (site_index <= 0)
            return;

        int level;
        int id;
        GetAILevelAndID(out level, out id);

        // The id has the form "AI_3_2" for config id 3 in seat 2. Sex and starCount are each 0 or
        // 1, because the integer Random.Range excludes its upper bound. The character equals the
        // room level.
        LC_PlayerInfo info = new LC_PlayerInfo() {
            id = string.Format("AI_{0}_{1}", id, site_index),
            name = GetAIName(site_index),
            sex = (Sex_Type)((UnityEngine.Random.Range(0, 2) == 0) ? 0 : 1),
            level = level,
            character = LC_PersistentData.Instance.RoomLevel,
            starCount = UnityEngine.Random.Range(0, 2),
            headIcon = LC_HeadIconManager.Instance.GetAIIconId(),
        };

        // OtherPlayerEnterSite looks up the first empty seat again, which is site_index because
        // nothing filled a seat in between. The AI enters in the Hold state.
        OtherPlayerEnterSite(info);

        //设置准备安全时间
        float _time = 0;
        if (!m_isFirstEnter) {
            _time = UnityEngine.Random.Range(0.2f, 0.5f);
        }
        // The ready delay is 0.2 to 0.5 seconds, or none on a first entry. The callback skips the
        // ready step if the room was hidden meanwhile. When the last seat becomes ready, it calls
        // StopAddAINPC, which ends the chain.
        DOVirtual.DelayedCall(_time, delegate () {
            if (transform.GetChild(0).gameObject.activeSelf) {
                sites[site_index].InitSiteState(Site_State.Ready);
                if (!HaveEmpySite()) {
                    StopAddAINPC();
                }
            }
        }, ignoreTimeScale: true).SetAutoKill();
    }

    /// <summary>
    /// 随机获取一个AI的bigLevle和ConfigID
    /// </summary>
    private void GetAILevelAndID(out int level, out int id) {
        // level is the index of the first config whose big_level equals RoomLevel, or 0 if none
        // matches, and id is that index plus one.
        level = 0;
        List<LC_LevelConfig> bigLevelConfig = SingleFrameworkWithPrefab<LC_GameHall>.Inst.levelManager.LevelConfig;
        for (int i = 0; i < bigLevelConfig.Count; i++) {
            if (bigLevelConfig[i].big_level == LC_PersistentData.Instance.RoomLevel) {
                level = i;
                break;
            }
        }
        id = level + 1;
        // Example: with a streak of 3 and a match at index 2, level becomes 3 and id 4. Above 5,
        // rooms 1 and 4 add 2 or 3, and only level is clamped to 0 to 13. Other rooms add 2, and a
        // streak below 2 keeps the base values.
        if (LC_PersistentData.Instance.ContinuityWin >= 2 && LC_PersistentData.Instance.ContinuityWin <= 5) {
            id += 1;
            level += 1;
        } else if (LC_PersistentData.Instance.ContinuityWin > 5) {
            if (LC_PersistentData.Instance.RoomLevel == 1 || LC_PersistentData.Instance.RoomLevel == 4) {
                int _addLevel = UnityEngine.Random.Range(2, 4);
                id += _addLevel;
                level += _addLevel;
                level = Mathf.Clamp(level, 0, 13);
            } else {
                id += 2;
                level += 2;
            }
        }
    }

    /// <summary>
    /// 停止添加AINPC
    /// </summary>
    private void StopAddAINPC() {
        if (add_tween != null) {
            for (int i = 0; i < add_tween.Count; i++) {
                var item = add_tween[i];
                if (item != null) {
                    item.Kill();
                }
            }
            add_tween.Clear();
        }

        if (setReady_tween != null) {
            for (int i = 0; i < setReady_tween.Count; i++) {
                var item = setReady_tween[i];
                if (item != null) {
                    item.Kill();
                }
            }
            setReady_tween.Clear();
        }

        //第一次进房间，人物进场完成后开始游戏
        if (m_isFirstEnter) {
            BeginGame();

            m_isFirstEnter = false;
        }
    }

    /// <summary>
    /// 获取一个AINPC的名字
    /// </summary>
    private string GetAIName(int site_index) {
        // Each seat draws from its own slice of the list. Example with 30 names: seat 1 uses
        // [0,10), seat 2 uses [10,19) and seat 3 uses [19,30). The upper bound is excluded.
        int start = 0;
        int end = AI_nameList.Count;
        if (site_index == 1) {
            end = Mathf.FloorToInt(end / 3);
        } else if (site_index == 2) {
            start = Mathf.FloorToInt(end / 3);
            end = start * 2 - 1;
        } else if (site_index == 3) {
            start = Mathf.FloorToInt(end / 3) * 2 - 1;
        }
        int _randomId = UnityEngine.Random.Range(start, end);
        string _name = AI_nameList[_randomId].value;
        // An empty CSV entry falls back to a fixed default name.
        _name = string.IsNullOrEmpty(_name) ? "小糖果" : _name;
        return _name;
    }

    /// <summary>
    /// 玩家加入房间
    /// </summary>
    public void OtherPlayerEnterSite(LC_PlayerInfo info) {
        // The join sound plays before the newcomer takes the lowest-numbered empty seat in the
        // Hold state.
        int index = GetEmpySiteIndex();
        PlayAddPlayerEffect();
        sites[index].SetPlayer(info, Site_Type.Other, Site_State.Hold);
    }

    public void PlayAddPlayerEffect() {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(m_clips[1]);
    }

    public void PlayDeletePlayerEffect() {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(m_clips[2]);
    }

    /// <summary>
    /// 获取一个空的SiteIndex
    /// </summary>
    private int GetEmpySiteIndex() {
        // Seats are scanned in order, so the lowest empty index wins, and -1 means every seat is
        // taken.
        for (int i = 0; i < sites.Length; i++) {
            if (sites[i].IsEmpty()) {
                return i;
            }
        }
        return -1;
    }
    #endregion

    #region Btn_Begin_State
    /// <summary>
    /// 检测当前房间状态，设置Btn_Begin_State
    /// 延迟一帧检测
    /// </summary>
    public IEnumerator CheckBtn_Begin_State() {
        // Only local games touch the button. Begin is set only when no seat is empty and every
        // seat reports ready; otherwise the state is Hold.
        yield return null;
        if (SingleFrameworkWithPrefab<LC_GameHall>.Instance.isLoclGame) {
            if (HaveEmpySite()) {
                SetBtn_Begin_State(Btn_Begin_State.Hold);
            } else {
                bool _isAllReady = true;
                for (int i = 0; i < sites.Length; i++) {
                    if (!sites[i].IsReady()) {
                        _isAllReady = false;
                        break;
                    }
                }
                if (_isAllReady) {
                    SetBtn_Begin_State(Btn_Begin_State.Begin);
                } else {
                    SetBtn_Begin_State(Btn_Begin_State.Hold);
                }
            }
        }
    }

    /// <summary>
    /// 设置btn_state
    /// </summary>
    private void SetBtn_Begin_State(Btn_Begin_State state) {
        // The previous state's child is hidden before the new one is shown. current_btn_state
        // starts as Begin, the enum default, so the first call hides child 0.
        btn_Begin.transform.GetChild((int)current_btn_state).gameObject.SetActive(false);
        current_btn_state = state;
        btn_Begin.transform.GetChild((int)current_btn_state).gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// 设置BtnChangeCharacter位置
    /// </summary>
    private void SetBtn_ChangeCharacter_State() {
        // The button moves under the second child of the self seat at offset (110, 92) and follows
        // seat 0. This needs self_site, which SelfEnterSite sets just before calling it.
        btn_ChangeCharacter.transform.SetParent(self_site.transform.GetChild(1));
        btn_ChangeCharacter.transform.localPosition = new Vector3(110f, 92f, 0f);
    }

    /// <summary>
    /// 检测是否有空位
    /// </summary>
    private bool HaveEmpySite() {
        return !(GetEmpySiteIndex() == -1);
    }

    /// <summary>
    /// 检测是否为自己
    /// </summary>
    private bool IsSelf(LC_PlayerInfo _playerInfo) {
        // Identity is decided by comparing ids with the persisted SelfInfo.
        return _playerInfo.id == LC_PersistentData.Instance.SelfInfo.id;
    }
}
