/*
 * Shows one of two panels depending on whether StudyStage contains "幼升小", and turns on shop
 * buttons according to trialvip tags. A scroll value swaps each panel's top sign for its
 * background sign at a threshold specific to that panel. Disabling this UI shows the MonsterPager
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class MonsterKnowUI : SingleFrameworkWithPrefab<MonsterKnowUI>
{

    public void OnValueChange(float v)
    {

        if (Obj_ysx.active)
        {
            // For example, v = 0.5 shows the top sign and v = 0.7 shows the background sign. The
            // other panel switches at 0.8102 instead.
            Obj_Sign_Top_Ysx.SetActive(v < 0.639f);
            Obj_Sign_BG_Ysx.SetActive(v >= 0.639f);
        }
        else
        {
            Obj_Sign_Top_1A.SetActive(v < 0.8102f);
            Obj_Sign_BG_1A.SetActive(v >= 0.8102f);
        }
    }

    private void OnDisable()
    {
        // Whenever this UI is disabled, the MonsterPager page is shown again.
        BasePager<MonsterPager>.Instance.Show();
    }

    void Start () {
        Obj_ysx.SetActive(Global.userInfo.StudyStage.Contains("幼升小"));
        Obj_1a.SetActive(!Global.userInfo.StudyStage.Contains("幼升小"));
        // Btn_Shop1 needs the 幼升小 stage plus any one of six trialvip tags. Btn_Shop2 needs a
        // different stage plus any one of four tags. Every test is a substring match.
        Btn_Shop1.SetActive(Global.userInfo.StudyStage.Contains("幼升小") && (Global.userInfo.trialvip.Contains("1A") || Global.userInfo.trialvip.Contains("YSX")
            || Global.userInfo.trialvip.Contains("ysx_b") || Global.userInfo.trialvip.Contains("ysx_e") || Global.userInfo.trialvip.Contains("1a_d") || Global.userInfo.trialvip.Contains("ysx_f")));
        Btn_Shop2.SetActive(!Global.userInfo.StudyStage.Contains("幼升小") && (Global.userInfo.trialvip.Contains("1A") || Global.userInfo.trialvip.Contains("ysx_e")  || Global.userInfo.trialvip.Contains("1a_d") || Global.userInfo.trialvip.Contains("ysx_f")));
    }
}
