/*
 * Shows a coupon pop-up built from the activity JSON held by HomeCourseDataManger. InitUI fills
 * one or two coupon cards, the gift badge and a countdown, then wires the action and close
 * buttons. A stored preference string decides whether this is the first showing. The resulting
 * isFirst flag picks the intro audio, the coupon hint texts and the button image. The action
 * button's handler later clears that same captured flag, so the close button sees the change. Both
 * buttons end in the close action ac, and type decides whether a main-page message follows the
 * destroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;
using GameFramework.Preferences;

public class EnjNationalInform : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// The caller supplies the callbacks. ShowActivityEffect runs after either button path of the
    /// action button, and openre runs only when the button is tapped after the first showing.
    /// </summary>
    public void InitUI(int type, Action ShowActivityEffect, Action openre)
    {
        JsonData activity_dic_pc = SingleFramework<HomeCourseDataManger>.Instance.activity_dic;
        // This must be an array with at least one entry: dic[0] is read unconditionally and also
        // supplies end_time for the countdown.
        JsonData dic = activity_dic_pc["old_coupon_info"];
        string user_type = activity_dic_pc["user_type"].ToString();

        var recommended = SingleFramework<HomeCourseDataManger>.Instance.oldRecommended;
        bool is_recommended = recommended["neweachcourse_id"].ToString() == string.Empty ? true : false;

        bool isFirst = PreferencesFactory.GetString("EnjNewNationalInform", string.Empty) != "EnjNewNationalInform-20201111";
        if (isFirst)
        {
            PreferencesFactory.SetString("EnjNewNationalInform", "EnjNewNationalInform-20201111");
            // Only a zero versus nonzero result matters here. Nonzero enables the audio0 child and
            // zero enables audio1; neither is enabled on later showings.
            if(ToolKit.CompareAppV("3.00.12") != 0)
            {

                transform.Find("audio0").gameObject.SetActive(true);
            }
            else
            {

                transform.Find("audio1").gameObject.SetActive(true);
            }
        }
        
        // This writes into the manager's shared JSON, so any other reader of activity_dic sees
        // play set to "1" once the pop-up is initialised.
        activity_dic_pc["play"] = "1";
        // The backdrop alpha drops to 0 almost instantly while the panel scales to 1 over one
        // second. The delayed call below restores alpha 0.7 once that pop-in has finished.
        this.gameObject.GetComponent<Image>().DOFade(0, 0.01f);
        transform.DOScale(1, 1);
        
        DOVirtual.DelayedCall(1, () =>
        {

            this.gameObject.GetComponent<Image>().DOFade(0.7f, 0.01f);
            
        });

        // The int.Parse round trip normalises the number, e.g. "050" displays as "50". A
        // non-integer such as "5.5" throws FormatException and stops the rest of InitUI.
        transform.Find("Image_Coupon0/Text_Value").gameObject.GetComponent<Text>().text = int.Parse(dic[0]["value"].ToString()).ToString();
        transform.Find("Image_Coupon0/Text_Dec").gameObject.GetComponent<Text>().text = string.Format("满{0}元使用", int.Parse(dic[0]["limit_value"].ToString()).ToString());
        transform.Find("Image_Coupon0/Text_Type").gameObject.GetComponent<Text>().text = dic[0]["activity_name"].ToString();
        // Used "0" and usable gives Text_Dec1 on the first showing and Text_Dec2 afterwards. Used
        // "0" but not usable gives Text_Dec2. Any other used value gives Text_Dec3.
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





        // With only one coupon, the second card is hidden and the first is moved to anchored
        // position (0, -54).
        if (dic.Count > 1)
        {
            transform.Find("Image_Coupon1/Text_Value").gameObject.GetComponent<Text>().text = int.Parse(dic[1]["value"].ToString()).ToString();
            transform.Find("Image_Coupon1/Text_Dec").gameObject.GetComponent<Text>().text = string.Format("满{0}元使用", int.Parse(dic[1]["limit_value"].ToString()).ToString());
            transform.Find("Image_Coupon1/Text_Type").gameObject.GetComponent<Text>().text = dic[1]["activity_name"].ToString();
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
        }
        else
        {
            transform.Find("Image_Coupon1").gameObject.SetActive(false);
            transform.Find("Image_Coupon0").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -54, 0);
        }
        // Only the exact string "1" counts as a gift; any other value shows Image_GiftType0.
        bool isgift = activity_dic_pc["is_gifts"].ToString() == "1";
        transform.Find("Image_GiftType1").gameObject.SetActive(isgift);
        transform.Find("Image_GiftType0").gameObject.SetActive(!isgift);

        DateTime end = ToolKit.ConvertStringToDateTime(dic[0]["end_time"].ToString());
        // The template's [DD], [HH], [mm] and [ss] placeholders are filled by TextTimerTool,
        // counting down to the first coupon's end time.
        transform.Find("Text_Timer").gameObject.AddComponent<TextTimerTool>().UpdateTimer_Text("活动倒计时：[DD]天[HH]小时[mm]分[ss]秒", end);
        // Close sequence: hide the backdrop and shrink over one second, then destroy the object.
        // It runs once; a later call (claim delay, second close tap) does nothing.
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
                // Unity's Destroy takes effect at the end of the frame, so this message is still
                // sent from the same callback.
                if (type == 0)
                {
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("活动专享"));
                
                }
            });
        };
        // The claim image shows on the first showing and the other image afterwards. The handler
        // below swaps them when the claim is made.
        transform.Find("Image_Button/Image0").gameObject.SetActive(isFirst);
        transform.Find("Image_Button/Image1").gameObject.SetActive(!isFirst);
        transform.Find("Image_Button").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (isFirst)
            {
                // Listeners are cleared before anything else, so taps during the one-second delay
                // do nothing and the claim path runs only once per pop-up.
                transform.Find("Image_Button").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
                isFirst = false;
                transform.Find("Image_Button/Image0").gameObject.SetActive(isFirst);
                transform.Find("Image_Button/Image1").gameObject.SetActive(!isFirst);
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("抢券成功，快去课程推荐看看", 1.5f);
                // Each preference flag makes its analytics event fire once per stored preferences,
                // however often the pop-up is shown.
                if (PreferencesFactory.GetInt("EnjNationalInform_Get", 0) == 0)
                {
                    PreferencesFactory.SetInt("EnjNationalInform_Get", 1);
                    ToolKit.UM_Event("EnjNationalInform_Get");
                }
                if (PreferencesFactory.GetInt("EnjNationalInform_fc_Get", 0) == 0)
                {
                    PreferencesFactory.SetInt("EnjNationalInform_fc_Get", 1);
                    ToolKit.UM_Event("EnjNationalInform_fc_Get");
                }

                // The delay keeps the toast and the swapped button image visible before the close
                // starts. ShowActivityEffect then runs alongside the shrink.
                DOVirtual.DelayedCall(1f, () =>
                {
                    ac();
                    ShowActivityEffect();
                });
            }

            else
            {
                // Any tap after the first showing closes immediately and also invokes openre.
                ac();
                openre();
                ShowActivityEffect();
                if (PreferencesFactory.GetInt("EnjNationalInform_Look", 0) == 0)
                {
                    PreferencesFactory.SetInt("EnjNationalInform_Look", 1);
                    ToolKit.UM_Event("EnjNationalInform_Look");
                }
            }
        });
        transform.Find("Image_Close").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            // This reads the same captured isFirst that the action button clears. The toast
            // therefore appears only if the pop-up is closed before a claim.
            if (isFirst)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("抢券成功，快去课程推荐看看", 1.5f);
            }
            ac();
            if (PreferencesFactory.GetInt("EnjNationalInform_Close", 0) == 0)
            {
                PreferencesFactory.SetInt("EnjNationalInform_Close", 1);
                ToolKit.UM_Event("EnjNationalInform_Close");
            }
        });
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
