using QuanenoFSM;
using UnityEngine;

/// <summary>
/// AI idle: the ready-to-run pose before the start and between moves (twin of PlayerIdleState).
/// </summary>
public class AIIdleState : BState
{
    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
        Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-yubeipao", true);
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
