using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Onboarding;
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
    }

    /// <summary>
    /// The care tutorials from a fresh save, played with the host's commands over the shipped content: the room
    /// windows' tutorial scripts (src/Resources/Windows) and the house (host/House.cs).
    /// </summary>
    [Collection("Engine")]
    public class CareTutorialsTests
    {
        private const string RoomButtons = "TamagotchiWindowManager/MainButtons/RoomButtons/RoomButton(Clone)";

        internal static void Play(params string[] commands)
        {
            foreach (string command in commands)
                Host.Program.Run(command.Split(' '));
        }

        /// <summary>The tutorial that runs now, on the window in focus.</summary>
        private static void AssertAt(TutorialID tutorial, WindowID windowID)
        {
            Assert.Same(tutorial, Services.OnboardingService.ActiveTutorial);
            Assert.Same(windowID, Services.WindowService.FocussedWindow.ID);
        }

        [Fact]
        public void EachCareTutorialIsLedOnItsWindowAndARestartResumesAtTheNext()
        {
            PlayerPrefs.DeleteAll();
            ActivitiesTests.Boot();
            foreach (string name in new[] { "TermsOfService", "CreateProfile", "WelcomeToTamatown" })
                ((TutorialID)EnumRegistry.FindEnumItem(typeof(TutorialID), name)).SetComplete();
            ActivitiesTests.Boot();

            // Petting: rub (tap) the pet happy, then only the dinner room may open, from the hunger button.
            Play("seconds 4");
            AssertAt(TutorialID.Petting, WindowID.RoomWindowIDs.MainRoom);
            for (int i = 0; i < 26; i++)
                Play("tap TamagotchiPosition/ActiveTamagotchiVisual");
            Play("seconds 3");
            WindowID.RoomWindowIDs.BathRoom.Window.Open();
            AssertAt(TutorialID.Petting, WindowID.RoomWindowIDs.MainRoom);
            Play("tap " + RoomButtons + "#2/iconGenericButton", "seconds 4");

            // Buy food: tap the bubble, a plate's add button, the shop's back button.
            AssertAt(TutorialID.BuyFood, WindowID.RoomWindowIDs.DinnerRoom);
            Play("tap TamagotchiWindowManager/SpeechBubbleOverlay/waitForTapBehaviour", "seconds 1",
                "tap TamagotchiWindowManager/DinnerRoom/PlateGUIs/PlateGUI(Clone)/addButton/GenericButton", "seconds 5");
            AssertAt(TutorialID.BuyFood, WindowID.NavigationWindowIDs.FoodShop);
            Play("tap TamagotchiWindowManager/DefaultBackButton/button/GenericButton", "seconds 4");

            // Eating: drag the apple to the pet, then the urgency button.
            AssertAt(TutorialID.Eating, WindowID.RoomWindowIDs.DinnerRoom);
            Play("drag EatingArea/Plates/Plate(Clone)#2/spawnPivot/Apple(Clone) 0 620", "seconds 8",
                "tap " + RoomButtons + "#3/iconGenericButton", "seconds 4");

            // Clean up the dropping, go to the toilet and tap until done.
            AssertAt(TutorialID.CleanUpPoo, WindowID.RoomWindowIDs.BathRoom);
            Play("tap DroppingLocations/Dropping0", "seconds 2", "tap PoopingArea/ToiletButton", "seconds 3");
            AssertAt(TutorialID.Pooping, WindowID.Toilet);
            for (int i = 0; i < 12; i++)
                Play("tap PoopingArea", "frames 3");
            Play("seconds 8");
            AssertAt(TutorialID.Bathing, WindowID.RoomWindowIDs.BathRoom);

            // Each completion is saved: a restart goes on with the bath.
            ActivitiesTests.Boot();
            Play("seconds 3");
            AssertAt(TutorialID.Bathing, WindowID.RoomWindowIDs.BathRoom);

            // The bathing activity is not in the tree; past it, the pet is sent to bed, the light goes off, the
            // notifications question is answered and the sleep sped up, and the level-up opens.
            TutorialID.Bathing.SetComplete();
            AssertAt(TutorialID.SleepingIntro, WindowID.RoomWindowIDs.BathRoom);
            Play("seconds 1", "tap TamagotchiWindowManager/SpeechBubbleOverlay/waitForTapBehaviour", "seconds 5",
                "tap " + RoomButtons + "#4/iconGenericButton", "seconds 4");
            AssertAt(TutorialID.Sleeping, WindowID.RoomWindowIDs.BedRoom);
            Play("tap SleepingArea/nightstandPrefab/Nightstand", "seconds 5",
                "tap TamagotchiWindowManager/Alert/confirmButtonSubPrefab/IconGenericButton", "seconds 2",
                "tap TamagotchiWindowManager/BedRoom/RecoverSleepiness/button/IconGenericButton", "seconds 15");
            Assert.True(TutorialID.Sleeping.IsComplete);
            Assert.True(WindowID.LevelUp.Window.IsOpen);
        }
    }

    /// <summary>
    /// The hints once the first run is over, from the host's start. A class (a process) of its own: the pictures that
    /// hints and shops load are kept by the items, which outlive a restart within one process.
    /// </summary>
    [Collection("Engine")]
    public class HintsTests
    {
        [Fact]
        public void OnceTheFirstRunIsOverThePetHintsAtItsCareerInTheMainRoom()
        {
            PlayerPrefs.DeleteAll();
            ActivitiesTests.Boot();
            foreach (TutorialID tutorial in TutorialID.Values)
                tutorial.SetComplete();
            ActivitiesTests.Boot();

            CareTutorialsTests.Play("seconds 5");
            Assert.Same(WindowID.RoomWindowIDs.MainRoom, Services.WindowService.FocussedWindow.ID);
            Assert.NotNull(Services.CareerPathService.CurrentCareerPath);
            Assert.True(WindowID.ThinkingBubbleOverlay.Window.IsOpen);
        }
    }
}
