using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The teacher's log-in from the boot scene, against the stand-in server.</summary>
    public class LoginTests : EngineTest
    {
        const string Phone = "13800000000";

        readonly WebApplication server;

        public LoginTests()
        {
            server = StandInServer.Program.Start(new[] { "--urls", "http://127.0.0.1:0" });
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", server.Urls.First());
        }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", null);
            server.StopAsync().GetAwaiter().GetResult();
            base.Dispose();
            ((IDisposable)server).Dispose();
        }

        [Fact]
        public void TeacherLogsInWithTheTextedCodeAndTheHallShowsTheSchoolAndItsClasses()
        {
            Transform login = StartAndAskForCode();

            Assert.True(Pointer.Type(Child(login, "input_code").gameObject, StandInServer.Program.CodeSentTo(Phone)));
            Assert.True(Pointer.Click(Child(login, "btn_login").gameObject));

            // The hall asks the server for the teacher's school; its class view shows the school name in
            // the top bar and one list row per class, titled with the class name.
            // (The game's static data of an earlier test may show first: wait for this server's answer.)
            string[] classes = { "一年级（1）班", "二年级（2）班" };
            Assert.True(Loop.RunUntil(() => Rows().Select(row => TextAt(row.transform, "txt_title")).SequenceEqual(classes), 30f),
                "TC_Hall did not show the class list");
            TC_ClassView view = GameObject.Find("Canvas/TC_Hall(Clone)").GetComponentInChildren<TC_ClassView>();
            Assert.True(Loop.RunUntil(() => TextAt(Child(view.transform, "topBar"), "txt_school") == "星河小学", 10f),
                "TC_Hall did not show the school");
            Assert.Null(GameObject.Find("Canvas/TC_Login(Clone)"));
        }

        [Fact]
        public void AWrongCodeKeepsTheLoginWithTheServersError()
        {
            Transform login = StartAndAskForCode();
            string wrong = StandInServer.Program.CodeSentTo(Phone) == "000000" ? "111111" : "000000";

            Assert.True(Pointer.Type(Child(login, "input_code").gameObject, wrong));
            Assert.True(Pointer.Click(Child(login, "btn_login").gameObject));

            // TC_Login shows the answer's data as a toast (ShowTip) and stays.
            Assert.True(Loop.RunUntil(() => ToastShows("验证码错误"), 30f), "the error was not shown");
            Loop.Run(3f);
            Assert.NotNull(GameObject.Find("Canvas/TC_Login(Clone)"));
            Assert.Null(GameObject.Find("Canvas/TC_Hall(Clone)"));
        }

        // Boots the teacher app up to TC_Login (update check, CSVs, luadata_public, hot-fix chunk), then
        // types the phone number, ticks the agreement and asks for a code, as a user does.
        Transform StartAndAskForCode()
        {
            Launch.Scenes.Register();
            SceneManager.LoadScene(Launch.Scenes.TeacherBoot);
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/TC_Login(Clone)") != null, 60f), "TC_Login was not shown");
            Transform login = GameObject.Find("Canvas/TC_Login(Clone)").transform;

            Assert.True(Pointer.Type(Child(login, "input_phone").gameObject, Phone));
            Assert.True(Pointer.Click(Child(login, "tog_agreement").gameObject));
            Assert.True(Pointer.Click(Child(login, "btn_getCode").gameObject));
            Assert.True(Loop.RunUntil(() => StandInServer.Program.CodeSentTo(Phone) != null, 10f), "no code was sent");
            return login;
        }

        // The class list's shown rows.
        static TC_ClassViewItem[] Rows()
        {
            GameObject hall = GameObject.Find("Canvas/TC_Hall(Clone)");
            return hall == null ? new TC_ClassViewItem[0] : hall.GetComponentsInChildren<TC_ClassViewItem>();
        }

        // The text a component's Text field shows (the Text sits on or under the child named after the field).
        static string TextAt(Transform parent, string name)
        {
            Transform child = Child(parent, name);
            Text text = child == null ? null : child.GetComponentInChildren<Text>();
            return text == null ? null : text.text;
        }

        // ShowTip's toast: the portrait or landscape one, whichever the screen's orientation shows.
        static bool ToastShows(string text)
        {
            GameObject tip = GameObject.Find("ShowTip(Clone)");
            return tip != null && tip.GetComponentsInChildren<Text>().Any(t => t.text == text);
        }
    }
}
