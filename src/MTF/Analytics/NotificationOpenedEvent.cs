/*
 * Reports that a notification was opened, with its ID, launch value and name. It uses the same
 * notificationId and notificationName keys as NotificationSentEvent, so records of both events
 * carry those two fields.
 */
namespace Pelsara.MTF.Analytics
{
    public class NotificationOpenedEvent : AnalyticsEvent
    {
        /// <summary>
        /// The three strings must come in the order ID, launch value, name.
        /// </summary>
        public NotificationOpenedEvent( string notificationId, string notificationLaunch, string notificationName )
            : base( AnalyticsEventName.notificationOpened.ToString() )
        {
            AddParam( AnalyticsEventParamName.notificationId.ToString(), notificationId );
            AddParam( AnalyticsEventParamName.notificationLaunch.ToString(), notificationLaunch );
            AddParam( AnalyticsEventParamName.notificationName.ToString(), notificationName );
        }


        public static new void Send( string notificationId, string notificationLaunch, string notificationName )
        {
            new NotificationOpenedEvent( notificationId, notificationLaunch, notificationName ).SendInternal();
        }
    }
}
