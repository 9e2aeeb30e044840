/*
 * Runs memories, town, shop, evolution, snapshot and sharing flows against real game components
 * rather than a booted game. All tests share one temporary save folder, set before any test runs.
 * Each test's constructor resets the engine loop, registers the player and adds an event system
 * and analytics. A test then calls Windows with only the window IDs it needs, which also adds the
 * camera, environment and gifts services. The town scene, snapshot studio or pet visual are added
 * where a flow needs them. Helpers tap buttons by hierarchy name and advance the loop by fixed
 * times, so each assertion reads state after a set amount of simulated play. Static window IDs and
 * the swapped share plugin are the state that crosses from helper to component.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Camera;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Gifts;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Photos;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Memories;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Snapshots;
using Pelsara.MTF.Snapshots.Camera;
using Pelsara.MTF.UI.FashionStore;
using Pelsara.MTF.UI.FoodShop;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Memories;
using Pelsara.MTF.UI.PhotoAlbum;
using Pelsara.MTF.UI.Rewards;
using Pelsara.MTF.UI.TownItemShop;
using Pelsara.MTF.UI.WaitForTap;
using Pelsara.MTF.UI.WindowManager;
using Pelsara.MTF.Visuals;
using Pelsara.Sharing;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host.Content;

namespace MTF.Tests
{
    /// <summary>
    /// The game's window manager over the windows a test names.
    /// </summary>
    public class MemoriesTestWindows : TamagotchiWindowManager
    {
        /// <summary>
        /// Read through GetWindowIDs, so the manager knows only the windows the current test
        /// listed. Windows assigns it before the manager component is created. Because it is
        /// static, the last call wins, and Windows() with no arguments leaves an empty list.
        /// </summary>
        public static WindowID[] IDs;

        protected override IEnumerable<WindowID> GetWindowIDs()
        {
            return IDs;
        }
    }

    /// <summary>The device's share sheet, as a test sees it: the file of the last request.</summary>
    public class ShareRecorder : ISharePlugin
    {
        /// <summary>
        /// Path passed to the latest Share call; the request, message and subject are dropped.
        /// Stays null until something shares.
        /// </summary>
        public string FilePath;

        public void Share(string requestText, string messageText, string subjectTitle, string filePath)
        {
            FilePath = filePath;
        }
    }

    [Collection("Engine")]
    public class MemoriesTownShopsTests
    {
        /// <summary>
        /// Runs once, before the first test constructor registers the player, so the data directory
        /// is already in place then. The "N" GUID format gives 32 hex digits without hyphens, which
        /// keeps the folder name plain.
        /// </summary>
        static MemoriesTownShopsTests()
        {
            // A save file of their own, so that the player starts new.
            Environment.SetEnvironmentVariable("MTF_DATA_DIR", Path.Combine(Path.GetTempPath(), "mtf-memories-tests-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Runs before every test. The loop reset comes before any object is created, so leftovers
        /// from the previous test's loop do not carry over.
        /// </summary>
        public MemoriesTownShopsTests()
        {
            EngineLoop.Reset();
            TestServices.RegisterPlayer();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("Analytics").AddComponent<AnalyticsService>();
        }

        /// <summary>
        /// Installs a window manager that knows only the given windows, plus the camera,
        /// environment and gifts services those windows use. The IDs are stored before the manager
        /// is added, so any GetWindowIDs call from then on returns this test's list.
        /// </summary>
        private static void Windows(params WindowID[] ids)
        {
            MemoriesTestWindows.IDs = ids;
            new GameObject("Windows").AddComponent<MemoriesTestWindows>();
            new GameObject("CameraController").AddComponent<CameraController>();
            new GameObject("EnvironmentService").AddComponent<EnvironmentService>();
            new GameObject("GiftsService").AddComponent<GiftsService>();
        }

        /// <summary>Taps the button of a window script, found by the name of its field.</summary>
        private static void Tap(Component window, string button)
        {
            // The button is the SubPrefab child named after the window's field; its spawned
            // instance is what receives the tap. The assert message is the button name, so a
            // missed tap reports which one. A tenth of a second then lets the tap's handlers run.
            Assert.True(PointerInput.Tap(window.transform.Find(button).GetComponent<SubPrefab>().InstanceGameObject), button);
            EngineLoop.Run(0.1f);
        }

        /// <summary>Taps the generic button under the path from a window script (SubPrefabs and price buttons).</summary>
        private static void TapButton(Component root, string path)
        {
            // Passing true to GetComponentInChildren also finds a button whose object is currently
            // inactive.
            Assert.True(PointerInput.Tap(root.transform.Find(path).GetComponentInChildren<GenericButton>(true).gameObject), path);
            // Long enough for a button that the tap makes grow in again (the outfit's action button) to take taps.
            EngineLoop.Run(1f);
        }

        /// <summary>The snapshot studio of the boot scene, where the album pictures the town items of the moments to come.</summary>
        private static void Studio()
        {
            new GameObject("SnapshotSystem").AddComponent<SnapshotSystem>();
            // The snapshot camera is fetched while inactive and given the Default location before
            // it is switched on, so it starts with that location already set.
            SnapshotCameraPositionComponent camera = MinigameTests.Inactive<SnapshotCameraPositionComponent>("SnapshotCamera");
            Set(camera, "cameraLocationID", SnapshotCameraLocationID.Default);
            camera.gameObject.SetActive(true);
        }

        /// <summary>Nothing is bought for the playground yet.</summary>
        private static void EmptyPlayground()
        {
            // Clears every placed town item and drops all owned football fields, so the shop and
            // the playground see nothing bought.
            Set(PlayerData.TownItemPlacement, "placedItems", new List<TownItem>());
            TownItem.FootballField.ItemInInventory.Remove(TownItem.FootballField.OwnedCount);
        }

        /// <summary>The town scene as the host ships it: its camera spots, the pet's spot, the playground, the moments' places.</summary>
        private static void Town()
        {
            Host.TownContent.Register();
            // Additive loading keeps the event system, services and windows the test already
            // created alive alongside the scene.
            SceneManager.LoadScene(Host.TownContent.ScenePath, LoadSceneMode.Additive);
        }

        /// <summary>The town with nothing bought for its playground yet.</summary>
        private static TownItemVisual Playground()
        {
            // The playground is emptied before the scene loads, so its visual starts on the empty
            // playground, as the purchase test asserts.
            EmptyPlayground();
            Town();
            return TownItemLocationID.Playground.TownItemVisual;
        }

        /// <summary>The pet of the house: its anchor and its visual, showing the active pet.</summary>
        private static void HouseVisual()
        {
            new GameObject("ActiveTamagotchiVisual").AddComponent<ActiveTamagotchiVisual>();
            new GameObject("ActiveTamagotchiPosition").AddComponent<ActiveTamagotchiPosition>();
            // A tenth of a second lets the new visual and anchor start and show the active pet.
            EngineLoop.Run(0.1f);
        }

        private static void TapToContinue()
        {
            // Continue windows take a tap anywhere on the window's own object.
            Assert.True(PointerInput.Tap(WaitForTapWindow.Instance.gameObject));
            EngineLoop.Run(0.1f);
        }

        /// <summary>Continues every reward window that comes up.</summary>
        private static void CollectRewards()
        {
            // At most five rounds, ending as soon as no reward window is open. Each round taps
            // continue and waits a further second for the next reward to come up. Rewards still
            // queued after five rounds are left open.
            for (int i = 0; i < 5 && WindowID.Reward.Window.IsOpen; i++)
            {
                Tap(RewardWindow.Instance, "continueButton");
                EngineLoop.Run(1f);
            }
        }

        private static void Coins(int amount)
        {
            // Sets the balance to exactly amount by adding the difference. For example, with 30
            // held, Coins(250) adds 220; with 400 held, it passes -150.
            CurrencyID.Coins.Add(amount - CurrencyID.Coins.PlayerAmount.Value);
        }

        private static T Item<T>(string name) where T : EnumItem
        {
            // Finds an enum item by its type and registered name, here the empty playground. The
            // cast throws if the name belongs to another item type.
            return (T)EnumRegistry.FindEnumItem(typeof(T), name);
        }

        private static TamaTownMemorableMoment NewMoment()
        {
            // Resets the Mametchi03 moment to neither complete nor active, so a test can take its
            // photo and collect its reward as if for the first time.
            TamaTownMemorableMoment moment = MemorableMoment.MemorableMomentMametchi03;
            MemorableMomentData data = PlayerData.MemorableMomentsCollectionData.GetDataForMoment(moment);
            data.IsComplete = false;
            data.IsActive = false;
            return moment;
        }

        [Fact]
        public void AMemorableMomentIsPhotographedAndLandsInTheAlbumWithItsReward()
        {
            Windows(WindowID.TakePhoto, WindowID.NewPhoto, WindowID.ReplacePhoto, WindowID.PhotoAlbumPages, WindowID.Reward, WindowID.FullScreenFade);
            new GameObject("TakePhotoService").AddComponent<TakePhotoService>();
            new GameObject("TexturePhotoService").AddComponent<TexturePhotoService>();
            TamaTownMemorableMoment moment = NewMoment();
            Town();
            Studio();
            // Balance of the moment's reward currency before the flow, so the reward can be
            // checked as a difference.
            int coins = moment.GetRewardCurrencyID().PlayerAmount.Value;

            MemorableMoment finished = null;
            // The callback records the moment once the whole photo flow has finished; the asserts
            // below pin down when that happens.
            Services.TakePhotoService.MakePhotoOf(moment, m => finished = m);
            EngineLoop.Run(1f);
            Assert.True(WindowID.TakePhoto.Window.IsOpen);

            Tap(TakePhotoWindow.Instance, "takePhotoButton");
            EngineLoop.Run(1f);
            Assert.True(WindowID.NewPhoto.Window.IsOpen);
            StoredPhoto photo = moment.GetPhoto();
            Assert.NotNull(photo);
            Assert.True(File.Exists(photo.FilePath));
            // Taking the photo already writes the file, but the moment only completes on
            // continuing from the new-photo window.
            Assert.False(moment.IsComplete);

            Tap(NewPhotoWindow.Instance, "continueButtonSubPrefab");
            EngineLoop.Run(2f);
            Assert.True(moment.IsComplete);
            Assert.True(WindowID.PhotoAlbumPages.Window.IsOpen);
            Assert.True(PhotoAlbumPagesWindow.Instance.IsShowingNewMoment);
            Assert.True(WindowID.Reward.Window.IsOpen);
            // With the reward window still up, the flow has not ended and the callback has not
            // fired.
            Assert.Null(finished);

            Tap(RewardWindow.Instance, "continueButton");
            EngineLoop.Run(1f);
            // Continuing from the reward pays exactly the moment's reward amount, clears the
            // album's new-moment state and only then calls the callback.
            Assert.Equal(coins + moment.GetRewardCurrencyAmount(), moment.GetRewardCurrencyID().PlayerAmount.Value);
            Assert.False(PhotoAlbumPagesWindow.Instance.IsShowingNewMoment);
            Assert.Same(moment, finished);
        }
    
        [Fact]
        public void ATownItemIsBoughtWithCoinsAndPlaced()
        {
            Windows(WindowID.TownItemShop);
            new GameObject("TamatownMemorableMomentService").AddComponent<TamatownMemorableMomentService>();
            TownItemVisual playground = Playground();
            TownItem footballField = TownItem.FootballField;
            Assert.False(footballField.IsPlaced);
            Assert.Same(Item<TownItem>("EmptyPlayground"), playground.TownItem);
            // Starts from exactly 250 coins so the balance after buying is 250 minus the field's
            // price.
            Coins(250);

            WindowID.TownItemShop.Window.Open();
            EngineLoop.Run(1f);
            TownItemShopWindow shop = WindowID.TownItemShop.Window.GetComponent<TownItemShopWindow>();
            // The empty playground is not sold: the shop shows the football field on it.
            Assert.Same(footballField, playground.TownItem);

            // One tap on the price button both buys the football field and places it on the
            // playground.
            TapButton(shop, "actionButton/Purchasable/priceButton");
            Assert.True(footballField.IsOwned);
            Assert.True(footballField.IsPlaced);
            Assert.Equal(250 - footballField.Price.Amount, CurrencyID.Coins.PlayerAmount.Value);

            WindowID.TownItemShop.Window.Close();
            EngineLoop.Run(1f);
            // A bought and placed item stays on the playground after the shop closes.
            Assert.Same(footballField, playground.TownItem);
        }

        [Fact]
        public void ATownItemLookedAtButNotBoughtLeavesTownWithTheShop()
        {
            Windows(WindowID.TownItemShop);
            new GameObject("TamatownMemorableMomentService").AddComponent<TamatownMemorableMomentService>();
            TownItemVisual playground = Playground();
            // Exactly 20 coins for the player; the test never taps the price button.
            Coins(20);

            WindowID.TownItemShop.Window.Open();
            EngineLoop.Run(1f);
            Assert.Same(TownItem.FootballField, playground.TownItem);

            WindowID.TownItemShop.Window.Close();
            EngineLoop.Run(1f);
            // Closing the shop without buying puts the playground back to its empty item and
            // leaves the field unplaced.
            Assert.Same(Item<TownItem>("EmptyPlayground"), playground.TownItem);
            Assert.False(TownItem.FootballField.IsPlaced);
        }

        [Fact]
        public void AnOutfitIsBoughtAndWorn()
        {
            Windows(WindowID.NavigationWindowIDs.ClothingShop);
            Host.TownContent.Register();
            ActiveTamagotchi pet = Singleton<ActiveTamagotchi>.Instance;
            pet.Evolution.EvolveTo(TamagotchiID.Mametchi);
            // With the pet's costume cleared, the shop opens on no outfit, and one next tap
            // reaches a real outfit.
            pet.SetCostume(CostumeItem.None);
            Coins(1000);

            WindowID.NavigationWindowIDs.ClothingShop.Window.Open();
            EngineLoop.Run(1f);
            ClothingShopWindow shop = ClothingShopWindow.Instance;
            Assert.Same(CostumeItem.None, shop.CostumeItem);
            TapButton(shop, "nextButtonSubPrefab");
            CostumeItem outfit = shop.CostumeItem;
            Assert.NotSame(CostumeItem.None, outfit);
            Assert.False(outfit.IsOwned);

            // Buying takes the outfit's price off the 1000 coins; wearing it is a separate tap on
            // the use button that appears once it is owned.
            TapButton(shop, "outfitActionButton/Purchasable/priceButton");
            Assert.True(outfit.IsOwned);
            Assert.Equal(1000 - outfit.Price.Amount, CurrencyID.Coins.PlayerAmount.Value);

            TapButton(shop, "outfitActionButton/Available/useButtonSubPrefab");
            Assert.Same(outfit, pet.CostumeItem);
        }

        [Fact]
        public void AnAlbumPageOutfitIsLockedUntilEveryPhotoOfThePageIsTaken()
        {
            CostumeItem tiger = CostumeItem.SebiretchiTiger;
            List<TamaTownMemorableMoment> moments = MemorableMoments.GetMemorableMomentsFor<TamaTownMemorableMoment>(TamagotchiID.Sebiretchi);
            // Every Sebiretchi moment starts incomplete so the tiger outfit begins locked.
            foreach (TamaTownMemorableMoment moment in moments)
            {
                PlayerData.MemorableMomentsCollectionData.GetDataForMoment(moment).IsComplete = false;
            }
            Assert.True(tiger.IsLocked);

            // Completes all but the last moment; with a single moment this loop does nothing and
            // the outfit stays locked.
            for (int i = 0; i < moments.Count - 1; i++)
            {
                moments[i].SetComplete();
            }
            Assert.True(tiger.IsLocked);

            moments[moments.Count - 1].SetComplete();
            Assert.False(tiger.IsLocked);
        }
    
        [Fact]
        public void TheEggOpensAndThePetEvolvesThroughTheEvolutionWindow()
        {
            Windows(WindowID.EggOpening, WindowID.Evolution, WindowID.WaitForTap, WindowID.RoomWindowIDs.MainRoom);
            Host.TownContent.Register();
            ActiveTamagotchi pet = Singleton<ActiveTamagotchi>.Instance;
            pet.StartNewTamagotchi();
            // A new pet starts as an egg; completing its evolve timer lets the egg open straight
            // away.
            TestServices.CompleteEvolveTimer(pet.Evolution);
            HouseVisual();
            // Level and XP progress before hatching; hatching must raise at least one of them.
            int level = Singleton<PlayerData>.Instance.DisplayLevel;
            float xp = Singleton<PlayerData>.Instance.LevelXPProgress;

            WindowID.EggOpening.Window.Open();
            EngineLoop.Run(1f);
            EggMeshMarker egg = ActiveTamagotchiVisual.Instance.GetComponentInChildren<EggMeshMarker>();
            // Taps the pet up to ten times, a fifth of a second apart, stopping as soon as the egg
            // mesh hides. Four seconds then let the hatch finish.
            for (int i = 0; egg.gameObject.activeSelf && i < 10; i++)
            {
                Assert.True(PointerInput.Tap(ActiveTamagotchiVisual.Instance.gameObject));
                EngineLoop.Run(0.2f);
            }
            EngineLoop.Run(4f);
            Assert.Equal(EvolutionPhaseID.Baby, pet.TamagotchiID.EvolutionPhaseID);
            Assert.Same(pet.TamagotchiID, ActiveTamagotchiVisual.Instance.CurrentTamagotchiID);
            Assert.True(Singleton<PlayerData>.Instance.DisplayLevel > level || Singleton<PlayerData>.Instance.LevelXPProgress > xp);
            Assert.False(WindowID.EggOpening.Window.IsOpen);

            TamagotchiID baby = pet.TamagotchiID;
            TestServices.CompleteEvolveTimer(pet.Evolution);
            Assert.True(pet.Evolution.CanEvolve());
            // Taken before the window opens, so the check below can tell the pet became exactly
            // the candidate with the most points.
            TamagotchiID next = pet.Evolution.GetTamagotchiWithMostPoints();

            WindowID.Evolution.Window.Open();
            EngineLoop.Run(1.5f);
            // After a second and a half the pet is still the baby: the evolution waits for the
            // first tap to continue.
            Assert.Same(baby, pet.TamagotchiID);
            TapToContinue();
            EngineLoop.Run(3f);
            Assert.Same(next, pet.TamagotchiID);
            Assert.Equal(EvolutionPhaseID.Toddler, pet.TamagotchiID.EvolutionPhaseID);
            Assert.Same(next, ActiveTamagotchiVisual.Instance.CurrentTamagotchiID);
            // The second tap closes the evolution window and returns to the main room.
            TapToContinue();
            EngineLoop.Run(1f);
            Assert.False(WindowID.Evolution.Window.IsOpen);
            Assert.True(WindowID.RoomWindowIDs.MainRoom.Window.IsOpen);
        }
    
        [Fact]
        public void TheGrownUpPetGoesToTamatownWithItsCareerPhotoAndANewEggComes()
        {
            Windows(WindowID.SendToTamatown, WindowID.TamatownCareerCeremony, WindowID.EggOpening, WindowID.FullScreenFade, WindowID.Reward,
                WindowID.TakePhoto, WindowID.NewPhoto, WindowID.ReplacePhoto, WindowID.PhotoAlbumPages, WindowID.AlbumMoment);
            new GameObject("TakePhotoService").AddComponent<TakePhotoService>();
            new GameObject("TexturePhotoService").AddComponent<TexturePhotoService>();
            ActiveTamagotchi pet = Singleton<ActiveTamagotchi>.Instance;
            pet.Evolution.EvolveTo(TamagotchiID.Mametchi);
            // Starts Mametchi on the pirate career; its career moment is reset below to incomplete
            // and unshared, so the send-off takes and rewards its photo.
            Services.CareerPathService.StartCareerPath(CareerPath.MametchiPirate);
            HouseVisual();
            Town();
            Studio();
            CareerMemorableMoment careerMoment = MemorableMoment.MemorableMomentMametchiPirate;
            MemorableMomentData careerData = PlayerData.MemorableMomentsCollectionData.GetDataForMoment(careerMoment);
            careerData.IsComplete = false;
            careerData.HasShared = false;

            TamagotchiID sent = null;
            Action<TamagotchiID> onSent = id => sent = id;
            // Records which pet the send-off reports; the handler is removed before the checks
            // that read it.
            Events.Game.Tamagotchi.OnSentToTown += onSent;

            WindowID.SendToTamatown.Window.Open();
            EngineLoop.Run(4f);
            // Four seconds after opening, the send-off has moved on to the career ceremony;
            // rewards are then collected before the career photo window appears.
            Assert.True(WindowID.TamatownCareerCeremony.Window.IsOpen);
            EngineLoop.Run(3f);
            CollectRewards();
            EngineLoop.Run(2f);
            Assert.True(WindowID.TakePhoto.Window.IsOpen);
            Tap(TakePhotoWindow.Instance, "takePhotoButton");
            EngineLoop.Run(1f);
            Tap(NewPhotoWindow.Instance, "continueButtonSubPrefab");
            EngineLoop.Run(2f);
            CollectRewards();
            Assert.True(careerMoment.IsComplete);

            EngineLoop.Run(2f);
            Events.Game.Tamagotchi.OnSentToTown -= onSent;
            Assert.Same(TamagotchiID.Mametchi, sent);
            // Once the flow ends, the active pet is a new egg and the egg-opening window is up.
            Assert.Same(TamagotchiID.Egg, pet.TamagotchiID);
            Assert.False(WindowID.TamatownCareerCeremony.Window.IsOpen);
            Assert.True(WindowID.EggOpening.Window.IsOpen);

            // The career photo opens from the pet's album page, and is shared from there.
            PhotoAlbumPagesWindow.Instance.Open(TamagotchiID.Mametchi);
            EngineLoop.Run(1f);
            Assert.True(PointerInput.Tap(PhotoAlbumPagesWindow.Instance.GetComponentInChildren<AlbumMemorableMomentGUIs>().Items[careerMoment].gameObject));
            EngineLoop.Run(1f);
            // The album moment shows a texture, meaning the stored career photo was loaded.
            Assert.True(AlbumMomentWindow.Instance.GetComponentInChildren<AlbumMemorableMomentCompleteGUI>().GetComponentInChildren<RawImage>().texture != null);
            Tap(AlbumMomentWindow.Instance, "shareButton");
            Assert.True(careerData.HasShared);
        }
    
        [Fact]
        public void AMomentStartsAtThePlacedItemInTamatownAndItsButtonOpensThePhoto()
        {
            Windows(WindowID.NavigationWindowIDs.Tamatown, WindowID.TakePhoto, WindowID.FullScreenFade);
            new GameObject("TakePhotoService").AddComponent<TakePhotoService>();
            new GameObject("TamatownMemorableMomentService").AddComponent<TamatownMemorableMomentService>();
            // Mametchi grew up and lives in town; the player raises a new egg.
            ActiveTamagotchi pet = Singleton<ActiveTamagotchi>.Instance;
            pet.Evolution.EvolveTo(TamagotchiID.Mametchi);
            pet.StartNewTamagotchi();
            EmptyPlayground();
            PlayerData.TownItemPlacement.SetTownItem(TownItem.FootballField);
            Host.TownContent.Register();
            NewMoment();
            // One interval since the last moment started.
            PlayerData.MemorableMomentsCollectionData.UpdateLastActivatedTime(-GeneralSheet.Moments.TimeForNewMomentMinutes * 60 - 1);

            WindowID.NavigationWindowIDs.Tamatown.Window.Open();
            EngineLoop.Run(2f);
            TownItemVisual playground = TownItemLocationID.Playground.TownItemVisual;
            // A moment of an unlocked pet (Mametchi, or one that another test raised): all happen at the football field.
            TamaTownMemorableMoment moment = TownItem.FootballField.CurrentMemorableMoment;
            // Only pets that are not locked get moments in town.
            Assert.False(moment.TamagotchiID.IsLocked);
            Assert.True(moment.IsActive);
            Assert.True(moment.IsShowing);
            Assert.True(moment.EnvironmentButton.IsActive);
            // The moment's sequence stands in for the football field while it plays.
            Assert.False(playground.TownItemInstance.activeSelf);

            Assert.True(PointerInput.Tap(moment.EnvironmentButton.gameObject));
            EngineLoop.Run(1f);
            Assert.True(WindowID.TakePhoto.Window.IsOpen);
            // The environment button hides once it has opened the photo window.
            Assert.False(moment.EnvironmentButton.IsActive);
        }

        [Fact]
        public void ANewPhotoOfACompletedMomentIsKeptOnlyIfChosenAndPaysNoSecondReward()
        {
            Windows(WindowID.TakePhoto, WindowID.NewPhoto, WindowID.ReplacePhoto, WindowID.PhotoAlbumPages, WindowID.Reward, WindowID.FullScreenFade);
            new GameObject("TakePhotoService").AddComponent<TakePhotoService>();
            new GameObject("TexturePhotoService").AddComponent<TexturePhotoService>();
            TamaTownMemorableMoment moment = NewMoment();
            Town();
            // A stored 4 by 4 photo on an already completed moment, so a new shot must offer
            // replacement instead of a fresh new-photo window.
            moment.StorePhoto(new Texture2D(4, 4));
            moment.SetComplete();
            int coins = moment.GetRewardCurrencyID().PlayerAmount.Value;

            MemorableMoment finished = null;
            Services.TakePhotoService.MakePhotoOf(moment, m => finished = m);
            EngineLoop.Run(1f);
            Tap(TakePhotoWindow.Instance, "takePhotoButton");
            EngineLoop.Run(1f);
            Assert.True(WindowID.ReplacePhoto.Window.IsOpen);
            Assert.False(WindowID.NewPhoto.Window.IsOpen);

            // Keeping the old photo ends the flow: the stored photo stays as it was.
            Tap(ReplacePhotoWindow.Instance, "oldButtonSubprefab");
            EngineLoop.Run(1f);
            Assert.Same(moment, finished);
            StoredPhoto photo = moment.GetPhoto();
            photo.LoadInstantly();
            // The stored photo is still 4 pixels wide, so keeping the old one discarded the new
            // shot; the reward balance is unchanged and the album stays shut.
            Assert.Equal(4, photo.Texture.Texture.width);
            Assert.Equal(coins, moment.GetRewardCurrencyID().PlayerAmount.Value);
            Assert.False(WindowID.PhotoAlbumPages.Window.IsOpen);
        }
    
        [Fact]
        public void ASnapshotComesBackAtTheAskedSizeAndLeavesTheObjectAsItWas()
        {
            Studio();
            var item = new GameObject("Item");
            item.transform.position = new Vector3(1f, 2f, 3f);
            var wide = new GameObject("Wide");
            // The wide object's snapshot settings ask for a 2:1 width-to-height ratio.
            Set(wide.AddComponent<SnapshotTextureSettings>(), "textureSizeRatio", new Vector2(2f, 1f));

            RenderTexture square = SnapshotSystem.Renderer.ShootGameObject(item, SnapshotCameraLocationID.Default, SnapshotSize.Medium);
            RenderTexture wideTexture = SnapshotSystem.Renderer.ShootGameObject(wide, SnapshotCameraLocationID.Default, SnapshotSize.Small);

            // Medium gives a created 256 by 256 texture for the plain item. Small with the 2:1
            // ratio gives 256 by 128.
            Assert.Equal(new Vector2(256f, 256f), new Vector2(square.width, square.height));
            Assert.True(square.IsCreated());
            Assert.Equal(new Vector2(256f, 128f), new Vector2(wideTexture.width, wideTexture.height));
            // Shooting leaves the item's position and its layer (0, the default) as they were.
            Assert.Equal(new Vector3(1f, 2f, 3f), item.transform.position);
            Assert.Equal(0, item.layer);
        }
    
        [Fact]
        public void FoodIsBoughtInTheFoodShopOnlyWhereTheShopAllows()
        {
            Windows(WindowID.NavigationWindowIDs.FoodShop);
            Coins(100);
            int apples = FoodItem.Apple.OwnedCount;
            int carrots = FoodItem.Carrot.OwnedCount;

            // The shop's food template, as its prefab holds it.
            FoodItemGUIs foods = FoodShopWindow.Instance.GetComponentInChildren<FoodItemGUIs>(true);
            // The shop's food list is given a template item and initialized by hand, so it can
            // build one entry per food.
            FoodItemGUI template = new GameObject("FoodItem").AddComponent<FoodItemGUI>();
            template.transform.SetParent(foods.transform, false);
            Set(foods, "itemTemplate", template);
            foods.OnWindowInitialized(FoodShopWindow.Instance.Window);

            FoodShopWindow.Instance.BuyFoodItem();
            EngineLoop.Run(1f);
            Assert.True(WindowID.NavigationWindowIDs.FoodShop.Window.IsOpen);
            // Restricts the shop to apples: a carrot tap buys nothing, while the apple tap adds
            // one apple and takes its price off the 100 coins.
            foods.SetFoodRestriction(FoodItem.Apple);

            TapButton(foods.GetFoodItemTransform(FoodItem.Carrot), "priceButton");
            TapButton(foods.GetFoodItemTransform(FoodItem.Apple), "priceButton");
            Assert.Equal(carrots, FoodItem.Carrot.OwnedCount);
            Assert.Equal(apples + 1, FoodItem.Apple.OwnedCount);
            Assert.Equal(100 - FoodItem.Apple.Price.Amount, CurrencyID.Coins.PlayerAmount.Value);
        }
    
        [Fact]
        public void AMomentPhotoIsSharedAsItsStoredFile()
        {
            Windows();
            var recorder = new ShareRecorder();
            // The device plugin is kept so the finally block can put it back even when an assert
            // fails, leaving later tests with the real one.
            ISharePlugin device = SharePlugin.Instance;
            SharePlugin.Instance = recorder;
            try
            {
                TamaTownMemorableMoment moment = NewMoment();
                moment.StorePhoto(new Texture2D(8, 8));
                moment.Share();
                // Sharing hands over the moment's stored photo file, which exists on disk, and
                // marks the moment as shared.
                Assert.Equal(moment.GetPhoto().FilePath, recorder.FilePath);
                Assert.True(File.Exists(recorder.FilePath));
                Assert.True(PlayerData.MemorableMomentsCollectionData.GetDataForMoment(moment).HasShared);
            }
            finally
            {
                SharePlugin.Instance = device;
            }
        }
    }
}
