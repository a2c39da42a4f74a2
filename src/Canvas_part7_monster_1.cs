/*
 * Hooks an InputNumbers panel up to the level's feedback. Each correct entry plays a sound and
 * masks the UI. It also stops the level, slides an effect from one marker to another, and then
 * restores play and moves InputNumbers on to the next box. A wrong entry plays an error sound, and
 * finishing every entry reports success and ends the level as won. Child transforms are looked up
 * in Awake, which Unity runs before OnEnable subscribes the handlers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameStructure.Levels;

/// <summary>
/// 无底洞怪物_1
/// </summary>
public class Canvas_part7_monster_1 : BasePart<Canvas_part7_monster_1>
{
    //▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
    #region 变量
    //输入管理
    private InputNumbers _inputNumbers;
    /// <summary>
    /// Child path relative to this object. If the child is missing, Find returns null and the
    /// GetComponent call in Awake throws.
    /// </summary>
    private const string _str_NumPanel = "NumPanel";

    //_Trans_FxPanel的管理
    private Transform _Trans_FxPanel;
    /// <summary>
    /// The effect object that slides across the panel. It is only visible during the animation
    /// started by CompleteOneTask.
    /// </summary>
    private const string _str_Trans_FxPanel = "FxPanel/Fx";

    //_Trans_FxBeginPos的管理
    private Transform _Trans_FxBeginPos;
    /// <summary>
    /// Marker whose local position is where the effect starts. It is also where the effect is put
    /// back after each run.
    /// </summary>
    private const string _str_Trans_FxBeginPos = "FxPanel/BeginPos";

    //_Trans_FxEndPos的管理
    private Transform _Trans_FxEndPos;
    /// <summary>
    /// Marker whose world x is the target of the slide. Only x is used, so the effect keeps its
    /// starting y and z.
    /// </summary>
    private const string _str_Trans_FxEndPos = "FxPanel/EndPos";

    //当前状态
    int _nowState;
    #endregion
    //▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○

    //▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
    #region 方法

    protected override void Awake()
    {
        base.Awake();

        _inputNumbers = transform.Find(_str_NumPanel).GetComponent<InputNumbers>();

        _Trans_FxPanel = transform.Find(_str_Trans_FxPanel);
        _Trans_FxBeginPos = transform.Find(_str_Trans_FxBeginPos);
        _Trans_FxEndPos = transform.Find(_str_Trans_FxEndPos);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Hidden on every enable so the effect only shows once a correct entry starts its slide.
        _Trans_FxPanel.gameObject.SetActive(false);

        // Subscribing here and unsubscribing in OnDisable keeps the handlers from running while
        // the panel is disabled. It also stops them being added a second time when it is
        // re-enabled.
        UIMenuControl.Instance.CallBack_Help += GuidOnClick;
        _inputNumbers.CallBack_CompleteOneInput += CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput += WrongInput;
        _inputNumbers.CallBack_CompleteAllInput += CompleteAllTask;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        UIMenuControl.Instance.CallBack_Help -= GuidOnClick;
        _inputNumbers.CallBack_CompleteOneInput -= CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput -= WrongInput;
        _inputNumbers.CallBack_CompleteAllInput -= CompleteAllTask;
    }

    /// <summary>
    /// Help handler. It scans the boxes in order and hints at the first one whose text is null or
    /// empty. Only when every box is filled does it trigger the submit button for the player.
    /// </summary>
    private void GuidOnClick(Transform finger, bool isFirst)
    {
        //检查是否有数字框未填写
        for (int i = 0; i < _inputNumbers.List_nowNumberInfo1.Count; i++)
        {
            if (string.IsNullOrEmpty(_inputNumbers.List_nowNumberInfo1[i].text))
            {
                _inputNumbers.OnHintClick(
                    UIMenuControl.Instance.Trans_GuideFinger,
                    isFirst);
                return;
            }
        }

        //检查完毕，玩家未点击按钮->游戏自动点击确认按钮
        UIMenuControl.Instance.PlayerGuideSubmitBtn();
    }

    /// <summary>
    /// 完成一个任务
    /// </summary>
    /// <param name="index">该任务填写的数字下标</param>
    private void CompleteOneTask(int index)
    {
        // Here the first argument is false; CompleteAllTask passes true for the final step.
        OnSendRight(false, true);

        // The mask and IsPlaying = false block further input while the effect moves. Both are
        // undone in OnComplete.
        UIMenuControl.Instance.UiMaskImageState(true);

        GameFramework.GameObjects.Components.Singleton<LevelManager>.Instance.IsPlaying = false;

        _Trans_FxPanel.localPosition = _Trans_FxBeginPos.localPosition;

        _Trans_FxPanel.gameObject.SetActive(true);

        // Clip index 1 is the success sound, the same one the line-drawing manager plays in
        // DrawRight. Index 2 is the error sound.
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);

        // Tweens only the world x, linearly over 2.5 seconds. Play resumes only when this callback
        // runs.
        _Trans_FxPanel.DOMoveX(_Trans_FxEndPos.position.x, 2.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            //隐藏特效
            _Trans_FxPanel.gameObject.SetActive(false);

            UIMenuControl.Instance.UiMaskImageState(false);

            GameFramework.GameObjects.Components.Singleton<LevelManager>.Instance.IsPlaying = true;

            // Returned to the start so the next correct entry slides from the same place.
            _Trans_FxPanel.localPosition = _Trans_FxBeginPos.localPosition;

            //填写下一个数字框
            _inputNumbers.IninListNumberInfo(index);
        });
    }

    /// <summary>
    /// 完成所有任务
    /// </summary>
    private void CompleteAllTask()
    {
        // Unlike CompleteOneTask, there is no animation here; the level ends straight away.
        OnSendRight(true, true);
        GameFramework.GameObjects.Components.Singleton<LevelManager>.Instance.GameOver(true);
    }

    /// <summary>
    /// 玩家填写错误时操作
    /// </summary>
    private void WrongInput(int index)
    {
        //播放错误音效
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
    }
    #endregion
    //▲★■●◆♦◇♦◇♦○○○○○○○○○○○○○○○○○○○○○
}
