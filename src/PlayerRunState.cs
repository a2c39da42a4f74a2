/*
 * Player running state. On entry it picks a looping run animation by comparing the owner's
 * RunSpeed with the hero's default speed. On each physics step it moves the owner along
 * ParkourGlobalData.heroMoveDir until GetIsCompleteMoveToTar reports true, then picks the next
 * state from the global game state and Owner.IsCompleteAllQuestion. If the game state becomes Over
 * before the target is reached, the owner goes straight to defeated.
 */
using QuanenoFSM;
using UnityEngine;
using XLua;

[Hotfix]
public class PlayerRunState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);

        // Speeds up to 0.1 above the default still use "run". For example, with a default of 5, a
        // RunSpeed of 5.05 gives "run" and 5.2 falls to the else branch.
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
                    Debug.Log("____________开始游戏！！！———");
                    // The BeginGame message is triggered through the MM_Messager singleton before
                    // the owner switches to idle.
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new PGMsg_GameState("BeginGame"));
                    Owner.ChangeState(RoleStateType.idle);
                    break;
                case GameStateType.Playing:
                    // Arriving mid-game with every question done ends in victory; otherwise the
                    // owner keeps running in idleRun.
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
                    // After the game is over, finishing all questions still yields victory instead
                    // of defeat.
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
            // The step is direction times RunSpeed times Time.deltaTime. It is applied in world
            // space, so the owner's own rotation does not bend the path.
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
