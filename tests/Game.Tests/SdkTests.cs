using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.GameStructure;
using LitJson;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's pages on the share and web view SDKs, against a loopback web host.</summary>
    public class SdkTests : EngineTest
    {
        readonly WebHost web = new WebHost { Answer = "{\"code\":200}" };
        readonly List<string> log = new List<string>();

        public SdkTests()
        {
            Application.logMessageReceived += OnLog;
            // The boot scenes' SaveShareSDK root: it keeps the ShareSDK component as Global.shareSDK.
            Placeholders.Create("SaveShareSDK").AddComponent<SaveShareSDK>();
            // A signed-in user.
            Global.userInfo.UID = "1001";
            Global.userInfo.Create_Time = "2024-03-01 08:00:00";
        }

        public override void Dispose()
        {
            base.Dispose();
            Application.logMessageReceived -= OnLog;
            web.Dispose();
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            lock (log)
                log.Add(condition);
        }

        // Whether the game's log has the text (the web view logs each script the game runs on the page).
        bool Logged(string text)
        {
            lock (log)
                return log.Exists(l => l.Contains(text));
        }

        // ---- Share: the award screen's card share, answered Success, claims the energy and logs the share ----

        [Fact]
        public void AwardCardShareAnsweredSuccessClaimsEnergyAndPostsShareLog()
        {
            web.Answers["/report/report/getcard"] = "{\"code\":200,\"data\":{\"prefix\":\"http://img.example\",\"card\":{\"cardcontentimage\":\"/card/7.png\"},"
                + "\"wx_img\":\"\",\"user_name\":\"\",\"siwei\":\"观察,推理\",\"siweiper\":\"80\",\"study_lessons_array\":\"\",\"do_exercise_array\":\"\"}}";
            web.Answers["/moshu_energy"] = "{\"code\":200,\"data\":{\"new_energy\":12}}";
            OpenLessonWorld();
            NewOverAwarkUI award = SingleFrameworkWithPrefab<NewOverAwarkUI>.Instance;
            Assert.True(Loop.RunUntil(() => web.Count("/card/7.png") > 0, 10f), "the share card was not made");
            Loop.Run(1f);

            // The share button: the card is rendered, uploaded, then shared to WeChat Moments.
            award.ShareCard();

            Assert.True(Loop.RunUntil(() => web.Count("/index/index/addshare") > 0, 20f), "no share log was posted: " + string.Join(" ", web.Requests.Select(r => r.Path)));
            Assert.Equal("App_卡片分享", (string)Sent("/index/index/addshare")["page"]);
            JsonData claim = Sent("/moshu_energy");
            Assert.Equal("1001", (string)claim["user_id"]);
            Assert.Equal("7", (string)claim["chapter"]);
            Assert.True(Loop.RunUntil(() => GameManager.Instance.Worlds.Selected.ShareScore == 12, 5f), "the energy won was not kept");
        }

        // ---- Web view: the shop page's buy message reaches the shop, which checks the payment; it stays unpaid ----

        [Fact]
        public void ShopPageBuyMessagePollsThePaymentAndNeverReportsItPaid()
        {
            web.Answers["/v2_revision/get_lesson_buy"] = "{\"code\":200,\"msg\":\"success\",\"data\":false}";
            ShopViewUI shop = SingleFrameworkWithPrefab<ShopViewUI>.Instance;
            // Opened as HomeCourseDataManger opens it; the page loads and is shown.
            shop.OpenWebviewWithRectobj(13, null, null, 1);
            Loop.Run(1f);

            // The page's buy message (a page sends one by opening a uniwebview:// URL): a NATIVE (QR code)
            // order, whose payment the shop then polls.
            string order = "{\"id\":57,\"trade_type\":\"NATIVE\",\"pay_type\":\"wx\",\"pay_info\":\"\",\"code_url\":\"weixin://wxpay/bizpayurl?pr=abc\"}";
            shop._webView.Load("uniwebview://buy?fullset_Data=" + Uri.EscapeDataString(order));

            Assert.True(Loop.RunUntil(() => web.Count("/v2_revision/get_lesson_buy") >= 3, 10f), "the payment was not polled");
            Assert.Equal(57, (int)Sent("/v2_revision/get_lesson_buy")["new_id"]);
            Assert.False(Logged("SendPaySucceed"));
        }

        // ---- Rule: a share answered Fail is told to the page and shown as the failure tip ----

        [Fact]
        public void WebPageShareAnsweredFailTellsThePageAndShowsTheFailureTip()
        {
            PrivacyViewUI page = SingleFrameworkWithPrefab<PrivacyViewUI>.Instance;
            // The web page view, opened as TC_Setting opens it.
            page.OpenWebviewWithRectobj(Http.privacypolicy, null, null);
            Loop.Run(1f);

            // The page asks for a WeChat share whose title half is empty: the SDK answers Fail.
            page._webView.Load("uniwebview://gowx?platform=WeChat&share_title=" + Uri.EscapeDataString(";text"));
            Loop.Run(0.5f);

            Assert.True(Logged("OpenWeChatFail();"));
            Assert.Equal("微信分享失败", ShownTip());
        }

        // ---- helpers ----

        // A teacher opens lesson 7 of class 55 (one study level), as TC_ClassItem does; the lesson's
        // report page then makes the share card (ReportPager.Start).
        static void OpenLessonWorld()
        {
            Launch.Scenes.Register();
            // The teacher app's boot keeps DataManager through scene loads (TC_Launch).
            SingleFramework<DataManager>.Instance.ManualInitialization(true);
            TC_ClassCourseData lesson = new TC_ClassCourseData
            {
                order_index = 7,
                world_jd = JsonMapper.ToObject("{\"id\":7,\"name\":\"认识数字\"}"),
                levels_jd = JsonMapper.ToObject("[{\"number\":1,\"scoretarget\":10,\"leveltype\":0}]")
            };
            SingleFramework<DataManager>.Instance.InitMainPartData(lesson, 55);
            Assert.True(Loop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainParts", 10f));
            SingleFrameworkWithPrefab<NewCardShareUI>.Instance.InitData((CustomWorld)GameManager.Instance.Worlds.Selected);
        }

        // The JSON body of the game's first request to the path.
        JsonData Sent(string path)
        {
            return JsonMapper.ToObject(web.Body(path));
        }

        // The delay-hide tip's text, whichever orientation shows it (read without making objects).
        static string ShownTip()
        {
            Transform page = Child(Child(ShowTip.Inst == null ? null : ShowTip.Inst.transform, "ShowTipPager"), "ShowTipPage");
            foreach (string name in new[] { "CellTipDelayHide", "CellTipDelayHide_PorTrait" })
            {
                Transform tip = Child(page, name);
                if (tip != null && tip.gameObject.activeInHierarchy)
                    return Child(tip, "TipTxt").GetComponent<UnityEngine.UI.Text>().text;
            }
            return null;
        }
    }
}
