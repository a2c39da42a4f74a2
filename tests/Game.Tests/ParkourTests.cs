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
    }
}
