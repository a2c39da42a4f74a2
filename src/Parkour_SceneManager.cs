/*
 * Sets up a four-seat parkour quiz race, runs it, and hands the results to the hall's rank room
 * when it ends. Awake resets the shared ParkourGlobalData, decides whether the guide is needed,
 * and caches the scene transforms and track roots. Start then loads skills, fills the question
 * pool, spawns one role object per seat, and generates the item segments that set the total track
 * length; after a delay it plays the entry run. A PGMsg_GameState message with "BeginGame" starts
 * play after the UI countdown, which turns on camera follow and AI answering. GameOver kills every
 * tween, unloads the game scene and builds the ranking from each role's data. Almost all state
 * lives in ParkourGlobalData, so Start's call order matters: the questions must exist before the
 * track is sized.
 */
using DG.Tweening;
using GameFramework.Messaging;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Name：梦幻体育
/// Code: Parkour
/// </summary>
public partial class Parkour_SceneManager : SingleFramework<Parkour_SceneManager>
{
    #region 测试参数

    /// <summary>
    /// Awake sets isTest back to false, so the test branches below run only if isTest is set to
    /// true again before Start.
    /// </summary>
    [Header("加载人物测试数据")]
    public bool isTest;
    /// <summary>
    /// Used as the level for the question CSV lookup in test mode, in place of the saved room
    /// progress.
    /// </summary>
    [Header("测试--关卡等级"), Range(0, 24)]
    public int Test_Level;
    [Header("测试--房间ID"), Range(0, 4)]
    public int Test_RoomID;
    [Header("测试--难易程度"), Range(0, 2)]
    public int Test_Grade;
    /// <summary>
    /// In test mode these IDs replace the CSV result and the weights are cleared, so no question
    /// weights are stored.
    /// </summary>
    public List<int> testQuestionIDs;
    #endregion

    #region 主场景
    //AI等级
    public string AILevel { get; private set; }
    /// <summary>
    /// True when the persisted Guide value is below 2; BeginGame then plays guide step 1 unless a
    /// guide is already running.
    /// </summary>
    public bool isNeedGuide { get; set; }
    #region Inspector设置
    public Camera _camera2D;
    /// <summary>
    /// Turned on in BeginGame; LateUpdate moves the camera only while this is true and a player
    /// controller exists.
    /// </summary>
    public bool _isCameraFollow;
    /// <summary>
    /// 元音库集合
    /// </summary>
    public List<AudioClip> effectClips = new List<AudioClip>();
    #endregion

    #region 路径变量
    //初始化的赛道父集合物体
    private Transform _transPaths;
    /// <summary>
    /// All of these paths are resolved with transform.Find relative to this object, so the
    /// hierarchy under Game2D must match them.
    /// </summary>
    private const string _str_transPaths = "Game2D/Paths";
    //除玩家以外的物体父集合物体
    private const string _str_otherItemObj = "Game2D/Items/OtherItem";
    public GameObject OtherItemObj { get { return _otherItemObj; } set { _otherItemObj = value; } }
    //玩家模型父级
    private const string _str_playerItemObj = "Game2D/Items/PlayerItem";
    public GameObject PlayerItemObj { get { return _playerItemObj; } set { _playerItemObj = value; } }
    //关键点赛道线父级
    private Transform _transLineGroup;
    private const string _str_transLineGroup = "Game2D/LineGroup";
    //赛道根目录信息集合
    private List<Transform> list_paths = new List<Transform>();
    /// <summary>
    /// One entry per child of Game2D/Paths, in sibling order, filled once in InitSceneInfo.
    /// </summary>
    public List<Transform> List_paths { get { return list_paths; } }
    #endregion
    #region 初始化
    protected override void Awake()
    {
        base.Awake();
        // The reset runs before anything fills the global lists and dictionaries, because the
        // later steps only Add to them, and Add on dics_QuestionBank would throw on a repeated
        // key.
        this.isNeedGuide = false;
        ParkourGlobalData.RestGlobalValue();
        this.isTest = false;
        Debug.Log("Any other platform");
        if (isTest == false)
        {
            // A Guide value of 0 or 1 means the guide still has to be shown.
            if (LC_PersistentData.Instance.Guide < 2)
            {
                this.isNeedGuide = true;
            }
        }
        // Transforms must be cached before InitSceneInfo reads _transPaths and before Start spawns
        // roles and lines.
        FindTransform();
        InitSceneInfo();
    }
    protected override void Start()
    {
        base.Start();
        // The steps below run in this order because each one reads what the step before it stored:
        // skills, then questions, then roles, then the track size that the roles' delayed EndLine
        // placement uses.
        SingleFramework<ParkourLoadSceneData>.Instance.SetSceneInfo();
        AddMessagerListener();
        GetSkillDics();
        GetSceneQuestions();
        GetListRoleByLC();
        CreatGamePath();
        // The entry run starts 0.75 s after Start, and RoleRunAnim adds another 0.75 s before its
        // sound plays.
        DOVirtual.DelayedCall(0.75f, () =>
        {
            RoleRunAnim();
        });
    }
    /// <summary>
    /// Runs after the Update calls, so the camera trails the player's position for this frame;
    /// SmoothDamp keeps its state in velocityV3 between frames, and smoothTime 0.36 is roughly how
    /// long it takes to catch up.
    /// </summary>
    private void LateUpdate()
    {
        if (this._isCameraFollow && ParkourGlobalData.nowPlayerCtrl != null)
        {
            this._camera2D.transform.position = Vector3.SmoothDamp
                (
                this._camera2D.transform.position,
                ParkourGlobalData.nowPlayerCtrl.transform.position + this.offsetV3,
                ref this.velocityV3,
                this.smoothTime
                );
        }
    }
    /// <summary>
    /// Unregistering stops the messager from calling Msg_GameStateCtrl on a destroyed manager.
    /// </summary>
    private void OnDestroy()
    {
        RemoveMessageListener();
    }

    private void AddMessagerListener()
    {
        SingleFramework<MM_Messager>.Instance.AddListener<PGMsg_GameState>(Msg_GameStateCtrl);
    }
    private void RemoveMessageListener()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<PGMsg_GameState>(Msg_GameStateCtrl);
    }
    /// <summary>
    /// 查找场景组件
    /// </summary>
    private void FindTransform()
    {
        // Find returns null for a missing path, so the .gameObject calls below throw if the Items
        // children are absent.
        _transPaths = transform.Find(_str_transPaths);
        _otherItemObj = transform.Find(_str_otherItemObj).gameObject;
        _playerItemObj = transform.Find(_str_playerItemObj).gameObject;
        _transLineGroup = transform.Find(_str_transLineGroup);
    }
    /// <summary>
    /// 初始化场景数据
    /// </summary>
    private void InitSceneInfo()
    {
        // Nothing clears list_paths first, so it must be filled only once per instance.
        for (int i = 0; i < _transPaths.childCount; i++)
        {
            list_paths.Add(_transPaths.GetChild(i));
        }
    }
    /// <summary>
    /// 初始化技能数据
    /// </summary>
    private void GetSkillDics()
    {
        // Turns every skill CSV row into a Model_Skill; each int flag becomes true for any
        // non-zero value and false only for 0.
        Model_Skill temp;
        string[] ss;
        foreach (var item in SingleFramework<ParkourCsv_SkillInfo>.Instance.configDics)
        {
            temp = new Model_Skill
            {
                sk_ID = item.Value.Sk_id,
                sk_Name = item.Value.Sk_name,
                sk_CD = item.Value.Sk_cd,
                sk_Cost = item.Value.Sk_cost,
                sk_Duration = item.Value.Sk_duration,
                sk_IsOverlay = item.Value.Sk_isOverlay == 0 ? false : true,
                sk_IsCanRelieve = item.Value.Sk_isCanRelieve == 0 ? false : true,
                sk_IsUseSelf = item.Value.Sk_isUseSelf == 0 ? false : true,
                sk_IsAOE = item.Value.Sk_isAOE == 0 ? false : true,
                sk_Type = item.Value.Sk_type,
                sk_Intro = item.Value.Sk_intro
            };
            ss = item.Value.Sk_type.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);

            // A repeated skill ID overwrites the earlier entry, so the last row read for an ID
            // wins.
            if (ParkourGlobalData.dics_skills.ContainsKey(temp.sk_ID))
            {
                ParkourGlobalData.dics_skills[temp.sk_ID] = temp;
            }
            else
            {
                ParkourGlobalData.dics_skills.Add(temp.sk_ID, temp);
            }
        }
    }
    /// <summary>
    /// 获取场景题库
    /// </summary>
    private void GetSceneQuestions()
    {
        // Bank IDs must be known before their question lists load, and those lists must exist
        // before GetOneQuestion draws from them.
        GetQuestionBankIds();//获取题库
        GetQuestionBankByRank();//获取真实题库

        // Draws AllQuestionCount questions, one per track stage, and creates a zeroed right/error
        // counter for each bank ID seen; later questions from the same bank reuse that counter.
        for (int i = 0; i < ParkourGlobalData.AllQuestionCount; i++)
        {
            QuestionInfo temp = SingleFramework<QuestionBank>.Instance.GetOneQuestion(false);
            ParkourGlobalData.list_questions.Add(temp);
            if (!ParkourGlobalData.dics_StatisticalQuestionData.ContainsKey(temp.questionBankID))
            {
                ParkourGlobalData.dics_StatisticalQuestionData.Add(temp.questionBankID,new StatisticalQuestionData(temp.questionBankID, 0, 0));
            }
        }
    }
    /// <summary>
    /// 获取题目ID
    /// </summary>
    private void GetQuestionBankIds()
    {
        int oneQuestionID;
        int level;
        int roomID;
        //AI等级  ====== （0，简单）（1，无）（2，困难）
        int ai_level;
        oneQuestionID = 1001;
        level = 0;
        roomID = 0;
        // Clamp(1, 0, 2) is simply 1, the "none" AI level, which stays in place only if neither
        // branch below replaces it.
        ai_level = Mathf.Clamp(1, 0, 2);
        if (!isTest)
        {
            level = LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress();//获取关卡等级
            roomID = LC_PersistentData.Instance.RoomLevel;//获取房间ID
                                                          //AI等级  ====== （0，简单）（1，无）（2，困难）
            ai_level = LC_PersistentData.Instance.RoomProgressManager.GetAILevel();
        }
        else
        {
            level = this.Test_Level;//获取关卡等级
            roomID = this.Test_RoomID;//获取房间ID
                                      //AI等级  ====== （0，简单）（1，无）（2，困难）
            ai_level = this.Test_Grade;
        }

        List<int> temp_qids = new List<int>();
        List<int> temp_qids_weight = new List<int>();
        string temp_AILevel = "1";
        // The CSV lookup fills the ID list, the weight list and the AI level through ref
        // arguments.
        SingleFramework<ParkourCsv_RankQuestionInfo>.Instance.GetQuestionsInfoByCSV
            (level, roomID, ai_level,
            ref temp_qids,
            ref temp_qids_weight,
            ref temp_AILevel);
        this.AILevel = temp_AILevel;
        Debug.Log(temp_qids.Count + "____" + temp_qids_weight.Count);
        if (this.isTest)
        {
            temp_qids.Clear();
            temp_qids = new List<int>(this.testQuestionIDs);
            temp_qids_weight.Clear();
        }
        // Duplicates are dropped, and a weight is added only when one exists at the same index;
        // e.g. IDs [1001, 1002, 1001] with weights [5, 3, 2] store IDs [1001, 1002] and weights
        // [5, 3].
        if (temp_qids.Count > 0)
        {
            for (int i = 0; i < temp_qids.Count; i++)
            {
                oneQuestionID = temp_qids[i];
                if (!ParkourGlobalData.list_questionIDs.Contains(oneQuestionID))
                {
                    ParkourGlobalData.list_questionIDs.Add(oneQuestionID);
                    ParkourGlobalData.list_unUseQuestionIDs.Add(oneQuestionID);
                    if (temp_qids_weight != null && i < temp_qids_weight.Count)
                    {
                        ParkourGlobalData.list_questionWeights.Add(temp_qids_weight[i]);
                        ParkourGlobalData.list_unUseQuestionWeights.Add(temp_qids_weight[i]);
                    }
                }
            }
        }
        else
        {
            // With no IDs at all, bank 1001 is used alone and gets no weight.
            ParkourGlobalData.list_questionIDs.Add(1001);
            ParkourGlobalData.list_unUseQuestionIDs.Add(1001);
        }
    }
    /// <summary>
    /// 获取题目列表
    /// </summary>
    private void GetQuestionBankByRank()
    {
        // Only IDs present in the question bank config are loaded; listUnuse is a separate list,
        // so removing used questions from it leaves the full bank intact.
        for (int i = 0; i < ParkourGlobalData.list_questionIDs.Count; i++)
        {
            if (SingleFramework<ParkourCsv_QuestionBankInfo>.Instance.configDics.ContainsKey(ParkourGlobalData.list_questionIDs[i]))
            {
                List<QuestionInfo> list = SingleFramework<QuestionBank>.Instance.GetAllQuestionByQID(ParkourGlobalData.list_questionIDs[i]);
                List<QuestionInfo> listUnuse = new List<QuestionInfo>(list);
                ParkourGlobalData.dics_QuestionBank.Add(ParkourGlobalData.list_questionIDs[i], list);
                ParkourGlobalData.dics_unUseQuestionBank.Add(ParkourGlobalData.list_questionIDs[i], listUnuse);
            }
        }
    }
    /// <summary>
    /// 获取四个角色信息
    /// </summary>
    private void GetListRoleByLC()
    {
        LC_RoomSite[] sites;
        if (isTest)
        {
            // Test seats: seat 3 is the player with id "1", and seats 0–2 are AIs with ids such as
            // "AI_1_0" and "AI_3_2"; seat 2 is a boy and the other AIs are girls.
            sites = new LC_RoomSite[4];
            for (int i = 0; i < sites.Length; i++)
            {
                sites[i] = new LC_RoomSite();
                sites[i].player_info = new LC_PlayerInfo();
                sites[i].player_info.level = 1;
                if (i == 3)
                {
                    sites[i].player_info.id = 1.ToString();
                    sites[i].player_info.name = "Player";
                    sites[i].player_info.sex = Sex_Type.Boy;
                    sites[i].player_info.character = 4;
                    sites[i].player_info.headIcon = 6.ToString();
                }
                else
                {
                    sites[i].player_info.id = "AI_" + (i + 1).ToString() + "_" + i.ToString();
                    sites[i].player_info.name = "AI_" + i.ToString();
                    sites[i].player_info.sex = Sex_Type.Girl;
                    sites[i].player_info.character = 0;
                    sites[i].player_info.headIcon = i.ToString();
                    if (i == 2)
                    {
                        sites[i].player_info.sex = Sex_Type.Boy;
                    }
                }
            }
        }
        else
        {
            sites = SingleFrameworkWithPrefab<LC_Room>.Instance.sites;
        }

        List<Model_Hero> list_modelHero = new List<Model_Hero>();
        int AIIndex = 0;
        string temp;
        string[] splitArray;
        Model_Hero modelHero;
        for (int i = 0; i < sites.Length; i++)
        {
            temp = sites[i].player_info.id;
            // The id is split on '_' to detect AIs: "AI_2_1" gives ["AI", "2", "1"] and counts as
            // an AI, while "1" gives ["1"] and counts as the player.
            splitArray = temp.Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
            modelHero = new Model_Hero
            {
                hero_id = temp,
                hero_level = sites[i].player_info.level,
                hero_name = sites[i].player_info.name,
                hero_sex = sites[i].player_info.sex,
                hero_character = sites[i].player_info.character + 1
            };
            // Keeps each hero's seat so InitRoleInfo can attach it to the spawned role as LcSite.
            tempDic.Add(modelHero, sites[i]);
            // A failed attribute lookup is logged and then rethrown, which stops role setup for
            // the whole scene.
            try
            {
                modelHero.hero_attribute = SingleFramework<ParkourCsv_HeroInfo>.Instance.GetHeroAttributeByID(modelHero.hero_character);
            }
            catch (System.Exception ex)
            {
                Debug.LogError("玩家属性获取失败！");
                throw ex;
            }
            // AIs take track indexes 0, 1, 2 in seat order, whatever seat they sit in; a player
            // always gets track index 3.
            if (splitArray.Length > 0 && splitArray[0].Equals("AI"))
            {
                modelHero.hero_pathIndex = AIIndex;
                modelHero.hero_Type = HeroType.AI;
                AIIndex = AIIndex + 1;
            }
            else
            {
                modelHero.hero_pathIndex = 3;
                modelHero.hero_Type = HeroType.Player;
            }
            list_modelHero.Add(modelHero);
        }
        // Ascending by track index, so with one player the list becomes AI 0, AI 1, AI 2, player,
        // and that position becomes each role's index in InitRoleInfo.
        list_modelHero.Sort((x, y) =>
        {
            if (x.hero_pathIndex > y.hero_pathIndex)
            {
                return 1;
            }
            else if (x.hero_pathIndex == y.hero_pathIndex)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
        InitRoleInfo(list_modelHero);
    }
    private Dictionary<Model_Hero, LC_RoomSite> tempDic = new Dictionary<Model_Hero, LC_RoomSite>()
;    /// <summary>
    /// 初始化角色数据
    /// </summary>
    /// <param name="listModelHero"></param>
    private void InitRoleInfo(List<Model_Hero> listModelHero)
    {
        Transform transRoles = transform.Find("Game2D/Roles");
        for (int i = 0; i < listModelHero.Count; i++)
        {
            GameObject charClip = transform.Find("Game2D/LoadRolePool/" + listModelHero[i].hero_sex + "/" + listModelHero[i].hero_character).gameObject;//角色模型
            GameObject charClipObj = Instantiate(charClip);
            charClipObj.transform.SetParent(transRoles);
            Parkour_Role parkourRole;
            if (listModelHero[i].hero_Type == HeroType.Player)
            {
                parkourRole = charClipObj.AddComponent<PlayerCtrl>();
                ParkourGlobalData.nowPlayerCtrl = (PlayerCtrl)parkourRole;
            }
            else
            {
                parkourRole = charClipObj.AddComponent<AICtrl>();
            }
            parkourRole.InitInfo(i, listModelHero[i]);
            parkourRole.LcSite = tempDic[listModelHero[i]];
            // Each role first builds initialCubeCount cubes, is placed at cube 0, and then raises
            // its cube items.
            parkourRole.CreatePath(ParkourGlobalData.initialCubeCount, false);
            parkourRole.SetRoleTransPos(0);
            parkourRole.CubeItemRise();
            // Scheduled once per role, so the lines are set with the same values several times;
            // the EndLine position is read when the callback fires, after CreatGamePath has set
            // pathSumCubeItemCount, e.g. 50 cubes put it 49 intervals out plus the fixed offset.
            DOVirtual.DelayedCall(1.75f, () =>
            {
                _transLineGroup.Find("BeginLine").gameObject.SetActive(true);
                _transLineGroup.Find("EndLine").transform.position
                = (ParkourGlobalData.pathSumCubeItemCount - 1) * ParkourGlobalData.intervalBetweenCubeV3 + new Vector3(-2.28f, 0.5f, 0);
                _transLineGroup.Find("EndLine").gameObject.SetActive(true);
            });

            ParkourGlobalData.list_parkourRole.Add(parkourRole);
        }
    }
    /// <summary>
    /// 初始化游戏赛道
    /// </summary>
    private void CreatGamePath()
    {
        // Builds one item segment per gap between questions, so there are Count - 1 entries; int
        // Random.Range excludes its maximum.
        int itemCount = 0;
        bool itemType;//false 盒子；true 油桶
        for (int i = 0; i < ParkourGlobalData.list_questions.Count - 1; i++)
        {
            itemCount = 0;
            itemType = false;
            int ra = UnityEngine.Random.Range(0, 10);
            // ra is 0–9, so values 0 and 1 give fuel (about 20%) with 2–3 items; otherwise boxes
            // with 1–3 items, and 3 is added to either count, giving 5–6 or 4–6.
            if (ra < 2)
            {//20%概率生成燃料
                itemType = true;
                itemCount = UnityEngine.Random.Range(2, 4);//数量
            }
            else
            {
                itemType = false;
                itemCount = UnityEngine.Random.Range(1, 4);//数量
            }
            ParkourGlobalData.list_pathItemInfos.Add(new PathItemInfo(itemType, itemCount + 3));
        }
        //计算赛道总方块数量
        GetAllPathCubeAndDistance();
    }
    /// <summary>
    /// 计算路径 总共距离以及总数量
    /// </summary>
    private void GetAllPathCubeAndDistance()
    {
        // The total starts from the cubes left after the start line, then adds each question's
        // length plus one and every segment's count; e.g. initialCubeCount 10 and pathBeginCount 3
        // give 8, questions "abc" and "de" add 4 and 3, and one segment of 5 gives 20.
        ParkourGlobalData.pathSumCubeItemCount = ParkourGlobalData.initialCubeCount - ParkourGlobalData.pathBeginCount + 1;
        for (int i = 0; i < ParkourGlobalData.list_questions.Count; i++)
        {
            ParkourGlobalData.pathSumCubeItemCount += ParkourGlobalData.list_questions[i].str_question.Length + 1;
        }
        for (int i = 0; i < ParkourGlobalData.list_pathItemInfos.Count; i++)
        {
            ParkourGlobalData.pathSumCubeItemCount += ParkourGlobalData.list_pathItemInfos[i].itemCount;
        }
        // The distance is the length of (count - 1) cube intervals, rounded to one decimal; 20
        // cubes measure 19 intervals.
        ParkourGlobalData.pathSumDistance = (float)System.Math.Round(Vector3.Distance((ParkourGlobalData.pathSumCubeItemCount - 1) * ParkourGlobalData.intervalBetweenCubeV3, Vector3.zero), 1);
    }
    /// <summary>
    /// 人物进场动画
    /// </summary>
    private void RoleRunAnim()
    {
        // Sound clip 5 plays 0.75 s after the run starts, while every role runs to the
        // pathBeginCount cube.
        DOVirtual.DelayedCall(0.75f, () =>
        {
            SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(5);//AI雷射进站音效
        });
        for (int i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++)
        {
            ParkourGlobalData.list_parkourRole[i].SetRoleTarget(ParkourGlobalData.pathBeginCount);
            ParkourGlobalData.list_parkourRole[i].ChangeState(RoleStateType.run);
        }
    }
    /// <summary>
    /// 游戏倒计时完成 开始游戏
    /// </summary>
    public void BeginGame()
    {
        Debug.Log("__开始。。游戏。。");
        DOVirtual.DelayedCall(.5f, () =>
        {
            SingleFramework<Parkour_UIManager>.Instance.BeginGmaeTimeAnim(() =>
            {
                ParkourGlobalData.nowGameState = GameStateType.Playing;
                for (int i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++)
                {
                    ParkourGlobalData.list_parkourRole[i].CreateNextPath();//创建可进行答题的赛道
                    ParkourGlobalData.list_parkourRole[i].SetRoleTarget(ParkourGlobalData.initialCubeCount);
                    ParkourGlobalData.list_parkourRole[i].ChangeState(RoleStateType.run);
                }
                _isCameraFollow = true;
                DOVirtual.DelayedCall(.55f, () =>
                {
                    if (this.isNeedGuide && !NewPlayerGuide.Instance.IsGuideing)
                    {
                        NewPlayerGuide.Instance.PlayerGuide(1);
                    }
                    AIAutoAnsQuestion();
                });
            }); ;
        });
    }
    /// <summary>
    /// 管控游戏的状态
    /// </summary>
    /// <param name="msgMessage"></param>
    private bool Msg_GameStateCtrl(BaseMessage msgMessage)
    {
        // Only PGMsg_GameState is registered for this handler, so the cast holds; gameState
        // strings other than the two below are ignored, and true is returned in every case.
        PGMsg_GameState msg = (PGMsg_GameState)msgMessage;
        if (msg.gameState.Equals("BeginGame"))
        {
            BeginGame();
        }
        else if (msg.gameState.Equals("RoleComplete"))
        {
            RoleCompleteGame(msg.parkourRole);
        }
        return true;
    }
    /// <summary>
    /// 角色完成比赛
    /// </summary>
    /// <param name="_role"></param>
    public void RoleCompleteGame(Parkour_Role _role)
    {
        Debug.Log(_role.Hero.hero_name + "___IsCompleteGame...");
    }
    /// <summary>
    /// AI自动答题
    /// </summary>
    private void AIAutoAnsQuestion()
    {
        // Every AI-typed role is cast to AICtrl and told to start answering on its own.
        for (int i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++)
        {
            if (ParkourGlobalData.list_parkourRole[i].Hero.hero_Type == HeroType.AI)
            {
                (ParkourGlobalData.list_parkourRole[i] as AICtrl).AutoAnsQuestion();
            }
        }
    }


    /// <summary>
    /// 游戏结束 --- 退出游戏
    /// 本地做DOtween管理器清理操作
    /// </summary>
    public void GameOver()
    {
        // Killing all tweens first stops any pending DelayedCall from running against objects the
        // unload removes; IsSuccess is read from the player controller, so one must exist.
        DOTween.KillAll();
        GotoHallRankRoom(ParkourGlobalData.nowPlayerCtrl.IsSuccess);
    }
    /// <summary>
    /// 跳转到大厅以及排行榜
    /// </summary>
    private void GotoHallRankRoom(bool win = true)
    {
        // Unloads the scene named by the hall's gameScene and passes the player's result on to the
        // rank room.
        StartCoroutine(UnloadScene(SingleFrameworkWithPrefab<LC_GameHall>.Instance.gameScene, win));
    }
    IEnumerator UnloadScene(string sceneName, bool win = true)
    {
        // The rank room is shown under the hall's parent; the first four roles each give a
        // zero-based rank (NowRank - 1), a whole-second time and a win flag.
        AsyncOperation async = SceneManager.UnloadSceneAsync(sceneName);
        async.completed += (operation) =>
        {
            SingleFrameworkWithPrefab<LC_RankRoom>.simpleShow(SingleFrameworkWithPrefab<LC_GameHall>.Instance.transform.parent);

            LC_RankSiteInfo[] rankInfos = new LC_RankSiteInfo[4];

            for (int i = 0; i < rankInfos.Length; i++)
            {
                LC_RankSiteInfo temp = new LC_RankSiteInfo
                {
                    playerInfo = ParkourGlobalData.list_parkourRole[i].LcSite.player_info,
                    rank = ParkourGlobalData.list_parkourRole[i].NowRank - 1,
                    time = (int)ParkourGlobalData.list_parkourRole[i].UsedTime,
                    isWin = ParkourGlobalData.list_parkourRole[i].IsSuccess
                };
                rankInfos[i] = temp;
            }

            // Sorts ascending by rank, then rewrites the ranks as 0–3 so that ties and gaps become
            // consecutive; e.g. 2, 0, 0, 3 sorts to 0, 0, 2, 3 and becomes 0, 1, 2, 3.
            for (int i = 0; i < rankInfos.Length; i++)
            {
                for (int j = i + 1; j < rankInfos.Length; j++)
                {
                    if (rankInfos[i].rank > rankInfos[j].rank)
                    {
                        var tmp = rankInfos[i];
                        rankInfos[i] = rankInfos[j];
                        rankInfos[j] = tmp;
                    }
                }
            }

            for (int i = 0; i < rankInfos.Length; i++)
            {
                rankInfos[i].rank = i;
            }
            // Each bank's statistics are sent as [questionID, rightCount, errorCount].
            List<int[]> list = new List<int[]>();
            foreach (var item in ParkourGlobalData.dics_StatisticalQuestionData)
            {
                Debug.Log(item.Value.questionID + "____" + item.Value.rightCount + "____" + item.Value.errorCount);
                list.Add(new int[] { item.Value.questionID, item.Value.rightCount, item.Value.errorCount });
            }
            SingleFrameworkWithPrefab<LC_RankRoom>.Instance.InitRoom(rankInfos, win, list);
        };
        // The coroutine waits for the unload; the completed callback above builds the rank room
        // when it finishes.
        yield return async;
    }
    #endregion
    #endregion
    /// <summary>
    /// Camera offset from the player, which also keeps the camera 200 units back on the z axis.
    /// </summary>
    public Vector3 offsetV3 = new Vector3(1.52f, 2.35f, -200);
    public Vector3 velocityV3 = Vector3.zero;
    public float smoothTime = 0.36f;
}
