using QuanenoFSM;
using UnityEngine;

/// <summary>
////  player 的idle 状态
///  1. player 是什么状态下，会执行这个状态；[ 跳跃：起步之前静止状态；人物左右边打状态]
///  2. 在这个状态下，人物自身应该执行什么；[ 人物竖向骨骼动画idle-yubeipao(跳跃预备状态)]
/// </summary>
public class PlayerIdleState : QuanenoFSM.BState 
{
public PlayerIdleState()
{}
		
	    public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Each entry sets the update frequency back to 1f, so a value changed while another state
        /// was active does not carry over into idle.
        /// </summary>
        public override void Enter()
        {
            base.Enter();

            ((MonoFSM) this.SuperMachine).SetUpdateFrequency(1f);

            // Loops the ready-to-run pose on track 0. SetAnimation replaces whatever is playing
            // there, including the non-looping jump clips, and drops anything still queued.
            Owner.RoleSkeletonAnim.state.SetAnimation(0, "idle-yubeipao", true);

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
		#region shortcuts

		/// <summary>
		/// shortcut of BState.SuperMachine which in the original doopl;ayFSM only support HFSM mode, means state's parent & child are all state then super state m,achine is must a state. now we improved and support very very simple way to build a FSM, state machine's parent & chjildren are the state owner (we usually called it entity) then superMachine is not a state anymore.
		/// for the better understanding we call it super fsm, and all the real state machine as FSM (usually we only use super state machine only).
		/// we still keep SuperMachine cattribute for better understand this is the super fsm as the  highest behavior controller. 
		/// </summary>
        public PlayerFSM SuperFSM
        {
            // Hard cast. It throws InvalidCastException when the state belongs to a machine other
            // than PlayerFSM.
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
            // Null until PlayerFSM.Owner is assigned, and Enter uses it without a check.
            get { return SuperFSM.Owner; }
        }

		#endregion
}
