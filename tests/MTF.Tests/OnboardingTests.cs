using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.UI.Onboarding;
using Pelsara.MTF.UI.WindowManager;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace MTF.Tests
{
    /// <summary>The game's window manager over the windows the onboarding tests use; the rooms' environments are not loaded.</summary>
    public class OnboardingWindowManager : TamagotchiWindowManager
    {
        protected override IEnumerator PrepareWindowEnumerator(Window window)
        {
            yield break;
        }

        protected override IEnumerable<WindowID> GetWindowIDs()
        {
            return new WindowID[]
            {
                WindowID.TermsOfService, WindowID.CreateProfile, WindowID.WelcomeToTamatown,
                WindowID.RoomWindowIDs.MainRoom, WindowID.RoomWindowIDs.DinnerRoom, WindowID.RoomWindowIDs.BathRoom,
                WindowID.FullScreenFade, WindowID.HandOverlay, WindowID.SpeechBubbleOverlay, WindowID.SpeechDialogOverlay
            };
        }
    }

    /// <summary>A tutorial script as a room window carries one: it lets the player go to the dinner room only.</summary>
    public class DinnerRoomOnlyTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.Petting;

        protected override IEnumerator PlayEnumerator()
        {
            yield break;
        }

        protected override bool CanPerformNavigation(WindowID windowID) => windowID == WindowID.RoomWindowIDs.DinnerRoom;

        protected override void OnWindowHide()
        {
            TutorialID.SetComplete();
        }
    }

    [Collection("Engine")]
    public class OnboardingTests
    {
        private OnboardingService onboarding;

        public OnboardingTests()
        {
            PlayerPrefs.DeleteAll();
            Start();
        }

        /// <summary>The game starting: the window service and the onboarding service, over the saved progress.</summary>
        private void Start()
        {
            EngineLoop.Reset();
            GameState.Tutorial.Deactivate();
            new GameObject("Windows").AddComponent<OnboardingWindowManager>();
            onboarding = new GameObject("Onboarding").AddComponent<OnboardingService>();
        }

        private static TutorialID Tutorial(string name) => (TutorialID)EnumRegistry.FindEnumItem(typeof(TutorialID), name);

        /// <summary>What the interrupting window scheduler does: opens the window the onboarding asks for.</summary>
        private Window OpenNext()
        {
            Window window = onboarding.GetWindowToOpen().Window.Open();
            EngineLoop.Step(1 / 30f);
            return window;
        }

        [Fact]
        public void FirstRunGoesThroughTheTermsTheProfileAndTheWelcomeToThePettingTutorial()
        {
            new GameObject("Camera").AddComponent<CameraController>();
            string[] firstRun = { "TermsOfService", "CreateProfile", "WelcomeToTamatown" };

            // The player accepts the terms, picks the boy, and watches the welcome.
            string[] taps = { "continueButton", "boyButton", null };
            for (int i = 0; i < firstRun.Length; i++)
            {
                TutorialID tutorial = Tutorial(firstRun[i]);
                Window window = OpenNext();
                Assert.Same(tutorial.WindowID, window.ID);
                Assert.Same(tutorial, onboarding.ActiveTutorial);
                Assert.True(GameState.Tutorial.IsInState);

                if (taps[i] != null)
                    PointerInput.Tap(window.transform.Find(taps[i]).GetComponent<SubPrefab>().InstanceGameObject);
                EngineLoop.Run(5);

                Assert.Equal(WindowState.Hidden, window.State);
                Assert.True(tutorial.IsComplete);
                Assert.Null(onboarding.ActiveTutorial);
                Assert.False(GameState.Tutorial.IsInState);
            }

            Assert.Same(WindowID.RoomWindowIDs.MainRoom, onboarding.GetWindowToOpen());
            OpenNext();
            Assert.Same(TutorialID.Petting, onboarding.ActiveTutorial);
        }

        [Fact]
        public void ARestartResumesAtTheNextTutorial()
        {
            foreach (string name in new[] { "TermsOfService", "CreateProfile", "WelcomeToTamatown" })
                Tutorial(name).SetComplete();
            Assert.Same(WindowID.RoomWindowIDs.MainRoom, onboarding.GetWindowToOpen());
            TutorialID.Petting.SetComplete();

            Start();

            Assert.True(TutorialID.Petting.IsComplete);
            Assert.False(TutorialID.BuyFood.IsComplete);
            Assert.Same(TutorialID.BuyFood.WindowID, onboarding.GetWindowToOpen());
            OpenNext();
            Assert.Same(TutorialID.BuyFood, onboarding.ActiveTutorial);
        }

        [Fact]
        public void ASequentialTutorialWaitsForTheOneBeforeIt()
        {
            TutorialID terms = Tutorial("TermsOfService");
            TutorialID profile = Tutorial("CreateProfile");
            Assert.False(profile.CheckIfCanStart());

            profile.WindowID.Window.Open();
            Assert.Null(onboarding.ActiveTutorial);

            terms.SetComplete();
            Assert.True(profile.CheckIfCanStart());

            // An optional tutorial does not wait.
            Assert.True(TutorialID.Career.CheckIfCanStart());
        }

        [Fact]
        public void NavigationOutsideTheTutorialsWindowsIsRefused()
        {
            foreach (string name in new[] { "TermsOfService", "CreateProfile", "WelcomeToTamatown" })
                Tutorial(name).SetComplete();
            WindowID mainRoom = WindowID.RoomWindowIDs.MainRoom;
            mainRoom.Window.gameObject.AddComponent<DinnerRoomOnlyTutorial>();

            OpenNext();
            Assert.Same(TutorialID.Petting, onboarding.ActiveTutorial);

            WindowID.RoomWindowIDs.BathRoom.Window.Open();
            Assert.NotEqual(WindowState.Shown, WindowID.RoomWindowIDs.BathRoom.Window.State);
            Assert.Same(mainRoom.Window, ServiceLocator.Instance.GetInstance<IWindowService>().FocussedWindow);

            WindowID.RoomWindowIDs.DinnerRoom.Window.Open();
            Assert.Equal(WindowState.Shown, WindowID.RoomWindowIDs.DinnerRoom.Window.State);
            Assert.True(TutorialID.Petting.IsComplete);
            Assert.Same(TutorialID.BuyFood, onboarding.ActiveTutorial);
        }
    }
}
