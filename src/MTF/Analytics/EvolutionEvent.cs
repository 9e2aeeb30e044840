namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a character on one step of its evolution goes to the next step
    /// </summary>
    public class EvolutionEvent : AnalyticsEvent
    {
        /// <summary>
        /// Only the new character and step are sent. The previous step is not included, so it would
        /// have to be worked out from earlier events.
        /// </summary>
        public EvolutionEvent( string newCharacterID, string newCharacterStep )
            : base( AnalyticsEventName.evolution.ToString() )
        {
            AddParam( AnalyticsEventParamName.newCharacterID.ToString(), newCharacterID );
            AddParam( AnalyticsEventParamName.newCharacterStep.ToString(), newCharacterStep );
        }


        /// <summary>
        /// This hides the base Send with 'new'.
        /// </summary>
        public static new void Send( string newCharacterID, string newCharacterStep )
        {
            new EvolutionEvent( newCharacterID, newCharacterStep ).SendInternal();
        }
    }
}
