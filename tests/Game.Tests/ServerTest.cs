using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using GameFramework.GameStructure.Levels.Components;
using LitJson;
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

        /// <summary>The phone of an account in the server's data (stubs/Server/data/student.json).</summary>
        protected const string StudentPhone = "13900000001";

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

        /// <summary>Boots the teacher app up to TC_Login (update check, CSVs, luadata_public, hot-fix chunk).</summary>
        protected static Transform StartTeacher()
        {
            Launch.Scenes.Register();
            SceneManager.LoadScene(Launch.Scenes.TeacherBoot);
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/TC_Login(Clone)") != null, 60f), "TC_Login was not shown");
            return GameObject.Find("Canvas/TC_Login(Clone)").transform;
        }

        /// <summary>Boots to TC_Login, then types the phone number, ticks the agreement and asks for a code, as a user does.</summary>
        protected static Transform StartTeacherAndAskForCode()
        {
            Transform login = StartTeacher();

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

        /// <summary>Boots the student app (LoadingPage) on a new device, which gets a guest account, up to its home scene MainPage.</summary>
        protected static void StartStudentAsGuest()
        {
            Launch.Scenes.Register(true);
            SceneManager.LoadScene(Launch.Scenes.StudentBoot);
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "MainPage" && GameObject.Find("WorldsManager") != null, 60f),
                "MainPage was not reached");
        }

        /// <summary>
        /// Boots the student app with the log-in page first (the server's loginbeforeswitch) and answers that
        /// page (LoginPanel, shown under LoadingPage as "LoginPager").
        /// </summary>
        protected static Transform StartStudentAtLogin()
        {
            StandInServer.Program.SetSwitch("loginbeforeswitch", "1");
            Launch.Scenes.Register(true);
            SceneManager.LoadScene(Launch.Scenes.StudentBoot);
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LoadingPage/LoginPager") != null, 60f), "the log-in page was not shown");
            return GameObject.Find("Canvas/LoadingPage/LoginPager").transform;
        }

        /// <summary>Logs a student in with a phone and its texted code on the log-in page, up to MainPage.</summary>
        protected static void LogInStudent(string phone = StudentPhone)
        {
            StartStudentAtLogin();
            const string panel = "Canvas/LoadingPage/LoginPager/LoginPanel/";
            AskForCode(panel + "input_phone", panel + "btn_getCode", phone);
            EnterCode(panel + "input_code", panel + "btn_login", phone);
            WaitForScene("MainPage");
        }

        /// <summary>
        /// The student's class, as the (missing) course pages open it: the home's course data, the class the
        /// student has, and its worlds handed to the game's data (GameManager.Worlds).
        /// </summary>
        protected static void OpenClass()
        {
            HomeCourseDataManger course = SingleFramework<HomeCourseDataManger>.Instance;
            bool loaded = false;
            course.get_home_course_show(() => loaded = true);
            Assert.True(Loop.RunUntil(() => loaded, 10f), "the home's course data did not load");
            course.CalcDefaultClassInfo();
            SingleFramework<DataManager>.Instance.InitWorldConfig("一年级", course.curr_lessons_WorldList, course.curr_class_type, Global.userInfo.CurrentClassId);
        }

        protected const string Four = "Canvas/OnePartsPager(Clone)/content/";

        /// <summary>The map of the student's class (account 100001: episode 2 played through), then an episode's four parts.</summary>
        protected static void OpenEpisode(int number)
        {
            GoToScene("MMWorld");
            Assert.True(Pointer.Click(GameObject.Find("Canvas/WorldsPager/WorldsPage/MapBtnGroup/ScrollViewGroup/ScrollViewWorlds/Viewport/Content/WorldButton_" + number)));
            WaitForScene("MainParts");
            Assert.True(Loop.RunUntil(() => GameObject.Find(Four) != null, 10f), "the episode's parts did not show");
            // Its parts come in one after the other, then the mascot tells of them.
            Loop.Run(10f);
        }

        /// <summary>An episode's download (its lesson bundles), as the (missing) course pages start it.</summary>
        protected static void DownloadEpisode(int id)
        {
            DataManager data = SingleFramework<DataManager>.Instance;
            JsonData levels = new JsonData();
            levels.SetJsonType(JsonType.Array);
            foreach (JsonData level in data.WorldsData_ById[id].levelsData)
                levels.Add(level);
            WorldDownLoad download = SingleFramework<ABManager>.Instance.GetWorldDownLoad(11, id, data.WorldsData_ById[id].worldData, levels, null, null);
            download.StartDownAllAbData();
            Assert.True(Loop.RunUntil(() => download.isDone, 30f), "the episode did not download");
        }

        /// <summary>On a phone form: types the phone and asks for its code, which the server texts.</summary>
        protected static void AskForCode(string phoneField, string getCode, string phone)
        {
            Assert.True(Pointer.Type(GameObject.Find(phoneField), phone));
            Assert.True(Pointer.Click(GameObject.Find(getCode)));
            Assert.True(Loop.RunUntil(() => StandInServer.Program.CodeSentTo(phone) != null, 30f), "no code was sent");
        }

        /// <summary>Types the code texted to the phone and confirms.</summary>
        protected static void EnterCode(string codeField, string confirm, string phone)
        {
            Assert.True(Pointer.Type(GameObject.Find(codeField), StandInServer.Program.CodeSentTo(phone)));
            Assert.True(Pointer.Click(GameObject.Find(confirm)));
        }

        /// <summary>Changes scene as the game's scene buttons and the console's scene command do (ToolKit.loadName, then loading).</summary>
        protected static void GoToScene(string scene)
        {
            ToolKit.loadName = scene;
            SceneManager.LoadScene("loading");
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "loading", 10f), "loading was not reached");
            WaitForScene(scene);
        }

        protected static void WaitForScene(string scene)
        {
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == scene, 60f), scene + " was not reached");
        }

        /// <summary>Logs in, downloads a class's lesson (1 to 3; the first class's by default) and starts it: its class view in MainParts.</summary>
        protected static TC_AttendClass StartLesson(int n, int row = 0)
        {
            LogInTeacher();
            string start = Field(Lesson(n, row), "btn_start").gameObject.activeInHierarchy ? "btn_start" : "btn_ready";
            Click(Lesson(n, row), start);
            Assert.True(Loop.RunUntil(() => Field(Lesson(n, row), "btn_delete").gameObject.activeInHierarchy, 30f), "the download did not end");
            Click(Lesson(n, row), start);
            // Half a second after its level buttons come, they are labelled and their list is folded.
            Assert.True(Loop.RunUntil(() => UnityEngine.Object.FindObjectOfType<TC_AttendClass>() != null
                && LevelButtons(UnityEngine.Object.FindObjectOfType<TC_AttendClass>()).Length > 0
                && !UnityEngine.Object.FindObjectOfType<TC_AttendClass>().partContent.activeSelf, 30f), "the class did not open");
            Assert.Equal("MainParts", SceneManager.GetActiveScene().name);
            return UnityEngine.Object.FindObjectOfType<TC_AttendClass>();
        }

        /// <summary>A class's lesson (1 to 3) in the hall, of its row (the first class's by default).</summary>
        protected static Transform Lesson(int n, int row = 0)
        {
            return ClassRows()[row].GetComponentsInChildren<TC_ClassItem>()[n - 1].transform;
        }

        /// <summary>The object of a view's Inspector field (a placeholder child named after it, holding the component).</summary>
        protected static Transform Field(Transform view, string field)
        {
            return Child(Child(view, field), field) ?? Child(view, field);
        }

        protected static void Click(Transform view, string field)
        {
            Assert.True(Pointer.Click(Field(view, field).gameObject), field);
        }

        protected static void OpenLevels(TC_AttendClass attend)
        {
            Click(attend.transform, "btn_AIClass_Arrow");
            Assert.True(attend.partContent.activeSelf);
        }

        protected static Transform[] LevelButtons(TC_AttendClass attend)
        {
            return attend.partContent.transform.Cast<Transform>().ToArray();
        }

        /// <summary>
        /// Starts a class's lesson (1 to 3; the first class's by default) and picks its level that plays the scene,
        /// as a user does: the lesson scene loads from its bundle, served by this test's server, through loading.
        /// Answers the part.
        /// </summary>
        protected static Transform PlayLevel(string scene, int lesson = 2, int row = 0)
        {
            TC_AttendClass attend = StartLesson(lesson, row);
            OpenLevels(attend);
            Transform level = LevelButtons(attend).First(b => ((CustomLevel)b.GetComponent<LevelButton>().GameItem).firstscenename == scene);
            Assert.True(Pointer.Click(level.gameObject));
            WaitForScene(scene);
            Loop.Run(1f);
            return GameObject.Find(scene).transform;
        }

        /// <summary>The lesson menu's object at path (UIMenuControl/path).</summary>
        protected static GameObject Menu(string path)
        {
            return GameObject.Find("UIMenuControl/" + path);
        }

        /// <summary>Taps the digits on the lesson menu's keypad into the selected box, then its submit button.</summary>
        protected static void Answer(string digits)
        {
            foreach (char digit in digits)
                Assert.True(Pointer.Click(Menu("NumKeyboard/" + digit)), "key " + digit);
            Assert.True(Pointer.Click(Menu("Btn_Submit")), "submit");
        }

        /// <summary>A right answer pauses the lesson for the teacher: taps the menu's play button when it shows.</summary>
        protected static void Resume()
        {
            Loop.Run(0.5f);
            Assert.True(Loop.RunUntil(() => Menu("Btn_Pause2Game(Clone)/Play") != null, 10f), "the lesson did not pause");
            Assert.True(Pointer.Click(Menu("Btn_Pause2Game(Clone)/Play")));
            Loop.Run(0.5f);
        }

        /// <summary>Drags a piece onto a target, from the one's screen point to the other's.</summary>
        protected static void DragOnto(GameObject piece, Transform target)
        {
            Assert.True(Pointer.Drag(piece, Pointer.ScreenPointOf(target.gameObject) - Pointer.ScreenPointOf(piece)));
            Loop.Run(0.5f);
        }

        /// <summary>The rows of the game's answer log (DataManager's AnswersLog0.1) of a level: "type name".</summary>
        protected static string[] AnswersLog(int level)
        {
            string file = Path.Combine(Application.persistentDataPath, "AnswersLog0.1");
            List<AnswersData> rows = JsonMapper.ToObject<AnswersDataList>(File.ReadAllText(file)).allAnswersDatas;
            return rows.Where(r => r.LevelNum.EndsWith("*" + level)).Select(r => r.LogType + " " + r.AnswersName).ToArray();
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

        /// <summary>Clicks the button under parent whose label (its Text or a child's) reads label.</summary>
        protected static void ClickLabelled(Transform parent, string label)
        {
            Button button = parent.GetComponentsInChildren<Button>().FirstOrDefault(b => b.GetComponentsInChildren<Text>().Any(t => t.text == label));
            Assert.True(button != null && Pointer.Click(button.gameObject), "no button " + label);
        }

        /// <summary>Clicks the button on or under parent's child of that name.</summary>
        protected static void ClickIn(Transform parent, string name)
        {
            Transform child = Child(parent, name);
            Assert.True(child != null && Pointer.Click(child.GetComponentsInChildren<Button>().First().gameObject), "no button " + name);
        }

        /// <summary>Runs frames until the game logs a line holding text (the stand-ins log what a device shows).</summary>
        protected static bool Logs(string text, float seconds)
        {
            bool seen = false;
            Application.LogCallback hook = (line, stack, type) => seen |= line.Contains(text);
            Application.logMessageReceived += hook;
            try
            {
                return Loop.RunUntil(() => seen, seconds);
            }
            finally
            {
                Application.logMessageReceived -= hook;
            }
        }

        /// <summary>The server's answer to a JSON post (e.g. getuserinfo's userinfo is UserInfo(uid)).</summary>
        protected JsonNode Post(string path, string json)
        {
            using (HttpClient http = new HttpClient())
            {
                HttpResponseMessage reply = http.PostAsync(Server.Urls.First() + path, new StringContent(json, Encoding.UTF8, "application/json")).Result;
                return JsonNode.Parse(reply.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>The server's getuserinfo answer for the user.</summary>
        protected JsonNode UserInfo(string uid)
        {
            return Post("/user/index/getuserinfo", "{\"user_id\":\"" + uid + "\"}")["data"]["userinfo"];
        }

        /// <summary>ShowTip's toast: the portrait or landscape one, whichever the screen's orientation shows.</summary>
        protected static bool ToastShows(string text)
        {
            GameObject tip = GameObject.Find("ShowTip(Clone)");
            return tip != null && tip.GetComponentsInChildren<Text>().Any(t => t.text == text);
        }
    }
}
