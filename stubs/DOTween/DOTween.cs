// Stand-in for DOTween (Demigiant): the static entry points and the settings/control extensions.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Plug.ForFloat(getter, setter, endValue, duration, null);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Plug.ForInt(getter, setter, endValue, duration);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Plug.ForVector2(getter, setter, endValue, duration, null, -1, false);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Plug.ForVector3(getter, setter, endValue, duration, null, -1, false);
        }

        /// <summary>Kills every tween (completing each first if asked); returns how many.</summary>
        public static int KillAll(bool complete = false)
        {
            List<Tween> all = TweenManager.Roots();
            foreach (Tween t in all)
                t.DoKill(complete);
            return all.Count;
        }

        // The filtered operations behind the shortcut extensions (DOKill, DOComplete...); a null target filters nothing in.

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            if (target == null)
                return n;
            // This stub matches tweens only by reference on their target; DOTween's own filtered
            // operations such as DOTween.Kill(targetOrId) match a tween's id as well as its
            // target.
            foreach (Tween t in TweenManager.Roots())
                if (ReferenceEquals(t.target, target))
                {
                    t.DoKill(complete);
                    n++;
                }
            return n;
        }

        internal static int Complete(object target, bool withCallbacks)
        {
            int n = 0;
            if (target == null)
                return n;
            foreach (Tween t in TweenManager.Roots())
                if (ReferenceEquals(t.target, target) && t.active && !t.isComplete && t.loops >= 0)
                {
                    t.DoComplete(withCallbacks);
                    n++;
                }
            return n;
        }

        internal static int Pause(object target)
        {
            int n = 0;
            if (target == null)
                return n;
            foreach (Tween t in TweenManager.Roots())
                if (ReferenceEquals(t.target, target) && t.isPlaying)
                {
                    t.DoPause();
                    n++;
                }
            return n;
        }

        internal static int Play(object target)
        {
            int n = 0;
            if (target == null)
                return n;
            foreach (Tween t in TweenManager.Roots())
                if (ReferenceEquals(t.target, target) && !t.isPlaying)
                {
                    t.DoPlay();
                    if (t.isPlaying)
                        n++;
                }
            return n;
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after the delay (unscaled time unless ignoreTimeScale is false).</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = new Sequence();
            s.AddInterval(delay);
            s.onStepComplete = callback;
            s.isIndependentUpdate = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active)
                t.easeType = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType);
        }

        /// <summary>-1 loops forever; 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || !t.active || t.sequenceParent != null)
                return t;
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || !t.active || t.sequenceParent != null)
                return t;
            t.delay = delay;
            t.delayComplete = false;
            t.elapsedDelay = 0;
            return t;
        }

        public static T SetAutoKill<T>(this T t) where T : Tween
        {
            return SetAutoKill(t, true);
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            if (t != null && t.active)
                t.autoKill = autoKillOnCompletion;
            return t;
        }

        /// <summary>True: the tween runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.active)
                t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Links the tween to a GameObject: it is killed when that object is destroyed (DOTween's default KillOnDestroy).</summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            if (t != null && t.active)
                t.link = gameObject;
            return t;
        }

        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
                t.onPlay = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
                t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
                t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.active)
                s.AddTween(0, t, true);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null && s.active)
                s.AddTween(atPosition, t, false);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && s.active)
                s.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && s.active && callback != null)
                s.AddCallback(0, callback, true);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s != null && s.active && callback != null)
                s.AddCallback(atPosition, callback, false);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Kills the tween; with complete, it first jumps to its end (firing OnComplete).</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
                t.DoKill(complete);
        }

        /// <summary>Jumps to the end and fires OnComplete (no effect on infinite loops).</summary>
        public static void Complete(this Tween t)
        {
            if (t != null)
                t.DoComplete(false);
        }

        /// <summary>Goes back to the start and pauses.</summary>
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t != null)
                t.DoRewind(includeDelay);
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
                t.DoPlay();
            return t;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }

        /// <summary>A yield instruction that waits until the tween completes or is killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            // DOTween's parameterless WaitForCompletion returns a YieldInstruction; this stub
            // returns a CustomYieldInstruction, which in DOTween only the overload taking
            // returnCustomYieldInstruction gives.
            return new WaitForTweenCompletion(t);
        }
    }

    internal sealed class WaitForTweenCompletion : CustomYieldInstruction
    {
        readonly Tween m_Tween;

        internal WaitForTweenCompletion(Tween t)
        {
            m_Tween = t;
        }

        public override bool keepWaiting
        {
            get { return m_Tween != null && m_Tween.active && !m_Tween.isComplete; }
        }
    }
}
