using QuanenoFSM;
using UnityEngine;

/// <summary>
/// AI racer state machine, the twin of PlayerFSM. Every state reads Owner in Enter, so Owner is
/// assigned right after the component is added, before Start enters the initial state.
/// </summary>
public class AIFSM : MonoFSM
{
    public AICtrl Owner { get; set; }

    public override void AddStates()
    {
        base.AddStates();

        SetUpdateFrequency(1f);
        AddState<AIIdleState>();
        AddState<AIlRunState>();
        AddState<AIStandRunState>();
        AddState<AIJumpMoveState>();
        AddState<AIVictoryState>();
        AddState<AIDefeatedState>();
        AddState<AIStopRunState>();
        AddState<AILimitState>();
        SetInitialState<AIIdleState>();
    }
}
