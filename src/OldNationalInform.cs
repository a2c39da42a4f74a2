/*
 * Builds a promotional popup for the recommended course in HomeCourseDataManger.oldRecommended.
 * Awake caches child widgets, starts a two-tip rotation and runs the fade and scale-in, then
 * InitUI fills the texts and prices and wires the close and action buttons. The price is the
 * lesson's value, or its nonzero reduce_value, minus the largest coupon DataManager returns. Each
 * button destroys the popup, and stored preference flags make each analytics event fire only while
 * its flag is unset.
 */
using System;
using DG.Tweening;
using GameFramework.Preferences;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public partial class OldNationalInform : MonoBehaviour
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
        Image_Tip1 = transform.Find("Image_Tip1").gameObject;
        Image_Tip0 = transform.Find("Image_Tip0").gameObject;
        // The tips swap every 5 seconds, starting 5 seconds after Awake, and index runs 1, 0, 1, …
        // so the first call shows Image_Tip1.
        InvokeRepeating("ShowImage_Tip", 5, 5);
        // The backdrop stays transparent while the panel scales to 1 over one second, then gets
        // alpha 127/255 once that second has passed.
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
    int index = 0;
    private void ShowImage_Tip()
    {
        index++;
        if (index == 2)
        {
            index = 0;
        }
        if (index == 0)
        {
            Image_Tip0.SetActive(true);
            Image_Tip1.SetActive(false);
        }
        else
        {
            Image_Tip0.SetActive(false);
            Image_Tip1.SetActive(true);
        }
    }

    public void InitUI(int type, Action ShowActivityEffect, Action OpenRe)
    {
        // activity_dic counts as present whenever its string form is not empty, and this decides
        // whether the bonus value and discount label below are filled.
        bool isBuy = SingleFramework<HomeCourseDataManger>.Instance.activity_dic.ToString() != string.Empty;
        // The audio child is enabled only while the stored preference differs from the marker, and
        // the marker is then written, so it plays once.
        if (PreferencesFactory.GetString("OldNationalInform", string.Empty) != "OldNationalInform-20201111")
        {

            PreferencesFactory.SetString("OldNationalInform", "OldNationalInform-20201111");
            transform.Find("audio").gameObject.SetActive(true);

        }
        Text_Name.text = SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"]["name"].ToString();
        // Listeners are added, not replaced, so each InitUI call adds another handler to both
        // buttons.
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
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("活动专享"));
                ShowActivityEffect();
            }
            if (PreferencesFactory.GetInt("OldNationalInform_Close", 0) == 0)
            {
                PreferencesFactory.SetInt("OldNationalInform_Close", 1);
                ToolKit.UM_Event("OldNationalInform_Close");
            }
        });


        var lesson_info = SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"];

        // A nonzero reduce_value replaces value as the base price. For example, value 199 with
        // reduce_value 99 gives oldPrize 99, while reduce_value 0 keeps 199.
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
        // The coupon lookup uses the base price. With oldPrize 99 and a coupon value of 20, the
        // price text reads 79元, and without a coupon reduce stays 0.
        var couponData = SingleFramework<DataManager>.Instance.GetMaxCouponData(lesson_info["id"].ToString(), oldPrize);
        int reduce = 0;
        U.LogError(couponData);
        // Cleared first so the timer is blank when no coupon applies.
        Text_Timer.text = string.Empty;
        if (couponData != null)
        {
            var time = ToolKit.ConvertStringToDateTime(couponData["end_time"].ToString());
            Text_Timer.gameObject.AddComponent<TextTimerTool>().UpdateTimer_Text($"活动倒计时：[DD]天[HH]小时[mm]分[ss]秒", time);
            reduce = couponData["value"].GetValue<int>();
            Text_Value.text = reduce.ToString();
        }
        Text_Price.text = $"{oldPrize - reduce}元";
        if (isBuy)
        {
            var bonusData = SingleFramework<HomeCourseDataManger>.Instance.activity_dic["coupon_info"];

            // Overwrites any coupon value shown above, but the price text has already subtracted
            // the coupon's reduce.
            Text_Value.text = bonusData[0]["value"].ToString();
            // This is the base price over the fake price, scaled to tenths, e.g. 99*10/299 ≈ 3.3.
            // Values of 4 or more pick the first label, and a trailing .0 is stripped, so 5.0
            // shows as 5.
            float zk = (oldPrize * 10) / float.Parse(lesson_info["fake_value"].ToString());
            U.LogError("dd===" + zk.ToString("0.0"));
            if (zk >= 4)
            {
                transform.Find("Text_Name1").gameObject.GetComponent<Text>().text = $"双11老用户专享{zk.ToString("#0.0").Replace(".0",string.Empty)}折";
            }
            else
            {
                transform.Find("Text_Name1").gameObject.GetComponent<Text>().text = $"双11老用户超值{zk.ToString("#0.0").Replace(".0", string.Empty)}折";
            }
        }

        Text_FakePrice.text = $"新用户价：{lesson_info["fake_value"].ToString()}元";
        if (SingleFramework<HomeCourseDataManger>.Instance.GetClassIsBuyByLId(SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"]["id"].ToString()))
        {
            transform.Find("Image_Isbuy").gameObject.SetActive(true);
            Text_button.text = "去看看其它课程";
            // For a course already bought, the button makes it the current class and recalculates
            // defaults before OpenRe, and it calls ShowActivityEffect whatever the type.
            Image_Button.onClick.AddListener(() =>
            {
                Global.userInfo.CurrentClassId = int.Parse(SingleFramework<HomeCourseDataManger>.Instance.oldRecommended["lesson_info"]["id"].ToString());
                SingleFramework<HomeCourseDataManger>.Instance.CalcDefaultClassInfo();
                OpenRe();

                // Destroy takes effect at the end of the frame, so the message and preference code
                // after it still runs.
                Destroy(gameObject);
                if (type == 0)
                {
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("活动专享"));
                }
                ShowActivityEffect();
                if (PreferencesFactory.GetInt("OldNationalInform_Look", 0) == 0)
                {
                    PreferencesFactory.SetInt("OldNationalInform_Look", 1);
                    ToolKit.UM_Event("OldNationalInform_Look");
                }
            });
        }
        else
        {
            // For a course not bought, the button opens the shop webview with neweachcourse_id
            // rather than the lesson id.
            Image_Button.onClick.AddListener(() =>
            {
                OpenRe();
                ShowActivityEffect();
                SingleFrameworkWithPrefab<ShopViewUI>.Instance.OpenWebviewWithRectobj(id, null, null, 2);
                Destroy(gameObject);
                if (type == 0)
                {
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("活动专享"));
                }
                if (PreferencesFactory.GetInt("OldNationalInform_Look", 0) == 0)
                {
                    PreferencesFactory.SetInt("OldNationalInform_Look", 1);
                    ToolKit.UM_Event("OldNationalInform_Look");
                }
            });
        }
    }

}
