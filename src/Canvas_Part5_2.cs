/*
 * Runs an abacus task with a submit check and a help guide. Awake caches the glass image, the
 * right and wrong lights, the guide group and the bead manager by path. Start subscribes to the
 * menu's submit and help callbacks, and OnDestroy removes them. On submit, the bead manager's
 * IsComplete chooses between two paths: the right path fills the glass and then ends the level,
 * and the wrong path records the answer and blinks the wrong light.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework.GameStructure.Levels;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;

/// <summary>
/// Canvas part5 2.
/// 拨算盘游戏. 因算盘玩法特殊, 不继承MathsBeadMaster, 重写玩法.
/// 操作指南点击后按逻辑移动提示箭头.
/// </summary>
public class Canvas_Part5_2 : BasePart<Canvas_Part5_2>
{
    private Image _Image_Glass;
    private const string _str_Image_Glass = "MoveNum_7/Image_Glass";

    //突出显示对错
    private Transform _trans_normalLight;
    private const string _str_trans_normalLight = "MoveNum_7/Image_Light";
    private Transform _trans_GuideGroup;
    private const string _str_trans_GuideGroup = "GuideGroup";
    private Image _image_rightLight;
    private Image _image_wrongLight;

    //算盘
    private MathsBeadManager _mathsBeadManager;
    private const string _str_MathsBeadManager = "MoveNum_7/SuanPanManager";

    #region 操作指引动画

    /// <summary>
    /// Finger transform last driven by the help guide; its tweens are completed before a new guide
    /// starts.
    /// </summary>
    private Transform transFingerTemp;
    #endregion

    protected override void Awake()
    {
        base.Awake();

        InitInfo();
    }



    // Use this for initialization
    private void Start()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += this.OnSubmitClick;
        //操作指南
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnHelpClick;

    }

    private void OnDestroy()
    {
        //取消订阅.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= this.OnSubmitClick;
        //操作指南
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnHelpClick;
    }
    private void Update()
    {
        // Checked every frame, so the submit hint is requested again on each frame where a nonzero
        // number is shown and the menu allows the guide.
        if (_mathsBeadManager.NowShowNumber != 0 && SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }

    /// <summary>
    /// 初始化组件.
    /// 需实例化.
    /// </summary>
    private void InitInfo()
    {
        _Image_Glass = transform.Find(_str_Image_Glass).GetComponent<Image>();
        _trans_normalLight = transform.Find(_str_trans_normalLight);
        // The light object's first child is the right light and its second child is the wrong
        // light.
        _image_rightLight = _trans_normalLight.GetChild(0).GetComponent<Image>();
        _image_wrongLight = _trans_normalLight.GetChild(1).GetComponent<Image>();
        _trans_GuideGroup = transform.Find(_str_trans_GuideGroup);

        _mathsBeadManager = transform.Find(_str_MathsBeadManager).GetComponent<MathsBeadManager>();
    }

    private void OnSubmitClick()
    {
        if (_mathsBeadManager.IsComplete)
        {
            MoveRight();
        }
        else
        {
            Debug.Log("错误...并记录次数");
            // The wrong answer is logged under a label made of the fixed text plus the target
            // number, together with the shown number as a string.
            LevelManager.Instance.GetWrong("拨动算盘" + _mathsBeadManager.targetCalculateNumber, _mathsBeadManager.NowShowNumber.ToString());
            // Stopping by name before starting by name restarts the blink instead of running two
            // at once; stopping by string only reaches coroutines that were started by string.
            StopCoroutine("MoveWrong");
            StartCoroutine("MoveWrong");
        }
    }

    /// <summary>
    /// 点击操作指南。
    /// </summary>
    private void OnHelpClick(Transform hintTemp, bool isFirstGuide)
    {
        // With nothing dialled yet, the guide moves the finger from guide-group child 0 toward
        // child 1; otherwise it points at the submit button.
        if (_mathsBeadManager.NowShowNumber == 0)
        {
            transFingerTemp.DOComplete(false);
            transFingerTemp = _trans_GuideGroup.GetChild(0);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _trans_GuideGroup.GetChild(1), isFirstGuide, 2, true);
        }else{
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }

    /// <summary>
    /// 正确的回调.
    /// </summary>
    private void MoveRight()
    {
        _image_wrongLight.enabled = false;
        _image_rightLight.enabled = true;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1], 1f, 1f);
        OnSendRight(true, true);
        // IsPlaying stays false during the 1.5 s linear glass fill and is set back to true just
        // before GameOver in the tween's completion callback.
        LevelManager.Instance.IsPlaying = false;
        _Image_Glass.DOFillAmount(1, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                                    {
                                        LevelManager.Instance.IsPlaying = true;
                                        LevelManager.Instance.GameOver();
                                    });
    }

    /// <summary>
    /// 错误的回调.
    /// </summary>
    private IEnumerator MoveWrong()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1f, 1f);
        _image_rightLight.enabled = false;
        _image_wrongLight.enabled = true;
        // The wrong light goes on, off, on, off in 0.1 s steps, about 0.3 s in all, before the
        // menu mask state is called again with false.
        yield return new WaitForSeconds(0.1f);
        _image_wrongLight.enabled = false;
        yield return new WaitForSeconds(0.1f);
        _image_wrongLight.enabled = true;
        yield return new WaitForSeconds(0.1f);
        _image_wrongLight.enabled = false;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
    }
}
