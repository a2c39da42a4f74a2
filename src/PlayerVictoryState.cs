/*
 * Player victory state. On entry it calls All_butten_duner(false) on the Parkour_UIManager
 * singleton, plays "run-qingkuai" in a loop and calls Owner.Run2MoreEndLine.
 */
using QuanenoFSM;
using XLua;

[Hotfix]
public class PlayerVictoryState : BState
{
    public override void Initialize()
    {
        base.Initialize();
    }

    public override void Enter()
    {
        base.Enter();
        SuperMachine.SetUpdateFrequency(1f);
        SingleFramework<Parkour_UIManager>.Instance.All_butten_duner(false);
        Owner.RoleSkeletonAnim.state.SetAnimation(0, "run-qingkuai", true);
        // The callback replaces track 0, so the looping "idle-win" animation takes over from the
        // run animation when Run2MoreEndLine invokes it.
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

    public PlayerFSM SuperFSM
    {
        get { return this.SuperMachine as PlayerFSM; }
    }

    public PlayerCtrl Owner
    {
        get { return SuperFSM.Owner; }
    }
}
