/*
 * Runs a hold-to-confirm check: four buttons show distinct three-digit numbers, and one of them is
 * also written out in Chinese numerals. The player must hold that button for three seconds. While
 * a button is held, a coroutine fills its mask image; releasing or leaving the button stops it and
 * clears the fill. A correct hold hides the page and runs CallBack_Complete once, while a wrong
 * one deals a fresh set, as do the refresh button and showing the page.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.UI;

public class RestVerifyPager : BasePager<RestVerifyPager>
{
    #region UI Components
    /// <summary>
    /// 文字
    /// </summary>
    Text _Text_Text_Num = null;
    private const string _str_Text_Text_Num = "RestVerifyPager/Panel/Image/Text_Num";

    /// <summary>
    /// 图片组
    /// </summary>
    Transform _Trans_ImageGroup = null;
    private const string _str_GameObject_ImageGroup = "RestVerifyPager/Panel/Image/ImageGroup";

    /// <summary>
    /// 刷新 按钮
    /// </summary>
    private Button _Button_Btn_Refresh;
    private const string _str_Button_Btn_Refresh = "RestVerifyPager/Panel/Image/Btn_Refresh";

    /// <summary>
    /// 关闭 按钮
    /// </summary>
    private Button _Button_Btn_Close;
    private const string _str_Button_Btn_Close = "RestVerifyPager/Panel/Image/Btn_Close";
    #endregion

    /// <summary>
    /// Indexed by digit value, so entry n is the numeral for digit n.
    /// </summary>
    private string[] strCHNCharacters = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };

    /// <summary>
    /// Sized for four buttons, so ImageGroup must have at most four children. Each child's first
    /// child holds the fill mask and its second holds the number text.
    /// </summary>
    Text[] textBtn = new Text[4];
    Image[] imageBtnMask = new Image[4];

    public System.Action CallBack_Complete;

    /// <summary>
    /// Shared by every button's handlers. It is false while a hold is in progress, which keeps a
    /// second press from starting another coroutine.
    /// </summary>
    bool isUp = true;
    float time = 0;

    /// <summary>
    /// 已经产生的随机数，重复则再次随机
    /// </summary>
    List<int> nowNumber = new List<int>();
    /// <summary>
    /// 那个按钮是对的
    /// </summary>
    int rightBtnIndex = 0;
    int randomTemp;
    public override int pagerID
    {
        get
        {
            return 20041;
        }
    }
    #region 重写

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
        _Button_Btn_Close.onClick.AddListener(delegate ()
        {
            GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);
            gameObject.SetActive(false);
        });
        for (int i = 0; i < _Trans_ImageGroup.childCount; i++)
        {
            // A per-iteration copy, so each handler keeps its own button index rather than the
            // final loop value.
            int index = i;
            textBtn[i] = _Trans_ImageGroup.GetChild(i).GetChild(1).GetComponent<Text>();
            imageBtnMask[i] = _Trans_ImageGroup.GetChild(i).GetChild(0).GetComponent<Image>();
            //监听按下事件
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerDown, delegate (UnityEngine.EventSystems.PointerEventData pInfo)
            {
                if (isUp)
                {
                    isUp = false;
                    StartCoroutine(PressBtn(index));
                }
            });

            //监听松开事件
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerUp, delegate (UnityEngine.EventSystems.PointerEventData pInfo)
            {
                isUp = true;
            });

            //监听移出事件
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerExit, delegate (UnityEngine.EventSystems.PointerEventData pInfo)
            {
                isUp = true;
            });
        }
        SetTextNumber();
    }

    public override void BeforeShow()
    {
        SetTextNumber();
    }

    public override void AfterShow()
    {
        AfterHide();
    }
    #endregion

    #region Logic Methed

    IEnumerator PressBtn(int index)
    {
        time = 0;
        while (!isUp)
        {
            time += Time.deltaTime;
            // Adds a third of the fill per second, so the mask reaches full as time reaches 3
            // seconds.
            imageBtnMask[index].fillAmount += 1 / 3f * Time.deltaTime;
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
                // Clears the fill after judging, because yield break leaves the coroutine without
                // reaching the reset below.
                imageBtnMask[index].fillAmount = 0;
                yield break;
            }
            yield return null;
        }
        // Reached when isUp turns true within three seconds, from a release or a pointer exit.
        imageBtnMask[index].fillAmount = 0;
    }

    /// <summary>
    /// 按对了
    /// </summary>
    void Right()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[1], 1, 1);
        isUp = true;
        Hide();
        if (CallBack_Complete != null)
        {
            CallBack_Complete();
            // Cleared after the call so a later correct answer does not run the same callback
            // again; a caller must set it before each check.
            CallBack_Complete = null;
        }
    }

    /// <summary>
    /// 按错了
    /// </summary>
    void Wrong()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1, 1);
        isUp = true;
        SetTextNumber();
    }

    /// <summary>
    /// 刷新 按钮
    /// </summary>
    void Button_Btn_Refresh_onClick()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);
        SetTextNumber();
    }

    /// <summary>
    /// 设置数字
    /// </summary>
    void SetTextNumber()
    {
        // Random.Range with integers excludes the upper bound, so the correct button is 0 to 3.
        rightBtnIndex = Random.Range(0, 4);
        // The pool holds 900 values, 100 to 999. With four buttons the history is cleared once it
        // passes 896 entries, so at least four unused values remain for the next set.
        if (nowNumber.Count > 900 - _Trans_ImageGroup.childCount)
        {
            nowNumber.Clear();
        }
        for (int i = 0; i < _Trans_ImageGroup.childCount; i++)
        {
            GetRandomNum();
            textBtn[i].text = randomTemp.ToString();
            if (i == rightBtnIndex)
            {
                // Only the correct button's number is copied to the prompt, and values in one set
                // never repeat, so the prompt matches exactly one label.
                _Text_Text_Num.text = GetCHNCharacters(textBtn[i].text);
            }
        }
    }

    /// <summary>
    /// 产生3位随机数，重复则再次随机
    /// </summary>
    void GetRandomNum()
    {
        // Always three digits, so every label maps character by character. nowNumber is cleared
        // only when too few unused values remain for a set, so a value dealt since then is drawn
        // again rather than repeated.
        randomTemp = Random.Range(100, 1000);
        if (nowNumber.Contains(randomTemp))
        {
            GetRandomNum();
        }
        else
        {
            nowNumber.Add(randomTemp);
            return;
        }
    }

    /// <summary>
    /// 获取中文数字
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    string GetCHNCharacters(string number)
    {
        string returnstr = string.Empty;
        for (int i = 0; i < number.Length; i++)
        {
            // Subtracting 48, the code of '0', turns a digit character into its value. For 305,
            // the digits 3, 0 and 5 pick entries 3, 0 and 5 of strCHNCharacters.
            int num = number[i] - 48;
            returnstr = returnstr + strCHNCharacters[num];
        }
        return returnstr;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void ClosePager()
    {
        GameManager.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1, 1);
        gameObject.SetActive(false);
    }
    #endregion
}
