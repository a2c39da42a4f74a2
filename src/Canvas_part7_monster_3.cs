/*
 * Runs a free-drag ordering exercise on top of an AtWillDragManager. While the panel is enabled,
 * it listens to the manager's wrong-drag reports and to the shared menu's submit and help buttons.
 * A wrong drag picks one of the wrong-tip images, and that image flashes red when a submit fails;
 * a correct submit reports success and ends the level. Every frame the first target row is
 * checked, and once each slot holds a piece the menu points at the submit button. Help plays a
 * staged hint that pulses the guide tips, then moves a finger from a draggable piece to the first
 * empty slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.GameObjects.Components;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 形状顺序规律-自由拖动练习
/// </summary>
public class Canvas_part7_monster_3 : BasePart<Canvas_part7_monster_3> {

    /// <summary>
    /// 自由拖动管理
    /// </summary>
    private AtWillDragManager _atWillDragManager;
    private const string _str_atWillDragManager = "DragPanel/AtWillDragPanel";

    /// <summary>
    /// 目标点组
    /// </summary>
    private Transform _trans_Target_1;
    /// <summary>
    /// The number of children here limits which slot indices DragWrong accepts.
    /// </summary>
    private const string _str_trans_Target_1 = "DragPanel/AtWillDragPanel/DragTargetGroup/Target_1";

    /// <summary>
    /// 错误提示组
    /// </summary>
    private Transform _trans_WrongTips;
    /// <summary>
    /// Its children are the tip images picked by _wrongIndex in WrongAnimTip.
    /// </summary>
    private const string _str_trans_WrongTips = "DragPanel/WrongTips";

    /// <summary>
    /// 游戏指引提示
    /// </summary>
    private Transform _trans_GuideTips;
    /// <summary>
    /// Each child is one step of the help pulse, and all of that child's own children scale
    /// together.
    /// </summary>
    private const string _str_trans_GuideTips = "DragPanel/GuideTips";



    /// <summary>
    /// 错误索引
    /// </summary>
    private int _wrongIndex = -1;

    /// <summary>
    /// 衬底目标点
    /// </summary>
    private Transform transTargetTemp;

    /// <summary>
    /// 红色
    /// </summary>
    private Color32 redC = new Color32(255, 0, 0, 255);

    /// <summary>
    /// 原始色
    /// </summary>
    private Color32 normalC = new Color32(255, 255, 255, 0);

    #region 生命周期
    protected override void Awake() {
        base.Awake();

        // InitInfo has to run here, because OnEnable comes right after Awake and subscribes
        // through _atWillDragManager.
        InitInfo();
    }

    protected override void OnEnable() {
        base.OnEnable();

        // OnDisable removes the same subscriptions, so a hidden panel stops reacting to wrong
        // drags and to the shared menu.
        _atWillDragManager.CallBack_WrongDrag += DragWrong;

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnClickSubmitBtn;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
    }

    // Use this for initialization
    protected override void Start() {
        base.Start();

        // Caches the slot row that Update scans every frame.
        transTargetTemp = _atWillDragManager.TransDragTargetGroup.GetChild(0);
    }

    protected override void OnDisable() {
        base.OnDisable();

        _atWillDragManager.CallBack_WrongDrag -= DragWrong;

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnClickSubmitBtn;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
    }

    // Update is called once per frame
    protected override void Update() {
        base.Update();

        // A slot counts as filled when its first child has a child. The first empty slot ends this
        // frame's check, so the code below runs only when every slot is filled.
        for (int i = 0; i < transTargetTemp.childCount; i++) {
            int index = i;
            if (transTargetTemp.GetChild(index).GetChild(0).childCount == 0) {
                return;
            }
        }

        if (SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide) {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            return;
        }
    }

    /// <summary>
    /// 信息初始化
    /// </summary>
    private void InitInfo() {
        _atWillDragManager = transform.Find(_str_atWillDragManager).GetComponent<AtWillDragManager>();

        _trans_Target_1 = transform.Find(_str_trans_Target_1);

        _trans_WrongTips = transform.Find(_str_trans_WrongTips);
        _trans_GuideTips = transform.Find(_str_trans_GuideTips);
    }

    /// <summary>
    /// 拖动错误回调
    /// </summary>
    private void DragWrong(int index, int indexChild) {
        // Indices outside Target_1's children are ignored and leave _wrongIndex unchanged.
        if (indexChild < 0 || indexChild >= _trans_Target_1.childCount) {
            return;
        }
        // Sorts the slot into a tip: slots 0–4 map to 0, 5–10 to 1, and 11 and up to 2. For
        // example, a wrong drop on slot 7 selects tip 1.
        if (indexChild >= 0 && indexChild <= 4) {
            _wrongIndex = 0;
        } else if(indexChild > 4 && indexChild <= 10) {
            _wrongIndex = 1;
        } else if(indexChild > 10) {
            _wrongIndex = 2;
        }
    }
    #endregion

    #region 游戏过程

    /// <summary>
    /// 错误了提示
    /// </summary>
    private void WrongAnimTip() {
        Debug.Log("错误...并记录次数");
        //错误一次，记录、
        LevelManager.Instance.GetWrong("穿项链珠子规律填写错误", string.Empty);
        //音效
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayWrongAudioTip();

        // _wrongIndex starts at -1 and changes only in DragWrong. So with no earlier wrong drag,
        // or an index past the tips group, the sound and spoken tip still play but nothing
        // flashes.
        if (_wrongIndex >= _trans_WrongTips.childCount || _wrongIndex < 0) {
            return;
        }
        _trans_WrongTips.DOComplete();
        // Four Yoyo loops of 0.3 s go red, back, red, back over 1.2 s. The callback then sets the
        // colour to white with zero alpha.
        Image img = _trans_WrongTips.GetChild(_wrongIndex).GetComponent<Image>();
        //红色闪烁
        img.DOColor(redC, 0.3f)
            .SetLoops(4, LoopType.Yoyo)
            .OnComplete(() => {
                img.color = normalC;
            });
    }

    #endregion

    #region 按钮事件

    /// <summary>
    /// 点击提交答案按钮
    /// </summary>
    private void OnClickSubmitBtn() {
        // IsCompleteAll comes from the drag manager. True reports the answer and ends the level as
        // won; anything else runs the wrong-answer feedback.
        if (_atWillDragManager.IsCompleteAll) {
            //对了
            OnSendRight(true);
            LevelManager.Instance.GameOver(true);

        } else {
            WrongAnimTip();
        }
    }

    /// <summary>
    /// 游戏指引
    /// </summary>
    private void OnGuideClick(Transform finger, bool isFirst) {
        // Scans the same row as Update and keeps the inner child of the first empty slot. This
        // local hides the transTargetTemp field.
        Transform transTempD = _atWillDragManager.TransDragTargetGroup.GetChild(0);
        Transform transTargetTemp = null;
        for (int i = 0; i < transTempD.childCount; i++) {
            int index = i;
            if (transTempD.GetChild(index).GetChild(0).childCount == 0) {
                transTargetTemp = transTempD.GetChild(index).GetChild(0);
                break;
            }
        }

        // With no empty slot left, the hint points at the submit button instead.
        if (transTargetTemp == null) {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            return;
        }

        // The mask stays up for the whole hint and is cleared in the sequence's completion
        // callback.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst);

        Sequence seq = DOTween.Sequence();
        float tempTime = 0f;
        // Tip groups pulse in turn. Each child scales to 1.15 and back in 0.4 s, and each group
        // starts 0.4 s after the one before, so three groups start at 0, 0.4 and 0.8 s.
        for (int i = 0; i < _trans_GuideTips.childCount; i++) {
            int index = i;
            for (int a = 0; a < _trans_GuideTips.GetChild(index).childCount; a++) {
                int indexChild = a;
                seq.Insert(tempTime, _trans_GuideTips.GetChild(index).GetChild(indexChild).DOScale(Vector3.one * 1.15f, 0.2f).SetLoops(2, LoopType.Yoyo));
            }
            tempTime += 0.4f;
        }


        Transform transMoveTemp;
        // The finger starts from the first piece in prefab group 0, or from group 1 when group 0
        // is empty.
        if (_atWillDragManager.TransPrefabGroup.GetChild(0).childCount != 0) {
            transMoveTemp = _atWillDragManager.TransPrefabGroup.GetChild(0).GetChild(0);
        } else {
            transMoveTemp = _atWillDragManager.TransPrefabGroup.GetChild(1).GetChild(0);
        }
        // The finger move is appended after all the pulses, then a 1.6 s wait keeps the mask up
        // before it clears.
        seq.AppendCallback(() => {
            //手移动
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transMoveTemp, transTargetTemp, isFirst);
        });
        seq.AppendInterval(1.6f);
        seq.OnComplete(() => {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
        });
    }

    #endregion
}
