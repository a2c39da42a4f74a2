/*
 * A projectile slow. On release a potion child flies from the caster's position to a point above
 * the target over durTimer seconds. Receiving starts the TriggerSkill coroutine, which waits for
 * that flight. A target with IsSuccess set just gets the potion dismissed; a protected target gets
 * the skill reported invalid and dismissed. Otherwise the hit effects play, and 0.25 s later the
 * speed drops to 40% and durTween schedules CompleteSkill after sk_Duration. CompleteSkill
 * restores the default speed and destroys the effect, and the break paths stop the coroutine and
 * kill pending tweens first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SkillItem_1005 : Parkour_Skill 
{    
    public SkillItem_1005() : base()
    {
        durTimer = 1;
    }

    private const string skillName = "Skill_5";            //技能名称对应prefab
    /// <summary>
    /// Flight time of the potion in seconds, set to 1 in the constructor; it also sets the
    /// camera-follow span and the delayed destroy in SameSkillBreak.
    /// </summary>
    private float durTimer;

    private Tween flyTween;

    private Tween fxTween_1;

    private Tween fxTween_2;

    /// <summary>
    /// Set only once the slow has been applied, which is how BreakSkill tells whether speed needs
    /// restoring.
    /// </summary>
    private Tween durTween;

    private Tween durTween_1;                   //摧毁destory

    private Parkour_Role targetRole;

    private Transform yaoshui;

    private Transform texiao1;

    private Transform texiao2;

    /// <summary>
    /// 释放技能
    /// </summary>
    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);

        targetRole = _tar;

        Skills = Load_fun
        (
            skillName,
            _tar.transform,
            new Vector3(3, 3, 1),
            Vector3.zero
        );

        // Children are fetched by index, so the prefab must keep the potion, the first hit effect
        // and the second hit effect in this order.
        yaoshui = Skills.transform.GetChild(0);
        texiao1 = Skills.transform.GetChild(1);
        texiao2 = Skills.transform.GetChild(2);

        // The potion starts at the caster's world position and tweens to local (0, 2, 0) under the
        // target, so it visibly flies across.
        yaoshui.position = role.transform.position;
        yaoshui.gameObject.SetActive(true);

       
        flyTween = yaoshui.DOLocalMove(new Vector3(0, 2, 0), durTimer);

        // For the local player's cast, the camera follows the target for durTimer + 1 = 2 s.
        if (role == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<SkillCamera>.Instance.CamerFollowTar(_tar.transform);

            DOVirtual.DelayedCall(durTimer + 1f, () =>
            {
                SingleFramework<SkillCamera>.Instance.CloseCamerFollow();
            });
        }        
    }

    /// <summary>
    /// 接受技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        targetRole = _tar;

        // Started by name so StopCoroutine with the same string can stop it; base.ReceiveSkill is
        // deferred until the potion lands and the target is really affected.
        StartCoroutine("TriggerSkill");
    }

    /// <summary>
    /// 完成技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void CompleteSkill(Parkour_Role _tar = null) 
    {
        base.CompleteSkill(_tar);

        targetRole.RunSpeed = targetRole.Hero.hero_attribute.hero_defaultSpeed;

        if (Skills != null)
        {
            Destroy(Skills, 0.1f);
        }
    }

    /// <summary>
    /// 打断技能
    /// </summary>
    /// <param name="_tar"></param>
    public override void BreakSkill(Parkour_Role _tar) 
    {
        base.BreakSkill(_tar);

        StopCoroutine("TriggerSkill");

        if (fxTween_1 != null)
        {
            fxTween_1.Kill();
        }

        if (fxTween_2 != null)
        {
            fxTween_2.Kill();
        }

        if (durTween_1 != null)
        {
            durTween_1.Kill();
        }

        // A set durTween means the slow is active, so CompleteSkill restores speed and destroys
        // the effect; before that point only the effect object is removed.
        if (durTween != null)
        {
            durTween.Kill();

            CompleteSkill();
        }
        else if (Skills != null)
        {
            Destroy(Skills);
        }
    }

    /// <summary>
    /// 打断相同技能
    /// </summary>
    public override void SameSkillBreak(Parkour_Role _tar) 
    {
        base.SameSkillBreak(_tar);

        StopCoroutine("TriggerSkill");

        if (fxTween_1 != null)
        {
            fxTween_1.Kill();
        }

        if (fxTween_2 != null)
        {
            fxTween_2.Kill();
        }

        //特效表现不改变，先把飞行到终点完成后继续播放特效在销毁

        if (durTween != null)
        {
            durTween.Kill();
            // The effect object is kept for durTimer + 0.25 = 1.25 s so the running visuals can
            // finish before it is destroyed.
            durTween_1 = DOVirtual.DelayedCall(durTimer + 0.25f, () =>
            {
                if (Skills != null)
                {
                    Destroy(Skills);
                }
            });
        }
    }

    /// <summary>
    /// 执行技能协程
    /// </summary>
    /// <returns></returns>
    public IEnumerator TriggerSkill()
    {
        // Waits for the 1 s flight started in ReleaseSkill.
        yield return flyTween.WaitForCompletion();

        if (targetRole.IsSuccess == true)
        {
            DestorySkillFxObj();
            yield break;
        }

        if (targetRole.IsProtected == true)
        {
            Skill_Invalid(targetRole);

            DestorySkillFxObj();
            yield break;
        }

        //添加目标效果
        base.ReceiveSkill(targetRole);

        texiao1.gameObject.SetActive(true);
        yaoshui.gameObject.SetActive(false);

        // Timeline from landing: first hit effect at 0 s, slow and second effect at 0.25 s, first
        // effect hidden at 1 s; for example a default speed of 5 becomes 2 until CompleteSkill.
        fxTween_1 = DOVirtual.DelayedCall(0.25f, () =>
        {
            texiao2.gameObject.SetActive(true);
            targetRole.ChangeExpression(106, true);
            targetRole.RunSpeed = targetRole.Hero.hero_attribute.hero_defaultSpeed * 0.4f;
            durTween = DOVirtual.DelayedCall(modelSkill.sk_Duration, () => 
            {
                CompleteSkill(targetRole);
            });
        });

        fxTween_2 = DOVirtual.DelayedCall(1f, () =>
        {
            texiao1.gameObject.SetActive(false);
           
        });
    }

    /// <summary>
    /// 销毁特效
    /// </summary>
    private void DestorySkillFxObj()
    {
        texiao1.gameObject.SetActive(true);
        // Shrinks the potion to zero while moving it to local (3, 3, 0) over 0.4 s, then destroys
        // the whole effect 0.1 s later.
        yaoshui.DOScale(new Vector3(0, 0, 0), 0.4f);
        yaoshui.DOLocalMove(new Vector3(3, 3, 0), 0.4f).SetEase(Ease.Linear).OnComplete(() => 
        {
            texiao1.gameObject.SetActive(false);
            if (Skills != null)
            {
                Destroy(Skills, 0.1f);
            }
        });
    }
}
