// Stand-in for DOTween (Demigiant): builds the getter/setter tweeners for each value type.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    internal static class Plug
    {
        internal static TweenerCore<float, float, FloatOptions> ForFloat(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, object target)
        {
            TweenerCore<float, float, FloatOptions> t = new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration);
            t.target = target;
            t.startup = c => c.startValue = c.getter();
            t.evaluate = (c, e) => Lerp.Float(c.startValue, c.endValue, e);
            return t;
        }

        internal static TweenerCore<int, int, NoOptions> ForInt(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            TweenerCore<int, int, NoOptions> t = new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration);
            t.startup = c => c.startValue = c.getter();
            t.evaluate = (c, e) => e == 1f ? c.endValue : (int)Math.Round(c.startValue + (c.endValue - c.startValue) * (double)e);
            return t;
        }

        internal static TweenerCore<Vector2, Vector2, VectorOptions> ForVector2(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration, object target, int axis, bool snapping)
        {
            TweenerCore<Vector2, Vector2, VectorOptions> t = new TweenerCore<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.axis = axis;
            t.plugOptions.snapping = snapping;
            t.startup = c => c.startValue = c.getter();
            t.evaluate = (c, e) =>
            {
                Vector2 v = Lerp.V2(c.startValue, c.endValue, e);
                if (c.plugOptions.snapping)
                    v = Lerp.Snap(v);
                if (c.plugOptions.axis < 0)
                    return v;
                Vector2 now = c.getter();
                if (c.plugOptions.axis == 0)
                    now.x = v.x;
                else
                    now.y = v.y;
                return now;
            };
            return t;
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> ForVector3(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, object target, int axis, bool snapping)
        {
            TweenerCore<Vector3, Vector3, VectorOptions> t = new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.axis = axis;
            t.plugOptions.snapping = snapping;
            t.startup = c => c.startValue = c.getter();
            t.evaluate = (c, e) =>
            {
                Vector3 v = Lerp.V3(c.startValue, c.endValue, e);
                if (c.plugOptions.snapping)
                    v = Lerp.Snap(v);
                if (c.plugOptions.axis < 0)
                    return v;
                Vector3 now = c.getter();
                if (c.plugOptions.axis == 0)
                    now.x = v.x;
                else if (c.plugOptions.axis == 1)
                    now.y = v.y;
                else
                    now.z = v.z;
                return now;
            };
            return t;
        }

        internal static TweenerCore<Color, Color, ColorOptions> ForColor(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration, object target, bool alphaOnly)
        {
            TweenerCore<Color, Color, ColorOptions> t = new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.alphaOnly = alphaOnly;
            t.startup = c => c.startValue = c.getter();
            t.evaluate = (c, e) =>
            {
                if (!c.plugOptions.alphaOnly)
                    return Lerp.Col(c.startValue, c.endValue, e);
                // A fade keeps the current red, green and blue.
                Color now = c.getter();
                now.a = Lerp.Float(c.startValue.a, c.endValue.a, e);
                return now;
            };
            return t;
        }

        internal static TweenerCore<Color2, Color2, ColorOptions> ForColor2(Color2 startValue, DOSetter<Color2> setter, Color2 endValue, float duration, object target)
        {
            TweenerCore<Color2, Color2, ColorOptions> t = new TweenerCore<Color2, Color2, ColorOptions>(() => startValue, setter, endValue, duration);
            t.target = target;
            t.startup = c => c.startValue = startValue;   // the start is given, not read
            t.evaluate = (c, e) => new Color2(Lerp.Col(c.startValue.ca, c.endValue.ca, e), Lerp.Col(c.startValue.cb, c.endValue.cb, e));
            return t;
        }

        internal static TweenerCore<Quaternion, Vector3, QuaternionOptions> ForRotation(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, object target, RotateMode mode)
        {
            TweenerCore<Quaternion, Vector3, QuaternionOptions> t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(getter, setter, endValue, duration);
            t.target = target;
            t.plugOptions.rotateMode = mode;
            t.startup = c =>
            {
                c.plugOptions.startRotation = c.getter();
                c.startValue = c.plugOptions.startRotation.eulerAngles;
            };
            t.evaluate = (c, e) =>
            {
                if (c.plugOptions.rotateMode == RotateMode.LocalAxisAdd)
                {
                    // The given angles are added around the object's own axes.
                    return e == 0f ? c.plugOptions.startRotation : c.plugOptions.startRotation * Quaternion.Euler(c.endValue * e);
                }
                // Every mode other than LocalAxisAdd turns each angle the short way in this stub.
                // FastBeyond360 and WorldAxisAdd would therefore act as Fast, while in DOTween
                // FastBeyond360 can turn past 360 degrees and WorldAxisAdd adds the angles around
                // world axes.
                if (e == 0f)
                    return c.plugOptions.startRotation;
                if (e == 1f)
                    return Quaternion.Euler(c.endValue);
                // Fast: each angle turns the short way (never more than 180 degrees).
                Vector3 change = new Vector3(Wrap(c.endValue.x - c.startValue.x), Wrap(c.endValue.y - c.startValue.y), Wrap(c.endValue.z - c.startValue.z));
                return Quaternion.Euler(c.startValue + change * e);
            };
            return t;
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            if (angle > 180f)
                angle -= 360f;
            else if (angle < -180f)
                angle += 360f;
            return angle;
        }
    }
}
