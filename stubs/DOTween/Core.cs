// Stand-in for DOTween (Demigiant): the getter/setter tweener (DG.Tweening.Core) and its options (DG.Tweening.Plugins.Options).
using System;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Tweens one value through a getter/setter pair: T1 is the value, T2 the start/end type,
    /// TPlugOptions the settings of the value's plug-in.
    /// </summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal T2 startValue;
        internal T2 endValue;
        internal TPlugOptions plugOptions;
        // Reads the start value (and whatever else the plug-in keeps) when the tween begins.
        internal Action<TweenerCore<T1, T2, TPlugOptions>> startup;
        // The value at an eased position.
        internal Func<TweenerCore<T1, T2, TPlugOptions>, float, T1> evaluate;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Startup()
        {
            startup(this);
        }

        internal override void Apply(float eased)
        {
            setter(evaluate(this, eased));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions
    {
    }

    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
        // -1: all axes; 0, 1, 2: only x, y or z (the others keep their current values).
        internal int axis;
        internal bool snapping;
    }

    public struct ColorOptions
    {
        internal bool alphaOnly;
    }

    public struct QuaternionOptions
    {
        internal RotateMode rotateMode;
        internal Quaternion startRotation;
    }
}
