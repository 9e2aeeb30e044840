/*
 * Runs a rewarded video for a placement and turns its outcome into one final result for the
 * caller. With no network, or when the ad reports an error, an error alert is shown first and the
 * callback receives Error after it closes; a closed ad passes straight through; a rewarded ad
 * picks a random reward, shows it, and reports Rewarded once the reward window finishes.
 */
using System;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.Localizations;
using Pelsara.MTF.Ads;
using Pelsara.MTF.General;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Alert;
using Pelsara.MTF.UI.Rewards;
using UnityEngine;

namespace Pelsara.MTF.UI.AdRewards
{
    public static class AdRewardsUtility
    {
        public static void WatchAdRewardVideo(RewardedVideoPlacementID placementID, Action<ShowAdResult> callback)
        {
            // The reachability check happens before the ads service is asked at all.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AlertWindow.Instance.ShowError(LocalizationKeys.AdsNoConnectionError, () =>
                {
                    callback(ShowAdResult.Error);
                });
                return;
            }

            Services.AdsService.RewardedVideos.ShowAd(placementID, CreateOnFinishedCallback(callback));
        }

        private static Action<ShowAdResult> CreateOnFinishedCallback(Action<ShowAdResult> callback)
        {
            return (result) =>
            {
                switch (result)
                {
                    case ShowAdResult.Error:
                        AlertWindow.Instance.ShowError(LocalizationKeys.AdsErrorShowingAd.Localized, () =>
                        {
                            callback(ShowAdResult.Error);
                        });
                        break;
                    case ShowAdResult.Closed:
                        callback(ShowAdResult.Closed);
                        break;
                    case ShowAdResult.Rewarded:
                        OnAdRewarded(callback);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(result), result, null);
                }
            };
        }

        private static void OnAdRewarded(Action<ShowAdResult> callback)
        {
            AdRewardRecord reward = AdRewardsSheet.Instance.Random();
            // The reward's icon is loaded synchronously so the reward window has it when it opens.
            reward.GUITexture.LoadInstantly();

            // ObtainReward is handed to the reward window rather than called here, so when it runs
            // is up to that window.
            RewardWindow.Instance.Show(reward.GUITexture, LocalizationKeys.AdsReward.Localized, reward.Description, reward.ObtainReward, () =>
            {
                callback(ShowAdResult.Rewarded);
            });
        }
    }
}
