/*
 * Runs a Unity number-entry puzzle as an ordered series of steps from list_numberList, each
 * activating one layout under the input field group with some editable fields and some fixed
 * texts. The player selects a field by clicking it, then types with the keypad buttons or removes
 * characters with Delete. Submit, voice and help events come from UIMenuControl.Instance. Submit
 * compares each field, in order, with the step's expected numbers. A mismatch flashes that field
 * red and plays audio. A full match loads the next step, or invokes CallBack_CompleteAllInput
 * after the last. Help animates a pointer to the first wrong field and then across the keypad
 * digits of its answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class FillingWithNumbers : MonoBehaviour
{
    /// <summary>
    /// Ordered puzzle steps; Awake loads index 0, so with an empty list the indexer there throws.
    /// </summary>
    public List<NeedNumbers> list_numberList;


    /// <summary>
    /// Assigned as overrideSprite on the field being edited; the previously selected field gets
    /// normal back.
    /// </summary>
    public Sprite selected;

    public Sprite normal;



    public AudioSource audio_Tips;

    public AudioSource audio_keke;


    /// <summary>
    /// Index into list_numberList of the step on screen; _endState holds the last valid index.
    /// </summary>
    private int _nowState;
    private int _endState;
    private NeedNumbers _nowNeedNumbers;
    /// <summary>
    /// Input fields of the current step in list_inputIndex order, so element i is checked against
    /// list_needNums[i].
    /// </summary>
    private List<InputField> _list_nowNumberInfo = new List<InputField>();


    /// <summary>
    /// Invoked once the last step's answers all match.
    /// </summary>
    public Action CallBack_CompleteAllInput;

    #region ButtonNumberGroup组

    private Transform _Trans_ButtonNumberGroup;
    /// <summary>
    /// Paths are relative to this object; if a path is not found, Find returns null and the chained
    /// GetComponent or gameObject call throws.
    /// </summary>
    const string _str_Trans_ButtonNumberGroup = "Cell8/NumberGroup";
    private Button _Btn_Number_Delete;
    const string _str_Btn_Number_Delete = "Cell8/NumberGroup/Delete";

    #endregion



    /// <summary>
    /// Resting position the hint pointer snaps back to when its animation ends.
    /// </summary>
    private Transform _Trans_HintPos;
    const string _str_Btn_Hint = "Cell9/Menu_BG/Hint";


    #region InputFieldGroup组
    private Transform _Trans_InputFieldGroup;
    const string _str_Trans_InputFieldGroup = "Cell5/InputFieldGroup";


    private Transform _Trans_TipsGroup;
    const string _str_Trans_TipsGroup = "Cell5/TipsGroup";

    const string _str_Obj_keke = "Cell5/keke";

    const string _str_Obj_monster = "Cell5/monster";

    private Transform _Trans_Hint;
    const string _str_Trans_Hint = "Cell9/Hint";


    /// <summary>
    /// True while the hint animation runs; further help requests are ignored until it finishes.
    /// </summary>
    private bool isDoTweening = false;
    #endregion



    private void Awake()
    {
        InitInfo();
    }

    // Start is called before the first frame update
    private void Start()
    {
        AddCallBackFun();
        // OnEnable runs before Start on first activation, so this flag keeps handlers from being
        // added twice then.
        _hasStarted = true;
    }

    private bool _hasStarted;

    private void OnEnable()
    {
        if (_hasStarted)
        {
            AddCallBackFun();
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Hides the feedback object as soon as its audio has finished.
        if (!audio_keke.isPlaying)
        {
            _Obj_keke.SetActive(false);
        }
    }

    private void AddCallBackFun()
    {
        UIMenuControl.Instance.CallBack_Submit += OnNumberOKClick;
        UIMenuControl.Instance.CallBack_Voice += OnVoiceTipsClick;
        UIMenuControl.Instance.CallBack_Help += OnHintClick;
    }

    /// <summary>
    /// Handlers are removed here because UIMenuControl.Instance outlives this object; they are
    /// added in Start, and again in OnEnable when the object is re-enabled after that.
    /// </summary>
    private void OnDisable()
    {
        UIMenuControl.Instance.CallBack_Submit -= OnNumberOKClick;
        UIMenuControl.Instance.CallBack_Voice -= OnVoiceTipsClick;
        UIMenuControl.Instance.CallBack_Help -= OnHintClick;
    }


    private void InitInfo()
    {
        _endState = list_numberList.Count - 1;

        FindSceneComponent();

        BtnAddListener();

        // Shows the first step; the components must already be found for this to work.
        IninListNumberInfo(0);
    }



    private void FindSceneComponent()
    {
        _Trans_ButtonNumberGroup = transform.Find(_str_Trans_ButtonNumberGroup);
        _Btn_Number_Delete = transform.Find(_str_Btn_Number_Delete).GetComponent<Button>();
        _Trans_HintPos = transform.Find(_str_Btn_Hint);

        _Trans_InputFieldGroup = transform.Find(_str_Trans_InputFieldGroup);
        _Trans_TipsGroup = transform.Find(_str_Trans_TipsGroup);

        _Obj_keke = transform.Find(_str_Obj_keke).gameObject;
        _Obj_monster = transform.Find(_str_Obj_monster).gameObject;
        _Trans_Hint = transform.Find(_str_Trans_Hint);
    }


    private void BtnAddListener()
    {
        // The last child is skipped; Delete, which also sits under this group, gets its own
        // listener below. The hint code expects child index i to be the button for digit i.
        for (int i = 0; i < _Trans_ButtonNumberGroup.childCount - 1; i++)
        {
            Button tempBtn = _Trans_ButtonNumberGroup.GetChild(i).GetComponent<Button>();
            tempBtn.onClick.AddListener(OnNumberClick);
        }

        _Btn_Number_Delete.onClick.AddListener(OnNumberDeleteClick);


        for (int i = 0; i < _Trans_InputFieldGroup.childCount; i++)
        {
            // Each layout's first child holds the clickable input fields; its second child holds
            // fixed texts.
            Transform InputGroup = _Trans_InputFieldGroup.GetChild(i).GetChild(0);
            for (int j = 0; j < InputGroup.childCount; j++)
            {
                // Assigning onClick replaces any handler already on that listener rather than
                // adding to it.
                EventTriggerListener.Get(InputGroup.GetChild(j).gameObject).onClick = OnInputClick;
            }
        }
    }



    /// <summary>
    /// Hides and clears the previous step's layout, switches the tip, then activates only the
    /// fields and texts the new step lists.
    /// </summary>
    private void IninListNumberInfo(int indexTemp)
    {
        if (_nowNeedNumbers != null)
        {
            // Resets every input field (child 0) and text (child 1) of the old layout, not just
            // those it had shown.
            Transform tempParentTrans = _Trans_InputFieldGroup.GetChild(_nowNeedNumbers.ShapeIndex);

            for (int i = 0; i < tempParentTrans.GetChild(0).childCount; i++)
            {
                tempParentTrans.GetChild(0).GetChild(i).gameObject.SetActive(false);
                InputField input = tempParentTrans.GetChild(0).GetChild(i).GetComponent<InputField>();
                if (input != null)
                {
                    input.text = string.Empty;
                }
            }

            for (int i = 0; i < tempParentTrans.GetChild(1).childCount; i++)
            {
                tempParentTrans.GetChild(1).GetChild(i).gameObject.SetActive(false);
                Text tempInputField = tempParentTrans.GetChild(1).GetChild(i).GetComponent<Text>();
                if (tempInputField != null)
                {
                    tempInputField.text = string.Empty;
                }
            }

            tempParentTrans.gameObject.SetActive(false);
        }



        // Tip children are indexed by step; for step 0 nothing is toggled.
        if (indexTemp > 0)
        {
            _Trans_TipsGroup.GetChild(indexTemp - 1).gameObject.SetActive(false);
            _Trans_TipsGroup.GetChild(indexTemp).gameObject.SetActive(true);
        }

        _list_nowNumberInfo.Clear();


        NeedNumbers tempNumber = list_numberList[indexTemp];
        _nowNeedNumbers = tempNumber;
        _nowState = indexTemp;

        Transform _tempParentTrans = _Trans_InputFieldGroup.GetChild(tempNumber.ShapeIndex);

        for (int i = 0; i < tempNumber.list_inputIndex.Count; i++)
        {
            // list_inputIndex values are child indices under the layout's first child.
            Transform tempTrans = _tempParentTrans.GetChild(0).GetChild(tempNumber.list_inputIndex[i]);
            tempTrans.gameObject.SetActive(true);
            _list_nowNumberInfo.Add(tempTrans.GetComponent<InputField>());
        }

        _tempParentTrans.gameObject.SetActive(true);

        if (tempNumber.list_textShowNums.Count != 0)
        {
            for (int i = 0; i < tempNumber.list_textShowNums.Count; i++)
            {
                string tempStr = tempNumber.list_textShowNums[i];
                // Entries have the form "childIndex_text", e.g. "3_12" shows "12" on text child 3
                // of the second child. A non-numeric prefix makes int.Parse throw, and an entry
                // without '_' has no strArr[1].
                string[] strArr = tempStr.Split('_');
                Transform tempTrans = _tempParentTrans.GetChild(1).GetChild(int.Parse(strArr[0]));
                tempTrans.gameObject.SetActive(true);
                Text tempInputField = tempTrans.GetComponent<Text>();
                if (tempInputField != null)
                {
                    tempInputField.text = strArr[1];
                }
            }
        }
    }




    //点击选择数量_Button
    private void OnNumberClick()
    {
        // The clicked keypad button is taken from the EventSystem's current selection, and its
        // child Text supplies the digit.
        GameObject currentObj = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        string num = currentObj.GetComponentInChildren<Text>().text;

        if (_currentObj != null)
        {
            string tempStr = _currentObj.GetComponent<InputField>().text;
            // Caps a field at two characters: "4" then "7" gives "47", and a third press is
            // ignored.
            if (tempStr.Length < 2)
            {
                _currentObj.GetComponent<InputField>().text = tempStr + num;
            }
        }

        Debug.Log("Button Clicked. " + num);

    }


    //点击选择数量_Delete
    private void OnNumberDeleteClick()
    {
        if (_currentObj != null)
        {
            string tempStr = _currentObj.GetComponent<InputField>().text;
            if (tempStr.Length > 0)
            {
                _currentObj.GetComponent<InputField>().text = tempStr.Substring(0, tempStr.Length - 1);
            }
        }
    }


    //点击填入的Input框
    private void OnInputClick(GameObject obj)
    {
        // Keypad and Delete write to whichever field was clicked last.
        _currentObj = obj;
        _currentObj.GetComponent<Image>().overrideSprite = selected;

        if (_lastObj != null && _lastObj != _currentObj)
        {
            _lastObj.GetComponent<Image>().overrideSprite = normal;
        }

        _lastObj = _currentObj;

        Debug.Log("DoSomeThings");
    }


    //点击播放提示录音
    private void OnVoiceTipsClick()
    {
        // Does not restart the tips clip while it is playing; it stops the wrong-answer clip so
        // both never overlap.
        if (!audio_Tips.isPlaying)
        {
            audio_keke.Stop();
            audio_Tips.Play();
        }
    }



    //点击了提示按钮
    private void OnHintClick(Transform hintTemp, bool isFirstGuide)
    {
        for (int i = 0; i < _list_nowNumberInfo.Count; i++)
        {
            // Checked inside the loop so a help request during a running animation returns before
            // anything changes.
            if (isDoTweening)
            {
                return;
            }

            // Finds the first field that is empty or numerically different; if all match, no hint
            // is shown.
            if (_list_nowNumberInfo[i].text == string.Empty || int.Parse(_list_nowNumberInfo[i].text) != _nowNeedNumbers.list_needNums[i])
            {
                isDoTweening = true;

                StopAudioSouce();
                _Trans_Hint.gameObject.SetActive(true);
                // Expected number as a string, e.g. 47 becomes "47", whose characters are traced
                // digit by digit.
                string str = _nowNeedNumbers.list_needNums[i] + string.Empty;
                // The pointer takes 1 second to reach the field, then moves on to the keypad.
                _Trans_Hint.DOMove(_list_nowNumberInfo[i].transform.position, 1).OnComplete(() =>
                {
                    RecursionDoMove(str, 0);
                });


                return;
            }
        }
    }



    //递归移动，依个顺序



    private void RecursionDoMove(string str, int TempIndex)
    {
        // Each character selects the keypad child at that digit's index, 0.75 s per move. For "47"
        // it visits child 4, then child 7, then snaps home with duration 0, hides itself and
        // clears isDoTweening.
        _Trans_Hint.DOMove(_Trans_ButtonNumberGroup.GetChild(int.Parse(str[TempIndex].ToString())).transform.position, 0.75f).OnComplete(() =>
        {
            TempIndex++;
            if (TempIndex < str.Length)
            {
                RecursionDoMove(str, TempIndex);
            }
            else
            {
                _Trans_Hint.DOMove(_Trans_HintPos.transform.position, 0).OnComplete(() =>
                {
                    Debug.Log("完成引导");
                    _Trans_Hint.gameObject.SetActive(false);
                    isDoTweening = false;
                });
            }
        });
    }



    //点击了submit按钮
    private void OnNumberOKClick()
    {
        StopAudioSouce();

        // Fields are checked in order and the first wrong one stops the check. Success only fires
        // on the last index, so a step with no fields never advances.
        for (int i = 0; i < _list_nowNumberInfo.Count; i++)
        {

            // The comparison is numeric, so "07" matches 7.
            if (_list_nowNumberInfo[i].text == string.Empty || int.Parse(_list_nowNumberInfo[i].text) != _nowNeedNumbers.list_needNums[i])
            {
                onWrong(_list_nowNumberInfo[i]);
                return;
            }
            else if (i == _list_nowNumberInfo.Count - 1)
            {
                Debug.Log("成功~~~");
                // Moves to the next step, or finishes the whole puzzle after the last.
                _nowState++;
                if (_nowState > _endState)
                {
                    Debug.Log("完成场景中所有任务~过关~");

                    if (CallBack_CompleteAllInput != null)
                    {
                        CallBack_CompleteAllInput();
                    }
                    return;
                }
                else
                {
                    IninListNumberInfo(_nowState);
                    return;
                }
            }
        }
    }


    //判定为错误的话
    private void onWrong(InputField inputTemp)
    {
        // Only the first wrong field found flashes.
        StartCoroutine(ColorChange(inputTemp));



        // The wrong-answer clip is not restarted while playing; Update hides its object when it
        // stops.
        if (!audio_keke.isPlaying)
        {
            audio_Tips.Stop();
            audio_keke.Play();
            _Obj_keke.SetActive(true);
        }

    }


    //停止掉播放中的声音
    private void StopAudioSouce()
    {
        audio_keke.Stop();
        audio_Tips.Stop();
    }



    /// <summary>
    /// Sets the field's Image to red for 0.1 s, then to white; it only runs when started with
    /// StartCoroutine.
    /// </summary>
    public static IEnumerator ColorChange(InputField i)
    {
        i.GetComponent<Image>().color = new Color32(255, 0, 0, 255);
        yield return new WaitForSeconds(0.1f);
        i.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    [Serializable]
    public class NeedNumbers
    {
        [Tooltip("需要填入的个数 以及数字")]
        public List<int> list_needNums;
        [Tooltip("需要的输入框个数 以及位置下标")]
        public List<int> list_inputIndex;
        [Tooltip("需要的布局类型下标")]
        public int ShapeIndex;
        [Tooltip("Text 显示的 需要的Text下标_显示的数字")]
        public List<string> list_textShowNums;
    }
}
