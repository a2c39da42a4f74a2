// Stand-in for Unity's player loop: the frame clock that the start and the tests drive, Time and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// Runs the engine's frames: Step runs one, Run runs frames for a span of game time.
    /// The start runs them at the clock's pace; the tests run them as fast as they go.
    /// </summary>
    public static class Loop
    {
        /// <summary>Seconds of game time in one frame.</summary>
        public static float FrameTime = 1f / 30f;

        internal static int ActiveSceneHandle = 1;

        /// <summary>Before Start and Update of each frame (network completions, scene loads).</summary>
        internal static event Action FrameStart;

        /// <summary>After LateUpdate and the end-of-frame coroutines.</summary>
        internal static event Action FrameEnd;

        /// <summary>Raised by Reset so that each part of the stand-in can clear its own state.</summary>
        internal static event Action Resetting;

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        struct PendingDestroy
        {
            public Object target;
            public float due;
        }

        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            Guard(FrameStart);
            Lifecycle.RunStarts();
            // FixedUpdate runs exactly once per frame here, whatever fixedDeltaTime is; Unity runs
            // it zero or more times per frame to keep pace with fixedDeltaTime.
            Lifecycle.Broadcast("FixedUpdate");
            Lifecycle.Broadcast("Update");
            Coroutines.Resume(false);
            Invokes.Run();
            Lifecycle.Broadcast("LateUpdate");
            Coroutines.Resume(true);
            ProcessDestroys();
            Guard(FrameEnd);
        }

        /// <summary>Runs frames until the given span of game time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
            for (int i = 0; i < frames; i++)
                Step();
        }

        /// <summary>Runs frames until the condition holds or the time is up; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(maxSeconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                if (condition())
                    return true;
                Step();
            }
            return condition();
        }

        /// <summary>The root objects of every loaded scene, DontDestroyOnLoad ones included, in creation order.</summary>
        public static GameObject[] Roots()
        {
            return GameObject.s_All.FindAll(g => !g.m_Destroyed && g.m_Transform.m_Parent == null).ToArray();
        }

        /// <summary>Destroys every object, stops every coroutine and invoke and sets the clocks back.</summary>
        public static void Reset()
        {
            // Again while destroying made new objects (an OnDisable reading a singleton makes it anew).
            for (int pass = 0; pass < 8 && GameObject.s_All.Exists(g => !g.m_Destroyed); pass++)
                foreach (GameObject go in GameObject.s_All.ToArray())
                    if (!go.m_Destroyed && go.m_Transform.m_Parent == null)
                        DestroyNow(go);
            GameObject.s_All.Clear();
            s_Destroys.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            Lifecycle.Clear();
            Time.ResetClock();
            QuitRequested = false;
            Guard(Resetting);
        }

        static void Guard(Action a)
        {
            if (a == null)
                return;
            foreach (Action d in a.GetInvocationList())
            {
                try
                {
                    d();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new PendingDestroy { target = obj, due = Time.time + Math.Max(0f, delay) });
        }

        static void ProcessDestroys()
        {
            if (s_Destroys.Count == 0)
                return;
            float now = Time.time;
            PendingDestroy[] due = s_Destroys.FindAll(d => d.due <= now + 1e-5f).ToArray();
            s_Destroys.RemoveAll(d => d.due <= now + 1e-5f);
            foreach (PendingDestroy d in due)
                if (!d.target.m_Destroyed)
                    DestroyNow(d.target);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            if (obj is GameObject go)
                Lifecycle.DestroyGameObject(go);
            else if (obj is Component c)
                Lifecycle.DestroyComponent(c);
            else
                obj.m_Destroyed = true;
        }
    }
}

namespace UnityEngine
{
    public static class Time
    {
        static float s_Time, s_Unscaled, s_Delta, s_UnscaledDelta;
        static int s_Frame;
        static float s_TimeScale = 1f;

        internal static void Advance(float frame)
        {
            s_Frame++;
            s_UnscaledDelta = frame;
            s_Delta = frame * s_TimeScale;
            s_Unscaled += frame;
            s_Time += s_Delta;
        }

        internal static void ResetClock()
        {
            s_Time = s_Unscaled = s_Delta = s_UnscaledDelta = 0f;
            s_Frame = 0;
            s_TimeScale = 1f;
        }

        public static float time
        {
            get { return s_Time; }
        }

        public static float deltaTime
        {
            get { return s_Delta; }
        }

        public static float unscaledTime
        {
            get { return s_Unscaled; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDelta; }
        }

        public static float smoothDeltaTime
        {
            // Returns the raw deltaTime of the last frame; Unity smooths this value over recent
            // frames.
            get { return s_Delta; }
        }

        public static float realtimeSinceStartup
        {
            // Reads the unscaled game clock that Loop advances by FrameTime each frame, not
            // wall-clock time as in Unity, so it stands still between Step calls and runs ahead
            // when frames are stepped faster than real time.
            get { return s_Unscaled; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float fixedUnscaledDeltaTime
        {
            get { return fixedDeltaTime; }
        }

        public static int frameCount
        {
            get { return s_Frame; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = Math.Max(0f, value); }
        }
    }

    public class YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_Until = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0f)
                    m_Until = Time.realtimeSinceStartup + waitTime;
                // Because realtimeSinceStartup is frame time in this stub, the wait ends after
                // enough Step calls rather than after real seconds, e.g. a 1 s wait at FrameTime
                // 1/30 ends after about 30 frames.
                if (Time.realtimeSinceStartup < m_Until - 1e-5f)
                    return true;
                m_Until = -1f;
                return false;
            }
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !m_Predicate(); }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Waiting;
        internal float m_WaitUntil;
        internal int m_ResumeFrame;
        internal bool m_Done;

        internal Coroutine()
        {
        }
    }

    public partial class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;
        Action<AsyncOperation> m_Completed;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress
        {
            get { return m_IsDone ? 1f : m_Progress; }
        }

        public int priority { get; set; }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_IsDone)
                    value(this);
                else
                    m_Completed += value;
            }
            remove { m_Completed -= value; }
        }

        /// <summary>Marks the operation done and raises completed (on the main thread).</summary>
        internal void Complete()
        {
            if (m_IsDone)
                return;
            m_IsDone = true;
            m_Progress = 1f;
            Action<AsyncOperation> c = m_Completed;
            m_Completed = null;
            if (c != null)
            {
                try
                {
                    c(this);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
