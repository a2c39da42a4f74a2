using System.IO;
using System.IO.Compression;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's own members that were missing, and the calls mended to fit their methods.</summary>
    public class GameMembersTests : EngineTest
    {
        [Fact]
        public void MonsterPartMasksTheMenuForEachWrongSubmitAndHidesTheMaskAfterTheFlash()
        {
            Course.Open();
            LoadLessonScene("Canvas_Part6_monster_2");
            UIMenuControl menu = SingleFrameworkWithPrefab<UIMenuControl>.Instance;
            GameObject mask = menu.Trans_Mask.gameObject;
            // The menu does not hide its mask while its tip voice (Btn_Voice/kekeAudio) plays.
            Assert.True(Loop.RunUntil(() => !menu.PlayAudioTips.isPlaying, 5f));

            // No piece is placed, so each submit is wrong: the part masks the menu, flashes the
            // hint lines for 0.9 s, then asks the menu to hide the mask.
            Assert.True(Pointer.Click(menu.Btn_Submit.gameObject));
            Loop.Run(1f);
            Assert.False(mask.activeSelf);
            Assert.True(Pointer.Click(menu.Btn_Submit.gameObject));
            Assert.True(mask.activeSelf);
            Loop.Run(1f);
            Assert.False(mask.activeSelf);
            Assert.Equal(2, LevelManager.Instance.LostPoint);
        }

        // Loads a lesson scene from its scene bundle, as ABManager does, through the start's scene table.
        void LoadLessonScene(string scene)
        {
            string bundle = Path.Combine(DataDir, scene.ToLowerInvariant());
            using (ZipArchive zip = ZipFile.Open(bundle, ZipArchiveMode.Create))
            {
                zip.CreateEntry(scene + ".unity");
            }
            Assert.NotNull(AssetBundle.LoadFromFile(bundle));
            Launch.Scenes.Register();
            SceneManager.LoadScene(scene);
            Loop.Step();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }
}
