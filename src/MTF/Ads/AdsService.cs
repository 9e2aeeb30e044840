/*
 * Sets up the IronSource SDK and the three ad kinds. Awake collects the interstitial, rewarded
 * video and banner components, calls Initialize on each and registers each with the tweak panel.
 * It then initializes the SDK with the build's app key, and after a fifteen second wait validates
 * the integration and calls AfterInitialized on each. OnDestroy calls Release on each. Tweak
 * fields expose device and SDK info and whether banners or interstitials may be shown.
 */
namespace Pelsara.MTF.Ads
{
    using System.Collections.Generic;
    using Pelsara.Framework.Core;
    using Pelsara.Framework.Routines;
    using Pelsara.Framework.TweakPanel;
    using Pelsara.MTF.Building;
    using Pelsara.MTF.General;
    using Pelsara.MTF.Player;
    using UnityEngine;

    [Pelsara.Framework.Services.ServiceInterface]
    [TweakableClass("Ads")]
	public class AdsService : AutoRegisterService<AdsService>
    {
        /// <summary>
        /// In seconds; passed to Routine.WaitForSeconds before the second initialization phase.
        /// </summary>
        private const float CONTINUE_INITIALIZATION_WAIT_DURATION = 15;

        private readonly InterstitialsBase interstitials;
        private readonly BannersBase banners;
        private readonly RewardedVideosBase rewardedVideos;
        /// <summary>
        /// Every lifecycle phase loops over this list, so components are always called in the order
        /// interstitials, rewarded videos, banners.
        /// </summary>
        private readonly List<AdsComponent> adsComponents = new List<AdsComponent>();

        [TweakableField]
        public string DeviceName
        {
            get { return SystemInfo.deviceName; }
        }
        [TweakableField]
        public string DeviceModel
        {
            get { return SystemInfo.deviceModel; }
        }

        [TweakableField]
        public string DeviceUniqueIdentifier
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        [TweakableField]
        public string AdvertiserID
        {
            // In the editor the SDK is not queried and a placeholder string is shown instead.
            get { return Application.isEditor ? "<not applicable>" : IronSource.Agent.getAdvertiserId(); }
        }
        [TweakableField]
        public string PluginVersion
        {
            get { return IronSource.pluginVersion(); }
        }
        [TweakableField]
        public string UnityVersion
        {
            get { return IronSource.unityVersion(); }
        }
        public InterstitialsBase Interstitials
        {
            get { return interstitials; }
        }
        public BannersBase Banners
        {
            get { return banners; }
        }
        public RewardedVideosBase RewardedVideos
        {
            get { return rewardedVideos; }
        }

        [TweakableField]
        public bool HasPaidOffAds
        {
            get { return Singleton<PlayerData>.Instance.HasPaidOffAds; }
        }
		
        [TweakableField]
        public bool CanShowBannerOrInterstitial
        {
            // True only when ads have not been paid off and the player is not onboarding.
            get { return !HasPaidOffAds && !Singleton<PlayerData>.Instance.IsOnboarding; }
        }

        public AdsService()
        {
            // Actual instances are initialized in Awake, so that ads are counted as a service, and are interchangeable
            banners = new Banners();
            rewardedVideos = new RewardedVideos();
            interstitials = new Interstitials();
        }
        
        protected override void Awake()
        {
            adsComponents.Add(interstitials);
            adsComponents.Add(rewardedVideos);
            adsComponents.Add(banners);

            // Components are initialized before the SDK init call below, so they can't count on
            // the SDK being ready until AfterInitialized.
            adsComponents.ForEach(c =>
            {
                c.Initialize(this);
            });

            adsComponents.ForEach(Pelsara.Framework.TweakPanel.TweakPanel.RegisterTweakableObject);

            string appKey = SingletonScriptableObject<BuildEnvironment>.Instance.IronSourceAppKey;
            IronSource.Agent.init(appKey);

            // Add a small delay to IronSource initialize
            Routine.WaitForSeconds(CONTINUE_INITIALIZATION_WAIT_DURATION, () =>
            {
                IronSource.Agent.validateIntegration();

                adsComponents.ForEach(c =>
                {
                    c.AfterInitialized();
                });
            });

            base.Awake();
        }

        protected override void OnDestroy()
        {
            // Every component is released before the base teardown runs.
            adsComponents.ForEach(c =>
            {
                c.Release();
            });
            base.OnDestroy();
        }

        [TweakAction]
        private void ValidateIntegration()
        {
            IronSource.Agent.validateIntegration();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // Passes Unity's pause and resume notifications on to the SDK.
            IronSource.Agent.onApplicationPause(pauseStatus);
        }
	}
}
