/*
 * Covers the store, ads, analytics, notification and settings flows, each run against windows that
 * a test window manager builds from three new window IDs. The constructor resets the engine loop,
 * adds the ads service and only then the window manager, so every test starts with the store,
 * alert and settings windows and an ads service already in place. Tests tap through PointerInput,
 * advance time with EngineLoop, and then check window states, alert texts, currency amounts and
 * the events that DDNA.Instance.Recorded gathered. Some tests instead boot a whole returning
 * player through helpers of other test classes and replay host commands.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DeltaDNA;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Ads;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Social.Facebook;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.AdRewards;
using Pelsara.MTF.UI.Ads;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Store;
using Pelsara.MTF.UI.WindowManager;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using Xunit;

namespace MTF.Tests
{
    /// <summary>
    /// Window manager that builds exactly the windows listed in TestIDs; the list is static, so it
    /// must be set before the component is added and every instance shares it.
    /// </summary>
    public class StoreTestWindowManager : TamagotchiWindowManager
    {
        /// <summary>
        /// Set by the test constructor just before AddComponent and left holding the last test's
        /// array afterwards.
        /// </summary>
        public static WindowID[] TestIDs;

        /// <summary>
        /// Returns the array as it stands, so the windows come in the order the test listed them.
        /// </summary>
        protected override IEnumerable<WindowID> GetWindowIDs()
        {
            return TestIDs;
        }
    }

    /// <summary>
    /// The store over the billing stand-in (products shown, a purchase refused as unpaid), the ads
    /// stand-in (no ad), analytics recording and the settings window. The store window is the
    /// shipped prefab (Resources/Windows/Store.prefab: its lines and item templates).
    /// </summary>
    [Collection("Engine")]
    public class StoreAdsAnalyticsTests
    {
        /// <summary>
        /// One frame at 30 frames a second, about 0.033 seconds.
        /// </summary>
        private const float FrameTime = 1f / 30f;
        /// <summary>
        /// Reaches private instance fields; used to fill a serialized field of WatchAdButton that
        /// no prefab supplies here.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own IDs; only the
        /// name tells them apart.
        /// </summary>
        private readonly WindowID store = NewID("Store");
        private readonly WindowID alert = NewID("Alert");
        private readonly WindowID settings = NewID("Settings");

        public StoreAdsAnalyticsTests()
        {
            EngineLoop.Reset();
            // The store lists the watch-ad entry as its windows are built, so ads come first.
            new GameObject("Ads").AddComponent<AdsService>();
            // Must come before the manager is added, because the windows are built as the
            // component is added.
            StoreTestWindowManager.TestIDs = new[] { store, alert, settings };
            new GameObject("Windows").AddComponent<StoreTestWindowManager>();
        }

        /// <summary>
        /// Makes a WindowID at run time, not loaded from an asset, and names it.
        /// </summary>
        private static WindowID NewID(string name)
        {
            WindowID id = ScriptableObject.CreateInstance<WindowID>();
            id.name = name;
            return id;
        }

        /// <summary>
        /// Read anew at each use, so it shows what the alert says at that moment.
        /// </summary>
        private string[] AlertTexts => alert.Window.GetComponentsInChildren<StyledText>().Select(t => t.Text).ToArray();

        [Fact]
        public void StoreShowsItsProductsAndRefusesAPurchaseAsUnpaid()
        {
            // The store service needs one frame after it is added before it reports itself
            // available.
            new GameObject("StoreService").AddComponent<StoreService>();
            EngineLoop.Step(FrameTime);
            Assert.True(Services.StoreService.IsAvailable);

            store.Window.Open();
            // The items grow in from nothing before they take taps.
            EngineLoop.Run(1f);
            StoreItemGUI[] shown = store.Window.GetComponentsInChildren<StoreItemGUI>();
            // Seven products, each priced "$0.01"; the watch-ad entry stays inactive because no
            // rewarded video is available.
            Assert.Equal(7, shown.Length);
            Assert.All(shown, gui => Assert.Equal("$0.01", gui.GetComponentInChildren<TextGenericButton>().Label.Text));
            Assert.False(store.Window.GetComponentInChildren<WatchAdForFreeCoinsStoreItemGUI>(true).gameObject.activeSelf);

            // Kept to show that the refused purchase adds no diamonds.
            int diamonds = CurrencyID.Diamonds.PlayerAmount.Value;
            StoreItemGUI pack = store.Window.GetComponentInChildren<StoreItemGUIs>().Items[StoreItem.DiamondsPack20];
            // The tap starts the purchase at once: before any frame, IsPurchasing is true and the
            // alert shows the purchasing text.
            Assert.True(PointerInput.Tap(pack.gameObject));
            Assert.True(Services.StoreService.IsPurchasing);
            Assert.Contains(LocalizationKeys.StorePurchasing.Localized, AlertTexts);

            // One frame later the purchase has failed, so the alert switches to the error text
            // built from the item's description and the PaymentDeclined reason.
            EngineLoop.Step(FrameTime);
            Assert.False(Services.StoreService.IsPurchasing);
            Assert.Equal(WindowState.Shown, alert.Window.State);
            Assert.Contains(LocalizationKeys.StoreErrorMessage.FormatLocalized(StoreItem.DiamondsPack20.Description,
                PurchaseFailureReason.PaymentDeclined.ToString()), AlertTexts);
            Assert.Equal(diamonds, CurrencyID.Diamonds.PlayerAmount.Value);
        }

        [Fact]
        public void WatchAdButtonAndAdRewardsReportNoAd()
        {
            // A bare button with no prefab, so the color it should use without an ad is set by
            // reflection.
            var button = new GameObject("WatchAd", typeof(RectTransform)).AddComponent<WatchAdButton>();
            typeof(WatchAdButton).GetField("noAdAvailableColor", Private).SetValue(button, Color.gray);

            ((IOnWindowShow)button).OnWindowShow();
            Assert.False(Services.AdsService.RewardedVideos.IsAdAvailable);
            Assert.Equal(Color.gray, button.GetComponentInChildren<UnityEngine.UI.Text>().color);

            // Collects every result the ad call reports; it stays empty until the alert is
            // answered.
            var results = new List<ShowAdResult>();
            // With no ad, the call opens an error alert rather than reporting at once.
            AdRewardsUtility.WatchAdRewardVideo(RewardedVideoPlacementID.DefaultRewardedVideo, results.Add);
            Assert.Equal(WindowState.Shown, alert.Window.State);
            Assert.Contains(LocalizationKeys.AdsErrorShowingAd.Localized, AlertTexts);
            Assert.Empty(results);

            IconGenericButtonSubPrefab confirm = alert.Window.GetComponentsInChildren<IconGenericButtonSubPrefab>()
                .Single(b => b.name == "confirmButtonSubPrefab");
            // Only the confirm tap hands back the result, which is a single Error.
            Assert.True(PointerInput.Tap(confirm.Instance.gameObject));
            Assert.Equal(new[] { ShowAdResult.Error }, results);
        }

        [Fact]
        public void AnalyticsRecordsTheGameActionsUnlessThePlayerOptsOut()
        {
            // Opts in first, since an earlier test may have left analytics disabled.
            PlayerData.Settings.DisableAnalytics.Set(false);
            // Another test may have emptied the locator after the pet was made: its career data is
            // the career service that the default parameters read.
            ServiceLocator.Instance.RegisterInstance(TestServices.Careers);
            new GameObject("Analytics").AddComponent<AnalyticsService>();
            Assert.True(Services.References.AnalyticsService.IsReady);
            // The recorder keeps events across tests in the process, so only events past this
            // count belong to this test.
            int count = DDNA.Instance.Recorded.Count;

            BathingGoBathEvent.Send();
            Services.AnalyticsService.SendUiInteractionEvent("store");

            GameEvent[] sent = DDNA.Instance.Recorded.Skip(count).ToArray();
            // Two events, in send order: the bath step as a "tutorial" event, then the UI
            // interaction with its target and the coin balance.
            Assert.Equal(new[] { "tutorial", "uiInteraction" }, sent.Select(e => e.Name));
            Assert.Equal(AnalyticsFTUEStepName.go_bath, sent[0].Parameters.AsDictionary()["stepName"]);
            Assert.Equal("store", sent[1].Parameters.AsDictionary()["target"]);
            Assert.Equal(CurrencyID.Coins.PlayerAmount.Value, sent[1].Parameters.AsDictionary()["coinsBalance"]);

            // While opted out, the bath step records nothing; the setting is turned back on before
            // the count check so later tests start opted in.
            PlayerData.Settings.DisableAnalytics.Set(true);
            BathingGoBathEvent.Send();
            PlayerData.Settings.DisableAnalytics.Set(false);
            Assert.Equal(count + 2, DDNA.Instance.Recorded.Count);
        }

        [Fact]
        public void OpeningTheFoodShopFromTheMenuReportsTheNavigationUnlessThePlayerOptsOut()
        {
            // The opt-out pass runs first, so the last "uiInteraction" in the recorder afterwards
            // comes from the opted-in pass.
            foreach (bool optOut in new[] { true, false })
            {
                // The callback sets the option during the boot, before any navigation can be
                // reported.
                TestServices.BootReturningPlayer(() => PlayerData.Settings.DisableAnalytics.Set(optOut));
                int count = DDNA.Instance.Recorded.Count;

                // Taps the menu, then the second location button, which the checks below show is
                // the food shop.
                CareTutorialsTests.Play("seconds 5", "tap TamagotchiWindowManager/MainButtons/Locations/LocationButtons/MenuButton/GenericButton", "seconds 1",
                    "tap TamagotchiWindowManager/MainButtons/Locations/LocationButtons/LocationButton(Clone)#2/buttonSubPrefab/IconGenericButton", "seconds 3");

                GameEvent[] sent = DDNA.Instance.Recorded.Skip(count).Where(e => e.Name == "uiInteraction").ToArray();
                // Opted out, no navigation event; opted in, exactly one.
                Assert.Equal(optOut ? 0 : 1, sent.Length);
            }
            GameEvent last = DDNA.Instance.Recorded.Last(e => e.Name == "uiInteraction");
            Assert.Equal("main_room", last.Parameters.AsDictionary()["source"]);
            Assert.Equal("food_shop", last.Parameters.AsDictionary()["target"]);
        }

        [Fact]
        public void LeavingTheGameSchedulesNotificationsOnlyWhileTheSettingAllowsThem()
        {
            foreach (bool allowed in new[] { true, false })
            {
                // Each pass starts as a new player, so the first pass's settings and saves don't
                // carry over.
                PlayerPrefs.DeleteAll();
                ActivitiesTests.Boot();
                PlayerData.Settings.SendNotifications.Set(allowed);

                // Quitting is what schedules the notifications and sends the matching analytics
                // event.
                Application.Quit();

                // Both checks follow the setting: notifications scheduled and "notificationSent"
                // recorded when allowed, neither when not.
                Assert.Equal(allowed, AndroidNotificationCenter.Scheduled.Count > 0);
                Assert.Equal(allowed, DDNA.Instance.Recorded.Any(e => e.Name == "notificationSent"));
            }
        }

        [Fact]
        public void SettingsWindowTogglesAndKeepsItsSettings()
        {
            // The settings window reads this service to decide whether its logout button shows;
            // here it stays hidden.
            new GameObject("Facebook").AddComponent<TamagotchiFacebookService>();
            // The setting may differ between runs, so the test compares with whatever value it
            // starts with.
            bool before = PlayerData.Settings.SendNotifications.Value;

            settings.Window.Open();
            ToggleButton toggle = settings.Window.GetComponentsInChildren<ToggleButtonSubPrefab>()
                .Single(t => t.name == "notificationsToggle").Instance;
            Assert.Equal(before, toggle.IsChecked);
            Assert.False(settings.Window.GetComponentsInChildren<GenericButtonSubprefab>(true)
                .Single(b => b.name == "facebookLogoutButtonSubprefab").gameObject.activeSelf);

            // One tap flips the setting; closing and opening the window again shows the toggle
            // kept the new value.
            Assert.True(PointerInput.Tap(toggle.gameObject));
            settings.Window.Close();
            settings.Window.Open();
            Assert.Equal(!before, toggle.IsChecked);

            // The value outlives an engine reset; it is set back afterwards because the player's
            // data lives for the whole process.
            EngineLoop.Reset();
            Assert.Equal(!before, PlayerData.Settings.SendNotifications.Value);
            PlayerData.Settings.SendNotifications.Set(before);
        }
    }
}
