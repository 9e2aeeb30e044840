using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DeltaDNA;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Items.Town;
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
    /// The first run from a fresh save, played with the host's commands over the shipped content: the windows' tutorial
    /// scripts (src/Resources/Windows), the house (host/House.cs) and the town (host/TownContent.cs).
    /// </summary>
    [Collection("Engine")]
    public class CareTutorialsTests
    {
        private const string RoomButtons = "TamagotchiWindowManager/MainButtons/RoomButtons/RoomButton(Clone)";
        private const string BackButton = "tap TamagotchiWindowManager/DefaultBackButton/button/GenericButton";
        private const string Bubble = "tap TamagotchiWindowManager/SpeechBubbleOverlay/waitForTapBehaviour";

        internal static void Play(params string[] commands)
        {
            foreach (string command in commands)
                Host.Program.Run(command.Split(' '));
        }

        internal static float CameraX => CameraController.Instance.CurrentCamera.transform.position.x;

        /// <summary>The tutorial that runs now, on the window in focus.</summary>
        private static void AssertAt(TutorialID tutorial, WindowID windowID)
        {
            Assert.Same(tutorial, Services.OnboardingService.ActiveTutorial);
            Assert.Same(windowID, Services.WindowService.FocussedWindow.ID);
        }

        [Fact]
        public void ANewPlayerPlaysFromTheTermsToTheHatchedEggAndARestartResumesAtTheNextTutorial()
        {
            PlayerPrefs.DeleteAll();
            ActivitiesTests.Boot();

            // The terms, the profile and the welcome; then petting: rub (tap) the pet happy, then only the dinner room
            // may open, from the hunger button.
            Play("seconds 5", "tap TamagotchiWindowManager/TermsOfService/continueButton/GenericButton", "seconds 4",
                "tap TamagotchiWindowManager/CreateProfile/boyButton/GenericButton", "seconds 20");
            AssertAt(TutorialID.Petting, WindowID.RoomWindowIDs.MainRoom);
            for (int i = 0; i < 26; i++)
                Play("tap TamagotchiPosition/ActiveTamagotchiVisual");
            Play("seconds 3");
            WindowID.RoomWindowIDs.BathRoom.Window.Open();
            AssertAt(TutorialID.Petting, WindowID.RoomWindowIDs.MainRoom);
            Play("tap " + RoomButtons + "#2/iconGenericButton", "seconds 4");

            // Buy food: there is none; tap the bubble and a plate's add button. The shop's back button is locked
            // until an apple is bought.
            AssertAt(TutorialID.BuyFood, WindowID.RoomWindowIDs.DinnerRoom);
            Assert.Equal(0, FoodItem.Apple.OwnedCount);
            Play(Bubble, "seconds 1",
                "tap TamagotchiWindowManager/DinnerRoom/PlateGUIs/PlateGUI(Clone)/addButton/GenericButton", "seconds 5",
                BackButton, "seconds 2");
            AssertAt(TutorialID.BuyFood, WindowID.NavigationWindowIDs.FoodShop);
            Play("tap TamagotchiWindowManager/FoodShop/Pages/FoodItem(Clone)#7/priceButton/PriceButton/button/GenericButton",
                "seconds 3", BackButton, "seconds 4");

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

            // The bath: soap and rub, shower and rub, back to the bathroom. Then the pet is sent to bed, the light goes
            // off, the notifications question is answered and the sleep sped up, and the level-up opens.
            Play("tap BathingArea/Bathtub", "seconds 3", "tap BathingArea/Soap", "drag BathingArea 0 2100",
                "tap BathingArea/Shower", "drag BathingArea 0 2100", "seconds 3", "tap " + RoomButtons + "#3/iconGenericButton",
                "seconds 4");
            AssertAt(TutorialID.SleepingIntro, WindowID.RoomWindowIDs.BathRoom);
            Play("seconds 1", Bubble, "seconds 5", "tap " + RoomButtons + "#4/iconGenericButton", "seconds 4");
            AssertAt(TutorialID.Sleeping, WindowID.RoomWindowIDs.BedRoom);
            Play("tap SleepingArea/nightstandPrefab/Nightstand", "seconds 5",
                "tap TamagotchiWindowManager/Alert/confirmButtonSubPrefab/IconGenericButton", "seconds 2",
                "tap TamagotchiWindowManager/BedRoom/RecoverSleepiness/button/IconGenericButton", "seconds 15");
            Assert.True(TutorialID.Sleeping.IsComplete);

            // The level-up's rewards, each tapped on; then out to town.
            AssertAt(TutorialID.LevelUp, WindowID.LevelUp);
            Play("tap TamagotchiWindowManager/WaitForTap", "seconds 3");
            for (int i = 0; i < 10 && WindowID.LevelUp.Window.IsOpen; i++)
                Play("tap TamagotchiWindowManager/LevelUp/genericRewardGUI/GenericRewardGUI/continueButton/GenericButton", "seconds 3");
            AssertAt(TutorialID.GoOutside, WindowID.RoomWindowIDs.MainRoom);
            Play(Bubble, "seconds 3", "tap TamagotchiWindowManager/MainButtons/TamatownButton", "seconds 10");

            // Buy the football field: the swipe step waits for a swipe to the right, the way the hand points, that
            // carries the camera left to the field; then open the shop, whose back is refused until the field is bought.
            AssertAt(TutorialID.BuyTownItem, WindowID.NavigationWindowIDs.Tamatown);
            Play(Bubble, "seconds 4");
            Assert.Equal(0f, CameraX);
            Assert.DoesNotContain(DDNA.Instance.Recorded, e => Equals(e.Parameters.AsDictionary().GetValueOrDefault("stepName"), AnalyticsFTUEStepName.swip_tamatown));
            // The pet walks to the field before it speaks.
            Play("drag TamagotchiWindowManager/Tamatown/Controls/Drag 1500 0", "seconds 2");
            Assert.True(SceneContentTests.Walking);
            Assert.DoesNotContain("SpeechBubbleOverlay/bubbleText", Host.Program.Screen());
            Play("seconds 6",
                "tap TamagotchiWindowManager/Tamatown/Controls/EditTownItemsButton", "seconds 5", BackButton, "seconds 2");
            AssertAt(TutorialID.BuyTownItem, WindowID.TownItemShop);
            int coins = CurrencyID.Coins.PlayerAmount.Value;
            Play("tap TamagotchiWindowManager/TownItemShop/actionButton/Purchasable/priceButton/PriceButton/button/GenericButton",
                "seconds 3");
            Assert.Equal(coins - TownItem.FootballField.Price.Amount, CurrencyID.Coins.PlayerAmount.Value);
            Assert.Contains(DDNA.Instance.Recorded,
                e => Equals(e.Parameters.AsDictionary().GetValueOrDefault("stepName"), AnalyticsFTUEStepName.buy_footbal_field));
            Play(BackButton, "seconds 6");

            // A photo of the field, the album's reward, back to town and home to the egg.
            AssertAt(TutorialID.TakePhoto, WindowID.NavigationWindowIDs.Tamatown);
            Play("tap Tamatown/Playground/FootballField01/Button", "seconds 4",
                "tap TamagotchiWindowManager/TakePhoto/takePhotoButton/GenericButton", "seconds 5",
                "tap TamagotchiWindowManager/NewPhoto/continueButtonSubPrefab/GenericButton", "seconds 6",
                "tap TamagotchiWindowManager/Reward/continueButton/GenericButton", "seconds 4");
            AssertAt(TutorialID.PhotoCollection, WindowID.PhotoAlbumPages);
            Play("tap TamagotchiWindowManager/SpeechDialogOverlay/waitForTapBehaviour", "seconds 2", BackButton, "seconds 6");
            // The field stands at the playground; the tutorial has turned the drag surface off.
            AssertAt(TutorialID.GoBackToHome, WindowID.NavigationWindowIDs.Tamatown);
            Assert.True(Host.Program.Find("Tamatown/Playground/FootballField").activeInHierarchy);
            Play("drag TamagotchiWindowManager/Tamatown/Controls/Drag 1500 0", "seconds 3");
            Assert.Equal(0f, CameraX);
            Play("tap TamagotchiWindowManager/Tamatown/Controls/HomeButton/IconGenericButton", "seconds 8");

            // The egg, with none of the town's buttons left to leave it by: tap it open, then the four lines.
            AssertAt(TutorialID.EggOpening, WindowID.EggOpening);
            Assert.False(WindowID.DefaultBackButton.Window.IsOpen);
            for (int i = 0; i < 6; i++)
                Play("tap TamagotchiPosition/ActiveTamagotchiVisual", "frames 5");
            Play("seconds 8", Bubble, "seconds 2", Bubble, "seconds 2", Bubble, "seconds 2", Bubble, "seconds 12");
            Assert.True(TutorialID.EggOpening.IsComplete);
            Assert.Same(EvolutionPhaseID.Baby, ActiveTamagotchi.Instance.TamagotchiID.EvolutionPhaseID);
            // Each tutorial step was first reported in the steps' order.
            int[] steps = DDNA.Instance.Recorded.Where(e => e.Name == "tutorial").Select(e => (int)e.Parameters.AsDictionary()["step"]).Distinct().ToArray();
            Assert.Equal(steps.OrderBy(step => step), steps);

            // A restart opens the main room with no tutorial.
            ActivitiesTests.Boot();
            Play("seconds 5");
            AssertAt(null, WindowID.RoomWindowIDs.MainRoom);

            // Hours later the young pet is hungry: the dinner room, and no other room, hints in a thought bubble at a
            // food that it needs to grow.
            StatType.Hunger.SetValue(0.3f);
            Play("seconds 3");
            Assert.False(WindowID.ThinkingBubbleOverlay.Window.IsOpen);
            Play("tap " + RoomButtons + "#2/iconGenericButton", "seconds 3");
            Assert.True(WindowID.ThinkingBubbleOverlay.Window.IsOpen);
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
        public void OnceTheFirstRunIsOverThePetHintsAtItsCareerInTheMainRoomForTheHintsShowDuration()
        {
            TestServices.BootReturningPlayer();

            CareTutorialsTests.Play("seconds 5");
            Assert.Same(WindowID.RoomWindowIDs.MainRoom, Services.WindowService.FocussedWindow.ID);
            Assert.NotNull(Services.CareerPathService.CurrentCareerPath);
            Assert.Contains("ThinkingBubbleOverlay/Pivot/Scaler/Bubble3/image <", Host.Program.Screen());

            // The bubbles shrink away after the 5 s the hint shows.
            CareTutorialsTests.Play("seconds 5");
            Assert.DoesNotContain("ThinkingBubbleOverlay/", Host.Program.Screen());
        }
    }

    /// <summary>The tutorials that start on their windows after the first run: a new adult's careers, then the arcade's.</summary>
    [Collection("Engine")]
    public class CareerTutorialTests
    {
        [Fact]
        public void ANewAdultsCareersPlayTheirTutorialToTheWayBackAndTheArcadesRunsAfter()
        {
            PlayerPrefs.DeleteAll();
            ActivitiesTests.Boot();
            foreach (TutorialID tutorial in TutorialID.Values)
                if (tutorial != TutorialID.Career && tutorial != TutorialID.Arcade)
                    tutorial.SetComplete();
            // A teen whose time to grow up has come.
            ActiveTamagotchi.Instance.SetNewTamagotchi(TamagotchiID.Hinatchi);
            ActiveTamagotchi.Instance.Evolution.Clear();
            TestServices.CompleteEvolveTimer(ActiveTamagotchi.Instance.Evolution);
            ActivitiesTests.Boot();

            CareTutorialsTests.Play("seconds 10", "tap TamagotchiWindowManager/WaitForTap", "seconds 4", "tap TamagotchiWindowManager/WaitForTap", "seconds 7");
            Assert.Same(TutorialID.Career, Services.OnboardingService.ActiveTutorial);
            Assert.Same(WindowID.Careers, Services.WindowService.FocussedWindow.ID);
            CareTutorialsTests.Play("tap TamagotchiWindowManager/SpeechDialogOverlay/waitForTapBehaviour", "seconds 2",
                "tap TamagotchiWindowManager/Careers/studyButton/GenericButton", "seconds 8",
                "tap TamagotchiWindowManager/DefaultBackButton/button/GenericButton", "seconds 4");
            Assert.True(TutorialID.Career.IsComplete);
            Assert.Same(WindowID.RoomWindowIDs.MainRoom, Services.WindowService.FocussedWindow.ID);

            CareTutorialsTests.Play("tap TamagotchiWindowManager/MainButtons/TamatownButton", "seconds 8", "tap Tamatown/Arcade", "seconds 5");
            Assert.Same(TutorialID.Arcade, Services.OnboardingService.ActiveTutorial);
        }
    }
}
