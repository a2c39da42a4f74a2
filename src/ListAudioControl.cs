/*
 * Singleton exposing four public lists of audio clips for effects, game-over, item and tips
 * sounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListAudioControl : SingleFrameworkWithPrefab<ListAudioControl>
{
	public List<AudioClip> list_EffectsAudio;
	public List<AudioClip> list_GameOverAudio;
	public List<AudioClip> list_GameItemAudio;
	public List<AudioClip> list_GameTipsAudio;

}
