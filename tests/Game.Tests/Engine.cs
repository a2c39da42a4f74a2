using System;
using System.IO;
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
    }
}
