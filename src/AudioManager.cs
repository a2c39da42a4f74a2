/*
 * Plays game audio through two sources that Awake adds to the same object: one for Title-type
 * audio and one for UI sounds and effects. PlayAudio routes each clip by its type. Any UI playback
 * lowers the background pitch to 0.8 of the value PlayBGAudio set. A new UI sound cuts off the
 * current one only if its type ranks the same or higher. Awake must run before any play call,
 * since both sources start unset.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class AudioManager : SingleFramework<AudioManager>
{
	private AudioSource UIAudioSource;

	private AudioSource BackgroundAudioSource;

	private AudioUIType audioUiType = AudioUIType.basics;

	private float backgroundPitch = 1f;

	// The normal button click: its clip's index in ListAudioControl.list_EffectsAudio.
	public const int ST_ANNIU_NORMAL = 2;

	public AudioManager()
	{
	}

	private void Awake()
	{
		this.UIAudioSource = base.gameObject.AddComponent<AudioSource>();
		this.BackgroundAudioSource = base.gameObject.AddComponent<AudioSource>();
	}

	public void PlayAudio(AudioClip clip, AudioUIType audiouiType = AudioUIType.basics, float newPitch = 1f)
	{
		if (audiouiType == AudioUIType.Title)
		{
			this.PlayBGAudio(clip, newPitch);
		}
		else
		{
			this.PlayUIAudio(clip, audiouiType, newPitch);
		}
	}

	private void PlayBGAudio(AudioClip clip, float newPitch = 1f)
	{
		if (this.BackgroundAudioSource.isPlaying)
		{
			this.BackgroundAudioSource.Stop();
		}
		this.BackgroundAudioSource.clip = clip;
		this.backgroundPitch = newPitch;
		this.BackgroundAudioSource.pitch = newPitch;
		this.BackgroundAudioSource.Play();
	}

	public void PlayUIAudio(AudioClip clip, AudioUIType audiouiType = AudioUIType.basics, float newPitch = 1f)
	{
		if (this.BackgroundAudioSource.isPlaying)
		{
			// This is taken from the pitch set by PlayBGAudio and does not compound. For example, 1
			// becomes 0.8 after one UI sound and stays 0.8 after two.
			this.BackgroundAudioSource.pitch = this.backgroundPitch * 0.8f;
		}
		if (this.UIAudioSource.isPlaying)
		{
			// Priority follows enum order: while a higher-ranked sound is playing, a lower-ranked
			// request returns without playing and without changing the stored type.
			if (audiouiType >= this.audioUiType)
			{
				this.UIAudioSource.Stop();
			}
			else
			{
				return;
			}
		}
		this.audioUiType = audiouiType;
		this.UIAudioSource.clip = clip;
		this.UIAudioSource.pitch = newPitch;
		this.UIAudioSource.Play();
	}

	public void PlayEffect(int effectIndex)
	{
		this.PlayUIAudio(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[effectIndex]);
	}

	public void PlayUIAudio(AudioClip clip, Action callback)
	{
		this.PlayUIAudio(clip, AudioUIType.basics, 1f);
		// The wait equals the clip length and, with the final true, ignores the time scale. It
		// still runs when the sound was skipped by the priority check.
		DOVirtual.DelayedCall(clip.length, delegate()
		{
			if (callback != null)
			{
				callback();
			}
		}, true);
	}

	public void StopUIAudio()
	{
		if (this.UIAudioSource.isPlaying)
		{
			this.UIAudioSource.Stop();
		}
	}
}
