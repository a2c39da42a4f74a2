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
    /// <summary>A test against the stand-in server, started on a free loopback port for the test.</summary>
    public abstract class ServerTest : EngineTest
    {
        protected const string TeacherPhone = "13800000000";

        protected readonly WebApplication Server;

        protected ServerTest()
        {
            Server = StandInServer.Program.Start(new[] { "--urls", "http://127.0.0.1:0" });
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", Server.Urls.First());
        }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", null);
            Server.StopAsync().GetAwaiter().GetResult();
            base.Dispose();
            ((IDisposable)Server).Dispose();
        }

        /// <summary>
        /// Boots the teacher app up to TC_Login (update check, CSVs, luadata_public, hot-fix chunk), then
        /// types the phone number, ticks the agreement and asks for a code, as a user does.
        /// </summary>
        protected static Transform StartTeacherAndAskForCode()
        {
            Launch.Scenes.Register();
            SceneManager.LoadScene(Launch.Scenes.TeacherBoot);
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/TC_Login(Clone)") != null, 60f), "TC_Login was not shown");
            Transform login = GameObject.Find("Canvas/TC_Login(Clone)").transform;

            Assert.True(Pointer.Type(Child(login, "input_phone").gameObject, TeacherPhone));
            Assert.True(Pointer.Click(Child(login, "tog_agreement").gameObject));
            Assert.True(Pointer.Click(Child(login, "btn_getCode").gameObject));
            Assert.True(Loop.RunUntil(() => StandInServer.Program.CodeSentTo(TeacherPhone) != null, 10f), "no code was sent");
            return login;
        }

        /// <summary>Logs the teacher in with the texted code and waits for the hall's class list.</summary>
        protected static GameObject LogInTeacher()
        {
            Transform login = StartTeacherAndAskForCode();
            Assert.True(Pointer.Type(Child(login, "input_code").gameObject, StandInServer.Program.CodeSentTo(TeacherPhone)));
            Assert.True(Pointer.Click(Child(login, "btn_login").gameObject));
            // The game's static data of an earlier test may show first: wait for this server's answer.
            Assert.True(Loop.RunUntil(() => ClassRows().Select(row => TextAt(row.transform, "txt_title")).Contains("一年级（1）班"), 30f),
                "TC_Hall did not show the class list");
            return GameObject.Find("Canvas/TC_Hall(Clone)");
        }

        /// <summary>The hall's shown class rows (the hall from the log-in, or the Teacher_Hall scene's).</summary>
        protected static TC_ClassViewItem[] ClassRows()
        {
            TC_Hall hall = UnityEngine.Object.FindObjectOfType<TC_Hall>();
            return hall == null ? new TC_ClassViewItem[0] : hall.GetComponentsInChildren<TC_ClassViewItem>();
        }

        /// <summary>The text a component's Text field shows (the Text sits on or under the child named after the field).</summary>
        protected static string TextAt(Transform parent, string name)
        {
            Transform child = Child(parent, name);
            Text text = child == null ? null : child.GetComponentInChildren<Text>();
            return text == null ? null : text.text;
        }

        /// <summary>ShowTip's toast: the portrait or landscape one, whichever the screen's orientation shows.</summary>
        protected static bool ToastShows(string text)
        {
            GameObject tip = GameObject.Find("ShowTip(Clone)");
            return tip != null && tip.GetComponentsInChildren<Text>().Any(t => t.text == text);
        }
    }
}
