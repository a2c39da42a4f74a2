/*
 * A skill that counts consecutive right answers on its role and raises the run speed by a
 * multiplier chosen from that streak. Completing, breaking or re-triggering the skill resets the
 * streak and restores the default speed.
 */
using UnityEngine;

public class SkillItem_2001 : Parkour_Skill {

    private float multipleFloat = 1f;

    public override void ReleaseSkill(Parkour_Role _tar = null) {
        base.ReleaseSkill(_tar);
        this.role.ChangeExpression(103, true);

        // The count rises even when IsCanCRight is false, but in that case the speed is left
        // unchanged.
        this.role.ContinuousRightCount++;
        if (!this.role.IsCanCRight) return;
        this.multipleFloat = 1;
        // 正确点
        if (this.role == ParkourGlobalData.nowPlayerCtrl && this.role.ContinuousRightCount % 2 == 0) {
            SingleFramework<Parkour_UIManager>.Instance.PlayEffectClip(11);
        }
        // The count is at least 1 here. A count of 1 gives 1.2, counts 2 to 3 give 1.4, and 10 or
        // more give 1.9. With a default speed of 5 and a count of 5, the speed becomes 8.
        if (this.role.ContinuousRightCount < 2) {
            this.multipleFloat = 1.2f;
        } else if (this.role.ContinuousRightCount >= 2 && this.role.ContinuousRightCount < 4) {
            this.multipleFloat = 1.4f;
        } else if (this.role.ContinuousRightCount >= 4 && this.role.ContinuousRightCount < 6) {
            this.multipleFloat = 1.6f;
        } else if (this.role.ContinuousRightCount >= 6 && this.role.ContinuousRightCount < 8) {
            this.multipleFloat = 1.7f;
        } else if (this.role.ContinuousRightCount >= 8 && this.role.ContinuousRightCount < 10) {
            this.multipleFloat = 1.8f;
        } else if (this.role.ContinuousRightCount >= 10) {
            this.multipleFloat = 1.9f;
        }
        // The speed is derived from the default speed rather than the current one, so the
        // multipliers never compound.
        this.role.RunSpeed = this.role.Hero.hero_attribute.hero_defaultSpeed * this.multipleFloat;
    }

    public override void ReceiveSkill(Parkour_Role _tar) {
        base.ReceiveSkill(_tar);
    }

    public override void CompleteSkill(Parkour_Role _tar = null) {
        base.CompleteSkill(_tar);
        this.EndSkill();
    }

    public override void BreakSkill(Parkour_Role _tar) {
        base.BreakSkill(_tar);
        this.EndSkill();
    }

    public override void SameSkillBreak(Parkour_Role _tar) {
        base.SameSkillBreak(_tar);
        this.EndSkill();
    }

    // 结束技能
    private void EndSkill() {
        // The streak is always reset, but the speed is restored only when IsCanCRight is true.
        this.role.ContinuousRightCount = 0;
        if (!this.role.IsCanCRight) return;
        this.role.RunSpeed = this.role.Hero.hero_attribute.hero_defaultSpeed;
    }

    private void SetSpeed() {

    }
}
