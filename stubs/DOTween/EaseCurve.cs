// Stand-in for DOTween (Demigiant): the easing curves and exact interpolation.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Maps a linear 0..1 position to the eased 0..1 position (overshooting where the curve does).</summary>
    internal static class EaseCurve
    {
        const float Overshoot = 1.70158f;   // DOTween's default overshoot (Back) and amplitude (Elastic)
        const float HalfPi = (float)(Math.PI / 2);

        internal static float Evaluate(Ease ease, float t)
        {
            // Every curve starts at exactly 0 and ends at exactly 1.
            if (t <= 0f)
                return 0f;
            if (t >= 1f)
                return 1f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * HalfPi);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.OutCubic:
                    {
                        float u = t - 1f;
                        return u * u * u + 1f;
                    }
                case Ease.InExpo:
                    return (float)Math.Pow(2, 10 * (t - 1f));
                case Ease.OutElastic:
                    {
                        const float period = 0.3f;
                        float s = period / (2f * (float)Math.PI) * (float)Math.Asin(1f / Overshoot);
                        return Overshoot * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * (2f * Math.PI) / period) + 1f;
                    }
                case Ease.InBack:
                    return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Ease.OutBack:
                    {
                        float u = t - 1f;
                        return u * u * ((Overshoot + 1f) * u + Overshoot) + 1f;
                    }
                case Ease.InOutBack:
                    {
                        float s = Overshoot * 1.525f;
                        float u = t * 2f;
                        if (u < 1f)
                            return 0.5f * (u * u * ((s + 1f) * u - s));
                        u -= 2f;
                        return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                    }
                case Ease.InOutBounce:
                    if (t < 0.5f)
                        return 0.5f * (1f - OutBounce(1f - t * 2f));
                    return 0.5f * OutBounce(t * 2f - 1f) + 0.5f;
                // Any ease not named above moves linearly in this stub, whereas DOTween gives each
                // of its eases its own curve.
                default:
                    return t;
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1f / 2.75f)
                return 7.5625f * t * t;
            if (t < 2f / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    /// <summary>Unclamped interpolation that gives exactly the start at 0 and exactly the end at 1.</summary>
    internal static class Lerp
    {
        internal static float Float(float a, float b, float e)
        {
            if (e == 0f)
                return a;
            if (e == 1f)
                return b;
            return a + (b - a) * e;
        }

        internal static Vector2 V2(Vector2 a, Vector2 b, float e)
        {
            return new Vector2(Float(a.x, b.x, e), Float(a.y, b.y, e));
        }

        internal static Vector3 V3(Vector3 a, Vector3 b, float e)
        {
            return new Vector3(Float(a.x, b.x, e), Float(a.y, b.y, e), Float(a.z, b.z, e));
        }

        internal static Color Col(Color a, Color b, float e)
        {
            return new Color(Float(a.r, b.r, e), Float(a.g, b.g, e), Float(a.b, b.b, e), Float(a.a, b.a, e));
        }

        internal static Vector3 Snap(Vector3 v)
        {
            return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
        }

        internal static Vector2 Snap(Vector2 v)
        {
            return new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y));
        }
    }
}
