/*
 * Drives a number-entry exercise in which the player fills a set of on-screen input fields using a
 * shared numeric keyboard owned by UIMenuControl. Each entry of list_numberList is one group: it
 * names which fields to show, which number each must hold and which tip objects to display.
 * IninListNumberInfo loads a group, OnInputClick moves the animated highlight between fields, and
 * OnNumberOKClick checks every field against its expected number. A wrong answer runs an error
 * flash and a delayed clear, while a right one either loads the next group, notifies listeners or
 * ends the game. Start must run after Awake, because loading group 0 needs the transforms found
 * there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix]
public partial class InputNumbers : MonoBehaviour
{
    /// <summary>
    /// Raised once the last group is answered correctly; when it has any subscriber, it takes the
    /// place of the isAutoGameOver game-over call.
    /// </summary>
    public event Action CallBack_CompleteAllInput;

    /// <summary>
    /// One question group, held as underscore-separated strings that are parsed with int.Parse when
    /// the group loads. str_inputIndex and str_needNums pair up by position: "3_1" with "7_4" means
    /// field child 3 must hold 7 and field child 1 must hold 4.
    /// </summary>
    [Serializable]
    public class NeedNumbers
    {
        [Tooltip("需要填入的数字('_'分割)")] 
        public string str_needNums;
        [Tooltip("需要的输入框位置下标('_'分割)")] 
        public string str_inputIndex;
        [Tooltip("需要的 提示物的下标  indexOf TipsGroup")]
        public string str_indexOfTipGroup;
    }
    
    [Tooltip("Submit 按钮 自动选中未填写输入框")]
    public bool isClickSubmitSelectEmptyInput=true;
    [Tooltip("完全禁止自动跳转")]
    public bool isAllProhibitAutoJump;
    [Tooltip("错误自动删除填入的数字")]
    public bool isAutoDeleteNumOnWrong = true;
    /// <summary>
    /// Set true while DeleteWrongInput has a delayed clear pending, and back to false when that
    /// delay fires.
    /// </summary>
    [HideInInspector]
    public bool isDeleteText_ing;//错误 删除字符 倒计时 ：：是否 执行倒计时
    [Tooltip("错误自动播放通用错误音效")]
    public bool isPlayErrorAudio;
    [Header("输入框没有空的 5s未进行操作是否自动提醒提交")]
    public bool isAutoTipSubmit;
    
    [Tooltip("自动开始下一组题目")] 
    public bool isAutoBeginNext;
    
    [Tooltip("直接结算")] 
    public bool isAutoGameOver;
    
    /// <summary>
    /// Group data indexed by _nowState; InitInfo reads its Count in Awake, so the list must already
    /// be assigned by then.
    /// </summary>
    public List<NeedNumbers> list_numberList; //存储数据表数据
    //组件 实现初始化
    public bool addListenerSubmitOnStart;
    public bool addListenerHintOnStart;
    //初始化方法添加{Start -AddCallBackFun};
    //销毁方法 添加{OnDestroy -DeleteCallBackFun}
    private bool isSubmitFun;
    private bool isGuideFun;

    /// <summary>
    /// Invoked with the index of the next group after a correct answer, but only when
    /// isAutoBeginNext is off and groups remain.
    /// </summary>
    public Action<int> CallBack_CompleteOneInput;
    /// <summary>
    /// Receives the expected number of the first field that failed the check.
    /// </summary>
    public Action<int> CallBack_OnWrongInput;
    //unit4添加回调（完成题目操作后）
    public Action<bool> CallBack_CompleteGuide;
    [Tooltip("没填写完 错误提醒")]
    public bool wrongTipsOnInputEmpyt;
    private int _nowState;
    /// <summary>
    /// Set once the current group is judged correct; it makes further submits return at once until
    /// IninListNumberInfo loads another group.
    /// </summary>
    private bool _isNowGroupDone;//当前组已判定正确
    /// <summary>
    /// Index of the last group; with 3 groups it is 2, so the third correct answer raises _nowState
    /// to 3 and finishes the exercise.
    /// </summary>
    private int _endState;//完结状态

    private NeedNumbers _nowNeedNumbers;
    private List<InputField> _list_nowNumberInfo = new List<InputField>(); //获取当前输入框应该需要的正确数字
    [Header("选择后切换输入框后恢复原本输入框的图片样式(非normal图片)")]
    public bool isRecoverSprite;
    public Sprite selected;
    public Sprite normal;
    public Sprite wrong;
    [Header("有特殊的错误提示语音(播放结束后自行调用清空输入框 (暂时无用)")] 
    public bool isHaveWrongClipTip;
    
    public List<InputField> List_nowNumberInfo1{
        get
        {
            return _list_nowNumberInfo;
        }
        set
        {
            _list_nowNumberInfo = value;
        }
    }

    /// <summary>
    /// Expected numbers of the current group, in the same order as _list_nowNumberInfo.
    /// </summary>
    private List<int> _list_nowNeedNumber = new List<int>(); //获取当前输入框应该需要的正确数字

    private Transform _Trans_ButtonNumberGroup;

    private Transform _Trans_InputFieldGroup;//能输入的 内容
    /// <summary>
    /// Child paths are resolved relative to this object; each child of InputFieldGroup holds its
    /// InputField as its first child.
    /// </summary>
    private const string _str_Trans_InputFieldGroup = "InputNumber/Cell5/InputFieldGroup";
    private Transform _Trans_TipsGroup; //相应步骤的提示物
    private const string _str_Trans_TipsGroup = "InputNumber/Cell5/TipsGroup";

    private bool isDoTweening;
    private Transform trans_Hint;
    private bool isSubmitHint;
    private int numberCountTemp;

    void Awake()
    {
        InitInfo();
    }
	// Use this for initialization
    void Start ()
    {
        // The keyboard transform is read here rather than in Awake, so UIMenuControl must already
        // exist when Start runs.
        _Trans_ButtonNumberGroup = SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_NumKeyboard;

        AddCallBackFun();
	    // Group 0 is loaded only after the callbacks are attached, so its first field selection
	    // also registers this component with UIMenuControl.
	    IninListNumberInfo(0);
	}

    void OnEnable()
    {
    }

    void OnDisable()
    {
        
    }

    void OnDestroy()
    {
        DeleteCallBackFun();
    }

    void Update()
    {
        // Checked every frame: while all current fields are filled and UIMenuControl allows it,
        // the submit-button guide is requested again on each frame.
        if (isAutoTipSubmit)
        {
            //发送设置提交按钮引导状态 command
            if (IsSubmitHint() && SingleFrameworkWithPrefab<UIMenuControl>.Instance.IsCanSubmitGuide)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
            }
        }
    }
    void InitInfo()
    {
        // Fails if list_numberList is unassigned; an empty list gives -1, so the first correct
        // answer would count as finishing everything.
        _endState = list_numberList.Count - 1;
        FindSceneComponent();
        BtnAddListener();
    }

    /// <summary>
    /// Subscribes to UIMenuControl's submit and help callbacks only when the matching inspector
    /// flags are set; DeleteCallBackFun undoes exactly this.
    /// </summary>
    void AddCallBackFun()
    {
        //进行自动添加事件  方法
        if (addListenerSubmitOnStart)
        {
            if (!isSubmitFun)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += OnSubmitClick;
                isSubmitFun=true;
            }
        }
        if (addListenerHintOnStart)
        {
            //确认回调状态
            if (!isGuideFun)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += OnHintClick;
                isGuideFun = true;
            }
        }
            
        
    }
    public void DeleteCallBackFun()
    {
        //取消委托
        if (addListenerSubmitOnStart)
        {
            if (isSubmitFun)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= OnSubmitClick;
                isSubmitFun = false;
            }
            
        }
        if (addListenerHintOnStart)
        {
            //确认回调状态
            if (isGuideFun)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= OnHintClick;
                isGuideFun = false;
            }
        }
      
    }



    /// <summary>
    /// 需要挂载物体下面的
    /// </summary>
    void FindSceneComponent()
    {
        _Trans_InputFieldGroup = transform.Find(_str_Trans_InputFieldGroup);
        _Trans_TipsGroup = transform.Find(_str_Trans_TipsGroup);
        // Every field starts hidden; IninListNumberInfo later shows only those listed for the
        // current group.
        for (int i = 0; i < _Trans_InputFieldGroup.childCount; i++)
        {
            _Trans_InputFieldGroup.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }

    }

    void BtnAddListener()
    {
        for (int i = 0; i < _Trans_InputFieldGroup.childCount; i++)
        {
            int tempIndex = i;
           var tempTran = _Trans_InputFieldGroup.GetChild(i).GetChild(0);
            // Clicking a field routes to OnInputClick with that field's GameObject; tempIndex is
            // not used by the handler.
            EventTriggerListener.Get(tempTran.gameObject).onClick = OnInputClick;
        }

    }

    /// <summary>
    /// Resets the previous group's fields (clears text and hides them) before reading group
    /// indexTemp, which must be a valid index into list_numberList.
    /// </summary>
    public void IninListNumberInfo(int indexTemp)
    {
        if (_list_nowNumberInfo != null)
        {
            for (int i = 0; i < _list_nowNumberInfo.Count; i++)
            {
                _list_nowNumberInfo[i].text = string.Empty;
                _list_nowNumberInfo[i].gameObject.SetActive(false);
            }

        }
        _list_nowNumberInfo.Clear();

        _list_nowNeedNumber.Clear();
        // Replaces the active group and resets the done flag, so OnNumberOKClick accepts answers
        // for the new group.
        _nowNeedNumbers = list_numberList[indexTemp];

        _nowState = indexTemp;
        _isNowGroupDone = false;

        // For each listed index, the inner loop finds the child with that position; an index
        // beyond childCount is skipped silently, which would leave the field and number lists out
        // of step.
        string[] strNumIndex = _nowNeedNumbers.str_inputIndex.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);//输入框下标
        for (int i = 0; i < strNumIndex.Length; i++)
        {
            for (int j = 0; j < _Trans_InputFieldGroup.childCount; j++)
            {
                if (int.Parse(strNumIndex[i]) == j)
                {
                    _Trans_InputFieldGroup.GetChild(j).GetChild(0).gameObject.SetActive(true);
                    _list_nowNumberInfo.Add(_Trans_InputFieldGroup.GetChild(j).GetChild(0).GetComponent<InputField>());
                    break;
                }
            }
        }
        //选择第一个输入框 改变状态 
        if (_list_nowNumberInfo != null)
        {
            //选择第一个输入框
            if (isClickSubmitSelectEmptyInput)
            {
                // Preselects the first listed field; the group needs at least one input index or
                // the [0] access throws.
                OnInputClick(_list_nowNumberInfo[0].gameObject);
            }
        }

        //设置当前正确数字
        string[] strNum = _nowNeedNumbers.str_needNums.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);//正确数字
        // Numbers are stored in listing order so that field i is compared with number i on submit.
        for (int i = 0; i < strNum.Length; i++)
        {
            _list_nowNeedNumber.Add(int.Parse(strNum[i]));
        }

        //获取当前步骤提示物的下标
        string[] strTips = _nowNeedNumbers.str_indexOfTipGroup.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        // Shows each tip child whose index appears in str_indexOfTipGroup and hides the rest; if
        // the string yields no entries, the inner loop never runs and every tip keeps its current
        // state.
        for (int i = 0; i < _Trans_TipsGroup.childCount; i++)
        {
            for (int j = 0; j < strTips.Length; j++)
            {
                if (i == int.Parse(strTips[j]))
                {
                    _Trans_TipsGroup.GetChild(i).gameObject.SetActive(true);
                    break;
                }
                // Runs for every listed entry checked before a match, so a child named later in
                // the list is briefly set inactive and then active; with tips "2_5", child 5 ends
                // active and child 3 ends hidden.
                _Trans_TipsGroup.GetChild(i).gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Does nothing when the clicked field is already selected, so repeated clicks neither replay
    /// the sound nor restart the tween.
    /// </summary>
    public void OnInputClick(GameObject _currentObj)
    {
        //判断目标是否可用并添加 设置活动状态
        if (_lastObj != _currentObj)
        {
            //添加选中音效
            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);

            // When selected and normal are the same sprite, the selection is shown by a blue
            // outline instead of a sprite swap.
            if (selected != normal)
            {
                _currentObj.GetComponent<Image>().overrideSprite = selected;

            }
            else
            {
                Outline outline1 = _currentObj.GetComponent<Outline>();
                if (outline1 != null)
                {
                    outline1.effectColor=new Color32(0,65,255,255);
                }

            }

            if (_lastObj != null)
            {
                _lastObj.transform.localScale = Vector3.one;
                // The previous field's infinite pulse must be killed, or it would keep scaling
                // after losing focus.
                _lastObj.transform.DOKill();
                if (selected != normal)
                {
                    if (isRecoverSprite)
                    {
                        _lastObj.GetComponent<Image>().overrideSprite = null;
                    }
                    else
                    {
                        _lastObj.GetComponent<Image>().overrideSprite = normal;

                    }
                }
                else
                {

                    Outline outline2 = _lastObj.GetComponent<Outline>();
                    if (outline2 != null)
                    {
                        outline2.effectColor=new Color32(255,255,255,0);
                    }

                }
            }
            _lastObj = _currentObj;
            // Pulses the new field between scale 1 and 1.08 every 1.3 seconds with no loop limit,
            // until another selection or DisableLastInput kills it.
            _lastObj.transform.DOScale(Vector3.one * (1.08f), 1.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

            //设置当前所点击的物体
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.CurrentInputObj = _currentObj;
            // Tells UIMenuControl which field the keyboard should write to and which InputNumbers
            // owns it.
            if (SingleFrameworkWithPrefab<UIMenuControl>.Instance.inputNumbers != this)
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.inputNumbers = this;
            }
            Debug.Log("Select InpuField...");

        }
    }

    /// <summary>
    /// Clears the highlight on the current field and leaves nothing selected; used once every group
    /// is complete.
    /// </summary>
    void DisableLastInput()
    {
        if (_lastObj != null)
        {
            //保存当前选中状态
            _lastObj.transform.localScale = Vector3.one;
            _lastObj.transform.DOKill();
            Debug.Log("不选中任何输入框~");
            if (selected != normal)
            {
                _lastObj.GetComponent<Image>().overrideSprite = normal;

            }
            else
            {
                Outline outline = _lastObj.GetComponent<Outline>();
                if (outline != null)
                {
                    outline.effectColor=new Color32(255,255,255,0);
                }
            }
            _lastObj = null;
        }
    }

    //需要设置带有引导的情况 ：：左右移动状态
    public void OnHintClick(Transform Trans_Hint,bool isFirstGuide)
    {

        // The passed transform is not used: before all fields are filled the finger guide from
        // UIMenuControl points at the fields; once they are all filled the submit button is
        // highlighted instead.
        if (!IsSubmitHint())
        {
            OnFingerNumHint(SingleFrameworkWithPrefab<UIMenuControl>.Instance.Trans_GuideFinger, isFirstGuide);
        }
        else
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideSubmitBtn();
        }
        return;




    }

    /// <summary>
    /// True when every current field has text, including when the current list is empty.
    /// </summary>
    public bool IsSubmitHint()
    {
        for (int i = 0; i < List_nowNumberInfo1.Count; i++)
        {
            if (string.IsNullOrEmpty(List_nowNumberInfo1[i].text))
            {
                return false;
            }
        }
        return true;
    }

    public void OnFingerNumHint(Transform Trans_Hint, bool isFirstGuide, bool isRightHint = false)
    {

        // The finger animation itself lives in UIMenuControl; this passes the current fields and
        // the guide flags through.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.OnFingerNumHint(_list_nowNumberInfo, isFirstGuide, isRightHint);
    }

    /// <summary>
    /// 依次移动提示物到各数字键
    /// </summary>
    /// <param name="str"></param>
    /// <param name="TempIndex"></param>
    void RecursionDoMove(string str,int TempIndex,bool isFirstGuide)
    {
        // Each character of str must be a digit and selects the keyboard key at that child index;
        // for "37", the hint moves to key 3 and then to key 7, 0.75 seconds per step.
        trans_Hint.DOMove(_Trans_ButtonNumberGroup.GetChild(int.Parse(str[TempIndex].ToString())).transform.position,.75f).OnComplete(() =>
        {
            TempIndex++;
            //最终移动答案的位置
            
            if (TempIndex < str.Length)
            {
                RecursionDoMove(str, TempIndex,isFirstGuide);
            }
            else
            {
                // After the last digit, the hint snaps back to its local origin, is hidden, the UI
                // mask is released and CallBack_CompleteGuide gets the isFirstGuide flag.
                trans_Hint.DOLocalMove(Vector3.zero, 0f).OnComplete(() =>
                {
                    Debug.Log("完成引导");
                    trans_Hint.gameObject.SetActive(false);
                    isDoTweening = false;
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                    if (CallBack_CompleteGuide != null)
                    {
                        CallBack_CompleteGuide(isFirstGuide);
                    }
                });

            }
        });
        
    }

    //将提示物放置上去
    private void NumberKeyBoaradGuide(bool isFirstGuide)
    {
        // The integer Range excludes the upper bound, so the start key is 1 to 5 and the four keys
        // visited reach at most child 8.
        int range = UnityEngine.Random.Range(1, 6);

        Sequence seq = DOTween.Sequence();
        float duration = .75f;
        // For a start of 2, the hint visits keys 2, 3, 4 and 5: 0.65 seconds to reach the first,
        // then 0.2 seconds per key.
        for (int i = range; i < range + 4; i++)
        {
            int tempIndex = i;
            //设置时长
            if (tempIndex == range)
            {
                duration = .65f;
            }
            else
            {
                duration = .2f;
            }
            seq.Append(trans_Hint.DOMove(_Trans_ButtonNumberGroup.GetChild(tempIndex).transform.position, duration));

            // After each move, the key grows to 1.2 scale and back within 0.16 seconds, so the
            // sequence waits for the pulse before moving on.
            seq.Append(_Trans_ButtonNumberGroup.GetChild(tempIndex).transform.DOScale(Vector3.one * 1.2f, .08f).SetEase(Ease.InOutBack).SetLoops(2, LoopType.Yoyo));

        }
        // Clears the tween flag, hides the finger, releases the mask and reports completion,
        // mirroring RecursionDoMove's end.
        seq.OnComplete(() =>
        {
            Debug.Log("完成引导");
            isDoTweening = false;
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.SetFingerActiveOnGuide(false,null,true);
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
            if (CallBack_CompleteGuide != null)
            {
                CallBack_CompleteGuide(isFirstGuide);
            }
        });
    }


    public void OnSubmitClick()
    {

        OnNumberOKClick(true);
    }
    //题目提交 输入框内容上传
    public void OnNumberOKClick(bool isPlayWrongAudio = true)
    {
        // Submits after the group was judged correct are ignored until the next group is loaded.
        if (_isNowGroupDone)
        {
            return;
        }
        numberCountTemp = 0;
        Debug.Log("点击提交按钮......");
        // With this flag, the first empty field is flagged as wrong without recording a mistake,
        // and the submit ends there.
        if (wrongTipsOnInputEmpyt)
        {
            for (int i = 0; i < _list_nowNumberInfo.Count; i++)
            {//没填写完 错误提醒
                int tempIndex = i;
                if (string.IsNullOrEmpty(_list_nowNumberInfo[tempIndex].text))
                {//如果有空的
                    InputWrong(_list_nowNumberInfo[tempIndex]);
                    return;
                }
            }
        }
        // Otherwise, an empty field just gets selected and the submit ends without judging.
        if (isClickSubmitSelectEmptyInput)
        {//选中空框
            if (AutoSelectFirstInput())
            {
                return;
            }
        }

        //检测 输入框 是否都填写上  就统一判断正误
        for (int i = 0; i < _list_nowNumberInfo.Count; i++)
        {
            // Reached when auto-selection is off or blocked; any empty field still stops judging
            // without feedback.
            if (string.IsNullOrEmpty(_list_nowNumberInfo[i].text))
            {
                //有空所以不能INIT
                return;
            }
            
            // Text must parse as an int or int.Parse throws; the first field whose value differs
            // stops the check.
            if (int.Parse(_list_nowNumberInfo[i].text) != _list_nowNeedNumber[i])
            {
                if (CallBack_OnWrongInput != null)
                {
                    CallBack_OnWrongInput(_list_nowNeedNumber[i]);
                }
                if (isPlayErrorAudio)
                {
                    //通用规则 不能有错误音效
                    GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
                }
                // Records the mistake, flashes the field and schedules its clearing; the voice tip
                // plays only when isPlayWrongAudio is true.
                onWrong(_list_nowNumberInfo[i], _list_nowNeedNumber[i], isPlayWrongAudio);
                return;
            }
            numberCountTemp++;
        }
        Debug.Log("numberCountTemp::......"+numberCountTemp+"    _list_nowNumberInfo:++"+ _list_nowNumberInfo.Count);
        //选择成功
        if (numberCountTemp == _list_nowNumberInfo.Count)
        {
            Debug.Log("成功~~~");
            // Counting up works because every field matched; _nowState now points to the next
            // group or past the end.
            _isNowGroupDone = true;
            _nowState++;
            // The isAutoGameOver setting is used only when nobody subscribed to
            // CallBack_CompleteAllInput.
            if (_nowState > _endState)
            {
                Debug.Log("完成场景中所有书写任务~");
                DisableLastInput();

                if (CallBack_CompleteAllInput != null)
                {
                    CallBack_CompleteAllInput();
                }
                else
                {
                    if (isAutoGameOver)
                    {
                        Debug.Log("InputNumbers  GameOver!!!");
                        LevelManager.Instance.GameOver(true);
                    }
                }

            }
            else
            {
                // isAutoBeginNext takes precedence: the next group loads directly and
                // CallBack_CompleteOneInput is not invoked.
                if (isAutoBeginNext)
                {
                    IninListNumberInfo(_nowState);
                }else if (CallBack_CompleteOneInput != null)
                {//通知 外界已完成
                    CallBack_CompleteOneInput(_nowState);
                }
            }
        }
    }
    /// <summary>
    /// 单个输入框错误
    /// </summary>
    /// <param name="input">错误输入框</param>
    public void InputWrong(InputField input)
    {
        // Flags a field visually without logging a mistake or playing the voice tip.
        onWrong(input, 0, false, false);
    }
    private  void onWrong(InputField inputTemp,int numRight=0,bool isPlayWrongAudio=false,bool isGetWrong=true)
    {
        // Only judged answers reach LevelManager; empty-field warnings pass isGetWrong as false.
        if (isGetWrong)
        {
            Debug.Log("错误...并记录");
            GetInputWrongInfo();
        }
        
        // With a wrong sprite assigned, the field flashes between wrong and selected sprites;
        // otherwise its outline flashes red.
        if (wrong!=null)
        {//展示错误图片.然后在展示回去
           StartCoroutine(WrongSpriteChange(inputTemp.GetComponent<Image>(),selected));
    
        }
        else
        {
            //错误 改变颜色
            ColorChangeByTween(inputTemp);
        }
        
        
        // Played in addition to the isPlayErrorAudio sound effect chosen in OnNumberOKClick, so
        // both can sound for one mistake.
        if (isPlayWrongAudio)
        {
            //播放 错误音效
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayWrongAudioTip();
        }
    }

    private void GetInputWrongInfo()
    {
        Debug.Log(SingleFrameworkWithPrefab<UIMenuControl>.Instance.nowTaskIndex + "题填写错误<<<<<<<<<_____>>>>>>>>>>");
        // Reports the mistake under the task index kept by UIMenuControl.
        LevelManager.Instance.GetWrong("第" + SingleFrameworkWithPrefab<UIMenuControl>.Instance.nowTaskIndex + "题填写式子错误");
    }

    public IEnumerator ColorChange(InputField i)
    {
        // Fields without an Outline get neither the flash nor the delayed clear.
        Outline outline1 = i.GetComponent<Outline>();
        if (outline1 != null)
        {
            DeleteWrongInput(i);
            outline1.effectColor = new Color32(255, 0, 0, 255);
            yield return new WaitForSeconds(.15f);
            outline1.effectColor = new Color32(255, 255, 255, 255);
            yield return new WaitForSeconds(.15f);
            outline1.effectColor = new Color32(255, 0, 0, 255);
            yield return new WaitForSeconds(.15f);
            outline1.effectColor = new Color32(255, 255, 255, 255);
            yield return new WaitForSeconds(.15f);
            // Ends with an opaque blue outline if this field is still selected, otherwise with a
            // transparent one.
            if (i.gameObject != _lastObj)
            {
                outline1.effectColor = new Color32(0, 65, 255, 0);
            }
            else
            {
                outline1.effectColor = new Color32(0, 65, 255, 255);
            }
        }
        
    }
    
    public void ColorChangeByTween(InputField i)
    {
        Outline outline = i.GetComponent<Outline>();
        if (outline != null)
        {
            // Completing any running outline tween first makes a repeated error start from the
            // settled color rather than mid-flash.
            outline.DOComplete();
            DeleteWrongInput(i);
            Color32 c = new Color32(255, 0, 0, 255);
            // Four yoyo loops of 0.15 seconds go red, back, red, back, so the outline ends at the
            // color it started with.
            outline.DOColor(c, .15f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
            {
            });
        }
    }
    public IEnumerator WrongSpriteChange(Image imageTemp, Sprite endImage)
    {
        //删除输出数字
        InputField inputTemp = imageTemp.transform.GetComponent<InputField>();
        //删除输出数字
        DeleteWrongInput(inputTemp);
        // The sprite shown before the flash is kept so it can be restored afterwards.
        Sprite sprite2 = imageTemp.overrideSprite;
        imageTemp.overrideSprite = wrong;
        yield return  new WaitForSeconds(.15f);
        imageTemp.overrideSprite = endImage;
        yield return new WaitForSeconds(.15f);
        imageTemp.overrideSprite = wrong;
        yield return new WaitForSeconds(.15f);
        imageTemp.overrideSprite = endImage;
        yield return new WaitForSeconds(.15f);
        // From onWrong, endImage is the selected sprite, so this check restores the saved sprite;
        // with any other endImage the field ends on normal.
        if (imageTemp.overrideSprite != selected)
        {
            imageTemp.overrideSprite = normal;
        }
        else
        {
            imageTemp.overrideSprite = sprite2;
        }
    }
    /// <summary>
    /// Returns true when an empty field exists and auto-jumping is allowed, selecting the first
    /// such field; if it is already selected, OnInputClick does nothing but true is still returned.
    /// </summary>
    public bool AutoSelectFirstInput()
    {

        //填写不完整。
        if (!isAllProhibitAutoJump)
        {
            // Scans in group order, so the earliest empty field wins even if a later one is
            // currently selected.
            for (var i = 0; i < _list_nowNumberInfo.Count; i++)
            {
                var tempIndex = i;
                if (string.IsNullOrEmpty(_list_nowNumberInfo[tempIndex].text))
                {
                    Debug.Log(_list_nowNeedNumber.Count + "   count    ");
                    OnInputClick(_list_nowNumberInfo[tempIndex].gameObject); //选择空着的输入框
                    return true;

                }
            }
        }
        return false;


    }
    /// <summary>
    /// 自动循环删除单个输入框
    /// </summary>
    /// <param name="_inputField"></param>
    public void DeleteWrongInput(InputField _inputField,AudioClip _wrongClip=null,Action _action=null)
    {
        // An empty field has nothing to delete, so focus just moves to the first empty field.
        if (_inputField!=null)
        {
            if (string.IsNullOrEmpty(_inputField.text))
            {
                AutoSelectFirstInput();
                return;
            }
            //执行完上次循环 才进行循环删除下次输出字符
            float temp = .8f;
            // With voice tips on, the wait follows the clip length but never drops below 0.8
            // seconds; a missing clip means no deletion is scheduled.
            if (isHaveWrongClipTip)
            {
                if (_wrongClip!=null)
                {
                    temp = _wrongClip.length;
                    if (temp<.8f)
                    {
                        temp = .8f;
                    }
                    SingleFramework<AudioManager>.Instance.PlayAudio(_wrongClip,AudioUIType.basics);
                }
                else
                {
                    AutoSelectFirstInput();
                    return;
                }
            }

            // The UI mask blocks input until the delayed clear runs: 1.0 seconds by default, or
            // 1.7 seconds for a 1.5-second clip.
            isDeleteText_ing = true;
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true,false,true);
            // After the delay, the wrong text is removed and the first empty field, usually this
            // one, is selected again.
            DOVirtual.DelayedCall( temp+.2f, () =>
            {
                isDeleteText_ing = false;

                //如果错误 则删除输入的内容（默认删除）
                _inputField.text = string.Empty;
                AutoSelectFirstInput();

                // A supplied action replaces the mask release, so that action decides when input
                // is unblocked.
                if (_action!=null)
                {
                    _action();
                }
                else
                {
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false,false,true);
                }

            });
       
        }
    }

    /// <summary>
    /// 输入框删除后 选中上一个输入框
    /// </summary>
    public void SelectNextInputOnDelete()
    {
        // Finds the selected field in the group and moves focus to the one before it.
        for (var i = 0; i < _list_nowNumberInfo.Count; i++)
        {
            var tempIndex = i;
            if (_lastObj==_list_nowNumberInfo[tempIndex].gameObject)
            {//当前输入源
                // On the first field, or when the selection is not among the current fields, the
                // selection stays as it is.
                if (tempIndex>0)
                {
                    OnInputClick(_list_nowNumberInfo[--tempIndex].gameObject); 
                    return;
                }
            }
        }

        int index = transform.GetSiblingIndex();
        


    }
}
