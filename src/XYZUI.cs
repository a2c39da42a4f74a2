/*
 * Shows a read-only profile card: Start sets the sex icons, name, age, UID and stage text from
 * Global.userInfo. Button_Change opens the editing prefab under the same parent and closes this
 * card only when no ac callback is set. Button_Close destroys the card and runs ac at most once.
 */
using System;
using UnityEngine.EventSystems;
using DG.Tweening;
using GameFramework.Preferences;
using UnityEngine.SceneManagement;
using Renrivex.Plugins;
using Qiniu;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// 孩子少年宫项目
/// </summary>
public partial class XYZUI : MonoBehaviour {

    public System.Action ac;

    string[] AllString = new string[] { "未获得", "未设置", "数学是一种别具匠心的艺术。", "数学是一切知识中的最高形式。", "数学是一种会不断进化的文化。", "数学是打开科学大门的钥匙。", "学数学，绝不会有过份的努力。" };
    void Start()
    {
        int user_xyz = PreferencesFactory.GetInt("user_xyz");
        var Sex = Global.userInfo.Sex;

        Image_sex0.gameObject.SetActive(Sex == "男");
        Image_sex1.gameObject.SetActive(Sex == "女");
        Image_sex00.gameObject.SetActive(Sex == "男");
        Image_sex11.gameObject.SetActive(Sex == "女");

        // An empty name keeps whatever text the prefab already shows.
        if (Global.userInfo.Name != string.Empty)
        {
            Text_Name.gameObject.GetComponent<Text>().text = Global.userInfo.Name;
        }
        Text_age.gameObject.GetComponent<Text>().text = Global.userInfo.BabyAge + "岁";

        Text_Uid.gameObject.GetComponent<Text>().text = "学习ID：" + Global.userInfo.UID;
        Text_stage.gameObject.GetComponent<Text>().text = "新" + Global.userInfo.TrueStudyStage;
    }

    public void Button_Change()
    {
        // Loads the "Tips/Image_XYZ_Change" prefab from Resources and places it next to this card.
        Instantiate(Resources.Load("Tips/Image_XYZ_Change"), transform.parent);
        if (ac == null)
        {
            Button_Close();
        }
    }

    /// <summary>
    /// 点击头像设置进入家长区
    /// </summary>
    public void Button_Setting()
    {

        Action fun = delegate ()
        {
            ToolKit.loadName = "ParentsArea";
            SceneManager.LoadScene("loading");
        };

        SingleFrameworkWithPrefab<VerifyPager_New>.simpleShow(null, null);
        SingleFrameworkWithPrefab<VerifyPager_New>.Instance.VerifyComplete(fun);

    }

    public void Button_Close()
    {
        Destroy(this.gameObject);
        // Destroy takes effect at the end of the frame, so ac still runs; clearing it means that a
        // second call does not run it again.
        if (ac != null)
        {
            ac();
            ac = null;
        }
    }
}
