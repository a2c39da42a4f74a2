/*
 * Applies the skill when it is received: it attaches the Skill_3 effect to the target, starts a
 * startup animation that switches to a loop after 0.45 s, and doubles the role's RunSpeed from its
 * default. A timer of sk_Duration then calls CompleteSkill. Completion, break and same-skill break
 * all go through KillSkill, which destroys the effect and puts the speed back. The two tween
 * fields let a break cancel the pending callbacks.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 左右横跳
/// </summary>
public class SkillItem_1002 : Parkour_Skill
{
    #region 技能变量
    const string skillName = "Skill_3";
    #endregion

    /// <summary>
    /// Pending duration timer; killing it on a break stops CompleteSkill from firing later on a
    /// skill that has already ended.
    /// </summary>
    DG.Tweening.Tween durTween;
    DG.Tweening.Tween startTween;
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);
    }
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        base.ReceiveSkill(_tar);

        Skills = Load_fun(skillName, _tar.transform, new Vector3(1, 1, 1), new Vector3(0.35f, 0, 0));
        Spine.Unity.SkeletonAnimation Skills_sp = Skills.GetComponent<Spine.Unity.SkeletonAnimation>();
        Skills_sp.state.SetAnimation(0, "idle-qidong", false);

        startTween = DOVirtual.DelayedCall(0.45f, () =>
        {
            Skills_sp.state.SetAnimation(0, "idle-zhaozi", true);
        });

        if (role.Hero.hero_Type == HeroType.Player)
        {
            PlaySkillClip(3);
        }

        //加速
        role.RunSpeed = role.Hero.hero_attribute.hero_defaultSpeed * 2;
        // Despite its name, this starts the duration timer that ends the skill.
        StopSkillFun();
    }
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);
        KillSkill();
    }
    public override void BreakSkill(Parkour_Role _tar)
    {
        base.BreakSkill(_tar);
        if (startTween != null)
            startTween.Kill();
        if (durTween != null)
            durTween.Kill();
        KillSkill();
    }

    public override void SameSkillBreak(Parkour_Role _tar)
    {
        base.SameSkillBreak(_tar);
        if (startTween != null)
            startTween.Kill();
        if (durTween != null)
            durTween.Kill();
        KillSkill();
    }


    /// <summary>
    /// 销毁技能
    /// </summary>
    public void KillSkill()
    {
        Debug.Log("Kill 1002____：" + Skills);
        if (Skills != null)
        {
            Destroy(Skills);
        }
        // Speed is reset to the default rather than halved, so calling this twice still leaves the
        // role at default speed.
        role.RunSpeed = role.Hero.hero_attribute.hero_defaultSpeed;
    }



    public void StopSkillFun()
    {
        if (durTween != null) durTween.Kill();
        // With sk_Duration 5, CompleteSkill runs 5 s later with a null target. Any earlier timer
        // was killed first, so only one can fire.
        durTween = DOVirtual.DelayedCall(modelSkill.sk_Duration, () =>
        {
            //持续时间
            CompleteSkill();
        });
    }
}
