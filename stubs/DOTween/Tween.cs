// Stand-in for DOTween (Demigiant): tweens, tweeners and sequences, advanced by the frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A running animation. Time inside a tween is its "full position": 0 at the start (after the delay)
    /// up to duration * loops at the end.
    /// </summary>
    public abstract class Tween
    {
        // Positions this close to an end count as the end (frame times are floats).
        internal const double Epsilon = 1e-5;

        // Settings
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease easeType;
        internal bool autoKill = true;
        internal bool isIndependentUpdate;
        internal object target;
        // SetLink's GameObject: the tween is killed once it is destroyed (LinkBehaviour.KillOnDestroy).
        internal GameObject link;
        internal TweenCallback onPlay;
        internal TweenCallback onUpdate;
        internal TweenCallback onStepComplete;
        internal TweenCallback onComplete;

        // State
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isBackwards;
        internal bool isComplete;
        internal bool delayComplete;
        internal bool playedOnce;
        internal bool startedUp;
        internal double elapsedDelay;
        internal double fullPosition;
        internal Sequence sequenceParent;

        internal Tween()
        {
            TweenManager.Add(this);
        }

        internal double FullDuration
        {
            get { return loops < 0 ? double.PositiveInfinity : (double)duration * loops; }
        }

        /// <summary>Reads the start values (tweeners) when the tween first begins.</summary>
        internal abstract void Startup();

        /// <summary>Shows the tween at full position <paramref name="to"/>, coming from <paramref name="from"/>.</summary>
        internal abstract void Render(double from, double to, bool callbacks);

        internal virtual void OnRewound()
        {
        }

        /// <summary>True when the tween's target, or the GameObject it is linked to, has been destroyed.</summary>
        internal bool TargetGone()
        {
            return (target is UnityEngine.Object o && o == null) || (!ReferenceEquals(link, null) && link == null);
        }

        internal void Fire(TweenCallback callback)
        {
            if (callback == null)
                return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Splits a full position into a loop index and the position inside that loop.</summary>
        internal void Locate(double full, out int loop, out double local)
        {
            if (duration <= 0f)
            {
                loop = loops > 0 ? loops - 1 : 0;
                local = 0;
                return;
            }
            loop = (int)Math.Floor(full / duration + 1e-9);
            local = full - (double)loop * duration;
            if (local < 1e-9 && loop > 0)
            {
                // Exactly on a loop boundary: show the end of the loop just finished.
                loop--;
                local = duration;
            }
            if (loops > 0 && loop >= loops)
            {
                loop = loops - 1;
                local = duration;
            }
            if (local < 0)
                local = 0;
        }

        int CompletedLoops(double full)
        {
            if (duration <= 0f)
                return 0;
            int n = (int)Math.Floor(full / duration + 1e-9);
            return loops > 0 ? Math.Min(n, loops) : n;
        }

        internal bool EnsureStartup()
        {
            if (startedUp)
                return true;
            startedUp = true;
            try
            {
                Startup();
                return true;
            }
            catch (Exception e)
            {
                // As DOTween's safe mode: a tween whose target went missing is killed quietly.
                Debug.LogWarning("DOTween: tween killed at startup: " + e.Message);
                Deactivate();
                return false;
            }
        }

        /// <summary>One frame of a tween that no sequence owns.</summary>
        internal void RootUpdate(float dt)
        {
            if (!active || !isPlaying)
                return;
            if (TargetGone())
            {
                Deactivate();
                return;
            }
            double step = dt;
            if (!delayComplete)
            {
                elapsedDelay += step;
                if (elapsedDelay < delay - Epsilon)
                    return;
                step = Math.Max(0.0, elapsedDelay - delay);
                delayComplete = true;
            }
            if (!playedOnce)
            {
                if (!EnsureStartup())
                    return;
                playedOnce = true;
                Fire(onPlay);
                if (!active || !isPlaying)
                    return;
            }
            GotoFull(fullPosition + (isBackwards ? -step : step), true);
        }

        /// <summary>Moves the tween to a full position and fires its callbacks in DOTween's order.</summary>
        internal void GotoFull(double to, bool callbacks)
        {
            if (!EnsureStartup())
                return;
            double total = FullDuration;
            if (to < Epsilon)
                to = 0;
            if (to > total - Epsilon)
                to = total;
            double from = fullPosition;
            bool wasComplete = isComplete;
            fullPosition = to;
            isComplete = to >= total;
            Render(from, to, callbacks);
            if (!active)
                return;
            Fire(onUpdate);
            if (!active)
                return;
            if (onStepComplete != null)
            {
                int steps = duration <= 0f ? (isComplete && !wasComplete ? 1 : 0) : CompletedLoops(to) - CompletedLoops(from);
                for (int i = 0; i < steps; i++)
                {
                    Fire(onStepComplete);
                    if (!active)
                        return;
                }
            }
            if (isComplete && !wasComplete)
            {
                if (sequenceParent == null)
                    isPlaying = false;
                Fire(onComplete);
                // A callback may have rewound or restarted the tween; then it lives on.
                if (active && isComplete && autoKill && sequenceParent == null)
                    Deactivate();
            }
            else if (isBackwards && to <= 0 && sequenceParent == null)
            {
                // Played backwards to the start: it waits there.
                isPlaying = false;
            }
        }

        /// <summary>Goes back to the start without callbacks.</summary>
        internal void RenderRewind(bool forceStartup)
        {
            if (!startedUp && !forceStartup)
                return;
            if (!EnsureStartup())
                return;
            double from = fullPosition;
            fullPosition = 0;
            isComplete = false;
            // A sequence still at its start has nothing to undo.
            if (from > 0 || this is Tweener)
                Render(from, 0, false);
            OnRewound();
        }

        internal void Deactivate()
        {
            active = false;
            isPlaying = false;
            OnDeactivated();
        }

        internal virtual void OnDeactivated()
        {
        }

        // Controls (TweenExtensions and the shortcut extensions call these)

        internal void DoKill(bool complete)
        {
            if (!active || sequenceParent != null)
                return;
            if (complete)
                DoComplete(false);
            if (active)
                Deactivate();
        }

        internal void DoComplete(bool withCallbacks)
        {
            if (!active || sequenceParent != null || loops < 0)
                return;
            if (TargetGone())
            {
                Deactivate();
                return;
            }
            delayComplete = true;
            if (isComplete)
                return;
            isBackwards = false;
            GotoFull(FullDuration, withCallbacks);
        }

        internal void DoPause()
        {
            if (active)
                isPlaying = false;
        }

        internal void DoPlay()
        {
            if (!active || isPlaying)
                return;
            if (isBackwards ? fullPosition <= 0 : isComplete)
                return;
            isPlaying = true;
            if (playedOnce && delayComplete)
                Fire(onPlay);
        }

        internal void DoPlayBackwards()
        {
            if (!active)
                return;
            isBackwards = true;
            if (fullPosition > 0)
                isPlaying = true;
        }

        internal void DoRewind(bool includeDelay)
        {
            if (!active)
                return;
            isPlaying = false;
            if (includeDelay)
            {
                delayComplete = false;
                elapsedDelay = 0;
            }
            playedOnce = false;
            RenderRewind(true);
        }

        internal void DoRestart()
        {
            if (!active)
                return;
            isBackwards = false;
            DoRewind(true);
            if (active)
                isPlaying = true;
        }
    }

    /// <summary>A tween that animates values from a start to an end.</summary>
    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
            easeType = Ease.OutQuad;
        }

        /// <summary>Sets the values at the eased position (0 = start, 1 = end; may overshoot).</summary>
        internal abstract void Apply(float eased);

        internal override void Render(double from, double to, bool callbacks)
        {
            int loop;
            double local;
            Locate(to, out loop, out local);
            float t = duration > 0f ? (float)(local / duration) : 1f;
            bool back = loopType == LoopType.Yoyo && (loop & 1) == 1;
            float e = EaseCurve.Evaluate(easeType, back ? 1f - t : t);
            if (loopType == LoopType.Incremental)
                e += loop;
            try
            {
                Apply(e);
            }
            catch (Exception ex)
            {
                // As DOTween's safe mode: a tween whose target went missing is killed quietly.
                Debug.LogWarning("DOTween: tween killed: " + ex.Message);
                if (sequenceParent == null)
                    Deactivate();
                else
                    active = false;
            }
        }
    }

    /// <summary>A tweener whose start and apply steps are given as delegates (paths, shakes, jumps...).</summary>
    internal sealed class ActionTweener : Tweener
    {
        internal Action startup;
        internal Action<float> apply;

        internal override void Startup()
        {
            if (startup != null)
                startup();
        }

        internal override void Apply(float eased)
        {
            apply(eased);
        }
    }

    /// <summary>Tweens, intervals and callbacks placed on one timeline.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal double at;
            internal double span;
            internal int order;
            internal Tween tween;
            internal TweenCallback callback;
        }

        readonly List<Item> m_Items = new List<Item>();
        bool m_Sorted = true;
        // Eased position inside the current loop; -1 before anything of the loop was shown.
        double m_Pos = -1;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void AddTween(double at, Tween t, bool append)
        {
            if (t == null || !t.active || t.sequenceParent != null || t == this)
                return;
            t.sequenceParent = this;
            if (t.loops < 0)
                t.loops = 1;   // nested tweens cannot loop forever
            double span = t.delay + t.FullDuration;
            if (append)
                at = duration;
            m_Items.Add(new Item { at = at, span = span, tween = t, order = m_Items.Count });
            duration = (float)Math.Max(duration, at + span);
            m_Sorted = false;
        }

        internal void AddCallback(double at, TweenCallback callback, bool append)
        {
            if (append)
                at = duration;
            m_Items.Add(new Item { at = at, callback = callback, order = m_Items.Count });
            duration = (float)Math.Max(duration, at);
            m_Sorted = false;
        }

        internal void AddInterval(float interval)
        {
            duration += interval;
        }

        internal override void Startup()
        {
            // Nested tweens start when the sequence reaches them.
        }

        internal override void OnDeactivated()
        {
            foreach (Item item in m_Items)
                if (item.tween != null)
                {
                    item.tween.active = false;
                    item.tween.isPlaying = false;
                }
        }

        internal override void OnRewound()
        {
            m_Pos = -1;
        }

        void Sort()
        {
            if (m_Sorted)
                return;
            // Items at the same time keep the order they were added in.
            m_Items.Sort((a, b) =>
            {
                int c = a.at.CompareTo(b.at);
                return c != 0 ? c : a.order.CompareTo(b.order);
            });
            m_Sorted = true;
        }

        double Eased(int loop, double local)
        {
            if (duration <= 0f)
                return 0;
            float t = (float)(local / duration);
            if (loopType == LoopType.Yoyo && (loop & 1) == 1)
                t = 1f - t;
            float e = EaseCurve.Evaluate(easeType, t);
            return e >= 1f ? duration : e * (double)duration;
        }

        internal override void Render(double from, double to, bool callbacks)
        {
            Sort();
            int toLoop;
            double toLocal;
            Locate(to, out toLoop, out toLocal);
            if (to < from)
            {
                double v = Eased(toLoop, toLocal);
                Span(m_Pos, v, callbacks);
                m_Pos = to <= 0 ? -1 : v;
                return;
            }
            int fromLoop;
            Locate(from, out fromLoop, out _);
            for (int loop = fromLoop; loop <= toLoop; loop++)
            {
                if (loop > fromLoop && loopType != LoopType.Yoyo)
                {
                    // A new loop restarts the timeline: nested tweens go back to their starts.
                    for (int i = m_Items.Count - 1; i >= 0; i--)
                        if (m_Items[i].tween != null && m_Items[i].tween.active)
                            m_Items[i].tween.RenderRewind(false);
                    m_Pos = -1;
                }
                double v = Eased(loop, loop == toLoop ? toLocal : duration);
                Span(m_Pos, v, callbacks);
                if (!active)
                    return;
                m_Pos = v;
            }
        }

        /// <summary>Moves the timeline from one (eased) position to another.</summary>
        void Span(double from, double to, bool callbacks)
        {
            if (to >= from)
            {
                for (int i = 0; i < m_Items.Count; i++)
                {
                    Item item = m_Items[i];
                    if (item.tween == null)
                    {
                        if (callbacks && from < item.at && item.at <= to + Epsilon)
                        {
                            Fire(item.callback);
                            if (!active)
                                return;
                        }
                        continue;
                    }
                    if (to < item.at)
                        continue;
                    if (from >= item.at + item.span && item.tween.isComplete)
                        continue;
                    Child(item.tween, Math.Min(to - item.at, item.span), callbacks);
                    if (!active)
                        return;
                }
            }
            else
            {
                for (int i = m_Items.Count - 1; i >= 0; i--)
                {
                    Item item = m_Items[i];
                    if (item.tween == null || from < item.at)
                        continue;
                    Child(item.tween, Math.Max(0.0, Math.Min(to - item.at, item.span)), callbacks);
                    if (!active)
                        return;
                }
            }
        }

        static void Child(Tween c, double local, bool callbacks)
        {
            if (!c.active)
                return;
            if (c.TargetGone())
            {
                // The target was destroyed: this part stops quietly, the sequence goes on.
                c.active = false;
                return;
            }
            double p = local - c.delay;
            if (p < 0)
            {
                if (c.startedUp && c.fullPosition > 0)
                    c.GotoFull(0, callbacks);
                return;
            }
            c.delayComplete = true;
            if (!c.playedOnce)
            {
                if (!c.EnsureStartup())   // reads its start values now that the sequence reached it
                    return;
                c.playedOnce = true;
                c.Fire(c.onPlay);
                if (!c.active)
                    return;
            }
            c.GotoFull(p, callbacks);
        }
    }

    /// <summary>Keeps the tweens that no sequence owns and advances them every frame.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static TweenRunner s_Runner;
        static int s_RunnerFrame;

        internal static void Add(Tween t)
        {
            EnsureRunner();
            s_Tweens.Add(t);
        }

        static void EnsureRunner()
        {
            // A runner made while the world was being reset is left behind by it: the clock went back.
            if (s_Runner != null && Time.frameCount >= s_RunnerFrame)
                return;
            // First tween, or the world was reset: tweens of the old world are gone with it.
            Clear();
            GameObject go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_Runner = go.AddComponent<TweenRunner>();
            s_RunnerFrame = Time.frameCount;
        }

        internal static void Clear()
        {
            foreach (Tween t in s_Tweens)
                t.Deactivate();
            s_Tweens.Clear();
        }

        internal static void RunnerDestroyed(TweenRunner runner)
        {
            if (ReferenceEquals(runner, s_Runner))
            {
                Clear();
                s_Runner = null;
            }
        }

        /// <summary>The live tweens that no sequence owns.</summary>
        internal static List<Tween> Roots()
        {
            List<Tween> list = new List<Tween>(s_Tweens.Count);
            foreach (Tween t in s_Tweens)
                if (t.active && t.sequenceParent == null)
                    list.Add(t);
            return list;
        }

        internal static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            Tween[] now = s_Tweens.ToArray();
            foreach (Tween t in now)
                if (t.active && t.sequenceParent == null)
                    t.RootUpdate(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            s_Tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }
    }

    /// <summary>The hidden component that drives the tweens from the frame loop.</summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        void Update()
        {
            TweenManager.Tick(Time.deltaTime, Time.unscaledDeltaTime);
        }

        void OnDestroy()
        {
            TweenManager.RunnerDestroyed(this);
        }
    }
}
