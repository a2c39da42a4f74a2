/*
 * Drops an effect beside a hit role, then after 0.9 s slides the role 2 units back while shrinking
 * it to nothing. On completion it calls Retreat2Tar(4) and grows the role back to its saved
 * position and scale. ReceiveSkill locks the role, makes it unselectable and starts the sequence.
 * CompleteSkill, BreakSkill and SameSkillBreak all release it through RestRole or RestInfoFun.
 * isLimit records whether the shrink phase has begun, which decides whether a break needs the full
 * return animation or only the cleanup.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

/// <summary>
/// 裂空斩 ：延迟粉碎
/// </summary>
public class SkillItem_1008 : Parkour_Skill
{
    private const string skillName = "Skill_6";

    /// <summary>
    /// True from the start of the shrink until a restore begins; oldScale is captured only when
    /// this is set.
    /// </summary>
    bool isLimit;

    SkeletonAnimation Skills_sp;
    Vector3 oldPos;
    Vector3 oldScale;

    Tween tween_1, tween_1_2, tween_1_3, tween_2_2, tween_2_3;

    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);
        if(role== ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<SkillCamera>.Instance.CamerFollowTar(_tar.transform);
        }
    }
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        if (_tar.IsProtected)
        {
            Skill_Invalid(_tar);
            return;
        }
        base.ReceiveSkill(_tar);

        _tar.IsCanSelect = false;
        if (_tar == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<Parkour_UIManager>.Instance.SetKeyboardState(false);
        }
        _tar.ChangeState(RoleStateType.limit);

        // The effect goes under the role's parent, not the role, so it stays put while the role is
        // moved and scaled; it starts 1 unit lower in local x than the role.
        Vector3 pos = new Vector3(_tar.transform.localPosition.x - 1, _tar.transform.localPosition.y, 0);

        Skills = Load_fun(skillName, _tar.transform.parent, new Vector3(0.5f, 0.5f, 1), pos);
        Skills_sp = Skills.GetComponent<SkeletonAnimation>();

        Skills_sp.state.SetAnimation(0, "luodi", false);

        // Sound 10 is gated on either side being a Player hero type, while the later sounds check
        // the controlled role.
        if (role.Hero.hero_Type == HeroType.Player || _tar.Hero.hero_Type == HeroType.Player)
        {
            PlaySkillClip(10);
        }


        tween_1 = DOVirtual.DelayedCall(0.9f, () =>
         {
             Skills_sp.state.SetAnimation(0, "cili", true);

             if (_tar == ParkourGlobalData.nowPlayerCtrl||role== ParkourGlobalData.nowPlayerCtrl)
             {
                 PlaySkillClip(11);
             }


             isLimit = true;
             // Captured at 0.9 s, just before the move, so RestRole can send the role back here.
             oldPos = _tar.transform.position;
             oldScale = _tar.transform.localScale;


             tween_1_2 = _tar.transform.DOLocalMoveX(_tar.transform.localPosition.x - 2, 0.9f);
             // Completion is driven by the 1 s shrink finishing, not by modelSkill.sk_Duration.
             tween_1_3 = _tar.transform.DOScale(Vector3.zero, 1).OnComplete(() =>
               {
                   CompleteSkill(_tar);
               });

         }, true);
    }
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);
        _tar.Retreat2Tar(4);

        // Cleared before RestRole, so RestRole takes its not-limited branch and re-reads the
        // role's current position into oldPos.
        isLimit = false;

        RestRole(_tar);
    }
    public override void BreakSkill(Parkour_Role _tar)
    {
        base.BreakSkill(_tar);

        if (tween_1 != null && tween_1.IsPlaying())
        {
            tween_1.Kill();
        }

        // tween_1_2 is killed under tween_1_3's check because both start together, and the 0.9 s
        // move ends before the 1 s scale.
        if (tween_1_3 != null && tween_1_3.IsPlaying())
        {
            tween_1_2.Kill();
            tween_1_3.Kill();
        }

        // Before the shrink only cleanup is needed; after it the role must also be moved and
        // scaled back.
        if (isLimit) { RestRole(_tar); } else { RestInfoFun(_tar); }
    }
    public override void SameSkillBreak(Parkour_Role _tar)
    {
        base.SameSkillBreak(_tar);

        if (tween_1 != null && tween_1.IsPlaying())
        {
            tween_1.Kill();
        }

        if (tween_1_3 != null && tween_1_3.IsPlaying())
        {
            tween_1_2.Kill();
            tween_1_3.Kill();
        }

        if (isLimit) { RestRole(_tar); } else { RestInfoFun(_tar); }

    }

    public void RestRole(Parkour_Role _tar)
    {
        Skills_sp.state.SetAnimation(0, "shifang", true);
        if (_tar == ParkourGlobalData.nowPlayerCtrl || role == ParkourGlobalData.nowPlayerCtrl)
        {
            PlaySkillClip(11);
        }


        // With isLimit false, the role snaps to the effect 1 unit left of where it stands and then
        // moves back to that spot.
        if (!isLimit)
        {
            oldPos = _tar.transform.position;
            Skills.transform.position = new Vector3(oldPos.x - 1, oldPos.y, 0);
            _tar.transform.position = Skills.transform.position;
        }

        // Return timeline: shifang starts at 0 s, the move and scale back run from 0.35 s to 1.0
        // s, and cleanup runs at 1 s; these calls are not stored, so breaks cannot cancel them.
        DOVirtual.DelayedCall(0.35f, () =>
         {
             tween_2_2 = _tar.transform.DOMove(oldPos, 0.65f);
             tween_2_3 = _tar.transform.DOScale(oldScale, 0.65f);
         });

        isLimit = false;

        DOVirtual.DelayedCall(1, () =>
         {
             RestInfoFun(_tar);
         });
    }
    public void RestInfoFun(Parkour_Role _tar)
    {
        _tar.IsCanSelect = true;

        // The effect is destroyed 0.35 s after the role's state is reset.
        DOVirtual.DelayedCall(0.35f, () =>
        {
            if (Skills != null)
            {
                GameObject.Destroy(Skills.gameObject);
            }
        });

        _tar.ChangeExpression(105, true);

        if (role == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<SkillCamera>.Instance.CloseCamerFollow();
        }


        // Same rule as SkillItem_1007.RestInfo: if skill 1007 still holds the role, state and
        // keyboard are left for it to restore.
        if (_tar.dics_staySkills.ContainsKey(1007)) return;

        if (!_tar.dics_staySkills.ContainsKey(1003))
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
        if (_tar == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<Parkour_UIManager>.Instance.SetKeyboardState(true);
        }
    }
}
