/*
 * Runs a check panel that deals four random three-digit numbers onto buttons and shows one of them
 * above, written in Chinese capital numerals. The player must hold the button with the matching
 * number for three seconds. While a button is held, a coroutine fills that button's mask. At three
 * seconds the coroutine calls Right, which hides the panel and runs the stored callback once, or
 * Wrong, which deals a new set of numbers. Callers supply the callback through VerifyComplete,
 * which also shows the panel. The pointer handlers and the coroutine share the isUp flag, and
 * nowNumber keeps values from repeating across deals until the pool of 900 values nearly runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameFramework;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 描述:验证
/// </summary>
public class VerifyPager_New : SingleFrameworkWithPrefab<VerifyPager_New>
{
    //数值文本
    private Text _Text_Text_Num;
    /// <summary>
    /// Each path is resolved with transform.Find relative to this object, so InitComponent expects
    /// the prefab to keep exactly this hierarchy.
    /// </summary>
    private const string _str_Text_Text_Num = "VerifyPage/Panel/Image/Text_Num";

    //按钮组父节点
    private Transform _Trans_ImageGroup;
    private const string _str_GameObject_ImageGroup = "VerifyPage/Panel/Image/ImageGroup";

    //刷新按钮
    private Button _Button_Btn_Refresh;
    private const string _str_Button_Btn_Refresh = "VerifyPage/Panel/Image/Btn_Refresh";

    //关闭按钮
    private Button _Button_Btn_Close;
    private const string _str_Button_Btn_Close = "VerifyPage/Panel/Image/Btn_Close";


    //数字缓存 ――>汉字
    private string[] strCHNCharacters = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
    //按键数字
    private Text[] textBtn = new Text[4];
    //按键遮罩
    private Image[] imageBtnMask = new Image[4];

    //回调
    public Action CallBack_Complete;

    //是否按下
    private bool isUp = true;

    //时间
    private float time;

    //当前数字
    private List<int> nowNumber = new List<int>();

    //答案按键下标
    private int rightBtnIndex;
    //随机数
    private int randomTemp;

    /// <summary>
    /// The steps run in this order because BindingEvent fills textBtn and imageBtnMask, which
    /// SetTextNumber writes to. Numbers are dealt twice here, once at the end of BindingEvent and
    /// again in BeforeShow, so eight values enter nowNumber.
    /// </summary>
    private void Awake()
    {
        InitComponent();
        BindingEvent();
        BeforeShow();
        AfterShow();
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    private void InitComponent()
    {
        //获取组件
        _Text_Text_Num = this.transform.Find(_str_Text_Text_Num).GetComponent<Text>();
        _Trans_ImageGroup = this.transform.Find(_str_GameObject_ImageGroup);
        _Button_Btn_Refresh = this.transform.Find(_str_Button_Btn_Refresh).GetComponent<Button>();
        _Button_Btn_Close = this.transform.Find(_str_Button_Btn_Close).GetComponent<Button>();
        // 初始化数据
        isUp = true;
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    public void BindingEvent()
    {
        //函数
        _Button_Btn_Refresh.onClick.AddListener(Button_Btn_Refresh_onClick);
        // Closing plays the sound, hides the panel and drops the callback, so a closed check never
        // reports success.
        _Button_Btn_Close.onClick.AddListener(() =>
        {
            Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f);//播放提示音效
            this.hide();
            CallBack_Complete = null;
        });

        // Each child's second child is read as its number label and its first child as its fill
        // mask. The arrays hold four entries, so ImageGroup is expected to have four children,
        // matching the 0 to 3 range of rightBtnIndex.
        for (int i = 0; i < _Trans_ImageGroup.childCount; i++)
        {
            // The handlers capture index rather than i, so each one keeps its own button number
            // instead of the loop's final value.
            int index = i;

            textBtn[i] = _Trans_ImageGroup.GetChild(i).GetChild(1).GetComponent<Text>();
            imageBtnMask[i] = _Trans_ImageGroup.GetChild(i).GetChild(0).GetComponent<Image>();

            //持续按住
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerDown, pInfo =>
            {
                // isUp acts as a gate, so only one press coroutine runs at a time, and a press on
                // another button is ignored until the first is released.
                if (isUp)
                {
                    isUp = false;
                    StartCoroutine(PressBtn(index));
                }
            });
            //提起
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerUp, pInfo =>
            {
                // The coroutine sees isUp on its next frame, clears the mask and stops, so lifting
                // the pointer cancels the hold.
                isUp = true;
            });
            //离开
            C_EventTrigger.Add_PointEvent(_Trans_ImageGroup.GetChild(index).gameObject, C_TriggerType_Point.PointerExit, pInfo =>
            {
                // Moving off the button counts as a release, so the hold must stay over the same
                // button for the full three seconds.
                isUp = true;
            });
        }

      

        // 设置数字
        SetTextNumber();
    }

    /// <summary>
    /// 回调
    /// </summary>
    public void VerifyComplete(Action action)
    {
        // The callback is run at most once, by Right, which nulls it afterwards.
        SingleFramework<AudioManager>.Instance.PlayUIAudio(ListAudioControl.Instance.list_EffectsAudio[2], AudioUIType.basics, 1.0f);
        this.CallBack_Complete = action;
        show();
    }

    /// <summary>
    /// 显示面板前执行
    /// </summary>
    public void BeforeShow()
    {
        SetTextNumber();
    }

    /// <summary>
    /// 显示面板后执行
    /// </summary>
    public void AfterShow()
    {
        // Lets the main manager close this panel from outside; Right clears this hook again after
        // a correct answer.
        SingleFramework<MainManager>.Instance.closeUiAction = () => { this.hide(); };
    }

    /// <summary>
    /// 按下
    /// </summary>
    private IEnumerator PressBtn(int index)
    {
        // time is a shared field that is reset here; the isUp gate keeps a second coroutine from
        // also using it.
        time = 0;
        while (true)
        {
            if (isUp)
            {
                imageBtnMask[index].fillAmount = 0;
                yield break;
            }

            // The mask gains a third of its fill per second, so it is full just as time reaches 3.
            // At 60 frames per second that takes about 180 frames of roughly 0.0167 seconds each.
            time += Time.deltaTime;

            // 设置进度
            imageBtnMask[index].fillAmount += 1 / 3f * Time.deltaTime;

            //判断时间
            if (time >= 3)
            {
                //对错
                if (index == rightBtnIndex)
                {
                    Right();
                }
                else
                {
                    Wrong();
                }

                // The mask is emptied after either outcome. After Wrong the pointer may still be
                // down, but isUp is already true, so a fresh press is needed to try again.
                imageBtnMask[index].fillAmount = 0;
                yield break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// 对了
    /// </summary>
    private void Right()
    {
        Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[1], 1f);//播放提示音效
        // Resetting isUp lets the first press be accepted the next time the panel is shown.
        isUp = true;
        this.hide();
        SingleFramework<MainManager>.Instance.closeUiAction = null;
        if (CallBack_Complete != null)
        {
            // The callback runs after the panel is hidden and closeUiAction is cleared. It is then
            // nulled, so a later correct answer cannot repeat it.
            CallBack_Complete();
            CallBack_Complete = null;
        }

    }

    /// <summary>
    /// 错了
    /// </summary>
    private void Wrong()
    {
        Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_GameItemAudio[2], 1f);//播放提示音效
        isUp = true;
        // A wrong answer deals a fresh set of numbers and a new right index, so buttons cannot be
        // tried one by one against the same set.
        SetTextNumber();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Button_Btn_Refresh_onClick()
    {
        Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1f);//播放提示音效
        // Refreshing deals new numbers with no penalty, and each deal adds four values to
        // nowNumber.
        SetTextNumber();
    }

    /// <summary>
    /// 设置数字 和 汉字
    /// </summary>
    private void SetTextNumber()
    {
        // The int overload of Range excludes its maximum, giving 0 to 3.
        rightBtnIndex = UnityEngine.Random.Range(0, 4);
        // There are 900 values from 100 to 999. With four children the list is cleared once it
        // holds more than 896, for example at 897 entries; at 896, four unused values still remain
        // for a full deal.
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
                // Only the chosen button's number is written to Text_Num, converted digit by
                // digit.
                _Text_Text_Num.text = GetCHNCharacters(textBtn[i].text);
            }
        }
    }

    /// <summary>
    /// 设置随机数
    /// </summary>
    private void GetRandomNum()
    {
        // Gives 100 to 999, so every number has three digits and GetCHNCharacters always sees
        // three digit characters.
        randomTemp = UnityEngine.Random.Range(100, 1000);

        // nowNumber is cleared only when too few unused values remain for a deal, so a value
        // already dealt since then is drawn again rather than repeated.
        if (nowNumber.Contains(randomTemp))
        {
            // Each retry recurses. The recursion ends because SetTextNumber clears the list before
            // fewer unused values than buttons remain.
            GetRandomNum();
        }
        else
        {
            nowNumber.Add(randomTemp);
        }
    }

    /// <summary>
    /// 返回大写
    /// </summary>
    private string GetCHNCharacters(string number)
    {
        string backStr = String.Empty;

        for (int i = 0; i < number.Length; i++)
        {
            //获取char数字   比如 char '0' 的ascii 码值为48
            //string转char 转成ascii 48 减48 
            int index = number[i] - 48;
            // Subtracting 48, the code of '0', maps each digit character to its index in
            // strCHNCharacters; for example "507" gives 伍, 零, 柒. A non-digit character would fall
            // outside the ten entries.
            backStr += strCHNCharacters[index];
        }
        return backStr;
    }

    void OnDisable()
    {
        // Disabling the object destroys it, so this instance and its nowNumber history end
        // whenever the object is disabled.
        UnityEngine.GameObject.Destroy(this.gameObject);
    }

}
