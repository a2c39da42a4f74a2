/*
 * A self-buff skill. On release it breaks the caster's relievable lingering skills that have
 * sk_IsUseSelf false, then gives a one-second protection with its own Spine effect, shows a name
 * effect, sends a flying effect forward and attaches a lasting effect to the caster. Receiving it
 * doubles RunSpeed and starts durTween, which calls CompleteSkill after sk_Duration.
 * CompleteSkill, BreakSkill and SameSkillBreak all end in KillSkill, which destroys the attached
 * effect and restores the default speed. startTween and durTween are kept as fields so the break
 * paths can kill them before a late callback runs.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;

public class SkillItem_1004 : Parkour_Skill 
{    
    private const string skillName_1 = "Skill_4_1";                 //技能名称特效：复杂版
    private const string skillName = "Skill_4";                     //技能名称技能飞行物
    private const string skillName_2 = "Skill_3";                   //技能名称人物挂载：复杂版
    /// <summary>
    /// Kept as a field, unlike the other effects, because KillSkill destroys it whenever the skill
    /// ends instead of on a fixed timer.
    /// </summary>
    private GameObject Skills_2;                                     //人物挂载的持续特效

    private const string skillName_3 = "Skill_1";                    //人无敌保护
    
    /// <summary>
    /// Pending CompleteSkill call from StopSkillFun; the break paths kill it so it won't fire
    /// afterwards.
    /// </summary>
    private Tween durTween;                                          //加速减速技能通用Tweeen

    /// <summary>
    /// Pending switch of the attached effect to its looping animation, 0.45 s after release.
    /// </summary>
    private Tween startTween;                                          //加速减速技能启动通用Tweeen

    /// <summary>
    /// 释放技能
    /// </summary>
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);

        //释放技能本身必须要去除任何正在释放的减速技能效果
        BreakDeBuffTypeSkill(_tar);
            
        //自己进入无敌保护
        _tar.IsProtected = true;

        {
            GameObject Skills_3 = Load_fun
            (
                skillName_3,
                _tar.transform,
                new Vector3(2, 2, 1),
                new Vector3(0, 4, 0)
            );

            SkeletonAnimation sp3 = Skills_3.GetComponent<SkeletonAnimation>();
            sp3.state.SetAnimation(0, "chuxian", false);
            sp3.state.AddAnimation(0, "idle", false, 0f);
            // Protection ends after 1 s, at the same moment the protection effect is destroyed.
            DOVirtual.DelayedCall(1f, () => {
                role.IsProtected = false;
                Destroy(Skills_3);
            });
          
        }

        //玩家直播表情
        role.RoleAnsRight();

        //复杂版技能名称特效：复杂版
        GameObject Skills_1_1 = Load_fun 
        (
            skillName_1,
            transform,
            Vector3.one,
            new Vector3(2.2f, 2.5f, 0)
        );
        Skills_1_1.SetActive(true);
        // The name effect is visible for 0.85 s.
        DOVirtual.DelayedCall(0.85f, () =>
        {
            Skills_1_1.SetActive(false);
            Destroy(Skills_1_1);
        });


        //自身创建释放技能特效
        GameObject Skills_1 = Load_fun 
        (
            skillName,
            transform,
            new Vector3(5, 5, 1),
            new Vector3(0, 2, 0)
        );
        // Both axes move over 1.5 s, matching the delay below, so the disappear animation starts
        // as the flight ends; the object is gone about 1.5 + 0.66 + 0.1 = 2.26 s after release.
        Skills_1.transform.DOLocalMoveX(16, 1.5f);
        Skills_1.transform.DOLocalMoveY(3, 1.5f);
        SkeletonAnimation Skills_sp = Skills_1.GetComponent<SkeletonAnimation>();
        Skills_sp.state.SetAnimation(0, "idle-chuxian", false);
        Skills_sp.state.AddAnimation(0, "idle", true, 0);
        DOVirtual.DelayedCall(1.5f, () =>
        {
            Skills_sp.state.SetAnimation(0, "idle-xiaoshi", false);

            DOVirtual.DelayedCall(0.66f, () => {
                Destroy(Skills_1, 0.1f);
            });
            
        });
        
        //创建目药水的持续特效
        Skills_2 = Load_fun
        (
            skillName_2,
            _tar.transform,
            Vector3.one,
            new Vector3(0.35f,0)
        );
        SkeletonAnimation Skills_sp2 = Skills_2.GetComponent<SkeletonAnimation>();
        Skills_sp2.state.SetAnimation(0, "idle-qidong", false);
        // Stored so the break paths can cancel this switch to the looping animation.
        startTween = DOVirtual.DelayedCall(0.45f, () =>
        {
            
            Skills_sp2.state.SetAnimation(0, "idle-zhaozi", true);
        });
    }

    /// <summary>
    /// 接受技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        // Speed is set to twice the default, not multiplied, so receiving again doesn't stack: a
        // default of 5 gives 10 every time.
        base.ReceiveSkill(_tar);

        //给目标添加效果
        role.RunSpeed = role.Hero.hero_attribute.hero_defaultSpeed * 2;

        // StopSkillFun restarts the timer, so a repeat receive extends the boost to a full
        // sk_Duration from now.
        StopSkillFun();
    }

    /// <summary>
    /// 完成技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);

        KillSkill();
    }

    /// <summary>
    /// 打断技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void BreakSkill(Parkour_Role _tar) 
    {
        base.BreakSkill(_tar);

        // Killing both pending tweens first keeps the loop switch and the timed CompleteSkill from
        // running after KillSkill has removed the effect.
        if( startTween != null )
        {
            startTween.Kill();
        }

        if( durTween != null )
        {
            durTween.Kill();
        }

        KillSkill();
    }

    /// <summary>
    /// 打断相同技能
    /// </summary>
    public override void SameSkillBreak(Parkour_Role _tar)
    {
        base.SameSkillBreak(_tar);

        if( startTween != null )
        {
            startTween.Kill();
        }

        if( durTween != null )
        {
            durTween.Kill();
        }

        KillSkill();
    }

    /// <summary>
    /// 中断并销毁技能
    /// </summary>
    public void KillSkill()
    {    
        if( Skills_2 != null )
        {
            Skills_2.gameObject.SetActive(false);
            Destroy(Skills_2);
        }
        // Resets to the default speed, not to whatever speed the role had before the boost.
        role.RunSpeed = role.Hero.hero_attribute.hero_defaultSpeed;
    }

    /// <summary>
    /// 主体完成技能
    /// </summary>
    public void StopSkillFun()
    {
        if( durTween != null )
        {
            durTween.Kill();
        }

        // CompleteSkill is called with no argument here, so base.CompleteSkill gets a null target.
        durTween = DOVirtual.DelayedCall(modelSkill.sk_Duration, () => 
        {
            CompleteSkill();   
        });

       
    }

    /// <summary>
    /// 主动打断当前目标身上的减速类技能
    /// </summary>
    public void BreakDeBuffTypeSkill(Parkour_Role _tar)
    {
        // Keys are gathered first and the skills are broken in a second loop, so any change
        // BreakSkill makes to dics_staySkills doesn't happen while the foreach is enumerating it.
        List<int> skillindex = new List<int>();
        foreach (var item in _tar.dics_staySkills)
        {
            // Only entries whose skill has sk_IsUseSelf false and sk_IsCanRelieve true are broken.
            if (item.Value.ModelSkill.sk_IsUseSelf == false && item.Value.ModelSkill.sk_IsCanRelieve == true)
            {
                skillindex.Add(item.Key);
            }
        }

        for (int a = 0; a < skillindex.Count; a++)
        {
            _tar.dics_staySkills[skillindex[a]].BreakSkill(_tar);
        }
    }
}
