/*
 * Runs the in-level menu overlay. Init reads the selected world's JSON to set Is_1b, finds child
 * UI objects by fixed paths, and wires button listeners. Clicks play a shared effect and raise the
 * public events, while the number keyboard types into the InputField chosen through inputNumbers
 * or CurrentInputObj. Update counts idle time to freeze Time.timeScale after 30 s and to flag a
 * submit hint after 5 s. Guide methods animate one shared finger image with DOTween behind the
 * mask and report through CallBack_OnCompleteOneGuide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using GameFramework.GameObjects.Components;
using LitJson;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.Preferences;
using System;

public partial class UIMenuControl : SingleFrameworkWithPrefab<UIMenuControl>
{
    public bool not_tyke = true;
    /// <summary>
    /// The button handlers below raise these events. Each one is null-checked before it is invoked,
    /// so an event with no subscriber is simply skipped.
    /// </summary>
    public event Action CallBack_Submit;
    public event Action CallBack_Voice;
    public event Action CallBack_FinishTipVoice;
    public event Action CallBack_InputNumber;
    public event Action CallBack_Delete;
    public event Action CallBack_DeleteUnUseInput;
    public event Action CallBack_EndGame;

    /// <summary>
    /// A plain delegate field, not an event, so any caller may replace it outright. It receives the
    /// finger transform and whether the guide is the automatic first one: OnBtnHelpOnClick passes
    /// false, and AutoPlayGuide passes its own flag.
    /// </summary>
    public Action<Transform, bool> CallBack_Help;

    /// <summary>
    /// Set by SetOtherKeyBoard. FindeTransform also reads these two fields, so a keyboard
    /// registered before Init is honoured there.
    /// </summary>
    private bool isUseOtherKeyBoard;
    private Transform transNowKeyBoard;

    /// <summary>
    /// Seconds of idle time before Update freezes the game. Idle time only accrues while
    /// uiBtnCtrl.isCanPause is true.
    /// </summary>
    private float pauseTime = 30f;
    /// <summary>
    /// Grows in Update while no button is held. RestTime resets it on every press and whenever the
    /// continue button is used.
    /// </summary>
    private float noPlayAnyTime;
    private bool isRunPauseTime;
    /// <summary>
    /// Set by PlayKeKeGoodJob so that Update's idle logic stops during the good-job animation.
    /// OnEnable clears it, and so does the end of a good job that is not a game over.
    /// </summary>
    private bool isGameOverPause;
    /// <summary>
    /// Counts up to submitGuideTime (5 s) of no press, then raises isCanSubmitGuide.
    /// PlayerGuideSubmitBtn reads that flag to decide whether to add its voice tip.
    /// </summary>
    private float noSubmitTime;
    private float submitGuideTime = 5f;
    private bool isCanSubmitGuide;
    /// <summary>
    /// Guards PlayerGuideSubmitBtn against a second start until every completion path of its tween
    /// clears the flag again.
    /// </summary>
    private bool isBeginSubmitGuide;
    /// <summary>
    /// PlayerPrefs key that counts how many times the submit voice tip has played. The count
    /// persists across sessions and is capped at 5 in PlayerGuideSubmitBtn.
    /// </summary>
    private string _key_SubmitCount = "_mmKey_SubmitCount";
    private int _value_submitCount;
    private int lastAudioTipsIndex;
    /// <summary>
    /// The delayed call that ends the current tips voice. PlayAndDelayStopTipsAudio completes it
    /// before starting a new voice, so the old voice's cleanup runs first.
    /// </summary>
    private Tween playAudioTip;
    /// <summary>
    /// Play button from the Btn_Pause2Game prefab. While it is still null, SetTimePause only
    /// changes Time.timeScale.
    /// </summary>
    private Button btn_Play;

    #region UI组件

    /// <summary>
    /// Update does nothing while this is null. PlayerGuideSubmitBtn and PlayKeKeGoodJob also check
    /// it before use.
    /// </summary>
    [HideInInspector]
    public UIBtnControl uiBtnCtrl;

    /// <summary>
    /// These path constants are relative to this transform and are resolved with transform.Find in
    /// FindeTransform. If a prefab child is renamed, Find returns null and the following
    /// GetComponent call throws.
    /// </summary>
    private Button _Btn_Back;
    private const string _str_Btn_Back = "Btn_Back";
    private Button _Btn_Voice;
    private const string _str_Btn_Voice = "Btn_Voice";
    /// <summary>
    /// Note that this field is looked up through _str_Btn_Help.
    /// </summary>
    private Button _Btn_Guide;
    private const string _str_Btn_Help = "Btn_Help";
    private Transform _Trans_imageFinger;
    /// <summary>
    /// The finger image starts under Btn_Help. SetFingerActiveOnGuide reparents it, and the guide
    /// button is its default parent.
    /// </summary>
    private const string _str_Image_GuideTip = "Btn_Help/Image_Tip";

    private Button _Btn_Submit;
    private const string _str_Btn_Submit = "Btn_Submit";
    /// <summary>
    /// Optional: FindeTransform assigns it only when the prefab has a Btn_Submit_1b child.
    /// </summary>
    private Button _Btn_Submit_1b;
    private const string _str_Btn_Submit_1b = "Btn_Submit_1b";

    /// <summary>
    /// Returns the 1b button only when Is_1b is set and that button exists, otherwise the regular
    /// one. Init sets Is_1b before FindeTransform and AddListenerForBtn run, so the listener and
    /// _Image_BtnSubmit attach to whichever button this picks at that moment.
    /// </summary>
    public Button Btn_Submit
    {
        get
        {
            if (Is_1b && _Btn_Submit_1b != null)
                return _Btn_Submit_1b;
            else
                return _Btn_Submit;
        }
    }

    /// <summary>
    /// Image of the current submit button. PlayerGuideSubmitBtn tints it with tipColor, and
    /// SetOtherSubmitBtn refreshes it.
    /// </summary>
    private Image _Image_BtnSubmit;

    /// <summary>
    /// Default keyboard. SetOtherKeyBoard treats every child except the last as a key that types
    /// its own name.
    /// </summary>
    private Transform _Trans_NumKeyboard;
    private const string _str_Trans_NumKeyboard = "NumKeyboard";

    private Button _Btn_DeleteInput;
    private const string _str_Btn_DeleteInput = "NumKeyboard/Delete";

    private const string _str_scoreGroup = "ScoreGroup";
    private Text _worldScore;
    private const string _str_worldScore = "ScoreGroup/Score";


    private Animator _anim_keke;
    private const string _str_anim_keke = "SpeakAnim/kekeAnim";
    /// <summary>
    /// When present, _isUseNewKeKe is set, and the speak methods and Guide toggle this object
    /// instead of the _anim_keke animator.
    /// </summary>
    private Transform _anim_keke_new;
    private const string _str_new_SpineKeKe = "SpeakAnim/kekeAnim_new";
    private bool _isUseNewKeKe = false;
    private Animator _anim_qiqi;
    private const string _str_anim_qiqi = "SpeakAnim/QiQiTalk";
    private Animator _anim_yangyang;
    private const string _str_anim_yangyang = "SpeakAnim/YangYangTalk";

    /// <summary>
    /// Mask overlay. While it is active, Update skips idle counting. Child 0 is the limit icon, and
    /// Guide uses children 1 and 2.
    /// </summary>
    private Transform _Trans_Mask;
    private const string _str_Image_Mask = "Image_Mask";
    private Transform _Trans_LimitIcon;
    private Image _Image_LimitIcon;

    /// <summary>
    /// Its colour switches between colorLimit and colorNormal in UiMaskImageState.
    /// </summary>
    private Image _Image_maskPanel;

    /// <summary>
    /// Shown by Update when the idle pause fires. Clicking it calls OnContinueGameClick(false).
    /// </summary>
    private Button _Btn_ContinueGmae;
    private const string _str_Btn_ContinueGame = "Btn_ContinueGame";

    /// <summary>
    /// Voice for game tips. UiMaskImageState will not hide the mask while this source is playing.
    /// </summary>
    private AudioSource _playAudioTips;
    private const string _str_kekeAudioTips = "Btn_Voice/kekeAudio";
    public AudioSource PlayAudioTips
    {
        get
        {
            return _playAudioTips;
        }
        set
        {
            _playAudioTips = value;
        }
    }

    private AudioSource _kekeAudioErrorTip;
    private const string _str_kekeAudioErrorTip = "ErrorAudio";
    /// <summary>
    /// _errorAudioTalk comes from SetWrongAudioClip. _tipsAudioTalk is the last entry given to
    /// PlayAudioTipsVoice, and the voice button uses it to pick the talking NPC.
    /// </summary>
    private AudioTalk _errorAudioTalk;
    private AudioTalk _tipsAudioTalk;

    /// <summary>
    /// Chooses which speak animation EnableKeKeSpeakAnim and DisableKeKeSpeakAnim toggle.
    /// </summary>
    private TalkNpc _nowTalkNpc;

    /// <summary>
    /// Quit-confirmation panel that the back button opens.
    /// </summary>
    private Transform _trans_BackPanel;
    private const string _str_trans_BackPanel = "BackPanel";
    private Button _Btn_CancleQuit;
    private const string _str_Btn_CancleQuit = "BackPanel/Image/Btn_Cancle";
    private Button _Btn_OkQuit;
    private const string _str_Btn_OkQuit = "BackPanel/Image/Btn_Ok";
    private Button _Btn_ClosePanel;
    private const string _str_Btn_ClosePanel = "BackPanel/Image/Btn_Close";

    /// <summary>
    /// Old animator-based variant of the good-job character. It is used only when KeKeGoodJob_new
    /// is absent.
    /// </summary>
    private Transform _kekeGoodJob;
    private const string _str_kekeGoodJob = "KeKeGoodJob";
    private Animator _kekeAnim;
    /// <summary>
    /// Preferred good-job variant. Child 0 carries the SkeletonGraphic, child 1 marks the target
    /// position and child 2 the reset position.
    /// </summary>
    private Transform _kekeGoodJob_new;
    private const string _str_kekeGoodJob_new = "KeKeGoodJob_new";
    private Spine.Unity.SkeletonGraphic _kekeSpine;
    private bool _isUseNewGoodJob = false;

    /// <summary>
    /// Parent for the task-light instances that AddLight clones from the Image_obj template.
    /// </summary>
    private Transform _trans_taskNumTip;
    private const string _str_trans_taskNumTip = "TaskNumTip/taskLayout";
    private const string _str_obj_taskLight = "TaskNumTip/Image_obj";
    #endregion

    /// <summary>
    /// Keyboard actually in use, either the default or the one registered by SetOtherKeyBoard. The
    /// guides, SetKeyBoardState and SetKeyboardItem all act on it.
    /// </summary>
    private Transform _nowNumKeyBoard;

    /// <summary>
    /// Target field for keyboard input when inputNumbers is null.
    /// </summary>
    public GameObject CurrentInputObj
    {
        get
        {
            return _currentInputObj;
        }
        set
        {
            _currentInputObj = value;
        }
    }

    public Transform Trans_NumKeyboard
    {
        get
        {
            return _Trans_NumKeyboard;
        }
        set
        {
            _Trans_NumKeyboard = value;
        }
    }

    public Transform Trans_GuideFinger
    {
        get
        {
            return _Trans_imageFinger;
        }
    }
    public TalkNpc NowTalkNpc
    {
        get
        {
            return _nowTalkNpc;
        }
        set
        {
            _nowTalkNpc = value;
        }
    }

    /// <summary>
    /// When set, number and delete keys act on its _lastObj instead of CurrentInputObj.
    /// </summary>
    [HideInInspector]
    public InputNumbers inputNumbers;

    /// <summary>
    /// Last state passed to SetUIBtnState. ShowUI and SetKeyboardItem reapply its flags.
    /// </summary>
    public BtnState _thisUIMenuBtnStyle;

    public BtnState ThisUIMenuBtnStyle
    {
        get
        {
            return _thisUIMenuBtnStyle;
        }
        set
        {
            _thisUIMenuBtnStyle = value;
        }
    }

    public Transform Trans_Mask
    {
        get
        {
            return _Trans_Mask;
        }
    }

    public bool IsCanSubmitGuide
    {
        get
        {
            return isCanSubmitGuide;
        }
    }
    public bool IsBeginSubmitGuide
    {
        get
        {
            return isBeginSubmitGuide;
        }
    }

    /// <summary>
    /// The Is_1b rules below depend on price, number and card_inherit. price 1 with number 10 gives
    /// false, price 1 with number 50 gives true, price 44 gives true, and price 27 gives true only
    /// when card_inherit is 0. Any other price leaves Is_1b at its current value.
    /// </summary>
    public override void Init()
    {
        CustomWorld nowWorld = GameManager.Instance.Worlds.Selected as CustomWorld;
        // A teacher's lesson names its world's data; a student's lesson is the selected world of the class.
        LitJson.JsonData data = DataManager.Instance.currworlddata ?? DataManager.Instance.WorldsData_ById[nowWorld.id].worldData;
        int price = data["price"].GetValue<int>();
        int number = data["number"].GetValue<int>();
        int cardinherit = data["card_inherit"].GetValue<int>();
        if (price == 1 && number < 46)
        {
            Is_1b = false;
        }
        if (price == 1 && number >= 46)
        {
            Is_1b = true;
        }
        if (price == 44)
        {
            Is_1b = true;
        }
        if (price == 27)
        {
            if (cardinherit != 0)
                Is_1b = false;
            else
                Is_1b = true;
        }
        // The rest of Init needs Is_1b decided first, because FindeTransform and AddListenerForBtn
        // bind to the button that Btn_Submit returns.
        U.L("---------", Is_1b);
        #region 完全替换
        FindeTransform();
        AddListenerForBtn();
        #endregion
    }

    private void Start()
    {
        // Pulses the limit icon between its current scale and 1.1 in 1 s legs. The loop never ends
        // on its own.
        _Trans_LimitIcon.DOScale(Vector3.one * 1.1f, 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        // Shows the selected world's score total in the ScoreGroup text.
        SetLevelEnergy();
    }

    /// <summary>
    /// Clears the game-over flag and restores Time.timeScale to 1, so a re-enabled menu starts
    /// unfrozen.
    /// </summary>
    void OnEnable()
    {
        isGameOverPause = false;
        SetTimePause(false);
        U.Log("isGameOverPause:     " + isGameOverPause);
        if (WorldNameBroadcastUI.isSimpleShow())
        {
            WorldNameBroadcastUI.Instance.RemoveTheCover();
        }
    }

    /// <summary>
    /// Restores Time.timeScale when the menu is disabled, so an idle pause does not leak out of it.
    /// </summary>
    private void OnDisable()
    {
        SetTimePause(false);
    }

    /// <summary>
    /// Holding the mouse button resets both timers every frame. Counting starts only on the release
    /// frame, where GetMouseButton is already false and the else branch runs. isRunPauseTime starts
    /// false, so nothing counts before the first release.
    /// </summary>
    private void Update()
    {
        #region 超时发起再次引导

        if (isGameOverPause || uiBtnCtrl == null)
            return;
        if (Input.GetMouseButton(0))
        {
            isRunPauseTime = false;
            isCanSubmitGuide = false;
            noSubmitTime = 0;
            RestTime();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isRunPauseTime = true;
        }
        // An active mask means a guide or voice is running, so idle time is not counted then.
        if (_Trans_Mask.gameObject.activeSelf)
        {
            return;
        }
        if (isRunPauseTime)
        {
            if (uiBtnCtrl.isCanPause)
            {
                // Time.deltaTime is scaled, so once timeScale is 0 these counters stop until play
                // resumes.
                noPlayAnyTime += Time.deltaTime;
            }
            if (!isCanSubmitGuide)
            {
                noSubmitTime += Time.deltaTime;
            }
            // Example: 5.1 s after release, noSubmitTime goes back to 0 and isCanSubmitGuide
            // becomes true. The flag stays true until the next press or until the submit guide
            // finishes.
            if (isCanSubmitGuide == false && noSubmitTime > submitGuideTime)
            {
                noSubmitTime = 0;
                isCanSubmitGuide = true;
            }
            // Once past 30 s, this sets timeScale to 0 on every frame, because noPlayAnyTime is
            // only reset by a press or by OnContinueGameClick.
            if (noPlayAnyTime > pauseTime)
            {
                #region  暂停游戏
                Time.timeScale = 0;
                _Btn_ContinueGmae.gameObject.SetActive(true);
                #endregion
            }
        }
        #endregion
    }

    /// <summary>
    /// Every required child is found by path. The 1b submit button, both good-job variants and
    /// kekeAnim_new are optional and only set flags or fields when present. Binding the submit
    /// image through Btn_Submit makes it depend on Is_1b.
    /// </summary>
    private new void FindeTransform()
    {
        #region 顶部和底部交互按钮
        _Btn_Back = transform.Find(_str_Btn_Back).GetComponent<Button>();
        _Btn_Voice = transform.Find(_str_Btn_Voice).GetComponent<Button>();
        _Btn_Guide = transform.Find(_str_Btn_Help).GetComponent<Button>();

        _Btn_Submit = transform.Find(_str_Btn_Submit).GetComponent<Button>();
        var others = transform.Find(_str_Btn_Submit_1b);
        // Uses Unity's implicit bool conversion, which is false for a missing Transform.
        if (others)
        {
            _Btn_Submit_1b = others.GetComponent<Button>();
        }
        _Image_BtnSubmit = Btn_Submit.GetComponent<Image>();

        _Trans_NumKeyboard = transform.Find(_str_Trans_NumKeyboard);
        _Btn_DeleteInput = transform.Find(_str_Btn_DeleteInput).GetComponent<Button>();

        _playAudioTips = transform.Find(_str_kekeAudioTips).GetComponent<AudioSource>();

        _scoreGroupObj = transform.Find(_str_scoreGroup).gameObject;
        _worldScore = transform.Find(_str_worldScore).GetComponent<Text>();
        _anim_keke = transform.Find(_str_anim_keke).GetComponent<Animator>();
        _anim_keke_new = transform.Find(_str_new_SpineKeKe);

        _Trans_Mask = transform.Find(_str_Image_Mask);
        // The limit icon is the mask's first child, so the mask's child order must keep it at
        // index 0.
        _Trans_LimitIcon = _Trans_Mask.GetChild(0);
        _Image_LimitIcon = _Trans_LimitIcon.GetComponent<Image>();

        _Image_maskPanel = _Trans_Mask.GetComponent<Image>();

        _Btn_ContinueGmae = transform.Find(_str_Btn_ContinueGame).GetComponent<Button>();

        _Trans_imageFinger = transform.Find(_str_Image_GuideTip);

        _kekeAudioErrorTip = transform.Find(_str_kekeAudioErrorTip).GetComponent<AudioSource>();

        _trans_taskNumTip = transform.Find(_str_trans_taskNumTip);
        _obj_TaskLight = transform.Find(_str_obj_taskLight).gameObject;

        #endregion

        _trans_BackPanel = transform.Find(_str_trans_BackPanel);
        _Btn_CancleQuit = transform.Find(_str_Btn_CancleQuit).GetComponent<Button>();
        _Btn_OkQuit = transform.Find(_str_Btn_OkQuit).GetComponent<Button>();
        _Btn_ClosePanel = transform.Find(_str_Btn_ClosePanel).GetComponent<Button>();

        // The spine variant wins when both exist. The animator variant is looked up only in the
        // else branch.
        _kekeGoodJob_new = transform.Find(_str_kekeGoodJob_new);
        if (_kekeGoodJob_new != null)
        {
            _kekeSpine = _kekeGoodJob_new.GetChild(0).GetComponent<Spine.Unity.SkeletonGraphic>();
            _isUseNewGoodJob = true;
        }
        else
        {
            _kekeGoodJob = transform.Find(_str_kekeGoodJob);
            if (_kekeGoodJob != null)
            {
                _kekeAnim = _kekeGoodJob.GetChild(0).GetComponent<Animator>();
            }
        }
        if (_anim_keke_new != null)
        {
            _isUseNewKeKe = true;
        }

        // Picks a custom keyboard only if SetOtherKeyBoard registered one before Init; otherwise
        // it uses the default NumKeyboard.
        if (isUseOtherKeyBoard && transNowKeyBoard != null)
        {
            _nowNumKeyBoard = transNowKeyBoard;
        }
        else
        {
            _nowNumKeyBoard = _Trans_NumKeyboard;
        }
        // Hidden at start. ShowUI re-enables it as the parent of _worldScore.
        _scoreGroupObj.SetActive(false);
        AddBtnKit();
    }

    /// <summary>
    /// Makes sure a child named Btn_Kit exists, adding an empty one as the last sibling when the
    /// prefab lacks it.
    /// </summary>
    private void AddBtnKit()
    {
        var obj = transform.Find("Btn_Kit");
        if (obj == null)
        {
            var btnKit = Instantiate<GameObject>(new GameObject());
            btnKit.transform.SetParent(this.transform);
            btnKit.transform.SetAsLastSibling();
            btnKit.name = "Btn_Kit";
        }
    }
    /// <summary>
    /// Btn_Cancle and Btn_Close run OnBtnOkQuitClick, which only hides the panel. Btn_Ok runs
    /// OnBtnOkCancleQuitClick, which leaves for Teacher_Hall.
    /// </summary>
    private void AddListenerForBtn()
    {
        _Btn_Back.onClick.AddListener(OnBtnBackOnClick);
        _Btn_Voice.onClick.AddListener(OnBtnVoiceOnClick);
        _Btn_Guide.onClick.AddListener(OnBtnHelpOnClick);

        Btn_Submit.onClick.AddListener(OnBtnSubmitOnClick);

        _Btn_CancleQuit.onClick.AddListener(OnBtnOkQuitClick);
        _Btn_OkQuit.onClick.AddListener(OnBtnOkCancleQuitClick);
        _Btn_ClosePanel.onClick.AddListener(OnBtnOkQuitClick);

        // Passes false, so this click resumes time, hides the button and resets the idle timer.
        _Btn_ContinueGmae.onClick.AddListener(()=> { OnContinueGameClick(false); });

        // The pause overlay is created here, once all the other listeners are in place.
        AddBtnPauseToUi();
    }

    /// <summary>
    /// Swaps in a caller-supplied submit button. The old one loses all its listeners and is hidden.
    /// A null transform, or one without a Button, changes nothing. The replaced field is the one
    /// Btn_Submit would return, so the property keeps pointing at the new button.
    /// </summary>
    public void SetOtherSubmitBtn(Transform _transOtherSubmit)
    {
        if (_transOtherSubmit != null)
        {
            var temp = _transOtherSubmit.GetComponent<Button>();
            if (temp != null)
            {
                Btn_Submit.onClick.RemoveAllListeners();
                Btn_Submit.gameObject.SetActive(false);

                if (Is_1b && _Btn_Submit_1b != null)
                {
                    _Btn_Submit_1b = temp;
                }
                else
                {
                    _Btn_Submit = temp;
                }
                // Refreshed so that PlayerGuideSubmitBtn tints the new button's Image.
                _Image_BtnSubmit = Btn_Submit.transform.GetComponent<Image>();
                Btn_Submit.onClick.AddListener(OnBtnSubmitOnClick);
            }
        }
    }

    /// <summary>
    /// Selects the active keyboard and rewires its keys. Every child except the last gets
    /// OnNumberClick, after its old listeners are removed so repeated calls do not stack. If isUse
    /// is true but keyBoard is null, the default keyboard becomes active but no keys are wired.
    /// </summary>
    public void SetOtherKeyBoard(bool isUse, Transform keyBoard)
    {
        isUseOtherKeyBoard = isUse;
        transNowKeyBoard = keyBoard;

        if (isUseOtherKeyBoard && transNowKeyBoard != null)
        {
            _nowNumKeyBoard = transNowKeyBoard;
        }
        else
        {
            _nowNumKeyBoard = _Trans_NumKeyboard;
        }
        if (isUseOtherKeyBoard)
        {
            if (transNowKeyBoard != null)
            {
                Button btn;
                var childCount = transNowKeyBoard.childCount;
                // Each of these children must carry a Button. OnNumberClick types the selected
                // object's name, so key names must be the characters to type.
                for (int i = 0; i < childCount - 1; i++)
                {
                    btn = transNowKeyBoard.GetChild(i).GetComponent<Button>();
                    btn.onClick.RemoveAllListeners();
                    btn.onClick.AddListener(OnNumberClick);
                }
                // The last child of a custom keyboard acts as its delete key.
                transNowKeyBoard.GetChild(childCount - 1).GetComponent<Button>().onClick.AddListener(OnNumberDeleteClick);
            }
        }
        else
        {
            Button btn;
            for (int i = 0; i < _Trans_NumKeyboard.childCount - 1; i++)
            {
                btn = _Trans_NumKeyboard.GetChild(i).GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(OnNumberClick);
            }
            // The default keyboard's delete key is reached through the NumKeyboard/Delete path
            // rather than by child index.
            _Btn_DeleteInput.onClick.RemoveAllListeners();
            _Btn_DeleteInput.onClick.AddListener(OnNumberDeleteClick);
        }
        // In 1b mode, the "=", "-" and "+" keys are hidden and the keyboard is laid out again.
        if (Is_1b)
        {
            SetKeyboardItem(new string[] { "=", "-", "+" });
        }
    }

    private void SetMenuStyle()
    {
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    public void SetUIBtnState(BtnState btnState)
    {
        // Stored so that ShowUI and SetKeyboardItem can reapply the same flags later.
        _thisUIMenuBtnStyle = btnState;
        SetVoiceState(btnState.isShowVoice);
        SetGuideState(btnState.isShowGuide);
        SetKeyBoardState(btnState.isShowKeyBoard);
        SetSubmitState(btnState.isShowSubmit);
    }

    public void SetVoiceState(bool isShow)
    {
        _Btn_Voice.gameObject.SetActive(isShow);
    }
    public void SetGuideState(bool isShow)
    {
        _Btn_Guide.gameObject.SetActive(isShow);
    }
    /// <summary>
    /// Acts on whichever keyboard is current, so call SetOtherKeyBoard first when using a custom
    /// one.
    /// </summary>
    public void SetKeyBoardState(bool isShow)
    {
        _nowNumKeyBoard.gameObject.SetActive(isShow);
    }
    public void SetSubmitState(bool isShow)
    {
        Btn_Submit.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// true freezes time and shows the play button; false resumes. Both cases hide the continue
    /// button and reset the idle timer.
    /// </summary>
    private void OnContinueGameClick(bool isPause)
    {
        SetTimePause(isPause);
        _Btn_ContinueGmae.gameObject.SetActive(false);
        RestTime();
    }

    private void RestTime()
    {
        noPlayAnyTime = 0;
    }
    private void SetLevelEnergy()
    {
        // Shows LevelScoreCountTotal, or LevelMonsterScoreCountTotal when the selected level is a
        // monster level.
        float scoreInt = GameManager.Instance.Worlds.Selected.LevelScoreCountTotal;
        if (GameManager.Instance.Worlds.Selected.Levels.Selected.ismonster)
        {
            scoreInt = GameManager.Instance.Worlds.Selected.LevelMonsterScoreCountTotal;
        }
        _worldScore.text = scoreInt.ToString();
    }

    private void OnBtnBackOnClick()
    {
        // Opens the confirm panel. list_EffectsAudio[2] is the effect that every button handler
        // here plays.
        _trans_BackPanel.gameObject.SetActive(true);
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
    }
    private void OnBtnOkQuitClick()
    {
        _trans_BackPanel.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
        // Besides closing the panel, this sets the background music volume to 0.
        GameManager.Instance.BackGroundAudioVolume = 0;
    }

    private void OnBtnOkCancleQuitClick()
    {
        // Time.timeScale persists across scene loads, so it is reset here before leaving.
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        _trans_BackPanel.gameObject.SetActive(false);

        // isPartToWorld is set only for a nonzero class type that has been bought.
        if (HomeCourseDataManger.Instance.curr_class_type != 0)
        {
            if (HomeCourseDataManger.Instance.curr_class_isbuy)
            {
                GlobalFunManager.isPartToWorld = true;
            }
        }

        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);

        ToolKit.nextSceneName("Teacher_Hall");
    }

    /// <summary>
    /// Only plays the click effect and raises CallBack_Submit; all checking of the answer is left
    /// to subscribers.
    /// </summary>
    private void OnBtnSubmitOnClick()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
        if (CallBack_Submit != null)
        {
            CallBack_Submit();
        }
    }
    /// <summary>
    /// Decided in Init from the world's price data. Btn_Submit, SetOtherKeyBoard and
    /// SetKeyboardItem branch on it.
    /// </summary>
    [HideInInspector]
    public bool Is_1b = false;
    private void OnBtnVoiceOnClick()
    {
        Debug.Log("xxxxVoicecccccc.........");
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);

        // An index outside GameTipsTalk keeps the clip already loaded, for example one set by
        // PlayAudioTipsVoice. For instance, -1 replays the last tip.
        voiceIndexTemp = uiBtnCtrl.audioTipsIndexOfGameTips;
        if (voiceIndexTemp >= 0 && voiceIndexTemp < uiBtnCtrl.GameTipsTalk.Length)
        {
            _playAudioTips.clip = uiBtnCtrl.GameTipsTalk[voiceIndexTemp].audioClipTips;
        }
        // Does not restart a voice that is already playing. The NPC comes from the last AudioTalk
        // given to PlayAudioTipsVoice, or defaults to keke.
        if (_playAudioTips.clip != null && !_playAudioTips.isPlaying)
        {
            if (_tipsAudioTalk != null)
            {
                _nowTalkNpc = _tipsAudioTalk.talkNpc;
            }
            else
            {
                _nowTalkNpc = TalkNpc.keke;
            }
            PlayAndDelayStopTipsAudio();
        }
        // Fires on every tap, whether or not a voice started.
        if (CallBack_Voice != null)
        {
            CallBack_Voice();
        }
    }

    private void OnBtnHelpOnClick()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
        if (CallBack_Help != null)
        {
            // false marks this as a guide the user asked for, unlike the automatic first guide.
            CallBack_Help(_Trans_imageFinger, false);
        }
    }

    /// <summary>
    /// Completing the previous delayed call runs its cleanup at once. The new voice's delayed call
    /// stops the clip before UiMaskImageState(false), because that method refuses to hide while the
    /// source is playing. Example: a 3.2 s clip ends its cleanup at 3.3 s.
    /// </summary>
    private void PlayAndDelayStopTipsAudio()
    {
        playAudioTip.Complete();
        UiMaskImageState(true);
        EnableKeKeSpeakAnim();
        _playAudioTips.Play();
        Debug.Log("暂停游戏时间！");
        // Level play is suspended while the voice runs; the delayed callback sets it back to true.
        LevelManager.Instance.IsPlaying = false;
        float timeDelay = _playAudioTips.clip.length;
        playAudioTip = DOVirtual.DelayedCall(timeDelay + 0.1f, () =>
        {
            if (_playAudioTips.clip != null)
            {
                DisableKeKeSpeakAnim();
            }
            LevelManager.Instance.IsPlaying = true;
            Debug.Log("恢复游戏时间！");
            _playAudioTips.Stop();
            UiMaskImageState(false);
        });
    }

    /// <summary>
    /// Raised when a guide animation ends, carrying the first-guide flag the guide was started
    /// with.
    /// </summary>
    public event Action<bool> CallBack_OnCompleteOneGuide;

    /// <summary>
    /// Moves fingerParent itself. The finger is reparented under it at local zero, so it rides
    /// along. Each yoyo loop is one leg of 0.8 s. Example: a first guide with loopCount 2 gives 4
    /// legs, two round trips, 3.2 s, ending back at the start.
    /// </summary>
    public void PlayerGuideMoveWithParent(Transform fingerParent, Transform moveTarget, bool isFirstGuide, int loopCount = 2, bool isHideMask = true)
    {
        UiMaskImageState(true);
        Debug.Log("移动引导.......");
        SetFingerActiveOnGuide(true, fingerParent);
        int loopTimes = 2;
        if (isFirstGuide)
        {
            loopTimes = 2 * loopCount;
        }
        fingerParent.DOMove(moveTarget.position, 0.8f).SetLoops(loopTimes, LoopType.Yoyo).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            SetFingerActiveOnGuide(false);
            // The mask stays up while a tips voice is still playing, or when the caller passes
            // isHideMask false.
            if (!_playAudioTips.isPlaying && isHideMask)
            {
                UiMaskImageState(false);
            }
            if (CallBack_OnCompleteOneGuide != null)
            {
                CallBack_OnCompleteOneGuide(isFirstGuide);
            }
        });
    }

    /// <summary>
    /// A non-null moveTargets takes precedence over moveTarget. Example with two targets: move 0 to
    /// 0.5 s, squeeze 0.5 to 1.1 s, move 1.1 to 1.4 s, squeeze 1.4 to 2.0 s. The targets pulse at
    /// 0.5 s and 1.4 s, the moments the finger arrives. The sequence is returned so the caller can
    /// kill or chain it.
    /// </summary>
    public Sequence PlayerGuideMoveTarget(Transform moveTarget, bool isFirst, Transform[] moveTargets = null)
    {
        UiMaskImageState(true);
        SetFingerActiveOnGuide(true);
        Debug.Log("移动引导2....");

        float delayTime = 0;
        if (moveTarget != null && moveTargets == null)
        {
            moveTargets = new Transform[]{ moveTarget };
        }
        float delayTimeLoop = 0;
        Sequence tempSeq = DOTween.Sequence();
        for (int i = 0; i < moveTargets.Length; i++)
        {
            int tempIndex = i;
            if (tempIndex == 0)
            {
                delayTime = 0.5f;
            }
            else
            {
                delayTime = 0.3f;
            }
            // delayTimeLoop tracks when the finger reaches target i, so the inserted target pulse
            // lines up with the appended finger move.
            delayTimeLoop += delayTime;
            tempSeq.Append(_Trans_imageFinger.DOMove(moveTargets[tempIndex].position, delayTime).SetEase(Ease.InOutSine).OnComplete(
                () =>
                {
                    // delayTime is declared outside the loop, so each callback reads its final
                    // value: 0.5 s with one target, 0.3 s with more.
                    DOVirtual.DelayedCall(delayTime, () =>
                    {
                        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
                    });
                }));
            tempSeq.Append(_Trans_imageFinger.DOScale(Vector3.one * 0.8f, 0.3f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutBack));
            tempSeq.Insert(delayTimeLoop, moveTargets[tempIndex].DOScale(Vector3.one * 1.2f, 0.3f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutBack));
            // 0.6 s is the finger squeeze: a 0.3 s leg looped twice.
            delayTimeLoop += 0.6f;
        }

        tempSeq.OnComplete(
        () =>
        {
            if (CallBack_OnCompleteOneGuide != null)
            {
                CallBack_OnCompleteOneGuide(isFirst);
            }
            SetFingerActiveOnGuide(false);
            UiMaskImageState(false);
        });
        return tempSeq;
    }

    /// <summary>
    /// Squashes Y to 0.85 in four 0.2 s legs (0.8 s), so it ends at the original height. This
    /// method does not hide the finger when it finishes.
    /// </summary>
    public void PlayerGuideScale(Transform transFingerTemp, bool isFirstGuide)
    {
        UiMaskImageState(true);
        Debug.Log("大小缩放引导......");
        SetFingerActiveOnGuide(true, transFingerTemp);
        transFingerTemp.DOScaleY(0.85f, 0.2f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (!_playAudioTips.isPlaying)
            {
                UiMaskImageState(false);
            }
            if (CallBack_OnCompleteOneGuide != null)
            {
                CallBack_OnCompleteOneGuide(isFirstGuide);
            }
        });

    }

    /// <summary>
    /// Skips when the submit button is hidden or this guide is already running. DOComplete jumps
    /// any running scale or colour tweens to their end, so the new pulses start from settled
    /// values. Both pulses run four 0.3 s legs (1.2 s).
    /// </summary>
    public void PlayerGuideSubmitBtn()
    {
        if (!Btn_Submit.gameObject.activeSelf || isBeginSubmitGuide)
            return;
        isBeginSubmitGuide = true;
        _Image_BtnSubmit.DOComplete();
        _Image_BtnSubmit.transform.DOComplete();
        UiMaskImageState(true);
        Debug.Log("UI提交按钮引导..." + Btn_Submit.gameObject.name);
        SetFingerActiveOnGuide(isShowFinger: true, hintParent: Btn_Submit.transform);
        DOVirtual.DelayedCall(.9f, () => {
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
        });
        _Image_BtnSubmit.transform.DOScale(Vector3.one * 0.85f, 0.3f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.InOutBack);
        _Image_BtnSubmit.DOColor(tipColor, 0.3f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.Linear).OnComplete(() =>
        {
            // The voice tip needs the idle flag plus uiBtnCtrl.isNewUIBtnCtrl. That flag is
            // consumed here, so the voice plays at most once per value of it.
            if (isCanSubmitGuide && uiBtnCtrl != null && uiBtnCtrl.isNewUIBtnCtrl)
            {
                uiBtnCtrl.isNewUIBtnCtrl = false;
                _value_submitCount = PlayerPrefs.GetInt(_key_SubmitCount, 0);
                // Example: a stored count of 4 plays the tip and stores 5. At 5, later guides go
                // straight to the reset branch.
                if (_value_submitCount < 5 && ListAudioControl.Instance.list_GameTipsAudio.Count > 0 && ListAudioControl.Instance.list_GameTipsAudio[0] != null)
                {
                    _value_submitCount++;
                    PlayerPrefs.SetInt(_key_SubmitCount, _value_submitCount);
                    AudioManager.Instance.PlayAudio(ListAudioControl.Instance.list_GameTipsAudio[0], AudioUIType.basics, 1);
                    // Every completion path ends with the same four resets. On the voice path they
                    // wait for the clip's length.
                    DOVirtual.DelayedCall(ListAudioControl.Instance.list_GameTipsAudio[0].length, () =>
                   {
                       UiMaskImageState(false);
                       SetFingerActiveOnGuide(false);
                       isBeginSubmitGuide = false;
                       isCanSubmitGuide = false;
                       noSubmitTime = 0;
                   });
                }
                else
                {
                    UiMaskImageState(false);
                    SetFingerActiveOnGuide(false);
                    isBeginSubmitGuide = false;
                    isCanSubmitGuide = false;
                    noSubmitTime = 0;
                }
            }
            else
            {
                UiMaskImageState(false);
                SetFingerActiveOnGuide(false);
                isBeginSubmitGuide = false;
                isCanSubmitGuide = false;
                noSubmitTime = 0;
            }
        });
    }

    /// <summary>
    /// With _isFirstGuide, the mask uses the darker colorLimit. After the move and _delayEndTime,
    /// the finger hides and the mask is set to _isMaskState, so passing true leaves the mask up for
    /// the caller.
    /// </summary>
    public void PlayerGuideFingerMoveToTarget(Transform _targetTrans, float _delayEndTime = 0, bool _isMaskState = false, bool _isFirstGuide = false, float _durTime = 1f)
    {
        UiMaskImageState(true, _isFirstGuide);
        SetFingerActiveOnGuide(isShowFinger: true);
        _Trans_imageFinger.DOMove(_targetTrans.position, _durTime).OnComplete(() =>
        {
            DOVirtual.DelayedCall(_delayEndTime, () =>
            {
                SetFingerActiveOnGuide(false);
                UiMaskImageState(_isMaskState);
                if (CallBack_OnCompleteOneGuide != null)
                {
                    CallBack_OnCompleteOneGuide(_isFirstGuide);
                }
            });
        });
    }

    /// <summary>
    /// Index chosen by the voice button. It stays -1 until that button is first pressed.
    /// </summary>
    private int voiceIndexTemp = -1;
    /// <summary>
    /// An index at or beyond tipClips.Length keeps the previous clip and talk. If the voice starts,
    /// the guide waits 1.1 s, not the clip length. While isOverHelpGuide reads -1, the guide waits
    /// an extra 10 s first; Guide writes that key when it finishes.
    /// </summary>
    public void PlayAudioTipsVoice(int index, AudioTalk[] tipClips, bool isPlayGuide = true)
    {
        float timeDelay = 0f;
        if (index < tipClips.Length)
        {
            _playAudioTips.clip = tipClips[index].audioClipTips;
            _nowTalkNpc = tipClips[index].talkNpc;
            _tipsAudioTalk = tipClips[index];
        }
        if (_playAudioTips.clip != null && !_playAudioTips.isPlaying)
        {
            PlayAndDelayStopTipsAudio();
            timeDelay = 1.1f;
        }
        if (!isPlayGuide)
            return;
        if (PreferencesFactory.GetInt("isOverHelpGuide", -1) == -1)
        {
            DOVirtual.DelayedCall(10, () =>
            {
                StartCoroutine(AutoPlayGuide(timeDelay, true));
            });
        }
        else
        {
            StartCoroutine(AutoPlayGuide(timeDelay, true));
        }
    }

    [HideInInspector]
    public int nowTaskIndex;

    /// <summary>
    /// Runs the help callback as a non-first guide with no extra delay.
    /// </summary>
    public void AutoPlayGameGuide()
    {
        StartCoroutine(AutoPlayGuide(0, false));
    }

    IEnumerator AutoPlayGuide(float delayTime, bool isFirst)
    {
        // WaitForSeconds uses scaled time. While Time.timeScale is 0 it does not finish, so a
        // guide queued during a pause fires only after play resumes.
        yield return new WaitForSeconds(delayTime);

        if (CallBack_Help != null)
        {
            Debug.Log("自动引导...");
            CallBack_Help(_Trans_imageFinger, isFirst);
        }
    }

    /// <summary>
    /// With isSetParent, the finger snaps to the parent's origin at scale one. Otherwise only its
    /// world position is copied. Calling with just false also parents it back under the guide
    /// button.
    /// </summary>
    public void SetFingerActiveOnGuide(bool isShowFinger, Transform hintParent = null, bool isSetParent = true)
    {
        hintParent = hintParent ?? _Btn_Guide.transform;
        if (isSetParent)
        {
            _Trans_imageFinger.SetParent(hintParent);
            _Trans_imageFinger.localPosition = Vector3.zero;
            _Trans_imageFinger.localScale = Vector3.one;
        }
        else
        {
            _Trans_imageFinger.position = hintParent.position;
        }
        _Trans_imageFinger.gameObject.SetActive(isShowFinger);
    }

    public void GameOver(Action action = null, bool _isContinueTimeLine = true)
    {
        // Passes isGameOver false, so the end branch of PlayKeKeGoodJob clears the pause, calls
        // uiBtnCtrl.EndGame when _isContinueTimeLine is set, and runs action.
        U.Log("这里进行课程结算");
        PlayKeKeGoodJob(false, action, _isContinueTimeLine);
    }

    /// <summary>
    /// Timeline: 0.9 s move from child 1's position, a callback with sound and a cheer animation,
    /// 1.6 s hold, then a reset to child 2's position. That totals 2.5 s, which is the value
    /// returned. With the default isGameOver true, isGameOverPause stays set and action is ignored.
    /// </summary>
    public float PlayKeKeGoodJob(bool isGameOver = true, Action action = null, bool _isContinueTimeLine = true)
    {
        UiMaskImageState(true);
        isGameOverPause = true;
        // Freezes time, shows the play button, hides the continue button and clears the idle
        // timer.
        OnContinueGameClick(true);
        Sequence seq = DOTween.Sequence();
        seq.SetEase(Ease.Linear);
        Transform _goodJobTemp;
        if (_isUseNewGoodJob)
        {
            _goodJobTemp = _kekeGoodJob_new;
        }
        else
        {
            _goodJobTemp = _kekeGoodJob;
        }
        _goodJobTemp.GetChild(0).gameObject.SetActive(true);
        seq.Append(_goodJobTemp.GetChild(0).DOLocalMove(_goodJobTemp.GetChild(1).localPosition, 0.9f).SetEase(Ease.Linear));
        seq.AppendCallback(() =>
        {
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameOverAudio[0], 1f, 1f);
            if (_isUseNewGoodJob)
            {
                // Plays the shengli animation once on track 0, then queues idle to loop after it.
                var state = _kekeSpine.AnimationState;
                state.SetAnimation(0, "shengli", false);
                state.AddAnimation(0, "idle", true, 0);
            }
            else if (_kekeAnim != null)
            {
                _kekeAnim.SetTrigger("isCheer");
            }
        });
        seq.AppendInterval(1.6f);
        seq.AppendCallback(() =>
        {
            _goodJobTemp.GetChild(0).gameObject.SetActive(false);
            _goodJobTemp.GetChild(0).transform.localPosition = _goodJobTemp.GetChild(2).transform.localPosition;
            UiMaskImageState(false);
            if (!isGameOver)
            {
                isGameOverPause = false;
                if (uiBtnCtrl != null && _isContinueTimeLine)
                {
                    uiBtnCtrl.EndGame();
                }
                Debug.Log("zzACTION");
                if (action != null)
                {
                    action();
                }
            }
        });
        return 2.5f;
    }

    /// <summary>
    /// The typed text is the name of EventSystem.current.currentSelectedGameObject, which is the
    /// key just clicked. Example: limit 2, text "3", key "7" gives "37"; the length has reached 2,
    /// so AutoSelectFirstInput moves focus. With characterLimit 0, nothing is appended.
    /// </summary>
    private void OnNumberClick()
    {
        if (inputNumbers != null)
        {
            var _lastObject = inputNumbers._lastObj;
            if (_lastObject != null)
            {
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
                var go = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
                var goName = go.name;

                Debug.Log("InputName:   " + _lastObject.name);

                InputField nowInput = _lastObject.GetComponent<InputField>();
                if (nowInput.text.Length < nowInput.characterLimit)
                {
                    nowInput.text += goName;
                }
                if (nowInput.text.Length >= nowInput.characterLimit)
                {
                    inputNumbers.AutoSelectFirstInput();
                }
                if (CallBack_InputNumber != null)
                {
                    CallBack_InputNumber();
                }
                Debug.Log("Button Clicked. " + goName);
            }
        }
        else
        {
            Debug.Log("inputNumbers 为 null。。。");
            // Fallback path: it types into CurrentInputObj and never moves focus on its own.
            if (_currentInputObj != null)
            {
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
                var go = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
                var goName = go.name;

                Debug.Log("InputName:   " + _currentInputObj.name);

                InputField nowInput = _currentInputObj.GetComponent<InputField>();
                if (nowInput.text.Length < nowInput.characterLimit)
                {
                    nowInput.text += goName;
                }
                if (CallBack_InputNumber != null)
                {
                    CallBack_InputNumber();
                }
                Debug.Log("Button Clicked. " + goName);
            }
        }
    }

    /// <summary>
    /// Removes the last character, e.g. "45" to "4" to "". A tap on an already empty field either
    /// asks inputNumbers to select the next input, or, without inputNumbers, raises
    /// CallBack_DeleteUnUseInput. CallBack_Delete fires in both cases.
    /// </summary>
    private void OnNumberDeleteClick()
    {

        if (inputNumbers != null)
        {
            GameObject _lastObject = inputNumbers._lastObj;
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
            {
                InputField deleteNowInput = _lastObject.GetComponent<InputField>();
                if (deleteNowInput.text.Length > 0)
                {
                    deleteNowInput.text = deleteNowInput.text.Substring(0, deleteNowInput.text.Length - 1);
                }
                else
                {
                    inputNumbers.SelectNextInputOnDelete();
                }
                if (CallBack_Delete != null)
                {
                    CallBack_Delete();
                }
            }
        }
        else if (_currentInputObj != null)
        {
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f, 1f);
            InputField deleteNowInput = _currentInputObj.GetComponent<InputField>();
            if (deleteNowInput.text.Length > 0)
            {
                deleteNowInput.text = deleteNowInput.text.Substring(0, deleteNowInput.text.Length - 1);
            }
            else
            {
                if (CallBack_DeleteUnUseInput != null)
                {
                    CallBack_DeleteUnUseInput();
                }
            }
            if (CallBack_Delete != null)
            {
                CallBack_Delete();
            }
        }
    }

    /// <summary>
    /// Guides only the first empty field in the list, then returns. If no field is empty, nothing
    /// animates and no completion is raised. With isRightHint, the finger spells rightNumber digit
    /// by digit; otherwise it runs a generic keyboard demo.
    /// </summary>
    public new void OnFingerNumHint(List<InputField> list_nowInputField, bool isFirstGuide, bool isRightHint = false, int rightNumber = -1)
    {
        for (int i = 0; i < list_nowInputField.Count; i++)
        {
            int index = i;
            if (string.IsNullOrEmpty(list_nowInputField[index].text))
            {
                UiMaskImageState(true, isFirstGuide);
                SetFingerActiveOnGuide(true);
                string finalString = string.Empty;
                if (isRightHint)
                {
                    finalString = rightNumber + string.Empty;
                }
                _Trans_imageFinger.DOMove(list_nowInputField[index].transform.position, 1).OnComplete(() =>
                {
                    if (isRightHint)
                    {
                        RecursionDoMove(finalString, 0, isFirstGuide);
                    }
                    else
                    {
                        NumberKeyBoardGuide(isFirstGuide);
                    }
                });
                return;
            }
        }
    }
    /// <summary>
    /// Random.Range with ints excludes the maximum. With 11 keyboard children, the start index is 1
    /// to 6, and four taps cover start to start+3. The final tap goes to the last child. Total time
    /// is about 2.44 s: 0.81 s for the first tap, 1.08 s for the next three, and 0.55 s for the
    /// last.
    /// </summary>
    private void NumberKeyBoardGuide(bool isFirstGuide)
    {
        int randomStartIndex = UnityEngine.Random.Range(1, _nowNumKeyBoard.childCount - 1 - 3);
        Sequence seq = DOTween.Sequence();
        float durtime = 0.75f;
        for (int i = randomStartIndex; i < randomStartIndex + 4; i++)
        {
            int temp = i;
            if (temp == randomStartIndex)
            {
                durtime = 0.65f;
            }
            else
            {
                durtime = 0.2f;
            }
            seq.Append(_Trans_imageFinger.DOMove(_nowNumKeyBoard.GetChild(temp).transform.position, durtime));
            seq.Append(_nowNumKeyBoard.GetChild(temp).transform.DOScale(Vector3.one * 1.2f, 0.08f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutBack));
        }

        int btnSubmitIndex = _nowNumKeyBoard.childCount;
        seq.Append(_Trans_imageFinger.DOMove(_nowNumKeyBoard.GetChild(btnSubmitIndex - 1).transform.position, 0.35f));
        seq.Append(_nowNumKeyBoard.GetChild(btnSubmitIndex - 1).transform.DOScale(Vector3.one * 1.2f, 0.1f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutBack));
        seq.OnComplete(() =>
        {
            Debug.Log("完成引导  isfirstGuide" + isFirstGuide);
            SetFingerActiveOnGuide(false);
            UiMaskImageState(false);
            if (CallBack_OnCompleteOneGuide != null)
            {
                CallBack_OnCompleteOneGuide(isFirstGuide);
            }
        });
    }

    /// <summary>
    /// Each character is parsed as a digit and used as a child index, so the keyboard's children 0
    /// to 9 must be the digit keys in order. Example "25": finger to child 2, then child 5, 0.75 s
    /// each, then it snaps to local zero and hides.
    /// </summary>
    private void RecursionDoMove(string str, int TempIndex, bool isFirstGuide)
    {
        _Trans_imageFinger.DOMove(_nowNumKeyBoard.GetChild(int.Parse(str[TempIndex].ToString())).transform.position, 0.75f).OnComplete(() =>
        {
            TempIndex += 1;
            if (TempIndex < str.Length)
            {
                RecursionDoMove(str, TempIndex, isFirstGuide);
            }
            else
            {
                _Trans_imageFinger.DOLocalMove(Vector3.zero, 0f).OnComplete(() =>
                {
                    Debug.Log("完成引导");
                    _Trans_imageFinger.gameObject.SetActive(false);
                    UiMaskImageState(false);
                    if (CallBack_OnCompleteOneGuide != null)
                    {
                        CallBack_OnCompleteOneGuide(isFirstGuide);
                    }
                });
            }
        });
    }

    #region 错误语音提示

    /// <summary>
    /// Does nothing when no clip is set. SetWrongAudioClip must run first, because _errorAudioTalk
    /// supplies the NPC. The wait uses scaled time.
    /// </summary>
    IEnumerator WrongAudioTip()
    {
        if (_kekeAudioErrorTip.clip != null)
        {
            UiMaskImageState(true);
            _nowTalkNpc = _errorAudioTalk.talkNpc;
            _kekeAudioErrorTip.Stop();
            EnableKeKeSpeakAnim();
            _kekeAudioErrorTip.Play();
            yield return new WaitForSeconds(_kekeAudioErrorTip.clip.length);
            _kekeAudioErrorTip.Stop();
            DisableKeKeSpeakAnim();
            UiMaskImageState(false);
        }
    }

    public void PlayWrongAudioTip()
    {
        // Stopping by name only affects coroutines started by name, which is why the start call
        // also uses the string. A repeated call restarts the tip from the beginning.
        StopCoroutine("WrongAudioTip");
        StartCoroutine("WrongAudioTip");
    }

    public void SetWrongAudioClip(AudioTalk audioTalk)
    {
        _errorAudioTalk = audioTalk;
        _kekeAudioErrorTip.clip = audioTalk.audioClipTips;
    }
    #endregion

    /// <summary>
    /// Only the keke case acts; the qiqi and yangyang cases do nothing.
    /// </summary>
    public void EnableKeKeSpeakAnim()
    {
        switch (_nowTalkNpc)
        {
            case TalkNpc.keke:
                if (_isUseNewKeKe)
                {
                    _anim_keke_new.gameObject.SetActive(true);
                }
                else
                {
                    _anim_keke.gameObject.SetActive(true);
                    _anim_keke.SetBool("isTalk", true);
                }
                break;
            case TalkNpc.qiqi:
                break;
            case TalkNpc.yangyang:
                break;
            default:
                break;
        }
    }

    public void DisableKeKeSpeakAnim()
    {
        Debug.Log("speak:   " + _nowTalkNpc);
        switch (_nowTalkNpc)
        {
            case TalkNpc.keke:
                if (_isUseNewKeKe)
                {
                    _anim_keke_new.gameObject.SetActive(false);
                }
                else
                {
                    _anim_keke.SetBool("isTalk", false);
                    _anim_keke.gameObject.SetActive(false);
                }
                break;
            case TalkNpc.qiqi:
                break;
            case TalkNpc.yangyang:
                break;
            default:
                break;
        }
        // Raised for any NPC, so subscribers learn when a tips or error voice ended.
        if (CallBack_FinishTipVoice != null)
        {
            CallBack_FinishTipVoice();
        }
    }

    Color32 tipColor = new Color32(138, 255, 138, 255);
    /// <summary>
    /// Alpha 65 of 255 gives the darker mask used for first guides; colorNormal uses alpha 10.
    /// </summary>
    Color32 colorLimit = new Color32(0, 0, 0, 65);
    Color32 colorNormal = new Color32(0, 0, 0, 10);

    /// <summary>
    /// The colour is set even when hiding. A hide is refused while either voice plays. It is also
    /// refused while inputNumbers is deleting text, which clears isNormalUse. A delete-driven hide
    /// (isInputDelete) is refused while a normal show holds the mask. Example: a guide shows the
    /// mask, a delete hide is ignored, and the guide's own hide succeeds.
    /// </summary>
    public void UiMaskImageState(bool isShow, bool isShowFiger = false, bool isInputDelete = false)
    {
        if (isShowFiger)
        {
            _Image_maskPanel.color = colorLimit;
        }
        else
        {
            _Image_maskPanel.color = colorNormal;
        }

        if (isShow)
        {
            if (!isInputDelete)
            {
                isNormalUse = true;
            }

            if (!_Trans_Mask.gameObject.activeSelf)
            {
                _Trans_Mask.gameObject.SetActive(true);
            }

            // The limit icon is only switched on here, never off while showing; only a successful
            // hide disables it.
            if (!_Image_LimitIcon.enabled)
            {
                _Image_LimitIcon.enabled = isShowFiger;
            }
        }
        else
        {
            if (_playAudioTips.isPlaying || _kekeAudioErrorTip.isPlaying)
            {
                return;
            }
            if (inputNumbers != null && inputNumbers.isDeleteText_ing)
            {
                isNormalUse = false;
                return;
            }
            if (isNormalUse && isInputDelete)
            {
                return;
            }
            _Trans_Mask.gameObject.SetActive(false);
            _Image_LimitIcon.enabled = false;
            isNormalUse = false;
        }
    }

    [HideInInspector]
    public bool isNormalUse;

    public void StarSubmitTipWaitForDelayTime()
    {
        // Stopping first leaves at most one pending timer, however often this is called.
        StopSubmitTip();
        StartCoroutine("SubmitAutoTip");
    }

    public void StopSubmitTip()
    {
        StopCoroutine("SubmitAutoTip");
    }

    IEnumerator SubmitAutoTip()
    {
        Debug.Log("wait for 2 s...");
        yield return new WaitForSeconds(2);
        Debug.Log("guide submit click btn...");
        // Returns early if the submit button is hidden or a submit guide is already running.
        PlayerGuideSubmitBtn();
    }

    /// <summary>
    /// keke slides to (640, -150) in 1 s. Mask children 1 and 2 then pulse in turn, each for the
    /// length of its Resources clip. Afterwards keke returns to its saved position, the limit icon
    /// is shown again, and isOverHelpGuide is incremented.
    /// </summary>
    public void Guide()
    {
        Vector3 origin = _anim_keke.transform.localPosition;
        if (_isUseNewKeKe)
        {
            origin = _anim_keke_new.transform.localPosition;
            _anim_keke_new.gameObject.SetActive(true);
            _anim_keke_new.DOLocalMove(new Vector3(640, -150, 0), 1);
        }
        else
        {
            origin = _anim_keke.transform.localPosition;
            _anim_keke.gameObject.SetActive(true);
            _anim_keke.SetBool("isTalk", true);
            _anim_keke.transform.DOLocalMove(new Vector3(640, -150, 0), 1);
        }

        Transform btn = _Trans_Mask.GetChild(1);
        _Trans_Mask.gameObject.SetActive(true);
        btn.gameObject.SetActive(true);
        _Trans_LimitIcon.gameObject.SetActive(false);
        Tween tween = btn.DOScale(1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        AudioClip clip = Resources.Load("Audio/helpGuide") as AudioClip;
        GameManager.Instance.PlayEffect(clip, 1, 1);
        AudioClip clip2 = Resources.Load("Audio/helpGuide2") as AudioClip;
        DOVirtual.DelayedCall(clip.length, () =>
        {
            tween.Kill();
            _Trans_Mask.gameObject.SetActive(true);
            btn.gameObject.SetActive(false);
            btn = _Trans_Mask.GetChild(2);
            tween = btn.DOScale(1.2f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            btn.gameObject.SetActive(true);
            GameManager.Instance.PlayEffect(clip2, 1, 1);

            DOVirtual.DelayedCall(clip2.length, () =>
            {
                _Trans_Mask.gameObject.SetActive(false);
                btn.gameObject.SetActive(false);
                tween.Kill();
                _Trans_LimitIcon.gameObject.SetActive(true);
                if (_isUseNewKeKe)
                {
                    _anim_keke_new.gameObject.SetActive(false);
                    _anim_keke_new.localPosition = origin;
                }
                else
                {
                    _anim_keke.gameObject.SetActive(false);
                    _anim_keke.transform.localPosition = origin;
                }
                // Writing this key changes PlayAudioTipsVoice's wait.
                PreferencesFactory.SetInt("isOverHelpGuide", PreferencesFactory.GetInt("isOverHelpGuide") + 1);
            });
        });
    }

    /// <summary>
    /// With isDestory, the list is cleared and children are destroyed; Destroy is deferred, but the
    /// cleared list makes the count 0 at once. Lights are only added, up to countTemp. Example: 3
    /// lights and countTemp 5 adds 2, while countTemp 2 adds none.
    /// </summary>
    public void AddLight(int countTemp, bool isDestory = false)
    {
        if (_obj_TaskLight == null || _trans_taskNumTip == null)
        {
            return;
        }
        if (isDestory)
        {
            _list_TaskLight.Clear();
            nowTaskIndex = 0;
            for (int i = 0; i < _trans_taskNumTip.childCount; i++)
            {
                Destroy(_trans_taskNumTip.GetChild(i).gameObject);
            }
        }

        int cha = countTemp - _list_TaskLight.Count;
        if (cha < 0)
        {
            cha = 0;
        }
        for (int i = 0; i < cha; i++)
        {
            Transform tempObj = Instantiate(_obj_TaskLight).transform;
            tempObj.transform.SetParent(_trans_taskNumTip);
            tempObj.localPosition = Vector3.zero;
            tempObj.localScale = Vector3.one;
            tempObj.transform.SetAsLastSibling();
            tempObj.gameObject.SetActive(true);
            // The first child of each clone is what LoadNextLight and OpenEndLight activate.
            _list_TaskLight.Add(tempObj.GetChild(0).gameObject);
        }
    }

    public void LoadNextLight(int index)
    {
        // Time freezes even when the light objects are missing, because this runs before the
        // check.
        SetTimePause(true);
        if (_obj_TaskLight == null || _trans_taskNumTip == null)
        {
            return;
        }
        Debug.Log("ligth...xxxxxxxxxx" + index);
        // Example: index 0 lights the first entry and sets nowTaskIndex to 1. Out-of-range indexes
        // only pause.
        if (index >= 0 && index < _list_TaskLight.Count)
        {
            nowTaskIndex = index + 1;
            _list_TaskLight[index].SetActive(true);
        }
    }
    public void OpenEndLight()
    {
        SetTimePause(true);
        if (_obj_TaskLight == null || _trans_taskNumTip == null)
        {
            return;
        }
        // With an empty list, index is -1 and only the pause happens.
        int index = _list_TaskLight.Count - 1;
        if (index >= 0 && index < _list_TaskLight.Count)
        {
            nowTaskIndex = index + 1;
            _list_TaskLight[index].SetActive(true);
        }
    }

    /// <summary>
    /// The keyboard and submit button are left as they are.
    /// </summary>
    public void HideUI()
    {
        _Btn_Back.gameObject.SetActive(false);
        _Btn_Voice.gameObject.SetActive(false);
        _Btn_Guide.gameObject.SetActive(false);
        _worldScore.transform.parent.gameObject.SetActive(false);
        _trans_taskNumTip.transform.parent.gameObject.SetActive(false);
    }

    public void ShowUI()
    {
        _Btn_Back.gameObject.SetActive(true);
        _worldScore.transform.parent.gameObject.SetActive(true);
        _trans_taskNumTip.transform.parent.gameObject.SetActive(true);
        // Restores the voice, guide, keyboard and submit visibility from the stored state.
        SetUIBtnState(_thisUIMenuBtnStyle);
    }

    public void SetKeyboard(bool isKeyboardActive, bool isSubmitActive)
    {
        _nowNumKeyBoard.gameObject.SetActive(isKeyboardActive);
        Btn_Submit.gameObject.SetActive(isSubmitActive);
    }

    /// <summary>
    /// hideItem
    /// </summary>
    public void SetKeyboardItem(string[] hideItem = null)
    {
        var deleteObj = _nowNumKeyBoard.Find("Delete");
        if (!Is_1b || deleteObj == null) return;
        hideItem = hideItem ?? new string[0];
        SetSubmitState(_thisUIMenuBtnStyle.isShowSubmit);
        if (hideItem.Length == 3 && Array.Exists(hideItem, element => element == "+") && Array.Exists(hideItem, element => element == "-") && Array.Exists(hideItem, element => element == "="))
        {
            for (int i = 0; i < _nowNumKeyBoard.childCount; i++)
            {
                Image item = _nowNumKeyBoard.GetChild(i).GetComponent<Image>();
                if (hideItem != null && Array.Exists(hideItem, element => element == item.gameObject.name))
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    item.gameObject.SetActive(true);
                    if (item.name == "Delete")
                    {
                        item.transform.localPosition = new Vector3(752, -11, 0);
                    }
                    else
                    {
                        if (item.transform.childCount > 0)
                        {
                            item.transform.localScale = Vector3.one * 1.2f;
                            item.transform.GetChild(0).transform.localScale = Vector3.one * 0.8f;
                        }
                        // Slots follow the child index, so hidden keys keep their gaps. Example:
                        // child 3 sits at -714.5 + 438 = -276.5.
                        item.transform.localPosition = new Vector3(-714.5f + 146 * i, -11, 0);
                    }
                }
                // Parenting to Delete's parent first puts localPosition in the same space as
                // Delete's. Setting parent keeps the world position, so the button stays 177 units
                // right of Delete while following it. This runs on every loop pass with the same
                // result.
                Btn_Submit.transform.parent = deleteObj.transform.parent;
                Btn_Submit.transform.localPosition = deleteObj.localPosition + Vector3.right * 177f;
                Btn_Submit.transform.parent = deleteObj.transform;
            }
        }
        else if (hideItem.Length == 0)
        {
            for (int i = 0; i < _nowNumKeyBoard.childCount; i++)
            {
                Image item = _nowNumKeyBoard.GetChild(i).GetComponent<Image>();
                item.gameObject.SetActive(true);
                if (item.name == "Delete")
                {
                    item.transform.localPosition = new Vector3(828.5f, -11, 0);
                }
                else if (item.name != "+" && item.name != "-" && item.name != "=" && item.name != "×" && item.name != "÷")
                {
                    item.transform.localScale = Vector3.one;
                    if (item.transform.childCount > 0)
                    {
                        item.transform.GetChild(0).transform.localScale = Vector3.one;
                    }
                    // Digits step 122 units from -398, while operators get fixed slots on the
                    // left.
                    item.transform.localPosition = new Vector3(-398f + 122 * i, -11, 0);
                }
                else if (item.name == "+" || item.name == "×")
                {
                    item.transform.localPosition = new Vector3(-774, -11, 0);
                }
                else if (item.name == "-" || item.name == "÷")
                {
                    item.transform.localPosition = new Vector3(-642, -11, 0);
                }
                else if (item.name == "=")
                {
                    item.transform.localPosition = new Vector3(-520, -11, 0);
                }
            }
            Btn_Submit.transform.parent = deleteObj.transform.parent;
            Btn_Submit.transform.localPosition = deleteObj.localPosition + Vector3.right * 153f;
            Btn_Submit.transform.parent = deleteObj.transform;
        }
        else
        {
            // In this layout the submit button is hidden.
            SetSubmitState(false);
            Btn_Submit.gameObject.SetActive(false);
            List<GameObject> keys = new List<GameObject>();
            for (int i = 0; i < _nowNumKeyBoard.childCount; i++)
            {
                Image item = _nowNumKeyBoard.GetChild(i).GetComponent<Image>();
                item.gameObject.SetActive(true);
                if (Array.Exists(hideItem, element => element == item.name))
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    keys.Add(item.gameObject);
                    if (item.transform.childCount > 0)
                    {
                        item.transform.localScale = Vector3.one * 1.2f;
                        item.transform.GetChild(0).transform.localScale = Vector3.one * 0.8f;
                    }
                }
            }

            // Centres the visible keys on x 119 with 146 spacing. Example with 4 keys: -100, 46,
            // 192 and 338. With 3 keys: -27, 119 and 265.
            var half = keys.Count / 2;
            if (keys.Count % 2 == 0)
            {
                for (int i = 1; i <= half; i++)
                {
                    keys[half - i].transform.localPosition = new Vector3(-1 * (i - 1) * 146 - 73 + 119, -11, 0);
                    keys[half + (i - 1)].transform.localPosition = new Vector3((i - 1) * 146 + 73 + 119, -11, 0);
                }
            }
            else
            {
                for (int i = 1; i <= half; i++)
                {
                    keys[half - i].transform.localPosition = new Vector3(-1 * i * 146 + 119, -11, 0);
                    keys[half + i].transform.localPosition = new Vector3(i * 146 + 119, -11, 0);
                }
                keys[half].transform.localPosition = new Vector3(119, -11, 0);
            }
        }

    }

    /// <summary>
    /// Stretches the prefab to fill this panel and places it right after the mask in sibling order,
    /// so it draws above the mask. Its Pause child stays hidden, and the Play child shows only
    /// while SetTimePause(true) is in effect.
    /// </summary>
    private void AddBtnPauseToUi()
    {
        GameObject objPasAsset = Resources.Load<GameObject>("Prefabs/Btn_Pause2Game");
        objPauseBtn = Instantiate<GameObject>(objPasAsset);
        int _maskIndex = _Trans_Mask.GetSiblingIndex();
        objPauseBtn.transform.SetParent(transform);
        objPauseBtn.transform.localScale = Vector3.one;
        RectTransform rect = objPauseBtn.GetComponent<RectTransform>();
        rect.anchorMax = Vector2.one;
        rect.anchorMin = Vector2.zero;
        rect.sizeDelta = Vector2.zero;
        rect.localPosition = Vector3.zero;
        objPauseBtn.SetActive(true);
        objPauseBtn.transform.SetSiblingIndex(_maskIndex + 1);
        btn_Play = objPauseBtn.transform.Find("Play").GetComponent<Button>();
        objPauseBtn.transform.Find("Pause").gameObject.SetActive(false);
        btn_Play.gameObject.SetActive(false);
        btn_Play.onClick.AddListener(() => { OnClickPlayBtn(); });

    }

    private void OnClickPlayBtn()
    {
        SetTimePause(false);
    }

    /// <summary>
    /// Pausing shows the overlay with its play button, which calls back here with false to resume.
    /// </summary>
    public void SetTimePause(bool _isPause)
    {
        if (_isPause)
        {
            Time.timeScale = 0;
            if (btn_Play != null)
            {
                objPauseBtn.SetActive(true);
                btn_Play.gameObject.SetActive(true);
            }
        }
        else
        {
            Time.timeScale = 1;
            if (btn_Play != null)
            {
                objPauseBtn.SetActive(false);
                btn_Play.gameObject.SetActive(false);
            }
        }
    }
}
