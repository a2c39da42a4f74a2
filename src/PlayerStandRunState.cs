/*
 * Player state that plays the looping "run-yuandijiaoji" animation without moving the owner. On
 * each physics step, once the game state is Over, it sends the owner to defeated unless
 * Owner.IsSuccess is set.
 */
using QuanenoFSM;

public class PlayerStandRunState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);

        Owner.RoleSkeletonAnim.state.SetAnimation(0, "run-yuandijiaoji", true);
    }

    public override void ManualExecute()
    {
        base.ManualExecute();
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void PhysicsExecute()
    {
        base.PhysicsExecute();

        // This is checked every physics step, so the switch happens on the first step after the
        // game enters Over.
        if (!Owner.IsSuccess && ParkourGlobalData.nowGameState == GameStateType.Over)
        {
            Owner.ChangeState(RoleStateType.defeated);
            return;
        }
    }

    public override void Exit()
    {
        base.Exit();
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
