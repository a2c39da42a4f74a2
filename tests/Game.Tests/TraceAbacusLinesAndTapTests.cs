using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels.Components;
using GameFramework.Preferences;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The lesson mini-games that trace digits, set the abacus, draw lines and tap to choose, each played from the class's level list to its end.</summary>
    public class TraceAbacusLinesAndTapTests : ServerTest
    {
        [Fact]
        public void TracingDigitsStartsADigitAgainWhenTheStrokeStopsShortAndGoesOnToTheNextLevel()
        {
            Transform digits = PlayLevel("Canvas_Part2_2", 1, 1).Find("DrawLineGroup/WriteArea/ParentObj");

            // Lifted at the third of four checkpoints: the digit starts again.
            Assert.True(Pointer.Drag(digits.Find("1/0").gameObject, new Vector2(0, -200)));
            Assert.True(digits.Find("1/2").GetComponent<IsNum>().IsPass);
            Loop.Run(1f);
            Assert.All(digits.Find("1").GetComponentsInChildren<IsNum>(true), n => Assert.False(n.IsPass));
            Assert.True(Pointer.Drag(digits.Find("1/0").gameObject, new Vector2(0, -300)));
            Assert.True(Loop.RunUntil(() => digits.Find("7").gameObject.activeSelf && !digits.Find("1").gameObject.activeSelf, 5f), "1 was not done");
            // 7: along the top, then down to the left.
            Assert.True(Pointer.Drag(digits.Find("7/0").gameObject, new Vector2(200, 0), new Vector2(-150, -300)));

            EndsLevel(3, "Canvas_Part6_2");
        }

        [Fact]
        public void AnAbacusSetWrongIsRecordedAndSetRightMovesOnToTheEnd()
        {
            Transform abaci = PlayLevel("Canvas_Part6_2", 1, 1).Find("MoveNumPanel/SuanPanGroup");
            Loop.Run(1f);

            // 2 for 3: the wrong answer's record, then the beads go back.
            Assert.True(Pointer.Drag(abaci.Find("3/DownBead/MoveGroup/1").gameObject, new Vector2(0, 200)));
            Loop.Run(1f);
            Assert.Equal("2", TextAt(abaci.Find("3/ShowNumber"), "Text_Num"));
            Submit();
            Assert.True(Loop.RunUntil(() => TextAt(abaci.Find("3/ShowNumber"), "Text_Num") == "0", 5f), "the beads were not set back");
            Assert.True(Pointer.Drag(abaci.Find("3/DownBead/MoveGroup/2").gameObject, new Vector2(0, 200)));
            Loop.Run(1f);
            Submit();
            Resume();
            // 7: the upper bead down, two lower beads up.
            Assert.True(Pointer.Drag(abaci.Find("7/UpBead/MoveGroup/0").gameObject, new Vector2(0, -200)));
            Assert.True(Pointer.Drag(abaci.Find("7/DownBead/MoveGroup/1").gameObject, new Vector2(0, 200)));
            Loop.Run(1f);
            Assert.Equal("7", TextAt(abaci.Find("7/ShowNumber"), "Text_Num"));
            Submit();

            EndsLevel(2, "Teacher_Hall", "拨动算盘为2");
        }

        [Fact]
        public void ALineAlongAWrongPathIsRecordedAndTheRightPathsDrawBothGrids()
        {
            Transform grid = PlayLevel("Canvas_Part7_3", 3).Find("BtnManager/BtnGroup");
            // The game taps the path's first three itself and draws the line through them.
            LineRenderer line = grid.parent.parent.GetComponentInChildren<LineRenderer>();
            Assert.True(Loop.RunUntil(() => !grid.Find("5").GetComponent<Button>().interactable && line.positionCount == 3, 5f), "the path's start was not shown");
            Loop.Run(1f);

            Tap(grid, "6", "7");
            Submit();
            Assert.True(Loop.RunUntil(() => !grid.Find("6").GetComponent<Button>().interactable, 10f), "the wrong path was not undone");
            Tap(grid, "2", "3");
            Submit();
            Resume();
            Transform second = null;
            Assert.True(Loop.RunUntil(() => (second = GameObject.Find("Canvas_Part7_3_2")?.transform) != null, 10f), "the second grid did not show");
            Tap(second.Find("BtnManager/BtnGroup"), "3", "7", "6", "5", "1");
            Submit();

            EndsLevel(2, "Canvas_Part3_1", "12宫格第2题选择路径错误");
        }

        [Fact]
        public void TappingTilesThatDoNotMatchIsRecordedAndMatchingSetsEndTheLevel()
        {
            Transform rows = PlayLevel("Canvas_Part3_1", 3).Find("ToggleSelect/GameGroup");
            // The first time on a device, the help shows the first set by picking it.
            Assert.True(Loop.RunUntil(() => !rows.Find("算式/1+2").gameObject.activeSelf, 30f), "the guide did not show the first set");
            Resume();

            Tap(rows, "算式/2+2", "得数/5");
            Assert.False(rows.Find("得数/5").GetComponent<Toggle>().isOn);
            Tap(rows, "得数/4");
            Assert.True(Loop.RunUntil(() => !rows.Find("得数/4").gameObject.activeSelf, 5f), "the set was not taken");
            Resume();
            Tap(rows, "算式/3+2", "得数/5");

            EndsLevel(2, "Teacher_Hall", "选择数字3");
        }

        static void Tap(Transform parent, params string[] paths)
        {
            foreach (string path in paths)
                Assert.True(Pointer.Click(parent.Find(path).gameObject), path);
        }

        static void Submit()
        {
            Assert.True(Pointer.Click(GameObject.Find("UIMenuControl/Btn_Submit")));
        }

        /// <summary>
        /// Past the last right answer: the game over (played on), the level's stars kept, the scene the game goes on
        /// to, and the answer log on the device with each question's start and end and the wrong answers.
        /// </summary>
        static void EndsLevel(int stars, string next, params string[] wrongs)
        {
            CustomLevel level = (CustomLevel)GameManager.Instance.Levels.Selected;
            Resume();
            WaitForScene(next);
            Assert.Equal(stars, level.StarsWon);
            Assert.Equal(stars, PreferencesFactory.GetInt("P0.L" + level.number + ".StarsWon"));
            List<AnswersData> log = JsonMapper.ToObject<AnswersDataList>(File.ReadAllText(Application.persistentDataPath + "/AnswersLog0.1")).allAnswersDatas
                .Where(a => a.LevelNum.EndsWith("*" + level.number)).ToList();
            Assert.Equal(wrongs, log.Where(a => a.LogType == AnswersType.error).Select(a => a.AnswersName));
            Assert.Contains(log, a => a.LogType == AnswersType.end);
        }
    }
}
