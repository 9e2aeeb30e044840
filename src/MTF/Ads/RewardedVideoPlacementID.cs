namespace Pelsara.MTF.Ads
{
    /// <summary>
    /// The rewarded video placements; the member name is the placement name given to the ads SDK.
    /// DefaultRewardedVideo is the 0 value, so a placement field that was never set uses it.
    /// </summary>
    public enum RewardedVideoPlacementID
    {
        DefaultRewardedVideo
    }
}
