// Stand-in for Unity's Playables (PlayableDirector, Playable, graphs, exposed references): a director runs on the frame clock and draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>A name hashed for look-ups (exposed references and the like).</summary>
    public struct PropertyName : IEquatable<PropertyName>
    {
        /// <summary>
        /// This stub keeps the plain name and compares and hashes it as a string, with a null name
        /// counting as empty. Unity's PropertyName holds an int id made from the name and can be
        /// built from a string through a public constructor or an implicit conversion. This stub
        /// has neither, so only code in the same assembly can set the name.
        /// </summary>
        internal string m_Name;

        public bool Equals(PropertyName other)
        {
            return (m_Name ?? "") == (other.m_Name ?? "");
        }

        public override bool Equals(object other)
        {
            return other is PropertyName p && Equals(p);
        }

        public override int GetHashCode()
        {
            return (m_Name ?? "").GetHashCode();
        }

        public override string ToString()
        {
            return m_Name ?? "";
        }
    }

    /// <summary>Resolves exposed references (a PlayableDirector is one).</summary>
    public interface IExposedPropertyTable
    {
        /// <summary>
        /// Unity's IExposedPropertyTable also declares SetReferenceValue and ClearReferenceValue.
        /// This stub's interface has only the getter, so an implementer here supplies just this
        /// method.
        /// </summary>
        Object GetReferenceValue(PropertyName id, out bool idValid);
    }

    /// <summary>A reference that an asset holds by name and a scene object resolves.</summary>
    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        [SerializeField] public PropertyName exposedName;
        [SerializeField] public Object defaultValue;

        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null)
            {
                bool valid;
                Object value = resolver.GetReferenceValue(exposedName, out valid);
                if (valid)
                    return value as T;
            }
            return defaultValue as T;
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }

    /// <summary>What a behaviour is told about the frame being played.</summary>
    public struct FrameData
    {
        internal ulong m_FrameID;
        internal double m_DeltaTime;

        /// <summary>The time the graph moves on by in this frame.</summary>
        public float deltaTime
        {
            get { return (float)m_DeltaTime; }
        }

        internal static FrameData Now(double delta)
        {
            return new FrameData
            {
                m_FrameID = (ulong)Time.frameCount,
                m_DeltaTime = delta
            };
        }
    }

    /// <summary>Identifies a playable inside its graph.</summary>
    public struct PlayableHandle : IEquatable<PlayableHandle>
    {
        internal PlayableNode m_Node;

        public bool Equals(PlayableHandle other)
        {
            return ReferenceEquals(m_Node, other.m_Node);
        }

        public override bool Equals(object other)
        {
            return other is PlayableHandle h && Equals(h);
        }

        public override int GetHashCode()
        {
            return m_Node != null ? m_Node.GetHashCode() : 0;
        }

        public static bool operator ==(PlayableHandle x, PlayableHandle y)
        {
            return x.Equals(y);
        }

        public static bool operator !=(PlayableHandle x, PlayableHandle y)
        {
            return !x.Equals(y);
        }
    }

    // One playable: its graph and the behaviour that receives the callbacks.
    internal sealed class PlayableNode
    {
        internal GraphData m_Graph;
        internal IPlayableBehaviour m_Behaviour;
        internal double m_Time;
        internal double m_Duration = double.MaxValue;
    }

    // A graph: whom it resolves exposed references with, and whether it runs.
    internal sealed class GraphData
    {
        internal IExposedPropertyTable m_Resolver;
        internal bool m_Valid = true;
    }

    public interface IPlayable
    {
        PlayableHandle GetHandle();
    }

    public struct Playable : IPlayable, IEquatable<Playable>
    {
        readonly PlayableHandle m_Handle;

        internal Playable(PlayableHandle handle)
        {
            m_Handle = handle;
        }

        public static Playable Null
        {
            get { return default(Playable); }
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public bool Equals(Playable other)
        {
            return m_Handle == other.m_Handle;
        }

        public override bool Equals(object other)
        {
            return other is Playable p && Equals(p);
        }

        public override int GetHashCode()
        {
            return m_Handle.GetHashCode();
        }

        /// <summary>A playable in the graph whose callbacks go to the behaviour.</summary>
        internal static Playable Create(PlayableGraph graph, IPlayableBehaviour behaviour)
        {
            PlayableNode node = new PlayableNode { m_Graph = graph.m_Data, m_Behaviour = behaviour };
            return new Playable(new PlayableHandle { m_Node = node });
        }
    }

    public struct PlayableGraph
    {
        internal GraphData m_Data;

        internal PlayableGraph(GraphData data)
        {
            m_Data = data;
        }

        public IExposedPropertyTable GetResolver()
        {
            return m_Data != null ? m_Data.m_Resolver : null;
        }

        public void Destroy()
        {
            // In this stub, Destroy only marks the graph data invalid and calls no behaviour
            // callback. Unity's PlayableGraph.Destroy destroys the graph's playables, and their
            // behaviours get OnPlayableDestroy. Here PlayableDirector.Stop makes that call itself,
            // before it destroys the graph.
            if (m_Data != null)
                m_Data.m_Valid = false;
        }
    }

    public static class PlayableExtensions
    {
        public static PlayableGraph GetGraph<U>(this U playable) where U : struct, IPlayable
        {
            PlayableNode node = playable.GetHandle().m_Node;
            return new PlayableGraph(node != null ? node.m_Graph : null);
        }

        /// <summary>The playable's local time (its director's playhead).</summary>
        public static double GetTime<U>(this U playable) where U : struct, IPlayable
        {
            PlayableNode node = playable.GetHandle().m_Node;
            return node != null ? node.m_Time : 0;
        }

        /// <summary>The playable's duration (its director's asset duration).</summary>
        public static double GetDuration<U>(this U playable) where U : struct, IPlayable
        {
            PlayableNode node = playable.GetHandle().m_Node;
            return node != null ? node.m_Duration : 0;
        }
    }

    public interface IPlayableBehaviour
    {
        void OnGraphStart(Playable playable);
        void OnGraphStop(Playable playable);
        void OnPlayableCreate(Playable playable);
        void OnPlayableDestroy(Playable playable);
        void OnBehaviourPlay(Playable playable, FrameData info);
        void OnBehaviourPause(Playable playable, FrameData info);
        void PrepareFrame(Playable playable, FrameData info);
        void ProcessFrame(Playable playable, FrameData info, object playerData);
    }

    public struct PlayableBinding
    {
        public static readonly PlayableBinding[] None = new PlayableBinding[0];
        public static readonly double DefaultDuration = double.PositiveInfinity;
    }

    public interface IPlayableAsset
    {
        double duration { get; }
        IEnumerable<PlayableBinding> outputs { get; }
        Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);

        public virtual double duration
        {
            get { return PlayableBinding.DefaultDuration; }
        }

        public virtual IEnumerable<PlayableBinding> outputs
        {
            get { return PlayableBinding.None; }
        }
    }

    /// <summary>
    /// Plays its playableAsset on the frame clock (game time): Play builds the graph (OnGraphStart,
    /// OnBehaviourPlay) with the director as the resolver of exposed references, each frame advances
    /// time and calls PrepareFrame/ProcessFrame, and at the asset's duration (0 without an asset)
    /// it stops (OnBehaviourPause, OnGraphStop).
    /// A stopped or paused director reports PlayState.Paused, as in Unity.
    /// </summary>
    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        [SerializeField] private PlayableAsset m_PlayableAsset;
        [SerializeField] private bool m_PlayOnAwake = true;
        [SerializeField] private double m_InitialTime;
        [SerializeField] private List<ExposedEntry> m_ExposedReferences = new List<ExposedEntry>();

        [Serializable]
        internal struct ExposedEntry
        {
            public string name;
            public Object value;
        }

        [NonSerialized] private double m_Time;
        [NonSerialized] private bool m_TimeSet;
        [NonSerialized] private PlayState m_State = PlayState.Paused;
        [NonSerialized] private Playable m_Playable;
        [NonSerialized] private PlayableGraph m_Graph;
        [NonSerialized] private bool m_HasGraph;

        static readonly List<PlayableDirector> s_Running = new List<PlayableDirector>();
        static bool s_Hooked;

        /// <summary>The playhead; set while stopped, it is where the next Play starts.</summary>
        public double time
        {
            get { return m_Time; }
            set
            {
                m_Time = value;
                m_TimeSet = true;
                SyncTime();
            }
        }

        public double duration
        {
            get { return m_PlayableAsset != null ? m_PlayableAsset.duration : 0; }
        }

        public PlayState state
        {
            get { return m_State; }
        }

        public void Play()
        {
            if (m_State == PlayState.Playing)
                return;
            Hook();
            if (!m_HasGraph)
            {
                if (!m_TimeSet)
                    m_Time = m_InitialTime;
                m_TimeSet = false;
                m_Graph = new PlayableGraph(new GraphData { m_Resolver = this });
                m_HasGraph = true;
                m_Playable = m_PlayableAsset != null ? m_PlayableAsset.CreatePlayable(m_Graph, gameObject) : Playable.Null;
                if (m_Playable.GetHandle().m_Node != null)
                    m_Playable.GetHandle().m_Node.m_Duration = duration;
                SyncTime();
                Call(b => b.OnPlayableCreate(m_Playable));
                Call(b => b.OnGraphStart(m_Playable));
            }
            m_State = PlayState.Playing;
            if (!s_Running.Contains(this))
                s_Running.Add(this);
            Call(b => b.OnBehaviourPlay(m_Playable, FrameData.Now(0)));
        }

        public void Pause()
        {
            if (m_State != PlayState.Playing)
                return;
            m_State = PlayState.Paused;
            Call(b => b.OnBehaviourPause(m_Playable, FrameData.Now(0)));
        }

        public void Stop()
        {
            bool wasPlaying = m_State == PlayState.Playing;
            m_State = PlayState.Paused;
            s_Running.Remove(this);
            if (m_HasGraph)
            {
                if (wasPlaying)
                    Call(b => b.OnBehaviourPause(m_Playable, FrameData.Now(0)));
                Call(b => b.OnGraphStop(m_Playable));
                Call(b => b.OnPlayableDestroy(m_Playable));
                m_Graph.Destroy();
                m_HasGraph = false;
            }
            m_Time = m_InitialTime;
            m_TimeSet = false;
        }

        public Object GetReferenceValue(PropertyName id, out bool idValid)
        {
            foreach (ExposedEntry e in m_ExposedReferences)
            {
                if (e.name == id.ToString())
                {
                    idValid = true;
                    return e.value;
                }
            }
            idValid = false;
            return null;
        }

        // ---- running ----

        // The playable reports the playhead as its time (GetTime), as a director's root playable does.
        void SyncTime()
        {
            PlayableNode node = m_Playable.GetHandle().m_Node;
            if (node != null)
                node.m_Time = m_Time;
        }

        void Call(Action<IPlayableBehaviour> callback)
        {
            PlayableNode node = m_Playable.GetHandle().m_Node;
            if (node == null || node.m_Behaviour == null)
                return;
            try
            {
                callback(node.m_Behaviour);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        void Frame(double delta)
        {
            FrameData info = FrameData.Now(delta);
            Call(b => b.PrepareFrame(m_Playable, info));
            Call(b => b.ProcessFrame(m_Playable, info, null));
        }

        static void Hook()
        {
            if (s_Hooked)
                return;
            s_Hooked = true;
            Loop.FrameEnd += Advance;
            Loop.Resetting += () => s_Running.Clear();
        }

        // After each frame's scripts: every playing director moves on by the frame's game time.
        static void Advance()
        {
            foreach (PlayableDirector d in s_Running.ToArray())
            {
                if (d.m_Destroyed)
                {
                    s_Running.Remove(d);
                    continue;
                }
                if (d.m_State != PlayState.Playing || !d.isActiveAndEnabled)
                    continue;
                double delta = Time.deltaTime;
                d.m_Time += delta;
                d.SyncTime();
                if (d.m_Time >= d.duration)
                    d.Stop();
                else
                    d.Frame(delta);
            }
        }

        // Unity plays a playOnAwake director when it wakes.
        void OnEnable()
        {
            if (m_PlayOnAwake && m_State != PlayState.Playing)
                Play();
        }

        void OnDisable()
        {
            Stop();
        }

        void OnDestroy()
        {
            Stop();
        }
    }
}
