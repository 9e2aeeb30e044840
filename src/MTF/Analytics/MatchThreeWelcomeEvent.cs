namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 78 is a flag step named welcome, in the match_three level.
    /// </summary>
    public class MatchThreeWelcomeEvent : TutorialEvent
    {
        public MatchThreeWelcomeEvent( float stepCompletion = 1 )
            : base( 78, AnalyticsFTUEStepLevel.match_three, AnalyticsFTUEStepName.welcome, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new MatchThreeWelcomeEvent( stepCompletion ).SendInternal();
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
