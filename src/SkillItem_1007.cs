/*
 * Plays a timed effect on a hit role. The role is locked in the limit state and a three-part Spine
 * effect is spawned on it and sequenced through chained delayed calls. The role's mesh is hidden
 * while the effect's figure is shown. ReceiveSkill starts the sequence and stores the role in
 * targetRole. After the skill's duration, CompleteSkill plays the closing burst and RestInfo
 * restores the role 0.3 s later. BreakSkill and SameSkillBreak kill the pending tweens and restore
 * at once.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;

/// <summary>
/// 移形
/// </summary>
public class SkillItem_1007 : Parkour_Skill
{
    private const string skillName = "Skill_2";

    /// <summary>
    /// tween_1 is reassigned at each step of the chain so it holds the most recently scheduled
    /// step; tween_2 is the duration timer and tween_3 the final restore delay, and all three are
    /// killed on a break.
    /// </summary>
    Tween tween_1,tween_2,tween_3;

    Parkour_Role targetRole;

    public override void ReleaseSkill(Parkour_Role _tar = null)
    {
        base.ReleaseSkill(_tar);
        // Only when the controlled player casts does the skill camera follow the target and sound
        // 6 play; the follow is released after 2 seconds.
        if (role == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<SkillCamera>.Instance.CamerFollowTar(_tar.transform);
            PlaySkillClip(6);

            DOVirtual.DelayedCall(2f, () =>
             {
                 SingleFramework<SkillCamera>.Instance.CloseCamerFollow();
             });
        }
    }
    public override void ReceiveSkill(Parkour_Role _tar)
    {
        // A protected target cancels the skill before any base bookkeeping, state change or effect
        // loading happens.
        if (_tar.IsProtected)
        {
            Skill_Invalid(_tar);
            return;
        }
        base.ReceiveSkill(_tar);
        targetRole = _tar;
        // Keyboard input is disabled only when the target is the local player's role; RestInfo
        // turns it back on.
        if (_tar == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<Parkour_UIManager>.Instance.SetKeyboardState(false);
        }
        if (_tar == ParkourGlobalData.nowPlayerCtrl || role == ParkourGlobalData.nowPlayerCtrl)
        {
            PlaySkillClip(7);
        }
        _tar.ChangeState(RoleStateType.limit);

        // The effect is parented to the target so it moves with it; its children are read by
        // index: 0 the opening effect, 1 the burst, 2 the figure shown while the role's mesh is
        // hidden.
        Skills = Load_fun(skillName, _tar.transform, new Vector3(3, 3, 1), new Vector3(0, 0, 0));

        List<SkeletonAnimation> sp_list = new List<SkeletonAnimation>();
        for (int i = 0; i < Skills.transform.childCount; i++)
        {
            sp_list.Add(Skills.transform.GetChild(i).GetComponent<SkeletonAnimation>());
        }

        sp_list[0].gameObject.SetActive(true);
        sp_list[0].state.SetAnimation(0, "animation1", false);

        // Timeline from receipt: child 0 plays at 0 s, child 1 bursts at 0.5 s and hides at 1.12
        // s, child 2 appears and the mesh hides at 0.8 s, jump2 plays at 2.0 s and the looping
        // idle-yiwen resumes at 2.8 s.
        tween_1 = DOVirtual.DelayedCall(0.5f, () =>
          {
              sp_list[1].gameObject.SetActive(false);
              // Disabling then enabling forces a fresh activation of the child before its
              // animation is set.
              sp_list[1].gameObject.SetActive(true);
              sp_list[1].state.SetAnimation(0, "animation", false);
              DOVirtual.DelayedCall(0.62f, () => sp_list[1].gameObject.SetActive(false));

              tween_1 = DOVirtual.DelayedCall(0.3f, () =>
              {
                  sp_list[2].gameObject.SetActive(true);
                  _tar.RoleMeshRenderer.enabled = false;
                  sp_list[2].state.SetAnimation(0, "idle-yiwen", false);

                  tween_1 = DOVirtual.DelayedCall(1.2f, Ani2, true);

                  void Ani2()
                  {
                      if(_tar == ParkourGlobalData.nowPlayerCtrl || role == ParkourGlobalData.nowPlayerCtrl)
                      {
                          PlaySkillClip(8);
                          PlaySkillClip(9);
                      }
                      sp_list[2].state.SetAnimation(0, "jump2", false);
                      tween_1 = DOVirtual.DelayedCall(0.8f, () => {
                          sp_list[2].state.SetAnimation(0, "idle-yiwen", true);
                      });
                  }
              });
          },
           true);


        // Runs independently of the chain, ending the skill after modelSkill.sk_Duration seconds
        // whatever step tween_1 has reached.
        tween_2 = DOVirtual.DelayedCall(modelSkill.sk_Duration, () =>
         {
             CompleteSkill(_tar);
         }, true);
    }
    public override void CompleteSkill(Parkour_Role _tar = null)
    {
        base.CompleteSkill(_tar);
        RestState(_tar);
    }
    public override void BreakSkill(Parkour_Role _tar)
    {
        base.BreakSkill(_tar);
        if (tween_1 != null) tween_1.Kill();
        if (tween_2 != null) tween_2.Kill();
        if (tween_3 != null) tween_3.Kill();

        RestInfo();
    }
    public override void SameSkillBreak(Parkour_Role _tar)
    {
        base.SameSkillBreak(_tar);
        if (tween_1 != null) tween_1.Kill();
        if (tween_2 != null) tween_2.Kill();
        if (tween_3 != null) tween_3.Kill();

        RestInfo();
    }


    /// <summary>
    /// Replays the burst child, then restores the role 0.3 s later through tween_3, so a break
    /// during that gap can still kill the pending restore.
    /// </summary>
    void RestState(Parkour_Role _tar)
    {
        Skills.transform.GetChild(1).gameObject.SetActive(true);
        Skills.transform.GetChild(1).GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);
        tween_3 = DOVirtual.DelayedCall(0.3f, () =>
         {
             RestInfo();
         });
    }

    void RestInfo()
    {
        // Shows the mesh again and resets the expression before the movement state is chosen.
        targetRole.RoleMeshRenderer.enabled = true;
        targetRole.ChangeExpression(101,true);

        if (Skills != null)
        {
            GameObject.Destroy(Skills.gameObject);
        }


        // If skill 1008 also holds the role, state and keyboard are left for that skill to
        // restore. Otherwise, unless 1003 holds it, the role goes to idleRun once it has reached
        // its move target and to run if it has not.
        if (targetRole.dics_staySkills.ContainsKey(1008)) return;

        if (!targetRole.dics_staySkills.ContainsKey(1003))
        {
            if (targetRole.GetIsCompleteMoveToTar())
            {
                targetRole.ChangeState(RoleStateType.idleRun);
            }
            else
            {
                targetRole.ChangeState(RoleStateType.run);
            }
        }
        if (targetRole == ParkourGlobalData.nowPlayerCtrl)
        {
            SingleFramework<Parkour_UIManager>.Instance.SetKeyboardState(true);
        }
    }
}
