/*
 * Covers the account tasks reached from the home and the parents' area: binding and unbinding
 * accounts, the parental gate, the child's profile and card, feedback, study and rest times,
 * cache, log-out and account deletion. Each test signs in as a guest or a fixed account and opens
 * the scene or panel. It then acts through Pointer on nodes under Page, polling with Loop.RunUntil
 * wherever the result waits on a server reply. Each result is checked on both sides: client state
 * (Global.userInfo, Global.setting, labels) and the server record through UserInfo or Post. The
 * Click and TextAt helpers keep paths short, and HoldGate answers the numeric gate.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The student account's jobs: the home's bind prompt and child's card, the parental gate and the parents' area.</summary>
    public class StudentParentsTests : ServerTest
    {
        /// <summary>
        /// Root of the parents' area; Click prefixes it, and the trailing slash is trimmed where
        /// the node itself is needed.
        /// </summary>
        const string Page = "Canvas/ParentsAreaPage/";

        [Fact]
        public void AGuestBindsAPhoneOnTheHomesPromptForAnEnergyReward()
        {
            StartStudentAsGuest();
            BindPhone prompt = Home().Find("BindPhone").GetComponent<BindPhone>();
            // The prompt is activated by hand, and SendMsg and OnBindPhone are called directly
            // rather than through buttons.
            prompt.gameObject.SetActive(true);
            Assert.True(Pointer.Type(prompt._InputField_BindPhone.gameObject, "13911112222"));
            prompt.SendMsg();
            // The code is read back from the server's record of sent codes, so the test never
            // needs to know it in advance.
            Assert.True(Loop.RunUntil(() => StandInServer.Program.CodeSentTo("13911112222") != null, 30f), "no code was sent");
            Assert.True(Pointer.Type(prompt._InputField_BindPhoneAuthCode.gameObject, StandInServer.Program.CodeSentTo("13911112222")));
            prompt.OnBindPhone();

            // The prompt closing marks a successful bind; the reward toast and the phone are then
            // checked on the client and on the server.
            Assert.True(Loop.RunUntil(() => !prompt.gameObject.activeSelf, 30f), "the prompt stayed open");
            Assert.True(ToastShows("+20"));
            Assert.Equal("13911112222", Global.userInfo.Phone);
            Assert.Equal("13911112222", (string)UserInfo(Global.userInfo.UID)["phone"]);
        }

        [Fact]
        public void WechatIsBoundInTheParentsAreaAndUnboundAfterTheConfirmation()
        {
            LogInStudent();
            GoToScene("ParentsArea");
            Click("BtnList/Bind/Text");
            Click("Bind/btn_wechat");
            // Polling the button label is how the test knows the bind's reply has arrived; the
            // server's unionid must then match the client's.
            Assert.True(Loop.RunUntil(() => TextAt(Page + "Bind/btn_wechat/Text") == "解除绑定", 30f), "WeChat was not bound");
            Assert.Equal(Global.userInfo.unionid, (string)UserInfo("100001")["unionid"]);

            Click("Bind/btn_wechat");
            // Unbinding asks for confirmation in a ShowTip clone, and ClickLabelled presses its 确定
            // button; afterwards the server's unionid must be empty.
            ClickLabelled(GameObject.Find("ShowTip(Clone)").transform, "确定");
            Assert.True(Loop.RunUntil(() => !Global.userInfo.HaveWechat, 30f), "WeChat was not unbound");
            Assert.Equal("", (string)UserInfo("100001")["unionid"]);
        }

        [Fact]
        public void ThePhoneIsChangedByUnbindingTheOldNumberWithItsCodeAndBindingANewOne()
        {
            // 13900000002's account has WeChat bound, which changing the phone needs.
            LogInStudent("13900000002");
            GoToScene("ParentsArea");
            Click("BtnList/Bind/Text");
            Click("Bind/btn_phone");
            Click("Bind/oldPhone/AuthCode/Btn_GetAuthCode");
            Assert.True(Loop.RunUntil(() => StandInServer.Program.CodeSentTo("13900000002") != null, 30f), "no code was sent");
            // The button is given back, with its label, when its minute's countdown ends.
            Button getCode = GameObject.Find(Page + "Bind/oldPhone/AuthCode/Btn_GetAuthCode").GetComponent<Button>();
            Assert.False(getCode.interactable);
            // Running 61 seconds of loop time, one second past the countdown, ensures the button
            // has been re-enabled.
            Loop.Run(61f);
            Assert.True(getCode.interactable);
            Assert.Equal("获取验证码", getCode.GetComponentInChildren<Text>().text);
            EnterCode(Page + "Bind/oldPhone/AuthCode/Input_AuthCode", Page + "Bind/oldPhone/Button", "13900000002");
            // The bindPhone panel appears only once the old number's code is accepted, and only
            // then is the new number bound.
            Assert.True(Loop.RunUntil(() => GameObject.Find(Page + "Bind/bindPhone") != null, 30f), "the old phone was not unbound");

            AskForCode(Page + "Bind/bindPhone/inputPhone/Input", Page + "Bind/bindPhone/AuthCode/Btn_GetAuthCode", "13977778888");
            EnterCode(Page + "Bind/bindPhone/AuthCode/Input_AuthCode", Page + "Bind/bindPhone/Button", "13977778888");
            // The label masks the middle four digits, so the client is checked in masked form
            // while the server must hold the full number.
            Assert.True(Loop.RunUntil(() => TextAt(Page + "Bind/txt_phone") == "139****8888", 30f), "the new phone was not bound");
            Assert.Equal("13977778888", (string)UserInfo("100002")["phone"]);
        }

        [Fact]
        public void TheParentalGateLetsOnlyTheMatchingNumberIntoTheParentsArea()
        {
            StartStudentAsGuest();
            OpenCard().Button_Setting();
            // The asked numerals are kept so the wrong attempt can be shown to replace the
            // question.
            string asked = TextAt("VerifyPager_New(Clone)/VerifyPage/Panel/Image/Text_Num");
            // A wrong hold leaves the home scene active; a right hold then loads ParentsArea.
            HoldGate("VerifyPager_New", false);
            Assert.Equal("MainPage", SceneManager.GetActiveScene().name);
            Assert.NotEqual(asked, TextAt("VerifyPager_New(Clone)/VerifyPage/Panel/Image/Text_Num"));

            HoldGate("VerifyPager_New", true);
            WaitForScene("ParentsArea");
        }

        [Fact]
        public void TheChildsNameSexBirthdayAndSchoolAreSavedToTheAccount()
        {
            LogInStudent();
            GoToScene("ParentsArea");
            Click("BtnList/Info/Text");
            Click("Info/Info_Name/Text");
            Assert.True(Pointer.Type(GameObject.Find(Page + "SetName/InputField"), "明明"));
            Click("SetName/Button");
            Assert.True(Loop.RunUntil(() => TextAt(Page + "Info/Info_Name/Txt_Name") == "明明", 30f), "the name was not saved");
            Click("Info/Info_Sex/Text");
            Click("SetSex/Group/girl");
            Click("SetSex/Button");
            Assert.True(Loop.RunUntil(() => TextAt(Page + "Info/Info_Sex/Txt_Sex") == "女", 30f), "the sex was not saved");
            Click("Info/Info_Birthday/Text");
            // Index 16 leads to 2016, and the label must begin with the first day of that year.
            GameObject.Find(Page + "DataManager/Year").GetComponent<Dropdown>().value = 16;
            GameObject.Find(Page + "DataManager").GetComponent<AgeDropController>().Confirm();
            Assert.True(Loop.RunUntil(() => TextAt(Page + "Info/Info_Birthday/Txt_Birthday").StartsWith("2016年1月1日"), 30f), "the birthday was not saved");

            Click("Info/Info_School/Text");
            // Index 1 in each list gives the province, city and district that the final server
            // check expects.
            GameObject.Find(Page + "SelectSchool/Provinces").GetComponent<Dropdown>().value = 1;
            GameObject.Find(Page + "SelectSchool/Cities").GetComponent<Dropdown>().value = 1;
            Assert.True(Pointer.Type(GameObject.Find(Page + "SelectSchool/InputField"), "实验"));
            Click("SelectSchool/Button");
            // A school name that is too short is refused by toast and not saved; the full name is
            // then accepted.
            Assert.True(ToastShows("请输入正确的学校名称！"));
            Assert.True(Pointer.Type(GameObject.Find(Page + "SelectSchool/InputField"), "深圳实验小学"));
            Click("SelectSchool/Button");
            Assert.True(Loop.RunUntil(() => TextAt(Page + "Info/Info_School/Txt_School") == "深圳实验小学", 30f), "the school was not saved");

            JsonNode info = UserInfo("100001");
            // Name, sex, region and school are compared as one ordered array by key, so a mismatch
            // shows its key by position.
            Assert.Equal(new[] { "明明", "0", "广东省", "深圳市", "南山区", "深圳实验小学" },
                new[] { "baby_name", "sex", "province", "city", "district", "school" }.Select(k => (string)info[k]));
            Assert.Equal(2016, ToolKit.ConvertStringToDateTime(info["birthday"].ToString()).Year);
        }

        [Fact]
        public void TheChildsCardSavesNameSexStageAndACroppedCameraPhotoAsTheAvatar()
        {
            LogInStudent();
            OpenCard().Button_Change();
            Transform editor = Home().Find("Image_XYZ_Change(Clone)");
            // The half-second run lets the editor appear before its fields are typed into.
            Loop.Run(0.5f);
            Assert.True(Pointer.Type(editor.Find("Text_Name").gameObject, "小刚"));
            Assert.True(Pointer.Click(editor.Find("Sex/Toggle_sex1").gameObject));
            Assert.True(Pointer.Click(editor.Find("Button_3").gameObject));
            XYZChangeUI card = editor.GetComponent<XYZChangeUI>();
            // ChangeUserAvatar opens the photo choices; btn_1 and then the authorization prompt's
            // Apply lead to the crop tool.
            card.ChangeUserAvatar();
            Assert.True(Pointer.Click(editor.Find("get_photo/btn_1").gameObject));
            Loop.Run(0.5f);
            Assert.True(Pointer.Click(Home().Find("RequestUserAuthorization(Clone)/btn_Apply").gameObject));
            Assert.True(Loop.RunUntil(() => GameObject.Find("CutTextureTool(Clone)") != null, 30f), "the photo was not offered to cut");
            // The current texture is kept so the wait can detect the uploaded avatar replacing it.
            Texture blank = card.Icon_Image.texture;
            Assert.True(Pointer.Click(Home().Find("CutTextureTool(Clone)/Btn_Sure").gameObject));
            Assert.True(Loop.RunUntil(() => card.Icon_Image.texture != blank, 30f), "the avatar was not uploaded");
            // Calling Button_Change on the card again submits the edited card.
            card.Button_Change();
            Assert.True(Loop.RunUntil(() => ToastShows("修改成功"), 30f), "the card was not saved");

            JsonNode info = UserInfo("100001");
            Assert.Equal(new[] { "小刚", "0", "一年级" }, new[] { "baby_name", "sex", "true_stage" }.Select(k => info[k].ToString()));
            string icon = (string)info["user_icon_image"];
            // The icon path must be /usericon/, a number, an underscore and the UID 100001, ending
            // in .jpg.
            Assert.Matches("^/usericon/[0-9]+_100001\\.jpg$", icon);
            Texture2D kept = new Texture2D(2, 2);
            // The image is fetched from the server's first URL plus the path; LoadImage replaces
            // the 2×2 placeholder with the decoded size, which must be 240 by 240.
            using (HttpClient http = new HttpClient())
                Assert.True(kept.LoadImage(http.GetByteArrayAsync(Server.Urls.First() + icon).Result));
            Assert.Equal(new[] { 240, 240 }, new[] { kept.width, kept.height });
        }

        [Fact]
        public void FeedbackNeedsATextAndReachesTheServer()
        {
            StartStudentAsGuest();
            GoToScene("ParentsArea");
            Click("BtnList/Feedback/Text");
            // Submitting empty only raises a toast; after a real send the Feedback panel is gone.
            Click("Feedback/Button");
            Assert.True(ToastShows("请输入反馈内容！"));
            Assert.True(Pointer.Type(GameObject.Find(Page + "Feedback/InputField"), "希望多一些练习题"));
            Click("Feedback/Button");
            Assert.True(Loop.RunUntil(() => ToastShows("反馈提交成功，谢谢您的支持"), 30f), "the feedback was not sent");
            Assert.Null(GameObject.Find(Page + "Feedback"));
        }

        [Fact]
        public void StudyAndRestTimesAreKeptInTheSettings()
        {
            StartStudentAsGuest();
            GoToScene("ParentsArea");
            Click("BtnList/StudyTime/Text");
            // Switching the toggle off clears isSetStudyTime and empties the label; it is switched
            // back on before the slider is set.
            Click("StudyTime/StudyTime_Toggle/Toggle");
            Assert.False(Global.setting.isSetStudyTime);
            Assert.Equal("", TextAt(Page + "BtnList/StudyTime/Txt_Time"));
            Click("StudyTime/StudyTime_Toggle/Toggle");
            // Slider value 3 must become 2700 seconds (45 minutes), and rest index 3 must become
            // 1800 seconds (30 minutes), as the checks after the reload show.
            GameObject.Find(Page + "StudyTime/StudyTime_Slider/Slider").GetComponent<Slider>().value = 3;
            Click("BtnList/RectTime/Text");
            GameObject.Find(Page + "RectTime/time").GetComponent<Dropdown>().value = 3;

            // Reloading the scene shows the values survive in Global.setting and are read back
            // into the labels.
            GoToScene("ParentsArea");
            Assert.Equal(new[] { 2700f, 1800f }, new[] { Global.setting.StudyTime, Global.setting.RectTime });
            Assert.Equal("已设置45分钟", TextAt(Page + "BtnList/StudyTime/Txt_Time"));
            Assert.Equal("已设置30分钟", TextAt(Page + "BtnList/RectTime/Txt_Time"));

            // The rest panel (opened as its missing button would) shows the same times and sets them too.
            GameObject rest = GameObject.Find("Canvas/ParentsAreaPage").transform.parent.Find("RestSetting").gameObject;
            // Activating the panel and running a tenth of a second lets it read the current times,
            // so the select marker under 45 is on.
            rest.SetActive(true);
            Loop.Run(0.1f);
            Assert.True(rest.transform.Find("learn_time/45/select").gameObject.activeSelf);
            // Clicking 25 and 20 sets 1500 and 1200 seconds, and only the clicked option keeps its
            // select marker.
            Assert.True(Pointer.Click(rest.transform.Find("learn_time/25").gameObject));
            Assert.True(Pointer.Click(rest.transform.Find("rest_time/20").gameObject));
            Assert.Equal(new[] { 1500f, 1200f }, new[] { Global.setting.StudyTime, Global.setting.RectTime });
            Assert.True(rest.transform.Find("rest_time/20/select").gameObject.activeSelf);
            Assert.False(rest.transform.Find("rest_time/30/select").gameObject.activeSelf);
        }

        [Fact]
        public void ClearingTheCacheResetsItsCount()
        {
            StartStudentAsGuest();
            // CacheData is set before the scene opens so the label reads it; clearing sets both
            // the value and the label to 0.
            Global.setting.CacheData = 35;
            GoToScene("ParentsArea");
            Click("BtnList/Setting/Text");
            Assert.Equal("35M", TextAt(Page + "Setting/BtnList/Container/DeleteData/Txt_data"));
            Click("Setting/BtnList/Container/DeleteData/Text");
            Assert.Equal("0M", TextAt(Page + "Setting/BtnList/Container/DeleteData/Txt_data"));
            Assert.Equal(0, Global.setting.CacheData);
        }

        [Fact]
        public void LoggingOutUploadsTheProgressThenClearsTheDeviceAndQuits()
        {
            // The account without a cloud save on the server.
            LogInStudent("13900000002");
            GoToScene("ParentsArea");
            Click("BtnList/Setting/Text");
            Click("Setting/Btn_Logout");
            ClickLabelled(GameObject.Find("ShowTip(Clone)").transform, "退出");
            // Logging out ends in a quit request rather than a scene change, so the test waits on
            // Loop.QuitRequested.
            Assert.True(Loop.RunUntil(() => Loop.QuitRequested, 30f), "the app did not quit");
            Assert.Equal("", PlayerPrefs.GetString("UID", ""));
            // The server's data for 100002, which had no cloud save before, must now contain
            // TimesGamePlayed, showing the progress was uploaded before the quit.
            Assert.Contains("TimesGamePlayed", (string)Post("/user/data/getalldata", "{\"user_id\":\"100002\"}")["data"]);
        }

        [Fact]
        public void DeletingTheAccountPassesTheGateThenDeletesItOnTheServerAndQuits()
        {
            LogInStudent();
            GoToScene("ParentsArea");
            Click("BtnList/Setting/Text");
            Click("Setting/Btn_Del");
            // Deleting uses the second gate variant; passing it opens Setting_Del, whose DelUser
            // is then called directly on the page component.
            HoldGate("VerifyPager_New2", true);
            Assert.NotNull(GameObject.Find(Page + "Setting_Del"));
            GameObject.Find(Page.TrimEnd('/')).GetComponent<ParentsAreaPage>().DelUser();
            Assert.True(Loop.RunUntil(() => Loop.QuitRequested, 30f), "the app did not quit");
            Assert.Equal("", PlayerPrefs.GetString("UID", ""));
            // Deletion must leave the UID cleared on the device and the account's phone empty on
            // the server.
            Assert.Equal("", (string)UserInfo("100001")["phone"]);
        }

        static Transform Home()
        {
            // Root of the home's UI; prompts and clones are found relative to it.
            return GameObject.Find("MainUI/NineCellAdaptCanvas").transform;
        }

        /// <summary>Opens the child's card over the home (as its missing button would).</summary>
        static XYZUI OpenCard()
        {
            Transform card = Home().Find("XYZUI");
            card.gameObject.SetActive(true);
            return card.GetComponent<XYZUI>();
        }

        static void Click(string path)
        {
            // The path is given as the failure message, so a missing node names itself.
            Assert.True(Pointer.Click(GameObject.Find(Page + path)), "no " + path);
        }

        static string TextAt(string path)
        {
            // Returns null rather than throwing when the node is absent, so polling lambdas can
            // call it before the node exists.
            return GameObject.Find(path)?.GetComponent<Text>().text;
        }

        /// <summary>Holds, for three seconds, the gate's button whose digits match the numerals it asks for (or another).</summary>
        static void HoldGate(string gate, bool right)
        {
            Transform image = GameObject.Find(gate + "(Clone)/VerifyPage/Panel/Image").transform;
            // Each numeral's index in the string gives its digit, so characters at positions 3 and
            // 7 produce "37"; a character not in the string adds "-1".
            string digits = string.Concat(image.Find("Text_Num").GetComponent<Text>().text.Select(c => "零壹贰叁肆伍陆柒捌玖".IndexOf(c)));
            Transform group = image.Find("ImageGroup");
            // Finds the one of the four choices whose second child's label equals those digits;
            // First throws if none matches.
            int match = Enumerable.Range(0, 4).First(i => group.GetChild(i).GetChild(1).GetComponent<Text>().text == digits);
            // A wrong attempt holds the next button instead, wrapping from 3 to 0.
            GameObject button = group.GetChild(right ? match : (match + 1) % 4).gameObject;
            Assert.True(Pointer.Down(button));
            // Holding for 3.2 seconds passes the three-second hold the gate needs before the
            // pointer is released.
            Loop.Run(3.2f);
            Pointer.Up(button);
        }
    }
}
