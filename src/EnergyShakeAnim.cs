/*
 * Shows the world's energy total by squashing the score text, swapping its value while flat and
 * springing it back, while a Spine animation shakes the energy icon. Init caches both child
 * components by path, and PlayEnergyAnim needs Init to have run first.
 */
using DG.Tweening;
using GameFramework.GameStructure;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class EnergyShakeAnim : SingleFramework<EnergyShakeAnim>
{
    private SkeletonGraphic _energyShake;
    private Text _TextWorldEnergy;
    public override void Init()
    {
        _energyShake = transform.Find("ScoreGroup/nengliang").GetComponent<SkeletonGraphic>();
        _TextWorldEnergy = transform.Find("ScoreGroup/Score").GetComponent<Text>();
    }

    /// <summary>
    /// 播放能量值动画
    /// </summary>
    public void PlayEnergyAnim()
    {
        // Completes any tween that targets the Text component before the new one starts.
        _TextWorldEnergy.DOComplete();
        // The text is flattened to 15% height over 0.3 s, its number is changed while flat, and it
        // then returns to full height with an overshoot.
        _TextWorldEnergy.transform.DOScaleY(0.15f,0.3f).SetEase(Ease.Linear).OnComplete(()=> {

            // Monster levels show the monster score total, and other levels show the regular
            // total.
            if (GameManager.Instance.Worlds.Selected.Levels.Selected.ismonster)
            {
                _TextWorldEnergy.text = GameManager.Instance.Worlds.Selected.LevelMonsterScoreCountTotal.ToString();
            }
            else
            {
                _TextWorldEnergy.text = GameManager.Instance.Worlds.Selected.LevelScoreCountTotal.ToString();
            }
            _TextWorldEnergy.transform.DOScaleY(1, 0.3f).SetEase(Ease.OutBack);
        });
        var trackEnery = _energyShake.AnimationState;
        // Plays the shake once on track 0, then queues idle with no delay after it ends.
        trackEnery.SetAnimation(0, "yaohuang", false);
        trackEnery.AddAnimation(0, "idle", false,0);
    }

}
