/*
 * Per-type singleton store that maps names to _AudioClip entries, where each entry bundles an ID,
 * a name and a Unity AudioClip.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class AudioClips_Cool<T> : SingleFramework<AudioClips_Cool<T>>
{
    public Dictionary<string, _AudioClip> dicAudioClips = new Dictionary<string, _AudioClip>();

    public _AudioClip GetAudioClipByName( string IndexName )
    {
        // A missing name returns null rather than throwing, so callers must check the result.
        if( dicAudioClips.ContainsKey( IndexName ) ) {
            return dicAudioClips[IndexName];
        }
        return null;
    }
}

[System.Serializable]
public class _AudioClip
{
    public int audioClip_ID;
    public string audioClip_Name;
    public AudioClip audioClip_audioClip;

    public _AudioClip( int id, string name, AudioClip audioClip )
    {
        this.audioClip_ID = id;
        this.audioClip_Name = name;
        this.audioClip_audioClip = audioClip;
    }
}
