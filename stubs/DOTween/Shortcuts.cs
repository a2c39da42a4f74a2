// Stand-in for DOTween (Demigiant): the shortcut extensions on Unity's components.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Transform: position

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector3(() => target.position, x => target.position = x, endValue, duration, target, -1, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector3(() => target.position, x => target.position = x, new Vector3(endValue, 0f, 0f), duration, target, 0, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector3(() => target.position, x => target.position = x, new Vector3(0f, endValue, 0f), duration, target, 1, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector3(() => target.localPosition, x => target.localPosition = x, endValue, duration, target, -1, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector3(() => target.localPosition, x => target.localPosition = x, new Vector3(endValue, 0f, 0f), duration, target, 0, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector3(() => target.localPosition, x => target.localPosition = x, new Vector3(0f, endValue, 0f), duration, target, 1, snapping);
        }

        /// <summary>Jumps to the local end position in numJumps hops of jumpPower height.</summary>
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1)
                numJumps = 1;
            Vector3 start = Vector3.zero;
            ActionTweener hops = new ActionTweener();
            hops.duration = duration;
            hops.target = target;
            hops.easeType = Ease.Linear;
            hops.startup = () => start = target.localPosition;
            hops.apply = e =>
            {
                Vector3 p = Lerp.V3(start, endValue, e);
                // Each hop rises and falls with OutQuad, as a yoyo of an OutQuad tween.
                float phase = Mathf.Clamp01(e) * numJumps * 2;
                int leg = Math.Min((int)phase, numJumps * 2 - 1);
                float u = phase - leg;
                float h = (leg & 1) == 0 ? EaseCurve.Evaluate(Ease.OutQuad, u) : EaseCurve.Evaluate(Ease.OutQuad, 1f - u);
                p.y += jumpPower * h;
                target.localPosition = snapping ? Lerp.Snap(p) : p;
            };
            Sequence s = DOTween.Sequence();
            s.target = target;
            s.AddTween(0, hops, true);
            return s;
        }

        /// <summary>Moves through the waypoints (starting from the current position) at constant speed.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            // The pathMode argument is ignored here, while DOTween uses it to orient the target
            // when it looks along the path.
            return PathTween(target, path, duration, pathType, resolution, false);
        }

        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return PathTween(target, path, duration, pathType, resolution, true);
        }

        // Transform: scale

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Plug.ForVector3(() => target.localScale, x => target.localScale = x, endValue, duration, target, -1, false);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return Plug.ForVector3(() => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration, target, -1, false);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Plug.ForVector3(() => target.localScale, x => target.localScale = x, new Vector3(endValue, 0f, 0f), duration, target, 0, false);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Plug.ForVector3(() => target.localScale, x => target.localScale = x, new Vector3(0f, endValue, 0f), duration, target, 1, false);
        }

        /// <summary>Adds byValue to the scale over the duration, blending with other tweens of the scale.</summary>
        public static Tweener DOBlendableScaleBy(this Transform target, Vector3 byValue, float duration)
        {
            Vector3 applied = Vector3.zero;
            ActionTweener t = new ActionTweener();
            t.duration = duration;
            t.target = target;
            t.apply = e =>
            {
                Vector3 now = Lerp.V3(Vector3.zero, byValue, e);
                target.localScale += now - applied;
                applied = now;
            };
            return t;
        }

        // Transform: rotation

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Plug.ForRotation(() => target.rotation, x => target.rotation = x, endValue, duration, target, mode);
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Plug.ForRotation(() => target.localRotation, x => target.localRotation = x, endValue, duration, target, mode);
        }

        // Transform: shakes (local position, local rotation, local scale); each ends where it began

        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            Vector3[] offsets = ShakeOffsets(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut, true);
            return ShakeVector(target, duration, offsets, () => target.localPosition, x => target.localPosition = snapping ? Lerp.Snap(x) : x);
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            Vector3[] offsets = ShakeOffsets(duration, strength, vibrato, randomness, fadeOut, false);
            return ShakeVector(target, duration, offsets, () => target.localPosition, x => target.localPosition = snapping ? Lerp.Snap(x) : x);
        }

        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Vector3[] offsets = ShakeOffsets(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut, false);
            return ShakeVector(target, duration, offsets, () => target.localScale, x => target.localScale = x);
        }

        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Vector3[] offsets = ShakeOffsets(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut, false);
            Quaternion start = Quaternion.identity;
            ActionTweener t = new ActionTweener();
            t.duration = duration;
            t.target = target;
            t.startup = () => start = target.localRotation;
            t.apply = e =>
            {
                Vector3 o = ShakeAt(offsets, e);
                target.localRotation = o == Vector3.zero ? start : start * Quaternion.Euler(o);
            };
            return t;
        }

        // Component: controls of the tweens that have this component as their target

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return DOTween.Complete(target, withCallbacks);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.Pause(target);
        }

        public static int DOPlay(this Component target)
        {
            return DOTween.Play(target);
        }

        // LineRenderer

        public static TweenerCore<Color2, Color2, ColorOptions> DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration)
        {
            return Plug.ForColor2(startValue, x =>
            {
                target.startColor = x.ca;
                target.endColor = x.cb;
            }, endValue, duration, target);
        }

        // Helpers

        static Tweener PathTween(Transform target, Vector3[] path, float duration, PathType pathType, int resolution, bool local)
        {
            Vector3[] points = null;
            float[] lengths = null;
            ActionTweener t = new ActionTweener();
            t.duration = duration;
            t.target = target;
            t.startup = () =>
            {
                List<Vector3> wps = new List<Vector3>();
                wps.Add(local ? target.localPosition : target.position);
                if (path != null)
                    wps.AddRange(path);
                // In this stub a CatmullRom path is sampled into resolution points per segment and
                // followed in straight pieces between them. DOTween places the target on the curve
                // itself and uses resolution only to measure the curve's length.
                points = pathType == PathType.CatmullRom ? CatmullRom(wps, Math.Max(1, resolution)) : wps.ToArray();
                lengths = new float[points.Length];
                for (int i = 1; i < points.Length; i++)
                    lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
            };
            t.apply = e =>
            {
                Vector3 p = PathAt(points, lengths, e);
                if (local)
                    target.localPosition = p;
                else
                    target.position = p;
            };
            return t;
        }

        /// <summary>Samples a Catmull-Rom spline through the waypoints (ends repeated as control points).</summary>
        static Vector3[] CatmullRom(List<Vector3> wps, int resolution)
        {
            List<Vector3> pts = new List<Vector3>();
            pts.Add(wps[0]);
            for (int i = 0; i < wps.Count - 1; i++)
            {
                Vector3 p0 = wps[Math.Max(0, i - 1)];
                Vector3 p1 = wps[i];
                Vector3 p2 = wps[i + 1];
                Vector3 p3 = wps[Math.Min(wps.Count - 1, i + 2)];
                for (int j = 1; j < resolution; j++)
                {
                    float u = (float)j / resolution;
                    float u2 = u * u;
                    float u3 = u2 * u;
                    pts.Add(0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3));
                }
                pts.Add(p2);
            }
            return pts.ToArray();
        }

        static Vector3 PathAt(Vector3[] points, float[] lengths, float e)
        {
            int last = points.Length - 1;
            if (e >= 1f || lengths[last] <= 0f)
                return e <= 0f ? points[0] : points[last];
            if (e <= 0f)
                return points[0];
            float d = e * lengths[last];
            int i = 1;
            while (i < last && lengths[i] < d)
                i++;
            float seg = lengths[i] - lengths[i - 1];
            float f = seg > 0f ? (d - lengths[i - 1]) / seg : 1f;
            return Vector3.LerpUnclamped(points[i - 1], points[i], f);
        }

        static Tweener ShakeVector(Transform target, float duration, Vector3[] offsets, Func<Vector3> getter, Action<Vector3> setter)
        {
            Vector3 start = Vector3.zero;
            ActionTweener t = new ActionTweener();
            t.duration = duration;
            t.target = target;
            t.startup = () => start = getter();
            t.apply = e => setter(start + ShakeAt(offsets, e));
            return t;
        }

        /// <summary>
        /// Random offsets, vibrato per second, each turned about 180 degrees (give or take randomness) from
        /// the one before, shrinking to nothing with fadeOut; the last is zero.
        /// </summary>
        static Vector3[] ShakeOffsets(float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut, bool flat)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            Vector3[] offsets = new Vector3[n];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 0; i < n - 1; i++)
            {
                if (i > 0)
                    angle = angle - 180f + UnityEngine.Random.Range(-randomness, randomness);
                float pitch = flat ? 0f : UnityEngine.Random.Range(-randomness, randomness) * 0.5f;
                float a = angle * Mathf.Deg2Rad;
                float b = pitch * Mathf.Deg2Rad;
                Vector3 dir = new Vector3(Mathf.Cos(a) * Mathf.Cos(b), Mathf.Sin(a) * Mathf.Cos(b), Mathf.Sin(b));
                float f = fadeOut ? 1f - (float)i / (n - 1) : 1f;
                offsets[i] = Vector3.Scale(dir, strength) * f;
            }
            offsets[n - 1] = Vector3.zero;
            return offsets;
        }

        static Vector3 ShakeAt(Vector3[] offsets, float e)
        {
            if (e <= 0f || e >= 1f)
                return Vector3.zero;
            float s = e * offsets.Length;
            int i = Math.Min((int)s, offsets.Length - 1);
            Vector3 from = i == 0 ? Vector3.zero : offsets[i - 1];
            return Vector3.LerpUnclamped(from, offsets[i], s - i);
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            return Plug.ForColor(() => target.color, x => target.color = x, new Color(0f, 0f, 0f, endValue), duration, target, true);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        {
            return Plug.ForColor(() => target.color, x => target.color = x, endValue, duration, target, false);
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Plug.ForFloat(() => target.alpha, x => target.alpha = x, endValue, duration, target);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Outline target, float endValue, float duration)
        {
            return Plug.ForColor(() => target.effectColor, x => target.effectColor = x, new Color(0f, 0f, 0f, endValue), duration, target, true);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Outline target, Color endValue, float duration)
        {
            return Plug.ForColor(() => target.effectColor, x => target.effectColor = x, endValue, duration, target, false);
        }

        /// <summary>Tweens the fill amount (clamped to 0..1).</summary>
        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
        {
            endValue = Mathf.Clamp01(endValue);
            return Plug.ForFloat(() => target.fillAmount, x => target.fillAmount = x, endValue, duration, target);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector2(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(endValue, 0f), duration, target, 0, snapping);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector2(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(0f, endValue), duration, target, 1, snapping);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Plug.ForVector2(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration, target, -1, snapping);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Plug.ForColor(() => target.color, x => target.color = x, new Color(0f, 0f, 0f, endValue), duration, target, true);
        }
    }
}
