using System;
using System.Collections;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Environments;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.UI.DefaultWindows;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.WindowManager
{
    /// <summary>
    /// The game's window service. It places each window on a layer by its ID's name, lets the
    /// installed navigation filter (a running tutorial) refuse screens and popups but never
    /// overlays, and before a window shows it loads what the window asks for and switches to the
    /// window's environment, behind the loading overlay.
    /// </summary>
    public class TamagotchiWindowManager : Pelsara.Framework.UserInterface.WindowManager
    {
        [SerializeField]
        private string[] overlayWindows =
        {
            "MainButtons", "Currency", "ExperienceMeter", "DefaultBackButton", "PhotoAlbumButton", "EvolutionButton",
            "Floater", "FullScreenFade", "ThinkingBubbleOverlay", "SpeechBubbleOverlay", "SpeechDialogOverlay",
            "HandOverlay", "WaitForTap", "TamatownOverlay"
        };

        [SerializeField]
        private string[] popupWindows =
        {
            "Alert", "WatchAdDialog", "Reward", "AdRewards", "LevelNodePopup", "TamagotchiInfo",
            "ConvertCoins", "ManualItemUnlock", "MatchThreeHelp", "Settings", "Credits", "ReplacePhoto",
            "AlbumMoment", "Leaderboard"
        };

        [SerializeField]
        private LoadingOverlay loadingOverlay;

        private INavigationFilter navigationFilter;

        /// <summary>
        /// A tap on the default back button is a back press, also while the device's back button
        /// is not allowed (tutorials point at it then).
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            if (DefaultBackButton.Instance != null)
            {
                DefaultBackButton.Instance.GetButtonTransform().GetComponent<GenericButtonSubprefab>().OnClickEvent += Back;
            }
        }

        /// <summary>
        /// Null removes the filter.
        /// </summary>
        public void SetNavigationFilter(INavigationFilter filter)
        {
            navigationFilter = filter;
        }

        protected override WindowLayer GetLayer(WindowID windowId)
        {
            if (windowId.DefaultWindowLayer != null)
            {
                return windowId.DefaultWindowLayer;
            }
            if (Array.IndexOf(overlayWindows, windowId.Name) >= 0)
            {
                return WindowLayer.Overlay;
            }
            if (Array.IndexOf(popupWindows, windowId.Name) >= 0)
            {
                return WindowLayer.Popup;
            }
            return WindowLayer.Default;
        }

        protected override bool CanNavigateTo(Window window)
        {
            return window.Layer == WindowLayer.Overlay || navigationFilter == null || navigationFilter.CanPerformNavigation(window.ID);
        }

        protected override IEnumerator PrepareWindowEnumerator(Window window)
        {
            GameState.LoadingWindow.Activate(window);

            LoadBatch loadBatch = new LoadBatch();
            window.Broadcast<IOnWindowGetLoadables>(c => c.OnGetLoadables(loadBatch));
            loadBatch.Load();
            window.Broadcast<IOnWindowLoaded>(c => c.OnWindowLoaded());

            EnvironmentScene environment = window.ID.Environment;
            if (environment != null && !environment.IsActive)
            {
                Events.Core.Loading.OnLoadingStarted.Dispatch();
                loadingOverlay.Show();
                yield return Services.EnvironmentService.WaitForEnvironment(environment);
                loadingOverlay.Hide();
                Events.Core.Loading.OnLoadingFinished.Dispatch();
            }

            GameState.LoadingWindow.Deactivate(window);
        }
    }
}
