/*
 * Reports that a notification was sent, with its ID and name under the same keys
 * NotificationOpenedEvent uses; that event adds notificationLaunch as a third parameter.
 */
namespace Pelsara.MTF.Analytics
{
    public class NotificationSentEvent : AnalyticsEvent
    {
        public NotificationSentEvent( string notificationId, string notificationName )
            : base( AnalyticsEventName.notificationSent.ToString() )
        {
            AddParam( AnalyticsEventParamName.notificationId.ToString(), notificationId );
            AddParam( AnalyticsEventParamName.notificationName.ToString(), notificationName );
        }


        /// <summary>
        /// Both arguments are strings, so the ID and the name must not be swapped.
        /// </summary>
        public static new void Send( string notificationId, string notificationName )
        {
            new NotificationSentEvent( notificationId, notificationName ).SendInternal();
        }
    }
}
