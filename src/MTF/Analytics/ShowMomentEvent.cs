/*
 * Reports that a moment was shown, with its ID, item name, character and number. TakeMomentEvent
 * starts with the same four keys and adds tries and three flags.
 */
namespace Pelsara.MTF.Analytics
{
    public class ShowMomentEvent : AnalyticsEvent
    {
        /// <summary>
        /// momentNumber is the only int parameter; the three strings are added as given.
        /// </summary>
        public ShowMomentEvent( string momentID, string itemName, string momentCharacter, int momentNumber )
            : base( AnalyticsEventName.showMoment.ToString() )
        {
            AddParam( AnalyticsEventParamName.momentID.ToString(), momentID );
            AddParam( AnalyticsEventParamName.itemName.ToString(), itemName );
            AddParam( AnalyticsEventParamName.momentCharacter.ToString(), momentCharacter );
            AddParam( AnalyticsEventParamName.momentNumber.ToString(), momentNumber );
        }


        public static new void Send( string momentID, string itemName, string momentCharacter, int momentNumber )
        {
            new ShowMomentEvent( momentID, itemName, momentCharacter, momentNumber ).SendInternal();
        }
    }
}
