/*
 * Runs a balance-scale arithmetic game: a timed intro tilts the scale and fades hint images, then
 * each task picks a one-unknown equation, places its known digits as blocks on pan slots and waits
 * for the player to drag block 0 onto a slot as x. BalanceManager reports each change through
 * CallBack_ChangeValue to ChangeValueOnBalance, which stores the balance state in task mode and
 * redraws the pans as an equation in free play. Submit leads to the wrong or success sequence, and
 * success switches to free play. Init must run first, and the mask image locks input during timed
 * sequences.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework.GameStructure;

//天平平衡逻辑
public partial class MMBalance : MonoBehaviour
{
    //kekeTips声音
    //0 开场白 1 引导语 2 换一题提示 3 拖拽提示
    public AudioClip[] kekeAudioTips;
    [Tooltip("错误声音")]
    public AudioClip[] audioWrongTips;
    [Tooltip("正确声音")]
    public AudioClip[] audioRightTips;
    /// <summary>
    /// True while a generated equation is being solved; ChangeValueOnBalance then only tracks block
    /// 0's answer, while false makes it render the pans as an equation. GetNewTask sets it and
    /// LoadFreePlay clears it.
    /// </summary>
    [Tooltip("模式: 可可出题")]
    public bool isGetTaskFromKeke = true;

    #region 获取阐述的物体
    /// <summary>
    /// Each reference below is found once in Init by the path constant beside it, relative to this
    /// object, so a renamed child makes Init throw on the GetComponent call.
    /// </summary>
    private AtWillDragManager _atwillDragMgr;
    private const string _str_atwillDragManager = "DragPanel/AtWillDragPanel";

    private Transform _trans_DragPrefabGroup;
    private const string _str_trans_DragPrefabGroup = "DragPanel/AtWillDragPanel/DragPrefabGroup";

    private Transform _trans_NumberGroup;
    private const string _str_trans_NumberGroup = "NumPanelGroup";

    private BalanceManager _balanceMgr;
    private const string _str_balanceManager = "DragPanel";

    private Transform _trans_BalanceImage;
    private const string _str_BalanceImage = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance";

    private Transform _trans_FirstTips;
    private const string _str_FirstTips = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/FirstTips";

    private Transform _TargetLeft;
    private const string _str_TargetLeft = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/Target_Left";

    private Transform _TargetRight;
    private const string _str_TargetRight = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/Target_right";

    private Button _Btn_GetTaskBtn;
    private const string _str_Btn_GetTaskBtn = "DragPanel/TipGroup/BtnGroup/GetTaskBtn";

    private Button _Btn_SubmitBtn;
    private const string _str_Btn_SubmitBtn = "DragPanel/TipGroup/BtnGroup/SubmitBtn";

    private const string _str_Obj_FingerPointer = "DragPanel/TipGroup/BtnGroup/GetTaskBtn/FingerPoint";

    private Transform _trans_Fx;
    private const string _str_Fx_DotweenAnim = "FX_EndPos/lightEffect";

    private Transform _trans_Fx_BeginPos;
    private const string _str_Fx_BeginPos = "FX_EndPos/FX_BeginPos";

    private Transform _tipLayoutGroup;
    private const string _str_tipLayoutGroup = "NumPanelGroup/InputNumber/TipsGroup/TipLayoutGroup";

    private Image _leftwrongTip;
    private const string _str_leftwrongTip = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/WrongTips/Image_left";

    private Image _rightwrongTip;
    private const string _str_rightwrongTip = "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/WrongTips/Image_right";

    private Image _imageMask;
    private const string _str_imageMask = "ImageMask";
    #endregion

    //placeholder输入框
    private List<List<Text>> list_tipText = new List<List<Text>>();

    //左右物体的数量标签
    private List<Image> list_leftTarImage = new List<Image>();
    /// <summary>
    /// Pan slot images in child order; SetBalanceItemByTask indexes the left list as 9 - n and the
    /// right as n - 1, so each needs at least nine entries for the digits 1 to 9.
    /// </summary>
    private List<Image> list_rightTarImage = new List<Image>();

    /// <summary>
    /// The same list object as AtWillDragManager.List_atWillDragPrefab. Entry 0 is the block the
    /// player places as x; entries from 1 up are placed by the task and hidden between tasks.
    /// </summary>
    private List<AtWillDragPrefab> list_dragPrefab = new List<AtWillDragPrefab>();


    /// <summary>
    /// textAnwer is the equation cell that stood for x in the current task and shows the player's
    /// number; textEqual is the sign cell that is rewritten to &gt; or &lt; when an answer is
    /// wrong.
    /// </summary>
    private Text textAnwer;
    private Text textEqual;

    //标记前一个移动的进入左盘还是右盘
    private bool _isMoveLeft;

    //声音
    private AudioSource _audiosource;

    #region 初始
    /// <summary>
    /// Guards Init so Start, FirstLoadStep1 and SecondLoad can each call it without adding button
    /// listeners or equation cells twice.
    /// </summary>
    private bool _isInit = false;

    #region 开始时拖拽游戏物体动画
    /// <summary>
    /// Z rotations for the scale image; v3Left tilts it by 6 degrees, and Vector3.zero is used to
    /// level it.
    /// </summary>
    Vector3 v3Left = new Vector3(0, 0, 6);
    Vector3 veRight = new Vector3(0, 0, -6);
    #endregion

    #region 开场动画
    private Transform _trans_BackBtn;
    #endregion

    #region 
    /// <summary>
    /// guideTipCount counts drag hints since the last OnEnable; guideCountSum counts enables in
    /// which a hint was shown and is kept across runs in PlayerPrefs under GUIDE_COUNT_SUM.
    /// </summary>
    int guideTipCount;
    int guideCountSum = 0;
    string GUIDE_COUNT_SUM = "_MMHOME_GUIDE_COUNT_SUM";
    #endregion
    #endregion

    #region 开场动画参数
    //开场第一次动画
    private List<Image> tipImage = new List<Image>();

    //开场第二次动画
    private List<Image> tipImage_2 = new List<Image>();
    #endregion

    //完成判断
    private List<int> _leftTemp = new List<int>();
    /// <summary>
    /// _leftTemp and _rightTemp are the value lists LoadFreePlay passes to ShowInputText; when both
    /// are empty every equation cell ends hidden.
    /// </summary>
    private List<int> _rightTemp = new List<int>();
    /// <summary>
    /// Last balance state from BalanceManager, refreshed only in task mode: 0 level, -1 or 1
    /// tipped. The start value 2 means no result yet and matches no branch in OnSubmitBtnClick.
    /// </summary>
    private int balanceTemp = 2;

    private bool _isNeedSubmitChangeValue;

    //任务类型数量 填空数量
    private List<string> list_taskType1 = new List<string>() { "9=4+x", "4+5=x", "8=x+7", "5+x=7", "1+2=x", "x+3=7", "x+2=8", "6+3=x", "7=3+x" };
    /// <summary>
    /// Equations are read one character per position, so every term is a single digit and x sits at
    /// an even index; type1 entries have five characters, type2 and type3 seven.
    /// </summary>
    private List<string> list_taskType2 = new List<string>() { "2+3=1+x", "2+x=1+4", "4+3=5+x", "4+x=5+2", "5+3=2+x", "5+x=2+6", "6+x=5+4", "3+x=5+4", "7+x=6+2", "x+1=5+3" };
    private List<string> list_taskType3 = new List<string>() { "1+2+3=x", "2+3+4=x", "9=x+2+4", "8=x+5+2", "1+3+4=x", "x+2+4=7", "6+x+2=9", "2+5+x=8", "2+3+x=9", "7=2+1+x" };

    enum TaskType
    {
        type1 = 0,
        type2 = 1,
        type3 = 2
    }
    TaskType _taskType;

    /// <summary>
    /// Character indices of '=' and of x in the current equation string, set by SetTaskInfo.
    /// </summary>
    int equalSign;
    int xSign;

    #region 已经移动的传入dragpreFab
    /// <summary>
    /// Index of the last block placed by SetBalanceItemByTask; RestInputState resets it to 0 so the
    /// next task starts again at block 1.
    /// </summary>
    private int alsoMoveCount;
    #endregion

    private void Awake()
    {
    }
    // Use this for initialization
    private void Start()
    {
        // Subscribed after Init so _balanceMgr is set; OnDestroy removes the handler.
        Init();
        _balanceMgr.CallBack_ChangeValue += ChangeValueOnBalance;
    }
    private void OnEnable()
    {
        // Game speed is 1 while this object is enabled and 0.5 after it is disabled; the lifetime
        // hint count is loaded here and saved in OnDisable.
        Time.timeScale = 1;
        guideTipCount = 0;
        guideCountSum = PlayerPrefs.GetInt(GUIDE_COUNT_SUM, 0);
    }

    private void OnDisable()
    {
        Time.timeScale = 0.5f;

        PlayerPrefs.SetInt(GUIDE_COUNT_SUM, guideCountSum);
    }

    private void OnDestroy()
    {
        if (_balanceMgr != null && _balanceMgr.CallBack_ChangeValue != null)
        {
            _balanceMgr.CallBack_ChangeValue -= ChangeValueOnBalance;
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }

    #region

    private void Init()
    {
        // Builds the equation grid from TipLayoutGroup: row 0 holds child 0 alone, rows 1 to 3
        // hold the pairs (1,2), (3,4), (5,6), so at least seven children are needed. In each pair
        // index 0 is the sign cell and index 1 the number cell, whose Text sits one level deeper.
        if (_isInit)
        {
            return;
        }
        //获取
        _trans_BackBtn = transform.parent.Find("back");
        _trans_NumberGroup = transform.Find(_str_trans_NumberGroup);
        _audiosource = GetComponent<AudioSource>();
        _atwillDragMgr = transform.Find(_str_atwillDragManager).GetComponent<AtWillDragManager>();
        _balanceMgr = transform.Find(_str_balanceManager).GetComponent<BalanceManager>();
        _leftwrongTip = transform.Find(_str_leftwrongTip).GetComponent<Image>();
        _rightwrongTip = transform.Find(_str_rightwrongTip).GetComponent<Image>();
        _imageMask = transform.Find(_str_imageMask).GetComponent<Image>();
        _trans_DragPrefabGroup = transform.Find(_str_trans_DragPrefabGroup);

        _trans_BalanceImage = transform.Find(_str_BalanceImage);
        _trans_FirstTips = transform.Find(_str_FirstTips);
        _tipLayoutGroup = transform.Find(_str_tipLayoutGroup);
        _TargetLeft = transform.Find(_str_TargetLeft);
        _TargetRight = transform.Find(_str_TargetRight);
        _Btn_GetTaskBtn = transform.Find(_str_Btn_GetTaskBtn).GetComponent<Button>();
        // Both buttons start hidden; SecondLoad shows the new-task button and OnBtnGetNewTaskClick
        // shows submit.
        _Btn_GetTaskBtn.gameObject.SetActive(false);
        _Btn_GetTaskBtn.onClick.AddListener(OnBtnGetNewTaskClick);

        _Btn_SubmitBtn = transform.Find(_str_Btn_SubmitBtn).GetComponent<Button>();
        _Btn_SubmitBtn.gameObject.SetActive(false);
        _Btn_SubmitBtn.onClick.AddListener(OnSubmitBtnClick);
        _Obj_FingerPointer = transform.Find(_str_Obj_FingerPointer).gameObject;


        _trans_Fx = transform.Find(_str_Fx_DotweenAnim);
        _trans_Fx_BeginPos = transform.Find(_str_Fx_BeginPos);


        //获取placeholder输入框
        List<GameObject> _tempGrobjs = new List<GameObject>();
        _tempGrobjs.Add(_tipLayoutGroup.GetChild(0).gameObject);
        list_tipsObj.Add(_tempGrobjs);

        List<Text> _temptexts = new List<Text>();
        _temptexts.Add(_tipLayoutGroup.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>());
        list_tipText.Add(_temptexts);

        for (int i = 0; i < _TargetLeft.childCount; i++)
        {
            list_leftTarImage.Add(_TargetLeft.GetChild(i).GetComponent<Image>());
        }
        for (int i = 0; i < _TargetRight.childCount; i++)
        {
            list_rightTarImage.Add(_TargetRight.GetChild(i).GetComponent<Image>());
        }

        list_dragPrefab = _atwillDragMgr.List_atWillDragPrefab;
        // Task blocks stay unclickable until LoadFreePlay enables them.
        SetDragPrefabsRayCast(false);

        // Only odd i opens a row, giving i = 1, 3, 5 and grid rows 1, 2, 3.
        for (int i = 1; i < 6; i++)
        {
            if (i % 2 != 0)
            {
                _tempGrobjs = new List<GameObject>();
                _tempGrobjs.Add(_tipLayoutGroup.GetChild(i).gameObject);
                _tempGrobjs.Add(_tipLayoutGroup.GetChild(i + 1).gameObject);
                list_tipsObj.Add(_tempGrobjs);

                _temptexts = new List<Text>();
                _temptexts.Add(_tipLayoutGroup.GetChild(i).GetChild(0).GetComponent<Text>());
                _temptexts.Add(_tipLayoutGroup.GetChild(i + 1).GetChild(0).GetChild(0).GetComponent<Text>());
                list_tipText.Add(_temptexts);
            }
        }
        _isInit = true;
    }
    //设置物体点击事件
    private void SetDragPrefabsRayCast(bool isCanClick)
    {
        // Starts at 1, so the raycast setting of block 0, the player's answer block, is left as it
        // is.
        for (int i = 1; i < list_dragPrefab.Count; i++)
        {
            list_dragPrefab[i].GetComponent<Image>().raycastTarget = isCanClick;
        }
    }

    #endregion

    #region 开场动画相关
    /// <summary>
    /// 开场第一阶段：隐藏操作区，展示天平倾斜
    /// </summary>
    public void FirstLoadStep1()
    {
        Debug.Log("CS iiiiiiii寒山寺");
        Init();
        // Intro part one hides the back button, number panel and blocks, masks input and tilts the
        // scale left over 2 s before part two starts.
        if (_trans_BackBtn != null)
        {
            _trans_BackBtn.gameObject.SetActive(false);
        }
        _trans_NumberGroup.gameObject.SetActive(false);
        MaskState(true);
        _trans_DragPrefabGroup.gameObject.SetActive(false);
        _trans_FirstTips.gameObject.SetActive(true);

        _trans_BalanceImage.DORotate(v3Left, 2).OnComplete(() =>
        {
            MaskState(false);
            FirstLoadStep2();
        });
    }

    public void FirstLoadStep2()
    {
        //播放
        PlayAudio(kekeAudioTips[0]);
        // Timeline from here: the first two tips blink out and back at 3.5 s and 6.5 s, the third
        // fades in at 11 s over 1 s, then the scale levels over 2.5 s and part three starts; input
        // stays masked until that last callback.
        MaskState(true);
        Debug.Log("zzzzxxxxxxxxxxxxxxxxz");
        // Reads the first three images under the first child of FirstTips; the delayed calls below
        // index them 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            tipImage.Add(_trans_FirstTips.GetChild(0).GetChild(i).GetComponent<Image>());
        }
        Debug.Log("zzzzz");
        DOVirtual.DelayedCall(3.5f, () =>
        {
            tipImage[0].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(6.5f, () =>
        {
            tipImage[1].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(11f, () =>
        {
            tipImage[2].DOFade(1, 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                _trans_BalanceImage.DORotate(Vector3.zero, 2.5f).OnComplete(() =>
                {
                    MaskState(false);
                    FirstLoadStep3();
                });
            });
        });
    }

    public void FirstLoadStep3()
    {
        //播放
        PlayAudio(kekeAudioTips[1]);
        MaskState(true);
        for (int i = 0; i < tipImage.Count; i++)
        {
            int index = i;
            // index copies i so each closure disables its own image once its fade ends.
            tipImage[index].DOFade(0, 0.5f).OnComplete(() => { tipImage[index].enabled = false; });
        }
        // Four hints come from the second child of FirstTips; the first three fade in at 0.8 s and
        // the fourth only at 23.5 s.
        for (int i = 0; i < 4; i++)
        {
            tipImage_2.Add(_trans_FirstTips.GetChild(1).GetChild(i).GetComponent<Image>());
        }
        DOVirtual.DelayedCall(0.8f, () =>
        {
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                tipImage_2[index].DOFade(1, 0.5f);
            }
        });
        // Tilts the scale left at 1.4 s, blinks hints 0, 1, 2 at 4.8 s, 7.8 s and 13.5 s, and at
        // 23.5 s fades in hint 3, levels the scale, shows the number panel and calls SecondLoad.
        DOVirtual.DelayedCall(1.4f, () =>
        {
            _trans_BalanceImage.DORotate(v3Left, 1.5f);
        });
        DOVirtual.DelayedCall(4.8f, () =>
        {
            tipImage_2[0].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(7.8f, () =>
        {
            tipImage_2[1].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(13.5f, () =>
        {
            tipImage_2[2].DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
        });
        DOVirtual.DelayedCall(23.5f, () =>
        {
            tipImage_2[3].DOFade(1, 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                _trans_BalanceImage.DORotate(Vector3.zero, 2.5f).OnComplete(() =>
                {
                    MaskState(false);
                    _trans_NumberGroup.gameObject.SetActive(true);
                    SecondLoad();
                });
            });
        });
    }
    //第二阶段初始化
    public void SecondLoad()
    {
        // Calls Init itself, so it can also be entered without the intro; the first task comes
        // from OnBtnGetNewTaskClick.
        Init();

        if (_trans_BackBtn != null)
        {
            _trans_BackBtn.gameObject.SetActive(true);
        }
        _trans_DragPrefabGroup.gameObject.SetActive(true);

        _trans_FirstTips.gameObject.SetActive(false);
        _Btn_GetTaskBtn.gameObject.SetActive(true);
        OnBtnGetNewTaskClick();
    }
    #endregion

    #region 自由操作
    /// <summary>
    /// 换一题
    /// </summary>
    private void GetNewTask()
    {
        // Returns to task mode, makes task blocks unclickable and resets every block; GetTask
        // follows 0.5 s later, hides blocks from 1 upward and places the new ones.
        isGetTaskFromKeke = true;
        SetDragPrefabsRayCast(false);
        RestPos();
        DOVirtual.DelayedCall(0.5f, () =>
       {
           GetTask();
       });
    }
    /// <summary>
    /// 换一题按钮点击事件
    /// </summary>
    private void OnBtnGetNewTaskClick()
    {
        // Input stays masked for the length of the prompt clip; a null clip gives 0, so the submit
        // button then appears at once.
        MaskState(true);
        GetNewTask();

        float _kekeSay = PlayAudio(kekeAudioTips[2]);
        DOVirtual.DelayedCall(_kekeSay, () =>
        {
            _Btn_SubmitBtn.gameObject.SetActive(true);
            MaskState(false);
        });
    }

    /// <summary>
    /// 提交按钮点击事件
    /// </summary>
    private void OnSubmitBtnClick()
    {
        // The click sound plays even when nothing is submitted. An empty answer cell means no
        // number has been placed for x, so the click stops here.
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1);
        if (textAnwer == null || string.IsNullOrEmpty(textAnwer.text))
        {
            return;
        }
        // Example: for 2+x=1+4 block 0 must sit on the left slot for 3 so the pans level and
        // balanceTemp is 0.
        if (balanceTemp == 0)
        {
            SuccessOneTask();
        }
        else if (balanceTemp == -1 || balanceTemp == 1)
        {
            PlayWrongAudio(balanceTemp);
        }
    }

    /// <summary>
    /// 进入自由娱乐该布局可复用
    /// </summary>
    private void LoadFreePlay()
    {
        // Free play: every block and both pans accept input, balance changes go to ShowInputText,
        // and the scale levels 0.5 s later.
        RestPos();
        SetDragPrefabsRayCast(true);
        SetTarImageRayCast(true, true);
        isGetTaskFromKeke = false;
        ShowInputText(_leftTemp, _rightTemp, 0,null);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            _trans_BalanceImage.DORotate(Vector3.zero, 0.5f);
        });
    }
    #endregion

    #region 播放声音
    private float PlayAudio(AudioClip _clip)
    {
        // Stops whatever is playing and returns the clip length in seconds so callers can delay
        // their next step; a null clip plays nothing and returns 0.
        if (_clip != null)
        {
            _audiosource.Stop();
            _audiosource.clip = _clip;
            _audiosource.Play();
            return _clip.length;
        }
        return 0;
    }
    #endregion

    #region AudioPlay
    private void PlayWrongAudio(int wrongIndex)
    {
        // A random wrong clip plays under the mask and the sign becomes > for -1 and < otherwise.
        // Block 0 flickers from 0.5 s, and 0.5 s after the clip ends it is taken off the pan, the
        // sign returns to = and input is freed.
        MaskState(true);
        int index = Random.Range(0, audioWrongTips.Length);
        float second = PlayAudio(audioWrongTips[index]);
        if (textEqual != null)
        {
            if (wrongIndex == -1)
            {
                textEqual.text = ">";
            }
            else
            {
                textEqual.text = "<";
            }
        }
        DOVirtual.DelayedCall(0.5f, () =>
         {
             FlickerItem(list_dragPrefab[0].gameObject);
         });
        DOVirtual.DelayedCall(second + 0.5f, () =>
        {
            list_dragPrefab[0].recTransParentOfBalance = null;
            list_dragPrefab[0].RestPosByLuaCall();
            if (textEqual != null)
            {
                textEqual.text = "=";
            }
            MaskState(false);
        });
    }

    private float PlayRightAudio()
    {
        int index = Random.Range(0, audioRightTips.Length);
        float second = PlayAudio(audioRightTips[index]);
        return second;
    }

    private float PlayGuideAnim()
    {
        // Shows the finger over the new-task button for the length of hint clip 3, at most three
        // times per enable. Example: with guideCountSum 2 at enable, the first success shows it
        // and raises the sum to 3, and this first check then blocks every later hint. A return of
        // 0 lets SuccessOneTask unmask at once.
        if (guideCountSum >= 3)
        {
            return 0;
        }
        guideTipCount++;
        if (guideTipCount > 3)
            return 0;
        if (guideTipCount == 1)
            guideCountSum++;

        _Obj_FingerPointer.SetActive(true);

        DOVirtual.DelayedCall(PlayAudio(kekeAudioTips[3]), () =>
        {
            _Obj_FingerPointer.SetActive(false);
        });

        return kekeAudioTips[3].length;
    }
    private void FlickerItem(GameObject obj)
    {
        // Toggles the object on, off, on, off, on at 0.2 s steps, so it ends visible after 0.8 s.
        obj.SetActive(true);
        DOVirtual.DelayedCall(0.2f, () =>
        {
            obj.SetActive(false);
            DOVirtual.DelayedCall(0.2f, () =>
            {
                obj.SetActive(true);
                DOVirtual.DelayedCall(0.2f, () =>
                {
                    obj.SetActive(false);
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        obj.SetActive(true);
                    });
                });
            });
        });
    }
    #endregion

    #region 物理体界面数值改变回调
    /// <summary>
    /// 物理值平衡的回调方法 balnceState 0 平衡 -1 左边大 1右边大
    /// </summary>
    /// <param name="leftValue"></param>
    /// <param name="rightValue"></param>
    /// <param name="dragPrefab"></param>
    private void ChangeValueOnBalance(List<int> leftValue, List<int> rightValue, AtWillDragPrefab dragPrefab)
    {
        // In task mode only the balance state is stored and the answer cell shows the
        // BalanceNumber of the slot block 0 now sits on; moving it off a slot leaves the cell
        // empty. In free play the pans are redrawn as an equation instead.
        if (isGetTaskFromKeke)
        {
            balanceTemp = 2;
            balanceTemp = _balanceMgr.RestBalanceImage();
            if (textAnwer != null)
            {
                textAnwer.text = string.Empty;

                if (dragPrefab != null && dragPrefab.AtwillDragTargetNow != null)
                {
                    if (dragPrefab == list_dragPrefab[0])
                    {
                        textAnwer.text = dragPrefab.AtwillDragTargetNow.BalanceNumber.ToString();
                    }
                }
            }
            return;
        }
        int _state = _balanceMgr.RestBalanceImage();

        ShowInputText(leftValue, rightValue, _state, dragPrefab);
    }
    #endregion

    #region 通关处理等结果 播放动画
    private void SuccessOneTask()
    {
        Debug.Log("Timescale::::::      " + Time.timeScale);
        // Hides submit and moves the light effect to the origin of its parent over 1 s, then snaps
        // it back to FX_BeginPos and hides it. After the right clip ends it enters free play,
        // waits for any guide hint and only then unmasks.
        MaskState(true);
        //关闭提交按钮
        _Btn_SubmitBtn.gameObject.SetActive(false);
        //动画
        _trans_Fx.gameObject.SetActive(true);
        _trans_Fx.DOLocalMove(Vector3.zero, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            _trans_Fx.DOMove(_trans_Fx_BeginPos.position, 0).OnComplete(() =>
            {

                _trans_Fx.gameObject.SetActive(false);

                DOVirtual.DelayedCall(PlayRightAudio(), () =>
                {
                    LoadFreePlay();
                    DOVirtual.DelayedCall(PlayGuideAnim(), () =>
                    {
                        MaskState(false);
                    });
                });
            });
        });
    }
    #endregion

    #region 其他操作
    //重置所有定位
    public void RestPos()
    {
        // One counter indexes both lists because they are the same list. recTransParentOfBalance
        // is cleared before the reset call; SetBalanceItemByTask sets it instead to put a block on
        // a pan slot.
        for (int i = 0; i < _atwillDragMgr.List_atWillDragPrefab.Count; i++)
        {
            list_dragPrefab[i].recTransParentOfBalance = null;
            list_dragPrefab[i].gameObject.SetActive(true);
            _atwillDragMgr.List_atWillDragPrefab[i].RestPosByLuaCall();
        }
    }
    /// <summary>
    /// 屏蔽状态
    /// </summary>
    /// <param name="isShow"></param>
    private void MaskState(bool isShow)
    {
        // Timed sequences in this class call it with true at their start and with false in their
        // last callback.
        _imageMask.enabled = isShow;
    }
    #endregion

    #region 生成任务
    //重置状态
    private void RestInputState()
    {
        // Returns the grid to the task layout: rows 0 to 2 shown, row 3 hidden until SetTaskInfo
        // needs it, all text cleared. textAnwer is emptied and dropped, so submit does nothing
        // until a new task sets it.
        list_tipsObj[0][0].SetActive(true);
        list_tipsObj[1][0].SetActive(true);
        list_tipsObj[1][1].SetActive(true);
        list_tipsObj[2][0].SetActive(true);
        list_tipsObj[2][1].SetActive(true);
        list_tipsObj[3][0].SetActive(false);
        list_tipsObj[3][1].SetActive(false);

        list_tipText[0][0].text = string.Empty;

        list_tipText[1][0].text = string.Empty;
        list_tipText[1][1].text = string.Empty;

        list_tipText[2][0].text = string.Empty;
        list_tipText[2][1].text = string.Empty;

        list_tipText[3][0].text = string.Empty;
        list_tipText[3][1].text = string.Empty;

        if (textAnwer != null)
        {
            textAnwer.text = string.Empty;
            textAnwer = null;
        }
        for (int i = 1; i < list_dragPrefab.Count; i++)
        {
            list_dragPrefab[i].gameObject.SetActive(false);
        }
        alsoMoveCount = 0;
    }

    //随机出题
    void GetTask()
    {
        RestInputState();

        //随机出几位数
        int index = Random.Range(0, 3);
        switch (index)
        {
            case 0:
                _taskType = TaskType.type1;
                break;
            case 1:
                _taskType = TaskType.type2;
                break;
            case 2:
                _taskType = TaskType.type3;
                break;
        }
        string _str = string.Empty;
        switch (_taskType)
        {
            case TaskType.type1:
                _str = list_taskType1[Random.Range(0, list_taskType1.Count)];
                break;
            case TaskType.type2:
                _str = list_taskType2[Random.Range(0, list_taskType2.Count)];
                break;
            case TaskType.type3:
                _str = list_taskType3[Random.Range(0, list_taskType3.Count)];
                break;
        }

        SetTaskInfo(_str);
    }

    //角标 0 左边界 2 中间界 2 右边界
    void SetTaskInfo(string taskStr)
    {
        // Writes each character to a fixed cell: 0 to row 0, 1 and 2 to row 1, 3 and 4 to row 2, 5
        // and 6 to row 3. Example: 2+x=1+4 gives 2 | + x | = 1 | + 4, with x's cell cleared to
        // become textAnwer.
        if (string.IsNullOrEmpty(taskStr))
        {
            return;
        }
        Debug.Log(taskStr + "             <<><><><>");
        //区分 存在三种模式 
        //没有第四个界面 第四个界面的打散等指标
        if (_taskType == TaskType.type1)
        {
            list_tipsObj[3][0].SetActive(false);
            list_tipsObj[3][1].SetActive(false);
            list_tipText[3][0].text = string.Empty;
            list_tipText[3][1].text = string.Empty;


        }
        else
        {
            list_tipsObj[3][0].SetActive(true);
            list_tipsObj[3][1].SetActive(true);
            list_tipText[3][0].text = taskStr[5].ToString();
            list_tipText[3][1].text = taskStr[6].ToString();
        }
        int i = 0;
        int j = 0;

        equalSign = 0;
        xSign = 0;
        //寻找 X 在几列几行 同行符号判断
        for (int m = 0; m < taskStr.Length; m++)
        {
            if (taskStr[m] == 'x')
            {
                xSign = m;
                if (m == 0)
                {
                    i = 0;
                    j = 0;
                }
                else
                {
                    i = (m + 1) / 2;
                    j = (m + 1) % 2;
                }
                break;
            }
        }
        //寻找等号
        for (int k = 0; k < taskStr.Length; k++)
        {
            char t = taskStr[k];
            if (t.Equals('='))
            {
                equalSign = k;
                break;
            }
        }

        list_tipText[0][0].text = taskStr[0].ToString();
        list_tipText[1][0].text = taskStr[1].ToString();
        list_tipText[1][1].text = taskStr[2].ToString();
        list_tipText[2][0].text = taskStr[3].ToString();
        list_tipText[2][1].text = taskStr[4].ToString();
        list_tipText[i][j].text = string.Empty;

        textAnwer = list_tipText[i][j];

        //根据文本找到等号
        if (list_tipText[1][0].text == "=")
        {
            textEqual = list_tipText[1][0];
        }
        else if (list_tipText[2][0].text == "=")
        {
            textEqual = list_tipText[2][0];

        }
        else if (list_tipText[3][0].text == "=")
        {
            textEqual = list_tipText[3][0];
        }

        Debug.Log("等号Index：" + equalSign + "      x index:" + xSign);
        //计算任意方块只能存在与左盘与右盘
        //左边有的话 左边就可以放置  右边有的话右边可以放置
        //如果等号左移则右边无法放置
        if (equalSign > xSign)
        {
            SetTarImageRayCast(true, false);
        }
        else if (equalSign < xSign)
        {
            SetTarImageRayCast(false, true);
        }


        //计算出左边的数字0 - 4 等号前面的
        if (!string.IsNullOrEmpty(list_tipText[0][0].text))
        {
            Debug.Log("xxxxxx  0");
            int _tempNum = 0;
            int.TryParse(taskStr[0].ToString(), out _tempNum);
            SetBalanceItemByTask(true, _tempNum);
        }
        //计算出文本数据
        if (!string.IsNullOrEmpty(list_tipText[1][1].text) && taskStr[2] != 'x')
        {
            Debug.Log("xxxxxx  2");
            int _tempNum = 0;
            int.TryParse(taskStr[2].ToString(), out _tempNum);
            if (equalSign > 2)
            {
                SetBalanceItemByTask(true, _tempNum);
            }
            else
            {
                SetBalanceItemByTask(false, _tempNum);
            }
        }
        //第三个
        if (!string.IsNullOrEmpty(list_tipText[2][1].text) && taskStr[4] != 'x')
        {
            Debug.Log("xxxxxx     4");
            int _tempNum = 0;
            int.TryParse(taskStr[4].ToString(), out _tempNum);
            if (equalSign > 4)
            {
                SetBalanceItemByTask(true, _tempNum);
            }
            else
            {
                SetBalanceItemByTask(false, _tempNum);
            }
        }
        //第四个
        if (!string.IsNullOrEmpty(list_tipText[3][1].text) && taskStr[6] != 'x')
        {
            Debug.Log("xxxxxx  6");
            int _tempNum = 0;
            int.TryParse(taskStr[6].ToString(), out _tempNum);
            SetBalanceItemByTask(false, _tempNum);
        }


    }

    private void SetTarImageRayCast(bool isLeftState, bool isRightState)
    {
        for (int i = 0; i < list_leftTarImage.Count; i++)
        {
            list_leftTarImage[i].raycastTarget = isLeftState;
        }

        for (int i = 0; i < list_rightTarImage.Count; i++)
        {
            list_rightTarImage[i].raycastTarget = isRightState;
        }
    }

    private void SetBalanceItemByTask(bool isLeft, int num)
    {
        // Places the next block, from index 1 up, on the slot for num: left slot 9 - num or right
        // slot num - 1. Example: 4 uses left slot 5 or right slot 3. After the last block the
        // counter wraps to 0; an out-of-range counter makes the call do nothing.
        if (alsoMoveCount < 0 || alsoMoveCount >= list_dragPrefab.Count - 1)
            return;
        RectTransform _tempRectTrans = null;
        Debug.Log(num + "...................................");
        if (isLeft)
        {
            _tempRectTrans = list_leftTarImage[9 - num].transform as RectTransform;
        }
        else
        {
            _tempRectTrans = list_rightTarImage[num - 1].transform as RectTransform;
        }
        alsoMoveCount++;
        if (_tempRectTrans != null)
        {
            Debug.Log("zzzzzzzzzzzzzzz      " + alsoMoveCount);
            list_dragPrefab[alsoMoveCount].gameObject.SetActive(true);
            list_dragPrefab[alsoMoveCount].recTransParentOfBalance = _tempRectTrans;
            list_dragPrefab[alsoMoveCount].RestPosByLuaCall();
        }


        if (alsoMoveCount >= list_dragPrefab.Count - 1)
        {
            alsoMoveCount = 0;
        }
    }
    //更新泡泡显示

    private void ShowInputText(List<int> leftValue, List<int> rightValue, int balnceState,AtWillDragPrefab dragPrefab)
    {

        // Draws the pans as up to four numbers in rows 0 to 3, left values first, with the
        // comparison sign in row 3 when the left has three values, row 1 when the right has three,
        // otherwise row 2. Example: left {3,2}, right {5}, state 0 shows 3 + 2 = 5.
        list_tipText[1][0].text = "+";
        list_tipText[2][0].text = "+";
        list_tipText[3][0].text = "+";
        Text _balanceText = list_tipText[2][0];
        if (leftValue.Count >= 3)
            _balanceText = list_tipText[3][0];
        else if (rightValue.Count >= 3)
            _balanceText = list_tipText[1][0];
        switch (balnceState)
        {
            case 0:
                _balanceText.text = "=";
                break;
            case 1:
                _balanceText.text = "<";
                break;
            case -1:
                _balanceText.text = ">";
                break;
        }

        // An empty left side hides rows 0 and 1.
        if (leftValue.Count == 0)
        {
            list_tipsObj[0][0].SetActive(false);
            for (int i = 0; i < list_tipsObj[1].Count; i++)
            {
                list_tipsObj[1][i].SetActive(false);
            }
        }
        else
        {
            list_tipsObj[0][0].SetActive(true);
            list_tipText[0][0].text = leftValue[0].ToString();
            if (leftValue.Count == 1)
            {
                for (int i = 0; i < list_tipsObj[1].Count; i++)
                {
                    list_tipsObj[1][i].SetActive(false);
                }
            }
            else if (leftValue.Count == 2)
            {
                list_tipText[1][0].text = "+";
                list_tipText[1][1].text = leftValue[1].ToString();
                for (int i = 0; i < list_tipsObj[1].Count; i++)
                {
                    list_tipsObj[1][i].SetActive(true);
                }
            }
            else if (leftValue.Count == 3)
            {
                list_tipText[1][1].text = leftValue[1].ToString();
                list_tipText[2][0].text = "+";
                list_tipText[2][1].text = leftValue[2].ToString();
                list_tipsObj[2][0].SetActive(true);
                list_tipsObj[2][1].SetActive(true);
            }
            else if (leftValue.Count >= 4)
            {
                // A fourth left value does not fit: the block goes back, a sound plays, the right
                // warning image blinks for 1 s under the mask, and the right side is not redrawn.
                MaskState(true);
                dragPrefab.RestPosByLuaCall();
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1);
                _rightwrongTip.DOFade(1, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                {
                    MaskState(false);
                });
                return;
            }
        }

        // With no right values rows 2 and 3 are hidden, or only row 3 when row 2 holds a third
        // left value.
        if (rightValue.Count == 0)
        {
            if (leftValue.Count == 3)
            {
                list_tipsObj[3][0].SetActive(false);
                list_tipsObj[3][1].SetActive(false);
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    list_tipsObj[2][i].SetActive(false);
                    list_tipsObj[3][i].SetActive(false);
                }
            }
        }
        else
        {
            // With fewer than three left values the right side starts in row 2; its sign cell is
            // hidden when the left is empty, so no comparison sign shows then.
            if (leftValue.Count < 3)
            {
                if (leftValue.Count != 0)
                {
                    list_tipsObj[2][0].SetActive(true);
                }
                else
                {
                    list_tipsObj[2][0].SetActive(false);
                }

                list_tipsObj[2][1].SetActive(true);
                list_tipText[2][1].text = rightValue[0].ToString();
                if (rightValue.Count == 1)
                {
                    list_tipsObj[3][0].SetActive(false);
                    list_tipsObj[3][1].SetActive(false);
                }
                else if (rightValue.Count == 2)
                {
                    list_tipsObj[3][0].SetActive(true);
                    list_tipsObj[3][1].SetActive(true);
                    list_tipText[3][1].text = rightValue[1].ToString();
                }

                else if (rightValue.Count == 3 && leftValue.Count < 2)
                {
                    // Three right values move to rows 1 to 3, leaving row 0 for at most one left
                    // value, with the sign in row 1.
                    if (leftValue.Count != 0)
                    {
                        list_tipsObj[1][0].SetActive(true);
                    }
                    else
                    {
                        list_tipsObj[1][0].SetActive(false);
                    }

                    list_tipsObj[2][0].SetActive(true);
                    list_tipsObj[1][1].SetActive(true);
                    list_tipText[1][1].text = rightValue[0].ToString();
                    list_tipText[2][1].text = rightValue[1].ToString();
                    list_tipText[3][1].text = rightValue[2].ToString();
                }
                else if (rightValue.Count >= 3)
                {
                    // Right values that do not fit, such as three beside two left values or four
                    // or more, send the block back and blink the left warning image.
                    MaskState(true);
                    dragPrefab.RestPosByLuaCall();
                    GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1);
                    _leftwrongTip.DOFade(1, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                    {
                        MaskState(false);
                    });
                    return;
                }


            }
            else if (leftValue.Count == 3 && rightValue.Count == 1)
            {
                // Three left values leave only row 3 for the right side, so one right value fits;
                // more are rejected as below.
                list_tipsObj[3][0].SetActive(true);
                list_tipsObj[3][1].SetActive(true);
                list_tipText[3][1].text = rightValue[0].ToString();
            }
            else if (leftValue.Count == 3)
            {
                MaskState(true);
                dragPrefab.RestPosByLuaCall();
                GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1);
                _leftwrongTip.DOFade(1, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                {
                    MaskState(false);
                });
            }
        }
    }
    #endregion
}
