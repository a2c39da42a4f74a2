/*
 * Runs a tracing exercise: the TracingManager reports each finished shape and, at the end, the
 * finished set. After each shape, the box slides left off screen, jumps to the right edge with its
 * shown child swapped, and slides back in before tracing repeats. repetitionCountSun counts
 * finished shapes across both box children, and writeTimeNow picks which child is shown: first 0,
 * then 1. The help button asks the TracingManager for its guide. Awake caches the references, and
 * the callbacks are subscribed in OnEnable and removed in OnDisable.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;
public class Canvas_Part5_3 : BasePart<Canvas_Part5_3> {
    //盒子 
    private Transform _trans_Box;
    private const string _str_trans_BoxBg = "BoxBG/Image_Box";
    //描画管理
    private TracingManager _tracingManager;
    private const string _str_tracingManager = "TracingPanel/TracingManager";
    private AudioSource _audio;
    private int writeTimeNow, repetitionCountSun, BoxchildCount;
    public Canvas_Part5_3() {
        // Number of box children the repetition total is multiplied by in CompleteOneNum.
        BoxchildCount = 2;
    }
    protected override void Awake() {
        base.Awake();
        InitInfo();

    }

    protected override void OnEnable() {
        base.OnEnable();
        _tracingManager.CallBack_CompleteOneNum += CompleteOneNum;
        _tracingManager.CallBack_CompleteAllNum += CompleteAllNum;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
    }

    protected override void OnDisable() {
        base.OnDisable();
        _tracingManager.CallBack_CompleteOneNum -= CompleteOneNum;
        _tracingManager.CallBack_CompleteAllNum -= CompleteAllNum;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;

    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    private void InitInfo() {
        _audio = transform.GetComponent<AudioSource>();
        _trans_Box = transform.Find(_str_trans_BoxBg);
        _tracingManager = transform.Find(_str_tracingManager).GetComponent<TracingManager>();
    }

    /// <summary>
    /// 玩家指引
    /// </summary>
    /// <param name="temp"></param>
    /// <param name="isFirst"></param>
    private void OnGuideClick(Transform temp, bool isFirst) {
        _tracingManager.PlayerGuide();
    }
    /// <summary>
    /// 描画完成数字
    /// </summary>
    private void CompleteOneNum() {
        // IsPlaying stays false for the whole slide and is set back to true only in the sequence's
        // final callback.
        LevelManager.Instance.IsPlaying = false;
        OnSendRight(false);
        _trans_Box.GetChild(writeTimeNow).gameObject.SetActive(true);
        _trans_Box.GetChild(writeTimeNow).GetChild(0).gameObject.SetActive(true);
        Sequence _moveSequence = DOTween.Sequence();
        repetitionCountSun++;
        // Worked example: with RepetitionCount 2 the limit is (2+1)*2 = 6. On the sixth finished
        // shape the new sequence is killed and RepeatShape is called with no slide, and IsPlaying
        // is not set back to true on this path.
        if (repetitionCountSun >= (_tracingManager.RepetitionCount + 1) * BoxchildCount) {
            _moveSequence.Kill();
            _tracingManager.RepeatShape();
            return;
        }
        _audio.Play();
        // The box slides left by one screen width over 0.75s, at constant speed.
        _moveSequence.Append(_trans_Box.DOMoveX(_trans_Box.position.x - Screen.width, 0.75f).SetEase(Ease.Linear));
        _moveSequence.AppendCallback(() => {
            _trans_Box.GetChild(writeTimeNow).gameObject.SetActive(false);
            //执行完所有的第一个关卡后，切换到第二个关卡
            if ((writeTimeNow == 0) && (repetitionCountSun >= _tracingManager.RepetitionCount + 1))
                writeTimeNow = 1;
            _trans_Box.GetChild(writeTimeNow).gameObject.SetActive(true);
            _trans_Box.GetChild(writeTimeNow).GetChild(0).gameObject.SetActive(false);
            // Placing the box at world x = Screen.width makes it enter from the right edge.
            _trans_Box.position = new Vector3(Screen.width, _trans_Box.position.y, _trans_Box.position.z);
            _audio.Play();
        });
        // A pause of one frame's deltaTime separates the jump from the slide back in.
        _moveSequence.AppendInterval(Time.deltaTime);
        _moveSequence.Append(_trans_Box.DOLocalMoveX(0, 0.75f).SetEase(Ease.Linear));
        _moveSequence.AppendCallback(() => {
            LevelManager.Instance.IsPlaying = true;
            _trans_Box.GetChild(writeTimeNow).gameObject.SetActive(false);
            // The shown child is hidden again and tracing restarts for the next round.
            _tracingManager.RepeatShape();
        });
    }
    /// <summary>
    /// 描画完成所有数字
    /// </summary>
    private void CompleteAllNum(int indexOfParent) {
        Debug.Log("完成所有~~~");
        OnSendRight(true);
        // Reports a win to the LevelManager once the TracingManager says every shape is traced.
        LevelManager.Instance.GameOver(true, 0);
    }



}
