// Stand-in for DOTween (Demigiant): the enums, the callback type and Color2 that the scripts use.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Called by a tween when something happens to it (complete, update, play...).</summary>
    public delegate void TweenCallback();

    /// <summary>The easing curves the scripts use (OutQuad is DOTween's default for tweeners).</summary>
    public enum Ease
    {
        Linear,
        InSine,
        InOutSine,
        InQuad,
        OutQuad,
        OutCubic,
        InExpo,
        OutElastic,
        InBack,
        OutBack,
        InOutBack,
        InOutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum RotateMode
    {
        /// <summary>Shortest way, never beyond 360 degrees.</summary>
        Fast,
        /// <summary>Adds the given angles to the rotation, around the local axes.</summary>
        LocalAxisAdd
    }

    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum PathMode
    {
        Full3D
    }

    /// <summary>A pair of colours (a LineRenderer's start and end colour).</summary>
    public struct Color2
    {
        public Color ca;
        public Color cb;

        public Color2(Color ca, Color cb)
        {
            this.ca = ca;
            this.cb = cb;
        }
    }
}
