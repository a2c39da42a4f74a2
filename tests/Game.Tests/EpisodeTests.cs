using System.Collections.Generic;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The student's episodes: the map MMWorld, an episode's parts in MainParts and its lessons.</summary>
    public class EpisodeTests : ServerTest
    {
        /// <summary>The object at a path under the episode's parts page (shown or not).</summary>
        static GameObject Part(string path)
        {
            return Object.FindObjectOfType<PartsPager>().transform.Find(path).gameObject;
        }

        static string Shown(GameObject go)
        {
            return go.GetComponent<Text>().text;
        }

        [Fact]
        public void TheMapOpensAnEpisodeWithItsEnergyAndReport()
        {
            LogInStudent();
            OpenClass();
            OpenEpisode(1);
            Assert.Equal("森林里的数字", Shown(GameObject.Find("Canvas/OnePartsPager(Clone)/top/Text_Title")));
            Assert.Equal("<color=#FDD074FF>0</color>/3", Shown(Part("PartsPage/Cell2/LevelEnergy/Text_AllLvEnergy")));

            // The server's report of episode 1, not finished yet: the report's panel for that.
            Assert.True(Loop.RunUntil(() => Shown(Part("Image_BG/BaoGao3/Text_Content")).Contains("80%"), 10f), "the report did not come");
            Assert.True(Pointer.Click(Part("PartsPage/BG1/btn_r")));
            Assert.True(Part("Image_BG/BaoGao1").activeSelf);
            Assert.True(Pointer.Click(Part("PartsPage/BG1/btn_e")));
            Assert.True(Part("Image_BG/LianXi1").activeSelf);

            Assert.True(Pointer.Click(Part("PartsPage/Cell2/Btn_BackWorlds")));
            WaitForScene("MonsterHouse");
        }

        [Fact]
        public void AnEpisodesFourPartsOpenAsItsLessonsAreDone()
        {
            LogInStudent();
            OpenClass();
            OpenEpisode(1);
            OnePartsPager four = Object.FindObjectOfType<OnePartsPager>();
            Assert.Equal(Part_State.Open, four.AI_State);
            Assert.True(Loop.RunUntil(() => four.learn_count == 3 && four.class_count == 2 && four.speak_len == 1, 10f), "the practice counts did not come");
            Assert.True(Pointer.Click(GameObject.Find(Four + "2")));
            Assert.True(Loop.RunUntil(() => ToastShows("请先完成AI互动课的学习"), 2f), "a closed part did not tell why");

            // Episode 2, played through, with its teach-back uploaded: the report and the book open.
            OpenEpisode(2);
            four = Object.FindObjectOfType<OnePartsPager>();
            Assert.True(Loop.RunUntil(() => four.Voice_speak == "/RecordAudio/100001_2.wav", 10f), "the episode's uploads did not come");
            Assert.Equal(Part_State.Finish, four.AI_State);
            Assert.Equal(Part_State.Finish, four.Teacher_State);
            Assert.Equal(Part_State.Open, four.Report_State);
            Assert.True(Pointer.Click(GameObject.Find(Four + "3")));
            Assert.NotNull(Object.FindObjectOfType<ReportPager>());
        }

        [Fact]
        public void AnEpisodesFirstLessonLoadsOnceItsBundlesAreOnTheDevice()
        {
            LogInStudent();
            OpenClass();
            OpenEpisode(1);
            // Not downloaded: the game says so and goes to the monster house.
            Assert.True(Pointer.Click(GameObject.Find(Four + "1")));
            Title();
            Assert.True(Loop.RunUntil(() => ToastShows("下一集还没有下载,先下载才能看哟!"), 10f), "the missing lesson was not told");
            WaitForScene("MonsterHouse");

            DownloadEpisode(1);
            // The monster house shows its episodes' parts from then on; nothing in the code sets the map's back.
            ToolKit.PartShowType = LevelAbType.普通;

            OpenEpisode(1);
            Assert.True(Pointer.Click(GameObject.Find(Four + "1")));
            Title();
            // The first lesson was opened before: the next one not opened yet.
            Assert.True(Loop.RunUntil(() => SceneManager.GetActiveScene().name == "Canvas_Part2_2", 30f), "the lesson scene did not load");
            Assert.NotNull(Object.FindObjectOfType<Canvas_Part2_2>());
            Assert.Equal(102, GameManager.Instance.Levels.Selected.number);
            Assert.True(((CustomLevel)GameManager.Instance.Levels.Selected).Watched);
        }

        /// <summary>The episode's title before its first lesson; its continue button (a listener in the missing prefab) goes on.</summary>
        static void Title()
        {
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<WorldNameBroadcastUI>() != null, 10f), "the episode's title did not show");
            Object.FindObjectOfType<WorldNameBroadcastUI>().StartCoroutineDelayedAFrame();
        }
    }
}
