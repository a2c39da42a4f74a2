/*
 * Drives a computer-controlled racer on top of the shared role behaviour. InitInfo attaches an
 * AIFSM and reads answer timings and skill odds from the AI config for the scene's AI level.
 * ChangeState then mirrors each role state into the matching AI state. Each correct answer rolls
 * for a skill and schedules the next answer after a random delay. That keeps the answer loop going
 * until all questions are done or the tween is killed.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class AICtrl : Parkour_Role
{
    private AI_Info _aiInfo;
    public AI_Info AiInfo
    {
        get => _aiInfo;
        private set => _aiInfo = value;
    }

    private AIFSM _aiFSM;
    public AIFSM aiFSM
    {
        get => _aiFSM;
        set => _aiFSM = value;
    }

    /// <summary>
    /// The pending delayed answer, kept so it can be killed before a new one is scheduled or when
    /// answering stops.
    /// </summary>
    Tween autoAQtween;
    /// <summary>
    /// Scratch lists reused by AutoReleaseSkill and cleared at the start of each call.
    /// </summary>
    List<int> canReleaseSkillIndexs = new List<int>();
    List<Parkour_Role> canTarRoles = new List<Parkour_Role>();
    int rSkillindex = 0;
    int tarRoleIndex = 0;
    int skillProbability = 0;

    void Awake()
    {

    }

    void Start()
    {

    }

    /// <summary>
    /// base.InitInfo runs first. The AIFSM must be added here before ChangeState is called, since
    /// ChangeState forwards to it.
    /// </summary>
    public override void InitInfo(int num, Model_Hero hero)
    {
        base.InitInfo(num, hero);
        transform.Find(_str_imageTip_Others).gameObject.SetActive(true);
        _textTitleInfo.color = SingleFramework<ParkourLoadSceneData>.Instance.NowOtherNameColors;
        aiFSM = gameObject.AddComponent<AIFSM>();
        aiFSM.Owner = this;

        ParkourAIConfig a = SingleFramework<ParkourCsv_AIInfo>.Instance.GetAIConfigByLevel(SingleFramework<Parkour_SceneManager>.Instance.AILevel);
        AiInfo = new AI_Info
        {
            level = a.Level,
            skillProbability = a.SkillProbability
        };
        // Time ranges are stored as underscore-separated floats, e.g. "1.5_3" gives [1.5, 3.0],
        // used as min and max in Random.Range.
        string[] at1 = a.ansTimeRange.Split(new[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < at1.Length; i++)
            AiInfo.ansTimeRange[i] = float.Parse(at1[i]);

        string[] at12 = a.SQ_AnsTimeRange.Split(new[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < at12.Length; i++)
            AiInfo.sQAnsTimeRange[i] = float.Parse(at12[i]);
    }

    public override void ChangeState(RoleStateType state)
    {
        base.ChangeState(state);
        // States not listed in the switch leave the AI state machine where it is.
        switch (state)
        {
            case RoleStateType.idle:
                aiFSM.ChangeState<AIIdleState>();
                break;
            case RoleStateType.run:
                aiFSM.ChangeState<AIlRunState>();
                break;
            case RoleStateType.idleRun:
                aiFSM.ChangeState<AIStandRunState>();
                break;
            case RoleStateType.jump:
                aiFSM.ChangeState<AIJumpMoveState>();
                break;
            case RoleStateType.victory:
                aiFSM.ChangeState<AIVictoryState>();
                break;
            case RoleStateType.defeated:
                aiFSM.ChangeState<AIDefeatedState>();
                break;
            case RoleStateType.stopRun:
                aiFSM.ChangeState<AIStopRunState>();
                break;
            case RoleStateType.limit:
                aiFSM.ChangeState<AILimitState>();
                break;
            default:
                break;
        }
    }

    public override void RoleAnsRight()
    {
        base.RoleAnsRight();
        // A skill roll happens on every correct answer, before the next answer is scheduled.
        AutoReleaseSkill();

        // AutoAnsQuestion schedules a delayed RoleAnsRight, which calls back here. This check is
        // what ends that loop.
        if (!_isCompleteAllQuestion && _questionCount <= ParkourGlobalData.list_questions.Count)
            AutoAnsQuestion();
    }

    /// <summary>
    /// 自动回答问题
    /// </summary>
    public void AutoAnsQuestion()
    {
        // Float Random.Range includes both ends. For example, a range of [2, 5] might give 3.4567,
        // which rounds to 3.46 seconds.
        float time = Random.Range(AiInfo.ansTimeRange[0], AiInfo.ansTimeRange[1]);
        time = (float)System.Math.Round(time, 2);

        // Killing a running tween keeps at most one pending answer, so repeated calls don't stack
        // answers.
        if (autoAQtween != null && autoAQtween.IsPlaying())
            autoAQtween.Kill();

        // The false argument keeps the delay on scaled time, so it stretches or pauses with
        // Time.timeScale.
        autoAQtween=DOVirtual.DelayedCall(time, () => { RoleAnsRight(); }, false);
    }

    public void StopAutoAnsQuestion()
    {
        if (autoAQtween != null && autoAQtween.IsPlaying())
            autoAQtween.Kill();
    }

    public override void TriggerSpeicalQuestion(System.Action action)
    {
        // This delay is not stored in autoAQtween, so StopAutoAnsQuestion does not cancel it.
        float time = Random.Range(AiInfo.sQAnsTimeRange[0], AiInfo.sQAnsTimeRange[1]);
        time = (float)System.Math.Round(time, 2);
        DOVirtual.DelayedCall(time, () =>
        {
            if (action != null)
                action();
        });
    }

    /// <summary>
    /// 自动释放技能
    /// </summary>
    public void AutoReleaseSkill()
    {
        // 释放技能概率
        skillProbability = Random.Range(0, 100);
        // Integer Random.Range gives 0 to 99. With skillProbability 30, rolls 0 to 30 continue,
        // which is a 31% chance.
        if (skillProbability > AiInfo.skillProbability)
            return;

        // 随机选择技能
        rSkillindex = 0;
        tarRoleIndex = 0;
        canReleaseSkillIndexs.Clear();
        canTarRoles.Clear();
        // 先筛选出能用的技能
        for (int i = 0; i < list_activeSkills.Count; i++)
        {
            if (list_activeSkills[i].IsCanReleaseSkill())
            {
                canReleaseSkillIndexs.Add(i);
            }
        }
        if (canReleaseSkillIndexs.Count == 0)
        {
            // 没有能释放的技能
            return;
        }
        // The pick is uniform over skills that are ready, not over all active skills.
        rSkillindex = canReleaseSkillIndexs[Random.Range(0, canReleaseSkillIndexs.Count)];
        // Self-use skills always target this role. Any other skill goes to a random selectable
        // role other than this one.
        if (list_activeSkills[rSkillindex].ModelSkill.sk_IsUseSelf)
        {
            ReleaseSkill(list_activeSkills[rSkillindex], this);
        }
        else
        {
            for (int i = 0; i < ParkourGlobalData.list_parkourRole.Count; i++)
            {
                if (ParkourGlobalData.list_parkourRole[i] != this && ParkourGlobalData.list_parkourRole[i].IsCanSelect)
                    canTarRoles.Add(ParkourGlobalData.list_parkourRole[i]);
            }
            if (canTarRoles.Count == 0)
            {
                // 没有能选择的对象
                return;
            }
            tarRoleIndex = Random.Range(0, canTarRoles.Count);
            // 随机选择单位
            ReleaseSkill(list_activeSkills[rSkillindex], canTarRoles[tarRoleIndex]);
        }
    }
}
