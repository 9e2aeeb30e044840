/*
 * Reports taking a moment with eight parameters: the same four identifying fields as
 * ShowMomentEvent, then the number of tries, then flags for share, duplicate and replace.
 */
namespace Pelsara.MTF.Analytics
{
    public class TakeMomentEvent : AnalyticsEvent
    {
        /// <summary>
        /// share, duplicate and replace are three adjacent bools, so a caller can swap them without
        /// a compile error. Each is sent as its own parameter, and no combination of them is
        /// checked.
        /// </summary>
        public TakeMomentEvent( string momentID, string itemName, string momentCharacter, int momentNumber, int tries,
            bool share, bool duplicate, bool replace ) : base( AnalyticsEventName.takeMoment.ToString() )
        {
            AddParam( AnalyticsEventParamName.momentID.ToString(), momentID );
            AddParam( AnalyticsEventParamName.itemName.ToString(), itemName );
            AddParam( AnalyticsEventParamName.momentCharacter.ToString(), momentCharacter );
            AddParam( AnalyticsEventParamName.momentNumber.ToString(), momentNumber );
            AddParam( AnalyticsEventParamName.tries.ToString(), tries );
            AddParam( AnalyticsEventParamName.share.ToString(), share );
            AddParam( AnalyticsEventParamName.duplicate.ToString(), duplicate );
            AddParam( AnalyticsEventParamName.replace.ToString(), replace );
        }


        public static new void Send( string momentID, string itemName, string momentCharacter, int momentNumber,
            int tries, bool share, bool duplicate, bool replace )
        {
            new TakeMomentEvent( momentID, itemName, momentCharacter, momentNumber, tries, share, duplicate, replace )
                .SendInternal();
        }
    }
}
