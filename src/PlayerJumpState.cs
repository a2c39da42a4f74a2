using QuanenoFSM;
using UnityEngine;

/// <summary>
/// Jump state. It plays a two-part jump animation and moves the character along heroMoveDir at
/// RunSpeed each physics step until the owner reports the target reached.
/// </summary>
public class PlayerJumpState : QuanenoFSM.BState 
{

public PlayerJumpState()
{

}
		
	    #region implementation
		/// <summary>
		/// step 1 state's initialize. equals to FSM state's start oindex 0 state build's method (we just call it state machine as FSM 
		/// </summary>
        public override void Initialize()
        {
            base.Initialize();

        }

		/// <summary>
		/// come to enter this state (we usually just use this method so much better compare to others, may be custom derived methods)
		/// but use this is a good method (all the cases come to this state will run this method, no matter where from and how 
		/// </summary>
        public override void Enter()
        {
            base.Enter();

            // now change the fsm's frequency as 1.0who.  normal cases, this 1.0f will be always setting inside every state's enter method . so we re-calculate the physics update after change the state (if not frequency will keep the previous one. because FSM not enter any state.

            ((MonoFSM) this.SuperMachine).SetUpdateFrequency(1f);

            // Plays once (loop false). SetAnimation clears anything queued on track 0, so only
            // idle-jump2 below follows it.
            Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-jump", false);
            // Queued behind idle-jump with delay 0, so it starts when idle-jump ends. It does not
            // loop either, and it stays on track 0 until a later state sets a new animation.
            Owner.RoleSkeletonAnim.state.AddAnimation(0, "idle-jump2", false, 0f);

        }

		/// <summary>
		/// execute with inside FixeUpdate() loop for logic code (physics code shuld always inside ManualExecute() method. we didn't support to use FixeUpdate) every frame is invoked once.
		/// </summary>
        public override void ManualExecute()
        {
            base.ManualExecute();

        }

		/// <summary>
		/// execute with MonoBehaviorou Update() method's loop . plz do not put any physics code inside this method, this is a special update loop FSM provided but not recommended to use.
		/// readers only need know that we support more kinds of update loops, but ManualExecute() method is the best one.
		/// </summary>
        public override void Execute()
        {
            base.Execute();
        }
        /// <summary>
        /// Movement is done here, not in ManualExecute or Execute. It runs once per physics step
        /// while this state is current.
        /// </summary>
        public override void PhysicsExecute()
        {
            base.PhysicsExecute();

            // After the target is reached, the character stays put. This state never switches
            // itself out, so the transition has to come from elsewhere.
            if (Owner.GetIsCompleteMoveToTar())
            {
            }
            else
            {
                // Step length is direction × RunSpeed × Time.deltaTime. For example, speed 5 with
                // deltaTime 0.02 moves 0.1 times heroMoveDir. Space.World keeps the direction
                // independent of the character's rotation.
                SuperFSM.Owner.transform.Translate(ParkourGlobalData.heroMoveDir * Owner.RunSpeed * Time.deltaTime
                                                   , Space.World); 
            }
        }
		/// <summary>
		/// if player switch state come exit state (we just use Exit() many time, but the actually meaning is leaving state which we got is a better understanding.
		/// </summary>
        public override void Exit()
        {
            base.Exit();

        }

		#endregion

	#region shortcuts

		/// <summary>
		/// shortcut of BState.SuperMachine which in the original doopl;ayFSM only support HFSM mode, means state's parent & child are all state then super state m,achine is must a state. now we improved and support very very simple way to build a FSM, state machine's parent & chjildren are the state owner (we usually called it entity) then superMachine is not a state anymore.
		/// for the better understanding we call it super fsm, and all the real state machine as FSM (usually we only use super state machine only).
		/// we still keep SuperMachine cattribute for better understand this is the super fsm as the  highest behavior controller. 
		/// </summary>
        public PlayerFSM SuperFSM
        {
            // Hard cast. It throws if the owning machine is not a PlayerFSM.
            get { return (PlayerFSM) this.SuperMachine; }
        }

		/// <summary>
		/// this is the wrapping interface, lots of reader not very good at QuanenoFSM interface access method. so we custom wrap this shortcut to keep BState's simple.
		/// 1. below are both use frequently because we need do lots logic or other behaviros to controller this state.
		/// 2. we still recommend not all the fsm's state derived from BState (all skill event base state all derived from BEventState).
		/// 3. BStaetMachine will never know about these cattribute surely do not need map to the SuperMachine !! since we can not make anymore.
		/// </summary>
        public PlayerCtrl Owner
        {
            // Null until PlayerFSM.Owner is set. Enter and PhysicsExecute both dereference it.
            get { return SuperFSM.Owner; }
        }

		#endregion
}
