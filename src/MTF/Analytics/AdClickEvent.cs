/*
 * Reports an ad click with the ad's ID and placement as two parameters; the static Send builds the
 * event and calls SendInternal in one step.
 */
namespace Pelsara.MTF.Analytics
{
    public class AdClickEvent : AnalyticsEvent
    {
        public AdClickEvent( string adID, string adPlacement )
            : base( AnalyticsEventName.adClick.ToString() )
        {
            AddParam( AnalyticsEventParamName.adID.ToString(), adID );
            AddParam( AnalyticsEventParamName.adPlacement.ToString(), adPlacement );
        }


        public static new void Send( string adID, string adPlacement )
        {
            new AdClickEvent( adID, adPlacement ).SendInternal();
        }
    }
}
