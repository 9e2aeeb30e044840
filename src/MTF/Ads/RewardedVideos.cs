/*
 * Turns the ironSource rewarded-video events into a single result per ShowAd call. ShowAd stores
 * the caller's callback and clears the rewarded flag, OnAdRewarded sets the flag, and OnAdClosed
 * or OnAdShowFailed hand the outcome to Finish. The stored callback also marks an ad as playing,
 * and Initialize must subscribe the events before any ShowAd.
 */
using System;
using Pelsara.Framework.TweakPanel;
using UnityEngine;

namespace Pelsara.MTF.Ads
{
    /// <summary>
    /// Rewarded videos played through ironSource. A shown ad ends in Rewarded when the SDK granted
    /// the reward before it closed, in Closed when the player closed it early, and in Error when it
    /// could not be shown.
    /// </summary>
    public class RewardedVideos : RewardedVideosBase
    {
        private const string AD_ID = "rewarded_video";

        [TweakableField] protected string status = string.Empty;
        /// <summary>
        /// Non-null only while an ad is showing; Finish clears it.
        /// </summary>
        private Action<ShowAdResult> onFinishedCallback;
        /// <summary>
        /// The rewarded event must arrive before the close event: rewarded then closed gives
        /// Rewarded, closed alone gives Closed.
        /// </summary>
        private bool rewarded;

        public override bool IsAdAvailable => IronSource.Agent.isRewardedVideoAvailable();

        public override void Initialize(AdsService adsService)
        {
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += OnAvailabilityChanged;
            IronSourceEvents.onRewardedVideoAdRewardedEvent += OnAdRewarded;
            IronSourceEvents.onRewardedVideoAdClosedEvent += OnAdClosed;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent += OnAdShowFailed;
        }

        public override void AfterInitialized()
        {
        }

        public override void Release()
        {
            IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= OnAvailabilityChanged;
            IronSourceEvents.onRewardedVideoAdRewardedEvent -= OnAdRewarded;
            IronSourceEvents.onRewardedVideoAdClosedEvent -= OnAdClosed;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent -= OnAdShowFailed;
        }

        public override bool CanShowAd(RewardedVideoPlacementID placementID)
        {
            // The placement is ignored; any placement can show whenever the SDK has a video.
            return IsAdAvailable;
        }

        public override void ShowAd(RewardedVideoPlacementID placementID, Action<ShowAdResult> onFinishedCallback)
        {
            // Only one ad plays at a time; a second request while one plays is refused.
            if (this.onFinishedCallback != null || !CanShowAd(placementID))
            {
                status = "No ad available for " + placementID;
                // The refused caller gets Error at once, while the ad already playing keeps its
                // own callback.
                onFinishedCallback(ShowAdResult.Error);
                return;
            }

            this.onFinishedCallback = onFinishedCallback;
            rewarded = false;
            status = "Showing " + placementID;
            IronSource.Agent.showRewardedVideo(placementID.ToString());
        }

        private void OnAvailabilityChanged(bool isAvailable)
        {
            status = isAvailable ? "Ad available" : "No ad available";
            DispatchOnAdAvailabilityChangedEvent(isAvailable);
        }

        private void OnAdRewarded(IronSourcePlacement placement)
        {
            rewarded = true;
        }

        private void OnAdClosed()
        {
            status = rewarded ? "Ad rewarded" : "Ad closed";
            // Every closed ad, rewarded or not, sends the show event under the fixed AD_ID.
            SendAdShowEvent(AD_ID);
            Finish(rewarded ? ShowAdResult.Rewarded : ShowAdResult.Closed);
        }

        private void OnAdShowFailed(IronSourceError error)
        {
            Debug.LogWarning("Rewarded video failed to show - " + error);
            status = "Ad show failed: " + error;
            Finish(ShowAdResult.Error);
        }

        private void Finish(ShowAdResult result)
        {
            // The field is cleared before the call, so a callback that calls ShowAd again is not
            // refused, and a later SDK event finds null and does nothing.
            var callback = onFinishedCallback;
            onFinishedCallback = null;
            callback?.Invoke(result);
        }
    }
}
