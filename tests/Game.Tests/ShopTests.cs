using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The student home's shop, counsellor, WeChat, invitation, coupon, gift pack, pop-up and web page jobs,
    /// from the home (MainPage) against the stand-in server. The views that no code opens wait hidden on the
    /// home's canvas and are shown and called as the console's call does.
    /// </summary>
    public class ShopTests : ServerTest
    {
        const string Canvas = "MainUI/NineCellAdaptCanvas";
        readonly StringWriter serverLog = new StringWriter();
        readonly TextWriter console = Console.Out;

        public ShopTests()
        {
            // The writer is wrapped with TextWriter.Synchronized so that concurrent writes do not
            // interleave inside the buffer.
            Console.SetOut(TextWriter.Synchronized(serverLog));
            StartStudentAsGuest();
        }

        public override void Dispose()
        {
            Console.SetOut(console);
            base.Dispose();
        }

        // Requests the server printed for a path.
        int Requests(string path)
        {
            // Lines that begin with a space are skipped, so only lines starting with text and
            // holding the path are counted as requests.
            return serverLog.ToString().Split('\n').Count(l => l.Contains(path) && !l.StartsWith(" "));
        }

        // The home's data (school grade, coupons), as the home's course list loads it.
        static void LoadHome()
        {
            bool loaded = false;
            // The callback only sets the flag, and the wait allows up to 20 s.
            SingleFramework<HomeCourseDataManger>.Instance.get_home_course_show(() => loaded = true, true);
            Assert.True(Loop.RunUntil(() => loaded, 20f), "the home's courses were not loaded");
        }

        // A view of the home that no code opens, shown as the console's call PATH SetActive true does.
        static T Open<T>() where T : Component
        {
            // Each view must be a descendant of the canvas named exactly like its component type.
            Transform view = Child(GameObject.Find(Canvas).transform, typeof(T).Name);
            view.gameObject.SetActive(true);
            return view.GetComponent<T>();
        }

        // Waits for the web view's page, by its title.
        static UniWebView Page(Component view, string title)
        {
            // The wait is for the web view's log line reporting status 200 with this title, up to
            // 10 s.
            Assert.True(Logs("[UniWebView] page 200 " + title, 10f), "the page " + title + " was not loaded");
            return view.GetComponent<UniWebView>();
        }

        static void Click(Transform view, string path)
        {
            Assert.True(Pointer.Click(view.Find(path).gameObject), "no button " + path);
        }

        [Fact]
        public void TheShopFromTheVipPopUpPollsAPaymentThatIsNeverPaidAndTheCourseStaysLocked()
        {
            LoadHome();
            OldVIPInform vip = Open<OldVIPInform>();
            vip.InitUI(() => { }, () => { });
            Click(vip.transform, "Image_Button");
            ShopViewUI shop = ShopViewUI.Inst;
            UniWebView page = Page(shop, "系统课购买");
            Assert.Contains("id=13", page.Url);

            // A QR-code order: the shop asks whether it is paid every half second; the server never says so.
            page.TapLink("扫码支付");
            // For 2 s no pay success is logged.
            Assert.False(Logs("SendPaySucceed", 2f));
            // At least three polls must reach the server within 10 s.
            Assert.True(Loop.RunUntil(() => Requests("get_lesson_buy") >= 3, 10f), "the payment was not polled");
            Assert.Contains("\"data\":false", serverLog.ToString());
            page.TapLink("取消支付");
            Loop.Run(1f);
            // This is the poll count after cancelling. It must not grow over the next 2 s, which
            // shows polling stopped.
            int polls = Requests("get_lesson_buy");
            Loop.Run(2f);
            Assert.Equal(polls, Requests("get_lesson_buy"));

            // The app pay goes to the Android host, which never pays.
            page.TapLink("微信支付");
            Assert.True(Logs("Alipay.Wxpay", 5f));
            page.TapLink("关闭");
            Assert.True(Loop.RunUntil(() => shop == null, 5f), "the shop did not close");

            LoadHome();
            // After a reload, course 13 and lesson 5 still read as not bought.
            Assert.False(SingleFramework<HomeCourseDataManger>.Instance.GetClassIsBuy("13"));
            Assert.False(SingleFramework<HomeCourseDataManger>.Instance.GetClassIsBuyByLId("5"));
        }

        [Fact]
        public void TheCounsellorPageOfTheCurrentCourseCopiesTheTeachersWeChatAndTellsThePageWeChatIsMissing()
        {
            LoadHome();
            // The course the school bought becomes the current one, as the home's course list picks it.
            SingleFramework<HomeCourseDataManger>.Instance.CalcDefaultClassInfo();
            CounselorViewUI counsellor = Open<CounselorViewUI>();
            counsellor.OpenWebviewWithRectobj();
            UniWebView page = Page(counsellor, "班主任");
            Assert.Contains("id=11", page.Url);

            page.TapLink("添加老师微信");
            Assert.True(Logs("OpenWeChatFail()", 5f), "the page was not told WeChat is missing");
            // The teacher's id is on the clipboard even though WeChat did not open.
            Assert.Equal("wang_teacher", UniClipboard.GetText());
            page.TapLink("关闭");
            Assert.True(Loop.RunUntil(() => counsellor == null, 5f), "the counsellor page did not close");
        }

        [Fact]
        public void TheWeChatPopUpCopiesTheTeachersIdAndTellsWeChatDidNotOpen()
        {
            OpenWeChatUI popUp = Open<OpenWeChatUI>();
            popUp.AutoShowUI();
            Click(popUp.transform, "WeChatUI/CopyWebName");

            // The copied text must equal the wechat field of DataManager's entry 1.
            Assert.Equal(SingleFramework<DataManager>.Instance.GetUserWechet(1)["wechat"].ToString(), UniClipboard.GetText());
            Assert.True(ToastShows("复制成功"));
            // Copying hides the WeChatUI panel.
            Assert.False(popUp.transform.Find("WeChatUI").gameObject.activeSelf);
            Assert.True(Loop.RunUntil(() => ToastShows("微信打开失败"), 5f), "no tip that WeChat did not open");
        }

        [Fact]
        public void TheInvitePageCopiesTheInvitationSharesItAndLeavesForTheShop()
        {
            FissionViewUI invite = Open<FissionViewUI>();
            invite.OpenWebviewWithRectobj();
            UniWebView page = Page(invite, "邀请好友");
            // The page's URL carries the guest's user id.
            Assert.Contains("userId=100101", page.Url);

            page.TapLink("复制邀请语");
            // Half a second passes before the clipboard is read.
            Loop.Run(0.5f);
            Assert.Equal("和我一起来学数学思维课吧", UniClipboard.GetText());
            page.TapLink("分享给微信好友");
            Assert.True(Logs("fission-share?Id=100101", 5f), "the invitation was not shared");
            page.TapLink("去购买");
            Assert.True(Loop.RunUntil(() => invite == null, 5f), "the invite page did not close");
        }

        [Fact]
        public void ASharedCardWinsTheCouponOnceAndASecondClaimIsRefused()
        {
            LoadHome();
            // Before the claim there is no coupon for these arguments.
            Assert.Null(SingleFramework<DataManager>.Instance.GetMaxCouponData("5", 10));
            ShareInfoPager share = Open<ShareInfoPager>();
            Click(share.transform, "btn_wechatFriend");
            Assert.True(Loop.RunUntil(() => share.transform.Find("btn_GetRed").gameObject.activeSelf, 5f), "the share won no claim");
            Click(share.transform, "btn_GetRed");
            // The claim shows the coupon's amount as 20.00.
            Assert.True(Loop.RunUntil(() => TextAt(share.transform.Find("redBag/bag"), "txt_num") == "20.00", 10f), "the coupon was not shown");
            LoadHome();
            Assert.NotNull(SingleFramework<DataManager>.Instance.GetMaxCouponData("5", 10));

            // Shared again: the server keeps one coupon a student.
            Click(share.transform, "btn_wechatMoments");
            Assert.True(Loop.RunUntil(() => share.transform.Find("btn_GetRed").gameObject.activeSelf, 5f));
            Click(share.transform, "btn_GetRed");
            Assert.True(Loop.RunUntil(() => ToastShows("优惠券已经领取过了"), 10f), "the second claim was not refused");
        }

        [Fact]
        public void TheGiftPackAfterTheKnowledgeGuideBindsThePhoneAfterAWrongCodeAndCopiesTheTeachersId()
        {
            knowledgeNewUI guide = Open<knowledgeNewUI>();
            // Hidden and shown again by the home, then closed: the gift pack follows the second close.
            guide.gameObject.SetActive(false);
            guide.gameObject.SetActive(true);
            Click(guide.transform, "Btn_Back (1)");
            Assert.True(Loop.RunUntil(() => TeacherGiftPager.Inst != null, 5f), "the gift pack was not shown");
            Transform gift = TeacherGiftPager.Inst.transform.Find("TeacherGiftPage");

            Click(gift, "GiftGroup/Image_bg/Btn_GetGift");
            Assert.True(gift.Find("bindPhone").gameObject.activeSelf);
            const string phone = "13900000005";
            // Path gives the full scene paths that AskForCode and EnterCode take.
            AskForCode(Path(gift, "bindPhone/inputPhone/Input"), Path(gift, "bindPhone/AuthCode/Btn_GetAuthCode"), phone);
            string right = StandInServer.Program.CodeSentTo(phone);
            // The typed code always differs from the one sent: 1111 if the sent code is 0000,
            // otherwise 0000.
            Assert.True(Pointer.Type(gift.Find("bindPhone/AuthCode/Input_AuthCode").gameObject, right == "0000" ? "1111" : "0000"));
            Click(gift, "bindPhone/Btn_GetGiftBox");
            Assert.True(Loop.RunUntil(() => ToastShows("验证码错误"), 10f), "the wrong code was not told");

            EnterCode(Path(gift, "bindPhone/AuthCode/Input_AuthCode"), Path(gift, "bindPhone/Btn_GetGiftBox"), phone);
            Assert.True(Loop.RunUntil(() => gift.Find("webchatui").gameObject.activeSelf, 10f), "the phone was not bound");
            // Binding writes the phone into the user's info.
            Assert.Equal(phone, Global.userInfo.Phone);
            Click(gift, "webchatui/Panel_Result/btnCopy");
            Assert.Equal("demoteacher01", UniClipboard.GetText());
            Assert.True(Loop.RunUntil(() => ToastShows("微信打开失败"), 5f));
        }

        static string Path(Transform t, string below)
        {
            // The path is built by walking up to the root and prefixing each name. For example, t
            // named Page under Root with below a/b gives Root/Page/a/b.
            string path = below;
            for (; t != null; t = t.parent)
                path = t.name + "/" + path;
            return path;
        }

        [Fact]
        public void TheCouponPopUpsShowTheHomesOffersAndTheClaimEndsTheirPrompt()
        {
            LoadHome();
            NewNationalInform coupons = Open<NewNationalInform>();
            coupons.InitUI(0, () => { }, () => { });
            Transform c = coupons.transform;
            Assert.Equal("20", TextAt(c.Find("Image_Coupon0"), "Text_Value"));
            Assert.Equal("满100元\n使用", TextAt(c.Find("Image_Coupon0"), "Text_Dec"));
            Assert.True(c.Find("Image_Coupon0/Text_Dec1").gameObject.activeSelf);
            Assert.True(c.Find("Image_Coupon2/Text_Dec3").gameObject.activeSelf);
            // The ?. handles a text that is not there yet, which counts as false until the
            // countdown appears.
            Assert.True(Loop.RunUntil(() => TextAt(c, "Text_Timer")?.StartsWith("活动倒计时：6天23小时") == true, 2f), "no countdown");

            Click(c, "Image_Button");
            Assert.True(ToastShows("抢券成功，快去课程推荐看看"));
            Assert.True(Loop.RunUntil(() => coupons == null, 5f), "the pop-up did not close");
            // Claiming leaves the chain's current tip key set.
            Assert.Equal("留存板块", SingleFramework<WorldsManager>.Instance.currTipKey);

            // The old user's offer: the recommended course less its largest coupon.
            OldNationalInform offer = Open<OldNationalInform>();
            offer.InitUI(1, () => { }, () => { });
            Assert.Equal("1A系统课", TextAt(offer.transform, "Text_Name"));
            Assert.Equal("179元", TextAt(offer.transform, "Text_Price"));
            Assert.Equal("双11老用户专享5折", TextAt(offer.transform, "Text_Name1"));
        }

        [Fact]
        public void TheHomesPromptsFollowEachOtherInTheChainsOrderAndTheWeekPlanTimeIsKept()
        {
            // The week plan's time comes from the server's settings, waited for up to 10 s.
            Assert.True(Loop.RunUntil(() => Global.setting.WeekPlanTime == "每天 19:30", 10f), "the week plan's time was not kept");
            LoadHome();
            WorldsManager chain = SingleFramework<WorldsManager>.Instance;
            List<string> begun = new List<string>();
            // Each tip that begins is recorded in order. The handler returns true.
            SingleFramework<MM_Messager>.Instance.AddListener<MainPageTipBeginMessage>(m =>
            {
                begun.Add(((MainPageTipBeginMessage)m).TipName);
                return true;
            });
            OldVIPInform vip = Open<OldVIPInform>();
            vip.InitUI(() => { }, () => { });
            Click(vip.transform, "Button_Close");
            // Closing the VIP pop-up begins exactly one tip.
            Assert.Equal(new[] { "课程切换引导" }, begun);

            // The course switch guide's end begins the invite prompt, which the chain ends itself.
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MainPageTipEndMessage("课程切换引导"));
            // Ending the switch guide brings the total to three tips begun.
            Assert.Equal(3, begun.Count);
            Assert.Contains("新手邀请弹窗", begun);
            Assert.Contains("新首页引导", begun);

            // Held while braked, begun again on reset.
            chain.BrakeMessage();
            EnjNationalInform coupons = Open<EnjNationalInform>();
            coupons.InitUI(0, () => { }, () => { });
            Click(coupons.transform, "Image_Close");
            Assert.True(Loop.RunUntil(() => coupons == null, 5f));
            // While braked, the closed pop-up's tip is held as the current message, and no new
            // begin is recorded.
            Assert.Equal("活动专享", chain.CurrmsgMessage);
            Assert.Equal(3, begun.Count);
            // Reset clears the brake and begins the held tip.
            chain.ResetMessage();
            Assert.False(chain.brakeMessage);
            Assert.Equal("活动专享", begun.Last());

            chain.EndGiftTip();
            Assert.True(chain.MessageIsOver);
        }

        [Fact]
        public void VideoAndWebPagesLoadInTheirViewsAndCloseReturnsToTheHome()
        {
            VideoViewUI video = Open<VideoViewUI>();
            // The view loads Http.classfeature and waits for the page titled by that address.
            video.OpenWebviewWithRectobj(Http.classfeature);
            Page(video, "课程特点").TapLink("关闭");
            Assert.True(Loop.RunUntil(() => video == null, 5f), "the video page did not close");

            WebVideoviewUI webVideo = Open<WebVideoviewUI>();
            webVideo.OpenWebviewWithRectobj("课程特点", Http.classfeature);
            Page(webVideo, "课程特点");
            Click(webVideo.transform, "Btn_Back");
            Assert.True(Loop.RunUntil(() => webVideo == null, 5f));

            // The knowledge guide's web page, from the guide's introduction.
            knowledgeNewUI guide = Open<knowledgeNewUI>();
            Click(guide.transform, "Viewport/Content/Image (1)/openBG");
            // Backing out of the introduction opens WebviewUI, whose instance is read next.
            IntroductionPage.Inst.Back();
            WebviewUI web = WebviewUI.Inst;
            Page(web, "知识指南").TapLink("关闭");
            Assert.True(Loop.RunUntil(() => web == null, 5f), "the web page did not close");
            // The guide view is still alive after the web page closes.
            Assert.True(guide != null);
        }
    }
}
