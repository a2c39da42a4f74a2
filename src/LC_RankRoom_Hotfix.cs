/*
 * Runs the end-of-match result screen, which moves through three panels in turn: the ranking
 * (panel1), the rank-level and star change (panel2) and a character unlock page (panel3). InitRoom
 * must run after Init. It fills the rank sites, scores energy and best time, and records the level
 * change in setLevelType. Btn_goto_OnClick then starts a timed chain through DOTween delayed
 * calls: InitPanel2Star, then SetPanel2Star, then the star or level animation, then
 * SetPanel2Level, which shows the buttons again. setLevelType and isInitPanel2 are shared by all
 * the panel2 steps. They decide whether InitPanel2Star draws the state before or after the match.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.EventSystems;
using GameFramework.GameStructure;

///rank 排行榜
public partial class LC_RankRoom : SingleFrameworkWithPrefab<LC_RankRoom>
{
    /// <summary>
    /// Clips are picked by index: 0 big-level up, 1 big-level down, 2 level-up finish, 3 panel3
    /// entry, 4 star collapse, 5 energy arrival. The array therefore needs at least six entries.
    /// </summary>
    [SerializeField]
    AudioClip[] m_clips;
    #region initComponent

    Text txt_time;
    Text txt_best;
    Text txt_energy;

    Transform tobj_sites;

    Transform trans_panel1;
    /// <summary>
    /// World position of this transform is where every energy effect image flies to.
    /// </summary>
    Transform trans_energyTarget;//玩家头像
    Transform trans_energyEffect;//光效
    Transform trans_finishIcons;//未完成人物标识

    /// <summary>
    /// Indexed by LC_RankSiteInfo.rank rather than by array order, so ranks must fall in 0..3.
    /// </summary>
    LC_RankSite[] sites;
    //点赞动画
    SkeletonGraphic m_ani_lightRanke;

    Transform tobj_panel2;
    Transform tobj_star; // star 父物体
    LC_LevelIcon m_levelIcon;
    LC_LevelItem m_levelItem;
    SkeletonGraphic ani_level; //晋级动画城
    SkeletonGraphic ani_level_2; //晋级动画降
    SkeletonGraphic ani_halo; //晋级动画城
    /// <summary>
    /// Fixed at three slots, so the star parent may have at most three children or InitComponent
    /// indexes past the end.
    /// </summary>
    SkeletonGraphic[] ani_stars; //3颗星动画

    Transform tobj_panel3;
    SkeletonGraphic m_ani_lightBackground;
    Transform tobj_title;
    Transform tobj_character;
    LC_SkillInfo m_skillInfo;

    LC_LevelManager level_Manager;
    LC_Character character;
    LC_RankSiteInfo[] m_rank_infos;
    /// <summary>
    /// Holds only the most recently scheduled repeat of PlayCheer, which is the one StopCheer must
    /// kill to break the loop.
    /// </summary>
    Tween m_cheerTween;
    const int m_cheerInterval = 5;
    /// <summary>
    /// Stays -1 until InitRoom finds the local player's entry; it is later passed to the share
    /// panel.
    /// </summary>
    int self_rank = -1;
    /// <summary>
    /// False until panel2 is first opened; while false, InitPanel2Star rolls the display back to
    /// the state before the match.
    /// </summary>
    bool isInitPanel2;
    /// <summary>
    /// Set by CheckLexvel once per InitRoom, then read by the button label, Btn_goto2_OnClick and
    /// every panel2 animation step.
    /// </summary>
    SetLevelType setLevelType;

    enum SetLevelType
    {
        Default = 0,
        AddStar = 1,
        MinusStar = 2,
        AddLevel = 3,
        AddBigLevel = 4,
        MinusLevel = 5,
        MinusBigLevel = 6,
    }

    /// <summary>
    /// Components must be looked up before events are bound, because BindingEvent attaches to the
    /// button objects InitComponent finds.
    /// </summary>
    public override void Init()
    {

        InitComponent();
        BindingEvent();
        level_Manager = LC_GameHall.Instance.levelManager;

    }
    /// <summary>
    /// Everything is found by child name or child index, so renaming or reordering the prefab
    /// hierarchy breaks these lookups. Transform.Find returns null for a missing name, and the
    /// chained call then throws.
    /// </summary>
    void InitComponent()
    {
        trans_panel1 = transform.Find("panel1");
        tobj_panel2 = transform.Find("panel2");
        tobj_panel3 = transform.Find("panel3");

        trans_energyTarget = trans_panel1.Find("energy").GetChild(0);
        trans_energyEffect = trans_panel1.Find("energyEffect");
        trans_finishIcons = trans_panel1.Find("finishIcons");

        txt_time = trans_panel1.Find("t_time").GetComponent<Text>();
        txt_best = trans_panel1.Find("t_best").GetComponent<Text>();
        txt_energy = trans_panel1.Find("t_energy").GetComponent<Text>();
        tobj_sites = trans_panel1.Find("sites");
        btn_goto = trans_panel1.Find("btn_goto").gameObject;
        btn_share = trans_panel1.Find("btn_share").gameObject;
        m_ani_lightRanke = trans_panel1.Find("ani_light").GetComponent<SkeletonGraphic>();
        m_obj_liHua = trans_panel1.Find("lihua").gameObject;

        #region panel2
        ani_level = tobj_panel2.Find("level").GetComponent<SkeletonGraphic>();
        m_levelIcon = ani_level.transform.GetComponent<LC_LevelIcon>();
        // Child 1 of the level icon is the level item, and children 2 and 3 are the two level-up
        // overlays used by the panel2 animations.
        m_levelItem = m_levelIcon.transform.GetChild(1).GetComponent<LC_LevelItem>();
        obj_levelUp = m_levelIcon.transform.GetChild(2).gameObject;
        obj_levelUp2 = m_levelIcon.transform.GetChild(3).gameObject;
        ani_level_2 = tobj_panel2.Find("level_2").GetComponent<SkeletonGraphic>();
        ani_halo = tobj_panel2.Find("halo").GetComponent<SkeletonGraphic>();
        tobj_star = ani_level.transform.Find("star");
        ani_stars = new SkeletonGraphic[3];
        for (int i = 0; i < tobj_star.childCount; i++)
        {
            SkeletonGraphic ani_star = tobj_star.GetChild(i).GetComponent<SkeletonGraphic>();
            ani_stars[i] = ani_star;
        }
        btn_goto_2 = tobj_panel2.Find("btn_goto").gameObject;
        btn_share_2 = tobj_panel2.Find("btn_share").gameObject;
        #endregion panel2

        // Four rank slots; the loop below fills one per child of "sites".
        sites = new LC_RankSite[4];
        for (int i = 0; i < tobj_sites.childCount; i++)
        {
            LC_RankSite rankSite = tobj_sites.GetChild(i).GetComponent<LC_RankSite>();
            sites[i] = rankSite;
        }

        #region panel3
        btn_goto_3 = tobj_panel3.Find("btn_goto").gameObject;
        btn_login = tobj_panel3.Find("btn_login").gameObject;
        tobj_title = tobj_panel3.Find("titles");
        tobj_character = tobj_panel3.Find("character");
        m_skillInfo = tobj_panel3.Find("skillInfo").GetComponent<LC_SkillInfo>();
        m_ani_lightBackground = tobj_panel3.transform.Find("ani").GetComponent<SkeletonGraphic>();
        #endregion panel3
    }

    /// <summary>
    /// Handlers fire on pointer down, not on release.
    /// </summary>
    void BindingEvent()
    {
        C_EventTrigger.Add_PointEvent(btn_goto, C_TriggerType_Point.PointerDown, p => Btn_goto_OnClick());
        C_EventTrigger.Add_PointEvent(btn_share, C_TriggerType_Point.PointerDown, p => Btn_Share_OnClick());
        C_EventTrigger.Add_PointEvent(btn_goto_2, C_TriggerType_Point.PointerDown, p => Btn_goto2_OnClick());
        C_EventTrigger.Add_PointEvent(btn_share_2, C_TriggerType_Point.PointerDown, p => Btn_Share_2_OnClick());
        C_EventTrigger.Add_PointEvent(btn_goto_3, C_TriggerType_Point.PointerDown, p => BackGameRoom());
        C_EventTrigger.Add_PointEvent(btn_login, C_TriggerType_Point.PointerDown, p => Btn_login_OnClick());
    }


    /// <summary>
    /// Resets the screen to panel1, then updates the win streak, sites, time, energy, best time,
    /// level state and unlock progress. It finishes by starting the cheer loop, uploading the
    /// result and requesting fresh rank data.
    /// </summary>
    public void InitRoom(LC_RankSiteInfo[] _rank_infos, bool win = true, List<int[]> questionDatas = null)
    {
        LC_GameHall.Instance.SetClickEffect(true);

        // Returns any characters still held from a previous result before the sites are filled
        // again.
        ReclaimCharacter();
        m_rank_infos = _rank_infos;
        trans_panel1.gameObject.SetActive(true);
        tobj_panel2.gameObject.SetActive(false);
        tobj_panel3.gameObject.SetActive(false);
        // Win streak: a win adds one to the stored streak, and a loss resets it to zero.
        LC_PersistentData.Instance.ContinuityWin = win ? LC_PersistentData.Instance.ContinuityWin + 1 : 0;

        int self_time = 0;
        for (int i = 0; i < _rank_infos.Length; i++)
        {
            LC_RankSiteInfo info = _rank_infos[i];
            // Each entry goes to the site at its own rank, so entry order does not matter.
            sites[info.rank].InitItem(info);
            // The local player is found by UID. If no entry matches, self_time stays 0 and
            // self_rank keeps its earlier value.
            if (info.playerInfo.id == Global.userInfo.UID)
            {
                self_time = info.time;
                self_rank = info.rank;
                //点赞动画
                m_ani_lightRanke.transform.SetParent(sites[self_rank].transform);
                // Places the like animation at a fixed offset inside the player's own site.
                m_ani_lightRanke.transform.localPosition = new Vector3(187f, -90f, 0);
                m_ani_lightRanke.AnimationState.SetAnimation(0, "chuxian", false);
                m_ani_lightRanke.AnimationState.AddAnimation(0, "idle", true, 0);
            }
            // Finish icons are named "1", "2", "3" after the entry's array index, not its rank.
            // Index 0 has no icon, and an icon shows when that entry did not win.
            if (i != 0)
            {
                trans_finishIcons.Find(i.ToString()).gameObject.SetActive(!info.isWin);
            }
        }
        txt_time.text = string.Format("{0}秒", self_time.ToString());

        // CheckEnergy must run before CheckBest. It compares against the stored best, which
        // CheckBest overwrites; in the other order a new best could never earn the bonus, and a
        // first win would not be seen as first.
        CheckEnergy(win, self_time);
        bool isNewBest = CheckBest(self_time);
        // Fills setLevelType, which the label choice below and all of panel2 depend on.
        CheckLexvel(win);
        LC_PersistentData.Instance.RoomProgressManager.SetProgressUnlock(win);
        // Same test as Btn_goto2_OnClick. When it holds, the button reads "继续" and leads to the
        // unlock panel rather than back to the room, so the two tests must stay in sync.
        if (setLevelType == SetLevelType.AddBigLevel && !LC_GameHall.Instance.GetCharcterUnlock(-1))
        {
            btn_goto_2.transform.GetChild(0).GetComponent<Text>().text = "继续";
        }
        else
        {
            btn_goto_2.transform.GetChild(0).GetComponent<Text>().text = "返回房间";
        }
        PlayCheer();
        LC_HttpMgr.Instance.UploadBestResult(self_time, win, questionDatas);
        MM_Messager.Instance.TriggerMessage(new Msg_GetRankData());
    }
    /// <summary>
    /// Timeline: the halo appears at 0.3 s. At 0.5 s the level icon appears at zero scale and grows
    /// to 5.5 over 0.3 s, and 1 s after that SetPanel2Star runs, about 1.8 s after the press. The
    /// panel2 buttons stay hidden until SetPanel2Level.
    /// </summary>
    void Btn_goto_OnClick()
    {
        StopCheer();
        trans_panel1.gameObject.SetActive(false);
        tobj_panel2.gameObject.SetActive(true);

        ani_level.gameObject.SetActive(false);

        ani_halo.AnimationState.SetAnimation(0, "idle2", false);
        ani_halo.AnimationState.AddAnimation(0, "idle", true, 0.0f);
        ani_halo.transform.localScale = Vector3.zero;
        DOVirtual.DelayedCall(0.3f, () =>
        {
            ani_halo.transform.localScale = Vector3.one;
            DOVirtual.DelayedCall(0.2f, () =>
            {
                ani_level.gameObject.SetActive(true);
                ani_level.transform.localScale = Vector3.zero;
                int bigLevel = 0;
                // On the first entry InitPanel2Star draws the pre-match state and returns its big
                // level. On later entries the pre-match big level is rebuilt from the current one,
                // e.g. current BigLevel 3 after AddBigLevel gives 2, so "idle-tanchu2" and "idle2"
                // play.
                if (!isInitPanel2)
                {
                    bigLevel = InitPanel2Star();
                    isInitPanel2 = true;
                }
                else
                {
                    bigLevel = LC_GameHall.Instance.selfLevelItem.BigLevel;
                    if (setLevelType == SetLevelType.AddBigLevel)
                    {
                        bigLevel--;
                    }
                    else if (setLevelType == SetLevelType.MinusBigLevel)
                    {
                        bigLevel++;
                        tobj_star.localScale = Vector3.zero;
                        m_levelItem.gameObject.SetActive(false);
                    }
                }

                // Animation names are built from the big level, so the skeleton needs an
                // "idle"/"idle-tanchu" pair for each big level.
                string idle_name = "idle" + bigLevel;
                string idle_tanchu_name = "idle-tanchu" + bigLevel;
                ani_level.AnimationState.SetAnimation(0, idle_tanchu_name, false);
                ani_level.AnimationState.AddAnimation(0, idle_name, false, 0f);
                ani_level.transform.DOScale(Vector3.one * 5.5f, 0.3f).OnComplete(() =>
                {
                    DOVirtual.DelayedCall(1.0f, SetPanel2Star);
                });
            });
        });
        btn_goto_2.SetActive(false);
        btn_share_2.SetActive(false);

    }
    /// <summary>
    /// A registered user goes straight to character selection, and BackGameRoom(true) skips the
    /// return to the room. Otherwise a login starts, and only its callback changes the button text;
    /// the panel stays open.
    /// </summary>
    void Btn_login_OnClick()
    {
        if (Global.userInfo.IsRegister)
        {
            LC_RankRoom.simpleHide();
            LC_SelectCharacter.simpleShow(transform.parent);
            LC_SelectCharacter.Instance.InitUI("rank");
            BackGameRoom(true);
        }
        else
        {
            LC_GameHall.Inst.Login(() =>
            {
                this.btn_login.GetComponentInChildren<Text>().text = "立即使用";
            });
        }
    }
    /// <summary>
    /// Leads to the unlock panel only on a big-level promotion whose unlock check returns false;
    /// otherwise returns to the room.
    /// </summary>
    void Btn_goto2_OnClick()
    {
        if (setLevelType == SetLevelType.AddBigLevel && !LC_GameHall.Instance.GetCharcterUnlock(-1))
        {
            GotoUnlockCharacter();
        }
        else
        {
            BackGameRoom();
        }
    }
    /// <summary>
    /// Always gives back characters and hides this screen. The room is restored only when not
    /// heading into character unlock.
    /// </summary>
    void BackGameRoom(bool isUnlockCharacter = false)
    {
        ReclaimCharacter();
        hide();
        if (!isUnlockCharacter)
        {
            LC_Room.Instance.BackRoom();
        }
    }
    /// <summary>
    /// Hands site characters and the panel3 character back to LC_GameHall. Nulling the field keeps
    /// a second call from returning the same character twice. The Unity bool check also treats a
    /// destroyed object as absent.
    /// </summary>
    void ReclaimCharacter()
    {
        for (int i = 0; i < sites.Length; i++)
        {
            LC_RankSite site = sites[i];
            site.ReclaimCharacter();
        }
        if (character)
        {
            LC_GameHall.Instance.ReclaimCharacter(character);
            character = null;
        }
    }

    /// <summary>
    /// Uses the current BigLevel, i.e. the one reached after promotion, for the skill info and the
    /// character shown. For registered users it switches the title, and it stores the unlock only
    /// when that big level is 1.
    /// </summary>
    void GotoUnlockCharacter()
    {
        tobj_panel2.gameObject.SetActive(false);
        tobj_panel3.gameObject.SetActive(true);
        AudioManager.Instance.PlayUIAudio(m_clips[3], AudioUIType.basics);
        int bigLevel = LC_GameHall.Instance.selfLevelItem.BigLevel;
        m_skillInfo.InitItem(bigLevel);

        m_ani_lightBackground.AnimationState.SetAnimation(0, "chuxian", false);
        m_ani_lightBackground.AnimationState.AddAnimation(0, "idle", true, 0);

        character = LC_GameHall.Instance.GetCharacter(bigLevel, LC_PersistentData.Instance.SelfInfo.sex, "idle");
        // Setting parent keeps world position, so local position and scale are reset right after
        // to sit the character at the anchor.
        character.transform.parent = tobj_character;
        character.transform.localPosition = Vector3.zero;
        character.transform.localScale = Vector3.one;
        if (Global.userInfo.IsRegister)
        {
            tobj_title.GetChild(0).gameObject.SetActive(false);
            tobj_title.GetChild(1).gameObject.SetActive(true);
            if (bigLevel == 1)
            {
                LC_PersistentData.Instance.SetCharcterUnlock(bigLevel);
            }
            this.btn_login.GetComponentInChildren<Text>().text = "立即使用";
        }
    }
    void Btn_Share_OnClick()
    {
        LC_Share.simpleShow(transform.parent);
        LC_Share.Instance.ShowRank(self_rank, m_rank_infos);
    }
    void Btn_Share_2_OnClick()
    {
        LC_Share.simpleShow(transform.parent);
        LC_Share.Instance.ShowLevel();

    }

    /// <summary>
    /// A stored best of 0 means no record and is treated as infinitely slow, so the first time
    /// always counts. Example: stored 0, time 42, gives new best 42. With stored 42, a time of 42
    /// is not new, and txt_best is then left unchanged.
    /// </summary>
    bool CheckBest(int time)
    {
        float best = LC_PersistentData.Instance.GetBest();
        best = best == 0 ? float.MaxValue : best;
        bool isNew = time < best;
        if (isNew)
        {
            LC_PersistentData.Instance.SetBest(time);
            txt_best.text = string.Format("{0}秒", time.ToString());
        }
        return isNew;
    }
    /// <summary>
    /// Snapshots the level, sends the star message, then re-reads selfLevelItem straight away. The
    /// result is only right if the message's handlers update selfLevelItem before TriggerMessage
    /// returns.
    /// </summary>
    void CheckLexvel(bool win)
    {
        int oldLevel = LC_GameHall.Instance.selfLevelItem.Level;
        U.L("CheckLexvel", LC_PersistentData.Instance.RoomLevel, LC_GameHall.Instance.selfLevelItem.BigLevel);
        #region 设置当前levelType  Set Star AddLevel
        setLevelType = SetLevelType.Default;
        if (win)
        {
            MM_Messager.Instance.TriggerMessage(new Msg_CountStar(Count_Type.Add));
            setLevelType = SetLevelType.AddStar;
        }
        else
        {
            int old_star = LC_GameHall.Instance.selfLevelItem.starCount;
            MM_Messager.Instance.TriggerMessage(new Msg_CountStar(Count_Type.Minus));
            int new_starCount = LC_GameHall.Instance.selfLevelItem.starCount;

            // A loss counts as MinusStar only if the star count really dropped, for example it
            // stays Default when already at zero.
            if (new_starCount < old_star)
            {
                setLevelType = SetLevelType.MinusStar;
            }
            else
            {
                setLevelType = SetLevelType.Default;
            }
        }
        int newLevel = LC_GameHall.Instance.selfLevelItem.Level;

        // A level change overrides the star type. Example: old level 4 with big_level 1 and new
        // level 5 with big_level 2 gives AddBigLevel; same big_level gives AddLevel. LevelConfig
        // is indexed by level.
        if (newLevel > oldLevel)
        {
            if (level_Manager.LevelConfig[newLevel].big_level > level_Manager.LevelConfig[oldLevel].big_level)
            {
                setLevelType = SetLevelType.AddBigLevel;
            }
            else
            {
                setLevelType = SetLevelType.AddLevel;
            }
        }
        else if (newLevel < oldLevel)
        {
            if (level_Manager.LevelConfig[newLevel].big_level < level_Manager.LevelConfig[oldLevel].big_level)
            {
                setLevelType = SetLevelType.MinusBigLevel;
            }
            else
            {
                setLevelType = SetLevelType.MinusLevel;
            }
        }
        #endregion
    }
    /// <summary>
    /// A loss earns 0. A win with no stored best earns LevelConfig[selfLevel].win. A later win
    /// earns 5, or 10 if it beats the best. Example: best 30 s, time 25 s gives +10; time 35 s
    /// gives +5.
    /// </summary>
    void CheckEnergy(bool win, float self_time)
    {
        float best = LC_PersistentData.Instance.GetBest();
        best = best == 0 ? float.MaxValue : best;
        bool isNew = self_time < best;

        int commonEnergy = 5;
        int bestEnergy = 10;
        int add_energy = 0;

        int selfLevel = LC_PersistentData.Instance.SelfInfo.level;
        if (win)
        {
            if (best == float.MaxValue)
            {
                add_energy = LC_GameHall.Instance.levelManager.LevelConfig[selfLevel].win;
            }
            else
            {
                add_energy = commonEnergy;
                if (isNew)
                {
                    add_energy = bestEnergy;
                }
            }
        }
        // The amount is shown at once, but the fly-in effect runs only after the server call's
        // callback.
        txt_energy.text = string.Format("+{0}", add_energy);
        LC_HttpMgr.Instance.PostAddEnergy(add_energy, () =>
        {
            AddEnergy();
        });
    }

    /// <summary>
    /// Refreshes level data, then 0.5 s later launches five effect images 0.3 s apart.
    /// trans_energyEffect needs at least five children.
    /// </summary>
    void AddEnergy()
    {
        DataManager.Instance.GetKekeLevelData(LC_GameHall.Inst.UpateSelfUI);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            for (int i = 0; i < 5; i++)
            {
                Image obj = trans_energyEffect.GetChild(i).GetComponent<Image>();
                PlayEnergyEffect(obj, i * 0.3f);
            }
        });
    }
    /// <summary>
    /// Each image resets to the centre and, after its delay, flies to the avatar in 0.5 s; OnPlay
    /// makes it visible only once the delay ends. On arrival it grows to 2.5 and fades out over 0.2
    /// s after 0.1 s, then is hidden. The sound plays only if panel1 is still showing.
    /// </summary>
    void PlayEnergyEffect(Image _image, float _delay)
    {
        _image.color = Color.white;
        _image.transform.localScale = Vector3.one;
        _image.transform.localPosition = Vector3.zero;
        _image.transform.DOMove(trans_energyTarget.position, 0.5f).OnPlay(() =>
        {
            _image.gameObject.SetActive(true);
        }).OnComplete(() =>
        {
            if (trans_panel1.gameObject.activeSelf)
            {
                AudioManager.Instance.PlayUIAudio(m_clips[5], AudioUIType.basics);
            }
            _image.transform.DOScale(Vector3.one * 2.5f, 0.2f);
            _image.DOFade(0f, 0.2f).SetDelay(0.1f).OnComplete(() =>
            {
                _image.gameObject.SetActive(false);
            });
        }).SetDelay(_delay);
    }

    /// <summary>
    /// While isInitPanel2 is false, it undoes setLevelType to draw the pre-match level and stars.
    /// Example: AddStar with 2 stars draws 1; MinusStar with 1 draws 2. After that flag is set, it
    /// draws the current level and stars, which the animations use once they finish. Returns the
    /// big level of the level drawn.
    /// </summary>
    int InitPanel2Star()
    {
        int level = LC_GameHall.Instance.selfLevelItem.Level;
        int star_count = LC_GameHall.Instance.selfLevelItem.starCount;
        U.L(setLevelType, "===level===========star_count", level, star_count);
        if (!isInitPanel2)
        {

            switch (setLevelType)
            {
                case SetLevelType.AddStar:
                    star_count -= 1;
                    star_count = Mathf.Max(star_count, 0);
                    break;
                // Checks the big level of the current level before stepping back one, whereas
                // AddBigLevel below checks the previous level after stepping back.
                case SetLevelType.AddLevel:
                    if (level_Manager.LevelConfig[level].big_level == 0)
                    {
                        star_count = 1;
                    }
                    else
                    {
                        star_count = 2;
                    }
                    level -= 1;
                    star_count = Mathf.Max(star_count, 0);
                    break;
                case SetLevelType.AddBigLevel:
                    level -= 1;
                    if (level_Manager.LevelConfig[level].big_level == 0)
                    {
                        star_count = 1;
                    }
                    else
                    {
                        star_count = 2;
                    }
                    break;
                case SetLevelType.MinusStar:
                    star_count += 1;
                    break;
                case SetLevelType.MinusLevel:
                    level += 1;
                    star_count = 0;
                    break;
                // The star count is left as is, but the stars and level item are hidden until
                // MinusBigLevelAni shows them again.
                case SetLevelType.MinusBigLevel:
                    level += 1;
                    tobj_star.localScale = Vector3.zero;
                    m_levelItem.gameObject.SetActive(false);
                    break;
            }
        }
        U.L("===level===========star_count", level, star_count);
        m_levelIcon.Init(level, star_count);
        return level_Manager.LevelConfig[level].big_level;

    }
    /// <summary>
    /// Animates the change held in setLevelType using the current star count. SetPanel2Level is
    /// always scheduled 1.5 s later, at the end of this method.
    /// </summary>
    void SetPanel2Star()
    {
        #region  var
        float t_delayTime = 1.5f;
        int star_count = LC_GameHall.Instance.selfLevelItem.starCount;
        #endregion
        U.L("==============SetPanel2Star===========", setLevelType);
        switch (setLevelType)
        {
            case SetLevelType.AddStar:          //加星
            case SetLevelType.AddLevel:         //加等级
            case SetLevelType.AddBigLevel:      //加大等级
                int level = LC_GameHall.Instance.selfLevelItem.Level;
                int old_level = level - 1;
                // A count of zero after a win means the win rolled over to a new level. The star
                // to light is then slot 1 when either level has big_level 0, otherwise slot 2.
                // Otherwise the newly earned star is slot count-1, e.g. 1→2 lights ani_stars[1].
                if (star_count == 0)
                {
                    if (level_Manager.LevelConfig[level].big_level == 0 || level_Manager.LevelConfig[old_level].big_level == 0)
                    {
                        star_count = 1;
                    }
                    else
                    {
                        star_count = 2;
                    }
                    string up_ani_name = string.Empty;
                    string idle_ani_name = string.Empty;
                    // For a big-level promotion, the old big level's idle frame is shown first.
                    // One second later the "up" animation of the new big level plays, and the view
                    // is redrawn 1.2 s after that.
                    if (setLevelType == SetLevelType.AddBigLevel)
                    {
                        up_ani_name = "up" + LC_GameHall.Instance.selfLevelItem.BigLevel;
                        idle_ani_name = "idle" + LC_GameHall.Instance.selfLevelItem.BigLevel;
                        ani_level.AnimationState.SetAnimation(0, "idle" + (LC_GameHall.Instance.selfLevelItem.BigLevel - 1), false);
                    }
                    DOVirtual.DelayedCall(1.0f, () =>
                    {
                        if (setLevelType == SetLevelType.AddBigLevel)
                        {

                            ani_level.AnimationState.SetAnimation(0, up_ani_name, false);
                            ani_level.AnimationState.AddAnimation(0, idle_ani_name, false, 0);
                            GameManager.Instance.PlayEffect(m_clips[0], 1, 1);
                            tobj_star.localScale = Vector3.zero;
                            m_levelItem.gameObject.SetActive(false);
                            t_delayTime = 2f;
                            DOVirtual.DelayedCall(1.2f, () =>
                            {
                                InitPanel2Star();
                                DOVirtual.DelayedCall(0.2f, () =>
                                {
                                    tobj_star.localScale = Vector3.one * 0.17f;
                                    m_levelItem.gameObject.SetActive(true);
                                });
                            });
                        }
                        else if (setLevelType == SetLevelType.AddLevel)
                        {
                            PlayLevelUpEffect();
                            t_delayTime = 2;
                        }
                        else
                        {
                            obj_levelUp.SetActive(true);
                            InitPanel2Star();
                            DOVirtual.DelayedCall(2, () =>
                            {
                                obj_levelUp.SetActive(false);
                            });
                        }
                    });
                }
                else
                {
                    star_count -= 1;
                }
                // On the last level no star animates. Instead, unless the move was a big-level
                // promotion, the level-up overlay shows for 2 s while the current state is drawn.
                if (!level_Manager.IsLastLevel(level))
                {
                    ani_stars[star_count].AnimationState.AddAnimation(0, "xing", false, 0);
                    ani_stars[star_count].AnimationState.SetAnimation(0, "jia", false);
                }

                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameOverAudio[3], 1, 1);
                if (level_Manager.IsLastLevel(level) && setLevelType != SetLevelType.AddBigLevel)
                {
                    obj_levelUp.SetActive(true);
                    InitPanel2Star();
                    DOVirtual.DelayedCall(2, () =>
                    {
                        obj_levelUp.SetActive(false);
                    });
                }
                break;
            case SetLevelType.MinusStar:
                // After a loss the current count equals the index of the lost star, e.g. 2→1
                // animates ani_stars[1].
                ani_stars[star_count].AnimationState.SetAnimation(0, "jian", false);
                ani_stars[star_count].AnimationState.AddAnimation(0, "kong", false, 0);
                break;
            case SetLevelType.MinusLevel:
                DOVirtual.DelayedCall(0.5f, MinusLevelAni);
                break;
            case SetLevelType.MinusBigLevel:
                MinusBigLevelAni();
                break;
        }
        DOVirtual.DelayedCall(t_delayTime, SetPanel2Level);
    }
    /// <summary>
    /// Stars drop 800 units down, each after a random start delay of up to 0.3 s. At 1 s the lower
    /// level is drawn with stars at zero scale, and from 1.5 s they grow back 0.2 s apart.
    /// </summary>
    void MinusLevelAni()
    {
        U.L("========MinusLevelAni==========");
        for (int i = 0; i < ani_stars.Length; i++)
        {
            Vector3 startPos = ani_stars[i].transform.localPosition;
            ani_stars[i].transform.DOLocalMoveY(-800, 0.5f).SetDelay(UnityEngine.Random.Range(0f, 0.3f));

        }
        DOVirtual.DelayedCall(1, () =>
        {
            InitPanel2Star();
            for (int i = 0; i < ani_stars.Length; i++)
            {
                ani_stars[i].transform.localScale = Vector3.zero;
            }
            DOVirtual.DelayedCall(0.5f, () =>
            {
                for (int i = 0; i < ani_stars.Length; i++)
                {
                    ani_stars[i].transform.DOScale(Vector3.one, 0.5f).SetDelay(i * 0.2f);
                }
            });
        });
        U.L("=========2=========");
    }
    /// <summary>
    /// Swaps the level icon for the second skeleton to play the fall. After 0.5 s it redraws the
    /// current state and plays "down2"; 0.9 s later it swaps back, and 0.2 s after that the stars
    /// and level item return at 0.17 scale.
    /// </summary>
    void MinusBigLevelAni()
    {
        ani_level.AnimationState.SetAnimation(0, "idle2", true);
        ani_level_2.gameObject.SetActive(true);
        ani_level.gameObject.SetActive(false);
        ani_level_2.AnimationState.SetAnimation(0, "idle3", true);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            InitPanel2Star();
            ani_level_2.AnimationState.SetAnimation(0, "down2", false);
            ani_level_2.AnimationState.AddAnimation(0, "idle2", true, 0);
            GameManager.Instance.PlayEffect(m_clips[1], 1, 1);
            DOVirtual.DelayedCall(0.9f, () =>
            {
                ani_level_2.gameObject.SetActive(false);
                ani_level.gameObject.SetActive(true);
                DOVirtual.DelayedCall(0.2f, () =>
                {
                    tobj_star.localScale = Vector3.one * 0.17f;
                    m_levelItem.gameObject.SetActive(true);
                });
            });
        });
    }

    /// <summary>
    /// The last step of panel2: it plays the level-up clip on promotions and brings the panel2
    /// buttons back.
    /// </summary>
    void SetPanel2Level()
    {
        switch (setLevelType)
        {
            case SetLevelType.AddLevel:
            case SetLevelType.AddBigLevel:
                AudioManager.Instance.PlayUIAudio(m_clips[2], AudioUIType.basics);
                break;
            case SetLevelType.MinusLevel:

                break;
            case SetLevelType.MinusBigLevel:
                break;
        }
        btn_goto_2.SetActive(true);
        btn_share_2.SetActive(true);
    }

    /// <summary>
    /// Each call shows the confetti for 4 s and calls itself again at 5 s, giving 4 s on and 1 s
    /// off. Only the newest repeat is kept in m_cheerTween.
    /// </summary>
    void PlayCheer()
    {
        m_obj_liHua.SetActive(true);
        m_cheerTween = DOVirtual.DelayedCall(5, () =>
        {
            PlayCheer();
        });
        DOVirtual.DelayedCall(4, () =>
        {
            m_obj_liHua.SetActive(false);
        });
    }
    /// <summary>
    /// Killing the stored tween breaks the repeat chain; the confetti is hidden at once.
    /// </summary>
    void StopCheer()
    {
        if (m_cheerTween != null)
        {
            m_obj_liHua.SetActive(false);
            m_cheerTween.Kill();
        }
    }

    /// <summary>
    /// Reads level and stars at call time. Stars slide to x 0 in 0.25 s, then empty, vanish, play a
    /// sound and show the level-up overlay. At 1 s the level item doubles in size and the icon
    /// redraws the new level. The second overlay then sweeps from -38 to 38 over 1 s, and the item
    /// shrinks back with the stars restored.
    /// </summary>
    void PlayLevelUpEffect()
    {
        int level = LC_GameHall.Instance.selfLevelItem.Level;
        int starCount = LC_GameHall.Instance.selfLevelItem.starCount;
        float t_aniTime = 0.25f;
        for (int i = 0; i < ani_stars.Length; i++)
        {
            SkeletonGraphic tmp = ani_stars[i];
            tmp.transform.DOLocalMoveX(0, t_aniTime).OnComplete(() =>
            {
                tmp.AnimationState.SetAnimation(0, "kong", false);
                tmp.transform.localScale = Vector3.zero;
                GameManager.Instance.PlayEffect(m_clips[4], 1, 1);
                if (!obj_levelUp.activeSelf)
                {
                    obj_levelUp.SetActive(true);
                }
            });
        }
        DOVirtual.DelayedCall(t_aniTime * 4, () =>
        {
            Vector3 startScale = m_levelItem.transform.localScale;
            m_levelItem.transform.DOScale(startScale * 2, t_aniTime).OnComplete(() =>
            {
                m_levelIcon.Init(level, starCount);
                obj_levelUp2.SetActive(true);
                obj_levelUp2.transform.localPosition = new Vector3(-38f, -36f, 0);
                obj_levelUp2.transform.DOLocalMoveX(38f, 1f).OnComplete(() =>
                {
                    obj_levelUp2.SetActive(false);
                }).SetDelay(0.2f);
                m_levelItem.transform.DOScale(startScale, t_aniTime).OnComplete(() =>
                {
                    for (int i = 0; i < ani_stars.Length; i++)
                    {
                        ani_stars[i].transform.localScale = Vector3.one;
                    }
                    obj_levelUp.SetActive(false);
                });
            });
        });
    }
    #endregion private method
}
