using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Issue 3: pointer events and web requests through the game's own classes.</summary>
    public static class EventTests
    {
        /// <summary>Clicks reaching the game's handlers, and the rules that keep them from it.</summary>
        public class Clicks : EngineTest
        {
            // --- a click reaches the game's handlers ---

            [Fact]
            public void NumPadTypesTheTappedKeyIntoTheFieldTappedBefore()
            {
                // NumPad marks a tapped field through EventTriggerListener.onClick, and its keys
                // (Button.onClick) type their label into the marked field.
                NumPad pad = Placeholders.Create("NumPad").AddComponent<NumPad>();
                pad.b3.transform.Find("Text").GetComponent<Text>().text = "3";
                Loop.Step();

                Assert.True(Pointer.Click(pad.i2.gameObject));
                Assert.True(Pointer.Click(pad.b3.gameObject));

                Assert.Equal("3", pad.i2.text);
                Assert.Equal("", pad.i1.text);
                Assert.Same(pad.selected, pad.i2.GetComponent<Image>().sprite);
            }

            [Fact]
            public void AuthorizationPanelRunsTheCallersActionOnlyWhenApplied()
            {
                // RequestUserAuthorization binds its buttons with C_EventTrigger (pointer down).
                SingleFrameworkWithPrefab<RequestUserAuthorization>.simpleShow(Placeholders.Create("Canvas").transform);
                RequestUserAuthorization panel = SingleFrameworkWithPrefab<RequestUserAuthorization>.Instance;
                int applied = 0;
                panel.Open(AuthorizationType.Camera, () => applied++);
                Loop.Step();

                Assert.True(Pointer.Click(Child(panel.transform, "btn_cancel").gameObject));
                Assert.False(panel.gameObject.activeSelf);
                Assert.Equal(0, applied);

                panel.Open(AuthorizationType.Camera, () => applied++);
                Assert.True(Pointer.Click(Child(panel.transform, "btn_Apply").gameObject));
                Assert.False(panel.gameObject.activeSelf);
                Assert.Equal(1, applied);
            }

            // --- a click that reaches nothing ---

            [Fact]
            public void DrawnCardCannotBeTakenUntilItsDrawAnimationEnds()
            {
                // CardControl's button is not interactable from OnEnable until its draw sequence
                // (started with M) calls CanClick at 1.25 s; a click then hides the card.
                GameObject card = Placeholders.Create("CardControl");
                card.AddComponent<CardControl>();
                GameObject image = card.transform.Find("CardGroup/CardAnim/Image").gameObject;
                HostInput.PressKey(KeyCode.M);
                Loop.Run(1.1f);

                Assert.True(image.activeInHierarchy);
                Pointer.Click(image);
                Assert.True(card.activeSelf);

                Loop.Run(0.3f);
                Assert.True(Pointer.Click(image));
                Assert.False(card.activeSelf);
            }

            [Fact]
            public void SelectedGradeCannotBeTappedOff()
            {
                // TC_GradeItem turns raycastTarget off on the selected grade's toggle image, so a
                // second tap reaches nothing and the grade stays selected.
                TC_GradeItem item = Placeholders.Create("ItemPrefab1").AddComponent<TC_GradeItem>();
                item.Init();
                int chosen = 0;
                item.SetItemData(JsonMapper.ToObject("{\"name\":\"一年级\"}"), 1, () => chosen++, 0);
                GameObject toggle = Child(item.transform, "Image").gameObject;

                Assert.True(Pointer.Click(toggle));
                Assert.True(toggle.GetComponent<Toggle>().isOn);
                Assert.Equal(1, chosen);

                Assert.False(Pointer.Click(toggle));
                Assert.True(toggle.GetComponent<Toggle>().isOn);
                Assert.Equal(1, chosen);
            }
        }

        /// <summary>MM_UnityWebRequest against a loopback listener, as the game's hard-coded hosts reach it through GAME_WEB_HOST.</summary>
        public class WebRequests : EngineTest
        {
            readonly WebHost host = new WebHost();

            public override void Dispose()
            {
                base.Dispose();
                host.Dispose();
            }

            // MM_UnityWebRequest.Get as Md5Manager and ABManager call it; text is the body the callback read.
            static UnityWebRequest Get(string url, out string text)
            {
                UnityWebRequest got = null;
                string read = null;
                SingleFramework<MM_UnityWebRequest>.Instance.Get(url, uwr =>
                {
                    got = uwr;
                    read = uwr.downloadHandler.text;
                });
                Assert.True(Loop.RunUntil(() => got != null, 10f), "no answer");
                text = read;
                return got;
            }

            [Fact]
            public void GetHandsTheAnswerToTheCallback()
            {
                host.Answer = "AbPath,Md5\nui/home,abc";
                string text;
                UnityWebRequest uwr = Get("https://download.evdaro.example/config/md5.csv", out text);

                Assert.False(uwr.isHttpError || uwr.isNetworkError);
                Assert.Equal(200, uwr.responseCode);
                Assert.Equal("AbPath,Md5\nui/home,abc", text);
                Assert.Equal("GET /config/md5.csv", host.Requests[0].Method + " " + host.Requests[0].Path);
            }

            [Fact]
            public void PostSendsTheFormAndHandsTheAnswerToTheCallback()
            {
                // As DataManager.PostFile posts a user's file.
                host.Answer = "{\"code\":200}";
                WWWForm form = new WWWForm();
                form.AddField("user_id", "42");
                form.AddBinaryData("file", Encoding.UTF8.GetBytes("save-data"));
                string text = null;
                SingleFramework<MM_UnityWebRequest>.Instance.Post("https://api.example/upload", form, uwr => text = uwr.downloadHandler.text);
                Assert.True(Loop.RunUntil(() => text != null, 10f), "no answer");

                Assert.Equal("{\"code\":200}", text);
                WebHost.Request seen = host.Requests[0];
                Assert.Equal("POST /upload", seen.Method + " " + seen.Path);
                Assert.StartsWith("multipart/form-data", seen.ContentType);
                Assert.Contains("name=\"user_id\"", seen.Body);
                Assert.Contains("42", seen.Body);
                Assert.Contains("name=\"file\"", seen.Body);
                Assert.Contains("save-data", seen.Body);
            }

            [Fact]
            public void FailedRequestsReachTheCallbackAsErrors()
            {
                // The callers (Md5Manager, ABManager) retry on isHttpError || isNetworkError.
                host.Status = 500;
                string text;
                UnityWebRequest uwr = Get("https://download.evdaro.example/config/md5.csv", out text);
                Assert.True(uwr.isHttpError);
                Assert.False(uwr.isNetworkError);
                Assert.Equal(500, uwr.responseCode);

                host.Stop();
                uwr = Get("https://download.evdaro.example/config/md5.csv", out text);
                Assert.True(uwr.isNetworkError);
                Assert.False(uwr.isHttpError);
                Assert.Equal(0, uwr.responseCode);
            }

            [Fact]
            public void RequestInFlightOnTheSurvivingSingletonAnswersAfterASceneLoad()
            {
                // MainManager.FirstInit keeps MM_UnityWebRequest across scenes with
                // ManualInitialization(true); a scene load destroys the other objects.
                SingleFramework<MM_UnityWebRequest>.Instance.ManualInitialization(true);
                MM_UnityWebRequest web = SingleFramework<MM_UnityWebRequest>.Instance;
                MM_Messager messager = SingleFramework<MM_Messager>.Instance;
                host.Answer = "ok";
                string text = null;
                web.Get("https://download.evdaro.example/a.txt", uwr => text = uwr.downloadHandler.text);

                Launch.Scenes.Register();
                SceneManager.LoadScene("MMWorld");
                Assert.True(Loop.RunUntil(() => text != null, 10f), "no answer");

                Assert.Equal("ok", text);
                Assert.True(messager == null);
                Assert.Same(web, SingleFramework<MM_UnityWebRequest>.Instance);
            }
        }
    }
}
