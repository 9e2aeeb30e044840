/*
 * Tests the window manager's behavior: the order of a window's lifecycle callbacks, the navigation
 * history and back, the device and on-screen back buttons, a navigation filter and the alert's
 * actions. Most tests use a WindowTestManager built on six new window IDs whose names decide how
 * each window behaves; a few boot the whole game for a returning player and replay host commands.
 * The constructor resets the engine loop and empties the service locator, then sets the window
 * list before adding the manager, because the manager builds its windows as it is added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Alert;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.PhotoAlbum;
using Pelsara.MTF.UI.WindowManager;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace MTF.Tests
{
    /// <summary>
    /// The game's window manager over a few windows made here: screens, a popup, an overlay and
    /// the alert, each placed on its layer and given its script by its name.
    /// </summary>
    public class WindowTestManager : TamagotchiWindowManager
    {
        /// <summary>
        /// Static and read as the manager is added, so it must be set first.
        /// </summary>
        public static WindowID[] TestIDs;

        protected override IEnumerable<WindowID> GetWindowIDs()
        {
            return TestIDs;
        }
    }

    /// <summary>
    /// Records the name of each lifecycle callback in the order it arrives; placed as a child of a
    /// window so that window's callbacks reach it.
    /// </summary>
    public class WindowStepRecorder : MonoBehaviour, IOnWindowShow, IOnWindowShown, IOnWindowHide, IOnWindowHidden, IOnWindowFocus, IOnWindowUnfocus
    {
        public readonly List<string> Steps = new List<string>();

        void IOnWindowShow.OnWindowShow() => Steps.Add("show");
        void IOnWindowShown.OnWindowShown() => Steps.Add("shown");
        void IOnWindowHide.OnWindowHide() => Steps.Add("hide");
        void IOnWindowHidden.OnWindowHidden() => Steps.Add("hidden");
        void IOnWindowFocus.OnWindowFocus() => Steps.Add("focus");
        void IOnWindowUnfocus.OnWindowUnfocus() => Steps.Add("unfocus");
    }

    /// <summary>
    /// Allows navigation only to the one window in Allowed; the filter test shows overlays open
    /// without being checked.
    /// </summary>
    public class OnlyWindowFilter : INavigationFilter
    {
        public WindowID Allowed;

        /// <summary>
        /// Refuses every target except Allowed.
        /// </summary>
        public bool CanPerformNavigation(WindowID targetWindowID) => targetWindowID == Allowed;
    }

    [Collection("Engine")]
    public class WindowSystemTests
    {
        private readonly WindowID mainRoom = NewID("RoomA");
        private readonly WindowID dinnerRoom = NewID("RoomB");
        /// <summary>
        /// These names decide each window's role: ConvertCoins acts as a popup over a screen,
        /// Floater as an overlay, and Alert and DefaultBackButton get the alert and back-button
        /// behavior the tests use.
        /// </summary>
        private readonly WindowID convertCoins = NewID("ConvertCoins");
        private readonly WindowID floater = NewID("Floater");
        private readonly WindowID alert = NewID("Alert");
        private readonly WindowID backButton = NewID("DefaultBackButton");
        /// <summary>
        /// The manager under test; its windows are reached through their IDs' Window.
        /// </summary>
        private readonly WindowTestManager manager;

        public WindowSystemTests()
        {
            EngineLoop.Reset();
            // Leaves no service from an earlier test in the process registered.
            ServiceLocator.Instance.RemoveAll();
            WindowTestManager.TestIDs = new[] { mainRoom, dinnerRoom, convertCoins, floater, alert, backButton };
            manager = new GameObject("Windows").AddComponent<WindowTestManager>();
        }

        private static WindowID NewID(string name)
        {
            WindowID id = ScriptableObject.CreateInstance<WindowID>();
            id.name = name;
            return id;
        }

        /// <summary>
        /// Adds a recorder as a child of the given window so the window's callbacks reach it and
        /// GetComponentInChildren finds it.
        /// </summary>
        private WindowStepRecorder Recorder(WindowID id)
        {
            var child = new GameObject("Recorder");
            child.transform.SetParent(manager.GetWindow(id).transform, false);
            return child.AddComponent<WindowStepRecorder>();
        }

        [Fact]
        public void OpeningAScreenHidesTheLastOneAndTellsBothHierarchies()
        {
            WindowStepRecorder main = Recorder(mainRoom);
            WindowStepRecorder dinner = Recorder(dinnerRoom);
            // The service's listeners (the onboarding starting a window's tutorial) hear first.
            manager.OnShowWindowEvent += window => window.GetComponentInChildren<WindowStepRecorder>().Steps.Add("event");

            // The main room gets the whole sequence, then loses focus and hides when the second
            // screen opens; its object ends inactive.
            mainRoom.Window.Open();
            dinnerRoom.Window.Open();

            Assert.Equal(WindowState.Shown, dinnerRoom.Window.State);
            Assert.Same(dinnerRoom.Window, manager.FocussedWindow);
            // The manager's show event comes before any of the window's own callbacks.
            Assert.Equal(new[] { "event", "show", "shown", "focus", "unfocus", "hide", "hidden" }, main.Steps);
            Assert.Equal(new[] { "event", "show", "shown", "focus" }, dinner.Steps);
            Assert.Equal(WindowState.Hidden, mainRoom.Window.State);
            Assert.False(mainRoom.Window.gameObject.activeSelf);
        }

        [Fact]
        public void BackClosesThePopupThenReturnsToThePreviousScreen()
        {
            mainRoom.Window.Open();
            dinnerRoom.Window.Open();
            // A popup opens over the screen without hiding it, and takes the focus.
            convertCoins.Window.Open();
            Assert.Equal(WindowState.Shown, dinnerRoom.Window.State);
            Assert.Same(convertCoins.Window, manager.FocussedWindow);

            // Back first closes the popup, then moves from the second screen to the first.
            Assert.Same(dinnerRoom.Window, manager.NavigateBack());
            Assert.Equal(WindowState.Hidden, convertCoins.Window.State);

            Assert.Same(mainRoom.Window, manager.NavigateBack());
            Assert.Equal(WindowState.Shown, mainRoom.Window.State);
            Assert.Equal(WindowState.Hidden, dinnerRoom.Window.State);

            // Nothing before the first screen: it stays.
            Assert.Same(mainRoom.Window, manager.NavigateBack());
            Assert.Equal(WindowState.Shown, mainRoom.Window.State);
        }

        [Fact]
        public void OnScreenBackButtonGoesBackWhileTheDeviceBackButtonIsNotAllowed()
        {
            mainRoom.Window.Open();
            dinnerRoom.Window.Open();
            backButton.Window.Open();
            // With the device back button disabled, BackButtonPressed leaves the focus where it
            // is, while a tap on the on-screen button still goes back.
            manager.SetAllowBackButton(false);

            manager.BackButtonPressed();
            Assert.Same(dinnerRoom.Window, manager.FocussedWindow);

            Transform button = DefaultBackButton.Instance.GetButtonTransform();
            Assert.True(PointerInput.Tap(button.GetComponent<GenericButtonSubprefab>().Instance.gameObject));
            Assert.Same(mainRoom.Window, manager.FocussedWindow);
        }

        [Fact]
        public void CloseWithOpenPreviousGoesBackInHistory()
        {
            mainRoom.Window.Open();
            dinnerRoom.Window.Open();

            // Closing with true opens the window before it in the history, so the closed one
            // becomes the previous focus and only the main room stays open.
            dinnerRoom.Window.Close(true);

            Assert.Same(mainRoom.Window, manager.FocussedWindow);
            Assert.Same(dinnerRoom.Window, manager.PreviousFocussedWindow);
            Assert.Equal(new[] { mainRoom.Window }, manager.OpenWindows.ToArray());
        }

        [Fact]
        public void BackFromTheLevelMapReturnsToTamatownThatItsSceneSwitchClosed()
        {
            // The town's scene switch to the level map closes the town window, yet back from the
            // map still returns to it.
            TestServices.BootReturningPlayer();

            CareTutorialsTests.Play("seconds 5", "tap TamagotchiWindowManager/MainButtons/TamatownButton", "seconds 5",
                "tap TamagotchiWindowManager/ExperienceMeter", "seconds 5", "tap TamagotchiWindowManager/DefaultBackButton/button/GenericButton", "seconds 5");

            Assert.Same(WindowID.NavigationWindowIDs.Tamatown.Window, Services.WindowService.FocussedWindow);
        }

        /// <summary>A grown-up pet's finished career sent off from the park: the ceremony, its photo and album page, the new egg.</summary>
        private static void SendOffToTheNewEgg()
        {
            // Boots by day and marks the career finished, so the park offers the send-off.
            TestServices.BootReturningPlayer(() => PlayerData.Instance.SetIsDay(true));
            ((CareerPathData)TestServices.Careers).CheatCompletion();

            // The reward window's continue button, tapped at several points of the ceremony.
            const string Reward = "tap TamagotchiWindowManager/Reward/continueButton/GenericButton";
            CareTutorialsTests.Play("seconds 5", "tap TamagotchiWindowManager/MainButtons/TamatownButton", "seconds 6", "tap Tamatown/Park", "seconds 4",
                "tap TamagotchiWindowManager/Careers/sendButton/GenericButton", "seconds 6");
            // The ceremony shows none of the town's buttons to leave it by.
            Assert.False(WindowID.DefaultBackButton.Window.IsOpen);
            CareTutorialsTests.Play(Reward, "seconds 4", Reward, "seconds 4",
                "tap TamagotchiWindowManager/TakePhoto/takePhotoButton/GenericButton", "seconds 2",
                "tap TamagotchiWindowManager/NewPhoto/continueButtonSubPrefab/GenericButton", "seconds 3", Reward, "seconds 4");
            Assert.Same(WindowID.EggOpening.Window, Services.WindowService.FocussedWindow);
        }

        [Fact]
        public void TheEggHatchedAfterTheCareerSendOffIsInTheMainRoomAndBackDoesNotReopenTheSendOff()
        {
            SendOffToTheNewEgg();
            // Eight taps on the pet, half a second apart, then ten seconds, end in the main room.
            for (int i = 0; i < 8; i++)
                CareTutorialsTests.Play("tap TamagotchiPosition/ActiveTamagotchiVisual", "seconds 0.5");
            CareTutorialsTests.Play("seconds 10");
            Assert.Same(WindowID.RoomWindowIDs.MainRoom.Window, Services.WindowService.FocussedWindow);
            // Not through the town that the pet was sent off from: its scene is not loaded again.
            Assert.False(EnvironmentScene.Tamatown.Scene.isLoaded);

            // Back from the main room stays there, since the send-off windows are not in the way
            // back.
            Services.WindowService.NavigateBack();
            CareTutorialsTests.Play("seconds 5");
            Assert.Same(WindowID.RoomWindowIDs.MainRoom.Window, Services.WindowService.FocussedWindow);
        }

        [Fact]
        public void BackOnTheEggAfterTheCareerSendOffReturnsToTheTownNotToTheCeremonyOrItsAlbumPage()
        {
            SendOffToTheNewEgg();
            // The egg shows no back button; the window manager's back still goes by the history.
            Assert.False(WindowID.DefaultBackButton.Window.IsOpen);
            // Back from the egg skips the ceremony and its album page and returns to the town.
            Services.WindowService.NavigateBack();
            CareTutorialsTests.Play("seconds 8");
            Assert.Same(WindowID.NavigationWindowIDs.Tamatown.Window, Services.WindowService.FocussedWindow);
        }

        [Fact]
        public void NavigationFilterRefusesScreensAndPopupsButNotOverlays()
        {
            mainRoom.Window.Open();
            // From here only the second screen may be opened.
            manager.SetNavigationFilter(new OnlyWindowFilter { Allowed = dinnerRoom });

            convertCoins.Window.Open();
            floater.Window.Open();
            // The refused popup never leaves its initial state, while the overlay opens anyway and
            // the focus stays on the main room.
            Assert.Equal(WindowState.Initial, convertCoins.Window.State);
            Assert.Equal(WindowState.Shown, floater.Window.State);
            Assert.Same(mainRoom.Window, manager.FocussedWindow);

            dinnerRoom.Window.Open();
            Assert.Same(dinnerRoom.Window, manager.FocussedWindow);

            // Going back would open the main room, which the filter refuses.
            manager.NavigateBack();
            Assert.Same(dinnerRoom.Window, manager.FocussedWindow);

            // Removing the filter lets the same back reach the main room.
            manager.SetNavigationFilter(null);
            manager.NavigateBack();
            Assert.Same(mainRoom.Window, manager.FocussedWindow);
        }

        [Fact]
        public void AlertShowsTheMessageAndRunsTheChosenActionOnceHidden()
        {
            mainRoom.Window.Open();
            string result = null;

            // A question with two actions; the alert takes the focus over the main room.
            AlertWindow.Instance.ShowQuestion("Title", "Sure?", () => result = "confirm", () => result = "cancel");

            Assert.Equal(WindowState.Shown, alert.Window.State);
            Assert.Same(alert.Window, manager.FocussedWindow);
            Assert.Contains(alert.Window.GetComponentsInChildren<StyledText>(), t => t.Text == "Sure?");

            IconGenericButtonSubPrefab confirm = alert.Window.GetComponentsInChildren<IconGenericButtonSubPrefab>()
                .Single(b => b.name == "confirmButtonSubPrefab");
            Assert.True(PointerInput.Tap(confirm.Instance.gameObject));

            // The chosen action has run and the alert has hidden, handing the focus back to the
            // main room.
            Assert.Equal("confirm", result);
            Assert.Equal(WindowState.Hidden, alert.Window.State);
            Assert.Same(mainRoom.Window, manager.FocussedWindow);

            // The device's back button answers a question with cancel.
            AlertWindow.Instance.ShowQuestion("Title", "Again?", () => result = "confirm", () => result = "back");
            manager.BackButtonPressed();
            Assert.Equal("back", result);
            Assert.Equal(WindowState.Hidden, alert.Window.State);
        }

        [Fact]
        public void AlertOpenedAgainByItsActionKeepsTheNewAction()
        {
            string result = null;
            // Confirming the first question opens a message from inside its action; that message's
            // own action sets the result.
            AlertWindow.Instance.ShowQuestion("Error", "Retry?", () => AlertWindow.Instance.ShowMessage("Done", "Ok", () => result = "second"));
            IconGenericButtonSubPrefab confirm = alert.Window.GetComponentsInChildren<IconGenericButtonSubPrefab>()
                .Single(b => b.name == "confirmButtonSubPrefab");

            // After the first tap the alert is shown again, now for the message, and the second
            // tap runs the new action, not the first.
            PointerInput.Tap(confirm.Instance.gameObject);
            Assert.Equal(WindowState.Shown, alert.Window.State);
            PointerInput.Tap(confirm.Instance.gameObject);

            Assert.Equal("second", result);
        }

        /// <summary>
        /// Reads a private instance field by name; a name with no such field makes GetField return
        /// null, and the call then throws.
        /// </summary>
        private static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        [Fact]
        public void APrefabFileNamesItsOwnObjectsAndKeepsTheFieldsItLeavesEmpty()
        {
            // The shipped album moment window: "#Moment" is its child; the moment view there belongs to no album page.
            GameObject prefab = Resources.Load<GameObject>("Windows/AlbumMoment");
            // The window and the moment view both come from the loaded prefab, not from an
            // instance.
            AlbumMomentWindow window = prefab.GetComponent<AlbumMomentWindow>();
            AlbumMemorableMomentGUI moment = prefab.transform.Find("Moment").GetComponent<AlbumMemorableMomentGUI>();

            // The window's field points at the prefab's own child, and the moment's field left
            // empty in the file stays null.
            Assert.Same(moment, Field(window, "memorableMomentGUI"));
            Assert.Null(Field(moment, "albumMemorableMomentGUIs"));
            Assert.Empty(prefab.GetComponentsInChildren<AlbumMemorableMomentGUIs>(true));
            // A field the file leaves out gets its placeholder.
            Assert.NotNull(Field(window, "memorableMomentTitleStyledText"));
        }
    }
}
