/*
 * Runs a three-stage drag-and-abacus exercise in which _nowState selects the active child of the
 * drag grid, the abacus group and the number-tip group. DragManager reports a finished drag
 * through CompleteOneGrid, which sets _isCompleteMove; the submit callback then goes to
 * CheckIsComplete. On success, PlaySuccessTween plays the juicing animation and ends in
 * SuccessOneTask, which advances _nowState and calls GameOver after the last stage; on failure,
 * FailOnTask gives feedback and resets the beads. Help and guide events from the UIMenuControl
 * singleton drive the finger hint animations, and Start depends on _dragManager, which Init
 * assigns.
 */
using DG.Tweening;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.GameObjects.Components;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Part2_1 : BasePart<Canvas_Part2_1> {
    #region 菜单物品面板
    /// <summary>
    /// 网格材料物体
    /// </summary>
    Transform _dragImage_Grid = null;
    /// <summary>
    /// Paths are resolved relative to this transform in Init. The grid, abacus and tip groups are
    /// indexed by stage, so their children must be in matching order.
    /// </summary>
    const string _str_dragImage_Grid = "Part_Drag/Image_Grid";

    /// <summary>
    /// 用以处理榨汁时动画的节点
    /// </summary>
    Transform _trans_juicer = null;
    const string _str_trans_juicer = "Other/JuicerGroup/Image_juicer";

    Transform _suanPanGroup = null;
    const string _str_SuanPan = "Other/JuicerGroup/Image_juicer/SuanPanGroup";

    Transform _numTipsGroup = null;
    const string _str_numTipsGroup = "Other/JuicerGroup/Image_juicer/NumTipsGroup";

    Transform _image_Cube = null;
    const string _str_image_Cube = "Other/JuicerGroup/Image_juicer/Image_Cube";

    /// <summary>
    /// 提示目标位置
    /// </summary>
    Transform _Trans_GuideTrans = null;
    string _str_Trans_GuideTrans = "Other/JuicerGroup/Image_juicer/Image_GuideTarget";

    /// <summary>
    /// 一个阶段的题目 开始时做的东西
    /// </summary>
    int _nowState = 0;

    DragManager _dragManager = null;
    /// <summary>
    /// Points to the abacus of the current stage; ShowNextTransform replaces it on each stage
    /// change, and CheckIsComplete, Update and the guides read it.
    /// </summary>
    MathsBeadManager _mathsBeadManager;
    #endregion

    #region cube搅拌动画
    private Transform _trans_Cube = null;
    private Spine.AnimationState _spine_cube = null;
    private Transform _trans_fruits = null;
    private Spine.AnimationState _spine_fruits = null;
    #endregion

    /// <summary>
    /// 体验课使用回调  知道完成一次的动画。
    /// </summary>
    public System.Action CallBack_CompleteOneAnim;
    /// <summary>
    /// 是否是体验课
    /// </summary>
    public bool isExperienceCurriculum = false;
    /// <summary>
    /// Found on the cube node and played once at the start of each stage's juicing animation.
    /// </summary>
    AudioSource _audio_zhazhi = null;

    /// <summary>
    /// 是否完成所有的任务
    /// </summary>
    bool _isComplete = false;

	/// <summary>
	/// Set by CompleteOneGrid once the material is dragged in, and cleared in SuccessOneTask. It
	/// gates submit success, the submit hint in Update, and which branch FailOnTask takes.
	/// </summary>
	bool _isCompleteMove = false;

    public AudioClip wrongClipTip;//右上角错误提示音效
    public AudioClip wrongClipTip2;//计算机内部错误提示

    /// <summary>
    /// The finger currently animated by a guide; the guide methods reassign it, and
    /// PlaySuccessTween kills its tweens.
    /// </summary>
    Transform transFingerTemp;

    public bool IsComplete
    {
        get { return _isComplete; }
        set { _isComplete = value; }
    }

    #region Unity回调

	/// <summary>
	/// True while one stage's success sequence runs, so repeated submits are ignored until
	/// SuccessOneTask clears it.
	/// </summary>
	protected bool _isCompleteThis = false;

	/// <summary>
	/// Caches the nodes and the Spine AnimationState objects from their SkeletonGraphic components,
	/// then shows only stage 0.
	/// </summary>
	public override void Init () {
        _dragImage_Grid = transform.Find(_str_dragImage_Grid);
        _trans_juicer = transform.Find(_str_trans_juicer);

        _suanPanGroup = transform.Find(_str_SuanPan);
        _numTipsGroup = transform.Find(_str_numTipsGroup);
        _image_Cube = transform.Find(_str_image_Cube);
        _Trans_GuideTrans = transform.Find(_str_Trans_GuideTrans);

        _trans_Cube = transform.Find("Other/JuicerGroup/Image_juicer/Image_Cube/Image_Cube");
        _spine_cube = _trans_Cube.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState;

        _trans_fruits = transform.Find("Other/JuicerGroup/Image_juicer/Image_Cube/zhazhi_anim");
        _spine_fruits = _trans_fruits.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState;

        // GetComponentInParent checks the grid node itself first and then its ancestors.
        _dragManager = _dragImage_Grid.GetComponentInParent<DragManager>();
        _audio_zhazhi = _image_Cube.GetComponent<AudioSource>();

        ShowNextTransform(_nowState);
       
    }

    protected override void Start()
    {
        // These subscriptions are removed in OnDisable and added again in OnEnable once Start has
        // run.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnPlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += CheckIsComplete;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_OnCompleteOneGuide += OnEndDragTween;

        // Plain assignment, so it replaces any handler already on the DragManager instead of
        // adding one.
        _dragManager.CallBack_DragOneGrid = CompleteOneGrid;
        _isStarted = true;
    }

    bool _isStarted = false;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Unity calls OnEnable before Start on first activation, and Start adds these same
        // handlers, so subscribing here before Start would register each one twice.
        if (!_isStarted) { return; }
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnPlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += CheckIsComplete;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_OnCompleteOneGuide += OnEndDragTween;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnPlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= CheckIsComplete;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_OnCompleteOneGuide -= OnEndDragTween;
    }



    protected override void Update()
    {
        base.Update();
        // Once the drag is done and the abacus shows a nonzero value, the submit button hint is
        // requested every frame while UIMenuControl allows it.
        if (!_isCompleteMove || _mathsBeadManager.NowShowNumber == 0)
        {
            return;
        }

        if (SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
    }
	#endregion

	#region ShowOrHide
	/// <summary>
	/// 显示当前需要做的物体,隐藏其它物体 
	/// </summary>
	/// <param name="index"></param>
	void ShowNextTransform (int index) {
        int i;
        bool isShow;
        // Activates only the child whose index equals _nowState. For example, with three grid
        // children and _nowState 1, children 0 and 2 are hidden in all three groups.
        for (i = 0; i < _dragImage_Grid.childCount; i++)
        {
            isShow = i == _nowState ? true : false;
            SetNowGameObjectActive(i, isShow);
        }
        _mathsBeadManager = _suanPanGroup.GetChild(_nowState).GetComponent<MathsBeadManager>() ;
    }

    /// <summary>
    /// 设置当前物品状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isShow"></param>
    void SetNowGameObjectActive (int index, bool isShow) {
        // Uses the same index in all three groups, so the abacus and tip groups need at least as
        // many children as the grid.
        _dragImage_Grid.GetChild(index).gameObject.SetActive(isShow);
        _suanPanGroup.GetChild(index).gameObject.SetActive(isShow);
        _numTipsGroup.GetChild(index).gameObject.SetActive(isShow);
    }
    #endregion

    #region 交互回调


    /// <summary>
    /// 检查是否正确  点击按钮
    /// </summary>
    void CheckIsComplete () {
        // Ignores submits after all stages are finished or while a success animation is playing.
        if (_isComplete || _isCompleteThis) { return; }
        // Falls back to looking up the current stage's abacus if none is cached yet.
        _mathsBeadManager = _mathsBeadManager ?? _suanPanGroup.GetChild(_nowState).GetComponent<MathsBeadManager>();

        // Success needs both a finished drag and a correct abacus. Otherwise the abacus value is
        // passed to FailOnTask for the wrong-answer record.
        if (_isCompleteMove && _mathsBeadManager.IsComplete) {
            Debug.Log("完成当前 开始 榨汁");

            _isCompleteThis = true;

            //没多久会自动成功 这样做避免重复正确音效
            OnSendRight(false, true);

            if (_spine_cube == null) {

                _spine_cube = _trans_Cube.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState;
            }


            if (_spine_fruits == null) {
                // The fruit node is activated briefly so its AnimationState can be read, then
                // hidden until the juicing starts.
                _trans_fruits.gameObject.SetActive(true);
                _spine_fruits = _trans_fruits.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState;
                _trans_fruits.gameObject.SetActive(false);
            }

            PlaySuccessTween();
        }
        else {
            FailOnTask(_mathsBeadManager.NowShowNumber);
        }

    }
    #endregion

    #region 动画
    /// <summary>
    /// 完成一个东西之后的播放动画 然后进入下一个信息
    /// 再判断有没有完成所有的
    /// </summary>
    private void PlaySuccessTween () {
        {
            // Gameplay is paused and the UI mask is shown for the whole animation; both are
            // restored in the final callback, or after 7.1 s in the experience branch.
            Singleton<LevelManager>.Instance.IsPlaying = false;
            Debug.Log("成功、执行动画");
            transFingerTemp.DOKill();
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState (true);

            //直接打开并放大
            _numTipsGroup.GetChild(_nowState).GetChild(1).gameObject.SetActive(true);
            Sequence seq = DOTween.Sequence();
            // Timeline: scale up to 1.2 for 0.5 s, then down to 0.9 for 0.3 s. The callback runs
            // at 0.8 s, and its inner timers fire at 3.8 s, 4.8 s and 7.7 s.
            seq.Append(_numTipsGroup.DOScale(Vector3.one * 1.2f, 0.5f).SetEase(Ease.OutBack));
            seq.Append(_numTipsGroup.DOScale(Vector3.one * 0.9f, 0.3f).SetEase(Ease.OutBack));
            seq.AppendCallback(() =>
            {
                _numTipsGroup.localScale = Vector3.one;
                string animFriutsName = string.Empty;
                string animFriutsName2 = string.Empty;
                string animCubeName = string.Empty;

                // Each stage maps to one fruit clip, its follow-up clip and a cube clip; states
                // above 2 leave all three names empty.
                switch (_nowState) {
                    case 0: animFriutsName = "egg"; 
                            animFriutsName2 = "egg2";
                            animCubeName = "egg";
                break;
                    case 1: animFriutsName = "apple"; 
                            animFriutsName2 = "apple2";
                            animCubeName = "apple";
                break;
                    case 2: animFriutsName = "jinyuguo"; 
                            animFriutsName2 = "jinyuguo2";
                            animCubeName = "jinyuguo";
                break;
                    default:
                break;
                }


                _dragImage_Grid.GetChild(_nowState).gameObject.SetActive(false);

                _audio_zhazhi.Play();

                _trans_fruits.gameObject.SetActive(true);
                _spine_fruits.SetAnimation(0, animFriutsName, true);

				// After 3 s the looping clip is replayed once and the follow-up is queued. One
				// second later the fruits slow to 0.55 speed and the cube clip starts.
				DOVirtual.DelayedCall(3f, () => {

                    _spine_fruits.SetAnimation(0, animFriutsName, false);
                    _spine_fruits.AddAnimation(0, animFriutsName2, false, 0);
                    DOVirtual.DelayedCall(1f, () => {
                            _spine_fruits.TimeScale = 0.55f;

                        _spine_cube.SetAnimation(0, animCubeName, false);

                    });
                    
                });

                // At 6.9 s the fruit speed is restored, the fruit node is hidden, and "beizi" is
                // queued to loop on the cube.
                DOVirtual.DelayedCall(6.9f, () => {
                    _spine_fruits.TimeScale = 1;
                    _trans_fruits.gameObject.SetActive(false);
                    // 切换动画

                    _spine_cube.AddAnimation(0, "beizi", true, 0);

                });
            });






            // Pushes the juicer slide to 0.8 + 7.1 = 7.9 s, after the 7.7 s cleanup has run.
            seq.AppendInterval(7.1f);
            // In the experience course, the delay counts from this call, so the callback fires at
            // 7.1 s. The return skips the slide and SuccessOneTask, so _nowState is not advanced
            // here.
            if (CallBack_CompleteOneAnim != null && isExperienceCurriculum)
            {
                DOVirtual.DelayedCall(7.1f, () =>
                {
                    Debug.Log(CallBack_CompleteOneAnim + "    xxx ...");
                    Singleton<LevelManager>.Instance.IsPlaying = true;
                    CallBack_CompleteOneAnim.Invoke();
                });
                return;
            }

            Debug.Log("_trans_juicer,"+_trans_juicer);

            // Slides the juicer left by half the screen width over 1 s, moving it off view while
            // the stage groups are swapped.
            seq.Append(_trans_juicer.DOMoveX(_trans_juicer.position.x - Screen.width / 2, 1).SetEase(Ease.InSine));
			Debug.Log("xxx_1");
            seq.AppendCallback (() => {

                _numTipsGroup.GetChild(_nowState).gameObject.SetActive(false);
                _suanPanGroup.GetChild(_nowState).gameObject.SetActive(false);
                // Only stages 0 and 1 have a next abacus and tip to reveal; after stage 2 the
                // juicer does not slide back.
                if (_nowState < 2)
                {
                    _suanPanGroup.GetChild(_nowState + 1).gameObject.SetActive(true);
                    _numTipsGroup.GetChild(_nowState + 1).gameObject.SetActive(true);
                }
            });
            if (_nowState < 2)
            {
                seq.AppendInterval(0.8f);
                seq.Append(_trans_juicer.DOLocalMoveX(0, 1).SetEase(Ease.OutBack));
            }
            // Runs last: it resumes play and advances the stage through SuccessOneTask.
            seq.AppendCallback(() =>
            {
                Singleton<LevelManager>.Instance.IsPlaying = true;
                SuccessOneTask();
            });
        }
    }
    #endregion

    #region 播放蒙二的引导

    /// <summary>
    /// 播放引导动画
    /// </summary>
    /// <param name="hintTemp"></param>
    private void OnPlayerGuide (Transform hintTemp, bool isFirstGuide) {
        // A first guide always starts with the drag hint, and OnEndDragTween continues the chain
        // from there.
        if (isFirstGuide) {
            MoveFruitsGuide(isFirstGuide);
            return;
        }

        if (!_isCompleteMove) {
            MoveFruitsGuide(isFirstGuide);

        }
        else {
            // If the abacus still shows 0, the finger moves from child 0 of the guide target
            // toward child 1. Otherwise the submit button is pointed out.
            if (_mathsBeadManager.NowShowNumber == 0) {
                // Finishes any tween on the previous finger before it is replaced.
                transFingerTemp.DOComplete();
                //播放指南针 .....
                transFingerTemp = _Trans_GuideTrans.GetChild(0);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _Trans_GuideTrans.GetChild(1), isFirstGuide, 2, true);
            }
            else {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            }
        }

    }
    /// <summary>
    /// Counts the steps of the first guide in OnEndDragTween and resets to 0 after step 2.
    /// </summary>
    int _guideStep;
    void MoveFruitsGuide (bool isFirstGuide) {
        transFingerTemp.DOComplete();
        // Animates the first child of the first image_Wait slot that still holds an item; if every
        // slot is empty, no hint is played.
        for (int i = 0; i < _dragManager.image_Wait.childCount; i++) {
            if (_dragManager.image_Wait.GetChild(i).childCount != 0) {

                transFingerTemp = _dragManager.image_Wait.GetChild(i).GetChild(0);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _Trans_GuideTrans, isFirstGuide, 2, true);
                break;
            }
        }
    }

    /// <summary>
    /// 结束拖拽时的动画 (这个是蒙氏二的    指令的回调)
    /// </summary>
    /// <param name="isFirstGuide"></param>
    void OnEndDragTween (bool isFirstGuide) {
        // First guide: step 1 waits 1 s and then shows the abacus finger, and step 2 points at
        // submit. Any later guide end just hides the finger.
        if (isFirstGuide) {
            _guideStep++;
            switch (_guideStep)
            {
                case 1:
                    DOVirtual.DelayedCall(1f, () =>
                    {
                        //播放指南针 .....
                        transFingerTemp = _Trans_GuideTrans.GetChild(0);
                        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _Trans_GuideTrans.GetChild(1), isFirstGuide, 1, true);
                    });
                    break;
                case 2:
                    _guideStep = 0;
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
                    break;
                default:
                    break;
            }
        }
        else {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false);
        }
    }
    #endregion

    /// <summary>
    /// 完成当前一个块的处理 （成功一般是完成任务   这里是  成功 完成一个 材料的处理      失败默认掉一颗珠子    ）
    /// 这样更明确！！
    /// </summary>
    private void SuccessOneTask () {
		// Clearing both flags means the next stage needs a new drag and a new submit; child 1 of
		// the tip is the marker shown on success.
		_isCompleteThis = false;
        _isCompleteMove = false;

        _numTipsGroup.GetChild(_nowState).GetChild(1).gameObject.SetActive(false);

        _nowState++;

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
        // With three grid children, finishing stage 2 makes _nowState 3, which ends the game. The
        // last stage is hidden through index _nowState - 1, which is 2.
        if (_nowState < _dragImage_Grid.childCount) {
            ShowNextTransform(_nowState);
        }
        else {
            Debug.Log("完成所有关卡~~~part_2");
            _isComplete = true;
            OnSendRight(true, true);

            //关掉最后一个得到的东西
            SetNowGameObjectActive(_nowState - 1, false);
            Singleton<LevelManager>.Instance.GameOver(true, 0f);
        }

    }
    /// <summary>
    /// 前提 必须是当前的关卡  index 必定是 _nowState
    /// </summary>
    /// <param name="index"></param>
    void CompleteOneGrid (int index) {
        // Only raises the flag; the index is not read.
        _isCompleteMove = true;
    }

    void FailOnTask (int errorNumber) {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1);
        Debug.Log("记错 part2——1");
        // The question number is 1-based, so _nowState 0 is logged as "第1题错误".
        Singleton<LevelManager>.Instance.GetWrong("第" + (_nowState + 1) + "题错误", errorNumber.ToString());

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true,false,false);
        // Completes any running shake first, so the new shake does not stack on a partly scaled
        // tip group.
        _numTipsGroup.DOComplete();
        // Before the drag is done, the error marker (child 2 of the tip) shows during the shake.
        // The mask is lifted after the clip length, or at the end of the shake if no clip is set.
        if (!_isCompleteMove) {
            if (wrongClipTip != null)
            {
                SingleFramework<AudioManager>.Instance.PlayAudio(wrongClipTip, AudioUIType.basics, 1);
                DOVirtual.DelayedCall(wrongClipTip.length, () =>
                {
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                });
                
            }
                _numTipsGroup.GetChild(_nowState).GetChild(2).gameObject.SetActive(true);
                // 物体抖动一下 或者 要弄动画
                _numTipsGroup.DOShakeScale(0.5f, 1, 10).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    _numTipsGroup.GetChild(_nowState).GetChild(2).gameObject.SetActive(false);
                    _numTipsGroup.localScale = Vector3.one;
                    if (wrongClipTip == null)
                    {
                        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                    }

                });
        }
        else {
            // Decides who lifts the mask: the outline flash when true, or the wrongClipTip2 timer
            // when that clip plays because the abacus shows 0.
            bool temp = true;
            if(_mathsBeadManager.NowShowNumber == 0 && wrongClipTip2 != null)
            {
            
                temp = false;
                SingleFramework<AudioManager>.Instance.PlayAudio(wrongClipTip2, AudioUIType.basics, 1);
                DOVirtual.DelayedCall(wrongClipTip2.length, () =>
                {
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                });

            }

            // The outline is cached per stage; _lastState starts at -1, so the first failure
            // always fetches it.
            if(_lastState != _nowState)
            {
                _lastOutLine = _numTipsGroup.GetChild(_nowState).GetChild(0).GetComponent<Outline>();
                _lastState = _nowState;
            }
            // Four yoyo loops of 0.2 s flash the outline for 0.8 s, then the beads are reset.
            _lastOutLine.DOFade(1, 0.2f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
			{
				_mathsBeadManager.RestMathsBead ();

                if (temp)
                {
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                }

            });
		}
    }

	Outline _lastOutLine;
    int _lastState = -1;
}
