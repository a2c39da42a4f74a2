/*
 * Runs a number-entry puzzle in which each child group under InputNumCtrl holds a pair of input
 * fields, and the left number must be greater than the right one. Awake builds a group-to-items
 * dictionary and a flat field list, then wires every field so that a non-empty change runs
 * CheckResult and moves focus to the first empty field. CheckResult first rejects any two groups
 * holding the same pair of texts, then checks each filled pair, marking wrong ones and counting
 * correct ones toward completion. The help and delete-input callbacks from the menu singleton are
 * subscribed only while the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFramework.GameStructure.Levels;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;

public class Canvas_part9_monster2 : BasePart<Canvas_part9_monster2> {

    public AudioClip wrongClipTip;

    private Transform _Trans_InputNumCtrl;
    private static readonly string _str_InputNumCtrl = "InputNumCtrl";
    private InputNumCtrl _inputNumCtrl;
    private Transform _NumberKeyBoard;
    private static readonly string _str_NumberKeyBoard = "NumKeyBoardTrans/NumKeyboard";

    /// <summary>
    /// Maps each child index of InputNumCtrl to that group's InputFieldItem array; CheckResult
    /// reads elements 0 and 1 as left and right, so every group needs at least two children.
    /// </summary>
    private Dictionary<int, InputFieldItem[]> dic_InputItem = new Dictionary<int, InputFieldItem[]>();
    private List<InputField> list_inputField = new List<InputField>();

    /// <summary>
    /// True while the duplicate-warning clip plays, so WrongOfTask's 0.5 s delayed call leaves the
    /// mask up until the clip's own delayed call lowers it.
    /// </summary>
    private bool isClipTip = false;
    private int nowCompleteCount;

    protected override void Awake() {
        base.Awake();
        InitInfo();
    }

    protected override void Start() {
        base.Start();
        // Start runs after Awake, so list_inputField is already filled here; focus goes to the
        // first field, and this throws if the hierarchy has no fields.
        _inputNumCtrl.OnInputClick(list_inputField[0].gameObject);
    }

    protected override void OnEnable() {
        base.OnEnable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_DeleteUnUseInput += DeleteInputEnd;
    }
    protected override void OnDisable() {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_DeleteUnUseInput -= DeleteInputEnd;
    }

    private void InitInfo() {
        _Trans_InputNumCtrl = transform.Find(_str_InputNumCtrl);
        _inputNumCtrl = _Trans_InputNumCtrl.GetComponent<InputNumCtrl>();
        _NumberKeyBoard = transform.Find(_str_NumberKeyBoard);

        for (int i = 0; i < _Trans_InputNumCtrl.childCount; i++) {
            // Copied so each lambda captures this group's own index rather than the loop variable.
            int index = i;
            int childCount = _Trans_InputNumCtrl.GetChild(index).childCount;
            InputFieldItem[] inputTemp = new InputFieldItem[childCount];
            for (int j=0;j < childCount;j++) {
                InputField inputField = _Trans_InputNumCtrl.GetChild(i).GetChild(j).GetComponent<InputField>();
                inputTemp[j] = _Trans_InputNumCtrl.GetChild(i).GetChild(j).GetComponent<InputFieldItem>();
                list_inputField.Add(inputField);
                // The listener tests inputField.text rather than the argument z, and clearing a
                // field does not trigger a check.
                inputField.onValueChanged.AddListener((z) => {
                    if (!string.IsNullOrEmpty(inputField.text)) {
                        CheckResult(index);
                    }
                });
            }
            dic_InputItem.Add(index, inputTemp);
        }
        for (int i = 0; i < list_inputField.Count; i++) {
            // Added after each field's checking listener, so checking happens first; focus then
            // moves to the first empty field in list order, and stays where it is once all fields
            // are filled.
            list_inputField[i].onValueChanged.AddListener((z) => {
                for (int j = 0; j < list_inputField.Count; j++) {
                    int index = j;
                    if (string.IsNullOrEmpty(list_inputField[j].text)) {
                        _inputNumCtrl.OnInputClick(list_inputField[index].gameObject);
                        return;
                    }
                }
            });
        }
    }

    private void CheckResult(int parentIndex) {
        // Compares every unordered pair of groups; with 3 groups the pairs are (0,1), (0,2) and
        // (1,2). This relies on the keys being 0 to Count-1, which InitInfo guarantees.
        for (int i = 0; i < dic_InputItem.Count - 1; i++) {
            for (int j = i + 1; j < dic_InputItem.Count; j++) {
                //填入重复
                if (!string.IsNullOrEmpty(dic_InputItem[i][0].inputField.text) && !string.IsNullOrEmpty(dic_InputItem[j][1].inputField.text)
                    && dic_InputItem[i][0].inputField.text == dic_InputItem[j][0].inputField.text && dic_InputItem[i][1].inputField.text == dic_InputItem[j][1].inputField.text) {
                    WrongOfTask(dic_InputItem[i]);
                    WrongOfTask(dic_InputItem[j]);
                    Debug.Log("重复...并记错");
                    LevelManager.Instance.GetWrong("大小关系填入重复的数字组合：", dic_InputItem[i][0].inputField.text + "_" + dic_InputItem[i][1].inputField.text);
                    if (wrongClipTip!=null) {
                        isClipTip = true;
                        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
                        GameManager.Instance.PlayEffect(wrongClipTip, 1f, 1f);
                        // The mask lowered by this call stays up for the full length of the clip.
                        DOVirtual.DelayedCall(wrongClipTip.length, () => {
                            isClipTip = false;
                            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                        });
                    }
                    // Returning here means a duplicate is reported before any ordering error, and
                    // no group is counted on this pass.
                    return;
                }
            }
        }
        // The count is rebuilt from zero on every pass. For example, "7" and "3" adds one, while
        // "3" and "7" or "5" and "5" is marked wrong and ends the pass; int.Parse throws on text
        // that is not an integer.
        nowCompleteCount = 0;
        for (int i = 0; i < dic_InputItem.Count; i++) {
            string input_left = dic_InputItem[i][0].inputField.text;
            string input_right = dic_InputItem[i][1].inputField.text;
            if (!string.IsNullOrEmpty(input_left) && !string.IsNullOrEmpty(input_right)) { 
                if (int.Parse(input_left) <= int.Parse(input_right)) {
                    WrongOfTask(dic_InputItem[i]);
                    Debug.Log("错误...并记错");
                    LevelManager.Instance.GetWrong("大小关系填入错误：", "填入：" + input_left + ">" + input_right);
                    return;
                }
                else {
                    SuccessOfTask(parentIndex);
                }
            }
        }

    }

    private void WrongOfTask(InputFieldItem[] inputTemp) {
        // Raises the mask, plays the third clip of list_GameItemAudio, calls OnWrongClick on every
        // item in the group, and lowers the mask after 0.5 s unless the warning clip is still
        // playing.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);

        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1f, 1f);
        for (int i = 0; i < inputTemp.Length; i++) {
            inputTemp[i].OnWrongClick();
        }
        DOVirtual.DelayedCall(0.5f, () => {
            if (!isClipTip) {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            }
        });
    }
    private void SuccessOfTask(int index) {
        nowCompleteCount++;
        // The level ends once six groups pass in a single CheckResult pass.
        if (nowCompleteCount>=6) {
            OnSendRight(true, true);
            LevelManager.Instance.GameOver();
        }
    }

    #region 帮助相关
    /// <summary>
    /// 帮助引导
    /// </summary>
    private void OnGuideClick(Transform finger, bool isFirst) {
        // On the first help request it waits 0.33 s, then pulses every keyboard key but the last,
        // one after another. Each pulse scales to 1.2 and back over two 0.32 s yoyo loops. After
        // 0.8 s it moves the guide to child 1, and 1.2 s later it writes that key's label into the
        // first field, which fires that field's listeners.
        if (isFirst) {
            DOVirtual.DelayedCall(0.33f, () => {
                Sequence seq = DOTween.Sequence();
                for (int i = 0; i < _NumberKeyBoard.childCount - 1; i++) {
                    int index = i;
                    seq.Append(_NumberKeyBoard.GetChild(index).DOScale(Vector3.one * 1.2f, 0.32f).SetEase(Ease.InOutBack).SetLoops(2, LoopType.Yoyo));
                }
                seq.AppendInterval(0.8f);
                seq.AppendCallback(() => {
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveTarget(_NumberKeyBoard.GetChild(1), isFirst);
                    DOVirtual.DelayedCall(1.2f, () => {
                        list_inputField[0].text = _NumberKeyBoard.GetChild(1).GetComponentInChildren<Text>().text;
                    });
                });
            });
        }
        else {
            // Later help requests hand the whole field list to the menu's finger hint.
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.OnFingerNumHint(list_inputField, isFirst);
        }
    }
    private void NormalGuideClick(Transform finger) {
        for (int i = 0; i < list_inputField.Count; i++) {
            if (string.IsNullOrEmpty(list_inputField[i].text)) {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true);
                finger.DOMove(list_inputField[i].transform.position, 1f).OnComplete(() => {
                });
            }
        }
    }
    /// <summary>
    /// 删除输入模式结束
    /// </summary>
    private void DeleteInputEnd() {
        // Asks GlobalFunManager which field to select when delete mode ends, given the last
        // selected object, and refocuses only if the answer differs.
        GameObject input = GlobalFunManager.OnDeleteInputSelectBefore(list_inputField, _inputNumCtrl._lastObj);
        if (input != _inputNumCtrl._lastObj) {
            _inputNumCtrl.OnInputClick(input);
        }
    }
    #endregion
}
