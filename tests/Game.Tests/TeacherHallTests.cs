/*
 * Drives the teacher app through its UI against a local test server. Each test logs in or starts
 * the app, finds live objects by scene path or component, clicks them, and runs the frame loop
 * until the UI or the server shows the change. The static accessors query the scene again on every
 * read, so they always reflect what is open at that moment. StudentList and Mark return null
 * instead of throwing when nothing is shown, which lets wait conditions poll them. Hall, Tip and
 * MyView throw when their object is absent, so they are read only after a step that opens it.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The teacher app's jobs that start from the log-in page and the hall, against the stand-in server.</summary>
    public class TeacherHallTests : ServerTest
    {
        static Transform Hall
        {
            // GameObject.Find returns null when the hall is not instantiated, so reading transform
            // here then fails the test.
            get { return GameObject.Find("Canvas/TC_Hall(Clone)").transform; }
        }

        /// <summary>Presses a tab of the hall's bottom bar: 0 classes, 1 courses, 2 my.</summary>
        static void Tab(int index)
        {
            // The bar's buttons are named by their index, so the path ends in the number; the
            // half-second run lets the switch settle before callers query the new view.
            Assert.True(Pointer.Click(GameObject.Find("Canvas/TC_Hall(Clone)/Panel/buttonBar/" + index)));
            Loop.Run(0.5f);
        }

        /// <summary>The lesson slot (TC_ClassItem 1..3) of the class titled title in the hall's list.</summary>
        static Transform Lesson(string title, int slot)
        {
            // First throws when no row has that title, so a wrong title fails at the lookup rather
            // than at a later click.
            TC_ClassViewItem row = ClassRows().First(r => TextAt(r.transform, "txt_title") == title);
            return Child(row.transform, "item" + slot).GetComponentInChildren<TC_ClassItem>().transform;
        }

        static Transform StudentList
        {
            get
            {
                GameObject panel = GameObject.Find("Canvas/TC_StudentView(Clone)/Panel");
                // Null while the student view is closed, so waits can poll for it to open or
                // close.
                return panel == null ? null : panel.transform;
            }
        }

        static TC_StudentViewStartItem Student(string name)
        {
            // FirstOrDefault gives null for a name not yet listed; callers wait for the student
            // before reading its transform.
            return StudentList.GetComponentsInChildren<TC_StudentViewStartItem>().FirstOrDefault(s => TextAt(s.transform, "txt_name") == name);
        }

        static string Mark(string name)
        {
            TC_StudentViewStartItem item = Student(name);
            Transform gray = item == null ? null : Child(item.transform, "txt_gray");
            // A missing student, a missing txt_gray child or a hidden label all give null, which
            // is how an unmarked student reads.
            return gray == null || !gray.gameObject.activeInHierarchy ? null : gray.GetComponentInChildren<Text>().text;
        }

        static Transform Tip
        {
            get { return GameObject.Find("TC_ShowTip(Clone)").transform; }
        }

        static Transform MyView
        {
            // Passing true finds the view even while it is inactive; indexing [0] throws if the
            // hall has none.
            get { return Hall.GetComponentsInChildren<TC_MyView>(true)[0].transform; }
        }

        [Fact]
        public void TheTeacherMarksOneStudentAttendedAndOneOnLeaveAndTheServerKeepsTheMarks()
        {
            LogInTeacher();
            // Lesson 2 of class 1 has started: its sign button opens the students with attend and leave buttons.
            ClickIn(Lesson("一年级（1）班", 2), "btn_sign");
            Assert.True(Loop.RunUntil(() => StudentList != null && Student("张小明") != null, 10f), "the students were not shown");
            // Class 1 has four students in the server's data, one start item each.
            Assert.Equal(4, StudentList.GetComponentsInChildren<TC_StudentViewStartItem>().Length);

            // Each mark button opens a confirm tip, and the mark shows only after the labelled
            // button in that tip is pressed.
            ClickIn(Student("张小明").transform, "btn_sing");
            ClickLabelled(Tip, "确定已到");
            ClickIn(Student("李小红").transform, "btn_null");
            ClickLabelled(Tip, "确定请假");
            Assert.Equal("已签到", Mark("张小明"));
            Assert.Equal("已请假", Mark("李小红"));

            // Back posts the marks and hides the list; the class's students (lesson 1) load that lesson's
            // state, so opening lesson 2 again shows what the server kept.
            ClickIn(StudentList, "btn_back");
            Assert.True(Loop.RunUntil(() => StudentList == null, 10f), "the list stayed open");
            ClickIn(ClassRows().First(r => TextAt(r.transform, "txt_title") == "一年级（1）班").transform, "btn_goStudent");
            // Waiting for all four ready items makes sure that list finished loading before it is
            // closed again.
            Assert.True(Loop.RunUntil(() => StudentList != null && StudentList.GetComponentsInChildren<TC_StudentViewReadyItem>().Length == 4, 10f));
            ClickIn(StudentList, "btn_back");
            Assert.True(Loop.RunUntil(() => StudentList == null, 10f));

            ClickIn(Lesson("一年级（1）班", 2), "btn_sign");
            // Polling on the mark, not only on the list, waits for the lesson's saved state to
            // arrive from the server.
            Assert.True(Loop.RunUntil(() => StudentList != null && Mark("张小明") == "已签到", 10f), "the attended mark was not kept");
            Assert.Equal("已请假", Mark("李小红"));
            // A student left unmarked has no visible gray label.
            Assert.Null(Mark("陈小军"));
        }

        [Fact]
        public void AnUnknownTokenGets423_TheStudentsStayClosedAndTheNextStartAsksToLogIn()
        {
            LogInTeacher();
            // Replacing the token after log-in makes the next request carry a token the server
            // does not know.
            Global.userInfo.UserToken = "expired";

            ClickIn(Lesson("一年级（1）班", 2), "btn_sign");
            // Three seconds gives the rejected request time to come back, and the list must still
            // be closed afterwards.
            Loop.Run(3f);
            Assert.Null(StudentList);

            // The token's date is fresh, so the start goes to the hall without a refresh; the hall's
            // request gets 423 and the game logs out to TC_Login.
            NewStart();
            Launch.Scenes.Register();
            // Starts the app again from the teacher boot scene; the 60 s limit covers the whole
            // boot and the logout that follows.
            UnityEngine.SceneManagement.SceneManager.LoadScene(Launch.Scenes.TeacherBoot);
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/TC_Login(Clone)") != null, 60f), "TC_Login was not shown");
            Assert.Null(GameObject.Find("Canvas/TC_Hall(Clone)"));
            // Logging out leaves the stored token empty rather than null.
            Assert.Equal(string.Empty, Global.userInfo.UserToken);
        }

        [Fact]
        public void ThePrivacyPolicyLinkLoadsTheServersPageAndBackReturnsToTheLogIn()
        {
            Transform login = StartTeacher();
            // The log-in page's link button calls OpenYinSi (a persistent listener of the missing prefab).
            login.GetComponent<TC_Login>().OpenYinSi();
            // Waits for a log line reporting that the page loaded with status 200.
            Assert.True(Logs("[UniWebView] page 200 隐私政策", 10f), "the page was not loaded");
            Assert.Contains("/teacherPrivacy1?", Object.FindObjectOfType<PrivacyViewUI>()._webView.Url);

            // The view shows 0.3 s after the page has loaded; the back key closes it.
            Loop.Run(0.5f);
            HostInput.PressKey(KeyCode.Escape);
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<PrivacyViewUI>() == null, 5f), "the web view did not close");
            // Closing the web view must leave the log-in page active beneath it.
            Assert.True(login.gameObject.activeInHierarchy);
        }

        [Fact]
        public void TheCourseTabShowsTheLessonsByGradeAndChapter()
        {
            LogInTeacher();
            Tab(1);
            TC_CourseView view = null;
            // Reads the card names of the lessons shown now; view is set inside the wait below, so
            // this is only called once it is not null.
            System.Func<string[]> lessons = () => view.GetComponentsInChildren<TC_CourseItem>().Select(c => TextAt(c.transform, "textCardName")).ToArray();
            // The assignment in the condition re-reads the view on every poll until it exists and
            // its first chapter's lessons match.
            Assert.True(Loop.RunUntil(() => (view = Hall.GetComponentsInChildren<TC_CourseView>().FirstOrDefault()) != null
                && lessons().SequenceEqual(new[] { "第1课 数一数", "第2课 比多少" }), 10f), "grade 1's first chapter was not shown");
            Assert.Equal("一年级上册", view.txt_school.text);

            TC_ZJItem[] chapters = view.ZjItem_Content.GetComponentsInChildren<TC_ZJItem>();
            // Chapter titles are the texts under each item's Image child, the same child that
            // takes the taps.
            Assert.Equal(new[] { "第一单元 数一数", "第二单元 10以内的加法" }, chapters.Select(c => TextAt(c.transform, "Image")));
            Assert.True(Pointer.Click(Child(chapters[1].transform, "Image").gameObject));
            Assert.True(Loop.RunUntil(() => lessons().SequenceEqual(new[] { "第3课 认识加法", "第4课 认识减法" }), 5f), "chapter 2 was not shown");
            // The chapters' toggles share a group: one tap goes back to chapter 1.
            Assert.True(Pointer.Click(Child(chapters[0].transform, "Image").gameObject));
            Assert.True(Loop.RunUntil(() => lessons().SequenceEqual(new[] { "第1课 数一数", "第2课 比多少" }), 5f), "chapter 1 was not shown again");

            // The top bar's button opens the grade list (a persistent listener of the missing prefab).
            Transform grades = Child(view.transform, "Grade_Obj");
            // Activating Grade_Obj directly opens the grade list without the top bar's button.
            grades.gameObject.SetActive(true);
            Assert.True(Pointer.Click(Child(grades.GetComponentsInChildren<TC_GradeItem>()[1].transform, "Image").gameObject));
            Assert.True(Loop.RunUntil(() => view.txt_school.text == "二年级上册"
                && lessons().SequenceEqual(new[] { "第1课 两位数加法", "第2课 两位数减法" }), 10f), "grade 2 was not shown");
            // Picking a grade hides the list again.
            Assert.False(grades.gameObject.activeSelf);
            Assert.Equal("共2节课", TextAt(Child(view.transform, "topBar"), "studentAmount"));

            // The grade left behind takes taps again, and only the grade picked stays ticked.
            grades.gameObject.SetActive(true);
            TC_GradeItem[] items = grades.GetComponentsInChildren<TC_GradeItem>();
            Assert.True(Pointer.Click(Child(items[0].transform, "Image").gameObject));
            Assert.True(Loop.RunUntil(() => view.txt_school.text == "一年级上册"
                && lessons().SequenceEqual(new[] { "第1课 数一数", "第2课 比多少" }), 10f), "grade 1 was not shown again");
            // Only the first toggle is on, so picking grade 1 again clears grade 2's tick.
            Assert.Equal(new[] { true, false }, items.Select(i => Child(i.transform, "Image").GetComponent<Toggle>().isOn));
        }

        [Fact]
        public void TheMyTabShowsTheTeacherAndOpensTheHelpPage()
        {
            LogInTeacher();
            // The avatar loads asynchronously; the my view must show the very same texture object
            // the hall loaded, checked by reference.
            Assert.True(Loop.RunUntil(() => Hall.GetComponent<TC_Hall>().TeacherAvatarTexture != null, 10f), "the avatar was not loaded");
            Tab(2);
            Assert.Equal("王老师", TextAt(MyView, "txt_name"));
            Assert.Equal("星河小学", TextAt(MyView, "txt_shcool"));
            Assert.Same(Hall.GetComponent<TC_Hall>().TeacherAvatarTexture, Child(MyView, "Avatar").GetComponentInChildren<RawImage>().texture);

            ClickIn(MyView, "btn_help");
            Assert.True(Logs("[UniWebView] page 200 使用帮助", 10f), "the help page was not loaded");
            Loop.Run(0.5f);
            HostInput.PressKey(KeyCode.Escape);
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<PrivacyViewUI>() == null, 5f), "the web view did not close");

            ClickIn(MyView, "btn_class");
            Assert.True(Hall.GetComponentsInChildren<TC_ClassView>(true)[0].gameObject.activeInHierarchy);
            // The class button switches back to the class view and hides the my view.
            Assert.False(MyView.gameObject.activeInHierarchy);
        }

        [Fact]
        public void FeedbackIsSentAndThanked_AnEmptyOneIsNot()
        {
            LogInTeacher();
            Tab(2);
            ClickIn(MyView, "btn_set");
            TC_Setting setting = Object.FindObjectOfType<TC_Setting>();
            Transform panel = Child(setting.transform, "obj_feedback");

            // The settings' send button calls PostFeedback (a persistent listener of the missing prefab).
            setting.PostFeedback();
            Loop.Run(2f);
            // With the input still empty, sending must leave the feedback panel open and show no
            // thanks.
            Assert.True(panel.gameObject.activeSelf);

            Assert.True(Pointer.Type(Child(setting.transform, "input_feedback").GetComponentInChildren<InputField>().gameObject, "希望增加更多练习题"));
            setting.PostFeedback();
            Assert.True(Loop.RunUntil(() => Tip.GetComponentsInChildren<Text>().Any(t => t.text == "谢谢您的反馈!"), 10f), "no thanks");
            // A sent feedback closes the panel.
            Assert.False(panel.gameObject.activeSelf);
        }

        [Fact]
        public void LoggingOutUploadsTheProgressClearsTheDeviceAndQuits_TheNextStartShowsTheLogIn()
        {
            LogInTeacher();
            // The id is read before logging out, since the server query after logout needs it.
            string user = Global.userInfo.UID;
            // A preference whose key must appear in the progress uploaded on logout.
            PreferencesFactory.SetInt("TeacherGuide", 3);
            Tab(2);
            ClickIn(MyView, "btn_set");
            Object.FindObjectOfType<TC_Setting>().LoginOut();
            ClickLabelled(Tip, "确定");
            Assert.True(Loop.RunUntil(() => Loop.QuitRequested, 10f), "the app did not quit");
            // Logout ends by requesting a quit, and the UID preference must be gone from the
            // device by then.
            Assert.False(PlayerPrefs.HasKey("UID"));

            using (HttpClient http = new HttpClient())
            {
                string body = "{\"user_id\":\"" + user + "\"}";
                // Queries the server directly for all of this user's saved data; blocking on
                // Result is acceptable inside the test.
                string saved = http.PostAsync(Server.Urls.First() + "/user/data/getalldata", new StringContent(body, Encoding.UTF8, "application/json"))
                    .Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("TeacherGuide", saved);
            }

            NewStart();
            StartTeacher();
            // With no UID on the device, a fresh start stays on the log-in page and never builds
            // the hall.
            Assert.Null(GameObject.Find("Canvas/TC_Hall(Clone)"));
        }
    }
}
