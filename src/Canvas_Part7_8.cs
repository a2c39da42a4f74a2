/*
 * Runs a fill-in-the-numbers question on the NumPanel InputNumbers component: the menu's input
 * event checks the fields, InputNumbers reports completion or a wrong entry, and help shows a
 * hint. A full answer plays a success animation, then either ends the level or, when isGameOver is
 * false, ends this question and destroys the number panel. Events are subscribed in OnEnable and
 * removed in OnDisable, so they only fire while the panel is active.
 */
using DG.Tweening;
using System.Collections.Generic;
using DG.Tweening.Core;
using GameFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Canvas_Part7_8 : BasePart<Canvas_Part7_8>
{
    private InputNumbers _inputNumber;
    private const string _str_inputNumber = "NumPanel";

    private Transform _trans_Tips;
    private const string _str_trans_Tips = "SelectGroup/SelectManager/FrameBg";

    private Outline _outLine;
    private const string _str_outLine = "SelectGroup/SelectManager/OutLineTips/Image";

    private Transform _rightTip;
    private const string _str_rightTip = "SelectGroup/SelectManager/OutLineTips/Image/RightObj";

    private List<Image> list_imageTips = new List<Image>();

    //是否是关卡最后一问
    public bool isGameOver;

    //==============================


    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        _inputNumber.CallBack_CompleteAllInput += CompleteAll;
        _inputNumber.CallBack_OnWrongInput += WrongInput;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += GuideHelp;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_InputNumber += CheckAns;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _inputNumber.CallBack_CompleteAllInput -= CompleteAll;
        _inputNumber.CallBack_OnWrongInput -= WrongInput;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= GuideHelp;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_InputNumber -= CheckAns;
    }

    private void InitInfo()
    {
        _inputNumber = transform.Find(_str_inputNumber).GetComponent<InputNumbers>();
        _outLine = transform.Find(_str_outLine).GetComponent<Outline>();
        _rightTip = transform.Find(_str_rightTip);
        _trans_Tips = transform.Find(_str_trans_Tips);

        // Every child of FrameBg is collected as a tip image for the help sequence, in child
        // order.
        for (int i = 0; i < _trans_Tips.childCount; i++)
        {
            list_imageTips.Add(_trans_Tips.GetChild(i).GetComponent<Image>());
        }
    }
    private void CheckAns()
    {
        // Submits only when every field in List_nowNumberInfo1 has text; a single empty field ends
        // the check with no submit and no sound.
        for (int i = 0; i < _inputNumber.List_nowNumberInfo1.Count; i++)
        {
            if (string.IsNullOrEmpty(_inputNumber.List_nowNumberInfo1[i].text))
            {
                return;
            }
        }
        _inputNumber.OnSubmitClick();
    }
    private void CompleteAll()
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect
            (SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);

        // The first argument turns the menu mask on here, and it is turned off again only when the
        // animation ends.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);

        // The tick starts at 0.25 scale, grows to 1.2 over 0.5 s, then settles at 1 over 0.4 s, so
        // CloseTheScene runs about 0.9 s after completion while the outline turns green over 0.8
        // s.
        _rightTip.localScale = Vector3.one * 0.25f;
        _rightTip.gameObject.SetActive(true);
        _outLine.enabled = true;
        _outLine.DOColor(new Color32(0, 255, 0, 255), 0.8f).SetEase(Ease.Linear);
        _rightTip.DOScale(Vector3.one * 1.2f, 0.5f).OnComplete(() =>
        {
            _rightTip.DOScale(Vector3.one, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                CloseTheScene();
            });
        });
    }

    private void CloseTheScene()
    {
        // isGameOver marks the level's last question: true ends the level, while false sends the
        // result with false as its first flag and destroys the number panel once the menu's
        // GameOver finishes.
        if (isGameOver)
        {
            OnSendRight(true, true);
            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance
                .GameOver(true);
        }
        else
        {
            OnSendRight(false, true);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver(() =>
            {
                Destroy(_inputNumber.gameObject);
            });
        }
    }

    private void WrongInput(int index)
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect
            (SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
    }

    private void GuideTemp()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, true, false);

        // Each tip image gets a sound cue, then fades to full alpha and back, since two Yoyo loops
        // of 0.5 s make 1 s per image; with three images the finger hint starts after about 3 s.
        Sequence seq = DOTween.Sequence();

        for (int i = 0; i < list_imageTips.Count; i++)
        {
            int index = i;
            seq.AppendCallback(() =>
            {
                GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance
                    .PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[1]);
            });
            seq.Append(list_imageTips[index].DOFade(1, 0.5f).SetEase(Ease.Linear)
                .SetLoops(2, LoopType.Yoyo));
        }

        seq.AppendCallback(() =>
        {
            Debug.Log("guide....xxxxxxxxxxxx");
            _inputNumber.OnHintClick(SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_GuideFinger, true);
        });
    }

    /// <summary>
    /// The first help request plays the tip sequence before the finger hint; later requests go
    /// straight to OnHintClick with the given transform.
    /// </summary>
    private void GuideHelp(Transform _trans, bool isFirst)
    {
        if (isFirst)
        {
            GuideTemp();
        }
        else
        {
            _inputNumber.OnHintClick(_trans, isFirst);
        }
    }
}
