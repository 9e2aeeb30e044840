namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 84 is a click step named help, in the match_three level.
    /// </summary>
    public class MatchThreeHelpEvent : TutorialEvent
    {
        public MatchThreeHelpEvent( float stepCompletion = 1 )
            : base( 84, AnalyticsFTUEStepLevel.match_three, AnalyticsFTUEStepName.help, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new MatchThreeHelpEvent( stepCompletion ).SendInternal();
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
