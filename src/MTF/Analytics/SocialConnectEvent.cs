namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when the user connects the game to Facebook
    /// </summary>
    public class SocialConnectEvent : AnalyticsEvent
    {
        /// <summary>
        /// This event has no parameters, so only the event name is sent.
        /// </summary>
        public SocialConnectEvent() : base( AnalyticsEventName.socialConnect.ToString() )
        {
        }


        /// <summary>
        /// This hides the base Send with 'new'.
        /// </summary>
        public static new void Send()
        {
            new SocialConnectEvent().SendInternal();
        }
    }
}
