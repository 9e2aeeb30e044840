/*
 * Checks what the shipped windows show and where their buttons lead for a returning player,
 * driving everything through host commands. CareTutorialsTests.Play replays "tap", "drag" and
 * "seconds" steps against object paths, and Host.Program.Find and Screen read the scene back. The
 * constructor boots the player, empties both currencies and lets five seconds pass, so every test
 * starts from the same screen with a balance of zero. Tests then compare displayed texts, the
 * focused window, the camera height and any logged errors.
 */
using System.Text.RegularExpressions;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Onboarding;
using UnityEngine;
using Xunit;

namespace MTF.Tests
{
    /// <summary>
    /// The windows' content (src/Resources/Windows) as a returning player meets it from the host: the currency
    /// bar, the coin converter, the store's way back, the credits, the town's home button, the careers' texts and
    /// a tired pet's arcade.
    /// </summary>
    [Collection("Engine")]
    public class WindowContentTests
    {
        /// <summary>
        /// Root of the window manager's objects; the tap paths below start here.
        /// </summary>
        private const string Windows = "TamagotchiWindowManager/";
        private const string Locations = Windows + "MainButtons/Locations/LocationButtons/";
        /// <summary>
        /// Tap command that opens the town.
        /// </summary>
        private const string ToTown = "tap " + Windows + "MainButtons/TamatownButton";

        public WindowContentTests()
        {
            TestServices.BootReturningPlayer();
            // The player's data lives as long as the process: each test starts with no coins and no diamonds.
            CurrencyID.Coins.Subtract(CurrencyID.Coins.PlayerAmount.Value);
            CurrencyID.Diamonds.Subtract(CurrencyID.Diamonds.PlayerAmount.Value);
            // Lets the start-up windows settle before a test's first tap.
            CareTutorialsTests.Play("seconds 5");
        }

        /// <summary>
        /// Looks an object up by its full path under the window manager and returns its UI text.
        /// </summary>
        private static string Text(string path) => Host.Program.Find(Windows + path).GetComponent<UnityEngine.UI.Text>().text;

        /// <summary>
        /// The ID of the window that has the focus now.
        /// </summary>
        private static WindowID Focussed => Services.WindowService.FocussedWindow.ID;

        /// <summary>No text on screen is a translation key that the table lacks (KEY.NAME).</summary>
        private static void AssertNoRawKey() => Assert.DoesNotMatch(new Regex("\"[A-Z]+\\.[A-Z0-9]+\""), Host.Program.Screen());

        [Fact]
        public void TheCurrencyBarShowsTheCoinsAndDiamondsAndFollowsThem()
        {
            Assert.Equal("0", Text("Currency/Coins/amountText"));
            CurrencyID.Coins.Add(25);
            CurrencyID.Diamonds.Add(3);
            // The bar shows new amounts only once frames have run.
            CareTutorialsTests.Play("seconds 1");
            Assert.Equal("25", Text("Currency/Coins/amountText"));
            Assert.Equal("3", Text("Currency/Diamonds/amountText"));
        }

        [Fact]
        public void BuyingWithTooFewCoinsOffersTheConverterWhichClosesOrTradesDiamonds()
        {
            // Price button of the first food item on the shop page.
            const string Buy = "tap " + Windows + "FoodShop/Pages/FoodItem(Clone)/priceButton/PriceButton/button/GenericButton";
            // Three diamonds and no coins: the carrot can't be paid with coins, so the converter
            // opens.
            CurrencyID.Diamonds.Add(3);
            int carrots = FoodItem.Carrot.OwnedCount;
            // Menu, then the second location button, which opens the food shop.
            CareTutorialsTests.Play("tap " + Locations + "MenuButton/GenericButton", "seconds 1",
                "tap " + Locations + "LocationButton(Clone)#2/buttonSubPrefab/IconGenericButton", "seconds 3", Buy, "seconds 1");
            Assert.True(WindowID.ConvertCoins.Window.IsOpen);
            Assert.Equal("Not enough coins", Text("ConvertCoins/titleText"));
            AssertNoRawKey();

            // Closing the converter buys nothing, so the carrot count is unchanged.
            CareTutorialsTests.Play("tap " + Windows + "ConvertCoins/closeButton/IconGenericButton", "seconds 1");
            Assert.False(WindowID.ConvertCoins.Window.IsOpen);
            Assert.Equal(carrots, FoodItem.Carrot.OwnedCount);

            // Converting buys the carrot and the diamonds go from 3 to 2.
            CareTutorialsTests.Play(Buy, "seconds 1", "tap " + Windows + "ConvertCoins/convertButton/TextGenericButton", "seconds 1");
            Assert.False(WindowID.ConvertCoins.Window.IsOpen);
            Assert.Equal(carrots + 1, FoodItem.Carrot.OwnedCount);
            Assert.Equal("2", Text("Currency/Diamonds/amountText"));
        }

        [Fact]
        public void TheStoreOpenedByASleepingPetsEnergyButtonHasABackButtonToTheBedroom()
        {
            // Fourth room button, the bedroom's nightstand, then the recover-sleepiness button,
            // which opens the store.
            CareTutorialsTests.Play("tap " + Windows + "MainButtons/RoomButtons/RoomButton(Clone)#4/iconGenericButton", "seconds 3",
                "tap SleepingArea/nightstandPrefab/Nightstand", "seconds 5",
                "tap " + Windows + "BedRoom/RecoverSleepiness/button/IconGenericButton", "seconds 3");
            Assert.Same(WindowID.NavigationWindowIDs.Store, Focussed);
            CareTutorialsTests.Play("tap " + Windows + "DefaultBackButton/button/GenericButton", "seconds 3");
            Assert.Same(WindowID.RoomWindowIDs.BedRoom, Focussed);
        }

        [Fact]
        public void ADragDownTheLevelMapBringsTheHigherLevelsIntoView()
        {
            // The experience meter opens the level map, whose camera starts at the height of the
            // first level.
            CareTutorialsTests.Play(ToTown, "seconds 5", "tap " + Windows + "ExperienceMeter", "seconds 5");
            Transform camera = Pelsara.MTF.Camera.CameraController.Instance.CurrentCamera.transform;
            Assert.Equal(Host.Program.Find("LevelNodes/Level1").transform.position.y, camera.position.y, 1);
            // A drag of 1500 downward moves the camera to the twentieth level's height, compared
            // to one decimal.
            CareTutorialsTests.Play("drag " + Windows + "LevelMap/Drag 0 -1500", "seconds 5");
            Assert.Equal(Host.Program.Find("LevelNodes/Level20").transform.position.y, camera.position.y, 1);
        }

        [Fact]
        public void TheCreditsFromTheSettingsShowTheirTexts()
        {
            CareTutorialsTests.Play(ToTown, "seconds 5", "tap " + Windows + "ExperienceMeter", "seconds 5",
                "tap " + Windows + "LevelMap/settingsButton/GenericButton", "seconds 1",
                "tap " + Windows + "Settings/creditsButtonSubprefab/GenericButton", "seconds 1");
            Assert.Same(WindowID.Credits, Focussed);
            Assert.Equal("Credits", Text("Credits/titleText"));
            AssertNoRawKey();
        }

        [Fact]
        public void TheTownsHomeButtonOpensTheMainRoom()
        {
            const string Home = "tap " + Windows + "Tamatown/Controls/HomeButton/IconGenericButton";
            var errors = new System.Collections.Generic.List<string>();
            // Collects only errors and exceptions logged while the steps run.
            Application.LogCallback onLog = (message, stack, type) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(message); };
            Application.logMessageReceived += onLog;
            // The second visit too: each visit shows the button again.
            CareTutorialsTests.Play(ToTown, "seconds 5", Home, "seconds 5", ToTown, "seconds 5", Home, "seconds 5");
            // Removed before the checks, so a failing check does not leave the handler attached.
            Application.logMessageReceived -= onLog;
            Assert.Same(WindowID.RoomWindowIDs.MainRoom, Focussed);
            Assert.Empty(errors);
        }

        [Fact]
        public void TheCareersShowTheirTitleAndTheCareersName()
        {
            // The park in the town opens the careers window.
            CareTutorialsTests.Play(ToTown, "seconds 5", "tap Tamatown/Park", "seconds 5");
            Assert.Same(WindowID.Careers, Focussed);
            Assert.Equal("Career", Text("Careers/titleText"));
            AssertNoRawKey();
        }

        [Fact]
        public void ATiredPetsArcadeSaysItIsTooTiredToPlay()
        {
            // No sleepiness left is what makes the arcade refuse to play.
            StatType.Sleepiness.SetValue(0f);
            CareTutorialsTests.Play(ToTown, "seconds 5", "tap Tamatown/Arcade", "seconds 3");
            // The screen dump lists each text as its path then the quoted text.
            Assert.Contains("Arcade/noEnergyText \"Too tired to play!\"", Host.Program.Screen());
        }
    }
}
