/*
 * Checks the framework core on the simulated engine loop: services that register on creation and
 * leave on destroy, callbacks that wait on dependencies, the initializer that waits on every
 * system, values that survive a restart, the sequence queue and routines. The small types at the
 * top exist only to take part in these checks. The constructor resets the engine and empties the
 * service locator before each test, and each test then builds only the objects it needs.
 */
using System;
using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.MTF;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.General;
using Pelsara.MTF.Initialization;
using UnityEngine;
using Xunit;

namespace MTF.Tests
{
    /// <summary>
    /// Adding this component registers it as a service, and destroying it removes the registration,
    /// as the first test asserts.
    /// </summary>
    [ServiceInterface]
    public class CoreTestService : AutoRegisterService<CoreTestService>
    {
    }

    /// <summary>
    /// The settable IsServiceReady lets a test decide when the async service counts as ready.
    /// </summary>
    [ServiceInterface]
    public class CoreTestAsyncService : AutoRegisterService<CoreTestAsyncService>, IAsyncService
    {
        public bool IsServiceReady { get; set; }
    }

    public class CoreTestSingleton : SingletonBehaviour<CoreTestSingleton>
    {
    }

    /// <summary>
    /// Depends on three participants, one of them async, so its callback waits until all three
    /// exist and the async one has reported ready.
    /// </summary>
    [DependsOn(typeof(CoreTestService))]
    [DependsOn(typeof(CoreTestAsyncService))]
    [DependsOn(typeof(CoreTestSingleton))]
    public class CoreTestDependent : MonoBehaviour
    {
        /// <summary>
        /// Counts callback runs, so a test can assert the callback ran exactly once.
        /// </summary>
        public int Calls;

        private void Awake()
        {
            this.WaitForDependencies(() => Calls++);
        }
    }

    /// <summary>
    /// Each object marked with this must report ready before the initializer finishes.
    /// </summary>
    [NeedsInitializing]
    public class CoreTestSystem : MonoBehaviour
    {
    }

    /// <summary>
    /// Plain public fields, written and read back by the save-file test.
    /// </summary>
    public class SavedThing
    {
        public string Name;
        public int Level;
    }

    [Collection("Engine")]
    public class FrameworkCoreTests
    {
        public FrameworkCoreTests()
        {
            EngineLoop.Reset();
            ServiceLocator.Instance.RemoveAll();
        }

        [Fact]
        public void ServiceRegisteredOnAwakeIsRemovedOnDestroy()
        {
            var service = new GameObject("service").AddComponent<CoreTestService>();
            Assert.Same(service, ServiceLocator.Instance.GetInstance<CoreTestService>());

            // Destroy takes effect at the end of a frame, so the step below is needed before the
            // service is gone.
            UnityEngine.Object.Destroy(service.gameObject);
            EngineLoop.Step(0.02f);

            Assert.False(ServiceLocator.Instance.HasService<CoreTestService>());
        }

        [Fact]
        public void DependenciesCallBackOnceWhenAllReady()
        {
            var dependent = new GameObject("dependent").AddComponent<CoreTestDependent>();
            new GameObject("service").AddComponent<CoreTestService>();
            new GameObject("singleton").AddComponent<CoreTestSingleton>();
            var asyncService = new GameObject("async").AddComponent<CoreTestAsyncService>();

            // An async service is registered but not ready until it reports.
            Assert.True(ServiceLocator.Instance.HasService<CoreTestAsyncService>());
            // Registration alone does not make the async service ready.
            Assert.False(ServiceLocator.Instance.IsServiceReady<CoreTestAsyncService>());
            Assert.Equal(0, dependent.Calls);

            asyncService.IsServiceReady = true;
            ServiceLocator.Instance.ReportInstanceReady(asyncService);
            // The second report checks that a repeated ready report does not run the callback
            // again.
            ServiceLocator.Instance.ReportInstanceReady(asyncService);

            Assert.Equal(1, dependent.Calls);
        }

        [Fact]
        public void InitializerFinishesAfterEverySystemReported()
        {
            // A fresh event, because one that fired in an earlier test would call new subscribers
            // at once.
            Events.Core.OnInitializationFinished = new Events.SingleDispatchEvent();
            int finished = 0;
            Events.Core.OnInitializationFinished += () => finished++;

            new GameObject("initializer").AddComponent<Initializer>();
            var first = new GameObject("first").AddComponent<CoreTestSystem>();
            var second = new GameObject("second").AddComponent<CoreTestSystem>();
            EngineLoop.Step(0.02f);

            Initializer.ReportSystemReady(first);
            EngineLoop.Step(0.02f);
            // With one of two systems reported, initialization must not finish.
            Assert.Equal(0, finished);

            Initializer.ReportSystemReady(second);
            // The last report finishes initialization without another frame.
            Assert.Equal(1, finished);

            // A one-dispatch event still reaches a subscriber that comes after the dispatch.
            int late = 0;
            Events.Core.OnInitializationFinished += () => late++;
            Assert.Equal(1, late);
        }

        [Fact]
        public void SavedValueIsReadBackAfterRestart()
        {
            SaveFile.SetObject("CoreTest.Thing", new SavedThing { Name = "Pip", Level = 3 });
            SaveFile.SetDateTime("CoreTest.Date", new DateTime(2020, 5, 17));

            // Resetting the engine acts as a restart; the saved values must still be readable
            // afterwards.
            EngineLoop.Reset();

            var thing = new SavedThing();
            SaveFile.GetObject("CoreTest.Thing", ref thing);
            Assert.Equal("Pip", thing.Name);
            Assert.Equal(3, thing.Level);
            // The MinValue default would be returned only if the key were missing.
            Assert.Equal(new DateTime(2020, 5, 17), SaveFile.GetDateTime("CoreTest.Date", DateTime.MinValue));
        }

        [Fact]
        public void QueuedSequenceWaitsForRunningSequence()
        {
            int runs = 0;
            // States are cleared first, then InSequence is made active with this test as owner.
            GameState.Initialization.Deactivate();
            GameState.LoadingEnvironment.Deactivate();
            GameState.LoadingWindow.Deactivate();
            GameState.InSequence.Deactivate();
            GameState.InSequence.Activate(this);
            GameStateMachine.Instance.EnqueueSequence(() => runs++, null);
            EngineLoop.Step(0.02f);

            // The queued sequence does not run while another sequence holds InSequence, and
            // navigation is refused meanwhile.
            Assert.Equal(0, runs);
            Assert.False(GameStateMachine.Instance.CanPerformNavigation());

            // Releasing InSequence with the same owner lets the queued sequence run on the next
            // frame.
            GameState.InSequence.Deactivate(this);
            EngineLoop.Step(0.02f);

            Assert.Equal(1, runs);
        }

        [Fact]
        public void RoutineFinishesAfterItsWaitsUnlessStopped()
        {
            bool finished = false, stoppedFinished = false;
            Routine.Start(Wait(0.5f)).OnFinishedEvent += () => finished = true;
            Routine stopped = Routine.Start(Wait(0.5f));
            stopped.OnFinishedEvent += () => stoppedFinished = true;
            // Stopped before any frame runs, so its finish event must never fire.
            stopped.Stop();

            EngineLoop.Run(0.3f);
            Assert.False(finished);
            // 0.3 + 0.4 = 0.7 s, past the 0.5 s wait.
            EngineLoop.Run(0.4f);

            Assert.True(finished);
            Assert.False(stoppedFinished);
        }

        private static IEnumerator Wait(float seconds)
        {
            yield return new WaitForSeconds(seconds);
        }
    }
}
