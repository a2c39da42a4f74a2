// Stand-in for DOTween Pro (Demigiant): the Inspector-set tween components DOTweenAnimation and DOTweenPath.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Builds one tween of its own GameObject from its fields when it wakes up.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        /// <summary>
        /// This stub lists only these types, while DOTween Pro's component also offers others, such
        /// as punches, shakes and text.
        /// </summary>
        public enum AnimationType
        {
            None,
            Move,
            LocalMove,
            Rotate,
            LocalRotate,
            Scale,
            Color,
            Fade
        }

        public AnimationType animationType = AnimationType.None;
        public float delay;
        public float duration = 1f;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public bool autoPlay = true;
        public bool autoKill = true;
        public float endValueFloat;
        public Vector3 endValueV3;
        public Color endValueColor = new Color(1f, 1f, 1f, 1f);

        [System.NonSerialized]
        public Tween tween;

        void Awake()
        {
            CreateTween();
        }

        void OnDestroy()
        {
            if (tween != null)
                tween.DoKill(false);
            tween = null;
        }

        void CreateTween()
        {
            Transform t = transform;
            switch (animationType)
            {
                case AnimationType.Move:
                    tween = t.DOMove(endValueV3, duration);
                    break;
                case AnimationType.LocalMove:
                    tween = t.DOLocalMove(endValueV3, duration);
                    break;
                case AnimationType.Rotate:
                    tween = t.DORotate(endValueV3, duration);
                    break;
                case AnimationType.LocalRotate:
                    tween = t.DOLocalRotate(endValueV3, duration);
                    break;
                case AnimationType.Scale:
                    tween = t.DOScale(endValueV3, duration);
                    break;
                case AnimationType.Color:
                case AnimationType.Fade:
                    tween = ColorTween();
                    break;
            }
            if (tween == null)
                return;
            tween.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(autoKill);
            if (!autoPlay)
                tween.DoPause();
        }

        Tween ColorTween()
        {
            bool fade = animationType == AnimationType.Fade;
            Graphic g = GetComponent<Graphic>();
            if (g != null)
                return fade ? g.DOFade(endValueFloat, duration) : g.DOColor(endValueColor, duration);
            CanvasGroup cg = GetComponent<CanvasGroup>();
            if (cg != null && fade)
                return cg.DOFade(endValueFloat, duration);
            // A SpriteRenderer takes only a fade in this stub, while DOTween Pro's component also
            // tweens a SpriteRenderer's color with the Color type.
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (sr != null && fade)
                return sr.DOFade(endValueFloat, duration);
            return null;
        }

        /// <summary>Plays the tween backwards from where it is.</summary>
        public void DOPlayBackwards()
        {
            if (tween != null)
                tween.DoPlayBackwards();
        }

        /// <summary>Plays the tween again from its start (fromHere: relative tweens only, which this has none of).</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween != null)
                tween.DoRestart();
        }
    }

    /// <summary>Moves its GameObject along the waypoints of its fields when it wakes up.</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public float delay;
        public float duration = 1f;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public PathType pathType = PathType.Linear;
        public bool isLocal;
        public bool autoPlay = true;
        public bool autoKill = true;
        public List<Vector3> wps = new List<Vector3>();

        [System.NonSerialized]
        public Tween tween;

        void Awake()
        {
            if (wps == null || wps.Count == 0)
                return;
            Vector3[] path = wps.ToArray();
            tween = isLocal ? transform.DOLocalPath(path, duration, pathType) : transform.DOPath(path, duration, pathType);
            tween.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(autoKill);
            if (!autoPlay)
                tween.DoPause();
        }

        void OnDestroy()
        {
            if (tween != null)
                tween.DoKill(false);
            tween = null;
        }

        /// <summary>Plays the path again from its start.</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween != null)
                tween.DoRestart();
        }
    }
}
