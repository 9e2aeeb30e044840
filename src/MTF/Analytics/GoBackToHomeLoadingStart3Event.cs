namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 73 is a flag step named loading_start_3, in the go_back_to_home level.
    /// </summary>
    public class GoBackToHomeLoadingStart3Event : TutorialEvent
    {
        public GoBackToHomeLoadingStart3Event( float stepCompletion = 1 )
            : base( 73, AnalyticsFTUEStepLevel.go_back_to_home, AnalyticsFTUEStepName.loading_start_3, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoBackToHomeLoadingStart3Event( stepCompletion ).SendInternal();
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
