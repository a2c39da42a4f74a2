using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Pointer events and web requests through the game's own classes.</summary>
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
