/*
 * Drives the student app's start and log-in paths through its UI against the test server. Each
 * test first sets any server switches or device files, then starts the app at the guest or log-in
 * entry. It types and clicks through panels found by hierarchy path, waits on the loop for the
 * next scene, and checks Global.userInfo and the server's stored account. The shared ServerTest
 * helpers (AskForCode, EnterCode, WaitForScene, UserInfo) carry out the code round trips and
 * reads.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The student app's start and log-in ways, from its boot scene against the stand-in server.</summary>
    public class StudentAccountTests : ServerTest
    {
        /// <summary>
        /// Root of the log-in page in the boot scene; the panel paths below are built on it, so a
        /// renamed node makes their GameObject.Find calls return null.
        /// </summary>
        const string Login = "Canvas/LoadingPage/LoginPager";

        [Fact]
        public void ANewDeviceStartsAsAGuestWithTheServersConfigurationAndOpensTheHome()
        {
            StartStudentAsGuest();

            // The guest account the server made for this device, the activation kept, the configuration,
            // cards and WeChat list read.
            Assert.Equal("100101", Global.userInfo.UID);
            Assert.False(Global.userInfo.IsRegister);
            Assert.Equal(1, PlayerPrefs.GetInt("SetDeviceactivate"));
            DataManager data = SingleFramework<DataManager>.Instance;
            // The keys are sorted before comparing, so the check does not depend on the
            // dictionary's enumeration order.
            Assert.Equal(new[] { 1, 2 }, data.PlayersData.Keys.OrderBy(k => k));
            Assert.Equal(4, data.WorldsData_ById[1].levelsData.Count);
            Assert.Equal("2", data.WorldsData_ById[2].worldCardData["id"].ToString());
            Assert.Equal("li_teacher", data.GetUserWechet(2)["wechat"].ToString());
        }

        [Fact]
        public void APhoneWithAnAccountLogsInWithItsTextedCodeAfterAWrongOne()
        {
            StartStudentAtLogin();
            string panel = Login + "/LoginPanel/";
            AskForCode(panel + "input_phone", panel + "btn_getCode", StudentPhone);
            string right = StandInServer.Program.CodeSentTo(StudentPhone);
            // Types whichever of the two fixed codes differs from the one sent, so the first
            // attempt is always wrong; if 0000 was sent, 1111 is typed.
            Assert.True(Pointer.Type(GameObject.Find(panel + "input_code"), right == "0000" ? "1111" : "0000"));
            Assert.True(Pointer.Click(GameObject.Find(panel + "btn_login")));
            // The verdict arrives asynchronously, so the tip text is polled for up to 30 seconds;
            // the ?. keeps the lambda from throwing while the tip does not exist yet.
            Assert.True(Loop.RunUntil(() => GameObject.Find(Login + "/LoginTip/Logintxt_tip")?.GetComponent<Text>().text == "验证码错误", 30f),
                "the wrong code was not told");

            // The right code goes into the same panel, so one session covers both the rejected and
            // the accepted attempt.
            EnterCode(panel + "input_code", panel + "btn_login", StudentPhone);
            WaitForScene("MainPage");
            Assert.Equal("100001", Global.userInfo.UID);
            Assert.Equal("小明", Global.userInfo.Name);
            Assert.True(Global.userInfo.IsRegister);
        }

        [Fact]
        public void ThePasswordPageKeepsTheNewPasswordAsTheAccountsHash()
        {
            // With the password page on, the log-in page opens the carrier's one-key log-in at once.
            StandInServer.Program.SetSwitch("isshowpasswordpage", "1");
            StartStudentAtLogin();
            // The page comes up only after the log-in page's automatic flow runs, hence the wait
            // rather than an immediate Find.
            Assert.True(Loop.RunUntil(() => GameObject.Find(Login + "/PasswordEditPanel1") != null, 30f), "the password page was not shown");
            string page = Login + "/PasswordEditPanel1/";
            Assert.True(Pointer.Type(GameObject.Find(page + "input_password"), "Abc12345!"));
            // The confirmation differs only in its last character; the mismatch message must
            // appear on the click itself, since the next assertion reads it without waiting.
            Assert.True(Pointer.Type(GameObject.Find(page + "input_password1"), "Abc12345?"));
            Assert.True(Pointer.Click(GameObject.Find(page + "btn_login")));
            Assert.Equal("两次密码输入不一致哦，重新输入吧！", GameObject.Find(Login + "/LoginTip1/Logintxt_tip1").GetComponent<Text>().text);

            Assert.True(Pointer.Type(GameObject.Find(page + "input_password1"), "Abc12345!"));
            Assert.True(Pointer.Click(GameObject.Find(page + "btn_login")));
            WaitForScene("MainPage");
            string uid = Global.userInfo.UID;
            // The stored password must equal SHA1 over the uid, the literal "PASSWORD_SALT" and
            // the plain password, concatenated in that order; changing the order or the literal
            // breaks the match.
            Assert.Equal(Global.SHA1(uid + "PASSWORD_SALT" + "Abc12345!"), (string)UserInfo(uid)["password"]);
        }

        [Fact]
        public void ANewWechatAccountRegistersByBindingAPhone()
        {
            StandInServer.Program.SetSwitch("isshowbindphonepage", "1");
            StandInServer.Program.SetSwitch("registeredswitch", "1");
            StartStudentAtLogin();
            Assert.True(Pointer.Click(GameObject.Find(Login + "/LoginPanel/btn_weChat")));
            Assert.True(Loop.RunUntil(() => GameObject.Find(Login + "/Tran/BindPanel") != null, 30f), "the bind-phone panel was not shown");
            // With both switches on, the bind panel must not contain a btn_skin node.
            Assert.Null(GameObject.Find(Login + "/Tran/BindPanel/btn_skin"));

            string bind = Login + "/Tran/BindPanel/";
            // The code request and entry use the shared helpers with the bind panel's own field
            // and button paths.
            AskForCode(bind + "input_bind_phone", bind + "btn_bind_getCode", "13912345678");
            EnterCode(bind + "input_bind_code", bind + "btn_bind", "13912345678");
            WaitForScene("MainPage");

            // The account the WeChat user got has the phone (the home reads it back from the server).
            Assert.True(Loop.RunUntil(() => Global.userInfo.Phone == "13912345678", 30f), "the phone was not bound");
            // A unionid starting with u and a UID that differs from the device's guest account
            // show that the log-in created a separate account.
            Assert.StartsWith("u", Global.userInfo.unionid);
            Assert.NotEqual("100101", Global.userInfo.UID);
        }

        [Fact]
        public void TheHuaweiBuildLogsInWithTheDevicesHuaweiId()
        {
            // The market file goes into DataDir before the app starts, so it is already present
            // when the start-up runs.
            File.WriteAllText(Path.Combine(DataDir, "market"), "华为应用商城");
            StartStudentAtLogin();
            SignsUpBy(Login + "/LoginPanel/btn_huawei");
            Assert.Equal("100102", Global.userInfo.UID);
        }

        [Fact]
        public void AcceptingTheAgreementLogsInWithTheCarriersOneKeyNumber()
        {
            StartStudentAtLogin();
            // Accepting the agreement clone completes the log-in directly, so the phone is checked
            // only by pattern: 170 followed by eight digits.
            SignsUpBy(Login + "/agreement(Clone)/Tra/Button1");
            Assert.Matches("^170[0-9]{8}$", Global.userInfo.Phone);
        }

        [Fact]
        public void RegisteringInTheLoginSceneNeedsAnInviteCodeAndEndsInTheEpisodeMap()
        {
            StartStudentAsGuest();
            // The guest first reaches the home and then switches to LoginScene, whose page root
            // differs from the boot scene's.
            GoToScene("LoginScene");
            string page = "Canvas/LoginPager/LoginPage/";
            Assert.True(Pointer.Type(GameObject.Find(page + "InviteBg/InputField"), "ABCDEF"));
            Assert.True(Pointer.Click(GameObject.Find(page + "InviteBg/btn_next")));
            // A code the server doesn't know is reported by toast, and the child's form
            // (Image_Down) stays absent until a valid code is given.
            Assert.True(Loop.RunUntil(() => ToastShows("邀请码不存在，请重新输入"), 30f), "the wrong invite code was not told");
            Assert.Null(GameObject.Find(page + "Image_Down"));

            Assert.True(Pointer.Type(GameObject.Find(page + "InviteBg/InputField"), "MS2024"));
            Assert.True(Pointer.Click(GameObject.Find(page + "InviteBg/btn_next")));
            Assert.True(Loop.RunUntil(() => GameObject.Find(page + "Image_Down") != null, 30f), "the child's form was not shown");
            Assert.True(Pointer.Type(GameObject.Find(page + "Image_Down/NickName/InputField_Name"), "小刚"));
            // Picking Toggle_Gril is what makes the stored sex "0" at the end.
            Assert.True(Pointer.Click(GameObject.Find(page + "Image_Down/Toggle_Group/Toggle_Gril")));
            Assert.True(Pointer.Click(GameObject.Find(page + "Image_Down/Birthday/Button_Age")));
            // The year dropdown is set directly and Confirm is called instead of clicking; index
            // 18 leads to the 2018 birth year checked below.
            GameObject.Find(page + "DataManager/Year").GetComponent<Dropdown>().value = 18;
            GameObject.Find(page + "DataManager").GetComponent<AgeDropController>().Confirm();
            Assert.True(Pointer.Click(GameObject.Find(page + "Image_Down/Btn_SubmitInfo")));
            // BtnPhone leads to RegisterPager, a separate page root that holds the phone and code
            // fields.
            Assert.True(Pointer.Click(GameObject.Find(page + "Image_Down/login/BtnPhone")));

            string form = "Canvas/RegisterPager/RegisterPage/Image_Down/";
            AskForCode(form + "PhoneNumber/Input_PhoneNumber", form + "AuthCode/Btn_GetAuthCode", "13955556666");
            EnterCode(form + "AuthCode/Input_AuthCode", form + "Btn_LoginOK", "13955556666");
            // Registering from this scene ends in MMWorld, not MainPage.
            WaitForScene("MMWorld");

            // The new account holds the child's profile as posted.
            JsonNode info = UserInfo(Global.userInfo.UID);
            Assert.Equal("小刚", (string)info["baby_name"]);
            Assert.Equal("0", (string)info["sex"]);
            Assert.Equal(2018, ToolKit.ConvertStringToDateTime(info["birthday"].ToString()).Year);
        }

        /// <summary>Clicks the log-in way and waits for the home, signed up.</summary>
        static void SignsUpBy(string path)
        {
            Assert.True(Pointer.Click(GameObject.Find(path)));
            WaitForScene("MainPage");
            // IsRegister tells a signed-up account apart from the guest the device starts as.
            Assert.True(Global.userInfo.IsRegister);
        }
    }
}
