// Stand-in for the ironSource SDK's static callback events (global namespace); only the failures are ever raised.
using System;

public static class IronSourceEvents
{
    public static event Action onBannerAdLoadedEvent;
    public static event Action<IronSourceError> onBannerAdLoadFailedEvent;
    public static event Action onBannerAdClickedEvent;
    public static event Action onBannerAdScreenPresentedEvent;
    public static event Action onBannerAdScreenDismissedEvent;
    public static event Action onBannerAdLeftApplicationEvent;

    /// <summary>
    /// Never raised, so no rewarded video becomes available; the SDK raises it as ads load.
    /// </summary>
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static event Action onRewardedVideoAdClosedEvent;

    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClosedEvent;

    internal static void RaiseBannerAdLoadFailed(IronSourceError error) => onBannerAdLoadFailedEvent?.Invoke(error);

    internal static void RaiseRewardedVideoAdShowFailed(IronSourceError error) => onRewardedVideoAdShowFailedEvent?.Invoke(error);

    internal static void RaiseInterstitialAdLoadFailed(IronSourceError error) => onInterstitialAdLoadFailedEvent?.Invoke(error);

    internal static void RaiseInterstitialAdShowFailed(IronSourceError error) => onInterstitialAdShowFailedEvent?.Invoke(error);
}
