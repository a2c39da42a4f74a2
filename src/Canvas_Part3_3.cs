/*
 * Runs a stage with three guided number-entry tasks driven by an InputNumbers component, followed
 * by a direct-entry panel of four fields. Start subscribes to the InputNumbers callbacks and plays
 * the first animation. Each finished task calls PlayAnim with the next state, and every AnimState
 * coroutine keeps the UI masked with LevelManager.IsPlaying false until its tweens and narration
 * end. AnimState4 swaps the panels, drops the InputNumbers handlers and hooks CheckLastTask and
 * GuideLastInput to UIMenuControl. Four correct direct entries, in order, end the level through
 * CompleteAll.
 */
using DG.Tweening;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Part3_3 : BasePart<Canvas_Part3_3>
{

    /// <summary>
    /// Read by index: 0 to 3 are the narration clips of AnimState1 to AnimState4, 4 and 7 are the
    /// wrong-answer clips chosen in WrongInput, 5 sets the timing of ColorChange and 6 opens
    /// AnimState1, so at least eight clips are needed.
    /// </summary>
    public AudioClip[] audioClips;
    /// <summary>
    /// Only element 0 is read: it plays on each single-index SetFxState call and when the
    /// direct-entry panel appears.
    /// </summary>
    public AudioClip[] audioEffect;

    #region 动画物体

    /// <summary>
    /// Its children are paired by index with the children of _FxGroup in SetFxState, so it needs at
    /// least as many children as that group.
    /// </summary>
    private Transform _tortoiseGroup;
    private const string _str_Trans_TortoiseGroup = "AnimPanel/TortoiseGroup";

    // 鱼儿烟花动画组
    private Transform _FxGroup;
    private const string _str_Trans_FxGroup = "AnimPanel/WaterGroup";

    // 数字组
    private Transform _numberTipsGroup;
    private const string _str_numberTipsGroup = "AnimPanel/NumberTips";
    // 输入数字组件
    private InputNumbers _inputNumbers;
    private const string _str_inputNumbers = "NumPanel";

    // 提示框Image
    private Transform _inputTipsGroup;
    private const string _str_inputTipsGroup = "NumPanel/InputNumber/Cell5/TipsGroup";

    // 输入框父物体Image
    private Transform _inputFieldGroup;
    private const string _str_inputFieldGroup = "NumPanel/InputNumber/Cell5/InputFieldGroup";

    // 直接填写组
    private GameObject _GameObjectInputGroup;
    private const string _str_obj_LastInputGroup = "LastNumTaskPanel";
    private CanvasGroup _ObjLast_CanvasGroup;
    private Transform _Trans_LastInputGroup;
    private const string _str_trans_LastInputGroup = "LastNumTaskPanel/InputGroup";
    #endregion

    /// <summary>
    /// Built once in InitListInfo in hierarchy order; SetFxState fades entry i together with
    /// _FxGroup child i.
    /// </summary>
    private List<Image> list_tortoiseImage = new List<Image>();             // 乌龟属性类型的Image
    private List<Text> list_tipsText = new List<Text>();                    // 所有Input提示框内的文字
    /// <summary>
    /// Entry 0 is the highlight inside the tips box and entries 1 onward are the first-child images
    /// of the input fields in order, so entries 1 and 2 are the first two fields.
    /// </summary>
    private List<Image> list_tipsImage = new List<Image>();                 // 所有Input提示框Image（包括外围文本背景框）
    /// <summary>
    /// One field per child of LastNumTaskPanel/InputGroup; only the first starts active and each
    /// later one is shown after the one before it is answered correctly.
    /// </summary>
    private List<InputField> input_text = new List<InputField>();
    /// <summary>
    /// Parallel to input_text; ColorChange blinks the entry at the index of the wrong field.
    /// </summary>
    private Image[] image_wrong;
    /// <summary>
    /// Filled in InitListInfo, while OnInputClick looks up the same ImageSelect child again by
    /// name.
    /// </summary>
    private Image[] image_select;

    /// <summary>
    /// Counts CompleteOneTask calls, so WrongInput sees 0 during the first guided task and 2 during
    /// the third.
    /// </summary>
    private int taskCount;                                                  // 任务个数
    /// <summary>
    /// Both the number of correct direct entries and the index of the field being checked; field k
    /// must read 4 - k, so the fields expect 4, 3, 2, 1.
    /// </summary>
    private int lastCompleteCount = 0;                                      // 直接填写任务总进度
    /// <summary>
    /// Lets CompleteGuide apply its mask only on the first first-guide notification.
    /// </summary>
    private bool isFirstTemp = true;

    private Transform transKeyBoard;
    private List<InputField> list_inputField = new List<InputField>();
    /// <summary>
    /// Holds the first empty field found by GuideLastInput; list_inputField wraps it because
    /// OnFingerNumHint takes a list.
    /// </summary>
    private InputField transTemp;
    /// <summary>
    /// The selected direct-entry field; OnInputClick compares against it so clicking it again does
    /// nothing.
    /// </summary>
    private GameObject _lastObj;

    protected override void Awake()
    {
        base.Awake();
        // InitInfo must run first because InitListInfo builds the lists from the transforms it
        // finds.
        InitInfo();
        InitListInfo();
    }

    protected override void Start()
    {
        base.Start();
        // These callbacks drive the guided phase: one per finished task, one when all are done and
        // one per wrong answer.
        _inputNumbers.CallBack_CompleteOneInput += CompleteOneTask;
        _inputNumbers.CallBack_CompleteAllInput += CompleteAllInpu;
        _inputNumbers.CallBack_OnWrongInput += WrongInput;
        UIMenuControl.Instance.CallBack_OnCompleteOneGuide += CompleteGuide;

        // keyboard
        transKeyBoard = UIMenuControl.Instance.Trans_NumKeyboard;

        // State 1 starts here; states 2, 3 and 4 follow from CompleteOneTask and CompleteAllInpu.
        PlayAnim(1);
    }
    private void OnDestroy()
    {
        // Removing a handler that was never added leaves a C# event unchanged, so this works
        // whether or not AnimState4 reached AddListenerSubmit.
        UIMenuControl.Instance.CallBack_OnCompleteOneGuide -= CompleteGuide;
        UIMenuControl.Instance.CallBack_InputNumber -= CheckLastTask;
        UIMenuControl.Instance.CallBack_Help -= GuideLastInput;
    }

    protected override void Update()
    {
        base.Update();
        // Runs every frame: any empty direct-entry field, hidden ones included, returns early, so
        // the submit guide is offered only once every field holds text.
        for (int i = 0; i < input_text.Count; i++)
        {
            if (string.IsNullOrEmpty(input_text[i].text))
            {
                return;
            }
        }
        if (UIMenuControl.Instance.IsCanSubmitGuide)
        {
            UIMenuControl.Instance.PlayerGuideSubmitBtn();
        }
    }
    /// <summary>
    /// Called only at the end of AnimState4, after the InputNumbers handlers are dropped, so these
    /// handlers act only in the final phase.
    /// </summary>
    private void AddListenerSubmit()
    {
        UIMenuControl.Instance.CallBack_InputNumber += CheckLastTask;
        UIMenuControl.Instance.CallBack_Help += GuideLastInput;
    }
    private void InitInfo()
    {
        _tortoiseGroup = transform.Find(_str_Trans_TortoiseGroup);
        _FxGroup = transform.Find(_str_Trans_FxGroup);

        _numberTipsGroup = transform.Find(_str_numberTipsGroup);
        _inputTipsGroup = transform.Find(_str_inputTipsGroup);
        _inputFieldGroup = transform.Find(_str_inputFieldGroup);
        _inputNumbers = transform.Find(_str_inputNumbers).GetComponent<InputNumbers>();

        _GameObjectInputGroup = transform.Find(_str_obj_LastInputGroup).gameObject;
        _ObjLast_CanvasGroup = _GameObjectInputGroup.GetComponent<CanvasGroup>();
        _Trans_LastInputGroup = transform.Find(_str_trans_LastInputGroup);
    }
    private void InitListInfo()
    {
        // 初始化乌龟Image容器
        for (int i = 0; i < _tortoiseGroup.childCount; i++)
        {
            Image imgTemp = _tortoiseGroup.GetChild(i).GetComponent<Image>();
            list_tortoiseImage.Add(imgTemp);
        }
        // 初始化数字Text容器
        for (int i = 0; i < _numberTipsGroup.childCount; i++)
        {
            Text texTemp = _numberTipsGroup.GetChild(i).GetComponent<Text>();
            list_tipsText.Add(texTemp);
        }
        // 初始化提示框image容器：包括输入框中的image
        list_tipsImage.Add(_inputTipsGroup.GetChild(0).GetChild(1).GetComponent<Image>());
        for (int i = 0; i < _inputFieldGroup.childCount; i++)
        {
            list_tipsImage.Add(_inputFieldGroup.GetChild(i).GetChild(0).GetComponent<Image>());
        }

        //直接填写任务
        int index = _Trans_LastInputGroup.childCount;
        input_text = new List<InputField>();
        image_wrong = new Image[index];
        image_select = new Image[index];
        for (int i = 0; i < index; i++)
        {
            int temp = i;
            input_text.Add(_Trans_LastInputGroup.GetChild(i).GetComponent<InputField>());
            image_select[temp] = input_text[temp].transform.Find("ImageSelect").GetComponent<Image>();
            image_wrong[temp] = input_text[temp].transform.Find("ImageWrong").GetComponent<Image>();
            // Clicks go to OnInputClick, the same method CheckLastTask and AnimState4 use to move
            // the selection.
            EventTriggerListener.Get(input_text[temp].gameObject).onClick = OnInputClick;

            if (temp > 0)
            {
                input_text[temp].gameObject.SetActive(false);
            }
        }
    }

    private void PlayAnim(int state)
    {
        // Masks input and clears IsPlaying for the animation; each AnimState coroutine undoes both
        // at its end.
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        Debug.Log("?????????????????      " + state);
        LevelManager.Instance.IsPlaying = false;
        switch (state)
        {
            case 1:
                StartCoroutine(AnimState1());
                break;
            case 2:
                StartCoroutine(AnimState2());
                break;
            case 3:
                StartCoroutine(AnimState3());
                break;
            case 4:
                // Removed before AnimState4 starts so another all-complete notification cannot
                // start the final phase twice.
                _inputNumbers.CallBack_CompleteAllInput -= CompleteAllInpu;
                StartCoroutine(AnimState4());
                break;
            default:
                break;
        }
        // StartCoroutine runs the chosen coroutine up to its first yield before returning, so this
        // selection follows the first tweens; it runs for unknown states too.
        _inputNumbers.AutoSelectFirstInput();
    }
    /// <summary>
    /// Index -1 fades out every tortoise image and then hides the matching fx child. Any other
    /// index plays audioEffect[0] and either shows fx child index while fading its image in, or
    /// fades the image out and, if isHideFx is true, hides the fx child afterwards. Every fade
    /// lasts 2 seconds.
    /// </summary>
    private void SetFxState(bool isShow, int index, bool isHideFx = true)
    {
        if (index == -1)
        {
            for (int i = 0; i < _FxGroup.childCount; i++)
            {
                // A C# for loop shares one variable across iterations, so each closure needs its
                // own copy or all callbacks would use the last value of i.
                int indexx = i;
                list_tortoiseImage[indexx].DOFade(0f, 2).OnComplete(() =>
                {
                   (_FxGroup.GetChild(indexx)).gameObject.SetActive(isShow);
                });
            }
        }
        else
        {
            GameManager.Instance.PlayEffect(audioEffect[0]);
            if (isShow)
            {
                _FxGroup.GetChild(index).gameObject.SetActive(isShow);
                list_tortoiseImage[index].DOFade(1f, 2f);
            }
            else
            {
                // With isHideFx false, as in AnimState2, the fx object stays active and only its
                // image fades.
                list_tortoiseImage[index].DOFade(0f, 2f).OnComplete(()=>
                {
                    if (isHideFx)
                    {
                        (_FxGroup.GetChild(index)).gameObject.SetActive(isShow);
                    }
                });  
            }
        }
    }
    
    #region 动画流程
    private IEnumerator AnimState1()
    {
        SetFxState(true, 0);
        list_tipsText[0].DOFade(1f, 2);
        // Four yoyo loops of 0.5 s go to grey and back twice over 2 s and end on the starting
        // colour.
        list_tipsImage[0].DOColor(new Color32(188, 188, 188, 255), 0.5f).SetLoops(4, LoopType.Yoyo);
        yield return new WaitForSeconds(1f);

        GameManager.Instance.PlayEffect(audioClips[6]);
        UIMenuControl.Instance.EnableKeKeSpeakAnim();
        yield return new WaitForSeconds(1);

        SetFxState(true, 1);
        SetFxState(true, 2);
        yield return new WaitForSeconds(2f);

        GameManager.Instance.PlayEffect(audioClips[0]);
        // Each state also stores its narration clip on UIMenuControl.PlayAudioTips.
        UIMenuControl.Instance.PlayAudioTips.clip = audioClips[0];
        yield return new WaitForSeconds(3.2f);

        // 手指移动1
        UIMenuControl.Instance.PlayerGuideFingerMoveToTarget(list_tipsImage[1].transform, 0.4f, true, true);
        yield return new WaitForSeconds(2.8f);

        // 手指移动2
        UIMenuControl.Instance.PlayerGuideFingerMoveToTarget(list_tipsImage[2].transform, 0.4f, true, true);
        yield return new WaitForSeconds(1.2f);

        UIMenuControl.Instance.DisableKeKeSpeakAnim();
        UIMenuControl.Instance.UiMaskImageState(false, false, false);
        // Input returns here, 11.2 s after the state began (1 + 1 + 2 + 3.2 + 2.8 + 1.2).
        LevelManager.Instance.IsPlaying = true;
    }
    private IEnumerator AnimState2()
    {
        // A zero-duration fade hides the first tips text at once.
        list_tipsText[0].DOFade(0f, 0f);
        SetFxState(false, 0, false);
        yield return new WaitForSeconds(1);

        // With 0.1 s steps the four yoyo loops finish in 0.4 s.
        list_tipsImage[3].DOColor(new Color32(188, 188, 188, 255), 0.1f).SetLoops(4, LoopType.Yoyo);
        yield return new WaitForSeconds(1);

        SetFxState(false, 1, false);
        SetFxState(false, 2, false);
        yield return new WaitForSeconds(1f);

        list_tipsImage[4].DOColor(new Color32(188, 188, 188, 255), 0.1f).SetLoops(4, LoopType.Yoyo);
        yield return new WaitForSeconds(1);
        GameManager.Instance.PlayEffect(audioClips[1]);
        UIMenuControl.Instance.PlayAudioTips.clip = audioClips[1];
        UIMenuControl.Instance.EnableKeKeSpeakAnim();
        // Waiting for the clip's own length keeps the mask on until the narration ends.
        yield return new WaitForSeconds(audioClips[1].length);
        UIMenuControl.Instance.DisableKeKeSpeakAnim();     

        UIMenuControl.Instance.UiMaskImageState(false, false, false);
        LevelManager.Instance.IsPlaying = true;
    }
    private IEnumerator AnimState3()
    {
        SetFxState(true, 0);
        SetFxState(true, 3);
        yield return new WaitForSeconds(1);

        list_tipsImage[5].DOColor(new Color32(188, 188, 188, 255), 0.1f).SetLoops(4, LoopType.Yoyo);
        yield return new WaitForSeconds(1);

        SetFxState(true, 1);
        SetFxState(true, 2);
        SetFxState(true, 4);
        yield return new WaitForSeconds(1f);

        list_tipsImage[1].DOColor(new Color32(188, 188, 188, 255), 0.1f).SetLoops(4, LoopType.Yoyo);
        yield return new WaitForSeconds(1);

        list_tipsImage[2].DOColor(new Color32(188, 188, 188, 255), 0.1f).SetLoops(4, LoopType.Yoyo);
        yield return new WaitForSeconds(0.4f);
        GameManager.Instance.PlayEffect(audioClips[2]);
        UIMenuControl.Instance.PlayAudioTips.clip = audioClips[2];
        UIMenuControl.Instance.EnableKeKeSpeakAnim();
        yield return new WaitForSeconds(audioClips[2].length);
        UIMenuControl.Instance.DisableKeKeSpeakAnim();

        UIMenuControl.Instance.UiMaskImageState(false, false, false);
        LevelManager.Instance.IsPlaying = true;

    }
    private IEnumerator AnimState4()
    {
        Debug.Log("<<<<<<<<<<<<>>>>>>>>>>>>>>>>>>");

        // Fades out every tortoise image and hides each fx child 2 seconds later.
        SetFxState(false, -1);
        yield return new WaitForSeconds(1);

        _inputNumbers.gameObject.SetActive(false);
        yield return new WaitForSeconds(1);

        GameManager.Instance.PlayEffect(audioEffect[0]);
        UIMenuControl.Instance.SetSubmitState(false);
        // The panel is activated before its CanvasGroup fades to full alpha over 1.5 s, matched by
        // the next wait.
        _GameObjectInputGroup.SetActive(true);
        _ObjLast_CanvasGroup.DOFade(1f, 1.5f);
        yield return new WaitForSeconds(1.5f);

        GameManager.Instance.PlayEffect(audioClips[3]);
        UIMenuControl.Instance.PlayAudioTips.clip = audioClips[3];
        UIMenuControl.Instance.EnableKeKeSpeakAnim();
        yield return new WaitForSeconds(audioClips[3].length);
        UIMenuControl.Instance.DisableKeKeSpeakAnim();

        // After the narration the InputNumbers handlers are dropped and the direct-entry handlers
        // added, so later input is checked by CheckLastTask.
        _inputNumbers.DeleteCallBackFun();
        AddListenerSubmit();
        _inputNumbers.CallBack_CompleteOneInput -= CompleteOneTask;
        _inputNumbers.CallBack_OnWrongInput -= WrongInput;

        UIMenuControl.Instance.UiMaskImageState(false, false, false);
        LevelManager.Instance.IsPlaying = true;

        // Selects the first direct-entry field as the current target.
        OnInputClick(input_text[0].gameObject);
    }

    #endregion

    #region 直接填写相关

    private void CheckLastTask()
    {
        Debug.Log("hhahaxxx");
        // Only the current field is checked, by exact text against 4 - lastCompleteCount, so " 4"
        // or "04" counts as wrong.
        if (input_text[lastCompleteCount].text != (4 - lastCompleteCount).ToString())
        {
            // lastCompleteCount stays unchanged; ColorChange clears the field so the same field is
            // retried.
            OnWrongInput(lastCompleteCount);
            LevelManager.Instance.GetWrong("5的分解填写错误",string.Empty);
        }
        else
        {
            lastCompleteCount++;
            // The fourth correct entry (count 4) ends the level, so input_text needs at least four
            // fields.
            if (lastCompleteCount >= 4)
            {
                CompleteAll();
            }
            else
            {
                // The answered field stops taking raycasts so it cannot be reselected, then the
                // next field is shown and selected.
                input_text[lastCompleteCount - 1].transform.GetComponent<Image>().raycastTarget = false;
                input_text[lastCompleteCount].gameObject.SetActive(true);
                OnInputClick(input_text[lastCompleteCount].gameObject);
            }
        }

    }
    
    private void OnInputClick(GameObject _currentObj)
    {
        Debug.Log("Click...");
        // Reselecting the current field is ignored, so the sound and highlight swap happen only on
        // a change.
        if (_lastObj != _currentObj)
        {
            //音效
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2]);
            Image iamgeSelect = _currentObj.transform.Find("ImageSelect").GetComponent<Image>();
            if (_lastObj != null)
            {
                Image imageSelectLast = _lastObj.transform.Find("ImageSelect").GetComponent<Image>();
                imageSelectLast.enabled = false;
            }
            iamgeSelect.enabled = true;
            _lastObj = _currentObj;

            // Hands the selected field to UIMenuControl and clears its inputNumbers reference.
            UIMenuControl.Instance.CurrentInputObj = _currentObj;
            UIMenuControl.Instance.inputNumbers = null;
            Debug.Log("Select InpuField...");
        }
    }
    private void OnWrongInput(int _index)
    {
        StartCoroutine(ColorChange (_index));
    }
    /// <summary>
    /// Blinks the red marker twice over 0.6 s with the mask on, then waits out the rest of
    /// audioClips[5], so the field clears and the mask lifts when the clip ends; a 1.5 s clip gives
    /// 0.6 + 0.9 s.
    /// </summary>
    private IEnumerator ColorChange(int _index)
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2]);
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        GameManager.Instance.PlayEffect(audioClips[5]);
        image_wrong[_index].enabled = true;
        yield return new WaitForSeconds(0.15f);

        image_wrong[_index].enabled = false;
        yield return new WaitForSeconds(0.15f);

        image_wrong[_index].enabled = true;
        yield return new WaitForSeconds(0.15f);

        image_wrong[_index].enabled = false;
        yield return new WaitForSeconds(0.15f);

        yield return new WaitForSeconds(audioClips[5].length - 0.6f);
        input_text[_index].text = string.Empty;
        UIMenuControl.Instance.UiMaskImageState(false,false,false);
       
    }

    #endregion

    #region Input

    private void CompleteOneTask(int index)
    {
        Debug.Log(index +"   indexxxxx");
        // Passes the finished index to _inputNumbers before the next animation is chosen.
        _inputNumbers.IninListNumberInfo(index);
        taskCount++;
        // Index 1 starts state 2 and index 2 starts state 3; any other index only increments
        // taskCount.
        switch (index)
        {
            case 1:
                PlayAnim(2);
                OnSendRight(false);
                break;
            case 2:
                PlayAnim(3);
                OnSendRight(false);
                break;
        }
    }

    private void CompleteAllInpu()
    {
        // PlayAnim(4) unsubscribes this handler before starting the final phase.
        PlayAnim(4);
        OnSendRight(false);
    }

    private void WrongInput(int index)
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2]);
        UIMenuControl.Instance.UiMaskImageState(true, false, false);
        AudioClip wrongClip = audioClips[4];
        List<InputField> inputFieldTemp = _inputNumbers.List_nowNumberInfo1;
        // Clip 7 plays in two cases: in the first task, first field "2" with the second not "3";
        // in the third task, "3" and "2" with the third not "5". Every other wrong answer uses
        // clip 4.
        if ((taskCount == 0 && inputFieldTemp[0].text == "2" && inputFieldTemp[1].text != "3") ||
            (taskCount == 2 && inputFieldTemp[0].text == "3" && inputFieldTemp[1].text == "2" && inputFieldTemp[2].text != "5"))
        {
            wrongClip = audioClips[7];
        }
        GameManager.Instance.PlayEffect(wrongClip);
        // The mask lifts only after the chosen clip's length, so input stays blocked while it
        // plays.
        DOVirtual.DelayedCall(wrongClip.length, () =>
        {
            UIMenuControl.Instance.UiMaskImageState(false, false, false);
        });
    }
    #endregion

    private void CompleteGuide(bool isFirstGuide)
    {
        Debug.Log("isfrist guide:" + isFirstGuide);
        // Applies the (true, true, false) mask once, on the first notification with isFirstGuide
        // true; later ones only log.
        if (isFirstGuide && isFirstTemp)
        {
            isFirstTemp = false;
            UIMenuControl.Instance.UiMaskImageState(true, true, false);
        }
    }
   
    private void CompleteAll()
    {
        OnSendRight(true);
        LevelManager.Instance.GameOver(true);
    }

    /// <summary>
    /// Searches input_text in order for the first empty field; since later fields stay empty until
    /// earlier ones are correct, this is the field being worked on. With every field filled, the
    /// guide points at submit instead.
    /// </summary>
    private void GuideLastInput(Transform finger, bool isFirst)
    {
        transTemp = null;
        for (int i = 0; i < input_text.Count; i++)
        {
            if (string.IsNullOrEmpty(input_text[i].text))
            {
                transTemp = input_text[i];
                break;
            }
        }
        if (transTemp != null)
        {
            list_inputField.Clear();
            list_inputField.Add(transTemp);
            UIMenuControl.Instance.OnFingerNumHint(list_inputField, isFirst);
        }
        else
        {
            UIMenuControl.Instance.PlayerGuideSubmitBtn();
        }
    }
}
