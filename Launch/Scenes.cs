// The scene table: for each scene the game loads, the game's own MonoBehaviours that its code expects
// as that scene's roots, on placeholder objects. The scenes themselves are not in the repo.
using System;
using UnityEngine;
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
        /// Each scene: its name, whether it is in the build settings (else it comes from a scene bundle),
        /// and its roots as "path:Component,Component" (path: root/child/...; components by class name).
        /// </summary>
        static readonly string[][] Table =
        {
            new[] { TeacherBoot, "build", "Canvas", "Canvas/TC_Launch:TC_Launch" },
            new[] { StudentBoot, "build", "Canvas", "Canvas/LoadingPage:LoadingPage" },
        };

        static bool s_Registered;

        /// <summary>Hands the table to the engine's SceneManager (once).</summary>
        public static void Register()
        {
            if (s_Registered)
                return;
            s_Registered = true;
            foreach (string[] scene in Table)
            {
                string[] roots = scene;
                SceneTable.Register(scene[0], () => Build(roots), scene[1] == "build");
            }
        }

        static void Build(string[] scene)
        {
            for (int i = 2; i < scene.Length; i++)
            {
                string[] parts = scene[i].Split(':');
                GameObject go = Place(parts[0]);
                if (parts.Length < 2)
                    continue;
                foreach (string typeName in parts[1].Split(','))
                {
                    Type t = Type.GetType(typeName + ", Assembly-CSharp");
                    if (t == null)
                        Debug.LogError("[scene] " + scene[0] + ": no class " + typeName + " in the build");
                    else
                        go.AddComponent(t);
                }
            }
        }

        // The placeholder object at a path, made with its parents as needed.
        static GameObject Place(string path)
        {
            string[] names = path.Split('/');
            GameObject root = null;
            foreach (GameObject g in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
                if (g.name == names[0])
                    root = g;
            if (root == null)
                root = Placeholders.Create(names[0]);
            Transform t = root.transform;
            for (int i = 1; i < names.Length; i++)
                t = t.Find(names[i]);
            return t.gameObject;
        }
    }
}
