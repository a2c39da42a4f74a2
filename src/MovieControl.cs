/*
 * A timeline playable behaviour that, when its clip pauses at its end, hides cmovie and shows
 * nmovie.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

public partial class MovieControl : BasicPlayableBehaviour
{
    private int i = 0;
    public override void OnGraphStart(Playable playable)
    {
    }
    public override void OnGraphStop(Playable playable)
    {
    }
    public override void PrepareFrame(Playable playable, FrameData info)
    {
    }
    public override void ProcessFrame(Playable playable, FrameData info, object playerData)
    {
    }
    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {
    }
    public override void OnBehaviourPause(Playable playable, FrameData info)
    {
        // Adding this frame's deltaTime tells a pause at the clip's end from one in the middle.
        // With duration 5, time 4.98 and delta 0.033 the sum is 5.013, which triggers the switch.
        if (playable.GetTime() + info.deltaTime >= playable.GetDuration())
        {
            next();
        }
    }

    private void next()
    {
        cmovie.SetActive(false);
        nmovie.SetActive(true);
    }
}
