/*
 * Plays an audio clip at a slightly random pitch whenever a chosen Spine animation event fires.
 * Start uses the world-space skeleton if one is set and otherwise the UI skeleton. It looks up the
 * chosen event's data and subscribes to that skeleton's events. Each incoming event is compared
 * with the stored data and calls Play on a match.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class SpineEventWithAudio : MonoBehaviour
{
    [Space]
    public SkeletonAnimation skeletonAnimation;
    [SpineEvent("", "skeletonAnimation", true, true)]
    public string eventName;
    [Space]
    public SkeletonGraphic UIskeletonAnimation;
    [SpineEvent("", "skeletonAnimation2", true, true)]
    public string UIEventName;
    [Space]
    public AudioSource audioSource;
    public AudioClip audioClip;
    public float basePitch = 1f;
    public float randomPitchOffset = 0.1f;
    [Space]
    public bool logDebugMessage;

    private EventData eventData;

    /// <summary>
    /// In the editor, fills any empty reference from components on the same GameObject.
    /// </summary>
    void OnValidate()
    {
        if (skeletonAnimation == null)
        {
            skeletonAnimation = GetComponent<SkeletonAnimation>();
        }

        if (UIskeletonAnimation == null)
        {
            UIskeletonAnimation = GetComponent<SkeletonGraphic>();
        }

        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
    }

    void Start()
    {
        if (audioSource == null)
        {
            return;
        }

        // Without an audio source or any skeleton, no handler is subscribed and nothing plays.
        if (skeletonAnimation == null && UIskeletonAnimation == null)
        {
            return;
        }

        // When both skeletons are set, only the world-space one is used and UIEventName is
        // ignored.
        if (skeletonAnimation != null)
        {
            skeletonAnimation.Initialize(false);
            if (!skeletonAnimation.valid) return;
            eventData = skeletonAnimation.Skeleton.Data.FindEvent(eventName);
            skeletonAnimation.AnimationState.Event += HandleAnimationStateEvent;
        }
        else if (UIskeletonAnimation != null)
        {
            UIskeletonAnimation.Initialize(false);
            if (!UIskeletonAnimation.IsValid) return;
            eventData = UIskeletonAnimation.Skeleton.Data.FindEvent(UIEventName);
            UIskeletonAnimation.AnimationState.Event += HandleAnimationStateEvent;
        }
    }

    void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (logDebugMessage)
        {
            Debug.Log("Event fired! " + e.Data.Name);
        }

        if (eventData == e.Data)
        {
            Play();
        }
    }

    public void Play()
    {
        // Pitch is drawn around basePitch: with 1 and 0.1 it falls between 0.9 and 1.1.
        audioSource.pitch = basePitch + Random.Range(-randomPitchOffset, randomPitchOffset);
        audioSource.clip = audioClip;
        if (audioSource.enabled)
        {
            audioSource.Play();
        }
    }
}
