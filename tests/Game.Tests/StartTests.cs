using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start, through Launch's scene table.</summary>
    public class StartTests : EngineTest
    {
        [Fact]
        public void TeacherBootSceneShowsErrorUI414WhenTheUpdateCheckFindsNoServer()
        {
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", "http://127.0.0.1:" + WebHost.FreePort());
            try
            {
                Launch.Scenes.Register();
                SceneManager.LoadScene(Launch.Scenes.TeacherBoot);

                // TC_Launch posts the update check from its Start; a refused connection is a
                // non-200 answer, which shows ErrorUI with code 414.
                Assert.True(Loop.RunUntil(() => ErrorUIShows(414), 30f), "ErrorUI 414 was not shown");
                Assert.Equal(Launch.Scenes.TeacherBoot, SceneManager.GetActiveScene().name);
                Assert.NotNull(GameObject.Find("Canvas/TC_Launch"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_WEB_HOST", null);
            }
        }

        // ErrorUI shows a code 4xy as the images Image_x0 and Image_y of its result panel.
        static bool ErrorUIShows(int code)
        {
            ErrorUI ui = ErrorUI.Inst;
            if (ui == null || !ui.gameObject.activeInHierarchy)
                return false;
            int n = code - 400;
            Transform panel = Child(Child(ui.transform, "MaskBlock_Result"), "Panel_Result");
            for (int i = 0; i < 10; i++)
            {
                Transform tens = Child(panel, "Image_" + (i * 10).ToString("00"));
                Transform units = Child(panel, "Image_" + i);
                if (tens == null || units == null)
                    return false;
                if (tens.gameObject.activeSelf != (i * 10 == n - n % 10) || units.gameObject.activeSelf != (i == n % 10))
                    return false;
            }
            return true;
        }
    }
}
