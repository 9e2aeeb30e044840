// Stand-in for the ironSource ads SDK agent (global namespace): no ad is ever available; loads and shows fail.
using UnityEngine;

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();

    public static string pluginVersion() => "stand-in";

    public static string unityVersion() => "stand-in";

    public void init(string appKey)
    {
    }

    public void validateIntegration()
    {
    }

    public void onApplicationPause(bool paused)
    {
    }

    public string getAdvertiserId() => "";

    // No fill: the load fails on the next frame, as the SDK reports it.
    public void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position) =>
        SdkNextFrame.Run(() => IronSourceEvents.RaiseBannerAdLoadFailed(IronSourceError.NoFill));

    public void destroyBanner()
    {
    }

    public bool isRewardedVideoAvailable() => false;

    public void showRewardedVideo(string placementName) =>
        SdkNextFrame.Run(() => IronSourceEvents.RaiseRewardedVideoAdShowFailed(IronSourceError.NoFill));

    public void loadInterstitial() =>
        SdkNextFrame.Run(() => IronSourceEvents.RaiseInterstitialAdLoadFailed(IronSourceError.NoFill));

    public bool isInterstitialReady() => false;

    public void showInterstitial(string placementName) =>
        SdkNextFrame.Run(() => IronSourceEvents.RaiseInterstitialAdShowFailed(IronSourceError.NoFill));
}
