/*
 * Runs a comparison mini-game. A stone shows two numbers or two groups of dots and slides toward a
 * target, while the player fires one of three symbols (>, =, <) at it. Start waits for the first
 * tip clip, then SetTaskStone picks a random StoneItem and MoveStone starts the slide. A click
 * pauses the slide, flies a bullet onto the middle stone, and JudgeResult compares the button
 * index with taskAnswer. A right answer removes the item, drains the HP bar and brings the next
 * stone; a wrong answer resumes the slide; a stone reaching the target is replaced but stays in
 * the list.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class Canvas_part9_1 : BasePart<Canvas_part9_1> {


    /// <summary>
    /// In number style leftNum and rightNum appear as text; in point style they are counts of
    /// visible dots, with nine slots per side.
    /// </summary>
    public enum TaskStyle {
        number,
        point
    }

    /// <summary>
    /// The declaration order matches emitter button indices 0, 1, 2 and the symbols "&gt;", "=",
    /// "&lt;" chosen in OnBtnEmitterClick, and JudgeResult relies on that match.
    /// </summary>
    public enum TaskAnswer {
        GreaterThan,
        EqualTo,
        LessThan
    }

    /// <summary>
    /// One question: the two values, how they are shown and which relation is correct.
    /// </summary>
    [Serializable]
    public class StoneItem {
        public TaskAnswer taskAnswer;
        public TaskStyle taskStyle;
        public int leftNum;
        public int rightNum;
    }

    /// <summary>
    /// WrongAudioClips must be non-empty because one is picked at random on a timeout.
    /// EffectAudioClips is read at indices 0 to 4 (timeout follow-up, success, fade-out, bullet
    /// launch, wrong answer), so it needs at least five entries.
    /// </summary>
    public AudioClip[] WrongAudioClips;
    public AudioClip[] EffectAudioClips;

    /// <summary>
    /// Question pool. Correctly answered items are removed, so an empty list ends the game. It must
    /// hold at least one item when the delayed call from Start fires.
    /// </summary>
    public List<StoneItem> list_stoneItem = new List<StoneItem>();
    private Transform _photoGroup;
    private const string _str_trans_photoGroup = "PhotoGroup";

    private SkeletonGraphic _spineBadu;
    private SkeletonGraphic _spineQiqi;

    private SkeletonGraphic _spineYangyang;
    private SkeletonGraphic _spineKeke;
    private const string _str_skeletonBadu = "GameGroup/Task/Photo_badu";
    private const string _str_skeletonYang = "PhotoGroup/Photo_yang";
    private const string _str_skeletonQi = "PhotoGroup/Photo_qiqi";
    private const string _str_skeletonkeke = "PhotoGroup/Photo_keke";

    private Spine.AnimationState _skeletonBadu;
    private Spine.AnimationState _skeletonYang;
    private Spine.AnimationState _skeletongQi;
    private Spine.AnimationState _skeletonkeke;

    private Image _image_HpFill;
    private ParticleSystem _hpFx;
    private const string _str_image_HpFill = "GameGroup/Task/Photo_badu/Image_Hp/hpFill";
    private const string _str_particleSystem = "GameGroup/Task/Photo_badu/Image_Hp/hpFill/2D_Sword";

    private Transform _trans_Task;
    private const string _str_trans_Task = "GameGroup/Task";

    private CanvasGroup _canvasGroup_TaskNumber;
    private Transform _trans_TaskNumber;
    private const string _str_trans_TaskNumber = "GameGroup/Task/TaskNumber";

    private Text _text_NumLeftStone;
    private const string _str_text_NumberLeftStone = "GameGroup/Task/TaskNumber/LeftStone/Text";
    private Text _text_NumRightStone;
    private const string _str_text_NumberRightStone = "GameGroup/Task/TaskNumber/RightStone/Text";
    private Text _text_MidStone;
    private const string _str_text_NumberMidStone = "GameGroup/Task/TaskNumber/MidStone/Text";


    private Image _image_numError;
    private const string _str_image_numError = "GameGroup/Task/TaskNumber/MidStone/Image_error";

    private Image _image_numRight;
    private const string _str_image_numRight = "GameGroup/Task/TaskNumber/MidStone/Image_right";

    private Transform _Trans_LeftPointGroup;
    private const string _str_trans_LeftPointGroup = "GameGroup/Task/TaskNumber/LeftStone/PointGroup";

    private Transform _Trans_RightPointGroup;
    private const string _str_trans_RightPointGroup = "GameGroup/Task/TaskNumber/RightStone/PointGroup";

    private ParticleSystem _particle_1;
    private const string _str_particleSystem_1 = "GameGroup/Task/TaskNumber/MidStone/StarBurst2D";

    private ParticleSystem _particle_2;
    private const string _str_particleSystem_2 = "GameGroup/Task/TaskNumber/MidStone/StarBurst2D/StarBurstDebris";

    private Transform _trans_TaskTargetPos;
    private const string _str_trans_TaskTargetPos = "GameGroup/TaskTargetPos";

    private Transform _trans_MaskBullet;
    private const string _str_trans_MaskBullet = "GameGroup/MaskBullet";
    private Transform _trans_BulletPrefab;
    private const string _str_trans_BulletPrefab = "GameGroup/MaskBullet/BulletPrefab";
    private Text _text_bulletPrefab;
    private Image _image_bulletPrefab;
    private Transform _trans_Emitter;
    private const string _str_trans_Bullet = "GameGroup/Emitter";

    private SkeletonGraphic _skeletonPaoTai;
    private Spine.AnimationState _spinePaoTai;
    private const string _str_trans_SpinePaoTai = "GameGroup/EmitterItem/Emitter";

    private Transform _trasn_EmitItem;
    private const string _str_trans_EmitItem = "GameGroup/EmitterItem/Emitter/Image";

    private Transform _trans_Fog;
    private const string _str_trans_Fog = "GameGroup/Task/TaskNumber/MidStone/Image_Fog";
    private UIBtnControl _uiBtnControl;
    /// <summary>
    /// Local position of the Task node, captured in InitInfo and restored by MoveStone so every
    /// stone starts its slide from the same spot.
    /// </summary>
    private Vector3 _beginPos;

    /// <summary>
    /// One slot per emitter button. Child 0 of each button is both the guide target and the visual
    /// swapped with child 1 while a shot is in flight.
    /// </summary>
    private Transform[] EmitterTrans = new Transform[3];
    private Transform[] GuideTrans=new Transform[3];
    private StoneItem _nowStoneItem;
    /// <summary>
    /// Dot images collected in child order from the two point groups.
    /// </summary>
    private Image[] leftPoints = new Image[9];
    private Image[] rightPoints = new Image[9];
    /// <summary>
    /// Current flash sequence from PhotoDoFade, completed before a new one starts.
    /// </summary>
    Tween tween;
    /// <summary>
    /// Index of _nowStoneItem in list_stoneItem, or -1 before the first pick. SuccessOneTask uses
    /// it to remove the answered item.
    /// </summary>
    int randomTemp = -1;
    /// <summary>
    /// Guide animation from OnGrideClick. It is completed on every shot, success, wrong answer or
    /// timeout so the hint stops moving.
    /// </summary>
    private Sequence grideSequence;
    protected override void Awake() {
        base.Awake();
        InitInfo();
    }
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps exactly one handler per callback,
    /// however often the object is re-enabled.
    /// </summary>
    protected override void OnEnable() {
        base.OnEnable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGrideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice += OnVoiceClick;
    }
    protected override void OnDisable() {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGrideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Voice -= OnVoiceClick;
    }
    protected override void Start() {
        base.Start();
        // The first stone appears only after the first tip clip has played its full length.
        DOVirtual.DelayedCall(_uiBtnControl.GameTipsTalk[0].audioClipTips.length, () => {
            SetTaskStone();
        });

    }

    /// <summary>
    /// Resolves every scene reference by a fixed path under this transform. A renamed or moved
    /// child therefore makes its lookup fail here in Awake. Also wires the emitter buttons and
    /// fills the dot arrays.
    /// </summary>
    void InitInfo() {
        _uiBtnControl = transform.GetComponent<UIBtnControl>();
        _photoGroup = transform.Find(_str_trans_photoGroup);
        _trans_Task = transform.Find(_str_trans_Task);
        _trasn_EmitItem = transform.Find(_str_trans_EmitItem);
        _trans_TaskNumber = transform.Find(_str_trans_TaskNumber);
        _canvasGroup_TaskNumber = _trans_TaskNumber.GetComponent<CanvasGroup>();
        _text_NumLeftStone = transform.Find(_str_text_NumberLeftStone).GetComponent<Text>();
        _text_NumRightStone = transform.Find(_str_text_NumberRightStone).GetComponent<Text>();
        _text_MidStone = transform.Find(_str_text_NumberMidStone).GetComponent<Text>();
        _image_numError = transform.Find(_str_image_numError).GetComponent<Image>();
        _image_numRight = transform.Find(_str_image_numRight).GetComponent<Image>();
        _Trans_LeftPointGroup = transform.Find(_str_trans_LeftPointGroup);
        _Trans_RightPointGroup = transform.Find(_str_trans_RightPointGroup);
        _particle_1 = transform.Find(_str_particleSystem_1).GetComponent<ParticleSystem>();
        _particle_2 = transform.Find(_str_particleSystem_2).GetComponent<ParticleSystem>();
        _trans_TaskTargetPos = transform.Find(_str_trans_TaskTargetPos);
        _trans_Emitter = transform.Find(_str_trans_Bullet);
        _skeletonPaoTai = transform.Find(_str_trans_SpinePaoTai).GetComponent<SkeletonGraphic>();
        // If the turret skeleton is missing here, OnBtnEmitterClick retries the lookup before
        // firing.
        if (_skeletonPaoTai != null) {
            _spinePaoTai = _skeletonPaoTai.AnimationState;
        }
        _trans_Fog = transform.Find(_str_trans_Fog);
        _trans_MaskBullet = transform.Find(_str_trans_MaskBullet);
        _trans_BulletPrefab = transform.Find(_str_trans_BulletPrefab);
        _image_bulletPrefab = _trans_BulletPrefab.GetComponent<Image>();
        _text_bulletPrefab = _trans_BulletPrefab.GetChild(0).GetComponent<Text>();
        _spineBadu = transform.Find(_str_skeletonBadu).GetComponent<SkeletonGraphic>();
        _skeletonBadu = _spineBadu.AnimationState;
        _spineQiqi = transform.Find(_str_skeletonQi).GetComponent<SkeletonGraphic>();
        _skeletongQi = _spineQiqi.AnimationState;
        _spineKeke = transform.Find(_str_skeletonkeke).GetComponent<SkeletonGraphic>();
        _skeletonkeke = _spineKeke.AnimationState;

        _spineYangyang = transform.Find(_str_skeletonYang).GetComponent<SkeletonGraphic>();
        _skeletonYang = _spineYangyang.AnimationState;

        _image_HpFill = transform.Find(_str_image_HpFill).GetComponent<Image>();
        _hpFx = transform.Find(_str_particleSystem).GetComponent<ParticleSystem>();
        _beginPos = _trans_Task.localPosition;

        for (int indexEmitter = 0; indexEmitter < _trans_Emitter.childCount; indexEmitter++) {
            // The copy is needed because a C# for-loop variable is shared across iterations.
            // Without it every listener would see the value left after the loop ends.
            int index = indexEmitter;
            Button _btn_emitter = _trans_Emitter.GetChild(indexEmitter).GetComponent<Button>();
            // Child 2 of each button is the tip image that flies to the turret. Children 0 and 1
            // are swapped during a shot.
            Image _imageTemp = _btn_emitter.transform.GetChild(2).GetComponent<Image>();
            EmitterTrans[index] = _btn_emitter.transform;
            GuideTrans[index] = _btn_emitter.transform.GetChild(0);
            GlobalFunManager.AddAnim_BtnOnClick(_btn_emitter);
            _btn_emitter.onClick.AddListener(() => {
                OnBtnEmitterClick(index, _imageTemp);
            });
        }
        // The left group's child count bounds both sides, so the right group needs at least as
        // many children and neither group may exceed nine.
        for (int indexPoint = 0; indexPoint < _Trans_LeftPointGroup.childCount; indexPoint++) {
            int tempIndex = indexPoint;
            leftPoints[tempIndex] = _Trans_LeftPointGroup.GetChild(tempIndex).GetComponent<Image>();
            rightPoints[tempIndex] = _Trans_RightPointGroup.GetChild(tempIndex).GetComponent<Image>();
        }
    }

    /// <summary>
    /// 石头动画
    /// </summary>
    void MoveStone() {
        // Both resets are required: FadeOutTaskStone leaves alpha at 0, and the previous stone
        // ended at the target or part-way along.
        _trans_Task.localPosition = _beginPos;
        _canvasGroup_TaskNumber.alpha = 1;
        // A 10-second linear slide. A shot pauses it, a wrong answer resumes it and a success
        // kills it; if it runs to the end, the stone counts as unanswered.
        _trans_Task.DOLocalMove(_trans_TaskTargetPos.localPosition, 10).SetEase(Ease.Linear).OnComplete(() => {
            DefeatedOneTask();
        });
    }
    /// <summary>
    /// 失败一个任务
    /// </summary>
    void DefeatedOneTask() {
        if (grideSequence != null) {
            grideSequence.Complete();
        }
        // The mask state is switched on here and only switched off once the second clip has
        // finished.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        int clipIndex = UnityEngine.Random.Range(0, WrongAudioClips.Length);
        Singleton<GameManager>.Instance.PlayEffect(WrongAudioClips[clipIndex]);
        ChangeSpineAnim("unhappy", "happy");
        PhotoDoFade();
        LevelManager.Instance.GetWrong(_nowStoneItem.leftNum + "与" + _nowStoneItem.rightNum + "大小关系错误", "输入为空");
        // The next stone waits for both clips in turn. For example, a 1.2 s wrong clip followed by
        // a 0.8 s effect brings the next stone 2.0 s after the timeout.
        DOVirtual.DelayedCall(WrongAudioClips[clipIndex].length, () => {
            Singleton<GameManager>.Instance.PlayEffect(EffectAudioClips[0]);
            DOVirtual.DelayedCall(EffectAudioClips[0].length, () => {
                CompleteOneTask(false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            });
        });
    }

    void PhotoDoFade() {
        // Completing the previous sequence first stops two flashes from fighting over the same
        // alpha values.
        if (tween != null) {
            tween.Complete();
            tween = null;
        }
        Sequence se = DOTween.Sequence();
        tween = se;
        // Each fade lasts 0.07 s with 4 yoyo loops, 0.28 s in all. The even loop count ends at the
        // starting alpha. The Insert calls at time 0 make all three characters flash together.
        se.Append(_spineQiqi.DOFade(0, 0.07f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
        se.Insert(0, _spineKeke.DOFade(0, 0.07f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));

        se.Insert(0, _spineYangyang.DOFade(0, 0.07f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
    }

    void SetTaskStone() {
        int countStone = list_stoneItem.Count;
        // The integer Random.Range excludes its maximum, so a count of 5 yields an index from 0 to
        // 4.
        randomTemp = UnityEngine.Random.Range(0, countStone);
        _nowStoneItem = list_stoneItem[randomTemp];
        if (_nowStoneItem.taskStyle == TaskStyle.number) {
            SetTaskNumber();
        } else if (_nowStoneItem.taskStyle == TaskStyle.point) {
            SetTaskPoint();
        }
        // The slide starts only after the stone's content has been set.
        MoveStone();
    }
    void SetTaskNumber() {
        // Clears the symbol left on the middle stone by the previous answer.
        _text_MidStone.text = string.Empty;
        _text_NumLeftStone.text = _nowStoneItem.leftNum.ToString();
        _text_NumRightStone.text = _nowStoneItem.rightNum.ToString();
        SetTaskStyle(true);
    }
    void SetTaskPoint() {
        _text_MidStone.text = string.Empty;
        _text_NumLeftStone.text = string.Empty;
        _text_NumRightStone.text = string.Empty;
        SetTaskStyle(false);
        int countPoint = _Trans_LeftPointGroup.transform.childCount;
        // With leftNum 3 and rightNum 7, left slots 0 to 2 and right slots 0 to 6 are shown. A
        // value of 9 or more shows all nine.
        for (int indexPoint = 0; indexPoint < leftPoints.Length; indexPoint++) {
            if (indexPoint < _nowStoneItem.leftNum) {
                leftPoints[indexPoint].enabled = true;
            } else {
                leftPoints[indexPoint].enabled = false;
            }
            if (indexPoint < _nowStoneItem.rightNum) {
                rightPoints[indexPoint].enabled = true;
            } else {
                rightPoints[indexPoint].enabled = false;
            }
        }
    }

    /// <summary>
    /// Shows the task panel; the dot groups are visible only for point tasks, and number tasks rely
    /// on the text fields.
    /// </summary>
    void SetTaskStyle(bool isNumberTask) {
        _trans_TaskNumber.gameObject.SetActive(true);
        if (isNumberTask) {
            _Trans_LeftPointGroup.gameObject.SetActive(false);
            _Trans_RightPointGroup.gameObject.SetActive(false);
        } else {
            _Trans_LeftPointGroup.gameObject.SetActive(true);
            _Trans_RightPointGroup.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Plays one shot. The tip image flies to the turret, then the bullet flies to the middle stone
    /// and the answer is judged. Including the 0.85 s delay, about 2.85 s pass from click to
    /// judgment.
    /// </summary>
    void OnBtnEmitterClick(int index, Image _imageTip) {

        if (grideSequence != null) {
            grideSequence.Complete();
        }
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        // Pauses the slide so the stone cannot time out mid-shot. ErrorOneTask resumes it and
        // FadeOutTaskStone kills it.
        _trans_Task.DOPause();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        // Stops any bullet tween left over from an earlier shot.
        _trans_BulletPrefab.DOKill();
        string strTemp = string.Empty;
        switch (index) {
            case 0:
                strTemp = ">";
                break;
            case 1:
                strTemp = "=";
                break;
            case 2:
                strTemp = "<";
                break;
        }
        // Stays false through the shot and judgment. ErrorOneTask or FadeOutTaskStone sets it back
        // to true.
        LevelManager.Instance.IsPlaying = false;
        EmitterTrans[index].transform.GetChild(0).gameObject.SetActive(false);
        EmitterTrans[index].transform.GetChild(1).gameObject.SetActive(true);
        // The tip moves to the turret in 0.75 s and fades out in 0.5 s. It then returns to local
        // (10, 73, 0), fades back in, and the button's children are restored.
        _imageTip.transform.DOMove(_trasn_EmitItem.position, 0.75f).OnComplete(() => {
            _imageTip.DOFade(0, 0.5f).OnComplete(() => {
                _imageTip.gameObject.SetActive(false);
                _imageTip.transform.DOLocalMove(new Vector3(10, 73, 0), 0.1f).OnComplete(() => {
                    _imageTip.gameObject.SetActive(true);
                    _imageTip.DOFade(1, 0.5f);
                    EmitterTrans[index].transform.GetChild(0).gameObject.SetActive(true);
                    EmitterTrans[index].transform.GetChild(1).gameObject.SetActive(false);
                });

                _text_bulletPrefab.text = strTemp;


                if (_spinePaoTai == null) {
                    _spinePaoTai = transform.Find(_str_trans_SpinePaoTai).GetComponent<SkeletonGraphic>().AnimationState;
                }
                // Plays the firing animation once, then queues a looping idle so the turret
                // settles.
                _spinePaoTai.SetAnimation(0, "fashe", false);
                _spinePaoTai.AddAnimation(0, "idle", true, 0);
                _trans_BulletPrefab.position = _trasn_EmitItem.position;

                DOVirtual.DelayedCall(0.85f, () => {
                    Singleton<GameManager>.Instance.PlayEffect(EffectAudioClips[3]);
                    _trans_BulletPrefab.gameObject.SetActive(true);
                    // First drops the bullet 324 local units in 0.15 s.
                    _trans_BulletPrefab.DOLocalMoveY(-324, 0.15f).SetEase(Ease.Linear).OnComplete(()=> {
                        // SetParent keeps the world position by default, so the bullet does not
                        // jump. Moving it to local zero then lands it on the centre of the middle
                        // stone.
                        _trans_BulletPrefab.SetParent(_text_MidStone.transform.parent);
                        _trans_BulletPrefab.DOLocalMove(Vector3.zero, 0.6f).OnComplete(() => {
                            _trans_BulletPrefab.gameObject.SetActive(false);
                            // Returning the bullet to the mask group means every shot starts from
                            // the same parent.
                            _trans_BulletPrefab.SetParent(_trans_MaskBullet);
                            // The symbol is written onto the stone before judging, so it stays
                            // visible during the feedback.
                            _text_MidStone.text = _text_bulletPrefab.text;
                            JudgeResult(index);
                        });
                    });
                });
            });
        });
    }

    /// <summary>
    /// Turns taskAnswer into the button index for that symbol (0 for GreaterThan, 1 for EqualTo, 2
    /// for LessThan) and compares it with the clicked index.
    /// </summary>
    void JudgeResult(int index) {
        int _iresult = -1; //0 > 1 = 2 <
        switch (_nowStoneItem.taskAnswer) {
            case TaskAnswer.GreaterThan:
                _iresult = 0;
                break;
            case TaskAnswer.EqualTo:
                _iresult = 1;
                break;
            case TaskAnswer.LessThan:
                _iresult = 2;
                break;
        }
        if (_iresult == index) {
            SuccessOneTask();
        } else {
            // The report includes the symbol the player fired.
            LevelManager.Instance.GetWrong(_nowStoneItem.leftNum + "与" + _nowStoneItem.rightNum + "大小关系错误", "输入为：" + _text_bulletPrefab.text);
            ErrorOneTask();
        }
    }
    /// <summary>
    /// Handles a correct answer: it drains the bar, removes the item, reports the result and
    /// schedules the fade-out.
    /// </summary>
    void SuccessOneTask() {
        if (grideSequence != null) {
            grideSequence.Complete();
        }
        _image_numRight.enabled = true;
        Singleton<GameManager>.Instance.PlayEffect(EffectAudioClips[1]);

        // Shifts the effect left by a tenth of the bar's width, matching the 0.1 fill drop. For
        // example, a 400-unit bar moves it 40 units. From a full bar, ten correct answers empty
        // it.
        Rect _rec = _image_HpFill.rectTransform.rect;
        float _spaceWidth = _rec.width * 0.1f;
        Vector3 _posFx = _hpFx.transform.localPosition;
        float _toward = _posFx.x - _spaceWidth;
        Vector3 _differencePos = new Vector3(_toward, _hpFx.transform.localPosition.y, _hpFx.transform.localPosition.z);
        _hpFx.transform.localPosition = _differencePos;
        Debug.Log(_hpFx.name);
        _hpFx.Play();
        _image_HpFill.DOFillAmount(_image_HpFill.fillAmount - 0.1f, 0.5f).SetEase(Ease.Linear);
        ChangeSpineAnim("happy", "unhappy");
        // The bounds check means a stale or unset index removes nothing.
        if ((randomTemp >= 0) && (randomTemp < list_stoneItem.Count)) {
            list_stoneItem.RemoveAt(randomTemp);
        }
        // The first argument to OnSendRight is true only when this answer emptied the list.
        if (list_stoneItem.Count != 0) {
            this.OnSendRight(false, true);
        } else {
            this.OnSendRight(true, true);
        }

        // Waits 1 s so the success feedback plays before the stone fades.
        DOVirtual.DelayedCall(1, () => {
            FadeOutTaskStone();
        });
    }
    /// <summary>
    /// Handles a wrong answer. The same stone keeps going, so the player can try again before it
    /// times out.
    /// </summary>
    void ErrorOneTask() {
        if (grideSequence != null) {
            grideSequence.Complete();
        }
        _image_numError.enabled = true;
        // Finishes any earlier shake so the new shake starts from the resting position.
        _text_MidStone.transform.parent.DOComplete();
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
        Singleton<GameManager>.Instance.PlayEffect(EffectAudioClips[4]);
        ChangeSpineAnim("unhappy", "happy");
        _text_MidStone.transform.parent.DOShakePosition(1, new Vector3(10, 10, 0), 10);
        // After 1 s, clears the symbol and resumes the paused slide. The stone keeps its remaining
        // time rather than restarting.
        DOVirtual.DelayedCall(1, () => {
            _text_MidStone.text = string.Empty;
            _image_numError.enabled = false;
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            LevelManager.Instance.IsPlaying = true;
            _trans_Task.DOPlay();
        });
    }

    /// <summary>
    /// Either draws the next stone or ends the game once the pool is empty.
    /// </summary>
    void CompleteOneTask(bool isRight) {
        if (list_stoneItem.Count != 0) {
            SetTaskStone();
        } else {
            // Hides the parent of the HP fill before the game-over call.
            _image_HpFill.transform.parent.gameObject.SetActive(false);
            CompleteAllTask();
        }
    }

    /// <summary>
    /// The three companions play animName while the Badu skeleton plays baduAnim. A success passes
    /// "happy"/"unhappy"; a failure swaps them.
    /// </summary>
    void ChangeSpineAnim(string animName, string baduAnim) {
        if (_skeletongQi != null) {
            _skeletongQi.SetAnimation(0, animName, false);
        }
        if (_skeletonkeke != null) {
            _skeletonkeke.SetAnimation(0, animName, false);
        }
        if (_skeletonYang != null) {
            _skeletonYang.SetAnimation(0, animName, false);
        }
        if (_skeletonBadu != null) {
            _skeletonBadu.SetAnimation(0, baduAnim, false);
        }
        // Queues a looping idle behind each one-shot animation so every character returns to rest.
        if (_skeletongQi != null) {
            _skeletongQi.AddAnimation(0, "idle", true, 0);
        }
        if (_skeletonkeke != null) {
            _skeletonkeke.AddAnimation(0, "idle", true, 0);
        }
        if (_skeletonYang != null) {
            _skeletonYang.AddAnimation(0, "idle", true, 0);
        }
        if (_skeletonBadu != null) {
            _skeletonBadu.AddAnimation(0, "idle", true, 0);
        }
    }
    void OnGrideClick(Transform finger, bool isFirst) {
        // Keeps the guide sequence so shot, result and timeout handlers can complete it.
        grideSequence = SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveTarget(null, isFirst, GuideTrans);
    }
    /// <summary>
    /// Pauses the slide for the tip clip's length, so replaying the instructions does not eat into
    /// the stone's time.
    /// </summary>
    void OnVoiceClick() {
        _trans_Task.DOPause();
        DOVirtual.DelayedCall(_uiBtnControl.GameTipsTalk[0].audioClipTips.length, () => {
            _trans_Task.DOPlay();
        });
    }

    void CompleteAllTask() {
        Debug.Log("完成所有任务xxx");
        // Reports a won game to the level manager.
        LevelManager.Instance.GameOver(true, 0);
        //发送胜利
    }

    /// <summary>
    /// Removes an answered stone: it plays the fade-out sound, shows fog for the 1 s fade, then
    /// resets and moves to the next task.
    /// </summary>
    void FadeOutTaskStone() {
        Singleton<GameManager>.Instance.PlayEffect(EffectAudioClips[2]);
        _trans_Fog.gameObject.SetActive(true);
        _canvasGroup_TaskNumber.DOFade(0, 1).OnComplete(() => {
            LevelManager.Instance.IsPlaying = true;
            _trans_Fog.gameObject.SetActive(false);
            // Killing the slide stops its timeout callback from firing for an answered stone.
            // MoveStone starts a fresh tween for the next one.
            _trans_Task.DOKill();
            _text_MidStone.text = string.Empty;
            _image_numRight.enabled = false;
            CompleteOneTask(true);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        });
    }
    /// <summary>
    /// Performs the same end-of-stone reset as the fade callback, but at once and without sound,
    /// fog or fade. Alpha is left as it is, and MoveStone restores it.
    /// </summary>
    void ResetTaskStone() {
        LevelManager.Instance.IsPlaying = true;
        _trans_Fog.gameObject.SetActive(false);
        _trans_Task.DOKill();
        _text_MidStone.text = string.Empty;
        _image_numRight.enabled = false;
        CompleteOneTask(true);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
    }
}
