/*
 * Player state that clears Owner.IsCanCRight on Enter and starts a looping "idle-xuanyun"
 * animation on track 0.
 */
using QuanenoFSM;

public class PlayerLimitState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
        this.Owner.IsCanCRight = false;
        Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-xuanyun", true);
    }

    public override void ManualExecute()
    {
        base.ManualExecute();
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void Exit()
    {
        base.Exit();
        // This restores the flag cleared in Enter. Without it, the owner keeps IsCanCRight false
        // after leaving this state.
        this.Owner.IsCanCRight = true;
    }

    public PlayerFSM SuperFSM
    {
        get { return this.SuperMachine as PlayerFSM; }
    }

    public PlayerCtrl Owner
    {
        get { return SuperFSM.Owner; }
    }
}
