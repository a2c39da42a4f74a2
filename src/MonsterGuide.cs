/*
 * Runs a two-step spoken guide. Start records a preference flag and plays the first clip. A click
 * on the child "btn" object advances the guide, but only once the current clip's length has
 * elapsed. The first accepted click plays the second clip and swaps step1 for step2, and the next
 * accepted click destroys the guide object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using GameFramework.Preferences;

[RequireComponent(typeof(AudioSource))]
public partial class MonsterGuide : SingleFrameworkWithPrefab<MonsterGuide>
{
    public AudioClip[] clips;
    int step = 1;
    bool canCLick;
    AudioSource audioSource;

    void Start()
    {
        // The flag is saved as soon as the guide starts, so it is set even if the guide is never
        // finished.
        PreferencesFactory.SetString("怪兽屋升级第一次", "finish");
        PreferencesFactory.Save();

        audioSource = GetComponent<AudioSource>();
        audioSource.loop = false;
        audioSource.playOnAwake = false;

        //首次播放音频
        if (clips.Length >= 2)
        {
            // This runs only when there are at least two clips. With fewer, nothing plays and
            // canCLick is never set, so the button never responds.
            audioSource.clip = clips[0];
            audioSource.Play();
            DOVirtual.DelayedCall(clips[0].length, delegate { canCLick = true; });
        }

        Transform btn = transform.Find("btn");
        C_EventTrigger.Add_PointEvent(btn.gameObject, C_TriggerType_Point.PointerClick, delegate (PointerEventData p)
           { ClickStep(); });
    }

    void ClickStep()
    {
        // Clicks are ignored while a clip is still playing.
        if (!canCLick)
            return;

        if (step == 1)
        {
            step = 2;
            // Clicks are blocked again until the second clip's length has passed.
            canCLick = false;
            audioSource.Pause();
            audioSource.clip = clips[1];
            audioSource.Play();
            step1.SetActive(false);
            step2.SetActive(true);
            DOVirtual.DelayedCall(clips[1].length, delegate { canCLick = true; });
        }
        else if (step == 2)
        {
            // The second accepted click removes the whole guide object.
            Destroy(gameObject);
        }
    }
}
