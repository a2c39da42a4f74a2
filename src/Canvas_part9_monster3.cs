/*
 * Runs a three-stage exercise. The player first pours three bottles into rows of cube images, then
 * types three numbers, then picks "<" or ">" for a run of tips. Awake caches the panels and wires
 * the bottle buttons, and Start wires the input fields and sign buttons and then hides both
 * panels. Each pour ends in CheckPoueWater, which opens number input once all three bottles are
 * marked. OnInputValueChanged opens the sign buttons once every field matches answerInput, and
 * OnBtnMarkClick steps through the tips until the level ends. _nowState picks what the help
 * callback points its guide finger at.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using GameFramework.GameStructure.Levels;
/// <summary>
/// 功能：怪物数学-三维消纵
/// </summary>
public class Canvas_part9_monster3 : BasePart<Canvas_part9_monster3>
{
    public AudioClip[] effectsAudioClip;
    Transform _Trans_BottlePanel;
    const string _str_Trans_BottlePanel = "ImageBG_Pad/BottlePanel";
    Transform _Trans_TipsPanel;
    const string _str_Trans_TipsPanel = "ImageBG_Pad/TipsPanel";
    InputNumCtrl _InputNumCtrl;
    const string _str_InputNumCtrl = "InputNumCtrl";
    Transform _Trans_BtnPanel;
    const string _str_BtnPanel = "BtnPanel";
    UIBtnControl _uiBtnCtrl;

    /// <summary>
    /// Fill images for each bottle, in child order; bottle 0 goes to list_Cub_1, bottle 1 to
    /// list_Cub_2 and bottle 2 to list_Cub_3.
    /// </summary>
    List<Image> list_Cub_1 = new List<Image>();
    List<Image> list_Cub_2 = new List<Image>();
    List<Image> list_Cub_3 = new List<Image>();

    /// <summary>
    /// One flag per bottle, set the first time that bottle's pour finishes; pouring unlocks only
    /// when all three are true.
    /// </summary>
    bool[] boolBtnWater = new bool[3];
    Button[] buttonWater = new Button[3];
    InputFieldItem[] inputFieldItems = new InputFieldItem[3];
    List<InputField> inputFields = new List<InputField>();
    /// <summary>
    /// Expected value for each input field, compared in field order.
    /// </summary>
    int[] answerInput = new int[] { 7, 8, 6 };


    Text textNowShow;
    /// <summary>
    /// Current stage, moved forward only by CompletePourWater and CompleteAllInput; it chooses the
    /// guide target in OnGuideClick.
    /// </summary>
    TaskState _nowState = TaskState.pourWater;
    Vector3 v3Rotate = new Vector3(0, 0, 45);
    /// <summary>
    /// Index of the tip currently shown (0 to 2), not the stage; it decides which sign
    /// OnBtnMarkClick accepts.
    /// </summary>
    int nowState = 0;
    Color32 corlorTextNormal = new Color32(255, 78, 37, 255);
    Color32 corlorTextWrong = new Color32(120, 23, 0, 255);
    private enum TaskState
    {
        pourWater,
        inputNumber,
        clickBtn
    }
    /// <summary>
    /// InitInfo runs here so that the cached panels exist before Start wires the inputs and
    /// buttons.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        // The help and delete-input callbacks are added here and removed in OnDisable, so a
        // disabled canvas no longer receives them.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_DeleteUnUseInput += DeleteInputEnd;
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_DeleteUnUseInput -= DeleteInputEnd;

    }
    protected override void Start()
    {
        base.Start();
        // inputFieldItems holds three entries, so the input control is expected to have exactly
        // three children. Each field's value change reruns the full check in OnInputValueChanged.
        for (int i = 0; i < _InputNumCtrl.transform.childCount; i++)
        {
            int index = i;
            inputFieldItems[index] = _InputNumCtrl.transform.GetChild(i).GetComponent<InputFieldItem>();
            inputFields.Add(_InputNumCtrl.transform.GetChild(i).GetComponent<InputField>());
            inputFieldItems[index].inputField.onValueChanged.AddListener((z) =>
            {
                OnInputValueChanged();
            });
        }
        // Both panels stay hidden until their stage begins; CompletePourWater shows the inputs and
        // CompleteAllInput shows the buttons.
        _InputNumCtrl.gameObject.SetActive(false);
        for (int i = 0; i < _Trans_BtnPanel.childCount; i++)
        {
            int index = i;
            _Trans_BtnPanel.GetChild(i).GetComponent<Button>().onClick.AddListener(() => { OnBtnMarkClick(index); });
        }
        _Trans_BtnPanel.gameObject.SetActive(false);
        // Preselects the first field so that typing goes there once input opens.
        _InputNumCtrl.OnInputClick(inputFieldItems[0].gameObject);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetKeyBoardState(false);
    }
    private void InitInfo()
    {
        _uiBtnCtrl = GetComponent<UIBtnControl>();
        _Trans_BottlePanel = transform.Find(_str_Trans_BottlePanel);
        _Trans_TipsPanel = transform.Find(_str_Trans_TipsPanel);
        _InputNumCtrl = transform.Find(_str_InputNumCtrl).GetComponent<InputNumCtrl>();
        _Trans_BtnPanel = transform.Find(_str_BtnPanel);
        // Each bottle child must have the button as child 0 and the cube images under child 1.
        // buttonWater holds three, so a fourth bottle would throw.
        for (int i = 0; i < _Trans_BottlePanel.childCount; i++)
        {
            int indexI = i;
            Button btnBottle = _Trans_BottlePanel.GetChild(i).GetChild(0).GetComponent<Button>();
            buttonWater[i] = btnBottle;
            btnBottle.onClick.AddListener(() => { OnBottleClick(btnBottle, indexI); });
            Transform tranCub = _Trans_BottlePanel.GetChild(i).GetChild(1);
            for (int j = 0; j < tranCub.childCount; j++)
            {
                var image = tranCub.GetChild(j).GetComponent<Image>();
                if (indexI == 0)
                {
                    list_Cub_1.Add(image);
                }
                else if (indexI == 1)
                {
                    list_Cub_2.Add(image);
                }
                else if (indexI == 2)
                {
                    list_Cub_3.Add(image);
                }
            }
        }
        _nowState = TaskState.pourWater;
    }
    /// <summary>
    /// Pours one bottle. The screen is masked and play is paused, the button tilts 45° over 0.5 s,
    /// and then the cubes fill over the clip's length. Once the bottle turns back, CheckPoueWater
    /// records the pour.
    /// </summary>
    private void OnBottleClick(Button BtnBottle, int index)
    {

        // The mask blocks clicks during the tilt and fill; CheckPoueWater lifts it on both paths.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
        GameFramework.GameObjects.Components.Singleton<LevelManager>.Instance.IsPlaying = false;
        BtnBottle.transform.DOLocalRotate(v3Rotate, 0.5f).OnComplete(() =>
        {
            List<Image> listTemp = new List<Image>();
            switch (index)
            {
                case 0:
                    listTemp = list_Cub_1;
                    break;
                case 1:
                    listTemp = list_Cub_2;
                    break;
                case 2:
                    listTemp = list_Cub_3;
                    break;
                default:
                    break;
            }
            // An empty list means this bottle has already poured, so it only tilts and returns
            // without filling.
            if (listTemp.Count != 0)
            {
                GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(effectsAudioClip[0], 1, 1);
                float an = effectsAudioClip[0].length;
                // All cubes fill at the same time, each taking the full clip length (an seconds)
                // to reach fillAmount 1.
                for (int i1 = 0; i1 < listTemp.Count; i1++)
                {
                    if (listTemp.Count != 0)
                    {
                        listTemp[i1].gameObject.SetActive(true);
                        listTemp[i1].DOFillAmount(1, an);
                    }
                }
                // The wait matches the fill time, so the bottle turns back only after the cubes
                // are full.
                DOVirtual.DelayedCall(an, delegate ()
                {
                    // 一个瓶子倒完水
                    BtnBottle.transform.DOLocalRotate(Vector3.zero, 0.5f).OnComplete(delegate ()
                    {
                        // listTemp refers to the bottle's own cube list, so clearing it empties
                        // that list. A later click on the same bottle then takes the empty-list
                        // path.
                        listTemp.Clear();
                        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                        CheckPoueWater(index);
                    });
                });
            }
            else
            {
                Debug.Log("水倒完了...");
                BtnBottle.transform.DOLocalRotate(Vector3.zero, 0.5f).OnComplete(delegate ()
                {
                    CheckPoueWater(index);
                });
            }
        });
    }
    /// <summary>
    /// Moves focus to the first empty field and stops there. Only when all three are filled does it
    /// compare them with answerInput, flagging the first field that differs.
    /// </summary>
    private void OnInputValueChanged()
    {
        for (int i = 0; i < 3; i++)
        {
            int index = i;
            if (string.IsNullOrEmpty(inputFieldItems[index].inputField.text))
            {
                _InputNumCtrl.OnInputClick(inputFieldItems[index].gameObject);
                return;
            }
        }
        for (int i = 0; i < 3; i++) //输入完成全部一样才算
        {
            int index = i;
            // Example: with 7, 8 and 5 entered, fields 0 and 1 match and field 2 fails. Its
            // OnWrongClick flashes and clears it, and clearing the text runs this check again,
            // which focuses that field.
            if (int.Parse(inputFieldItems[index].inputField.text) != answerInput[i])
            {
                inputFieldItems[index].OnWrongClick();
                GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
                return;
            }
        }
        CompleteAllInput();
    }
    /// <summary>
    /// Writes the chosen sign into the active tip, then checks it against nowState. A right sign
    /// shows the next tip, or ends the level on the last one; a wrong sign flashes and clears the
    /// text.
    /// </summary>
    private void OnBtnMarkClick(int index)
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
        if (textNowShow != null)
        {
            string strShow = string.Empty;
            // Button 0 gives ">" and button 1 gives "<"; any other index writes an empty string.
            switch (index)
            {
                case 0:
                    strShow = ">";
                    break;
                case 1:
                    strShow = "<";
                    break;
                default:
                    break;
            }
            textNowShow.text = strShow;
            // Accepted signs in tip order are "<", ">", "<". Tips already answered stay visible
            // because none are hidden here.
            switch (nowState)
            {
                case 0:
                    if (index == 1)
                    {
                        SetTipsPanelState(1);
                    }
                    else
                    {
                        SetMarkBtnWrong();
                    }
                    break;
                case 1:
                    if (index == 0)
                    {
                        SetTipsPanelState(2);
                    }
                    else
                    {
                        SetMarkBtnWrong();
                    }
                    break;
                case 2:
                    if (index == 1)
                    {
                        CompleteTheLevel();
                    }
                    else
                    {
                        SetMarkBtnWrong();
                    }
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Resumes play, marks the bottle as poured and lifts the mask. It goes on to CompletePourWater
    /// only when every flag is set, so repeat pours of one bottle count once.
    /// </summary>
    private void CheckPoueWater(int index)
    {
        GameFramework.GameObjects.Components.Singleton<LevelManager>.Instance.IsPlaying = true;
        if (!boolBtnWater[index])
        {
            boolBtnWater[index] = true;
        }
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        for (int i = 0; i < boolBtnWater.Length; i++)
        {
            if (!boolBtnWater[i])
            {
                return;
            }
        }
        CompletePourWater();
    }

    /// <summary>
    /// Locks all bottles so no pour can run during input, then shows the number fields and keyboard
    /// and plays tip voice 1.
    /// </summary>
    private void CompletePourWater()
    {
        foreach (var v in buttonWater)
        {
            v.interactable = false;
        }   
        OnSendRight(false, true);
        _InputNumCtrl.gameObject.SetActive(true);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetKeyBoardState(true);
        _nowState = TaskState.inputNumber;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayAudioTipsVoice(1, _uiBtnCtrl.GameTipsTalk);
    }
    /// <summary>
    /// Turning off raycasts on the field images stops the fields from taking clicks once they are
    /// answered.
    /// </summary>
    private void CompleteAllInput()
    {
        foreach (var v in inputFieldItems)
        {
            v.image.raycastTarget = false;
        }
        OnSendRight(false, true);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetKeyBoardState(false);
        _Trans_BtnPanel.gameObject.SetActive(true);
        _Trans_TipsPanel.gameObject.SetActive(true);
        // Tip 0 is shown first, and this also sets textNowShow, which OnBtnMarkClick needs before
        // it does anything.
        SetTipsPanelState(0);
        _nowState = TaskState.clickBtn;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayAudioTipsVoice(2, _uiBtnCtrl.GameTipsTalk);
        _uiBtnCtrl.audioTipsIndexOfGameTips = 3;
    }
    private void SetTipsPanelState(int index)
    {
        nowState = index;
        _Trans_TipsPanel.GetChild(index).gameObject.SetActive(true);
        // The tip's Text must sit at child 0 of child 0 of that tip.
        textNowShow = _Trans_TipsPanel.GetChild(index).GetChild(0).GetChild(0).GetComponent<Text>();
    }
    /// <summary>
    /// 设置提示图影响
    /// </summary>
    private void SetMarkBtnWrong()
    {
        // The mask blocks further sign clicks until the flash ends.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
        // Completing any running tween on the text first keeps a fast second mistake from stacking
        // a second flash.
        textNowShow.DOComplete(false);
        // Four yoyo loops of 0.1 s take about 0.4 s. With an even count the colour ends where it
        // began, and then the wrong sign is cleared.
        textNowShow.DOColor(corlorTextWrong, 0.1f).SetEase(Ease.Linear).
            SetLoops(4, LoopType.Yoyo).OnComplete(() =>
            {
                textNowShow.text = string.Empty;
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            });
    }
    private void OnGuideClick(Transform finger, bool isFirst)
    {
        switch (_nowState)
        {
            case TaskState.pourWater:
                // Points at the first bottle not yet poured; if all are poured, no guide is shown.
                for (int i = 0; i < boolBtnWater.Length; i++)
                {
                    if (!boolBtnWater[i])
                    {
                        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveTarget(buttonWater[i].transform, isFirst);
                        return;
                    }
                }
                break;
            case TaskState.inputNumber:
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.OnFingerNumHint(inputFields, isFirst);
                break;
            case TaskState.clickBtn:
                // The hint points at the right sign button for the active tip: "<" (button 1)
                // for tips 0 and 2, ">" (button 0) for tip 1.
                int index = nowState == 1 ? 0 : 1;
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveTarget(_Trans_BtnPanel.GetChild(index), isFirst);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reports success and ends the level. The mask is left on, so the finished scene takes no more
    /// clicks.
    /// </summary>
    private void CompleteTheLevel()
    {
        OnSendRight(true, true);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        GameFramework.GameObjects.Components.Singleton<LevelManager>.Instance.GameOver(true, 0);
    }
    private void DeleteInputEnd()
    {
        // Gets the field to focus after a delete and switches only when it differs from the
        // current one, which avoids a redundant select sound.
        GameObject _nextObj = GlobalFunManager.OnDeleteInputSelectBefore(inputFields, _InputNumCtrl._lastObj);
        if (_nextObj != _InputNumCtrl._lastObj)
        {
            _InputNumCtrl.OnInputClick(_nextObj);
        }
    }
}
