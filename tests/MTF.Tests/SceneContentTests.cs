/*
 * Plays a returning player's town and house with the host's command strings, then checks the
 * results against the host's text dump of the screen or against the game objects themselves. Every
 * test starts through Returning, which boots with all tutorials done, optionally raises pets and
 * sends them to town, can empty the gift timer, and then plays five seconds. Screen checks are
 * plain text matches, so names such as "Present(Clone)" and positions such as "(-24.0, 0.0)" must
 * appear in the dump exactly as written. Play, CameraX and Walking are shared with the care
 * tutorial tests through the static import.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using UnityEngine;
using Xunit;
using static MTF.Tests.CareTutorialsTests;

namespace MTF.Tests
{
    /// <summary>
    /// The town's and the house's scene content (host/TownContent.cs, host/House.cs, the room windows), played with the
    /// host's commands by a returning player: the gift, the town's pets and sign, the town items, day and night, and
    /// the rooms' camera spots.
    /// </summary>
    [Collection("Engine")]
    public class SceneContentTests
    {
        private const string RoomButtons = "TamagotchiWindowManager/MainButtons/RoomButtons/RoomButton(Clone)";
        private const string ToTown = "tap TamagotchiWindowManager/MainButtons/TamatownButton";
        /// <summary>
        /// A complete command: it taps the price button of the item the town item shop is currently
        /// showing.
        /// </summary>
        private const string BuyButton = "tap TamagotchiWindowManager/TownItemShop/actionButton/Purchasable/priceButton/PriceButton/button/GenericButton";

        /// <summary>Every tutorial done and the given pets raised and sent to town; the gift timer run out if asked.</summary>
        private static void Returning(bool giftReady, params TamagotchiID[] raised)
        {
            // The setup runs inside the boot. Each given pet is evolved into and then sent to
            // town, in the order given.
            TestServices.BootReturningPlayer(() =>
            {
                foreach (TamagotchiID tamagotchiID in raised)
                {
                    ActiveTamagotchi.Instance.Evolution.EvolveTo(tamagotchiID);
                    ActiveTamagotchi.Instance.SendToTown();
                }
                // With no time left on the gift timer, the gift is ready once the game runs, and
                // the town button shows its notification.
                if (giftReady)
                    PlayerData.Instance.GiftTimer.SetRemainingTime(0f);
            });
            Play("seconds 5");
        }

        /// <summary>
        /// Without the Multiline option, ^ matches only at the start of the dump, so this returns
        /// the first line only when that line begins with "camera at". It returns an empty string
        /// otherwise.
        /// </summary>
        private static string CameraLine() => Regex.Match(Host.Program.Screen(), "^camera at .*").Value;

        [Fact]
        public void AGiftWaitsInTownAndPaysItsCoinsOnceWhenItsWindowClosesByBack()
        {
            Returning(true, TamagotchiID.Kuchipatchi, TamagotchiID.Memetchi);
            // Coins are read before the gift. Opening its reward window pays nothing; closing that
            // window with the back button must add CoinsPerGiftBracket1, and the present must then
            // be gone.
            int coins = CurrencyID.Coins.PlayerAmount.Value;
            Assert.Contains("MainButtons/TamatownButton/Notification", Host.Program.Screen());

            Play(ToTown, "seconds 5");
            // The present's full path is taken from the dump: the first run of non-space
            // characters that ends in "/Present(Clone)".
            Play("tap " + Regex.Match(Host.Program.Screen(), @"\S+/Present\(Clone\)").Value, "seconds 3");
            Assert.True(WindowID.Reward.Window.IsOpen);
            Assert.Equal(coins, CurrencyID.Coins.PlayerAmount.Value);
            Play("tap TamagotchiWindowManager/DefaultBackButton/button/GenericButton", "seconds 3");
            Assert.Equal(coins + GeneralSheet.Gift.CoinsPerGiftBracket1, CurrencyID.Coins.PlayerAmount.Value);
            Assert.Same(WindowID.NavigationWindowIDs.Tamatown.Window, Services.WindowService.FocussedWindow);
            Assert.DoesNotContain("Present(Clone)", Host.Program.Screen());
            Assert.False(Services.GiftsService.PresentAvailable);
        }

        [Fact]
        public void TheRaisedPetsStandInTownAndTheSignCountsThem()
        {
            Returning(false, TamagotchiID.Kuchipatchi, TamagotchiID.Memetchi);
            Play(ToTown, "seconds 5");
            // Every town visual found is checked, and the sign's text must give the same count
            // that PlayerData reports.
            IEnumerable<TamagotchiID> shown = Object.FindObjectsOfType<TamatownTamagotchiVisual>().Select(visual => visual.CurrentTamagotchiID);
            Assert.Contains(TamagotchiID.Kuchipatchi, shown);
            Assert.Contains(TamagotchiID.Memetchi, shown);
            Assert.Contains("PopulationSign/Text \"Population: " + PlayerData.Instance.GetTamagotchiRaisedCount() + "\"", Host.Program.Screen());
        }

        [Fact]
        public void TwoTownItemsAreBoughtAndPlacedInTurnAtThePlayground()
        {
            Returning(false);
            TownItem court = (TownItem)EnumRegistry.FindEnumItem(typeof(TownItem), "BasketballCourt");
            int coins = CurrencyID.Coins.PlayerAmount.Value;
            // Exactly the two prices are added, so after both purchases the balance is back to the
            // reading taken before the top-up, as checked below.
            CurrencyID.Coins.Add(TownItem.FootballField.Price.Amount + court.Price.Amount);

            Play(ToTown, "seconds 5", "tap TamagotchiWindowManager/Tamatown/Controls/EditTownItemsButton", "seconds 3", BuyButton, "seconds 2");
            Assert.True(TownItem.FootballField.IsPlaced);
            Assert.Contains("Tamatown/Playground/FootballField at (-24.0, 0.0)", Host.Program.Screen());
            // The next button moves the shop to the court. Buying it places it at the playground
            // in the field's place, so only one of the two is placed at (-24.0, 0.0).
            Play("tap TamagotchiWindowManager/TownItemShop/nextButtonSubprefab/GenericButton", "seconds 2", BuyButton, "seconds 2");
            Assert.True(court.IsPlaced);
            Assert.False(TownItem.FootballField.IsPlaced);
            Assert.Equal(coins, CurrencyID.Coins.PlayerAmount.Value);
            Assert.Contains("Tamatown/Playground/BasketballCourt at (-24.0, 0.0)", Host.Program.Screen());
            Assert.DoesNotContain("Playground/FootballField at", Host.Program.Screen());

            // Going back to the field, which is already owned, and tapping its use button places
            // it at the playground again.
            Play("tap TamagotchiWindowManager/TownItemShop/previousButtonSubprefab/GenericButton", "seconds 2",
                "tap TamagotchiWindowManager/TownItemShop/actionButton/Available/useButtonSubPrefab/GenericButton", "seconds 2");
            Assert.True(TownItem.FootballField.IsPlaced);
            Assert.Same(TownItem.FootballField, TownItemLocationID.Playground.TownItemVisual.TownItem);
        }

        [Fact]
        public void ThePetWalksAlongTheStreetToTheMiddleOfTheScrolledView()
        {
            Returning(false);
            Play(ToTown, "seconds 5");
            Transform pet = Host.Program.Find("Tamatown/Path/TamagotchiPosition").transform;
            Assert.InRange(pet.position.x, -0.2f, 0.2f);
            Assert.False(Walking);

            // Dragging 1500 to the right moves the camera left. After one second the pet must be
            // between the camera plus 1 and -1, still walking; with the camera at -10, that is
            // anywhere from -9 to -1. After eleven more seconds it must stand within 0.2 of the
            // camera and have stopped.
            Play("drag TamagotchiWindowManager/Tamatown/Controls/Drag 1500 0", "seconds 1");
            float camera = CameraX;
            Assert.InRange(pet.position.x, camera + 1f, -1f);
            Assert.True(Walking);
            Play("seconds 11");
            Assert.InRange(pet.position.x - CameraX, -0.2f, 0.2f);
            Assert.False(Walking);
        }

        /// <summary>
        /// Reads the walking flag from the active pet visual's animator.
        /// </summary>
        internal static bool Walking => ActiveTamagotchiVisual.Instance.Animator.GetBool(TamagotchiAnimatorParameters.Walking.ParameterName);

        [Fact]
        public void TheLampSwitchesTheSkyAndTheBackgroundBetweenDayAndNight()
        {
            Returning(false);
            ActiveTamagotchi.Instance.Stats[StatType.Sleepiness].SetValue(0.1f);
            // The pet shows that it is sleepy before it is taken to bed.
            Play("seconds 1", "tap " + RoomButtons + "#4/iconGenericButton", "seconds 2");
            string day = Host.Program.Screen();
            Assert.Contains("Sky/Sun at (0.0, 2.0)", day);
            Assert.Contains("Sky/Moon at (0.0, 0.0)", day);

            Play("tap SleepingArea/nightstandPrefab/Nightstand", "seconds 3");
            string night = Host.Program.Screen();
            Assert.Contains("Sky/Sun at (0.0, 0.0)", night);
            Assert.Contains("Sky/Moon at (0.0, 2.0)", night);
            // The default ^ and . match only the dump's first line, so this compares the camera
            // lines of day and night, and they must differ.
            Assert.NotEqual(Regex.Match(day, "^camera.*").Value, Regex.Match(night, "^camera.*").Value);
        }

        [Fact]
        public void EachRoomMovesTheCameraToItsOwnSpot()
        {
            Returning(false);
            ActiveTamagotchi.Instance.Stats[StatType.Urgency].SetValue(0.1f);
            var spots = new List<string> { CameraLine() };
            // The dinner room (#2), bathroom (#3) and bedroom (#4) are visited, then the bathroom
            // again so that its toilet button can be tapped. That gives six readings: start, four
            // rooms and toilet. The two bathroom readings match, which leaves five distinct spots.
            foreach (string room in new[] { "#2", "#3", "#4", "#3" })
            {
                Play("tap " + RoomButtons + room + "/iconGenericButton", "seconds 2");
                spots.Add(CameraLine());
            }
            Play("tap PoopingArea/ToiletButton", "seconds 2");
            Assert.True(WindowID.Toilet.Window.IsOpen);
            spots.Add(CameraLine());
            Assert.Equal(5, spots.Distinct().Count());
        }
    }
}
