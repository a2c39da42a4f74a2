using QuanenoFSM;

/// <summary>
/// AI stunned by a skill: locked out of the second skill until the state ends (twin of PlayerLimitState).
/// </summary>
public class AILimitState : BState
{
    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
        Owner.IsCanCRight = false;
        Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-xuanyun", true);
    }

    public override void Exit()
    {
        base.Exit();
        Owner.IsCanCRight = true;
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
