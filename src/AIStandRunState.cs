/*
 * Drives an AI role that stays in place on a looping animation on track 0. On each physics step it
 * sends the role to the defeated state once the global game state is Over and the role has not
 * succeeded. The role is reached through the AIFSM that owns this state.
 */
using QuanenoFSM;
using UnityEngine;

public class AIStandRunState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1);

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

    public AIFSM SuperFSM
    {
        // The cast throws if the state belongs to a machine of another type.
        get { return (AIFSM)(SuperMachine); }
    }

    //所属AICtrl (需要所属状态机实现)
    public AICtrl Owner
    {
        get { return this.SuperFSM.Owner; }
    }
}
