/*
 * Drives the button that opens the ad rewards window, keeping it visible only while a rewarded
 * video can play for that window's placement. Initialization wires the click and the ads service's
 * availability event and caches the window's component; Show and the availability handler both
 * re-ask CanShowAd with that placement, and all motion is delegated to enterExitAnimationWidget.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.AdRewards
{
	public class AdRewardsButton : AnimatedWidget, IOnWindowInitialized
	{
		[SerializeField]
		private GenericButtonSubprefab button;
		[SerializeField]
		private AnimatedWidget enterExitAnimationWidget;

		private AdRewardsWindow adRewardsWindow;			

		void IOnWindowInitialized.OnWindowInitialized(Window window)
		{
            button.OnClickEvent += OnButtonClick;

			Framework.Services.Services.AdsService.RewardedVideos.OnAdAvailabilityChangedEvent += OnAdAvailabilityChanged;
            adRewardsWindow = WindowID.AdRewards.Window.GetComponent<AdRewardsWindow>();	
		}

        private void OnAdAvailabilityChanged(bool isAvailable)
        {
            // Inactive buttons ignore availability changes; their state is settled by the
            // CanShowAd check in Show when they next appear.
            if (!gameObject.activeInHierarchy)
			{
				return;
			}

			var adRewardsPlacementID = adRewardsWindow.PlacementID;

			if (Framework.Services.Services.AdsService.RewardedVideos.CanShowAd(adRewardsPlacementID))
			{
				enterExitAnimationWidget.Show();
			}
			else
			{
				enterExitAnimationWidget.Hide(false);
			}
        }

        private void OnButtonClick()
        {
            WindowID.AdRewards.Window.Open();
        }

        public override void Show(Action onCompleteCallback)
        {
			var adRewardsPlacementID = adRewardsWindow.PlacementID;

			if (!Framework.Services.Services.AdsService.RewardedVideos.CanShowAd(adRewardsPlacementID))
			{
				// When no ad can play, the widget is hidden instantly and completion is reported
				// at once, so whoever awaits Show is not left waiting.
				enterExitAnimationWidget.Hide(true);
				onCompleteCallback();
				return;
			}
            enterExitAnimationWidget.Show(onCompleteCallback);
        }

        public override void Hide(bool instant, Action onCompleteCallback)
        {            
			enterExitAnimationWidget.Hide(instant, onCompleteCallback);
        }

        [ContextMenu("Force available")]
        private void ForceAvailable()
        {
            // Runs the availability handler from the inspector menu; whether the button appears
            // still depends on CanShowAd.
            OnAdAvailabilityChanged(true);
        }
    }
}
