/*
 * Drives banners through the IronSource SDK. It wires the SDK's banner callbacks to the shared
 * handlers, requests a standard banner at the top of the screen, and destroys the banner on
 * removal.
 */
using UnityEngine;

namespace Pelsara.MTF.Ads
{
    public class Banners : BannersBase
    {
        protected override void RegisterForEvents()
        {
            IronSourceEvents.onBannerAdClickedEvent += OnAdClicked;
            IronSourceEvents.onBannerAdLeftApplicationEvent += OnAdLeftApplication;
            IronSourceEvents.onBannerAdLoadedEvent += OnAdLoaded;
            IronSourceEvents.onBannerAdLoadFailedEvent += OnAdLoadFailed;
            IronSourceEvents.onBannerAdScreenDismissedEvent += OnAdScreenDismissed;
            IronSourceEvents.onBannerAdScreenPresentedEvent += OnAdScreenPresented;
        }

        protected override float GetBannerHeight()
        {
            // Height scales with the screen: at 1920 pixels tall this returns about 152 pixels.
            return 0.079166666f * Screen.height;
        }

        public override void ShowBanner()
        {
            // The result arrives asynchronously through onBannerAdLoadedEvent or
            // onBannerAdLoadFailedEvent, registered above.
            IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.TOP);
        }

        protected override void RemoveBannerInternal()
        {
            IronSource.Agent.destroyBanner();
        }
    }
}
