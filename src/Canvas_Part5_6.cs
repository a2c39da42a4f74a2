/*
 * Checks a page of paired number inputs where each pair must add up to 6. InitInfo collects the
 * InputFields under NumPanel/InputGroup and makes a click select one of them. The selected field
 * gets a blue outline and is handed to UIMenuControl as the current input. Pressing the menu's
 * submit runs CheckLastTask. It checks pairs (0,1), (2,3) and so on, and stops at the first pair
 * that is blank or does not sum to 6. That pair flashes red and is cleared. If every pair passes,
 * the part reports success and ends the level.
 */
using System.Collections;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 5.6 结果是6的加法，试探结果
/// </summary>
public class Canvas_Part5_6 : BasePart<Canvas_Part5_6>
{

    private Transform _trans_InputPanel;
    private const string _str_trans_InputPanel = "NumPanel/InputGroup";
    private InputField[] input_text;


    protected override void Awake()
    {
        base.Awake();

        InitInfo();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Subscribed on every enable and removed in OnDisable, so the part keeps getting submit
        // callbacks after being disabled and enabled again.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit += CheckLastTask;
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Submit -= CheckLastTask;

    }

    /// <summary>
    /// 初始数据
    /// </summary>
    void InitInfo()
    {
        _trans_InputPanel = transform.Find(_str_trans_InputPanel);

        int _childCount = _trans_InputPanel.childCount;

        input_text = new InputField[_childCount];

        for (int i = 0; i < _childCount; i++)
        {

            // Field order follows child order, so neighbouring children form each pair checked on
            // submit.
            input_text[i] = _trans_InputPanel.GetChild(i).GetComponent<InputField>();
            EventTriggerListener.Get(input_text[i].gameObject).onClick = OnInputClick;
        }
    }
    /// <summary>
    /// 确认，检查作业提交
    /// </summary>
    void CheckLastTask()
    {
        for (int i = 0; i < input_text.Length; i++)
        {
            int index = i;
            // Only even indexes start a check, and the check reads index+1. For example, 2 and 4
            // pass, while 2 and 3 fail at that pair.
            if (index % 2 == 0)
            {

                if (string.IsNullOrEmpty(input_text[index].text) || string.IsNullOrEmpty(input_text[index + 1].text) || int.Parse(input_text[index].text) + int.Parse(input_text[index + 1].text) != 6)
                {
                    InputField[] trans = new InputField[2];
                    trans[0] = input_text[index];
                    trans[1] = input_text[index + 1];

                    OnWrongInput(trans);
                    return;

                }
            }
        }

        //--答对，结束
        CompleteAll();
    }


    private GameObject _lastObj;

    private void OnInputClick(GameObject _currentObj)
    {
        Debug.Log("Click...");
        // Clicking the field that is already selected does nothing. Selecting a different one
        // plays a click sound and moves the blue outline.
        if (_lastObj != _currentObj)
        {
            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);

            _currentObj.GetComponent<Outline>().effectColor = new Color32(0, 131, 255, 255);

            //监听颜色结果
            if (_lastObj != null)
            {
                // The previous field goes back to green with zero alpha, which hides its outline.
                _lastObj.GetComponent<Outline>().effectColor = new Color32(0, 255, 0, 0);

            }

            _lastObj = _currentObj;

            //-- 输入传值
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.CurrentInputObj = _currentObj;

            // Clearing inputNumbers makes the menu start fresh typing for the newly selected
            // field.
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.inputNumbers = null;

            Debug.Log("Select InpuField...");
        }
    }


    void OnWrongInput(InputField[] trans)
    {


        StartCoroutine(ColorChange(trans));
    }

    IEnumerator ColorChange(InputField[] trans)
    {

        //开启事件屏障
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);


        // Fields blink one after another, each taking four 0.08 s steps. With two fields the
        // blinks take 0.64 s, and then 0.32 s more passes before both texts are cleared.
        for (int i = 0; i < trans.Length; i++)
        {

            Outline _outline = trans[i].GetComponent<Outline>();

            //--错误红
            if (_outline == null)
            {
                continue;
            }


            _outline.effectColor = new Color32(255, 0, 0, 128);
            yield return new WaitForSeconds(0.08f);


            _outline.effectColor = new Color32(255, 0, 0, 0);
            yield return new WaitForSeconds(0.08f);


            _outline.effectColor = new Color32(255, 0, 0, 128);
            yield return new WaitForSeconds(0.08f);


            _outline.effectColor = new Color32(255, 0, 0, 0);
            yield return new WaitForSeconds(0.08f);


            // Ends on transparent green, the same hidden outline used for fields that are not
            // selected.
            _outline.effectColor = new Color32(0, 255, 0, 0);

        }

        yield return new WaitForSeconds(0.32f);

        //错误数据更改
        foreach (InputField _input in trans)
        {
            _input.text = string.Empty;
        }

        //关闭事件屏障
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);

    }


    /// <summary>
    /// 全部正确，完成
    /// </summary>
    void CompleteAll()
    {
        // OnSendRight runs before GameOver(true) is called on the level manager.
        OnSendRight();

        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.Levels.LevelManager>.Instance.GameOver(true);
    }
}
