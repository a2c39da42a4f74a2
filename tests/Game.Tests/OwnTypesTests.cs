/*
 * Tests three of the game's own types. CsvParser is tested through two config loaders served by
 * WebHost. The racer's state machine is tested through a PlayerCtrl that PlayerOnTheStartLine
 * builds on placeholder scene objects and registers in ParkourGlobalData. ToolKit.CompareAppV is
 * tested against Global.userInfo.AppV. The racer tests step the frame loop once so the machine
 * enters its first state, then drive it with SetRoleTarget and ChangeState and read the Spine
 * animation on track 0.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's own types that were missing: CsvParser under the config loaders, the QuanenoFSM
    /// machine under the PK racers, the VersionsCompare values of ToolKit.CompareAppV.
    /// </summary>
    public class OwnTypesTests : EngineTest
    {
        // ---- CsvParser: the config tables the game downloads ----

        [Fact]
        public void ABManagerReadsTheContentListWithAQuotedCommaAndAnEmptyNumberInTheirColumns()
        {
            // The host answers file names found in Answers and gives status 404 for anything else.
            using (WebHost host = new WebHost { Status = 404 })
            {
                // Both world rows quote a name that holds a comma. Row 1 leaves AbSize and
                // AbDepend empty.
                host.Answers["ABConfig_LSD.csv"] =
                    "AbId,AbName,AbPath,ABSCIndex,ABSCName,AbPriority,AbVersion,AbLastVersion,AbSize,AbDepend,AbType\n" +
                    "1,world1,world/w1,1,\"第1世界,上\",0,3,0,,,1\n" +
                    "2,level1,world/w1_l1,1,\"第1世界,上\",0,5,0,2048,world/w1,2\n" +
                    "3,hall,ui/hall,0,大厅,0,2,0,512,,0\n";

                ABManager manager = ABManager.Instance;
                Assert.True(Loop.RunUntil(() => manager.ABConfigs.Count == 3, 10f), "the content list was not read");

                // Rows 1 and 2 share ABSCIndex 1, so the one-argument call finds 2 rows while
                // adding the second argument narrows the result to row 1 only.
                AbConfig world = Assert.Single(manager.GetConfigWithWorldNum(1, 1));
                Assert.Equal("world/w1", world.AbPath);
                // The quotes are gone and the comma inside them is kept.
                Assert.Equal("第1世界,上", world.ABSCName);
                // An empty number column reads as 0, and an empty text column reads as "".
                Assert.Equal(0, world.AbSize);
                Assert.Equal("", world.AbDepend);
                Assert.Equal(3, world.AbVersion);
                AbConfig level = manager.GetAbConfigAbPath("world/w1_l1");
                Assert.Equal(2048, level.AbSize);
                Assert.Equal("world/w1", level.AbDepend);
                Assert.Equal(2, level.AbType);
                Assert.Equal(2, manager.GetConfigWithWorldNum(1).Count);
            }
        }

        [Fact]
        public void HeroTableReadsFloatSpeedsFromAnExcelExportWithBomAndCrlf()
        {
            using (WebHost host = new WebHost { Status = 404 })
            {
                // The text starts with a byte-order mark, ends its lines with CR LF, and ends with
                // a blank line. The first header must still match hero_id, and the blank line must
                // add no row, which leaves two configs.
                host.Answers["PackourHeroInfo.csv"] =
                    "\uFEFFhero_id,hero_defaultSpeed,hero_quickSpeed,hero_activeSkillIds,hero_passivitySkillIds\r\n" +
                    "1,4.5,6.25,1001_1002,2001\r\n" +
                    "2,5,,,2001_2002\r\n" +
                    "\r\n";

                ParkourCsv_HeroInfo heroes = SingleFramework<ParkourCsv_HeroInfo>.Instance;
                Assert.True(Loop.RunUntil(() => heroes.configDics.Count > 0, 10f), "the hero table was not read");

                Assert.Equal(2, heroes.AllConfigs.Count);
                HeroAttribute first = heroes.GetHeroAttributeByID(1);
                Assert.Equal(4.5f, first.hero_defaultSpeed);
                Assert.Equal(6.25f, first.hero_quickSpeed);
                Assert.Equal("1001_1002", first.hero_activeSkillIds);
                Assert.Equal("2001", first.hero_passivitySkillIds);
                HeroAttribute second = heroes.GetHeroAttributeByID(2);
                // An empty float column reads as 0.
                Assert.Equal(0f, second.hero_quickSpeed);
                Assert.Equal("", second.hero_activeSkillIds);
                Assert.Equal("2001_2002", second.hero_passivitySkillIds);
            }
        }

        // ---- The PK racer's state machine, as PlayerCtrl drives it ----

        /// <summary>
        /// The race scene's managers on placeholders (as the scene table puts them), and the player's
        /// racer built as Parkour_SceneManager.InitRoleInfo builds it.
        /// </summary>
        static PlayerCtrl PlayerOnTheStartLine(float speed)
        {
            // The PK hall makes the players' saved data before any race.
            new LC_PersistentData();
            GameObject scene = Placeholders.Create("Parkour_SceneManager");
            for (int lane = 0; lane < 4; lane++)
                scene.transform.Find("Game2D/Paths/Path" + lane);
            Parkour_SceneManager manager = scene.AddComponent<Parkour_SceneManager>();
            // Its Start reads the room and the downloaded tables to lay the race: not part of these tests.
            manager.enabled = false;
            Placeholders.Create("Parkour_UIManager").AddComponent<Parkour_UIManager>();

            Model_Hero hero = new Model_Hero
            {
                hero_id = "1",
                hero_name = "Player",
                hero_sex = Sex_Type.Boy,
                hero_character = 5,
                hero_pathIndex = 3,
                hero_Type = HeroType.Player,
                hero_attribute = new HeroAttribute
                {
                    hero_id = 5,
                    hero_defaultSpeed = speed,
                    hero_quickSpeed = speed * 1.5f,
                    hero_activeSkillIds = "",
                    hero_passivitySkillIds = ""
                }
            };
            // The clip is picked by sex and character number, so this hero uses
            // LoadRolePool/Boy/5.
            GameObject charClip = scene.transform.Find("Game2D/LoadRolePool/" + hero.hero_sex + "/" + hero.hero_character).gameObject;
            GameObject charClipObj = Object.Instantiate(charClip);
            charClipObj.transform.SetParent(scene.transform.Find("Game2D/Roles"));
            PlayerCtrl player = charClipObj.AddComponent<PlayerCtrl>();
            // The global player is set before InitInfo runs.
            ParkourGlobalData.nowPlayerCtrl = player;
            // The 3 passed here is the same path index as hero_pathIndex.
            player.InitInfo(3, hero);
            player.CreatePath(ParkourGlobalData.initialCubeCount, false);
            player.SetRoleTransPos(0);
            // The racer joins the list of racers for the race.
            ParkourGlobalData.list_parkourRole.Add(player);
            return player;
        }

        static string Animation(PlayerCtrl player)
        {
            // This reads the name of the animation playing on Spine track 0.
            return player.RoleSkeletonAnim.state.GetCurrent(0).Animation.Name;
        }

        [Fact]
        public void RacerGoesFromIdleToRunToVictoryAndCheersAfterTheFinishRun()
        {
            PlayerCtrl player = PlayerOnTheStartLine(4f);
            // One frame lets the machine enter its starting state.
            Loop.Step();
            Assert.IsType<PlayerIdleState>(player.playerFSM.CurrentState);
            Assert.Equal("idle-yubeipao", Animation(player));

            // The entrance run (Parkour_SceneManager.RoleRunAnim).
            player.SetRoleTarget(ParkourGlobalData.pathBeginCount);
            player.ChangeState(RoleStateType.run);
            Assert.IsType<PlayerRunState>(player.playerFSM.CurrentState);
            Assert.Equal(RoleStateType.run, player.RoleState);
            Assert.Equal("run", Animation(player));

            player.ChangeState(RoleStateType.victory);
            Assert.IsType<PlayerVictoryState>(player.playerFSM.CurrentState);
            Assert.True(player.IsSuccess);
            Assert.Equal("run-qingkuai", Animation(player));
            // After 1.6 s the cheering run has played and idle-win follows, while the state is
            // still victory.
            Loop.Run(1.6f);
            Assert.Equal("idle-win", Animation(player));
            Assert.IsType<PlayerVictoryState>(player.playerFSM.CurrentState);
        }

        [Fact]
        public void EntranceRunStopsIdleOnTheMarkBeforeTheRaceStarts()
        {
            PlayerCtrl player = PlayerOnTheStartLine(4f);
            Loop.Step();
            player.SetRoleTarget(ParkourGlobalData.pathBeginCount);
            player.ChangeState(RoleStateType.run);

            Assert.True(Loop.RunUntil(() => player.playerFSM.CurrentState is PlayerIdleState, 5f), "the racer did not stop");
            // pathBeginCount is a count, so the last cube before the race is at index
            // pathBeginCount - 1. The racer stops on that cube's centre.
            Assert.Equal(player.List_cubeItem[ParkourGlobalData.pathBeginCount - 1].CenterPosTrans.position, player.transform.position);
            Assert.Equal("idle-yubeipao", Animation(player));
            Assert.Equal(GameStateType.Prepare, ParkourGlobalData.nowGameState);
        }

        [Fact]
        public void RunningWhenTheTimeIsUpEndsInDefeat()
        {
            PlayerCtrl player = PlayerOnTheStartLine(4f);
            Loop.Step();
            // The game is marked over before the run begins, so the next frame turns the run into
            // defeat.
            ParkourGlobalData.nowGameState = GameStateType.Over;
            player.SetRoleTarget(ParkourGlobalData.initialCubeCount);
            player.ChangeState(RoleStateType.run);
            Loop.Step();

            Assert.IsType<PlayerDefeatedState>(player.playerFSM.CurrentState);
            Assert.Equal(RoleStateType.defeated, player.RoleState);
            Assert.False(player.IsSuccess);
        }

        [Fact]
        public void ARacerFasterThanItsDefaultSpeedRunsWithTheSpeedUpAnimation()
        {
            PlayerCtrl player = PlayerOnTheStartLine(4f);
            Loop.Step();
            player.SetRoleTarget(ParkourGlobalData.pathBeginCount);
            // A RunSpeed of 6 is above the default of 4, which picks run-jiasu over run.
            player.RunSpeed = 6f;
            player.ChangeState(RoleStateType.run);

            Assert.Equal("run-jiasu", Animation(player));
        }

        // ---- ToolKit.CompareAppV ----

        [Fact]
        public void CompareAppVOrdersVersionsOfEqualLengthByTheirText()
        {
            // Both sides have five characters, so the comparison is by text. Against 2.4.5, the
            // target 2.3.8 is older, so the app counts as newer, and 2.4.6 makes it older.
            Global.userInfo.AppV = "2.4.5";
            Assert.Equal(VersionsCompare.与目标版本相同, ToolKit.CompareAppV("2.4.5"));
            Assert.Equal(VersionsCompare.比目标版本新, ToolKit.CompareAppV("2.3.8"));
            Assert.Equal(VersionsCompare.比目标版本老, ToolKit.CompareAppV("2.4.6"));
        }

        [Fact]
        public void CompareAppVCountsTheLongerVersionAsNewer()
        {
            Global.userInfo.AppV = "3.00.12";
            // 9.9.9 has 5 characters and 3.00.12 has 7, so the app counts as newer even though 3 <
            // 9. 3.00.120 has 8 characters, so the app counts as older.
            Assert.Equal(VersionsCompare.比目标版本新, ToolKit.CompareAppV("9.9.9"));
            Assert.Equal(VersionsCompare.比目标版本老, ToolKit.CompareAppV("3.00.120"));
        }
    }
}
