/*
 * Runs one level step that pairs a numeric input panel with a group of toggles that the player
 * must tick. Submit only passes on to the panel when exactly nowStateNum toggles are ticked;
 * otherwise the toggle group's border flashes. The code subscribes to the panel's completion
 * callbacks, and to the menu's submit, help and guide events only when the panel does not register
 * for them itself, then unsubscribes from the same events on destroy. Help first points the player
 * at the toggles, then at the submit button, stepping through _guideStep.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;

/// <summary>
/// 第三关第二部分 由题分布在每列的右侧
/// </summary>
public class Canvas_Part3_2 : BasePart<Canvas_Part3_2>
{
    //数字框组合
    InputNumbers _inputNumbers;

    //数字框组合的缓存名字  用于绑定 数字框组合 物体
    const string _str_fillingWithNumber = "NumPanel";

    Transform _ToggleGroup;//勾选面板
    const string _str_ToggleGroup = "TapBtnPanel/Tap/ToggleGroup";

    Image _image_toggleGoup;//勾选面板的边框
    Sprite _normalSpriteToggle;//边框初始图片

    Transform _Trans_GuideTrans; //引导按钮的父物体
    const string _str_Trans_GuideTrans = "Trans_GuideTrans";

    /// <summary>
    /// Ticked toggle count, kept by the listeners set up in InitInfo; nowStateNum is the required
    /// count, starting at 3 and rising by one per finished question; nowInputNum counts finished
    /// inputs from 1.
    /// </summary>
    int toggleSelectNum = 0;
    int nowStateNum = 3;
    int nowInputNum = 1;

    Transform transFingerTemp;
    /// <summary>
    /// Lock against repeated help clicks while a guide sequence runs; it is released at guide step
    /// 3, on a non-first guide step, or at once when toggles are already right.
    /// </summary>
    bool isDragTweenComplete = true;
    int _guideStep = 0;//引导游戏当前步骤

    protected override  void Awake()
    {
        base.Awake();
        InitInfo();
    }


    // Use this for initialization
    void Start()
    {
        // _inputNumbers is resolved in Awake, which runs before Start, so it is set here.
        _inputNumbers.CallBack_CompleteOneInput += CompleteOneInput;
        _inputNumbers.CallBack_CompleteAllInput += CompleteAllInput;

        // OnDestroy tests the same flags to unsubscribe, so they must not change between Start and
        // destruction.
        if (!_inputNumbers.addListenerSubmitOnStart)
        {
            //监听提交
            UIMenuControl.Instance.CallBack_Submit += OnSubmitClick;
        }

        if (!_inputNumbers.addListenerHintOnStart)
        {
            //监听提示
            UIMenuControl.Instance.CallBack_Help += OnPlayerGuideClick;
            UIMenuControl.Instance.CallBack_OnCompleteOneGuide += OnDisableDragTween;
        }
    }

    //初始化绑定信息
    void InitInfo()
    {
        _inputNumbers = transform.Find(_str_fillingWithNumber).GetComponent<InputNumbers>();
        _ToggleGroup = transform.Find(_str_ToggleGroup);
        _image_toggleGoup = _ToggleGroup.GetComponent<Image>();
        _normalSpriteToggle = _image_toggleGoup.overrideSprite;
        _Trans_GuideTrans = transform.Find(_str_Trans_GuideTrans);
        for (int i = 0; i < _ToggleGroup.childCount; i++)
        {
            var toggleTemp = _ToggleGroup.GetChild(i).GetComponent<Toggle>();
            // toggleTemp is declared inside the loop, so each lambda reads its own toggle.
            toggleTemp.onValueChanged.AddListener((a) =>
            {
                if (toggleTemp.isOn)
                {
                    toggleSelectNum++;
                }
                else
                {
                    toggleSelectNum--;
                }
            });
        }
    }

    //重置勾选信息
    void RestToggleInfo()
    {
        for (int i = 0; i < _ToggleGroup.childCount; i++)
        {
            // Turning off a ticked toggle fires its listener and decrements the counter; the
            // counter is forced to zero afterwards anyway, but only if the group has children.
            _ToggleGroup.GetChild(i).GetComponent<Toggle>().isOn = false;
            toggleSelectNum = 0;
        }
    }

    #region 交互上的相关事件

    /// <summary>
    /// 提交答案按钮点击
    /// </summary>
    void OnSubmitClick()
    {
        //判断紫色方块选择数量 是否对应是这一问的下一题数量
        if (toggleSelectNum == nowStateNum)
        {
            // Example: on the first question, exactly 3 ticked toggles report a right answer, and
            // then the panel checks the typed number.
            OnSendRight(false, true);
            _inputNumbers.OnNumberOKClick(true);
        }
        else//选中的紫色方块不对，则闪一下勾选面板的边框
        {
            _inputNumbers.StopAllCoroutines();
            // The flash coroutine runs on this object, with the border image and its starting
            // sprite to restore.
            StartCoroutine(_inputNumbers.WrongSpriteChange(_image_toggleGoup, _normalSpriteToggle));
        }
    }

    /// <summary>
    /// 引导游戏按钮点击
    /// </summary>
    void OnPlayerGuideClick(Transform Trans_Hint, bool isFirstGuide)
    {
        if (!isDragTweenComplete) return;
        isDragTweenComplete = false;
        if (toggleSelectNum == nowStateNum)
        {
            // Toggles are already right, so the panel's own hint runs and the lock is released at
            // once.
            _inputNumbers.OnHintClick(Trans_Hint, isFirstGuide);
            isDragTweenComplete = true;

        }
        else
        {
            // Finish any tween on the previous target, then point at the first guide child; the
            // lock stays until OnDisableDragTween ends the sequence.
            transFingerTemp.DOComplete();

            transFingerTemp = _Trans_GuideTrans.GetChild(0);
            UIMenuControl.Instance.PlayerGuideScale(transFingerTemp,isFirstGuide);
        }
    }

    /// <summary>
    /// 完成一步结束相关 隐藏动态箭头
    /// </summary>
    void OnDisableDragTween(bool isFirstGuide)
    {
        //第一次点击提示完成，这时候引导用户选择紫色方块
        if (isFirstGuide)
        {
            _guideStep++;

            // Step 1 moves to the second guide child, step 2 to the submit button, and step 3
            // hides the finger, releases the lock and resets for the next help click.
            switch (_guideStep)
            {
                case 1:
                    transFingerTemp = _Trans_GuideTrans.GetChild(1);
                    UIMenuControl.Instance.PlayerGuideScale(transFingerTemp, isFirstGuide);
                    break;
                case 2:
                    transFingerTemp = UIMenuControl.Instance.Btn_Submit.transform;
                    UIMenuControl.Instance.PlayerGuideScale(transFingerTemp, isFirstGuide);
                    break;
                case 3:
                    isDragTweenComplete = true;
                    _guideStep = 0;
                    UIMenuControl.Instance.SetFingerActiveOnGuide(false, null, true);
                    break;
                default:
                    break;
            }
        }
        else
        {
            isDragTweenComplete = true;
            UIMenuControl.Instance.SetFingerActiveOnGuide(false, null, true);
        }
    }
    #endregion

    #region 自定义相关事件

    //单个输入框输入完成
    void CompleteOneInput(int index)
    {
        float delayTime = 0f;
        bool isRest = false;

        // nowInputNum 2, 4 and so on end a question: for example, nowStateNum goes from 3 to 4,
        // the delay becomes the praise clip's length, and the toggles are cleared.
        if (nowInputNum % 2 == 0)//完成一问
        {
            nowStateNum++;
            delayTime = UIMenuControl.Instance.PlayKeKeGoodJob(true, null, true);
            isRest = true;
        }

        StartCoroutine(LoadNextNumber(delayTime, index, isRest));
        nowInputNum++;
    }

    //加载下一题
    IEnumerator LoadNextNumber(float delayTime, int index, bool isRest)
    {
        // With zero delay this still waits one frame before loading.
        yield return new WaitForSeconds(delayTime);
        if (isRest)
        {
            RestToggleInfo();
        }
        _inputNumbers.IninListNumberInfo(index);
    }

    //全部输入框输入完成
    void CompleteAllInput()
    {
        // Every input is done: report the final right answer and end the level as won without
        // delay.
        OnSendRight(true, true);
        LevelManager.Instance.GameOver(true, 0f);
    }


    //丢弃时 移除事件绑定
    void OnDestroy()
    {
        _inputNumbers.CallBack_CompleteOneInput -= CompleteOneInput;
        _inputNumbers.CallBack_CompleteAllInput -= CompleteAllInput;

        if (!_inputNumbers.addListenerSubmitOnStart)
        {
            //移除提交监听
            UIMenuControl.Instance.CallBack_Submit -= OnSubmitClick;
        }

        if (!_inputNumbers.addListenerHintOnStart)
        {
            //移除提示监听
            UIMenuControl.Instance.CallBack_Help -= OnPlayerGuideClick;
            UIMenuControl.Instance.CallBack_OnCompleteOneGuide -= OnDisableDragTween;
        }

    }
    #endregion

}
