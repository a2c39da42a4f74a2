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
        /// and its roots as "path:Component,Component" (path: root/child/...; components by class name,
        /// namespace included). Roots are built in order; everything else under them is placeholder.
        /// The built-in scenes come first (ABManager.levelNames, the boot scenes, and MainPage, which
        /// LoadingPage loads directly); the teacher boot scene is build index 0 (ChaOk loads scene 0).
        /// </summary>
        static readonly string[][] Table =
        {
            // Teacher boot: TC_Launch finds UpdateTip/... under itself and shows TC_Login/TC_Hall under its
            // parent. SaveShareSDK keeps its object (ShareSDK, MobSDK: Global.shareSDK/mobSDK) for the app's life.
            new[] { TeacherBoot, "build", "SaveShareSDK:SaveShareSDK", "Canvas/TC_Launch:TC_Launch" },
            // Student boot: LoadingPage (LoadingPage.Inst, read by ABManager) shows LoginPanel under itself.
            new[] { StudentBoot, "build", "SaveShareSDK:SaveShareSDK", "Canvas/LoadingPage:LoadingPage" },
            // The teacher's hall: nothing shows TC_Hall on entering it, so the hall is in the scene; it opens
            // TC_StudentView and TC_Setting under its parent.
            new[] { "Teacher_Hall", "build", "Canvas/TC_Hall:TC_Hall" },
            // A lesson's parts: MainPartsControl (SingleFramework; reads its CreatePartsContent children)
            // hands its level buttons to TC_AttendClass.
            new[] { "MainParts", "build", "Canvas/MainPartsControl:MainPartsControl" },
            // Between scenes: newloading has ABManager load ToolKit.loadName.
            new[] { "loading", "build", "newloading:newloading" },
            // The student's home: WorldsManager runs the home prompts (SaveShareSDK, LoginPanel and
            // knowledgeNewUI look for it); DialogAttach hides /MainUI/.../MainPage/Row3 by that path.
            new[] { "MainPage", "build", "MainUI/NineCellAdaptCanvas/MainPager/MainPage/Row3", "WorldsManager:WorldsManager" },
            // The mascot's room: MMHome; its abacus panel holds MMSuanpan (MMSuanpan.instance is FindObjectOfType).
            new[] { "MMHome", "build", "MMHome:MMHome", "MMHome/suanpan:MMSuanpan" },
            // The episode map: MainWorldsControl moves its Trans_CreatWorlds buttons into WorldsPager/...
            // beside it.
            new[] { "MMWorld", "build", "Canvas/MainWorldsControl:MainWorldsControl" },
            // Monster house: MonsterBeginPager's intro shows MonsterPager (a BasePager is only found in the scene).
            new[] { "MonsterHouse", "build", "Canvas/MonsterPager:MonsterPager", "Canvas/MonsterBeginPager:MonsterBeginPager" },
            // Parents' area: ParentsAreaPage (BasePager).
            new[] { "ParentsArea", "build", "Canvas/ParentsAreaPage:ParentsAreaPage" },
            // Invite and register pages (BasePagers that find each other).
            new[] { "LoginScene", "build", "Canvas/LoginPager:LoginPager", "Canvas/RegisterPager:RegisterPager" },
            // PK hall: nothing shows LC_GameHall on entering, so it is in the scene and opens its panels under
            // its parent; LC_Players reads lC_PlayerRankDataMgr (FindObjectOfType), LC_HeadIcon, LC_Room and
            // LC_ChangeName read LC_HeadIconManager.Instance (set in its OnEnable).
            new[] { "LC_Hall", "build", "Canvas/LC_GameHall:LC_GameHall", "lC_PlayerRankDataMgr:lC_PlayerRankDataMgr", "LC_HeadIconManager:LC_HeadIconManager" },
            // PK race (LC_Loading loads it additively): the scene and UI managers find Game2D/... and
            // Canvas_UI/... under themselves; NewPlayerGuide.Instance is set in its Awake; SkillCamera
            // needs its Camera/BG children.
            new[] { "Game_Parkour", "build", "Parkour_SceneManager:Parkour_SceneManager", "Parkour_UIManager:Parkour_UIManager", "NewPlayerGuide:NewPlayerGuide", "SkillCamera:SkillCamera" },
            // Built-in trial lessons: the lesson menu and the game over dialog (which part they run is not
            // in the code).
            new[] { "Part_try_study", "build", "UIMenuControl:UIMenuControl", "GameOver:GameOverAnimCtrl" },
            new[] { "Part_try_study_M", "build", "UIMenuControl:UIMenuControl", "GameOver:GameOverAnimCtrl" },

            // Lesson scenes come from scene bundles named by the levels' firstscenename, which is server data,
            // not in the code: here each is named after the Canvas_* part it runs. The part must be in the
            // scene (BasePart.Instance makes a bare object when none is), with UIMenuControl (submit, voice,
            // help, keypad, back) and the game over dialog (GameFramework's GameOver plays the scene's
            // GameOverAnimCtrl, which finds Dialog/... under itself).
            // type the answer on a keypad
            new[] { "Canvas_Part3_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part3_2:Canvas_Part3_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part3_3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part3_3:Canvas_Part3_3", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part5_4", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part5_4:Canvas_Part5_4", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part5_6", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part5_6:Canvas_Part5_6", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part7_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part7_1:Canvas_Part7_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part8_3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part8_3:Canvas_Part8_3", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvasl_Part8_3", "bundle", "UIMenuControl:UIMenuControl", "Canvasl_Part8_3:Canvasl_Part8_3", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part8_5", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part8_5:Canvas_Part8_5", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_7_0002", "bundle", "UIMenuControl:UIMenuControl", "Canvas_7_0002:Canvas_7_0002", "GameOver:GameOverAnimCtrl" },
            // trace digits
            new[] { "Canvas_Part2_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part2_2:Canvas_Part2_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part4_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part4_1:Canvas_Part4_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part5_3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part5_3:Canvas_Part5_3", "GameOver:GameOverAnimCtrl" },
            // abacus
            new[] { "Canvas_Part5_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part5_2:Canvas_Part5_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part6_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part6_2:Canvas_Part6_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part2_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part2_1:Canvas_Part2_1", "GameOver:GameOverAnimCtrl" },
            // drag and drop
            new[] { "Canvas_Part5_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part5_1:Canvas_Part5_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part6_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part6_1:Canvas_Part6_1", "GameOver:GameOverAnimCtrl" },
            // draw lines
            new[] { "Canvas_Part7_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part7_2:Canvas_Part7_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part7_3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part7_3:Canvas_Part7_3", "GameOver:GameOverAnimCtrl" },
            // tap to choose
            new[] { "Canvas_Part3_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part3_1:Canvas_Part3_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part4_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part4_2:Canvas_Part4_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part6_3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part6_3:Canvas_Part6_3", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part7_5", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part7_5:Canvas_Part7_5", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part7_8", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part7_8:Canvas_Part7_8", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part8_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part8_1:Canvas_Part8_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part8_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part8_2:Canvas_Part8_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part8_4", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part8_4:Canvas_Part8_4", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_part9_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_part9_1:Canvas_part9_1", "GameOver:GameOverAnimCtrl" },
            // monster battles
            new[] { "Canvas_Part6_monster_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part6_monster_1:Canvas_Part6_monster_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part6_monster_2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part6_monster_2:Canvas_Part6_monster_2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_part7_monster_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_part7_monster_1:Canvas_part7_monster_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_part7_monster_3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_part7_monster_3:Canvas_part7_monster_3", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_Part8_monster_1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_Part8_monster_1:Canvas_Part8_monster_1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_part9_monster1", "bundle", "UIMenuControl:UIMenuControl", "Canvas_part9_monster1:Canvas_part9_monster1", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_part9_monster2", "bundle", "UIMenuControl:UIMenuControl", "Canvas_part9_monster2:Canvas_part9_monster2", "GameOver:GameOverAnimCtrl" },
            new[] { "Canvas_part9_monster3", "bundle", "UIMenuControl:UIMenuControl", "Canvas_part9_monster3:Canvas_part9_monster3", "GameOver:GameOverAnimCtrl" },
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
            {
                Transform child = null;
                foreach (Transform c in t)
                    if (c.name == names[i])
                        child = c;
                t = child != null ? child : Placeholders.Create(names[i], t).transform;
            }
            return t.gameObject;
        }
    }
}
