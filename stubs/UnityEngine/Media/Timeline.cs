// Stand-in for Unity's Timeline (BasicPlayableBehaviour, ClipCaps): the game's timeline scripts derive from it; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    [Flags]
    public enum ClipCaps
    {
    }

    /// <summary>
    /// A script that is both a playable asset and the behaviour of the playable it creates:
    /// CreatePlayable returns a playable whose callbacks come back to this object.
    /// </summary>
    public class BasicPlayableBehaviour : ScriptableObject, IPlayableAsset, IPlayableBehaviour
    {
        public virtual double duration
        {
            get { return PlayableBinding.DefaultDuration; }
        }

        public virtual IEnumerable<PlayableBinding> outputs
        {
            get { return PlayableBinding.None; }
        }

        public virtual Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            return Playable.Create(graph, this);
        }

        public virtual void OnGraphStart(Playable playable)
        {
        }

        public virtual void OnGraphStop(Playable playable)
        {
        }

        public virtual void OnPlayableCreate(Playable playable)
        {
        }

        public virtual void OnPlayableDestroy(Playable playable)
        {
        }

        public virtual void OnBehaviourPlay(Playable playable, FrameData info)
        {
        }

        public virtual void OnBehaviourPause(Playable playable, FrameData info)
        {
        }

        public virtual void PrepareFrame(Playable playable, FrameData info)
        {
        }

        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
        }
    }
}
