using System;
using System.IO;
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

        protected EngineTest()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
            Loop.Reset();
            // Statics that the game fills once per app start (a test is a new start in the same process).
            typeof(Global).GetField("_filePath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
            foreach (string property in new[] { "SchoolIcon", "SchoolName", "TeacherName", "TeacherAvatar" })
                typeof(TC_TeacherAndSchoolInfo).GetProperty(property).SetValue(null, null);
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
