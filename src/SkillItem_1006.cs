/*
 * An area energy drain. Releasing plays a 1.3 s effect above the caster, then goes through every
 * role in ParkourGlobalData.list_parkourRole. Each role that isn't the caster, isn't protected and
 * has IsSuccess false gets a 1 s effect of its own and a ReduceEnergy(60) call. The other
 * overrides only forward to the base class.
 */
using UnityEngine;
using DG.Tweening;

public class SkillItem_1006 : Parkour_Skill 
{
    private const string skillName = "Skill_7_1";
    private const string skillName_2 = "Skill_7_2";


    /// <summary>
    /// 释放技能
    /// </summary>
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);
        //自身创建技能特效
        GameObject Skills_1 = Load_fun
        (
            skillName,
            role.transform,
            new Vector3(2.5f, 2.5f, 2.5f),
            new Vector3(0, 3.15f, 0)
        );
        Skills_1.SetActive(true);
        DOVirtual.DelayedCall(1.3f, () =>
        {
            Destroy(Skills_1);
        });


        //创建敌方目标特效
        for (int a =0; a < ParkourGlobalData.list_parkourRole.Count; a++)
        {
            // Protected roles and those with IsSuccess set are skipped entirely: no effect and no
            // energy loss.
            if (ParkourGlobalData.list_parkourRole[a] != role && ParkourGlobalData.list_parkourRole[a].IsProtected== false
                && ParkourGlobalData.list_parkourRole[a].IsSuccess == false)
            {
                // Logs the role's energy before and after the reduction, tagged 1 and 2.
                Debug.Log(ParkourGlobalData.list_parkourRole[a].Hero.hero_name + "：:1:" + ParkourGlobalData.list_parkourRole[a].HaveEnergy);
                GameObject Skills_2 = Load_fun
                (
                    skillName_2,
                    ParkourGlobalData.list_parkourRole[a].transform,
                    new Vector3(2, 2, 1),
                    new Vector3(11, 1, 0)
                );
                Skills_2.SetActive(true);
                DOVirtual.DelayedCall(1, () =>
                {
                    Destroy(Skills_2);
                });
                // Each qualifying role loses the same 60, however many roles are hit.
                ParkourGlobalData.list_parkourRole[a].ReduceEnergy(60);
                Debug.Log(ParkourGlobalData.list_parkourRole[a].Hero.hero_name + "：:2:" + ParkourGlobalData.list_parkourRole[a].HaveEnergy);
            }
        }
    }

    /// <summary>
    /// 接受技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        // Left as plain forwards; all of this skill's work happens in ReleaseSkill.
        base.ReceiveSkill(_tar);
    }

    /// <summary>
    /// 完成技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);
    }

    /// <summary>
    /// 打断技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void BreakSkill(Parkour_Role _tar) 
    {
        base.BreakSkill(_tar);
    }

    /// <summary>
    /// 打断相同技能
    /// </summary>
    public override void SameSkillBreak(Parkour_Role _tar) 
    {
        base.SameSkillBreak(_tar);
    }
}
