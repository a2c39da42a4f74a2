/*
 * Runs a number-input exercise. Help and number-input presses from the menu, plus the InputNumbers
 * results, are routed here. A submit is forwarded to InputNumbers.OnSubmitClick, which reports a
 * correct entry, a finished set or a wrong entry. After each correct entry, the green and yellow
 * tip boxes are updated, and the box slides out left and back in with the next number child shown.
 * Input is then re-enabled for that index. _nowState counts finished slides and selects the number
 * group that help flashes. A wrong entry plays a sound and masks the UI for the clip's length.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;

public class Canvas_Part5_4 : BasePart<Canvas_Part5_4> {
    private Transform _trans_ImageBox;
    private const string _str_trans_ImageBox = "BoxBG/Image_Box";
    //绿色提示框
    private Transform _trans_GreenTips;
    private const string _str_trans_GreenTips = "BoxBG/Image_Box/Trans_Green";
    //黄色提示框
    private Transform _trans_YellowTips;
    private const string _str_trans_YellowTips = "BoxBG/Image_Box/Trans_Yellow";
    //数字父节点
    private Transform _trans_Num;
    private const string _str_trans_Num = "BoxBG/Image_Box/Trans_Number";
    //数字提示父节点Transfrom
    private Transform _trans_NumberTip;
    private const string _str_trans_NumberTip = "BoxBG/Image_Box/Trans_NumberTips";
    //数字组件
    private InputNumbers _inputNumbers;
    private const string _str_inputNumbers = "NumPanel";
    private AudioSource _audio;

    //当前状态
    private int _nowState;
    /// <summary>
    /// Awake caches the references, including _inputNumbers, which OnEnable subscribes to.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        InitInfo();
    }

    /// <summary>
    /// Menu and input callbacks follow enable/disable.
    /// </summary>
    protected override void OnEnable() {
        base.OnEnable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += PlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_InputNumber += SubmitInput;
        _inputNumbers.CallBack_CompleteOneInput += CompleteOneInput;
        _inputNumbers.CallBack_CompleteAllInput += CompleteAllInput;
        _inputNumbers.CallBack_OnWrongInput += WrongInput;
    }

    protected override void OnDisable() {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= PlayerGuide;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_InputNumber -= SubmitInput;
        _inputNumbers.CallBack_CompleteOneInput -= CompleteOneInput;
        _inputNumbers.CallBack_CompleteAllInput -= CompleteAllInput;
        _inputNumbers.CallBack_OnWrongInput -= WrongInput;
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    private void InitInfo() {
        _trans_ImageBox = transform.Find(_str_trans_ImageBox);
        _trans_GreenTips = transform.Find(_str_trans_GreenTips);
        _trans_YellowTips = transform.Find(_str_trans_YellowTips);
        _trans_Num = transform.Find(_str_trans_Num);
        _trans_NumberTip = transform.Find(_str_trans_NumberTip);
        _inputNumbers = transform.Find(_str_inputNumbers).GetComponent<InputNumbers>();
        _audio = transform.GetComponent<AudioSource>();
    }

    /// <summary>
    /// 提交
    /// </summary>
    private void SubmitInput() {
        _inputNumbers.OnSubmitClick();
    }

    /// <summary>
    /// 设置提示框
    /// </summary>
    /// <param name="index"></param>
    private void SetBoxImageTips(int index) {
        // An index past the number children leaves the tip boxes as they are.
        if (index >= _trans_Num.childCount)
            return;
        // Green tips 0 through index are shown; for example, index 1 shows green children 0 and 1.
        for (int i = 0; i <= index; i++) {
            _trans_GreenTips.GetChild(i).gameObject.SetActive(true);
        }
        // Hides index yellow children, counting from the last. For example, with 5 yellow children
        // and index 2, i runs 4 then 3; index 0 hides none.
        for (int i = _trans_YellowTips.childCount - 1; i > _trans_YellowTips.childCount - 1 - index; i--) {
            _trans_YellowTips.GetChild(i).gameObject.SetActive(false);
        }
        // This number tip is hidden again in the callback at the middle of the slide.
        _trans_NumberTip.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// 完成一次输入
    /// </summary>
    /// <param name="index"></param>
    private void CompleteOneInput(int index) {
        OnSendRight(false);
        _inputNumbers.gameObject.SetActive(false);
        // The mask state set here is cleared with (false, false, false) in the final callback,
        // once input is shown again.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        LevelManager.Instance.IsPlaying = false;
        SetBoxImageTips(index);
        Sequence _sequence = DOTween.Sequence();
        //向左移出
        _audio.Play();
        _sequence.Append(_trans_ImageBox.DOMoveX(_trans_ImageBox.position.x - Screen.width, 0.75f).SetEase(Ease.Linear));
        _sequence.AppendCallback(() => {
            // While the box is off screen, number child index is shown and child index - 1, the
            // one just answered, is hidden.
            _trans_Num.GetChild(index).gameObject.SetActive(true);
            _trans_Num.GetChild(index - 1).gameObject.SetActive(false);
            _trans_NumberTip.GetChild(0).gameObject.SetActive(false);
            // Jumping to world x = Screen.width makes the box slide back in from the right edge.
            _trans_ImageBox.position = new Vector3(Screen.width, _trans_ImageBox.position.y, _trans_ImageBox.position.z);
            _audio.Play();
        });
        // A pause of one frame's deltaTime separates the jump from the slide back to local x 0.
        _sequence.AppendInterval(Time.deltaTime);
        _sequence.Append(_trans_ImageBox.DOLocalMoveX(0, 0.75f));
        _sequence.AppendCallback(() => {
            // _nowState goes up only after the slide, so help flashes the number group shown from
            // now on.
            _nowState++;
            _inputNumbers.gameObject.SetActive(true);
            // The input panel is set up for the same index whose number child was just shown.
            _inputNumbers.IninListNumberInfo(index);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            LevelManager.Instance.IsPlaying = true;
        });
    }
    /// <summary>
    /// 完成所有输入
    /// </summary>
    private void CompleteAllInput() {
        OnSendRight(true);
        Debug.Log("part_5_4 Input 完成！");
        LevelManager.Instance.GameOver(true, 0);
    }
    /// <summary>
    /// 输入错误
    /// </summary>
    private void WrongInput(int index) {
        // Plays entry 2 of list_GameItemAudio. The DelayedCall below waits that same clip's
        // length, so the mask lifts when the clip ends.
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        DOVirtual.DelayedCall(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2].length, () => {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        });
    }

    /// <summary>
    /// 玩家指引
    /// </summary>
    /// <param name="finger"></param>
    /// <param name="isFirst"></param>
    private void PlayerGuide(Transform finger, bool isFirst) {
        // When IsSubmitHint returns true, help does nothing.
        if (_inputNumbers.IsSubmitHint())
            return;
        // Only the first two children of the current number group are flashed; i is copied to a
        // local before it is used.
        for (int i = 0; i < 2; i++) {
            //把所有待输入的数字颜色改为暗色
            int index = i;
            // Four yoyo loops go to grey (156) and back twice, 0.3s each, so each digit ends on
            // the colour it started with.
            _trans_Num.GetChild(_nowState).GetChild(index).GetComponent<Image>().DOColor(new Color32(156, 156, 156, 255), 0.3f).SetEase(Ease.Linear).
                                   SetLoops(4, LoopType.Yoyo);
        }
    }
}
