/*
 * Shows the course-system panel with one tip image picked from the user's study stage, sends an
 * analytics event each time it is enabled, and destroys itself whenever it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;

public partial class KeChengTiXiUI : SingleFrameworkWithPrefab<KeChengTiXiUI>
{
    protected override void Awake()
    {
        base.Awake();
        // A stage matching none of these three branches never calls InitUI, so every tip image
        // keeps its prefab active state.
        if (Global.userInfo.StudyStage == "幼升小")
        {
            InitUI("幼小衔接");
        }
        else if (Global.userInfo.StudyStage == "一年级")
        {
            if (Global.setting.Grade_Temp == "A")
            {
                InitUI("一年级A");
            }
            else
            {
                InitUI("一年级B");
            }
        }
        else if (Global.userInfo.StudyStage == "二年级")
        {
            InitUI("二年级A");
        }
    }
    private void OnEnable()
    {
        ToolKit.UM_Event("课程体系");
    }

    public void InitUI(string stage)
    {
        // Each key turns on at most one tip, and an unknown key hides all four.
        Image_Tip1.SetActive(stage == "幼小衔接");
        Image_Tip2.SetActive(stage == "一年级A");
        Image_Tip3.SetActive(stage == "一年级B");
        Image_Tip4.SetActive(stage == "二年级A");

    }
    void Update()
    {
    }
    public void OpenNewShop()
    {
    }

    private void OnDisable()
    {
        Destroy(gameObject);
    }
}
