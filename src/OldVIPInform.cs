/*
 * Shows a recommended-course popup priced from oldRecommended: the lesson's value or nonzero
 * reduce_value, minus the largest coupon from DataManager. Awake reveals Image_Tip1 after three
 * seconds when that child exists, caches the widgets and runs the fade and scale-in, and InitUI
 * then fills the texts and wires the buttons. Every button handler destroys the popup. Only when
 * type is 0, its default, do they send MainPageTipEndMessage and call ShowActivityEffect.
 */
using System;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public partial class OldVIPInform : MonoBehaviour
{
    private Text Text_Name;
    private Text Text_Price;
    private Text Text_FakePrice;
    private Text Text_Timer;
    private Text Text_button;
    private Text Text_Value;
    private Button Button_Close;
    private Button Image_Button;
    private RawImage RawImage_Gift;

    // Use this for initialization
    void Awake()
    {
        // Image_Tip1 is optional in this prefab, and without it no delayed reveal is scheduled.
        if (transform.Find("Image_Tip1") != null)
        {
            Image_Tip1 = transform.Find("Image_Tip1").gameObject;
            DOVirtual.DelayedCall(3, () =>
            {
                Image_Tip1.SetActive(true);
            });
        }
        gameObject.GetComponent<Image>().DOFade(0, 0.01f);
        transform.DOScale(1, 1);
        DOVirtual.DelayedCall(1, () =>
        {
            gameObject.GetComponent<Image>().DOFade(127f / 255, 0.01f);
        });

        Text_Name = transform.Find("Text_Name").gameObject.GetComponent<Text>();

        Text_button = transform.Find("Text_button").gameObject.GetComponent<Text>();
        Text_Timer = transform.Find("Text_Timer").gameObject.GetComponent<Text>();
        Text_Price = transform.Find("Text_Price").gameObject.GetComponent<Text>();
        Text_FakePrice = transform.Find("Text_FakePrice").gameObject.GetComponent<Text>();
        Text_Value = transform.Find("Image_Cou/Text_Value").gameObject.GetComponent<Text>();
        Image_Button = transform.Find("Image_Button").gameObject.GetComponent<Button>();
        Button_Close = transform.Find("Button_Close").gameObject.GetComponent<Button>();

    }

    public void InitUI(Action ShowActivityEffect, Action OpenRe, int type = 0)
    {
        Text_Name.text = SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"]["name"].ToString();
        // Close scales down over one second and destroys the popup afterwards, while the other
        // handlers destroy it at once. Each InitUI call appends another handler.
        Button_Close.onClick.AddListener(() =>
        {
            gameObject.GetComponent<Image>().DOFade(0, 0.01f);
            transform.DOScale(0, 1);
            DOVirtual.DelayedCall(1, () =>
            {
                Destroy(gameObject);
            });
            if (type == 0)
            {
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("老用户升级引导"));
                ShowActivityEffect();
            }
        });


        var lesson_info = SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"];

        // The base price is reduce_value when it is nonzero, else value. A coupon's integer value
        // is then subtracted, e.g. 99 - 20 shows 79元.
        float oldPrize = float.Parse(lesson_info["value"].ToString());
        var reduce_value = float.Parse(lesson_info["reduce_value"].ToString());
        if (reduce_value == 0)
        {
            reduce_value = oldPrize;
        }
        else
        {
            oldPrize = reduce_value;
        }

        int id = int.Parse(SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["neweachcourse_id"].ToString());
        var couponData = SingleFramework<DataManager>.Instance.GetMaxCouponData(lesson_info["id"].ToString(), oldPrize);
        int reduce = 0;
        U.LogError(couponData);
        // Without a coupon, reduce stays 0, and Text_Timer and Text_Value keep their prefab text
        // because nothing here clears them.
        if (couponData != null)
        {
            var time = ToolKit.ConvertStringToDateTime(couponData["end_time"].ToString());
            Text_Timer.gameObject.AddComponent<TextTimerTool>().UpdateTimer_Text($"活动倒计时：[DD]天[HH]小时[mm]分[ss]秒", time);
            reduce = couponData["value"].GetValue<int>();
            Text_Value.text = reduce.ToString();
        }
        Text_Price.text = $"{oldPrize - reduce}元";
        Text_FakePrice.text = $"新用户价：{lesson_info["fake_value"].ToString()}元";
        // Already bought: the button makes the lesson the current class, recalculates defaults and
        // calls OpenRe before closing.
        if (SingleFramework<HomeCourseDataManger>.Instance.GetClassIsBuyByLId(SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"]["id"].ToString()))
        {
            Text_button.text = "已获得";
            Image_Button.onClick.AddListener(() =>
            {
                Global.userInfo.CurrentClassId = int.Parse(SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"]["id"].ToString());
                SingleFramework<HomeCourseDataManger>.Instance.CalcDefaultClassInfo();
                OpenRe();

                Destroy(gameObject);
                if (type == 0)
                {
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("老用户升级引导"));
                    ShowActivityEffect();
                }
            });
        }
        else
        {
            // Not bought: the button opens the shop webview for neweachcourse_id and never calls
            // OpenRe.
            Image_Button.onClick.AddListener(() =>
            {
                SingleFrameworkWithPrefab<ShopViewUI>.Instance.OpenWebviewWithRectobj(id, null, null, 2);
                Destroy(gameObject);
                if (type == 0)
                {
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("老用户升级引导"));
                    ShowActivityEffect();
                }
            });
        }
    }

}
