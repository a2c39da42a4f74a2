/*
 * A two-stage number puzzle: the first stage needs four different numbers greater than 5 in the
 * Task_1 boxes, and the second needs four different numbers less than 5 in the Task_2 boxes. Start
 * finds the child objects and wires the input listeners. OnEnable and OnDisable hook the
 * UIMenuControl submit, help and delete callbacks. A submit runs CheckResult, which leads either
 * to WrongOfTask (flash the keys, mark the boxes, refocus) or to SuccessOfTask. On the first
 * success, SuccessOfTask fills the butterfly image, moves _nowState from 0 to 1 and shows Task_2;
 * the second success ends the level. _nowState and nowListOfInput decide which group the checks,
 * the guide and the delete handling act on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using GameFramework.GameStructure;
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameObjects.Components;
using UnityEngine.Events;

public class Canvas_part9_monster1 : BasePart<Canvas_part9_monster1>
{
    // 图片 蝴蝶的填充变化
    private Image _image_Butterfly;

    /// <summary>
    /// Each path below is relative to this transform and resolved by transform.Find in InitInfo; if
    /// a path no longer matches the hierarchy, Find returns null and the GetComponent call on it
    /// throws.
    /// </summary>
    private string _str_image_butterfly = "ImageBG_Pad/Img_Butterfly";
    
    private Transform _Trans_Task_1;

    private string _str_trans_task_1 = "InputNumCtrl/Task_1";

    private Transform _Trans_Task_2;

    private string _str_trans_task_2 = "InputNumCtrl/Task_2";

    // input框的逻辑
    private InputNumCtrl _inputNumCtrl;

    private string _str_InputNumCtrl = "InputNumCtrl";

    // 左下角的数字键盘
    private Transform _numberKeyBoard;

    private string _str_numberKeyBoard = "ImageBG_Pad/image_line/NumKeyboard";

    // 每个Input框的父级
    InputFieldItem[] inputFieldItem_1 = new InputFieldItem[4];

    InputFieldItem[] inputFieldItem_2 = new InputFieldItem[4];

    // 输入框list，用于删除时 寻找前一状态
    List<InputField> nowListOfInput = new List<InputField>();
    
    // 输入框list，用于删除时 寻找前一状态
    List<InputField> inputField_1 = new List<InputField>();
    
    // 输入框list，用于删除时 寻找前一状态
    List<InputField> inputField_2 = new List<InputField>();

    // 小于5
    Text[] text0_4 = new Text[5];

    // 大于5
    Text[] text6_9 = new Text[4];
    
    // 当前状态
    private int _nowState = 0;
    
    // 提示一闪一闪
    private Tween tween;
    
    // 9宫格
    private Transform _Trans_ButtonNumberGroup;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start() {
        // InitInfo must run first because the next two lines use the fields it fills; Task_2 stays
        // hidden until the first stage passes.
        base.Start();
        InitInfo();
        _Trans_Task_2.gameObject.SetActive(false);
        _inputNumCtrl.OnInputClick(inputFieldItem_1[0].gameObject);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
       // 按钮射击 检查答案
       SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnSubmitBtnClick;
       
       // 按钮射击 提示 实际为玩家引导
       SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnGuideClick;
       
       SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_DeleteUnUseInput += DeleteInputEnd;
    }
    
    protected override void OnDisable()
    {
        base.OnDisable();
       // 按钮射击 检查答案
       SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnSubmitBtnClick;
       
       // 按钮射击 提示 实际为玩家引导
       SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnGuideClick;
       
       SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_DeleteUnUseInput -= DeleteInputEnd;
    }

    #region Init
    /// <summary>
    // 初始化相关信息
    // </summary>
    private void InitInfo()
    {
        #region Init Finder
        _image_Butterfly = transform.Find(_str_image_butterfly).GetComponent<Image>();
        _Trans_Task_1 = transform.Find(_str_trans_task_1);
        _Trans_Task_2 = transform.Find(_str_trans_task_2);
        _inputNumCtrl = transform.Find(_str_InputNumCtrl).GetComponent<InputNumCtrl>();
        _numberKeyBoard = transform.Find(_str_numberKeyBoard);
        #endregion
        
       // The shared keyboard owned by UIMenuControl; NumberKeyBoaradGuide animates its children by
       // index.
       _Trans_ButtonNumberGroup = SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_NumKeyboard ;
        
        #region 得到数字键盘按钮
        // With 11 children, i runs from 0 to 9. Indices 0–4 go to text0_4 and 6–9 go to text6_9,
        // while index 5 and the last child are left out.
        for (int i = 0; i < _numberKeyBoard.childCount - 1; i++)
        {
            if (i < 5)
            {
                text0_4[i] = _numberKeyBoard.GetChild(i).GetChild(0).GetComponent<Text>();
            }
            else if(i > 5)
            {
                text6_9[i - 6] = _numberKeyBoard.GetChild(i).GetChild(0).GetComponent<Text>();
            }
        }
        
        // 得到inputfieldItem
       for (int i = 0; i < 4; i++)
       {
           int index = i;
           inputFieldItem_1[index] = _Trans_Task_1.GetChild(i).GetComponent<InputFieldItem>();
           inputFieldItem_2[index] = _Trans_Task_2.GetChild(i).GetComponent<InputFieldItem>();
           
           // 输入框
           var inputField_Group1 = inputFieldItem_1[index].GetComponent<InputField>();
           var inputField_Group2 = inputFieldItem_2[index].GetComponent<InputField>();
           
           inputField_1.Add(inputField_Group1);
           inputField_2.Add(inputField_Group2);
       }
       
       // This assigns a reference to the same list, not a copy. SuccessOfTask later points it at
       // inputField_2 so DeleteInputEnd steps back through the active group.
       nowListOfInput = inputField_1;

       
       // 输入框数据改变
       for (int i = 0; i < 4; i++)
       {
           int index = i;
           // After any edit, focus jumps to the first empty box in the group, scanning from box 0.
           // For example, with boxes 0 and 2 filled, typing in box 1 moves focus to box 3. Once
           // all four boxes are filled, the submit button guide plays instead.
           inputField_1[index].onValueChanged.AddListener((string z) =>
           {
               for (int j = 0; j < 4; j++)
               {
                   int index33 = j;
                   if (string.IsNullOrEmpty(inputField_1[index33].text))
                   {
                       _inputNumCtrl.OnInputClick(inputField_1[index33].gameObject);
                       return;
                   }
               }
               // 非空
               SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
           });
           
           inputField_2[index].onValueChanged.AddListener((string z) =>
           {
               for (int j = 0; j < 4; j++)
               {
                   int index33 = j;
                   if (string.IsNullOrEmpty(inputField_2[index33].text))
                   {
                       _inputNumCtrl.OnInputClick(inputField_2[index33].gameObject);
                       return;
                   }
               }
               // 非空
               SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
           });
       }
       #endregion
    }
    #endregion
    
    /// <summary>
    /// 点击提交按钮，检查答案
    /// </summary>
    private void OnSubmitBtnClick()
    {
        // 检查答案
        CheckResult();
    }

    /// <summary>
    /// 点击提交按钮，检查答案
    /// </summary>
    private void CheckResult()
    {
        // Boxes are checked in order, and the first empty or out-of-range box stops the check. A
        // value of exactly 5 fails both stages, because the comparisons are strict.
        var inputStrList = new List<int>();
        bool isFirst = true;
        // 组1，组2
        if (_nowState == 0)
        {
            isFirst = true;
            // 第一组填写数值均大于五
            for (int i = 0; i < inputFieldItem_1.Length; i++)
            {
                int index = i;
                string getStr = inputFieldItem_1[index].inputField.text;
                // 小于5就是错误，加上5==5，不满足五大于五
                if (!string.IsNullOrEmpty(getStr) && int.Parse(getStr) > 5)
                {
                    inputStrList.Add(int.Parse(getStr));
                }
                else
                {
                    // 只要有一个错就错了，提升了难度
                    Debug.Log("没有填完整 or 小于5...");
                    // 错误
                    WrongOfTask(index, isFirst);
                    return;
                }
            }
        }
        else if (_nowState == 1)
        {
            isFirst = false;
            // 第二组填写数值均小于五
            for (int i = 0; i < inputFieldItem_2.Length; i++)
            {
                int index = i;
                string getStr = inputFieldItem_2[index].inputField.text;
                // 大于5就是错误，加上5==5，不满足五大于五
                if (!string.IsNullOrEmpty(getStr) && int.Parse(getStr) < 5)
                {
                    inputStrList.Add(int.Parse(getStr));
                    
                }
                else
                {
                    // 只要有一个错就错了，提升了难度
                    Debug.Log("没有填完整 or 小于5...");
                    // 错误
                    WrongOfTask(index, isFirst);
                    return;
                }
            }
        }
        
        // 判断是否相等
        if (inputStrList.Count == 4)
        {
            // This is a pairwise duplicate check. For 6,7,6,8 the first match is i=0, j=2, and
            // both boxes are reported to WrongOfTask.
            for (int i = 0; i < inputStrList.Count - 1; i++)
            {
                for (int j = i + 1; j < inputStrList.Count; j++)
                {
                    int cc = i;
                    int index = j;
                    if (inputStrList[i] == inputStrList[j])
                    {
                        // 错误
                        WrongOfTask(cc, isFirst, true, index);
                        return;
                    }
                }
            }
            // 成功
            SuccessOfTask(isFirst);
        }
    }

    /// <summary>
    /// 错误
    /// </summary>
    private void WrongOfTask(int wrongIndex, bool isFirst, bool isRepetition = false, int wrongIndex2 = 0)
    {
        // The mask goes up so input is blocked during feedback; the delayed call below lowers it
        // again after 0.8 s.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
        if (tween != null)
        {
            // Completing the old sequence jumps its texts to their final state before the new
            // flash starts, so overlapping fades do not fight.
            tween.Complete();
            tween = null;
        }
        var seq = DOTween.Sequence();     // 序列：

        tween = seq;

        if (isFirst)
        {
            for (int i = 0; i < text6_9.Length; i++)
            {
                int ii = i;
                // A 0.3 s fade with 4 yoyo loops runs out, in, out and in over 1.2 s, leaving the
                // keys visible. These are the keys the first stage accepts.
                seq.Insert(0, text6_9[ii].DOFade(0, 0.3f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
            }
            inputFieldItem_1[wrongIndex].OnWrongClick();
            if (isRepetition)
            {
                inputFieldItem_1[wrongIndex2].OnWrongClick();
            }
            else
            {
                // A wrong answer is reported to LevelManager only for a range error; a duplicate
                // pair just marks both boxes.
                LevelManager.Instance.GetWrong("填写大于5的数字错误", "错误为：" + inputFieldItem_1[wrongIndex].inputField.text);
            }
            DOVirtual.DelayedCall(0.8f, delegate
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
                // Focus returns to the first offending box once the mask is lowered.
                _inputNumCtrl.OnInputClick(inputFieldItem_1[wrongIndex].gameObject);
            });
        }
        else
        {
            for (int i = 0; i < text0_4.Length; i++)
            {
                int ii = i;
                // The second stage flashes keyboard children 0–4 in the same way.
                seq.Insert(0, text0_4[ii].DOFade(0, 0.3f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo));
            }
            
            inputFieldItem_2[wrongIndex].OnWrongClick();
            if (isRepetition)
            {
                inputFieldItem_2[wrongIndex2].OnWrongClick();
            }
            else
            {
                LevelManager.Instance.GetWrong("填写小于5的数字错误", "错误为：" + inputFieldItem_2[wrongIndex].inputField.text);
            }
            DOVirtual.DelayedCall(0.8f, delegate
            {
                _inputNumCtrl.OnInputClick(inputFieldItem_2[wrongIndex].gameObject);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            });
        }
    }

    /// <summary>
    /// 成功
    /// </summary>
    private void SuccessOfTask(bool isFirst)
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);
        if (isFirst)
        {
            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);
            OnSendRight(false, true);
            // The mask stays up for the whole one-second fill, so nothing can be clicked until the
            // completion callback switches groups.
            _image_Butterfly.DOFillAmount(1, 1).OnComplete(delegate
            {
                nowListOfInput = inputField_2;
                _inputNumCtrl.OnInputClick(inputField_2[0].gameObject);

                for (int i = 0; i < inputFieldItem_1.Length; i++)
                {
                    // Disabling raycasts on the first group's images keeps the solved boxes from
                    // being clicked again.
                    inputFieldItem_1[i].image.raycastTarget = false;
                }

                _nowState = 1;
                _Trans_Task_2.gameObject.SetActive(true);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
            });
        }
        else
        {
            for (int i = 0; i < inputFieldItem_2.Length; i++)
            {
                // The second group is locked the same way before the level is ended with a win.
                inputFieldItem_2[i].image.raycastTarget = false;
            }
            OnSendRight(true, true);
            LevelManager.Instance.GameOver(true);
        }
    }

    
    /// <summary>
    /// 点击提示按钮，引导小朋友
    /// </summary>
    private void OnGuideClick(Transform finger, bool isFirst)
    {
        int notNullIndex = -1;
        // If every box in the active group is filled, the help button only points at submit and no
        // finger hint is shown.
        if (CheckInputIsNotEmpty(out notNullIndex))
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            return;
        }
        // The mask is shown and the finger enabled, and then UIMenuControl runs the hint over the
        // current group's boxes.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, isFirst, false);
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(true);
        if (_nowState == 0)
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.OnFingerNumHint(inputField_1, isFirst);
        }
        else if (_nowState == 1)
        {
           SingleFrameworkWithPrefab<UIMenuControl>.Instance.OnFingerNumHint(inputField_2, isFirst);
        }
    }
    
    // 检查输入框是否已经填写完毕
    private bool CheckInputIsNotEmpty(out int emptyIndex)
    {
        // The check goes to GlobalFunManager for the active group. Any other state counts as
        // filled with index 0, so the help button falls back to the submit guide.
        if (_nowState == 0)
        {
            return GlobalFunManager.CheckInputIsNotEmpty(inputField_1, out emptyIndex);
        }
        else if (_nowState == 1)
        {
            return GlobalFunManager.CheckInputIsNotEmpty(inputField_2, out emptyIndex);
        }
        else
        {
            emptyIndex = 0;
            return true;
        }
    }
    
    /// <summary>
    /// 数字键盘的引导
    /// </summary>
    private void NumberKeyBoaradGuide(Transform trans_Hint, bool isFirstGuide)
    {
        // 随机数
        int rand = UnityEngine.Random.Range(1, 6);
        
        var seq = DOTween.Sequence();

        var f_speed = 0.75f;

        // The finger visits four consecutive keyboard children, from rand to rand+3. With rand=3
        // it visits children 3, 4, 5 and 6, and at most it reaches child 8.
        for (int i = rand; i < rand + 4; i++)
        {
            int index = i;
            if (index == rand)
            {
                // The first move is slower at 0.65 s because the finger starts from wherever it
                // was; later hops take 0.2 s.
                f_speed = 0.65f;
            }
            else
            {
                f_speed = 0.2f;
            }

            seq.Append(trans_Hint.DOMove(_Trans_ButtonNumberGroup.GetChild(index).transform.position, f_speed));
            // Each key pulses to 1.2× for 0.08 s and back, because 2 yoyo loops return it to its
            // original scale.
            seq.Append(_Trans_ButtonNumberGroup.GetChild(index).transform.DOScale(Vector3.one * 1.2f, 0.08f).SetEase(Ease.InOutBack).SetLoops(2, LoopType.Yoyo));
        }
        
        // The finger and mask are cleared only after the whole sequence has finished.
        seq.OnComplete(delegate
        {
            Debug.Log("完成引导");
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        });
    }

    private void DeleteInputEnd()
    {
        // 得到上一个InputField
        var lastObj = GlobalFunManager.OnDeleteInputSelectBefore(nowListOfInput, _inputNumCtrl._lastObj);
        
        // Focus is moved only when a different box comes back, which avoids calling OnInputClick
        // on the box already selected.
        if(lastObj != _inputNumCtrl._lastObj)
        {
            _inputNumCtrl.OnInputClick(lastObj);
        }
    } 
}
