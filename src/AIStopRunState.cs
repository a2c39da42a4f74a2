/*
 * Moves an AI role along the shared hero direction at its run speed on each physics step, with a
 * looping animation on track 0, until the role reports that it has reached its target. The next
 * state is then chosen from the global game state. In Prepare, a BeginGame message is broadcast
 * before the role goes idle. In Playing or Over, a role that completed all questions goes to
 * victory. If the game is Over before the target is reached, the role goes straight to defeated.
 */
using QuanenoFSM;
using UnityEngine;

public class AIStopRunState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1);

        Owner.RoleSkeletonAnim.state.SetAnimation(0, "shache", true);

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

        if (Owner.GetIsCompleteMoveToTar())
        {
            switch (ParkourGlobalData.nowGameState)
            {
                case GameStateType.Prepare:
                    Debug.Log("____________开始游戏！！！———");
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new PGMsg_GameState("BeginGame"));
                    Owner.ChangeState(RoleStateType.idle);
                    break;
                case GameStateType.Playing:
                    if (Owner.IsCompleteAllQuestion)
                    {
                        Owner.ChangeState(RoleStateType.victory);
                    }
                    else
                        Owner.ChangeState(RoleStateType.idleRun);
                    break;
                case GameStateType.Over:
                    if (Owner.IsCompleteAllQuestion)
                    {
                        Owner.ChangeState(RoleStateType.victory);
                    }
                    else
                        Owner.ChangeState(RoleStateType.defeated);
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (ParkourGlobalData.nowGameState == GameStateType.Over)
            {
                Owner.ChangeState(RoleStateType.defeated);
                return;
            }
            // Scaling by Time.deltaTime turns speed into distance per step; for example, RunSpeed
            // 5 over a 0.02 s step moves the role 0.1 units, in its local space by Translate's
            // default.
            Owner.transform.Translate(ParkourGlobalData.heroMoveDir * Owner.RunSpeed * Time.deltaTime);
        }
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
