/*
 * Replays one named Spine animation once on track 0 every LoopAniTime seconds, starting after the
 * first interval; an empty name turns the loop off.
 */
using Spine.Unity;
using UnityEngine;

public class SpineLoop : MonoBehaviour
{
    private SkeletonGraphic thisSpine;
    public string LoopAniName = string.Empty;
    public int LoopAniTime = 10;

    // Use this for initialization
    void Start()
    {
        thisSpine = gameObject.GetComponent<SkeletonGraphic>();
        if (LoopAniName != string.Empty)
        {
            InvokeRepeating("UpdateAni", LoopAniTime, LoopAniTime);
        }
    }

    private void UpdateAni()
    {
        thisSpine.AnimationState.SetAnimation(0, LoopAniName, false);
    }
}
