/*
 * Drives the returning player's overlay windows end to end and checks what they show against the
 * game's own data. The constructor boots a returning player in daytime before each test. Each test
 * sets the pet's evolution or coins, runs scripted "tap <path>" and "seconds <n>" steps through
 * the statically imported Play, then reads the opened window's GUI collections. Expected values
 * come from the game's tables (phase members, memorable moments, unlocked adults, food unlock
 * levels), so the checks follow the data rather than fixed lists.
 */
using System.Linq;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Memories;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.EvolutionTree;
using Pelsara.MTF.UI.FashionStore;
using Pelsara.MTF.UI.Leveling;
using Pelsara.MTF.UI.PhotoAlbum;
using Pelsara.MTF.UI.TamagotchiSelection;
using Pelsara.MTF.Unlocking;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static MTF.Tests.CareTutorialsTests;

namespace MTF.Tests
{
    /// <summary>
    /// The overlay buttons and popups a returning player reaches from the host: the evolution timer and tree, the
    /// photo album, the clothing shop's pet picker and the level map's popup (src/Resources/Windows).
    /// </summary>
    [Collection("Engine")]
    public class GrowthAlbumPickerTests
    {
        /// <summary>
        /// Tap step for the main town button; the album, pet picker and level map tests run it
        /// first, then give the town six seconds before the next tap.
        /// </summary>
        private const string Town = "tap TamagotchiWindowManager/MainButtons/TamatownButton";

        /// <summary>
        /// xUnit builds a new instance for every test, so each one starts from a freshly booted
        /// returning player; the lambda handed to the boot marks it as day.
        /// </summary>
        public GrowthAlbumPickerTests()
        {
            TestServices.BootReturningPlayer(() => PlayerData.Instance.SetIsDay(true));
        }

        /// <summary>
        /// Looks a scene object up by its full hierarchy path through the host program and returns
        /// its T component, so tests can read a widget's state by path.
        /// </summary>
        private static T At<T>(string path) where T : Component => Host.Program.Find(path).GetComponent<T>();

        [Fact]
        public void TheEvolutionTimerShowsInTheRoomAndItsTapOpensTheTreeOfThePhases()
        {
            ActiveTamagotchi.Instance.Evolution.EvolveTo(TamagotchiID.Hoshitchi);
            Play("seconds 2");
            // The timer image's fill must match the evolution progress to three decimal places,
            // after two seconds let the button refresh following the evolve to Hoshitchi.
            Assert.Equal(ActiveTamagotchi.Instance.Evolution.EvolutionProgress,
                At<UnityEngine.UI.Image>("TamagotchiWindowManager/EvolutionButton/TreeButton/GenericButton/Timer").fillAmount, 3);

            Play("tap TamagotchiWindowManager/EvolutionButton/TreeButton/GenericButton", "seconds 2");
            Assert.True(WindowID.EvolutionTree.Window.IsOpen);
            // One entry per phase row of the tree, each holding the pet IDs keyed in that row's
            // pet GUIs, in the collections' enumeration order.
            var rows = EvolutionTreeWindow.Instance.GetComponentInChildren<EvolutionTreePhaseGUIs>().Items.Values
                .Select(row => row.GetComponentInChildren<EvolutionTreeTamagotchiGUIs>().Items.Keys).ToArray();
            // The first row holds the baby and toddler pets together, baby ones first; rows 1 and
            // 2 hold teens and adults. Assert.Equal compares the sequences in order.
            Assert.Equal<TamagotchiID>(EvolutionPhaseID.Baby.GetTamagotchiInPhase().Concat(EvolutionPhaseID.Toddler.GetTamagotchiInPhase()), rows[0]);
            Assert.Equal<TamagotchiID>(EvolutionPhaseID.Teen.GetTamagotchiInPhase(), rows[1]);
            Assert.Equal<TamagotchiID>(EvolutionPhaseID.Adult.GetTamagotchiInPhase(), rows[2]);
        }

        [Fact]
        public void TheAlbumOpensFromItsButtonAndAMomentStillToComeTellsWhereItHappens()
        {
            ActiveTamagotchi.Instance.Evolution.EvolveTo(TamagotchiID.Mametchi);
            Play(Town, "seconds 6", "tap TamagotchiWindowManager/PhotoAlbumButton/buttonSubPrefab/IconGenericButton", "seconds 2");
            Assert.True(WindowID.PhotoAlbumPages.Window.IsOpen);
            var cells = PhotoAlbumPagesWindow.Instance.GetComponentInChildren<AlbumMemorableMomentGUIs>().Items;
            // The album page shows Mametchi's moments, keyed and ordered as the moment table lists
            // them for that pet.
            Assert.Equal<MemorableMoment>(MemorableMoments.GetMemorableMomentsFor<MemorableMoment>(TamagotchiID.Mametchi), cells.Keys);

            Assert.True(PointerInput.Tap(cells[MemorableMoment.MemorableMomentMametchi03].gameObject));
            Play("seconds 1");
            Assert.True(WindowID.AlbumMoment.Window.IsOpen);
            // The moment window's title must be the localized "place item to get moment" text
            // filled in with the football field's display name.
            Assert.Equal(LocalizationKeys.EvolutionTreePlaceItemToGetMoment.FormatLocalized(TownItem.FootballField.DisplayName),
                At<UnityEngine.UI.Text>("TamagotchiWindowManager/AlbumMoment/memorableMomentTitleStyledText").text);
        }

        [Fact]
        public void ThePetPickerListsTheGrownUpPetsAndThePickedOneIsDressed()
        {
            ActiveTamagotchi pet = ActiveTamagotchi.Instance;
            // Evolving through Kuchipatchi and then Mametchi leaves the active pet as Mametchi;
            // the picker checks below expect Kuchipatchi among the tiles as well.
            pet.Evolution.EvolveTo(TamagotchiID.Kuchipatchi);
            pet.Evolution.EvolveTo(TamagotchiID.Mametchi);
            // Enough coins for the purchase step further down.
            CurrencyID.Coins.Add(1000);
            Play(Town, "seconds 6", "tap Tamatown/ClothingShop", "seconds 3", "tap TamagotchiWindowManager/ClothingShop/selectTamagotchiButton/GenericButton", "seconds 2");
            var tiles = TamagotchiSelectionWindow.Instance.GetComponentInChildren<TamagotchiGUIs>().Items;
            // Tiles are keyed by exactly the player's unlocked adult pets, in the same order, and
            // every tile must be visible.
            Assert.Equal<TamagotchiID>(PlayerData.Instance.GetUnlockedTamagotchiIDs(EvolutionPhaseID.Adult), tiles.Keys);
            Assert.All(tiles.Values, tile => Assert.True(tile.gameObject.activeInHierarchy));
            // Each tile shows its pet's picture.
            Assert.All(tiles.Keys, pet => Assert.Contains("/Avatar <" + pet.Name + ">\n", Host.Program.Screen()));

            Assert.True(PointerInput.Tap(tiles[TamagotchiID.Kuchipatchi].gameObject));
            Play("seconds 2", "tap TamagotchiWindowManager/ClothingShop/nextButtonSubPrefab/IconGenericButton", "seconds 1",
                "tap TamagotchiWindowManager/ClothingShop/outfitActionButton/Purchasable/priceButton/PriceButton/button/GenericButton", "seconds 1");
            CostumeItem outfit = ClothingShopWindow.Instance.CostumeItem;
            // After the tile tap and the next-outfit tap, the shop is dressing Kuchipatchi rather
            // than the active pet.
            Assert.Same(TamagotchiID.Kuchipatchi, ClothingShopWindow.Instance.TamagotchiID);
            Play("tap TamagotchiWindowManager/ClothingShop/outfitActionButton/Available/useButtonSubPrefab/GenericButton", "seconds 2");
            // Wearing the outfit is saved on Kuchipatchi's unlocked record, while the active
            // Mametchi keeps its own costume.
            Assert.Same(outfit, PlayerData.Instance.GetUnlockedTamagotchi(TamagotchiID.Kuchipatchi).CostumeItem);
            Assert.NotSame(outfit, pet.CostumeItem);
        }

        [Fact]
        public void ALevelNodesPopupListsTheFoodsThatUnlockAtItsLevel()
        {
            // Opens the experience meter's level map and taps the node object named Level3.
            Play(Town, "seconds 6", "tap TamagotchiWindowManager/ExperienceMeter", "seconds 4", "tap LevelNodes/Level3/LevelNode(Clone)/pointerClickHandler", "seconds 2");
            Assert.True(WindowID.LevelNodePopup.Window.IsOpen);
            var rewards = LevelNodePopupWindow.Instance.GetComponentInChildren<LevelRewardGUIs>().Items;
            // The popup's rewards are the food items whose UnlocksAtLevel is 2, in FoodItem.Values
            // order, so the node named Level3 is held to level-2 foods. Each reward must be
            // visible.
            Assert.Equal<ILevelUnlockable>(FoodItem.Values.Cast<ILevelUnlockable>().Where(food => food.UnlocksAtLevel == 2), rewards.Keys);
            Assert.All(rewards.Values, reward => Assert.True(reward.gameObject.activeInHierarchy));
        }
    }
}
