using QuanenoFSM;
using UnityEngine;

/// <summary>
/// AI jump: plays the jump clips once and moves toward the target until it is reached (twin of PlayerJumpState).
/// </summary>
public class AIJumpMoveState : BState
{
    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
        Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-jump", false);
        Owner.RoleSkeletonAnim.state.AddAnimation(0, "idle-jump2", false, 0f);
    }

    public override void PhysicsExecute()
    {
        base.PhysicsExecute();
        if (!Owner.GetIsCompleteMoveToTar())
            Owner.transform.Translate(ParkourGlobalData.heroMoveDir * Owner.RunSpeed * Time.deltaTime, Space.World);
    }

    public AIFSM SuperFSM
    {
        get { return (AIFSM)SuperMachine; }
    }

    public AICtrl Owner
    {
        get { return SuperFSM.Owner; }
    }
}
