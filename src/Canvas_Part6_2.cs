/*
 * Runs a sequence of abacus questions. The entries at the same index under SuanPanGroup,
 * OutLineGroup, GlassGroup, TipsNum and GuideGroup belong to one question, and _nowState picks the
 * active one. On submit, a completed abacus fills its glass, dims and advances to the next
 * question or ends the level. A wrong answer is recorded, flashes the wrong marker and resets the
 * beads. _isSubmitClick blocks further submits until the animation or flash has finished.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
/// <summary>
/// 拨动算盘练习（整数）
/// </summary>
public class Canvas_Part6_2 : BasePart<Canvas_Part6_2>
{
    private Transform _trans_GlassGroup;
    private const string _str_trans_GlassGroup = "MoveNumPanel/GlassGroup";
    private Transform _trans_SuanPanGroup;
    private const string _str_trans_SuanPanGroup = "MoveNumPanel/SuanPanGroup";
    private Transform _trans_OutLineGroup;
    private const string _str_trans_OutLineGroup = "MoveNumPanel/OutLineGroup";
    private Transform _trans_GuideGroup;
    private const string _str_trans_GuideGroup = "GuideGroup";
    private Transform _trans_tipsNum;
    private const string _str_trans_tipsNum = "ImageBG_Pad/TipsNum";

    /// <summary>
    /// Filled in parallel with list_Tips in InitInfo, so index i in both lists refers to the same
    /// question.
    /// </summary>
    private List<MathsBeadManager> list_mathsBeadManager = new List<MathsBeadManager>();
    private MathsBeadManager _mathsBeadManager;
    private Transform _trans_tips;
    private List<Transform> list_Tips = new List<Transform>();  
    private Image _imageGlassNow;
    /// <summary>
    /// Index of the current question; counts up from 0 to the SuanPanGroup child count, at which
    /// point the level ends.
    /// </summary>
    private int _nowState = 0;
    private bool _isSubmitClick = false;

    /// <summary>
    /// Holds the start and end points of the help finger's drag for the current question.
    /// </summary>
    private Transform[] transGuide = new Transform[2];

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }
    private void Start()
    {
        // Added in Start and removed in OnDestroy, so the handlers stay attached while the object
        // is disabled.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnSubmitClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
    }
    private void OnDestroy()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnSubmitClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
    }
    private void Update()
    {
        // Each frame that the beads are off zero and the menu allows it, the submit-button guide
        // is requested.
        if (_mathsBeadManager.NowShowNumber != 0 && SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
        {
            //开启引导
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }
    private void InitInfo()
    {
        _trans_GlassGroup = transform.Find(_str_trans_GlassGroup);
        _trans_SuanPanGroup = transform.Find(_str_trans_SuanPanGroup);
        _trans_OutLineGroup = transform.Find(_str_trans_OutLineGroup);
        _trans_GuideGroup = transform.Find(_str_trans_GuideGroup);
        _trans_tipsNum = transform.Find(_str_trans_tipsNum);
        // OutLineGroup needs at least as many children as SuanPanGroup for GetChild(i) to succeed.
        // Each abacus starts unusable, so only the one ShowNext enables reacts to input.
        for(int i =0;i< _trans_SuanPanGroup.childCount;i++)
        {
            _mathsBeadManager = _trans_SuanPanGroup.GetChild(i).GetComponent<MathsBeadManager>();
            //所有算盘初始为false
            _mathsBeadManager.IsUse = false;
            list_mathsBeadManager.Add(_mathsBeadManager);
            _trans_tips = _trans_OutLineGroup.GetChild(i);
            list_Tips.Add(_trans_tips);
        }
        // Replaces _mathsBeadManager, left holding the last abacus by the loop, with question 0.
        ShowNext();

    }
    private void ShowNext()
    {
        _imageGlassNow = _trans_GlassGroup.GetChild(_nowState).GetComponent<Image>();
        _trans_tips = list_Tips[_nowState];
        _mathsBeadManager = list_mathsBeadManager[_nowState];
        //现有算盘拨动
        _mathsBeadManager.IsUse = true;
        // Full alpha marks the active abacus; MoveRight lowers it to 0.6 once answered.
        _mathsBeadManager.GetComponent<CanvasGroup>().alpha = 1f;
    }
    private void OnSubmitClick()
    {
        if (_isSubmitClick)
            return;
        _isSubmitClick = true;
        if (_mathsBeadManager.IsComplete)
        {
            MoveRight();
        }
        else
        {
            Debug.Log("错误...并记录次数");
            LevelManager.Instance.GetWrong("拨动算盘为" + _mathsBeadManager.NowShowNumber,"正确为："+ _mathsBeadManager.targetCalculateNumber);
            // Stopping by name before restarting ensures only one flash coroutine runs at a time.
            StopCoroutine("MoveWrong");
            StartCoroutine("MoveWrong");
        }
    }
    private void OnHelpClick()
    { 
    }
    private void MoveRight()
    {
        // Input is masked and play is paused while the glass fills.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);
        LevelManager.Instance.IsPlaying = false;
        _mathsBeadManager.IsUse = false;
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);
        _trans_tips.GetChild(0).gameObject.SetActive(true);
        // All later steps sit in OnComplete, so advancing waits for the 1.2 s fill. For example,
        // with three abacuses, after the third correct answer _nowState becomes 3, which is not
        // below 3, so the final result is sent and the level ends.
        _imageGlassNow.DOFillAmount(1, 1.2f).SetEase(Ease.Linear).OnComplete(delegate {
            // The tip number tints to teal and back: two Yoyo loops of 0.2 s each.
            _trans_tipsNum.GetChild(_nowState).GetComponent<Image>().DOColor(new Color32(115, 210, 210, 255), 0.2f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
            _mathsBeadManager.GetComponent<CanvasGroup>().alpha = 0.6f;
            _nowState++;
            LevelManager.Instance.IsPlaying = true;
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
            if (_nowState < _trans_SuanPanGroup.childCount)
            {
                //发送正确
                OnSendRight(false, true);
                ShowNext();
                // Submit is re-enabled only when a question remains; after the last one it stays
                // blocked.
                _isSubmitClick = false;
            }
            else
            {
                OnSendRight(true, true);
                Debug.Log("完成part_6_0002场景所有任务！");
                LevelManager.Instance.GameOver(true, 0f);
            }
        });

    }
    IEnumerator MoveWrong()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
        // The wrong marker shows, hides, shows and hides at 0.1 s steps before the beads reset and
        // submit unlocks.
        _trans_tips.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        _trans_tips.GetChild(1).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        _trans_tips.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        _trans_tips.GetChild(1).gameObject.SetActive(false);

        _mathsBeadManager.RestMathsBead();
        _isSubmitClick = false;
    }
    private void OnGuideClick(Transform finger, bool isFirst)
    {
        // The drag guide plays only while the abacus reads zero; otherwise the player is pointed
        // at the submit button.
        if (_mathsBeadManager.NowShowNumber == 0)
        {
            //下标为当前正在进行题目
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst);
            //手部引导激活
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true);
            for (int i = 0; i < _trans_GuideGroup.childCount; i++)
            {
                if (i == _nowState)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        // Each GuideGroup entry needs two children, the drag's start point and its
                        // end point.
                        transGuide[j] = _trans_GuideGroup.GetChild(_nowState).GetChild(j);
                    }
                    break;
                }
            }
            finger.position = transGuide[0].position;
            // The finger moves to the end point and back over 0.7 s each way, then the finger is
            // hidden and the mask lifted.
            finger.DOMove(transGuide[1].position, 0.7f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo).OnComplete(delegate
            {
                //引导结束
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
            });
        }
        else
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }
}
