using System.Linq;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Levels.ObjectModel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The lesson parts of the first class's lesson 2, each played from its level button to its end with one wrong
    /// answer: the keypad (Canvas_Part3_2, level 201), drag and drop (Canvas_Part5_1, 203), the monster battle
    /// (Canvas_Part6_monster_1, 204), and the lesson menu they share.
    /// </summary>
    public class MiniGameTests : ServerTest
    {
        [Fact]
        public void AKeypadLevelTakesAWrongCountThenGoesOnToTheNextLevelAndItsLogIsUploadedLater()
        {
            // PlayLevel returns the part's root transform, and every later Find is relative to it.
            Transform part = PlayLevel("Canvas_Part3_2");
            Transform squares = part.Find("TapBtnPanel/Tap/ToggleGroup");
            // Three squares are tapped, so the count the level expects is 3.
            for (int i = 0; i < 3; i++)
                Assert.True(Pointer.Click(squares.GetChild(i).gameObject));

            // A count of 4 is wrong: it costs one point and shows the mask until Resume.
            Answer("4");
            Assert.Equal(1, LevelManager.Instance.LostPoint);
            Assert.True(Menu("Image_Mask").activeSelf);
            Resume();
            // The 1.5 s run gives the level time to clear the input field after the wrong answer.
            Loop.Run(1.5f);
            Assert.Equal("", part.Find("NumPanel/InputNumber/Cell5/InputFieldGroup/0/Input").GetComponent<UnityEngine.UI.InputField>().text);
            Answer("3");
            Resume();
            // After the right count, the tip for the second step shows.
            Assert.True(part.Find("NumPanel/InputNumber/Cell5/TipsGroup/1").gameObject.activeSelf);
            Answer("12");
            Resume();

            WaitForScene("Canvas_Part5_2");
            // One wrong answer leaves 2 stars.
            Assert.Equal(2, Level(201).StarsWon);
            Assert.True(Level(202).Watched);
            Assert.Contains("error 第1题填写式子错误", AnswersLog(201));
            // The loop runs just over 1800 seconds of game time. After that, the server's log for
            // this user is expected to hold the error line that was already in the client's log.
            Loop.Run(1801f);
            Assert.Contains("第1题填写式子错误", StandInServer.Program.AnswersLogOf(Global.userInfo.UID));
        }

        [Fact]
        public void ADragLevelSendsAWrongPieceBackAndEndsWhenEveryFaceHasItsMouth()
        {
            Transform drag = PlayLevel("Canvas_Part5_1").Find("Part_Drag");
            Transform grid = drag.Find("Image_Grid");
            GameObject first = drag.Find("Image_Wait/0").GetChild(0).gameObject;
            GameObject second = drag.Find("Image_Wait/1").GetChild(0).gameObject;

            DragOnto(first, grid.GetChild(0));
            // The wrong drop sends the piece back under its own wait slot.
            Assert.Equal(drag.Find("Image_Wait/0"), first.transform.parent);
            Assert.Equal(1, LevelManager.Instance.LostPoint);
            DragOnto(first, grid.GetChild(1));
            // A right drop shows the matching replacement image.
            Assert.True(drag.parent.Find("ReplaceImagePanel/1").gameObject.activeSelf);
            DragOnto(second, grid.GetChild(0));
            Resume();

            WaitForScene("Canvas_Part6_monster_1");
            Assert.Equal(2, Level(203).StarsWon);
            // The high score equals the stars won here.
            Assert.Equal(2, Level(203).HighScore);
            Assert.Contains("error 题目：0", AnswersLog(203));
        }

        [Fact]
        public void EachRightRoundOfTheMonsterBattleHalvesItsHpAndTheLessonsEndLeadsBackToItsLevels()
        {
            Transform part = PlayLevel("Canvas_Part6_monster_1");
            UnityEngine.UI.Image hp = part.Find("Monster/Image_Monster/HP_Bg/HP_Fill").GetComponent<UnityEngine.UI.Image>();
            Transform frame = part.Find("DragPanel/0/DragTargetGroup/0/Frame");
            DragOnto(part.Find("DragPanel/0/DragPrefabGroup/0").GetChild(0).gameObject, frame);
            Answer("4");
            Assert.Equal(1, LevelManager.Instance.LostPoint);
            Loop.Run(1.5f);
            Answer("3");
            Resume();
            // The first right round brings the fill from 1 to 0.5 and shows round 2's panel. The
            // test allows 5 s for both.
            Assert.True(Loop.RunUntil(() => hp.fillAmount == 0.5f && part.Find("DragPanel/1").gameObject.activeSelf, 5f), "round 2 did not come");

            DragOnto(part.Find("DragPanel/1/DragPrefabGroup/0").GetChild(0).gameObject, part.Find("DragPanel/1/DragTargetGroup/0/Frame"));
            Answer("4");
            Resume();
            // The second right round empties the bar.
            Assert.True(Loop.RunUntil(() => hp.fillAmount == 0f, 5f));
            Resume();

            Assert.True(Loop.RunUntil(() => GameObject.Find("OverPanelUI(Clone)") != null, 10f), "the lesson's end panel did not show");
            Assert.Equal(2, Level(204).StarsWon);
            Assert.Contains("error 第0题填写式子错误", AnswersLog(204));
            // The panel's back button (a listener of its missing prefab).
            Object.FindObjectOfType<OverPanelUI>().OnBtnBackOnClick();
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<TC_AttendClass>() != null, 30f), "the lesson's levels did not show");
        }

        [Fact]
        public void TheLessonMenusHelpPointsTheFingerItsVoiceSpeaksTheTipAndItsBackReturnsToTheLevels()
        {
            Transform part = PlayLevel("Canvas_Part3_2");
            // The help button is pressed only after the speaking animation object has gone.
            Assert.True(Loop.RunUntil(() => Menu("SpeakAnim/kekeAnim_new") == null, 5f));

            Assert.True(Pointer.Click(Menu("Btn_Help")));
            Assert.NotNull(part.Find("Trans_GuideTrans/0/Image_Tip"));
            Assert.True(part.Find("Trans_GuideTrans/0/Image_Tip").gameObject.activeSelf);
            Assert.True(Pointer.Click(Menu("Btn_Voice")));
            Assert.True(Menu("Btn_Voice/kekeAudio").GetComponent<AudioSource>().isPlaying);
            Assert.Equal("part3_2_tip", Menu("Btn_Voice/kekeAudio").GetComponent<AudioSource>().clip.name);

            Assert.True(Pointer.Click(Menu("Btn_Back")));
            // Cancel closes the back panel and stays in the level. Pressing Ok after a second Back
            // leaves for MainParts.
            Assert.True(Pointer.Click(Menu("BackPanel/Image/Btn_Cancle")));
            Assert.Null(Menu("BackPanel"));
            Assert.True(Pointer.Click(Menu("Btn_Back")));
            Assert.True(Pointer.Click(Menu("BackPanel/Image/Btn_Ok")));
            WaitForScene("MainParts");
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<TC_AttendClass>() != null, 10f));
        }

        [Fact]
        public void TheOtherPartsOfTheSceneTableStartFromTheirBundlesWithoutAnError()
        {
            // The second class's lesson 2 lists them after its first two levels.
            TC_AttendClass attend = StartLesson(2, 1);
            int errors = 0;
            // Only Error and Exception entries are counted, so warnings do not fail the test.
            Application.LogCallback hook = (line, stack, type) => errors += type == LogType.Error || type == LogType.Exception ? 1 : 0;
            Application.logMessageReceived += hook;
            // Indices 2 to 30 cover the 29 buttons after the lesson's first two, out of the 31 it
            // lists.
            for (int i = 2; i < 31; i++)
            {
                OpenLevels(attend);
                // The level is read before the click so the test knows which first scene to wait
                // for.
                CustomLevel level = (CustomLevel)LevelButtons(attend)[i].GetComponent<GameFramework.GameStructure.Levels.Components.LevelButton>().GameItem;
                Assert.True(Pointer.Click(LevelButtons(attend)[i].gameObject));
                WaitForScene(level.firstscenename);
                // Past the first guide of a new device (10 s after the tip).
                Loop.Run(15f);
                Assert.True(Pointer.Click(Menu("Btn_Back")));
                Assert.True(Pointer.Click(Menu("BackPanel/Image/Btn_Ok")));
                WaitForScene("MainParts");
                // MainParts is loaded again, so attend is reassigned to the new TC_AttendClass.
                // The wait lasts until its list has all 31 buttons and the part content is hidden.
                Assert.True(Loop.RunUntil(() => (attend = Object.FindObjectOfType<TC_AttendClass>()) != null && attend.partContent.transform.childCount == 31
                    && !attend.partContent.activeSelf, 10f));
                // errors adds up over the whole loop, so the first scene that logs an error is the
                // one named.
                Assert.True(errors == 0, level.firstscenename + " logged an error");
            }
            Application.logMessageReceived -= hook;
        }

        static CustomLevel Level(int number)
        {
            // First throws if no level has the given number.
            return (CustomLevel)GameManager.Instance.Levels.Items.First(l => l.number == number);
        }
    }
}
