/*
 * Base for the ad kinds that AdsService drives through Initialize, AfterInitialized and Release in
 * that order. It also has helpers that send shown and click analytics events tagged with the
 * analytics service's last UI target id.
 */
namespace Pelsara.MTF.Ads
{
    using Pelsara.Framework.TweakPanel;
    using Pelsara.MTF.Analytics;

    [TweakableClass("Ads")]
	public abstract class AdsComponent
    {
        public abstract void Initialize(AdsService adsService);
        public abstract void AfterInitialized();
        public abstract void Release();

        protected static void SendAdShowEvent(string adID)
        {
            AdShownEvent.Send(adID, Pelsara.Framework.Services.Services.AnalyticsService.LastUITargetID);
        }

        protected static void SendAdClickEvent(string adID)
        {
            AdClickEvent.Send(adID, Pelsara.Framework.Services.Services.AnalyticsService.LastUITargetID);
        }
	}
}
