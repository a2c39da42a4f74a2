/*
 * Replays a fixed Spine sequence on a SkeletonGraphic: every LoopTime seconds from Start, track 0
 * is cleared and each name in allAni is queued to play once, back to back.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class SpineAniControl : MonoBehaviour {

    private SkeletonGraphic ske;

    public float LoopTime = 1f;

    public List<string> allAni = new List<string>();
    

    void Start () {
        ske = this.gameObject.GetComponent<SkeletonGraphic>();
        InvokeRepeating("UpdateTimer",0f,LoopTime);
    }

    private void UpdateTimer()
    {
        ske.AnimationState.ClearTrack(0);

        for (int i = 0; i < allAni.Count; i++)
        {
            ske.AnimationState.AddAnimation(0,allAni[i],false,0);
        }
    }
}
