using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuanenoFSM
{
    /// <summary>
    /// A state of a state machine: built once, entered and left as the machine changes state.
    /// </summary>
    public interface IState
    {
        IFSM SuperMachine { get; set; }
        void Initialize();
        void Enter();
        void ManualExecute();
        void Execute();
        void PhysicsExecute();
        void Exit();
    }

    /// <summary>
    /// The machine that owns the states (the "super fsm" of the states' comments).
    /// </summary>
    public interface IFSM
    {
        IState CurrentState { get; }
        Dictionary<Type, IState> States { get; }
        void SetUpdateFrequency(float seconds);
    }

    /// <summary>
    /// Base of every state; the overrides call these first.
    /// </summary>
    public abstract class BState : IState
    {
        public IFSM SuperMachine { get; set; }

        public virtual void Initialize()
        {
        }

        public virtual void Enter()
        {
        }

        public virtual void ManualExecute()
        {
        }

        public virtual void Execute()
        {
        }

        public virtual void PhysicsExecute()
        {
        }

        public virtual void Exit()
        {
        }
    }

    /// <summary>
    /// A state machine on a GameObject. Awake builds the states (AddStates); Start initialises them and
    /// enters the initial state, so the owner can be set between the two. The physics tick runs the current
    /// state's PhysicsExecute; Update runs its Execute at most once per update interval (SetUpdateFrequency).
    /// </summary>
    public class MonoFSM : MonoBehaviour, IFSM
    {
        readonly Dictionary<Type, IState> states = new Dictionary<Type, IState>();
        Type initialState;
        float updateInterval;
        float sinceLastUpdate;
        bool started;

        public IState CurrentState { get; private set; }

        public Dictionary<Type, IState> States
        {
            get { return states; }
        }

        protected virtual void Awake()
        {
            AddStates();
        }

        protected virtual void Start()
        {
            foreach (IState state in states.Values)
                state.Initialize();
            started = true;
            if (CurrentState == null && initialState != null)
                ChangeState(initialState);
        }

        protected virtual void Update()
        {
            if (CurrentState == null)
                return;
            sinceLastUpdate += Time.deltaTime;
            if (sinceLastUpdate >= updateInterval)
            {
                sinceLastUpdate = 0f;
                CurrentState.Execute();
            }
        }

        protected virtual void FixedUpdate()
        {
            if (CurrentState != null)
                CurrentState.PhysicsExecute();
        }

        /// <summary>
        /// Builds the states; subclasses add theirs and pick the initial one.
        /// </summary>
        public virtual void AddStates()
        {
        }

        public void AddState<T>() where T : BState, new()
        {
            T state = new T();
            state.SuperMachine = this;
            states[typeof(T)] = state;
        }

        public void SetInitialState<T>() where T : BState
        {
            initialState = typeof(T);
        }

        /// <summary>
        /// How often (seconds) the current state's Execute runs; 0 or less runs it every frame.
        /// </summary>
        public void SetUpdateFrequency(float seconds)
        {
            updateInterval = seconds;
        }

        public void ChangeState<T>() where T : BState
        {
            ChangeState(typeof(T));
        }

        void ChangeState(Type type)
        {
            IState next;
            if (!states.TryGetValue(type, out next))
            {
                Debug.LogError("FSM " + GetType().Name + " has no state " + type.Name);
                return;
            }
            if (!started)
            {
                // Before Start the states are not initialised yet: remember the wish, Start enters it.
                initialState = type;
                return;
            }
            if (CurrentState != null)
                CurrentState.Exit();
            CurrentState = next;
            sinceLastUpdate = 0f;
            next.Enter();
            next.ManualExecute();
        }
    }
}
