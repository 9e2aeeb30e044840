namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 74 is a flag step named loading_end_3, in the go_back_to_home level.
    /// </summary>
    public class GoBackToHomeLoadingEnd3Event : TutorialEvent
    {
        public GoBackToHomeLoadingEnd3Event( float stepCompletion = 1 )
            : base( 74, AnalyticsFTUEStepLevel.go_back_to_home, AnalyticsFTUEStepName.loading_end_3, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoBackToHomeLoadingEnd3Event( stepCompletion ).SendInternal();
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
