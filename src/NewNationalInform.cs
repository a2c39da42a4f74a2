/*
 * Shows a coupon pop-up with three fixed coupon cards, a gift badge and a countdown, read from the
 * coupon_info part of HomeCourseDataManger's activity JSON. A stored preference string yields
 * isFirst, which selects the intro audio, each card's hint text and the action button's image. The
 * action button either claims, clearing isFirst and closing after a delay, or closes at once and
 * calls openre. The close button shows the claim toast only while isFirst is still set. Both
 * buttons route through the close action ac, which fades, shrinks and destroys the pop-up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;
using GameFramework.Preferences;

public class NewNationalInform : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
    public void InitUI(int type, Action ShowActivityEffect, Action openre)
    {
        JsonData activity_dic_pc = SingleFramework<HomeCourseDataManger>.Instance.activity_dic;
        // Indexes 0, 1 and 2 are read unconditionally, so this array needs at least three entries
        // or InitUI throws partway through.
        JsonData dic = activity_dic_pc["coupon_info"];
        bool isgift = activity_dic_pc["is_gifts"].ToString() == "1";
        string user_type = activity_dic_pc["user_type"].ToString();
        // The marker is written immediately below, so isFirst is true only for the first InitUI
        // after the stored value differs from it.
        bool isFirst = PreferencesFactory.GetString("NewNationalInform", string.Empty) != "NewNationalInform-20201111";
        if (isFirst)
        {
            PreferencesFactory.SetString("NewNationalInform", "NewNationalInform-20201111");
            // A nonzero comparison result enables audio0 and zero enables audio1; later showings
            // enable neither.
            if (ToolKit.CompareAppV("3.00.15") != 0)
            {
                transform.Find("audio0").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("audio1").gameObject.SetActive(true);
            }
        }

        // Marks the shared activity JSON, so other readers of activity_dic see play as "1".
        activity_dic_pc["play"] = "1";
        // The backdrop becomes transparent while the panel scales in over one second. The delayed
        // call then sets it to 0.7 alpha.
        this.gameObject.GetComponent<Image>().DOFade(0, 0.01f);
        transform.DOScale(1, 1);

        DOVirtual.DelayedCall(1, () =>
        {

            this.gameObject.GetComponent<Image>().DOFade(0.7f, 0.01f);

        });

        // The parse round trip turns "020" into "20", and a non-integer value throws and aborts
        // the setup.
        transform.Find("Image_Coupon0/Text_Value").gameObject.GetComponent<Text>().text = int.Parse(dic[0]["value"].ToString()).ToString();
        transform.Find("Image_Coupon0/Text_Dec").gameObject.GetComponent<Text>().text = string.Format("满{0}元\n使用", int.Parse(dic[0]["limit_value"].ToString()).ToString());
        // Used "0" and usable shows Text_Dec1 first time and Text_Dec2 later. Not usable shows
        // Text_Dec2. Already used shows Text_Dec3.
        if (dic[0]["used"].ToString() == "0")
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.CouponCanUse(dic[0]["limit_p"].ToString()))
            {

                transform.Find("Image_Coupon0/Text_Dec1").gameObject.SetActive(isFirst);
                transform.Find("Image_Coupon0/Text_Dec2").gameObject.SetActive(!isFirst);
            }
            else
            {
                transform.Find("Image_Coupon0/Text_Dec2").gameObject.SetActive(true);
            }
        }
        else
            transform.Find("Image_Coupon0/Text_Dec3").gameObject.SetActive(true);

        transform.Find("Image_GiftType1").gameObject.SetActive(isgift);
        transform.Find("Image_GiftType0").gameObject.SetActive(!isgift);

        // The second card follows the same rules, except that a coupon that cannot be used shows
        // Text_Dec4.
        transform.Find("Image_Coupon1/Text_Value").gameObject.GetComponent<Text>().text = int.Parse(dic[1]["value"].ToString()).ToString();
        transform.Find("Image_Coupon1/Text_Dec").gameObject.GetComponent<Text>().text = string.Format("满{0}元\n使用", int.Parse(dic[1]["limit_value"].ToString()).ToString());
        if (dic[1]["used"].ToString() == "0")
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.CouponCanUse(dic[1]["limit_p"].ToString()))
            {

                transform.Find("Image_Coupon1/Text_Dec1").gameObject.SetActive(isFirst);
                transform.Find("Image_Coupon1/Text_Dec2").gameObject.SetActive(!isFirst);
            }
            else
            {
                transform.Find("Image_Coupon1/Text_Dec4").gameObject.SetActive(true);
            }
        }
        else
            transform.Find("Image_Coupon1/Text_Dec3").gameObject.SetActive(true);

        // The third card uses the same hint selection as the first card.
        transform.Find("Image_Coupon2/Text_Value").gameObject.GetComponent<Text>().text = int.Parse(dic[2]["value"].ToString()).ToString();
        transform.Find("Image_Coupon2/Text_Dec").gameObject.GetComponent<Text>().text = string.Format("满{0}元\n使用", int.Parse(dic[2]["limit_value"].ToString()).ToString());
        if (dic[2]["used"].ToString() == "0")
        {
            if (SingleFramework<HomeCourseDataManger>.Instance.CouponCanUse(dic[2]["limit_p"].ToString()))
            {

                transform.Find("Image_Coupon2/Text_Dec1").gameObject.SetActive(isFirst);
                transform.Find("Image_Coupon2/Text_Dec2").gameObject.SetActive(!isFirst);
            }
            else
            {
                transform.Find("Image_Coupon2/Text_Dec2").gameObject.SetActive(true);
            }
        }
        else
            transform.Find("Image_Coupon2/Text_Dec3").gameObject.SetActive(true);

        // The countdown targets only the first coupon's end_time.
        DateTime end = ToolKit.ConvertStringToDateTime(dic[0]["end_time"].ToString());
        transform.Find("Text_Timer").gameObject.AddComponent<TextTimerTool>().UpdateTimer_Text("活动倒计时：[DD]天[HH]小时[mm]分[ss]秒", end);
        // Captured by ac, so every caller of this pop-up's ac shares one flag and the fade, shrink
        // and destroy run once.
        bool closing = false;
        Action ac = () =>
        {
            if (closing)
            {
                return;
            }
            closing = true;
            this.gameObject.GetComponent<Image>().DOFade(0, 0.01f);
            transform.DOScale(0.01f, 1);
            DOVirtual.DelayedCall(1, () =>
            {
                Destroy(this.gameObject);
                // Destroy is deferred to the end of the frame in Unity, so the message is still
                // triggered.
                if (type == 0)
                {
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("活动专享"));

                }
            });
        };
        transform.Find("Image_Button/Image0").gameObject.SetActive(isFirst);
        transform.Find("Image_Button/Image1").gameObject.SetActive(!isFirst);
        transform.Find("Image_Button").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (isFirst)
            {
                // Clearing the captured flag also stops the close button from showing the claim
                // toast afterwards.
                isFirst = false;
                transform.Find("Image_Button/Image0").gameObject.SetActive(isFirst);
                transform.Find("Image_Button/Image1").gameObject.SetActive(!isFirst);
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("抢券成功，快去课程推荐看看", 1.5f);
                if (PreferencesFactory.GetInt("NewNationalInform_Get", 0) == 0)
                {
                    PreferencesFactory.SetInt("NewNationalInform_Get", 1);
                    ToolKit.UM_Event("NewNationalInform_Get");
                }

                // Listeners are removed after the analytics check, so taps during the one-second
                // delay below have no effect.
                transform.Find("Image_Button").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                // The delay leaves the toast and the new button image on screen before ac closes
                // the pop-up and ShowActivityEffect runs.
                DOVirtual.DelayedCall(1f, () =>
                {
                    ac();
                    ShowActivityEffect();
                });
            }

            else
            {
                // On a non-first showing, one tap closes immediately and then invokes openre and
                // ShowActivityEffect.
                ac();
                openre();
                ShowActivityEffect();
                if (PreferencesFactory.GetInt("NewNationalInform_Look", 0) == 0)
                {
                    PreferencesFactory.SetInt("NewNationalInform_Look", 1);
                    ToolKit.UM_Event("NewNationalInform_Look");
                }
            }
        });
        transform.Find("Image_Close").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (isFirst)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("抢券成功，快去课程推荐看看", 1.5f);
            }
            // The preference flag keeps the close event to one report per stored preferences. ac
            // runs after it, and its guard ignores repeat taps.
            if (PreferencesFactory.GetInt("NewNationalInform_Close", 0) == 0)
            {
                PreferencesFactory.SetInt("NewNationalInform_Close", 1);
                ToolKit.UM_Event("NewNationalInform_Close");
            }
            ac();
        });
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
