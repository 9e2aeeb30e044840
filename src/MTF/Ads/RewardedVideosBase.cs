using System;

namespace Pelsara.MTF.Ads
{
    /// <summary>
    /// Rewarded videos: whether one can play for a placement, and playing it with exactly one
    /// answer to the caller (Rewarded, Closed or Error).
    /// </summary>
    public abstract class RewardedVideosBase : AdsComponent
    {
        public event Action<bool> OnAdAvailabilityChangedEvent;

        public abstract bool IsAdAvailable { get; }

        public abstract bool CanShowAd(RewardedVideoPlacementID placementID);

        public abstract void ShowAd(RewardedVideoPlacementID placementID, Action<ShowAdResult> onFinishedCallback);

        protected void DispatchOnAdAvailabilityChangedEvent(bool isAvailable)
        {
            OnAdAvailabilityChangedEvent?.Invoke(isAvailable);
        }
    }
}
