/*
 * Reports that an ad was shown, using the same adID and adPlacement keys as AdClickEvent, so only
 * the event name tells the two records apart.
 */
namespace Pelsara.MTF.Analytics
{
    public class AdShownEvent : AnalyticsEvent
    {
        public AdShownEvent( string adID, string adPlacement )
            : base( AnalyticsEventName.adShown.ToString() )
        {
            AddParam( AnalyticsEventParamName.adID.ToString(), adID );
            AddParam( AnalyticsEventParamName.adPlacement.ToString(), adPlacement );
        }


        public static new void Send( string adID, string adPlacement )
        {
            new AdShownEvent( adID, adPlacement ).SendInternal();
        }
    }
}
