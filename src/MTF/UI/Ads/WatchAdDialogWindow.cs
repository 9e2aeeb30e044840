/*
 * Singleton dialog that offers a rewarded video and reports to one close callback whether it was
 * watched to reward. Show stores the placement, texts and callbacks and opens the window, or calls
 * back false at once when no ad can show; the show-ad button fires the optional before-ad
 * callback, then requests the ad, and every ending path goes through Close, which reports true
 * only for Rewarded. Two presets wrap Show: continuing a minigame and refilling sleepiness.
 */
using System;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Ads;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Audio;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.Notifications;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Ads
{
    public class WatchAdDialogWindow : SingletonWindow<WatchAdDialogWindow>, IOnWindowBackPressed
    {
        [SerializeField]
        private IconGenericButtonSubPrefab closeButton = null;
        [SerializeField]
        private IconGenericButtonSubPrefab showAdButton = null;
        [SerializeField]
        private StyledText titleText = null;
        [SerializeField]
        private StyledText messageText = null;
        
        /// <summary>
        /// closeCallback belongs to one opening and is cleared by Close before it is invoked;
        /// beforeShowAdCallback is simply replaced on the next successful Show.
        /// </summary>
        private Action beforeShowAdCallback;
        private Action<bool> closeCallback;
        
        private RewardedVideoPlacementID placementID;

        public void Show(string title, string message, RewardedVideoPlacementID placementID, Action<bool> closeCallback, Action beforeShowAdCallback = null)
        {
            // A leftover callback means a previous opening never reached Close; it is dropped with
            // a warning and never invoked.
            if (this.closeCallback != null)
            {
                Debug.LogWarning("this.closeCallback is already set. Clearing", this);
                this.closeCallback = null;    
            }
            
            this.placementID = placementID;

            titleText.Text = title;
            messageText.Text = message;

            // Texts and placement are already assigned, but on this path the window stays closed
            // and the new callbacks are not stored.
            if (!Services.AdsService.RewardedVideos.CanShowAd(placementID))
            {
                closeCallback(false); //Close immediately
                return;
            }

            this.beforeShowAdCallback = beforeShowAdCallback;
            this.closeCallback = closeCallback;

            Window.Open();
        }

        /// <summary>
        /// Both presets use the default placement; the continue preset reads it from here.
        /// </summary>
        public RewardedVideoPlacementID ContinuePlacementID => RewardedVideoPlacementID.DefaultRewardedVideo;

        public bool CanShowContinueAd => Services.AdsService.RewardedVideos.CanShowAd(ContinuePlacementID);

        /// <param name="onContinueCallback">False if the games should end! , true if continue with rewarded ad</param>
        public void ShowContinueGame(Action<bool> onContinueCallback)
        {
            Show
            (
                LocalizationKeys.MinigameContinuePopupContinue.Localized,
                LocalizationKeys.MinigameContinuePopupMessage.Localized,
                ContinuePlacementID,
                onContinueCallback, OnContinueClicked
            );
        }

        /// <summary>
        /// Passed as the before-ad callback, so the analytics event is sent only when the player
        /// actually asks for the ad.
        /// </summary>
        private static void OnContinueClicked()
        {
            Services.AnalyticsService.SendUiInteractionEvent("continue");
        }

        /// <param name="onContinueCallback">True: ad watched and sleepiness refilled, False: no ad watched</param>
        public void ShowRefillSleepinessForGame(Action<bool> onContinueCallback)
        {
            Show
            (
                LocalizationKeys.ArcadeRefillEnergyDialogTitle.Localized,
                LocalizationKeys.ArcadeRefillEnergyDialogMessage.FormatLocalized(ActiveTamagotchi.Instance.TamagotchiID.DisplayName),
                RewardedVideoPlacementID.DefaultRewardedVideo,
                (success) =>
                {
                    if (success)
                    {
                        var refillLevel = GeneralSheet.Minigames.SleepinessAdRefillLevel;
                        // The stat is only raised, never lowered: with a refill level of 80, a
                        // value of 30 becomes 80 while 90 stays 90.
                        if (StatType.Sleepiness.Value < refillLevel)
                        {
                            StatType.Sleepiness.SetValue(refillLevel);
                        }
                    }

                    // The caller is told the outcome whether or not the stat needed changing.
                    onContinueCallback(success);
                }
            );
        }

        protected override void OnWindowInitialized()
        {
            closeButton.OnClickEvent += OnCloseClicked;
            showAdButton.OnClickEvent += OnShowAdClicked;
        }
        
        private void OnShowAdClicked()
        {
            beforeShowAdCallback.Dispatch();

            Services.AdsService.RewardedVideos.ShowAd(placementID, OnAdFinished);
        }

        private void OnAdFinished(ShowAdResult adResult)
        {
            // An error and a player-closed ad both count as not rewarded.
            switch (adResult)
            {
                case ShowAdResult.Error:
                    Close(false);
                    break;
                case ShowAdResult.Closed:
                    Close(false);
                    break;
                case ShowAdResult.Rewarded:
                    Close(true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(adResult), adResult, null);
            }
        }
        
        private void OnCloseClicked()
        {
            Close(false);
        }
        
        private void Close(bool rewarded = false)
        {
            //The order is important as the close callback can/will reopen this window
            var callback = closeCallback;
            // Cleared before the call so that a reopen from inside the callback can set a fresh
            // callback without triggering the warning in Show.
            closeCallback = null;

            Window.Close();
            callback(rewarded);
        }
        
        /// <summary>
        /// Back press is treated like the close button, reporting false.
        /// </summary>
        void IOnWindowBackPressed.OnWindowBackPressed()
        {
            Close();
        }
    }
}
