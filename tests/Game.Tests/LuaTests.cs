/*
 * Runs Lua through LuaManager's LuaEnv the way the game does. Each test writes one script under
 * the data folder's Lua directory with WriteScript, then runs it with DoFile or UpdateLua, and
 * checks both the C# objects the script touched and the values it left in Lua. The constructor
 * sets the TestManager switches before it fetches the LuaManager instance. Dispose puts back or
 * deletes the one written file, removes the Lua folder if the test created it, and disposes the
 * LuaEnv.
 */
using System;
using System.IO;
using System.Text;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Lua through LuaManager's LuaEnv as the game uses it: level and hot-fix scripts read from
    /// local files, the game's wrapped classes, values crossing between C# and Lua.
    /// </summary>
    public class LuaTests : EngineTest
    {
        readonly LuaManager lua;
        readonly string luaDir = Application.dataPath + "/Lua";
        /// <summary>
        /// These three fields record only the most recent WriteScript call, and Dispose reads them.
        /// A second WriteScript in the same test would overwrite them, so only the last file
        /// written would be restored.
        /// </summary>
        string writtenFile;
        byte[] keptFile;
        bool madeLuaDir;

        public LuaTests()
        {
            // Local-file mode with hot-fix on, as a developer build runs it.
            TestManager test = SingleFramework<TestManager>.Instance;
            // Both switches are set before the LuaManager instance is fetched.
            test.HotfixSwitch = HotfixSwitch.开启;
            test.LuaLoadType = LuaLoadType.加载本机文件;
            lua = SingleFramework<LuaManager>.Instance;
        }

        LuaEnv Env
        {
            get { return lua.luaEnv; }
        }

        // Writes a script under Application.dataPath/Lua/, where local-file mode reads it.
        void WriteScript(string name, string text)
        {
            writtenFile = luaDir + "/" + name + ".lua";
            // This must be checked before CreateDirectory runs, because afterwards the folder
            // always exists and the flag would always be false.
            madeLuaDir = !Directory.Exists(luaDir);
            Directory.CreateDirectory(Path.GetDirectoryName(writtenFile));
            // The old bytes are kept so Dispose can write them back. A null value means there was
            // no file, so Dispose deletes the new one.
            keptFile = File.Exists(writtenFile) ? File.ReadAllBytes(writtenFile) : null;
            // UTF8Encoding(false) writes no byte-order mark, so the file begins with the script's
            // first character.
            File.WriteAllText(writtenFile, text, new UTF8Encoding(false));
        }

        public override void Dispose()
        {
            if (writtenFile != null)
            {
                if (keptFile != null)
                {
                    File.WriteAllBytes(writtenFile, keptFile);
                }
                else
                {
                    File.Delete(writtenFile);
                }
                if (madeLuaDir)
                {
                    // The delete is recursive, so subfolders created for a name like Public/MMData
                    // go with it.
                    Directory.Delete(luaDir, true);
                }
            }
            // Clears any hot-fix left behind (the fields are static).
            lua.luaEnv.Dispose();
            base.Dispose();
        }

        [Fact]
        public void LevelScriptFromLocalFileDrivesTheWrappedDragManagerAndReadsItsAnswers()
        {
            GameObject board = new GameObject("Board");
            AtWillDragManager drag = board.AddComponent<AtWillDragManager>();
            BalanceManager balance = board.AddComponent<BalanceManager>();
            balance.atWillDragManager = drag;

            // The script runs in its own table, whose __index falls back to the global table.
            // Names like CS and xlua still resolve, while the script's own globals (finished,
            // completedGroup) land in env and are read back below.
            LuaTable env = Env.NewTable();
            LuaTable meta = Env.NewTable();
            meta.Set("__index", Env.Global);
            env.SetMetaTable(meta);
            Injection injection = new Injection { name = "board", type = ObjType.GameObjec, value = board };
            lua.InjectionToTable(ref env, new[] { injection });

            string name = "level_" + Guid.NewGuid().ToString("N");
            WriteScript(name,
                "-- 拖动关卡：放满三个就完成\n" +
                "local balance = board:GetComponent(typeof(CS.BalanceManager))\n" +
                "local drag = balance.atWillDragManager\n" +
                "drag.completeNumTarget = 3\n" +
                "drag.CompleteNumNow = 3\n" +
                "local level = CS.GameFramework.GameStructure.Levels.LevelManager.Instance\n" +
                "drag.CallBack_CompleteDrag = function(index)\n" +
                "    completedGroup = index\n" +
                "    level:EndLevel()\n" +
                "end\n" +
                "drag:CheckCompleteState(1, true)\n" +
                "finished = drag.IsCompleteAll and not level.IsLevelRunning\n" +
                "return drag.NowCompleteIndex, '完成'\n");

            // The returned array holds the script's return values in order.
            object[] results = lua.DoFile(name, name, env);

            Assert.True(drag.IsCompleteAll);
            Assert.True(LevelManager.Instance.IsLevelFinished);
            Assert.Equal(1, drag.NowCompleteIndex);
            Assert.True(env.Get<bool>("finished"));
            Assert.Equal(1, env.Get<int>("completedGroup"));
            // xLua hands Lua integers back as long, so the expected index is written as 1L. Lua
            // strings come back as C# strings.
            Assert.Equal(new object[] { 1L, "完成" }, results);
        }

        [Fact]
        public void HotfixScriptReplacesAGameMethodUntilTheFixIsRemoved()
        {
            SingleFramework<MainManager>.Instance.isUpdateOver = true;
            LC_PersistentData data = new LC_PersistentData();
            data.RoomLevel = 3;
            // Before any hot-fix, GetBest returns 0 for this data.
            Assert.Equal(0f, data.GetBest());

            // UpdateLua runs Public/MMData, the game's hot-fix script.
            WriteScript("Public/MMData",
                "xlua.hotfix(CS.LC_PersistentData, 'GetBest', function(self)\n" +
                "    return self.RoomLevel + 0.5\n" +
                "end)\n");
            int done = 0;
            // The callback counts how many times UpdateLua finishes, and exactly one call is
            // expected.
            lua.UpdateLua(() => done++);

            Assert.Equal(1, done);
            // With the hot-fix in place, RoomLevel 3 + 0.5 gives 3.5.
            Assert.Equal(3.5f, data.GetBest());

            // Passing nil as the function removes the hot-fix, so the C# method answers 0 again.
            Env.DoString("xlua.hotfix(CS.LC_PersistentData, 'GetBest', nil)");
            Assert.Equal(0f, data.GetBest());
        }
    }
}
