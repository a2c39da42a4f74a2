using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The PK race (LC_Hall, Game_Parkour) from the student app's start against the stand-in server.</summary>
    public class ParkourTests : ServerTest
    {
        static Transform Hall
        {
            get { return GameObject.Find("Canvas/LC_GameHall").transform; }
        }

        /// <summary>Starts as a guest and enters the hall as the home's button does; waits for the player's PK data.</summary>
        static void EnterHall()
        {
            StartStudentAsGuest();
            GoToScene("LC_Hall");
            Assert.True(Loop.RunUntil(() => LC_PersistentData.Instance?.SelfInfo != null && Global.userInfo.UID == LC_PersistentData.Instance.SelfInfo.id, 20f),
                "the hall did not get the player's PK data");
        }

        static Transform Room
        {
            get { return GameObject.Find("Canvas/LC_Room(Clone)/room").transform; }
        }

        /// <summary>Plays the first entry's guide: hello, pick the girl, go; the guide seats the player in room 0.</summary>
        static void PassHallGuide()
        {
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LC_Guide(Clone)/m_btn_enter") != null, 10f), "the guide was not shown");
            Loop.Run(0.5f);
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Guide(Clone)/m_btn_enter")));
            Loop.Run(0.5f);
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Guide(Clone)/m_girl/btn")));
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Guide(Clone)/m_btn_select")));
        }

        /// <summary>Waits for the race scene and the end of its countdown.</summary>
        static PlayerCtrl WaitForRace()
        {
            Assert.True(Loop.RunUntil(() => ParkourGlobalData.nowGameState == GameStateType.Playing, 40f), "the race did not start");
            return ParkourGlobalData.nowPlayerCtrl;
        }

        [Fact]
        public void EnteringTheHallShowsThePlayerTheRankListAndFetchesTheRacesTables()
        {
            EnterHall();

            Assert.Equal("小学童", TextAt(Hall.Find("hall/userinfo"), "name"));
            Assert.Equal(0, LC_PersistentData.Instance.SelfInfo.level);
            Assert.True(LC_PersistentData.Instance.GetCharcterUnlock(0));
            Assert.False(LC_PersistentData.Instance.GetCharcterUnlock(1));
            // The rank list: the players with a kept result, the best first; a guest has no place of its own.
            Assert.True(Loop.RunUntil(() => lC_PlayerRankDataMgr.Get.TotalItemCount == 2, 10f));
            Assert.Equal("小明", lC_PlayerRankDataMgr.Get.GetItemDataByIndex(0).playerInfo.name);
            Assert.Equal("未登录", lC_PlayerRankDataMgr.Get.SelfRank);
            // The race's tables, as the server's Csvs/ have them.
            Assert.Equal(5, SingleFramework<ParkourCsv_HeroInfo>.Instance.configDics.Count);
            Assert.Equal("1001_1002", SingleFramework<ParkourCsv_HeroInfo>.Instance.GetHeroAttributeByID(1).hero_activeSkillIds);
            Assert.Equal(4, SingleFramework<ParkourCsv_SkillInfo>.Instance.configDics.Count);
            Assert.Equal("a+b=c", SingleFramework<ParkourCsv_QuestionBankInfo>.Instance.configDics[1001].Qbank_form);
            Assert.Equal("1001_1002", SingleFramework<ParkourCsv_RankQuestionInfo>.Instance.configDics[1].room_0_QIDs);
            Assert.Equal("3_5", SingleFramework<ParkourCsv_AIInfo>.Instance.GetAIConfigByLevel("1").ansTimeRange);
        }
    
        [Fact]
        public void TheFirstEntryGuidesThePlayerIntoARaceOnce()
        {
            EnterHall();
            PassHallGuide();

            Assert.Equal(1, LC_PersistentData.Instance.Guide);
            Assert.Equal(Sex_Type.Girl, LC_PersistentData.Instance.SelfInfo.sex);
            // The guide's room fills with three AI runners and starts the race by itself.
            WaitForRace();
            Assert.Equal(new[] { "AI", "AI", "AI", "Player" }, ParkourGlobalData.list_parkourRole.Select(r => r.Hero.hero_Type.ToString()));

            GoToScene("LC_Hall");
            Assert.True(Loop.RunUntil(() => LC_PersistentData.Instance.SelfInfo != null, 20f));
            Loop.Run(2f);
            Assert.Null(GameObject.Find("Canvas/LC_Guide(Clone)"));
        }

        [Fact]
        public void ARoomSeatsThePlayerAndThreeAIsAndItsBeginButtonLoadsTheRaceBesideTheHall()
        {
            GameFramework.Preferences.PreferencesFactory.SetInt("lc.gd", 10);
            EnterHall();

            Assert.True(Pointer.Click(Hall.Find("hall/gameScrollViewRoot/ScrollView_LeftToRight/Viewport/Content/0/0").gameObject));
            Assert.Equal("小白训练场", TextAt(Room, "title"));
            Assert.Equal("小学童", TextAt(Room.Find("sites/0/ready"), "name"));
            // The AIs come in one by one and get ready; then the begin button begins.
            Assert.True(Loop.RunUntil(() => LC_Room.Inst.sites.All(site => site.IsReady() && !site.IsEmpty()), 20f), "the room did not fill");
            Assert.All(LC_Room.Inst.sites.Skip(1), site => Assert.StartsWith("AI_", site.player_info.id));
            Loop.Run(0.1f);
            Assert.True(Room.Find("btn_begin/Begin").gameObject.activeSelf);
            Assert.True(Pointer.Click(Room.Find("btn_begin").gameObject));

            Assert.True(Loop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetSceneByName("Game_Parkour").isLoaded, 20f), "the race was not loaded");
            Assert.Equal("LC_Hall", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(4, Object.FindObjectsOfType<LC_LoadItem>().Length);
            WaitForRace();
            Assert.Equal(4, ParkourGlobalData.list_parkourRole.Count);
        }
    }
}
