/*
 * Loads one interstitial through the ironSource SDK and records its progress in a status string
 * shown on the tweak panel. Initialize subscribes to the SDK's ready and load-failed events,
 * AfterInitialized starts the load, and Release unsubscribes, so Initialize must run before the
 * load starts.
 */
using Pelsara.Framework.TweakPanel;
using UnityEngine;

namespace Pelsara.MTF.Ads
{
    /// <summary>
    /// Interstitials through ironSource: one is loaded once the SDK has started, when the player
    /// may see them.
    /// </summary>
    public class Interstitials : InterstitialsBase
    {
        [TweakableField] protected string status = string.Empty;
        private AdsService adsService;

        public override void Initialize(AdsService adsService)
        {
            this.adsService = adsService;
            IronSourceEvents.onInterstitialAdReadyEvent += OnAdReady;
            IronSourceEvents.onInterstitialAdLoadFailedEvent += OnAdLoadFailed;
        }

        public override void AfterInitialized()
        {
            // Players barred from banners and interstitials get no load, so status stays empty.
            if (!adsService.CanShowBannerOrInterstitial)
                return;

            status = "Loading interstitial";
            IronSource.Agent.loadInterstitial();
        }

        public override void Release()
        {
            IronSourceEvents.onInterstitialAdReadyEvent -= OnAdReady;
            IronSourceEvents.onInterstitialAdLoadFailedEvent -= OnAdLoadFailed;
        }

        private void OnAdReady()
        {
            status = "Interstitial ready";
        }

        private void OnAdLoadFailed(IronSourceError error)
        {
            Debug.LogWarning("Interstitial failed to load - " + error);
            // No load is retried in this class; status keeps the error text.
            status = "Interstitial load failed: " + error;
        }
    }
}
