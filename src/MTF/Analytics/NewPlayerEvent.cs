/*
 * Reports a first-time player with six parameters: acquisition data (channel, campaign, campaign
 * instance and referrer), gender and IP address. Send builds the event into a local variable and
 * then sends it.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a new player plays our game
    /// </summary>
    public class NewPlayerEvent : AnalyticsEvent
    {
        /// <summary>
        /// Gender has only two members, so the parameter cannot carry any other value unless this
        /// enum changes.
        /// </summary>
        public enum Gender
        {
            MALE,
            FEMALE
        }


        /// <summary>
        /// Every string goes to AddParam unchanged; ipAddress is whatever text the caller passes,
        /// and nothing here reads or checks it.
        /// </summary>
        public NewPlayerEvent( string acquisitionChannel, string campaign, string campaignInstance, Gender gender,
            string ipAddress, string referrer )
            : base( AnalyticsEventName.newPlayer.ToString() )
        {
            AddParam( AnalyticsEventParamName.acquisitionChannel.ToString(), acquisitionChannel );
            AddParam( AnalyticsEventParamName.campaign.ToString(), campaign );
            AddParam( AnalyticsEventParamName.campaignInstance.ToString(), campaignInstance );
            AddParam( AnalyticsEventParamName.gender.ToString(), gender );
            AddParam( AnalyticsEventParamName.ipAddress.ToString(), ipAddress );
            AddParam( AnalyticsEventParamName.referrer.ToString(), referrer );
        }


        public static new void Send( string acquisitionChannel, string campaign, string campaignInstance,
            Gender gender, string ipAddress, string referrer )
        {
            NewPlayerEvent instance = new NewPlayerEvent( acquisitionChannel, campaign, campaignInstance, gender,
                ipAddress, referrer );
            instance.SendInternal();
        }
    }
}
