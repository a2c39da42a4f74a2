/*
 * Throws a projectile at a target and, if it lands, makes the target answer extra special
 * questions. On release, the Skill_1003 object is spawned under the target, and its first child
 * flies from the caster to the target. The camera follows the target for the local player. On
 * receive, TriggerSkill waits for the flight to finish. It then either dissolves the effect
 * (target succeeded or protected) or applies it. When applied, the target is locked in the limit
 * state and questions are chained until questionCount reaches zero, which calls CompleteSkill. A
 * second hit on a target that already has this skill only adds to the existing instance's count.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

/// <summary>
/// 扰乱问题技能
/// </summary>
public class SkillItem_1003 : Parkour_Skill
{
    #region 技能变量
    const string skillName = "Skill_1003";

    /// <summary>
    /// Special questions still owed by the target; another instance hitting the same target
    /// increments this instead of starting its own chain.
    /// </summary>
    int questionCount;

    float durTimer;

    /// <summary>
    /// Pending tweens, kept so the break methods can kill them before their callbacks touch
    /// destroyed objects.
    /// </summary>
    Tween flyTween, fxTween_1, fxTween_2, questionTween;

    Parkour_Role targetRole;

    Transform yaoshui, texiao1, texiao2;
    #endregion

    #region 继承方法
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);
        targetRole = _tar;

        Skills = Load_fun(skillName, _tar.transform, Vector3.one * 4, new Vector3(0f, 0f, 0));
        yaoshui = Skills.transform.GetChild(0);
        texiao1 = Skills.transform.GetChild(1);
        texiao2 = Skills.transform.GetChild(2);

        yaoshui.position = role.transform.position;
        yaoshui.gameObject.SetActive(true);
        // The flight time is 0.2 s per unit of distance: 5 units gives 1.0 s, 2 units gives 0.4 s,
        // raised to 0.75, and 10 units gives 2 s, capped at 1.5.
        durTimer = (role.transform.position - _tar.transform.position).magnitude * 0.2f;
        durTimer = Mathf.Clamp(durTimer, 0.75f, 1.5f);
        // Skills is parented to the target, so this local destination is a fixed offset on the
        // target wherever it moves.
        flyTween = yaoshui.DOLocalMove(new Vector3(0.23f, 1.16f, 0), durTimer).SetEase(Ease.Linear);

        // The sound plays if either the caster or the target is a Player.
        if (role.Hero.hero_Type == HeroType.Player || targetRole.Hero.hero_Type == HeroType.Player)
        {
            PlaySkillClip(4);
        }

        // The camera stays on the target until 0.5 s after the projectile lands.
        if (role == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<SkillCamera>.Instance.CamerFollowTar(_tar.transform);
            DOVirtual.DelayedCall(durTimer + 0.5f, () =>
            {
                SingleFramework<SkillCamera>.Instance.CloseCamerFollow();
            });
        }
    }

    public override void ReceiveSkill(Parkour_Role _tar)
    {
        targetRole = _tar;
        // Started by string name so the string-based StopCoroutine calls in the break methods can
        // stop it. base.ReceiveSkill is not called here; it runs later, and only when the effect
        // is applied.
        StartCoroutine("TriggerSkill");
    }
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);
        if (Skills != null) Destroy(Skills);
        questionCount = 0;
        // CompleteSkill receives the target role from the question chain, so _tar and targetRole
        // are the same role here.
        targetRole.list_OtherTextMeshs = null;
        // Normal movement is restored only when the target holds neither skill 1007 nor 1008. It
        // returns to idleRun if GetIsCompleteMoveToTar is true, otherwise to run.
        if (!_tar.dics_staySkills.ContainsKey(1007) && !_tar.dics_staySkills.ContainsKey(1008))
        {
            if (_tar.GetIsCompleteMoveToTar())
            {
                _tar.ChangeState(RoleStateType.idleRun);
            }
            else
            {
                _tar.ChangeState(RoleStateType.run);
            }
        }
    }

    public override void BreakSkill(Parkour_Role _tar)
    {
        base.BreakSkill(_tar);
        StopCoroutine("TriggerSkill");
        if (fxTween_1 != null) fxTween_1.Kill();
        if (fxTween_2 != null) fxTween_2.Kill();
        if (questionTween != null) questionTween.Kill();
        if (Skills != null) Destroy(Skills);
    }

    public override void SameSkillBreak(Parkour_Role _tar)
    {
        base.SameSkillBreak(_tar);
        StopCoroutine("TriggerSkill");
        if (fxTween_1 != null) fxTween_1.Kill();
        if (fxTween_2 != null) fxTween_2.Kill();
        if (questionTween != null) questionTween.Kill();
        if (Skills != null) Destroy(Skills);
    }
    #endregion

    #region 技能实现
    /// <summary>
    /// 触发技能
    /// </summary>
    /// <returns></returns>
    public IEnumerator TriggerSkill()
    {
        // Resumes once the flight tween completes, or once it is killed.
        yield return flyTween.WaitForCompletion();

        if (role.Hero.hero_Type == HeroType.Player || targetRole.Hero.hero_Type == HeroType.Player)
        {
            PlaySkillClip(5);
        }

        // Success is checked before protection, so a successful target skips Skill_Invalid even if
        // it is also protected.
        if (targetRole.IsSuccess)
        {
            DestorySkillFxObj();
        }
        else if (targetRole.IsProtected)
        {
            Skill_Invalid(targetRole);
            DestorySkillFxObj();
        }
        else
        {
            //干扰成功
            texiao1.gameObject.SetActive(true);
            fxTween_2 = DOVirtual.DelayedCall(1, () =>
            {
                texiao1.gameObject.SetActive(false);
            });
            targetRole.ChangeExpression(108, true);
            //如果被影响对象有相同的技能
            if (targetRole.dics_staySkills.ContainsKey(modelSkill.sk_ID))
            {//直接增加有相同技能的问题数量即可
                yaoshui.gameObject.SetActive(false);
                ((SkillItem_1003)targetRole.dics_staySkills[modelSkill.sk_ID]).questionCount++;
                DOVirtual.DelayedCall(1, () =>
                {
                    if (fxTween_2 != null) fxTween_2.Kill();
                    if (Skills != null)
                        Destroy(Skills);
                });
                yield break;
            }
            questionCount += 1;
            // Reached only when the effect is newly applied, after this instance's count has been
            // set.
            base.ReceiveSkill(targetRole);
            targetRole.ChangeState(RoleStateType.limit);
            yaoshui.transform.DOLocalMove(new Vector3(1.79f, 0.2f, 0), 0.4f).SetEase(Ease.Linear).OnComplete(() =>
            {
                yaoshui.gameObject.SetActive(false);
            });
            // Questions start after 0.4 s, the same time the projectile's exit move takes.
            fxTween_1 = DOVirtual.DelayedCall(0.4f, () =>
            {
                LoadSpecialQuestion();
            });
        }
    }
    #endregion

    #region 扰乱题目
    void LoadSpecialQuestion()
    {
        // Unity treats a destroyed Transform as null, so this guards against Skills being removed
        // by a break before this delayed call runs.
        if (texiao2 != null)
        {
            texiao2.gameObject.SetActive(true);
            DOVirtual.DelayedCall(0.8f, () =>
            {
                texiao2.gameObject.SetActive(false);
            });
        }
        // Killing the previous delay keeps one pending question timer at a time.
        if (questionTween != null) questionTween.Kill();
        questionTween = DOVirtual.DelayedCall(0.4f, () =>
        {
            // With a count of 2, the first answer leaves 1 and loads another question; the second
            // answer leaves 0 and calls CompleteSkill.
            targetRole.TriggerSpeicalQuestion(() =>
            {
                questionCount--;
                if (questionCount > 0)
                {
                    LoadSpecialQuestion();
                }
                else
                {
                    CompleteSkill(targetRole);
                }
            });
        });
    }
    #endregion

    #region 技能销毁
    /// <summary>
    /// Used when the hit does not apply: the projectile shrinks while moving away over 0.4 s, and
    /// the whole object is destroyed 0.1 s after that.
    /// </summary>
    void DestorySkillFxObj()
    {
        texiao1.gameObject.SetActive(true);
        yaoshui.DOScale(Vector3.zero, 0.4f).SetEase(Ease.Linear);
        yaoshui.DOLocalMove(new Vector3(1.6f, 1.6f, 0), 0.4f).SetEase(Ease.Linear).OnComplete(() =>
        {
            texiao1.gameObject.SetActive(false);
            if (Skills != null)
                Destroy(Skills, 0.1f);
        });
    }
    #endregion
}
