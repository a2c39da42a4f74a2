using System;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The teacher's log-in from the boot scene, against the stand-in server.</summary>
    public class LoginTests : ServerTest
    {
        [Fact]
        public void TeacherLogsInWithTheTextedCodeAndTheHallShowsTheSchoolAndItsClasses()
        {
            LogInTeacher();

            // The hall asks the server for the teacher's school; its class view shows the school name in
            // the top bar and one list row per class, titled with the class name.
            string[] classes = { "一年级（1）班", "二年级（2）班" };
            Assert.True(Loop.RunUntil(() => ClassRows().Select(row => TextAt(row.transform, "txt_title")).SequenceEqual(classes), 30f),
                "TC_Hall did not show the class list");
            TC_ClassView view = GameObject.Find("Canvas/TC_Hall(Clone)").GetComponentInChildren<TC_ClassView>();
            Assert.True(Loop.RunUntil(() => TextAt(Child(view.transform, "topBar"), "txt_school") == "星河小学", 10f),
                "TC_Hall did not show the school");
            Assert.Null(GameObject.Find("Canvas/TC_Login(Clone)"));
        }

        [Fact]
        public void AWrongCodeKeepsTheLoginWithTheServersError()
        {
            Transform login = StartTeacherAndAskForCode();
            string wrong = StandInServer.Program.CodeSentTo(TeacherPhone) == "000000" ? "111111" : "000000";

            Assert.True(Pointer.Type(Child(login, "input_code").gameObject, wrong));
            Assert.True(Pointer.Click(Child(login, "btn_login").gameObject));

            // TC_Login shows the answer's data as a toast (ShowTip) and stays.
            Assert.True(Loop.RunUntil(() => ToastShows("验证码错误"), 30f), "the error was not shown");
            Loop.Run(3f);
            Assert.NotNull(GameObject.Find("Canvas/TC_Login(Clone)"));
            Assert.Null(GameObject.Find("Canvas/TC_Hall(Clone)"));
        }

        [Fact]
        public void ACodeRequestThatReachesNoServerSaysTheCodeWasNotSent()
        {
            Transform login = StartTeacher();
            Assert.True(Pointer.Type(Child(login, "input_phone").gameObject, TeacherPhone));
            Assert.True(Pointer.Click(Child(login, "tog_agreement").gameObject));

            // Nothing listens on this port: the request fails without an HTTP answer.
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", "http://127.0.0.1:" + WebHost.FreePort());
            Assert.True(Pointer.Click(Child(login, "btn_getCode").gameObject));

            Assert.True(Loop.RunUntil(() => GameObject.Find("TC_ShowTip(Clone)") != null
                && GameObject.Find("TC_ShowTip(Clone)").GetComponentsInChildren<Text>().Any(t => t.text == "验证码发送失败"), 10f),
                "the failure was not shown");
        }
    }
}
