/*
 * Player state that plays the looping "shache" animation and uses the same physics-step logic as
 * PlayerRunState. It moves the owner along ParkourGlobalData.heroMoveDir at RunSpeed until
 * GetIsCompleteMoveToTar is true, then chooses idle, idleRun, victory or defeated from the global
 * game state and Owner.IsCompleteAllQuestion. A game state of Over before arrival sends the owner
 * to defeated at once.
 */
using QuanenoFSM;
using UnityEngine;
using XLua;

[Hotfix]
public class PlayerStopRunState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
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

        // The arrival check comes first. A target reached in the same step as the game ending is
        // judged by IsCompleteAllQuestion rather than treated as an automatic defeat.
        if (Owner.GetIsCompleteMoveToTar())
        {
            switch (ParkourGlobalData.nowGameState)
            {
                case GameStateType.Prepare:
                    Debug.Log("____________开始游戏！！！———");
                    // The BeginGame message goes out before the owner changes to idle.
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new PGMsg_GameState("BeginGame"));
                    Owner.ChangeState(RoleStateType.idle);
                    break;
                case GameStateType.Playing:
                    if (Owner.IsCompleteAllQuestion)
                    {
                        Owner.ChangeState(RoleStateType.victory);
                    }
                    else
                    {
                        Owner.ChangeState(RoleStateType.idleRun);
                    }
                    break;
                case GameStateType.Over:
                    if (Owner.IsCompleteAllQuestion)
                    {
                        Owner.ChangeState(RoleStateType.victory);
                    }
                    else
                    {
                        Owner.ChangeState(RoleStateType.defeated);
                    }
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
            // The owner keeps moving only while the target is unreached and the game is not over,
            // scaled by Time.deltaTime in world space.
            Owner.transform.Translate(ParkourGlobalData.heroMoveDir * Owner.RunSpeed * Time.deltaTime, Space.World);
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
