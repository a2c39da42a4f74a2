/*
 * Runs a two-stage monster puzzle. Stage 0 and then stage 1 each show their own background,
 * number-input and drag-panel child. Submit first checks that the shapes are placed, then passes
 * control to the current InputNumbers. When that component reports that all input is complete, the
 * monster is hit and its HP bar drops by 0.5. CompleteOne then moves the callbacks over to the
 * stage-1 components, and a second completion ends the level. Help clicks point either at the drag
 * target or at the number hint, depending on how far the drag stage has got.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
public class Canvas_Part6_monster_1 : BasePart<Canvas_Part6_monster_1>
{
    //怪物受击声
    public AudioClip hitMonster;
    //嘲笑声效
    public AudioClip jeerMonster;

    private Transform _trans_ImageBg;
    private const string _str_trans_imageBg = "ImageBG_Pad";

    private InputNumbers _inputNumbers;
    private Transform _trans_InputGroup;
    private const string _str_NumPanel = "NumPanelGroup";

    private AtWillDragManager _dragManager;
    private Transform _trans_dragPanel;
    private const string _str_trans_dragPanel = "DragPanel";

    //怪兽动画控制器
    private Animator _animMonster;
    //怪兽图片所在transform路径------Monster/Image_Monster/HP_Bg/HP_Fill
    private const string _str_transMonster = "Monster/Image_Monster";
    //怪兽声音播放器
    private AudioSource _audioMonster;
    //怪兽血条
    private Image _imageHpFill;
    private const string _str_imageHpFill = "Monster/Image_Monster/HP_Bg/HP_Fill";

    //引导目标图片路径
    private Transform _Trans_GuideTrans;
    private string _str_Trans_GuideTrans = "ImageBG_Pad/Image_GuideTarget";

    //交错时的警告框
    private Image _image_FrameWrongImage;
    private string _str_Trans_FrameWrongImage = "ImageBG_Pad/Image_Frame";
    /// <summary>
    /// Index of the current stage, starting at 0. It is also the background child used by
    /// GuideDiamond, and it reaches 2 only when both stages are done.
    /// </summary>
    private int nowState;
    private Color32 wrongColor = new Color32(255,0,0,255);

    /// <summary>
    /// Counts first-guide steps that have finished, so the number hint follows only the first one.
    /// </summary>
    private int _guideStep = 0;

    private Transform transFingerTemp;

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        // The menu callbacks are bound for as long as this canvas is enabled. The InputNumbers
        // callbacks go to whichever stage is current when OnEnable or OnDisable runs.
        UIMenuControl.Instance.CallBack_Submit += OnSubmitClick;
        UIMenuControl.Instance.CallBack_Help += OnGuideClick;
        UIMenuControl.Instance.CallBack_OnCompleteOneGuide += OnDisableDragTween;

        _inputNumbers.CallBack_CompleteAllInput += CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput += WrongInput;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UIMenuControl.Instance.CallBack_Submit -= OnSubmitClick;
        UIMenuControl.Instance.CallBack_Help -= OnGuideClick;
        UIMenuControl.Instance.CallBack_OnCompleteOneGuide -= OnDisableDragTween;

        _inputNumbers.CallBack_CompleteAllInput -= CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput -= WrongInput;
    }

    private void InitInfo()
    {
        _trans_ImageBg = transform.Find(_str_trans_imageBg);

        _trans_InputGroup = transform.Find(_str_NumPanel);
        _inputNumbers = _trans_InputGroup.GetChild(0).GetComponent<InputNumbers>();

        _trans_dragPanel = transform.Find(_str_trans_dragPanel);
        _dragManager = _trans_dragPanel.GetChild(0).GetComponent<AtWillDragManager>();

        _imageHpFill = transform.Find(_str_imageHpFill).GetComponent<Image>();

        _animMonster = transform.Find(_str_transMonster).GetComponent<Animator>();
        _audioMonster = _animMonster.transform.GetComponent<AudioSource>();

        _Trans_GuideTrans = transform.Find(_str_Trans_GuideTrans);

        _image_FrameWrongImage = transform.Find(_str_Trans_FrameWrongImage).GetComponent<Image>();

        // Start with stage 0 visible and stage 1 hidden.
        SetShowOrHide(true, 0);
        SetShowOrHide(false, 1);
        
    }

    private void CompleteOne()
    {

        // After the first hit nowState goes from 0 to 1 and the second stage is set up. After the
        // second hit it reaches 2 and the level ends without any swap.
        nowState++;
        if (nowState >= 2)
        {
            CompleteAllTask();
            return;
        }

        SetShowOrHide(false, 0);
        SetShowOrHide(true, 1);

        // Unsubscribe from the stage-0 InputNumbers before replacing the field. Otherwise its
        // events would still reach CompleteOneTask and WrongInput, and OnDisable could no longer
        // remove them.
        _inputNumbers.CallBack_CompleteAllInput -= CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput -= WrongInput;

        _inputNumbers = _trans_InputGroup.GetChild(1).GetComponent<InputNumbers>();
        _dragManager = _trans_dragPanel.GetChild(1).GetComponent<AtWillDragManager>();

        _inputNumbers.CallBack_CompleteAllInput += CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput += WrongInput;
    }

    private void SetShowOrHide(bool isShow,int index)
    {
        // One index toggles the matching child in all three groups, so those groups must keep
        // their stage children in the same order.
        _trans_ImageBg.GetChild(index).gameObject.SetActive(isShow);
        _trans_InputGroup.GetChild(index).gameObject.SetActive(isShow);
        _trans_dragPanel.GetChild(index).gameObject.SetActive(isShow);
    }

    //点击对勾的回调
    private void OnSubmitClick()
    {

        // Numbers are only checked once every shape has been placed. The wrong entry labels the
        // question as nowState+1, so stage 0 is logged as 1.
        if (!_dragManager.IsCompleteAll)
        {
            Debug.Log("记错");
            //记录拖动错误
            LevelManager.Instance.GetWrong("题目" + (nowState+1) + "摆放图形错误", _dragManager.NowCompleteIndex.ToString());
            //强制刷新
            _image_FrameWrongImage.DOComplete();
            // The mask blocks input for the whole flash and is lifted in the tween's OnComplete.
            UIMenuControl.Instance.UiMaskImageState(true);
            //错了，框框闪烁
            Debug.Log("拖动错误！");
            // Four yoyo loops of 0.2s go to red, back, red and back, so the frame ends on its own
            // colour after 0.8s.
            _image_FrameWrongImage.DOColor(wrongColor, 0.2f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
            {
                UIMenuControl.Instance.UiMaskImageState(false);
            });
            Debug.Log("错误提醒"+ _image_FrameWrongImage.name);
            AnimControl(false);
            return;
        }
        _inputNumbers.OnNumberOKClick(true);
    }

    private void HitMonster()
    {
        UIMenuControl.Instance.UiMaskImageState(true);
        // Play is paused and the UI is masked until the HP tween, and the tumble delay if there is
        // one, have finished.
        LevelManager.Instance.IsPlaying = false;

        AnimControl(true);

        float fillTemp = _imageHpFill.fillAmount;

        // Each hit removes 0.5 from the current fill. If the bar starts at 1, the first hit leaves
        // 0.5 and the second reaches 0.
        _imageHpFill.DOFillAmount(fillTemp - 0.5f, 1f).SetEase(Ease.Linear).OnComplete(() =>
         {

             // An empty bar plays the tumble animation and waits 1.8s before moving on. A partly
             // filled bar moves on at once.
             if (_imageHpFill.fillAmount <= 0)
             {
                 _animMonster.SetBool("istumble", true);
                 DOVirtual.DelayedCall(1.8f, () =>
                 {
                     CompleteOne();
                     LevelManager.Instance.IsPlaying = true;
                     UIMenuControl.Instance.UiMaskImageState(false);
                 });
             }
             else
             {
                 CompleteOne();
                 LevelManager.Instance.IsPlaying = true;
                 UIMenuControl.Instance.UiMaskImageState(false);
             }
         });
    }

    private void CompleteOneTask()
    {
        Debug.Log("完成一个任务！！！");
        OnSendRight(false, true);
        // HitMonster finishes by calling CompleteOne, which swaps the stage or ends the level.
        HitMonster();
    }

    private void CompleteAllTask()
    {
        Debug.Log("完成所有任务了~~*****~~");
        OnSendRight(true, true);
        LevelManager.Instance.GameOver(true);
    }

    private void WrongInput(int index)
    {
        // A wrong number only plays the jeer. The index is not used here.
        AnimControl(false);
    }

    //奖励/惩罚动画
    private void AnimControl(bool isRight)
    {
        if (isRight)
        {
            _audioMonster.clip = hitMonster;
            _audioMonster.Play();
            _animMonster.SetTrigger("ishit");
        }
        else
        {
            _audioMonster.clip = jeerMonster;
            _audioMonster.Play();
            _animMonster.SetTrigger("isjeer");
        }
    }

    //点击引导的回调
    private void OnGuideClick(Transform trans, bool isFirstGuide)
    {
        
        
        if (!_dragManager.IsCompleteAll)
        {
            // While the shapes are unfinished, the guide points from the drag prefabs to the guide
            // target. Once they are all placed, the hint moves to the number input.
            UIMenuControl.Instance.PlayerGuideMoveWithParent(_dragManager.TransPrefabGroup, _Trans_GuideTrans, isFirstGuide);
        }
        else
        {
            _inputNumbers.OnHintClick(trans, isFirstGuide);
        }
        
        
    }

    // 首次引导完成一步后，第一步结束时接着提示数字输入
    private void OnDisableDragTween(bool isFirstGuide)
    {
        if (isFirstGuide)
        {

            // Every finished first-guide step increments the counter, but only step 1 triggers the
            // number hint, using the shared guide finger.
            _guideStep++;
            switch (_guideStep)
            {
                case 1:
                    _inputNumbers.OnHintClick(UIMenuControl.Instance.Trans_GuideFinger, isFirstGuide);
                    break;
            }
        }

    }

    //钻石动画效果
    private Sequence GuideDiamond()
    {
        // Masks the UI and returns an unplayed sequence for the caller to run.
        UIMenuControl.Instance.UiMaskImageState(true, true);
        Sequence _mSequence = DOTween.Sequence();
        for (int i = 0; i < 3; i++)
        {
            var id = i;
            // Uses the first three children of the current stage's background. Each one needs a
            // first child with a CanvasGroup.
            CanvasGroup canvasGroup = _trans_ImageBg.GetChild(this.nowState).GetChild(id).GetChild(0).GetComponent<CanvasGroup>();
            // Each element fades out in 0.15s, plays the first effect clip, then fades back in
            // over 0.2s. Three elements run one after another, 1.05s in total.
            _mSequence.Append(canvasGroup.DOFade(0, 0.15f).SetEase(Ease.Linear).OnComplete(() =>
             {
                 GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[0]);
             }));
            _mSequence.Append(canvasGroup.DOFade(1, 0.2f).SetEase(Ease.Linear));
        }
        return _mSequence;
    }
}
