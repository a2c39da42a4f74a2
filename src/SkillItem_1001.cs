/*
 * Plays a two-part visual skill when it is released. A first effect object is spawned and
 * destroyed after 0.85 s. A second, Spine-animated object glides right and up for one second,
 * plays its appear animation into a looping idle, then a vanish animation, and is destroyed. The
 * three skill sounds are timed to these stages. The other lifecycle overrides only defer to the
 * base class.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 降龙十八掌技能
/// 玛雅人给的技能
/// </summary>
public class SkillItem_1001 : Parkour_Skill
{
    #region 技能变量
    #endregion
    #region 继承方法
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);
        role.RoleAnsRight();
        const string skillName_1 = "Skill_4_1";
        GameObject Skills_1 = Load_fun(skillName_1, transform, Vector3.one * 2, new Vector3(3.6f, 2.5f, 0));
        Skills_1.SetActive(true);

        // Skill sounds play only when the caster's hero_Type is Player; other hero types release the
        // skill silently.
        if (role.Hero.hero_Type == HeroType.Player)
        {
            PlaySkillClip(0);
        }
        // Deactivating first hides the effect at once, because Unity only carries out Destroy
        // after the current frame update.
        DOVirtual.DelayedCall(0.85f, () =>
        {
            Skills_1.SetActive(false);
            Destroy(Skills_1);
        });
        if (role.Hero.hero_Type == HeroType.Player)
        {
            DOVirtual.DelayedCall(0.3f, () =>
            {
                PlaySkillClip(1);

            });
        }
        const string skillName = "Skill_4";
        GameObject Skills = Load_fun(skillName, transform, new Vector3(5, 5, 1), new Vector3(3.6f, 2f, 0));
        // Both axis tweens last one second with the same easing, so they arrive together at local
        // (10, 2.5), just as the one-second delayed call below starts the vanish animation.
        Skills.transform.DOLocalMoveX(10, 1).SetEase(Ease.OutCubic);
        Skills.transform.DOLocalMoveY(2.5f, 1).SetEase(Ease.OutCubic); ;
        Spine.Unity.SkeletonAnimation Skills_sp = Skills.GetComponent<Spine.Unity.SkeletonAnimation>();
        // The appear animation plays once, and AddAnimation with delay 0 queues the looping idle
        // to follow it directly on track 0.
        Skills_sp.state.SetAnimation(0, "idle-chuxian", false);
        Skills_sp.state.AddAnimation(0, "idle", true, 0);
        DOVirtual.DelayedCall(1f, () => {
            if (role.Hero.hero_Type == HeroType.Player)
            {
                PlaySkillClip(2);
            }
            Skills_sp.state.SetAnimation(0, "idle-xiaoshi", false);
            // Waits 0.66 s for the vanish animation, then destroys 0.1 s later, so this object
            // lives about 1.76 s in all.
            DOVirtual.DelayedCall(0.66f, () =>
            {
                Destroy(Skills, 0.1f);
            });
        });
    }
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        base.ReceiveSkill(_tar);
    }
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);
    }
    public override void BreakSkill(Parkour_Role _tar)
    {
        base.BreakSkill(_tar);
    }
    public override void SameSkillBreak(Parkour_Role _tar)
    {
        base.SameSkillBreak(_tar);
    }
    #endregion
    #region 技能实现
    #endregion
}
