using System.IO;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Levels.ObjectModel;
using LitJson;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's progress, messages and lesson scores, kept by the GameFramework it was built with.</summary>
    public class GameFrameworkTests : EngineTest
    {
        [Fact]
        public void RankMessageReachesTheRankListOnceAndNotAfterItIsGone()
        {
            using (WebHost web = new WebHost { Answer = "{\"code\":\"0\"}" })
            {
                // lC_PlayerRankDataMgr listens from Awake and fetches the ranking for each message.
                GameObject ranks = new GameObject("lC_PlayerRankDataMgr");
                ranks.AddComponent<lC_PlayerRankDataMgr>();
                MM_Messager.Instance.TriggerMessage(new Msg_GetRankData());
                Loop.Run(1f);
                Assert.Single(web.Requests);

                // OnDestroy removes the listener (RomoveListener): a destroyed list that still
                // listened would fail to start its fetch and log an error.
                UnityEngine.Object.Destroy(ranks);
                Loop.Step();
                int errors = 0;
                Application.LogCallback count = (text, stack, type) => errors += type == LogType.Error || type == LogType.Exception ? 1 : 0;
                Application.logMessageReceived += count;
                MM_Messager.Instance.TriggerMessage(new Msg_GetRankData());
                Loop.Run(1f);
                Application.logMessageReceived -= count;
                Assert.Equal(0, errors);
                Assert.Single(web.Requests);
            }
        }

        [Fact]
        public void LessonGameOverKeepsTheScoreLessTheWrongAnswersAndUnlocksTheNextLevel()
        {
            Course.Open();
            Level level = GameManager.Instance.Levels.Selected;
            LevelManager lesson = LevelManager.Instance;

            // As the parts call it: each wrong answer, then the game over at the end.
            lesson.GetWrong("拖动摆放错误");
            lesson.GetWrong("拖动摆放错误");
            lesson.GameOver();
            GameHelper.ProcessCurrentLevelComplete(false);

            Assert.Equal(Course.ScoreTarget - 2, level.HighScore);
            Assert.Equal(1, level.StarsWon);
            Assert.True(GameManager.Instance.Levels.GetNextItem().IsUnlocked);
            // Both wrong answers are in the game's answers log.
            JsonData log = JsonMapper.ToObject(File.ReadAllText(Application.persistentDataPath + "/AnswersLog0.1"));
            Assert.Equal(2, log["allAnswersDatas"].Count);
        }

        [Fact]
        public void SignOutWithoutAUserUploadsNothingAndKeepsTheProgress()
        {
            using (WebHost web = new WebHost { Answer = "{\"code\":\"200\"}" })
            {
                CustomWorld world = Course.Open();
                world.Report_State = Part_State.Finish;

                // No UID: UploadData sends nothing and answers false, so nothing is cleared.
                SingleFrameworkWithPrefab<TC_Setting>.Instance.ClearUserData();
                Loop.Run(1f);

                Assert.Empty(web.Requests);
                Assert.True(File.Exists(Global.filePath));
                Assert.Equal(Part_State.Finish, world.Report_State);
                Assert.Contains(ShowTip.Inst.GetComponentsInChildren<Text>(true), t => t.text == "退出失败!");
            }
        }
    }

    /// <summary>A teacher's course as the server sends it, opened as DataManager.InitGameData opens it.</summary>
    static class Course
    {
        public const int ScoreTarget = 3;

        // lecture_data.world_data and .levels of one lesson: world 3 with two scored levels.
        const string WorldData = "{\"id\":17,\"name\":\"认识数字\",\"price_id\":\"1\",\"price\":1,\"number\":3,\"card_inherit\":0,\"prefix\":\"W\"}";
        const string Levels = "[{\"number\":301,\"levelname\":\"数一数\",\"leveltype\":0,\"scoretarget\":3,\"firstscenename\":\"Canvas_Part6_monster_2\",\"nextscenename\":\"Canvas_Part6_monster_2\"},"
            + "{\"number\":302,\"levelname\":\"摆一摆\",\"leveltype\":0,\"scoretarget\":3,\"firstscenename\":\"Canvas_Part6_monster_2\",\"nextscenename\":\"Canvas_Part6_monster_2\"}]";

        /// <summary>The game's worlds built from the course, without loading its MainParts scene; returns the course's world.</summary>
        public static CustomWorld Open()
        {
            // Kept across scenes, as TC_Launch keeps them.
            MM_Messager.Instance.ManualInitialization(true);
            DataManager data = DataManager.Instance;
            data.ManualInitialization(true);
            data.curr_worldnum = 3;
            data.currworlddata = JsonMapper.ToObject(WorldData);
            data.curralllevel = JsonMapper.ToObject(Levels);
            GameManager.Instance.InitWorldAndLevel();
            return (CustomWorld)GameManager.Instance.Worlds.Selected;
        }
    }
}
