/*
 * Drives one racer along its own lane of a quiz race. InitInfo reads the hero's speed and skill
 * ids and adds one skill component per id, then CreateNextPath and CreatePath lay out cube items
 * for each question, with "?" cubes for the blanks, followed by optional gap sections. A right
 * answer (RoleAnsRight) raises the new cubes, points the role at the last one and adds energy,
 * while GetIsCompleteMoveToTar, RoleJump and Jump2Ground move it cube by cube. Skills reach a role
 * through ReleaseSkill and ReceiveSkill and are held back while it jumps. GameOver sets
 * _isSuccess, after which Update, ReleaseSkill and ReceiveSkill return at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;
using System;

/// <summary>
/// 玩家，机器人的父类，包含控制角色移动方式，获取方向，更改状态，释放技能，碰状态
/// </summary>
public partial class Parkour_Role : MonoBehaviour
{
    /// <summary>
    /// 技能：1.玩家被保护，2.玩家是否在选择，3.是否选择到连对状态，4.官方说要显示，
    /// </summary>
    protected const string _str_textTitleInfo = "HeadTip/TextTip";
    protected const string _str_imageTip_Player = "HeadTip/ImageTips/Player";
    protected const string _str_imageTip_Others = "HeadTip/ImageTips/Other";
    /// <summary>
    /// Child path of the crown object, which SetRoleRank shows only while the rank is 1.
    /// </summary>
    protected const string _str_crownTrans = "HeadTip/Crown";
    protected const string _str_Expression = "Expression";
    protected const string _str_RunfxTrans = "Runfx";
    /// <summary>
    /// Kept within 0 and ParkourGlobalData.AllEnergy by AddEnergy and ReduceEnergy; right answers
    /// add 5 or 8 and Update adds 1 every 3 seconds.
    /// </summary>
    protected int _haveEnergy;//携带能量,上限为12，每答对一道题加8
    protected float _runSpeed;
    public bool IsProtected { get; set; }
    public bool IsCanSelect { get; set; }
    public bool IsCanCRight { get; set; }
    public List<TextMesh> list_OtherTextMeshs { get; set; }//最后需要轻松选择的字符串list

    /// <summary>
    /// Path index the next created cube will get, which is also the count of cubes made so far;
    /// CreatePath advances it and Retreat2Tar winds it back.
    /// </summary>
    private int _pathIndex;//基于此路线已经生成路线的索引
    protected int _pathNum;//跑道的编号
    protected int _nowRank;
    public int NowRank { get { return _nowRank; } }
    protected float _usedTime;//游戏总用时
    public float UsedTime { get { return _usedTime; } }
    protected float _nowDistance;//多种中判断返回游戏开始离宝箱的距离,网格模拟器顺序取反
    protected bool _isCompleteAllQuestion;//是否已经完成所有问题
    protected bool _isSuccess;///如果完成，就停在此地，不能继续行动，只能挥手
    protected int _questionCount;//已经展现的问题数
    protected Model_Hero _hero;//玩家或AI的信息
    protected Parkour_cubeItem _tarCubeItem;//角色跳跃的目标点
    protected SkeletonAnimation _roleSkeletonAnim;
    protected Transform _transExpression; //角色表情
    protected SkeletonAnimation _expressionSkeletonAnim;
    protected MeshRenderer _roleMeshRenderer;//字体跟随
    protected TextMesh _textTitleInfo;//头顶信息，如计算字符中顺序，玩家昵称，模型名称
    protected QuestionInfo _nowQuestionInfo;
    /// <summary>
    /// Entry k holds the path index where question k+1 starts; it grows in CreateNextPath and is
    /// cut back in Retreat2Tar.
    /// </summary>
    protected List<int> list_questionCubeIndex = new List<int>();//第几块板子开始是某道题
    /// <summary>
    /// Cleared only when a question section is built, so it holds the number texts of the current
    /// question's "?" cubes.
    /// </summary>
    protected List<TextMesh> list_AnsText = new List<TextMesh>();//当前答案位置的列表,已经在cubeItem._numText中获取
    public LC_RoomSite LcSite { get { return _lcSite; } set { _lcSite = value; } }
    protected LC_RoomSite _lcSite;
    /// <summary>
    /// Cubes are appended in the order their path index is assigned, so a cube's position in this
    /// list matches the path index it was given.
    /// </summary>
    protected List<Parkour_cubeItem> list_cubeItem = new List<Parkour_cubeItem>();//从一开始到结束存放的所有板子，包含起点，终点
    public int ContinuousRightCount { get { return _continuousRightCount; } set { _continuousRightCount = value; } }//记录连对的数量
    protected int _continuousRightCount;
    public Dictionary<int, Parkour_Skill> dics_staySkills = new Dictionary<int, Parkour_Skill>();//自身需要保留到结束的技能，如潜行等
    /// <summary>
    /// Keyed by the parsed skill id, so an id listed twice, or in both the active and passive
    /// lists, gets only one component.
    /// </summary>
    protected Dictionary<int, Parkour_Skill> dics_skills = new Dictionary<int, Parkour_Skill>();//玩家所有的技能，包含主动被动，不重复
    protected List<Parkour_Skill> list_activeSkills = new List<Parkour_Skill>();//主动技能,可以有3个主动技能
    /// <summary>
    /// Skills that arrive while the role is jumping; at most one per sk_Type, and Jump2Ground
    /// delivers and clears them on landing.
    /// </summary>
    protected List<Parkour_Skill> list_willTriggerSkills = new List<Parkour_Skill>();//跳跃过程中，将要触发的技能，用于接收技能方式调用
    public QuestionInfo NowQuestionInfo { get { return _nowQuestionInfo; } }
    public int HaveEnergy { get { return _haveEnergy; } }
    public bool IsCompleteAllQuestion { get { return _isCompleteAllQuestion; } }
    public int PathIndex { get { return _pathIndex; } }
    private int _roleTarCubeIndex;//角色跳跃的目标块的index
    public int RoleTarCubeIndex { get { return _roleTarCubeIndex; } }//角色跳跃的目标块的index
    public Model_Hero Hero { get { return _hero; } }
    public SkeletonAnimation RoleSkeletonAnim { get { return _roleSkeletonAnim; } }
    public MeshRenderer RoleMeshRenderer { get { return _roleMeshRenderer; } }
    public List<TextMesh> List_AnsText { get { return list_AnsText; } }
    public List<Parkour_Skill> List_ActiveSkill { get { return list_activeSkills; } }
    public float RunSpeed { get { return _runSpeed; } set { _runSpeed = value; } }
    public bool IsSuccess { get { return _isSuccess; } set { _isSuccess = value; } }
    public RoleStateType RoleState { get { return _roleState; } set { _roleState = value; } }
    protected RoleStateType _roleState;
    public float NowDistance
    {
        get
        {
            // Measured from the cube at ParkourGlobalData.pathBeginCount - 1 to the role, so the
            // cube list must already hold at least that many cubes.
            _nowDistance = Vector3.Distance(list_cubeItem[ParkourGlobalData.pathBeginCount - 1].CenterPosTrans.position,
                                            this.transform.position);
            // Rounds to one decimal before returning, e.g. 12.34 becomes 12.3.
            _nowDistance = (float)Math.Round(_nowDistance, 1);
            return _nowDistance;
        }
    }//多种中判断返回游戏开始离宝箱的距离
    public List<Parkour_cubeItem> List_cubeItem { get { return list_cubeItem; } set { list_cubeItem = value; } }//重新洗牌中更改所有item的问题

    /// <summary>
    /// 这里输入对应的参数，初始化角色信息，并创建角色的技能
    /// </summary>
    /// <param name="num">跑道的编号</param>
    /// <param name="hero">玩家模型或AI模型</param>
    public virtual void InitInfo(int num, Model_Hero hero)
    {
        // Only ChangeState(idle) later restores this default; GameOver sets the speed to 0.
        _runSpeed = hero.hero_attribute.hero_defaultSpeed;//角色初始行进速度，能力能够增加，但是技能不会
        _textTitleInfo = transform.Find(_str_textTitleInfo).GetComponent<TextMesh>();
        _transExpression = transform.Find(_str_Expression);
        _corwnObj = transform.Find(_str_crownTrans).gameObject;
        _textTitleInfo.text = hero.hero_name;
        // The lane number also picks the parent transform in List_paths that CreatePath places
        // this role's cubes under.
        _pathNum = num;//这里的num是从0开始的
        _hero = hero;
        _questionCount = 0;//问题数量从0开始
        _pathIndex = 0;
        IsCanCRight = true;
        IsCanSelect = true;
        _roleSkeletonAnim = transform.GetComponent<SkeletonAnimation>();
        _expressionSkeletonAnim = _transExpression.GetComponent<SkeletonAnimation>();
        _roleMeshRenderer = transform.GetComponent<MeshRenderer>();
        // The expression and the crown start hidden; ChangeExpression and SetRoleRank show them
        // later.
        _transExpression.gameObject.SetActive(false);
        _corwnObj.SetActive(false);
        _nowQuestionInfo = new QuestionInfo();
        int _skillNum = 1001;
        // Ids are separated by '_' and empty entries are dropped, so "1_2" and "1__2" both yield
        // two ids.
        string[] tempSkillInfos = hero.hero_attribute.hero_activeSkillIds.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < tempSkillInfos.Length; i++)
        {
            int.TryParse(tempSkillInfos[i], out _skillNum);
            if (!dics_skills.ContainsKey(_skillNum))
            {
                Model_Skill ms = ParkourGlobalData.dics_skills[_skillNum];//子类初始化时，不需要重复执行初始化方法
                // The skill class is found by the name "SkillItem_" plus the skill id;
                // throwOnError is true, so an id with no such class throws here.
                Type type = Type.GetType("SkillItem_" + ms.sk_ID.ToString(), true, false);
                Parkour_Skill ps = Activator.CreateInstance(type) as Parkour_Skill;
                // The instance is only used to get its type; the component actually added to this
                // GameObject is the one initialised and stored.
                Parkour_Skill ps2 = gameObject.AddComponent(ps.GetType()) as Parkour_Skill;
                ps2.Init(ms, this);
                dics_skills.Add(_skillNum, ps2);
                // Only active skills also go into list_activeSkills; the passive loop below stores
                // into dics_skills alone.
                list_activeSkills.Add(ps2);
            }
        }
        tempSkillInfos = hero.hero_attribute.hero_passivitySkillIds.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < tempSkillInfos.Length; i++)
        {
            int.TryParse(tempSkillInfos[i], out _skillNum);
            if (!dics_skills.ContainsKey(_skillNum))
            {
                Model_Skill ms = ParkourGlobalData.dics_skills[_skillNum];//子类初始化时，不需要重复执行初始化方法
                Type type = Type.GetType("SkillItem_" + ms.sk_ID.ToString(), true, false);
                Parkour_Skill ps = Activator.CreateInstance(type) as Parkour_Skill;
                Parkour_Skill ps2 = gameObject.AddComponent(ps.GetType()) as Parkour_Skill;
                ps2.Init(ms, this);
                dics_skills.Add(_skillNum, ps2);
            }
        }
    }

    /// <summary>
    /// 创建下一道问题，并生成空行路（若有）
    /// </summary>
    public void CreateNextPath()
    {
        _questionCount++;//生成一道问题后，问题计数+1
        // After the increment, _questionCount - 1 is the zero-based index of the question being
        // built, so the first call uses question 0.
        _nowQuestionInfo = ParkourGlobalData.list_questions[_questionCount - 1];
        // One cube more than the question has characters; the extra cube gets no character in
        // CreatePath.
        tempNextCount = _nowQuestionInfo.str_question.Length + 1;//因为需要预留出goal字符
        // Recorded before CreatePath moves _pathIndex, so it is the first cube of this question,
        // e.g. 10 for a question starting at path index 10.
        list_questionCubeIndex.Add(_pathIndex);//记录即将生成的问题从第几个块开始
        CreatePath(tempNextCount, false, _nowQuestionInfo);//创建出受对应问题的path,如果玩家显示问题场景
        // A gap section follows a question only when a PathItemInfo exists at the same index; with
        // "abc" starting at 10, the question fills 10 to 13 and an itemCount of 4 fills 14 to 17.
        if (_questionCount - 1 < ParkourGlobalData.list_pathItemInfos.Count)//比传过来的问题数少一个，所以可以生成
        {
            CreatePath(ParkourGlobalData.list_pathItemInfos[_questionCount - 1].itemCount, false, null,
                        ParkourGlobalData.list_pathItemInfos[_questionCount - 1]);
        }
    }

    /// <summary>
    /// 从pathIndex下标开始创建一块路
    /// </summary>
    /// <param name="_length">要创建路的长度</param>
    /// <param name="_show">是否显示，主要用于当玩家时显示描述方向和文字，机器人不显示</param>
    public void CreatePath(int _length, bool _show, QuestionInfo _questionInfo = null,PathItemInfo _pathItemInfo=null)
    {
        // Gap and end sections pass no question, so they leave the answer texts of the current
        // question in place.
        if (_questionInfo != null)
        {
            list_AnsText.Clear();
        }
        int _begin = _pathIndex;
        for (int i = _begin; i < _begin + _length; i++)
        {
            GameObject _obj;
            // A hero_Type of 0 takes the player's cube template; any other type takes the template
            // used for the other racers.
            if (_hero.hero_Type == 0)
            {
                _obj = SingleFramework<Parkour_SceneManager>.Instance.PlayerItemObj;
            }
            else
            {
                _obj = SingleFramework<Parkour_SceneManager>.Instance.OtherItemObj;
            }

            var _item = GameObject.Instantiate<GameObject>(_obj);
            _item.transform.SetParent(SingleFramework<Parkour_SceneManager>.Instance.List_paths[_pathNum]);
            var _cubeItem = _item.transform.GetComponent<Parkour_cubeItem>();
            string tempStr = string.Empty;
            // Cubes past the end of the question text, such as the extra goal cube, keep an empty
            // string.
            if (_questionInfo != null && !string.IsNullOrEmpty(_questionInfo.str_question) &&
                i - _begin >= 0 && i - _begin < _questionInfo.str_question.Length)//如果是空格，后续有空格问题需要修改
            {
                char tempChar = _questionInfo.str_question[i - _begin];
                tempStr = tempChar.ToString();
                // Positions listed in list_emptyIndexs are shown as "?" in place of their
                // character, and those cubes' texts are collected below.
                if (_questionInfo.list_emptyIndexs.Contains(i - _begin))
                {
                    tempStr = "?";
                }
            }
            isEmptyTemp = _pathItemInfo == null ? false : _pathItemInfo.isEmpty;
            // The last three cubes of every run are never empty, e.g. length 5 from 20 forces 22,
            // 23 and 24 to be solid, so each section ends on ground a jump can land on.
            if (i >= _begin + _length - 3)
            {
                isEmptyTemp = false;
            }
            // Each cube receives its own path index, which is why _pathIndex is incremented only
            // after this call.
            _cubeItem.InitInfo(_pathNum, _pathIndex, _show, tempStr, this, isEmptyTemp);
            if (tempStr == "?")
            {
                list_AnsText.Add(_cubeItem.NumText);
            }
            _pathIndex++;
            list_cubeItem.Add(_cubeItem);
        }
    }

    /// <summary>
    /// 改变名次计数后，刷新名次文字显示
    /// </summary>
    public void SetRoleRank(int _rank)
    {
        // The crown is shown only for first place; the title becomes rank, a dash and the hero
        // name, e.g. "2-" followed by the name.
        _corwnObj.gameObject.SetActive(_rank == 1 ? true : false);
        _textTitleInfo.text = _rank.ToString() + "-" + _hero.hero_name;
    }

    /// <summary>
    /// 设置目标块对应角色的信息，以及坐标
    /// </summary>
    /// <param name="_pathNum">跑道的位置</param>
    public void SetRoleTarget(int _pathNum)
    {
        // The argument is one-based, so SetRoleTarget(5) targets the cube at list index 4.
        _roleTarCubeIndex = (_pathNum - 1);//角色跳跃的目标块的index
        _tarCubeItem = list_cubeItem[_roleTarCubeIndex];
    }

    /// <summary>
    /// 先设置Role目标，再设置坐标
    /// </summary>
    /// <param name="_index">块索引</param>
    public void SetRoleTransPos(int _index)
    {
        // Puts the role on cube _index and targets the next one, because SetRoleTarget subtracts
        // one from _index + 1.
        SetRoleTarget(_index + 1);
        base.transform.position = list_cubeItem[_index].CenterPosTrans.position;
    }

    /// <summary>
    /// 与目标块的距离绝对值
    /// </summary>
    public float GetDistanceWithTar()
    {
        return Mathf.Abs(Vector3.Distance(transform.position, _tarCubeItem.CenterPosTrans.position));
    }

    /// <summary>
    /// 行进中，判断是否已经移动到目的地，因为比较坐标距离会有误差，所以也需要判断将要越过的坐标
    /// </summary>
    public bool GetIsCompleteMoveToTar()
    {
        // Counts as arrived once the role has passed the target's x or is within
        // ParkourGlobalData.offsetDistanceRole2Tar of it, so movement is taken to run along
        // positive x.
        if (transform.position.x >= _tarCubeItem.CenterPosTrans.position.x ||
            GetDistanceWithTar() <= ParkourGlobalData.offsetDistanceRole2Tar)
        {
            // Snaps onto the reached cube and at once targets the cube after it, so repeated calls
            // step the role one cube at a time.
            SetRoleTransPos(_roleTarCubeIndex);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获取当前问题的首尾序号
    /// </summary>
    /// <param name="beginIndex"></param>
    /// <param name="endIndex"></param>
    public void GetNowQuestionBeginIndex(out int beginIndex, out int endIndex)
    {
        // Uses the start recorded for the current question; with start 10 and "abc" this gives 10
        // to 12, leaving out the extra cube CreatePath adds.
        beginIndex = list_questionCubeIndex[_questionCount - 1];
        endIndex = beginIndex + _nowQuestionInfo.str_question.Length - 1;
        Debug.Log(beginIndex + "___be__" + endIndex);
    }

    /// <summary>
    /// 当答对时执行，比如加12的能量，动画行进5小格
    /// </summary>
    public virtual void RoleAnsRight()
    {
        // Once the end section has been built, later right answers neither add energy nor build
        // more path.
        if (_isCompleteAllQuestion)
        {
            return;
        }
        // 5 energy normally and 8 when the role is not in idleRun; in that case the skill stored
        // under id 2001 is also released with no target.
        tempCount = 5;
        CubeItemRise();
        // Called before any new section is built, so the target becomes the last cube already
        // created, and the raise above covers the cubes up to it.
        SetRoleTarget(_pathIndex);
        if (RoleState != RoleStateType.idleRun)
        {
            tempCount = 8;
            ReleaseSkill(dics_skills[2001], null);//连对 玩家和AI完成答题都要进行判断
        }
        // A role that is jumping or limited keeps its state, so a right answer does not cut a jump
        // short.
        if (RoleState != RoleStateType.jump && RoleState != RoleStateType.limit)
        {
            this.ChangeState(RoleStateType.run);
        }//解决连对的雪碧跳起后，又跳下去的问题
        AddEnergy(tempCount);
        if (_questionCount >= ParkourGlobalData.list_questions.Count)
        {
            _isCompleteAllQuestion = true;//所有题目已完成
            // Builds ParkourGlobalData.endCubeCount cubes with no question or gap info and raises
            // them too.
            CreatePath(ParkourGlobalData.endCubeCount, false);//目的地生成
            CubeItemRise();
        }
        else
        {
            CreateNextPath();//问题未完成，继续出题
        }
    }

    /// <summary>
    /// 答案块升起方法
    /// </summary>
    public void CubeItemRise()
    {
        // Only cubes after the current target and below _pathIndex are raised, so call
        // SetRoleTarget after this and not before it.
        for (int i = _roleTarCubeIndex + 1; i < _pathIndex; i++)
        {
            // A for loop shares one variable across iterations, so each callback needs its own
            // copy of the index.
            int indexI = i;
            // Delays grow by 0.08 s per cube: with target 10 and _pathIndex 14, cubes 11, 12 and
            // 13 rise after 0.16, 0.24 and 0.32 s.
            DG.Tweening.DOVirtual.DelayedCall(0.08f * (indexI - this._roleTarCubeIndex + 1),
                () =>
                {
                    list_cubeItem[indexI].ItemRiseFun();
                });
        }
    }

    /// <summary>
    /// 增加能量
    /// </summary>
    /// <param name="_count"></param>
    public void AddEnergy(int _count)
    {
        // Clamps at the cap: with a cap of 12, holding 10 and adding 5 gives 12.
        if (_haveEnergy + _count >= ParkourGlobalData.AllEnergy)
        {
            _haveEnergy = ParkourGlobalData.AllEnergy;
        }
        else
        {
            _haveEnergy += _count;
        }
    }

    /// <summary>
    /// 减少能量，不能小于0
    /// </summary>
    /// <param name="_count"></param>
    public void ReduceEnergy(int _count)
    {
        // Clamps at zero: holding 3 and removing 5 gives 0.
        if (_haveEnergy - _count <= 0)
        {
            _haveEnergy = 0;
        }
        else
        {
            _haveEnergy -= _count;
        }
    }

    /// <summary>
    /// 更改状态
    /// </summary>
    /// <param name="_stateID"></param>
    public void ChangeExpression(int _stateID, bool _isBreak = true)
    {
        // Stops any pending hide from an earlier call, so that hide cannot remove the new
        // expression before its own second has passed.
        if (expressTweener != null)
        {
            expressTweener.Kill();
        }
        _transExpression.gameObject.SetActive(true);
        // Ids 101 to 108 each pick a skin; any other id shows the expression with the skin it
        // already has.
        switch (_stateID)
        {
            case 101:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]angry");
                    break;
                }
            case 102:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]cry");
                    break;
                }
            case 103:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]dese");
                    break;
                }
            case 104:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]happy");
                    break;
                }
            case 105:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]meng");
                    break;
                }
            case 106:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]nanshou");
                    break;
                }
            case 107:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]tanhao");
                    break;
                }
            case 108:
                {
                    _expressionSkeletonAnim.skeleton.SetSkin("[skin]wenhao");
                    break;
                }
            default:
                break;
        }
        // Resets the slots to the setup pose and applies the animation state right away, so the
        // new skin's attachments show without waiting for the next update.
        _expressionSkeletonAnim.skeleton.SetSlotsToSetupPose();
        _expressionSkeletonAnim.AnimationState.Apply(_expressionSkeletonAnim.skeleton);
        // Only 101 plays the "angry" animation; every other id loops "idle".
        if (_stateID == 101)
        {
            _expressionSkeletonAnim.state.SetAnimation(0, "angry", true);
        }
        else
        {
            _expressionSkeletonAnim.state.SetAnimation(0, "idle", true);
        }

        // With _isBreak false, as in victory and defeat, the expression stays shown until
        // something hides it.
        if (_isBreak)
        {
            expressTweener = DOVirtual.DelayedCall(1f, () =>
             {
                 _transExpression.gameObject.SetActive(false);
             });
        }
    }
    void HideExpression()
    {
        _transExpression.gameObject.SetActive(false);
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="state">Role状态</param>
    public virtual void ChangeState(RoleStateType state)
    {
        switch (state)
        {
            case RoleStateType.idle:
                {
                    RoleState = RoleStateType.idle;
                    // Entering idle is the one state change that restores the hero's default
                    // speed.
                    _runSpeed = _hero.hero_attribute.hero_defaultSpeed;//暂时重配速度由21改为默认速度
                    break;
                }
            case RoleStateType.run:
                {
                    RoleState = RoleStateType.run;
                    break;
                }
            case RoleStateType.idleRun:
                {
                    RoleState = RoleStateType.idleRun;
                    // Both idleRun and limit end a running streak through BreakCRightState.
                    BreakCRightState();
                    break;
                }
            case RoleStateType.jump:
                {
                    RoleState = RoleStateType.jump;
                    break;
                }
            case RoleStateType.victory:
                {
                    RoleState = RoleStateType.victory;
                    ChangeExpression(104, false);
                    // Victory and defeat set the final expression with no auto-hide and then end
                    // the game for this role.
                    GameOver(true);
                    break;
                }
            case RoleStateType.defeated:
                {
                    RoleState = RoleStateType.defeated;
                    ChangeExpression(102, false);
                    GameOver(false);
                    break;
                }
            case RoleStateType.stopRun:
                {
                    RoleState = RoleStateType.stopRun;
                    break;
                }
            case RoleStateType.limit:
                {
                    RoleState = RoleStateType.limit;
                    BreakCRightState();
                    break;
                }
            // States not listed here leave RoleState unchanged.
            default:
                break;
        }
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    public void RoleJump(int _beginIndex)
    {
        jumpEndIndex = _beginIndex;//结束跳跃的index
        // Lands on the first non-empty cube from _beginIndex on; if none is found, the landing
        // cube stays _beginIndex.
        for (int i = _beginIndex; i < list_cubeItem.Count; i++)
        {
            if (!list_cubeItem[i].IsEmptyCube)
            {
                jumpEndIndex = i;//当前载体不是空格子时
                break;
            }
        }
        // Air time covers every cube from start to landing: with a spacing of 2, landing 2 cubes
        // past the start and speed 6, it is 2 * 3 / 6 = 1 s.
        jumpTime = ParkourGlobalData.distanceBetweenCube * (jumpEndIndex - _beginIndex + 1) / _runSpeed;
        jump2Y = this.transform.position.y + 1.2f;
        // The jump animation starts one cube's travel time before landing, e.g. 1 - 2 / 6, about
        // 0.67 s into that 1 s jump.
        DOVirtual.DelayedCall(jumpTime - ParkourGlobalData.distanceBetweenCube / _runSpeed,
                                () =>
                                {
                                    _roleSkeletonAnim.state.SetAnimation(0, "idle-jump3", false);//起跳
                                });
        // Rises 1.2 units over half the air time, then drops to the landing cube's height over the
        // other half.
        transform.DOMoveY(jump2Y, jumpTime / 2f).OnComplete(() =>
        {
            // The callbacks read the jumpEndIndex field when they run, so a second RoleJump before
            // landing changes where this one lands.
            transform.DOMoveY(list_cubeItem[jumpEndIndex].CenterPosTrans.position.y, jumpTime / 2f)
            .OnComplete(() =>
            {
                Jump2Ground(jumpEndIndex);
            });
        });
    }

    /// <summary>
    /// 跳到地面,并且执行跳到半空时技能
    /// </summary>
    /// <param name="_jumpEndIndex"></param>
    public void Jump2Ground(int _jumpEndIndex)
    {
        if (this._hero.hero_Type == HeroType.Player)
        {
            Debug.Log(_jumpEndIndex + "____tarindex___" + _roleTarCubeIndex);
        }
        // Snaps onto the landing cube centre to clear any drift left by the tweens.
        transform.position = list_cubeItem[_jumpEndIndex].CenterPosTrans.position;
        // Switching to run before delivering the stored skills means any skill received while they
        // run takes effect at once instead of being stored again.
        ChangeState(RoleStateType.run);
        if (list_willTriggerSkills != null && list_willTriggerSkills.Count > 0)
        {
            for (int i = 0; i < list_willTriggerSkills.Count; i++)
            {
                list_willTriggerSkills[i].ReceiveSkill(this);
            }
            list_willTriggerSkills.Clear();
        }
    }

    /// <summary>
    /// 回退到指定题数，不能小于等于0
    /// </summary>
    /// <param name="_QCount"></param>
    public void Retreat2Tar(int _QCount = 4)
    {
        // Steps back _QCount questions but not below 0: with 6 questions built and the default of
        // 4, this gives 2, the start of the third question.
        var tempOldQIndex = _questionCount - _QCount > 0 ? _questionCount - _QCount : 0;//前四的倒数4道题
        var tempOldIndex = list_questionCubeIndex[tempOldQIndex];
        for (int i = tempOldIndex; i < _pathIndex; i++)
        {
            // Every cube from that question's first cube to the newest one is destroyed, then both
            // lists are cut to match.
            GameObject.Destroy(list_cubeItem[i].gameObject);
        }
        list_cubeItem.RemoveRange(tempOldIndex, list_cubeItem.Count - tempOldIndex);
        list_questionCubeIndex.RemoveRange(tempOldQIndex, list_questionCubeIndex.Count - tempOldQIndex);
        _questionCount = tempOldQIndex;//调整到这前4道题的值
        _pathIndex = tempOldIndex;//调整到前四道题的位置
        // Puts the role on the cube just before the removed section, so it waits on the last cube
        // that still exists.
        SetRoleTransPos(tempOldIndex - 1);//重置TransformPosition
        // CreateNextPath raises the count back up by one and rebuilds the question at the cut
        // point, e.g. the third question again in the example above.
        CreateNextPath();//继续生成题
    }

    /// <summary>
    /// 释放技能，此处仅仅是基类中的一个方法
    /// </summary>
    /// <param name="_skill"></param>
    /// <param name="_target"></param>
    public virtual void ReleaseSkill(Parkour_Skill _skill, Parkour_Role _target)
    {
        // A role that has won neither releases nor receives skills.
        if (_isSuccess)
        {
            return;
        }
        // The skill decides whether it can be used; a target gets it through its own ReceiveSkill,
        // so a jumping target stores it until landing.
        if (_skill.IsCanReleaseSkill())
        {
            _skill.ReleaseSkill(_target);
            if (_target != null)
            {
                _target.ReceiveSkill(_skill);
            }
        }
    }

    /// <summary>
    /// 接收技能，当不是跳跃状态时，直接执行此方法，
    /// </summary>
    public virtual void ReceiveSkill(Parkour_Skill _skill)
    {
        if (_isSuccess)
        {
            return;
        }
        if (RoleState == RoleStateType.jump)//正在跳跃时，将技能先预存到将要执行的技能列表中
        {
            // A new skill replaces a stored one of the same sk_Type, so the latest of each type is
            // the one delivered on landing.
            for (int i = 0; i < list_willTriggerSkills.Count; i++)
            {
                if (_skill.ModelSkill.sk_Type == list_willTriggerSkills[i].ModelSkill.sk_Type)
                {
                    list_willTriggerSkills.RemoveAt(i);
                    break;
                }
            }
            list_willTriggerSkills.Add(_skill);
        }
        else//没有在跳跃，可以执行效果
        {
            // Not jumping, so the skill takes effect on this role at once.
            _skill.ReceiveSkill(this);
        }
    }

    /// <summary>
    /// 打断技能，基类中的方法
    /// </summary>
    /// <param name="_skill"></param>
    /// <param name="_target"></param>
    public virtual void BreakSkill(Parkour_Skill _skill, Parkour_Role _target)
    {
        _skill.BreakSkill(_target);
    }

    /// <summary>
    /// 打断连对技能
    /// </summary>
    public void BreakCRightState()
    {
        // Breaks the streak only when at least one right answer has been counted.
        if (ContinuousRightCount > 0)
        {
            BreakSkill(dics_skills[2001], this);
        }
    }

    /// <summary>
    /// 将技能放置到集合中,方法有返回值
    /// </summary>
    /// <param name="_skill"></param>
    /// <returns></returns>
    public bool AddSkill2DicSkills(Parkour_Skill _skill)
    {
        // Holding a skill of sk_Type "2" turns streaks off and ends any running one;
        // RemoveSkillInDicSkills turns them back on.
        if (_skill.ModelSkill.sk_Type.Equals("2"))
        {
            IsCanCRight = false;//直接列表中添加2技能后，不再允许使用2技能
            BreakCRightState();//强行打断还未结束的技能
        }
        // Keyed by sk_ID, so adding the same skill twice returns false and keeps the first.
        if (!dics_staySkills.ContainsKey(_skill.ModelSkill.sk_ID))
        {
            dics_staySkills.Add(_skill.ModelSkill.sk_ID, _skill);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 将技能移除指定集合,方法有返回值
    /// </summary>
    /// <param name="_skill"></param>
    public bool RemoveSkillInDicSkills(Parkour_Skill _skill)
    {
        // The streak is broken before it is allowed again, so no streak carries over from before
        // the skill was removed.
        if (_skill.ModelSkill.sk_Type.Equals("2"))
        {
            BreakCRightState();
            IsCanCRight = true;//强行打断还未结束的技能
        }
        if (dics_staySkills.Count > 0 && dics_staySkills.ContainsKey(_skill.ModelSkill.sk_ID))
        {
            dics_staySkills.Remove(_skill.ModelSkill.sk_ID);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 触发问题类型判断
    /// </summary>
    public virtual void TriggerSpeicalQuestion(Action action)
    {
    }

    /// <summary>
    /// 赢了多飞几步的方法
    /// </summary>
    /// <param name="action"></param>
    public void Run2MoreEndLine(Action action)
    {
        // Moves to the third cube from the end in 1.5 s at constant speed, then runs the callback
        // if one is given.
        transform.DOMove(list_cubeItem[list_cubeItem.Count - 3].CenterPosTrans.position, 1.5f).SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                if (action != null)
                {
                    action();
                }
            });
    }

    /// <summary>
    /// 游戏结束后游戏中的处理方法
    /// </summary>
    /// <param name="isVictor"></param>
    public virtual void GameOver(bool isVictor)
    {
        // Stores the result in _isSuccess, which makes Update, ReleaseSkill and ReceiveSkill
        // return early when it is true.
        _isSuccess = isVictor;
        _runSpeed = 0;
        transform.Find("FxPool").gameObject.SetActive(false);
        IsCanSelect = false;
        if (isVictor)
        {
            // Only a victory sends the "RoleComplete" message with this role attached.
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new PGMsg_GameState("RoleComplete", this));
        }
    }
    int tempNextCount;
    bool isEmptyTemp;
    int tempCount;
    Tween expressTweener;
    float jump2Y;
    int jumpEndIndex;
    float jumpTime = 1f;
    float tempDirTime;
    int tempRank;
    public virtual void Update()
    {
        if (_isSuccess)
        {
            return;
        }
        if (ParkourGlobalData.nowGameState == GameStateType.Playing)
        {
            _usedTime += Time.deltaTime;
            tempDirTime += Time.deltaTime;
            // One energy every 3 seconds of play; the timer is reset to zero, not reduced by 3, so
            // any time past 3 s is dropped.
            if (tempDirTime >= 3.0f)
            {
                tempDirTime = 0f;
                AddEnergy(1);
            }
            if (!_isSuccess)
            {
                // The rank is polled every second frame, and a result of 0 is ignored so the last
                // shown rank stays.
                if (Time.frameCount % 2 == 0)
                {
                    tempRank = SingleFramework<Parkour_UIManager>.Instance.GetRoleRank(this);
                    if (tempRank != 0)
                    {
                        _nowRank = tempRank;
                        SetRoleRank(_nowRank);
                    }
                }
            }
        }
    }

}
