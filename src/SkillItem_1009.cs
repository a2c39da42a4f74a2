/*
 * Gives a role a shield. On release it breaks each relievable debuff the role holds, marks the
 * role protected and shows a looping shield effect above it for the skill's duration. The other
 * overrides only defer to the base class.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
/// <summary>
/// 无敌盾 
/// </summary>
public class SkillItem_1009 : Parkour_Skill
{
    private const string skillName = "Skill_1";
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);

        BreakDeBuffTypeSkill(_tar);

        // ReceiveSkill in SkillItem_1007 and SkillItem_1008 turns away a role with this flag set.
        _tar.IsProtected = true;

        GameObject Skills_3 = Load_fun(skillName, _tar.transform, new Vector3(2f, 2f, 1f), new Vector3(0f, 4f, 0f));
        SkeletonAnimation Skills_3_sp = Skills_3.GetComponent<SkeletonAnimation>();

        Skills_3_sp.state.SetAnimation(0, "chuxian", false);
        Skills_3_sp.state.AddAnimation(0, "idle", true, 0);

        // Protection and the effect both end after modelSkill.sk_Duration; this delayed call is
        // not kept, so a break does not cancel it.
        DOVirtual.DelayedCall(modelSkill.sk_Duration, () =>
         {
             role.IsProtected = false;
             GameObject.Destroy(Skills_3);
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

    public void BreakDeBuffTypeSkill(Parkour_Role _tar)
    {
        // Ids are collected first so that no BreakSkill runs while dics_staySkills is being
        // enumerated.
        List<int> skillIds = new List<int>();
        foreach (var item in _tar.dics_staySkills)
        {
            // Only skills not cast on oneself and marked relievable are broken.
            if (!item.Value.ModelSkill.sk_IsUseSelf)
            {
                if (item.Value.ModelSkill.sk_IsCanRelieve)
                {
                    skillIds.Add(item.Key);
                }
            }
        }
        for (int i = 0; i < skillIds.Count; i++)
        {
            _tar.dics_staySkills[skillIds[i]].BreakSkill(_tar);
        }
    }
}
