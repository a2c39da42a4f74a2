/*
 * Drives the teacher app through a class day: downloading, pausing and deleting a lesson's
 * bundles; naming bundle files by version; starting a lesson and opening its levels; marking
 * attendance; and handling a deleted bundle or an unknown token. Each test starts from the base
 * class's helpers (LogInTeacher, StartLesson, Lesson, Click, Field). It then clicks through the UI
 * with Pointer and waits on Loop. Loop.Run advances the world for a fixed time. Loop.RunUntil
 * polls a condition with a time limit, and its result is asserted, so a timeout fails with the
 * message given. Bundle files are checked at the path Md5Manager gives for each bundle's listed
 * version.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>A class from the hall to its lesson and back, against the stand-in server.</summary>
    public class ClassTests : ServerTest
    {
        // The first class's lessons: 1 is over, 2 has started (levels Canvas_Part3_2, 5_2, 5_1, 6_monster_1),
        // 3 is ready (Canvas_Part3_2, 7_3, 3_1).
        static readonly string[] Lesson2Bundles = { "canvas_part3_2", "canvas_part5_2", "canvas_part5_1", "canvas_part6_monster_1", "luadata_1a" };

        [Fact]
        public void ALessonsResourcesDownloadAndPauseAndAreDeletedOnlyOnConfirm()
        {
            LogInTeacher();
            Transform lesson = Lesson(2);

            // The first click downloads what the lesson's world needs, the tile showing the progress.
            Click(lesson, "btn_start");
            // Checked right after the click, so the progress tile must already be shown while the
            // download runs.
            Assert.True(Field(lesson, "downloadItem").gameObject.activeInHierarchy);
            // The delete button is shown only once the download has finished, so it marks the end;
            // the limit is 30 seconds.
            Assert.True(Loop.RunUntil(() => Field(lesson, "btn_delete").gameObject.activeInHierarchy, 30f), "the download did not end");
            // Every bundle the lesson's levels need must exist at the path for its current listed
            // version.
            Assert.All(Lesson2Bundles, ab => Assert.True(File.Exists(Bundle(ab)), ab));
            // Besides the bundles, the lesson's review image is stored under the data folder, in
            // lecture/2.
            Assert.True(File.Exists(DataDir + "/lecture/2/review_1.png"));

            // Delete asks first: cancel keeps the files, confirm removes them and the button.
            Click(lesson, "btn_delete");
            // The dialog is reached through Dialog's fixed path; cancelling must leave both the
            // files and the delete button in place.
            Assert.True(Pointer.Click(Dialog("btnCancel")));
            Assert.True(File.Exists(Bundle("canvas_part5_2")));
            Assert.True(Field(lesson, "btn_delete").gameObject.activeInHierarchy);
            // Cancel closed the dialog, so a second click on delete is needed to open it again.
            Click(lesson, "btn_delete");
            Assert.True(Pointer.Click(Dialog("btnApply")));
            // Only the confirm button deletes; the file at its versioned path is gone afterwards.
            Assert.False(File.Exists(Bundle("canvas_part5_2")));
            Assert.False(Field(lesson, "btn_delete").gameObject.activeInHierarchy);

            // The catalogue's lesson 1: its download pauses and goes on from its card, then is deleted.
            Assert.True(Pointer.Click(GameObject.Find("Canvas/TC_Hall(Clone)/Panel/buttonBar/1")));
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<TC_CourseItem>() != null, 10f), "the catalogue did not show");
            // Picks the card by its title text; First throws when no card matches, which fails the
            // test.
            Transform card = Object.FindObjectsOfType<TC_CourseItem>().First(c => TextAt(c.transform, "textCardName") == "第1课 数一数").transform;
            Assert.True(Pointer.Click(Child(card, "btn_read").gameObject));
            // Clicked while the card's download runs, this pauses it; after two seconds the state
            // text and the hidden delete button show that.
            Assert.True(Pointer.Click(Child(card, "btn_doanload").gameObject));
            Loop.Run(2f);
            Assert.Equal("已暂停", TextAt(Child(card, "btn_doanload"), "txt_stateInfo"));
            Assert.False(Child(card, "btn_del").gameObject.activeSelf);
            // A second click on the same button resumes the download, which ends when the delete
            // button shows.
            Assert.True(Pointer.Click(Child(card, "btn_doanload").gameObject));
            Assert.True(Loop.RunUntil(() => Child(card, "btn_del").gameObject.activeSelf, 30f), "the download did not go on");
            Assert.True(Pointer.Click(Child(card, "btn_del").gameObject));
            Assert.True(Pointer.Click(Dialog("btnApply")));
            Assert.False(Child(card, "btn_del").gameObject.activeSelf);
            // After the delete, the card is back to its undownloaded state, with the read button
            // shown.
            Assert.True(Child(card, "btn_read").gameObject.activeSelf);
        }

        [Fact]
        public void ABundlesFileIsNamedByItsVersionKeptWhileListedAndDeletedWhenBad()
        {
            StartTeacher();
            Md5Manager md5 = Md5Manager.Instance;
            // A folder named as its bundle keeps its name; the version goes on the file.
            Assert.Equal(md5.Folderpath + "mainpage/mainpageversions0", md5.GetAbFullPath("mainpage/mainpage", 0));
            // ABManager must build the same path as Md5Manager, or the two would look for
            // different files.
            Assert.Equal(ABManager.Instance.Folderpath + "mainpage/mainpageversions0", ABManager.Instance.GetAbFullPath("mainpage/mainpage", 0));

            // A listed bundle in a folder, with dots in its name: the next config load keeps its
            // current version and deletes the older one; a bad load deletes the current one.
            md5.AllConfigDics["ui/sky.day.ab"] = new AbMd5Config { AbPath = "ui/sky.day.ab", AbVersion = 2 };
            string current = md5.GetAbFullPath("ui/sky.day.ab", 2), older = md5.GetAbFullPath("ui/sky.day.ab", 1);
            // The "ui" folder is created first, because File.WriteAllText does not create missing
            // directories.
            Directory.CreateDirectory(Path.GetDirectoryName(current));
            File.WriteAllText(current, "2");
            File.WriteAllText(older, "1");
            bool loaded = false;
            // InitMd5 reports completion only through its callback, so the test polls the flag.
            md5.InitMd5(() => loaded = true);
            Assert.True(Loop.RunUntil(() => loaded, 10f), "the config did not load");
            // The config load removed the older version (1) and kept the listed one (2).
            Assert.False(File.Exists(older));
            Assert.True(File.Exists(current));
            // A bad load deletes the file of the current listed version.
            md5.DelLocalBadFile("ui/sky.day.ab");
            Assert.False(File.Exists(current));
        }

        [Fact]
        public void StartingADownloadedLessonOpensItsClassWithItsLevels()
        {
            // StartLesson(2) returns the class screen of the first class's second lesson.
            TC_AttendClass attend = StartLesson(2);

            Assert.Equal("第2课 比多少", TextAt(attend.transform, "txt_curseTitle"));
            Assert.Equal("一年级（1）班", TextAt(attend.transform, "txt_gradeTitle"));
            OpenLevels(attend);
            // The four level buttons must appear in this order, each read from its TypeText child.
            Assert.Equal(new[] { "知识引导", "知识巩固", "巩固练习", "拓展课程" }, LevelButtons(attend).Select(b => TextAt(b, "TypeText")));
        }

        [Fact]
        public void MarkingTheWholeClassAttendedKeepsItForTheStudentsList()
        {
            TC_AttendClass attend = StartLesson(2);
            // The server's answer for the lesson: nobody marked yet.
            Assert.True(Loop.RunUntil(() => !Child(attend.transform, "btn_allAttened").gameObject.activeSelf, 10f));

            // The mark button and the marked button differ in their names: btn_allAttend and
            // btn_allAttened.
            Assert.True(Pointer.Click(Child(attend.transform, "btn_allAttend").gameObject));
            Assert.True(Loop.RunUntil(() => Child(attend.transform, "btn_allAttened").gameObject.activeSelf, 10f), "the class was not marked");
            Assert.False(Child(attend.transform, "btn_allAttend").gameObject.activeSelf);

            // Back in the hall, the lesson's students' list has every student attended.
            Assert.True(Pointer.Click(Child(attend.transform, "btn_back").gameObject));
            // The hall is ready once the Teacher_Hall scene is active and its two class rows
            // exist; waiting for both keeps the next click from landing on an empty list.
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "Teacher_Hall" && ClassRows().Length == 2, 30f));
            Click(Lesson(2), "btn_sign");
            // The students' list is filled asynchronously; it is ready when it holds four items.
            Assert.True(Loop.RunUntil(() => TC_StudentDataMgr.Get.TotalItemCount == 4, 10f), "the students' list did not show");
            // Each of the four items, indices 0 to 3, must carry the Attend state.
            Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(TC_StudentState.Attend, TC_StudentDataMgr.Get.GetItemDataByIndex(i).state));
        }

        [Fact]
        public void PickingALevelLoadsItsLessonSceneAndStartsItsPart()
        {
            TC_AttendClass attend = StartLesson(2);

            OpenLevels(attend);
            // The second level button opens the lesson's Canvas_Part5_2 scene.
            Assert.True(Pointer.Click(LevelButtons(attend)[1].gameObject));

            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "Canvas_Part5_2", 30f), "the lesson scene did not load");
            Canvas_Part5_2 part = Object.FindObjectOfType<Canvas_Part5_2>();
            Assert.NotNull(part);
            // A child at this path shows that the part has built its content.
            Assert.NotNull(part.transform.Find("MoveNum_7/SuanPanManager"));
        }

        [Fact]
        public void ALevelsToolboxBalanceComparesWhatIsOnItsPans()
        {
            TC_AttendClass attend = StartLesson(2);
            OpenLevels(attend);
            Assert.True(Pointer.Click(LevelButtons(attend)[1].gameObject));
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "Canvas_Part5_2", 30f), "the lesson scene did not load");

            // The menu's toolbox button shows the panel with the balance.
            ToolKitPanel kit = Object.FindObjectOfType<UIMenuControl>().transform.Find("ToolKitPanel").GetComponent<ToolKitPanel>();
            // The panel is activated before ShowToolKitPanel is called; one second then lets it
            // settle before its children are looked up.
            kit.gameObject.SetActive(true);
            kit.ShowToolKitPanel(true);
            Loop.Run(1f);
            Transform pans = kit.transform.Find("ToolKitBalance/DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance");
            UnityEngine.UI.Text[] tips = kit.transform.Find("ToolKitBalance/NumPanelGroup/InputNumber/TipsGroup/TipLayoutGroup").GetComponentsInChildren<UnityEngine.UI.Text>();
            // Mass 1 at lever 3 on the left, mass 2 at lever 2 on the right: 3 < 4.
            DragOnto(pans.Find("DragPrefabGroup/0/weight"), pans.Find("Target_Left/6"));
            DragOnto(pans.Find("DragPrefabGroup/1/weight"), pans.Find("Target_right/1"));
            // Only the texts of active tips are joined, in hierarchy order, so hidden tip slots
            // add nothing.
            Assert.Equal("3<4", string.Concat(tips.Where(t => t.gameObject.activeInHierarchy).Select(t => t.text)));
        }

        /// <summary>
        /// Drags the item by the screen offset between the target and the item, then runs one
        /// second so the drop settles.
        /// </summary>
        static void DragOnto(Transform item, Transform target)
        {
            Assert.True(Pointer.Drag(item.gameObject, Pointer.ScreenPointOf(target.gameObject) - Pointer.ScreenPointOf(item.gameObject)));
            Loop.Run(1f);
        }

        [Fact]
        public void ALevelWhoseBundleIsGoneTakesTheGamesWayBackFromTheAILesson()
        {
            // Lessons 2 and 3 share Canvas_Part3_2: deleting lesson 3's resources takes it from lesson 2.
            LogInTeacher();
            Click(Lesson(2), "btn_start");
            Assert.True(Loop.RunUntil(() => Field(Lesson(2), "btn_delete").gameObject.activeInHierarchy, 30f));
            Click(Lesson(3), "btn_ready");
            Assert.True(Loop.RunUntil(() => Field(Lesson(3), "btn_delete").gameObject.activeInHierarchy, 30f));
            // Lessons 2 and 3 share canvas_part3_2, so deleting lesson 3 also takes that bundle
            // from lesson 2.
            Click(Lesson(3), "btn_delete");
            Assert.True(Pointer.Click(Dialog("btnApply")));
            Assert.False(File.Exists(Bundle("canvas_part3_2")));

            Click(Lesson(2), "btn_start");
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<TC_AttendClass>() != null, 30f));
            // Opens the AI lesson from the class screen.
            Assert.True(Pointer.Click(Object.FindObjectOfType<TC_AttendClass>().transform.Find("AIClass/btn_AIClass").gameObject));
            Assert.True(Loop.RunUntil(() => GameObject.Find("WorldNameBroadcastUI(Clone)/btn_continue") != null, 10f), "the lesson's title did not show");
            // The continue button's listener in the missing prefab.
            Object.FindObjectOfType<WorldNameBroadcastUI>().StartCoroutineDelayedAFrame();

            // Without the bundle, a tip is shown in place of the level.
            Assert.True(Loop.RunUntil(() => ToastShows("下一集还没有开放,先去学习其它课程吧!"), 10f), "no tip");
            // The app then goes to the MonsterHouse scene, and the missing level's part is never
            // created.
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "MonsterHouse", 10f));
            Assert.Null(Object.FindObjectOfType<Canvas_Part3_2>());
        }

        [Fact]
        public void EndingTheClassReturnsToTheHallAndAttendOpensThatClass()
        {
            TC_AttendClass attend = StartLesson(2);
            Assert.True(Pointer.Click(Child(attend.transform, "btn_back").gameObject));
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "Teacher_Hall" && ClassRows().Length == 2, 30f), "the hall did not show");
            // Ending the class leaves no students' view open in the hall.
            Assert.Null(Object.FindObjectOfType<TC_StudentView>());

            // Downloaded already: start goes straight to the class; attend comes back with its students.
            Click(Lesson(2), "btn_start");
            // The assignment inside the lambda keeps the newly opened class screen for the steps
            // below.
            Assert.True(Loop.RunUntil(() => (attend = Object.FindObjectOfType<TC_AttendClass>()) != null, 30f));
            Assert.True(Pointer.Click(Child(attend.transform, "btn_attend").gameObject));
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<TC_StudentView>() != null && TC_StudentDataMgr.Get.TotalItemCount == 4, 30f),
                "the class's students did not show");
            Assert.Equal("一年级（1）班", TextAt(Child(Object.FindObjectOfType<TC_StudentView>().transform, "Panel"), "txt_title"));
            // The jump flag must be false again once the students' view has opened.
            Assert.False(Global.IsJumpToAttend);
        }

        [Fact]
        public void AnUnknownTokenOnTheAttendanceRequestSendsTheTeacherBackToLogIn()
        {
            TC_AttendClass attend = StartLesson(2);
            // Waits for the server's first answer while the token is still valid, so only the
            // click below is sent with the unknown token.
            Assert.True(Loop.RunUntil(() => !Child(attend.transform, "btn_allAttened").gameObject.activeSelf, 10f));
            // A token the server does not know (as after it forgot it): 423.
            Global.userInfo.UserToken = "0123456789abcdef";

            Assert.True(Pointer.Click(Child(attend.transform, "btn_allAttend").gameObject));
            Loop.Run(3f);
            // The mark button stays shown because the request failed.
            Assert.True(Child(attend.transform, "btn_allAttend").gameObject.activeSelf);

            Assert.True(Pointer.Click(Child(attend.transform, "btn_back").gameObject));
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/TC_Login(Clone)") != null, 30f), "TC_Login was not shown");
            // Returning to log-in cleared the user's ID.
            Assert.Empty(Global.userInfo.UID);
            Assert.Null(GameObject.Find("Canvas/TC_Hall"));
        }

        static GameObject Dialog(string button)
        {
            // Finds a confirmation dialog's button by its fixed hierarchy path; GameObject.Find
            // returns null when the object is not there.
            return GameObject.Find("TC_ShowTip(Clone)/0/0/0/1/0/" + button);
        }

        static string Bundle(string abPath)
        {
            // Looks up the bundle's listed version first, so the path is that of the file the game
            // currently keeps.
            return Md5Manager.Instance.GetAbFullPath(abPath, Md5Manager.Instance.GetAbMd5Config(abPath).AbVersion);
        }
    }
}
