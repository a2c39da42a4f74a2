/*
 * Checks three singleton bases through probe subclasses. SingleFramework creates or adopts a scene
 * object on the first Instance read. SingleFrameworkWithPrefab is driven through its static show
 * and hide calls and Inst. MonoSingleton keeps whichever component awakened last. The probes count
 * Init calls, so each test can tell whether initialisation ran once per instance.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    public class ProbeFramework : SingleFramework<ProbeFramework>
    {
        /// <summary>
        /// Incremented only by Init, so a value of 1 after repeated Instance reads shows the base
        /// initialises each instance once.
        /// </summary>
        public int inits;

        public override void Init()
        {
            inits++;
        }
    }

    public class ProbePanel : SingleFrameworkWithPrefab<ProbePanel>
    {
        public int inits;

        public override void Init()
        {
            inits++;
        }
    }

    public class ProbeMono : MonoSingleton<ProbeMono>
    {
    }

    public class SingletonTests : EngineTest
    {
        [Fact]
        public void SingleFrameworkMakesOneInstanceAndInitsItOnce()
        {
            ProbeFramework first = ProbeFramework.Instance;
            Assert.NotNull(first);
            Assert.Equal("ProbeFramework", first.gameObject.name);
            Assert.Same(first, ProbeFramework.Instance);
            Assert.Equal(1, first.inits);
        }

        [Fact]
        public void SingleFrameworkAdoptsTheObjectAlreadyInTheScene()
        {
            // The component is added before any Instance read, so Instance must return this one
            // rather than make its own; the final Find shows that no object named after the type
            // was created.
            ProbeFramework placed = new GameObject("Placed").AddComponent<ProbeFramework>();
            Assert.Same(placed, ProbeFramework.Instance);
            Assert.Equal(1, placed.inits);
            Assert.Null(GameObject.Find("ProbeFramework"));
        }

        [Fact]
        public void SingleFrameworkRemakesTheInstanceAfterItIsDestroyed()
        {
            ProbeFramework first = ProbeFramework.Instance;
            Object.Destroy(first.gameObject);
            // Object.Destroy is deferred to the end of the frame, so a step is needed before the
            // destroyed component compares equal to null.
            Loop.Step();
            // Assert.True with == is used because the destroyed component is null only through the
            // engine's overloaded equality, not as a reference.
            Assert.True(first == null);
            ProbeFramework second = ProbeFramework.Instance;
            Assert.True(second != null);
            Assert.NotSame(first, second);
        }

        [Fact]
        public void PrefabPanelIsShownUnderItsParentAndHiddenAgain()
        {
            Transform canvas = new GameObject("Canvas").transform;
            ProbePanel.simpleShow(canvas);
            Assert.True(ProbePanel.isSimpleShow());
            ProbePanel panel = ProbePanel.Inst;
            Assert.Same(canvas, panel.transform.parent);
            Assert.Equal(1, panel.inits);

            ProbePanel.simpleHide();
            Assert.False(ProbePanel.isSimpleShow());
            Assert.False(panel.gameObject.activeSelf);

            // Showing again after a hide reuses the same hidden instance, and Init is still
            // counted only once.
            ProbePanel.simpleShow(canvas);
            Assert.Same(panel, ProbePanel.Inst);
            Assert.Equal(1, panel.inits);
        }

        [Fact]
        public void MonoSingletonTakesTheLastAwakenedAndForgetsItOnDestroy()
        {
            ProbeMono a = new GameObject("a").AddComponent<ProbeMono>();
            ProbeMono b = new GameObject("b").AddComponent<ProbeMono>();
            Assert.Same(b, ProbeMono.Instance);
            Object.DestroyImmediate(b.gameObject);
            Assert.False(ProbeMono.HasInst);
        }
    }
}
