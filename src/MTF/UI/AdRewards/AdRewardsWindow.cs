/*
 * Window behind the rewarded-ad offer: its button starts the video through AdRewardsUtility for
 * the serialized placement, and the result decides what happens to the window. Interaction is
 * switched off through the CanvasGroup while the ad flow runs and switched back on when the flow
 * ends in an error or the window is shown again.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Ads;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.AdRewards
{
    [RequireComponent(typeof(Window))]
    public class AdRewardsWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
    {
        [SerializeField]
        private CanvasGroup canvasGroup;
        [SerializeField]
        private RewardedVideoPlacementID placementID;
        [SerializeField]
        private GenericButtonSubprefab watchVideoButton;

        private Window window;
        
        public RewardedVideoPlacementID PlacementID
        {
            get { return placementID; }
        }

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            // Kept so the window can close itself after a closed ad.
            this.window = window;

            watchVideoButton.OnClickEvent += OnWatchVideoClick;
        }

        private void OnWatchVideoClick()
        {
            // Disabling first blocks repeated taps from starting a second ad while one is in
            // progress.
            DisableInteraction();
            AdRewardsUtility.WatchAdRewardVideo(placementID, OnAdFinished);
        }

        private void OnAdFinished(ShowAdResult result)
        {
            switch (result)
            {
                case ShowAdResult.Error:
                    EnableInteraction();
                    break;
                case ShowAdResult.Closed:
                    window.Close(true);
                    break;
                case ShowAdResult.Rewarded:
                    // A reward leaves the window open and non-interactive; interaction returns on
                    // the next OnWindowShow.
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(result), result, null);
            }
        }

        private void DisableInteraction()
        {
            canvasGroup.interactable = false;
        }

        private void EnableInteraction()
        {
            canvasGroup.interactable = true;
        }

        void IOnWindowShow.OnWindowShow()
        {
            EnableInteraction();
        }

        private void OnDestroy()
        {
            watchVideoButton.OnClickEvent -= OnWatchVideoClick;
        }        
    }
}
