/*
 * Drives the MMHome scene with simulated taps and drags, then checks what it shows: the mascot's
 * Spine animations and sounds, the energy bar's texts and scale, the balance and abacus tasks, the
 * magic book and the bag's card and gift slots. Each test starts the student first, as a guest or
 * logged in (with the class opened where the server's gifts or bag are needed), and only then
 * calls Home, which waits until the room takes taps. Energy comes from the test server: ReadEnergy
 * makes DataManager fetch it before the home is entered, so the bar and bottle start from the
 * server's values.
 */
using System.Linq;
using GameFramework.GameStructure;
using Spine.Unity;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The student's home scene MMHome: the mascot, the gift box and energy, the toys, the magic book and the bag.</summary>
    public class HomeTests : ServerTest
    {
        /// <summary>
        /// Every path below is rooted at the balance panel, so the balance test finds its parts by
        /// hierarchy, not by component.
        /// </summary>
        const string Balance = "MMHome/balancePanel/MMBalance/";
        /// <summary>
        /// The one draggable weight the balance test uses; each drag, wrong or right, starts from
        /// this object.
        /// </summary>
        const string Weight = Balance + "DragPanel/AtWillDragPanel/DragTargetGroup/Image_balance/DragPrefabGroup/0/weight";

        /// <summary>The home after the student start, once its guide has played (a tap then reaches the room).</summary>
        static MMHome Home()
        {
            // Up to 30 s for the guide: taps sent before canClick is set do not reach the room, so
            // every test goes through here before tapping.
            GoToScene("MMHome");
            MMHome home = Object.FindObjectOfType<MMHome>();
            Assert.True(Loop.RunUntil(() => home.canClick, 30f), "the home's guide did not end");
            return home;
        }

        /// <summary>
        /// The failure message names the object, since a renamed child under MMHome/Objs fails here
        /// rather than at the later assert.
        /// </summary>
        static void Tap(string name)
        {
            Assert.True(Pointer.Click(GameObject.Find("MMHome/Objs/" + name)), name + " was not tapped");
        }

        static string Shown(string path)
        {
            // Null when the object is not there yet, so RunUntil can poll for a panel that appears
            // later; a found object without a Text still throws.
            GameObject go = GameObject.Find(path);
            return go == null ? null : go.GetComponent<Text>().text;
        }

        static string Keke()
        {
            // The current entry on track 0 of the mascot's skeleton, as its ToString gives; the
            // asserts compare it with animation names such as "idle". Nothing playing on track 0
            // makes GetCurrent return null and this throws.
            return GameObject.Find("MMHome/Objs/keke").GetComponent<SkeletonAnimation>().state.GetCurrent(0).ToString();
        }

        /// <summary>The energy the end of a lesson (or the PK hall) reads from the server, as the game does there.</summary>
        static void ReadEnergy()
        {
            // Set only by the fetch's callback, so the wait below ends when the server has
            // answered, not after a fixed time.
            bool read = false;
            SingleFramework<DataManager>.Instance.GetKekeLevelData(() => read = true);
            Assert.True(Loop.RunUntil(() => read, 10f), "the energy was not read");
        }

        [Fact]
        public void TappingTheMascotMakesItPlayAndTheWandMakesItCastMagic()
        {
            // A guest is enough here: nothing in this test reads server data.
            StartStudentAsGuest();
            MMHome home = Home();

            Tap("keke");
            // Either an animation other than idle or a sound counts, because a tap may answer with
            // either.
            Assert.True(Loop.RunUntil(() => Keke() != "idle" || home.audioSource.isPlaying, 2f), "the mascot did nothing");
            // The mascot's reaction has to end before the next tap is taken, hence the wait for
            // canClick again.
            Assert.True(Loop.RunUntil(() => home.canClick, 30f));

            // The wand first: a tap on the mascot then casts a spell.
            Tap("Stick");
            // The spell is only checked after the wand animation was seen, so the two RunUntil
            // calls also fix their order.
            Assert.True(Loop.RunUntil(() => Keke() == "mofabang-talk", 10f), "the mascot did not raise the wand");
            Assert.True(Loop.RunUntil(() => Keke() == "1skill2", 10f), "no spell was cast");
        }

        [Fact]
        public void TheMascotDrinksTheEnergyBottleAndTheGiftBoxShowsTheServersGifts()
        {
            // Logged in with the class opened, so the server's gifts and energy reach the home;
            // ReadEnergy runs before Home, as it does at the end of a lesson.
            LogInStudent();
            OpenClass();
            ReadEnergy();
            MMHome home = Home();
            Transform gift = GameObject.Find("MMHome/Objs/Gift").transform;
            // The server's two gifts.
            Assert.True(Loop.RunUntil(() => gift.childCount == 2 && gift.GetChild(1).gameObject.activeSelf, 10f), "the gifts did not show");

            // Drinking counts the score up over time, hence the 30 s wait; shareScore staying 0
            // shows the bottle's energy was not counted as share energy.
            Tap("Bottle");
            Assert.True(Loop.RunUntil(() => Global.kekeScore == 2000, 30f), "the energy was not drunk");
            Assert.Equal(0, Global.shareScore);
            Assert.True(Loop.RunUntil(() => Shown("Canvas/RankPage/topBar/txt_selfScore") == "2000", 10f));
            // The level score is read without waiting, once the self score has reached its value.
            Assert.Equal("3500", Shown("Canvas/RankPage/topBar/txt_levelScore"));

            // Drunk: the bottle is empty now, and the server keeps it so.
            Assert.True(Loop.RunUntil(() => home.canClick, 60f));
            // Read again from the server after drinking: the shareScore staying 0 then comes from
            // the server's state, not from what is left in the client.
            ReadEnergy();
            Assert.Equal(0, Global.shareScore);
            Tap("EmptyBottle");
            // The empty bottle answers only with a sound, so the test waits for that clip to be
            // the one playing.
            Assert.True(Loop.RunUntil(() => home.audioSource.isPlaying && home.audioSource.clip == home.clips[66], 5f), "the empty bottle said nothing");
        }

        [Fact]
        public void TheEnergyBarShowsTheMascotsEnergyBetweenItsStars()
        {
            // Only logged in, without opening the class, so the energy read is the account's own:
            // 400, between the star levels 0 and 500.
            LogInStudent();
            ReadEnergy();
            Home();
            Transform bar = RankPage.Inst.transform;
            // The bar counts up, so its text is polled until it reaches 400.
            Assert.True(Loop.RunUntil(() => Shown("Canvas/RankPage/topBar/txt_selfScore") == "400", 10f), "the bar did not count up");
            Assert.Equal("0", Shown("Canvas/RankPage/topBar/txt_preLevelScore"));
            Assert.Equal("500", Shown("Canvas/RankPage/topBar/txt_levelScore"));
            Assert.True(bar.Find("topBar/icon/1").gameObject.activeSelf);
            // The bar's scale is the energy's share of its step: (400 - 0) / (500 - 0) = 0.8,
            // compared to three decimal places.
            Assert.Equal(0.8f, bar.Find("topBar/bar").localScale.x, 3);
        }

        [Fact]
        public void TheBalanceAsksForTheMissingWeightAndTellsAWrongOne()
        {
            // Guest start: the first visit to the balance shows the balance before its first task,
            // hence the long wait for the submit button.
            StartStudentAsGuest();
            Home();
            Tap("Balance");
            // The first time, the balance is shown before the first task.
            Assert.True(Loop.RunUntil(() => GameObject.Find(Balance + "DragPanel/TipGroup/BtnGroup/SubmitBtn") != null, 90f), "no task was given");
            Loop.Run(1f);
            GameObject submit = GameObject.Find(Balance + "DragPanel/TipGroup/BtnGroup/SubmitBtn");
            // One Text per symbol of the task; a blank one is the missing weight.
            Text[] tips = GameObject.Find(Balance + "NumPanelGroup/InputNumber/TipsGroup/TipLayoutGroup").GetComponentsInChildren<Text>();
            // A blank tip becomes "x", so a task such as 3, blank, =, 7 reads "3+x=7".
            string task = string.Concat(tips.Select(t => t.text == "" ? "x" : t.text));
            string[] sides = task.Split('=');
            bool xLeft = sides[0].Contains('x');
            // Unknown weight = other side's sum minus the x side's known sum: "3+x=7" gives xLeft
            // true and 7 - 3 = 4.
            int answer = Sum(sides[xLeft ? 1 : 0]) - Sum(sides[xLeft ? 0 : 1]);

            // A wrong weight first (on a free slot): the sign shows the pans are not even and the weight goes back.
            int wrong = Enumerable.Range(1, 9).First(n => n != answer && !sides[xLeft ? 0 : 1].Split('+').Contains(n.ToString()));
            // Leftward when x is on the left, rightward otherwise, 50 units per unit of the
            // weight's value: wrong = 1 with x on the left drags by (-50, 0).
            Assert.True(Pointer.Drag(GameObject.Find(Weight), new Vector2((xLeft ? -50 : 50) * wrong, 0)));
            Loop.Run(1f);
            Assert.Contains(tips, t => t.text == wrong.ToString());
            Assert.True(Pointer.Click(submit));
            // Checked right after the click: the inequality sign shows in the same step, before
            // the weight goes back.
            Assert.Contains(tips, t => t.text == ">" || t.text == "<");
            // The sign returns to "=" once the wrong weight has been taken off again.
            Assert.True(Loop.RunUntil(() => tips.Any(t => t.text == "="), 10f), "the wrong weight stayed");
            Loop.Run(1f);

            // Same drag rule as the wrong weight, now with the answer: 4 with x on the left drags
            // by (-200, 0).
            Assert.True(Pointer.Drag(GameObject.Find(Weight), new Vector2((xLeft ? -50 : 50) * answer, 0)));
            Loop.Run(1f);
            Assert.True(Pointer.Click(submit));
            // Right: the submit goes and the balance is free to play with.
            Assert.False(submit.activeSelf);
            // Free play clears the task's digits; an empty text gives '\0' from FirstOrDefault,
            // which is not a digit, so blank tips also pass.
            Assert.True(Loop.RunUntil(() => tips.All(t => !t.gameObject.activeInHierarchy || !char.IsDigit(t.text.FirstOrDefault())), 10f),
                "free play did not start");
        }

        static int Sum(string side)
        {
            // Known values of one side: "3+x" sums to 3, and a side that is only "x" sums to 0;
            // any other non-number part makes int.Parse throw.
            return side.Split('+').Where(n => n != "x").Sum(int.Parse);
        }

        [Fact]
        public void TheAbacusAsksForANumberAndTakesItFromTheBeads()
        {
            // A guest start; the abacus question is fixed at 6.
            StartStudentAsGuest();
            Home();
            Tap("Abacus");
            const string rods = "MMHome/suanpan/SuanPanGroup/SuanPanManagerInToolkit_Ge/";
            Assert.True(Loop.RunUntil(() => Shown("MMHome/suanpan/txt_question") == "6", 10f), "no question");

            // Six: the upper bead (five) down to the beam and one lower bead up.
            Assert.True(Pointer.Drag(GameObject.Find(rods + "UpBead/MoveGroup/0"), new Vector2(0, -150)));
            Assert.True(Pointer.Drag(GameObject.Find(rods + "DownBead/MoveGroup/0"), new Vector2(0, 150)));
            // The rod's own number display must read 6 before submitting, so a drag that missed
            // its bead fails here, not at the result.
            Assert.True(Loop.RunUntil(() => Shown(rods + "ShowNumber/Text_Num") == "6", 5f), "the beads did not count");
            Assert.True(Pointer.Click(GameObject.Find("MMHome/suanpan/btn_submit")));
            // Checked at once after the click, so the right answer's panel shows in the same step.
            Assert.True(GameObject.Find("MMHome/suanpan/questionPanel/rightBg").activeSelf);
        }

        [Fact]
        public void TheKnowledgeGuideOpensItsWebPageAndTheBookTheMagicBook()
        {
            // The home's knowledge guide button shows the guide; its first page opens the introduction.
            StartStudentAsGuest();
            // The guide starts inactive and GameObject.Find skips inactive objects, so it is
            // reached through its parent's transform and switched on by hand.
            GameObject.Find("MainUI/NineCellAdaptCanvas").transform.Find("knowledgeNewUI").gameObject.SetActive(true);
            Assert.True(Pointer.Click(GameObject.Find("MainUI/NineCellAdaptCanvas/knowledgeNewUI/Viewport/Content/Image (1)/openBG")));
            IntroductionPage intro = Object.FindObjectOfType<IntroductionPage>();
            Assert.NotNull(intro);
            // Its back button opens the guide's web page.
            intro.Back();
            // Success is seen only through the game's log line for the loaded page.
            Assert.True(Logs("page 200 知识指南", 10f), "the guide's web page did not load");

            // Home is entered after the guide test, so the book is tapped once the room's own
            // guide has ended.
            MMHome home = Home();
            Tap("Book");
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/MMMagicBookPager(Clone)") != null, 5f), "the magic book did not open");
            // The book's title text is the first thing set when the book opens.
            Assert.Equal("《新思维儿童数学》 1A", SingleFrameworkWithPrefab<MMMagicBookPager>.Instance.Img_Text.text);
            Assert.True(Pointer.Click(GameObject.Find("Canvas/MMMagicBookPager(Clone)/MMMagicBookPage/Cell2/Image/Pra/Btn_BackWorlds")));
            // Closing the book must both remove its pager and give taps back to the room.
            Assert.True(Loop.RunUntil(() => GameObject.Find("Canvas/MMMagicBookPager(Clone)") == null && home.canClick, 30f), "the room did not come back");
        }

        [Fact]
        public void TheBagShowsTheAccountsCardsAndGiftsWithTheirPicturesAndSounds()
        {
            // Logged in with the class opened: the bag's items come from the account's cloud save.
            LogInStudent();
            OpenClass();
            Home();
            Tap("magicBox");
            Assert.True(Loop.RunUntil(() => Object.FindObjectOfType<BagPager>() != null, 5f), "the bag did not open");
            Transform bag = Object.FindObjectOfType<BagPager>().transform;
            Transform cards = bag.Find("BagPage/BagPanel/Imagebag_bg/Left/ScrollView_LeftStar").GetComponent<ScrollRect>().content;
            Transform gifts = bag.Find("BagPage/BagPanel/Imagebag_bg/Right/ScrollView_RightGift").GetComponent<ScrollRect>().content;
            // The account's card 2 and gift 1 (kept in its cloud save): a card's frame gives way to its picture.
            Assert.True(Loop.RunUntil(() => cards.GetChild(0).childCount == 2 && !cards.GetChild(0).GetChild(0).gameObject.activeSelf, 10f), "the cards did not show");
            // The second card slot holds only its frame's place: no card was kept there, so it has
            // no children.
            Assert.Equal(0, cards.GetChild(1).childCount);
            // One frame a slot: 45 cards and 35 gifts.
            Assert.Equal(45, cards.childCount);
            Assert.Equal(35, gifts.childCount);
            Text info = bag.GetComponentsInChildren<Text>(true).First(t => t.name == "infoText");
            // Clicked again on each poll until the name shows, since the bag may still be filling
            // its slots when the first click lands.
            Assert.True(Loop.RunUntil(() => Pointer.Click(cards.GetChild(0).gameObject) && info.text == "比较卡", 10f), "the card's name did not show");
            Assert.True(Loop.RunUntil(() => Pointer.Click(gifts.GetChild(0).gameObject) && info.text == "数字礼盒", 10f), "the gift's name did not show");
        }
    }
}
