/*
 * Shows the teacher's personal page. The name, the school name cut to 10 characters and the class
 * count are filled once in Start. The avatar is copied from TC_Hall's texture on the first enable
 * where that texture exists. Three buttons open the class panel, the help web page and the
 * settings panel.
 */
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

public class TC_MyView : MonoBehaviour {
    public static string url_help = "http://wap.edu-app.example/activity/appclassexplain";

    [SerializeField][Header("Text")] private Text txt_name;
    [SerializeField] private Text txt_shcool;

    [SerializeField] private Text txt_amount;

    [SerializeField][Header("Btn")] private Button btn_class;
    [SerializeField] private Button btn_help;
    [SerializeField] private Button btn_set;

    [SerializeField][Header("Avatar")] private RawImage Avatar;

    private bool isInitAvatar;

    // Use this for initialization
    private void Start() {
        btn_class.onClick.AddListener(ClickClass);
        btn_help.onClick.AddListener(ClickHelp);
        btn_set.onClick.AddListener(ClickSet);

        txt_name.text = TC_TeacherAndSchoolInfo.TeacherName;
        string schoolName = TC_TeacherAndSchoolInfo.SchoolName;
        // A 14-character school name keeps only its first 10 characters.
        if (schoolName.Length > 10) {
            schoolName = schoolName.Substring(0, 10);
        }

        txt_shcool.text = schoolName;
        txt_amount.text = string.Format("{0}个", TC_ClassDataMgr.Get.TotalItemCount);
    }

    private void OnEnable() {
       

        // Retried on every enable until TC_Hall has a texture, then set once; later texture
        // changes are not picked up.
        if (!isInitAvatar && SingleFrameworkWithPrefab<TC_Hall>.Inst.TeacherAvatarTexture != null) {
            Debug.LogError("TC_MyView=========="+ SingleFrameworkWithPrefab<TC_Hall>.Inst.TeacherAvatarTexture);
            Avatar.texture = SingleFrameworkWithPrefab<TC_Hall>.Inst.TeacherAvatarTexture;
            Avatar.GetComponent<ImageWithRoundedCorners>().Refresh();
            isInitAvatar = true;
        }
    }

    private void ClickClass() {
        U.L("ClickClass");

        SingleFrameworkWithPrefab<TC_Hall>.Inst.ShowClassPanel();
    }

    private void ClickHelp() {
        U.L("ClickHelp");


        SingleFrameworkWithPrefab<PrivacyViewUI>.Instance.OpenWebviewWithRectobj(url_help, null, null);
    }

    private void ClickSet() {
        U.L("ClickSet");
        // Settings opens under the hall's parent, beside the hall rather than inside this view.
        SingleFrameworkWithPrefab<TC_Setting>.simpleShow(SingleFrameworkWithPrefab<TC_Hall>.Inst.transform.parent, null, 1f);
    }
}
