/*
 * Greys out a watch-ad button's text while the ads service reports no rewarded video, re-checking
 * whenever the window is shown or regains focus; availability is sampled only at those moments,
 * not tracked.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Ads
{        
    public class WatchAdButton : MonoBehaviour, IOnWindowFocus, IOnWindowShow
    {
        [SerializeField]
        private TextGenericButtonSubprefab buttonSubprefab = null;
        [SerializeField]
        private Color noAdAvailableColor;
		
        void IOnWindowFocus.OnWindowFocus()
        {
            UpdateAdAvailability();
        }

        void IOnWindowShow.OnWindowShow()
        {
            UpdateAdAvailability();
        }

        private void UpdateAdAvailability()
        {
            var isAdAvailable = Services.AdsService.RewardedVideos.IsAdAvailable;

            if (isAdAvailable)
            {
                // With an ad available the override is dropped, so noAdAvailableColor no longer
                // applies.
                buttonSubprefab.OverrideColor = false;
            }
            else
            {
                buttonSubprefab.OverrideColor = true;
                buttonSubprefab.TextColor = noAdAvailableColor;
            }
        }
    }
}
