/*
 * Runs an AI role toward its target. On entry it picks a normal or faster running animation by
 * comparing RunSpeed with the hero's default speed. On each physics step it moves the role along
 * the shared hero direction until GetIsCompleteMoveToTar is true. At the target the role goes idle
 * in Prepare and to victory in Playing or Over if all questions are complete, otherwise to idleRun
 * in Playing and to defeated in Over. If the game ends first, the role is sent to defeated at
 * once.
 */
using QuanenoFSM;
using UnityEngine;

public class AIlRunState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1);
        // The 0.1 margin still counts slightly faster speeds as normal; with default 5, RunSpeed
        // 5.05 plays run and 5.2 plays run-jiasu, since any speed that fails this test passes the
        // next.
        if (Owner.RunSpeed <= Owner.Hero.hero_attribute.hero_defaultSpeed + 0.1f)
        {
            Owner.RoleSkeletonAnim.state.SetAnimation(0, "run", true);
        }
        else if (Owner.RunSpeed > Owner.Hero.hero_attribute.hero_defaultSpeed)
        {
            Owner.RoleSkeletonAnim.state.SetAnimation(0, "run-jiasu", true);
        }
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
