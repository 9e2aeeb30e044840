namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 82 is a click step named swap_blocks, in the match_three level.
    /// </summary>
    public class MatchThreeSwapBlocksEvent : TutorialEvent
    {
        public MatchThreeSwapBlocksEvent( float stepCompletion = 1 )
            : base( 82, AnalyticsFTUEStepLevel.match_three, AnalyticsFTUEStepName.swap_blocks, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new MatchThreeSwapBlocksEvent( stepCompletion ).SendInternal();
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
