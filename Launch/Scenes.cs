// The scene table: for each scene the game loads, the game's own MonoBehaviours that its code expects
// as that scene's roots, on placeholder objects, with the Inspector values their code reads. The scenes
// themselves are not in the repo.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace Launch
{
    public static class Scenes
    {
        /// <summary>The teacher app's boot scene.</summary>
        public const string TeacherBoot = "TC_Launch";

        /// <summary>The student app's boot scene.</summary>
        public const string StudentBoot = "LoadingPage";

        /// <summary>
        /// The scenes in the build settings, in build order: the boot scenes (the teacher's is index 0: ChaOk
        /// loads scene 0), ABManager.levelNames, and MainPage, which LoadingPage loads directly.
        /// </summary>
        static readonly string[] InBuild =
        {
            TeacherBoot, StudentBoot, "Teacher_Hall", "MainParts", "loading", "MainPage", "MMHome", "MMWorld",
            "MonsterHouse", "ParentsArea", "LoginScene", "LC_Hall", "Game_Parkour", "Part_try_study", "Part_try_study_M",
        };

        /// <summary>
        /// Each scene's roots are the file Scenes/&lt;name&gt;.unity, in the engine stand-in's SceneText form
        /// (objects, their components by class name, Inspector values); everything else under them is
        /// placeholder. The scenes not in InBuild are lesson scenes, which come from scene bundles named by the
        /// levels' firstscenename (server data, not in the code): each is named after the Canvas_* part it
        /// runs. The part must be in the scene (BasePart.Instance makes a bare object when none is), with
        /// UIMenuControl (submit, voice, help, keypad, back) and the game over dialog (GameFramework's GameOver
        /// plays the scene's GameOverAnimCtrl, which finds Dialog/... under itself); the bundle's own
        /// &lt;Scene&gt;.unity entry adds the lesson's content.
        /// </summary>
        static string Folder
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Scenes"); }
        }

        /// <summary>
        /// Hands the table to the engine's SceneManager: the teacher app's or the student app's. A scene both apps
        /// load (MainParts) holds each app's own views: Scenes/teacher/&lt;name&gt;.unity or Scenes/student/&lt;name&gt;.unity
        /// adds them.
        /// </summary>
        public static void Register(bool student = false)
        {
            foreach (string scene in InBuild)
                SceneTable.Register(scene, true, Texts(scene, student));
            foreach (string file in Directory.GetFiles(Folder, "*.unity"))
            {
                string scene = Path.GetFileNameWithoutExtension(file);
                if (Array.IndexOf(InBuild, scene) < 0)
                    SceneTable.Register(scene, false, Texts(scene, student));
            }
        }

        static string[] Texts(string scene, bool student)
        {
            string own = Path.Combine(Folder, student ? "student" : "teacher", scene + ".unity");
            string text = File.ReadAllText(Path.Combine(Folder, scene + ".unity"));
            return File.Exists(own) ? new[] { text, File.ReadAllText(own) } : new[] { text };
        }
    }
}
