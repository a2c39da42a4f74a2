using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The PK race (LC_Hall, Game_Parkour) from the student app's start against the stand-in server.</summary>
    public class ParkourTests : ServerTest
    {
        const string Door0 = "hall/gameScrollViewRoot/ScrollView_LeftToRight/Viewport/Content/0/0";
        const string Continue = "Parkour_UIManager/Canvas_UI/GameOverPanel/Btn_Continue";

        static Transform Hall
        {
            get { return GameObject.Find("Canvas/LC_GameHall").transform; }
        }

        /// <summary>Starts as a guest and enters the hall as the home's button does; waits for the player's PK data.</summary>
        static void EnterHall()
        {
            StartStudentAsGuest();
            GoToHall();
        }

        /// <summary>The console's scene LC_Hall; waits for this hall's PK data (the last hall's stays in statics until then).</summary>
        static void GoToHall()
        {
            LC_PersistentData last = LC_PersistentData.Instance;
            GoToScene("LC_Hall");
            Assert.True(Loop.RunUntil(() => LC_PersistentData.Instance != last && LC_PersistentData.Instance.SelfInfo != null, 20f),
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
            Assert.True(Loop.RunUntil(() => ParkourGlobalData.nowPlayerCtrl != null && ParkourGlobalData.nowGameState == GameStateType.Playing, 40f),
                "the race did not start");
            return ParkourGlobalData.nowPlayerCtrl;
        }

        /// <summary>Starts the app as a player who has done the guides (and is logged in, if registered), before the hall.</summary>
        static void StartReturning(bool registered = false)
        {
            GameFramework.Preferences.PreferencesFactory.SetInt("lc.gd", 10);
            StartStudentAsGuest();
            // A registered player is this guest marked as logged in (the hall's own log-in is tested on its own).
            Global.userInfo.IsRegister = registered;
        }

        /// <summary>Room 0 until the three AIs are in and ready.</summary>
        static void FillRoom()
        {
            Assert.True(Pointer.Click(Hall.Find(Door0).gameObject));
            Assert.True(Loop.RunUntil(() => LC_Room.Inst.sites.All(site => site.IsReady() && !site.IsEmpty()), 20f), "the room did not fill");
            Loop.Run(0.1f);
        }

        /// <summary>A returning player in the hall, in room 0, and on the race's start.</summary>
        static PlayerCtrl StartRace(bool registered = false)
        {
            StartReturning(registered);
            GoToHall();
            FillRoom();
            Assert.True(Pointer.Click(Room.Find("btn_begin").gameObject));
            return WaitForRace();
        }

        /// <summary>The race's end panel's button: the result's first panel.</summary>
        static Transform ToResult()
        {
            Assert.True(Pointer.Click(GameObject.Find(Continue)));
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LC_RankRoom(Clone)/panel1") != null, 10f), "no result");
            return GameObject.Find("Canvas/LC_RankRoom(Clone)/panel1").transform;
        }

        static bool Loaded(string scene)
        {
            return UnityEngine.SceneManagement.SceneManager.GetSceneByName(scene).isLoaded;
        }

        /// <summary>Types the digits on the race's keypad (or on the guide's panel, where the guide moves a key).</summary>
        static void Type(string digits)
        {
            foreach (char d in digits)
            {
                Transform key = Child(Parkour_UIManager.Instance.NumKeyBoardTrans, d.ToString())
                    ?? Child(GameObject.Find("NewPlayerGuide/Canvas_GuideUI/GuidePanel").transform, d.ToString());
                Assert.True(Pointer.Click(key.gameObject), "key " + d);
            }
        }

        /// <summary>Posts to the stand-in server as the game does (its user_id in the body).</summary>
        void ServerPost(string path, string json)
        {
            using (HttpClient client = new HttpClient())
                Assert.Contains("\"code\":200", client.PostAsync(Server.Urls.First() + path, new StringContent(json)).GetAwaiter().GetResult()
                    .Content.ReadAsStringAsync().GetAwaiter().GetResult());
        }

        /// <summary>Records the answers of the share SDK before the page that set the handler gets them.</summary>
        static System.Collections.Generic.List<cn.sharesdk.unity3d.ResponseState> WatchShares()
        {
            var answers = new System.Collections.Generic.List<cn.sharesdk.unity3d.ResponseState>();
            cn.sharesdk.unity3d.ShareSDK.EventHandler page = Global.shareSDK.shareHandler;
            Global.shareSDK.shareHandler = (id, state, platform, data) =>
            {
                answers.Add(state);
                page(id, state, platform, data);
            };
            return answers;
        }

        /// <summary>What the stand-in server answers the game's GET on that path (its data).</summary>
        JsonNode ServerData(string path)
        {
            using (HttpClient client = new HttpClient())
                return JsonNode.Parse(client.GetStringAsync(Server.Urls.First() + path).GetAwaiter().GetResult())["data"];
        }

        /// <summary>The player's PK record as the server keeps it.</summary>
        JsonNode Record()
        {
            return ServerData("/api/parkour/parkour_user_info/?user_id=" + Global.userInfo.UID);
        }

        /// <summary>Answers every question and every AI's puzzle until the race's end panel offers to go on.</summary>
        static void Win(PlayerCtrl player)
        {
            for (int i = 0; i < 600 && GameObject.Find(Continue) == null; i++)
            {
                if (!player.IsCompleteAllQuestion || player.list_OtherTextMeshs?.Count > 0)
                    Type(Answer(player));
                Loop.Run(0.2f);
            }
            Assert.True(GameObject.Find(Continue) != null, "the race did not end");
        }

        /// <summary>
        /// The digits that answer what the keypad serves: an AI's puzzle in progress (its open boxes, whose cells are
        /// named by their values) or else the race's question.
        /// </summary>
        static string Answer(PlayerCtrl player)
        {
            if (player.list_OtherTextMeshs != null && player.list_OtherTextMeshs.Count > 0)
                return string.Concat(player.list_OtherTextMeshs.Select(box => box.transform.parent.parent.name));
            return string.Concat(player.NowQuestionInfo.list_strAns);
        }

        /// <summary>The answer with its first digit wrong.</summary>
        static string Wrong(string answer)
        {
            return ((answer[0] - '0' + 1) % 10).ToString() + answer.Substring(1);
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
            Assert.Equal("1001_1002_1003", SingleFramework<ParkourCsv_HeroInfo>.Instance.GetHeroAttributeByID(1).hero_activeSkillIds);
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

            // Leave the race, the room and the hall by their back buttons, then come into the hall again.
            Assert.True(Pointer.Click(GameObject.Find("Parkour_UIManager/Canvas_UI/BtnBack")));
            Assert.True(Pointer.Click(GameObject.Find("Parkour_UIManager/Canvas_UI/Return_panple/dialog/yes")));
            Assert.True(Loop.RunUntil(() => !Loaded("Game_Parkour"), 5f), "the race stayed");
            Assert.True(Pointer.Click(Room.Find("btn_back").gameObject));
            Assert.True(Pointer.Click(Hall.Find("hall/btn_back").gameObject));
            Assert.True(Loop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainPage", 20f));
            GoToHall();
            Loop.Run(2f);
            Assert.Null(GameObject.Find("Canvas/LC_Guide(Clone)"));
        }

        [Fact]
        public void ARoomSeatsThePlayerAndThreeAIsAndItsBeginButtonLoadsTheRaceBesideTheHall()
        {
            StartReturning();
            GoToHall();
            // The AIs come in one by one and get ready; then the begin button begins.
            FillRoom();
            Assert.Equal("小白训练场", TextAt(Room, "title"));
            Assert.Equal("小学童", TextAt(Room.Find("sites/0/ready"), "name"));
            Assert.All(LC_Room.Inst.sites.Skip(1), site => Assert.StartsWith("AI_", site.player_info.id));
            Assert.True(Room.Find("btn_begin/Begin").gameObject.activeSelf);
            Assert.True(Pointer.Click(Room.Find("btn_begin").gameObject));

            Assert.True(Loop.RunUntil(() => Loaded("Game_Parkour"), 20f), "the race was not loaded");
            Assert.Equal("LC_Hall", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(4, Object.FindObjectsOfType<LC_LoadItem>().Length);
            WaitForRace();
            Assert.Equal(4, ParkourGlobalData.list_parkourRole.Count);
        }

        [Fact]
        public void TheRaceRunsOnTheKeypadsAnswersAndTheSkillsUntilARunnerReachesTheEnd()
        {
            PlayerCtrl player = StartRace();
            // Room 0's first progress asks sums within ten, with the sum left open on the player's lane.
            Assert.Matches(@"^\d\+\d=\d$", player.NowQuestionInfo.str_question);
            Assert.Equal("?", Assert.Single(player.List_AnsText).text);

            // A right answer sends the player on to the next question, faster.
            int target = player.RoleTarCubeIndex;
            Type(Answer(player));
            Assert.True(player.RoleTarCubeIndex > target);
            Assert.True(player.RunSpeed > player.Hero.hero_attribute.hero_defaultSpeed);
            // The AI runners answer and run on their own.
            int[] aiTargets = ParkourGlobalData.list_parkourRole.Take(3).Select(r => r.RoleTarCubeIndex).ToArray();
            Loop.Run(8f);
            Assert.All(Enumerable.Range(0, 3), i => Assert.True(ParkourGlobalData.list_parkourRole[i].RoleTarCubeIndex > aiTargets[i]));

            // Two more right answers give the energy for the speed shield (1002): the skill button doubles the speed.
            Type(Answer(player));
            Type(Answer(player));
            Transform shield = Parkour_UIManager.Instance.List_SkillsTrans[player.List_ActiveSkill.FindIndex(s => s.ModelSkill.sk_ID == 1002)];
            Assert.True(Loop.RunUntil(() => player.RoleState != RoleStateType.jump, 5f));
            Assert.True(Pointer.Click(shield.Find("But_one").gameObject));
            Assert.Equal(2 * player.Hero.hero_attribute.hero_defaultSpeed, player.RunSpeed);
            // Its cool-down lasts the skill table's seconds of race time.
            Parkour_Skill shieldSkill = player.List_ActiveSkill.First(s => s.ModelSkill.sk_ID == 1002);
            Assert.True(shieldSkill.IsCD);
            Loop.Run(shieldSkill.ModelSkill.sk_CD + 0.5f);
            Assert.False(shieldSkill.IsCD);

            // The player answers every question and wins; the race ends with the victory panel.
            Win(player);
            Assert.True(player.IsSuccess);
            Assert.NotNull(GameObject.Find("Parkour_UIManager/Canvas_UI/GameOverPanel/Victory"));
        }

        [Fact]
        public void AWrongAnswerLeavesThePlayerWhereItWasAndAsksAgain()
        {
            PlayerCtrl player = StartRace();
            string answer = Answer(player);
            int target = player.RoleTarCubeIndex;

            Type(Wrong(answer));
            Assert.Equal(target, player.RoleTarCubeIndex);
            Assert.Equal(1, ParkourGlobalData.dics_StatisticalQuestionData[player.NowQuestionInfo.questionBankID].errorCount);
            Loop.Run(1.2f);
            Assert.All(player.List_AnsText, t => Assert.Equal("?", t.text));
            Type(answer);
            Assert.True(player.RoleTarCubeIndex > target);
        }

        [Fact]
        public void AnAIRunnerReachingTheEndFirstLosesThePlayerTheRace()
        {
            PlayerCtrl player = StartRace();

            Assert.True(Loop.RunUntil(() => GameObject.Find(Continue) != null, 180f), "the race did not end");
            Assert.Contains(ParkourGlobalData.list_parkourRole, r => r.Hero.hero_Type == HeroType.AI && r.IsSuccess);
            Assert.False(player.IsSuccess);
            Assert.NotNull(GameObject.Find("Parkour_UIManager/Canvas_UI/GameOverPanel/Defeated"));
        }

        [Fact]
        public void TheFirstRaceTeachesTheKeypadThenASkill()
        {
            EnterHall();
            PassHallGuide();
            PlayerCtrl player = WaitForRace();

            // Step 1 pauses the race and lifts the answer's key onto the guide; answering goes on.
            Assert.True(Loop.RunUntil(() => NewPlayerGuide.Instance.IsGuideing, 5f), "the keypad was not taught");
            Assert.Equal(0f, Time.timeScale);
            Assert.NotNull(GameObject.Find("NewPlayerGuide/Canvas_GuideUI/GuidePanel/" + Answer(player)));
            Type(Answer(player));
            Assert.Equal(2, LC_PersistentData.Instance.Guide);
            Assert.Equal(1f, Time.timeScale);

            // Step 2 comes when a skill is ready, and ends with its use.
            for (int i = 0; i < 5 && !NewPlayerGuide.Instance.IsGuideing; i++)
            {
                Type(Answer(player));
                Loop.Run(0.5f);
            }
            Assert.True(NewPlayerGuide.Instance.IsGuideing, "no skill was taught");
            Transform skill = GameObject.Find("NewPlayerGuide/Canvas_GuideUI/GuidePanel").transform.GetChild(0);
            Assert.True(Pointer.Click(skill.Find("But_one").gameObject));
            Assert.Equal(10, LC_PersistentData.Instance.Guide);
            Assert.False(NewPlayerGuide.Instance.IsGuideing);
        }

        [Fact]
        public void AWinsResultShowsThePlacesKeepsTheTimeAndEarnsEnergyThenGoesBackToTheRoom()
        {
            PlayerCtrl player = StartRace();
            Win(player);
            Transform panel = ToResult();
            Assert.False(Loaded("Game_Parkour"));
            string time = TextAt(panel, "t_time");
            Assert.Matches(@"^\d+秒$", time);
            Assert.Equal("+20", TextAt(panel, "t_energy"));
            // The places, first to fourth, with the player among them.
            Assert.Contains("小学童", Enumerable.Range(0, 4).Select(i => TextAt(panel.Find("sites/" + i), "name")));
            // The server kept the time as room 0's best and added the win's energy.
            Assert.True(Loop.RunUntil(() => Global.totalScore == 20, 10f), "the energy was not added");
            Assert.Equal(double.Parse(time.TrimEnd('秒')), (double)Record()["best_results"][0]);
            Assert.Equal(20, (int)ServerData("/energy_grade?user_id=" + Global.userInfo.UID)["energy"]);

            // Go on: the level and its new star, then back to the room.
            Assert.True(Pointer.Click(panel.Find("btn_goto").gameObject));
            Transform levels = GameObject.Find("Canvas/LC_RankRoom(Clone)/panel2").transform;
            Assert.True(Loop.RunUntil(() => levels.Find("btn_goto").gameObject.activeSelf, 10f));
            Assert.Equal(1, LC_GameHall.Inst.selfLevelItem.starCount);
            Assert.Equal(1, (int)Record()["stars"]);
            Assert.True(Pointer.Click(levels.Find("btn_goto").gameObject));
            Assert.Null(GameObject.Find("Canvas/LC_RankRoom(Clone)/panel2"));
            Assert.True(Room.gameObject.activeInHierarchy);
        }

        [Fact]
        public void TheRankListPlacesTheRegisteredPlayerOnceTheServerHasItsResult()
        {
            PlayerCtrl player = StartRace(true);
            Assert.Equal("未上榜", lC_PlayerRankDataMgr.Get.SelfRank);
            Win(player);
            ToResult();

            GoToHall();
            Assert.True(Loop.RunUntil(() => lC_PlayerRankDataMgr.Get.TotalItemCount == 3, 10f), "the rank list did not take the result");
            // Behind 小明 (level 6) and 小红 (level 2): level 0 with its first star.
            Assert.Equal("第3名", lC_PlayerRankDataMgr.Get.SelfRank);
            Assert.Equal(Global.userInfo.UID, lC_PlayerRankDataMgr.Get.GetItemDataByIndex(2).playerInfo.id);
            Assert.Equal(1, lC_PlayerRankDataMgr.Get.GetItemDataByIndex(2).playerInfo.starCount);
            Assert.Equal("第3名", TextAt(GameObject.Find("Canvas/LC_Players(Clone)").transform, "m_txt_selfRank"));
        }

        [Fact]
        public void ARunnerIsUnlockedWithEnergySharedAndChosenAndTooLittleEnergyIsTold()
        {
            StartReturning();
            // A player that has come far: level 6 (达人 and up) and 2000 energy, as the server keeps them.
            ServerPost("/api/parkour/parkour_user_info_update", "{\"user_id\":\"" + Global.userInfo.UID + "\",\"level_num\":6}");
            ServerPost("/v2_revision/add_used", "{\"user_id\":\"" + Global.userInfo.UID + "\",\"number\":2000,\"source\":\"packour_win\"}");
            GoToHall();
            Assert.True(Loop.RunUntil(() => Global.totalScore == 2000, 10f));
            Assert.True(Pointer.Click(Hall.Find(Door0).gameObject));
            Assert.True(Pointer.Click(Room.Find("sites/0/ready/btn_ChangeCharacter").gameObject));
            Transform select = GameObject.Find("Canvas/LC_SelectCharacter(Clone)").transform;
            Transform runners = select.Find("gameScrollViewRoot/ScrollView_LeftToRight/Viewport/Content");
            // Runner 1's second skill (2001): one press shows its tip (kept beside the last runner).
            Assert.True(Pointer.Click(runners.Find("0/item/skills/2001").gameObject));
            Assert.True(runners.Find("4/LC_Tip").gameObject.activeSelf);
            Assert.Equal("连续答对越跑越快", runners.Find("4/LC_Tip/Text").GetComponent<Text>().text);

            // Runner 3 (the third, 1500): the buy panel, then the energy goes and the runner is the player's.
            Assert.True(Pointer.Click(runners.Find("2/item/btns/2").gameObject));
            Assert.Equal("1500", TextAt(select.Find("buyPanel"), "txt_energy"));
            Assert.True(Pointer.Click(select.Find("buyPanel/btn_buy").gameObject));
            Assert.True(Loop.RunUntil(() => LC_PersistentData.Instance.GetCharcterUnlock(2), 10f), "the runner was not unlocked");
            Assert.Equal(500, Global.totalScore);
            Assert.Equal(500, (int)ServerData("/energy_grade?user_id=" + Global.userInfo.UID)["energy"]);
            Assert.True(Loop.RunUntil(() => Record()["roles"].AsArray().Count == 2, 10f));

            // Its card goes up to Qiniu and out through the share SDK.
            var shares = WatchShares();
            Assert.True(Pointer.Click(select.Find("buyPanel/btn_shareQ").gameObject));
            Assert.True(Loop.RunUntil(() => shares.Count == 1, 10f), "the card was not shared");
            Assert.Equal(cn.sharesdk.unity3d.ResponseState.Success, shares[0]);

            // Chosen, and kept as the current runner when leaving the choice.
            Assert.True(Pointer.Click(runners.Find("2/item/btns/1").gameObject));
            Assert.Equal(2, LC_PersistentData.Instance.SelfInfo.character);
            Assert.True(Pointer.Click(select.Find("btn_back").gameObject));
            Assert.True(Loop.RunUntil(() => (int)Record()["current_role"] == 3, 10f));

            // Runner 4 costs 3000: the game says the energy is too little.
            Assert.True(Pointer.Click(Room.Find("sites/0/ready/btn_ChangeCharacter").gameObject));
            Assert.True(Pointer.Click(runners.Find("3/item/btns/2").gameObject));
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LC_ShowTip(Clone)/panel/txt_tip")?.GetComponent<Text>().text == "魔数能量不足哦~", 5f));
            Assert.False(LC_PersistentData.Instance.GetCharcterUnlock(3));
        }

        [Fact]
        public void ALevelOfAnotherModeChosenInTheRoomIsRacedAtItsFirstDifficulty()
        {
            StartReturning();
            // Room 0's two 基础关 levels done: its 挑战关 level is open, the second level chosen.
            ServerPost("/api/parkour/best_result_upload", "{\"user_id\":\"" + Global.userInfo.UID + "\",\"stage\":0,\"progress\":2,\"current_progress\":1}");
            GoToHall();
            Assert.True(Pointer.Click(Hall.Find(Door0).gameObject));
            LC_ProgressListItem level = null;
            Assert.True(Loop.RunUntil(() => (level = Object.FindObjectsOfType<LC_ProgressListItem>().FirstOrDefault(i => i.dataId == 2)) != null, 10f), "the levels did not show");
            Assert.True(Pointer.Click(level.transform.GetChild(0).gameObject));
            Assert.Equal(2, LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress());
            Assert.Equal(1, LC_PersistentData.Instance.RoomProgressManager.GetAILevel());
        }

        [Fact]
        public void AResultAndTheLevelAreSharedAsCardsThroughQiniuAndTheShareSDK()
        {
            PlayerCtrl player = StartRace();
            Win(player);
            ToResult();

            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_RankRoom(Clone)/panel1/btn_share")));
            // The share card shows the player's place.
            Assert.NotNull(GameObject.Find("Canvas/LC_Share(Clone)/share_rank/rank/" + (player.NowRank - 1)));
            var shares = WatchShares();
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Share(Clone)/btn_shareWeChat")));
            Assert.True(Loop.RunUntil(() => shares.Count == 1, 10f), "the result was not shared");
            Assert.Equal(cn.sharesdk.unity3d.ResponseState.Success, shares[0]);

            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_RankRoom(Clone)/panel1/btn_goto")));
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LC_RankRoom(Clone)/panel2/btn_share") != null, 10f));
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_RankRoom(Clone)/panel2/btn_share")));
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Share(Clone)/btn_shareQ")));
            Assert.True(Loop.RunUntil(() => shares.Count == 2, 10f), "the level was not shared");
            Assert.Equal(cn.sharesdk.unity3d.ResponseState.Success, shares[1]);
        }

        [Fact]
        public void TheInviteShowsAQRCodeOfTheInviteLinkAndSharesItAndAnInviterOrARankedPlayerShowsTheirCard()
        {
            // The invite link's arrival (the missing native part) names the inviter before the first entry.
            StartStudentAsGuest();
            Global.InvieUid = "100001";
            GoToHall();
            Transform inviter = GameObject.Find("Canvas/LC_InviePanel(Clone)").transform.GetChild(0);
            Assert.Equal("小明", TextAt(inviter, "name"));
            Assert.Equal(6, inviter.Find("levelItem").GetComponent<LC_LevelItem>().Level);
            Loop.Run(0.6f);
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_InviePanel(Clone)")));
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LC_Guide(Clone)") != null, 5f), "the guide did not follow");

            // A ranked player's head opens their card.
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/LC_Players(Clone)/mLoopListView/Content/ItemPrefab1(Clone)/headIcon/mask") != null, 10f));
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Players(Clone)/mLoopListView/Content/ItemPrefab1(Clone)/headIcon/mask")));
            Assert.Equal("小明", TextAt(GameObject.Find("Canvas/LC_Players(Clone)").transform, "m_txt_name"));

            // The invite: a QR code of the player's invite link, shared as a web page.
            Assert.True(Pointer.Click(Hall.Find("hall/btn_invite").gameObject));
            Texture2D code = (Texture2D)GameObject.Find("Canvas/LC_Invite(Clone)").GetComponentInChildren<RawImage>().texture;
            byte[] gray = code.GetPixels(0, 0, code.width, code.height).Select(c => (byte)(c.g * 255)).ToArray();
            var read = new ZXing.QrCode.QRCodeReader().decode(new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(
                new ZXing.RGBLuminanceSource(gray, code.width, code.height, ZXing.RGBLuminanceSource.BitmapFormat.Gray8))));
            Assert.Equal("http://wap.mathgame.example/activity/gameshare?uid=" + Global.userInfo.UID, read.Text);
            var shares = WatchShares();
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_Invite(Clone)/btn_shareWeChat")));
            Assert.True(Loop.RunUntil(() => shares.Count == 1, 10f), "the invite was not shared");
            Assert.Equal(cn.sharesdk.unity3d.ResponseState.Success, shares[0]);
        }

        [Fact]
        public void ARegisteredPlayerSetsNameSexAndAPhotoAsHeadIcon()
        {
            StartReturning(true);
            GoToHall();
            Assert.True(Pointer.Click(Hall.Find("hall/userinfo").gameObject));
            Transform form = GameObject.Find("Canvas/LC_ChangeName(Clone)").transform;
            Transform setting = form.Find("LC_Setting");

            Assert.True(Pointer.Type(setting.Find("InputField_name").gameObject, "乐乐"));
            Assert.True(Pointer.Click(setting.Find("btn_girl").gameObject));
            // The head: the camera, after the game's own ask for the permission; the photo is cut square and goes up.
            Assert.True(Pointer.Click(setting.Find("btn_head").gameObject));
            Assert.True(Pointer.Click(form.Find("get_photo/btn_1").gameObject));
            Loop.Run(0.1f);
            Assert.True(Pointer.Click(GameObject.Find("Canvas/LC_ChangeName(Clone)/requestUserAuthorization/requestUserAuthorization/btn_Apply")));
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/CutTextureTool(Clone)/Btn_Sure") != null, 5f), "no photo to cut");
            Assert.True(Pointer.Click(GameObject.Find("Canvas/CutTextureTool(Clone)/Btn_Sure")));
            Assert.True(Loop.RunUntil(() => (setting.Find("headIcon/mask/icon").GetComponent<RawImage>().texture as Texture2D)?.width == 240, 10f), "the photo did not come back");

            Assert.True(Pointer.Click(setting.Find("btn_save").gameObject));
            Assert.True(Loop.RunUntil(() => TextAt(Hall.Find("hall/userinfo"), "name") == "乐乐", 10f), "the name was not saved");
            JsonNode record = Record();
            Assert.Equal("乐乐", (string)record["baby_info"]["baby_name"]);
            Assert.Equal(1, (int)record["role_gender"]);
            string icon = (string)record["baby_info"]["user_icon_image"];
            Assert.StartsWith("/usericon/", icon);
            using (HttpClient client = new HttpClient())
                Assert.Equal(0xFF, client.GetByteArrayAsync(Server.Urls.First() + icon).GetAwaiter().GetResult()[0]);
        }

        [Fact]
        public void TheBackButtonLeavesTheHallForTheHome()
        {
            StartReturning();
            GoToHall();
            Assert.True(Pointer.Click(Hall.Find("hall/btn_back").gameObject));
            Assert.True(Loop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainPage" && GameObject.Find("WorldsManager") != null, 20f),
                "the home was not reached");
            Assert.Null(GameObject.Find("Canvas/LC_GameHall"));
        }

        [Fact]
        public void AGuestLogsInFromTheHallAndTheHallShowsTheAccountsPKData()
        {
            StartReturning();
            GoToHall();
            Assert.True(Pointer.Click(Hall.Find("hall/userinfo").gameObject));
            Loop.Run(0.1f);
            // LoginPanel names its page LoginPager; the hall's form has no one-key button.
            Transform form = GameObject.Find("Canvas/LoginPager/Tran/LoginPanel").transform;
            Assert.NotNull(GameObject.Find("Canvas/LoginPager").GetComponent<LC_Login>());
            Assert.Null(Child(form, "btn_phone1"));

            Assert.True(Pointer.Type(form.Find("input_phone").gameObject, StudentPhone));
            Assert.True(Pointer.Click(form.Find("btn_getCode").gameObject));
            Assert.True(Loop.RunUntil(() => StandInServer.Program.CodeSentTo(StudentPhone) != null, 10f), "no code was sent");
            // The user reads the texted code after the page's two-second tip.
            Loop.Run(3f);
            Assert.True(Pointer.Type(form.Find("input_code").gameObject, StandInServer.Program.CodeSentTo(StudentPhone)));
            Assert.True(Pointer.Click(form.Find("btn_login").gameObject));

            // The account's PK record: 小明 at level 6, first on the rank list; the rename page follows.
            Assert.True(Loop.RunUntil(() => TextAt(Hall.Find("hall/userinfo"), "name") == "小明", 20f), "the hall did not take the account");
            Assert.True(Global.userInfo.IsRegister);
            Assert.Equal(6, LC_PersistentData.Instance.SelfInfo.level);
            Assert.True(Loop.RunUntil(() => lC_PlayerRankDataMgr.Get.SelfRank == "第1名", 10f));
            Assert.Null(GameObject.Find("Canvas/LoginPager"));
            Assert.NotNull(GameObject.Find("Canvas/LC_ChangeName(Clone)"));
        }

        [Fact]
        public void AnAIsPuzzleTakesTheKeypadUntilItsBoxesAreFilledRightThenTheRaceGoesOn()
        {
            PlayerCtrl player = StartRace();
            // An AI runner casts its puzzle (1003) at the player, as its skill roll does.
            AICtrl ai = (AICtrl)ParkourGlobalData.list_parkourRole[0];
            Parkour_Skill puzzle = ai.List_ActiveSkill.First(skill => skill.ModelSkill.sk_ID == 1003);
            ai.AddEnergy(puzzle.ModelSkill.sk_Cost);
            ai.ReleaseSkill(puzzle, player);
            Assert.True(Loop.RunUntil(() => player.list_OtherTextMeshs?.Count > 0, 5f), "no puzzle came");
            Assert.Equal(RoleStateType.limit, player.RoleState);
            int target = player.RoleTarCubeIndex;
            string answer = Answer(player);

            // A wrong digit empties the boxes again, and the race's question waits.
            Type(Wrong(answer));
            Loop.Run(1.2f);
            Assert.All(player.list_OtherTextMeshs, box => Assert.Equal("", box.text));
            Assert.Equal(target, player.RoleTarCubeIndex);
            Type(answer);
            Assert.True(Loop.RunUntil(() => player.list_OtherTextMeshs == null, 5f), "the puzzle kept the keypad");
            Assert.NotEqual(RoleStateType.limit, player.RoleState);

            Type(Answer(player));
            Assert.True(player.RoleTarCubeIndex > target);
        }
    }
}
