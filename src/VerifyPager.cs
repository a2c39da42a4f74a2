/*
 * Gates an action behind a long press on the right one of the buttons in the image group, each
 * showing a three-digit number. The label spells the target number digit by digit with the formal
 * Chinese numerals in strCHNCharacters. Holding a button for three seconds fills its mask: a match
 * hides the page and runs the one-shot CallBack_Complete, and a miss plays a sound and deals new
 * numbers. VerifyComplete stores the callback and shows the page, and BeforeShow deals fresh
 * numbers each time. Dealt numbers are kept in nowNumber so they do not repeat until that list is
 * cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VerifyPager : BasePager<VerifyPager>
{
    private Text _Text_Text_Num;//显示数字的文本
    private const string _str_Text_Text_Num = "VerifyPage/Panel/Image/Text_Num";

    private Transform _Trans_ImageGroup;//按钮父物体
    private const string _str_GameObject_ImageGroup = "VerifyPage/Panel/Image/ImageGroup";

    private Button _Button_Btn_Refresh;//刷新按钮
    private const string _str_Button_Btn_Refresh = "VerifyPage/Panel/Image/Btn_Refresh";

    private Button _Button_Btn_Close;//关闭按钮
    private const string _str_Button_Btn_Close = "VerifyPage/Panel/Image/Btn_Close";

    private string[] strCHNCharacters = new string[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };//汉字数字

    /// <summary>
    /// BindingEvent fills one entry per group child, so the group may hold at most four children.
    /// </summary>
    private Text[] textBtn = new Text[4];//按钮文本
    private Image[] imageBtnMask = new Image[4];//按钮遮罩

    public Action CallBack_Complete;//验证成功后的回调

    /// <summary>
    /// PointerDown starts a press only while this is true, allowing one press coroutine at a time;
    /// PointerUp and PointerExit set it again, which ends that coroutine.
    /// </summary>
    private bool isUp = true;

    private float time = 0;
    /// <summary>
    /// Numbers shown so far, cleared when too few unused ones remain. GetRandomNum checks it so that
    /// no number appears twice.
    /// </summary>
    private List<int> nowNumber = new List<int>();
    private int rightBtnIndex = 0;
    /// <summary>
    /// Result of GetRandomNum, which returns nothing and writes here instead.
    /// </summary>
    private int randomTemp = 0;

    public VerifyPager() : base()
    {

    }

    public override int pagerID
    {
        get
        {
            return 2004;
        }
    }

    public override void InitComponent()
    {
        _Text_Text_Num = transform.Find(_str_Text_Text_Num).GetComponent<Text>();
        _Trans_ImageGroup = transform.Find(_str_GameObject_ImageGroup);
        _Button_Btn_Refresh = transform.Find(_str_Button_Btn_Refresh).GetComponent<Button>();
        _Button_Btn_Close = transform.Find(_str_Button_Btn_Close).GetComponent<Button>();

        isUp = true;
    }

    public override void BindingEvent()
    {
        _Button_Btn_Refresh.onClick.AddListener(Button_Btn_Refresh_onClick);
        _Button_Btn_Close.onClick.AddListener(() =>
        {
            GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
            Hide();
            // Clearing the callback keeps a later verification from running an abandoned action.
            CallBack_Complete = null;
        });

        for (int i = 0; i < _Trans_ImageGroup.childCount; i++)
        {
            // A per-iteration copy, so each handler keeps its own button index rather than the
            // final loop value.
            int index = i;
            // Each button expects its mask image as child 0 and its text as child 1.
            textBtn[i] = _Trans_ImageGroup.GetChild(i).GetChild(1).GetComponent<Text>();
            imageBtnMask[i] = _Trans_ImageGroup.GetChild(i).GetChild(0).GetComponent<Image>();

            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerDown, (PointerEventData pInfo) =>
           {
               if (isUp)
               {
                   isUp = false;
                   StartCoroutine(PressBtn(index));
               }
           });
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerUp, (PointerEventData pInfo) =>
            {
                isUp = true;
            });
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerExit, (PointerEventData pInfo) =>
            {
                isUp = true;
            });
        }
        SetTextNumber();
    }

    /// <summary>
    /// 验证入口
    /// </summary>
    /// <param name="action">验证成功后的回调</param>
    public void VerifyComplete(Action action)
    {
        SingleFramework<AudioManager>.Instance.PlayUIAudio(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], AudioUIType.basics, 1);
        CallBack_Complete = action;
        Show();
    }

    /// <summary>
    /// 展示前置
    /// </summary>
    public override void BeforeShow()
    {
        SetTextNumber();
    }

    public override void _Enable()
    {

    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Right clears this again once verification succeeds.
        SingleFramework<MainManager>.Instance.closeUiAction = Hide;
    }

    /// <summary>
    /// 长按按钮
    /// </summary>
    private IEnumerator PressBtn(int index)
    {
        time = 0;
        while (true)
        {
            if (isUp)
            {
                imageBtnMask[index].fillAmount = 0;
                break;
            }
            time += Time.deltaTime;
            // Adds a third per second, so the mask is full at three seconds; at 60 frames per
            // second each frame adds about 0.0056.
            imageBtnMask[index].fillAmount += 1 / (1 * 3f) * Time.deltaTime;
            if (time >= 3)
            {
                if (index == rightBtnIndex)
                {
                    Right();
                }
                else
                {
                    Wrong();
                }
                imageBtnMask[index].fillAmount = 0;
                break;
            }
            yield return null;
        }
    }

    private void Right()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1], 1, 1);
        isUp = true;
        // The callback runs after the page is hidden and is then cleared, so it fires once.
        Hide();
        SingleFramework<MainManager>.Instance.closeUiAction = null;
        if (CallBack_Complete != null)
        {
            CallBack_Complete();
            CallBack_Complete = null;
        }
    }

    private void Wrong()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2], 1, 1);
        isUp = true;
        SetTextNumber();
    }

    private void Button_Btn_Refresh_onClick()
    {
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);
        SetTextNumber();
    }

    /// <summary>
    /// 设置按钮内容和目标数字的中文大写
    /// </summary>
    private void SetTextNumber()
    {
        // There are 900 three-digit numbers, from 100 to 999. With four buttons the list is
        // cleared above 896 entries, so every button can still get an unused number.
        if (nowNumber.Count > 900 - _Trans_ImageGroup.childCount)
        {
            nowNumber.Clear();
        }
        // The upper bound is exclusive, giving an index from 0 to 3.
        int rand = UnityEngine.Random.Range(0, 4);
        rightBtnIndex = rand;
        for (int i = 0; i < _Trans_ImageGroup.childCount; i++)
        {
            GetRandomNum();
            textBtn[i].text = randomTemp.ToString();
            if (i == rand)
            {
                _Text_Text_Num.text = GetCHNCharacters(textBtn[i].text);
            }
        }
    }

    /// <summary>
    /// 获取以前没有的随机数
    /// </summary>
    private void GetRandomNum()
    {
        // The integer overload excludes 1000, giving 100 to 999; a repeat causes a recursive retry
        // until an unused number is found.
        randomTemp = UnityEngine.Random.Range(100, 1000);
        if (nowNumber.Contains(randomTemp))
        {
            GetRandomNum();//如果有就重新生成
        }
        else
        {
            nowNumber.Add(randomTemp);
        }
    }

    /// <summary>
    /// 获取十进制数字的中文数字大写
    /// </summary>
    /// <param name="number">十进制数字</param>
    private string GetCHNCharacters(string number)
    {
        string str = string.Empty;
        for (int i = 0; i < number.Length; i++)
        {
            // Subtracting '0' turns each digit character into its table index, so "305" becomes
            // 叁零伍; the input must contain only digits.
            int index = (number[i] - '0');
            str += strCHNCharacters[index];
        }
        return str;
    }
}
