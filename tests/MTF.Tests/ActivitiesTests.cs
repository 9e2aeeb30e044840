/*
 * Plays the pet's care activities end to end on the host engine. Each test starts from a returning
 * player's save, built by booting once, then changing and saving the state, then booting again,
 * with every stat set to full. A test then opens room windows, taps or drags through PointerInput
 * and advances simulated time in 30 fps steps before it checks stats, inventory counts, coins, the
 * focused window or raised events. Boot is shared with TestServices.BootReturningPlayer. All tests
 * act on the same static engine world and services, so they run in the "Engine" collection.
 */
using System.Linq;
using System.Reflection;
using Pelsara.Activities.Eating;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Activities.Bathing;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.Activities.Pooping;
using Pelsara.MTF.Activities.Sleeping;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.DayNightSwitching;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Activities.Pooping;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.MainButtons;
using Pelsara.MTF.UI.Touch;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace MTF.Tests
{
    /// <summary>
    /// The pet's activities as the host plays them: a returning player in the house (host/House.cs builds the
    /// scene, src/Resources/Windows holds the room windows), input through the host's taps and drags.
    /// </summary>
    [Collection("Engine")]
    public class ActivitiesTests
    {
        /// <summary>
        /// Fixed frame step used by Seconds and by Boot's wait loop; for example, the 1.5 s Open
        /// waits is 45 steps.
        /// </summary>
        private const float FrameTime = 1f / 30f;

        /// <summary>
        /// xUnit creates a new instance for each test, so this full double boot runs before every
        /// test.
        /// </summary>
        public ActivitiesTests()
        {
            // Clearing the prefs makes the first boot start a new player with no save.
            PlayerPrefs.DeleteAll();
            // The first boot creates the live singletons and save state that the next lines
            // change.
            Boot();
            foreach (TutorialID tutorial in TutorialID.Values)
            {
                tutorial.SetComplete();
            }
            // The pet, daytime and completed tutorials have to be saved before the second boot,
            // which reads them back as a new run would.
            ActiveTamagotchi.Instance.SetNewTamagotchi(TamagotchiID.InitialTamagotchi);
            PlayerData.Instance.SetIsDay(true);
            PlayerData.Instance.Save();
            Boot();
            // A returning player with no pending tutorial must land in the main room; every test
            // relies on this starting point.
            Assert.Equal(WindowID.RoomWindowIDs.MainRoom, Focussed);
            // Every need met, so only what a test lowers asks for care.
            foreach (StatType statType in StatType.Values)
            {
                // Stats are set after the last boot, so these full values are the ones the tests
                // lower.
                statType.SetValue(1f);
            }
        }

        /// <summary>
        /// A boot as a new run of the game: the engine objects go and come back with their services; the game's
        /// plain singletons (player, pet, the pet's career) live as long as the process, so they are registered
        /// again, and the once-per-run start-up state is cleared.
        /// </summary>
        internal static void Boot()
        {
            // Engine objects from the previous run are dropped first, so scene singletons and
            // components are built fresh by the load below.
            EngineLoop.Reset();
            // Services left from the previous run would otherwise answer lookups in place of the
            // new scene's services.
            ServiceLocator.Instance.RemoveAll();
            // Picks concrete ISingleton types from the game's assembly that are not Unity Objects,
            // meaning plain classes that outlive the reset and are not re-created by the scene.
            foreach (System.Type type in typeof(ISingleton).Assembly.GetTypes().Where(t => !t.IsAbstract && typeof(ISingleton).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)))
            {
                // FlattenHierarchy lets a public static Instance that is declared on a base class
                // be found from the derived type.
                object singleton = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
                // A singleton whose instance has not been created yet has nothing to register.
                if (singleton != null)
                {
                    ServiceUtility.RegisterServices(singleton);
                }
            }
            // Careers reads a private field off ActiveTamagotchi.Instance, so it can be registered
            // only once a pet exists.
            if (ActiveTamagotchi.Instance != null)
            {
                ServiceLocator.Instance.RegisterInstance(TestServices.Careers);
            }
            // Game states left active by the previous run would carry over into this one; for
            // example, an active InSequence blocks navigation, as FrameworkCoreTests shows.
            GameState.Initialization.Deactivate();
            GameState.LoadingEnvironment.Deactivate();
            GameState.LoadingWindow.Deactivate();
            GameState.InSequence.Deactivate();
            GameState.Tutorial.Deactivate();
            // The scheduler's private static started flag is cleared so it starts again on this
            // boot instead of treating itself as already running.
            typeof(InterruptingWindowScheduler).GetField("isStarted", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // A single-dispatch event that has already fired calls new subscribers at once, as
            // FrameworkCoreTests shows. Reusing the old events would make this boot's start-up
            // handlers run before initialization.
            Events.Core.OnInitializationFinished = new Events.SingleDispatchEvent();
            Events.Core.OnSplashScreenClosing = new Events.SingleDispatchEvent();
            Events.Core.OnSplashScreenFinished = new Events.SingleDispatchEvent();
            Host.Boot.Load();
            // Steps until the window service is ready, a window has focus and initialization has
            // ended, giving up after 30 * 60 = 1800 frames (60 simulated seconds). Callers then
            // check the focused window themselves.
            for (int frame = 0; frame < 30 * 60 && !(Services.References.WindowService.IsReady && Services.WindowService.FocussedWindow != null && !GameState.Initialization.IsInState); frame++)
            {
                EngineLoop.Step(FrameTime);
            }
        }

        /// <summary>
        /// ID of the window that has focus now, checked after each navigation to confirm where
        /// input went.
        /// </summary>
        private static WindowID Focussed => Services.WindowService.FocussedWindow.ID;

        /// <summary>
        /// Advancing in FrameTime steps runs per-frame logic as it would run at 30 fps, rather than
        /// in one large step.
        /// </summary>
        private static void Seconds(float seconds) => EngineLoop.Run(seconds, FrameTime);

        /// <summary>
        /// Opening waits 1.5 s for the window change to finish and then asserts the window has
        /// focus, so a blocked navigation fails here.
        /// </summary>
        private static Window Open(WindowID windowID)
        {
            windowID.Window.Open();
            Seconds(1.5f);
            Assert.Equal(windowID, Focussed);
            return windowID.Window;
        }

        /// <summary>
        /// The camera's screen point becomes a Vector2 that drops the depth, giving pixel
        /// coordinates for PointerInput.
        /// </summary>
        private static Vector2 ScreenPoint(Component component) =>
            Services.CameraController.CurrentCamera.WorldToScreenPoint(component.transform.position);

        /// <summary>
        /// Single throws unless exactly one food object of that item exists, so a test fails here
        /// if the item shows on no plate or on several.
        /// </summary>
        private static FoodBehaviour Food(FoodItem foodItem) =>
            Object.FindObjectsOfType<FoodBehaviour>().Single(food => food.FoodItem == foodItem);

        /// <summary>Drags on the kitchen's touch surface from the food to the point.</summary>
        private static bool DragFood(Window kitchen, FoodBehaviour food, Vector2 to) =>
            PointerInput.Drag(kitchen.GetComponentInChildren<TouchController>().gameObject, ScreenPoint(food), to);

        [Fact]
        public void FoodDraggedToThePetIsEatenAndFillsHunger()
        {
            // Tops the stock up to exactly two, whatever the save held: with 0 owned it adds 2,
            // and with 5 owned it adds -3.
            FoodItem.Apple.ItemInInventory.Add(2 - FoodItem.Apple.OwnedCount);
            StatType.Hunger.SetValue(0.2f);
            Window kitchen = Open(WindowID.RoomWindowIDs.DinnerRoom);

            // The drag starts on the kitchen's touch surface at the apple's screen point and ends
            // on the pet's screen point.
            Assert.True(DragFood(kitchen, Food(FoodItem.Apple), ScreenPoint(ActiveTamagotchiVisual.Instance)));
            Seconds(0.5f);

            // Hunger rises from 0.2 by exactly one apple's FillHunger, compared to two decimals.
            Assert.Equal(0.2f + FoodItem.Apple.FillHunger, StatType.Hunger.Value, 2);
            // Of the two apples, one was eaten.
            Assert.Equal(1, FoodItem.Apple.OwnedCount);
            // The next apple waits on its plate.
            Assert.Equal(Vector3.zero, Food(FoodItem.Apple).transform.localPosition);
        }

        [Fact]
        public void FoodDroppedBesideThePetOrOfferedToAFullPetGoesBackToItsPlate()
        {
            // Exactly one apple, so a successful feed would leave none and the count shows whether
            // either drag fed the pet.
            FoodItem.Apple.ItemInInventory.Add(1 - FoodItem.Apple.OwnedCount);
            StatType.Hunger.SetValue(0.2f);
            Window kitchen = Open(WindowID.RoomWindowIDs.DinnerRoom);
            FoodBehaviour apple = Food(FoodItem.Apple);

            // Ending 400 px above the pet is a miss, so the apple should return to its plate.
            Assert.True(DragFood(kitchen, apple, ScreenPoint(ActiveTamagotchiVisual.Instance) + new Vector2(0f, 400f)));
            // A full pet refuses the next drag, even though it ends on the pet.
            StatType.Hunger.SetValue(1f);
            Assert.True(DragFood(kitchen, apple, ScreenPoint(ActiveTamagotchiVisual.Instance)));
            Seconds(1f);

            // Still one apple, so neither the miss nor the offer to a full pet consumed anything.
            Assert.Equal(1, FoodItem.Apple.OwnedCount);
            // A squared length under 0.01 means the apple is within 0.1 units of its plate
            // position.
            Assert.True(apple.transform.localPosition.sqrMagnitude < 0.01f);
        }

        [Fact]
        public void FoodOnItsWayToTheMouthCannotBeFedAgain()
        {
            // Three apples, so the count drops by one for each feed that is accepted.
            FoodItem.Apple.ItemInInventory.Add(3 - FoodItem.Apple.OwnedCount);
            StatType.Hunger.SetValue(0.2f);
            Window kitchen = Open(WindowID.RoomWindowIDs.DinnerRoom);
            FoodBehaviour apple = Food(FoodItem.Apple);
            Vector2 pet = ScreenPoint(ActiveTamagotchiVisual.Instance);

            // The second drag ends on the pet while the first bite flies to the mouth.
            Assert.True(DragFood(kitchen, apple, pet));
            // A single frame leaves the first bite still in flight when the next drag ends on the
            // pet.
            EngineLoop.Step(FrameTime);
            // Its result is not asserted, because the drag may be refused outright.
            DragFood(kitchen, apple, pet);
            Seconds(1f);

            // 3 → 2: only the first drag fed the pet.
            Assert.Equal(2, FoodItem.Apple.OwnedCount);

            // A drag taken up while the next bite flies and let go on the pet after it landed feeds nothing either.
            Assert.True(DragFood(kitchen, apple, pet));
            // After one frame the new bite is flying again, and the press below takes the apple up
            // during that flight.
            EngineLoop.Step(FrameTime);
            Assert.True(PointerInput.Press(kitchen.GetComponentInChildren<TouchController>().gameObject, ScreenPoint(apple)));
            PointerInput.Move(pet);
            // Holding for a second lets the earlier bite land before the release on the pet.
            Seconds(1f);
            PointerInput.Release();
            Seconds(1f);

            // 2 → 1: the second accepted feed counted, and the drag begun mid-flight did not.
            Assert.Equal(1, FoodItem.Apple.OwnedCount);
        }

        [Fact]
        public void SwipeTurnsThePlateCarousel()
        {
            FoodItem.Apple.ItemInInventory.Add(1 - FoodItem.Apple.OwnedCount);
            Window kitchen = Open(WindowID.RoomWindowIDs.DinnerRoom);
            EatingArea table = EatingArea.Instance;
            // The plate is kept by reference because the carousel reorders FoodPlates.
            var first = table.FoodPlates[0].plate;

            // Far from the food, and fast.
            Vector2 from = ScreenPoint(table) + new Vector2(300f, -300f);
            // A 400 px leftward drag starting away from the food.
            PointerInput.Drag(kitchen.GetComponentInChildren<TouchController>().gameObject, from, from - new Vector2(400f, 0f), 2);
            Seconds(0.5f);

            // The first plate moving to the end shows the carousel turned by one position.
            Assert.Equal(first, table.FoodPlates.Last().plate);
        }

        [Fact]
        public void ToiletTapsFillUrgencyAndTheToiletClosesItself()
        {
            // Urgency below full is what lets the toilet open.
            StatType.Urgency.SetValue(0.3f);
            Open(WindowID.RoomWindowIDs.BathRoom);

            // Tapping the toilet button should move focus to the Toilet window.
            Assert.True(PointerInput.Tap(PoopingArea.Instance.GetComponentInChildren<ToiletButton>().gameObject));
            Seconds(1.5f);
            Assert.Equal(WindowID.Toilet, Focussed);
            // Taps at most 40 times, 0.2 s apart, and stops early once urgency is full.
            for (int tap = 0; tap < 40 && StatType.Urgency.Value < 1f; tap++)
            {
                Assert.True(PointerInput.Tap(PoopingArea.Instance.gameObject));
                Seconds(0.2f);
            }

            Assert.Equal(1f, StatType.Urgency.Value, 2);
            // With urgency full, the stat no longer allows pooping.
            Assert.False(ActivityID.Pooping.CheckIfAllowedBasedOnStat());
            // Five seconds for the toilet window to close on its own.
            Seconds(5f);
            // Back to the bathroom, unless a queued game sequence holds navigation.
            if (GameStateMachine.Instance.CanPerformNavigation())
            {
                Assert.Equal(WindowID.RoomWindowIDs.BathRoom, Focussed);
            }
        }

        [Fact]
        public void ToiletStaysClosedWhenThePetNeedsNoToilet()
        {
            // Urgency is still full from the constructor, so the toilet should refuse to open.
            Open(WindowID.RoomWindowIDs.BathRoom);

            Assert.True(PointerInput.Tap(PoopingArea.Instance.GetComponentInChildren<ToiletButton>().gameObject));
            Seconds(1f);

            Assert.Equal(WindowID.RoomWindowIDs.BathRoom, Focussed);
        }

        [Fact]
        public void CleaningADroppingGivesCoinsOnce()
        {
            // Low urgency makes the bathroom show the first dropping; the scale check below
            // confirms it is fully shown.
            StatType.Urgency.SetValue(0.1f);
            Open(WindowID.RoomWindowIDs.BathRoom);
            DroppingLocation dropping = DroppingLocations.Instance.GetDroppingLocation(0);
            // Full scale 1 means the dropping is present before the tap.
            Assert.Equal(1f, dropping.transform.localScale.x, 2);
            int coins = CurrencyID.Coins.PlayerAmount.Value;

            Assert.True(PointerInput.Tap(dropping.gameObject));
            Seconds(0.5f);

            // The tap adds exactly the sheet's coin gain for cleaning up a dropping.
            Assert.Equal(coins + ActivitySheet.GetCoinGain(ActivityID.CleanupDropping), CurrencyID.Coins.PlayerAmount.Value);
            // A scale of 0 shows the dropping shrank away.
            Assert.Equal(0f, dropping.transform.localScale.x, 2);

            // Shrunk away until it comes back, it takes no tap and the screen offers none.
            CareTutorialsTests.Play("tap DroppingLocations/Dropping0");
            // A second tap on the shrunk dropping leaves the coins as they were after the first.
            Assert.Equal(coins + ActivitySheet.GetCoinGain(ActivityID.CleanupDropping), CurrencyID.Coins.PlayerAmount.Value);
            Assert.DoesNotContain("Dropping0 [tap]", Host.Program.Screen());
        }

        [Fact]
        public void RubbingThePetMakesItHappier()
        {
            // Lowered from full so any gain from the rub can be measured.
            StatType.Happiness.SetValue(0.5f);

            CareTutorialsTests.Play("drag TamagotchiPosition/ActiveTamagotchiVisual 300 0");

            // The release counts as a tap too; the rub over the drag's frames gives more.
            Assert.True(StatType.Happiness.Value > 0.5f + GeneralSheet.Instance[0].HappinessIncreasePerTap);
        }

        /// <summary>
        /// Sleepiness at 0.5 gives the pet a need to sleep, and its rise to 1 decides the XP
        /// checked below.
        /// </summary>
        [Fact]
        public void LampPutsThePetToSleepAndItWakesRestedWithXP()
        {
            StatType.Sleepiness.SetValue(0.5f);
            Open(WindowID.RoomWindowIDs.BedRoom);
            // The sleeping service samples sleepiness every ten seconds; by day it only takes note.
            Seconds(10f);
            Nightstand lamp = SleepingArea.Instance.NightStand;
            // XP added during the night is summed from every OnXPAdded raise, not just the last
            // one.
            float xp = 0f;
            System.Action<float> onXP = added => xp += added;
            Events.Game.Player.OnXPAdded += onXP;

            // Tapping the lamp by day with a sleepy pet should switch to night and start
            // recharging sleepiness.
            Assert.True(PointerInput.Tap(lamp.gameObject));
            Seconds(1f);
            Assert.False(DayNightSwitcher.Instance.IsDay);
            Assert.Equal(StatFillType.Recharging, ActiveTamagotchi.Instance.Stats[StatType.Sleepiness].FillType);

            // The night passes; the sleeping service credits the rest within its ten seconds.
            ActiveTamagotchi.Instance.Stats[StatType.Sleepiness].GoForwardInTime(8f * 3600f);
            // Eleven seconds covers one full ten-second sampling cycle of the sleeping service.
            Seconds(11f);
            Assert.Equal(1f, StatType.Sleepiness.Value, 2);
            // XP matches a sleepiness increase of 0.5 (from 0.5 to 1), within one decimal.
            Assert.Equal(ActivityID.Sleeping.GetXPBasedOnIncrease(0.5f), xp, 1);

            Assert.True(PointerInput.Tap(lamp.gameObject));
            Seconds(1f);
            // The handler is removed, since the event is static and would otherwise keep adding to
            // this test's closure in later tests.
            Events.Game.Player.OnXPAdded -= onXP;
            Assert.True(DayNightSwitcher.Instance.IsDay);
            Assert.Equal(StatFillType.Draining, ActiveTamagotchi.Instance.Stats[StatType.Sleepiness].FillType);
        }

        [Fact]
        public void BathFoamsRinsesAndCleansThePet()
        {
            // Records the bathing events in the order they fire, so the sequence can be checked as
            // a whole.
            var steps = new System.Collections.Generic.List<string>();
            Events.Game.Activities.Bathing.OnGrabSoap += () => steps.Add("soap");
            // Foaming and rinsing report progress; only the raise that reaches 1 is recorded, so
            // each appears once in the list if progress stops at full.
            Events.Game.Activities.Bathing.OnFoaming += progress => { if (progress >= 1f) steps.Add("foamed"); };
            Events.Game.Activities.Bathing.OnReadyToRinse += () => steps.Add("ready");
            Events.Game.Activities.Bathing.OnRinsing += progress => { if (progress >= 1f) steps.Add("rinsed"); };
            Events.Game.Activities.Bathing.OnClean += () => steps.Add("clean");
            // Dirty below full lets the bathtub start a bath.
            StatType.Dirty.SetValue(0.2f);
            Open(WindowID.RoomWindowIDs.BathRoom);
            Assert.True(PointerInput.Tap(BathingArea.Instance.transform.Find("Bathtub").gameObject));
            Seconds(1.5f);
            Assert.Equal(WindowID.Bathing, Focussed);

            Vector2 from = ScreenPoint(BathingArea.Instance);
            Assert.True(PointerInput.Tap(BathingArea.Instance.GetComponentInChildren<Soap>().gameObject));
            // Four 600 px upward drags over the bath area work up the foam.
            for (int rub = 0; rub < 4; rub++)
            {
                PointerInput.Drag(BathingArea.Instance.gameObject, from, from + new Vector2(0f, 600f));
            }
            // Foaming alone leaves dirt unchanged; only the rinse cleans.
            Assert.Equal(0.2f, StatType.Dirty.Value, 2);
            Assert.True(PointerInput.Tap(BathingArea.Instance.GetComponentInChildren<Shower>().gameObject));
            for (int rub = 0; rub < 4; rub++)
            {
                PointerInput.Drag(BathingArea.Instance.gameObject, from, from + new Vector2(0f, 600f));
            }

            // Exact order: soap taken, foam full, ready to rinse, rinse full, clean.
            Assert.Equal(new[] { "soap", "foamed", "ready", "rinsed", "clean" }, steps);
            Assert.Equal(1f, StatType.Dirty.Value, 2);
        }

        [Fact]
        public void LampDoesNothingForARestedPet()
        {
            // Sleepiness is still full from the constructor, so the lamp should leave it day.
            Open(WindowID.RoomWindowIDs.BedRoom);

            Assert.True(PointerInput.Tap(SleepingArea.Instance.NightStand.gameObject));
            Seconds(1f);

            Assert.True(DayNightSwitcher.Instance.IsDay);
        }

        [Fact]
        public void RoomButtonsMoveBetweenRooms()
        {
            RoomWindowButtonGUIs buttons = MainButtonsWindow.Instance.RoomWindowButtonGUIs;
            foreach (WindowID room in new[] { WindowID.RoomWindowIDs.DinnerRoom, WindowID.RoomWindowIDs.BathRoom, WindowID.RoomWindowIDs.BedRoom, WindowID.RoomWindowIDs.MainRoom })
            {
                // Single requires exactly one button entry for each room.
                var button = buttons.Items.Single(pair => pair.Key == room).Value.GetComponentInChildren<IconGenericButton>();
                Assert.True(PointerInput.Tap(button.gameObject));
                Seconds(1.5f);
                Assert.Equal(room, Focussed);
            }
        }

        [Fact]
        public void APetThatGrewThroughTheEvolutionWindowAndAteGrowsAgainInTheSameSession()
        {
            // Jumps the pet to Futabatchi and ends its evolve timer, which makes the evolution
            // window due.
            ActiveTamagotchi.Instance.Evolution.EvolveTo(TamagotchiID.Futabatchi);
            TestServices.CompleteEvolveTimer(ActiveTamagotchi.Instance.Evolution);
            // Waits and taps through the evolution window's two tap prompts.
            CareTutorialsTests.Play("seconds 10", "tap TamagotchiWindowManager/WaitForTap", "seconds 5", "tap TamagotchiWindowManager/WaitForTap", "seconds 5");
            Assert.Equal(EvolutionPhaseID.Toddler, ActiveTamagotchi.Instance.TamagotchiID.EvolutionPhaseID);

            // One apple to feed after the first growth.
            FoodItem.Apple.ItemInInventory.Add(1);
            StatType.Hunger.SetValue(0.2f);
            Window kitchen = Open(WindowID.RoomWindowIDs.DinnerRoom);
            Assert.True(DragFood(kitchen, Food(FoodItem.Apple), ScreenPoint(ActiveTamagotchiVisual.Instance)));
            Open(WindowID.RoomWindowIDs.MainRoom);
            // Ending the timer again, after the pet has eaten, should bring the evolution window
            // up once more in the same session.
            TestServices.CompleteEvolveTimer(ActiveTamagotchi.Instance.Evolution);
            Seconds(5f);

            Assert.Equal(WindowID.Evolution, Focussed);
        }
    }
}
