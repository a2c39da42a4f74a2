/*
 * Plays the game's sounds through five AudioSources on this object's children: background music,
 * click, one-shot effects, victory and defeat. Init fills the source fields by child index, so it
 * has to run before any play, pause or stop method. The other methods then start, pause, stop or
 * swap clips on those sources. PlayeOtherAudio picks an effect clip from OtherAudioShot by enum
 * value and fires it on the shared effects source.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each value is the index of its clip in OtherAudioShot, so the enum order and the list order must
/// stay in step.
/// </summary>
public enum OtherAudio
{
    Die = 0,
    Victory = 1,
    Defeat = 2,
    AddCoin = 3,
    AddDiamond=4
}

public class AudioControl :SingleFramework<AudioControl>
{
    /// <summary>
    /// 背景声音组件
    /// </summary>
    private AudioSource audioSource_Bg;
    /// <summary>
    /// 点击声音组件
    /// </summary>
    private AudioSource audioSource_Click;
    /// <summary>
    /// 其他声音组件
    /// </summary>
    private AudioSource audioSource_Other;
    /// <summary>
    /// 胜利声音组件
    /// </summary>
    private AudioSource audioSource_Victory;
    /// <summary>
    /// 失败声音组件
    /// </summary>
    private AudioSource audioSource_Defeated;

    /// <summary>
    /// 当前音效片段
    /// </summary>
    AudioClip _otherauidoClip;

    /// <summary>
    /// 其他音效数组
    /// </summary>
    public List<AudioClip> OtherAudioShot;
    #region Private
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        // Child order is fixed: 0 is background, 1 click, 2 other effects, 3 victory and 4 defeat.
        // Reordering the children in the scene changes which sound each method plays.
        audioSource_Bg = this.transform.GetChild(0).GetComponent<AudioSource>();
        audioSource_Click = this.transform.GetChild(1).GetComponent<AudioSource>();
        audioSource_Other = this.transform.GetChild(2).GetComponent<AudioSource>();
        audioSource_Victory = this.transform.GetChild(3).GetComponent<AudioSource>();
        audioSource_Defeated= this.transform.GetChild(4).GetComponent<AudioSource>();
    }
    #endregion

    #region Public
    /// <summary>
    /// 播放点击声音
    /// </summary>
    public  void PlayClickAudio()
    {
        //判断是否为空
        if (audioSource_Click.clip != null)
        {
            //播放声音
            audioSource_Click.Play();
        }
    }
    /// <summary>
    /// 播放胜利声音
    /// </summary>
    public  void PlayVictoryAudio()
    {
        //判断是否为空
        if (audioSource_Victory != null)
        {
            //播放声音
            audioSource_Victory.Play();
        }
    }

    public void StopVictoryAudio()
    {
        audioSource_Victory.Stop();
    }

    /// <summary>
    /// 播放失败声音
    /// </summary>
    public void PlayDefeatedAudio()
    {
        //判断是否为空
        if (audioSource_Defeated != null)
        {
            //播放声音
            audioSource_Defeated.Play();
        }
    }
    public void StopDefeatedAudio()
    {
        audioSource_Defeated.Stop();
    }
    /// <summary>
    /// 播放背景音乐-游戏背景音乐
    /// </summary>
    public  void PlayBGAudio()
    {
        //播放声音
        audioSource_Bg.Play();
    }
    /// <summary>
    /// 暂停背景声音
    /// </summary>
    public  void PauseBGAudio()
    {
        audioSource_Bg.Pause();
    }
    /// <summary>
    /// 停止播放背景声音
    /// </summary>
    public  void StopBGAudio()
    {
        audioSource_Bg.Stop();
    }
    /// <summary>
    /// 切换背景音乐并播放
    /// </summary>
    /// <param name="audioClip">音乐片段</param>
    public  void SwitchBGAudio(AudioClip audioClip)
    {
        // The new clip replaces the current background track and Play starts it at once, even if
        // the old track was playing.
        audioSource_Bg.clip = audioClip;
        audioSource_Bg.Play();
    }

    /// <summary>
    /// 播放其他音效
    /// </summary>
    /// <param name="_otherAudio">音效类型</param>
    public void PlayeOtherAudio(OtherAudio _otherAudio)
    {
        //判断是否为空
        if (audioSource_Other!= null)
        {
            // Maps the enum value to an OtherAudioShot index, so the list needs at least five
            // entries. A value outside the five cases matches no branch and leaves _otherauidoClip
            // as it was, so the previously chosen clip plays again. PlayOneShot lets several
            // effects overlap on the one source.
            switch (_otherAudio)
            {
                case OtherAudio.Die:
                    _otherauidoClip=OtherAudioShot[0];
                    break;
                case OtherAudio.Victory:
                    _otherauidoClip= OtherAudioShot[1];
                    break;
                case OtherAudio.Defeat:
                    _otherauidoClip= OtherAudioShot[2];
                    break;
                case OtherAudio.AddCoin:
                    _otherauidoClip = OtherAudioShot[3];
                    break;
                case OtherAudio.AddDiamond:
                    _otherauidoClip = OtherAudioShot[4];
                    break;
            }
            //播放声音
            audioSource_Other.PlayOneShot(_otherauidoClip);
        }
    }
    #endregion
}
