/*
 * Runs a tracing stage with three characters behind a fog overlay. Awake looks up the tracing
 * panel, the fog, the audio source on the fog's first child and three Spine characters by fixed
 * child paths. Start points every TracingManager under the tracing panel at CompleteAllNum and
 * starts the audio loop. Each completion adds to a counter, hides the fog child with the reported
 * index and switches the character with that index to a looping idle animation. Once three
 * completions are counted, a coroutine hides the whole fog, waits, reports success and ends the
 * level as won.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Levels.ObjectModel;
using UnityEngine;
using XLua;

// 数字类型
[Hotfix]
public class Canvas_Part4_1 : BasePart<Canvas_Part4_1>
{

    private Transform _trans_tracingPanel;
    private const string _str_TracingPanel = "TracingPanel";

    private Transform _trans_FogAnim;
    private const string _str_trans_FogAnim = "FogAnim";

    private Spine.Unity.SkeletonGraphic _SpineQiQi;
    private const string _str_animatorQiQi = "NpcAnim/QiQi";
    private Spine.Unity.SkeletonGraphic _SpineYangYang;
    private const string _str_animatorYangYnag = "NpcAnim/YangYang";
    private Spine.Unity.SkeletonGraphic _SpineKeKe;
    private const string _str_animatorKeKe = "NpcAnim/KeKe";
    /// <summary>
    /// Audio source on the fog's first child; PlayQiQiAudio replays it only while this GameObject
    /// is itself active, so hiding fog child 0 in CompleteAllNum ends the loop.
    /// </summary>
    private AudioSource _qiqiKesou;
    private int _completeNum;
    /// <summary>
    /// One completion per fog child and character, indexes 0 to 2.
    /// </summary>
    private int _completeSumTarget = 3;

    protected override  void  Awake()
    {
        base.Awake();
        InitInfo();
    }
    void Start()
    {
        // Every child must carry a TracingManager, otherwise GetComponent returns null and the
        // assignment throws.
        for (int i = 0; i < _trans_tracingPanel.childCount; i++)
        {
            TracingManager ctrlTemp = _trans_tracingPanel.GetChild(i).GetComponent<TracingManager>();
            ctrlTemp.CallBack_CompleteAllNum = CompleteAllNum;
        }

        PlayQiQiAudio();
    }

    private void PlayQiQiAudio()
    {
        // The call reschedules itself every 3 s. The delayed call is never killed, so after the
        // source is deactivated one more call still runs and simply returns.
        if (_qiqiKesou != null && _qiqiKesou.gameObject.activeSelf)
        {
            _qiqiKesou.Play();
            // win10音效只到2.8s出头
            DOVirtual.DelayedCall(3f, () => { PlayQiQiAudio(); });
        }
    }

    #region --- method 初始化数据

    /// <summary>
    /// The fog must be found before its first child is read; a missing path throws here in Awake,
    /// before Start uses these fields.
    /// </summary>
    private void InitInfo()
    {
        _trans_tracingPanel = transform.Find(_str_TracingPanel);
        _trans_FogAnim = transform.Find(_str_trans_FogAnim);
        _qiqiKesou = _trans_FogAnim.GetChild(0).GetComponent<AudioSource>();
        _SpineQiQi = transform.Find(_str_animatorQiQi).GetComponent<Spine.Unity.SkeletonGraphic>();
        _SpineYangYang = transform.Find(_str_animatorYangYnag).GetComponent<Spine.Unity.SkeletonGraphic>();
        _SpineKeKe = transform.Find(_str_animatorKeKe).GetComponent<Spine.Unity.SkeletonGraphic>();
    }

    /// <summary>
    /// 完成每个数字回调
    /// </summary>
    private void CompleteAllNum(int indexOfParent)
    {
        _completeNum += 1;
        OnSendRight(false,true);
        Debug.Log("完成所有~~~" + _completeNum);
        // The index ties fog child and character together: for example, indexOfParent 1 hides fog
        // child 1 and puts YangYang into idle.
        _trans_FogAnim.GetChild(indexOfParent).gameObject.SetActive(false);
        Spine.AnimationState ani = null;
        switch (indexOfParent)
        {
            case 0: // 齐齐
                ani = _SpineQiQi.AnimationState;
                break;
            case 1: // 羊羊
                ani = _SpineYangYang.AnimationState;
                break;
            case 2: // 可可
                ani = _SpineKeKe.AnimationState;
                break;
        }

        if (ani != null)
        {
            // SetAnimation replaces whatever track 0 was playing with the looping "1idle", and
            // AddAnimation queues the same loop after it.
            ani.SetAnimation(0, "1idle", true);
            ani.AddAnimation(0, "1idle", true, 0f);
        }
        if(_completeNum>=_completeSumTarget)
            StartCoroutine(CompleteThisScene());
    }

    IEnumerator CompleteThisScene()
    {
        _trans_FogAnim.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Level _pointNow = GameManager.Instance.Levels.Selected;
        // With no new high score (HighScore not above OldHighScore), success is reported after 2 s
        // in total instead of 0.5 s; a null level takes the short path.
        if(_pointNow!=null&&_pointNow.HighScore <= _pointNow.OldHighScore)
            yield return new WaitForSeconds(1.5f);
        OnSendRight(true,true);
        LevelManager.Instance.GameOver(true, 0f);
    }

    #endregion
}
