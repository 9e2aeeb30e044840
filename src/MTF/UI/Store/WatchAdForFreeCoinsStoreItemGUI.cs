/*
 * Store row that plays a rewarded video instead of buying a product. The row is active only while
 * the ads service can show an ad for its placement. It re-checks this after each ad finishes,
 * whatever the result.
 */
using Pelsara.Framework.Services;
using Pelsara.MTF.Ads;
using Pelsara.MTF.General;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.AdRewards;
using UnityEngine;

namespace Pelsara.MTF.UI.Store
{
    public class WatchAdForFreeCoinsStoreItemGUI : StoreItemGUI
    {
        [SerializeField] private RewardedVideoPlacementID placementID;

        /// <summary>
        /// Does not call base.Initialize, so no item, image or price is bound and the base price
        /// refresh does nothing.
        /// </summary>
        public override void Initialize(StoreItem targetItem)
        {
            //hides any reference to item info for this gui as it doesn't have any
        }

        protected override void OnClick()
        {
            AdRewardsUtility.WatchAdRewardVideo(placementID, OnAdFinished);
        }

        private void OnAdFinished(ShowAdResult result)
        {
            UpdateVisibility();
        }

        public void UpdateVisibility()
        {
            gameObject.SetActive(Pelsara.Framework.Services.Services.AdsService.RewardedVideos.CanShowAd(placementID));
        }
    }
}
