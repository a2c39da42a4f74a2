/*
 * Runs a drag-and-place puzzle against a monster with an HP bar. Awake resolves child objects by
 * path, and Start collects each target slot's holder. While enabled, the panel listens to the
 * shared menu's Help and Submit callbacks. A correct submit needs 16 completed placements with
 * IsCompleteAll set; it plays a hit, halves the HP fill and, once the bar is empty, plays the
 * tumble and ends the level. A wrong submit records a mistake and flashes the tip line of the
 * first target group with an empty slot. During each of these animations the UI mask blocks input,
 * and a tween, flicker or sequence callback turns it off again.
 */
#region Using Directives

using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class Canvas_Part6_monster_2 : BasePart<Canvas_Part6_monster_2>
{
    #region Field Declarations

    /// <summary>
    /// Played on the monster's AudioSource after a correct submit; jeerMonster plays after a wrong
    /// one.
    /// </summary>
    public AudioClip hitMonster;

    public AudioClip jeerMonster;

    private Transform _trans_ImageBgTips;

    private const string _str_trans_imageBgTips = "ImageBG_Pad/BgPanel";

    private Image _imageHpFill;

    private const string _str_imageHpFill = "Monster/Image_Monster/HP_Bg/HP_Fill";

    private AtWillDragManager _dragManager;

    private const string _str_atWillDragManager = "DragPanel/AtWillDragPanel";

    private Transform _trans_MaskPanel;

    private const string _str_trans_MaskPanel = "MaskPanel";

    private Transform _trans_Target_1;

    private const string _str_trans_target = "DragPanel/AtWillDragPanel/DragTargetGroup/Target_1";

    private Transform _trans_Target_2;

    private const string _str_trans_target2 = "DragPanel/AtWillDragPanel/DragTargetGroup/Target_2";

    private Transform _trans_DragPrefabGroup;

    private const string _str_trans_DragPrefabGroup = "DragPanel/AtWillDragPanel/DragPrefabGroup";

    private AudioSource _audioMonster;

    private Animator _animMonster;

    private const string _str_animBenBen = "Monster/Image_Monster";

    private const string _str_WrongLine = "TipsLine";

    private GameObject _TipsWrong_1;

    private GameObject _TipsWrong_2;

    /// <summary>
    /// Counts correct submits; OnGuideClick flashes the Target_1 slots only while this equals 1.
    /// </summary>
    private int _nowCompleteState;

    /// <summary>
    /// Filled in Start with the first child of each Target_1 slot; OnSubmitClick treats a holder
    /// with no children as an empty slot.
    /// </summary>
    private List<Transform> tarTrans_1 = new List<Transform>();

    private List<Transform> tarTrans_2 = new List<Transform>();

    #endregion Field Declarations

    #region Methods

    protected override void Awake()
    {
        base.Awake();

        // The lookups run here so that Start can read the target groups they resolve.
        InitInfo();
    }

    protected override void Start()
    {
        // Every slot under Target_1 and Target_2 must have at least one child, or GetChild(0)
        // throws.
        for (var i = 0; i < _trans_Target_1.childCount; i++)
        {
            tarTrans_1.Add(_trans_Target_1.GetChild(i).GetChild(0));
        }

        for (var i = 0; i < _trans_Target_2.childCount; i++)
        {
            tarTrans_2.Add(_trans_Target_2.GetChild(i).GetChild(0));
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Subscribing here and unsubscribing in OnDisable keeps the handlers attached only while
        // this panel is enabled.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnSubmitClick;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnSubmitClick;
    }

    private void Update()
    {
        // Checked every frame: once the count reaches 16 and the menu allows it, the submit-button
        // guide is shown.
        if (_dragManager.CompleteNumNow == 16 && SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }

    private void InitInfo()
    {
        // transform.Find returns null for a missing path, so a renamed child makes the following
        // GetComponent call throw.
        _animMonster = transform.Find(_str_animBenBen).GetComponent<Animator>();

        _audioMonster = _animMonster.transform.GetComponent<AudioSource>();

        _imageHpFill = transform.Find(_str_imageHpFill).GetComponent<Image>();

        _trans_ImageBgTips = transform.Find(_str_trans_imageBgTips);

        _dragManager = transform.Find(_str_atWillDragManager).GetComponent<AtWillDragManager>();

        _trans_MaskPanel = transform.Find(_str_trans_MaskPanel);

        _trans_Target_1 = transform.Find(_str_trans_target);

        _trans_Target_2 = transform.Find(_str_trans_target2);

        _trans_DragPrefabGroup = transform.Find(_str_trans_DragPrefabGroup);

        // The first two children of TipsLine are the flicker targets for group 1 and group 2.
        _TipsWrong_1 = transform.Find(_str_WrongLine).GetChild(0).gameObject;

        _TipsWrong_2 = transform.Find(_str_WrongLine).GetChild(1).gameObject;

        // Starts with mask child 0 hidden and child 1 shown.
        SetMaskState(-1);
    }

    private void OnSubmitClick()
    {
        // Both conditions must hold for a correct submit; otherwise the scan below picks which tip
        // line to flash.
        if (_dragManager.CompleteNumNow == 16 && _dragManager.IsCompleteAll)
        {
            CompleteOneTask(_dragManager.NowCompleteIndex);
        }
        else
        {
            // Target_1 is scanned before Target_2, and the first empty slot ends the scan. For
            // example, Target_1 full and one Target_2 slot empty gives DragWrong(2). With every
            // slot filled but the placement not complete, case 3 flashes both lines.
            for (var i = 0; i < tarTrans_1.Count; i++)
            {
                if (tarTrans_1[i].childCount == 0)
                {
                    DragWrong(1);

                    return;
                }
            }

            for (var i = 0; i < tarTrans_2.Count; i++)
            {
                if (tarTrans_2[i].childCount == 0)
                {
                    DragWrong(2);

                    return;
                }
            }

            DragWrong(3);
        }
    }

    private void CompleteOneTask(int index)
    {
        // Read by OnGuideClick to decide whether the guide also flashes Target_1 slots.
        _nowCompleteState++;

        SetMaskState(index);

        // The mask and IsPlaying = false keep input off until the HP tween's callback releases
        // them.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance
            .IsPlaying = false;

        AnimControl(true);

        // The fill drops by half from its current value, e.g. 1 to 0.5, so two correct submits
        // empty a full bar.
        var now = _imageHpFill.fillAmount;

        _imageHpFill.DOFillAmount(now - 0.5f, 1.6f).OnComplete(() =>
        {
            // Only an empty bar fells the monster; if the fill is still above zero the mask and
            // IsPlaying are released for the next task.
            if (_imageHpFill.fillAmount <= 0)
            {
                _animMonster.SetBool("istumble", true);

                // The 1.7s delay lets the tumble animation play before the mask is released and
                // the level ends.
                DOVirtual.DelayedCall(1.7f, () =>
                {
                    _dragManager.IsCompleteAll = false;

                    GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>
                        .Instance.IsPlaying = true;

                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);

                    OnSendRight(true);

                    Debug.Log("完成所有任务 ~~~");

                    GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>
                        .Instance.GameOver();
                });
            }
            else
            {
                _dragManager.IsCompleteAll = false;

                GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>
                    .Instance.IsPlaying = true;

                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
            }
        });
    }

    /// <summary>
    /// The mask turned on here is switched off by FlickerItem's last step, about 0.9s later; in the
    /// default case both flickers do this at the same moment.
    /// </summary>
    private void DragWrong(int index)
    {
        AnimControl(false);

        Debug.Log("错误...并记录次数");

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance
            .GetWrong("拖动摆放错误");

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);

        switch (index)
        {
            case 1:
                FlickerItem(_TipsWrong_1);
                break;
            case 2:
                FlickerItem(_TipsWrong_2);
                break;
            default:
                FlickerItem(_TipsWrong_1);
                FlickerItem(_TipsWrong_2);
                break;
        }
    }

    private void FlickerItem(GameObject obj)
    {
        // Shown, hidden, shown, hidden at 0.3s steps, giving two blinks over 0.9s.
        obj.SetActive(true);

        DOVirtual.DelayedCall(.3f, () =>
        {
            obj.SetActive(false);

            DOVirtual.DelayedCall(.3f, () =>
            {
                obj.SetActive(true);

                DOVirtual.DelayedCall(.3f, () =>
                {
                    obj.SetActive(false);

                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                });
            });
        });
    }

    private void AnimControl(bool isRight)
    {
        if (isRight)
        {
            _audioMonster.PlayOneShot(hitMonster);

            _animMonster.SetTrigger("ishit");
        }
        else
        {
            _audioMonster.PlayOneShot(jeerMonster);

            _animMonster.SetTrigger("isjeer");
        }
    }

    /// <summary>
    /// Index -1 shows only child 1, and 0 shows only child 0. Index 1 shows child 1 without
    /// touching child 0, and any other value changes nothing.
    /// </summary>
    private void SetMaskState(int index)
    {
        switch (index)
        {
            case -1:

                _trans_MaskPanel.GetChild(0).gameObject.SetActive(false);

                _trans_MaskPanel.GetChild(1).gameObject.SetActive(true);
                break;
            case 0:

                _trans_MaskPanel.GetChild(0).gameObject.SetActive(true);

                _trans_MaskPanel.GetChild(1).gameObject.SetActive(false);
                break;
            case 1:

                _trans_MaskPanel.GetChild(1).gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Builds one DOTween sequence that flashes the BgPanel tip cells column by column, and on the
    /// second task also flashes the matching Target_1 slots. The mask stays on until the sequence
    /// completes.
    /// </summary>
    private void OnGuideClick(Transform finger, bool isFirst)
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst);

        var _s = DOTween.Sequence();

        for (var j = 0; j < 3; j++)
        {
            var index = j;

            for (int i = 0; i < 3; i++)
            {
                // Each fade goes to 0 over 0.1s with 4 yoyo loops, so it lasts 0.4s and ends back
                // at its starting alpha; three rows make each column 1.2s.
                _s.Append(_trans_ImageBgTips.GetChild(i).GetChild(j).GetComponent<CanvasGroup>().DOFade(
                    0, .1f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
            }

            // Append places each tween at the sequence's current end, which an Insert can extend,
            // so here each slot flash follows its column: column 0 at 0-1.2s, slots 0-3 at
            // 1.2-1.6s, column 1 at 1.6-2.8s, slots 4-5 at 2.8-3.2s, column 2 at 3.2-4.4s, and
            // slots 6-7 at 4.4-4.8s.
            if (_nowCompleteState == 1)
            {
                if (index == 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        _s.Insert(1.2f, _trans_Target_1.GetChild(i).GetComponent<CanvasGroup>().DOFade(
                            0, .1f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
                    }
                }
                else if (index == 1)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        _s.Insert(2.8f, _trans_Target_1.GetChild(i + 4).GetComponent<CanvasGroup>().DOFade(
                            0, .1f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
                    }
                }
                else if (index == 2)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        _s.Insert(4.4f, _trans_Target_1.GetChild(i + 6).GetComponent<CanvasGroup>().DOFade(
                            0, .1f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
                    }
                }
            }
        }

        // On a repeat click the submit-button guide is added after the flashes, followed by a
        // 1.22s wait before OnComplete releases the mask.
        if (!isFirst)
        {
            _s.AppendCallback(() =>
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            });

            _s.AppendInterval(1.22f);
        }

        _s.OnComplete(() =>
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
        });
    }

    #endregion Methods
}
