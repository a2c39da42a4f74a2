/*
 * Logs in account 100001, opens its class and then an episode's part or the monster house, drives
 * each pager by hierarchy paths and checks both the screen and the test server's state. Server
 * state is read back through Post: Uploaded reads one episode's world_info fields and Energy reads
 * the account's energy, so an upload or share is proved by a changed server value, not only by the
 * page. OpenPart taps a part of episode 2, where 2 opens the teach-back, 3 the report and 4 the
 * book exercise. The book tests share OpenBookCamera, GalleryPhoto and ShownPhotos, which count
 * photos by their active slots; the monster tests share MonsterHouse and FinishMonsterLesson,
 * which plays level 301 up to its end panel.
 */
using System.Linq;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// An episode's parts after its lessons (account 100001, episode 2 played through): "I am the teacher", the
    /// report, the book exercise; the monster house, a lesson's end rewards and panel, and a shared card.
    /// </summary>
    public class LessonPartsTests : ServerTest
    {
        static GameObject At(string path)
        {
            // Null when the object is absent, which lets RunUntil wait for a pager or panel to
            // appear.
            return GameObject.Find(path);
        }

        static void Tap(string path)
        {
            // The path is the failure message, so a renamed button is named in the failed assert.
            Assert.True(Pointer.Click(At(path)), path);
        }

        /// <summary>The server's kept uploads of episode 2 (get_course_info's world_info).</summary>
        string Uploaded(string field)
        {
            // The second world_info entry of the first course's first chapter, as the server keeps
            // it; a field that is not a string makes the cast throw.
            return (string)Post("/v2_revision/get_course_info", "{\"user_id\":\"100001\"}")["data"]["course_info"][0]["zhangjie_info"][0]["world_info"][1][field];
        }

        static int Shown(Transform list)
        {
            // Photo slots are kept under the list even when empty, so only the active ones count
            // as shown.
            return list.Cast<Transform>().Count(t => t.gameObject.activeSelf);
        }

        int Energy()
        {
            // Read before and after a share: an earning share raises this by 20.
            return (int)Post("/energy_grade", "{\"user_id\":\"100001\"}")["data"]["energy"];
        }

        static void OpenPart(int item)
        {
            LogInStudent();
            OpenClass();
            OpenEpisode(2);
            // The part's button is tapped after the episode page opens, and two seconds let its
            // pager load before the test goes on.
            Tap(Four + item);
            Loop.Run(2f);
        }

        [Fact]
        public void TheTeachBackIsRecordedForTheTimeAskedReplayedUploadedAndShared()
        {
            OpenPart(2);
            const string T = "Canvas/ImTeacherPager(Clone)/";
            Tap(T + "content/btn_begin");
            // 3.5 s between begin and end shows as a 4S recording.
            Loop.Run(3.5f);
            Tap(T + "content/btn_end");
            Loop.Run(0.5f);
            Assert.Equal("4S", At(T + "content/voice_file").transform.GetChild(0).GetComponent<Text>().text);
            Tap(T + "content/voice_file/1");
            // Checked at once: tapping the recording starts playback in the same step.
            Assert.True(At(T + "audioSource").GetComponent<AudioSource>().isPlaying);

            Tap(T + "content/finish/btn_over");
            // The share panel appears only after the upload has ended, so the server's field can
            // be read right after.
            Assert.True(Loop.RunUntil(() => At(T + "share") != null, 10f), "the upload did not end");
            Assert.Equal("/RecordAudio/100001_2.wav", Uploaded("voice_speak"));
            // Sharing is seen through the game's log line; the share panel is gone afterwards.
            Assert.True(Pointer.Click(At(T + "share/btn_left")) && Logs("分享成功", 10f), "the card was not shared");
            Assert.Null(At(T + "share"));
        }

        [Fact]
        public void TheReportShowsTheCountsAndPointsAndItsFirstShareToMomentsEarnsEnergy()
        {
            // Part 3 is the report.
            OpenPart(3);
            const string R = "Canvas/ReportPager(Clone)/content/";
            // The first knowledge point is polled because the report's data arrives from the
            // server after the pager opens.
            Assert.True(Loop.RunUntil(() => TextAt(At(R + "points").transform, "0") == "比较多少", 10f), "the report did not come");
            // The counts match the server's practice counts for episode 2: three learned, two in
            // class.
            Assert.Equal("3", TextAt(At(R.TrimEnd('/')).transform, "txt_learnCount"));
            Assert.Equal("2", TextAt(At(R.TrimEnd('/')).transform, "txt_classCount"));
            // Only Texts whose parent is a "(Clone)" are taken, so the skill template itself is
            // left out and the list holds one name per skill from the server.
            Assert.Equal(new[] { "比较", "推理", "空间想象" }, At(R + "skills_1").transform.parent.GetComponentsInChildren<Text>()
                .Where(t => t.transform.parent.name.EndsWith("(Clone)")).Select(t => t.text));

            int before = Energy();
            Tap(R + "btn_shareFriend");
            // The first share to Moments adds 20 on the server; Energy is polled because the grant
            // may land after the log line.
            Assert.True(Logs("分享成功", 10f) && Loop.RunUntil(() => Energy() == before + 20, 5f), "the share earned no energy");
            Assert.Equal("晒朋友圈", TextAt(At(R + "btn_shareFriend").transform, "0"));
            // Shared once: the next share earns nothing more.
            Tap(R + "btn_shareFriend");
            Assert.True(Logs("分享成功", 10f));
            Loop.Run(1f);
            // After the second share the test waits a second and the energy is still before + 20,
            // so only one share was paid.
            Assert.Equal(before + 20, Energy());
        }

        [Fact]
        public void TheBookExercisesPhotosFromTheCameraAndGalleryGoUpAndAreShared()
        {
            // Part 4 is the book exercise.
            OpenPart(4);
            const string L = "Canvas/LearnBookPager(Clone)/";
            Tap(L + "content/btn_begin");
            Tap(L + "get_photo/btn_1");
            // The camera asks first.
            Assert.True(Loop.RunUntil(() => At("Canvas/RequestUserAuthorization(Clone)/btn_Apply") != null, 5f));
            // Half a second for the permission dialog before its apply button is tapped.
            Loop.Run(0.5f);
            Tap("Canvas/RequestUserAuthorization(Clone)/btn_Apply");
            Transform photos = At(L + "content/photos").transform;
            // The camera photo is in when the continue button shows and exactly one slot is
            // active.
            Assert.True(Loop.RunUntil(() => At(L + "content/btn_continue") != null && Shown(photos) == 1, 10f), "the photo did not show");
            Tap(L + "content/btn_continue");
            Tap(L + "get_photo/btn_2");
            Assert.True(Loop.RunUntil(() => Shown(photos) == 2, 10f), "the picture did not show");
            // The second slot's image holds the gallery picture's texture.
            Assert.NotNull(At(L + "content/photos/1/0/0").GetComponent<RawImage>().texture);

            Tap(L + "content/btn_over");
            Assert.True(Loop.RunUntil(() => At(L + "share") != null, 10f), "the homework did not go up");
            // exercise_read keeps the uploaded photos as one comma-separated value, one entry per
            // photo: two here.
            Assert.Equal(2, Uploaded("exercise_read").Split(',').Length);
            Assert.True(Pointer.Click(At(L + "share/btn_left")) && Logs("分享成功", 10f), "the card was not shared");
        }

        const string Book = "Canvas/LearnBookPager(Clone)/";
        const string Apply = "Canvas/RequestUserAuthorization(Clone)/btn_Apply";

        /// <summary>The book exercise opened and the camera asked for: its permission dialog shows.</summary>
        static Transform OpenBookCamera()
        {
            // The caller taps Apply itself, so a test can change the hosts between the dialog and
            // the photo.
            OpenPart(4);
            Tap(Book + "content/btn_begin");
            Tap(Book + "get_photo/btn_1");
            Assert.True(Loop.RunUntil(() => At(Apply) != null, 5f));
            // The same half-second settle before Apply as in the single-photo test.
            Loop.Run(0.5f);
            return At(Book + "content/photos").transform;
        }

        /// <summary>One more photo from the gallery; the shown photos then number count.</summary>
        static void GalleryPhoto(Transform photos, string button, int count)
        {
            // button is the page's own button tapped before the gallery one: btn_continue adds to
            // the set, btn_repeat2 starts it again.
            Tap(Book + "content/" + button);
            Tap(Book + "get_photo/btn_2");
            // count is the total of shown photos expected after this one, not the number added.
            Assert.True(Loop.RunUntil(() => Shown(photos) == count, 10f), "the picture did not show");
        }

        /// <summary>The shown photos in the order they were added.</summary>
        static Transform[] ShownPhotos(Transform photos)
        {
            // Active slots in sibling order; child 1 of a slot is what the tests click to delete
            // it, child 0/0 holds its RawImage.
            return photos.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
        }

        [Fact]
        public void TheBookExercisesPhotoAfterADeletionKeepsTheOthersAndAFinishedSetStartsAfresh()
        {
            Transform photos = OpenBookCamera();
            Tap(Apply);
            // The camera photo first, then two from the gallery.
            Assert.True(Loop.RunUntil(() => Shown(photos) == 1, 10f), "the photo did not show");
            GalleryPhoto(photos, "btn_continue", 2);
            GalleryPhoto(photos, "btn_continue", 3);
            // The first of three deleted, then two more: all four go up.
            Assert.True(Pointer.Click(ShownPhotos(photos)[0].GetChild(1).gameObject));
            GalleryPhoto(photos, "btn_continue", 3);
            GalleryPhoto(photos, "btn_continue", 4);
            Tap(Book + "content/btn_over");
            Assert.True(Loop.RunUntil(() => At(Book + "share") != null, 10f), "the homework did not go up");
            // Four distinct entries: the deletion lost none of the kept photos and the later ones
            // repeated none.
            Assert.Equal(4, Uploaded("exercise_read").Split(',').Distinct().Count());

            // Taking again after the four went up starts a fresh set.
            GalleryPhoto(photos, "btn_repeat2", 1);
            GalleryPhoto(photos, "btn_continue", 2);
            // Its first photo deleted, the card is made from the other.
            Transform[] shown = ShownPhotos(photos);
            // The first of the two fresh photos is deleted, so the uploaded value has one entry
            // and no comma.
            Assert.True(Pointer.Click(shown[0].GetChild(1).gameObject));
            Tap(Book + "content/btn_over");
            Assert.True(Loop.RunUntil(() => !Uploaded("exercise_read").Contains(","), 10f), "the homework did not go up");
            Assert.True(Pointer.Click(At(Book + "share/btn_left")) && Logs("分享成功", 10f), "the card was not shared");
            // The kept photo is read from the array taken before the deletion, and the share card
            // must show that very texture.
            Texture kept = shown[1].GetChild(0).GetChild(0).GetComponent<RawImage>().texture;
            Assert.NotNull(kept);
            Assert.Same(kept, SingleFrameworkWithPrefab<NewLXShareUI>.Instance.RawImage_Icon2.texture);
        }

        [Fact]
        public void TheBookExercisesPhotoThatDoesNotComeBackLeavesThePageFreeAndNothingToSubmit()
        {
            Transform photos = OpenBookCamera();
            // The upload host takes the photo, but the download host answers 404.
            using (WebHost host = new WebHost { Status = 404 })
            {
                // The root path answers "{}" instead, so requests to it still get an answer.
                host.Answers["/"] = "{}";
                Tap(Apply);
                Assert.True(Loop.RunUntil(() => host.Requests.Any(r => r.Path.StartsWith("/BookPicture/")), 10f), "the photo was not asked for");
                // One second after the request is seen, for the game to handle the failed fetch
                // before the host goes away.
                Loop.Run(1f);
            }
            // Points the game's hosts at the test server again once the 404 host is disposed, so
            // the calls below reach a live server.
            System.Environment.SetEnvironmentVariable("GAME_WEB_HOST", Server.Urls.First());
            // The failed fetch leaves no photo shown.
            Assert.Equal(0, Shown(photos));
            Tap(Book + "content/btn_continue");
            // Continuing after the failed photo still leads back to the photo choice.
            Assert.NotNull(At(Book + "get_photo"));

            // Submitting with no photo held ends the wait.
            Tap(Book + "content/btn_over");
            Loop.Run(1f);
            // Submitting with no photo held must still hide the wait overlay.
            Assert.False(SingleFrameworkWithPrefab<ShowTip>.Instance.waitObject.activeSelf);
        }

        /// <summary>
        /// The first floor of the house's scroll content; the doors are its "MonsterDoor(Clone)"
        /// children.
        /// </summary>
        const string Doors = "Canvas/MonsterPager/MonsterPage/Cell5/MonsterScrollView/Viewport/Content/Floor1/";

        /// <summary>The monster house after its intro: the class's monster episodes' doors.</summary>
        static Transform[] MonsterHouse()
        {
            OpenClass();
            GoToScene("MonsterHouse");
            // Other children of the floor are skipped, so the array holds only doors, in sibling
            // order.
            Assert.True(Loop.RunUntil(() => At(Doors) != null, 15f), "the doors did not show");
            return At(Doors).transform.Cast<Transform>().Where(t => t.name == "MonsterDoor(Clone)").ToArray();
        }

        [Fact]
        public void TheMonsterHousesLockedDoorSaysSoAndItsOpenDoorLeadsToTheMonsterLevel()
        {
            LogInStudent();
            // Asked to open at the doors (a one-shot request): the house is built, then scrolled as to
            // floor 4 (850 + 700 up, past its one floor).
            DataManager.Instance.monstropen = true;
            Transform[] doors = MonsterHouse();
            Assert.False(DataManager.Instance.monstropen);
            // The content's parent ends up at 850 + 700 = 1550 on y, as for floor 4.
            Assert.Equal(850f + 700f, At(Doors).transform.parent.localPosition.y);
            Assert.Equal(2, doors.Length);
            // The second door is locked: its lock shows, tapping it plays the locked sound and the
            // scene stays the monster house.
            Assert.True(doors[1].Find("buy_lock").gameObject.activeSelf);
            Assert.True(Pointer.Click(doors[1].gameObject));
            Assert.Equal("monster_lock", At("Canvas/MonsterPager").GetComponent<AudioSource>().clip.name);
            Assert.Equal("MonsterHouse", SceneManager.GetActiveScene().name);

            Assert.True(Pointer.Click(doors[0].gameObject));
            WaitForScene("MainParts");
            // The first door opens its monster episode's parts: level 301's button shows and world
            // 3 is selected.
            Assert.True(Loop.RunUntil(() => At("Canvas/MainPartsControl/CreatePartsContent/LevelButton_301") != null, 10f));
            Assert.Equal(3, GameManager.Instance.Worlds.Selected.number);
        }

        /// <summary>The monster house's first door, its monster level played to its end: the end panel.</summary>
        static void FinishMonsterLesson()
        {
            LogInStudent();
            OpenClass();
            // The episode's bundles are downloaded first, because a lesson that is not on the
            // device does not load.
            DownloadEpisode(3);
            Assert.True(Pointer.Click(MonsterHouse()[0].gameObject));
            WaitForScene("MainParts");
            Assert.True(Loop.RunUntil(() => At("Canvas/MainPartsControl/CreatePartsContent/LevelButton_301") != null, 10f));
            Tap("Canvas/MainPartsControl/CreatePartsContent/LevelButton_301");
            WaitForScene("Canvas_Part6_monster_1");
            Loop.Run(1f);
            Transform part = At("Canvas_Part6_monster_1").transform;
            // Each question panel takes its first piece on its frame, then the number answer and a
            // resume; the last resume leads to the end panel.
            DragOnto(part.Find("DragPanel/0/DragPrefabGroup/0").GetChild(0).gameObject, part.Find("DragPanel/0/DragTargetGroup/0/Frame"));
            Answer("3");
            Resume();
            Loop.Run(1f);
            DragOnto(part.Find("DragPanel/1/DragPrefabGroup/0").GetChild(0).gameObject, part.Find("DragPanel/1/DragTargetGroup/0/Frame"));
            Answer("4");
            Resume();
            Loop.Run(2f);
            Resume();
            Assert.True(Loop.RunUntil(() => At("OverPanelUI(Clone)") != null, 15f), "the lesson's end panel did not show");
        }

        [Fact]
        public void AfterALessonTheEndPanelReplaysItOrGoesToTheMonsterHouse()
        {
            FinishMonsterLesson();
            // The finished lesson kept its full score target of 3.
            Assert.Equal(3, GameManager.Instance.Levels.Selected.HighScore);
            // Its buttons are listeners of its missing prefab.
            Object.FindObjectOfType<OverPanelUI>().OnBtnRebroadcastClick();
            WaitForScene("Canvas_Part6_monster_1");
            Loop.Run(1f);
            // The end panel is shown again by hand after the reload before its monster-house
            // button is called.
            SingleFrameworkWithPrefab<OverPanelUI>.simpleShow();
            Object.FindObjectOfType<OverPanelUI>().OnBtnOpenMonsterClick();
            WaitForScene("MonsterHouse");
            // Going to the monster house from the panel records world 3's monster as unlocked.
            Assert.Contains("u_3|", Global.userInfo.UnlockMonster);
        }

        [Fact]
        public void ALessonsRewardGivesTheGiftFillsTheEnergyBarAndGoesOnToTheEndPanel()
        {
            FinishMonsterLesson();
            // "I am the teacher" from the end panel, where the reward waits (no code opens it).
            Object.FindObjectOfType<OverPanelUI>().OnBtnGoTea();
            WaitForScene("MainParts");
            Loop.Run(1f);
            // Reached through transform.Find because an inactive object is not found by
            // GameObject.Find; switching it on starts the reward.
            NewOverAwarkUI reward = At("Canvas").transform.Find("NewOverAwarkUI").GetComponent<NewOverAwarkUI>();
            reward.gameObject.SetActive(true);
            Assert.True(Loop.RunUntil(() => reward.Img_Gift.gameObject.activeSelf, 5f), "the gift did not show");
            // The energy bar is full, level 3's challenge mark shows and the player's gifts gain
            // world 3's entry.
            Assert.Equal(1f, reward.Img_EnergyCount2.fillAmount, 3);
            Assert.True(reward.transform.Find("Canvas/ChallengeLevel/Level_3").gameObject.activeSelf);
            Assert.Contains("TB_3,", GameManager.Instance.Player.GiftSum);
            reward.gameObject.SetActive(false);
            // Switching the reward off brings the end panel back.
            Assert.True(Loop.RunUntil(() => At("OverPanelUI(Clone)") != null, 5f), "the end panel did not come back");
        }

        [Fact]
        public void ALessonCardSharedFromTheRewardEarnsEnergy()
        {
            OpenPart(2);
            // The teach-back page has loaded the episode's card (its prefix and content image from getcard).
            NewCardShareUI card = Object.FindObjectOfType<NewCardShareUI>();
            // The card's image comes from the server after the page opens, hence the wait before
            // reading its name.
            Assert.True(Loop.RunUntil(() => card.RawImage_Icon2.texture != null, 10f), "the card did not load");
            Assert.Equal("小明", card.Text_storyName1.text);
            NewOverAwarkUI reward = At("Canvas").transform.Find("NewOverAwarkUI").GetComponent<NewOverAwarkUI>();
            reward.gameObject.SetActive(true);
            // The reward runs for 2.5 s before its share is called.
            Loop.Run(2.5f);
            int before = Energy();
            reward.ShareCard();
            // A shared card earns 20 energy, polled on the server after the log line.
            Assert.True(Logs("分享成功", 10f) && Loop.RunUntil(() => Energy() == before + 20, 5f), "the share earned no energy");
        }
    }
}
