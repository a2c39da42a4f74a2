/*
 * Runs the profile-editing panel: Start fills the sex toggles, name field and age label from
 * Global.userInfo, picks a random motto index into user_xyz, subscribes SetAge to the age picker,
 * and sets up the stage buttons and the photo-source buttons. Choosing a photo goes through an
 * authorization check, then GalleryManager, then InitImage, which crops the picture, uploads it to
 * Qiniu and stores the upload path in userIcon. Button_Change reads userIcon, trueStudyStage and
 * the edited fields, posts them to Http.newuserinfo, and only on a 200 response saves user_xyz,
 * updates Global.userInfo, closes the panel and sends a "userinfo" message.
 */
using System;
using System.Collections;
using System.IO;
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
public partial class XYZChangeUI : MonoBehaviour {

    /// <summary>
    /// Toggle_sex0 stands for "男" and is sent as sex 1; whenever it is off, Button_Change sends 0
    /// and later stores "女".
    /// </summary>
    public Toggle Toggle_sex0;
    public Toggle Toggle_sex1;
    public bool IsLand;

    /// <summary>
    /// Optional callback that Button_Close runs just before destroying the panel.
    /// </summary>
    public System.Action ac;

    /// <summary>
    /// Optional; when assigned, Start switches it to the looping "idle" animation 4.7 seconds
    /// later.
    /// </summary>
    public SkeletonGraphic keke;
    void Start()
    {
        if (keke != null)
        {
            DOVirtual.DelayedCall(4.7f, () => { keke.AnimationState.SetAnimation(0, "idle", true); });
        }

        // The photo-source panel is looked up by child name; the source handlers hide it and
        // ChangeUserAvatar shows it.
        _obj_get_photo = transform.Find("get_photo").gameObject;

        GameObject btn_1 = _obj_get_photo.transform.Find("btn_1").gameObject;
        GameObject btn_2 = _obj_get_photo.transform.Find("btn_2").gameObject;

        C_EventTrigger.Add_PointEvent(btn_1, C_TriggerType_Point.PointerDown, GotoCamera);
        C_EventTrigger.Add_PointEvent(btn_2, C_TriggerType_Point.PointerDown, GotoPhotoLibrary);

        user_xyz = PreferencesFactory.GetInt("user_xyz");

        Toggle_sex0.isOn = Global.userInfo.Sex == "男";
        Toggle_sex1.isOn = Global.userInfo.Sex == "女";
        Text_Name.gameObject.GetComponent<InputField>().text = Global.userInfo.Name;

        if (Global.userInfo.BabyAge < 50)
        {
            Text_age.gameObject.GetComponent<Text>().text = "<color=#000000>" + Global.userInfo.BabyAge + "岁</color>";
        }

        // The int overload of Random.Range excludes its upper bound, so this yields 2 to 6 and
        // always indexes one of the five motto sentences, never the two label entries at 0 and 1.
        user_xyz = UnityEngine.Random.Range(2, 7);

        Text_aphorism.gameObject.GetComponent<Text>().text = "学习座右铭：" + AllString[user_xyz];


        // Button_Close removes this subscription, so the picker stops calling SetAge once the
        // panel is gone.
        var PickerComponent = AgeManager.GetComponent<global::SuperScrollView.SpinAgePicker>();
        if (PickerComponent)
        {
            PickerComponent.OKBtnClicked += SetAge;
        }

        InitStageButton();

        // GalleryManager is initialised only when no object named "GallerySDKCallBack" is found in
        // the scene.
        if (GameObject.Find("GallerySDKCallBack") == null)
            GalleryManager.Instance.Init();
    }

    string[] AllString = new string[] { "未获得", "未设置", "数学是一种别具匠心的艺术。", "数学是一切知识中的最高形式。", "数学是一种会不断进化的文化。", "数学是打开科学大门的钥匙。", "学数学，绝不会有过份的努力。" };

    int user_xyz;

    public void Button_Age()
    {
        AgeManager.SetActive(true);
    }

    /// <summary>
    /// The age is stored as the picker value plus one: a picker value of 4 gives BabyAge 5 and the
    /// label "5岁".
    /// </summary>
    private void SetAge(int age)
    {
        Global.userInfo.BabyAge = age + 1;
        Text_age.gameObject.GetComponent<Text>().text = "<color=#000000>" + Global.userInfo.BabyAge + "岁</color>";
    }

    public void Button_Change()
    {
        var data = new Hashtable();

        var sex = Toggle_sex0.isOn ? 1 : 0; //1是男，0是女
        data.Add("sex", sex);
        data.Add("birthday", Global.userInfo.BirthDay);
        // userIcon is non-empty only after an upload in InitImage has finished; otherwise the
        // current icon path is sent again.
        if (userIcon != string.Empty)
        {
            data.Add("user_icon_image", userIcon);
        }
        else
        {
            data.Add("user_icon_image", Global.userInfo.UserIcon);
        }

        data.Add("true_stage", trueStudyStage);
        string babyname = Text_Name.gameObject.GetComponent<InputField>().text;

        // An empty name, or one ToolKit.ChackName rejects, shows a tip and sends nothing; a valid
        // name is added only when it differs from the stored one.
        if (ToolKit.ChackName(babyname) && babyname != string.Empty)//检测非法文字和特殊字符
        {
            if (babyname != Global.userInfo.Name)
            {
                data.Add("baby_name", babyname);
            }
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请填写宝贝的中文昵称", 1.5f);
            return;
        }
        // Ages of 14 or more block the request, so a picker value of 13 (BabyAge 14) is refused.
        if (Global.userInfo.BabyAge >= 14)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("请选择宝贝年龄", 1.5f);
            return;
        }

        // Only a 200 response changes anything; any other code leaves Global.userInfo, the
        // preferences and the open panel as they were.
        StartCoroutine(ToolKit.SimplePostHttp(Http.newuserinfo, data, (request) =>
        {
            if (request.responseCode == 200)
            {
                PreferencesFactory.SetInt("user_xyz", user_xyz);
                PreferencesFactory.Save();
                PreferencesFactory.UploadData(null);
                Global.userInfo.Sex = sex == 1 ? "男" : "女";
                Global.userInfo.Name = babyname;
                Button_Close();
                PlayerPrefs.SetString("trueStudyStage", "大班");
                if (userIcon != string.Empty)
                {
                    Global.userInfo.UserIcon = userIcon;
                }

                // Listeners of the "userinfo" message can refresh their display from the updated
                // Global.userInfo.
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("userinfo"));
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("修改成功", 1.5f);
            }
        }));

    }

    /// <summary>
    /// Unsubscribes from the picker, runs ac if it is set, then destroys the panel.
    /// </summary>
    public void Button_Close()
    {
        var PickerComponent = AgeManager.GetComponent<global::SuperScrollView.SpinAgePicker>();
        if (PickerComponent)
        {
            PickerComponent.OKBtnClicked -= SetAge;
        }

        if (ac != null)
        {
            ac();
        }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 点击头像设置进入家长区
    /// </summary>
    public void Button_Setting()
    {

        // Runs only once VerifyPager_New reports that verification is complete; it sets the scene
        // name for the loading screen and then loads "loading".
        Action fun = delegate ()
        {
            ToolKit.loadName = "ParentsArea";
            SceneManager.LoadScene("loading");
        };

        SingleFrameworkWithPrefab<VerifyPager_New>.simpleShow(null, null);
        SingleFrameworkWithPrefab<VerifyPager_New>.Instance.VerifyComplete(fun);

    }

    string trueStudyStage;

    /// <summary>
    /// Copies the stored stage, then wires the four stage buttons so that each click overwrites
    /// trueStudyStage and refreshes the highlight objects; at most one highlight is active, and
    /// none is when the stage matches none of the four strings.
    /// </summary>
    void InitStageButton()
    {
        trueStudyStage = Global.userInfo.TrueStudyStage;

        Button button1 = transform.Find("Button_1").gameObject.GetComponent<Button>();
        Button button2 = transform.Find("Button_2").gameObject.GetComponent<Button>();
        Button button3 = transform.Find("Button_3").gameObject.GetComponent<Button>();
        Button button4 = transform.Find("Button_4").gameObject.GetComponent<Button>();

        GameObject Button_1_S = transform.Find("Button_1_S").gameObject;
        GameObject Button_2_S = transform.Find("Button_2_S").gameObject;
        GameObject Button_3_S = transform.Find("Button_3_S").gameObject;
        GameObject Button_4_S = transform.Find("Button_4_S").gameObject;

        Action ac = delegate ()
        {
            Button_1_S.SetActive(trueStudyStage == "中班");
            Button_2_S.SetActive(trueStudyStage == "大班");
            Button_3_S.SetActive(trueStudyStage == "一年级");
            Button_4_S.SetActive(trueStudyStage == "二年级");
        };

        // Clearing listeners first means that calling this method again does not stack duplicate
        // handlers on the buttons.
        button1.onClick.RemoveAllListeners();
        button2.onClick.RemoveAllListeners();
        button3.onClick.RemoveAllListeners();
        button4.onClick.RemoveAllListeners();

        button1.onClick.AddListener(delegate ()
        {
            trueStudyStage = "中班";
            ac();
        });

        button2.onClick.AddListener(delegate ()
        {
            trueStudyStage = "大班";
            ac();
        });

        button3.onClick.AddListener(delegate ()
        {
            trueStudyStage = "一年级";
            ac();
        });

        button4.onClick.AddListener(delegate ()
        {
            trueStudyStage = "二年级";
            ac();
        });

        // Shows the highlight for the stage copied from Global.userInfo before any click.
        ac();
    }

    /// <summary>
    /// Hides the panel's background image and scales the "Tra" child down to zero over 2 seconds.
    /// </summary>
    public void CloseUI()
    {
        gameObject.GetComponent<Image>().enabled = false;
        transform.Find("Tra").transform.DOScale(0, 2.0f);
        DOVirtual.DelayedCall(2.0f, () => { gameObject.SetActive(true); });
    }

    /// <summary>
    /// 点击换头像入口
    /// </summary>
    public void ChangeUserAvatar()
    {
        _obj_get_photo.SetActive(true);
    }

    /// <summary>
    /// Stays empty until an upload callback in InitImage sets it; Button_Change uses it as the flag
    /// for a new avatar.
    /// </summary>
    string userIcon = string.Empty;

    public RawImage Icon_Image;

    void InitImage_IOS()
    {

    }

    /// <summary>
    /// Shows the crop tool under the parent and uploads the cropped result under the prefix
    /// "usericon/", named as the network time, an underscore, the UID and ".jpg"; for UID 42
    /// userIcon becomes "/usericon/&lt;time&gt;_42.jpg".
    /// </summary>
    void InitImage(Texture2D texture)
    {
        SingleFrameworkWithPrefab<CutTextureTool>.simpleShow(transform.parent);
        SingleFrameworkWithPrefab<CutTextureTool>.Instance.SetTex(texture, (e) =>
        {
            string strname = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime) + "_" + Global.userInfo.UID + ".jpg";
            U.LogError("这里上传人物头像====" + strname);
            SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(e, strname, (int e1) =>
            {
                // The preview shows the texture passed to InitImage, not the cropped result that
                // was uploaded.
                Icon_Image.texture = texture;
                Icon_Image.color = new Color(1, 1, 1, 1);
                U.Log("这里上传完成人物头像====/usericon/" + strname + ".jpg");
                userIcon = "/usericon/" + strname;
            }, "usericon/");
        });
    }

    /// <summary>
    /// The flag defaults to -1 and only 1 skips the dialog; otherwise the authorization dialog gets
    /// TakePhoto to run as its continuation.
    /// </summary>
    private void GotoCamera(PointerEventData p)
    {
        bool type = PlayerPrefs.GetInt("CameraAuthorization", -1) == 1;

        if (!type)
        {
            SingleFrameworkWithPrefab<RequestUserAuthorization>.simpleShow(transform.parent);
            SingleFrameworkWithPrefab<RequestUserAuthorization>.Instance.Open(AuthorizationType.Camera, TakePhoto);
        }
        else
        {
            TakePhoto();
        }
    }

    private void TakePhoto()
    {
        _obj_get_photo.SetActive(false);
        // Both flags are set here, so a later photo-library request also skips its dialog.
        PlayerPrefs.SetInt("CameraAuthorization", 1);
        PlayerPrefs.SetInt("PhotoLibraryAuthorization", 1);
        _obj_get_photo.SetActive(false);

        // While "CameraAuthorization_F" is 0, which is also its default, an empty file is created
        // in persistentDataPath if one is not there yet, before the camera opens.
        if (PlayerPrefs.GetInt("CameraAuthorization_F", 0) == 0)
        {
            FileInfo file = new FileInfo(Application.persistentDataPath + "//UNITY_GALLERY_PICTUER.png");

            if (!file.Exists)
            {
                StreamWriter sw = file.CreateText();
                sw.Close();
            }
        }

        GalleryManager.Instance.GetPhoto(GetPhotoType.Camera, InitImage_ANDROID);
    }

    /// <summary>
    /// Button entry point; the parameterless overload is the continuation handed to the dialog or
    /// called directly.
    /// </summary>
    private void GotoPhotoLibrary(PointerEventData p)
    {
        bool type = PlayerPrefs.GetInt("PhotoLibraryAuthorization", -1) == 1;

        if (!type)
        {
            SingleFrameworkWithPrefab<RequestUserAuthorization>.simpleShow(transform.parent);
            SingleFrameworkWithPrefab<RequestUserAuthorization>.Instance.Open(AuthorizationType.PhotoLibrary, GotoPhotoLibrary);
        }
        else
        {
            GotoPhotoLibrary();
        }
    }

    private void GotoPhotoLibrary()
    {
        _obj_get_photo.SetActive(false);
        PlayerPrefs.SetInt("PhotoLibraryAuthorization", 1);
        GalleryManager.Instance.GetPhoto(GetPhotoType.Gallery, InitImage_ANDROID);
    }

    /// <summary>
    /// The cast throws InvalidCastException if the gallery returns a texture that is not a
    /// Texture2D.
    /// </summary>
    void InitImage_ANDROID(Texture texture)
    {
        InitImage((Texture2D)texture);
    }
}
