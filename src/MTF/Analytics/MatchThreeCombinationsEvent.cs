namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 83 is a click step named combinations, in the match_three level.
    /// </summary>
    public class MatchThreeCombinationsEvent : TutorialEvent
    {
        public MatchThreeCombinationsEvent( float stepCompletion = 1 )
            : base( 83, AnalyticsFTUEStepLevel.match_three, AnalyticsFTUEStepName.combinations, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new MatchThreeCombinationsEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Sends the step as fully complete, with stepCompletion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
