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
        string writtenFile;
        byte[] keptFile;
        bool madeLuaDir;

        public LuaTests()
        {
            // Local-file mode with hot-fix on, as a developer build runs it.
            TestManager test = SingleFramework<TestManager>.Instance;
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
            madeLuaDir = !Directory.Exists(luaDir);
            Directory.CreateDirectory(Path.GetDirectoryName(writtenFile));
            keptFile = File.Exists(writtenFile) ? File.ReadAllBytes(writtenFile) : null;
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

            object[] results = lua.DoFile(name, name, env);

            Assert.True(drag.IsCompleteAll);
            Assert.True(LevelManager.Instance.IsLevelFinished);
            Assert.Equal(1, drag.NowCompleteIndex);
            Assert.True(env.Get<bool>("finished"));
            Assert.Equal(1, env.Get<int>("completedGroup"));
            Assert.Equal(new object[] { 1L, "完成" }, results);
        }

        [Fact]
        public void NumbersKeepTheirIntegerOrFloatKindAndIntegralFloatsFitIntMembers()
        {
            PutDownItem item = new GameObject("Slot").AddComponent<PutDownItem>();
            item.ItemId = 40;
            Env.Global.Set("item", item);
            Env.Global.Set("half", 0.5f);

            object[] r = Env.DoString("item.ItemId = item.ItemId + 2\n" +
                                      "return 7, 2.5, 7 / 2, 7 // 2, half * 3");
            Assert.Equal(new object[] { 7L, 2.5, 3.5, 3L, 1.5 }, r);
            Assert.Equal(42, item.ItemId);

            // Lua's "/" gives a float; the game's int members take it when it is whole.
            Env.DoString("item.ItemId = 12 / 2");
            Assert.Equal(6, item.ItemId);
        }

        [Fact]
        public void StringsCrossAsUtf8WithChineseTextAndEmbeddedZeros()
        {
            Env.Global.Set("question", "三加四等于几？");
            object[] r = Env.DoString("return question .. '七', #question");
            Assert.Equal("三加四等于几？七", r[0]);
            Assert.Equal(21L, r[1]);

            Env.Global.Set("raw", "a\0b");
            Assert.Equal(3L, Env.DoString("return #raw")[0]);
            Assert.Equal("a\0b", Env.Global.Get<string>("raw"));
        }

        [Fact]
        public void BooleansFollowLuaTruthWhereOnlyNilAndFalseAreFalse()
        {
            PutDownItem item = new GameObject("Slot").AddComponent<PutDownItem>();
            Env.Global.Set("item", item);

            object[] r = Env.DoString("item.isPutDown = 0\n" +
                                      "item.isPutOnly = nil\n" +
                                      "return true, false, item.isPutDown, item.isPutOnly");
            Assert.Equal(new object[] { true, false, true, false }, r);
            Assert.True(item.isPutDown);
            Assert.False(item.isPutOnly);
            Assert.False(Env.Global.Get<bool>("missing"));
        }

        [Fact]
        public void GameObjectsComeBackAsTheSameInstance()
        {
            GameObject board = new GameObject("Board");
            AtWillDragManager drag = board.AddComponent<AtWillDragManager>();
            BalanceManager balance = board.AddComponent<BalanceManager>();
            Env.Global.Set("drag", drag);
            Env.Global.Set("balance", balance);
            Env.Global.Set("again", drag);

            object[] r = Env.DoString("balance.atWillDragManager = drag\n" +
                                      "return drag, drag == again, balance.atWillDragManager == drag, balance.imageBalance");
            Assert.Same(drag, r[0]);
            Assert.Equal(true, r[1]);
            Assert.Equal(true, r[2]);
            Assert.Null(r[3]);
            Assert.Same(drag, balance.atWillDragManager);
            Assert.Same(drag, Env.Global.Get<AtWillDragManager>("again"));
        }

        [Fact]
        public void SixtyFourBitIntegersBeyondTwoToThe53StayExact()
        {
            const long big = 9007199254740993L; // 2^53 + 1: no double holds it
            Env.Global.Set("big", big);

            object[] r = Env.DoString("local a = CS.AnswersData()\n" +
                                      "a.TriggerTime = big + 2\n" +
                                      "return a, big == 9007199254740993, math.maxinteger, a.TriggerTime - big");
            AnswersData data = Assert.IsType<AnswersData>(r[0]);
            Assert.Equal(big + 2, data.TriggerTime);
            Assert.Equal(true, r[1]);
            Assert.Equal(long.MaxValue, r[2]);
            Assert.Equal(2L, r[3]);
            Assert.Equal(big, Env.Global.Get<long>("big"));
        }

        [Fact]
        public void ErrorsRaisedInLuaComeBackAsLuaExceptions()
        {
            GameObject board = new GameObject("Board");
            AtWillDragManager drag = board.AddComponent<AtWillDragManager>();
            Env.Global.Set("drag", drag);

            LuaException raised = Assert.Throws<LuaException>(() => Env.DoString("error('答案不对')", "level"));
            Assert.Contains("答案不对", raised.Message);
            Assert.Throws<LuaException>(() => Env.DoString("return 1 +", "level"));

            // A C# exception inside a wrapped call surfaces as a Lua error, catchable in Lua.
            LuaException fromGame = Assert.Throws<LuaException>(() => Env.DoString("drag:GetBalanceLeftOrRight()"));
            Assert.Contains("ArgumentOutOfRange", fromGame.Message);
            object[] caught = Env.DoString("return pcall(function() return drag:GetBalanceLeftOrRight() end)");
            Assert.Equal(false, caught[0]);

            // A Lua callback the game calls raises in the game's call.
            Env.DoString("drag.CallBack_CompleteDrag = function(index) error('第' .. index .. '组') end");
            LuaException fromCallback = Assert.Throws<LuaException>(() => drag.OnDragComplete(2));
            Assert.Contains("第2组", fromCallback.Message);

            // The env goes on working after the errors.
            Assert.Equal(new object[] { 3L }, Env.DoString("return 1 + 2"));
        }

        [Fact]
        public void HotfixScriptReplacesAGameMethodUntilTheFixIsRemoved()
        {
            SingleFramework<MainManager>.Instance.isUpdateOver = true;
            LC_PersistentData data = new LC_PersistentData();
            data.RoomLevel = 3;
            Assert.Equal(0f, data.GetBest());

            // UpdateLua runs Public/MMData, the game's hot-fix script.
            WriteScript("Public/MMData",
                "xlua.hotfix(CS.LC_PersistentData, 'GetBest', function(self)\n" +
                "    return self.RoomLevel + 0.5\n" +
                "end)\n");
            int done = 0;
            lua.UpdateLua(() => done++);

            Assert.Equal(1, done);
            Assert.Equal(3.5f, data.GetBest());

            Env.DoString("xlua.hotfix(CS.LC_PersistentData, 'GetBest', nil)");
            Assert.Equal(0f, data.GetBest());
        }
    }
}
