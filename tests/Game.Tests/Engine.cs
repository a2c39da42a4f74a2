using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The engine stand-in is one world per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Gives each test an empty world and its own data folder.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string DataDir;

        // The game's hosts as built (the student start moves apanserverUrl to its test IP).
        static readonly (FieldInfo, object)[] s_Hosts = typeof(Http).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

        protected EngineTest()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
            NewStart();
        }

        /// <summary>An empty world, as when the app starts again on the same device (the data folder stays).</summary>
        protected static void NewStart()
        {
            Loop.Reset();
            // Statics that the game fills once per app start (a test is a new start in the same process).
            typeof(Global).GetField("_filePath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
            Global.market = "Umeng";
            Global.isPad = false;
            foreach ((FieldInfo field, object value) in s_Hosts)
                field.SetValue(null, value);
            foreach (string property in new[] { "SchoolIcon", "SchoolName", "TeacherName", "TeacherAvatar" })
                typeof(TC_TeacherAndSchoolInfo).GetProperty(property).SetValue(null, null);
            Global.Last_Grade = 0;
            GlobalFunManager.isPartToWorld = false;
            Global.Last_ZJ = 0;
            GlobalFunManager.isPartToWorld = false;
            ToolKit.PartShowType = default(LevelAbType);
            Global.IsFastOpenTea = false;
            foreach (Type store in new[] { typeof(TC_ClassDataMgr), typeof(TC_StudentDataMgr) })
                store.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public virtual void Dispose()
        {
            Loop.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            try
            {
                Directory.Delete(DataDir, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>A child by name, without making it (Transform.Find makes missing children under placeholders).</summary>
        protected static Transform Child(Transform parent, string name)
        {
            if (parent == null)
                return null;
            foreach (Transform child in parent)
                if (child.name == name)
                    return child;
            return null;
        }
    }
}
