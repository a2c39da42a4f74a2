/*
 * On entry, loops one animation on track 0 and has the role run on past the end line. The callback
 * given to Run2MoreEndLine replaces that animation with the looping idle-win one on the same
 * track. This state has no physics step, so it makes no game-state checks.
 */
using QuanenoFSM;
using UnityEngine;

public class AIVictoryState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1);

        Owner.RoleSkeletonAnim.state.SetAnimation(0, "run-qingkuai", true);

        Owner.Run2MoreEndLine(() =>
        {
            Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-win", true);
        });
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
    }

    public AIFSM SuperFSM
    {
        get { return (AIFSM)(SuperMachine); }
    }

    //所属AICtrl (需要所属状态机实现)
    public AICtrl Owner
    {
        get { return this.SuperFSM.Owner; }
    }
}
