using QuanenoFSM;
using UnityEngine;

/// <summary>
/// Player state machine. Every state it builds reads Owner in Enter, so Owner must be assigned
/// before any state is entered, including the initial one.
/// </summary>
public class PlayerFSM : MonoFSM 
{
    public PlayerCtrl Owner { get; set; }

	public PlayerFSM()
	{
		
	}

	/// <summary>
	/// build child state, the Unity MonoBehavior.Awake() method will auto invoke this method.
	/// this is only lazy initialize the state machine, real initailize code for each child state will call by start() method. 
	/// (we do not recommend to do some initialize inside awake(), if your opreation need listen event or reference MonoBehavior make lots of cost, we all move this part intio start() method.
	/// </summary>
	public override void AddStates() 
	{
		base.AddStates();

		// state switch  control state switch at least frequency in every 1 second (for lots of combination state switch, we need not make all the logic with assemble pipeline in each update interval.
		// normal cases, if total updates in every second is 45 , then every 22 ms processor make physics execute (update) once.
		// but this then = (1f / 45) which means each frame's physics code execute.

		SetUpdateFrequency(1f);
        AddState<PlayerIdleState>();
        AddState<PlayerRunState>();
        AddState<PlayerStandRunState>();
        AddState<PlayerJumpState>();
        AddState<PlayerVictoryState>();
        AddState<PlayerDefeatedState>();
        AddState<PlayerStopRunState>();
        AddState<PlayerLimitState>();
		// Idle is the starting state. Its Enter already uses Owner.RoleSkeletonAnim, so a missing
		// Owner fails at the very first state.
		SetInitialState<PlayerIdleState>();
	}
}
