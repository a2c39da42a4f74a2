using System;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>A class's review pages (TC_Review) and the catalogue's lessons, against the stand-in server.</summary>
    public class ReviewTests : ServerTest
    {
        [Fact]
        public void TheReviewSummaryAndInteractionTabsPageThroughTheLecturesPictures()
        {
            TC_AttendClass attend = StartLesson(2);
            Transform view = ReviewView();

            // The review: lesson 1's AI lesson, teacher and homework pages; the homework page has its answer.
            ClickIn(attend.transform, "review");
            Assert.True(view.gameObject.activeSelf);
            Assert.Equal("1/3", Page(view));
            Assert.Equal(1, view.GetComponentInChildren<TC_PageItem>().GetComponentInChildren<RawImage>().texture.width);
            Assert.Equal("小老师回顾", TextAt(view, "txt_nextStep"));
            Forward(view, "2/3");
            Assert.Equal("作业回顾", TextAt(view, "txt_nextStep"));
            Forward(view, "3/3");
            Transform bar = Child(view, "pageBar_btnBar");
            Assert.Equal("查看答案", TextAt(Child(bar, "btn_pageBar_btnBar"), "txt_btnBar_btnType"));
            Assert.True(Pointer.Click(Child(bar, "btn_pageBar_btnBar").gameObject));
            Assert.True(Child(view, "answerPanel").gameObject.activeSelf);
            Assert.Equal(1, Child(view, "answerPanel").GetComponentInChildren<RawImage>().texture.width);
            Assert.True(Pointer.Click(Child(view, "btn_Back").gameObject));
            Assert.False(view.gameObject.activeSelf);

            // The summary: lesson 2's AI lesson page, then the interaction.
            Assert.True(Pointer.Click(Child(attend.transform, "btn_summary").gameObject));
            Assert.Equal("1/1", Page(view));
            Assert.Equal("随堂互动", TextAt(view, "txt_nextStep"));

            // The interaction: its page with an answer, then the mini-game's.
            ClickIn(attend.transform, "interaction");
            Assert.Equal("1/2", Page(view));
            Assert.True(bar.gameObject.activeSelf);
            Forward(view, "2/2");
            Assert.False(bar.gameObject.activeSelf);
            Assert.Equal("趣味冒险", TextAt(view, "txt_nextStep"));
        }

        [Fact]
        public void AssignedHomeworkGoesUpAsAPictureAndIsSharedToWeChat()
        {
            TC_AttendClass attend = StartLesson(2);
            Transform view = ReviewView();
            ClickIn(attend.transform, "btn_homework");
            Assert.Equal("1/3", Page(view));
            Transform bar = Child(view, "pageBar_btnBar");
            Assert.Equal("点击分享", TextAt(Child(bar, "btn_pageBar_btnBar"), "txt_btnBar_btnType"));

            // The cover card is drawn into a picture, which the share panel shows.
            Assert.True(Pointer.Click(Child(bar, "btn_pageBar_btnBar").gameObject));
            Transform share = Child(view, "sharePanel");
            Assert.True(Loop.RunUntil(() => share.gameObject.activeSelf, 5f), "the share panel did not show");
            Assert.Equal(1376, share.GetComponentInChildren<RawImage>().texture.width);

            // The panel's WeChat button (a persistent listener of the missing prefab).
            string shared = null;
            Application.LogCallback hook = (line, stack, type) => shared = line.Contains("ShareContent WeChat") ? line.Split("image=")[1].Split(' ')[0] : shared;
            Application.logMessageReceived += hook;
            Object.FindObjectOfType<TC_Review>().ShareWeChat();
            Assert.True(Logs("分享成功", 10f), "the share did not succeed");
            Application.logMessageReceived -= hook;

            // The picture went up to the stand-in's Qiniu, which serves it at the shared address.
            Assert.StartsWith(Http.PicPrefix + "/sharepic/", shared);
            using (HttpClient client = new HttpClient())
            {
                byte[] jpg = client.GetByteArrayAsync(Server.Urls.First() + new Uri(shared).AbsolutePath).GetAwaiter().GetResult();
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpg.Take(2));
            }
        }

        [Fact]
        public void ACatalogueLessonOpensInItsClassViewAndALockedOneSaysWhy()
        {
            LogInTeacher();
            Assert.True(Pointer.Click(GameObject.Find("Canvas/TC_Hall(Clone)/Panel/buttonBar/1")));
            TC_CourseView catalogue = null;
            Assert.True(Loop.RunUntil(() => (catalogue = Object.FindObjectOfType<TC_CourseView>()) != null
                && catalogue.ZjItem_Content.GetComponentsInChildren<TC_ZJItem>().Length == 2, 10f), "the catalogue did not show");
            Assert.True(Pointer.Click(Child(catalogue.ZjItem_Content.GetComponentsInChildren<TC_ZJItem>()[1].transform, "Image").gameObject));
            Func<string, Transform> card = name => Object.FindObjectsOfType<TC_CourseItem>().FirstOrDefault(c => TextAt(c.transform, "textCardName") == name)?.transform;
            Assert.True(Loop.RunUntil(() => card("第4课 认识减法") != null, 5f), "chapter 2 was not shown");

            // Lesson 4 is in none of the teacher's timetables.
            Assert.True(Pointer.Click(Child(card("第4课 认识减法"), "btn_cantread").gameObject));
            Transform tip = GameObject.Find("TC_ShowTip(Clone)").transform;
            Assert.Contains(tip.GetComponentsInChildren<Text>(), t => t.text == "这节课还没有的到预演时间哦\n到预演时间再来看吧");
            ClickLabelled(tip, "知道了");
            Assert.DoesNotContain(tip.GetComponentsInChildren<Text>(), t => t.text == "知道了");

            // Lesson 3 downloads, then opens as a class about to start.
            Transform lesson = card("第3课 认识加法");
            Assert.True(Pointer.Click(Child(lesson, "btn_read").gameObject));
            Assert.True(Loop.RunUntil(() => Child(lesson, "btn_del").gameObject.activeSelf, 30f), "the download did not end");
            Assert.True(Pointer.Click(Child(lesson, "btn_read").gameObject));
            TC_AttendClass attend = null;
            Assert.True(Loop.RunUntil(() => (attend = Object.FindObjectOfType<TC_AttendClass>()) != null, 30f), "the lesson did not open");
            Assert.Equal("MainParts", SceneManager.GetActiveScene().name);
            Assert.Equal("第3课 认识加法", TextAt(attend.transform, "txt_curseTitle"));
            Assert.Equal("一年级上册", TextAt(attend.transform, "txt_gradeTitle"));

            // Lesson 2 before it has two review pages, fewer than a review shows.
            ClickIn(attend.transform, "review");
            Assert.True(Loop.RunUntil(() => ToastShows("课程资源更新中"), 5f), "no tip");
            Assert.False(ReviewView().gameObject.activeSelf);
        }

        static Transform ReviewView()
        {
            return Child(Object.FindObjectOfType<TC_Review>().transform, "0");
        }

        static string Page(Transform view)
        {
            return TextAt(view, "txt_current") + TextAt(view, "txt_total");
        }

        /// <summary>The page bar's forward arrow, then the list's snap to the next page.</summary>
        static void Forward(Transform view, string page)
        {
            // A tab sets its list's page count a tenth of a second after it opens: a user looks first.
            Loop.Run(0.5f);
            Assert.True(Pointer.Click(Child(view, "btn_PageView_forward").gameObject));
            Assert.True(Loop.RunUntil(() => Page(view) == page, 5f), "not on page " + page);
        }
    }
}
