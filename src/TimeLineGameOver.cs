/*
 * Timeline behaviour that, the first time its clip plays, pauses its PlayableDirector, shows the
 * energy object and ends the current level as won. The timeline and energy references are resolved
 * at graph start. If the level's StarsWon has dropped below StartStarsWon, a call 2 s later
 * resumes the director and hides the energy object again. Otherwise the director stays paused.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using XLua;


[Hotfix]
[LuaCallCSharp]
[ReflectionUse]
//timeline结束流程
public class TimeLineGameOver : BasicPlayableBehaviour
{
    public ExposedReference<GameObject> timeline;
    public ExposedReference<GameObject> EnergyObj;
    // Resolved in OnGraphStart.
    private GameObject _timeline;
    private GameObject _energyObj;

    /// <summary>
    /// Set on the first play and never cleared, so the pause and GameOver run once per behaviour
    /// instance.
    /// </summary>
    bool isbegin;
    //用于规避多次运行timeline
    public override void OnGraphStart(Playable playable)
    {

        IExposedPropertyTable resolver = playable.GetGraph().GetResolver();
        _timeline = timeline.Resolve(resolver);

        _energyObj = EnergyObj.Resolve(resolver);
    }

    public override void OnGraphStop(Playable playable)
    {
    }
    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {
        //判断重复播放
        if (isbegin) return;
        Debug.Log("Graph OnBehaviourPlay");

        var director = _timeline.GetComponent<PlayableDirector>();
        director.Pause();
        isbegin = true;

        // Without an active level the director stays paused and the energy object is left
        // unchanged.
        if (LevelManager.IsActive && LevelManager.Instance.Level != null)
        {

            //抓取星星的情况
            if (LevelManager.Instance.Level.StarsWon - LevelManager.Instance.StartStarsWon < 0)
            {
                DOVirtual.DelayedCall(2f, () => {
                    director.Play();
                    _energyObj.SetActive(false);
                });
            }

            //显示能量条
            _energyObj.SetActive(true);
            LevelManager.Instance.GameOver(true, 0f);
        }
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {

    }
}
