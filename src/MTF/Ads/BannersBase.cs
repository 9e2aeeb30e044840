/*
 * Holds the banner logic shared by every platform. Initialize hooks the platform callbacks and,
 * once the window service is ready, subscribes to window show and focus changes. Each
 * default-layer window then decides whether a banner is allowed, and the banner is loaded or
 * removed to match. isVisible follows the load callbacks and removals, while canBeVisible
 * remembers the latest window decision so a load that finishes late can be removed. Failed loads
 * are retried after a fixed delay.
 */
using Pelsara.Framework;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.Ads
{
    public abstract class BannersBase : AdsComponent
    {
        /// <summary>
        /// Delay in seconds before ShowBanner is called again after a failed load.
        /// </summary>
        private const float RELOAD_AFTER_ERROR_DURATION = 60f;

        /// <summary>
        /// Overwritten by each callback with a description of the latest banner event.
        /// </summary>
        [TweakableField] protected string status = string.Empty;
        private bool isVisible;
        /// <summary>
        /// Set by the latest window decision and read when a load completes.
        /// </summary>
        private bool canBeVisible;
        private AdsService adsService;

        protected abstract float GetBannerHeight();
        public abstract void ShowBanner();
        protected abstract void RemoveBannerInternal();
        protected abstract void RegisterForEvents();

        public override void Initialize(AdsService adsService)
        {
            RegisterForEvents();

            this.adsService = adsService;

            // Subscription waits until the window service instance reaches the Ready state.
            Services.References.WindowService.WaitForInstance(instance =>
            {
                instance.OnShowWindowEvent += OnShowWindow;
                instance.OnFocusWindowChangedEvent += OnFocusWindowChanged;
            }, ServiceInstanceState.Ready);
        }

        private void OnFocusWindowChanged(Window fromWindow, Window toWindow)
        {
            if (toWindow == null)
                return;

            UpdateBannerVisibilityInWindow(toWindow);
        }
        
        private void OnShowWindow(Window window)
        {
            UpdateBannerVisibilityInWindow(window);
        }

        private void UpdateBannerVisibilityInWindow(Window window)
        {
            if (window == null)
                return;

            // Windows on other layers leave the banner state unchanged.
            if (window.Layer != WindowLayer.Default)
                return;

            // Both the window and the ads service must allow it; otherwise the banner is removed.
            if (window.ID.CanShowBannerInWindow && adsService.CanShowBannerOrInterstitial)
            {
                canBeVisible = true;

                // A banner already shown is not loaded again.
                if (isVisible)
                    return;

                ShowBanner();
            }
            else
            {
                canBeVisible = false;
                RemoveBanner();
            }
        }

        public override void AfterInitialized()
        {
        }

        public override void Release()
        {
            // If the window service is gone there is nothing to unsubscribe from.
            if (!Services.References.WindowService.Exists)
                return;

            Services.WindowService.OnShowWindowEvent -= OnShowWindow;
            Services.WindowService.OnFocusWindowChangedEvent -= OnFocusWindowChanged;
        }

        public float BannerHeight => GetBannerHeight();

        public bool IsVisible => isVisible;

        [TweakAction]
        void TestLoadAd()
        {
            status = "Loading banner";
            ShowBanner();
        }

        [TweakAction]
        public void RemoveBanner()
        {
            isVisible = false;
            RemoveBannerInternal();
        }

        protected void OnAdClicked()
        {
            Debug.Log("OnAdClicked");
            status = "Ad clicked";
            SendAdClickEvent("banner");
        }

        protected void OnAdLeftApplication()
        {
            Debug.Log("OnAdLeftApplication");
            status = "Ad left application";
        }

        protected void OnAdLoaded()
        {
            Debug.Log("OnAdLoaded");
            status = "Ad loaded";
            // Set before the check so that RemoveBanner below clears it again.
            isVisible = true;

            // A load that finishes after the current window disallowed banners is removed at once
            // and sends no show event.
            if (!canBeVisible)
                RemoveBanner();
            else
                SendAdShowEvent("banner");
        }

        protected void OnAdLoadFailed(IronSourceError error)
        {
            Debug.LogWarning("OnAdLoadFailed - " + error);
            status = "Ad load failed: " + error;
            isVisible = false;
            // The retry calls ShowBanner without checking canBeVisible; OnAdLoaded then removes
            // the banner if it is not allowed.
            Routine.WaitForSeconds(RELOAD_AFTER_ERROR_DURATION, ShowBanner);
        }

        protected void OnAdScreenDismissed()
        {
            Debug.Log("OnAdScreenDismissed");
            status = "Ad closed";
        }

        protected void OnAdScreenPresented()
        {
            Debug.Log("OnAdScreenPresented");
            status = "Ad screen presented";
        }
    }
}
