/*
 * Runs the settings panel: it shows the app version, opens the two policy pages, posts feedback
 * text and logs out. Logging out asks for confirmation, then saves and uploads preferences. Only
 * when the upload reports success does it wipe local data, user fields and all PlayerPrefs before
 * quitting the application. A failed upload leaves everything in place and shows a message.
 */
using System.Collections;
using System.IO;
using GameFramework.GameObjects;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class TC_Setting : SingleFrameworkWithPrefab<TC_Setting> {

    [SerializeField]
    private InputField input_feedback;
    public Text t_versions;

    private string Url_feedback;

    // Use this for initialization
    private void Start() {
        t_versions.text = "版本号：" + Global.version;
    }

    public TC_Setting() {
        // Built at construction from Http.serverUrl2, like the login endpoints.
        Url_feedback = string.Format("{0}/api/school/feedback/", Http.serverUrl2);
    }

    /// <summary>
    /// 功能:退出登录
    /// </summary>
    public void LoginOut() {    // 弹窗确认退出登录
      // ClearUserData is the confirm action and cancel passes null, so nothing changes unless the
      // user confirms.
      SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelGetResult("退出后不会删除班级数据,确定退出当前账号吗?",
          ClearUserData,
          null,
          "魔数思维AI云课堂", "确定", "取消");

    }



    #region=====2020/08/28 退出当前账号及重置数据文件相关

    public void ClearUserData() {
        U.L("ClearUserData");
        // Saving precedes the upload, and nothing is cleared until the upload callback reports
        // true.
        PreferencesFactory.Save();
        PreferencesFactory.UploadData(delegate (bool e) {
            if (e) {
                // PreferencesFactory.DeleteAll runs only when the local data file existed; the
                // user fields below are cleared either way.
                if (File.Exists(Global.filePath)) {
                    File.Delete(Global.filePath);
                    PreferencesFactory.DeleteAll();
                }
                Global.userInfo.UserToken = string.Empty;
                Global.userInfo.IsRegister = false;
                Global.userInfo.FilePath = string.Empty;
                Global.userInfo.Invite = string.Empty;
                Global.userInfo.AppV = string.Empty;
                try {
                    Global.userInfo.Channel = string.Empty;
                } catch {
                    ;
                }

                Global.userInfo.FilePath = string.Empty;
                Global.userInfo.AppV = string.Empty;
                Global.userInfo.Channel = string.Empty;
                Global.userInfo.UID = string.Empty;
                Global.userInfo.Phone = string.Empty;
                Global.userInfo.VipLevel = string.Empty;
                Global.userInfo.Name = string.Empty;
                Global.userInfo.Nickname = string.Empty;
                Global.userInfo.unionid = string.Empty;
                Global.userInfo.mskk_openid = string.Empty;
                Global.userInfo.School = string.Empty;
                // Sex is reset to a fixed default instead of being emptied, and the numeric fields
                // go to zero.
                Global.userInfo.Sex = "男";
                Global.userInfo.BabyDay = 0;
                Global.userInfo.BabyMonth = 0;
                Global.userInfo.BabyYear = 0;
                Global.userInfo.Sha1 = string.Empty;
                Global.userInfo.StudyStage = string.Empty;
                Global.userInfo.TrueStudyStage = string.Empty;
                Global.userInfo.UserMsb = 0;
                Global.userInfo.Create_Time = string.Empty;
                Global.userInfo.Rec_ID = string.Empty;
                PlayerPrefs.SetInt("GuideIndex", 0);
                PlayerPrefs.SetInt("IsRegister", 0);
                // PlayerPrefs.DeleteAll removes every key, including the user_token_date written
                // at login and the two values set just above.
                PlayerPrefs.DeleteAll();
                PlayerPrefs.Save();
                // The app quits instead of returning to a login screen, so the next launch starts
                // from the cleared state.
                Application.Quit();
            } else {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("退出失败!",3f);
            }
            
        }, 0);
    }
    #endregion

    #region=====2020/08/28 发送意见反馈请求执行
    public void PostFeedback() {
        // Empty text returns without sending a request or showing a message.
        if (string.IsNullOrEmpty(input_feedback.text)) {
            return;
        }

        var ht = new Hashtable();
        ht["content"] = input_feedback.text;
        StartCoroutine(ToolKit.PostHttp(Url_feedback, ht, delegate (UnityWebRequest request) {
            // Any code from 1 up to 201 counts as success; 0, which UnityWebRequest gives when
            // no HTTP response arrived, does not.
            if (request.responseCode > 0 && request.responseCode <= 201) {
                string ret = request.downloadHandler.text;
                U.L("get================PostHttp", ret);
                // On success the feedback panel is hidden and the input cleared, so another
                // submission needs new text.
                obj_feedback.SetActive(false);
                input_feedback.text = string.Empty;
                SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("谢谢您的反馈!", 1.5f);
            }
            else {
                SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }
        }, true));
    }
    #endregion

    /// <summary>
    /// Here OpenYinSi opens Http.privacypolicy and OpenYinSi1 opens Http.privacypolicy1, the
    /// reverse of TC_Login's pair.
    /// </summary>
    public void OpenYinSi() {
        SingleFrameworkWithPrefab<PrivacyViewUI>.Instance.OpenWebviewWithRectobj(Http.privacypolicy, null, null);
    }

    public void OpenYinSi1() {
        SingleFrameworkWithPrefab<PrivacyViewUI>.Instance.OpenWebviewWithRectobj(Http.privacypolicy1, null, null);
    }

}
