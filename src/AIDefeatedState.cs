using QuanenoFSM;
using UnityEngine;

/// <summary>
/// AI defeated: the out-of-breath pose at the end of a lost race (twin of PlayerDefeatedState, without the player's buttons).
/// </summary>
public class AIDefeatedState : BState
{
    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
        Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-chuanqi", true);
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
